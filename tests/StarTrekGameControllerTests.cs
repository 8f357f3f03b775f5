/*
 * Tests the controller only through Step, its public commands and the two Text displays, checking
 * shields, status messages and Rigidbody2D velocity. xUnit creates a new instance of the class for
 * each test, so every test starts from a freshly built and started ship.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StarTrekGameControllerTests
{
    private readonly GameObject ship = new GameObject();
    private readonly StarTrekGameController game;
    private readonly Text shields = new Text(), status = new Text();

    public StarTrekGameControllerTests()
    {
        game = ship.AddComponent<StarTrekGameController>();
        game.shieldDisplay = shields;
        game.statusDisplay = status;
        // The tests expect this first step to set shields to 200% and add the Rigidbody2D, and
        // each test relies on that.
        game.Step(0.25f);
    }

    [Fact]
    public void StartRaisesShieldsAndAddsBody()
    {
        Assert.Equal("Shields: 200%", shields.text);
        Rigidbody2D body = ship.GetComponent<Rigidbody2D>();
        Assert.Equal(0f, body.gravityScale);
        Assert.Equal(0.5f, body.drag);
        Assert.Equal(RigidbodyConstraints2D.FreezeRotation, body.constraints);
    }

    [Fact]
    public void UpdateTurnsAxesIntoVelocity()
    {
        Input.axes["Horizontal"] = 1f;
        Input.axes["Vertical"] = -0.5f;
        game.Step(0.25f);
        Vector2 velocity = ship.GetComponent<Rigidbody2D>().velocity;
        // Expects velocity to be the axes times 5: 1 gives 5 and -0.5 gives -2.5.
        Assert.Equal((5f, -2.5f), (velocity.x, velocity.y));
    }

    [Fact]
    public void WarpRunsTimedSequenceOrCostsShields()
    {
        game.EngageWarpDrive(true);
        Assert.Equal("Accelerating to full impulse...", status.text);
        // At 1.75 s the message has not changed yet; the next 0.25 s, reaching 2 s in total,
        // switches it.
        game.Step(1.75f);
        Assert.Equal("Accelerating to full impulse...", status.text);
        game.Step(0.25f);
        Assert.Equal("Engaging warp drive...", status.text);
        game.EngageWarpDrive(false);
        game.TakeDamage(10f);
        // From 200%, 10 damage alone would give 190%, so the instant warp is expected to cost 50%.
        Assert.Equal("Shields: 140%", shields.text);
        game.BeamDownAwayTeam();
        Assert.Equal("Cannot beam down while at warp!", status.text);
        // Brings shields from 140% to exactly 0, which already counts as destroyed.
        game.DamageShields(140f);
        Assert.Equal("Ship destroyed! Game Over.", status.text);
    }

    [Fact]
    public void DamageEndsGameOnceShieldsCrossZero()
    {
        game.TakeDamage(150f);
        Assert.Equal("Shields: 50%", shields.text);
        // No status message has been set yet while shields remain above zero.
        Assert.Null(status.text);
        game.TakeDamage(100f);
        Assert.Equal("Ship destroyed! Game Over.", status.text);
        game.TakeDamage(10f);
        // Shields keep falling below zero after the game ends.
        Assert.Equal("Shields: -50%", shields.text);
    }

    [Fact]
    public void BeamingRefusedOnlyOnceAtWarp()
    {
        game.EngageWarpDrive(true);
        game.Step(2f);
        // At 2.75 s after warp starts, beaming is still allowed; the refusal appears only at 3 s.
        game.Step(0.75f);
        game.BeamDownAwayTeam();
        Assert.Equal("Away team assembled. Ready to beam down.", status.text);
        game.Step(0.25f);
        game.BeamDownAwayTeam();
        Assert.Equal("Cannot beam down while at warp!", status.text);
    }
}
