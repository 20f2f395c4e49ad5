using System.Linq;
using UnityEngine;
using Xunit;

public class ItemWindowTests : StageScreenTest
{
    [Fact]
    public void ItemWindowShowsCountsAndItemsInUseWithTheirTimeOverTheHiddenHudUntilClosed()
    {
        GM.PlayerData.addItemPossessionNum((int)ItemManager.ItemName.Item00, 1);
        GM.PlayerData.addItemPossessionNum((int)ItemManager.ItemName.Item03, 2);
        Go();
        CommonGUI hud = Singleton<InGameGUIManager>.Instance.m_CommonGUI;
        GameObject window = View<ItemWindowGUI>().gameObject;
        Assert.False(window.activeSelf);
        Assert.True(Singleton<ItemManager>.Instance.UseItem(ItemManager.ItemName.Item03));
        // The HUD's item button opens it.
        window.SetActive(true);
        Assert.Equal(new[] { "1", "0", "1" }, new[] { "00", "01", "03" }.Select(n => Part<UnityEngine.UI.Text>(window, "Item" + n + "/Num/Count").text));
        Assert.Equal("60", TextAt("ItemWindowGUI/Item03/Sec"));
        Assert.Equal("button_item_c_jp", SpriteAt("ItemWindowGUI/Item03/Frame"));
        Assert.False(Shown("ItemWindowGUI/Item03/Num"));
        Assert.True(Shown("ItemWindowGUI/Item03/Back") && Shown("ItemWindowGUI/Item03/Mark") && Shown("ItemWindowGUI/Item03/Time"));
        Assert.Equal("button_item_a", SpriteAt("ItemWindowGUI/Item00/Frame"));
        Assert.False(Shown("ItemWindowGUI/Item00/Sec") || Shown("ItemWindowGUI/Item00/Back"));
        Assert.False(Host.Find("ItemWindowGUI/Item00/Frame").GetComponent<BoxCollider>().enabled);
        // The extension item is for tournaments: elsewhere its count is yellow and covered.
        Assert.Equal(Color.yellow, Host.Find("ItemWindowGUI/Item09/Num/Count").GetComponent<UnityEngine.UI.Text>().color);
        Assert.True(Host.Find("ItemWindowGUI/Item09/Cover").GetComponent<BoxCollider>().enabled);
        Assert.False(Shown("InGameGUIManager/CommonGUI/VirtualPad"));
        Assert.False(hud.IsCameraIconDisplay);

        // The time counts down whole seconds while the window is open.
        EngineLoop.Step(45);
        Assert.Equal("58", TextAt("ItemWindowGUI/Item03/Sec"));
        Tap("ItemWindowGUI/Close");
        Assert.False(window.activeSelf);
        Assert.True(Shown("InGameGUIManager/CommonGUI/VirtualPad"));
        Assert.True(hud.IsCameraIconDisplay);

        // Run out, the item shows its count again.
        EngineLoop.Step(30 * 60);
        GM.GameStatus = GameManager.GameStatusNum.Tournament;
        window.SetActive(true);
        Assert.Equal("button_item_a", SpriteAt("ItemWindowGUI/Item03/Frame"));
        Assert.False(Shown("ItemWindowGUI/Item03/Sec"));
        Assert.True(Shown("ItemWindowGUI/Item03/Num"));
        Assert.Equal(Color.white, Host.Find("ItemWindowGUI/Item09/Num/Count").GetComponent<UnityEngine.UI.Text>().color);
        Assert.True(Shown("ItemWindowGUI/Item09/CountIcon"));
        Assert.False(Host.Find("ItemWindowGUI/Item09/Cover").GetComponent<BoxCollider>().enabled);
        Assert.Empty(Logs);
    }
}
