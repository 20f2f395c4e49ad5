using UnityEngine;
using Xunit;
using Size = SchoolChild.SizeType;
using FishKind = FishManager.FishType;

/// <summary>
/// The fish data (Data/FishInfo) that the fight and the landing read.
/// </summary>
public class FishDataTests : EngineTest
{
    static FishExcelData Load() { return Resources.Load("Data/FishInfo") as FishExcelData; }

    [Fact]
    public void WeightAndLifeBandsKeepTheirEdgeRules()
    {
        FishExcelData data = Load();
        // Open bands take their bound, so 5 kg and 20 kg are both matched.
        Assert.Equal(1f, data.GetTensionSpeedCorrection(5f));
        Assert.Equal(1.5f, data.GetTensionSpeedCorrection(20f));
        Assert.Equal(30, data.GetOverAppealProbability(2f), 3);
        // Life: the first bound above the weight; 100 kg and past falls back to 1.
        Assert.Equal(1.5f, data.GetLifeCorrection(5f));
        Assert.Equal(3f, data.GetLifeCorrection(70f));
        Assert.Equal(1f, data.GetLifeCorrection(100f));
        // Combo 1 reads entry 0; past the table the last entry; none gives 0.
        Assert.Equal(0.5f, data.GetComboDamageRate(1));
        Assert.Equal(2.5f, data.GetComboDamageRate(9));
        Assert.Equal(0f, data.GetComboDamageRate(0));
        Assert.Equal(0.5f, data.GetHookStrengthCorrection(Size.Monster, BassLure.LureType.DoublesAcmeShah));
        Assert.Equal(1f, data.GetHookStrengthCorrection(Size.Num, BassLure.LureType.PencilBait));
        // Deep move: life 70 % and up, 30-70 %, 30 % and below; the last weight band reads "above 20".
        Assert.Equal(70, data.GetEscapeDeepMoveProbability(70f, 100f, 25f));
        Assert.Equal(50, data.GetEscapeDeepMoveProbability(50f, 100f, 25f));
        Assert.Equal(10, data.GetEscapeDeepMoveProbability(30f, 100f, 3f));
        Assert.Equal(0, data.GetEscapeDeepMoveProbability(50f, 100f, 5f));
        Assert.Equal(1.2f, data.GetFishLifeSubLineCorrection(30f, 100f));
        Assert.Equal(0.8f, data.GetFishLifeSubLineCorrection(100f, 100f));
        Assert.Equal(0.85f, data.GetFishWeightSubLineCorrection(10f));
    }

    [Fact]
    public void NoticeBehaviourAndBaitWindingSizes()
    {
        FishExcelData data = Load();
        Assert.Equal(60, data.GetFishNoticeProbability(1f, Size.Small, FishKind.GiantTrevally));
        Assert.Equal(0, data.GetFishNoticeProbability(2f, Size.Small, FishKind.GiantTrevally));
        float[,] odds = data.FishActionProbability_.ActionProbabilityParameter[(int)FishKind.GiantTrevally].GetParameter();
        Assert.Equal(0f, odds[0, 0]);
        Assert.Equal(0.4f, odds[0, 3]);
        Assert.Equal(0.2f, odds[3, 2]);
        // The count follows the bait size asked for: 3 small, 1 normal, no big sizes.
        Size min, max;
        Assert.Equal(3, data.GetMaxMinCreateSizeAndCount(FishKind.BluefinTrevally, BaitWindingAreaGenerate.CreateSize.Small, out min, out max));
        Assert.Equal((Size.Big, Size.Small), (min, max));
        Assert.Equal(1, data.GetMaxMinCreateSizeAndCount(FishKind.BluefinTrevally, BaitWindingAreaGenerate.CreateSize.Nomal, out min, out max));
        Assert.Equal((Size.Monster, Size.Monster), (min, max));
        Assert.Equal(0, data.GetMaxMinCreateSizeAndCount(FishKind.BluefinTrevally, BaitWindingAreaGenerate.CreateSize.Big, out min, out max));
        Assert.False(data.FishSizeActive(FishKind.BluefinTrevally, BaitWindingAreaGenerate.CreateSize.Big));
    }
}
