using UnityEngine;
using Xunit;

/// <summary>
/// Base of the screen tests: switches the game's language and puts it back afterwards.
/// </summary>
public abstract class ScreenTest : EngineTest
{
    readonly SystemLanguage mLanguage = LanguageManager.Instance.inLanguage;
    readonly bool mUsa = !LanguageManager.Instance.IsNotUSA;

    protected static void Speak(SystemLanguage language, bool usa = true)
    {
        LanguageManager.Instance.SetLanguage(language);
        if (LanguageManager.Instance.IsNotUSA == usa) LanguageManager.Instance.ChangeEnglish();
    }

    public override void Dispose()
    {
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
        Assert.NotNull(asset);
        return asset.text;
    }
}
