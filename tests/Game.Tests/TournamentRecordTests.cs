/*
 * Checks that a tournament replay slot counts as a player while it has a name, and that Initialize
 * empties it, leaving no name, rank 0, no profile and -1 in each play array.
 */
using Xunit;

public class TournamentRecordTests : EngineTest
{
    [Fact]
    public void InitializeClearsTheSlotAndANameEnablesIt()
    {
        TournamentReplayData replay = new TournamentReplayData();
        replay.PlayerName = "Angler";
        replay.PlayDataWeight[3] = 1250;
        replay.RankingData = 42;
        Assert.True(replay.IsEnablePlayer());
        replay.Initialize();
        Assert.False(replay.IsEnablePlayer());
        Assert.Equal(0, replay.RankingData);
        Assert.Null(replay.ProfileId);
        Assert.All(new[] { replay.PlayDataTime, replay.PlayFishSize, replay.PlayDataFishKind, replay.PlayDataWeight, replay.PlayDataLength },
            a => Assert.All(a, v => Assert.Equal(-1, v)));
        replay.PlayerName = null;
        Assert.False(replay.IsEnablePlayer());
    }
}
