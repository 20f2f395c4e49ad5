/*
 * Holds serialized tables of fish spawn rates and the spawn parameters used when bait is
 * scattered. List setters fill these tables and lookup methods read them. Base rates per stage
 * point or per fish are scaled by season, time-of-day and weather percentages, each applied as a
 * factor of 1 + percent × 0.01. TimeGenerationList holds per-fish integer values for the same four
 * time windows. FishGenerationExcelData owns the arrays; its bait-scattering lookups index by the
 * current course number from GameManager and search that course's fish list for the first matching
 * FishType. When no fish matches, they log an error and return a fallback value.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 時間帯の確率
/// </summary>
[System.Serializable]
public class TimeGenerationRate
{
    /// <summary>
    /// Each of the four fields holds a value that callers multiply by 0.01 as a percentage for one
    /// time window; GetTimeRate picks one of them by hour.
    /// </summary>
    [SerializeField,Header("5:00～8:00")]
    private float m_FirstTimeRate;

    [SerializeField,Header("10:00～13:00")]
    private float m_SecondTimeRate;

    [SerializeField,Header("15:00～18:00")]
    private float m_ThreadTimeRate;

    [SerializeField,Header("18:00～21:00")]
    private float m_FifthTimeRate;

    /// <summary>
	/// 対応した時間の確率を返す
	/// </summary>
	/// <param name="endTime">時間</param>
	/// <returns>対応した確率</returns>
	public float GetTimeRate(float endTime)
    {
        // Windows are checked in order and bounds are inclusive. An hour of exactly 18 falls in
        // the 15–18 window and never reaches the 18–21 one, and hours in the gaps, such as 9 or
        // 14, fall through to 0.
        if (endTime >= 5f && endTime <= 8f)
        {
            return m_FirstTimeRate;
        }
        else if (endTime >= 10f && endTime <= 13f)
        {
            return m_SecondTimeRate;
        }
        else if (endTime >= 15f && endTime <= 18f)
        {
            return m_ThreadTimeRate;
        }
        else if (endTime >= 18f && endTime <= 21f)
        {
            return m_FifthTimeRate;
        }
        // A 0 result makes the caller's factor 1 + 0 × 0.01 = 1, so the rate stays unchanged.
        return 0f;
    }
}

/// <summary>
/// 天気の確率
/// </summary>
[System.Serializable]
public class WeatherGenerationRate
{
    [Header("晴れ")]
    [SerializeField]
    private float m_SunnyRate;

    [Header("曇り")]
    [SerializeField]
    private float m_CloudinessRate;

    [Header("雨")]
    [SerializeField]
    private float m_RainyRate;

    /// <summary>
    /// 天気の確率を返す
    /// </summary>
    /// <param name="weather">天気</param>
    /// <returns>対応した確率</returns>
    public float GetWeatherRate(GameManager.Weather weather)
    {
        // Any weather value not listed falls through to 0, which leaves the caller's rate
        // unscaled.
        switch (weather)
        {
            // 晴れ
            case GameManager.Weather.Sunny:
                return m_SunnyRate;
            // 曇り
            case GameManager.Weather.Cloudiness:
                return m_CloudinessRate;
            // 雨
            case GameManager.Weather.Rainy:
                return m_RainyRate;
        }

        return 0f;
    }
}


/// <summary>
/// 魚の確率
/// </summary>
[System.Serializable]
public class FishPointGenerationRate
{
    /// <summary>
    /// Base rate for one point, which ConditionGenerationRate.GetStageGenerationRate multiplies by
    /// the season, time and weather factors.
    /// </summary>
    [Header("基本値")]
    [SerializeField]
    private float m_DefaultRate;
    public float DefaultRate
    {
        get { return m_DefaultRate;}
        set { m_DefaultRate = value; }
    }

    [Header("///季節の確率///")]
    [SerializeField]
    private SeasonGenerationRate m_SeasonGenerationRate;
    public SeasonGenerationRate SeasonGenerationRate
    {
        get { return m_SeasonGenerationRate; }
        set { m_SeasonGenerationRate = value; }
    }

    [Header("///時間帯の確率///")]
    [SerializeField]
    private TimeGenerationRate m_TimeGenerationRate;
    public TimeGenerationRate TimeGenerationRate
    {
        get { return m_TimeGenerationRate; }
        set { m_TimeGenerationRate = value; }
    }

    [Header("///天気の確率///")]
    [SerializeField]
    private WeatherGenerationRate m_WeatherGenerationRate;
    public WeatherGenerationRate WeatherGenerationRate
    {
        get { return m_WeatherGenerationRate; }
        set { m_WeatherGenerationRate = value; }
    }
}


/// <summary>
/// 地名ごと確率
/// </summary>
[System.Serializable]
public class ConditionGenerationRate
{
    [Header("ステージ名")]
    [SerializeField]
    private string m_Name;
    public string Name { get { return m_Name; } }

    /// <summary>
    /// Indexed by the pointCondition argument of GetStageGenerationRate, so the entry order must
    /// match the point numbering that callers use.
    /// </summary>
    [Header("[ポイントごとの確率]")]
    [SerializeField]
    private FishPointGenerationRate[] m_FishPointGenerationRate;
    public FishPointGenerationRate[] FishPointGenerationRate { get { return m_FishPointGenerationRate; } }

    /// <summary>
    /// Replaces the array with a copy of the list's contents, so later changes to the list do not
    /// reach it.
    /// </summary>
    public void SetFishPointGenerationRate(List<FishPointGenerationRate> fishPointGenerationRate)
    {
        m_FishPointGenerationRate = fishPointGenerationRate.ToArray();
    }

    /// <summary>
    /// ステージ確率を返す
    /// </summary>
    /// <param name="pointCondition">コンジション</param>
    /// <param name="season">季節</param>
    /// <param name="endTime">時間</param>
    /// <param name="weather">天気</param>
    public float GetStageGenerationRate(int pointCondition, 
                                        GameManager.Season season, float endTime, GameManager.Weather weather)
    {
        // Example: default 10 with season 20, time 50 and weather -10 gives 10 × 1.2 = 12, then ×
        // 1.5 = 18, then × 0.9 = 16.2. Because each modifier is a percent, a value of -100 zeroes
        // the rate.
        float rate = FishPointGenerationRate[pointCondition].DefaultRate;
        rate *= 1 + (FishPointGenerationRate[pointCondition].SeasonGenerationRate.GetSeasonRate(season) * 0.01f);
        rate *= 1 + (FishPointGenerationRate[pointCondition].TimeGenerationRate.GetTimeRate(endTime) * 0.01f);
        rate *= 1 + (FishPointGenerationRate[pointCondition].WeatherGenerationRate.GetWeatherRate(weather) * 0.01f);

        return rate;
    }
}



/// <summary>
/// ステージ情報(ステージ/ポイント)[場所名]
/// </summary>
[System.Serializable]
public class StageGenerationRate
{
    [Header("地名")]
    [SerializeField]
    private string m_Name;					
    public string Name { get { return m_Name; } }

    [Header("[ステージ毎の確率]")]
    [SerializeField]
    private ConditionGenerationRate[] m_ConditionGenerationRate;
    public ConditionGenerationRate[] ConditionGenerationRate { get { return m_ConditionGenerationRate; } }


    public void SetConditionGenerationRate(List<ConditionGenerationRate> conditionGenerationRate)
    {
        m_ConditionGenerationRate = conditionGenerationRate.ToArray();
    }

    /// <summary>
    /// Linear search that returns the first entry whose Name equals the argument under ordinal
    /// string comparison. When none matches, it logs an error and returns null, so callers must
    /// check the result.
    /// </summary>
    public ConditionGenerationRate GetPointCondition(string name)
    {
        for(int i = 0;i < ConditionGenerationRate.Length;i++)
        {
            if(ConditionGenerationRate[i].Name == name)
            {
                return ConditionGenerationRate[i];
            }
        }

        Debug.LogError("FishConditionGenerationRate:情報がありません。");
        return null;
    }
}

/// <summary>
/// 魚の名前ごとの出現時間リスト
/// </summary>
[System.Serializable]
public class TimeGenerationList
{
    [SerializeField,Header("魚の名前")]
    private string m_Name;
    public string Name { get { return m_Name; } }

    /// <summary>
    /// These int fields are public as well as serialized, so they can be written directly or
    /// through the Set methods below.
    /// </summary>
    [SerializeField,Header("5:00～8:00")]
    public int m_FirstTime;
    public int FirstTime { get { return m_FirstTime; } }

    [SerializeField, Header("10:00～13:00")]
    public int m_SecondTime;
    public int SecondTime { get { return m_SecondTime; } }

    [SerializeField, Header("15:00～18:00")]
    public int m_ThreadTime;
    public int ThreadTime { get { return m_ThreadTime; } }

    [SerializeField, Header("18:00～21:00")]
    public int m_FifthTime;
    public int FifthTime { get { return m_FifthTime; } }



    public void SetFirstTime(int probability)
    {
        m_FirstTime = probability;
    }

    public void SetSecondTime(int probability)
    {
        m_SecondTime = probability;
    }

    public void SetThreadTime(int probability)
    {
        m_ThreadTime = probability;
    }

    public void SetFifthTime(int probability)
    {
        m_FifthTime = probability;
    }

    /// <summary>
    /// 出現時間に対応した確率を返す
    /// </summary>
    /// <param name="endTime">時間</param>
    public int GetTimeProbability(int endTime)
    {
        // Uses the same inclusive windows as TimeGenerationRate.GetTimeRate, but on whole hours.
        // An hour of 18 returns m_ThreadTime, and hours outside every window, such as 9 or 22,
        // return 0.
        if (endTime >= 5 && endTime <= 8)
        {
            return m_FirstTime;
        }
        else if (endTime >= 10 && endTime <= 13)
        {
            return m_SecondTime;
        }
        else if (endTime >= 15 && endTime <= 18)
        {
            return m_ThreadTime;
        }
        else if (endTime >= 18 && endTime <= 21)
        {
            return m_FifthTime;
        }

        return 0;
    }
}


/// <summary>
/// 魚の名前ごとの生成の確率
/// </summary>
[System.Serializable]
public class FishConditionGenerationRate
{
    //魚の名前
    [SerializeField, Header("魚の名前")]
    private string m_Name;
    public string Name { get { return m_Name; } set { m_Name = value; } }


    [Header("///シーズンごと確率///")]
    [SerializeField]
    private SeasonGenerationRate m_SeasonGenerationRate;
    public SeasonGenerationRate SeasonGenerationRate { get { return m_SeasonGenerationRate; } set { m_SeasonGenerationRate = value; } }


    [Header("///時間ごと確率///")]
    [SerializeField]
    private TimeGenerationRate m_TimeGenerationRate;
    public TimeGenerationRate TimeGenerationRate
    {
        get { return m_TimeGenerationRate;}
        set { m_TimeGenerationRate = value;}
    }


    [Header("///天気ごと確率///")]
    [SerializeField]
    private WeatherGenerationRate m_WeatherGenerationRate;
    public WeatherGenerationRate WeatherGenerationRate
    {
        get { return m_WeatherGenerationRate;}
        set { m_WeatherGenerationRate = value;}
    }


    /// <summary>
    /// Starts from the caller's defaultRate rather than a stored value and truncates the product
    /// toward zero. For example, 10 with +20 season, +50 time and -10 weather gives 16.2, which is
    /// returned as 16.
    /// </summary>
    public int GetStageGenerationRate(int defaultRate, GameManager.Season season, float endTime, GameManager.Weather weather)
    {
        float rate = defaultRate;
        rate *= 1 + (SeasonGenerationRate.GetSeasonRate(season) * 0.01f);
        rate *= 1 + (TimeGenerationRate.GetTimeRate(endTime) * 0.01f);
        rate *= 1 + (WeatherGenerationRate.GetWeatherRate(weather) * 0.01f);

        return (int)rate;
    }

    /// <summary>
    /// Same calculation without the season factor: 10 with +50 time and -10 weather gives 13.5,
    /// which is returned as 13.
    /// </summary>
    public int GetStageGenerationRate(int defaultRate ,float endTime, GameManager.Weather weather)
    {
        float rate = defaultRate;
        rate *= 1 + (TimeGenerationRate.GetTimeRate(endTime) * 0.01f);
        rate *= 1 + (WeatherGenerationRate.GetWeatherRate(weather) * 0.01f);

        return (int)rate;
    }
}

/// <summary>
/// 撒き餌で出現する魚の情報
/// </summary>
[System.Serializable]
public class BaitWindingFishCreateParameter
{
    /// <summary>
    /// One entry per course, indexed by the int value of GameManager.getCourseType() in every
    /// bait-scattering lookup below.
    /// </summary>
    [Header("コース毎の魚の生成パラメータ")]
    [SerializeField]
    private CoursehCreateParameter[] m_CoursehCreateParameter;
    public CoursehCreateParameter[] CoursehCreateParame { get { return m_CoursehCreateParameter; } }

    [System.Serializable]
    public class CreateParameter
    {
        [Header("魚の種類")]
        [SerializeField]
        private FishManager.FishType m_FishType;
        public FishManager.FishType FishType { get { return m_FishType; } }

        [Header("最大サイズ")]
        [SerializeField]
        private float m_MaxSize;
        public float MaxSize { get { return m_MaxSize; } }

        [Header("撒き餌カテゴリ")]
        [SerializeField]
        private BaitWindingAreaGenerate.CreateSize m_CategoryMask;
        public BaitWindingAreaGenerate.CreateSize CategoryMask { get { return m_CategoryMask; } }

        [Header("最大重症")]
        [SerializeField]
        private float m_MaxWeight;
        public float MaxWeight { get { return m_MaxWeight; } }

        /// <summary>
        /// Indexed by (int)CreateSize in GetBaitWindingFishKindProbability, so its order and length
        /// must follow the CreateSize values; the header gives the order as small, medium, large.
        /// </summary>
        [Header("出現確率(餌巻きサイズ 小,中,大)")]
        [SerializeField]
        private int[] m_Frequency;
        public int[] Frequency { get { return m_Frequency; } }
    }

    [System.Serializable]
    public class CoursehCreateParameter
    {
        [Header("魚毎の生成パラメータ")]
        [SerializeField]
        private CreateParameter[] m_FishCreateParameter;
        public CreateParameter[] FishCreateParameter { get { return m_FishCreateParameter; } }
    }

    [System.Serializable]
    public class SizeProbability
    {
        [Header("撒き餌カテゴリ")]
        [SerializeField]
        private BaitWindingAreaGenerate.CreateSize m_CategoryMask;
        public BaitWindingAreaGenerate.CreateSize CategoryMask { get { return m_CategoryMask; } }

        /// <summary>
        /// Four values, in the order monster, big, middle, small, returned as a whole by
        /// GetBaitWindingSizeProbability.
        /// </summary>
        [Header("確率(モンスター,ビッグ,ミドル,スモール)")]
        [SerializeField]
        private int[] m_Probability;
        public int[] Probability { get { return m_Probability; } }
    }

    /// <summary>
    /// Indexed directly by (int)CreateSize in GetBaitWindingSizeProbability, so the element order
    /// must follow the CreateSize values.
    /// </summary>
    [SerializeField, Header("撒き餌の種類ごとのサイズパラメーター")]
    private BatWindinigsSizeProbability[] m_BatWindinigsSizeProbability;
    [System.Serializable]
    public class BatWindinigsSizeProbability
    {
        [Header("撒き餌の種類")]
        [SerializeField]
        private BaitWindingAreaGenerate.CreateSize m_Category;
        public BaitWindingAreaGenerate.CreateSize Category { get { return m_Category;} }

        [Header("魚毎の生成パラメータ")]
        [SerializeField]
        private SizeProbability[] m_SizeProbability;
        public SizeProbability[] SizeProbability { get { return m_SizeProbability; } }
    }

    public BatWindinigsSizeProbability[] BatWindinigsSizeProba
    {
        get { return m_BatWindinigsSizeProbability;}
    }
}


/// <summary>
/// 魚の生成用の情報
/// </summary>
public class FishGenerationExcelData : BaseExcelData
{
    /// <summary>
    /// ステージの情報
    /// </summary>
    public enum StagePointLocation
    {
        Shallow,       // 浅場
        Deep,          // 深場
        Rapids,        // 流れ場
        Chasm,         // 中落ち
        Object,        // 障害物

        /// <summary>
        /// Num comes after the last location and equals the number of locations before it (5),
        /// which makes it usable as a count or loop bound.
        /// </summary>
        Num,
    }

    /// <summary>
    /// ステージの情報
    /// </summary>
    public enum StagePointLocation_Lake
	{
        Shore,          // 岸際
        Rock,           // 岩場
        Offshore,       // 沖

		/// <summary>
		/// Num equals the number of lake locations before it (3).
		/// </summary>
		Num,
	}

    [Header("ステージ毎とコンディション毎の生成確率")]
    [SerializeField]
    private StageGenerationRate[] m_StageGenerationRate;
    public StageGenerationRate[] StageGenerationRate { get { return m_StageGenerationRate; } }

    [Header("魚のコンディション毎の生成確率")]
    [SerializeField]
    private FishConditionGenerationRate[] m_FishConditionGenerationRate;
    public FishConditionGenerationRate[] FishConditionGenerationRate { get { return m_FishConditionGenerationRate; } }

    [Header("魚の出現時間のパターンリスト")]
    [SerializeField]
    private TimeGenerationList[] m_TimeGenerationList;
    public TimeGenerationList[] TimeGenerationList { get { return m_TimeGenerationList; } }

    [Header("撒き餌用魚生成パラメーター")]
    [SerializeField]
    private BaitWindingFishCreateParameter m_BaitWindingFishCreateParameter;
    public BaitWindingFishCreateParameter BaitWindingFishCreateParame {
        get { return m_BaitWindingFishCreateParameter;}
    }

    /// <summary>
    /// Each of these list setters replaces the stored array with a copy of the list's contents.
    /// </summary>
    public void SetStageGenerationRate(List<StageGenerationRate> stageGenerationRate)
    {
        m_StageGenerationRate = stageGenerationRate.ToArray();
    }

    public void SetFishConditionGenerationRate(List<FishConditionGenerationRate> fishConditionGenerationRate)
    {
        m_FishConditionGenerationRate = fishConditionGenerationRate.ToArray();
    }

    public void SetTimeGenerationList(List<TimeGenerationList> timeGenerationList)
    {
        m_TimeGenerationList = timeGenerationList.ToArray();
    }

    /// <summary>
    /// Stores the given object itself, so the bait-scattering lookups read whatever that object
    /// holds.
    /// </summary>
    public void SetBaitWindingFishCreateParameter(BaitWindingFishCreateParameter volume)
    {
        m_BaitWindingFishCreateParameter = volume;
    }


    /// <summary>
    /// Returns the FishType at fishIndex in the current course's list. fishIndex must be below that
    /// list's length.
    /// </summary>
    public FishManager.FishType GetBaitWindingFishKind(int fishIndex)
    {
        int courceNum = (int)Singleton<GameManager>.Instance.getCourseType();
        return m_BaitWindingFishCreateParameter.CoursehCreateParame[courceNum].FishCreateParameter[fishIndex].FishType;
    }

    /// <summary>
    /// 魚の出現確率を返す
    /// </summary>
    public int GetBaitWindingFishKindProbability(FishManager.FishType fishType,
        BaitWindingAreaGenerate.CreateSize createSize)
    {
        // The course number from GameManager selects which course's fish list is searched.
        int courceNum = (int)Singleton<GameManager>.Instance.getCourseType();
        int groupNum = -1;
        // Takes the first entry with a matching FishType, so later entries with the same type are
        // never reached.
        for (int i = 0; i < m_BaitWindingFishCreateParameter.CoursehCreateParame[courceNum].FishCreateParameter.Length; i++)
        {
            if(m_BaitWindingFishCreateParameter.CoursehCreateParame[courceNum].FishCreateParameter[i].FishType == fishType)
            {
                groupNum = i;
                break;;
            }
        }

        if(groupNum == -1)
        {
            Debug.LogError("GetBaitWindingFishKindProbability 魚が存在しません");
            return -1;
        }

        // Returns this fish's frequency for the given scatter size. The -1 above marks an unknown
        // fish and is distinct from a configured 0.
        return m_BaitWindingFishCreateParameter.CoursehCreateParame[courceNum].FishCreateParameter[groupNum].Frequency[(int)createSize];
    }

    /// <summary>
    /// 魚が生成される大きさの確率を返す
    /// </summary>
    public int[] GetBaitWindingSizeProbability(FishManager.FishType fishType,
        BaitWindingAreaGenerate.CreateSize createSize)
    {
        int courceNum = (int)Singleton<GameManager>.Instance.getCourseType();
        int fishNum = -1;
        for (int i = 0; i < m_BaitWindingFishCreateParameter.CoursehCreateParame[courceNum].FishCreateParameter.Length; i++)
        {
            if (m_BaitWindingFishCreateParameter.CoursehCreateParame[courceNum].FishCreateParameter[i].FishType == fishType
                )
            {
                fishNum = i;
                break; ;
            }
        }

        if (fishNum == -1)
        {
            Debug.LogError("GetBaitWindingSizeProbability 魚が存在しません");
            return null;
        }

        // Picks the table for this scatter size, then returns the first SizeProbability whose
        // CategoryMask equals the fish's CategoryMask. The comparison is of whole enum values, not
        // of individual bits.
        for (int i = 0; i < m_BaitWindingFishCreateParameter.BatWindinigsSizeProba[(int)createSize].SizeProbability.Length; i++)
        {
            // 撒き餌のカテゴリと魚のカテゴリが一致していたら
            if(m_BaitWindingFishCreateParameter.BatWindinigsSizeProba[(int)createSize].SizeProbability[i].CategoryMask
                == m_BaitWindingFishCreateParameter.CoursehCreateParame[courceNum].FishCreateParameter[fishNum].CategoryMask)
            {
                return m_BaitWindingFishCreateParameter.BatWindinigsSizeProba[(int)createSize].SizeProbability[i].Probability;
            }
        }

        // Reached when the scatter size has no entry for the fish's category; like the
        // unknown-fish case, it returns null.
        Debug.LogError("GetBaitWindingSizeProbability 生成されないはずの魚です:" + fishType.ToString());
        return null;
    }


    public float GetBaitWindingMaxSize(FishManager.FishType fishType, float size)
    {
        int courceNum = (int)Singleton<GameManager>.Instance.getCourseType();
        int groupNum = -1;
        for (int i = 0; i < m_BaitWindingFishCreateParameter.CoursehCreateParame[courceNum].FishCreateParameter.Length; i++)
		{
			if (m_BaitWindingFishCreateParameter.CoursehCreateParame[courceNum].FishCreateParameter[i].FishType == fishType)
			{
				groupNum = i;
				break; ;
			}
		}

        if(groupNum == -1)
        {
            Debug.LogError("GetBaitWindingMaxSize 魚が存在しません");
            return size;
        }

        // Clamps to the range 0..MaxSize: with MaxSize 50, 55 becomes 50, -3 becomes 0 and 30
        // stays 30. An unknown fish returns size without clamping.
        return Mathf.Clamp(
                size,
                0,
                m_BaitWindingFishCreateParameter.CoursehCreateParame[courceNum].FishCreateParameter[groupNum].MaxSize
            );
    }

    public float GetBaitWindingMaxWeight(FishManager.FishType fishType, float weight)
    {
        int courceNum = (int)Singleton<GameManager>.Instance.getCourseType();
        int groupNum = -1;
        for (int i = 0;i< m_BaitWindingFishCreateParameter.CoursehCreateParame[courceNum].FishCreateParameter.Length;i++)
		{
			if (m_BaitWindingFishCreateParameter.CoursehCreateParame[courceNum].FishCreateParameter[i].FishType == fishType)
			{
				groupNum = i;
                break; ;
			}
		}

        if (groupNum == -1)
        {
            Debug.LogError("GetBaitWindingMaxWeight 魚が存在しません");
            return weight;
        }

        // Same clamp, against MaxWeight: with MaxWeight 4, a weight of 5.5 becomes 4 and -1
        // becomes 0.
        return Mathf.Clamp(
                weight,
                0,
                m_BaitWindingFishCreateParameter.CoursehCreateParame[courceNum].FishCreateParameter[groupNum].MaxWeight
            );
    }
}
