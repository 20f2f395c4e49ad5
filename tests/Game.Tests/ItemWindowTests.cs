/*
 * Seeds one Item00 and two Item04, starts the stage with a fish in the water, then drives the item
 * window by taps and engine steps. It checks that opening the window hides the HUD, that using an
 * owned item lowers its count and starts its timer, and that an unowned item does nothing. It also
 * checks how Item09 looks outside and inside a tournament, that the timer counts down, that
 * closing restores the HUD, and how the window looks once the timer has run out. The test ends by
 * checking that nothing was logged.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ItemWindowTests : StageScreenTest
{
    [Fact]
    public void TheItemButtonOpensTheWindowWhoseIconsUseOwnedItemsShownWithTheirTimeOverTheHiddenHudUntilClosed()
    {
        // Item04 starts at two so that one use leaves "1" showing; Item01 is never seeded, so it
        // stays at zero for the none-owned check.
        GM.PlayerData.addItemPossessionNum((int)ItemManager.ItemName.Item00, 1);
        GM.PlayerData.addItemPossessionNum((int)ItemManager.ItemName.Item04, 2);
        Go();
        // A fish in the water for the sonar.
        EngineLoop.Open("Fish/Fish03").transform.position = new Vector3(0f, -2f, 5f);
        CommonGUI hud = Singleton<InGameGUIManager>.Instance.m_CommonGUI;
        GameObject window = View<ItemWindowGUI>().gameObject;
        // The window starts inactive, so the activeSelf checks that follow show what the taps do.
        Assert.False(window.activeSelf);

        Tap("InGameGUIManager/CommonGUI/ItemButtonBoat");
        Assert.True(window.activeSelf);
        Assert.False(Shown("InGameGUIManager/CommonGUI/ItemButtonBoat") || Shown("InGameGUIManager/CommonGUI/VirtualPad"));
        Assert.False(hud.IsCameraIconDisplay);
        // The sonar's icon uses one: one fewer, its time shows, and the fish's blip appears.
        Tap("ItemWindowGUI/Item04/Icon");
        // Expected counts in the order 00, 01, 04: Item00 untouched at 1, Item01 at 0, Item04 down
        // from 2 to 1.
        Assert.Equal(new[] { "1", "0", "1" }, new[] { "00", "01", "04" }.Select(n => Part<Text>(window, "Item" + n + "/Num/Count").text));
        Assert.Equal("60", TextAt("ItemWindowGUI/Item04/Sec"));
        Assert.Equal("button_item_c_jp", SpriteAt("ItemWindowGUI/Item04/Frame"));
        Assert.False(Shown("ItemWindowGUI/Item04/Num"));
        Assert.True(Shown("ItemWindowGUI/Item04/Back") && Shown("ItemWindowGUI/Item04/Mark") && Shown("ItemWindowGUI/Item04/Time"));
        // The blip belongs to the Fish03 placed above; without that fish the sonar would have
        // nothing to mark.
        Assert.True(View<SonarManager>().transform.Find("FishIcon0").GetComponent<Image>().enabled);
        // With none owned, nothing is used.
        Tap("ItemWindowGUI/Item01/Icon");
        Assert.False(Singleton<ItemManager>.Instance.FlagCheckNum((int)ItemManager.ItemName.Item01));
        Assert.Equal("button_item_a", SpriteAt("ItemWindowGUI/Item01/Frame"));
        Assert.False(Shown("ItemWindowGUI/Item01/Sec") || Shown("ItemWindowGUI/Item01/Back"));
        // Besides the unchanged frame sprite, the frame's collider is off for an item owned zero
        // times.
        Assert.False(Host.Find("ItemWindowGUI/Item01/Frame").GetComponent<BoxCollider>().enabled);
        // The extension item is for tournaments: elsewhere its count is yellow and covered.
        Assert.Equal(Color.yellow, Host.Find("ItemWindowGUI/Item09/Num/Count").GetComponent<Text>().color);
        Assert.True(Host.Find("ItemWindowGUI/Item09/Cover").GetComponent<BoxCollider>().enabled);

        // The time counts down whole seconds while the window is open.
        EngineLoop.Step(45);
        // After 45 steps with the window open, the Sec text has gone from 60 to 58.
        Assert.Equal("58", TextAt("ItemWindowGUI/Item04/Sec"));
        Tap("ItemWindowGUI/Close");
        Assert.False(window.activeSelf);
        // Closing brings back exactly the parts that opening hid: the pad, the item button and the
        // camera icon.
        Assert.True(Shown("InGameGUIManager/CommonGUI/VirtualPad") && Shown("InGameGUIManager/CommonGUI/ItemButtonBoat"));
        Assert.True(hud.IsCameraIconDisplay);

        // Run out, the item shows its count again.
        EngineLoop.Step(30 * 60);
        // Thirty steps make a second here, so 30 * 60 steps run past the 60 shown. The status is
        // switched after that.
        GM.GameStatus = GameManager.GameStatusNum.Tournament;
        // The window is reactivated directly rather than by the item button, and it must now show
        // the expired Item04 and the tournament look of Item09.
        window.SetActive(true);
        Assert.Equal("button_item_a", SpriteAt("ItemWindowGUI/Item04/Frame"));
        Assert.False(Shown("ItemWindowGUI/Item04/Sec"));
        Assert.True(Shown("ItemWindowGUI/Item04/Num"));
        Assert.Equal(Color.white, Host.Find("ItemWindowGUI/Item09/Num/Count").GetComponent<Text>().color);
        Assert.True(Shown("ItemWindowGUI/Item09/CountIcon"));
        Assert.False(Host.Find("ItemWindowGUI/Item09/Cover").GetComponent<BoxCollider>().enabled);
        Assert.Empty(Logs);
    }
}
