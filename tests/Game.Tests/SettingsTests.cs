using System.Linq;
using UnityEngine;
using Xunit;

public class SettingsTests : EngineTest
{
    static DefineTable Table { get { return Singleton<DefineTable>.Instance; } }

    [Fact]
    public void MapColorLooksUpByMapWeatherTimeAndCameraMask()
    {
        MapColorSettingParameter c = Table.MapColorParame;
        int rainy = (int)GameManager.Weather.Rainy, player = (int)StageCameraManager.CameraType.PlayerCamera;
        int underwater = (int)StageCameraManager.CameraType.UnderwaterFightCamera;
        // Map 3 adds 30 m to the above-water fog end; times 0 and 1 share a slot, 2 and 3 have their own, above 3 falls to 0.
        Assert.Equal(new[] { 210f, 210f, 180f, 150f, 210f }, new[] { 0, 1, 2, 3, 5 }.Select(time => c.CameraFogEnd(3, rainy, time, player)));
        Assert.Equal(20f, c.CameraFogStart(3, rainy, 1, (int)StageCameraManager.CameraType.CastPointCamera));
        Assert.Equal(new Color(0.55f, 0.58f, 0.6f), c.CameraFogOnColor(3, rainy, 0, player));
        Assert.Equal(new Color(0.5f, 0.53f, 0.56f), c.CameraFogColor(3, rainy, 0, player));
        // The underwater cameras use the second mask slot; camera 39 wraps to bit 7 (UnderwaterFightCamera).
        Assert.Equal(18f, c.CameraFogEnd(3, rainy, 0, underwater));
        Assert.Equal(18f, c.CameraFogEnd(3, rainy, 0, 39));
        Assert.Equal(new Color(0.32f, 0.44f, 0.44f), c.FishFightAmbientFog(0, 0, 2, (int)StageCameraManager.CameraType.AquaticCamera));
        Assert.Equal(new Color(0.85f, 0.68f, 0.55f), c.FishJumpAmbientFog(0, 0, 2, (int)StageCameraManager.CameraType.FishJumpCamera));
        Assert.Empty(Logs);
        // No mask holds Num: an error is logged and slot 0 is used.
        Assert.Equal(400f, c.CameraFogEnd(0, 0, 0, (int)StageCameraManager.CameraType.Num));
        Assert.Equal(new[] { "Error: 存在しないカメラです:" }, Logs);
    }

    [Fact]
    public void LureSetsAndStarterLuresAreBitTestsOnTheLureNumber()
    {
        LureSettingParameter l = Table.LureParame;
        // Lure number 34 shifts as 2; -1 (ALL) tests bit 31, which no set holds; 5 is in no set.
        Assert.Equal(new[] { 1, 4, 16, 4, -1, -1 }, new[] { 0, 2, 4, 34, -1, 5 }.Select(l.GetLureConditionSet));
        Assert.Equal(new[] { 0, 2, 4, 2, -1, -1 }, new[] { 0, 2, 4, 34, -1, 5 }.Select(l.GetLureConditionSetNum));
        // One starter lure of each set: 0, 2, 4, 6, 8.
        Assert.Equal(new[] { true, false, true, false, true }, new[] { 0, 1, 2, 33, 34 }.Select(l.GetInitLureSet));
        Assert.Equal(2.2f, l.EnhancementLimitPower_Max(2f), 4);
        Assert.Equal(6f, l.EnhancementLimitRange_Max(2f), 4);
        Assert.Equal(0.55f, l.GetHookStrange(55), 4);
    }

    [Fact]
    public void FightLineCorrectionsFollowTheFightComboAndLanguage()
    {
        GameSettingParameter g = Table.GameParame;
        // The combo is clamped to 0..max+1 (6) before the per-size rate multiplies it.
        Assert.Equal(0f, g.GetFightComboSubLineCorrection(SchoolChild.SizeType.Small, -3));
        Assert.Equal(0.6f, g.GetFightComboSubLineCorrection(SchoolChild.SizeType.Small, 3), 4);
        Assert.Equal(0.3f, g.GetFightComboSubLineCorrection(SchoolChild.SizeType.Monster, 9), 4);
        Assert.Equal(new[] { 1f, 1f }, new[] { g.GetFightLineLengthCorrection(), g.GetSubFightLineLengthCorrection() });
        Singleton<FishManager>.Instance.IsFighting = true;
        Assert.Equal(new[] { 1.2f, 0.8f }, new[] { g.GetFightLineLengthCorrection(), g.GetSubFightLineLengthCorrection() });
        SystemLanguage before = LanguageManager.Instance.inLanguage;
        LanguageManager.Instance.SetLanguage(SystemLanguage.Japanese);
        Assert.Equal("レベル", g.GetTackleLevelText());
        LanguageManager.Instance.SetLanguage(SystemLanguage.French);
        Assert.Equal("Lv.", g.GetTackleLevelText());
        LanguageManager.Instance.SetLanguage(before);
    }

    [Fact]
    public void ExpCorrectionFishLookMaskAndStatusIconEdges()
    {
        // Levels up to 10 inclusive get the correction.
        Assert.Equal(new[] { 1.5f, 1f }, new[] { Table.PlayerParame.GetEXPCorrection(10), Table.PlayerParame.GetEXPCorrection(11) });
        CameraSettingParameter cam = Table.CameraParame;
        Assert.True(cam.IsFishLookCamera(StageCameraManager.CameraType.FightCamera));
        Assert.False(cam.IsFishLookCamera(StageCameraManager.CameraType.PlayerCamera));
        Assert.False(cam.IsFishLookCamera(StageCameraManager.CameraType.Num));
        MenuSettingParameter m = Table.MenuParameter;
        Assert.Equal("icon_tournament_jp", m.GetStatusIconName(3));
        Assert.Equal("", m.GetStatusIconName(4));
        Assert.Equal(new[] { "Error: MenuSettingParameter(GetStatusIconName):配列オーバー" }, Logs);
    }
}
