/*
 * Builds every scene's objects in code. Register makes the ball prefab once and hands Host one
 * build action per build index; Host runs the matching action each time that scene loads. Every
 * scene gets a game manager with its sound clips, a spawn point, a camera, an in-game canvas with
 * a hidden menu panel, and a play button. Only indices 2 and 3 add the bat, goal, boundary and
 * obstacle.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does what the Unity editor's scenes do: builds the four scenes in code, by build index (0 the
/// start, 1 the main menu, 2 and 3 the levels), with the fields set as the Inspector would.
/// </summary>
public static class Scenes
{
    static GameObject ball;

    public static void Register()
    {
        // The prefab is outside Host's object list, so its Ball_Script gets no Awake or Start
        // until a copy is instantiated.
        ball = Host.Prefab("Ball");
        ball.tag = "Ball";
        ball.AddComponent<Ball_Script>();
        ball.AddComponent<Collider2D>();
        for (int index = 0; index < 4; index++)
        {
            // A for loop shares one variable across iterations, so without this copy every lambda
            // would build index 4.
            int level = index;
            Host.AddScene(() => Build(level));
        }
    }

    static void Build(int index)
    {
        var manager = Make("GameManager", "GameManager");
        var game = manager.AddComponent<Game_Manager_Script>();
        game.ballprefabins = ball;
        game.HowmanyDeathsTillAdd1 = 1;
        game.HowmanyDeathsTillAdd2 = 3;
        game.HowmanyDeathsTillAdd3 = 5;
        manager.AddComponent<Ads_Manager_Script>();
        var sound = manager.AddComponent<Sound_Manager_Script>();
        sound.BkgMusic = new AudioClip { name = "BkgMusic" };
        sound.BallThud = new AudioClip { name = "BallThud" };
        sound.FlipperMove = new AudioClip { name = "FlipperMove" };
        sound.Winner = new AudioClip { name = "Winner" };
        sound.ButtonClick = new AudioClip { name = "ButtonClick" };
        sound.DeathNoise = new AudioClip { name = "DeathNoise" };
        manager.AddComponent<AudioSource>();

        Make("SpawnPoint", "SpawnPoint").AddComponent<Ball_Spawn_Script>().transform.position = new Vector3(0, 4, 0);

        var camera = Make("Main Camera", "MainCamera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraAspectRatioScaler>();

        var canvas = Make("InGameCanvas", "InGameCanvas");
        canvas.AddComponent<Canvas>();
        var canvasScript = canvas.AddComponent<InGameCanvas_Script>();
        canvasScript.Mute = new Sprite { name = "Mute" };
        canvasScript.unmute = new Sprite { name = "unmute" };
        Make("Skip", "SkipButton", canvas).AddComponent<Button>();
        // Children are added in this order so that MenuPanel is canvas child 1 and Mute is panel
        // child 3, the indices Commands.State reads.
        var panel = Make("MenuPanel", "Untagged", canvas);
        Make("Title", "Untagged", panel);
        Make("WatchAd", "Untagged", panel).AddComponent<Button>();
        Make("Back", "Untagged", panel).AddComponent<Button>();
        var mute = Make("Mute", "Untagged", panel);
        mute.AddComponent<Button>();
        mute.AddComponent<Image>();
        // While the panel is inactive, Find and tag lookups skip it and its buttons.
        panel.SetActive(false);

        Make("PlayButton", "PlayButton").AddComponent<Play_Button_Script>();

        // Indices 0 and 1 (start and main menu) stop here, with no playfield.
        if (index < 2)
        {
            return;
        }
        var bat = Make("Bat", "Bat");
        bat.AddComponent<HingeJoint2D>();
        bat.AddComponent<Flipper_Script>();
        Make("Goal", "Goal").AddComponent<Goal_script>();
        Make("Boundary", "Boundries").AddComponent<Game_Boundries_Script>();
        Make("Obstacle", "Obstacle").AddComponent<ObstacleScript>();
    }

    static GameObject Make(string name, string tag, GameObject parent = null)
    {
        var made = new GameObject(name) { tag = tag };
        if (parent != null)
        {
            made.transform.SetParent(parent.transform);
        }
        return made;
    }
}
