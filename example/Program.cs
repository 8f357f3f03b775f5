/*
 * Drives a StarTrekGameController from typed console commands. It starts the ship with one Step,
 * maps each command to a controller call or an axis value, advances time in 0.25 s steps, and
 * prints both displays and the Rigidbody2D velocity.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// Plays the engine's part: the controller on a ship with its two Texts, typed lines as input
GameObject ship = new GameObject();
StarTrekGameController game = ship.AddComponent<StarTrekGameController>();
game.shieldDisplay = new Text();
game.statusDisplay = new Text();
// The tests expect this first step to raise shields and add the Rigidbody2D that the velocity read
// below depends on.
game.Step(0.25f);
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // Every command except wait advances exactly one step; a wait line overwrites this value.
    float seconds = 0.25f;
    if (words is ["move", var x, var y] && float.TryParse(x, out float h) && float.TryParse(y, out float v))
    {
        // The axis values stay in place until the next move line, so later steps keep using them.
        Input.axes["Horizontal"] = h;
        Input.axes["Vertical"] = v;
    }
    else if (words is ["warp"] or ["warp", "instant"])
        game.EngageWarpDrive(words.Length == 1);
    else if (words is ["damage", var n] && float.TryParse(n, out float damage))
        game.TakeDamage(damage);
    else if (words is ["beam"])
        game.BeamDownAwayTeam();
    else if (!(words is ["wait", var s] && float.TryParse(s, out seconds)))
    {
        // Unknown or malformed lines, including wait without a number, print help and skip both
        // stepping and output.
        Console.WriteLine("Commands: move X Y, warp, warp instant, damage N, beam, wait S");
        continue;
    }
    // Steps until the remainder is no longer positive, so wait 0.6 runs three steps (0.6, 0.35,
    // 0.1), and wait 0 runs none but still prints.
    for (; seconds > 0; seconds -= 0.25f)
        game.Step(0.25f);
    Vector2 velocity = ship.GetComponent<Rigidbody2D>().velocity;
    Console.WriteLine($"{game.shieldDisplay.text} | {game.statusDisplay.text} | velocity {velocity.x}, {velocity.y}");
}
