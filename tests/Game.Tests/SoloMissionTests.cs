using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The solo mission HUD on the stage: the goals of the mission, the score after each catch, the
/// casts left, hiding it under the landing screen, and the fish info behind its icons.
/// </summary>
public class SoloMissionTests : ScreenTest
{
    static PlayerManager PM { get { return Singleton<PlayerManager>.Instance; } }

    /// <summary>Plays mission, VS mission or tournament n (of the first course): the stage loads with its goals.</summary>
    internal static void Play(GameManager.GameStatusNum status, int index)
    {
        GameManager game = Singleton<GameManager>.Instance;
        game.GameStatus = status;
        game.MissionIndex = index;
        game.TournamentIndex = index;
        game.LoadGameScene();
        EngineLoop.Step(2);
    }

    /// <summary>A landed fish, stored as LandingGUI stores it, then the HUD's score.</summary>
    static void Catch(FishManager.FishType type, float weight)
    {
        PM.setFishKindType(type);
        PM.SetGetFish(new PlayerManager.PlayerGetFishList { fishType = type, weight = weight, length = 60f, smallOrMore = true, designationKind = true });
        SoloMissionGUI.Instance.UpdateScore();
    }


    [Fact]
    public void TwoTargetMissionCountsEachTargetAndTheCastsLeftHidesAndOpensTheFishInfo()
    {
        Speak(SystemLanguage.Japanese);
        // Mission 7: one giant trevally and one black jack, within 20 casts.
        Play(GameManager.GameStatusNum.Mission, 7);
        Assert.Equal("fish_icon_s_00", SpriteAt("SoloMissionGUI/FishNum/Frame0/Icon"));
        Assert.Equal("fish_icon_s_02", SpriteAt("SoloMissionGUI/FishNum/Frame1/Icon"));
        Assert.Equal(new[] { "0", "1", "0", "1" }, new[] { TextAt("SoloMissionGUI/FishNum/Frame0/Now"), TextAt("SoloMissionGUI/FishNum/Frame0/Necessary"),
            TextAt("SoloMissionGUI/FishNum/Frame1/Now"), TextAt("SoloMissionGUI/FishNum/Frame1/Necessary") });
        Assert.Equal("20", TextAt("SoloMissionGUI/CastingNum/Residue"));
        Assert.False(Shown("SoloMissionGUI/TotalWeight"));

        PM.Player.StartCastThrow();
        PM.Player.StartCastThrow();
        EngineLoop.Step();
        Assert.Equal("18", TextAt("SoloMissionGUI/CastingNum/Residue"));
        Catch(FishManager.FishType.BlackJack, 3.2f);
        Catch(FishManager.FishType.MahiMahi, 4f);
        Assert.Equal("0", TextAt("SoloMissionGUI/FishNum/Frame0/Now"));
        Assert.Equal("1", TextAt("SoloMissionGUI/FishNum/Frame1/Now"));

        // The landing screen hides the goals and the casts, and its close shows them again.
        SoloMissionGUI.Instance.HideSoloMissionUi(false);
        Assert.False(Shown("SoloMissionGUI/FishNum") || Shown("SoloMissionGUI/CastingNum"));
        SoloMissionGUI.Instance.HideSoloMissionUi(true);
        Assert.True(Shown("SoloMissionGUI/FishNum") && Shown("SoloMissionGUI/CastingNum"));

        // The icon and its frame open the info of their own target; the close button shuts it.
        Host.Tap(Host.Find("SoloMissionGUI/FishNum/Frame1"));
        Assert.Equal("fish_icon_s_02", SpriteAt("TargetInfo/Solo/Icon"));
        Assert.Equal(TextOf("Text/jp/common/fish_name_02"), TextAt("TargetInfo/Solo/Name"));
        Assert.True(Shown("TargetInfo/Filter"));
        Host.Tap(Host.Find("TargetInfo/Solo/Close"));
        Assert.False(Shown("TargetInfo/Solo") || Shown("TargetInfo/Filter"));
        Host.Tap(Host.Find("SoloMissionGUI/FishNum/Frame0/Icon"));
        Assert.Equal("fish_icon_s_00", SpriteAt("TargetInfo/Solo/Icon"));
        Assert.Equal(TextOf("Text/jp/common/fish_name_00"), TextAt("TargetInfo/Solo/Name"));
        Assert.Empty(Logs);
    }

    [Fact]
    public void AnyFishMissionsShowTheSpeciesSlotsAndTheTotalWeightInTheLanguagesUnits()
    {
        // Mission 1: two species of any fish. Only two slots show, filled in the order caught.
        Play(GameManager.GameStatusNum.Mission, 1);
        Assert.True(Shown("SoloMissionGUI/FishKindNum/Slot1") && !Shown("SoloMissionGUI/FishKindNum/Slot2") && !Shown("SoloMissionGUI/FishNum"));
        Catch(FishManager.FishType.WhiteTrevally, 2f);
        Catch(FishManager.FishType.WhiteTrevally, 2f);
        Catch(FishManager.FishType.MahiMahi, 4f);
        Assert.Equal("fish_icon_s_04", SpriteAt("SoloMissionGUI/FishKindNum/Slot0/fishIcon"));
        Assert.Equal("fish_icon_s_03", SpriteAt("SoloMissionGUI/FishKindNum/Slot1/fishIcon"));
        SoloMissionGUI.Instance.HideSoloMissionUi(false);
        Assert.False(Shown("SoloMissionGUI/FishKindNum"));
        // With a fish condition set the single any-fish target keeps the slots, and they hide too.
        GM.GetMissionInformation.fishConditionType = GameManager.FishConditionType.Condition;
        Play(GameManager.GameStatusNum.Mission, 1);
        Assert.True(Shown("SoloMissionGUI/FishKindNum/Slot1"));
        SoloMissionGUI.Instance.HideSoloMissionUi(false);
        Assert.False(Shown("SoloMissionGUI/FishKindNum"));

        // Mission 2: 10 kg of any fish; in US English the goal is in pounds. The any-fish icon opens nothing.
        Speak(SystemLanguage.English);
        Play(GameManager.GameStatusNum.Mission, 2);
        Assert.Equal("22.00", TextAt("SoloMissionGUI/TotalWeight/Necessary"));
        Assert.Equal("0.00", TextAt("SoloMissionGUI/TotalWeight/Now"));
        Assert.Equal("fish_icon_s_none", SpriteAt("SoloMissionGUI/TotalWeight/Icon"));
        Catch(FishManager.FishType.GiantTrevally, 6.25f);
        Catch(FishManager.FishType.BlackJack, 1.5f);
        // 7.75 kg
        Assert.Equal("17.09", TextAt("SoloMissionGUI/TotalWeight/Now"));
        Host.Tap(Host.Find("SoloMissionGUI/TotalWeight/Icon"));
        Assert.False(Shown("TargetInfo/Solo"));
        Assert.Empty(Logs);
    }
}
