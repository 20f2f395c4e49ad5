using System.IO;
using Xunit;

public class StartTests : EngineTest
{
    [Fact]
    public void HostBootsShowsTheDefineTableAndQuits()
    {
        Host.Boot();
        StringWriter output = new StringWriter();
        int code = Host.Run(new StringReader("show\nquit\nshow\n"), output);
        Assert.Equal(0, code);
        Assert.Equal("DefineTable", output.ToString().Trim());
        Assert.NotNull(Singleton<DefineTable>.Instance.GameParame);
    }
}
