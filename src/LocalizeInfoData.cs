/*
 * Converts whole-number fish weights and lengths into display values for US English by looking
 * them up in serialized tables of number pairs. For any other language the number is returned
 * unchanged as a float.
 */
using UnityEngine;

/// <summary>
/// ローカライズで数値を合わせる為のクラス
/// </summary>
[System.Serializable]
public class UnitValueLocalize<T>
{
    /// <summary>
    /// Table key, matched against the input only after rounding to the nearest int.
    /// </summary>
    [SerializeField]
    [Header("判断基準の数値")]
    private T m_DecisionNum;
    public T DecisionNum
    {
        get { return m_DecisionNum; }
    }

    [SerializeField]
    [Header("変更する数値")]
    private T m_LocalizeNum;
    public T LocalizeNum
    {
        get { return m_LocalizeNum; }
    }
}

/// <summary>
/// ローカライズで数値を合わせる為のクラス
/// </summary>
[System.Serializable]
public class UnitValueLocalize_32f : UnitValueLocalize<float>
{
}

/// <summary>
/// 魚に関連のするローカライズ用クラス
/// </summary>
[System.Serializable]
public class FishLocalize
{
    [SerializeField]
    [Header("重さのローカライズ")]
    private UnitValueLocalize_32f[] m_WaitLocalize;
    public UnitValueLocalize_32f[] WaitLocalize { get { return m_WaitLocalize; } }

    [SerializeField]
    [Header("サイズのローカライズ")]
    private UnitValueLocalize_32f[] m_SizeLocalize;
    public UnitValueLocalize_32f[] SizeLocalize { get { return m_SizeLocalize; } }
}

public class LocalizeInfoData : BaseExcelData {
    [SerializeField]
    [Header("//=======魚のローカライズ===========//")]
    private FishLocalize m_FishLocalize;
    public FishLocalize FishLocalize { get { return m_FishLocalize; } }

    #region アクセサ

    /// <summary>
    /// 与えられた数値にに対応したローカライズした数値を返す
    /// </summary>
    public float GetLbsToGlamb(int glamb)
    {
        // Other languages skip the table entirely: an input of 3 returns 3f.
        if (!LanguageManager.Instance.CheckUSAEnglish())
        {
            return (float)glamb;
        }

        for (int i = 0; i < m_FishLocalize.WaitLocalize.Length; i++)
        {
            // DecisionNum is rounded before the comparison, so a table value of 2.4 matches an
            // input of 2; the first matching entry wins.
            if(Mathf.RoundToInt(m_FishLocalize.WaitLocalize[i].DecisionNum) == glamb)
            {
                return m_FishLocalize.WaitLocalize[i].LocalizeNum;
            }
        }

        Debug.LogError("重量が存在しません:" + glamb + "kg");
        // -1 marks a value that is missing from the table, distinct from any real result.
        return -1f;
    }

    /// <summary>
    /// 与えられた数値にに対応したローカライズした数値を返す
    /// </summary>
    public float GetFtToLength(int length, bool flag = false)
    {
        if (!LanguageManager.Instance.CheckUSAEnglish())
        {
            return (float)length;
        }

        // Same lookup as GetLbsToGlamb, but over the size table instead of the weight table.
        for (int i = 0; i < m_FishLocalize.SizeLocalize.Length; i++)
        {
            if (Mathf.RoundToInt(m_FishLocalize.SizeLocalize[i].DecisionNum) == length)
            {
                return m_FishLocalize.SizeLocalize[i].LocalizeNum;
            }
        }

        Debug.LogError("長さが存在しません:" + length + "cm");
        return -1f;
    }
    #endregion
}
