/*
 * Rolls PlayerInfoData's chance checks many times and counts the hits, to check that each
 * character's band gives the expected share.
 */
using System;
using UnityEngine;
using Xunit;

public class PlayerDataTests : EngineTest
{
    static PlayerInfoData Load() { return Resources.Load<PlayerInfoData>("Data/PlayerInfo"); }

    /// <summary>
    /// Calls roll the given number of times and counts the true results.
    /// </summary>
    static int Count(Func<bool> roll, int times)
    {
        int n = 0;
        for (int i = 0; i < times; i++) if (roll()) n++;
        return n;
    }

    [Fact]
    public void TopStatsNeverRoll()
    {
        PlayerInfoData data = Load();
        // Spirit 8 and Lack 8 fall outside every band: never a chance.
        Assert.Equal(0, Count(() => data.NoShakeDecisionParameter(4), 300));
        Assert.Equal(0, Count(() => data.DoubleAppealParameter(3), 300));
    }

    [Fact]
    public void SpiritAndLuckBandsGiveTenTwentyAndThirtyPercent()
    {
        PlayerInfoData data = Load();
        // The fixed seed makes the counts the same on every run.
        UnityEngine.Random.InitState(7);
        // About 202 hits per 10% band: band × 200 with 70 either way.
        const int times = 2020;
        // Characters 0..2 have Spirit 2, 4, 7 (bands 1, 2, 3) and Lack 5, 3, 2 (bands 3, 2, 1).
        int[] spirit = { 1, 2, 3 }, lack = { 3, 2, 1 };
        for (int c = 0; c < 3; c++)
        {
            int no = c;
            Assert.InRange(Count(() => data.NoShakeDecisionParameter(no), times), spirit[c] * 200 - 70, spirit[c] * 200 + 70);
            Assert.InRange(Count(() => data.DoubleAppealParameter(no), times), lack[c] * 200 - 70, lack[c] * 200 + 70);
        }
    }
}
