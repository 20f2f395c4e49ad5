/*
 * Base for screen tests that switches the game's language and US-English setting and restores them
 * on Dispose, plus static lookups for singletons and scene objects by path. The field initializers
 * capture the language state when each test instance is constructed, before the test body calls
 * Speak. Dispose then passes that captured state back through Speak.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Base of the screen tests: switches the game's language and puts it back afterwards.
/// </summary>
public abstract class ScreenTest : EngineTest
{
    readonly SystemLanguage mLanguage = LanguageManager.Instance.inLanguage;
    /// <summary>
    /// Stored as the inverse of IsNotUSA, so it can be handed straight back to Speak's usa
    /// parameter.
    /// </summary>
    readonly bool mUsa = !LanguageManager.Instance.IsNotUSA;

    protected static void Speak(SystemLanguage language, bool usa = true)
    {
        LanguageManager.Instance.SetLanguage(language);
        // ChangeEnglish is called only when the current flag is the opposite of the one wanted.
        // For example, usa = true while IsNotUSA is true toggles it, but usa = false while
        // IsNotUSA is false leaves it alone.
        if (LanguageManager.Instance.IsNotUSA == usa) LanguageManager.Instance.ChangeEnglish();
    }

    protected static GameManager GM { get { return Singleton<GameManager>.Instance; } }
    protected static PlayerManager Players { get { return Singleton<PlayerManager>.Instance; } }
    protected static bool Shown(string path) { return GameObject.Find(path) != null; }
    protected static string SpriteAt(string path) { return Host.Find(path).GetComponent<tk2dSprite>().CurrentSprite.name; }
    protected static string TextAt(string path) { return Host.Find(path).GetComponent<UnityEngine.UI.Text>().text; }
    protected static T View<T>() where T : Component { return Object.FindObjectOfType<T>(true); }

    public override void Dispose()
    {
        // The language is restored before the base teardown runs.
        Speak(mLanguage, mUsa);
        base.Dispose();
    }

    protected static T Part<T>(GameObject view, string path) where T : Component
    {
        return view.transform.Find(path).GetComponent<T>();
    }

    protected static string TextOf(string path)
    {
        TextAsset asset = Resources.Load<TextAsset>(path);
        // Asserting here makes a missing resource fail the test instead of throwing on asset.text.
        Assert.NotNull(asset);
        return asset.text;
    }
}
