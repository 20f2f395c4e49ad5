/*
 * Draws the line-tension gauge in every LateUpdate from FishManager's tension value, which runs on
 * a 0–1000 scale. The black bar shrinks as tension rises, the hook marker slides across, and the
 * hook's Animator switches between three shake motions at fixed thresholds. Start records the
 * hook's starting position, and OnEnable flags the hook sprite's local Y to be reset to 0 on the
 * next frame. In debug mode the gauge can be frozen.
 */
using UnityEngine;

using garmebex.CsvToAryEnum;
using DraraNix.Status;
using DraraNix;

/// <summary>
/// テンションゲージの処理
/// </summary>
public class TensionGauge : MonoBehaviour
{
	// 定数
	public enum MotionIndex : int
	{
		NoMotion = 0,
		Yure00 = 1,
		Yure01 = 2,
		Num = 3
	};

	// シリアライズ変数
	[SerializeField]
	private tk2dSprite m_BlackBar;
	[SerializeField]
	private GameObject m_HookAnimation;
	[SerializeField]
	private GameObject m_HookSprite;

	// 変数
	private Vector3 mInitHookPos;
	private float mMoveWidth;

	private int mMotionIndex = 0;
	// モーションの切り替え用
	private string[] MotionName = new string[] { "NoMotion", "Yure00", "Yure01" };

	// Hookの位置の初期化
	private bool mHookSpriteInitPosFlag;

	/// <summary>
	/// 開始関数
	/// </summary>
	void Start()
	{
		mInitHookPos = m_HookAnimation.transform.position;
		// The hook travels from its start x to the mirrored position −x; e.g. a start x of −3
		// gives a width of 6, ending at x 3 at full tension.
		mMoveWidth = -mInitHookPos.x * 2;
	}

	/// <summary>
	/// 有効時　有効になった時
	/// </summary>
	void OnEnable()
	{
		// 位置を初期化
		mHookSpriteInitPosFlag = true;
	}

	/// <summary>
	/// 更新関数 遅延更新
	/// </summary>
	void LateUpdate()
	{
		if (Singleton<DebugManager>.Instance.DebugParams.IsDebugMode)
		{
			if (Singleton<DebugManager>.Instance.debugHookGaugeStop)
			{
				return;
			}
		}
		// 1000を0~1に
		float t = Singleton<FishManager>.Instance.getTensionGaugeValue() / 1000.0f;
		float t2 = 1.0f - t;

		m_BlackBar.transform.localScale = new Vector3(t2, 1, 1);
		m_HookAnimation.transform.position = mInitHookPos + new Vector3(mMoveWidth, 0, 0) * t;

		// 画面サイズに合わせて補正
		float wRatio = Screen.width / Bass3Define.OriginalWidth;
		float hRatio = Screen.height / Bass3Define.OriginalHeight;
		m_HookSprite.transform.localPosition *= hRatio;

		if (mHookSpriteInitPosFlag)
		{
			mHookSpriteInitPosFlag = false;
			m_HookSprite.transform.SetLocalPositionY(0);
		}

		// Below 0.33 there is no shake, from 0.33 to 0.66 Yure00 plays, and above 0.66 Yure01
		// plays.
		if (t < 0.33f)
		{
			changeMotion((int)MotionIndex.NoMotion);
		}
		else if (0.33f <= t && t <= 0.66f)
		{
			changeMotion((int)MotionIndex.Yure00);
		}
		else
		{
			changeMotion((int)MotionIndex.Yure01);
		}
	}

	/// <summary>
	/// モーションを変更する
	/// </summary>
	/// <param name="motionIndex"> モーション番号 </param>
	private void changeMotion(int motionIndex)
	{
		// Every motion bool is cleared before the chosen one is set, so only one is true at a
		// time; MotionName is ordered to match MotionIndex. Without an Animator nothing changes.
		for (int changeCnt = 0; changeCnt < MotionName.Length; changeCnt++)
		{
			if (m_HookSprite.GetComponent<Animator>())
			{
				m_HookSprite.GetComponent<Animator>().SetBool(MotionName[changeCnt], false);
			}
		}
		if (m_HookSprite.GetComponent<Animator>())
		{
			m_HookSprite.GetComponent<Animator>().SetBool(MotionName[motionIndex], true);
		}
	}
}
