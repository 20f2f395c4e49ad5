using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of the tests: a fresh engine as the host sets it up, with a temporary save folder, and the
/// messages the game logs.
/// </summary>
public abstract class EngineTest : IDisposable
{
    protected readonly List<string> Logs = new List<string>();
    protected readonly string SaveFolder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

    protected EngineTest()
    {
        EngineLoop.Reset();
        EngineLoop.ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
        EngineLoop.PersistentDataPath = SaveFolder;
        EngineLoop.SetScreen(960, 540);
        Application.logMessageReceived += OnLog;
    }

    void OnLog(string message, string stack, LogType type) { Logs.Add(type + ": " + message); }

    protected static void Near(Vector3 expected, Vector3 actual, float tolerance = 1E-3f)
    {
        Assert.True(Vector3.Distance(expected, actual) < tolerance, expected + " != " + actual);
    }

    public virtual void Dispose()
    {
        Application.logMessageReceived -= OnLog;
        EngineLoop.Reset();
        if (Directory.Exists(SaveFolder)) Directory.Delete(SaveFolder, true);
    }
}
