/*
 * Holds the game's tuning values as a ScriptableObject asset, grouped into serializable nested
 * classes that are edited in the Inspector and exposed through read-only properties. Most
 * properties return a stored value unchanged. A few derive one: the jump tension limit turns a
 * 0–100 percentage into a fraction, and the two fight line-length corrections fall back to 1
 * unless FishManager reports a fight. The tackle level text is chosen by the current language, and
 * the combo winding factor multiplies a per-size rate by a clamped combo count.
 */
using UnityEngine;

/* ゲーム全体のパラメータ */
public class GameSettingParameter : ScriptableObject
{
	/// <summary>
	/// Private nested group, so callers reach these five preview values only through the
	/// pass-through properties below it.
	/// </summary>
	[System.Serializable]
	class PreviewParameter
	{
		[Header("最初の待ち時間")]
		public float FirstWaitTime;
		[Header("キャスト時の待ち時間")]
		public float CastWaitTime;
		[Header("リトリーブの待ち時間")]
		public float RetrieveWaitTime;
		[Header("リトリーブの時間")]
		public float RetrieveTime;
		[Header("終了する長さ")]
		public float EndLine;
	}
	[Header("/=============プレビューのパラメータ===============/")]
	[SerializeField] PreviewParameter mPreviewParame;

	public float FirstWaitTime { get { return mPreviewParame.FirstWaitTime; } }
	public float CastWaitTime { get { return mPreviewParame.CastWaitTime; } }
	public float RetrieveWaitTime { get { return mPreviewParame.RetrieveWaitTime; } }
	public float RetrieveTime { get { return mPreviewParame.RetrieveTime; } }
	public float EndLine { get { return mPreviewParame.EndLine; } }


	/* ファイト中の操作時 */
	[System.Serializable]
	public class FightControlParameter
	{
		[Header("ファイト中魚が中央に来た時にロッドをタッチできる回数")]
		public int m_RodCenterTouchCount; //ロッド中央をタッチできる回数

		/// <summary>
		/// Limited to 0–100 by the Inspector slider, but FightControl_LineNumRedDecision returns it
		/// as the raw integer, unlike the jump tension limit, which is scaled to a fraction.
		/// </summary>
		[Header("ライン表記が点滅するタイミング")]
		[Range( 0, 100 )]
		public int m_LineNumRedDecision;
		[Header("テンションの高い時の表示の速さ")]
		public float m_TensionHighSpeed;
		[Header("ライン表記のフォントサイズ")]
		public float m_LineFontParameter;
		/// <summary>
		/// A multiplier on m_LineFontParameter per the headers, not a font size of its own; both
		/// are returned unchanged.
		/// </summary>
		[Header("点滅している時のライン表記のフォントサイズ倍率")]
		public float m_DecisionLineFontParameter;
		[Header("点滅のスピード")]
		public float m_DecisionLineFlashingSpeed;

		//リトリーブ時の最初の判定
		[Header("リールボタンの押した瞬間の巻いている時間")]
		public CommonClass.MaxMinParameter_Single m_OnRetrieveTime;

		//テンションMAXの状態でリトリーブのボタンを押した時の巻いている時間判定
		[Header("テンションがMAXの時の↑の時間の制限判定用")]
		public float m_MaxTensionOnRetrieveTimeDecision;
		/// <summary>
		/// Pairs with m_MaxTensionOnRetrieveTimeDecision above; both are returned unchanged by the
		/// FightControl_MaxTensionOnRetrieveTime properties.
		/// </summary>
		[Header("↑の判定に入った時の時間補正値")]
		public float m_MaxTensionOnRetrieveTimeCorrection;


		//魚の体力がゼロになっている時のテンションの最大値補正
		[Header("魚の体力がゼロになった時のテンションの最大値補正")]
		public float m_ZeroLifeTensionMaxCorrection;

		/// <summary>
		/// Entered as a percentage on a 0–100 slider; FightControl_JumpTensionMaxRate multiplies it
		/// by 0.01, so an Inspector value of 40 reaches callers as 0.4.
		/// </summary>
		[Header("魚がジャンプしてコマンドに成功した時のテンションの上昇率限界")]
		[Range( 0f, 100f )]
		public float m_JumpTensionMaxRate;

		/// <summary>
		/// Unlike the limit above, this rate is returned unscaled, so it is not on the same
		/// percentage footing as m_JumpTensionMaxRate.
		/// </summary>
		[Header("魚がジャンプしてコマンドに成功した時のテンションの上昇率")]
		public float m_JumpTensionRate;

	}
	[Header("/==========ファイト中のコントロール用===========/", order = 0)]
	[SerializeField] FightControlParameter m_FightControlParam;



	/* ライン関係のパラメータ */
	[System.Serializable]
	public class LineParameter
	{
		[Header("キャスティング,リトリーブ中の距離の補正値")]
		public float m_CastLineLengthCorrection;

		/// <summary>
		/// GetFightLineLengthCorrection returns this only while FishManager reports a fight and
		/// yields 1 at other times, so a caller that multiplies by it leaves the length unchanged
		/// outside a fight.
		/// </summary>
		[Header("ファイト中の距離の補正値(上げ)")]
		public float m_AddFightLineLengthCorrection;

		/// <summary>
		/// Counterpart used by GetSubFightLineLengthCorrection, with the same fallback to 1 outside
		/// a fight.
		/// </summary>
		[Header("ファイト中の距離の補正値（下げ）")]
		public float m_SubFightLineLengthCorrection;

		/// <summary>
		/// Indexed by (int)SchoolChild.SizeType in GetFightComboSubLineCorrection, so the entry
		/// order must follow that enum and the array needs an entry for every size passed in, or
		/// the lookup throws IndexOutOfRangeException.
		/// </summary>
		[Header("ファイト中のコンボによる巻取り量の倍率(0:モンスター 1:ビッグ 2:ミドル 3:スモール)")]
		public float[] m_FightComboSubLineCorrection;

		/// <summary>
		/// Used as a clamp bound: the combo count is clamped to 0..m_FightComboSubLineMax+1 before
		/// multiplying. With a max of 5 and a per-size rate of 0.2, a combo of 9 gives 0.2 × 6 =
		/// 1.2, and a negative count gives 0.
		/// </summary>
		[Header("ファイト中のコンボによる巻取り量の最大コンボ数")]
		public int m_FightComboSubLineMax;

		[Header("ファイト中のリトリーブ速度")]
		public float m_FightRetrieveSpeed;

		/// <summary>
		/// Paired with m_FightSmallRetrieveSpeedDecision below, which the headers describe as the
		/// distance at or below which this correction applies; both are returned unchanged.
		/// </summary>
		[Header("～メートル以下のリトリーブ速度の補正値")]
		public float m_FightSmallRetrieveSpeedCorrection;
		[Header("～メートル以下のリトリーブ速度の判定値")]
		public float m_FightSmallRetrieveSpeedDecision;

		[Header("魚を釣り上げた時のリトリーブスピード")]
		public float m_LandFishSpeedCorrection;

		[Header("魚を釣り上げた時のリトリーブスピーの減速倍率")]
		public float m_LandFishSpeedSubCorrection;

		/// <summary>
		/// Stored as a Unity Color, so the Inspector's color field sets it, alpha included.
		/// </summary>
		[Header("ラインの危険領域の色")]
		public Color m_DangerousZoneColor;
	}
	[Header("/==========ラインのパラメータ===========/", order = 0)]
	[SerializeField] LineParameter m_LineParameter;


	/* ソナー関係のパラメータ */
	[System.Serializable]
	public class SonarParameter
	{
		[Header("ソナーのレンジ")]
		public float m_RangeRate;

		/// <summary>
		/// Indexed by (int)SonarManager.SonarIconType in GetSonarIconSprite, so sprites must be
		/// laid out in the enum's order. Sonar_IconSprite returns this same array object, so
		/// element changes made through it are seen by every later read.
		/// </summary>
		[Header("ソナーアイコンのテクスチャ")]
		public Sprite[]	m_SonarIconSprite;
	}
	[Header("/==========ソナーのパラメータ===========/", order = 0)]
	[SerializeField]SonarParameter m_SonarParameter;


	/* 餌巻き関係のパラメータ */
	[System.Serializable]
	public class BaitWindingParameter
	{
		/// <summary>
		/// Offset the header describes as relative to the player; BaitWinding_FirstPos returns it
		/// unchanged.
		/// </summary>
		[Header("エフェクトの初期位置(プレイヤーを基準とした位置)")]
		public Vector3 m_FirstPos;

		[Header("エフェクトまでの待機時間")]
		public float m_WaitTime;
		[Header("エフェクトオブジェクトが消える時間")]
		public float m_WaitDeleteTime;
	}
	[Header("/==========餌巻きのパラメータ===========/", order = 0)]
	[SerializeField] BaitWindingParameter m_BaitWindingParameter;

	/* タックル選択関係のパラメータ */
	[System.Serializable]
	public class TackleSelectParameter
	{
		/// <summary>
		/// Japanese and English texts are kept side by side; GetTackleLevelText returns one of them
		/// per call.
		/// </summary>
		[Header("タックルが貰えるレベルのText(日本語)")]
		public string m_TackleLevelText_jp;

		[Header("タックルが貰えるレベルのText(英語)")]
		public string m_TackleLevelText_en;
	}
	[Header("/==========タックル選択のパラメータ===========/", order = 0)]
	[SerializeField]TackleSelectParameter m_TackleSelectParameter;

	public string GetTackleLevelText()
	{
		// Any language for which NotJapaneseLanguage is true gets the English text, so there is no
		// text for other languages. The check runs on every call, so a language change is picked
		// up at the next read.
		if( LanguageManager.Instance.NotJapaneseLanguage() ) {
			return m_TackleSelectParameter.m_TackleLevelText_en;
		}
		else {
			return m_TackleSelectParameter.m_TackleLevelText_jp;
		}
	}


	/* アイテム関係のパラメータ */
	[System.Serializable]
	public class ItemSelectParameter
	{
		[Header("リワード動画で貰えるコイン数")]
		public int m_RewardCoinNum;
	}
	[Header("/==========アイテムのパラメーター===========/", order = 0)]
	[SerializeField]ItemSelectParameter m_ItemSelectParameter;


	/* 振動関係のパラメータ */
	[System.Serializable]
	public class GamesVibrationParameter
	{
		/// <summary>
		/// Each vibration setting is a long returned unchanged by the matching Vibration_ property,
		/// one property per field.
		/// </summary>
		[Header("フィッシュオン")]
		public long m_FishOn;
		[Header("フックオフ")]
		public long m_HookOff;
		[Header("ジャンプ時(水中から飛び出し)")]
		public long m_JumpFirst;
		[Header("ジャンプ時(水面に落ちた時)")]
		public long m_JumpEnd;
		[Header("釣り上げ時")]
		public long m_FightEnd;
		[Header("着水時")]
		public long m_SplashDown;
		[Header("評価時")]
		public long m_Evaluationn;
		[Header("評価時(パーフェクト)")]
		public long m_PerfectEvaluationn;
		[Header("左右に引っ張っている時")]
		public long m_MovePull;
		[Header("餌巻き")]
		public long m_BaitWinding;
	}
	[Header("/==========振動のパラメーター===========/", order = 0)]
	[SerializeField]GamesVibrationParameter m_GamesVibrationParameter;


	/* ループ時の振動関係のパラメータ */
	[System.Serializable]
	public class VibrationLoopParameter
	{
		/// <summary>
		/// Interval between vibrations while the fish is pulled left or right, per the section
		/// header; kept apart from m_MovePull, which holds the vibration value itself.
		/// </summary>
		[Header("左右に引っ張っている時の時間感覚")]
		public float m_MovePullWaitTime;
	}
	[Header("/==========振動の時間間隔パラメーター===========/", order = 0)]
	[SerializeField] VibrationLoopParameter m_VibrationLoopParameter;


	/* 振動関係のパラメータ */
	[System.Serializable]
	public class VibrationWaitParameter
	{
		/// <summary>
		/// Wait time paired with m_JumpEnd in the vibration group; returned unchanged by
		/// Vibration_JumpEndWaitTime.
		/// </summary>
		[Header("ジャンプ時(水面に落ちた時)時の待ち時間")]
		public float m_JumpEndWaitTime;
	}
	[Header("/==========振動の待ち時間パラメーター===========/", order = 0)]
	[SerializeField] VibrationWaitParameter m_VibrationWaitParameter;

	/* 共通GUI関係のパラメータ */
	[System.Serializable]
	public class CommonGUIParameter
	{
		[Header("スタミナGUIテキストの切り替え時間")]
		public float m_StaminaGUITextChangeTime;
	}
	[Header("/==========GUIのパラメーター===========/", order = 0)]
	[SerializeField] CommonGUIParameter m_CommonGUIParameter;

	/* NPC関係のパラメータ */
	[System.Serializable]
	public class NPCParameter
	{
		[Header("釣果のランダム判定時間の補正値")]
		public float m_RandomTimeCorrection;
	}
	[Header("/==========NPCのパラメータ===========/", order = 0)]
	[SerializeField] NPCParameter m_NPCParameter;



	/* ファイト中か判定して、ライン量を補正するかを返す */
	public float GetFightLineLengthCorrection() { return Singleton<FishManager>.Instance.IsFighting ? m_LineParameter.m_AddFightLineLengthCorrection : 1f; }
	/// <summary>
	/// Both correction getters query Singleton&lt;FishManager&gt;.Instance.IsFighting at call time
	/// rather than caching it, so the result changes as soon as a fight starts or ends; outside a
	/// fight they return 1.
	/// </summary>
	public float GetSubFightLineLengthCorrection() { return Singleton<FishManager>.Instance.IsFighting ? m_LineParameter.m_SubFightLineLengthCorrection : 1f; }



	/* FishFinderのアイコンの取得 */
	public Sprite GetSonarIconSprite( SonarManager.SonarIconType sonarIconType ) { return m_SonarParameter.m_SonarIconSprite[(int)sonarIconType]; }



	/* リトリーブの最初の洗濯肢の判定時間 */
	public float FightControl_m_OnRetrieveTime_Min { get { return m_FightControlParam.m_OnRetrieveTime.Min; } }
	/// <summary>
	/// Together with the Min property above, exposes both ends of the m_OnRetrieveTime range as
	/// separate floats.
	/// </summary>
	public float FightControl_m_OnRetrieveTime_Max { get { return m_FightControlParam.m_OnRetrieveTime.Max; } }

	/* リトリ－ブがMAXテンションの時の判定時間 */
	public float FightControl_MaxTensionOnRetrieveTimeDecision { get { return m_FightControlParam.m_MaxTensionOnRetrieveTimeDecision; } }
	/// <summary>
	/// Time value applied once the max-tension retrieve check above is met; returned unchanged like
	/// the decision value.
	/// </summary>
	public float FightControl_MaxTensionOnRetrieveTimeCorrection { get { return m_FightControlParam.m_MaxTensionOnRetrieveTimeCorrection; } }


	/* 魚の体力がゼロになった時のテンションの最大値補正 */
	public float FightControl_ZeroLifeTensionMaxCorrection { get { return m_FightControlParam.m_ZeroLifeTensionMaxCorrection; } }

	/* 魚がジャンプした時のコマンド成功時のテンション上昇の限界 */
	public float FightControl_JumpTensionMaxRate { get { return m_FightControlParam.m_JumpTensionMaxRate * 0.01f; } }

	/* 魚がジャンプした時のコマンド成功時のテンション上昇率 */
	public float FightControl_JumpTensionRate { get { return m_FightControlParam.m_JumpTensionRate; } }

	/* ファイト中魚が中央に来た時にロッドをタッチできる回数 */
	public int FightControl_RodCenterTouchCount { get { return m_FightControlParam.m_RodCenterTouchCount; } }

	/* ラインの赤色表記の位置 */
	public int FightControl_LineNumRedDecision { get { return m_FightControlParam.m_LineNumRedDecision; } }

	/* テンションの高い時の表示の速さ */
	public float FightControl_TensionHighSpeed { get { return m_FightControlParam.m_TensionHighSpeed; } }

	/* ライン表記のフォントサイズ */
	public float FightControl_LineFontParameter { get { return m_FightControlParam.m_LineFontParameter; } }

	/* ライン表記が点滅してる時のサイズの倍率 */
	public float FightControl_DecisionLineFontParameter { get { return m_FightControlParam.m_DecisionLineFontParameter; } }

	/* ライン表記が点滅する速さ */
	public float FightControl_DecisionLineFlashingSpeed { get { return m_FightControlParam.m_DecisionLineFlashingSpeed; } }




	/* キャスティング時の距離の補正値 */
	public float Line_CastLineLengthCorrection { get { return m_LineParameter.m_CastLineLengthCorrection; } }

	/* ファイト中のリトリーブ速度 */
	public float Line_FightRetrieveSpeed { get { return m_LineParameter.m_FightRetrieveSpeed; } }

	/* ～メートル以下のリトリーブ速度の補正値 */
	public float Line_FightSmallRetrieveSpeedCorrection { get { return m_LineParameter.m_FightSmallRetrieveSpeedCorrection; } }


	/* ～メートル以下のリトリーブ速度の判定値 */
	public float Line_FightSmallRetrieveSpeedDecision { get { return m_LineParameter.m_FightSmallRetrieveSpeedDecision; } }

	/* 魚を釣り上げた時のリトリーブスピード */
	public float Line_LandFishSpeedCorrection { get { return m_LineParameter.m_LandFishSpeedCorrection; } }

	/* 魚を釣り上げた時のリトリーブスピーンの減速倍率 */
	public float Line_LandFishSpeedSubCorrection { get { return m_LineParameter.m_LandFishSpeedSubCorrection; } }

	/* ラインの危険領域の色 */
	public Color LineDangerousZoneColor { get { return m_LineParameter.m_DangerousZoneColor; } }



	/* ソナーのレンジ */
	public float Sonar_RangeRate { get { return m_SonarParameter.m_RangeRate; } }

	/* ソナーのアイコンのスプライト */
	public Sprite[] Sonar_IconSprite { get { return m_SonarParameter.m_SonarIconSprite; } }


	/* ファイト中のコンボによる距離の補正倍率 */
	public float GetFightComboSubLineCorrection( SchoolChild.SizeType size, int perfectCount ) { return m_LineParameter.m_FightComboSubLineCorrection[(int)size] * Mathf.Clamp(perfectCount,0,m_LineParameter.m_FightComboSubLineMax+1); }

	/* 餌巻き中のエフェクトの位置 */
	public Vector3 BaitWinding_FirstPos { get { return m_BaitWindingParameter.m_FirstPos; } }

	/* 餌巻きのエフェクトが出るまでの時間 */
	public float BaitWinding_WaitTime { get { return m_BaitWindingParameter.m_WaitTime; } }


	/* 餌巻きのエフェクトが消えるまでの時間 */
	public float BaitWinding_WaitDeleteTime { get { return m_BaitWindingParameter.m_WaitDeleteTime; } }


	//リワード動画で貰えるコインの数
	public int ItemSelect_RewardCoinNum { get { return m_ItemSelectParameter.m_RewardCoinNum; } }

	//フィッシュオン
	public long Vibration_FishOn { get { return m_GamesVibrationParameter.m_FishOn; } }
	//フックオフ
	public long Vibration_HookOff { get { return m_GamesVibrationParameter.m_HookOff; } }
	//ジャンプ時(水中から飛び出し)
	public long Vibration_JumpFirst { get { return m_GamesVibrationParameter.m_JumpFirst; } }
	//ジャンプ時(水面に落ちた時)
	public long Vibration_JumpEnd { get { return m_GamesVibrationParameter.m_JumpEnd; } }
	//釣り上げ時
	public long Vibration_FightEnd { get { return m_GamesVibrationParameter.m_FightEnd; } }
	//着水時
	public long Vibration_SplashDown { get { return m_GamesVibrationParameter.m_SplashDown; } }
	//評価時
	public long Vibration_Evaluationn { get { return m_GamesVibrationParameter.m_Evaluationn; } }
	//評価時(パーフェクト)
	public long Vibration_PerfectEvaluationn { get { return m_GamesVibrationParameter.m_PerfectEvaluationn; } }
	//左右に引っ張っている時
	public long Vibration_MovePull { get { return m_GamesVibrationParameter.m_MovePull; } }
	//餌巻き
	public long Vibration_BaitWinding { get { return m_GamesVibrationParameter.m_BaitWinding; } }


	//左右に引っ張っている時のウェイト
	public float Vibration_MovePullWaitTime { get { return m_VibrationLoopParameter.m_MovePullWaitTime; } }

	//ジャンプ時(水面に落ちた時)待ちの時間
	public float Vibration_JumpEndWaitTime { get { return m_VibrationWaitParameter.m_JumpEndWaitTime; } }

	//スタミナGUIのテキスト切り替え時間間隔
	public float GUI_StaminaGUITextChangeTime { get { return m_CommonGUIParameter.m_StaminaGUITextChangeTime; } }

	//NPCの釣果のランダム判定時間の補正値
	public float NPC_RandomTimeCorrection { get { return m_NPCParameter.m_RandomTimeCorrection; } }

}
