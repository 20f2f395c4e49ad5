using UnityEngine;

/// <summary>
/// タックルのデータ
/// </summary>
[System.Serializable]
public class TackleStatus
{
    /// <summary>
    /// 名前
    /// </summary>
    [SerializeField]
    [Header("名前")]
    private string m_Name;

    /// <summary>
    /// リールスピード
    /// </summary>
    [SerializeField]
    [Header("リールスピード")]
    private float m_ReelSpeed;
    public float ReelSpeed { get { return m_ReelSpeed; } }
    /// <summary>
    /// キャスト距離
    /// </summary>
	[SerializeField]
    [Header("キャスト距離")]
    private float m_CastLength;
    /// <summary>
    /// キャスト距離(アメリカ英語用)
    /// </summary>
    [SerializeField]
    [Header("キャスト距離(アメリカ英語のみ)")]
    private float m_CastLength_en;
    /// <summary>
    /// The US English check is made on every read, so the value follows the current language
    /// setting.
    /// </summary>
    public float CastLength { get { return LanguageManager.Instance.CheckUSAEnglish() ? m_CastLength_en : m_CastLength; } }
    /// <summary>
    /// ライン
    /// </summary>
	[SerializeField]
    [Header("ライン")]
    private float m_LineLength;
    /// <summary>
    /// ライン(アメリカ英語用)
    /// </summary>
    [SerializeField]
    [Header("ライン(アメリカ英語のみ)")]
    private float m_LineLength_en;
    /// <summary>
    /// Each localized getter needs both values set; an unset _en value reads as 0 under US English.
    /// </summary>
    public float LineLength { get { return LanguageManager.Instance.CheckUSAEnglish() ? m_LineLength_en : m_LineLength; } }
    /// <summary>
    /// 耐性サイズ
    /// </summary>
	[SerializeField]
    [Header("耐性サイズ")]
    private float m_TolerantFishSize;
    /// <summary>
    /// 耐性サイズ(アメリカ英語用)
    /// </summary>
    [SerializeField]
    [Header("耐性サイズ(アメリカ英語のみ)")]
    private float m_TolerantFishSize_en;
    /// <summary>
    /// Same language switch as cast distance and line length.
    /// </summary>
    public float TolerantFishSize { get { return LanguageManager.Instance.CheckUSAEnglish() ? m_TolerantFishSize_en : m_TolerantFishSize; } }
    /// <summary>
    /// パワー
    /// </summary>
	[SerializeField]
    [Header("パワー")]
    private int m_Power;
    public int Power { get { return m_Power; } }
    /// <summary>
    /// 解放ランク
    /// </summary>
	[SerializeField]
    [Header("解放ランク")]
    private TackleManager.TackleStyle m_ReleaseRank;
    /// <summary>
    /// The release rank is stored as a tackle style value.
    /// </summary>
    public TackleManager.TackleStyle ReleaseRank { get { return m_ReleaseRank; } }
    /// <summary>
    /// 解放レベル
    /// </summary>
	[SerializeField]
    [Header("解放レベル")]
    private float m_ReleaseLevel;
    /// <summary>
    /// Stored as a float, unlike the int release level of maps and ranks.
    /// </summary>
    public float ReleaseLevel { get { return m_ReleaseLevel; } }

    /// <summary>
    /// 名前を設定
    /// </summary>
    /// <param name="listObject">名前</param>
    public void SetName(string listObject)
    {
        m_Name = listObject;
    }
    /// <summary>
    /// リールスピードを設定
    /// </summary>
    /// <param name="listObject">リールスピード</param>
    public void SetReelSpeed(float listObject)
    {
        m_ReelSpeed = listObject;
    }
    /// <summary>
    /// キャスト距離を設定
    /// </summary>
    /// <param name="listObject">キャスト距離</param>
    public void SetCastLength(float listObject)
    {
        m_CastLength = listObject;
    }
    /// <summary>
    /// ラインを設定
    /// </summary>
    /// <param name="listObject">ライン</param>
    public void SetLineLength(float listObject)
    {
        m_LineLength = listObject;
    }
    /// <summary>
    /// 耐性サイズ
    /// </summary>
    /// <param name="listObject">耐性サイズ</param>
    public void SetTolerantFishSize(float listObject)
    {
        // Sets only the default value; the US English value has its own setter.
        m_TolerantFishSize = listObject;
    }
    /// <summary>
    /// パワーを設定
    /// </summary>
    /// <param name="listObject">パワー</param>
    public void SetPower(int listObject)
    {
        m_Power = listObject;
    }
    /// <summary>
    /// 解放ランク
    /// </summary>
    /// <param name="listObject">解放ランク</param>
    public void SetReleaseRank(TackleManager.TackleStyle listObject)
    {
        m_ReleaseRank = listObject;
    }
    /// <summary>
    /// 解放レベル
    /// </summary>
    /// <param name="listObject">解放レベル</param>
    public void SetReleaseLevel(float listObject)
    {
        m_ReleaseLevel = listObject;
    }
    /// <summary>
    /// キャスト距離(アメリカ英語用)を設定
    /// </summary>
    /// <param name="listObject">キャスト距離</param>
    public void SetCastLength_En(float listObject)
    {
        // US English values are set apart from the defaults, so the import must call both setters.
        m_CastLength_en = listObject;
    }
    /// <summary>
    /// ライン(アメリカ英語用)を設定
    /// </summary>
    /// <param name="listObject">ライン</param>
    public void SetLineLength_En(float listObject)
    {
        m_LineLength_en = listObject;
    }
    /// <summary>
    /// 耐性サイズ
    /// </summary>
    /// <param name="listObject">耐性サイズ</param>
    public void SetTolerantFishSize_En(float listObject)
    {
        m_TolerantFishSize_en = listObject;
    }
};
