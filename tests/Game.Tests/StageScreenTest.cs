using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base of the tests of the stage's windows: the stage loads in Japanese with its windows in it,
/// and they are touched as a player would.
/// </summary>
public abstract class StageScreenTest : ScreenTest
{
    protected static GameManager GM { get { return Singleton<GameManager>.Instance; } }
    protected static PlayerManager Players { get { return Singleton<PlayerManager>.Instance; } }

    /// <summary>Loads the stage with its HUD and windows.</summary>
    protected static void Go()
    {
        Speak(SystemLanguage.Japanese);
        GM.LoadGameScene();
        EngineLoop.Step(2);
    }

    protected static void Tap(string path) { Host.Tap(Host.Find(path)); EngineLoop.Step(); }
    protected static bool Shown(string path) { return GameObject.Find(path) != null; }
    protected static string SpriteAt(string path) { return Host.Find(path).GetComponent<tk2dSprite>().CurrentSprite.name; }
    protected static string TextAt(string path) { return Host.Find(path).GetComponent<Text>().text; }
    protected static T View<T>() where T : Component { return Object.FindObjectOfType<T>(true); }
}
