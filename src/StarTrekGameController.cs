using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class StarTrekGameController : MonoBehaviour
{
    private string playerName;
    private string specialty;
    private bool isAtWarp;
    private Rigidbody2D rb2d;

    public GameObject playerShip;
    public GameObject enemyShip;
    public Text shieldDisplay;
    public Text statusDisplay;

    private float shieldStrength = 100f;
    private float speed = 5f;
    
    private void Start()
    {
        InitializeGame();
        
        // Ensure Rigidbody2D is attached
        rb2d = GetComponent<Rigidbody2D>();
        if (rb2d == null)
        {
            rb2d = gameObject.AddComponent<Rigidbody2D>();
            rb2d.gravityScale = 0f;  // Space ship in zero gravity
            rb2d.drag = 0.5f;        // Slight drag for more realistic movement
            rb2d.constraints = RigidbodyConstraints2D.FreezeRotation; // Prevent unwanted rotation
        }
    }

    private void Update()
    {
        float horizontalInput = Input.GetAxis("Horizontal");
        float verticalInput = Input.GetAxis("Vertical");

        Vector2 move = new Vector2(horizontalInput, verticalInput);
        // Velocity is overwritten every frame, so drag only acts through this assignment. Each
        // axis is in -1..1, giving up to 5 units/s per axis and about 7.07 on a diagonal.
        rb2d.velocity = move * speed;
    }

    // Initialization method
    private void InitializeGame()
    {
        // Set up initial game state
        playerName = "Ensign";
        specialty = "Engineering";

        // Example of specialty-based initialization
        if (specialty == "Engineering")
        {
            // The Engineering specialty doubles the shields, so the display reads "Shields: 200%".
            shieldStrength = 200f;
            UpdateShieldDisplay();
        }
    }

    // Shield damage method
    public void DamageShields(float dmg)
    {
        TakeDamage(dmg);
    }

    // Warp drive method with gradual acceleration
    public void EngageWarpDrive(bool gradualAcceleration)
    {
        if (gradualAcceleration)
        {
            StartCoroutine(GradualWarpSequence());
        }
        else
        {
            // Instant warp costs 50 shield points instead of running the timed sequence.
            DamageShields(50f);
            isAtWarp = true;
        }
    }

    private IEnumerator GradualWarpSequence()
    {
        // Simulate acceleration phases
        statusDisplay.text = "Accelerating to full impulse...";
        yield return new WaitForSeconds(2f);
        
        statusDisplay.text = "Engaging warp drive...";
        yield return new WaitForSeconds(1f);
        
        // The flag is set only after the full 3-second sequence, so beaming down is still allowed
        // while it runs.
        isAtWarp = true;
    }

    private void UpdateShieldDisplay()
    {
        // Skips the update when no Text is assigned in the Inspector.
        if (shieldDisplay != null)
            shieldDisplay.text = "Shields: " + shieldStrength.ToString() + "%";
    }

    // Method to take damage and update shields
    public void TakeDamage(float damage)
    {
        // Damage counts only while shields are positive, so GameOver runs once when shields cross
        // zero. For example, 200 minus 250 gives -50 and ends the game, and later hits are
        // ignored.
        if (shieldStrength > 0)
        {
            shieldStrength -= damage;
            UpdateShieldDisplay();
            
            if (shieldStrength <= 0)
            {
                // Handle ship destruction or game over
                GameOver();
            }
        }
    }

    // Game over method
    private void GameOver()
    {
        statusDisplay.text = "Ship destroyed! Game Over.";
    }

    // Method to beam down away team
    public void BeamDownAwayTeam()
    {
        // Check if ship is at warp
        if (isAtWarp)
        {
            statusDisplay.text = "Cannot beam down while at warp!";
            return;
        }
        
        statusDisplay.text = "Away team assembled. Ready to beam down.";
    }
}
