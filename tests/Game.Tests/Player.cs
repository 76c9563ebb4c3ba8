using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh engine stand-in for each test: no objects, no scenes, empty saves in a folder of its own.</summary>
public abstract class PlayerTest
{
    protected PlayerTest()
    {
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId));
        Engine.reset();
        PlayerPrefs.reload();
        PlayerPrefs.DeleteAll();
        Application.platform = RuntimePlatform.Android;
        AndroidJavaObject.billingPays = false;
    }

    /// <summary>Runs frames of 1/45 s for that many seconds.</summary>
    protected static void run(float seconds)
    {
        for (float t = 0; t < seconds; t += 1f / 45) Engine.step(1f / 45);
    }
}
