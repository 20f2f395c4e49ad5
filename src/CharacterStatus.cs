using UnityEngine;

/// <summary>
/// キャラクターのデータ
/// </summary>
[System.Serializable]
public class CharacterStatus
{
    /// <summary>
    /// 人種
    /// </summary>
	[SerializeField]
    [Header("人種")]
    private string m_Race;
    /// <summary>
    /// Stored as the race text as written in the sheet.
    /// </summary>
    public string Race { get { return m_Race; } }
    /// <summary>
    /// 精神
    /// </summary>
	[SerializeField]
    [Header("精神")]
    private int m_Spirit;
    public int Spirit { get { return m_Spirit; } }
    /// <summary>
    /// 運
    /// </summary>
	[SerializeField]
    [Header("運")]
    private int m_Lack;
    /// <summary>
    /// Keeps the spelling Lack, and the setter matches it.
    /// </summary>
    public int Lack { get { return m_Lack; } }

    /// <summary>
    /// 値段
    /// </summary>
    [SerializeField]
    [Header("値段")]
    private int m_Price;
    public int Price { get { return m_Price; } }

    /// <summary>
    /// 人種を設定
    /// </summary>
    /// <param name="listObject">人種</param>
    public void SetRace(string listObject)
    {
        m_Race = listObject;
    }

    /// <summary>
    /// 精神の値を設定
    /// </summary>
    /// <param name="listObject">精神の値</param>
    public void SetSpirit(int listObject)
    {
        m_Spirit = listObject;
    }

    /// <summary>
    /// 運の値を設定
    /// </summary>
    /// <param name="listObject">運の値</param>
    public void SetLack(int listObject)
    {
        m_Lack = listObject;
    }

    /// <summary>
    /// Sets the character price.
    /// </summary>
    public void SetPrice(int listObject)
    {
        m_Price = listObject;
    }
};
