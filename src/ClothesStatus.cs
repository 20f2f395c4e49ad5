using UnityEngine;

/// <summary>
/// 服のデータ
/// </summary>
[System.Serializable]
public class ClothesStatus
{
    /// <summary>
    /// 値段
    /// </summary>
    [SerializeField]
    [Header("値段")]
    private int m_Price;
    /// <summary>
    /// Price is the only field here.
    /// </summary>
    public int Price { get { return m_Price; } }

    /// <summary>
    /// 値段を設定
    /// </summary>
    /// <param name="listObject">洋服の値段</param>
    public void SetPrice(int listObject)
    {
        // The value is stored as given; no range check is made.
        m_Price = listObject;
    }
};
