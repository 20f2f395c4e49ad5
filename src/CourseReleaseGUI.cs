/*
 * Shows the confirmation dialog for buying a locked course with coins and carries out the
 * purchase. Open must run first: it stores the course number and price that PushBuy later uses,
 * and fills in the title, fish names and map for that course. A successful purchase swaps the
 * confirm window for the complete window. A shortfall closes this GUI and opens the coin error
 * window.
 */
using UnityEngine;
using UnityEngine.UI;

public class CourseReleaseGUI : MonoBehaviour {

    [SerializeField]
    [Header("確認画面")]
    private GameObject m_ComfirmWindow;
    
    [SerializeField]
    [Header("コンプリート画面")]
    private GameObject m_CompleteWindow;

    [SerializeField]
    [Header("コインが足りない時の画面")]
    private GameObject m_CoinErrorWindow;

    [SerializeField]
    [Header("セレクト全体のGUI")]
    private GameObject m_StageSelectGUI;

    [SerializeField]
    [Header("買えるコインの数")]
    private Text m_CoinNum;

    [SerializeField]
    [Header("コインの総数")]
    private Text m_CoinTotalNum;

    [SerializeField]
    [Header("コース名表示")]
    private tk2dSprite m_CourseTitle;

    [SerializeField]
    [Header("魚名表示")]
    private AutoTextSetter[] m_FishName;

    [SerializeField]
    [Header("コースマップ画像")]
    private tk2dSprite m_Map;
    
    private readonly string[] CourseTitleName = { "thunder", "circle", "north", "lake", "south", "red","red","red","red","red" };

    /// <summary>
    /// The price is computed in Open and charged by PushBuy.
    /// </summary>
    private int mReleaseCoin;

    private int mStageNum;

    /// <summary>
    /// PushBuy sets this and Open resets it. PushClose uses it to choose between the confirm and
    /// cancel sounds.
    /// </summary>
    private bool isBuy;
    
    public const int MaxBuyCoin = 3000;

    public const int DefaultBuyCoin = 500;
    void Start()
    {

    }

    void Update()
    {
        // Kept current every frame so the total reflects money changes made elsewhere.
        m_CoinTotalNum.text = Singleton<GameManager>.Instance.PlayerMoney.ToString();
    }

    void PushClose()
    {
        m_ComfirmWindow.SetActive(false);
        m_CompleteWindow.SetActive(false);
        this.gameObject.SetActive(false);
        if (isBuy) Singleton<SoundManager>.Instance.PlaySE("seButton");
        else       Singleton<SoundManager>.Instance.PlaySE("seCancel");
    }

    void PushBuy()
    {
        // Exactly enough coins is accepted, and the price is subtracted only after this check, so
        // the balance can reach 0 but not go below it here.
        if(mReleaseCoin <= Singleton<GameManager>.Instance.PlayerMoney)
        {
            Singleton<SoundManager>.Instance.PlaySE("seButton");
            // The release is recorded first. The stage selection is then told by message to
            // refresh its lock display, and finally the coins are deducted and saved.
            Singleton<GameManager>.Instance.AddCourseReleaseFlag((GameManager.CourseType)mStageNum);
            m_StageSelectGUI.SendMessage("SettingLockGUI");
            Singleton<GameManager>.Instance.AddPlayerMoney(-mReleaseCoin);
            Singleton<GameManager>.Instance.Save();
            m_ComfirmWindow.SetActive(false);
            m_CompleteWindow.SetActive(true);
            isBuy = true;
            GoogleAnalyticsV3.instance.LogEvent("BuyItem", "ReleaseField_" + (GameManager.CourseType)mStageNum, "Label", 0);
            Singleton<GameManager>.Instance.SetCloudData_SaveConnect();
        }
        else
        {
            this.gameObject.SetActive(false);
            Singleton<SoundManager>.Instance.PlaySE("seCancel");
            m_CoinErrorWindow.SetActive(true);
        }
    }

    /// <summary>
    /// 野外へ行くを押したときにこのGUIを開くメソッド
    /// </summary>
    public void Open(int num)
    {
        this.gameObject.SetActive(true);
        m_ComfirmWindow.SetActive(true);
        m_CompleteWindow.SetActive(false);

        m_CoinTotalNum.text = Singleton<GameManager>.Instance.PlayerMoney.ToString();

        //必要なコインの値段
        int priceNum = num == 0 ? 1 : num; //0の時は、１にする。解放するコースは0から1を選択するので、値段は１になる
        // Each missing level costs DefaultBuyCoin, clamped to 0 to MaxBuyCoin. Needing level 10 at
        // level 7 costs 3 × 500 = 1500. A gap of 8 levels would cost 4000 but is capped at 3000,
        // and a player already at or past the level pays 0.
        mReleaseCoin = Mathf.Clamp((Bass3Define.OpenNeedLv[priceNum] - Singleton<GameManager>.Instance.PlayerLV) * DefaultBuyCoin, 0, MaxBuyCoin);
        m_CoinNum.text = mReleaseCoin.ToString();

        mStageNum = num;
        isBuy = false;

        // The title, fish names and map are filled only when a title sprite is assigned. num
        // indexes CourseTitleName and the fish table, so it must be below 10.
        if (m_CourseTitle)
        {
            string languageSuffix = LanguageManager.Instance.inLanguage == SystemLanguage.Japanese ? SpriteLocalization.JAPANESE_SUFFIX : SpriteLocalization.ENGLISH_SUFFIX;
            

            m_CourseTitle.SetSprite("moji_fieldopen_" + CourseTitleName[num] + languageSuffix);
            for (int i = 0; i < m_FishName.Length; i++)
            {
                m_FishName[i].LoadText(Singleton<GameManager>.Instance.GetFishFlgData[num, i]);
            }
            m_Map.SetSprite("g_map" + num.ToString("D2"));
        }

    }
}
