/*
	タックル選択ウィンドウ
*/
using UnityEngine;

/// <summary>
/// Lure (tackle) selection window. It places the select cursor over an "Icon_" child, swaps the
/// lure model hanging on the line, fills the name, appeal and hook texts, and greys out or locks
/// icons by unlock level and by a mission, VS or tournament lure restriction. Opening and closing
/// are tracked through mState.
/// </summary>
public class EquipWindow : MonoBehaviour {

	[SerializeField]
	private LureInfoTbl	m_LureInfoTbl;			//ルアーのパラメータ(仮)
	
	[SerializeField]
	private LureDistanceRangeTbl m_LureDistanceRangeTbl;		//ルアー飛距離の最低、標準値
	
	[SerializeField]
	private GameObject m_OpenButton;		//開くボタン
	
	[SerializeField]
	private GameObject m_CloseButton;		//閉じるボタン
	
	[SerializeField]
	private GameObject m_SelectCursor;		//選択カーソル
	
	/// <summary>
	/// Parent of the lure icons; its children named "Icon_" plus a display number are looked up to
	/// position the select cursor.
	/// </summary>
	[SerializeField]
	private GameObject m_LureEquip;
	
	[SerializeField]
	private tk2dSprite m_PushBackIcon;		//プッシュアップアイコン
	
	[SerializeField]
	private LureInfoTbl m_LureInfoTable;	//ルアー情報テーブル
	
	[SerializeField]
	private	GameObject	m_TouchCover;		//ウィンドウ表示時のタッチカバー
	
	[SerializeField]
	private GameObject	m_TouchBackButton;	//戻るボタンのタッチカバー
	
	/// <summary>
	/// Null entries are skipped both when these are hidden on open and when they are shown again on
	/// close.
	/// </summary>
	[SerializeField]
	private GameObject[]	m_HideEquipButtonPress;		// 該当ボタン以外でのタップ抑制(非表示時)
	
	/// <summary>
	/// Index 0 is hidden or shown when the stage camera is not full screen, index 1 when it is.
	/// </summary>
	[SerializeField]
	[Header("非表示にするボタン")]
	private GameObject[]	m_HideButton;		// オプション表示

	/// <summary>
	/// Parent under which the equipped lure prefab is instantiated; the copies keep Unity's
	/// "(Clone)" suffix, so they are found by names like "gt3_lure03(Clone)" for segment 3.
	/// </summary>
	[SerializeField]
	private GameObject m_LureModel;
	
	/// <summary>
	/// Fishing line object; it is moved to SummaryLure while the lure model is swapped, then onto
	/// the new lure's CurrentEquipLureRoot.
	/// </summary>
	[SerializeField]
	private GameObject m_Line;
	
	/// <summary>
	/// Receives the two swisher objects of the DoublesAcmeShah model, and null for every other
	/// lure.
	/// </summary>
	[SerializeField]
	private LureAction m_LureAction;
	
	[SerializeField]
	private BassLure	m_BassLure;			//レンジ用コライダー表示用bassLureComponent  
	
	[SerializeField]
	private CommonGUI mCommonGUI;
    
    [SerializeField]
	private GameObject m_BoatGUI;
	
	/// <summary>
	/// m_LureIcon, m_LureLockIcon and m_LureLvText are indexed in parallel by icon slot i, which
	/// Get_DisplayNumber(i) maps to a lure number.
	/// </summary>
	[SerializeField]
	private tk2dSprite[] m_LureIcon;
	
	[SerializeField]
	private GameObject[] m_LureLockIcon;

	/// <summary>
	/// Indexed by the frame number that GetLureConditionSetNum returns, not by icon slot.
	/// </summary>
	[SerializeField]
	private tk2dSprite[] m_LureFrame;
	
	[SerializeField]
	private UnityEngine.UI.Text[] m_LureLvText;
	
	[SerializeField]
	private GameObject m_BuyEndWindow;			// いろいろ購入反映終わったよウィンドウ

	/// <summary>
	/// Carries the LureStrengtheningDialogGUI component that OpenStrengtheningDialog opens.
	/// </summary>
	[SerializeField]
	private GameObject m_BuyActiveWindow;		// ルアー強化時
	
	[SerializeField]
	private GameObject m_BuyCoinshortWindow;	// ルアー強化時
	
	/// <summary>
	/// Activated when the window opens and deactivated when it closes, so the window's visuals
	/// exist only while it is open.
	/// </summary>
	[SerializeField]
	[Header("親オブジェクト")]
	private GameObject	m_ParentObject;			// ルアー選択に関わる見た目関係が入った親オブジェクト

	// 日本語
	[SerializeField]
	[Header("ルアー名")]
	private AutoTextSetter		m_LureName;				//ルアー名テキスト(日本語)
	
	[SerializeField]
	[Header("ルアーのアピール値")]
	private UnityEngine.UI.Text	m_LureAppeal;			//ルアーアピールテキスト
	
	[SerializeField]
	[Header("ルアーのフック強度")]
	private UnityEngine.UI.Text m_LureHookStrange;		//ルアーフックテキスト

	// 英語
	[SerializeField]
	[Header("ルアーのアピール値(英語)")]
	private UnityEngine.UI.Text      m_LureAppeal_en;			//ルアーアピールテキスト
	
	[SerializeField]
	[Header("ルアーのフック強度(英語)")]
	private UnityEngine.UI.Text      m_LureHookStrange_en;		//ルアーフックテキスト

	[SerializeField]
	[Header("ルアー強化ボタン")]
	private tk2dSprite m_LureStrangeButton;			//ルアー強化ボタン

	/// <summary>
	/// Lure number equipped when the window was last opened, or set by InitCursor or
	/// RandomSelectEquipWindow. The close path compares it with the current lure to decide whether
	/// the model must be replaced, and uses it to find the old model to destroy.
	/// </summary>
	private int mEquipOpenLureIndex;
	/// <summary>
	/// Lure number whose upgrade dialog was opened. After the upgrade ends, its display icon is
	/// pressed again so the selection is refreshed.
	/// </summary>
	private int mReleaseIndex;

	/// <summary>
	/// Starting at Close means the first startButtonAnimation call takes the open path.
	/// </summary>
	private State mState = State.Close;

	//ウィンドウ状態

	public enum State{
		Open,
		Close,
		Animation,
	}

	// Use this for initialization
	void Start () {
	    // The start lure is set first so that EquipWindowSetUp places the cursor and text for it.
	    // InitCursor runs afterwards and may replace it with an allowed lure when a restriction is
	    // active.
	    Singleton<PlayerManager>.Instance.Player.CurrentEquipBassLure = Singleton<DefineTable>.Instance.LureParame.Common_InitEquipLure;  // ルアー初期設定
		
		EquipWindowSetUp();  //EquipWindowの初期化
		InitCursor();		 //Cursor初期化
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Runs only under a restriction: Mission or VS with lureTypeRestriction not ALL, or Tournament
	/// with lureCondition not ALL. Because &amp;&amp; binds tighter than ||, each mode is tested
	/// with its own condition. It equips the first icon slot that is both allowed and unlocked,
	/// attaches that lure's model if it is missing, and moves the cursor and text to it. If no slot
	/// qualifies, the current lure is kept.
	/// </summary>
	private void InitCursor()
	{
		//ミッションやバトル
		if(((Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Mission)
		|| ((Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.VS)))
		&&Singleton<GameManager>.Instance.GetMissionInformation.lureTypeRestriction != GameManager.LureConditionType.ALL
		|| ((Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Tournament)
		&&Singleton<GameManager>.Instance.GetTournamentData.lureCondition != GameManager.LureConditionType.ALL)) // ルアーが全てむじゃない
		{
			// Receives the restriction value of the active mode, which GetLureConditionSet turns
			// into a bit set where bit k allows icon slots 2k and 2k+1.
			int checkStatus = 0;
			
			if((Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Mission)
			|| ((Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.VS)))
			{
				checkStatus = (int)Singleton<GameManager>.Instance.GetMissionInformation.lureTypeRestriction;
			}
			else if(Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Tournament)
			{
				checkStatus = (int)Singleton<GameManager>.Instance.GetTournamentData.lureCondition;
			}
				
			// ビットへ
			int checkBit = Singleton<DefineTable>.Instance.LureParame.GetLureConditionSet(checkStatus);
			
			// (int)(i * 0.5f) pairs the slots. For example, i = 0 and 1 test bit 0, i = 4 and 5
			// test bit 2, so with checkBit = 0b100 only slots 4 and 5 pass.
			for(int i = 0; i < m_LureIcon.Length;++i)
			{
				// 青=偶数 / 赤=奇数のビットを対応させる  &  開放されている
				if(((checkBit & (1 << (int)(i * 0.5f))) != 0 )
				&&(Singleton<GameManager>.Instance.PlayerData.getLureLv(Singleton_Data<LureSegmentManager>.Instance.Get_DisplayNumber(i)) != 0))
				{
					// 画面上でLvが低い(スプラッシュとか)ものが追加されている可能性を考慮し、Lv0はふく
					Singleton<PlayerManager>.Instance.Player.CurrentEquipBassLure = (BassLure.LureType)Singleton_Data<LureSegmentManager>.Instance.Get_DisplayNumber(i);
					// Stored as the "opened with" lure, so the next close compares against the
					// lure equipped here and does not rebuild an identical model.
					mEquipOpenLureIndex = (int)Singleton<PlayerManager>.Instance.Player.CurrentEquipBassLure;

					//ルアー差し替え
				    // すでにこのルアーだったら出さない
				    if(m_LureModel.transform.Find("gt3_lure" + Singleton_Data<LureSegmentManager>.Instance.Get_PluginSegment(mEquipOpenLureIndex).ToString("D2") + "(Clone)") != null)
				    {
						
				    }
				    else
				    {
				        // The prefab path uses the two-digit segment, for example segment 7 gives
				        // "Lure_GT3/gt3_lure07"; the new object is reset to zero local position
				        // and rotation under m_LureModel.
				        string PathName = "Lure_GT3/gt3_lure" + Singleton_Data<LureSegmentManager>.Instance.Get_PluginSegment(Singleton_Data<LureSegmentManager>.Instance.Get_DisplayNumber(i)).ToString("D2");

				        // ルアーの登録
				        GameObject newLure = Instantiate(Resources.Load<GameObject>(PathName), Vector3.zero, Quaternion.Euler(0.0f, 0.0f, 0.0f));
				        newLure.transform.parent = m_LureModel.transform;
				        newLure.transform.localPosition = Vector3.zero;
				        newLure.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
				        Singleton<PlayerManager>.Instance.CurrentEquipLure = newLure;

				        // The line is attached to the root of the lure that was just assigned to
				        // CurrentEquipLure.
				        m_Line.transform.parent = Singleton<PlayerManager>.Instance.CurrentEquipLureRoot.transform;
				        // Display number 1 is treated as the two-swisher lure here; its children
				        // "body/swisher_0" and "body/swisher_1" must exist or Find returns null.
				        if(Singleton_Data<LureSegmentManager>.Instance.Get_DisplayNumber(i) == 1)
				        {
				            m_LureAction.DoubleSwisher0 = Singleton<PlayerManager>.Instance.CurrentEquipLureRoot.transform.Find("body/swisher_0").gameObject;
				            m_LureAction.DoubleSwisher1 = Singleton<PlayerManager>.Instance.CurrentEquipLureRoot.transform.Find("body/swisher_1").gameObject;
				        }
				        else
				        {
				            m_LureAction.DoubleSwisher0 = null;
				            m_LureAction.DoubleSwisher1 = null;
				        }

				        // lure.Distance, lure.Powerの表示が'0'になる現象対応
				        if(Singleton<DebugManager>.Instance.DebugParams.IsDebugMode
				        && Singleton<DebugManager>.Instance.DebugParams.isDebuglureColliderDisp) {
				            // The appeal range collider is shown only when debug mode and the
				            // collider display flag are both on.
				            m_BassLure.setAppealRangeCollider(newLure);
				        }
				    }
					// Stops at the first qualifying slot, so lower slot numbers win.
					break;
				}
			}
			
			// カーソルを設定する位置を合わせる
			int currentLure = (int)Singleton<PlayerManager>.Instance.Player.CurrentEquipBassLure;
			// The cursor is looked up from the lure number that is now equipped, whether or not
			// the loop changed it.
			string CurrentEquipString = "Icon_" + Singleton_Data<LureSegmentManager>.Instance.Get_DisplayNumber(currentLure);
		    Transform tf = m_LureEquip.transform.Find(CurrentEquipString);
		    // Only x and y are copied from the icon; the cursor keeps its own z.
		    m_SelectCursor.transform.localPosition = new Vector3(tf.localPosition.x, tf.localPosition.y, m_SelectCursor.transform.localPosition.z);

			
			ChangeText();	//表示テキストの更新
		}
	}
	
	/// <summary>
	/// Builds the window's look for the current lure: the cursor position and texts first, then
	/// icon sprites, lock overlays, tap colliders and level labels. Under a restriction, allowed
	/// and unlocked slots stay tappable and the frames are redrawn from the restriction bits.
	/// Otherwise the unlock level alone decides each slot.
	/// </summary>
	private void EquipWindowSetUp()
	{
		//ルアーセレクトカーソル初期化
		int currentLure = (int)Singleton<PlayerManager>.Instance.Player.CurrentEquipBassLure;
		
		//Text表示
		ChangeText();
		
		//Cursol表示
		string CurrentEquipString = "Icon_" + Singleton_Data<LureSegmentManager>.Instance.Get_DisplayNumber(currentLure);
       
	    // The icon name is built from the display number of the current lure, so the cursor sits
	    // on the slot where that lure is drawn.
	    Transform tf = m_LureEquip.transform.Find(CurrentEquipString);
	    m_SelectCursor.transform.localPosition = new Vector3(tf.localPosition.x, tf.localPosition.y, m_SelectCursor.transform.localPosition.z);

		// ミッションやバトルなら色を反転させる
		if(((Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Mission)
		|| ((Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.VS)))
		&&Singleton<GameManager>.Instance.GetMissionInformation.lureTypeRestriction != GameManager.LureConditionType.ALL
		|| ((Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Tournament)
		&&Singleton<GameManager>.Instance.GetTournamentData.lureCondition != GameManager.LureConditionType.ALL)) // ルアーが全てむじゃない
		{
			// Same mode-based restriction lookup as in InitCursor.
			int checkStatus = 0;
			
			if((Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Mission)
			|| ((Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.VS)))
			{
				checkStatus = (int)Singleton<GameManager>.Instance.GetMissionInformation.lureTypeRestriction;
			}
			else if(Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Tournament)
			{
				checkStatus = (int)Singleton<GameManager>.Instance.GetTournamentData.lureCondition;
			}
				
			// ビットへ
			int checkBit = Singleton<DefineTable>.Instance.LureParame.GetLureConditionSet(checkStatus);
			
			// アイコンの色を反転　
			for(int i = 0; i < m_LureIcon.Length;++i)
			{
				// 青=偶数 / 赤=奇数のビットを対応させる
				if((checkBit & (1 << (int)(i * 0.5f))) != 0 )
				{
					// Level 0 means locked: the slot shows the "_lock" sprite with the buy
					// overlay, and its collider is disabled so it cannot be tapped.
					if(Singleton<GameManager>.Instance.PlayerData.getLureLv(Singleton_Data<LureSegmentManager>.Instance.Get_DisplayNumber(i)) != 0)
					{
						// 画面上でLvが低い(スプラッシュとか)ものが追加されている可能性を考慮し、Lv0はふく
						m_LureIcon[i].SetSprite("lure_icon" + Singleton_Data<LureSegmentManager>.Instance.Get_PluginDisplaySegment(i).ToString("D2"));
						m_LureLockIcon[i].SetActive(false);
	
						// Enabling the box collider is what makes an unlocked, allowed icon
						// tappable.
						m_LureIcon[i].boxCollider.enabled = true;						
					}
					else
					{
						m_LureIcon[i].SetSprite("lure_icon" + Singleton_Data<LureSegmentManager>.Instance.Get_PluginDisplaySegment(i).ToString("D2") + "_lock");

						m_LureLockIcon[i].SetActive(true);
						// ぽっぷあっぽ表示を違うのに(もしくは、ちゃんと見えない程度に透明度を弄る)
						m_LureLockIcon[i].GetComponent<tk2dSprite>().SetSprite("lure_equip_buy");
						
						// Disabled together with the lock sprite, so a locked slot takes no taps.
						m_LureIcon[i].boxCollider.enabled = false;						
					}
				}
				else
				{
					// Slots outside the restriction set IsSpecificLook on their lock icon's
					// PushReleaseLure and get no buy overlay sprite, unlike slots that are only
					// level locked.
					m_LureLockIcon[i].GetComponent<PushReleaseLure>().IsSpecificLook = true;
					m_LureIcon[i].SetSprite("lure_icon" + Singleton_Data<LureSegmentManager>.Instance.Get_PluginDisplaySegment(i).ToString("D2") + "_lock");
					m_LureLockIcon[i].SetActive(true);
					
					m_LureIcon[i].boxCollider.enabled = false;						
				}
				
				// Null entries in m_LureLvText keep their text unchanged.
				if(m_LureLvText[i])
				{
					int viewLevel = Singleton<GameManager>.Instance.PlayerData.getLureLv(Singleton_Data<LureSegmentManager>.Instance.Get_DisplayNumber(i));
					m_LureLvText[i].text = "Lv" + viewLevel.ToString();
				}
				
				// A level label is shown only when the lure is unlocked and its slot pair is
				// allowed. For example, slot 3 at level 2 with bit 1 clear is hidden.
				if(Singleton<GameManager>.Instance.PlayerData.getLureLv(Singleton_Data<LureSegmentManager>.Instance.Get_DisplayNumber(i)) != 0
				&& (checkBit & (1 << (int)(i * 0.5f))) != 0 ) // ビットの条件に一致している
				{
					m_LureLvText[i].gameObject.SetActive(true);
				}
				else
				{
					m_LureLvText[i].gameObject.SetActive(false);
				}
			}
			
			// Five frames, one per restriction bit. A set bit gives the normal frame, for example
			// "lure_equip_02" for frame 2. A clear bit gives a lock sprite.
			for(int i = 0; i < 5; ++i)
			{
				// Maps restriction bit i to the frame index that is redrawn.
				int fixFrame = Singleton<DefineTable>.Instance.LureParame.GetLureConditionSetNum(i);
				if((checkBit & (1 << i)) != 0)
				{
					m_LureFrame[fixFrame].SetSprite("lure_equip_" + fixFrame.ToString("D2"));
				}
				else
				{
					// Frame 0 has its own lock sprite, while frames 1 and above share one.
					if(fixFrame == 0)
					{
						m_LureFrame[fixFrame].SetSprite("lure_equip_00_lock");
						
					}
					else 
					{
						// 特殊ロック(1つのロックのフレームを使用するため)
						m_LureFrame[fixFrame].SetSprite("lure_equip_00_01_lock");
					}
				}
			}
		}
		else // 通常
		{
			// Without a restriction, labels follow only the unlock level: "Lv" plus the level,
			// hidden at level 0.
			for(int i = 0; i < m_LureLvText.Length; ++i)
			{
				// Lvテキスト表示更新
				if(m_LureLvText[i])
				{
					int viewLevel = Singleton<GameManager>.Instance.PlayerData.getLureLv(Singleton_Data<LureSegmentManager>.Instance.Get_DisplayNumber(i));
					m_LureLvText[i].text = "Lv" + viewLevel.ToString();
				}
				
				if(Singleton<GameManager>.Instance.PlayerData.getLureLv(Singleton_Data<LureSegmentManager>.Instance.Get_DisplayNumber(i)) != 0)
				{
					m_LureLvText[i].gameObject.SetActive(true);
				}
				else
				{
					m_LureLvText[i].gameObject.SetActive(false);
				}
			}
			
			// Without a restriction, tappability and the lock overlay depend only on whether the
			// lure's level is nonzero.
			for(int i = 0; i < m_LureIcon.Length;++i)
			{
				// 開放してるやつだけ表示
				if(Singleton<GameManager>.Instance.PlayerData.getLureLv(Singleton_Data<LureSegmentManager>.Instance.Get_DisplayNumber(i)) != 0)
				{
					m_LureIcon[i].SetSprite("lure_icon" + Singleton_Data<LureSegmentManager>.Instance.Get_PluginDisplaySegment(i).ToString("D2"));
					m_LureLockIcon[i].SetActive(false);
					m_LureIcon[i].boxCollider.enabled = true;	

				}
				else
				{
					m_LureIcon[i].SetSprite("lure_icon" + Singleton_Data<LureSegmentManager>.Instance.Get_PluginDisplaySegment(i).ToString("D2") + "_lock");
					m_LureLockIcon[i].SetActive(true);
					// ぽっぷあっぽ表示を違うのに(もしくは、ちゃんと見えない程度に透明度を弄る)
					m_LureLockIcon[i].GetComponent<tk2dSprite>().SetSprite("lure_equip_buy");
					
					m_LureIcon[i].boxCollider.enabled = false;	
				}	
			}
		}
	}
	
    
    //カーソルをチュートリアル用に動かす
    public void tutorialChangeLureSerectCursor(int lureNum)
	{
        //Cursol移動
		string CurrentEquipString = "Icon_" + lureNum.ToString();
       
	    // lureNum is used directly as the "Icon_" suffix, with no display-number mapping, so it
	    // must already be a display number.
	    Transform tf = m_LureEquip.transform.Find(CurrentEquipString);
	    m_SelectCursor.transform.localPosition = new Vector3(tf.localPosition.x, tf.localPosition.y, m_SelectCursor.transform.localPosition.z);
	}
	
	/// <summary>
	/// State.Animation blocks input while it is set; the open and close paths end it with
	/// State.Open or State.Close.
	/// </summary>
	public void startButtonAnimation()
	{
		// Repeated presses during a transition are ignored.
		if(mState == State.Animation)
		{	//動作中
			return;
		}
		
		if(mState == State.Close)
		{	//選択中に開いてた場所を古い情報として代入しておく
			// Remembers the lure equipped at open time; the close path compares against it.
			mEquipOpenLureIndex = (int)Singleton<PlayerManager>.Instance.Player.CurrentEquipBassLure;
			mState = State.Animation;
			startLureEquipButtonOpenAnimation();
		}
		else if(mState == State.Open)
		{
			mState = State.Animation;
			startLureEquipButtonCloseAnimation();
		}
	}
	
	/// <summary>
	/// On close, if the equipped lure differs from the one at open time, the old model is
	/// destroyed, the new prefab is instantiated, and the line and swishers are moved to it. It
	/// then hides the back-button cover, plays the close button's bounce when present, and finishes
	/// through OnEndHideAnimation, which resets mState to Close.
	/// </summary>
	public void startLureEquipButtonCloseAnimation()
	{
		//ルアー差し替え
		int currentLure = (int)Singleton<PlayerManager>.Instance.Player.CurrentEquipBassLure;
		
		// Nothing is rebuilt when the selection returns to the lure that was equipped at open
		// time.
		if(mEquipOpenLureIndex != currentLure)
		{
            // The line leaves the current lure root before the old model is destroyed; it is
            // reattached to the new root below.
            m_Line.transform.parent = Singleton<PlayerManager>.Instance.SummaryLure.transform;
            
            // 該当ルアーモデルをはずす
            if(m_LureModel.transform.Find("gt3_lure" + Singleton_Data<LureSegmentManager>.Instance.Get_PluginSegment(mEquipOpenLureIndex).ToString("D2") + "(Clone)") != null)
            {
                // Destroys the clone named after the open-time lure's segment.
                GameObject destroyLure = m_LureModel.transform.Find("gt3_lure" + Singleton_Data<LureSegmentManager>.Instance.Get_PluginSegment(mEquipOpenLureIndex).ToString("D2") + "(Clone)").gameObject;
                Destroy(destroyLure);
            }
            else
            {
                // 念の為残っているルアーを順番に削除
				for(int i = 0; i < 10; ++i)
				{
	                // If that clone is not found, segments 0 to 9 are each checked and any
	                // remaining clone is destroyed, so one model at most stays under m_LureModel.
	                if(m_LureModel.transform.Find("gt3_lure" + Singleton_Data<LureSegmentManager>.Instance.Get_PluginSegment(i).ToString("D2") + "(Clone)") != null)
	                {
	                    GameObject destroyLure = m_LureModel.transform.Find("gt3_lure" + Singleton_Data<LureSegmentManager>.Instance.Get_PluginSegment(i).ToString("D2") + "(Clone)").gameObject;
	                    Destroy(destroyLure);
	                }
				}
            }
				
				
            // 新規ルアーをつける
            string PathName = "Lure_GT3/gt3_lure" + Singleton_Data<LureSegmentManager>.Instance.Get_PluginSegment(currentLure).ToString("D2");
            // The prefab is loaded by the current lure's two-digit segment and reset to local zero
            // under m_LureModel before it becomes CurrentEquipLure.
            GameObject newLure = Instantiate(Resources.Load<GameObject>(PathName), Vector3.zero, Quaternion.Euler(0.0f, 0.0f, 0.0f));
            newLure.transform.parent = m_LureModel.transform;
            newLure.transform.localPosition = Vector3.zero;
            newLure.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
            Singleton<PlayerManager>.Instance.CurrentEquipLure = newLure;

            m_Line.transform.parent = Singleton<PlayerManager>.Instance.CurrentEquipLureRoot.transform;
            // Here the lure type decides the swisher hookup, and the children are found under the
            // new CurrentEquipLureRoot.
            if(Singleton<PlayerManager>.Instance.Player.CurrentEquipBassLure == BassLure.LureType.DoublesAcmeShah)
            {
                m_LureAction.DoubleSwisher0 = Singleton<PlayerManager>.Instance.CurrentEquipLureRoot.transform.Find("body/swisher_0").gameObject;
                m_LureAction.DoubleSwisher1 = Singleton<PlayerManager>.Instance.CurrentEquipLureRoot.transform.Find("body/swisher_1").gameObject;
            }
            else
            {
                // Cleared for every other lure, so the previous model's swishers are not kept.
                m_LureAction.DoubleSwisher0 = null;
                m_LureAction.DoubleSwisher1 = null;
            }


            // lure.Distance, lure.Powerの表示が'0'になる現象対応
            if(Singleton<DebugManager>.Instance.DebugParams.IsDebugMode
            && Singleton<DebugManager>.Instance.DebugParams.isDebuglureColliderDisp) {
                m_BassLure.setAppealRangeCollider(newLure);
            }
		}
		
		// Disabled at the start of the close; OnEndShowAnimation enables it on the next open.
		m_TouchBackButton.SetActive(false);
		
		// ウィンドウ閉じるアニメーション開始
		FallBouncingAnimation fall = m_CloseButton.GetComponent<FallBouncingAnimation>();
		AutoScalePosition autoscale = m_CloseButton.GetComponent<AutoScalePosition>();
		// The bounce plays only when both components are present; the close then completes at once
		// without waiting for it.
		if(fall && autoscale)
		{
			fall.StartAnimation(autoscale.Scale);
		}
		// Restores the hidden GUI and sets mState to Close.
		OnEndHideAnimation();
	}
	
	//ここからGT用追加
    //ルアーセレクト高速リセットの対応
    public void RandomSelectEquipWindow()
	{
        //ミッション処理部分
        // ミッションやバトルならランダムで選ばれないように処理
		if((Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Mission
		|| Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.VS)
		&&Singleton<GameManager>.Instance.GetMissionInformation.lureTypeRestriction == GameManager.LureConditionType.ALL
		|| (Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Tournament
		    &&Singleton<GameManager>.Instance.GetTournamentData.lureCondition == GameManager.LureConditionType.ALL
		    || Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.FreeFishing)) // ルアーが全てむじゃない
		{
            //ルアーランダム設定
            int randomLure = Random.Range(0,Bass3Define.LureFastSelectRandomNum);

            //lvチェック
            // ルアーセレクト時に前回のルアーキャッシュ
			mEquipOpenLureIndex = (int)Singleton<PlayerManager>.Instance.Player.CurrentEquipBassLure;
			//ルアーのデータがなければ選ばれるようなマスターに行っている(ア・シュリンプの場合。ビックワームなら、1足す)
			randomLure = Singleton<GameManager>.Instance.PlayerData.getLureLv(randomLure) ==0 ? randomLure-1 : randomLure;
			
			// A random lure is drawn only with no restriction (Mission, VS or Tournament with ALL)
			// or in FreeFishing. Random.Range on ints excludes the upper bound, so it gives 0 to
			// LureFastSelectRandomNum - 1. A result at level 0 is replaced by the number one
			// lower, with no second check. The model is swapped only when that result differs from
			// the lure equipped before the call.
			if(mEquipOpenLureIndex != randomLure)
			{
	            // The line leaves the old root before the old model is destroyed, as on the close
	            // path.
	            m_Line.transform.parent = Singleton<PlayerManager>.Instance.SummaryLure.transform;
	                
	            // 該当ルアーモデルをはずす
	            if(m_LureModel.transform.Find("gt3_lure" + Singleton_Data<LureSegmentManager>.Instance.Get_PluginSegment(mEquipOpenLureIndex).ToString("D2") + "(Clone)") != null)
	            {
	                GameObject destroyLure = m_LureModel.transform.Find("gt3_lure" + Singleton_Data<LureSegmentManager>.Instance.Get_PluginSegment(mEquipOpenLureIndex).ToString("D2") + "(Clone)").gameObject;
	                Destroy(destroyLure);
	            }
	            else
	            {
	                // 念の為残っているルアーを順番に削除
					for(int i = 0; i < 10; ++i)
					{
		                if(m_LureModel.transform.Find("gt3_lure" + Singleton_Data<LureSegmentManager>.Instance.Get_PluginSegment(i).ToString("D2") + "(Clone)") != null)
		                {
		                    GameObject destroyLure = m_LureModel.transform.Find("gt3_lure" + Singleton_Data<LureSegmentManager>.Instance.Get_PluginSegment(i).ToString("D2") + "(Clone)").gameObject;
		                    Destroy(destroyLure);
		                }
					}
	            }
				
				//プレイヤーのルアー情報を更新(PC上で試射しきを行う)
				Singleton<PlayerManager>.Instance.Player.CurrentEquipBassLure = (BassLure.LureType)randomLure;
				
                // 新規ルアーをつける
                string PathName = "Lure_GT3/gt3_lure" + Singleton_Data<LureSegmentManager>.Instance.Get_PluginSegment(randomLure).ToString("D2");
                // The player's lure was updated just above, so the new model, CurrentEquipLure and
                // the text all refer to randomLure.
                GameObject newLure = Instantiate(Resources.Load<GameObject>(PathName), Vector3.zero, Quaternion.Euler(0.0f, 0.0f, 0.0f));
                newLure.transform.parent = m_LureModel.transform;
                newLure.transform.localPosition = Vector3.zero;
                newLure.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
                Singleton<PlayerManager>.Instance.CurrentEquipLure = newLure;

                m_Line.transform.parent = Singleton<PlayerManager>.Instance.CurrentEquipLureRoot.transform;
                // Here the lure number is the swisher check, while InitCursor tests the display
                // number; both equal 1 for the two-swisher lure only when the display mapping
                // keeps index 1 in place.
                if(randomLure == (int)BassLure.LureType.DoublesAcmeShah)
                {
                    m_LureAction.DoubleSwisher0 = Singleton<PlayerManager>.Instance.CurrentEquipLureRoot.transform.Find("body/swisher_0").gameObject;
                    m_LureAction.DoubleSwisher1 = Singleton<PlayerManager>.Instance.CurrentEquipLureRoot.transform.Find("body/swisher_1").gameObject;
                }
                else
                {
                    m_LureAction.DoubleSwisher0 = null;
                    m_LureAction.DoubleSwisher1 = null;
                }


                // lure.Distance, lure.Powerの表示が'0'になる現象対応
                if(Singleton<DebugManager>.Instance.DebugParams.IsDebugMode
                && Singleton<DebugManager>.Instance.DebugParams.isDebuglureColliderDisp) {
                    m_BassLure.setAppealRangeCollider(newLure);
                }
			}
		}
		
		// The cursor and text are refreshed in every mode, even when no random pick was made.
		int currentLure = (int)Singleton<PlayerManager>.Instance.Player.CurrentEquipBassLure;
		
        //Cursol移動
		string CurrentEquipString = "Icon_" + Singleton_Data<LureSegmentManager>.Instance.Get_DisplayNumber(currentLure);
       
	    Transform tf = m_LureEquip.transform.Find(CurrentEquipString);
	    m_SelectCursor.transform.localPosition = new Vector3(tf.localPosition.x, tf.localPosition.y, m_SelectCursor.transform.localPosition.z);
		
		//Text表示
		ChangeText();
		
		//ミッションやバトルなら色を反転させる
		if((Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Mission
		|| Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.VS)
		&&Singleton<GameManager>.Instance.GetMissionInformation.lureTypeRestriction != GameManager.LureConditionType.ALL
		|| ((Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Tournament)
		&&Singleton<GameManager>.Instance.GetTournamentData.lureCondition != GameManager.LureConditionType.ALL)) // ルアーが全てむじゃない
		{
			// Under a restriction the icons and frames are redrawn with the same rules as
			// EquipWindowSetUp, but no level labels are touched here.
			int checkStatus = 0;
			
			if(Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Mission
			|| Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.VS)
			{
				checkStatus = (int)Singleton<GameManager>.Instance.GetMissionInformation.lureTypeRestriction;
			}
			else if(Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Tournament)
			{
				checkStatus = (int)Singleton<GameManager>.Instance.GetTournamentData.lureCondition;
			}
				
			// ビットへ
			int checkBit = Singleton<DefineTable>.Instance.LureParame.GetLureConditionSet(checkStatus);
			
			// アイコンの色を反転　
			for(int i = 0; i < m_LureIcon.Length; ++i)
			{
				// 青=偶数 / 赤=奇数のビットを対応させる
				if((checkBit & (1 << (int)(i * 0.5f))) != 0 )
				{
					if(Singleton<GameManager>.Instance.PlayerData.getLureLv(Singleton_Data<LureSegmentManager>.Instance.Get_DisplayNumber(i)) != 0)
					{
						// 画面上でLvが低い(スプラッシュとか)ものが追加されている可能性を考慮し、Lv0はふく
						m_LureIcon[i].SetSprite("lure_icon" + Singleton_Data<LureSegmentManager>.Instance.Get_PluginDisplaySegment(i).ToString("D2"));
						m_LureLockIcon[i].SetActive(false);
	
						m_LureIcon[i].boxCollider.enabled = true;
					}
					else
					{
						m_LureIcon[i].SetSprite("lure_icon" + Singleton_Data<LureSegmentManager>.Instance.Get_PluginDisplaySegment(i).ToString("D2") + "_lock");
						m_LureLockIcon[i].SetActive(true);
						// ぽっぷあっぽ表示を違うのに(もしくは、ちゃんと見えない程度に透明度を弄る)
						m_LureLockIcon[i].GetComponent<tk2dSprite>().SetSprite("lure_equip_buy");
						
						m_LureIcon[i].boxCollider.enabled = false;
					}
				}
				else
				{
					m_LureIcon[i].SetSprite("lure_icon" + Singleton_Data<LureSegmentManager>.Instance.Get_PluginDisplaySegment(i).ToString("D2") + "_lock");
					m_LureLockIcon[i].SetActive(true);
					m_LureLockIcon[i].GetComponent<PushReleaseLure>().IsSpecificLook = true;
					
					m_LureIcon[i].boxCollider.enabled = false;
				}
			}
				
			// Same five-frame pass as in EquipWindowSetUp: bit i decides whether frame
			// GetLureConditionSetNum(i) gets its normal or lock sprite.
			for(int i = 0; i < 5; ++i)
			{
				int fixFrame = Singleton<DefineTable>.Instance.LureParame.GetLureConditionSetNum(i);
				if((checkBit & (1 << i)) != 0)
				{
					m_LureFrame[fixFrame].SetSprite("lure_equip_" + fixFrame.ToString("D2"));
				}
				else
				{
					if(fixFrame == 0)
					{
						m_LureFrame[fixFrame].SetSprite("lure_equip_00_lock");
						
					}
					else
					{
						// 特殊ロック(1つのロックのフレームを使用するため)
						m_LureFrame[fixFrame].SetSprite("lure_equip_00_01_lock");
					}
				}
			}
		}
	}
    //GT用追加終わり

	private void CloseLureStrengtheningEndDialogGUI()
	{
		// Rebuilds icons for the new levels after an upgrade; the loop below then rewrites every
		// level label by unlock level alone.
		EquipWindowSetUp();
		
		//LureLVテキスト表示
		for(int i = 0;i < m_LureLvText.Length;++i)
		{
			// Lvテキスト表示更新
			if(m_LureLvText[i])
			{
				int viewLevel = Singleton<GameManager>.Instance.PlayerData.getLureLv(Singleton_Data<LureSegmentManager>.Instance.Get_DisplayNumber(i));
				m_LureLvText[i].text = "Lv"+viewLevel.ToString();
			}
			
			if(Singleton<GameManager>.Instance.PlayerData.getLureLv(Singleton_Data<LureSegmentManager>.Instance.Get_DisplayNumber(i)) != 0)
			{
				m_LureLvText[i].gameObject.SetActive(true);
			}
			else
			{
				m_LureLvText[i].gameObject.SetActive(false);
			}
		}
		
		// Presses the icon of the upgraded lure through its LureIconSelect, looked up by the
		// display number of mReleaseIndex.
		m_LureIcon[Singleton_Data<LureSegmentManager>.Instance.Get_DisplayNumber(mReleaseIndex)].GetComponent<LureIconSelect>().pushLureIcon();
		// カメラ時間録画再開
		Singleton<StageFlow>.Instance.IsTimeTimer = true;
		// The stage timer restarts just above, ending the pause that OpenStrengtheningDialog
		// began.
		m_BuyEndWindow.SetActive(false);
	}
	
	

	/// <summary>
	/// Completes the open: the back-button cover becomes active and input is accepted again.
	/// </summary>
	private void OnEndShowAnimation()
	{
		m_TouchBackButton.SetActive(true);
		
		// Ends the Animation state set by startButtonAnimation.
		mState = State.Open;
	}

	/// <summary>
	/// Hides the other GUI while the window is open: the guarded buttons, the camera icon, the
	/// option button for the current screen mode, the target GUI and, if the boat GUI is active,
	/// the virtual pad. It then shows the touch cover, plays the open bounce when present,
	/// activates the visuals and completes at once through OnEndShowAnimation.
	/// </summary>
	private void startLureEquipButtonOpenAnimation()
	{
		
		// Null entries are skipped.
		for(int i = 0;i < m_HideEquipButtonPress.Length; ++i)
        {
            if(m_HideEquipButtonPress[i]) {
                m_HideEquipButtonPress[i].SetActive(false);
            }
		}
		
		//Play用のカメラアイコンが出ている場合は、一時的に出さないようにします。
		Singleton<InGameGUIManager>.Instance.m_CommonGUI.IsCameraIconDisplay = false;
		
		// オプションボタンを非表示(一部ボタンは親のオブジェクトで対応)
		if(!Singleton<StageCameraManager>.Instance.IsFullScreen)
		{
			// Only the option button for the current full-screen mode is hidden;
			// OnEndHideAnimation shows the one for its own mode.
			m_HideButton[0].SetActive(false);
		}
		else
		{
			m_HideButton[1].SetActive(false);
		}
		
		Singleton<InGameGUIManager>.Instance.TargetGUIActive(false);
        // The virtual pad is hidden only when the boat GUI is active; the close path restores it
        // under the same check.
        if(m_BoatGUI.activeSelf) { Singleton<VirtualPad>.Instance.gameObject.SetActive(false); }
		
		m_TouchCover.SetActive(true);
		
		// ウィンドウ表示アニメーション開始
		FallBouncingAnimation fall = m_OpenButton.GetComponent<FallBouncingAnimation>();
		AutoScalePosition autoscale = m_OpenButton.GetComponent<AutoScalePosition>();
		// The bounce plays only when both components exist; opening does not wait for it.
		if(fall && autoscale)
		{
			fall.StartAnimation(autoscale.Scale);
		}
		
		// Visuals are activated before OnEndShowAnimation switches the state to Open.
		m_ParentObject.SetActive(true);	// 見た目生成
			
		// Called directly, so mState is already Open when this method returns.
		OnEndShowAnimation();
	}
	
	/// <summary>
	/// Undoes startLureEquipButtonOpenAnimation: it re-enables the guarded buttons, target GUI,
	/// option button, camera icon and virtual pad, drops the touch cover, sets mState to Close and
	/// deactivates the visuals.
	/// </summary>
	private void OnEndHideAnimation()
	{
		for(int i = 0;i < m_HideEquipButtonPress.Length; ++i)
        {
            if(m_HideEquipButtonPress[i]) {
                m_HideEquipButtonPress[i].SetActive(true);
            }
		}
		
		// The target GUI hidden on open is re-enabled here.
		Singleton<InGameGUIManager>.Instance.TargetGUIActive(true);
		
		// オプションボタンを表示(一部ボタンは親のオブジェクトで対応)
		if(!Singleton<StageCameraManager>.Instance.IsFullScreen)
		{
			// The option button is chosen by the full-screen flag at close time.
			m_HideButton[0].SetActive(true);
		}
		else
		{
			m_HideButton[1].SetActive(true);
		}
		// Turns back on the camera icon that the open path hid.
		Singleton<InGameGUIManager>.Instance.m_CommonGUI.IsCameraIconDisplay = true;
        if(m_BoatGUI.activeSelf) { Singleton<VirtualPad>.Instance.gameObject.SetActive(true); }
		
		m_TouchCover.SetActive(false);
		
		// Set before any deactivation, so later presses take the open path again.
		mState = State.Close;
		// In the tutorial the whole window object is also deactivated after closing.
		if(Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Tutorial)
		{
			this.gameObject.SetActive(false);
		}
		// Visuals are removed last, after the state has been set.
		m_ParentObject.SetActive(false);	// 見た目消滅

		
	}
	
	/// <summary>
	/// Flips the equip-GUI flag on the shared CommonGUI; each call inverts its last value.
	/// </summary>
	private void PressedEquipButton()
	{
		mCommonGUI.IsLureEquipGUI = !mCommonGUI.IsLureEquipGUI;
	}
	
	/// <summary>
	/// Returns from the coin-shortage window to the upgrade window after the button sound.
	/// </summary>
	private void closeCoinShortageWindow()
	{
		// 木の音を鳴らす
		Singleton<SoundManager>.Instance.PlaySE("seButton");
		
		// ルアー購入ウィンドウが使用する行に戻す
		m_BuyActiveWindow.SetActive(true);
		// Hidden after the upgrade window is reactivated, so one of the two is visible.
		m_BuyCoinshortWindow.SetActive(false);
	}
	
	/// <summary>
	/// Pauses the stage timer and plays the button sound, then opens the upgrade dialog for the
	/// equipped lure. The max-level variant is used at or above LureLvMax, and only the normal path
	/// records mReleaseIndex.
	/// </summary>
	private void OpenStrengtheningDialog()
	{
		// カメラ時間録画その他停める
		Singleton<StageFlow>.Instance.IsTimeTimer = false;
	
		// 木の音を鳴らす
		Singleton<SoundManager>.Instance.PlaySE("seButton");
		
		// The lure number is passed to both the level lookup and the dialog.
		int currentLureIndex = (int)Singleton<PlayerManager>.Instance.Player.CurrentEquipBassLure;

        //Lv10だったらLVMAXへ
        //ルアーレベル取得
	    int lureLv = Singleton<GameManager>.Instance.PlayerData.getLureLv(currentLureIndex);
	    
	    //上限ならMAX用のダイアログを出す
	    if(lureLv >= Bass3Define.LureLvMax)
	    {
	        // At max level the max dialog opens and mReleaseIndex is left unchanged.
	        m_BuyActiveWindow.GetComponent<LureStrengtheningDialogGUI>().OpenLureStrengtheningDialogMaxGUI(currentLureIndex);
	        
	    }
	    else
	    {
		    m_BuyActiveWindow.GetComponent<LureStrengtheningDialogGUI>().OpenLureStrengtheningDialogGUI(currentLureIndex);
			
			// Recorded so CloseLureStrengtheningEndDialogGUI can reselect this lure after the
			// upgrade.
			mReleaseIndex = (int)Singleton<PlayerManager>.Instance.Player.CurrentEquipBassLure;
	    }
		
		
	}
	
	/// <summary>
	/// Refreshes the name, appeal, hook and upgrade button for the equipped lure at its current
	/// level. Appeal is shown as (power - 1) / max * 100, for example power 1.3 with max 1.2 gives
	/// "25". Hook is shown as hook / max * 100 with no offset, for example 0.6 with max 1.2 gives
	/// "50". "f0" rounds to a whole number.
	/// </summary>
	public void ChangeText()
	{
		// The current lure number drives the name, the level lookup and both parameter lookups.
		int currentLureIndex = (int)Singleton<PlayerManager>.Instance.Player.CurrentEquipBassLure;
		
		//ルアー名取得
		m_LureName.LoadText(currentLureIndex);
		
        //ルアーレベル取得
        int lureLv = Singleton<GameManager>.Instance.PlayerData.getLureLv(currentLureIndex);
        
        // アピール値取得
        // アピール割合値をテーブルから取得
        m_LureAppeal_en.text =     m_LureAppeal.text = ((Singleton<PlayerManager>.Instance.LureInfoData.GetPowerLevel(currentLureIndex, lureLv)-1.0f) / Singleton<DefineTable>.Instance.LureParame.StrengtheningLimitPower_Max(1.0f)*100.0f).ToString("f0");
        
        // フック強度取得
        m_LureHookStrange_en.text = m_LureHookStrange.text = (Singleton<PlayerManager>.Instance.LureInfoData.GetHookLevel(currentLureIndex, lureLv) / Singleton<DefineTable>.Instance.LureParame.StrengtheningLimitHook_Max(1.0f) * 100.0f).ToString("f0");

		//Lvによってボタンを変える
		m_LureStrangeButton.SetSprite((lureLv >= Bass3Define.LureLvMax) ? "button_s_max_upgrade_jp" : "button_s_upgrade_jp");
	}

	/// <summary>
	/// Write-only; it lets other code set the lure that CloseLureStrengtheningEndDialogGUI
	/// reselects.
	/// </summary>
	public int ReleaseIndex
	{
		set
		{
			mReleaseIndex = value;
		}
	}
}
