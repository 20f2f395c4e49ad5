/*
 * Boots the game host and drives it with scripted console input. One test checks that the host
 * lands in the MainMenu scene, that a show command's output names StageSelectGUI and DefineTable,
 * and that the define table is loaded. The other checks that sent messages move the game manager
 * into a mission scene.
 */
using System.IO;
using Xunit;

public class StartTests : EngineTest
{
    [Fact]
    public void HostBootsIntoTheMainMenuShowsItAndQuits()
    {
        Host.Boot();
        StringWriter output = new StringWriter();
        int code = Host.Run(new StringReader("show\nquit\nshow\n"), output);
        Assert.Equal(0, code);
        Assert.Equal("MainMenu", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.Contains("\nStageSelectGUI\n", output.ToString());
        Assert.Contains("\nDefineTable\n", output.ToString());
        Assert.NotNull(Singleton<DefineTable>.Instance.GameParame);
    }

    [Fact]
    public void HostRouteFromTheMainMenuOpensAMissionByNumberThoughObjectsAreNamedLikeNumbers()
    {
        Host.Boot();
        // A game object named 7 exists in the menu, so the 7 sent as a mission index below has to
        // be taken as a value and not as the name of an object.
        Assert.NotNull(UnityEngine.GameObject.Find("7"));
        // Status 3 is asserted below to be Mission, and it is set along with index 7 before
        // LoadGameScene runs; frames 2 lets the scene load advance before the mission GUI is
        // looked up.
        Host.Run(new StringReader("send GameManager set_GameStatus 3\nsend GameManager set_MissionIndex 7\nsend GameManager LoadGameScene\nframes 2\n"), new StringWriter());
        Assert.Equal(GameManager.GameStatusNum.Mission, Singleton<GameManager>.Instance.GameStatus);
        Assert.Equal(7, Singleton<GameManager>.Instance.MissionIndex);
        Assert.NotNull(UnityEngine.GameObject.Find("SoloMissionGUI/FishNum/Frame1"));
    }
}
