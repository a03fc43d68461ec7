// Plays the game the way its player does, over the engine stand-in: dotnet run --project example [easy|hard]
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

Scenes.Register();
// Any first argument other than "hard", including none, plays Easy.
Scenes.Play(args.FirstOrDefault() == "hard" ? "Hard" : "Easy");
// Seconds are rounded to frames of 1/60 s, so 0.5 s is 30 frames.
Engine.Run(0.5f);
Show("1. first day, intro");
Engine.Run(4);
Show("1. intro over");
Scenes.Catch();
Engine.Run(6);
Show("2. caught by Bendy");
Engine.Run(11);
Show("2. woke up");
// Turning the cable off is the cut itself, and once it is inactive Find no longer returns it.
GameObject.Find("Cable").SetActive(false);
Engine.Run(0.1f);
Show("3. cable cut");
GameObject.FindObjectOfType<Cutted>().cutted();
Show("3. soldier's cut");
var end = GameObject.FindObjectOfType<EndGameManager>();
// Both flags together, followed by a few frames, are what switch the game to the EndGame scene.
end.wood = end.goldenKey = true;
Engine.Run(0.1f);
Show("4. wood and golden key found");
GameObject.FindObjectOfType<EndGameManager>().RestartGame();
Engine.Run(4.5f);
Show("5. restarted");
// Each pass costs one day, so from day 1 after the restart the loop catches five times before day
// passes 5.
while (GameManager.Instance.day <= 5)
{
    Scenes.Catch();
    Engine.Run(17);
    Show("5. caught again");
}
Scenes.Play(args.FirstOrDefault() == "hard" ? "Easy" : "Hard");
Engine.Run(0.5f);
Show("6. back to the menu, the other difficulty");

/// <summary>One line of what the player sees.</summary>
static void Show(string step)
{
    var scene = SceneManager.GetActiveScene().name;
    var manager = GameManager.Instance;
    // Only the Game scene builds the player, Bendy and the panels read below, so other scenes
    // print just their name.
    if (scene != "Game")
    {
        System.Console.WriteLine($"[{step}] scene {scene}");
        return;
    }
    var jumpscares = string.Join(",", new[] { "Jumpscare1", "Jumpscare2", "Jumpscare3" }.Where(n => GameObject.Find(n)));
    System.Console.WriteLine($"[{step}] scene {scene}, day {manager.day}, {EasyHardManager.Instance.info} (hard doors {(GameObject.Find("HardDoor1") ? "on" : "off")}), " +
        $"move {manager.playerMotor.enabled && !manager.playerMotor.freeze}, look {manager.playerMouseLook.enabled}, jumpscares [{jumpscares}], " +
        $"player {manager.player.position}, Bendy {manager.bendy.position} -> {manager.bendySc.GetComponent<UnityEngine.AI.NavMeshAgent>().destination}, " +
        $"game over {(bool)GameObject.Find("GameOverPanel")}");
}
