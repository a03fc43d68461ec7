/*
 * Builds each scene in code, creating objects and wiring the references between their components,
 * and plays the player's actions on them. Register adds the builders, and SceneManager.LoadScene
 * calls one by build index after destroying every object not kept through loads. No behaviour runs
 * while a builder works; Start and Update come on the next Engine.Step. Catch reads
 * GameManager.Instance, so it needs the Game scene loaded and one frame run.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;

/// <summary>
/// The engine's part: builds the game's scenes in code, with the references its inspector would set,
/// and plays what the player does.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The dead camera from the previous Catch. A reload destroys the old one, and a destroyed
    /// object compares unequal to any live camera, so the first catch in each newly built scene
    /// skips Init.
    /// </summary>
    static GameObject caughtBy;

    /// <summary>Registers Menu, Game and EndGame (with the restart button's EndGameManager) in build order.</summary>
    public static void Register()
    {
        Engine.scenes.Add(("Menu", Menu));
        Engine.scenes.Add(("Game", Game));
        Engine.scenes.Add(("EndGame", () => new GameObject("EndGameManager").AddComponent<EndGameManager>()));
    }

    /// <summary>Loads the menu, ticks the toggle named Easy or Hard, then loads the game.</summary>
    public static void Play(string toggle)
    {
        SceneManager.LoadScene("Menu");
        // The first step gives the menu's behaviours a frame before the toggle is ticked, and the
        // second gives them a frame with it ticked, before the next load destroys them.
        Engine.Step(1f / 60);
        // A name other than Easy or Hard makes Find return null, and this line then throws.
        GameObject.Find(toggle).GetComponent<Toggle>().isOn = true;
        Engine.Step(1f / 60);
        SceneManager.LoadScene("Game");
    }

    /// <summary>Bendy's catch: normal camera and player off, dead camera on (Init from its second turn on).</summary>
    public static void Catch()
    {
        var manager = GameManager.Instance;
        manager.normalCam.SetActive(false);
        manager.playerMotor.enabled = false;
        manager.deadCam.SetActive(true);
        // For example, the first Catch in a scene only turns the dead camera on, and a second
        // Catch on that same object also calls Init.
        if (caughtBy == manager.deadCam)
            manager.deadCam.GetComponent<DeadCam>().Init();
        caughtBy = manager.deadCam;
    }

    static void Menu()
    {
        var manager = new GameObject("EasyHardManager").AddComponent<EasyHardManager>();
        manager.toogleEasy = new GameObject("Easy").AddComponent<Toggle>();
        manager.toogleHard = new GameObject("Hard").AddComponent<Toggle>();
    }

    static GameObject At(string name, float x, float y, float z)
    {
        var o = new GameObject(name);
        o.transform.position = new Vector3(x, y, z);
        return o;
    }

    /// <summary>
    /// Start runs on the next frame in creation order, because the engine walks its objects in the
    /// order they were added. So a new GameManager starts before GMObjectSaver hands it this
    /// scene's objects.
    /// </summary>
    static void Game()
    {
        new GameObject("GameManager").AddComponent<GameManager>();
        var audio = new GameObject("AudioManager");
        audio.AddComponent<AudioSource>();
        var sounds = audio.AddComponent<AudioManager>();
        // Every public AudioClip field gets a clip named after the field, so each sound prints
        // under that name, as in "sound: button at 0.5".
        foreach (var field in typeof(AudioManager).GetFields())
            if (field.FieldType == typeof(AudioClip))
                field.SetValue(sounds, new AudioClip { name = field.Name });

        var player = At("Player", 4, 0, 4);
        var playerMotor = player.AddComponent<PlayerMotor>();
        var mouseLookX = player.AddComponent<MouseLook>();
        var normalCam = new GameObject("NormalCam");
        normalCam.AddComponent<Animator>();
        var mouseLookY = normalCam.AddComponent<MouseLook>();
        var playerLeg = new GameObject("PlayerLeg");
        var bendy = At("Bendy", 8, 0, 8);
        var granny = bendy.AddComponent<Granny>();
        granny.patrols = new[] { At("Patrol0", 10, 0, 0).transform, At("Patrol1", 0, 0, 10).transform, At("Patrol2", -10, 0, 0).transform };
        bendy.AddComponent<NavMeshAgent>();
        var head = At("BendyHead", 8, 2, 8);

        var faded = new GameObject("Faded");
        faded.AddComponent<Animator>();
        var dayText = new GameObject("DayText").AddComponent<Text>();
        var bloodScreen = new GameObject("BloodScreen");
        var starter = new GameObject("GameStarter").AddComponent<GameStarter>();
        starter.jumpscare = new GameObject("Jumpscare1");
        starter.jumpscare2 = new GameObject("Jumpscare2");
        starter.jumpscare3 = new GameObject("Jumpscare3");
        starter.faded = faded;
        starter.normalCam = normalCam;
        starter.dayText = dayText.gameObject;
        starter.gameOverPanel = new GameObject("GameOverPanel");
        starter.mouseLookx = mouseLookX;
        starter.mouseLooky = mouseLookY;
        starter.playerLeg = playerLeg;

        // Placed at (4, 1, 4), below Bendy's head at (8, 2, 8), so a camera turned toward the head
        // looks along (4, 1, 4).
        var deadCamObject = At("DeadCam", 4, 1, 4);
        deadCamObject.AddComponent<Animator>();
        var deadCam = deadCamObject.AddComponent<DeadCam>();
        deadCam.grannyHead = head.transform;
        deadCam.mouseLookX = mouseLookX;
        deadCam.faded = faded;
        deadCam.dayText = dayText;
        deadCam.playerLeg = playerLeg;
        deadCam.bloodScreen = bloodScreen;
        // It stays off until Catch turns it on, so its Start and Update don't run before a
        // capture.
        deadCamObject.SetActive(false);

        var saver = new GameObject("GMObjectSaver").AddComponent<GMObjectSaver>();
        saver.playerSpawnPoint = At("PlayerSpawn", 0, 0, -5).transform;
        saver.bendySpawnPoint = At("BendySpawn", 0, 0, 20).transform;
        saver.player = player.transform;
        saver.bendy = bendy.transform;
        saver.playerMotor = playerMotor;
        saver.playerMouseLook = mouseLookX;
        saver.bloodScreen = bloodScreen;
        saver.normalCam = normalCam;
        saver.deadCam = deadCamObject;
        saver.bendySc = granny;

        new GameObject("EndGameManager").AddComponent<EndGameManager>();
        var cable = new GameObject("CableManager").AddComponent<CableManager>();
        cable.cutable = new GameObject("Cable");
        cable.fence = new GameObject("Fence");
        cable.fence.AddComponent<Animator>();
        new GameObject("EasyMapDesigner").AddComponent<EasyMapDesigner>().closedObject = new[] { new GameObject("HardDoor1"), new GameObject("HardDoor2") };
        new GameObject("Soldier").AddComponent<Cutted>().myCam = new GameObject("SecretCam").AddComponent<SecretCam>();
    }
}
