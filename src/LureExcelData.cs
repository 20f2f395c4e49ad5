/*
 * Stores lure, fly and line tables as arrays filled by the Add methods. Each array setter replaces
 * its field with a new array built from the given list; the level-up appeal base and the
 * correction values are stored as the given object itself. The three Get...Level methods read the
 * level-up appeal entry chosen by luretype and turn a level into an appeal value. Power and range
 * grow linearly from a default, while HookStrangeParameter is scaled so that level 9 reaches 100.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ルアーの情報体
/// </summary>
public class LureExcelData : BaseExcelData
{

    /// <summary>
    /// ルアーの沈む量情報体
    /// </summary>
	[SerializeField]
    [Header("====================/ルアーの沈む量情報体/===================")]
    private DepthRate[] depthRate;
    public DepthRate[] pDepthRate { get { return depthRate; } }
    /// <summary>
    /// 各フライ,ルアーのセグメント情報体
    /// </summary>
	[SerializeField]
	[Header("====================/各フライ,ルアーのセグメント/===================")]
    private LureSegment[] lureSegment;
    public LureSegment[] pLureSegment { get { return lureSegment; } }
    /// <summary>
    /// 各フライ,ルアーのその他項目
    /// </summary>
	[SerializeField]
	[Header("====================/各フライ,ルアーのその他項目/===================")]
    private LureCommon[] lureCommon;
    public LureCommon[] pLureCommon { get { return lureCommon; } }
    /// <summary>
    /// ルアーの各アクションパラメーター
    /// </summary>
	[SerializeField]
	[Header("====================/ルアーの各アクションパラメーター/===================")]
    private ActionParameter[] actionParameter;
    public ActionParameter[] pActionParameter { get { return actionParameter; } }
    /// <summary>
    /// ラインの各パラメーター
    /// </summary>
	[SerializeField]
	[Header("====================/ラインの各パラメーター/===================")]
    private LineParameter[] lineParameter;
    public LineParameter[] pLineParameter { get { return lineParameter; } }
    /// <summary>
    /// 各ルアーのアピールポイント情報体
    /// </summary>
	[SerializeField]
	[Header("====================/各ルアーのアピールポイント/===================")]
    private LureAppealPoint[] lureAppealPoint;
    public LureAppealPoint[] pLureAppealPoint { get { return lureAppealPoint; } }
    /// <summary>
    /// 各ルアーの初期おすすめ度
    /// </summary>
	[SerializeField]
	[Header("====================/各ルアーのおすすめ度/===================")]
    private LureAverage[] lureAverage;
    public LureAverage[] pLureAverage { get { return lureAverage; } }
    /// <summary>
    /// 各フライ、ルアーのレベルによるアピール力のベース情報体
    /// </summary>
	[SerializeField]
	[Header("====================/各フライ、ルアーのレベルによるアピール力のベース/===================")]
    private LureLevelUpAppealBase lureLevelUpAppealBase;
    public LureLevelUpAppealBase pLureLevelUpAppealBase { get { return lureLevelUpAppealBase; } }
    /// <summary>
    /// 各フライ、ルアーのレベルによるアピール力
    /// </summary>
	[SerializeField]
	[Header("====================/各フライ、ルアーのレベルによるアピール力/===================")]
    private LureLevelUpAppeal[] lureLevelUpAppeal;
    public LureLevelUpAppeal[] pLureLevelUpAppeal { get { return lureLevelUpAppeal; } }
    /// <summary>
    /// 各項目のアピール力の補正値
    /// </summary>
    [SerializeField]
    [Header("====================/各項目のアピール力の補正値/===================")]
    private AppealCorrection appealCorrection;
    public AppealCorrection pAppealCorrection { get { return appealCorrection; } }
    /// <summary>
    /// 各沈む量情報体のデータ格納
    /// </summary>
    /// <param name="addlist"></param>
    public void AddDepthRateData(List<DepthRate> addlist)
    {
        // Like every array setter here, this replaces the array with one built from the list
        // rather than appending to it, so repeated calls keep only the last list.
        depthRate = addlist.ToArray();
    }
    /// <summary>
    /// ルアーのセグメントの格納
    /// </summary>
    /// <param name="addlist"></param>
    public void AddLureSegment(List<LureSegment> addlist)
    {
        lureSegment = addlist.ToArray();
    }
    /// <summary>
    ///各フライ,ルアーのその他項目の格納
    /// </summary>
    /// <param name="addlist"></param>
    public void AddLureCommon(List<LureCommon> addlist)
    {
        lureCommon = addlist.ToArray();
    }
    /// <summary>
    /// ルアーの各アクションパラメーターの格納
    /// </summary>
    /// <param name="addlist"></param>
    public void AddActionParameterData(List<ActionParameter> addlist)
    {
        actionParameter = addlist.ToArray();
    }
    /// <summary>
    /// ラインの各パラメーター格納
    /// </summary>
    /// <param name="addlist"></param>
    public void AddLineParameterData(List<LineParameter> addlist)
    {
        lineParameter = addlist.ToArray();
    }
    /// <summary>
    /// 各ルアーのアピールポイントの格納
    /// </summary>
    /// <param name="addlist"></param>
    public void AddLureAppealPointData(List<LureAppealPoint> addlist)
    {
        lureAppealPoint = addlist.ToArray();
    }
    /// <summary>
    /// 各ルアーのおすすめ度格納
    /// </summary>
    /// <param name="addlist"></param>
    public void AddLureAverage(List<LureAverage> addlist)
    {
        lureAverage = addlist.ToArray();
    }
    /// <summary>
    /// 各フライ、ルアーのレベルによるアピール力のベースの格納
    /// </summary>
    /// <param name="addlist"></param>
    public void AddLureLevelUpAppealBase(LureLevelUpAppealBase addlist)
    {
        lureLevelUpAppealBase = addlist;
    }
    /// <summary>
    /// 各フライ、ルアーのレベルによるアピール力の格納
    /// </summary>
    /// <param name="addlist"></param>
    public void AddLureLevelUpAppeal(List<LureLevelUpAppeal> addlist)
    {
        lureLevelUpAppeal = addlist.ToArray();
    }
    /// <summary>
    /// 補正値の格納
    /// </summary>
    /// <param name="addlist"></param>
    public void AddAppealCorrection(AppealCorrection addlist)
    {
        // AppealCorrection is a class, so the caller's object itself is kept, and later changes to
        // it, including through its own setters, show through pAppealCorrection.
        appealCorrection = addlist;
    }

    /// <summary>
    /// PowerレベルごとのAppeal値を特定のLevelを指定して取得
    /// </summary>
    /// <param name="luretype"></param>
    public float GetPowerLevel(int luretype, int lv = -1)
    {
        // luretype indexes lureLevelUpAppeal directly, so it must lie within 0..Length-1 and
        // AddLureLevelUpAppeal must have run first, or this line throws.
        float defappeal = lureLevelUpAppeal[luretype].PowerParameter.DefaultAppeal;
        float addappeal = lureLevelUpAppeal[luretype].PowerParameter.AddAppeal;
        float levelappeal = defappeal;
        // lv defaults to -1, which means no level steps and returns DefaultAppeal. Otherwise
        // AddAppeal is added lv times: DefaultAppeal 10, AddAppeal 2.5 and lv 3 give 17.5. An lv
        // of 0 or any negative value skips the loop.
        if (lv != -1)
        {
            for (int i = 0; i < lv; i++)
            {
                levelappeal += addappeal;
            }
        }
        return levelappeal;
    }
    /// <summary>
    /// RangeレベルごとのAppeal値を特定のLevelを指定して取得
    /// </summary>
    /// <param name="luretype"></param>
    public float GetRangeLevel(int luretype, int lv = -1)
    {
        // The rule is the same as in GetPowerLevel but reads RangeParameter: the result is
        // DefaultAppeal + lv × AddAppeal, and an lv of 0 or below gives DefaultAppeal alone.
        float defappeal = lureLevelUpAppeal[luretype].RangeParameter.DefaultAppeal;
        float addappeal = lureLevelUpAppeal[luretype].RangeParameter.AddAppeal;
        float levelappeal = defappeal;
        if (lv != -1)
        {
            for (int i = 0; i < lv; i++)
            {
                levelappeal += addappeal;
            }
        }
        return levelappeal;
    }
    /// <summary>
    /// HookStrangeレベルごとのAppeal値を特定のLevelを指定して取得
    /// </summary>
    /// <param name="luretype"></param>
    public int GetHookLevel(int luretype, int lv = -1)
    {
        int defappeal = lureLevelUpAppeal[luretype].HookStrangeParameter;
        // The step spreads the gap between the base and 100 over nine levels, so the unrounded sum
        // reaches 100 at lv 9. A base of 46 gives (100-46)/9 = 6 per level. The int subtraction
        // runs before the float division, so the step keeps its fraction.
        float addappeal = (100 - lureLevelUpAppeal[luretype].HookStrangeParameter) / 9.0f;//Level09のとき見栄え100
        float levelappeal = 0f;
        int retval = defappeal;
        if (lv != -1)
        {
            for (int i = 0; i < lv; i++)
            {
                levelappeal += addappeal;
            }
        }
        // Rounding happens once on the summed float rather than once per step, so fractional steps
        // do not drift. A base of 50 gives a step of 5.555…, lv 4 sums to 22.22, which rounds to
        // 22, and the result is 72.
        retval += Mathf.RoundToInt(levelappeal);
        // Keeps the result within 0..100, which matters when lv is above 9 or when a base above
        // 100 makes the step negative.
        retval = Mathf.Clamp(retval, 0, 100);
        return retval;
    }
}
