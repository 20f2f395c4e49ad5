/*
 * Holds casting and experience tuning values edited as a Unity asset and exposes them through
 * read-only properties. GetEXPCorrection is the only computed member: it compares a level with the
 * stored threshold and returns either the stored correction factor or a neutral 1.
 */
using UnityEngine;
using Types;

public class PlayerSettingParameter : ScriptableObject
{
    [HeaderAttribute( "/---------キャスティング時のパラメーター----------/" )]
    [SerializeField]
    private CastingParameter m_CastingParameter;

    [HeaderAttribute( "/---------プレイヤーのステータスに関わるパラメーター----------/" )]
    [SerializeField]
    private StatusParameter m_StatusParameter;

    /// <summary>
    /// キャスティング時の最大角度
    /// </summary>
    public float MaxCastingAngle
    {
        get { return m_CastingParameter.MaxCastingAngle; }
    }

    /// <summary>
    /// キャスティング時の最大移動速度
    /// </summary>
    public float MaxCastingMoveSpeed 
    {
        get { return m_CastingParameter.MaxCastingMoveSpeed; }
    } 

    /// <summary>
    /// キャストが投げられるまでのホールド時間
    /// </summary>
    public float CastHoldTime
    {
        get { return m_CastingParameter.CastHoldTime; }
    }

    /// <summary>
    /// キャスティング時のボートに対するローカル座標
    /// </summary>
    public Vector3 CastingLocalPosition
    {
        get { return m_CastingParameter.CastingLocalPosition; }
    }

    /// <summary>
    /// EXPの補正を入れるレベル
    /// </summary>
    public int EXPCorrectionLevel
    {
        get { return m_StatusParameter.EXPCorrectionLevel; }
    }

    /// <summary>
    /// EXPの補正値
    /// </summary>
    public float EXPCorrectionVolume 
    {
        get { return m_StatusParameter.EXPCorrectionVolume; }
    }

    #region get属性

    /// <summary>
    /// 現在の経験値補正値取得処理
    /// </summary>
    /// <param name="Lv">計算したい部分のレベル</param>
    /// <returns></returns>
    public float GetEXPCorrection( int Lv )
    {
        // Levels up to and including EXPCorrectionLevel get EXPCorrectionVolume, and higher ones
        // get 1. With a threshold of 10 and a volume of 1.5, level 10 returns 1.5 and level 11
        // returns 1. A threshold of 0 or less leaves every positive level at 1.
        return Lv <= m_StatusParameter.EXPCorrectionLevel ? m_StatusParameter.EXPCorrectionVolume : 1;
    }

    #endregion

    #region class

    [System.Serializable]
    private class CastingParameter
    {
        /// <summary>
        /// Range limits only the inspector slider to 0–360; MaxCastingAngle returns the stored
        /// value unclamped.
        /// </summary>
        [HeaderAttribute( "キャスティングの最大アングル" )]
        [RangeAttribute( 0, 360 )]
        public float MaxCastingAngle;         //最大範囲
        [HeaderAttribute( "最大移動スピード" )]
        public float MaxCastingMoveSpeed;        //移動スピード
        [HeaderAttribute( "キャスト時の放出待機時間" )]
        public float CastHoldTime;				//キャストが投げられるまでのホールド時間
        [HeaderAttribute( "キャスティング時のボートに対する相対座標" )]
        public Vector3 CastingLocalPosition;   //ボートのローカル座標
    }

    [System.Serializable]
    private class StatusParameter
    {
        [HeaderAttribute( "補正値を入れる最大レベル" )]
        public int EXPCorrectionLevel;
        [HeaderAttribute( "次のレベルの補正値" )]
        public float EXPCorrectionVolume;
    }

    #endregion
}
