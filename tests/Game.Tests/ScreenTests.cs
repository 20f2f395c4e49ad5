/*
 * Tests for individual menu prefabs. Each test opens a prefab with EngineLoop.Open, drives it by
 * tapping or calling its methods, then checks which objects are active, which sprite names are
 * shown, what the sound source last played and what was logged.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ScreenTests : ScreenTest
{
    /// <summary>
    /// Three taps on Next go through all three pages and past the last one, which closes the
    /// window.
    /// </summary>
    static void WalkHowToPlay(HowToPlayGUI gui, GameObject next)
    {
        gui.Open();
        for (int i = 0; i < 3; i++) Host.Tap(next);
    }

    [Fact]
    public void HowToPlayWalksItsPagesAndClosesToTheFirstTargetSet()
    {
        GameObject view = EngineLoop.Open("HowToPlayGUI");
        HowToPlayGUI gui = view.GetComponent<HowToPlayGUI>();
        Transform t = view.transform;
        GameObject before = t.Find("m_BeforeGUI").gameObject, window = t.Find("Window").gameObject;
        GameObject next = t.Find("Window/Next").gameObject, nextGui = t.Find("m_NextGUI").gameObject;
        GameObject[] pages = { t.Find("Window/Page1").gameObject, t.Find("Window/Page2").gameObject, t.Find("Window/Page3").gameObject };

        gui.Open();
        Assert.False(before.activeSelf);
        Assert.True(window.activeSelf);
        // Opening shows only the first page.
        Assert.Equal(new[] { true, false, false }, pages.Select(p => p.activeSelf));
        Host.Tap(next);
        Assert.Equal(new[] { false, true, false }, pages.Select(p => p.activeSelf));
        Host.Tap(next);
        Host.Tap(next);
        Assert.False(window.activeSelf);
        Assert.True(before.activeSelf);
        // While the previous screen exists, closing reactivates that screen and sends no MainMenu
        // message.
        Assert.DoesNotContain("Log: MainMenu", Logs);

        // Without the screen before, the next process gets its message; without that, the next screen shows.
        Object.DestroyImmediate(before);
        WalkHowToPlay(gui, next);
        Assert.Contains("Log: MainMenu", Logs);
        Assert.False(nextGui.activeSelf);
        Object.DestroyImmediate(t.Find("m_NextProcessingObject").gameObject);
        WalkHowToPlay(gui, next);
        Assert.True(nextGui.activeSelf);
        Object.DestroyImmediate(nextGui);
        // With the previous screen, the processing object and the next screen all destroyed, the
        // window still closes and logs the error.
        WalkHowToPlay(gui, next);
        Assert.False(window.activeSelf);
        Assert.Contains("Error: HowToPlayGUI:正常に終了しませんでした。", Logs);
    }

    [Fact]
    public void GameMenuOpenMovesItsPanelsUnderTheGuiRoot()
    {
        GameObject view = EngineLoop.Open("GameMenuGUI");
        GameMenuGUI menu = view.GetComponent<GameMenuGUI>();
        Transform gui = view.transform.Find("GUI"), main = view.transform.Find("mainInfo"), limit = view.transform.Find("limitInfo");
        Assert.False(gui.gameObject.activeSelf);

        menu.Open();
        Assert.True(gui.gameObject.activeSelf);
        // Opening moves the panels so that mainInfo sits under GUI and limitInfo sits under
        // mainInfo.
        Assert.Same(gui, main.parent);
        Assert.Same(main, limit.parent);
        Assert.Contains("Log: MainMenu", Logs);
        menu.Close();
        // activeInHierarchy is checked, so deactivating any ancestor of limitInfo is enough for
        // this assertion to pass.
        Assert.False(limit.gameObject.activeInHierarchy);
    }

    static string Digits(Transform counter)
    {
        // Joins the part of each child sprite name after "num_a_", in hierarchy order. For
        // example, num_a_1 followed by num_a_2 gives "12".
        return string.Concat(counter.GetComponentsInChildren<tk2dSprite>().Select(s => s.CurrentSprite.name.Substring("num_a_".Length)));
    }

    [Fact]
    public void LimitNumbersShowMinutesSecondsAndStrokes()
    {
        GameLimitNumbers limit = EngineLoop.Open("GameMenuGUI").GetComponentInChildren<GameLimitNumbers>();
        Transform time = limit.transform.Find("timeNumbers"), stroke = limit.transform.Find("strokeNumbers");
        limit.SetTime(125f);
        // 125 s is 2 min 5 s, giving "0205". At 59.9 s the seconds are cut to 59.
        Assert.Equal("0205", Digits(time));
        limit.SetTime(59.9f);
        Assert.Equal("0059", Digits(time));
        // 180 − 54.5 leaves 125.5 s, and the fraction rounds up to 2:06.
        limit.SetClearTime(54.5f, 180f);
        Assert.Equal("0206", Digits(time));
        // 2:59.5 left rolls over to the next minute.
        limit.SetClearTime(0.5f, 180f);
        Assert.Equal("0300", Digits(time));
        limit.SetStroke(12);
        Assert.Equal("12", Digits(stroke));
        // Strokes have no leading zero, so 7 shows as "7".
        limit.SetStroke(7);
        Assert.Equal("7", Digits(stroke));
    }

    [Fact]
    public void GuideSetsTheTextAndIconItIsGivenAndTheWindowItsFixedIcon()
    {
        Speak(SystemLanguage.Japanese);
        GuideManager guide = Singleton<GuideManager>.Instance;
        guide.SetGuideText("guide_text_01_jp");
        guide.SetGuideIcon("gude_rookie");
        Assert.Equal("guide_text_01_jp", guide.guideText.CurrentSprite.name);
        Assert.Equal("gude_rookie", guide.guideIcon.CurrentSprite.name);

        GameObject window = EngineLoop.Open("GuideWindowGUI");
        window.SendMessage("SetGuideText", "guide_text_02_jp");
        // The call without an argument leaves the text from the previous call, and the icon shows
        // gude_veteran regardless.
        window.SendMessage("SetGuideText");
        Assert.Equal("guide_text_02_jp", Part<tk2dSprite>(window, "guideText").CurrentSprite.name);
        Assert.Equal("gude_veteran", Part<tk2dSprite>(window, "guideIcon").CurrentSprite.name);
    }

    [Fact]
    public void ButtonSoundPlaysOnlyTheSoundsNamedOnIt()
    {
        GameObject view = EngineLoop.Open("HowToPlayGUI");
        view.GetComponent<HowToPlayGUI>().Open();
        // One step lets the opening sound play, so it can serve as the baseline clip.
        EngineLoop.Step();
        AudioSource se = Part<AudioSource>(Singleton<SoundManager>.Instance.gameObject, "m_SESource");
        AudioClip opened = se.lastPlayed;
        tk2dButton skip = Part<tk2dButton>(view, "Window/Skip");
        skip.PressDown();
        // Pressing down alone plays nothing new; only the release plays seCancel and closes the
        // window.
        Assert.Same(opened, se.lastPlayed);
        skip.Release();
        Assert.Equal("seCancel", se.lastPlayed.name);
        Assert.False(view.transform.Find("Window").gameObject.activeSelf);
        Assert.DoesNotContain(Logs, l => l.StartsWith("Error"));

        GameObject label = new GameObject("Label");
        label.AddComponent<ButtonSoundEvent>();
        EngineLoop.Step();
        // A ButtonSoundEvent on an object with no button removes itself after one step.
        Assert.Null(label.GetComponent<ButtonSoundEvent>());
    }
}
