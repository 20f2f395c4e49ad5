/*
 * Lets the player pick season, weather, water temperature and time slot for free fishing, shows
 * the choices as localized text and icons, and hands them to GameManager. The four index fields
 * are the shared state. OnEnable resets them, and the arrow and random-button handlers step or
 * roll them within fixed ranges. Update reads them every frame to refresh the labels and rebuild
 * the FreeFishingInfo. When the panel is enabled, the target fish panel is also filled once from
 * the current course's catch and quest progress.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class ConditionSelectGUI : MonoBehaviour {

    /// <summary>
    /// These are inclusive upper bounds and each index wraps between 0 and its max. Weather and
    /// water temperature therefore have three values and time has four, matching the four rows of
    /// TimeTbl and TimeSettingTbl.
    /// </summary>
    private const int WeatherIndexMax = 2;
    private const int WaterTempIndexMax = 2;
    private const int TimeIndexMax = 3;

    /// <summary>
    /// Only the TypeA bounds are used by the season arrows and the random roll, giving seasons 0 to
    /// 3.
    /// </summary>
    private const int SeasonMaxTypeA = 3; //all
    private const int SeasonMinTypeA = 0;
    private const int SeasonMaxTypeB = 2; //前期　かつ　まだらゆき
    private const int SeasonMinTypeB = 0;
    private const int SeasonMaxTypeC = 3; //後期 かつ　秋と冬
    private const int SeasonMinTypeC = 2;

    private int mWeatherIndex = 0;
    private int mSeasonIndex = 0;
    private int mWaterTempIndex = 0;
    private int mTimeIndex = 0;

    [SerializeField]
    private GameObject m_StageSelectGUI;
    [SerializeField]
    private AutoTextSetter m_SeasonText;
    [SerializeField]
    private AutoTextSetter m_WeatherText;
    [SerializeField]
    private AutoTextSetter m_WaterTempText;
    [SerializeField]
    private Text m_TimeText;
    [SerializeField]
    private FreeFishingInitTransTbl m_FreeFishingTransInfoTbl;
    [SerializeField]
    private GameObject m_SettingGUI;
    [SerializeField]
    private GameObject m_ItemPurchaseGUI;
    [SerializeField]
    private GameObject m_SelectFishKindGUI;

    [SerializeField]
    private tk2dSprite mSelectStageName;

    //魚情報
    [SerializeField]
    [Header("魚情報")]
    private TargetFishDisplay[] m_FishInfo;

    [SerializeField]
    [Header("天気アイコン")]
    // 天気アイコン
    private tk2dSprite m_WeatherIcon;

    [SerializeField]
    [Header("リワードアイコン")]
    private GameObject[] m_RewardIcon;
    
    [System.Serializable]
    private class TargetFishDisplay
    {
        [SerializeField]
        [Header("魚の画像")]
        public tk2dSprite m_FishSprite;

        [SerializeField]
        [Header("魚の名前")]
        public AutoTextSetter m_FishName;
    }


    private const string FishSpriteName = "fish_icon_l_";
	
    //ステージのスプライト画像
    private string[] mSelectStageFileName = {"menu_field_thunder_",
                                             "menu_field_circle_",
                                             "menu_field_north_",
                                             "menu_field_lake_",
                                             "menu_field_south_",
                                             "menu_field_red_",
                                             "menu_field_red_",
                                             "menu_field_red_",
                                             "menu_field_red_",
                                             "menu_field_red_"};

    void Start()
    {

    }

    void OnEnable()
    {
        mSeasonIndex = 0;
        mTimeIndex = 0;
        mWeatherIndex = 0;
        // Water temperature starts in the middle of its 0 to 2 range, while the other indices
        // start at their first value.
        mWaterTempIndex = 1;
        // Refreshes the labels right away instead of waiting for the next Update.
        TextUpdate();
        
        UpdateQuestUI();
    }

    void Update()
    {
        // Runs every frame, so the labels follow any index change made by the button handlers
        // without those handlers touching the UI themselves.
        TextUpdate();

        // Also runs every frame, so the random start point is redrawn each frame. The info passed
        // most recently before LoadGameScene is the last one GameManager receives.
        FreeFishingInfoUpdate();

        //リワードが1以上なら表示、0なら　非表示
        if (AdmobRewardManager.Instance.IsLode)
        {
            for (int i = 0; i < m_RewardIcon.Length; i++)
            {
                m_RewardIcon[i].SetActive(true);
            }
        }
        else
        {
            for (int i = 0; i < m_RewardIcon.Length; i++)
            {
                m_RewardIcon[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Builds the trip settings from the current indices. Hours come from TimeSettingTbl with
    /// minutes fixed at 0, and each index is cast straight to its GameManager enum, so the index
    /// order must match the enum order.
    /// </summary>
    void FreeFishingInfoUpdate()
    {
        GameManager.FreeFishingInfo info = new GameManager.FreeFishingInfo();
        info.startTimeHour = TimeSettingTbl[mTimeIndex, 0];
        info.endTimeHour = TimeSettingTbl[mTimeIndex, 1];
        info.startTimeMinute = 0;
        info.endTimeMinute = 0;
        info.season = (GameManager.Season)mSeasonIndex;
        info.weather = (GameManager.Weather)mWeatherIndex;
        info.waterTemperature = (GameManager.WaterTemperatureType)mWaterTempIndex;

        int course = (int)Singleton<GameManager>.Instance.getCourseType();
        // Range with int arguments excludes its upper bound, so rand is 0 to 8. It picks one of
        // the first nine start positions and the matching rotation for the course.
        int rand = UnityEngine.Random.Range(0, 9);
        info.initPosition = m_FreeFishingTransInfoTbl.getFreeFishingTransInfo(course).initPosition[rand];
        info.initRotation = m_FreeFishingTransInfoTbl.getFreeFishingTransInfo(course).initRotation[rand];
        Singleton<GameManager>.Instance.SetFreeFishingInfo(info);
    }

    /// <summary>
    /// Each TimeTbl label describes the same row of TimeSettingTbl. For index 2 the label reads
    /// 15:00 to 18:00 and the hours set are 15 and 18.
    /// </summary>
    public static string[] TimeTbl = { "5:00 ～ 8:00", "10:00 ～ 13:00", "15:00 ～ 18:00", "18:00 ～ 21:00" };
    /// <summary>
    /// Rows must stay in step with TimeTbl, and both tables need TimeIndexMax + 1 rows.
    /// </summary>
    public static int[,] TimeSettingTbl = { { 5, 8 }, { 10, 13 }, { 15, 18 }, { 18, 21 } };

    /// <summary>
    /// D2 pads each index to two digits, so season 3 loads mission/season_03 and weather 1 shows
    /// the sprite icon_wether_l_01.
    /// </summary>
    void TextUpdate()
    {
        //季節
        m_SeasonText.setTextFileName("mission/season_" + mSeasonIndex.ToString("D2"), 0);
        //水温
        m_WaterTempText.setTextFileName("mission/watertemp_" + mWaterTempIndex.ToString("D2"), 0);
        //天気
        m_WeatherText.setTextFileName("mission/weather_" + mWeatherIndex.ToString("D2"), 0);
        m_WeatherIcon.SetSprite("icon_wether_l_" + mWeatherIndex.ToString("D2"));
        //時間
        m_TimeText.text = TimeTbl[mTimeIndex];
    }

    void RandomButtonPress()
    {
        Singleton<SoundManager>.Instance.PlaySE("seButton");
        // Each max gets 1 added because integer Range excludes its upper bound; this lets every
        // value, including the max, be rolled.
        mSeasonIndex = UnityEngine.Random.Range(0, SeasonMaxTypeA + 1);
        mTimeIndex = UnityEngine.Random.Range(0, TimeIndexMax + 1);
        mWeatherIndex = UnityEngine.Random.Range(0, WeatherIndexMax + 1);
        mWaterTempIndex = UnityEngine.Random.Range(0, WaterTempIndexMax + 1);
    }

    void GoFishingPress()
    {
        Singleton<GameManager>.Instance.LoadGameScene();
    }

    void OpenSettingGUI()
    {
        Singleton<GameGUIManager>.Instance.PressFishingGo();
    }

    void SeasonLeftPress()
    {
        Singleton<SoundManager>.Instance.PlaySE("seButton");
        mSeasonIndex--;
        if (mSeasonIndex < SeasonMinTypeA)
        {
            mSeasonIndex = SeasonMaxTypeA;
        }
    }

    void SeasonRightPress()
    {
        Singleton<SoundManager>.Instance.PlaySE("seButton");
        mSeasonIndex++;
        if (mSeasonIndex > SeasonMaxTypeA)
        {
            mSeasonIndex = SeasonMinTypeA;
        }
    }

    void WeatherLeftPress()
    {
        Singleton<SoundManager>.Instance.PlaySE("seButton");
        mWeatherIndex--;
        if (mWeatherIndex < 0)
        {
            mWeatherIndex = WeatherIndexMax;
        }
    }

    void WeatherRightPress()
    {
        Singleton<SoundManager>.Instance.PlaySE("seButton");
        mWeatherIndex++;
        if (mWeatherIndex > WeatherIndexMax)
        {
            mWeatherIndex = 0;
        }
    }

    void TimeLeftPress()
    {
        Singleton<SoundManager>.Instance.PlaySE("seButton");
        mTimeIndex--;
        if (mTimeIndex < 0)
        {
            mTimeIndex = TimeIndexMax;
        }
    }

    void TimeRightPress()
    {
        Singleton<SoundManager>.Instance.PlaySE("seButton");
        mTimeIndex++;
        if (mTimeIndex > TimeIndexMax)
        {
            mTimeIndex = 0;
        }
    }

    /// <summary>
    /// Unlike the other right buttons, this one steps the index down, wrapping from 0 to
    /// WaterTempIndexMax; the left button below steps it up.
    /// </summary>
    void WaterTempRightPress()
    {
        Singleton<SoundManager>.Instance.PlaySE("seButton");
        mWaterTempIndex--;
        if (mWaterTempIndex < 0)
        {
            mWaterTempIndex = WaterTempIndexMax;
        }
    }

    void WaterTempLeftPress()
    {
        Singleton<SoundManager>.Instance.PlaySE("seButton");
        mWaterTempIndex++;
        if (mWaterTempIndex > WaterTempIndexMax)
        {
            mWaterTempIndex = 0;
        }
    }

    /// <summary>
    /// Plays the cancel sound and returns to stage selection by hiding this panel and showing
    /// m_StageSelectGUI.
    /// </summary>
    void ClosseConditionSelectGUI()
    {
        Singleton<SoundManager>.Instance.PlaySE("seCancel");
        this.gameObject.SetActive(false);
        m_StageSelectGUI.SetActive(true);
    }

    //クエストUI
    void UpdateQuestUI()
    {
        // There is one entry per fish slot. Slot i uses FishType[i] of the free map point for both
        // the icon and the name id, so type 7 loads fish_icon_l_07.
        for (int i = 0; i < m_FishInfo.Length; i++)
        {
            m_FishInfo[i].m_FishSprite.SetSprite(FishSpriteName + ((int)Singleton<GameManager>.Instance.GetFreeMapInfoPoint().FishType[i]).ToString("D2"));
            m_FishInfo[i].m_FishName.Init();
            // The name is revealed if this fish has been caught on the current course, or if the
            // course quest has reached at least OneStar.
            if (Singleton<GameManager>.Instance.getPointFishFishingFlag(Singleton<GameManager>.Instance.getCourseType(), i) ||
                (int)Singleton<GameManager>.Instance.getQuest(Singleton<GameManager>.Instance.getCourseType()) >= (int)GameManager.FreeQuestConditions.OneStar)
            {
                m_FishInfo[i].m_FishName.LoadText((int)Singleton<GameManager>.Instance.GetFreeMapInfoPoint().FishType[i]);
                // A revealed but uncaught fish keeps a black silhouette; only caught fish are
                // drawn in normal white.
                if (!Singleton<GameManager>.Instance.getPointFishFishingFlag(Singleton<GameManager>.Instance.getCourseType(), i))
                {
                    m_FishInfo[i].m_FishSprite.color = Color.black;
                }
                else
                {
                    m_FishInfo[i].m_FishSprite.color = Color.white;
                }
            }
            else
            {
                // Neither condition holds, so both the name and the picture stay hidden.
                m_FishInfo[i].m_FishName.DirectSetText("???");
                m_FishInfo[i].m_FishSprite.color = Color.black;
            }
        }
    }
}
