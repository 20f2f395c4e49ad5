using UnityEngine;
using Xunit;

public class ComputerAnglerTests : EngineTest
{
    /// <summary>Plays the stage in that mode; the computer angler as the stage made it (active or not).</summary>
    static NPCInformation Play(GameManager.GameStatusNum status, GameManager.CourseType course = GameManager.CourseType.Course00)
    {
        GameManager game = Singleton<GameManager>.Instance;
        game.GameStatus = status;
        game.SetCourseType(course);
        game.LoadGameScene();
        EngineLoop.Step(2);
        return Object.FindObjectOfType<NPCInformation>(true);
    }


    [Fact]
    public void InVsAndTournamentsTheAnglerRegistersAndItsBoatAndLureTakeTheirPlaces()
    {
        NPCInformation npc = Play(GameManager.GameStatusNum.VS);
        Assert.True(npc.gameObject.activeInHierarchy);
        Assert.Same(npc.GetComponentInChildren<ComputerModel>(), npc.Player);
        Assert.True(npc.isCompletePreparation());
        // Course 0's boat; the lure waits on the boat, 1 m up and 1.2 m ahead of it.
        Transform boat = npc.m_Boat.transform;
        Near(new Vector3(-24, 0, 30), boat.position, 1E-4f);
        Assert.Equal(160f, boat.eulerAngles.y, 3);
        Near(boat.TransformPoint(0, 1, 1.2f), npc.CastingInfo.lurePos, 1E-4f);
        Near(npc.CastingInfo.lurePos, npc.SummaryLure.transform.position, 1E-4f);
        Assert.Equal(Vector3.zero, npc.CurrentEquipLureRoot.transform.localPosition);

        // A tournament on course 2 puts the boat at that course's place.
        npc = Play(GameManager.GameStatusNum.Tournament, GameManager.CourseType.Course02);
        Near(new Vector3(-30, 0, 18), npc.m_Boat.transform.position, 1E-4f);
        Assert.True(npc.isCompletePreparation());
        Assert.Empty(Logs);
    }

    [Fact]
    public void TheLineSagsFromRodTipToLureByModeAndIsNotDrawnWithoutOpponents()
    {
        NPCInformation npc = Play(GameManager.GameStatusNum.VS);
        LineInfo info = npc.LineInfo;
        LineRenderer line = npc.SummaryLure.GetComponent<LineRenderer>();
        Vector3 tip = npc.Player.transform.Find("RodTip").position;
        npc.CastingInfo.lurePos = tip + new Vector3(0, -3, 12);
        EngineLoop.Step();
        Vector3 span = npc.CastingInfo.lurePos - tip;
        // Point 20 carries the whole sag; the ends are rod tip and lure.
        System.Action<float> sags = y =>
        {
            Assert.Equal(30, line.positionCount);
            Near(tip, line.GetPosition(0), 1E-4f);
            Near(npc.CastingInfo.lurePos, line.GetPosition(29), 1E-4f);
            Near(tip + span * 20 / 30f + new Vector3(0, y, 0), line.GetPosition(20), 1E-4f);
        };
        Assert.True(info.isVisible);
        Assert.Equal(0.0023f, line.startWidth);
        Assert.Equal(Line.Mode.Wait, info.mode);
        sags(0.5f);

        // Retrieve holds the sag in [-2, 0]; on a fish it eases back by 2 a second; landing and wall.
        info.mode = Line.Mode.Ritriave;
        info.hari.y = -3f;
        EngineLoop.Step();
        sags(-2f);
        info.mode = Line.Mode.Fishing;
        EngineLoop.Step(15);
        sags(-1f);
        EngineLoop.Step(30);
        sags(0f);
        info.mode = Line.Mode.LandingDemo;
        info.hari.y = -1f;
        EngineLoop.Step();
        sags(0f);
        info.mode = Line.Mode.Wall;
        EngineLoop.Step();
        sags(0.5f);

        // In free fishing there is no computer angler: no line is drawn.
        npc = Play(GameManager.GameStatusNum.FreeFishing);
        Assert.False(npc.gameObject.activeSelf);
        Assert.False(npc.LineInfo.isVisible);
        Assert.NotEqual(30, npc.SummaryLure.GetComponent<LineRenderer>().positionCount);
        Assert.Empty(Logs);
    }

    [Fact]
    public void TheLureKeepsItsCastingPositionThroughTheCastAndHoldsTheFishHeadInAFight()
    {
        NPCInformation npc = Play(GameManager.GameStatusNum.VS);
        NPCBassLure lure = npc.SummaryLure.GetComponent<NPCBassLure>();
        Vector3 castPoint = npc.m_Boat.transform.TransformPoint(0, 0, 15);
        npc.CastingInfo.lurePos = castPoint;
        foreach (System.Action start in new System.Action[] { lure.StartCast, lure.StartCastLoop, lure.StartCastHold, lure.StartCastThrow, lure.StartRitriave })
        {
            start();
            EngineLoop.Step();
            Near(castPoint, lure.transform.position, 1E-4f);
        }
        Assert.Equal(Line.Mode.Ritriave, npc.LineInfo.mode);

        // A fish on: the lure sits in its mouth, whichever rig the fish has: the fish prefabs' (as
        // the host's `open Fish/Fish03` makes one) or one with the head under the body.
        FishManager fishes = Singleton<FishManager>.Instance;
        Transform nested = new GameObject("Fish").transform;
        foreach (string joint in "Model/Root/body/head".Split('/'))
        {
            Transform child = new GameObject(joint).transform;
            child.SetParent(nested, false);
            nested = child;
        }
        Transform head = null;
        foreach (Transform joint in new[] { EngineLoop.Open("Fish/Fish03").transform.Find("Model/Root/head"), nested })
        {
            head = joint;
            head.root.position = castPoint + new Vector3(0, -2, 3);
            fishes.FightFish = head.root.gameObject;
            fishes.IsFighting = true;
            EngineLoop.Step();
            Assert.Same(head, lure.transform.parent);
            Near(new Vector3(0, -0.012f, 0.06f), lure.transform.localPosition, 1E-4f);
            Assert.Equal(180f, lure.transform.localEulerAngles.y, 3);
        }
        // While the fight lasts the casting position does not pull it off, whatever the phase.
        lure.StartCastHold();
        head.root.position += new Vector3(1, 0, 0);
        EngineLoop.Step();
        Near(head.TransformPoint(0, -0.012f, 0.06f), lure.transform.position, 1E-4f);
        // The fight over, the lure goes back to the casting position.
        fishes.IsFighting = false;
        EngineLoop.Step();
        Near(castPoint, lure.transform.position, 1E-4f);
        Assert.Empty(Logs);
    }
}
