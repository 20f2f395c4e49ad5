using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// プレイヤーの体力データ
/// </summary>
[System.Serializable]
public class PlayerStamina
{
    /// <summary>
    /// プレイヤーの体力初期値
    /// </summary>
	[SerializeField]
    [Header("体力初期値")]
    private float m_DefaultStamina;
    /// <summary>
    /// Default and max are stored separately; nothing here keeps the default below the max.
    /// </summary>
    public float DefaultStamina { get { return m_DefaultStamina; } }

    /// <summary>
    /// プレイヤーのスタミナの最大値
    /// </summary>
    [SerializeField]
    [Header("最大体力")]
    private float m_MaxStamina;
    public float MaxStamina { get { return m_MaxStamina; } }

    /// <summary>
    /// プレイヤーのファイト時に減っていくスタミナの割合
    /// </summary>
    [SerializeField]
    [Header("ファイト中の体力減少")]
    private float[] m_FightDecreaseStamina;
    /// <summary>
    /// A list of decrease rates for the fight, with one entry per row of the list.
    /// </summary>
    public float[] FightDecreaseStamina { get { return m_FightDecreaseStamina; } }

    /// <summary>
    /// ゲーム中の回復量
    /// </summary>
    [SerializeField]
    [Header("ゲーム中の体力の回復")]
    private float m_GameRecoveryStamina;
    public float GameRecoveryStamina { get { return m_GameRecoveryStamina; } }

    /// <summary>
    /// 体力初期値のセッター
    /// </summary>
    /// <param name="listObject">体力初期値</param>
    public void SetDefaultStamina(float listObject)
    {
        m_DefaultStamina = listObject;
    }

    /// <summary>
    /// 最大体力のセッター
    /// </summary>
    /// <param name="listObject">最大体力</param>
    public void SetMaxStamina(float listObject)
    {
        m_MaxStamina = listObject;
    }

    /// <summary>
    /// ファイト中の体力減少のセッター
    /// </summary>
    /// <param name="listObject">ファイト中の体力減少のリスト</param>
    public void SetFightDecreaseStamina(List<float> listObject)
    {
        // Replaces the array with a copy of the list, in its order.
        m_FightDecreaseStamina = listObject.ToArray();
    }

    /// <summary>
    /// ゲームが進む毎の回復量のセッター
    /// </summary>
    /// <param name="listObject">回復量</param>
    public void SetGameRecoveryStamina(float listObject)
    {
        m_GameRecoveryStamina = listObject;
    }
};
