using UnityEngine;
using Xunit;
using FishKind = FishManager.FishType;
using Bait = BaitWindingAreaGenerate.CreateSize;

/// <summary>
/// The spawn data (Data/FishGenerationInfo): rates by season, time and weather, and the
/// bait-winding fish of the current course.
/// </summary>
public class SpawnDataTests : EngineTest
{
    static FishGenerationExcelData Load() { return Resources.Load<FishGenerationExcelData>("Data/FishGenerationInfo"); }

    [Fact]
    public void SpawnAssetGivesStageRatesAndBaitFish()
    {
        FishGenerationExcelData data = Load();
        ConditionGenerationRate reef = data.StageGenerationRate[0].GetPointCondition("Reef");
        // Deep point: 30 × summer 1.2 × 16:00 1.3 × cloudy 1.2.
        Assert.Equal(56.16, reef.GetStageGenerationRate((int)FishGenerationExcelData.StagePointLocation.Deep,
            GameManager.Season.Summer, 16f, GameManager.Weather.Cloudiness), 3);

        // Every course of the map data has its point rates, and its own fish for the bait, each
        // with its rates, frequency and sizes.
        BaseMapData.FreeMapData[] courses = Resources.Load<MapExcelData>("Data/MapInfo").MapInfo[0].FreeMap;
        for (int course = 0; course < courses.Length; course++)
        {
            Singleton<GameManager>.Instance.SetCourseType((GameManager.CourseType)course);
            Assert.NotNull(data.StageGenerationRate[course].GetPointCondition("Reef"));
            for (int i = 0; i < courses[course].FishType.Length; i++)
            {
                FishKind kind = courses[course].FishType[i];
                Assert.Equal(kind, data.GetBaitWindingFishKind(i));
                Assert.Equal(kind.ToString(), data.FishConditionGenerationRate[(int)kind].Name);
                Assert.NotEqual(-1, data.GetBaitWindingFishKindProbability(kind, Bait.Nomal));
                Assert.NotNull(data.GetBaitWindingSizeProbability(kind, Bait.Small));
            }
        }
        Assert.Empty(Logs);
    }

    [Fact]
    public void RatesStackByTimeSlotAndFallBack()
    {
        FishGenerationExcelData data = Load();
        FishConditionGenerationRate gt = data.FishConditionGenerationRate[(int)FishKind.GiantTrevally];
        // 18:00 belongs to the 15-18 slot (+20); 9:00 is in no slot; the result is cut to an int.
        Assert.Equal(46, gt.GetStageGenerationRate(50, GameManager.Season.Winter, 18f, GameManager.Weather.Rainy));
        Assert.Equal(38, gt.GetStageGenerationRate(50, GameManager.Season.Winter, 9f, GameManager.Weather.Rainy));
        Assert.Equal(57, gt.GetStageGenerationRate(40, 6f, GameManager.Weather.Rainy));
        Assert.Equal(0f, gt.SeasonGenerationRate.GetSeasonRate((GameManager.Season)4));
        Assert.Equal(40, data.TimeGenerationList[0].GetTimeProbability(18));
        Assert.Equal(0, data.TimeGenerationList[0].GetTimeProbability(22));
        Assert.Null(data.StageGenerationRate[0].GetPointCondition("Lagoon"));
        Assert.StartsWith("Error", Assert.Single(Logs));
    }

    [Fact]
    public void BaitWindingTablesFollowCourseAndCategory()
    {
        FishGenerationExcelData data = Load();
        Assert.Equal(30, data.GetBaitWindingFishKindProbability(FishKind.MahiMahi, Bait.Nomal));
        Assert.Equal(-1, data.GetBaitWindingFishKindProbability(FishKind.Any, Bait.Small));
        Assert.Equal(new[] { 0, 0, 30, 70 }, data.GetBaitWindingSizeProbability(FishKind.GiantTrevally, Bait.Small));
        Assert.Equal(new[] { 100, 0, 0, 0 }, data.GetBaitWindingSizeProbability(FishKind.BluefinTrevally, Bait.Nomal));
        // No big-bait entry for the small category: a fish that should not be made.
        Assert.Null(data.GetBaitWindingSizeProbability(FishKind.BluefinTrevally, Bait.Big));
        Assert.Equal(170f, data.GetBaitWindingMaxSize(FishKind.GiantTrevally, 200f));
        Assert.Equal(0f, data.GetBaitWindingMaxSize(FishKind.GiantTrevally, -5f));
        Assert.Equal(14f, data.GetBaitWindingMaxWeight(FishKind.BlackJack, 20f));
        Assert.Equal(200f, data.GetBaitWindingMaxWeight(FishKind.Any, 200f));
        Assert.Equal(3, Logs.FindAll(l => l.StartsWith("Error")).Count);
    }
}
