using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh engine stand-in for each test: no objects, no scenes, empty saves in a folder of its own.</summary>
public abstract class PlayerTest
{
    /// <summary>The server stand-in (stubs/server), started once on a free loopback port before any test reaches the game's addresses.</summary>
    protected static readonly string server = GameServer.start(0);

    /// <summary>
    /// The server field's initializer runs before this body, so the address set here is already
    /// answering.
    /// </summary>
    static PlayerTest()
    {
        // no test calls the game's written server addresses: GAME_SERVER points them at the server stand-in
        Environment.SetEnvironmentVariable("GAME_SERVER", server);
    }

    protected PlayerTest()
    {
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId));
        Engine.reset();
        PlayerPrefs.reload();
        // Each test starts with no saves; a relaunch inside a test reloads without deleting.
        PlayerPrefs.DeleteAll();
        Application.platform = RuntimePlatform.Android;
        AndroidJavaObject.billingPays = false;
    }

    /// <summary>Runs frames of 1/45 s for that many seconds.</summary>
    protected static void run(float seconds)
    {
        // run(0.5f) steps 23 frames, about 0.511 s, because a frame starts while the time so far
        // is below the limit.
        for (float t = 0; t < seconds; t += 1f / 45) Engine.step(1f / 45);
    }
}

/// <summary>The example host's scenes registered, as the program joins the classes; type() runs a host command.</summary>
public abstract class ExampleTest : PlayerTest
{
    protected ExampleTest() { Scenes.registerAll(); }

    /// <summary>
    /// The line splits into at most three parts: "drag Move -200" gives drag, Move and -200.
    /// </summary>
    protected static void type(string line) => Program.command(line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries));

    /// <summary>Starts the game at its splash scene and runs it to the start screen.</summary>
    protected static void launch()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("Splash");
        run(6);
    }
}
