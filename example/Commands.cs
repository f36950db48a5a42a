/*
 * Drives the game from typed commands. Start resets Host, registers the scenes built in code,
 * requests scene 0 and runs one frame. Run splits a line on spaces and picks a case from the first
 * word and the word count, so a known command with the wrong number of arguments counts as
 * unknown. Each accepted command queues input, contacts, messages or settings, then advances Host
 * by at least one frame. Rejected commands print a reply and keep the session going. State prints
 * a snapshot of the scene and PlayerPrefs.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the host's part for a player: turns each typed command into input, contacts, button
/// presses or events, then runs at least one frame.
/// </summary>
public static class Commands
{
    /// <summary>
    /// Length in seconds of every frame the host runs; wait turns seconds into a count of these
    /// frames.
    /// </summary>
    public const float Step = 0.02f;

    public static void Start()
    {
        Host.Reset();
        Scenes.Register();
        SceneManager.LoadScene(0);
        // LoadScene only records the request, so this frame is what builds scene 0, starts its
        // scripts and runs their first Update.
        Host.Frame(Step);
    }

    /// <summary>Runs one command; false once the game has quit.</summary>
    public static bool Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var frames = 1;
        // The key joins the first word and the word count, so "hit Goal" gives "hit 2"; an empty
        // or blank line gives " 0" and reaches default.
        switch ((words.Length > 0 ? words[0] : "") + " " + words.Length)
        {
            case "tap 1":
                Host.Press();
                break;
            case "release 1":
                Host.Release();
                break;
            case "hit 2":
            case "enter 2":
                var ball = GameObject.FindGameObjectWithTag("Ball");
                var other = GameObject.FindGameObjectWithTag(words[1]);
                if (!ball || !other)
                {
                    return Say(ball ? "no object tagged " + words[1] : "no ball in play");
                }
                // Both calls only queue the contact, and the frame run below delivers it: a
                // collision goes to both objects, a trigger only to the other one.
                if (words[0] == "hit")
                {
                    Host.Collide(ball, other);
                }
                else
                {
                    Host.Trigger(ball, other);
                }
                break;
            case "click 2":
                // Find skips inactive objects, so a button inside the closed menu panel is
                // reported as not on screen.
                var pressed = GameObject.Find(words[1]);
                var button = pressed ? pressed.GetComponent<Button>() : null;
                if (button == null)
                {
                    return Say("no button " + words[1] + " on screen");
                }
                button.onClick.Invoke();
                break;
            case "send 3":
                var target = GameObject.FindGameObjectWithTag(words[1]);
                if (!target)
                {
                    return Say("no object tagged " + words[1]);
                }
                target.SendMessage(words[2]);
                break;
            case "net 2":
                var kinds = new[] { "none", "carrier", "lan" };
                // Each word's index equals the NetworkReachability value it stands for: none is 0
                // (NotReachable), carrier 1, lan 2.
                var kind = Array.IndexOf(kinds, words[1]);
                if (kind < 0)
                {
                    return Say("net takes none, carrier or lan");
                }
                Application.internetReachability = (NetworkReachability)kind;
                break;
            case "screen 3":
                if (!int.TryParse(words[1], out var width) || !int.TryParse(words[2], out var height) || width <= 0 || height <= 0)
                {
                    return Say("screen takes a width and a height");
                }
                Screen.SetResolution(width, height, true);
                break;
            case "wait 2":
                // The invariant culture makes "0.5" parse the same whatever the machine's locale.
                if (!float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds) || seconds < 0)
                {
                    return Say("wait takes seconds");
                }
                // Rounds up to whole frames, and the 0.001 absorbs float error. For wait 0.1, 0.1
                // / 0.02 is about 5, so the result is 5 frames, where a quotient just above 5
                // would otherwise give 6. Wait 0.03 gives 2 frames, and wait 0 still runs 1.
                frames = Math.Max(1, (int)Math.Ceiling(seconds / Step - 0.001));
                break;
            case "state 1":
                State();
                break;
            case "background 1":
                // Scripts get OnApplicationPause(true), then one frame runs as usual.
                Host.ApplicationPause(true);
                break;
            case "foreground 1":
                Host.ApplicationPause(false);
                break;
            case "quit 1":
                Host.ApplicationQuit();
                // Returns before any frame runs, so after OnApplicationQuit the loop in Program
                // stops reading.
                return false;
            default:
                return Say("unknown command: " + line);
        }
        for (int i = 0; i < frames; i++)
        {
            Host.Frame(Step);
        }
        return true;
    }

    /// <summary>
    /// Returns true so that a rejected command prints its reply without ending the session.
    /// </summary>
    static bool Say(string answer)
    {
        Console.WriteLine(answer);
        return true;
    }

    static void State()
    {
        // Expects a GameManager and an InGameCanvas to be active. Child 1 of the canvas is
        // MenuPanel and its child 3 is Mute, by the order Scenes.Build adds them.
        var manager = GameObject.FindGameObjectWithTag("GameManager");
        var game = manager.GetComponent<Game_Manager_Script>();
        var ball = GameObject.FindGameObjectWithTag("Ball");
        var bat = GameObject.FindGameObjectWithTag("Bat");
        var panel = GameObject.FindGameObjectWithTag("InGameCanvas").transform.GetChild(1);
        var hinge = bat ? bat.GetComponent<HingeJoint2D>() : null;
        // FormattableString.Invariant keeps the decimal point fixed whatever the locale.
        Console.WriteLine(FormattableString.Invariant($"scene {SceneManager.GetActiveScene().buildIndex}, time scale {Time.timeScale}, Spawnedball {game.Spawnedball}, NumberBallRespawns {game.NumberBallRespawns}, AddIsPlaying {manager.GetComponent<Ads_Manager_Script>().AddIsPlaying}"));
        Console.WriteLine(ball ? "ball at " + ball.transform.position : "no ball");
        Console.WriteLine(hinge == null ? "no bat" : FormattableString.Invariant($"bat motor {(hinge.useMotor ? "on" : "off")}, speed {hinge.motor.motorSpeed}, torque {hinge.motor.maxMotorTorque}"));
        Console.WriteLine("camera at " + GameObject.FindGameObjectWithTag("MainCamera").transform.position);
        // If the Image has no sprite, the name prints as empty.
        Console.WriteLine($"menu panel {(panel.gameObject.activeInHierarchy ? "open" : "closed")}, mute sprite {panel.GetChild(3).GetComponent<Image>().sprite?.name}, audio source {(manager.GetComponent<AudioSource>().enabled ? "on" : "off")}");
        Console.WriteLine("PlayerPrefs: " + Host.Prefs());
    }
}
