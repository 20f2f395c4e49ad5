/*
 * Runs the in-game fishing HUD. Each frame it picks which camera-change button and target markers
 * to show, updates the line-length and cast-distance readouts, and in LateUpdate keeps the camera
 * mask on its frame. Both readouts share mDistance and mDistanceMeter. Outside a fight those
 * fields are re-read from the player every frame. During a fight they are only lowered by the
 * retrieve speed, so the fight value carries on from the last reading. The target-camera methods
 * turn fish tracking on the cast-point camera on and off and place a target icon inside the camera
 * frame. ChangeCastCamera switches full screen and swaps the button groups and mask size.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

/// <summary>
/// Update and LateUpdate use the inspector references without null checks, except m_Unit and the
/// entries of m_Button, so those references must be assigned before the first frame.
/// </summary>
public class CommonGUI : MonoBehaviour
{
	//--------------------------------------------
	// フィールド
	//--------------------------------------------
	//
	private float mDistance = 0.0f;

	/// <summary>
	/// The same distance in metres, never multiplied by the correction factor or by Ft. During a
	/// fight lineLengthDisplay never lets it drop below 1.5.
	/// </summary>
	private float mDistanceMeter = 0.0f;

	/// <summary>
	/// Button groups indexed by ButtonType. It needs at least ButtonType.Num entries, because the
	/// loops index up to Num-1. changeButton and hideButton skip null entries, but
	/// ChangeCastCamera, InitCastCamera and the properties use entries directly.
	/// </summary>
	[SerializeField]
	private GameObject[] m_Button;
	/// <summary>
	/// Num is a count, not a group. It bounds the loops over m_Button.
	/// </summary>
	public enum ButtonType
	{
		VirtualPad,
		CameraController,
		Num
	}	
	
	[SerializeField]
	private GameObject[] m_AnotherWindowCamera;

	[SerializeField]
	private GameObject m_CameraFrame;
	
	[SerializeField]
	private GameObject m_LineLengthGUI;
	
	[SerializeField]
	[Header("リトリーブ中の表記")]
	private Text m_LineLength;

	[SerializeField]
	[Header("ラインの距離(表記)")]
	private Text m_LineUnit; 

	[SerializeField]
    [Header("キャスト距離GUI")]
    private GameObject m_CastLengthGUI;
		
	[SerializeField]
    [Header("キャスト距離")]
    private Text m_CastLength;

	[SerializeField]
	[Header("ラインの最大距離")]
	private Text m_MaxLineLength;

	[SerializeField]
	[Header("ファイト中のラインの距離")]
	private Text m_FightLineLength;


	
	[SerializeField]
	[Header("ラインの距離(表記)")]
	private Text m_LineUnit_en;

	[SerializeField]
	[Header("ラインの最大距離")]
	private Text m_MaxLineLength_en;
	
	[SerializeField]
	[Header("ファイト中のラインの距離(英語)")]
	private Text m_FightLineLength_en;


	
	/// <summary>
	/// Unit sprite. The readouts switch it between the feet image and the metre image on each frame
	/// they update. It may be left null.
	/// </summary>
	[SerializeField]
    private tk2dSprite m_Unit;

	[SerializeField]
	private GameObject m_BoatMoveGUI;
	
	[SerializeField]
	private GameObject m_CastingGUI;
			
	[SerializeField]
	private GameObject m_LureEquip;
	
	[SerializeField]
	private GameObject m_ItemEquip;

	[SerializeField]
	private tk2dSprite m_EquipType;

    [SerializeField]
    [Header("ポーズボタン")]
    private GameObject m_PauseButton;

    [SerializeField]
    private GameObject m_TimeParent;
    
    [SerializeField]
    private FishLogGUI m_FishiLogGUI;
    
    [SerializeField]
    private BattleMissionLogGUI m_BattleMissionLogGUI;
    
    private bool mIsLureGUI = false;
	// 定義
    //----------------
	//フィート
	[System.NonSerialized]
	public const float Ft = 3.28084f;
	
	
	//アイテム中のみ
	private bool mIsTargetItem = false;			//ターゲットアイテムを使ったかどうか
	/// <summary>
	/// Written through TargetDist. targetItemUpdate compares it with m_TargetDistMax to shrink the
	/// icon.
	/// </summary>
	private float m_TargetDist = 0.0f;			//魚とキャストポイントの距離
	private float m_TargetDistMax = 0.0f;
	/// <summary>
	/// Last frame's mDistance. During a fight lineLengthDisplay compares against it to colour a
	/// growing line yellow.
	/// </summary>
	private float mOldLength = 0.0f;			//前回のラインの距離
	
	//ターゲットアイテムを使った時のガイド表示
	[SerializeField]
	private GameObject m_Target3D;				//ガイド表示
	[SerializeField]
	private GameObject m_TargetObject;			//ターゲット3D
	[SerializeField]
	private Image m_TargetIcon;					//ターゲットのアイコン
	[SerializeField]
	private GameObject m_TargetText;			//ターゲット表示名
	[SerializeField]
	private tk2dSprite m_CameraFrameTex;		//キャスト画面に表示されてるカメラを映す画面のフレーム

	//アイテム--------------------------
	[SerializeField]
	private GameObject m_CameraFrameObject;		//カメラのフレームの判定
	[SerializeField]
	private GameObject m_CameraFrame2Object;	//上のやつの小さい版
	[SerializeField]
	private RectTransform parentRectTrans;		//親のRect

	//----------
	[SerializeField]
	private RectTransform mCameraMask;				// カメラの表示
	[SerializeField]
	private tk2dSprite mCameraFrame;				// カメラの画面枠
	[SerializeField]
	private GameObject mTargetCamera;				// 狙いを付けるカメラ
	[SerializeField]
	private GameObject mTargetIcon;					// 狙いを付けるカメラ

	// カメラアイコン表示･非表示関数
	private bool mIsCameraIconDisplay = true;		// アイコンの表示状態
	[SerializeField]
	[Header("カメラチェンジボタン")]
	private GameObject m_CameraChangeButton;		// カメラチェンジボタン

	[SerializeField]
	[Header("カメラチェンジボタン_フルスクリーン後")]
	private GameObject m_CameraChangeButton_After;	// カメラチェンジボタン

	// カメラサイズ
	private Rect mSaveMaskRect = new Rect();		// 実行前のマスクサイズ
	/// <summary>
	/// The starting size here comes from Bass3Define, but Start overwrites width and height with
	/// the screen size before ChangeCastCamera uses it.
	/// </summary>
	private Rect mMaskFullScreenRect = new Rect(0.0f, 0.0f, Bass3Define.OriginalWidth, Bass3Define.OriginalHeight);	// 実行時のマスクサイズ

	//ライン上昇して魚が突っ込んできたとき
	private float m_SingFlashing = -1.0f;
	/// <summary>
	/// m_SingFlashing (+1 or -1) sets the direction in which this time moves between 0 and 1. The
	/// fight readouts are hidden while the direction is -1, which makes them blink in the danger
	/// zone.
	/// </summary>
	private float m_FlashingTime = 1.0f;
	/// <summary>
	/// Factor that runs from 1 down to 0 and multiplies the landing retrieve speed. It goes back to
	/// 1 whenever the fight phase is before Land_GaffReady.
	/// </summary>
	private float m_EndLineTimer = 1.0f;
	
	//--------------------------------------------
	// メソッド.
	//--------------------------------------------
	// 初期化	
    void Start()
	{
		// Play starts with the virtual pad group shown and the camera controller group hidden.
		changeButton(ButtonType.VirtualPad);
		

		// In Mission or VS play, a start time of 0:00 or an infinite-time mission stops the stage
		// timer and hides the clock. The && pair is tested first, then the ||.
		if(Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Mission ||
		   Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.VS)
		{
			if(Singleton<GameManager>.Instance.GetMissionInformation.startTimeHour == 0 && 
			   Singleton<GameManager>.Instance.GetMissionInformation.startTimeMinute == 0 ||
			   Singleton<GameManager>.Instance.GetInfiniteTimeMission)
			{
				Singleton<StageFlow>.Instance.IsTimeTimer = false;
				
				m_TimeParent.SetActive(false);
			}
		}
		

		// カメラマスクの実行前サイズを保存
		if(this.mCameraMask != null)																// マスク情報に登録して存在テスト
		{
			this.mSaveMaskRect = this.mCameraMask.rect;												// 保存しておく
		}

		// カメラマスクの実行時サイズを代入
		this.mMaskFullScreenRect.height = Screen.height * 1.2f;
		// Full-screen mask size is 1.2 times the screen in each axis. For example, 1920x1080 gives
		// 2304x1296.
		this.mMaskFullScreenRect.width = Screen.width * 1.2f;
	}
	
	//update
	void Update()
	{
        // Order matters for the shared distance. lineLengthDisplay runs before CastLengthDisplay,
        // so when both are active the cast readout starts from the value the line readout has just
        // written.
        checkActiveCameraFrame();
		//ラインの距離をディスプレイする
		lineLengthDisplay();
		
		//キャスト距離をディスプレイする
		CastLengthDisplay();
		
		updateEquipWindow();
	}

	//EquipのWindow(左側の)
	void updateEquipWindow()
	{
	}

    /// <summary>
    /// ボタンのグループ表示切替え(タイプ別)
    /// </summary>
    /// <param name="buttonType"></param>
    public void changeButton(ButtonType buttonType) {			// バーチャルパッドのモードを切り替え
    // 全ボタン群を順次テストしてアクティブにする
    for (var i = 0; i < (int)ButtonType.Num; i++) {
        // Only the group that matches buttonType is turned on; every other assigned group is
        // turned off.
        if (this.m_Button[i]) {
            if (i == (int)buttonType) {
                this.m_Button[i].SetActive(true);
            } else {
                this.m_Button[i].SetActive(false);
            }
        }
    }}

    //全ボタン隠す
    // ボタン群をマネージャ外から隠す外部公開関数
    public void hideButton() {
        // Turns off every assigned group, so neither the pad nor the camera controller shows until
        // changeButton, ChangeCastCamera or InitCastCamera turns one on again.
        for (var i = 0; i < (int)ButtonType.Num; i++) {
            if (this.m_Button[i]) {
                this.m_Button[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// カメラ窓チェック表示
    /// </summary>
    void checkActiveCameraFrame() {
		//fullscreenになったら表示を消す
		bool isActive = false;
        for (int i = 0; i < m_AnotherWindowCamera.Length; i++) {
			if (m_AnotherWindowCamera[i].activeSelf) 
			{
				isActive = true;
			}
		}

		// The camera buttons are only considered while the current camera is the casting camera or
		// the cast-point camera.
		isActive = Singleton<StageCameraManager>.Instance.getCameraType_Type() == StageCameraManager.CameraType.CastingCamera
			|| Singleton<StageCameraManager>.Instance.getCameraType_Type() == StageCameraManager.CameraType.CastPointCamera;
		

        // While the pause menu is open, or IsCameraIconDisplay is false, both change buttons and
        // both aim markers are hidden.
        if (isActive && !Singleton<InGameGUIManager>.Instance.IsPauseMenu && mIsCameraIconDisplay) {
			//フルスクリーンじゃない時

            if (Singleton<StageCameraManager>.Instance.getCastPointCamera().FishFlag && 
				Singleton<PlayerManager>.Instance.Player.TargetFishIndex != -1) {
                    // Exactly one of the two change buttons shows: the normal one when windowed,
                    // the _After one in full screen.
                    if (!Singleton<StageCameraManager>.Instance.IsFullScreen) {
                        this.m_CameraChangeButton.SetActive(true);
						this.m_CameraChangeButton_After.SetActive(false);
                    }
                    else {
                        this.m_CameraChangeButton_After.SetActive(true);
                        this.m_CameraChangeButton.SetActive(false);
                    }
					// The aim markers appear only while the cast-point camera is tracking a fish
					// and the player has a target index other than -1.
					mTargetCamera.SetActive(true);
					mTargetIcon.SetActive(true);
            }
			else 
			{
				if (!Singleton<StageCameraManager>.Instance.IsFullScreen) {
					this.m_CameraChangeButton.SetActive(true);
					this.m_CameraChangeButton_After.SetActive(false);
				} else {
					this.m_CameraChangeButton_After.SetActive(true);
					this.m_CameraChangeButton.SetActive(false);
				}
				// With no tracked fish the markers hide and the icon goes back to white, undoing
				// the yellow that TargetItemButton sets.
				mTargetCamera.SetActive(false);
				mTargetIcon.SetActive(false);
				m_TargetIcon.color = Color.white;
				
            }
        }
        else {
            mTargetCamera.SetActive(false);
			mTargetIcon.SetActive(false);
            this.m_CameraChangeButton.SetActive(false);
			this.m_CameraChangeButton_After.SetActive(false);
			
        }
    }


    /// <summary>
    /// An active line-length panel is one of the two conditions that let lineLengthDisplay run.
    /// </summary>
    public void setActiveLineLengthGUI(bool isActive) {
        m_LineLengthGUI.SetActive(isActive);
    }

    /// <summary>
    /// CastLengthDisplay runs only while this object is active.
    /// </summary>
    public void setActiveCastLengthGUI(bool isActive) {
        m_CastLengthGUI.SetActive(isActive);
    }
	
	//lineManager.csからとってきた
	//リールの距離をディスプレイする
	//allをいじる
	public void lineLengthDisplay()
	{
        // Runs when the line-length panel is active, or during a fight when the Japanese or
        // English fight readout is in the active hierarchy.
        if (m_LineLengthGUI.activeSelf || ((m_FightLineLength.gameObject.activeInHierarchy || m_FightLineLength_en.gameObject.activeInHierarchy) && Singleton<FishManager>.Instance.IsFighting))
		{
			// While the player's draw-delay flag is set nothing is updated, so the readouts freeze
			// at their last value.
			if(!Singleton<PlayerManager>.Instance.Player.IsLineDistDrawDelay)
			{
				if(Singleton<FishManager>.Instance.IsFighting == false)
				{
					// Outside a fight the value is re-read every frame. For example, 20 m with a
					// correction factor of 1.1 shows 22.00, or 72.18 after the feet conversion for
					// US English.
					mDistance = Singleton<PlayerManager>.Instance.Player.getBoatToLureDistance();
					mDistanceMeter = Singleton<PlayerManager>.Instance.Player.getBoatToLureDistance();
					
					mDistance *= Singleton<DefineTable>.Instance.GameParame.Line_CastLineLengthCorrection;
					
					if(LanguageManager.Instance.CheckUSAEnglish() == true)
					{
						mDistance *= Ft;	
					}
					
					// Outside a fight the readouts are plain white, with no danger-zone or growth
					// colouring.
					m_FightLineLength.color = Color.white;
					m_FightLineLength_en.color = Color.white;
					
					m_LineUnit.color = Color.white;
					m_LineUnit_en.color = Color.white;

				}
				else
				{
					// With no fight fish object, hookOffFlag stays false and the phase stays Init.
					// Retrieval then goes on and the landing slowdown stays off.
					bool hookOffFlag = false;
					Fish.MoveSelectSubPhase FightPhase = Fish.MoveSelectSubPhase.Init;
					
					if(Singleton<FishManager>.Instance.FightFishGameObject != null)
					{
						hookOffFlag = Singleton<FishManager>.Instance.FightFishGameObject.HookOffFlag;
						FightPhase = Singleton<FishManager>.Instance.FightFishGameObject.NowFightStatus();
					}
					
					// From Land_GaffReady onward (by enum order), this overwrites the shared
					// CastingInfo.retrieveSpeed with the landing speed times m_EndLineTimer, then
					// lowers the timer by a fixed step, clamped to 0..1. With a step of 0.1 the
					// pull reaches zero after ten frames.
					if(FightPhase >= Fish.MoveSelectSubPhase.Land_GaffReady)
					{
						Singleton<PlayerManager>.Instance.CastingInfo.retrieveSpeed = Singleton<DefineTable>.Instance.GameParame.Line_LandFishSpeedCorrection * m_EndLineTimer;
						m_EndLineTimer = Mathf.Clamp01(m_EndLineTimer - Singleton<DefineTable>.Instance.GameParame.Line_LandFishSpeedSubCorrection);
					} else {
						m_EndLineTimer = 1f;
					}

					

					// Once the hook is off, the distance stops falling and keeps its value.
					if(!hookOffFlag)
					{					
						// Each frame takes off retrieveSpeed times deltaTime. Beyond the fight end
						// distance, ReelOut adds RetrieveNomalSpeed and otherwise no rate applies.
						// Within it, ReelOut uses RetrieveNomalSpeed and otherwise RetrieveSpeed.
						// For example, speed 2 at 0.02 s removes 0.04 m, or 0.131 ft from
						// mDistance.
						if(LanguageManager.Instance.CheckUSAEnglish())
						{
							if(mDistance > Bass3Define.FightEndDist_en)
							{
								if(Singleton<PlayerManager>.Instance.Player != null && (Singleton<PlayerManager>.Instance.Player.ReelOut == true))
								{
									mDistance -= Singleton<PlayerManager>.Instance.CastingInfo.retrieveSpeed * Ft * Time.deltaTime * Bass3Define.RetrieveNomalSpeed;
									mDistanceMeter -= Singleton<PlayerManager>.Instance.CastingInfo.retrieveSpeed * Time.deltaTime * Bass3Define.RetrieveNomalSpeed;
								}
								else
								{
									mDistance -= Singleton<PlayerManager>.Instance.CastingInfo.retrieveSpeed * Ft * Time.deltaTime;
									mDistanceMeter -= Singleton<PlayerManager>.Instance.CastingInfo.retrieveSpeed * Time.deltaTime;
								}
							}
							else
							{
								if(Singleton<PlayerManager>.Instance.Player != null && (Singleton<PlayerManager>.Instance.Player.ReelOut == true))
								{
									mDistance -= Singleton<PlayerManager>.Instance.CastingInfo.retrieveSpeed * Ft * Time.deltaTime * Bass3Define.RetrieveNomalSpeed;
									mDistanceMeter -= Singleton<PlayerManager>.Instance.CastingInfo.retrieveSpeed * Time.deltaTime * Bass3Define.RetrieveNomalSpeed;
								}
								else
								{
									mDistance -= Singleton<PlayerManager>.Instance.CastingInfo.retrieveSpeed * Ft * Time.deltaTime * Bass3Define.RetrieveSpeed;
									mDistanceMeter -= Singleton<PlayerManager>.Instance.CastingInfo.retrieveSpeed * Time.deltaTime * Bass3Define.RetrieveSpeed;
								}
							}
						}
						else
						{
							if(mDistance > Bass3Define.FightEndDist_jp)
							{
								if(Singleton<PlayerManager>.Instance.Player != null && (Singleton<PlayerManager>.Instance.Player.ReelOut == true))
								{
									mDistance -= Singleton<PlayerManager>.Instance.CastingInfo.retrieveSpeed * Time.deltaTime * Bass3Define.RetrieveNomalSpeed;
									mDistanceMeter -= Singleton<PlayerManager>.Instance.CastingInfo.retrieveSpeed * Time.deltaTime * Bass3Define.RetrieveNomalSpeed;
								}
								else
								{
									mDistance -= Singleton<PlayerManager>.Instance.CastingInfo.retrieveSpeed * Time.deltaTime;
									mDistanceMeter -= Singleton<PlayerManager>.Instance.CastingInfo.retrieveSpeed * Time.deltaTime;
								}
							}
							else
							{
								if(Singleton<PlayerManager>.Instance.Player != null && (Singleton<PlayerManager>.Instance.Player.ReelOut == true))
								{
									mDistance -= Singleton<PlayerManager>.Instance.CastingInfo.retrieveSpeed * Time.deltaTime * Bass3Define.RetrieveNomalSpeed;
									mDistanceMeter -= Singleton<PlayerManager>.Instance.CastingInfo.retrieveSpeed * Time.deltaTime * Bass3Define.RetrieveNomalSpeed;
								}
								else
								{
									mDistance -= Singleton<PlayerManager>.Instance.CastingInfo.retrieveSpeed * Time.deltaTime * Bass3Define.RetrieveSpeed;
									mDistanceMeter -= Singleton<PlayerManager>.Instance.CastingInfo.retrieveSpeed * Time.deltaTime * Bass3Define.RetrieveSpeed;
								}
							}
						}
						
						// A fish with zero life adds an extra auto-reel pull on top of the normal
						// retrieve.
						if(Singleton<FishManager>.Instance.getFightFishCurrentLife() == 0.0f)
						{						
							mDistance -= Singleton<PlayerManager>.Instance.CastingInfo.retrieveSpeed * Time.deltaTime * Bass3Define.AutoReelSpeedRate * (LanguageManager.Instance.CheckUSAEnglish() ? Ft : 1f);
							mDistanceMeter -= Singleton<PlayerManager>.Instance.CastingInfo.retrieveSpeed * Time.deltaTime * Bass3Define.AutoReelSpeedRate;
						}
						
						// The shortest line shown is 1.5 in metres or 3 in feet. mDistanceMeter
						// keeps the metre floor.
						float endLine = 1.5f;
						
						if(LanguageManager.Instance.CheckUSAEnglish())
						{
							endLine = 3f;
						}
						
						// The floor holds the readout at the shortest line. For example, 2.0 m
						// minus a 0.6 step gives 1.4, which shows as 1.50.
						if(mDistance < endLine)
						{
							mDistance = endLine;	
						}
						
						if(mDistanceMeter < 1.5f)
						{
							mDistanceMeter = 1.5f;	
						}
						
					}
					
					// A rise since last frame, such as 30.00 after 29.50, turns the readouts
					// yellow and enlarges the font. Otherwise they are white at the base size.
					float subFromOldLength = mDistance - mOldLength;
					
					//だんだん増えていく→黄色
					//それ以外は白
					if(subFromOldLength > 0)
					{						
						m_FightLineLength.color = Color.yellow;
						m_FightLineLength_en.color = Color.yellow;
						
						m_LineUnit.color = Color.yellow;
						m_LineUnit_en.color = Color.yellow;
						
						// The enlarged size is the base font parameter times the decision factor,
						// truncated. For example, 40 * 1.25 gives 50.
						int size = (int)(Singleton<DefineTable>.Instance.GameParame.FightControl_LineFontParameter * Singleton<DefineTable>.Instance.GameParame.FightControl_DecisionLineFontParameter);
						m_FightLineLength.fontSize = size;
						m_FightLineLength_en.fontSize = size;
					}
					else
					{
						m_FightLineLength.color = Color.white;
						m_FightLineLength_en.color = Color.white;
						
						m_LineUnit.color = Color.white;
						m_LineUnit_en.color = Color.white;
						
						int size = (int)Singleton<DefineTable>.Instance.GameParame.FightControl_LineFontParameter;
						m_FightLineLength.fontSize = size;
						m_FightLineLength_en.fontSize = size;
					}
					
					//距離が危険ゾーンにいるかどうか
					//危険だったら赤
					if(mDistance > Singleton<TackleManager>.Instance.MaxLineLength_Localize * (Singleton<DefineTable>.Instance.GameParame.FightControl_LineNumRedDecision * 0.01f))
					{
						// The danger zone is a percentage of the tackle's maximum line length in
						// display units; for example, 80 percent of 100 gives a threshold of 80.
						// The table colour overrides the yellow or white set above.
						Color DangerousZoneColor = Singleton<DefineTable>.Instance.GameParame.LineDangerousZoneColor;
						
						// The time moves in the direction of m_SingFlashing. At either end it is
						// clamped and the direction flips, so starting from 1 with -1 it falls to
						// 0 and then rises again.
						m_FlashingTime += Singleton<DefineTable>.Instance.GameParame.FightControl_DecisionLineFlashingSpeed * Time.deltaTime * m_SingFlashing;
						
						if(m_FlashingTime <= 0f || m_FlashingTime >= 1f)
						{
							m_FlashingTime = Mathf.Clamp01(m_FlashingTime);
							m_SingFlashing *= -1f;	
						}

						// The texts are disabled during the falling half of each cycle, which
						// makes them blink.
						m_FightLineLength.enabled = m_SingFlashing == -1.0f ? false : true;
						m_FightLineLength_en.enabled = m_SingFlashing == -1.0f ? false : true;
						
						m_LineUnit.enabled = m_SingFlashing == -1.0f ? false : true;
						m_LineUnit_en.enabled = m_SingFlashing == -1.0f ? false : true;
						
						m_FightLineLength.color = DangerousZoneColor;
						m_FightLineLength_en.color = DangerousZoneColor;
						
						m_LineUnit.color = DangerousZoneColor;
						m_LineUnit_en.color = DangerousZoneColor;
					}
					else
					{
						// Outside the zone the texts stay enabled and the time climbs. Once it
						// reaches 1, the direction is reset to -1 and the time to 1, so the next
						// entry into the zone starts the same cycle.
						m_FlashingTime += Singleton<DefineTable>.Instance.GameParame.FightControl_DecisionLineFlashingSpeed * Time.deltaTime * 1.0f;		
					
						m_FightLineLength.enabled = true;
						m_FightLineLength_en.enabled = true;
						
						m_LineUnit.enabled = true;
						m_LineUnit_en.enabled = true;
						
						if(m_FlashingTime >= 1f)
						{
							m_FlashingTime = Mathf.Clamp01(m_FlashingTime);
							m_SingFlashing = -1.0f;
							m_FlashingTime = 1.0f;
						}
					}
				}
				
				// The unit sprite is picked on each updated frame, so a language change shows up
				// at once.
				if(m_Unit != null)
				{
					if(LanguageManager.Instance.CheckUSAEnglish())
					{
						m_Unit.SetSprite("num_a_ft");
					}
					else
					{
						m_Unit.SetSprite("num_a_m");
					}
				}
				
				// Saved after all adjustments, so the next frame compares against the value that
				// was displayed.
				mOldLength = mDistance;
				

				// All three readouts get the same text with two decimals; for example, 12.3 shows
				// as 12.30.
				m_FightLineLength_en.text = m_FightLineLength.text = m_LineLength.text = mDistance.ToString("F2");
				
				int _FishDistancei1 = (int)mDistance;
				int _FishDistancei2 = (int)(mDistance * 100f) % 100;

				// The maximum line length comes from TackleManager in localized units and is
				// rounded to a whole number.
				m_MaxLineLength_en.text = m_MaxLineLength.text = "" + Singleton<TackleManager>.Instance.MaxLineLength_Localize.ToString("F0");
				
				if(_FishDistancei1 <= 0)
				{
					_FishDistancei1 = 0;
				}

				if(_FishDistancei2 <= 0)
				{
					_FishDistancei2 = 0;	
				}
			}
		}
	}

	//キャストの距離をディスプレイする
	public void CastLengthDisplay()
	{
		// Runs only while the cast panel is active and the player's draw-delay flag is off.
		if(m_CastLengthGUI.activeSelf && !Singleton<PlayerManager>.Instance.Player.IsLineDistDrawDelay)
    	{
	        if (Singleton<FishManager>.Instance.IsFighting == false)
			{
				// Outside a fight this shows the cast point distance, not the lure distance,
				// corrected and converted as in lineLengthDisplay. mDistanceMeter still takes the
				// boat-to-lure distance.
				mDistance = Singleton<PlayerManager>.Instance.CastingInfo.castPointDist;
				mDistanceMeter = Singleton<PlayerManager>.Instance.Player.getBoatToLureDistance();
				
				mDistance *= Singleton<DefineTable>.Instance.GameParame.Line_CastLineLengthCorrection;
				
				if(LanguageManager.Instance.CheckUSAEnglish() == true)
				{
					mDistance *= Ft;	
				}
			}
			else
			{
					bool hookOffFlag = false;
				
					if(Singleton<FishManager>.Instance.FightFishGameObject != null)
					{
						hookOffFlag = Singleton<FishManager>.Instance.FightFishGameObject.HookOffFlag;
					}

					// Fight retrieval here differs from lineLengthDisplay. Beyond the end distance
					// the step is plain retrieveSpeed times deltaTime whatever ReelOut is. Within
					// it, ReelOut keeps that plain step, and otherwise RetrieveSpeed multiplies
					// it. There is no landing slowdown, no floor and no colouring here.
					if(!hookOffFlag)
					{					
						if(LanguageManager.Instance.CheckUSAEnglish())
						{
							if(mDistance > Bass3Define.FightEndDist_en)
							{
								mDistance -= Singleton<PlayerManager>.Instance.CastingInfo.retrieveSpeed * Ft * Time.deltaTime;
								mDistanceMeter -= Singleton<PlayerManager>.Instance.CastingInfo.retrieveSpeed * Time.deltaTime;
							}
							else
							{
								if(Singleton<PlayerManager>.Instance.Player != null && (Singleton<PlayerManager>.Instance.Player.ReelOut == true))
								{
									mDistance -= Singleton<PlayerManager>.Instance.CastingInfo.retrieveSpeed * Ft * Time.deltaTime;
									mDistanceMeter -= Singleton<PlayerManager>.Instance.CastingInfo.retrieveSpeed * Time.deltaTime;
								}
								else
								{
									mDistance -= Singleton<PlayerManager>.Instance.CastingInfo.retrieveSpeed * Ft * Time.deltaTime * Bass3Define.RetrieveSpeed;
									mDistanceMeter -= Singleton<PlayerManager>.Instance.CastingInfo.retrieveSpeed *  Time.deltaTime * Bass3Define.RetrieveSpeed;
								}
							}
						}
						else
						{
							if(mDistance > Bass3Define.FightEndDist_jp)
							{
								mDistance -= Singleton<PlayerManager>.Instance.CastingInfo.retrieveSpeed * Time.deltaTime;
								mDistanceMeter -= Singleton<PlayerManager>.Instance.CastingInfo.retrieveSpeed * Time.deltaTime;
							}
							else
							{
								if(Singleton<PlayerManager>.Instance.Player != null && (Singleton<PlayerManager>.Instance.Player.ReelOut == true))
								{
									mDistance -= Singleton<PlayerManager>.Instance.CastingInfo.retrieveSpeed * Time.deltaTime;
									mDistanceMeter -= Singleton<PlayerManager>.Instance.CastingInfo.retrieveSpeed * Time.deltaTime;
								}
								else
								{
									mDistance -= Singleton<PlayerManager>.Instance.CastingInfo.retrieveSpeed * Time.deltaTime * Bass3Define.RetrieveSpeed;
									mDistanceMeter -= Singleton<PlayerManager>.Instance.CastingInfo.retrieveSpeed * Time.deltaTime * Bass3Define.RetrieveSpeed;
								}
							}
						}

						// A fish with zero life adds the same auto-reel pull as in
						// lineLengthDisplay.
						if(Singleton<FishManager>.Instance.getFightFishCurrentLife() == 0.0f)
						{
							mDistance -= Singleton<PlayerManager>.Instance.CastingInfo.retrieveSpeed * Time.deltaTime * Bass3Define.AutoReelSpeedRate * (LanguageManager.Instance.CheckUSAEnglish() ? Ft : 1f);
							mDistanceMeter -= Singleton<PlayerManager>.Instance.CastingInfo.retrieveSpeed * Time.deltaTime * Bass3Define.AutoReelSpeedRate;			
						}
					}
			}
			
			if(m_Unit != null)
			{
				if(LanguageManager.Instance.CheckUSAEnglish())
				{
					m_Unit.SetSprite("num_a_ft");
				}
				else
				{
					m_Unit.SetSprite("num_a_m");
				}
			}
			
			// Only the cast readout is written, with two decimals.
			m_CastLength.text = mDistance.ToString("F2");
			
			
			int _FishDistancei1 = (int)mDistance;
			int _FishDistancei2 = (int)(mDistance * 100f) % 100;



			if(_FishDistancei1 <= 0)
			{
				_FishDistancei1 = 0;
			}

			if(_FishDistancei2 <= 0)
			{
				_FishDistancei2 = 0;	
			}
		}

	}
	
	// カメラマスクの位置補正
	void LateUpdate() {
		// フレームが見えていて、フルスクリーンじゃないなら
		if (this.mCameraFrame.gameObject.activeSelf
		    && !Singleton<StageCameraManager>.Instance.IsFullScreen) {
			// Runs after all Update calls, so the mask follows where the frame ends up this frame.
			// In full screen ChangeCastCamera pins the mask at the origin instead, and this copy
			// is skipped.
			this.mCameraMask.transform.SetPositionX(this.mCameraFrame.transform.position.x);
			this.mCameraMask.transform.SetPositionY(this.mCameraFrame.transform.position.y);
			this.mCameraMask.transform.localScale = this.mCameraFrame.scale;// 座標に加算して表示位置を調整
		}
	}
	
	
	
    private void OpenFishLog() {
        // Clears the NPC pause flag, stops the stage timer and plays the button sound before any
        // log opens.
        Singleton<GameManager>.Instance.NpcPauseFlag = false;
        Singleton<StageFlow>.Instance.IsTimeTimer = false;
        Singleton<SoundManager>.Instance.PlaySE("seButton");

        // Free fishing and tournaments open the fish log. Mission and VS open it for Normal
        // missions and the battle mission log for any other mission type. Other statuses open
        // nothing, but the flags and sound above still apply.
        if (Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.FreeFishing) {
            m_FishiLogGUI.OpenFishLog(FishLogGUI.OpenType.PauseState);
        }
        else if(Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Mission ||
			    Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.VS) {

			//アウトゲームフロー  
			if(Singleton<GameManager>.Instance.GetMissionInformation.missionType == GameManager.MissionType.Normal)
			{
				m_FishiLogGUI.OpenFishLog(FishLogGUI.OpenType.PauseState);
			}
			else
			{
				m_BattleMissionLogGUI.OpenBattleMissionLog(BattleMissionLogGUI.OpenType.PauseState);
			}
        }
        else if (Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Tournament) 
		{
			m_FishiLogGUI.OpenFishLog(FishLogGUI.OpenType.PauseState);
        }
    }

    public void setActivePauseButton(bool isActive) {
        m_PauseButton.SetActive(isActive);
    }

	//
	public float FishDistance {
		// Value in the display unit. The setter replaces the value both readouts continue from
		// during a fight.
		get { return mDistance; }
		set { mDistance = value; }
	}

	/// <summary>
	/// Metres, without the correction factor or the feet conversion.
	/// </summary>
	public float FishDistanceMeter {
		get { return mDistanceMeter; }
	}
	
	/// <summary>
	/// Corrected distance in metres (display value, converted back from feet for US English).
	/// </summary>
	public float FishCorrectionDistanceMeter {
		// For example, 32.8084 ft gives 10 m. The cast correction factor is still included.
		get { return LanguageManager.Instance.CheckUSAEnglish() ? mDistance / Ft : mDistance; }
	}
	
	public bool IsLureEquipGUI {
		set { mIsLureGUI = value; }
		get { return mIsLureGUI; }
	}


	//
	//アイテム中用の必要なメソッド

	//update
	public void targetItemUpdate() {
		// Acts only while the target camera item flag is set and the cast-point camera is active.
		// The icon needs a 3D target and a fish index other than -1.
		if(Singleton<ItemManager>.Instance.FlagCheck((int)ItemManager.ITEM_KIND.TARGET_CAMERA) && 
			Singleton<StageCameraManager>.Instance.getCastPointCamera().gameObject.activeSelf) {
            if (Singleton<PlayerManager>.Instance.Player.Target3D != null && 
				Singleton<PlayerManager>.Instance.Player.TargetFishIndex != -1) 
			{
                //バグ回避
                float Zpos = m_TargetIcon.transform.position.z;//キャストポイントの近くのモデルのZ座標を取る
                // The icon takes the player's viewport position but keeps its own Z, so only X and
                // Y follow the target.
                m_TargetIcon.transform.position = Singleton<PlayerManager>.Instance.Player.ViewportPosition;
                m_TargetIcon.transform.SetPositionZ(Zpos);
                
                //ターゲットマーカー表示
                m_TargetIcon.gameObject.SetActive(true);
				
				//表示する画面の大きさ
                Vector3 CameraFrameSize = m_CameraFrameTex.CurrentSprite.GetUntrimmedBounds().size;
                // When windowed, the position is scaled by the frame sprite's on-screen size over
                // the screen size. For example, a 480-pixel-wide frame at scale 1 on a 1920 screen
                // gives 0.25. In full screen both factors are 1.
                Vector3 ScreenSize = new Vector3(Screen.width, Screen.height, 0f);

				//比率の計算
                //==================================================================
                float scaleX = Singleton<StageCameraManager>.Instance.IsFullScreen ? 1f : CameraFrameSize.x * m_CameraFrameTex.scale.x / ScreenSize.x;
                float scaleY = Singleton<StageCameraManager>.Instance.IsFullScreen ? 1f : CameraFrameSize.y * m_CameraFrameTex.scale.y / ScreenSize.y;

				
				//中心高さ座標を中心にしたアイコンの座標探し
                //==================================================================
                Vector3 transScale = Singleton<PlayerManager>.Instance.Player.ViewportPosition;

                transScale.x *= scaleX;//拡縮する
                transScale.y *= scaleY;

                // When windowed, the scaled position is then offset by the frame object's world
                // position, so the icon lands inside the small camera window.
                transScale.x = Singleton<StageCameraManager>.Instance.IsFullScreen ? transScale.x : transScale.x + m_CameraFrameObject.transform.position.x;
                transScale.y = Singleton<StageCameraManager>.Instance.IsFullScreen ? transScale.y : transScale.y + m_CameraFrameObject.transform.position.y;

                m_TargetIcon.transform.SetPositionX(transScale.x);
                m_TargetIcon.transform.SetPositionY(transScale.y);

                // Shrinks the icon once the target is at or beyond TargetDistMax. For example, a
                // max of 10 and a distance of 20 gives scale 0.5. Nearer targets keep the current
                // scale.
                if (m_TargetDistMax <= m_TargetDist) {
                    float Scale = m_TargetDistMax / m_TargetDist;
                    m_TargetIcon.gameObject.transform.SetLocalScaleX(Scale);
                    m_TargetIcon.gameObject.transform.SetLocalScaleY(Scale);
                } 
			} 
			else 
			{
                // With no target the icon, the name text and the small frame are all hidden.
                m_TargetIcon.gameObject.SetActive(false);
                m_TargetText.SetActive(false);
				m_CameraFrame2Object.SetActive(false);
            }

			if(Singleton<PlayerManager>.Instance.Player.Target3D != null && 
			   Singleton<PlayerManager>.Instance.Player.TargetFishIndex != -1 && 
			   !Singleton<StageCameraManager>.Instance.getCastPointCamera().FishFlag)
			{
			}
			else if(Singleton<PlayerManager>.Instance.Player.Target3D == null && 
			        Singleton<PlayerManager>.Instance.Player.TargetFishIndex == -1 && 
			        !Singleton<StageCameraManager>.Instance.getCastPointCamera().FishFlag)
			{
			}
			
		}
	}

	//アイテム使用中のボタン
	public void TargetItemButton() {
		// Toggles tracking. If the camera is tracking, it stops, clears the fish index and turns
		// the icon white. Otherwise it starts tracking the player's target fish, shows the name
		// text and turns the icon yellow.
		if(Singleton<StageCameraManager>.Instance.getCastPointCamera().FishFlag) //状態を見てボタンかえる
        {
            Singleton<StageCameraManager>.Instance.getCastPointCamera().FishFlag = false;                                  //「追尾」のカメラへ切り替え
            Singleton<StageCameraManager>.Instance.getCastPointCamera().FishArrayIndex = -1;
            Singleton<StageCameraManager>.Instance.getCastPointCamera().endFishTarget();

            m_CameraFrame2Object.SetActive(false);
            m_TargetText.SetActive(false);
			m_TargetIcon.color = Color.white;
        } else {
            // With no target fish (-1) the press does nothing.
            if (Singleton<PlayerManager>.Instance.Player.TargetFishIndex == -1) {
                return;
            }
			m_CameraFrameObject.SetActive(false);
			m_TargetText.SetActive(true);
			Singleton<StageCameraManager>.Instance.getCastPointCamera().FishFlag = true;                                   //「ズーム」のカメラへ切り替え
			Singleton<StageCameraManager>.Instance.getCastPointCamera().FishArrayIndex = Singleton<PlayerManager>.Instance.Player.TargetFishIndex;
			Singleton<StageCameraManager>.Instance.getCastPointCamera().startFishTarget();

			m_TargetIcon.color = Color.yellow;
        }
	}

	//アイテムを消すとき
	public void TargetItemCancel() {
		// Stops tracking the same way as the off branch of TargetItemButton, and brings back the
		// frame object that the on branch hid.
		Singleton<StageCameraManager>.Instance.getCastPointCamera().FishFlag = false;                                  //「追尾」のカメラへ切り替え
		Singleton<StageCameraManager>.Instance.getCastPointCamera().FishArrayIndex = -1;
		Singleton<StageCameraManager>.Instance.getCastPointCamera().endFishTarget();

		m_TargetIcon.color = Color.white;
		
		//崩れるバグが出るのでFullScreen中だったら出さない
		if(!Singleton<StageCameraManager>.Instance.IsFullScreen)
		{
			m_CameraFrameObject.SetActive(true);
		}
		m_CameraFrame2Object.SetActive(false);
		m_TargetText.SetActive(false);
	}

	//ターゲットアイテムスタート
	public void startTargetMode() {

        // Target mode only starts while the target camera item is in use and the cast-point
        // camera is active.
        if (Singleton<ItemManager>.Instance.FlagCheck((int)ItemManager.ITEM_KIND.TARGET_CAMERA) && 
			Singleton<StageCameraManager>.Instance.getCastPointCamera().gameObject.activeSelf) {
			// Only sets the flag read through IsTargetItem. Icon placement is done in
			// targetItemUpdate.
			mIsTargetItem = true;

		}
	}

	//アイテムの効果が終わった時の関数
	public void endTargetMode() {
		// Clears the flag and stops tracking, but leaves FishArrayIndex and the icon colour as
		// they are.
		mIsTargetItem = false;
        Singleton<StageCameraManager>.Instance.getCastPointCamera().FishFlag = false;
		Singleton<StageCameraManager>.Instance.getCastPointCamera().endFishTarget();

		m_TargetIcon.gameObject.SetActive(false);
		
		//Itemを使っていない場合の処理
        if (!Singleton<ItemManager>.Instance.FlagCheck((int)ItemManager.ITEM_KIND.TARGET_CAMERA) && 
			Singleton<StageCameraManager>.Instance.getCastPointCamera().gameObject.activeSelf) {}
        
		m_CameraFrame2Object.SetActive(false);
		m_TargetText.SetActive(false);
		// Of the three end methods, only this one calls StartFightFlagDownHitBox.
		Singleton<FishManager>.Instance.StartFightFlagDownHitBox();
    }
	
	/// <summary>
	/// Same steps as endTargetMode except the FishManager call.
	/// </summary>
	public void endTargetTimeUp() {
		mIsTargetItem = false;
		Singleton<StageCameraManager>.Instance.getCastPointCamera().FishFlag = false;                                  //「追尾」のカメラへ切り替え
		Singleton<StageCameraManager>.Instance.getCastPointCamera().endFishTarget();
		
		m_TargetIcon.gameObject.SetActive(false);
		m_CameraFrame2Object.SetActive(false);
		m_TargetText.SetActive(false);
	}
	
	/// <summary>
	/// Like endTargetTimeUp, but it leaves the target icon's active state unchanged.
	/// </summary>
	public void subendTargetMode() {
		mIsTargetItem = false;
		Singleton<StageCameraManager>.Instance.getCastPointCamera().FishFlag = false;                                  //「追尾」のカメラへ切り替え
		Singleton<StageCameraManager>.Instance.getCastPointCamera().endFishTarget();
		
		m_CameraFrame2Object.SetActive(false);
		m_TargetText.SetActive(false);
	}

	public bool IsTargetItem {
		get { return mIsTargetItem; }
	}

	public GameObject setTarget3D{
		set { m_Target3D = value; }
	}
	
	/// <summary>
	/// Write-only inputs for the icon scaling in targetItemUpdate.
	/// </summary>
	public float TargetDist{
		set { m_TargetDist = value; }
	}
	
	public float TargetDistMax{
		set { m_TargetDistMax = value; }
	}

    //--------------------------------------------
    // 機能追加
    //--------------------------------------------
    // カメラの拡大縮小実行
    public void ChangeCastCamera() {
        Singleton<SoundManager>.Instance.PlaySE("seButton");
		// The toggle must come first, because every later step reads IsFullScreen to choose the
		// BGM, the mask position and size and the active button group.
		Singleton<StageCameraManager>.Instance.IsFullScreen = !Singleton<StageCameraManager>.Instance.IsFullScreen;
        // Plays bgmUnder in full screen and bgmFishing when windowed, with a 0.1 fade.
        Singleton<SoundManager>.Instance.PlayFadeBGM(Singleton<StageCameraManager>.Instance.IsFullScreen ? "bgmUnder" : "bgmFishing",
				SoundManager.BGMType.Primary, 0.1f);
		Singleton<StageCameraManager>.Instance.getCastPointCamera().ScreenSwitching(Singleton<StageCameraManager>.Instance.IsFullScreen);

        // Full screen centres the mask at world 0,0. Windowed mode puts it back on the frame,
        // where LateUpdate then keeps it.
        this.mCameraMask.transform.SetPositionX(Singleton<StageCameraManager>.Instance.IsFullScreen ? 0f : this.mCameraFrame.transform.position.x);
        this.mCameraMask.transform.SetPositionY(Singleton<StageCameraManager>.Instance.IsFullScreen ? 0f : this.mCameraFrame.transform.position.y);

        // Full screen shows the camera controller.
        this.m_Button[Singleton<StageCameraManager>.Instance.IsFullScreen ? (int)ButtonType.CameraController : (int)ButtonType.VirtualPad].SetActive(true);
        this.m_Button[Singleton<StageCameraManager>.Instance.IsFullScreen ? (int)ButtonType.VirtualPad : (int)ButtonType.CameraController].SetActive(false);

		// 実行中のマスクサイズを状態から得て変える
		mCameraMask.sizeDelta = Singleton<StageCameraManager>.Instance.IsFullScreen ? mMaskFullScreenRect.size : mSaveMaskRect.size;
		// カメラの切り替え実行
		Singleton<StageCameraManager>.Instance.ChangeCamera(StageCameraManager.CameraType.CastPointCamera);
    }
	public void InitCastCamera() {
		Singleton<StageCameraManager>.Instance.IsFullScreen = false;
		// IsFullScreen was just set to false, so this always shows VirtualPad and hides
		// CameraController. The mask, BGM and camera are not changed.
		this.m_Button[Singleton<StageCameraManager>.Instance.IsFullScreen ? (int)ButtonType.CameraController : (int)ButtonType.VirtualPad].SetActive(true);
		this.m_Button[Singleton<StageCameraManager>.Instance.IsFullScreen ? (int)ButtonType.VirtualPad : (int)ButtonType.CameraController].SetActive(false);
	}

	// 時間表示の無効化
	public void TimeWatchDisable() {
		// Hides the clock only for infinite-time missions; the stage timer flag is left as it is.
		if(Singleton<GameManager>.Instance.GetInfiniteTimeMission)
		{
			m_TimeParent.SetActive(false);
		}
	}
	//--------------------------------------------
	// プロパティ
	//--------------------------------------------
    public GameObject VirtualPad { get { return this.m_Button[(int)CommonGUI.ButtonType.VirtualPad]; } }
	public GameObject CameraController { get { return this.m_Button[(int)CommonGUI.ButtonType.CameraController]; } }
	public GameObject CameraChangeButton { get { return this.m_CameraChangeButton; } }
	public GameObject CameraChangeButton_After { get { return this.m_CameraChangeButton_After; } }
	/// <summary>
	/// Setting this shows or hides the change button for the current screen mode and always hides
	/// the other. checkActiveCameraFrame reads the stored flag each frame, so false keeps both
	/// buttons hidden.
	/// </summary>
	public bool IsCameraIconDisplay {	// アイコンを状態をを[.Set | .Get]
		set {
			if (!Singleton<StageCameraManager>.Instance.IsFullScreen) {
				this.m_CameraChangeButton.SetActive(value);
				this.m_CameraChangeButton_After.SetActive(false);
			} else {
				this.m_CameraChangeButton_After.SetActive(value);
				this.m_CameraChangeButton.SetActive(false);
			}
			this.mIsCameraIconDisplay = value;
		}
		get {
			return this.mIsCameraIconDisplay;
		}
	}
}
