/*
 * Runs the daily login bonus. Once the game reaches the main menu it requests the bonus time from
 * NCMBEventManager. A coroutine waits for the reply, decides whether a bonus is due, grants coins
 * or an item, saves, and opens the bonus log. Start lays out one icon per slot of the weekly cycle
 * from m_ItemType, showing coin or item art. OKPush1 and OKPush2 then step from the item log to
 * the login bonus panel and close it.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Collections.ObjectModel;

public class DailyBonusGUI : MonoBehaviour {

    //今日もらったもの
    [SerializeField]
    [Header("=================/警告※動かすとハングする可能性あり/==================")]
    private GameObject m_TodayItemIcon;

    [SerializeField]
    private GameObject[] m_DailyItemIcons;

    [SerializeField]
    private GameObject m_ItemLog;

    [SerializeField]
    private GameObject m_LogInBonus;

    [SerializeField]
    private GameObject m_Filter;

    [SerializeField]
    private ItemInfoTbl m_ItemInfoTbl;

    public  ItemInfoTbl ItemInfoTbl { get { return m_ItemInfoTbl; } }

    [Header("=======================================================================", order = 0)]
    [Header("=================/もらえるアイテムのステータス/==================", order = 1)]
    [SerializeField]
    [Header("もらえる数", order = 2)]
    private int m_ItemGetNum;

    //ここはこっちで決めておかないといけない
    public int[] m_ItemType = new int[Bass3Define.Weekly];

    private string textName;

    private TextAsset textAsset;

    GameObject[] m_ItemGetLogo = new GameObject[Bass3Define.Weekly];


    private const string ItemIconName = "ItemIcon";

    private const string ItemFrameName = "ItemFrame";

    private const string CoinIconName = "CoinIcon";

    private const string ItemNumName = "ItemNum";

    private const string ItemIconSpriteName = "item_icon";

    /// <summary>
    /// Both this list and coinNumName are indexed by m_ItemGetNum - 1, so m_ItemGetNum must be 1 to
    /// 5. A value of 3 shows ×3 for items or 300 for coins.
    /// </summary>
    private readonly ReadOnlyCollection<string> ItemNumNameArray
        = Array.AsReadOnly(new[] {
            "×1",
            "×2",
            "×3",
            "×4",
            "×5" 
        });
    private readonly ReadOnlyCollection<string> coinNumName
        = Array.AsReadOnly(new[] { "100", "200", "300", "400", "500"});

    private readonly ReadOnlyCollection<string> LanguageCoinName
      = Array.AsReadOnly(new[] { "コイン", "Coin" });

    private readonly ReadOnlyCollection<string> LanguageName
     = Array.AsReadOnly(new[] { "Text/jp/common/item_name_", "Text/en/common/item_name_"});

    private const string GetFrameName = "GetFrame";



    bool mIsConnectNiftyBonusTime;

    void Start()
    {
        Singleton<GameManager>.Instance.DrawLogInBonusFlag = true;

        mIsConnectNiftyBonusTime = true;

        // The loop reads m_ItemType and m_ItemGetLogo at the same index as each icon slot, so
        // there must be no more icons than Bass3Define.Weekly.
        for (int i = 0; i < m_DailyItemIcons.Length; i++)
        {
            // An item id at or beyond the number of keys in the item info table marks a coin slot.
            // The item art and count are hidden, leaving the coin icon.
            if (m_ItemType[i] >= this.ItemInfoTbl.m_ItemInfoExtend.GetTable().Keys.Count)
            {
                m_DailyItemIcons[i].transform.Find(ItemIconName).gameObject.SetActive(false);
                m_DailyItemIcons[i].transform.Find(ItemFrameName).gameObject.SetActive(false);
                m_DailyItemIcons[i].transform.Find(ItemNumName).gameObject.SetActive(false);
            }
            else
            {
                m_DailyItemIcons[i].transform.Find(CoinIconName).gameObject.SetActive(false);
                m_DailyItemIcons[i].transform.Find(ItemIconName).GetComponent<tk2dBaseSprite>().SetSprite(ItemIconSpriteName + m_ItemType[i].ToString("D2"));
            }
                // Every slot's GetFrame child is cached and hidden here; WaitConnectionBonus later
                // shows it for the slots already collected.
                m_ItemGetLogo[i] = m_DailyItemIcons[i].transform.Find(GetFrameName).gameObject;
                m_ItemGetLogo[i].SetActive(false);
        }
    }

    /// <summary>
    /// The first OK leaves the item log for the login bonus panel.
    /// </summary>
    void OKPush1()
    {
        Singleton<SoundManager>.Instance.PlaySE("seButton");
        m_ItemLog.SetActive(false);
        m_LogInBonus.SetActive(true);
    }

    /// <summary>
    /// The second OK clears DrawLogInBonusFlag and removes the panel and filter, ending the bonus
    /// display.
    /// </summary>
    void OKPush2()
    {
        Singleton<SoundManager>.Instance.PlaySE("seButton");
        Singleton<GameManager>.Instance.DrawLogInBonusFlag = false;
        m_LogInBonus.SetActive(false);
        m_Filter.SetActive(false);

    }

    void Update()
    {
        // Waits until the main menu before sending the request. The flag is cleared first so the
        // request and coroutine start only once per lifetime of this component.
        if (Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.MainMenu && mIsConnectNiftyBonusTime)
        {
            mIsConnectNiftyBonusTime = false;
            Singleton<NCMBEventManager>.Instance.GetNiftyBonusTime();
            StartCoroutine("WaitConnectionBonus");
        }
    }

    IEnumerator WaitConnectionBonus()
    {
        // Yields one frame at a time until the request started in Update has finished.
        while (Singleton<NCMBEventManager>.Instance.IsSyncConnecting())
        {
            yield return null;
        }


        if (!Singleton<NCMBEventManager>.Instance.IsPreparedNetwork())
        {
            Singleton<GameManager>.Instance.DrawLogInBonusFlag = false;
            yield break;
        }

        int dayNum = Singleton<NCMBEventManager>.Instance.BonusPassTime(Singleton<GameManager>.Instance.NowDayTime);

        // The override needs both the debug parameter and a debug build, so release builds always
        // require a positive day count.
        bool DebugFlag = Singleton<DebugManager>.Instance.DebugParams.IsDebugInfinityBonus && Debug.isDebugBuild;
        if (dayNum <= 0 && !DebugFlag)
        {
            Singleton<GameManager>.Instance.DrawLogInBonusFlag = false;
            yield break;
        }

        Singleton<GameManager>.Instance.BonusDayTime = Singleton<GameManager>.Instance.NowDayTime;

        // Wraps the total login count into the weekly cycle, so a count of Weekly + 2 gives slot
        // 2.
        int bonusNum = Singleton<GameManager>.Instance.EventBonusNum % Bass3Define.Weekly;

        // Marks slots 0 through bonusNum as received, so slot 2 lights three frames.
        for (int i = 0; i < bonusNum + 1; i++)
        {
            m_ItemGetLogo[i].SetActive(true);
        }

        // This is the same coin test as in Start. Coins give 100 per unit of m_ItemGetNum, so 3
        // adds 300 and shows 300.
        if (m_ItemType[bonusNum] >= this.ItemInfoTbl.m_ItemInfoExtend.GetTable().Keys.Count)
        {
            //今日もらうアイテム
            m_TodayItemIcon.transform.parent.Find("Canvas/ItemText").GetComponent<Text>().text = LanguageCoinName[LanguageManager.Instance.inLanguage == SystemLanguage.Japanese ? 0 : 1] + "       " + coinNumName[m_ItemGetNum - 1];
            m_TodayItemIcon.transform.Find(ItemIconName).gameObject.SetActive(false);
            m_TodayItemIcon.transform.Find(ItemNumName).gameObject.SetActive(false);
            m_TodayItemIcon.transform.Find("IteｍIconFrame").GetComponent<Renderer>().enabled = false;
            Singleton<GameManager>.Instance.PlayerData.Money += m_ItemGetNum * 100;

        }
        else
        {

            // Japanese picks the jp text folder and any other language picks the en one; item 4 in
            // English loads Text/en/common/item_name_04.
            textName = LanguageName[LanguageManager.Instance.inLanguage == SystemLanguage.Japanese ? 0 : 1] + m_ItemType[bonusNum].ToString("D2");
            textAsset = Resources.Load(textName) as TextAsset;
            m_ItemLog.transform.Find("Canvas/ItemText").GetComponent<Text>().text = textAsset.text + "       " + ItemNumNameArray[m_ItemGetNum - 1];
            m_TodayItemIcon.transform.Find(CoinIconName).gameObject.SetActive(false);
            m_TodayItemIcon.transform.Find(ItemIconName).GetComponent<tk2dSprite>().SetSprite(ItemIconSpriteName + m_ItemType[bonusNum].ToString("D2"));

            Singleton<GameManager>.Instance.PlayerData.addItemPossessionNum(m_ItemType[bonusNum],m_ItemGetNum);
        }



        //いつログインしたのかをしる
        Singleton<GameManager>.Instance.BonusDayTime = Singleton<GameManager>.Instance.NowDayTime;
        //何回ログインしたかを記録
        Singleton<GameManager>.Instance.EventBonusNum += 1;
        // The count is raised only after today's slot was read, so the next bonus moves to the
        // following slot. The grant, date and count are then saved together.
        Singleton<GameManager>.Instance.Save();

        //ボーナスログを表示させて、フィルターをかける
        m_ItemLog.SetActive(true);
        m_Filter.SetActive(true);

        // The event label is " bonus" followed by the slot number, for example " bonus2".
        string bonusStr = "";
        bonusStr += " bonus";
        bonusStr += bonusNum.ToString();
        GoogleAnalyticsV3.instance.LogEvent("BONUS", bonusStr, "Label", 0);
    }

}
