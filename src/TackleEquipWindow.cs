/*
 * Drives the rod selection panel. Start copies the saved equipped tackle into the player and lays
 * out the icons, and startButtonAnimation toggles the panel open and closed. While the panel is
 * open, TackleIconSelect changes the current rod and calls SetText. Opening records the rod in use
 * and hides other in-game GUI; closing compares the current rod with that record and calls
 * TackleManager.ChangeRod and GameManager.Save only when they differ. RandomSelectEquipWindow
 * picks a rod at random when no lure rule applies, and under a mission or tournament rule it locks
 * every icon outside the allowed pair. The icon, lock, text and frame arrays are indexed in
 * parallel by tackle number.
 */
using UnityEngine;
using DraraNix.Status;
using DraraNix;

/// <summary>
/// タックル装備画面の処理
/// </summary>
public class TackleEquipWindow : MonoBehaviour
{
	// 定数
	public enum State
	{
		Open,
		Close,
		/// <summary>
		/// Animation marks a transition in progress, and startButtonAnimation ignores presses while
		/// it is set.
		/// </summary>
		Animation
	};

	// シリアライズ変数
	[SerializeField]
	private GameObject m_OpenButton;
	[SerializeField]
	private GameObject m_CloseButton;
	[SerializeField]
	private GameObject m_SelectCursor;
	[SerializeField]
	private GameObject m_TackleEquip;
	[SerializeField]
	private tk2dSprite m_PushBackIcon;				// 戻るボタンのアイコン
	[SerializeField]
	private GameObject m_TouchCover;				// タッチで気づいてない時にタッチできなくするカバー
	[SerializeField]
	private GameObject m_TouchBackButton;			// 戻るボタンのタッチ
	/// <summary>
	/// These objects are switched off when the panel opens and back on when it closes; null entries
	/// are skipped.
	/// </summary>
	[SerializeField]
	private GameObject[] m_HideEquipButtonPress;

	/// <summary>
	/// Index 0 is toggled in the normal camera view and index 1 in full-screen view, chosen by
	/// StageCameraManager.IsFullScreen at open and again at close.
	/// </summary>
	[SerializeField, Header("非表示にするボタン")]
	private GameObject[] m_HideButton;						// 見えなくするもの

	[SerializeField]
	private SkinnedMeshRenderer m_TackleModel;
	[SerializeField]
	private CommonGUI mCommonGUI;
	/// <summary>
	/// Its activeSelf decides whether the VirtualPad is hidden on open and restored on close.
	/// </summary>
	[SerializeField]
	GameObject m_BoatGUI = null;				// ボートでルアーを装備したのでボートだったら消して装備
	/// <summary>
	/// m_TackleIcon, m_TackleLockIcon and m_TackleText are read with the same index i over
	/// m_TackleIcon.Length, so the other two arrays need at least that many entries.
	/// </summary>
	[SerializeField]
	private tk2dSprite[] m_TackleIcon;						// ルアーのアイコン
	[SerializeField]
	private GameObject[] m_TackleLockIcon;					// ロックアイコン
	[SerializeField]
	private tk2dSprite[] m_TackleFrame;						// フレーム
	[SerializeField]
	private UnityEngine.UI.Text[] m_TackleText;

	[SerializeField]
	private GameObject m_BuyEndWindow = null;

	[SerializeField]
	private GameObject m_BuyActiveWindow = null;
	[SerializeField]
	private GameObject m_BuyCoinshortWindow = null;

	/// <summary>
	/// Root of the panel contents; switched on at the end of opening and off at the end of closing.
	/// </summary>
	[SerializeField, HeaderAttribute("親オブジェクト")] GameObject m_ParentObject;

	[SerializeField, HeaderAttribute("ロッドの名前")]
	private AutoTextSetter m_TackleName;

	[SerializeField, HeaderAttribute("ロッドの説明")]
	private AutoTextSetter m_TackleDescription;

	// 変数
	private State mState = State.Close;
	/// <summary>
	/// Rod held when the panel opened (or when RandomSelectEquipWindow ran); the close path
	/// compares it with the current rod.
	/// </summary>
	private int mEquipOpenTackleIndex = 0;				// 開いた時のルアーのインデックス
	private int mReleaseIndex;								// 開くルアーのインデックス

	/// <summary>
	/// 開始関数
	/// </summary>
	void Start()
	{
		// 初期化
		Singleton<PlayerManager>.Instance.Player.CurrentEquipRod = Singleton<GameManager>.Instance.PlayerData.getEquipTackle();

		//装備表示
		EquipWindowSetUp();
	}

	/// <summary>
	/// 更新関数
	/// </summary>
	void Update()
	{
	
	}

	/// <summary>
	/// ルアーのセットアップ
	/// </summary>
	void EquipWindowSetUp()
	{
		int tIndex = (int)Singleton<PlayerManager>.Instance.Player.CurrentEquipRod;

		// The cursor takes the x and y of the child named Icon_<index> under m_TackleEquip (e.g.
		// rod 2 uses Icon_2) and keeps its own z.
		string tIconName = "Icon_" + tIndex;
		Transform tIcon = m_TackleEquip.transform.Find(tIconName);
		m_SelectCursor.transform.localPosition = new Vector3(tIcon.localPosition.x, tIcon.localPosition.y, m_SelectCursor.transform.localPosition.z);

		// ロッドの名前と説明
		m_TackleName.LoadText(tIndex);
		m_TackleDescription.LoadText(tIndex);

		for (int i = 0; i < m_TackleIcon.Length; i++)
		{
			// Purchased tackle gets its normal sprite, a hidden lock and an enabled collider so it
			// can be tapped. Unpurchased tackle gets the _lock sprite, a visible lock and a
			// disabled collider, so its icon can't be pressed. Sprite names pad the index to two
			// digits, e.g. 3 becomes tackle_icon03.
			if (Singleton<GameManager>.Instance.PlayerData.getTacklePurchased((TackleManager.TackleType)i))
			{
				// アイコン表示
				m_TackleIcon[i].SetSprite("tackle_icon" + i.ToString("D2"));

				// ロックアイコン非表示
				m_TackleLockIcon[i].SetActive(false);

				// 判定
				m_TackleIcon[i].boxCollider.enabled = true;
				// Text slots may be left empty in the inspector; Unity's object check skips them.
				if (m_TackleText[i])
				{
					m_TackleText[i].gameObject.SetActive(false);
				}
			}
			else
			{
				// アイコン変更
				m_TackleIcon[i].SetSprite("tackle_icon" + i.ToString("D2") + "_lock");

				// ロックアイコン表示
				m_TackleLockIcon[i].SetActive(true);

				// 判定
				m_TackleIcon[i].boxCollider.enabled = false;

				m_TackleLockIcon[i].GetComponent<tk2dSprite>().SetSprite("lure_equip_look");
				if (m_TackleText[i])
				{
					m_TackleText[i].gameObject.SetActive(true);
					// Locked entries show the unlock level: the prefix from GetTackleLevelText
					// followed by this tackle's ReleaseLevel.
					m_TackleText[i].text = Singleton<DefineTable>.Instance.GameParame.GetTackleLevelText() + Singleton<PlayerManager>.Instance.PlayerInfoData.TackleStatus[i].ReleaseLevel.ToString();
				}
			}
		}
	}

	/// <summary>
	/// ルアー選択カーソルの移動		// チュートリアル用
	/// </summary>
	/// <param name="lureNum"> ルアーの番号 </param>
	public void tutorialChangeLureSerectCursor(int lureNum)
	{
		// Moves only the cursor; the equipped rod and the name and description text are left as
		// they are.
		string tIconName = "Icon_" + lureNum;
		Transform tIcon = m_TackleEquip.transform.Find(tIconName);

		m_SelectCursor.transform.localPosition = new Vector3(tIcon.localPosition.x, tIcon.localPosition.y, m_SelectCursor.transform.localPosition.z);
	}

	/// <summary>
	/// 開始アニメーションの開始関数
	/// </summary>
	public void startButtonAnimation()
	{
		// Both paths below set Open or Close again before they return, so Animation lasts only for
		// the duration of this call.
		if (mState == State.Animation)
			return;

		// The rod is recorded before opening so that closing can tell whether the player picked
		// another one.
		if (mState == State.Close)
		{
			// 現在のルアーが何なのか記憶
			mEquipOpenTackleIndex = (int)Singleton<PlayerManager>.Instance.Player.CurrentEquipRod;

			// ルアー選択ボタンのスタートアニメーション
			mState = State.Animation;
			startLureEquipButtonOpenAnimation();
		}
		else if (mState == State.Open)
		{
			// ルアー選択ボタンのエンドアニメーション
			mState = State.Animation;
			startTackleEquipButtonCloseAnimation();
		}
	}

	/// <summary>
	/// ルアー選択ボタンの終了アニメーションの開始関数
	/// </summary>
	public void startTackleEquipButtonCloseAnimation()
	{
		// ロッドの名前と説明
		int index = (int)Singleton<PlayerManager>.Instance.Player.CurrentEquipRod;
		// Name and description are reloaded from the rod that is current now, which
		// TackleIconSelect may have changed while the panel was open. ChangeRod and Save run only
		// when that rod differs from mEquipOpenTackleIndex, so closing without a change writes
		// nothing.
		m_TackleName.LoadText(index);
		m_TackleDescription.LoadText(index);

		// 開いた時と装備しているロッドが違ったら装備を変更する
		if (mEquipOpenTackleIndex != index)
		{
			// ルアーを装備
			Singleton<TackleManager>.Instance.ChangeRod();
			// セーブ
		   Singleton<GameManager>.Instance.Save();
		}

		// 戻るボタンのタッチ無効にする
		m_TouchBackButton.SetActive(false);
		
		// 閉じるボタンのアニメーション
		FallBouncingAnimation tAnim = m_CloseButton.GetComponent<FallBouncingAnimation>();
		AutoScalePosition tPos = m_CloseButton.GetComponent<AutoScalePosition>();

		// The close animation plays only when the close button carries both FallBouncingAnimation
		// and AutoScalePosition; the hiding step runs either way.
		if (tAnim && tPos)
		{
			tAnim.StartAnimation(tPos.Scale);
		}

		// 非表示処理
		OnEndHideAnimation();

	}

	/// <summary>
	/// ランダムでルアーを得る
	/// </summary>
	public void RandomSelectEquipWindow()
	{
		// ルアー条件が、無しの場合か途中リタイヤの場合
		if ((Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Mission && Singleton<GameManager>.Instance.GetMissionInformation.lureTypeRestriction == GameManager.LureConditionType.ALL) ||
			(Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Tournament && Singleton<GameManager>.Instance.GetTournamentData.lureCondition == GameManager.LureConditionType.ALL) ||
			Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.FreeFishing)
		{
			// ルアーを決める
			int tTackleIndex = UnityEngine.Random.Range(0, Bass3Define.LureFastSelectRandomNum);

			// 開いた時の番号を記録しておく(チュートリアルで使用)
			mEquipOpenTackleIndex = (int)Singleton<PlayerManager>.Instance.Player.CurrentEquipRod;

			// 0で持ってて選ばなかったらデフォルトに
			tTackleIndex = Singleton<GameManager>.Instance.PlayerData.getLureLv(tTackleIndex) == 0 ? tTackleIndex - 1 : tTackleIndex;

			// This block runs only in free fishing or in an unrestricted mission or tournament.
			// Random.Range with int bounds excludes the upper bound, so the pick lies between 0
			// and LureFastSelectRandomNum − 1. A pick whose getLureLv is 0 steps down by one, e.g.
			// 4 becomes 3. ChangeRod runs only if the result differs from the current rod, and
			// nothing is saved here.
			if(mEquipOpenTackleIndex != tTackleIndex)
			{
				// ルアーを決める
				Singleton<PlayerManager>.Instance.Player.CurrentEquipRod = (TackleManager.TackleType)tTackleIndex;

				// ルアーを装備
				Singleton<TackleManager>.Instance.ChangeRod();
			}
		}

		// This runs in every mode, so the cursor follows the current rod whether or not it was
		// just changed.
		int tIndex = (int)Singleton<PlayerManager>.Instance.Player.CurrentEquipRod;

		string tIconName = "Icon_" + tIndex;
		Transform tIcon = m_TackleEquip.transform.Find(tIconName);

		m_SelectCursor.transform.localPosition = new Vector3(tIcon.localPosition.x, tIcon.localPosition.y, m_SelectCursor.transform.localPosition.z);

		// ルアー条件が、無しの場合以外
		if ((Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Mission && Singleton<GameManager>.Instance.GetMissionInformation.lureTypeRestriction != GameManager.LureConditionType.ALL) ||
			(Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Tournament && Singleton<GameManager>.Instance.GetTournamentData.lureCondition != GameManager.LureConditionType.ALL))
		{
			int tLureNum = 0;

			if (Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Mission)
			{
				tLureNum = (int)Singleton<GameManager>.Instance.GetMissionInformation.lureTypeRestriction;
			}
			else if (Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Tournament)
			{
				tLureNum = (int)Singleton<GameManager>.Instance.GetTournamentData.lureCondition;
			}

			// Under a lure rule, its enum value n selects the allowed pair of icons at 2n and
			// 2n+1, e.g. n = 1 allows icons 2 and 3.
			for(int i = 0; i < m_TackleIcon.Length; i++)
			{
				// ルアーのロックアイコン無効
				if (i == tLureNum * 2 || i == tLureNum * 2 + 1)
				{
					// An allowed icon is usable only when the player has that lure (level not 0);
					// otherwise its lock shows the lure_equip_buy sprite and the collider stays
					// off.
					if (Singleton<GameManager>.Instance.PlayerData.getLureLv(i) != 0)
					{
						m_TackleIcon[i].SetSprite("lure_icon" + i.ToString("D2"));
						m_TackleLockIcon[i].SetActive(false);
						m_TackleIcon[i].boxCollider.enabled = true;
					}
					else
					{
						// アイコン
						m_TackleIcon[i].SetSprite("lure_icon" + i.ToString("D2") + "_lock");
						// ロックアイコン
						m_TackleLockIcon[i].SetActive(true);
						// 交換のテキスト
						m_TackleLockIcon[i].GetComponent<tk2dSprite>().SetSprite("lure_equip_buy");
						// ロック
						m_TackleIcon[i].boxCollider.enabled = false;
					}
				}
				else
				{
					// Icons outside the pair are locked, and IsSpecificLook is set on their
					// PushReleaseLure component.
					m_TackleIcon[i].SetSprite("lure_icon" + i.ToString("D2") + "_lock");

					m_TackleLockIcon[i].SetActive(true);
					m_TackleLockIcon[i].GetComponent<PushReleaseLure>().IsSpecificLook = true;
					m_TackleIcon[i].boxCollider.enabled = false;
				}
			}

			// ルアーの選ばれた画面
			for (int i = 0; i < m_TackleFrame.Length; i++)
			{
				// Frame i is unlocked only when i equals tLureNum and getLureLv(i) is nonzero;
				// every other frame gets its _lock sprite.
				if(i == tLureNum && Singleton<GameManager>.Instance.PlayerData.getLureLv(i) != 0)
					m_TackleFrame[i].SetSprite("lure_equip_" + i.ToString("D2"));
				else
					m_TackleFrame[i].SetSprite("lure_equip_" + i.ToString("D2") + "_lock");
			}
		}	
	}

	// ルアーの強化終了ダイアログを閉じる
	private void CloseLureStrengtheningEndDialogGUI()
	{
		// ゲームのタイムの再開
		StageFlow.Instance.IsTimeTimer = true;

		// 購入完了ダイアログを非表示に
		m_BuyEndWindow.SetActive(false);
	}

	/// <summary>
	/// 戻るボタン終了アニメーションの開始終了関数
	/// </summary>
	private void OnEndShowAnimation()
	{
		// 戻るボタンのタッチを有効にする
		m_TouchBackButton.SetActive(true);

		mState = State.Open;
	}

	/// <summary>
	/// ルアー選択ボタンのスタートアニメーションの開始終了関数
	/// </summary>
	private void startLureEquipButtonOpenAnimation()
	{
		// Icon and lock state is rebuilt on every open, so purchases made since the last open
		// appear.
		EquipWindowSetUp();

		for (int i = 0;i < m_HideEquipButtonPress.Length;++i)
		{
			if (m_HideEquipButtonPress[i]) m_HideEquipButtonPress[i].SetActive(false);

		}
		// Opening hides the camera icon, the view-specific button, the target GUI and, when the
		// boat GUI is up, the virtual pad; OnEndHideAnimation restores each of these.
		Singleton<InGameGUIManager>.Instance.m_CommonGUI.IsCameraIconDisplay = false;

		if (!Singleton<StageCameraManager>.Instance.IsFullScreen) m_HideButton[0].SetActive(false);
		else m_HideButton[1].SetActive(false);

		Singleton<InGameGUIManager>.Instance.TargetGUIActive(false);

		if (m_BoatGUI.activeSelf)
		{
			VirtualPad.Instance.gameObject.SetActive(false);
		}

		m_TouchCover.SetActive(true);

		FallBouncingAnimation tAnim = m_OpenButton.GetComponent<FallBouncingAnimation>();
		AutoScalePosition tPos = m_OpenButton.GetComponent<AutoScalePosition>();

		if (tAnim && tPos)
		{
			tAnim.StartAnimation(tPos.Scale);
		}

		// コンテンツ表示オン
		m_ParentObject.SetActive(true);

		// Called right after the animation starts, so back-button touch and the Open state are set
		// within this same call.
		OnEndShowAnimation();
	}

	/// <summary>
	/// ルアー選択ボタン終了アニメーションの開始終了関数
	/// </summary>
	private void OnEndHideAnimation()
	{
		for (int i = 0; i < m_HideEquipButtonPress.Length; ++i)
		{
			if (m_HideEquipButtonPress[i]) m_HideEquipButtonPress[i].SetActive(true);
		}

		if (!Singleton<StageCameraManager>.Instance.IsFullScreen) m_HideButton[0].SetActive(true);
		else m_HideButton[1].SetActive(true);

		Singleton<InGameGUIManager>.Instance.TargetGUIActive(true);
		Singleton<InGameGUIManager>.Instance.m_CommonGUI.IsCameraIconDisplay = true;

		if (m_BoatGUI.activeSelf)
		{
			VirtualPad.Instance.gameObject.SetActive(true);
		}

		m_TouchCover.SetActive(false);
		// Close is set here, which completes the transition that startButtonAnimation began.
		mState = State.Close;

		// チュートリアルだったら非表示にしているのでここで表示にしてだめ
		if (Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Tutorial)
			this.gameObject.SetActive(false);

		// コンテンツ表示オフ
		m_ParentObject.SetActive(false);
	}

	// ロッドの番号から名前と説明を設定
	public void SetText(int num)
	{
		// TackleIconSelect calls this after a rod icon is pressed; the number selects the entry in
		// both AutoTextSetters.
		m_TackleName.LoadText(num);
		m_TackleDescription.LoadText(num);
	}

	// コインが足りなかった画面を閉じる
	private void closeCoinShortageWindow()
	{
		// Swaps from the coin-shortage dialog back to the buy-in-progress dialog.
		Singleton<SoundManager>.Instance.PlaySE("seButton");
		
		// 購入中画面を表示
		m_BuyActiveWindow.SetActive(true);

		// コイン不足画面を非表示
		m_BuyCoinshortWindow.SetActive(false);
	}

	/// <summary>
	/// Write-only; it stores the value into mReleaseIndex.
	/// </summary>
	public int ReleaseIndex
	{
		set { mReleaseIndex = value; }
	}
}
