/*
 * Drives the scenes from example/ with Scenes.Play, Scenes.Catch and Engine.Run, then checks what
 * the player would see. Find only returns active objects, and Printed counts the lines written to
 * the console. The constructor redirects the console and clears the engine, its registered scenes
 * and the three static Instance fields. All of these are static and would otherwise carry one
 * test's objects into the next, which is also why the assembly turns off parallel tests.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What the player does, then the rules it rests on, through the scenes as example/ builds them and
/// the stand-in's frame loop. Each test starts from a clean engine and no managers.
/// </summary>
public class GameTests
{
    readonly StringWriter output = new();

    public GameTests()
    {
        Console.SetOut(output);
        Engine.Reset();
        GameManager.Instance = null;
        AudioManager.Instance = null;
        EasyHardManager.Instance = null;
        Scenes.Register();
    }

    static GameManager Manager => GameManager.Instance;

    static bool Shown(string name) => GameObject.Find(name);

    /// <summary>
    /// Counts only whole lines equal to the text, so a longer line that merely contains it does not
    /// match.
    /// </summary>
    int Printed(string line) => output.ToString().Split(Environment.NewLine).Count(l => l == line);

    /// <summary>
    /// The first frame runs the current scene's Start methods so that GameManager.Instance exists.
    /// Then day is set and Game is rebuilt at build index 1, and the last frame lets the new
    /// GMObjectSaver hand its objects to the kept manager.
    /// </summary>
    static void Reload(float day)
    {
        Engine.Step(1f / 60);
        Manager.day = day;
        SceneManager.LoadScene(1);
        Engine.Step(1f / 60);
    }

    [Fact]
    public void SoundsPlayOnTheManagersSource()
    {
        Scenes.Play("Easy");
        Engine.Step(1f / 60);
        AudioManager.Instance.PlaySound(AudioManager.Instance.button, 0.5f);
        Assert.Equal(1, Printed("sound: button at 0.5"));
    }

    [Theory]
    [InlineData("Easy", true)]
    [InlineData("Hard", false)]
    public void DifficultyFollowsTheTogglesAndOutlivesTheMenu(string toggle, bool easy)
    {
        Scenes.Play(toggle);
        Engine.Step(1f / 60);
        Assert.Equal((toggle, easy), (EasyHardManager.Instance.info, EasyHardManager.Instance.easy));
    }

    [Fact]
    public void EasyIsTheDefault()
    {
        SceneManager.LoadScene("Menu");
        Engine.Step(1f / 60);
        Assert.True(EasyHardManager.Instance.easy);
    }

    [Theory]
    [InlineData("Easy", false)]
    [InlineData("Hard", true)]
    public void HardOnlyDoorsShowInHardAlone(string toggle, bool doors)
    {
        Scenes.Play(toggle);
        Engine.Step(1f / 60);
        Assert.Equal(doors, Shown("HardDoor1") && Shown("HardDoor2"));
    }

    [Fact]
    public void DayStartsFrozenThenFreesThePlayer()
    {
        Scenes.Play("Easy");
        Engine.Step(1f / 60);
        Assert.True(Manager.playerMotor.freeze);
        Assert.False(Manager.playerMouseLook.enabled || Shown("PlayerLeg"));
        // 4.1 s is 246 frames, so the player is expected to be free within about four seconds.
        Engine.Run(4.1f);
        Assert.False(Manager.playerMotor.freeze);
        Assert.True(Manager.playerMouseLook.enabled && Manager.normalCam.GetComponent<MouseLook>().enabled && Shown("PlayerLeg"));
        // The Animator added in Scenes.Game is expected to have been destroyed by then, because
        // Destroy takes a component off its object's list.
        Assert.Null(Manager.normalCam.GetComponent<Animator>());
        Assert.Equal(1, Printed("sound: breath at 1"));
    }

    [Theory]
    [InlineData(2, true, false, false)]
    [InlineData(3, false, true, true)]
    [InlineData(0, false, false, false)]
    public void JumpscaresFollowTheDay(float day, bool first, bool second, bool third)
    {
        Scenes.Play("Easy");
        Reload(day);
        Assert.Equal((first, second, third), (Shown("Jumpscare1"), Shown("Jumpscare2"), Shown("Jumpscare3")));
    }

    [Fact]
    public void AfterDayFiveTheGameOverPanelShowsInsteadOfTheIntro()
    {
        Scenes.Play("Easy");
        Reload(6);
        Engine.Run(5);
        Assert.True(Shown("GameOverPanel"));
        // GetBool gives false for a parameter that was never set, so this passes as long as the
        // fade is never opened.
        Assert.False(GameObject.Find("Faded").GetComponent<Animator>().GetBool("open"));
        Assert.True(Manager.playerMotor.freeze);
        Assert.Equal(0, Printed("sound: breath at 1"));
    }

    [Fact]
    public void CaptureTurnsTowardBendyAndCostsADay()
    {
        Scenes.Play("Easy");
        Engine.Run(4.5f);
        Scenes.Catch();
        Engine.Run(5.5f);
        Assert.Equal(2, Manager.day);
        Assert.True(Shown("BloodScreen") && Shown("Faded"));
        Assert.False(Manager.playerMouseLook.enabled || Shown("PlayerLeg"));
        var camera = Manager.deadCam.transform;
        var toHead = Quaternion.LookRotation(GameObject.Find("BendyHead").transform.position - camera.position);
        var r = camera.rotation;
        // A quaternion and its negative are the same rotation, so an absolute dot product near 1
        // between these unit quaternions means the camera faces the head.
        Assert.True(Math.Abs(r.x * toHead.x + r.y * toHead.y + r.z * toHead.z + r.w * toHead.w) > 0.9999f);
    }

    [Fact]
    public void WakeUpRespawnsAndStartsTheNextDay()
    {
        Scenes.Play("Easy");
        Engine.Run(4.5f);
        Scenes.Catch();
        Engine.Run(7);
        Assert.Equal("You wake up ..", GameObject.Find("DayText").GetComponent<Text>().text);
        Engine.Run(6);
        Assert.Equal(1, Printed("ad: an interstitial would show here"));
        Assert.Equal(GameObject.Find("BendySpawn").transform.position, Manager.bendy.position);
        Assert.Equal(GameObject.Find("PlayerSpawn").transform.position, Manager.player.position);
        Assert.Contains(Manager.bendySc.GetComponent<NavMeshAgent>().destination, Manager.bendySc.patrols.Select(p => p.position));
        Assert.False(Shown("DeadCam") || Shown("BloodScreen") || Shown("DayText"));
        Assert.True(Shown("NormalCam") && Manager.playerMotor.enabled && Manager.playerMouseLook.enabled);
        Engine.Run(4);
        // The breath plays once for the first day and once more for the day after waking.
        Assert.Equal(2, Printed("sound: breath at 1"));
    }

    [Fact]
    public void SecondCaptureReplaysTheDeathThroughInit()
    {
        Scenes.Play("Easy");
        Engine.Run(4.5f);
        Scenes.Catch();
        // 17 s covers the whole first capture, so the second Catch hits the same DeadCam and goes
        // through Init.
        Engine.Run(17);
        Scenes.Catch();
        Engine.Run(5.5f);
        Assert.Equal(3, Manager.day);
        Assert.True(Shown("BloodScreen"));
        Assert.False(Manager.playerMouseLook.enabled || Shown("PlayerLeg"));
        // This makes 5.5 + 7.5 = 13 s after the second catch, by which time the second ad is
        // expected.
        Engine.Run(7.5f);
        Assert.Equal(2, Printed("ad: an interstitial would show here"));
    }

    [Fact]
    public void ReloadedSceneHandsItsObjectsToTheGameManager()
    {
        Scenes.Play("Easy");
        Reload(1);
        // The same reference, because after the reload the manager holds the new Player's
        // transform and not the destroyed one.
        Assert.Same(GameObject.Find("Player").transform, Manager.player);
        Engine.Run(4.5f);
        Scenes.Catch();
        Engine.Run(13);
        Assert.Equal(GameObject.Find("PlayerSpawn").transform.position, Manager.player.position);
    }

    [Fact]
    public void ReloadedSceneKeepsTheFirstManagers()
    {
        Scenes.Play("Easy");
        Reload(3);
        var first = new MonoBehaviour[] { Manager, AudioManager.Instance, EasyHardManager.Instance };
        // They are renamed so that Shown below finds only managers that the Hard play added again,
        // and none of those may stay active.
        Array.ForEach(first, manager => manager.gameObject.name = "first");
        Scenes.Play("Hard");
        Engine.Step(1f / 60);
        Assert.Equal(first, new MonoBehaviour[] { Manager, AudioManager.Instance, EasyHardManager.Instance });
        Assert.False(Shown("GameManager") || Shown("AudioManager") || Shown("EasyHardManager"));
        // Day 3 outlives loading Menu and Game again, while the difficulty follows the new toggle.
        Assert.Equal((3f, "Hard"), (Manager.day, EasyHardManager.Instance.info));
    }

    [Fact]
    public void CuttingTheCableOpensTheFenceOnce()
    {
        Scenes.Play("Easy");
        Engine.Step(1f / 60);
        GameObject.Find("Cable").SetActive(false);
        // 60 frames with the cable off still print the cutter sound only once.
        Engine.Run(1);
        Assert.True(GameObject.Find("Fence").GetComponent<Animator>().GetBool("open"));
        Assert.Equal(1, Printed("sound: cutterSound at 1"));
    }

    [Fact]
    public void SoldiersCutTakesTheHiddenCameraDown()
    {
        Scenes.Play("Easy");
        Engine.Step(1f / 60);
        GameObject.FindObjectOfType<Cutted>().cutted();
        Assert.False(Shown("SecretCam"));
        Assert.Equal(1, Printed("sound: cameraDown at 1"));
    }

    [Theory]
    [InlineData(true, false, "Game")]
    [InlineData(false, true, "Game")]
    [InlineData(true, true, "EndGame")]
    public void WoodAndGoldenKeyTogetherEndTheGameOnce(bool wood, bool goldenKey, string scene)
    {
        Scenes.Play("Easy");
        Engine.Step(1f / 60);
        var end = GameObject.FindObjectOfType<EndGameManager>();
        end.wood = wood;
        end.goldenKey = goldenKey;
        // 60 frames pass, and the EndGame load line is expected exactly once.
        Engine.Run(1);
        Assert.Equal(scene, SceneManager.GetActiveScene().name);
        Assert.Equal(scene == "EndGame" ? 1 : 0, Printed("scene: EndGame"));
    }

    [Fact]
    public void RestartStartsAgainAtDayOne()
    {
        Scenes.Play("Easy");
        Reload(6);
        var end = GameObject.FindObjectOfType<EndGameManager>();
        end.wood = end.goldenKey = true;
        Engine.Step(1f / 60);
        // Found again, because the EndGame load destroyed the Game scene's EndGameManager and
        // built its own.
        GameObject.FindObjectOfType<EndGameManager>().RestartGame();
        Engine.Run(4.5f);
        Assert.Equal(("Game", 1f), (SceneManager.GetActiveScene().name, Manager.day));
        // Three Game loads happen: Play, Reload and the restart.
        Assert.Equal(3, Printed("scene: Game"));
        Assert.True(Shown("Jumpscare3"));
        Assert.False(Shown("GameOverPanel"));
    }
}
