/*
 * Checks localized captions and sprites. AutoTextSetter fills tk2d and UI text from files under
 * Text/ picked by the current language, HelpGUI pages wrap through three help files, and sprite
 * names swap between _en and _jp suffixes. Speak changes the language between loads, so each
 * assertion reads the file for the language active when that load ran.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TextTests : ScreenTest
{
    [Fact]
    public void CaptionsLoadOnWakeByLanguageAndFollowTheFileName()
    {
        Speak(SystemLanguage.Japanese);
        GameObject view = EngineLoop.Open("HowToPlayGUI");
        view.GetComponent<HowToPlayGUI>().Open();
        // Page 1's caption was filled from the Japanese file when the view woke.
        Assert.Equal(TextOf("Text/jp/howtoplay/howtoplay_01"), Part<tk2dTextMesh>(view, "Window/Page1/Text").text);

        // The language changes before paging, so the next page's load reads the English file.
        Speak(SystemLanguage.English);
        Host.Tap(view.transform.Find("Window/Next").gameObject);
        tk2dTextMesh caption = Part<tk2dTextMesh>(view, "Window/Page2/Text");
        Assert.Equal(TextOf("Text/en/howtoplay/howtoplay_02"), caption.text);

        AutoTextSetter setter = caption.GetComponent<AutoTextSetter>();
        // The name is relative to the language folder, and the call reloads the caption at once,
        // as the next assertion shows.
        setter.setTextFileName("howtoplay/howtoplay_03", 0);
        Assert.Equal(TextOf("Text/en/howtoplay/howtoplay_03"), caption.text);
        // Direct text bypasses the files entirely.
        setter.DirectSetText("Good luck!");
        Assert.Equal("Good luck!", caption.text);
        // No name keeps the text and the file; the next load reads the file set before.
        setter.LoadText(0, "");
        Assert.Equal("Good luck!", caption.text);
        setter.LoadText(0);
        Assert.Equal(TextOf("Text/en/howtoplay/howtoplay_03"), caption.text);
        // A missing file is logged and its null reaches the text.
        setter.setTextFileName("howtoplay/howtoplay_04", 0);
        Assert.Contains("Error: Missing:Text/en/howtoplay/howtoplay_04", Logs);
        Assert.True(string.IsNullOrEmpty(caption.text));
        // With no text to fill, a file name loads nothing.
        new GameObject("Bare").AddComponent<AutoTextSetter>().setTextFileName("howtoplay/howtoplay_03", 0);
    }

    [Fact]
    public void HelpPagesLoopAndNonUsEnglishReadsTheOtherFile()
    {
        Speak(SystemLanguage.English, usa: true);
        GameObject view = EngineLoop.Open("HelpGUI");
        // One step lets the help view fill page 0 before its text is read.
        EngineLoop.Step();
        Text text = Part<Text>(view, "Scroll/Text");
        AutoTextSetter setter = text.GetComponent<AutoTextSetter>();
        Assert.Equal(TextOf("Text/en/help_00"), text.text);
        setter.LoadText(2);
        Assert.Equal(TextOf("Text/en/help_02"), text.text);

        // LoadText leaves the current page; the arrows page on from 0 and wrap both ways.
        GameObject next = view.transform.Find("Next").gameObject, prev = view.transform.Find("Prev").gameObject;
        Host.Tap(next);
        Assert.Equal(TextOf("Text/en/help_01"), text.text);
        Host.Tap(next);
        Host.Tap(next);
        // From page 0, three taps on Next go to 1, 2 and back to 0, so three pages wrap; Prev from
        // 0 then lands on page 2.
        Assert.Equal(0, setter.CurrentPage);
        Assert.Equal(TextOf("Text/en/help_00"), text.text);
        Host.Tap(prev);
        Assert.Equal(TextOf("Text/en/help_02"), text.text);

        Speak(SystemLanguage.English, usa: false);
        setter.LoadText(1);
        // Outside the US, English page 1 reads help_01_g instead of help_01.
        Assert.Equal(TextOf("Text/en/help_01_g"), text.text);
        Speak(SystemLanguage.Japanese, usa: false);
        // Japanese reads the plain jp file whatever the US flag is.
        setter.LoadText(1);
        Assert.Equal(TextOf("Text/jp/help_01"), text.text);
    }

    [Fact]
    public void JpSpritesTurnToEnglishOnWakeAndThroughSpriteLocalization()
    {
        Speak(SystemLanguage.English);
        GameObject view = EngineLoop.Open("HowToPlayGUI");
        view.GetComponent<HowToPlayGUI>().Open();
        tk2dSprite page = Part<tk2dSprite>(view, "Window/Page1");
        // The Page1 sprite took its _en name when the view woke in English.
        Assert.Equal("howtoplay_01_en", page.CurrentSprite.name);

        Speak(SystemLanguage.Japanese);
        // The suffix follows the current language, not the name passed in: in Japanese,
        // howtoplay_02_en becomes howtoplay_02_jp.
        SpriteLocalization.SetSpriteWrapper(page, "howtoplay_02_en");
        Assert.Equal("howtoplay_02_jp", page.CurrentSprite.name);

        // A sprite marked for US English keeps its _jp art in other English.
        page.IsEnglishLocalize = true;
        Speak(SystemLanguage.English, usa: false);
        SpriteLocalization.SetSpriteWrapper(page, "howtoplay_03_jp");
        Assert.Equal("howtoplay_03_jp", page.CurrentSprite.name);
        Speak(SystemLanguage.English, usa: true);
        SpriteLocalization.SetSpriteWrapper(page, "howtoplay_03_jp");
        Assert.Equal("howtoplay_03_en", page.CurrentSprite.name);
    }
}
