/*
 * Holds lure tuning values as a ScriptableObject asset in private serializable groups, read
 * through properties and helper methods. Lure sets and the initial lures are stored as bitmasks in
 * which lure number n is bit 1 << n. The set lookups scan the set array in order and stop at the
 * first mask that has that bit. Strengthening limits scale a stored min–max range by a
 * caller-given magnification, and hook strength is the stored base correction times the strength
 * divided by 10, so a strength of 25 gives the correction × 2.5.
 */
using UnityEngine;


/* ルアーのパラメータ */
public class LureSettingParameter : ScriptableObject
{
	[Header( "/-----------ルアーの共通項目-------------/" )]
	[SerializeField] CommonLureParameter m_CommonLureParameter;
	[System.Serializable]
	class CommonLureParameter
	{
		/// <summary>
		/// Both this single depth and the per-lure m_EachMaxWaterDepth array are exposed unchanged;
		/// which one applies is decided where they are read.
		/// </summary>
		[Header( "ルアーの最大水深" )]
		public float m_MaxWaterDepth;

		//ルアー毎の最大水深
		[Header("ルアー毎の最大水深")]
		public float[] m_EachMaxWaterDepth;

		//地面に当たった時の高度誌補正
		[Header("地面に当たった時の高さ補正")]
		public float m_HitGroundCorrection;

		//ルアー別の共通項目配列
		[Header("ルアー別の共通項目")]
		public CommonLureSeparateParameter[] m_CommonLureSeparateParameter;

		//食いつき時のルアーの大きさ
		[Header("食付き時のルアーの大きさ")]
		public Vector3 m_HitLureScale;


		/// <summary>
		/// Each of these three ranges is read only through the Strengthening methods, which
		/// multiply Min and Max by the same magnification.
		/// </summary>
		[Header("ルアーのパワー強化限界値",order =1)]
		[SerializeField]public CommonClass.MaxMinParameter_Single m_StrengtheningLimitPower;

		[Header("ルアーの影響距離限界値")]
		[SerializeField]public CommonClass.MaxMinParameter_Single m_StrengtheningLimitRange;

		[Header("ルアーのフック強度限界値")]
		[SerializeField]public CommonClass.MaxMinParameter_Single m_StrengtheningLimitHook;

		//フック強度の補正値の基本値
		[Header("フック強度の補正値の基本値")]
		public float m_HookStrangeCorrection;

		//最初に装備するルアー
		[Header("初期装備ルアー")]
		public BassLure.LureType m_InitEquipLure;
	}



	//個別のルアーの共通項目
	[System.Serializable]
	class CommonLureSeparateParameter
	{
		//この配列の順番でルアーのタイプが決まる
		[Header("ルアーの名前")]
		[SerializeField] string m_Name;
	}


	//ルアーのセットの項目
	[Header( "/-----------ルアーセットの項目-------------/" )]
	[SerializeField] LureSetParameter m_LureSetParameter;
	/// <summary>
	/// Each array element is one lure set, a mask whose bits mark the lure numbers it contains.
	/// </summary>
	[System.Serializable]
	class LureSetParameter
	{
		//ルアーのセット
		[Header("ルアーのセット")]
		[SerializeField][EnumMask]public GameManager.LureConditionType[] m_LureSet;
	}

	//ゲーム以外でのルアーの共通項目
	[Header("/-----------ゲーム以外でのルアーの共通項目-------------/")]
	[SerializeField] CommonLureOtherParameter m_CommonLureOtherParameter;
	[System.Serializable]
	class CommonLureOtherParameter
	{
		//ルアーのセット
		[Header("初期に貰えるルアー")]
		[SerializeField][EnumMask]public BassLure.LureType m_InitLureSet;
	}



	/* Common */
	public float Common_MaxWaterDepth { get { return m_CommonLureParameter.m_MaxWaterDepth; } }

	/* ルアー毎の最大水深 */
	public float[] Common_EachMaxWaterDepth { get { return m_CommonLureParameter.m_EachMaxWaterDepth; } }

	/* 地面に当たった時の高さ補正 */
	public float Common_HitGroundCorrection { get { return m_CommonLureParameter.m_HitGroundCorrection; } }

	/* 食付き時のルアーの大きさ */
	public Vector3 Common_HitLureScale { get { return m_CommonLureParameter.m_HitLureScale; } }

	/* 初期装備ルアー */
	public BassLure.LureType Common_InitEquipLure { get { return m_CommonLureParameter.m_InitEquipLure; } }


	/* ルアーのセット */
	public int GetLureConditionSet( int lureNum )
	{

		for( int i = 0; i < m_LureSetParameter.m_LureSet.Length; i++ ) {

			// << binds tighter than &, so this tests bit lureNum of the mask: lureNum 2 gives 4,
			// and a set of 6 (bits 1 and 2) matches.
			if( ((int)m_LureSetParameter.m_LureSet[i] & 1 << lureNum) != 0 ) {
				// The first matching set wins, so if a lure's bit appears in several sets, the
				// later ones are never returned.
				return (int)m_LureSetParameter.m_LureSet[i];
			}
		}
		// Also the result for an empty set array.
		return -1;
	}

	/* ルアーのセットの配列番号を返す */
	public int GetLureConditionSetNum( int lureNum )
	{

		for( int i = 0; i < m_LureSetParameter.m_LureSet.Length; i++ ) {
			// Same test and scan order as GetLureConditionSet, so for a given lure both methods
			// refer to the same set entry, or both return -1.
			if( ((int)m_LureSetParameter.m_LureSet[i] & 1 << lureNum) != 0 ) {
				return i;
			}
		}
		return -1;
	}


	/* ルアーのパワー強化上限 */
	public float StrengtheningLimitPower_Max( float magnification ) { return m_CommonLureParameter.m_StrengtheningLimitPower.Max * magnification; }
	public float StrengtheningLimitPower_Min( float magnification) { return m_CommonLureParameter.m_StrengtheningLimitPower.Min * magnification; } 


	/* ルアーのフック強さ強化上限 */
	public float StrengtheningLimitHook_Max( float magnification ) { return m_CommonLureParameter.m_StrengtheningLimitHook.Max * magnification; }
	public float StrengtheningLimitHook_Min( float magnification ) { return m_CommonLureParameter.m_StrengtheningLimitHook.Min * magnification; }


	/* ルアーの影響距離強化上限 */
	public float StrengtheningLimitRange_Max( float magnification ) { return m_CommonLureParameter.m_StrengtheningLimitRange.Max * magnification; }
	public float StrengtheningLimitRange_Min( float magnification ) { return m_CommonLureParameter.m_StrengtheningLimitRange.Min * magnification; }



	/* ルアーの強化上限値 */
	public float EnhancementLimitPower_Max( float magnification ) { return StrengtheningLimitPower_Max( magnification ) - StrengtheningLimitPower_Min( magnification ); }
	/// <summary>
	/// Gives the span of the scaled range, equal to (Max − Min) × magnification: Min 2, Max 5 and
	/// magnification 1.5 give 7.5 − 3 = 4.5.
	/// </summary>
	public float EnhancementLimitRange_Max( float magnification ) { return StrengtheningLimitRange_Max( magnification ) - StrengtheningLimitRange_Min( magnification ); }

	/* ルアーのHookの強度値を返す */
	public float GetHookStrange( int Strange ) { float aStrange = (float)Strange/10.0f;return m_CommonLureParameter.m_HookStrangeCorrection * aStrange; }


	/* ルアーの初期設定時か判定する */
	public bool GetInitLureSet( int lureNum )
	{
		// True when bit lureNum of m_InitLureSet is set, using the same bit layout as the lure
		// sets above.
		return (((int)m_CommonLureOtherParameter.m_InitLureSet & 1 << lureNum) == 0) ? false : true;
	}
}
