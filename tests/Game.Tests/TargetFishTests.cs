using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The target fish of tournaments and VS missions: the icons on the stage, and the window with the
/// fish's icon and name that a tap opens.
/// </summary>
public class TargetFishTests : ScreenTest
{
    static void Tap(string path) { Host.Tap(Host.Find(path)); }

    [Fact]
    public void TournamentAndVsShowTheirTargetsWhoseTapOpensTheFishWindow()
    {
        Speak(SystemLanguage.Japanese);
        // Tournament 1: giant trevally and black jack.
        SoloMissionTests.Play(GameManager.GameStatusNum.Tournament, 1);
        Assert.Equal("fish_icon_s_00", SpriteAt("TargetMissionGUI/Icon0"));
        Assert.Equal("fish_icon_s_02", SpriteAt("TargetMissionGUI/Icon1"));
        Tap("TargetMissionGUI/Icon1");
        Assert.Equal("fish_icon_s_02", SpriteAt("TargetInfo/Solo/Icon"));
        Assert.Equal(TextOf("Text/jp/common/fish_name_02"), TextAt("TargetInfo/Solo/Name"));
        Assert.False(Shown("TargetInfo/Multi"));
        Tap("TargetInfo/Filter");
        Assert.False(Shown("TargetInfo/Solo") || Shown("TargetInfo/Filter"));

        // VS mission 2, one bluefin trevally: the large icon alone.
        SoloMissionTests.Play(GameManager.GameStatusNum.VS, 2);
        Assert.False(Shown("TargetMissionGUI/Icon0") || Shown("TargetMissionGUI/Icon1"));
        Assert.Equal("fish_icon_l_01", SpriteAt("TargetMissionGUI/IconOnes"));
        Tap("TargetMissionGUI/IconOnes");
        Assert.Equal("fish_icon_s_01", SpriteAt("TargetInfo/Solo/Icon"));
        Assert.Equal(TextOf("Text/jp/common/fish_name_01"), TextAt("TargetInfo/Solo/Name"));

        // Any fish (VS mission 0) and a solo mission have no target icons.
        SoloMissionTests.Play(GameManager.GameStatusNum.VS, 0);
        Assert.False(Shown("TargetMissionGUI"));
        SoloMissionTests.Play(GameManager.GameStatusNum.Mission, 8);
        Assert.False(Shown("TargetMissionGUI"));

        // Mission 8's three trevallies in the multi window: its last three slots, in order.
        TargetInfo.Instance.Open(TargetInfo.TargetInfoType.Multi);
        Assert.False(Shown("TargetInfo/Solo") || Shown("TargetInfo/Multi/Icon0") || Shown("TargetInfo/Multi/Name1"));
        Assert.Equal(new[] { "fish_icon_s_00", "fish_icon_s_01", "fish_icon_s_04" }, new[] { 2, 3, 4 }.Select(i => SpriteAt("TargetInfo/Multi/Icon" + i)));
        Assert.Equal(TextOf("Text/jp/common/fish_name_04"), TextAt("TargetInfo/Multi/Name4"));
        Tap("TargetInfo/Multi/Close");
        Assert.False(Shown("TargetInfo/Multi") || Shown("TargetInfo/Filter"));
        Assert.Empty(Logs);
    }
}
