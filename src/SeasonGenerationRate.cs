/*
 * Holds one fish generation rate per season, set through Unity serialization; GetSeasonRate
 * returns the rate for the season it is given.
 */
using UnityEngine;

/// <summary>
/// 魚の生成レートをシーズンごとに管理するクラス
/// </summary>
[System.Serializable]
public class SeasonGenerationRate
{
    [Header("春")]
    [SerializeField]
    private float m_SpringRate;

    [Header("夏")]
    [SerializeField]
    private float m_SummerRate;

    [Header("秋")]
    [SerializeField]
    private float m_AutumnRate;

    [Header("冬")]
    [SerializeField]
    private float m_WinterRate;

    /// <summary>
    /// 現在のシーズンに該当する生成レートを取得する
    /// </summary>
    public float GetSeasonRate(GameManager.Season season)
    {
        switch (season)
        {
            case GameManager.Season.Spring: return m_SpringRate;
            case GameManager.Season.Summer: return m_SummerRate;
            case GameManager.Season.Autumn: return m_AutumnRate;
            case GameManager.Season.Winter: return m_WinterRate;
            // Any value outside the four seasons gives a rate of 0.
            default: return 0f;
        }
    }
}
