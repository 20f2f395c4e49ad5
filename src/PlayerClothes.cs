using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// プレイヤーの服データ
/// </summary>
[System.Serializable]
public class PlayerClothes
{
    /// <summary>
    /// 所持したときにどういうモデルにするか
    /// </summary>
	[SerializeField]
    [Header("服番号")]
    private int[] m_ClothesNumber;
    /// <summary>
    /// The three arrays here are parallel lists, and the code does not check that their lengths
    /// match.
    /// </summary>
    public int[] ClothesNumber { get { return m_ClothesNumber; } }

    /// <summary>
    /// プレイヤーのスタミナの最大値
    /// </summary>
    [SerializeField]
    [Header("スタミナMAX値")]
    private float[] m_MaxStamina;
    /// <summary>
    /// Max stamina per outfit, read at the same index as the outfit number.
    /// </summary>
    public float[] MaxStamina { get { return m_MaxStamina; } }

    /// <summary>
    /// 洋服の値段
    /// </summary>
	[SerializeField]
    [Header("値段")]
    private int[] m_Price;
    public int[] Price { get { return m_Price; } }

    /// <summary>
    /// 服モデルの番号を設定
    /// </summary>
    /// <param name="listObject">服モデルの番号</param>
    public void SetClothesNumber(List<int> listObject)
    {
        // Each setter replaces one of the parallel arrays by itself; set all three from rows of
        // the same length.
        m_ClothesNumber = listObject.ToArray();
    }

    /// <summary>
    /// スタミナの最大値を設定
    /// </summary>
    /// <param name="listObject">スタミナの最大値</param>
    public void SetMaxStamina(List<float> listObject)
    {
        m_MaxStamina = listObject.ToArray();
    }

    /// <summary>
    /// 洋服の値段を設定
    /// </summary>
    /// <param name="listObject">洋服の値段</param>
    public void SetPrice(List<int> listObject)
    {
        m_Price = listObject.ToArray();
    }
};
