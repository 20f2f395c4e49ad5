using System.Linq;
using UnityEngine;
using Xunit;

public class ActionButtonTests : StageScreenTest
{
    static string[] Buttons() { return Enumerable.Range(1, 5).Select(i => SpriteAt("ActionButtonGUI/Button" + i)).ToArray(); }

    [Fact]
    public void ButtonsShowTheLureLevelAndLockActionsAboveItAndAPressSendsItsAction()
    {
        Go();
        LureAction action = Players.SummaryLure.GetComponent<LureAction>();
        // The pencil bait at level 1: dog walk opens at 1, skating at 3, step at 5 (labelled one higher).
        Assert.Equal("num_a_1", SpriteAt("ActionButtonGUI/LureLv/Lv"));
        Assert.Equal(new[] { "button_action_fast", "button_action_dog_walk", "button_action_exclamation", "button_action_exclamation", "button_action_none" }, Buttons());
        Assert.Equal("Lv.4", TextAt("ActionButtonGUI/Button3/Lv"));
        Assert.Equal("button_action_lock", SpriteAt("ActionButtonGUI/Button4/Lock"));
        Assert.False(Shown("ActionButtonGUI/Button2/Lock"));
        Tap("ActionButtonGUI/Button2");
        Assert.Equal(BassLure.ActionType.DogWalk, action.getCurrentLureAction());
        // A locked button's collider is off: the touch finds nothing.
        Tap("ActionButtonGUI/Button3");
        Assert.Equal(BassLure.ActionType.DogWalk, action.getCurrentLureAction());
        // The reel button sends reel-and-pause and flips the reel-in button each press.
        Tap("ActionButtonGUI/Button1");
        Assert.Equal(BassLure.ActionType.LeeRingAndPause, action.getCurrentLureAction());
        Assert.True(action.getIsReelInButton());
        Tap("ActionButtonGUI/Button1");
        Assert.False(action.getIsReelInButton());

        // Level 12 shows in two digits, ones then tens, and opens every action.
        GM.PlayerData.LureLv[0] = 12;
        GameObject view = View<ActionButtonGUI>().gameObject;
        view.SetActive(false);
        view.SetActive(true);
        EngineLoop.Step();
        Assert.False(Shown("ActionButtonGUI/LureLv/Lv"));
        Assert.Equal(new[] { "num_a_2", "num_a_1" }, new[] { SpriteAt("ActionButtonGUI/LureLv/Ones"), SpriteAt("ActionButtonGUI/LureLv/Tens") });
        Assert.Equal(new[] { "button_action_fast", "button_action_dog_walk", "button_action_skating", "button_action_step", "button_action_none" }, Buttons());
        Tap("ActionButtonGUI/Button4");
        Assert.Equal(BassLure.ActionType.Step, action.getCurrentLureAction());

        // Reeling in with reel-and-pause: a fall lure shows slow, another the pause.
        action.setLureActionType(BassLure.ActionType.LeeRingAndPause);
        Players.Player.ReelIn = true;
        EngineLoop.Step();
        Assert.Equal("button_action_pose", SpriteAt("ActionButtonGUI/Button1"));
        Players.Player.CurrentEquipBassLure = BassLure.LureType.RubberJig;
        EngineLoop.Step();
        Assert.Equal(new[] { "button_action_slow", "button_action_hopping", "button_action_exclamation", "button_action_exclamation", "button_action_exclamation" }, Buttons());
        Assert.Equal("Lv.9", TextAt("ActionButtonGUI/Button5/Lv"));
        Assert.Empty(Logs);
    }
}
