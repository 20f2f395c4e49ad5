using System;
using System.IO;
using System.Linq;
using LitJson;
using UnityEngine;
using Xunit;
using static SoloMissionTests;
using FT = FishManager.FishType;
using ST = SchoolChild.SizeType;
using GS = GameManager.GameStatusNum;

/// <summary>
/// The landing screen as the stage opens it: the fish on the line is landed, its result shows and
/// is paid and kept, the pop-ups follow, and Next goes back to casting.
/// </summary>
public class LandingTests : ScreenTest
{
    const string L = "LandingGUI/GUI/";
    static InGameGUIManager Gui { get { return Singleton<InGameGUIManager>.Instance; } }

    /// <summary>Plays as the given player level, with no experience yet, so a catch levels up only where a test wants it.</summary>
    static void Play(GS status, int index = 0, int level = 60)
    {
        GM.PlayerData.Level = level;
        GM.PlayerData.Exp = 0;
        SoloMissionTests.Play(status, index);
    }

    /// <summary>The first mission (or VS mission) of the course that fits: the data's own row.</summary>
    static void PlayMission(GS status, Func<MissionInfoTbl.MissionInfo, bool> fits)
    {
        MapExcelData map = Resources.Load<MapExcelData>("Data/MapInfo");
        MapMissionInfo.MissionInfoExcelTbl[] missions = (status == GS.VS ? map.VSInfo[0] : map.MissionInfo[0]).MissionInfoTbl;
        Play(status, Array.FindIndex(missions, m => fits(m.getFishInfo(0))));
    }

    /// <summary>Puts a fish on the line (made as the host's `open Fish/FishNN` makes it), and the stage lands it; true when the mission-clear screen shows.</summary>
    static bool Land(FT type, ST size, float kg, float cm, bool boss = false)
    {
        Fish fish = EngineLoop.Open("Fish/Fish" + ((int)type).ToString("D2")).GetComponent<Fish>();
        fish.SizeType = size;
        fish.Weight = kg;
        fish.CentimeterSize = cm;
        fish.IsBoss = boss;
        Singleton<FishManager>.Instance.FightFish = fish.gameObject;
        Gui.OpenLandingGUI();
        return Gui.ClearGUI.activeSelf;
    }

    /// <summary>The days since the backend's event calendar began, as its clock answers them.</summary>
    static void Day(int day)
    {
        Singleton<NCMBEventManager>.Instance.ServerTime = new DateTime(2017, 1, 1).AddDays(day);
    }

    SaveData.PlayerData Saved()
    {
        return JsonMapper.ToObject<SaveData.PlayerData>(File.ReadAllText(Path.Combine(SaveFolder, GameManager.SaveFileName)));
    }

    [Fact]
    public void LandingShowsTheCatchPaysItAndKeepsTheRecords()
    {
        Speak(SystemLanguage.Japanese);
        Play(GS.FreeFishing, 0, 1);
        int coins = GM.PlayerMoney;
        Land(FT.GiantTrevally, ST.Big, 25.678f, 105.5f);
        Assert.Equal(TextOf("Text/jp/common/fish_name_00"), TextAt(L + "Name"));
        Assert.Equal(new[] { "25.67", "kg", "105.50", "cm", "200", "120" }, new[] { "Weight", "Weight/Unit", "Length", "Length/Unit", "Coin", "Exp" }.Select(p => TextAt(L + p)));
        Assert.Equal("g_fishsize_big", SpriteAt(L + "Size"));
        Assert.True(Shown(L + "NewRecord"));
        Assert.False(Shown(L + "Double") || Shown(L + "ReleaseSmall"));
        // 120 exp, half as much again below level 10: 180 would fill five levels, but one catch raises one, with 170 kept.
        Assert.Equal(coins + 200, GM.PlayerMoney);
        Assert.Equal(new[] { 2, 170 }, new[] { GM.PlayerLV, GM.PlayerData.Exp });

        // A lighter boss: the boss sprite, no new record.
        Land(FT.GiantTrevally, ST.Middle, 10f, 120f, true);
        Assert.Equal("g_fishsize_boss", SpriteAt(L + "Size"));
        Assert.False(Shown(L + "NewRecord"));

        // A fish of another course in US English: course 2's fourth fish, the barracuda, in pounds and inches.
        Speak(SystemLanguage.English);
        GM.SetCourseType(GameManager.CourseType.Course02);
        Play(GS.FreeFishing);
        Land(FT.Barracuda, ST.Monster, 19f, 125f);
        Assert.Equal(new[] { "Barracuda", "41.88", "lbs", "49.21", "in", "360", "215" }, new[] { "Name", "Weight", "Weight/Unit", "Length", "Length/Unit", "Coin", "Exp" }.Select(p => TextAt(L + p)));
        Assert.True(Shown(L + "NewRecord"));

        SaveData.PlayerData saved = Saved();
        Assert.Equal(GM.PlayerMoney, saved.Money);
        Assert.Equal(25.678, saved.MaxWeight[0], 3);
        Assert.Equal(105.5, saved.MaxLength[0], 3);
        Assert.Equal(new[] { 19.0, 125.0 }, new[] { saved.MaxWeight[(int)FT.Barracuda], saved.MaxLength[(int)FT.Barracuda] });
        // The courses' fish lists: giant trevally is slot 0 of course 0, the barracuda slot 3 of course 2.
        Assert.Equal(new[] { true, false, false, false, false }, saved.PointFishFlag.Take(5));
        Assert.True(GM.getPointFishFishingFlag(GameManager.CourseType.Course02, 3));
        Assert.Equal(3, saved.FishSizeRankingList.Count);
        Assert.Equal(FT.Barracuda, saved.FishSizeRankingList[0].Fish);
        Assert.Equal(new[] { true, true }, saved.WeeklyFishUpdate.Where((f, i) => i == 0 || i == (int)FT.Barracuda));
        Assert.Empty(Logs);
    }

    [Fact]
    public void ReleaseNoticesTellATooSmallOrAnUntargetedCatch()
    {
        Speak(SystemLanguage.English);
        // Tournament 2: bluefin trevally only; keepers from 30 cm.
        Play(GS.Tournament, 2);
        Land(FT.GiantTrevally, ST.Big, 25f, 100f);
        Assert.True(Shown(L + "ReleaseNotTarget/Text"));
        Assert.False(Shown(L + "ReleaseSmall"));
        Assert.Equal(TextOf("Text/en/landing/release_01"), TextAt(L + "ReleaseNotTarget/Text"));
        Land(FT.BluefinTrevally, ST.Small, 0.4f, 29.9f);
        Assert.True(Shown(L + "ReleaseSmall/Text"));
        Assert.False(Shown(L + "ReleaseNotTarget"));
        Land(FT.BluefinTrevally, ST.Small, 0.5f, 30f);
        Assert.False(Shown(L + "ReleaseSmall") || Shown(L + "ReleaseNotTarget"));
        Assert.Equal(new[] { false, true, true }, Singleton<PlayerManager>.Instance.GetFishList.Select(f => f.designationKind));
        Assert.Equal(new[] { true, false, true }, Singleton<PlayerManager>.Instance.GetFishList.Select(f => f.smallOrMore));

        // In a mission a keeper must also weigh the mission's least weight: mission 3 asks 3 kg.
        Play(GS.Mission, 3);
        Land(FT.GiantTrevally, ST.Small, 2.9f, 45f);
        Assert.True(Shown(L + "ReleaseSmall"));
        // Free fishing lets every fish go without a notice.
        Play(GS.FreeFishing);
        Land(FT.GiantTrevally, ST.Small, 0.2f, 20f);
        Assert.False(Shown(L + "ReleaseSmall"));
    }

    [Fact]
    public void TheEventOfTheDayCountsTheCatchAndTheBingoSheetItsLines()
    {
        // Events run a week each: the fourth, week 3, is the bingo sheet.
        Play(GS.FreeFishing);
        Day(7 * 3);
        Assert.Equal(GameManager.EventType.BingoSheet, GM.CurrentEvent);
        Land(FT.GiantTrevally, ST.Small, 3f, 45f);
        Land(FT.BlackJack, ST.Small, 3f, 45f);
        Assert.Equal(new[] { true, false, true }, new[] { 0, 1, 2 }.Select(GM.getTempHoleBingo));
        Assert.Equal(0, GM.PlayerData.EventData00);
        Land(FT.BluefinTrevally, ST.Small, 1f, 35f);
        // The top row is full: one line; event points are the catches' experience.
        Assert.Equal(new[] { 1, 20 + 12 + 10 }, new[] { GM.PlayerData.EventData00, GM.getEventData01() });

        // Next week the monster party: monsters counted, the heaviest kept in hundredths.
        Day(7 * 4);
        Land(FT.GiantTrevally, ST.Monster, 50.255f, 150f);
        Land(FT.GiantTrevally, ST.Big, 60f, 160f);
        Land(FT.GiantTrevally, ST.Monster, 45f, 140f);
        Assert.Equal(new[] { 2, 5025 }, new[] { GM.PlayerData.EventData00, GM.getEventData01() });
        Assert.False(GM.getTempHoleBingo(0));
        Assert.Equal(2, Saved().EventData00);
    }

    [Fact]
    public void LevelUpTackleAndCourseOpenPopUpInTurnThenNextOrTheClearScreen()
    {
        Speak(SystemLanguage.English);
        // Level 1: a small giant trevally's 30 exp would fill two levels (10 + 20) and makes level 2, which gives nothing.
        Play(GS.FreeFishing, 0, 1);
        Land(FT.GiantTrevally, ST.Small, 3f, 45f);
        Assert.Equal(2, GM.PlayerLV);
        Assert.False(Shown(L + "Next") || Shown(L + "LevelUp") || Shown(L + "Share"));
        // The level-up window comes a second after the result.
        EngineLoop.Step(29);
        Assert.False(Shown(L + "LevelUp"));
        EngineLoop.Step();
        Assert.True(Shown(L + "LevelUp"));
        Host.Tap(Host.Find(L + "LevelUp/OK"));
        Assert.False(Shown(L + "LevelUp") || Shown(L + "TackleOpen") || Shown(L + "FieldOpen"));
        Assert.True(Shown(L + "Next"));

        // A catch that clears VS mission 3 (a giant trevally of 3 kg and 60 cm) with exp for three levels from level 2:
        // level 3, where rod 2 and course 1 open, then the clear screen after the pop-ups, and no Next.
        Play(GS.VS, 3, 2);
        Assert.False(Land(FT.GiantTrevally, ST.Big, 25f, 105f));
        Assert.Equal(3, GM.PlayerLV);
        EngineLoop.Step(30);
        Host.Tap(Host.Find(L + "LevelUp/OK"));
        Assert.Equal(TextOf("Text/en/common/tackle_name_01"), TextAt(L + "TackleOpen/Name"));
        Assert.Equal("tackle_icon01", SpriteAt(L + "TackleOpen/Icon"));
        Host.Tap(Host.Find(L + "TackleOpen/OK"));
        Assert.True(GM.PlayerData.CourseRelease[1]);
        Assert.False(Gui.ClearGUI.activeSelf);
        Host.Tap(Host.Find(L + "FieldOpen/OK"));
        Assert.True(Gui.ClearGUI.activeSelf);
        Assert.False(Shown(L + "Next"));
    }

    [Fact]
    public void EachMissionClearsOnlyOnceItsGoalIsMet()
    {
        Speak(SystemLanguage.Japanese);
        // Solo, any fish: three fish; two kinds (keepers only); 10 kg in all; two of 3 kg; one of 50 cm; a monster.
        PlayMission(GS.Mission, m => m.conditionType == GameManager.ConditionType.Solo_FishNum && m.fishConditionType == GameManager.FishConditionType.Null);
        Assert.Equal(new[] { false, false, true }, new[] { Land(FT.GiantTrevally, ST.Small, 3f, 45f), Land(FT.GiantTrevally, ST.Small, 3f, 45f), Land(FT.MahiMahi, ST.Small, 3f, 45f) });
        PlayMission(GS.Mission, m => m.conditionType == GameManager.ConditionType.Solo_FishNumKide);
        Assert.Equal(new[] { false, false, false, true }, new[] { Land(FT.GiantTrevally, ST.Small, 3f, 45f), Land(FT.GiantTrevally, ST.Small, 3f, 45f),
            Land(FT.BlackJack, ST.Small, 0.3f, 25f), Land(FT.BlackJack, ST.Small, 1f, 40f) });
        PlayMission(GS.Mission, m => m.conditionType == GameManager.ConditionType.Solo_FishTotalWeigtht);
        Assert.Equal(new[] { false, true }, new[] { Land(FT.GiantTrevally, ST.Middle, 6f, 70f), Land(FT.BlackJack, ST.Small, 4f, 50f) });
        PlayMission(GS.Mission, m => m.conditionType == GameManager.ConditionType.Solo_FishWeigthtThatsAll);
        Assert.Equal(new[] { false, false, true }, new[] { Land(FT.GiantTrevally, ST.Small, 4f, 50f), Land(FT.GiantTrevally, ST.Small, 2.9f, 50f), Land(FT.BlackJack, ST.Small, 3f, 50f) });
        PlayMission(GS.Mission, m => m.conditionType == GameManager.ConditionType.Solo_FishSize && m.targetFishName[0] == FT.Any);
        Assert.Equal(new[] { false, true }, new[] { Land(FT.GiantTrevally, ST.Small, 3f, 49.9f), Land(FT.GiantTrevally, ST.Small, 3f, 50f) });
        PlayMission(GS.Mission, m => m.conditionType == GameManager.ConditionType.BossMission);
        Assert.Equal(new[] { false, true }, new[] { Land(FT.GiantTrevally, ST.Big, 25f, 105f), Land(FT.GiantTrevally, ST.Monster, 50f, 140f) });

        // Solo, giant trevally and black jack of 50 cm: two between them, each counted once; or one of each.
        PlayMission(GS.Mission, m => m.conditionType == GameManager.ConditionType.Solo_FishSize && m.fishConditionType == GameManager.FishConditionType.Condition);
        Assert.Equal(new[] { false, false, false, true }, new[] { Land(FT.GiantTrevally, ST.Small, 3f, 60f), Land(FT.MahiMahi, ST.Small, 3f, 60f),
            Land(FT.BlackJack, ST.Small, 3f, 40f), Land(FT.BlackJack, ST.Small, 3f, 55f) });
        PlayMission(GS.Mission, m => m.conditionType == GameManager.ConditionType.Solo_FishSize && m.fishConditionType == GameManager.FishConditionType.NumOnly);
        Assert.Equal(new[] { false, false, true }, new[] { Land(FT.GiantTrevally, ST.Small, 3f, 60f), Land(FT.GiantTrevally, ST.Small, 3f, 70f), Land(FT.BlackJack, ST.Small, 3f, 60f) });

        // VS: three fish; 10 kg of giant trevally or black jack of 3 kg each; a giant trevally of 3 kg and 60 cm.
        PlayMission(GS.VS, m => m.conditionType == GameManager.ConditionType.VS_SpeedFishingNum);
        Assert.Equal(new[] { false, false, true }, new[] { Land(FT.MahiMahi, ST.Small, 1f, 40f), Land(FT.MahiMahi, ST.Small, 1f, 40f), Land(FT.MahiMahi, ST.Small, 1f, 40f) });
        PlayMission(GS.VS, m => m.conditionType == GameManager.ConditionType.VS_SpeedFishingWeight);
        Assert.Equal(new[] { false, false, false, true }, new[] { Land(FT.GiantTrevally, ST.Middle, 6f, 70f), Land(FT.GiantTrevally, ST.Small, 2f, 50f),
            Land(FT.MahiMahi, ST.Middle, 8f, 80f), Land(FT.BlackJack, ST.Small, 4f, 50f) });
        Func<MissionInfoTbl.MissionInfo, bool> length = m => m.conditionType == GameManager.ConditionType.VS_SpeedFishingLength && m.necessaryFishWeight == 3;
        PlayMission(GS.VS, length);
        Assert.Equal(new[] { false, false, false, true }, new[] { Land(FT.GiantTrevally, ST.Small, 2.5f, 55f), Land(FT.BlackJack, ST.Middle, 5f, 80f),
            Land(FT.GiantTrevally, ST.Small, 3.5f, 55f), Land(FT.GiantTrevally, ST.Small, 3.5f, 65f) });
        // Only the catch must pass the weight gate; a longer target kept before counts.
        // US English: the 3 kg gate reads 6.6 lbs, so a fish of 3.5 kg (7.7 lbs) passes it, and 60 cm reads 24 in.
        Speak(SystemLanguage.English);
        PlayMission(GS.VS, length);
        Assert.Equal(new[] { false, false, true }, new[] { Land(FT.GiantTrevally, ST.Small, 2.5f, 55f), Land(FT.GiantTrevally, ST.Small, 3.5f, 55f), Land(FT.GiantTrevally, ST.Small, 3.5f, 65f) });
        Assert.Empty(Logs);
    }

    [Fact]
    public void AReleasedCatchLeavesTheMissionsCountAndTotalAndAKeptOneMovesThem()
    {
        // Mission 0: three fish of any kind; keepers from 30 cm.
        Play(GS.Mission, 0);
        UnityEngine.UI.Text now = Part<UnityEngine.UI.Text>(View<SoloMissionGUI>().gameObject, "FishNum/Frame0/Now");
        Assert.Equal(new[] { false, false, false }, new[] { Land(FT.GiantTrevally, ST.Small, 1f, 20f), Land(FT.GiantTrevally, ST.Small, 1f, 20f), Land(FT.MahiMahi, ST.Small, 1f, 29.9f) });
        Assert.Equal("0", now.text);
        Land(FT.MahiMahi, ST.Small, 1f, 30f);
        Assert.Equal("1", now.text);

        // Mission 2: 10 kg in all; a heavy fish too short to keep adds nothing.
        Play(GS.Mission, 2);
        now = Part<UnityEngine.UI.Text>(View<SoloMissionGUI>().gameObject, "TotalWeight/Now");
        Assert.False(Land(FT.GiantTrevally, ST.Small, 12f, 25f));
        Assert.Equal("0.00", now.text);
        Assert.False(Land(FT.GiantTrevally, ST.Small, 6f, 40f));
        Assert.Equal("6.00", now.text);
    }

    [Fact]
    public void EveryMissionInTheDataPlaysToItsClearAndNotOnAReleasedCatch()
    {
        MapExcelData map = Resources.Load<MapExcelData>("Data/MapInfo");
        FT[] course = map.MapInfo[0].FreeMap[0].FishType;
        foreach (GS status in new[] { GS.Mission, GS.VS })
        {
            MapMissionInfo.MissionInfoExcelTbl[] missions = (status == GS.VS ? map.VSInfo[0] : map.MissionInfo[0]).MissionInfoTbl;
            for (int index = 0; index < missions.Length; index++)
            {
                FT[] targets = missions[index].getFishInfo(0).targetFishName;
                Play(status, index);
                Assert.False(Land(targets[0] == FT.Any ? course[0] : targets[0], ST.Small, 0.2f, 20f));
                bool clear = false;
                for (int n = 0; n < 8 && !clear; n++)
                {
                    FT target = targets[n % targets.Length];
                    clear = Land(target == FT.Any ? course[n % course.Length] : target, ST.Monster, 50f, 150f);
                }
                Assert.True(clear, status + " " + index);
            }
        }
        Assert.Empty(Logs);
    }

    [Fact]
    public void TournamentCatchesGoIntoTheReplayWithTheirLevelChecks()
    {
        // Tournament 2: longest bluefin trevally. Day 100: cycle (100 + 2) / 10 = 10, so ids are 100 + checks.
        Play(GS.Tournament, 2);
        Day(100);
        TournamentReplayData replay = GM.TournamentReplayDataPlayer;
        EngineLoop.Step(30);
        Land(FT.BluefinTrevally, ST.Small, 1.25f, 35.5f);
        Assert.Equal(new[] { (int)StageFlow.Instance.getGameTime(), 1, 125, 3550 }, new[] { replay.PlayDataTime[0], replay.PlayDataFishKind[0], replay.PlayDataWeight[0], replay.PlayDataLength[0] });
        Assert.Equal(101, replay.PlayDataLvID);
        // Not a target: kept, no check.
        Land(FT.GiantTrevally, ST.Monster, 50f, 150f);
        Assert.Equal(0, replay.PlayDataFishKind[1]);
        Assert.Equal(101, replay.PlayDataLvID);
        // Two targets, one big: checks 1, 2 and the big one.
        Land(FT.BluefinTrevally, ST.Big, 6f, 80f);
        Assert.Equal(103, replay.PlayDataLvID);
        // A third, a monster: all five.
        Land(FT.BluefinTrevally, ST.Monster, 12f, 100f);
        Assert.Equal(105, replay.PlayDataLvID);
    }

    [Fact]
    public void NextClosesTheScreenAfterTheAdAndGoesBackToCastingWithTheHud()
    {
        Play(GS.Tournament, 2);
        // The fight hid the ranking and the computer anglers' catches, and the searcher marked the fish.
        MissionMoveGUI.Instance.RenderEnabled(false);
        NpcGetFishIconGUI.Instance.HideSprite(false);
        Gui.setPauseButtonActive(false);
        Gui.changeButton(CommonGUI.ButtonType.CameraController);
        ItemManager.Instance.FishSearcherTargetIndex = 2;
        Land(FT.BluefinTrevally, ST.Small, 1f, 35f);
        GameObject fish = Singleton<FishManager>.Instance.FightFish;
        Assert.True(Shown("LandingGUI/LightLanding"));
        Host.Tap(Host.Find(L + "Next"));
        Assert.False(Shown("LandingGUI/GUI"));
        Assert.False(TormeToRectangle.Instance.IsDisplay);
        Assert.True(StageFlow.Instance.IsTimeTimer);
        Assert.Equal(StageCameraManager.CameraType.CastingCamera, StageCameraManager.Instance.getCameraType_Type());
        Assert.True(Shown("InGameGUIManager/CastingGUI") && Shown("InGameGUIManager/CommonGUI/VirtualPad") && Shown("InGameGUIManager/CommonGUI/PauseButton"));
        Assert.True(Shown("LandingGUI/LightUnder"));
        Assert.Null(Singleton<FishManager>.Instance.FightFish);
        Assert.All(MissionMoveGUI.Instance.GetComponentsInChildren<Renderer>(), r => Assert.True(r.enabled));
        Assert.True(Shown("NpcGetFishIconGUI/Icon1"));
        Assert.True(GM.NpcPauseFlag);
        EngineLoop.Step(2);
        Assert.False(fish);
        Assert.Equal(2, ItemManager.Instance.FishSearcherTargetIndex);
        EngineLoop.Step();
        Assert.Equal(-1, ItemManager.Instance.FishSearcherTargetIndex);
    }

    [Fact]
    public void ShareShowsTheLogoThenTheScreenComesBack()
    {
        Play(GS.FreeFishing);
        // A small fish has nothing to share.
        Land(FT.GiantTrevally, ST.Small, 3f, 45f);
        Assert.False(Shown(L + "Share"));
        Land(FT.GiantTrevally, ST.Big, 25f, 105f);
        Assert.True(Shown(L + "Share") && Shown(L + "Next"));
        Host.Tap(Host.Find(L + "Share"));
        Assert.True(Shown(L + "ShareLogo"));
        Assert.False(Shown(L + "Share") || Shown(L + "Next") || Shown(L + "Time"));
        EngineLoop.Step(60);
        Assert.True(Shown(L + "Next") && Shown(L + "Time"));
        Assert.False(Shown(L + "ShareLogo") || Shown(L + "Share"));
    }
}
