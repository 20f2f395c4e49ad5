/*
 * Sets a 1440 by 1080 screen, opens HelpGUI, runs one step, and then checks the local positions,
 * scales and sizes of the title, scroll area and arrows. A second test opens MeshAnalyze and
 * checks that it writes its mesh's triangles and vertices to the log as C# source lines.
 */
using UnityEngine;
using Xunit;

public class LayoutTests : EngineTest
{
    [Fact]
    public void HelpViewBringsItsCameraAndFollowsA4To3Screen()
    {
        EngineLoop.SetScreen(1440, 1080);
        GameObject view = EngineLoop.Open("HelpGUI");
        // The transforms are read only after this single engine step.
        EngineLoop.Step();
        Transform title = view.transform.Find("Title");
        RectTransform scroll = (RectTransform)view.transform.Find("Scroll");

        // Scale 1.5 x 2: the title keeps its left edge at -420 * 1.5 and takes the smaller factor.
        Assert.Equal(new Vector3(-450f, 420f, 0f), title.localPosition);
        Assert.Equal(new Vector3(1.5f, 1.5f, 1.125f), title.localScale);
        Assert.Equal(new Vector3(0f, -40f, 0f), scroll.localPosition);
        Assert.Equal(new Vector2(1200f, 720f), scroll.sizeDelta);
        // The scroll area keeps unit scale; it is resized through sizeDelta instead.
        Assert.Equal(Vector3.one, scroll.localScale);
        Assert.Equal(new Vector2(30f, 720f), ((RectTransform)scroll.Find("Scrollbar")).sizeDelta);
        // The arrows sit against the screen's left and right edges, drawn over the text.
        Assert.Equal(-688f, view.transform.Find("Prev").position.x);
        // The arrows are checked by world x, mirrored at -688 and 688, not by local position.
        Assert.Equal(688f, view.transform.Find("Next").position.x);
        Assert.Equal(10, view.transform.Find("Next").GetComponent<Renderer>().sortingOrder);
    }

    [Fact]
    public void MeshAnalyzeLogsItsMeshAsCode()
    {
        EngineLoop.Open("MeshAnalyze");
        EngineLoop.Step();
        // Log entries carry a "Log: " prefix, and the array text keeps its trailing comma exactly
        // as written.
        Assert.Contains("Log: int[]  triangles= new int[] {0,1,2,};", Logs);
        // Each vertex is on its own line, separated by \n, inside one log entry.
        Assert.Contains("Log: Vector3[] vertices = new Vector3[] {\nnew Vector3 (-1f,0f,0f),\nnew Vector3 (0f,2f,0f),\nnew Vector3 (1f,0f,0f),\n};", Logs);
    }
}
