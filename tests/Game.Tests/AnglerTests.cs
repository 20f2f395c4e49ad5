/*
 * Checks how the angler's model drives its animator, lure and player, and how the tackle applies
 * the equipped rod. The first test opens the PlayerManager scene and steps once. It then calls
 * model states and sends the clip's event messages in cast order, asserting animator bools, the
 * lure's phase and the player's cast state after each call. The second test saves a rod before
 * opening, checks its stats and texture, then changes rod under US English. Each test ends by
 * asserting nothing was logged.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AnglerTests : ScreenTest
{
    /// <summary>
    /// The six retrieve-direction bools; filtering those set to true shows exactly which directions
    /// are on.
    /// </summary>
    static readonly string[] Directions = { "FlgRitriaveF", "FlgRitriaveL", "FlgRitriaveR", "FlgRitriaveFU", "FlgRitriaveLU", "FlgRitriaveRU" };
    /// <summary>
    /// A wait must leave every one of these false; the predicate overload of DoesNotContain checks
    /// that no flag reads true.
    /// </summary>
    static readonly string[] CastFlags = { "IsCast", "IsCastLoop", "IsCastFront", "IsCastBack", "IsCastThrow", "IsRitriave" };

    [Fact]
    public void AnglerCommandsSetTheAnimatorAndDriveTheLureThroughTheCast()
    {
        EngineLoop.Open("PlayerManager");
        // One step lets the scene build the player before the singleton lookup.
        EngineLoop.Step();
        Player player = Singleton<PlayerManager>.Instance.Player;
        PlayerModel model = player.GetComponentInChildren<PlayerModel>();
        Animator animator = model.GetComponent<Animator>();
        BassLure lure = model.Lure;

        model.StateCastLoop();
        Assert.True(animator.GetBool("IsCastLoop"));
        Assert.Equal(BassLure.Phase.CastLoop, lure.NowPhase);
        model.StateCastHold();
        Assert.True(animator.GetBool("IsCast"));
        Assert.Equal(BassLure.Phase.CastHold, lure.NowPhase);
        // The clip's events: the hold ends and the throw starts on model, lure and player; then the lure leaves.
        model.gameObject.SendMessage("AnimatorReceiveCastHoldEnd");
        Assert.True(animator.GetBool("IsCastThrow"));
        Assert.Equal(BassLure.Phase.CastThrow, lure.NowPhase);
        Assert.True(player.IsCastThrow);
        Assert.Equal(1, player.GetCastingNum());
        model.gameObject.SendMessage("AnimatorReceiveLureMove");
        Assert.Equal(BassLure.Phase.Fly, lure.NowPhase);

        // One retrieve direction at a time, at normal speed.
        model.StateRitriave();
        model.SetMotionSpeed(2f);
        model.RitriaveDirection(Player.Direction.Front);
        // The later call replaces Front, so only the LeftUp flag remains set.
        model.RitriaveDirection(Player.Direction.LeftUp);
        Assert.Equal(new[] { "FlgRitriaveLU" }, Directions.Where(animator.GetBool));
        Assert.Equal(1f, animator.speed);

        // Wait clears the cast; only a forced wait jumps to the Wait state.
        animator.Play("Ritriave");
        model.StateWait(false);
        Assert.DoesNotContain(CastFlags, animator.GetBool);
        Assert.Equal("Ritriave", animator.CurrentState);
        Assert.Equal(BassLure.Phase.Wait, lure.NowPhase);
        model.StateWait(true);
        Assert.Equal("Wait", animator.CurrentState);
        Assert.Empty(Logs);
    }

    [Fact]
    public void TacklePutsOnTheSavedRodAndChangesRod()
    {
        // The saved rod is set before the scene opens, so the player picks it up on load.
        Singleton<GameManager>.Instance.PlayerData.setEquipTackle(TackleManager.TackleType.Tackle_02);
        EngineLoop.Open("PlayerManager");
        EngineLoop.Step();
        Player player = Singleton<PlayerManager>.Instance.Player;
        TackleManager tackle = Singleton<TackleManager>.Instance;
        SkinnedMeshRenderer rod = tackle.GetComponent<SkinnedMeshRenderer>();
        Assert.Equal(TackleManager.TackleType.Tackle_02, player.CurrentEquipRod);
        Assert.Equal("Rod02", rod.sharedMaterial.mainTexture.name);
        // Order: rod power, reel speed, cast length, line length, tolerant fish size.
        Assert.Equal(new[] { 16f, 1.2f, 50f, 200f, 110f }, new[] { tackle.RodPower, tackle.ReelSpeed, tackle.CastLength, tackle.LineLength, tackle.TolerantFishSize });
        Assert.Equal(new[] { 200f, 200f, 50f }, new[] { tackle.MaxLineLength, tackle.MaxLineLength_Localize, tackle.MaxCastLength });

        // The rod picked in the window; in US English the lengths are in feet.
        player.CurrentEquipRod = TackleManager.TackleType.Tackle_09;
        // The language is set before ChangeRod, so the new lengths come out in feet.
        Speak(SystemLanguage.English);
        tackle.ChangeRod();
        Assert.Equal("Rod09", rod.sharedMaterial.mainTexture.name);
        Assert.Equal(new[] { 37f, 1.9f, 295f, 1230f, 87f }, new[] { tackle.RodPower, tackle.ReelSpeed, tackle.CastLength, tackle.LineLength, tackle.TolerantFishSize });
        Assert.Equal(1230f, tackle.MaxLineLength_Localize);
        Assert.Empty(Logs);
    }
}
