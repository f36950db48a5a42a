using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static, as Unity's is, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example afresh for each test, with its own PlayerPrefs file, and keeps what it prints.
/// </summary>
public abstract class GameTest
{
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", Path.GetTempFileName());
        Console.SetOut(output);
        Commands.Start();
    }

    /// <summary>Runs the commands as typed and returns what they printed.</summary>
    protected string Run(params string[] lines)
    {
        var start = output.GetStringBuilder().Length;
        foreach (var line in lines)
        {
            Commands.Run(line);
        }
        return output.ToString().Substring(start);
    }

    protected void ToFirstLevel()
    {
        Run("send PlayButton OnClick", "send PlayButton OnClick");
        Assert.Equal(2, Scene);
    }

    protected static int Scene => SceneManager.GetActiveScene().buildIndex;

    protected static GameObject Find(string tag) => GameObject.FindGameObjectWithTag(tag);

    protected static Game_Manager_Script Game => Find("GameManager").GetComponent<Game_Manager_Script>();

    protected static Ads_Manager_Script Ads => Find("GameManager").GetComponent<Ads_Manager_Script>();

    protected static GameObject Panel => Find("InGameCanvas").transform.GetChild(1).gameObject;
}
