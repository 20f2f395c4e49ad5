/*
 * Drives the rod window in a stage: rods owned, rods locked by level, picking a rod, and saving it
 * on close. A rod picked in the window goes into PlayerData at once, but RodPower changes and the
 * save is written only when the window closes. The purchase dialogs are switched on by hand to
 * test their buttons.
 */
using System.IO;
using System.Linq;
using LitJson;
using UnityEngine;
using Xunit;

public class RodWindowTests : StageScreenTest
{
    const string W = "TackleEquipWindow/Window/";

    [Fact]
    public void TheRodWindowShowsOwnedAndLevelLockedRodsAndClosingPutsOnTheChosenOne()
    {
        // Level 3 gives the second rod.
        GM.PlayerData.Level = 2;
        // Level 2 plus 20 experience reaches level 3 and releases the second rod.
        GM.AddPlayerExp(20, out bool tackle, out bool course);
        Assert.True(tackle);
        Go();
        TackleManager rod = Singleton<TackleManager>.Instance;
        Tap("TackleEquipWindow/RodButton");
        Assert.False(Shown("InGameGUIManager/CommonGUI/VirtualPad") || Shown("EquipWindow/LureButton"));
        Assert.Equal(new[] { "tackle_icon00", "tackle_icon01", "tackle_icon02_lock" }, Enumerable.Range(0, 3).Select(i => SpriteAt(W + "TackleEquip/Icon_" + i)));
        Assert.False(Shown(W + "TackleEquip/Icon_1/Lock") || Shown(W + "TackleEquip/Icon_1/Lv"));
        // Rod 2 is locked by level and marked with the look sprite, not the buy sprite.
        Assert.Equal("lure_equip_look", SpriteAt(W + "TackleEquip/Icon_2/Lock"));
        // Locked rods show the level that releases them.
        Assert.Equal(new[] { "レベル6", "レベル40" }, new[] { 2, 9 }.Select(i => TextAt(W + "TackleEquip/Icon_" + i + "/Lv")));
        Assert.Equal(new[] { "ロッド01", "軽くて扱いやすい、はじめての一本。" }, new[] { "Name", "Description" }.Select(p => TextAt(W + p)));

        // A locked rod takes no touch; an owned one is chosen and stored at once.
        Tap(W + "TackleEquip/Icon_2");
        Assert.Equal(TackleManager.TackleType.Tackle_00, Players.Player.CurrentEquipRod);
        Tap(W + "TackleEquip/Icon_1");
        Assert.Equal(TackleManager.TackleType.Tackle_01, Players.Player.CurrentEquipRod);
        Assert.Equal(TackleManager.TackleType.Tackle_01, GM.PlayerData.getEquipTackle());
        Assert.Equal(Host.Find(W + "TackleEquip/Icon_1").transform.localPosition.x, Host.Find(W + "Cursor").transform.localPosition.x);
        Assert.Equal("ロッド02", TextAt(W + "Name"));
        // While the window is open, RodPower still belongs to the rod that was on.
        Assert.Equal(10f, rod.RodPower);

        // Closing puts the rod on and saves it.
        Tap(W + "Close");
        Assert.False(Shown(W));
        Assert.True(Shown("InGameGUIManager/CommonGUI/VirtualPad") && Shown("EquipWindow/LureButton"));
        // On close, RodPower changes from 10 to 13 for the second rod.
        Assert.Equal(13f, rod.RodPower);
        string save = Path.Combine(SaveFolder, GameManager.SaveFileName);
        Assert.Equal(1, JsonMapper.ToObject<SaveData.PlayerData>(File.ReadAllText(save)).EquipTackle);
        // Closed again by its own button without a change, nothing is saved.
        File.Delete(save);
        Tap("TackleEquipWindow/RodButton");
        Tap("TackleEquipWindow/RodButton");
        Assert.False(Shown(W));
        Assert.False(File.Exists(save));

        // The purchase dialogs: the coin shortage goes back to the purchase, the end restarts the clock.
        Tap("TackleEquipWindow/RodButton");
        GameObject window = Host.Find(W.TrimEnd('/'));
        // The coin-shortage dialog is switched on by hand to test its OK button.
        window.transform.Find("CoinShort").gameObject.SetActive(true);
        Tap(W + "CoinShort/OK");
        Assert.True(Shown(W + "BuyActive") && !Shown(W + "CoinShort"));
        window.transform.Find("BuyActive").gameObject.SetActive(false);
        // The clock is stopped by hand, so that OK on BuyEnd can be seen restarting it.
        Singleton<StageFlow>.Instance.IsTimeTimer = false;
        window.transform.Find("BuyEnd").gameObject.SetActive(true);
        Tap(W + "BuyEnd/OK");
        Assert.False(Shown(W + "BuyEnd"));
        Assert.True(Singleton<StageFlow>.Instance.IsTimeTimer);
        Assert.Empty(Logs);
    }
}
