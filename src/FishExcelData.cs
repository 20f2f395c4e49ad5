/*
 * Stores fish tuning tables and answers lookups on them for spawning, noticing and fighting. The
 * tables are filled either through Unity serialization of the SerializeField fields or through the
 * Set methods, which take lists parsed from JSON. Most tables are bands: each entry holds two
 * bounds, where in most lookups a negative first value leaves the band open below (upper bound
 * inclusive), a negative second value leaves it open above (lower bound inclusive), and otherwise
 * both bounds are exclusive. Lookups scan entries in array order, return the first match, and fall
 * back to a fixed value when nothing matches. FishFightParameterSet groups the fight tables and
 * nests their entry types; FishExcelData holds one of it together with the spawn, size and notice
 * tables, several of which are indexed by casting an enum to int. The Change methods rewrite
 * boundary entries in place, so only lookups made after them see the open-ended bands.
 */
using System.Collections.Generic;
using CommonClass;
using UnityEngine;

/// <summary>
/// 魚と戦ってるときのパラメーターセット
/// </summary>
[System.Serializable]
public class FishFightParameterSet
{
    /// <summary>
    /// Weight bands, each pairing two bounds with the value GetTensionSpeedCorrection returns for
    /// weights inside it.
    /// </summary>
    [Header("重量別テンションスピード補正値")]
    [SerializeField]
    private TensionSpeedSizeDecision[] m_TensionSizeSpeed;

    /// <summary>
    /// One row per lure type, indexed by casting BassLure.LureType to int; each row holds one value
    /// per SchoolChild.SizeType, read by GetHookStrengthCorrection.
    /// </summary>
    [Header("ルアーレベル別フック強度")]
    [SerializeField]
    private HookSizeDecision[] m_HookSizeDecision;

    /// <summary>
    /// Weight bands read by GetReelWeightChangeRate, searched the same way as the tension bands.
    /// </summary>
    [Header("重量によるリール範囲の変化数値")]
    [SerializeField]
    private ReelWeightChangeRate[] m_ReelWeightChangeRate;

    /// <summary>
    /// Single-threshold entries; GetLifeCorrection takes the first entry whose threshold is above
    /// the weight, so thresholds must ascend for every entry to be reachable.
    /// </summary>
    [Header("重量別体力補正")]
    [SerializeField]
    private LifeSizeDecision[] m_LifeSizeDecision;

    /// <summary>
    /// Indexed by combo count minus one in GetComboDamageRate; combos past the end reuse the last
    /// value.
    /// </summary>
    [Header("コンボによる追加ダメージ")]
    [SerializeField]
    private float[] m_ComboDamageDecision;

    [Header("タップ判定による補正値")]
    [SerializeField]
    private TapEvaluationDecision[] m_TapEvaluationDecision;

    /// <summary>
    /// Weight bands whose Probability GetOverAppealProbability multiplies by 100.
    /// </summary>
    [Header("オーバーアピールの確率")]
    [SerializeField]
    private SizeProbability[] m_OverAppealProbability;

    /// <summary>
    /// One entry per remaining-life percentage band, each with its own weight table;
    /// ChangeEscapeDeepProbability rewrites the last entry, and the last weight band of every
    /// entry.
    /// </summary>
    [Header("奥へ移動する確率")]
    [SerializeField]
    private EscapeDeepMoveProbability[] m_EscapeDeepMoveProbability;

    /// <summary>
    /// Despite the SizeProbability type, GetFishLifeSubLineCorrection compares these bounds with
    /// the fish's remaining life as a whole percentage, not with weight.
    /// </summary>
    [Header("魚の体力補正値(巻取り)")]
    [SerializeField]
    private SizeProbability[] m_SubLineFishLifeCorrection;

    /// <summary>
    /// Weight bands read by GetFishWeightSubLineCorrection, which returns Probability unscaled.
    /// </summary>
    [Header("魚の重さ補正(巻取り)")]
    [SerializeField]
    private SizeProbability[] m_SubLineFishWeightCorrection;

    //安全性の暴走やアクセスに対するgetとset -------------------------------
    public TensionSpeedSizeDecision[] TensionSizeSpeed
    {
        // These getters hand back the stored arrays themselves, so a caller writing into an
        // element changes the table for every later lookup.
        get { return m_TensionSizeSpeed; }
    }
    public HookSizeDecision[] HookSize_Decision
    {
        get { return m_HookSizeDecision; }
    }
    public ReelWeightChangeRate[] ReelWeightChange_Rate
    {
        get { return m_ReelWeightChangeRate; }
    }
    public LifeSizeDecision[] LifeSize_Decision
    {
        get { return m_LifeSizeDecision; }
    }
    public float[] ComboDamageDecision
    {
        get { return m_ComboDamageDecision; }
    }
    public TapEvaluationDecision[] TapEvaluation_Decision
    {
        get { return m_TapEvaluationDecision; }
    }
    public SizeProbability[] OverAppeal_Probability
    {
        get { return m_OverAppealProbability; }
    }
    public EscapeDeepMoveProbability[] EscapeDeepMove_Probability
    {
        get { return m_EscapeDeepMoveProbability; }
    }
    public SizeProbability[] SubLineFishLifeCorrection
    {
        get { return m_SubLineFishLifeCorrection; }
    }
    public SizeProbability[] SubLineFishWeightCorrection
    {
        get { return m_SubLineFishWeightCorrection; }
    }

    //json取り扱い用setter
    public void SetTensionSizeSpeed(List<TensionSpeedSizeDecision> list) { m_TensionSizeSpeed = list.ToArray(); }
    /// <summary>
    /// These List setters copy the list with ToArray, so later edits to the list don't reach the
    /// table; a null list throws when ToArray is called on it.
    /// </summary>
    public void SetHookSizeDecision(List<HookSizeDecision> list) { m_HookSizeDecision = list.ToArray(); }
    public void SetReelWeightChangeRate(List<ReelWeightChangeRate> list) { m_ReelWeightChangeRate = list.ToArray(); }
    public void SetLifeSizeDecision(List<LifeSizeDecision> list) { m_LifeSizeDecision = list.ToArray(); }
    public void SetComboDamageDecision(List<float> list) { m_ComboDamageDecision = list.ToArray(); }
    public void SetTapEvaluationDecision(List<TapEvaluationDecision> list) { m_TapEvaluationDecision = list.ToArray(); }
    public void SetOverAppealProbability(List<SizeProbability> list) { m_OverAppealProbability = list.ToArray(); }
    public void SetEscapeDeepMoveProbability(List<EscapeDeepMoveProbability> list) { m_EscapeDeepMoveProbability = list.ToArray(); }
    public void SetSubLineFishLifeCorrection(List<SizeProbability> list) { m_SubLineFishLifeCorrection = list.ToArray(); }
    public void SetSubLineFishWeightCorrection(List<SizeProbability> list) { m_SubLineFishWeightCorrection = list.ToArray(); }
    // ----------------------------------------------------------------

    /// <summary>
    /// 奥へ移動する確率の最後の判定を上下逆にする。
    /// </summary>
    public void ChangeEscapeDeepProbability()
    {
        // Moves the lower life bound of the last band into the upper slot, so a band such as {20,
        // 40} becomes {-1, 20}. GetEscapeDeepMoveProbability then matches it for any remaining
        // life of 20 percent or less. The table needs at least one entry and LifeRate at least two
        // values, or this indexing throws.
        m_EscapeDeepMoveProbability[m_EscapeDeepMoveProbability.Length - 1].LifeRate[1] = m_EscapeDeepMoveProbability[m_EscapeDeepMoveProbability.Length - 1].LifeRate[0];
        // The -1 is what the lookups test with < 0 to treat this side as open. A second call would
        // move this -1 into the upper slot as well, leaving {-1, -1}.
        m_EscapeDeepMoveProbability[m_EscapeDeepMoveProbability.Length - 1].LifeRate[0] = -1f;

        // The last weight entry of every band is flipped the same way through
        // SizeProbability.ChangeDecision; in GetSizeProbability that entry then matches weights
        // strictly above its old lower bound.
        for (int i = 0; i < m_EscapeDeepMoveProbability.Length; i++)
        {
            // Each band's SizeProbability array must be non-empty, since Length - 1 is -1 for an
            // empty one.
            m_EscapeDeepMoveProbability[i].SizeProbability[m_EscapeDeepMoveProbability[i].SizeProbability.Length - 1].ChangeDecision();
        }
    }

    /// <summary>
    /// 魚の体力補正値(巻取り)の最初の判定を上下逆にする。
    /// </summary>
    public void ChangeSubLineFishLifeCorrectio()
    {
        // Opens the first life band below: {30, 60} becomes {-1, 30}, which
        // GetFishLifeSubLineCorrection then matches for a remaining life of 30 percent or less.
        // The first entry needs at least two bound values.
        m_SubLineFishLifeCorrection[0].SizeDecision[1] = m_SubLineFishLifeCorrection[0].SizeDecision[0];
        m_SubLineFishLifeCorrection[0].SizeDecision[0] = -1f;
    }

    /// <summary>
    /// 重量によるテンションスピードの補正値
    /// </summary>
    [System.Serializable]
    public class TensionSpeedSizeDecision
    {
        /// <summary>
        /// Two bounds, lower at index 0 and upper at index 1, with a negative value marking that
        /// side as open; read by GetTensionSpeedCorrection.
        /// </summary>
        [Header("サイズ判定")]
        [SerializeField]
        private float[] m_SizeDecision;

        /// <summary>
        /// Value returned by GetTensionSpeedCorrection for weights inside this band.
        /// </summary>
        [Header("サイズ別")]
        [SerializeField]
        private float m_TensionSizeSpeed;

        //安全性の暴走やアクセスに対するgetとset -------------------------------

        /// <summary>
        /// テンションスピードの割合
        /// </summary>
        public float TensionSizeSpeed
        {
            get { return m_TensionSizeSpeed; }
        }
        /// <summary>
        /// サイズの判定
        /// </summary>
        public float[] SizeDecision
        {
            get { return m_SizeDecision; }
        }

//json取り扱い用setter
public void SetHookStrengtht(float list) { m_TensionSizeSpeed = list; }
/// <summary>
/// The List overload copies into a new array; the array overload below stores the caller's array
/// itself, so later writes to either one are shared.
/// </summary>
public void SetSizeDecision(List<float> list) { m_SizeDecision = list.ToArray(); }
// Excel読み込みでのJSON化対応
public void SetSizeDecision(float[] list) { m_SizeDecision = list; }
// ----------------------------------------------------------------
}

/// <summary>
/// ルアーレベル別魚種別 フック強度
/// </summary>
[System.Serializable]
public class HookSizeDecision
{
    /// <summary>
    /// One value per SchoolChild.SizeType, indexed by casting it to int.
    /// </summary>
    [Header("サイズ別")]
    [SerializeField]
    private float[] m_HookStrength;

    //安全性の暴走やアクセスに対するgetとset -------------------------------

    /// <summary>
    /// フック強度
    /// </summary>
    public float[] HookStrength
    {
        get { return m_HookStrength; }
    }

    //json取り扱い用setter
    public void SetHookStrengtht(List<float> list) { m_HookStrength = list.ToArray(); }
    // ----------------------------------------------------------------
}

/// <summary>
/// 重量によるリール速度の配列
/// </summary>
[System.Serializable]
public class ReelWeightChangeRate
{
    /// <summary>
    /// Lower and upper weight bounds, with a negative value marking an open side, as read by
    /// GetReelWeightChangeRate.
    /// </summary>
    [Header("サイズ判定")]
    [SerializeField]
    private float[] m_SizeDecision;

    /// <summary>
    /// Value returned by GetReelWeightChangeRate for weights inside this band.
    /// </summary>
    [Header("サイズ別")]
    [SerializeField]
    private float m_ReelRate;

    //安全性の暴走やアクセスに対するgetとset -------------------------------

    /// <summary>
    /// リール速度の割合
    /// </summary>
    public float ReelRate
    {
        get { return m_ReelRate; }
    }
    /// <summary>
    /// サイズの判定
    /// </summary>
    public float[] SizeDecision
    {
        get { return m_SizeDecision; }
    }

    //json取り扱い用setter
    public void SetReelRate(float list) { m_ReelRate = list; }
    /// <summary>
    /// As with the other SizeDecision setters, the List overload copies and the array overload
    /// shares the caller's array.
    /// </summary>
    public void SetSizeDecision(List<float> list) { m_SizeDecision = list.ToArray(); }
    // Excel読み込みでのJSON化対応
    public void SetSizeDecision(float[] list) { m_SizeDecision = list; }
    // ----------------------------------------------------------------
}

/// <summary>
/// サイズ別の体力補正値
/// </summary>
[System.Serializable]
public class LifeSizeDecision
{
    /// <summary>
    /// Exclusive upper weight limit: this entry matches only weights strictly below it, and only
    /// when no earlier entry matched first.
    /// </summary>
    [Header("サイズ判定")]
    [SerializeField]
    private float m_SizeDecision;

    [Header("サイズ別")]
    [SerializeField]
    private float m_Life;

    //安全性の暴走やアクセスに対するgetとset -------------------------------

    /// <summary>
    /// 魚のライフ値
    /// </summary>
    public float Life
    {
        get { return m_Life; }
    }
    /// <summary>
    /// サイズ判定
    /// </summary>
    public float SizeDecision
    {
        get { return m_SizeDecision; }
    }

    //json取り扱い用setter
    public void SetLife(float list) { m_Life = list; }
    public void SetSizeDecision(float list) { m_SizeDecision = list; }
    // ----------------------------------------------------------------
}

/// <summary>
/// タップ判定による補正値
/// </summary>
[System.Serializable]
public class TapEvaluationDecision
{
    [Header("タップタイミング判定によるダメージ補正")]
    [SerializeField]
    private float m_DamageCorrection;

    [Header("タップタイミング判定による巻取りスピード補正")]
    [SerializeField]
    private float m_ReelInSpeedCorrection;

    //安全性の暴走やアクセスに対するgetとset -------------------------------

    /// <summary>
    /// ダメージ補正
    /// </summary>
    public float DamageCorrection
    {
        get { return m_DamageCorrection; }
    }

    /// <summary>
    /// 巻取りスピード補正
    /// </summary>
    public float ReelInSpeedCorrection
    {
        get { return m_ReelInSpeedCorrection; }
    }

    //json取り扱い用setter
    public void SetDamageCorrection(float list) { m_DamageCorrection = list; }
    public void SetReelInSpeedCorrection(float list) { m_ReelInSpeedCorrection = list; }
    // ----------------------------------------------------------------
}

/// <summary>
/// サイズ別の確率
/// </summary>
[System.Serializable]
public class SizeProbability
{
    /// <summary>
    /// Two bounds with a negative value marking an open side; depending on the table they are
    /// compared with weight or with remaining life percentage.
    /// </summary>
    [Header("サイズ判定")]
    [SerializeField]
    private float[] m_SizeDecision;

    /// <summary>
    /// Returned as is by the sub-line lookups, and multiplied by 100 by GetSizeProbability and
    /// GetOverAppealProbability.
    /// </summary>
    [Header("サイズ別確率")]
    [SerializeField]
    private float m_Probability;

    //安全性の暴走やアクセスに対するgetとset -------------------------------
    /// <summary>
    /// サイズ別確率
    /// </summary>
    public float Probability
    {
        get { return m_Probability; }
    }
    /// <summary>
    /// サイズ判定
    /// </summary>
    public float[] SizeDecision
    {
        get { return m_SizeDecision; }
    }

    //json取り扱い用setter
    public void SetProbability(float list) { m_Probability = list; }
    /// <summary>
    /// The array overload keeps a reference to the caller's array, so ChangeDecision on this entry
    /// also rewrites that array.
    /// </summary>
    public void SetSizeDecision(List<float> list) { m_SizeDecision = list.ToArray(); }
    // Excel読み込みでのJSON化対応
    public void SetSizeDecision(float[] list) { m_SizeDecision = list; }
    // ----------------------------------------------------------------

    /// <summary>
    /// SizeProbabilityの数値を上下逆にする。
    /// </summary>
    public void ChangeDecision()
    {
        // Copies the lower bound into the upper slot and marks the lower side open: {2, 5} becomes
        // {-1, 2}. The array needs two elements, and a second call yields {-1, -1}.
        m_SizeDecision[1] = m_SizeDecision[0];
        m_SizeDecision[0] = -1f;
    }
}

/// <summary>
/// 魚のライフ値によるサイズ別奥へ移動確率
/// </summary>
[System.Serializable]
public class EscapeDeepMoveProbability
{
    /// <summary>
    /// Lower and upper remaining-life percentages for this band, compared with the truncated
    /// integer percentage in GetEscapeDeepMoveProbability.
    /// </summary>
    [Header("ライフ割合")]
    [SerializeField]
    private float[] m_LifeRate;

    /// <summary>
    /// Weight table used once this life band has been selected.
    /// </summary>
    [Header("サイズ別確率")]
    [SerializeField]
    private SizeProbability[] m_SizeProbability;

    //安全性の暴走やアクセスに対するgetとset -------------------------------
    /// <summary>
    /// ライフ割合
    /// </summary>
    public float[] LifeRate
    {
        get {  return  m_LifeRate; }
    }
    public SizeProbability[] SizeProbability
    {
        get {  return m_SizeProbability; }
    }

    //json取り扱い用setter
    public void SetLifeRate(List<float> list) { m_LifeRate = list.ToArray(); }
    // Excel読み込みでのJSON化対応
    public void SetLifeRate(float[] list) { m_LifeRate = list; }
    /// <summary>
    /// Copies the list; the array overload of SetLifeRate above keeps the caller's array instead.
    /// </summary>
    public void SetSizeProbability(List<SizeProbability> list) { m_SizeProbability = list.ToArray(); }
    // ----------------------------------------------------------------

    /// <summary>
    /// サイズ別確率を取得
    /// </summary>
    /// <returns></returns>
    public float GetSizeProbability(float Weight)
    {
        // Returns the Probability, times 100, of the first entry whose weight band contains
        // Weight, or 0 if none does. Every comparison here is strict, so a weight equal to a bound
        // never matches on that side.
        for (int i = 0; i < m_SizeProbability.Length;i++)
        {
            // Here a negative first value matches weights strictly above the second value, which
            // is the shape ChangeDecision produces. For example, {-1, 3} with Probability 0.25
            // gives 25 for a weight of 4.
            if(m_SizeProbability[i].SizeDecision[0] < 0)
            {
                if(m_SizeProbability[i].SizeDecision[1] < Weight)
                {
                    return m_SizeProbability[i].Probability * 100f;
                }
            }
            else if(m_SizeProbability[i].SizeDecision[1] < 0)
            {
                // A negative second value matches weights strictly below the first value.
                if(m_SizeProbability[i].SizeDecision[0] > Weight)
                {
                    return m_SizeProbability[i].Probability * 100f;
                }
            }
            else if(m_SizeProbability[i].SizeDecision[0] < Weight && m_SizeProbability[i].SizeDecision[1] > Weight)
            {
                return m_SizeProbability[i].Probability * 100f;
            }
        }

        // Weights outside every band yield 0, which GetEscapeDeepMoveProbability passes on as is.
        return 0f;
    }
}
}

/// <summary>
/// 魚別気づき値確率
/// </summary>
[System.Serializable]
public class FishNoticeProbability
{
    /// <summary>
    /// One appeal distance range together with the probability that applies inside it.
    /// </summary>
    [System.Serializable]
	public class RangeNotice
	{
        [Header("アピール幅")]
        [SerializeField]
        private MaxMinParameter_Single m_AppealRange;

        [Header("食い付き確率")]
        [SerializeField]
        private float m_NoticeProbability;

        //安全性の暴走やアクセスに対するgetとset -------------------------------
        public MaxMinParameter_Single AppealRange
        {
            get { return m_AppealRange; }
        }
        public float NoticeProbability
        {
            get { return m_NoticeProbability; }
        }
        // ----------------------------------------------------------------
    }
    /// <summary>
    /// A row of distance ranges; rows are indexed by SchoolChild.SizeType or by
    /// FishManager.FishType, depending on the table.
    /// </summary>
    [System.Serializable]
    public class RangeNoticeParameter
    {
        [Header("気づき値確")]
        [SerializeField]
        private RangeNotice[] m_RangeNotices;

        //安全性の暴走やアクセスに対するgetとset -------------------------------
        public RangeNotice[] RangeNotices
        {
            get { return m_RangeNotices; }
        }
        // ----------------------------------------------------------------
    }

    /// <summary>
    /// Rows indexed by SchoolChild.SizeType; their ranges decide which position
    /// GetFishNoticeProbability picks.
    /// </summary>
    [Header("サイズ別気づき値確率補正値")]
    [SerializeField]
    private RangeNoticeParameter[] m_SizeRangeNoticeCorrection;

    /// <summary>
    /// Rows indexed by FishManager.FishType; only their probabilities are read, at the position
    /// matched in the size row, so each row needs at least as many entries as the size rows.
    /// </summary>
    [Header("魚別気づき値確率")]
    [SerializeField]
    private RangeNoticeParameter[] m_FishRangeNotice;

    //安全性の暴走やアクセスに対するgetとset -------------------------------
    public RangeNoticeParameter[] SizeRangeNoticeCorrection
    {
        get { return m_SizeRangeNoticeCorrection; }
    }
    public RangeNoticeParameter[] FishRangeNotice
    {
        get { return m_FishRangeNotice; }
    }
    // ----------------------------------------------------------------
}

/// <summary>
/// 魚格納用スクリプタブルオブジェクト
/// </summary>
public class FishExcelData : BaseExcelData
{
    [Header("魚の各行動の割合")]
    [SerializeField]
    private FishActionProbability m_FishActionProbability;

    [Header("魚のサイズ別の食いつき確率_通常")]
    [SerializeField]
    private SelectionSizeProbability[] m_SelectionSizeProbability;

    [Header("魚のサイズ別の食いつき確率_外道")]
    [SerializeField]
    private SelectionSizeProbability[] m_SelectionSizeProbability_Foreign;

    /// <summary>
    /// Searched by ProbabilityName in FindFishSizeProbabilityName.
    /// </summary>
    [Header("魚のサイズ別生成確率")]
    [SerializeField]
    private FishSizeProbability[] m_FishSizeProbability;

    /// <summary>
    /// Indexed by casting FishManager.FishType to int in FishSizeActive and
    /// GetMaxMinCreateSizeAndCount.
    /// </summary>
    [Header("魚の基本情報")]
    [SerializeField]
    private BassFishData[] m_BassFishData;

    [Header("魚別のサイズ確率の情報")]
    [SerializeField]
    private FishDifferentSizeProbability[] m_FishDifferentSizeProbability;

    [Header("魚の暴れる時のライン放出")]
    [SerializeField]
    private FishLineOut[] m_FishLineOut;

    /// <summary>
    /// Holds the tables that every fight lookup below reads; if it is null, each of those lookups
    /// throws.
    /// </summary>
    [Header("ファイト中の魚サイズによる判定数値")]
    [SerializeField]
    private FishFightParameterSet	m_FishFightParameterSet;

    /// <summary>
    /// Read only by GetFishNoticeProbability.
    /// </summary>
    [Header("魚種別気づき確率")]
    [SerializeField]
    private FishNoticeProbability m_FishNoticeProbability;

    //各データ取得用ゲトセタ-----------------------------------------------------------
    public FishActionProbability FishActionProbability_ {
        get { return m_FishActionProbability; }
    }

    public SelectionSizeProbability[] SelectionSizeProbability
    {
        get { return m_SelectionSizeProbability; }
    }

    public SelectionSizeProbability[] SelectionSizeProbability_Foreign
    {
        get { return m_SelectionSizeProbability_Foreign; }
    }

    public FishSizeProbability[] FishSizeProbability
    {
        get { return m_FishSizeProbability; }
    }

    public BassFishData[] BassFishData
    {
        get { return m_BassFishData; }
    }

    public FishDifferentSizeProbability[] FishDifferentSizeProbability
    {
        get { return m_FishDifferentSizeProbability; }
    }

    public FishLineOut[] FishLineOut
    {
        get { return m_FishLineOut; }
    }

    public FishFightParameterSet FishFightParame
    {
        get { return  m_FishFightParameterSet; }
    }

    public FishNoticeProbability FishNoticeProbability
    {
        get { return m_FishNoticeProbability;}
    }
    // ---------------------------------------------------------------------------------

    //JSON取り扱い用setter
    public void SetActionProbabilityParameter(FishActionProbability list) { m_FishActionProbability = list; }
    /// <summary>
    /// The List setters copy into new arrays; the two object setters store the given instance
    /// itself.
    /// </summary>
    public void SetSelectionSizeProbability(List<SelectionSizeProbability> list) { m_SelectionSizeProbability = list.ToArray();}
    public void SetSelectionSizeProbability_Foreign(List<SelectionSizeProbability> list) { m_SelectionSizeProbability_Foreign = list.ToArray();}
    public void SetFishSizeProbability(List<FishSizeProbability> list) { m_FishSizeProbability = list.ToArray();}
    public void SetBassFishData(List<BassFishData> list) { m_BassFishData = list.ToArray();}
    public void SetFishDifferentSizeProbability(List<FishDifferentSizeProbability> list) { m_FishDifferentSizeProbability = list.ToArray();}
    public void SetFishLineOut(List<FishLineOut> list) { m_FishLineOut = list.ToArray();}
    public void SetFishFightParameterSet(FishFightParameterSet list) { m_FishFightParameterSet = list; }
    public void SeFishNoticeProbability(FishNoticeProbability list) { m_FishNoticeProbability = list; }
    // ----------------------------------------------------------------

    /// <summary>
    /// FishSizeProbabilityをNameからデータを取得
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public FishSizeProbability FindFishSizeProbabilityName(string name)
    {
        // Linear search that returns the first entry whose name is equal under ordinal string
        // comparison, or null when none matches, so callers must handle null.
        for(int i = 0 ; i < m_FishSizeProbability.Length;i++)
        {
            if(m_FishSizeProbability[i].ProbabilityName == name)
            {
                return m_FishSizeProbability[i];
            }
        }

        return null;
    }

    /// <summary>
    /// 重量によるテンションスピードの補正値取得
    /// </summary>
    /// <param name="Weight">重さ</param>
    /// <returns></returns>
    public float GetTensionSpeedCorrection(float Weight)
    {
        // Scans the weight bands in order and returns the first match's value, or 1 when no band
        // matches. With bands {-1, 2}, {2, 5}, {5, -1}, a weight of 2 hits the first band and 3.5
        // the second. A weight of 5 skips the second band, whose bounds are exclusive, and hits
        // the third.
        for(int i = 0; i < m_FishFightParameterSet.TensionSizeSpeed.Length; i++)
        {
            // Open below: matches weights up to and including the upper bound.
            if (m_FishFightParameterSet.TensionSizeSpeed[i].SizeDecision[0] < 0)
            {
                if (m_FishFightParameterSet.TensionSizeSpeed[i].SizeDecision[1] >= Weight)
                {
                    return m_FishFightParameterSet.TensionSizeSpeed[i].TensionSizeSpeed;
                }
            }
            else if (m_FishFightParameterSet.TensionSizeSpeed[i].SizeDecision[1] < 0)
            {
                // Open above: matches weights from the lower bound upward, inclusive.
                if (m_FishFightParameterSet.TensionSizeSpeed[i].SizeDecision[0] <= Weight)
                {
                    return m_FishFightParameterSet.TensionSizeSpeed[i].TensionSizeSpeed;
                }
            }
            else if (m_FishFightParameterSet.TensionSizeSpeed[i].SizeDecision[0] < Weight && m_FishFightParameterSet.TensionSizeSpeed[i].SizeDecision[1] > Weight)
            {
                return m_FishFightParameterSet.TensionSizeSpeed[i].TensionSizeSpeed;
            }
        }

        //エラー
        return 1;
    }

    /// <summary>
    /// ルアーレベルによるフック強度取得
    /// </summary>
    /// <param name="lure"></param>
    /// <returns></returns>
    public float GetHookStrengthCorrection(SchoolChild.SizeType size ,BassLure.LureType lure) {
        // The nested loops amount to reading row (int)lure at column (int)size, and they return 1
        // instead of throwing when either index falls outside the table. For example, lure 1 with
        // size 2 reads HookStrength[2] of the second row.
        for(int i = 0 ; i < m_FishFightParameterSet.HookSize_Decision.Length;i++)
        {
            for(int j = 0 ; j < m_FishFightParameterSet.HookSize_Decision[i].HookStrength.Length;j++)
            {
                if(i == (int)lure && j == (int)size)
                {
                    return m_FishFightParameterSet.HookSize_Decision[i].HookStrength[j];
                }
            }
        }

        //エラー
        return 1;
    }

    /// <summary>
    /// 重量による巻取り時スピードの補正値取得
    /// </summary>
    /// <param name="Weight"></param>
    /// <returns></returns>
    public float GetReelWeightChangeRate(float Weight)
    {
        // Same band search as GetTensionSpeedCorrection, over the reel table: inclusive open ends,
        // exclusive closed bands, and a fallback of 1.
        for (int i = 0; i < m_FishFightParameterSet.ReelWeightChange_Rate.Length; i++)
        {
            if (m_FishFightParameterSet.ReelWeightChange_Rate[i].SizeDecision[0] < 0)
            {
                if (m_FishFightParameterSet.ReelWeightChange_Rate[i].SizeDecision[1] >= Weight)
                {
                    return m_FishFightParameterSet.ReelWeightChange_Rate[i].ReelRate;
                }
            }
            else if (m_FishFightParameterSet.ReelWeightChange_Rate[i].SizeDecision[1] < 0)
            {
                if (m_FishFightParameterSet.ReelWeightChange_Rate[i].SizeDecision[0] <= Weight)
                {
                    return m_FishFightParameterSet.ReelWeightChange_Rate[i].ReelRate;
                }
            }
            else if (m_FishFightParameterSet.ReelWeightChange_Rate[i].SizeDecision[0] < Weight && m_FishFightParameterSet.ReelWeightChange_Rate[i].SizeDecision[1] > Weight)
            {
                return m_FishFightParameterSet.ReelWeightChange_Rate[i].ReelRate;
            }
        }

        //エラー
        return 1;
    }

    /// <summary>
    /// 重量による魚の体力補正値取得
    /// </summary>
    /// <param name="Weight"></param>
    /// <returns></returns>
    public float GetLifeCorrection(float Weight)
    {
        // Returns the Life of the first entry whose threshold is strictly above Weight, or 1 if
        // there is none. With thresholds 1, 3 and 5, a weight of 3 skips the 3 entry and takes the
        // 5 entry; a weight of 5 or more gets 1.
        for (int i = 0; i < m_FishFightParameterSet.LifeSize_Decision.Length; i++)
        {
            if (m_FishFightParameterSet.LifeSize_Decision[i].SizeDecision > Weight)
            {
                return m_FishFightParameterSet.LifeSize_Decision[i].Life;
            }
        }

        //エラー
        return 1;
    }

    /// <summary>
    /// リールを巻いてるときのコンボによる追加ダメージ補正
    /// </summary>
    /// <param name="Combo"></param>
    /// <returns></returns>
    public float GetComboDamageRate(int combo)
    {
        // Converts the 1-based combo count into an index, so combo 1 reads element 0.
        combo--;
        // Combos past the table reuse its last value: with three entries, combo 5 gives index 4
        // and returns element 2. This branch is tested first, so for a combo of 1 or more the
        // table must be non-empty.
        if (m_FishFightParameterSet.ComboDamageDecision.Length <= combo)
        {
            return m_FishFightParameterSet.ComboDamageDecision[m_FishFightParameterSet.ComboDamageDecision.Length - 1];
        }
        else if (combo < 0)
        {
            // A combo of 0 or less adds no damage.
            return 0f;
        }
        return m_FishFightParameterSet.ComboDamageDecision[combo];
    }

    /// <summary>
    /// 重さによるオーバーアピール確率補正
    /// </summary>
    /// <param name="Weight"></param>
    /// <returns></returns>
    /// <returns></returns>
    public float GetOverAppealProbability(float Weight)
    {
        // Same band search as the tension lookup, but a match returns Probability times 100, while
        // the no-match fallback of 1 is not scaled.
        for (int i = 0; i < m_FishFightParameterSet.OverAppeal_Probability.Length; i++)
        {
            if (m_FishFightParameterSet.OverAppeal_Probability[i].SizeDecision[0] < 0)
            {
                if (m_FishFightParameterSet.OverAppeal_Probability[i].SizeDecision[1] >= Weight)
                {
                    return m_FishFightParameterSet.OverAppeal_Probability[i].Probability * 100f;
                }
            }
            else if (m_FishFightParameterSet.OverAppeal_Probability[i].SizeDecision[1] < 0)
            {
                if (m_FishFightParameterSet.OverAppeal_Probability[i].SizeDecision[0] <= Weight)
                {
                    return m_FishFightParameterSet.OverAppeal_Probability[i].Probability * 100f;
                }
            }
            else if (m_FishFightParameterSet.OverAppeal_Probability[i].SizeDecision[0] < Weight && m_FishFightParameterSet.OverAppeal_Probability[i].SizeDecision[1] > Weight)
            {
                return m_FishFightParameterSet.OverAppeal_Probability[i].Probability * 100f;
            }
        }

        //エラー
        return 1;
    }

    /// <summary>
    /// 魚の生成判定時、サイズを作成するかしないか
    /// </summary>
    /// <param name="fishType"></param>
    /// <returns></returns>
    public bool FishSizeActive(FishManager.FishType fishType,BaitWindingAreaGenerate.CreateSize createSize)
    {
        // True only when the fish's entry lists at least one size for the requested category; any
        // other CreateSize value returns false.
        switch(createSize)
        {
            case BaitWindingAreaGenerate.CreateSize.Small:
                if(m_BassFishData[(int)fishType].SmallSize.Length > 0)
                    return true;
            break;
            case BaitWindingAreaGenerate.CreateSize.Nomal:
                if(m_BassFishData[(int)fishType].NomalSize.Length > 0)
                    return true;
            break;
            case BaitWindingAreaGenerate.CreateSize.Big:
                if(m_BassFishData[(int)fishType].BigSize.Length > 0)
                    return true;
            break;
        }

        return false;
    }

    /// <summary>
    /// Finds the lowest and highest SchoolChild.SizeType listed for the fish in the requested
    /// category, comparing by int value, and returns how many sizes that list holds.
    /// </summary>
    public int GetMaxMinCreateSizeAndCount(FishManager.FishType fishType, BaitWindingAreaGenerate.CreateSize createSize, out SchoolChild.SizeType min , out SchoolChild.SizeType max)
    {
        // min starts at Num and only drops to listed values below it; max starts at Monster and
        // only rises to listed values above it. With an empty list, both keep these starting
        // values and the count is 0.
        min = SchoolChild.SizeType.Num;
        max = SchoolChild.SizeType.Monster;

        switch(createSize)
        {
            case BaitWindingAreaGenerate.CreateSize.Small:
                for(int i = 0 ; i < m_BassFishData[(int)fishType].SmallSize.Length;i++)
                {
                    min = (int)min > (int)m_BassFishData[(int)fishType].SmallSize[i] ? m_BassFishData[(int)fishType].SmallSize[i] : min;
                    max = (int)max < (int)m_BassFishData[(int)fishType].SmallSize[i] ? m_BassFishData[(int)fishType].SmallSize[i] : max;
                }
            break;
            case BaitWindingAreaGenerate.CreateSize.Nomal:
                for(int i = 0 ; i < m_BassFishData[(int)fishType].NomalSize.Length;i++)
                {
                    min = (int)min > (int)m_BassFishData[(int)fishType].NomalSize[i] ? m_BassFishData[(int)fishType].NomalSize[i] : min;
                    max = (int)max < (int)m_BassFishData[(int)fishType].NomalSize[i] ? m_BassFishData[(int)fishType].NomalSize[i] : max;
                }
            break;
            case BaitWindingAreaGenerate.CreateSize.Big:
                for (int i = 0 ; i < m_BassFishData[(int)fishType].BigSize.Length;i++)
                {
                    min = (int)min > (int)m_BassFishData[(int)fishType].BigSize[i] ? m_BassFishData[(int)fishType].BigSize[i] : min;
                    max = (int)max < (int)m_BassFishData[(int)fishType].BigSize[i] ? m_BassFishData[(int)fishType].BigSize[i] : max;
                }
            break;
        }

        // Count of the matching list. Any CreateSize other than Small and Nomal falls through to
        // BigSize here, although the switch above left min and max unchanged for such values.
        return createSize == BaitWindingAreaGenerate.CreateSize.Small ? m_BassFishData[(int)fishType].SmallSize.Length : createSize == BaitWindingAreaGenerate.CreateSize.Nomal ? m_BassFishData[(int)fishType].NomalSize.Length : m_BassFishData[(int)fishType].BigSize.Length;
    }

    /// <summary>
    /// 魚のライフ値と魚の重さによる奥へ移動確率を取得
    /// </summary>
    /// <param name="life"></param>
    /// <param name="Maxlife"></param>
    /// <param name="Weight"></param>
    /// <returns></returns>
    public int GetEscapeDeepMoveProbability(float life , float Maxlife , float Weight)
    {
        //ライフの残り割合
        int WokeLifeRate = (int)((life / Maxlife) * 100f);

        // Remaining life is first turned into a truncated whole percentage (37.9 of 100 gives 37).
        // The life bands are then searched like the weight bands elsewhere: open ends inclusive,
        // closed bands exclusive, first match wins. The matched band's weight table decides the
        // result, truncated to int; if no life band matches, the result is 100.
        for(int i = 0 ;i < m_FishFightParameterSet.EscapeDeepMove_Probability.Length ;i++)
        {
            if (m_FishFightParameterSet.EscapeDeepMove_Probability[i].LifeRate[0] < 0)
            {
                if (m_FishFightParameterSet.EscapeDeepMove_Probability[i].LifeRate[1] >= WokeLifeRate)
                {
                    // GetSizeProbability already scales to a percentage and gives 0 when the
                    // weight fits none of the band's entries.
                    return (int)m_FishFightParameterSet.EscapeDeepMove_Probability[i].GetSizeProbability(Weight);
                }
            }
            else if (m_FishFightParameterSet.EscapeDeepMove_Probability[i].LifeRate[1] < 0)
            {
                if (m_FishFightParameterSet.EscapeDeepMove_Probability[i].LifeRate[0] <= WokeLifeRate)
                {
                    return (int)m_FishFightParameterSet.EscapeDeepMove_Probability[i].GetSizeProbability(Weight);
                }
            }
            else if (m_FishFightParameterSet.EscapeDeepMove_Probability[i].LifeRate[0] < WokeLifeRate && m_FishFightParameterSet.EscapeDeepMove_Probability[i].LifeRate[1] > WokeLifeRate)
            {
                return (int)m_FishFightParameterSet.EscapeDeepMove_Probability[i].GetSizeProbability(Weight);
            }
        }

        //早減らない時なので100を返す
        return 100;
    }

    /// <summary>
    /// ライフ補正値取得
    /// </summary>
    /// <param name="life"></param>
    /// <param name="Maxlife"></param>
    /// <returns></returns>
    public float GetFishLifeSubLineCorrection(float life , float Maxlife)
    {
        //ライフの残り割合
        int WokeLifeRate = (int)((life / Maxlife) * 100f);

        // Same truncated life percentage and band search as GetEscapeDeepMoveProbability, but over
        // SubLineFishLifeCorrection, returning Probability unscaled, or 1 when nothing matches.
        // After ChangeSubLineFishLifeCorrectio, a first band of {-1, 30} catches every life of 30
        // percent or less.
        for(int i = 0 ; i < m_FishFightParameterSet.SubLineFishLifeCorrection.Length;i++)
        {
            if (m_FishFightParameterSet.SubLineFishLifeCorrection[i].SizeDecision[0] < 0)
            {
                if (m_FishFightParameterSet.SubLineFishLifeCorrection[i].SizeDecision[1] >= WokeLifeRate)
                {
                    return m_FishFightParameterSet.SubLineFishLifeCorrection[i].Probability;
                }
            }
            else if (m_FishFightParameterSet.SubLineFishLifeCorrection[i].SizeDecision[1] < 0)
            {
                if (m_FishFightParameterSet.SubLineFishLifeCorrection[i].SizeDecision[0] <= WokeLifeRate)
                {
                    return m_FishFightParameterSet.SubLineFishLifeCorrection[i].Probability;
                }
            }
            else if (m_FishFightParameterSet.SubLineFishLifeCorrection[i].SizeDecision[0] < WokeLifeRate && m_FishFightParameterSet.SubLineFishLifeCorrection[i].SizeDecision[1] > WokeLifeRate)
            {
                return m_FishFightParameterSet.SubLineFishLifeCorrection[i].Probability;
            }
        }

        //あり得ない数値
        return 1f;
    }


    /// <summary>
    /// 重さによる補正値取得
    /// </summary>
    /// <param name="weight"></param>
    /// <returns></returns>
    public float GetFishWeightSubLineCorrection(float weight)
    {
        // Weight version of the same band search, returning Probability unscaled, or 1 when no
        // band matches.
        for(int i = 0 ; i < m_FishFightParameterSet.SubLineFishWeightCorrection.Length;i++)
        {
            if (m_FishFightParameterSet.SubLineFishWeightCorrection[i].SizeDecision[0] < 0)
            {
                if (m_FishFightParameterSet.SubLineFishWeightCorrection[i].SizeDecision[1] >= weight)
                {
                    return m_FishFightParameterSet.SubLineFishWeightCorrection[i].Probability;
                }
            }
            else if (m_FishFightParameterSet.SubLineFishWeightCorrection[i].SizeDecision[1] < 0)
            {
                if (m_FishFightParameterSet.SubLineFishWeightCorrection[i].SizeDecision[0] <= weight)
                {
                    return m_FishFightParameterSet.SubLineFishWeightCorrection[i].Probability;
                }
            }
            else if (m_FishFightParameterSet.SubLineFishWeightCorrection[i].SizeDecision[0] < weight && m_FishFightParameterSet.SubLineFishWeightCorrection[i].SizeDecision[1] > weight)
            {
                return m_FishFightParameterSet.SubLineFishWeightCorrection[i].Probability;
            }
        }

        //あり得ない数値
        return 1f;
    }

    /// <summary>
    /// 魚の気づき確率を取得
    /// </summary>
    /// <param name="distance">魚とルアーの距離</param>
    /// <param name="sizeType"></param>
    /// <param name="fishType"></param>
    /// <returns></returns>
    public int GetFishNoticeProbability(float distance,SchoolChild.SizeType sizeType,FishManager.FishType fishType)
    {
        // Walks the ranges of the size row for this size type and uses the first one that strictly
        // contains the distance; a distance on a range edge or outside every range gives 0.
        for(int i = 0; i < m_FishNoticeProbability.SizeRangeNoticeCorrection[(int)sizeType].RangeNotices.Length;i++)
        {
            if( m_FishNoticeProbability.SizeRangeNoticeCorrection[(int)sizeType].RangeNotices[i].AppealRange.Min < distance &&
                m_FishNoticeProbability.SizeRangeNoticeCorrection[(int)sizeType].RangeNotices[i].AppealRange.Max > distance)
            {
                // Adds the fish-specific probability at the same position to the size correction
                // and converts the sum to a truncated percentage: 0.5 plus 0.25 gives 75.
                return (int)((m_FishNoticeProbability.FishRangeNotice[(int)fishType].RangeNotices[i].NoticeProbability + m_FishNoticeProbability.SizeRangeNoticeCorrection[(int)sizeType].RangeNotices[i].NoticeProbability) * 100f);
            }
        }

        return 0;
    }
}
