/*
 * Loads LureExcelData from Data/LureInfo and checks it three ways: every named action button is
 * usable at its own release level; power and hook values grow by a step per level from a base,
 * with clamping; and actions unlock by level, while an action a lure lacks returns -1 or null and
 * logs an error.
 */
using UnityEngine;
using Xunit;

public class LureDataTests : EngineTest
{
    static LureExcelData Load() { return Resources.Load<LureExcelData>("Data/LureInfo"); }

    [Fact]
    public void EveryActionButtonOfTheLureInfoNamesAnActionOfItsLure()
    {
        LureExcelData data = Load();
        // Every action button of every lure names an action of that lure (ActionButtonGUI asks its level).
        foreach (LureAppealPoint lure in data.pLureAppealPoint)
            foreach (LureActionTypeInfo info in lure.LureActionTypeInfo)
                if (info.ActionSpriteName != "none")
                    Assert.True(lure.isLureActionCommand(lure.GetReleaseLevel(info.ActionType), info.ActionType), lure.name + " " + info.ActionType);
        Assert.Empty(Logs);
    }

    [Fact]
    public void LevelValuesAddStepsAndClampTheHook()
    {
        LureExcelData data = Load();
        int minnow = (int)BassLure.LureType.FloatingMinnow;
        Assert.Equal(1f, data.GetPowerLevel(minnow));
        Assert.Equal(1f, data.GetPowerLevel(minnow, 0));
        // An omitted level, level 0 and a negative level all give the base value of 1.
        Assert.Equal(1f, data.GetPowerLevel(minnow, -2));
        Assert.Equal(1.8f, data.GetPowerLevel(minnow, 10), 4);
        int crank = (int)BassLure.LureType.ShallowCrank; // base 58, step 42/9
        Assert.Equal(58, data.GetHookLevel(crank));
        Assert.Equal(67, data.GetHookLevel(crank, 2)); // rounded once: 58 + 9.33
        // Level 9 reaches exactly 58 + 9 * 42/9 = 100; level 10 would give about 104.7, which is
        // clamped to 100.
        Assert.Equal(100, data.GetHookLevel(crank, 9));
        Assert.Equal(100, data.GetHookLevel(crank, 10));
        DepthRate deep = data.pDepthRate[(int)BassLure.LureType.DeepCrank];
        Assert.Equal(-1.85f, deep.LimitDepthRate(0.5f), 4);
        Assert.Equal(-1.7f, deep.LimitDepthRate(2f), 4);
    }

    [Fact]
    public void ActionsUnlockByLevelAndUnknownActionsFail()
    {
        LureAppealPoint jig = Load().pLureAppealPoint[(int)BassLure.LureType.RubberJig];
        Assert.True(jig.isLureActionCommand(0, BassLure.ActionType.LeeRingAndPause));
        // Snake is refused at level 7 and accepted from level 8.
        Assert.False(jig.isLureActionCommand(7, BassLure.ActionType.Snake));
        Assert.True(jig.isLureActionCommand(8, BassLure.ActionType.Snake));
        // Jerk is not among the jig's actions, so even level 10 refuses it.
        Assert.False(jig.isLureActionCommand(10, BassLure.ActionType.Jerk));
        Assert.Equal(-1, jig.GetReleaseLevel(BassLure.ActionType.Jerk));
        Assert.Null(jig.GetAppealStatusByAction(BassLure.ActionType.Jerk));
        // The unknown-action calls above must leave exactly two error lines with this prefix.
        Assert.Equal(2, Logs.FindAll(l => l.StartsWith("Error: アクションが存在していません:Jerk ルアー:RubberJig")).Count);
        // The debug skip is turned on last so the level checks above run without it; with it on,
        // even the jig's missing Jerk is accepted at level 0.
        Singleton<DebugManager>.Instance.DebugParams.ActionLevelSkip = true;
        Assert.True(jig.isLureActionCommand(0, BassLure.ActionType.Jerk));
    }
}
