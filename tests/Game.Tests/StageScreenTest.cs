using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base of the tests of the stage's windows: the stage loads in Japanese with its windows in it,
/// and they are touched as a player would.
/// </summary>
public abstract class StageScreenTest : ScreenTest
{

    /// <summary>Loads the stage with its HUD and windows.</summary>
    protected static void Go()
    {
        Speak(SystemLanguage.Japanese);
        GM.LoadGameScene();
        EngineLoop.Step(2);
    }

    protected static void Tap(string path) { Host.Tap(Host.Find(path)); EngineLoop.Step(); }
}
