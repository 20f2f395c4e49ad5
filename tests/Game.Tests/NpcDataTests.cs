using UnityEngine;
using Xunit;

public class NpcDataTests : EngineTest
{
    static MissionNPCExcelData Load() { return Resources.Load<MissionNPCExcelData>("Data/MissionNPCInfo"); }

    [Fact]
    public void LookupsClampTheTimeAndFallBackWhenNothingMatches()
    {
        MissionNPCExcelData data = Load();
        Assert.Equal("ミキ", data.FindParameter(0, "ミキ").Name);
        // Level counts from 0 against NpcLevel from 1; the same row is found by name.
        Assert.Equal(10, data.FindSpeedFishParameter(0, 0, 0).fishCatchEstablishment);
        Assert.Equal(27, data.FindSpeedFishParameter(0, "ミキ", 4).fishCatchEstablishment);
        // Times past the last slot read slot 6.
        Assert.Equal(33, data.FindSpeedFishParameter(0, 1, 50).fishCatchEstablishment);
        Assert.Equal(30, data.FindSpeedFishParameter(1, "ユウタ", 7).fishCatchEstablishment);
        Assert.Empty(Logs);

        // No match: an error and the stage's first entry.
        Assert.Equal("サム", data.FindParameter(1, "ハナ").Name);
        Assert.Equal(16, data.FindSpeedFishParameter(0, 5, 2).fishCatchEstablishment);
        Assert.Equal(12, data.FindSpeedFishParameter(1, "ケン", 0).fishCatchEstablishment);
        Assert.Equal(3, Logs.Count);
        Assert.All(Logs, l => Assert.Equal("Error: MissionNPCExcelData：パラメーターが存在しません。", l));

        // A stage with no speed-fishing NPCs gives an empty table.
        Logs.Clear();
        SpeedFishNpcData.TimeNpcTable none = data.FindSpeedFishParameter(2, 0, 0);
        Assert.Equal(0, none.fishCatchEstablishment);
        Assert.Null(none.sizeEstablishment);
        Assert.Null(data.FindSpeedFishParameter(2, "ケン", 3).sizeEstablishment);
        Assert.Equal(2, Logs.Count);
        Assert.All(Logs, l => Assert.Equal("Error: MissionNPCExcelData：このステージにはパラメーターが存在しません。", l));
    }
}
