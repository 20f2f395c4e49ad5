/*
 * Runs the reel button during a fish fight. tk2dButton down and up events set touch flags, and
 * Update runs a per-frame state machine that shows or hides the reel handle and guide. Update also
 * spins the handle while Player.ReelIn is on, ends a reel-in once the wound distance is covered,
 * and repeats the tap logic while the button is held. Each tap (TouchDownEvent) or held repeat
 * (TouchingDownEvent) grades the fish's viewport position into perfect, great, good or bad. It
 * then updates the combo, adds to the wound distance, sets the retrieve speed correction and
 * subtracts damage from the fish's life.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

public class ReelRotation : MonoBehaviour
{
    /// <summary>
    /// Combo multipliers by band: index 0 for rCombo 1–4, index 1 for 5–9, index 2 for 10 and up.
    /// The read-only wrapper lets other classes read the entries without replacing them.
    /// </summary>
    public static readonly ReadOnlyCollection<float> ComboAdjustTbl = System.Array.AsReadOnly(new float[]{ 3f, 3.5f, 4f });

    [SerializeField]
    private GameObject ReelHandle;         /*!<リール*/     

    [SerializeField]
    private float rotationSpeed = 1f;      /*!<回転速度*/

    private float angle = Mathf.PI / 2;     /*!<回転角度初期値*/

    [SerializeField]
    private GameObject m_Emission;          /*!<リールガイド*/

    [SerializeField]
    private HitBoxCollision m_HitBoxCollision;

    /// <summary>
    /// Half the width of this object's sprite bounds, taken in Start.
    /// </summary>
    private float radius;
    private int touchIndex = -1;

    [SerializeField]
    private GameObject m_UnderWaterFightCamera;
    private const float ReferenceValue = 2.0f;
    private float mWeightCorrect = 1f;      //魚の重さ区分の係数
    private float mStaminaCorrct = 1f;          //魚のスタミナ残量
    private float mEvaluationCorrct = 1f;
    /// <summary>
    /// Set by either touch handler and cleared when the wound distance is reached or the fish
    /// leaves the hit box. While it is false, Update only shows or hides the guide.
    /// </summary>
    private bool mIsReelInStart;            //リール巻き始めフラグ
    /// <summary>
    /// Reel-in ends once FishDistance falls to mReelInStartDist - mWindingDistance or below; for
    /// example, start 20 with 3 wound ends at 17.
    /// </summary>
    private float mReelInStartDist;         //リールを巻き始めた時の魚と自分の距離
    private float mWindingDistance = 1f;    //リールを巻く長さ
    private Vector3 mFishCross;             //ファイト画面の外積
    [SerializeField]
    private float mIsTouchFlagTimeMax;
    /// <summary>
    /// True from an accepted button press until button up, a fight-end cancel or
    /// GameManager.TouchingReelButtonFlag.
    /// </summary>
    private bool mIsTouchFlag;

    /// <summary>
    /// Marks a single tap whose auto-spin is still counting down in mOneTouchTime; a held repeat
    /// clears it.
    /// </summary>
    private bool mIsOneTouchFlag;
    private float mIsTouchFlagTime;
    /// <summary>
    /// Blocks re-showing the guide after a finished reel-in until the fish has left the hit box
    /// once.
    /// </summary>
    private bool mIsFishOutRange = true;
    /// <summary>
    /// Lockout after a tap. TouchDownEvent ignores new presses until mRepeatedWaitTime, growing by
    /// 30 per second, reaches Bass3Define.RepeatedWaitTimeMax.
    /// </summary>
    private bool mRepeatedFlag;            //AutoReelIn用リピートフラグ
    private float mRepeatedWaitTime;      //AutoReelIn用リビートの待ち時間
    private const float AutoReelRotation = 360.0f;//手動リールの回転速度
    [SerializeField]
    private CommonGUI mCommonGUI;
    private bool mIsReelInGUIEmission = false;
    /// <summary>
    /// Accumulates both while the fish is in and out of the hit box. The handle and guide are
    /// hidden only after it passes AutoReelInEmissionTime (0.3 s), and entering the box again
    /// resets it.
    /// </summary>
    private float mAutoReelInEmissionTimer = 0.0f;
    private const float AutoReelInEmissionTime = 0.3f;
    /// <summary>
    /// Cleared when the fish leaves the hit box or Player.ReelIn is on; read through IsAutoReelIn.
    /// </summary>
    private bool mIsAutoReelIn = false;           //自動巻き上げ機能している時のフラグ
    private BoxCollider mButtonCollider;

    public bool IsReelTouch;        //リールタッチ判定フラグ

    [Header("ダメージUI")]
    [SerializeField]
    private ScaleBouncingAnimation m_DamageUI;

    [Header("ダメージテキスト")]
    [SerializeField]
    private Text m_DamageText;

    /// <summary>
    /// Random duration set on each press. After release it counts down in Update, the handle spins
    /// while it is positive, and Player.ReelIn is dropped once it goes below zero.
    /// </summary>
    private float mOneTouchTime = 0.0f;

    /// <summary>
    /// Order matters: the values index rows of Bass3Define.WidthRange, HeightRange, EvaluationTbl
    /// and TapEvaluation_Decision. The grading loop tries perfect first, and Num is the number of
    /// grades.
    /// </summary>
    public enum Evaluation
    {
        perfect = 0,
        great,
        good,
        bad,
        Num,
    }


    // Use this for initialization
    void Start()
    {

        radius = this.gameObject.GetComponent<tk2dSprite>().GetBounds().size.x / 2;

        tk2dButton button = this.gameObject.GetComponent<tk2dButton>();
        // Presses and releases of the tk2d button drive the tap and hold logic below.
        button.ButtonDownEvent += TouchDownEvent;
        button.ButtonUpEvent   += TouchUpEvent;

        // Cached for RodCollisionSetActive, which tolerates it still being null before Start.
        mButtonCollider = GetComponent<BoxCollider>();
    }

    void OnEnable()
    {
        // The reset runs only when a player exists; Unity objects test false once destroyed or
        // unassigned.
        if (PlayerManager.Instance.Player)
        {
            PlayerManager.Instance.Player.ReelIn = false;
            mIsReelInStart = false;
            Input.multiTouchEnabled = true;
            IsReelTouch = false;
            m_DamageUI.gameObject.SetActive(false);
            mIsOneTouchFlag = false;
            mOneTouchTime = 0;
        }

    }

    void OnDisable()
    {
        IsReelTouch = false;
    }


    // Update is called once per frame
    void Update()
    {

        // In the tutorial, once the fish-on message has ended, this flags
        // InGameGUIManager.IsPerfect every frame the fish is inside the perfect box.
        if (GameManager.Instance.GameStatus == GameManager.GameStatusNum.Tutorial && InGameGUIManager.Instance.IsFishOnMessageEnd)
        {
            Vector3 ViewFightLength = Vector3.zero;
            if (FishManager.Instance.FightFish && m_UnderWaterFightCamera.GetComponent<Camera>())
            {
                // Viewport coordinates run 0 to 1 across the camera view. Without a fight fish or
                // a camera component the point stays (0,0,0).
                ViewFightLength = m_UnderWaterFightCamera.GetComponent<Camera>().WorldToViewportPoint(FishManager.Instance.FightFish.transform.position);
            }
            int i = 0;
            int j = 0;
            int k = 1;
            float WidthLowerRange = 0.0f;
            float WidthUpperRange = 0.0f;
            float HeightLowerRange = 0.0f;
            float HeightUpperRange = 0.0f;
            //パーフェクトはリールガイドの判定呼び出し
            if (ItemManager.Instance.FlagCheckNum((int)ItemManager.ItemName.Item06))
            {
                // Row i = 0 is the perfect box, with column j = 0 the lower bound and k = 1 the
                // upper bound. Each is scaled by ReelBoxRangeRate, so bounds 0.4 and 0.6 at rate
                // 1.5 become 0.6 and 0.9.
                WidthLowerRange = Bass3Define.WidthRange[i, j] * FishManager.Instance.ReelBoxRangeRate;
                WidthUpperRange = Bass3Define.WidthRange[i, k] * FishManager.Instance.ReelBoxRangeRate;
                HeightLowerRange = Bass3Define.HeightRange[i, j] * FishManager.Instance.ReelBoxRangeRate;
                HeightUpperRange = Bass3Define.HeightRange[i, k] * FishManager.Instance.ReelBoxRangeRate;
            }
            else
            {
                WidthLowerRange = Bass3Define.WidthRange[i, j] * FishManager.Instance.ReelBoxRangeRate;
                WidthUpperRange = Bass3Define.WidthRange[i, k] * FishManager.Instance.ReelBoxRangeRate;
                HeightLowerRange = Bass3Define.HeightRange[i, j] * FishManager.Instance.ReelBoxRangeRate;
                HeightUpperRange = Bass3Define.HeightRange[i, k] * FishManager.Instance.ReelBoxRangeRate;
            }
            //判定条件
            if (WidthLowerRange <= ViewFightLength.x && WidthUpperRange >= ViewFightLength.x
            && HeightLowerRange <= ViewFightLength.y && HeightUpperRange >= ViewFightLength.y)
            {
                InGameGUIManager.Instance.IsPerfect = true;
            }
        }

		// The three branches are: fish in the hit box while not reeling shows the guide; fish out
		// of the box while not reeling hides it after the delay; and reeling is handled in the
		// else branch.
		if (m_HitBoxCollision.isHitBox() && mIsReelInStart == false)
		{
			if (mIsReelInGUIEmission == false)
			{
				mAutoReelInEmissionTimer = 0.0f;
				mIsReelInGUIEmission = true;
			}
			if (ReelHandle)
			{
			}

            m_Emission.SetActive(true);
			mAutoReelInEmissionTimer += Time.deltaTime;
		}
		else if (m_HitBoxCollision.isHitBox() == false && mIsReelInStart == false)
		{
			if (mAutoReelInEmissionTimer >= AutoReelInEmissionTime)
			{
				ReelHandle.SetActive(false);
				m_Emission.SetActive(false);
				mIsAutoReelIn = false;
			}
			else
			{
				if (ReelHandle)
				{
				}
			}
			// Leaving the hit box always drops the player's reel-in state and re-arms the timer
			// reset for the next entry.
			PlayerManager.Instance.Player.ReelIn = false;
			mIsReelInGUIEmission = false;
			mAutoReelInEmissionTimer += Time.deltaTime;
		}
		else
		{
			if (PlayerManager.Instance.Player.ReelIn == false)
			{
				if (m_HitBoxCollision.isHitBox() && mIsFishOutRange == true)
				{
					m_Emission.SetActive(true);
				}
				if (m_HitBoxCollision.isHitBox() == false)
				{
					if (mIsReelInStart)
					{
						mIsReelInStart = false;
					}
					mIsFishOutRange = true;
					m_Emission.SetActive(false);
				}
			}
			else
			{
				//リールが回転するように
				if (ReelHandle)
				{
					// Spins the handle rotationSpeed degrees per second about z, scaled by frame
					// time so the speed does not depend on frame rate.
					ReelHandle.transform.eulerAngles -= new Vector3(0f, 0f, rotationSpeed) * Time.deltaTime;
					ReelHandle.SetActive(true);
				}

				// Ends the reel-in once the fish has come in by the accumulated wound distance,
				// and hides the handle and guide until the next press.
				if (mReelInStartDist - mWindingDistance >= mCommonGUI.FishDistance)
				{
					mIsFishOutRange = false;
					PlayerManager.Instance.Player.ReelIn = false;
					mIsReelInStart = false;
					m_Emission.SetActive(false);
					ReelHandle.SetActive(false);
				}
			}

			if (m_HitBoxCollision.isHitBox() == false
				|| PlayerManager.Instance.Player.ReelIn == true)
			{
				mIsAutoReelIn = false;
			}
		}
		
		//外積を計算
		if(FishManager.Instance.getFightFishRoot())
		{
			// The cross product of the camera's forward axis and the camera-to-fish vector is zero
			// when the fish is dead ahead. Its size grows with the fish's sideways offset, and its
			// direction shows which side the fish is on.
			Vector3 CameraToFish = FishManager.Instance.getFightFishRoot().transform.position - m_UnderWaterFightCamera.transform.position;
			mFishCross = Vector3.Cross(m_UnderWaterFightCamera.transform.forward, CameraToFish);
		}

		//mOneTouchTimeが0を下回る＆マウスボタンを押していなかったら
		if (mOneTouchTime < 0.0f && mIsOneTouchFlag == true)
		{
			PlayerManager.Instance.Player.ReelIn = false;
			mIsOneTouchFlag = false;
			mOneTouchTime = 0.0f;			
		}
		else if (mOneTouchTime > 0.0f && mIsOneTouchFlag == true)
		{
			// The handle spins only while the fight fish still has life, but the guide and handle
			// stay visible either way.
			if (ReelHandle && FishManager.Instance.getFightFishCurrentLife() > 0.0f)
			{
				ReelHandle.transform.eulerAngles -= new Vector3(0f, 0f, rotationSpeed) * Time.deltaTime;
				ReelHandle.SetActive(true);
			}
			m_Emission.SetActive(true);
			ReelHandle.SetActive(true);
		}


		//マウスorタッチの経過時間を加算
		if (mIsTouchFlag)
		{
			// The hold counter uses the same 30-per-second scale as mIsTouchFlagTimeMax.
			mIsTouchFlagTime += 30.0f * Time.deltaTime;
		}
		else
		{
			mIsTouchFlagTime = 0.0f;
			//mIsOneTouchFlagがtrueかつマウスボタンを押していなかったら
			if (mIsOneTouchFlag)
			{
				// Checked every frame, so at max tension a long remaining tap time keeps being
				// multiplied by the correction until it falls under the decision threshold; with a
				// 0.5 correction it halves each frame.
				if (FishManager.Instance.FightFishGameObject.IsNowMaxTension
					&& mOneTouchTime >= DefineTable.Instance.GameParame.FightControl_MaxTensionOnRetrieveTimeDecision)
				{
					mOneTouchTime *= DefineTable.Instance.GameParame.FightControl_MaxTensionOnRetrieveTimeCorrection;
				}
				mOneTouchTime -= Time.deltaTime;
			}
            else
            {
                //リールを消す。
                m_Emission.SetActive(false);
                // No press and no pending tap, so the reel visuals are hidden and the touch flag
                // is released.
                ReelHandle.SetActive(false);
                IsReelTouch = false;
            }
		}

		//ファイト終了で強制的にリール巻き上げ中止
		if (InGameGUIManager.Instance.FightEndTouchFlag && mIsTouchFlag)
		{
			// The fight-end flag is consumed here, so it cancels one held press only.
			InGameGUIManager.Instance.FightEndTouchFlag = false;
			mIsTouchFlag = false;
			mIsTouchFlagTime = 0.0f;
		}
			
		// Holding past the threshold repeats the reel logic, and resetting the counter makes it
		// fire again after another full interval.
		if (mIsTouchFlagTime > mIsTouchFlagTimeMax)
		{
			TouchingDownEvent();
			mIsTouchFlagTime = 0.0f;
		}

		if (mRepeatedFlag)
		{
			mRepeatedWaitTime += 30.0f * Time.deltaTime;
			if (mRepeatedWaitTime >= Bass3Define.RepeatedWaitTimeMax)
			{
				mRepeatedFlag = false;
				mRepeatedWaitTime = 0.0f;
			}
		}

		// An outside request to stop holding is consumed in the same way as the fight-end flag.
		if (GameManager.Instance.TouchingReelButtonFlag)
		{
			GameManager.Instance.TouchingReelButtonFlag = false;
			mIsTouchFlag = false;
			mIsTouchFlagTime = 0.0f;
		}

	}

	//トリガー長押し機能実行時のタッチ継続中イベント
	public void TouchingDownEvent()
	{
		// A held repeat replaces any pending single-tap countdown, so release does not keep the
		// reel spinning from that countdown.
		mIsOneTouchFlag = false;
		mOneTouchTime = 0.0f;
		//リールを巻く長さの計算
		if (mIsReelInStart == false)
		{
			// Only the first press of a reel-in records the start distance; later repeats add to
			// mWindingDistance from that base.
			mReelInStartDist = mCommonGUI.FishDistance;
			mWindingDistance = 0.0f;
		}

		//チュートリアルの
		if (GameManager.Instance.GameStatus == GameManager.GameStatusNum.Tutorial && InGameGUIManager.Instance.IsReelIn == false)
		{
			InGameGUIManager.Instance.IsReelIn = true;
		}
		mIsReelInStart = true;
		m_Emission.SetActive(true);
		ReelHandle.SetActive(true);


		//魚と自分の距離を測る
		if (FishManager.Instance.FightFish && FishManager.Instance.FightFish.GetComponent<Fish>())
		{
			Fish fish = FishManager.Instance.FightFish.GetComponent<Fish>();

            // While the fish is diving deep, reel-in is not switched on, and the method returns
            // before damage further down.
            if (fish.NowFightStatus() != Fish.MoveSelectSubPhase.MoveEscapeDeepTargetMove)
            {
                //リール巻いている状態に
                PlayerManager.Instance.Player.ReelIn = true;
            }

			//リールを巻くの長さ
			float lFish_Ratio = fish.FishCurrentLife / fish.FishMaxtLife;
			float lLine_RetrieveSpeed = DefineTable.Instance.GameParame.Line_FightRetrieveSpeed;
			//ラインたるみの調整
			float fSmall_Correction = (InGameGUIManager.Instance.m_CommonGUI.FishCorrectionDistanceMeter < DefineTable.Instance.GameParame.Line_FightSmallRetrieveSpeedDecision &&
					         lFish_Ratio > 0.8f) ?
				DefineTable.Instance.GameParame.Line_FightSmallRetrieveSpeedCorrection : 1.0f;

			int i = 0;
			int j = 1;

			// Both corrections are read from the fish data tables and stored in fields, so they
			// also stay available between presses.
			mWeightCorrect = FishManager.Instance.FishExcelData.GetFishWeightSubLineCorrection(
				fish.Weight);
			i = 0;
			j = 1;

			float fLife_Ratio = fish.FishCurrentLife / fish.FishMaxtLife;
			mStaminaCorrct = FishManager.Instance.FishExcelData.GetFishLifeSubLineCorrection(
				fish.FishCurrentLife, fish.FishMaxtLife);
			i = 0;
			j = 1;

			//リールのボックスの範囲
			Vector3 ViewFightLength = Vector3.zero;
			if (FishManager.Instance.FightFish && m_UnderWaterFightCamera.GetComponent<Camera>())
			{
				ViewFightLength = m_UnderWaterFightCamera.GetComponent<Camera>().WorldToViewportPoint(FishManager.Instance.FightFish.transform.position);
			}
			int x = 0;
			//ラッシュがかかっているときは唯一のパーフェクトにする。
			if (FishManager.Instance.IsRampageFlag())
			{
				//パーフェクトのデバッグ
				if (DebugManager.Instance.DebugParams.IsDebugMode && DebugManager.Instance.debugReelParfect == true)
				{
					//ラッシュ判定
					FishManager.Instance.getRodButtonGUI().EvaluationDraw(Evaluation.perfect.ToString());
					mEvaluationCorrct = Bass3Define.EvaluationTbl[x];
				}
				else
				{
					x = (int)Evaluation.bad;
					FishManager.Instance.getRodButtonGUI().EvaluationDraw("bad");
					mEvaluationCorrct = Bass3Define.EvaluationTbl[x];

					Fish fightFish = FishManager.Instance.FightFish.GetComponent<Fish>();
					if (fightFish)
					{
					}
				}
			}
			else
			{
				float WidthLowerRange = 0.0f;
				float WidthUpperRange = 0.0f;
				float HeightLowerRange = 0.0f;
				float HeightUpperRange = 0.0f;
				x = 0;
				// Tests the perfect, great and good boxes in that order and takes the first that
				// contains the fish. Index bad is reached unconditionally, so x always ends
				// between 0 and 3 before it is used to index TapEvaluation_Decision.
				for (; x < (int)Evaluation.Num; x++)
				{

					//パーフェクトのデバッグ
					if (DebugManager.Instance.DebugParams.IsDebugMode && DebugManager.Instance.debugReelParfect == true)
					{
						FishManager.Instance.getRodButtonGUI().EvaluationDraw(Evaluation.perfect.ToString());
						mEvaluationCorrct = Bass3Define.EvaluationTbl[x];
						break;
					}

					//バッド時は無条件
					if (x == (int)Evaluation.bad)
					{
						FishManager.Instance.getRodButtonGUI().EvaluationDraw("bad");
						mEvaluationCorrct = Bass3Define.EvaluationTbl[x];

						Fish fightFish = FishManager.Instance.FightFish.GetComponent<Fish>();
						if (fightFish)
						{
						}

						break;
					}

					//パーフェクトはリールガイドの判定呼び出し
					if (ItemManager.Instance.FlagCheckNum((int)ItemManager.ItemName.Item06))
					{
						WidthLowerRange = Bass3Define.WidthRange[x, i] * FishManager.Instance.ReelBoxRangeRate;
						WidthUpperRange = Bass3Define.WidthRange[x, j] * FishManager.Instance.ReelBoxRangeRate;
						HeightLowerRange = Bass3Define.HeightRange[x, i] * FishManager.Instance.ReelBoxRangeRate;
						HeightUpperRange = Bass3Define.HeightRange[x, j] * FishManager.Instance.ReelBoxRangeRate;
					}
					else
					{
						WidthLowerRange = Bass3Define.WidthRange[x, i] * FishManager.Instance.ReelBoxRangeRate;
						WidthUpperRange = Bass3Define.WidthRange[x, j] * FishManager.Instance.ReelBoxRangeRate;
						HeightLowerRange = Bass3Define.HeightRange[x, i] * FishManager.Instance.ReelBoxRangeRate;
						HeightUpperRange = Bass3Define.HeightRange[x, j] * FishManager.Instance.ReelBoxRangeRate;
					}
					//判定条件
					if (WidthLowerRange <= ViewFightLength.x && WidthUpperRange >= ViewFightLength.x
					    && HeightLowerRange <= ViewFightLength.y && HeightUpperRange >= ViewFightLength.y)
					{
						FishManager.Instance.getRodButtonGUI().EvaluationDraw(((Evaluation)x).ToString());
						mEvaluationCorrct = Bass3Define.EvaluationTbl[x];
						break;
					}
				}
			}

			// The wound distance grows by the product of all the factors; speed 1, stamina 1,
			// weight 0.8, slack 1 and evaluation 1.5 add 1.2.
			mWindingDistance += (lLine_RetrieveSpeed
				             * mStaminaCorrct
				             * mWeightCorrect
				             * fSmall_Correction
				             * mEvaluationCorrct);

			// Only a perfect grade extends the combo; any other grade resets it.
			if (x == (int)Evaluation.perfect)
			{
				//コンボ数の増加
				PlayerManager.Instance.AddCombo();
			}
			else
			{
				PlayerManager.Instance.ResetCombo();
			}

			//プレイヤーのダメージ計算
			int rCombo = PlayerManager.Instance.ComboNum - 1;
			float rComboCorrection = 1f;
			// For example, rCombo 3 picks 3, rCombo 7 picks 3.5 and rCombo 12 picks 4; zero or
			// below keeps 1.
			if (rCombo >= 1 && rCombo <= 4)
			{
				rComboCorrection = ComboAdjustTbl[0];
			}
			else if (rCombo >= 5 && rCombo <= 9)
			{
				rComboCorrection = ComboAdjustTbl[1];
			}
			else if (rCombo >= 10)
			{
				rComboCorrection = ComboAdjustTbl[2];
			}



            // The grade's row sets how fast the player reels in after this press.
            PlayerManager.Instance.Player.TapRetrieveSpeedCorrection =
				FishManager.Instance.FishExcelData.FishFightParame.TapEvaluation_Decision[x].ReelInSpeedCorrection;

            if (fish.NowFightStatus() == Fish.MoveSelectSubPhase.MoveEscapeDeepTargetMove)
            {
                //魚が潜る動きならダメージ計算不要
                return;
            }

            //ダメージ計算
            float rEvaluationDamageRate = 
                FishManager.Instance.FishExcelData.FishFightParame.TapEvaluation_Decision[x].DamageCorrection;
            float rPower = TackleManager.Instance.RodPower;
            // Indexed by the player's rank and the fish's size class.
            float rPlayerRankDamageRate = Bass3Define.PlayerRankDamageRate[(int)GameManager.Instance.PlayerData.PlayerRank, (int)fish.SizeType];
            float rAddDamageRate = (GameManager.Instance.GameStatus == GameManager.GameStatusNum.Tutorial) ? 2 : 1;
            float rComboDamageAddRate = ( rCombo * FishManager.Instance.FishExcelData.GetComboDamageRate(rCombo) );
            float rDamage = rComboDamageAddRate +
                            rPower * rEvaluationDamageRate * Random.Range(0.8f, 1.2f) * rPlayerRankDamageRate * rAddDamageRate;
            
            // Passed negated so the popup shows a loss.
            DamageUIActive(-rDamage);
            fish.FishCurrentLife -= rDamage;
        }

	}

	public void TouchDownEvent(tk2dButton source)
	{		
        IsReelTouch = true;	//リールタップ中フラグをオンにする
		// Set even during the lockout, so a press then still renews the auto-spin countdown
		// without grading again.
		mOneTouchTime = Utility.Random(DefineTable.Instance.GameParame.FightControl_m_OnRetrieveTime_Min,
		DefineTable.Instance.GameParame.FightControl_m_OnRetrieveTime_Max);

		if (mRepeatedFlag)
		{
			return;
		}

		// Everything after the lockout check runs once per accepted press: grading, combo, winding
		// and damage, as in TouchingDownEvent.
		mIsTouchFlag = true;
		mIsOneTouchFlag = true;

		// Starts the lockout that Update clears after RepeatedWaitTimeMax.
		mRepeatedFlag = true;

		Debug.Log("----ReelTouchEventStart----");

		//リールを巻く長さの計算
		if (mIsReelInStart == false)
		{
			mReelInStartDist = mCommonGUI.FishDistance;
			mWindingDistance = 0.0f;
		}

		//チュートリアルの
		if (GameManager.Instance.GameStatus == GameManager.GameStatusNum.Tutorial && InGameGUIManager.Instance.IsReelIn == false)
		{
			InGameGUIManager.Instance.IsReelIn = true;
		}
		mIsReelInStart = true;
		m_Emission.SetActive(true);
		ReelHandle.SetActive(true);


		//魚と自分の距離を測る
		if (FishManager.Instance.FightFish && FishManager.Instance.FightFish.GetComponent<Fish>())
		{
			Fish fish = FishManager.Instance.FightFish.GetComponent<Fish>();

			//リール巻いている状態に
			if (fish.NowFightStatus() != Fish.MoveSelectSubPhase.MoveEscapeDeepTargetMove)
			{
				// A dive skips reel-in here and skips damage at the end of the method.
				PlayerManager.Instance.Player.ReelIn = true;
			}

			int i = 0;
			int j = 1;

			//魚の残りスタミナの割合を係数にしてmWindingDistanceに足す
            float fFish_Ratio = fish.FishCurrentLife / fish.FishMaxtLife;
			float lLine_RetrieveSpeed = DefineTable.Instance.GameParame.Line_FightRetrieveSpeed;
			//ラインたるみの調整
			float fSmall_Correction = (InGameGUIManager.Instance.m_CommonGUI.FishCorrectionDistanceMeter < DefineTable.Instance.GameParame.Line_FightSmallRetrieveSpeedDecision && 
				         fFish_Ratio > 0.8f) ? 
				DefineTable.Instance.GameParame.Line_FightSmallRetrieveSpeedCorrection : 1.0f;
			mWeightCorrect = FishManager.Instance.FishExcelData.GetFishWeightSubLineCorrection(
				fish.Weight);
			i = 0;
			j = 1;

			float fLife_Ratio = fish.FishCurrentLife / fish.FishMaxtLife;
			mStaminaCorrct = FishManager.Instance.FishExcelData.GetFishLifeSubLineCorrection(
				fish.FishCurrentLife, fish.FishMaxtLife);
			i = 0;
			j = 1;

			//リールのボックスの範囲
			Vector3 ViewFightLength = Vector3.zero;
			if (FishManager.Instance.FightFish && m_UnderWaterFightCamera.GetComponent<Camera>())
			{
				ViewFightLength = m_UnderWaterFightCamera.GetComponent<Camera>().WorldToViewportPoint(FishManager.Instance.FightFish.transform.position);
			}
			int x = 0;
			//ラッシュがかかっているときは唯一のパーフェクトにする。
			if (FishManager.Instance.IsRampageFlag())
			{
				//パーフェクトのデバッグ
				if (DebugManager.Instance.DebugParams.IsDebugMode && DebugManager.Instance.debugReelParfect == true)
				{
					//ラッシュ判定
					FishManager.Instance.getRodButtonGUI().EvaluationDraw(Evaluation.perfect.ToString());
					mEvaluationCorrct = Bass3Define.EvaluationTbl[x];
				}
				else
				{
					x = (int)Evaluation.bad;
					FishManager.Instance.getRodButtonGUI().EvaluationDraw("bad");
					mEvaluationCorrct = Bass3Define.EvaluationTbl[x];

					Fish fightFish = FishManager.Instance.FightFish.GetComponent<Fish>();
					if (fightFish)
					{
					}
				}
			}
			else
			{
				float WidthLowerRange = 0.0f;
				float WidthUpperRange = 0.0f;
				float HeightLowerRange = 0.0f;
				float HeightUpperRange = 0.0f;
				x = 0;
				// Same first-match grading as the held path; the bad case always ends the loop, so
				// x stays a valid row index.
				for (; x < (int)Evaluation.Num; x++)
				{

					//パーフェクトのデバッグ
					if (DebugManager.Instance.DebugParams.IsDebugMode && DebugManager.Instance.debugReelParfect == true)
					{
						FishManager.Instance.getRodButtonGUI().EvaluationDraw(Evaluation.perfect.ToString());
						mEvaluationCorrct = Bass3Define.EvaluationTbl[x];
						break;
					}

					//バッド時は無条件
					if (x == (int)Evaluation.bad)
					{
						FishManager.Instance.getRodButtonGUI().EvaluationDraw("bad");
						mEvaluationCorrct = Bass3Define.EvaluationTbl[x];

						Fish fightFish = FishManager.Instance.FightFish.GetComponent<Fish>();
						if (fightFish)
						{
						}

						break;
					}

					//パーフェクトはリールガイドの判定呼び出し
					if (ItemManager.Instance.FlagCheckNum((int)ItemManager.ItemName.Item06))
					{
						WidthLowerRange = Bass3Define.WidthRange[x, i] * FishManager.Instance.ReelBoxRangeRate;
						WidthUpperRange = Bass3Define.WidthRange[x, j] * FishManager.Instance.ReelBoxRangeRate;
						HeightLowerRange = Bass3Define.HeightRange[x, i] * FishManager.Instance.ReelBoxRangeRate;
						HeightUpperRange = Bass3Define.HeightRange[x, j] * FishManager.Instance.ReelBoxRangeRate;
					}
					else
					{
						WidthLowerRange = Bass3Define.WidthRange[x, i] * FishManager.Instance.ReelBoxRangeRate;
						WidthUpperRange = Bass3Define.WidthRange[x, j] * FishManager.Instance.ReelBoxRangeRate;
						HeightLowerRange = Bass3Define.HeightRange[x, i] * FishManager.Instance.ReelBoxRangeRate;
						HeightUpperRange = Bass3Define.HeightRange[x, j] * FishManager.Instance.ReelBoxRangeRate;
					}
					//判定条件
					if (WidthLowerRange <= ViewFightLength.x && WidthUpperRange >= ViewFightLength.x
					    && HeightLowerRange <= ViewFightLength.y && HeightUpperRange >= ViewFightLength.y)
					{
						FishManager.Instance.getRodButtonGUI().EvaluationDraw(((Evaluation)x).ToString());
						mEvaluationCorrct = Bass3Define.EvaluationTbl[x];
						break;
					}
				}
			}

			if (x == (int)Evaluation.perfect)
			{
				//コンボ数の増加
				PlayerManager.Instance.AddCombo();
			}
			else
			{
				PlayerManager.Instance.ResetCombo();
			}

			//プレイヤーのダメージ計算
			int rCombo = PlayerManager.Instance.ComboNum - 1;
			float rComboCorrection = 1f;
			if (rCombo >= 1 && rCombo <= 4)
			{
				rComboCorrection = ComboAdjustTbl[0];
			}
			else if (rCombo >= 5 && rCombo <= 9)
			{
				rComboCorrection = ComboAdjustTbl[1];
			}
			else if (rCombo >= 10)
			{
				rComboCorrection = ComboAdjustTbl[2];
			}

			// Added after the combo update here, but the sum does not depend on the combo.
			mWindingDistance += (lLine_RetrieveSpeed
					     * mStaminaCorrct
					     * mWeightCorrect
					     * fSmall_Correction
					     * mEvaluationCorrct );

			//リールを巻く速さの補倍
			PlayerManager.Instance.Player.TapRetrieveSpeedCorrection =
				FishManager.Instance.FishExcelData.FishFightParame.TapEvaluation_Decision[x].ReelInSpeedCorrection;

            if (fish.NowFightStatus() == Fish.MoveSelectSubPhase.MoveEscapeDeepTargetMove)
            {
                //魚が潜る動きならダメージ計算不要
                return;
            }

            //ダメージ計算
            float rEvaluationDamageRate = 
                FishManager.Instance.FishExcelData.FishFightParame.TapEvaluation_Decision[x].DamageCorrection;
            float rPower = TackleManager.Instance.RodPower;
            float rPlayerRankDamageRate = Bass3Define.PlayerRankDamageRate[(int)GameManager.Instance.PlayerData.PlayerRank, (int)fish.SizeType];
            float rAddDamageRate = (GameManager.Instance.GameStatus == GameManager.GameStatusNum.Tutorial) ? 2 : 1;
            float rComboDamageAddRate = ( rCombo * FishManager.Instance.FishExcelData.GetComboDamageRate(rCombo) );
            float rDamage = rComboDamageAddRate + 
                            rPower * rEvaluationDamageRate * Random.Range(0.8f, 1.2f) * rPlayerRankDamageRate * rAddDamageRate;
            
            DamageUIActive(-rDamage);
            fish.FishCurrentLife -= rDamage;
        }
    }

    /// <summary>
    /// Damage arrives negated, so the label shows e.g. "-12". A hit under 1 shows nothing.
    /// </summary>
    private void DamageUIActive(float Damage)
    {
		// Ceil of -0.4 is -0, which equals 0, so the popup is skipped; -1.2 rounds up to -1 and is
		// shown.
		if (Mathf.Ceil(Damage) == 0)
		{
			return;
		}

        if (!m_DamageUI.gameObject.activeInHierarchy)
        {
            m_DamageUI.gameObject.SetActive(true);
        }
        // "F0" rounds to whole numbers, so -12.6 is shown as "-13".
        m_DamageText.text = Damage.ToString("F0");

        // Stopping running tweens first lets a new hit restart the popup cleanly mid-animation.
        iTween.Stop(m_DamageUI.gameObject);

		Color col = m_DamageText.color;
		// Restores full opacity, which the fade animation may have lowered.
		col.a = 1.0f;
		m_DamageText.color = col;
 
        // Starting squashed to 0.8 on y gives the bounce animation its start pose.
        m_DamageUI.transform.localScale = new Vector3(1, 0.8f, 1);
        //ダメージ演出開始
        m_DamageText.GetComponent<SpriteAlphaBouncingAnimationUnityText>().StartAnimation();
        m_DamageUI.StartAnimation();
    }

    public void RodCollisionSetActive(bool Active)
    {
        if (mButtonCollider == null)
        {
            return;
        }

        // Turning the collider off makes the tk2d button stop receiving touches.
        mButtonCollider.enabled = Active;
    }

    public GameObject Emission
    {
        get { return m_Emission; }
    }

    public bool IsAutoReelIn
    {
        get { return mIsAutoReelIn; }
    }

    public void TouchUpEvent(tk2dButton source)
    {
        // mIsOneTouchFlag is left set, so a released tap keeps its countdown running in Update.
        mIsTouchFlag = false;
        mIsTouchFlagTime = 0.0f;
    }

    IEnumerator UpdateChaseTouchPoint()
    {
        while (true)
        {
	        yield return 0;
        }
    }

    void EndTouch()
    {
        // The coroutine is started by name, so the string must match the method name below.
        StartCoroutine("EndTouchAnimationWait");
    }

    IEnumerator EndTouchAnimationWait()
    {
        yield return new WaitForSeconds(0.5f);
        // Freezes the player's motion half a second after the touch ends.
        PlayerManager.Instance.Player.SetMotionSpeed(0.0f);
    }

	/// <summary>
	/// True from a press until the wound distance is reached or the fish leaves the hit box.
	/// </summary>
	public bool IsReelInStart
	{
		get { return mIsReelInStart; }
	}
}
