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
}
