using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class LureWindowTests : StageScreenTest
{
    const string W = "EquipWindow/Window/";
    static StageFlow Flow { get { return Singleton<StageFlow>.Instance; } }
    static string[] Icons(int n) { return Enumerable.Range(0, n).Select(i => SpriteAt(W + "LureEquip/Icon_" + i)).ToArray(); }
    static bool CursorOn(int icon) { return (Vector2)Host.Find(W + "Cursor").transform.localPosition == (Vector2)Host.Find(W + "LureEquip/Icon_" + icon).transform.localPosition; }
    static string[] Models() { return Players.SummaryLure.transform.Cast<Transform>().Select(t => t.name).Where(n => n.StartsWith("gt3")).ToArray(); }
    static FieldInfo SegmentManagerField { get { return typeof(Singleton_Data<LureSegmentManager>).GetField("mInstance", BindingFlags.NonPublic | BindingFlags.Static); } }

    /// <summary>A lure table that shows the two minnows, lures 2 and 3, in each other's place.</summary>
    static void SwapTheMinnows()
    {
        SegmentManagerField.SetValue(null, null);
        LureSegment[] segments = Resources.Load<LureExcelData>("Data/LureInfo").pLureSegment;
        segments[2].DisplayNumber = 3;
        segments[3].DisplayNumber = 2;
    }

    public override void Dispose()
    {
        SegmentManagerField.SetValue(null, null);
        base.Dispose();
    }

    [Fact]
    public void ChoosingALureSwapsItsModelAndCoinsUpgradeIt()
    {
        GM.PlayerData.LureLv[1] = 1;
        Go();
        Assert.False(Shown(W));
        Tap("EquipWindow/LureButton");
        Assert.True(Shown("EquipWindow/TouchCover"));
        Assert.False(Shown("InGameGUIManager/CommonGUI/VirtualPad") || Shown("TackleEquipWindow/RodButton"));
        Assert.False(Singleton<InGameGUIManager>.Instance.m_CommonGUI.IsCameraIconDisplay);
        // The starters and the bought swisher; the others locked with their purchase mark.
        Assert.Equal(new[] { "lure_icon00", "lure_icon01", "lure_icon02", "lure_icon03_lock" }, Icons(4));
        Assert.Equal("lure_equip_buy", SpriteAt(W + "LureEquip/Icon_3/Lock"));
        Assert.False(Shown(W + "LureEquip/Icon_1/Lock") || Shown(W + "LureEquip/Icon_3/Lv"));
        Assert.Equal("Lv1", TextAt(W + "LureEquip/Icon_1/Lv"));
        Assert.True(CursorOn(0));
        // Appeal: the level's power over the strongest reachable, in percent; hook strength in percent.
        Assert.Equal(new[] { "ペンシルベイト", "8", "60" }, new[] { "Name", "Appeal", "Hook" }.Select(p => TextAt(W + p)));

        Tap(W + "LureEquip/Icon_3");
        Assert.Equal(BassLure.LureType.PencilBait, Players.Player.CurrentEquipBassLure);
        Tap(W + "LureEquip/Icon_1");
        Assert.Equal(BassLure.LureType.DoublesAcmeShah, Players.Player.CurrentEquipBassLure);
        Assert.True(CursorOn(1));
        Assert.Equal(new[] { "ダブルスイッシャー", "8", "56" }, new[] { "Name", "Appeal", "Hook" }.Select(p => TextAt(W + p)));
        Tap(W + "Close");
        Assert.False(Shown(W) || Shown("EquipWindow/TouchCover"));
        Assert.True(Shown("InGameGUIManager/CommonGUI/VirtualPad") && Shown("TackleEquipWindow/RodButton"));
        Assert.Equal(new[] { "gt3_lure01(Clone)" }, Models());
        Assert.Same(Players.SummaryLure.transform.Find("gt3_lure01(Clone)").gameObject, Players.CurrentEquipLure);
        Assert.Same(Players.CurrentEquipLure.transform.Find("body/swisher_1").gameObject, Players.SummaryLure.GetComponent<LureAction>().DoubleSwisher1);

        // An upgrade stops the clock, takes the step's coins and raises the level.
        Tap("EquipWindow/LureButton");
        Tap(W + "Upgrade");
        Assert.False(Flow.IsTimeTimer);
        Assert.Equal(new[] { "Lv2", "500" }, new[] { "Level", "Coin" }.Select(p => TextAt(W + "BuyActive/" + p)));
        Tap(W + "BuyActive/Upgrade");
        Assert.Equal(Bass3Define.FastStartCoin - 500, GM.PlayerMoney);
        Assert.False(Shown(W + "BuyActive"));
        Tap(W + "BuyEnd/OK");
        Assert.True(Flow.IsTimeTimer);
        Assert.False(Shown(W + "BuyEnd"));
        Assert.Equal(new[] { "Lv2", "17", "61" }, new[] { "LureEquip/Icon_1/Lv", "Appeal", "Hook" }.Select(p => TextAt(W + p)));
        Assert.Contains("\"LureLv\":[1,2,", System.IO.File.ReadAllText(System.IO.Path.Combine(SaveFolder, GameManager.SaveFileName)));
        // The next step costs 1000: the shortage window, back to the dialog, cancelled.
        Tap(W + "Upgrade");
        Tap(W + "BuyActive/Upgrade");
        Assert.True(Shown(W + "CoinShort"));
        Assert.Equal(2, GM.PlayerData.getLureLv(1));
        Tap(W + "CoinShort/OK");
        Assert.True(Shown(W + "BuyActive") && !Shown(W + "CoinShort"));
        Tap(W + "BuyActive/Cancel");
        Assert.False(Shown(W + "BuyActive"));
        Assert.True(Flow.IsTimeTimer);
        // At the top level the button and the dialog say so.
        GM.PlayerData.LureLv[1] = 10;
        Tap(W + "LureEquip/Icon_1");
        Assert.Equal("button_s_max_upgrade_jp", SpriteAt(W + "Upgrade"));
        Tap(W + "Upgrade");
        Assert.True(Shown(W + "BuyActive/Max") && !Shown(W + "BuyActive/Upgrade"));
        // Its power step of 0.1 reaches 83% of the strongest lure's; the hook is full.
        Assert.Equal(new[] { "83", "100" }, new[] { "Appeal", "Hook" }.Select(p => TextAt(W + p)));
        // The lure button closes the window it opened, and opens it again.
        Tap("EquipWindow/LureButton");
        Assert.False(Shown(W) || Shown("EquipWindow/TouchCover"));
        Tap("EquipWindow/LureButton");
        Assert.True(Shown(W));
        Assert.Empty(Logs);
    }

    [Fact]
    public void ALureRuleLeavesOnlyItsSetAndEquipsItsOwnedLure()
    {
        // Tournament 5 allows set 1, the minnows (lures 2 and 3); the starter 2 is equipped. The
        // lure table shows the two in each other's place.
        SwapTheMinnows();
        GM.GameStatus = GameManager.GameStatusNum.Tournament;
        GM.TournamentIndex = 5;
        Go();
        Assert.Equal(BassLure.LureType.FloatingMinnow, Players.Player.CurrentEquipBassLure);
        Assert.Contains("gt3_lure02(Clone)", Models());
        Tap("EquipWindow/LureButton");
        Assert.True(CursorOn(3));
        Assert.Equal(new[] { "lure_equip_00_lock", "lure_equip_01", "lure_equip_00_01_lock", "lure_equip_00_01_lock", "lure_equip_00_01_lock" },
            Enumerable.Range(0, 5).Select(i => SpriteAt(W + "Frame_" + i)));
        string[] icons = { "lure_icon00_lock", "lure_icon01_lock", "lure_icon03_lock", "lure_icon02", "lure_icon04_lock" };
        Assert.Equal(icons, Icons(5));
        Assert.True(Host.Find(W + "LureEquip/Icon_0/Lock").GetComponent<PushReleaseLure>().IsSpecificLook);
        Assert.False(Host.Find(W + "LureEquip/Icon_2/Lock").GetComponent<PushReleaseLure>().IsSpecificLook);
        // Levels show only for owned lures of the set.
        Assert.Equal("Lv1", TextAt(W + "LureEquip/Icon_3/Lv"));
        Assert.False(Shown(W + "LureEquip/Icon_0/Lv"));
        // Under a rule the random pick picks nothing; the icons and the cursor stay on their lures.
        Tap(W + "Random");
        Assert.Equal(BassLure.LureType.FloatingMinnow, Players.Player.CurrentEquipBassLure);
        Assert.Equal(icons, Icons(5));
        Assert.True(CursorOn(3));
        Assert.Empty(Logs);
    }

    [Fact]
    public void TheRandomPickTakesAnOwnedLureOfTheFirstEightAndSwapsItsModel()
    {
        Go();
        Tap("EquipWindow/LureButton");
        Random.InitState(3);
        int[] picked = new int[8];
        for (int i = 0; i < picked.Length; i++)
        {
            Tap(W + "Random");
            int lure = picked[i] = (int)Players.Player.CurrentEquipBassLure;
            // An unowned draw falls back to the lure before it, a starter.
            Assert.True(lure < 8 && GM.PlayerData.getLureLv(lure) == 1, "lure " + lure);
            Assert.Equal(new[] { "gt3_lure" + lure.ToString("D2") + "(Clone)" }, Models());
            Assert.True(CursorOn(lure));
            Assert.Equal(AutoTextSetter.GetText("Text/jp/common/lure_name_" + lure.ToString("D2")), TextAt(W + "Name"));
        }
        Assert.True(picked.Distinct().Count() > 2);
        Assert.Empty(Logs);
    }
}
