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

        Assert.Empty(Logs);
    }
}
