/*
 * Drives the five lure action buttons of the in-game HUD from the equipped lure's appeal-point
 * settings. On enable it shows the lure level with number sprites, and every frame
 * setActionButtonType redraws each button's sprite, lock overlay, level text and collider from the
 * action lock state, the reel-in state and the lure level. A press goes through pressActionButtonN
 * to getSeleceButtonLureAction, which reads the action in that slot (toggling the reel-in flag for
 * the reel-and-pause slot), and callLureAction then hands it to LureAction.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ルアーアクション用ボタン
/// </summary>
public class ActionButtonGUI : MonoBehaviour
{
    /// <summary>
    /// ルアーボタン列挙型
    /// </summary>
    public enum LureButton
    {
        LureButton1,	// ルアーボタン１
        LureButton2,	// ルアーボタン２
        LureButton3,	// ルアーボタン３
        LureButton4,	// ルアーボタン４
        LureButton5,	// ルアーボタン５
    }

	/// <summary>
	/// Indexed by the same slot number as m_ActionButtonLock, m_ActionLvText and the lure's
	/// LureActionTypeInfo. setActionButtonType loops over this array's length, so the others need
	/// at least as many entries.
	/// </summary>
	[SerializeField]
	private tk2dSprite[]	m_ActionButton;					// 選択しているルアー種別のBUTTON
    [SerializeField]
    private tk2dSprite[]    m_ActionButtonLock;				// 選択しているルアー種別のロックBUTTON
    [SerializeField]
    private Text[]          m_ActionLvText;					// 選択しているルアー種別のロックLVテキスト
    /// <summary>
    /// OnEnable uses indexes 0, 1 and 2: slot 0 shows a single-sprite level, and slots 1 and 2 show
    /// the two digits of levels 10 to 19.
    /// </summary>
    [SerializeField]
    private tk2dSprite[]    m_ActionLureLv;					// ルアーのレベル表示

    /// <summary>
    /// Provides the lock flag and current action read each frame, and receives the action chosen by
    /// a press.
    /// </summary>
    [SerializeField]
    private LureAction      m_LureAction;					// ルアーアクション


    private string[] ButtonTexName = // BassLure.ActionType と対応
    {
        "none",
        "reeling",
        "stop_go",
        "slow",
        "fast",
        "dog_walk",
        "skating",
        "twitch",
        "jerk",
        "lift_fall",
        "bottombumping",
        "dancing",
        "diving",
        "hopping",
        "search",
        "wave",
        "step",
        "snake",
        "slalom",
        "flash",
        "jigging",
    // ここからは追加ルアー
        "dive",
        "tornado",
    };

	/// <summary>
	/// 起動
	/// </summary>
    void Start()
    {
    }

	/// <summary>
	/// 起動時
	/// </summary>
    void OnEnable()
    {
        // アクションセット
        setActionButtonType();

        // 選んでいるルアーのレベル表示
        BassLure.LureType lureType = Singleton<PlayerManager>.Instance.Player.CurrentEquipBassLure;
        // The level is looked up by the lure type's integer value.
        int nowLureLv = Singleton<GameManager>.Instance.PlayerData.getLureLv((int)lureType);

        // リセット
        m_ActionLureLv[0].gameObject.SetActive(false);
        m_ActionLureLv[1].gameObject.SetActive(false);
        m_ActionLureLv[2].gameObject.SetActive(false);
        // Levels 10 to 19 are split into digits. Level 12 gives first = 2 in slot 1 and second = 1
        // in slot 2. Any other level, for example 7, is written whole as "num_a_7" into slot 0.
        if (nowLureLv / 10 == 1)
        {
            int first = nowLureLv % 10;
            int second = nowLureLv / 10;

            m_ActionLureLv[1].SetSprite("num_a_" + first.ToString());
            m_ActionLureLv[2].SetSprite("num_a_" + second.ToString());

            m_ActionLureLv[1].gameObject.SetActive(true);
            m_ActionLureLv[2].gameObject.SetActive(true);
        }
        else
        {
            m_ActionLureLv[0].SetSprite("num_a_" + nowLureLv.ToString());
            m_ActionLureLv[0].gameObject.SetActive(true);
        }
    }

	/// <summary>
	/// 更新
	/// </summary>
    void Update()
    {
        // Redrawn every frame so the buttons follow changes in the lock flag, reel-in state,
        // equipped lure and level without being notified.
        setActionButtonType();
    }


    /// <summary>
    /// 表示の更新
    /// </summary>
    void setActionButtonType()
    {
        BassLure.LureType currentBassLure = Singleton<PlayerManager>.Instance.Player.CurrentEquipBassLure;
        // Per-lure settings indexed by lure type. Its LureActionTypeInfo gives the action and
        // sprite name for each button slot.
        LureAppealPoint lureSetting = Singleton<PlayerManager>.Instance.LureInfoData.pLureAppealPoint[(int)currentBassLure];

        for (int i = 0; i < m_ActionButton.Length; i++)
        {
            // Sets the default collider state for this frame. The branches below may overwrite it,
            // so the last assignment on a path decides whether the button can be pressed.
            m_ActionButton[i].GetComponent<BoxCollider>().enabled = m_LureAction.getIsActiongButtonLock() ? false : true;

            // Slots whose sprite name is "none" start disabled, but the level-unlocked path
            // further down still sets the collider to true.
            if (lureSetting.LureActionTypeInfo[i].ActionSpriteName == "none")
            {
                m_ActionButton[i].GetComponent<BoxCollider>().enabled = false;
            }

            // The reel-and-pause slot ignores its sprite name and picks one from state. While
            // reeling in with that action current, fall lures (Bass3Define.IsFallLure) show "slow"
            // and other lures show "pose"; otherwise it shows "fast". With the action lock on, the
            // "_n" variant is shown and the collider is off. This slot gets no level check.
            if (lureSetting.LureActionTypeInfo[i].ActionType == BassLure.ActionType.LeeRingAndPause) // スローボタン
            {
                string lock_spName = string.Empty;

                if (Singleton<PlayerManager>.Instance.Player.ReelIn && m_LureAction.getCurrentLureAction() == BassLure.ActionType.LeeRingAndPause)
                {
                    if (m_LureAction.getIsActiongButtonLock())
                    {
                        lock_spName = (Bass3Define.IsFallLure[(int)currentBassLure]) ? "slow_n" : "fast_n";
                        m_ActionButton[i].SetSprite("button_action_" + lock_spName);
                        m_ActionButton[i].GetComponent<BoxCollider>().enabled = false;
                    }
                    else
                    {
                        lock_spName = (Bass3Define.IsFallLure[(int)currentBassLure]) ? "slow" : "pose";
                        m_ActionButton[i].SetSprite("button_action_" + lock_spName);

                        int nowLureLv = Singleton<GameManager>.Instance.PlayerData.getLureLv((int)currentBassLure);
                        m_ActionButton[i].GetComponent<BoxCollider>().enabled = true;
                        m_ActionButtonLock[i].gameObject.SetActive(false);
                        m_ActionLvText[i].gameObject.SetActive(false);
                    }
                }
                else
                {
                    if (m_LureAction.getIsActiongButtonLock())
                    {
                        lock_spName = (Bass3Define.IsFallLure[(int)currentBassLure]) ? "fast_n" : "fast_n";
                        m_ActionButton[i].SetSprite("button_action_" + lock_spName);
                        m_ActionButton[i].GetComponent<BoxCollider>().enabled = false;
                    }
                    else
                    {
                        lock_spName = (Bass3Define.IsFallLure[(int)currentBassLure]) ? "fast" : "fast";
                        m_ActionButton[i].SetSprite("button_action_" + lock_spName);

                        int nowLureLv = Singleton<GameManager>.Instance.PlayerData.getLureLv((int)currentBassLure);
                        m_ActionButton[i].GetComponent<BoxCollider>().enabled = true;
                        m_ActionButtonLock[i].gameObject.SetActive(false);
                        m_ActionLvText[i].gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                // Other slots build the sprite name from ActionSpriteName; for example, "jerk"
                // gives "button_action_jerk".
                string sp = "button_action_";
                sp += lureSetting.LureActionTypeInfo[i].ActionSpriteName;
                bool isLock = false;

                // While actions are locked, every sprite other than "none" gets the "_n" suffix,
                // and isLock records this so the suffix is not added a second time below.
                if (m_LureAction.getIsActiongButtonLock())
                {
                    if (sp != "button_action_none")
                    {
                        sp += "_n";
                        isLock = true;
                    }
                    m_ActionButton[i].GetComponent<BoxCollider>().enabled = false;
                }

                int nowLureLv = Singleton<GameManager>.Instance.PlayerData.getLureLv((int)currentBassLure);

                // When the action is unlocked for the current lure level, this shows the normal or
                // "_n" sprite, hides the lock overlay and level text, and disables the collider
                // again if actions are locked.
                if (lureSetting.isLureActionCommand(nowLureLv, lureSetting.LureActionTypeInfo[i].ActionType))
                {
                    m_ActionButton[i].SetSprite(sp);
                    m_ActionButton[i].GetComponent<BoxCollider>().enabled = true;
                    m_ActionButtonLock[i].gameObject.SetActive(false);
                    m_ActionLvText[i].gameObject.SetActive(false);

                    if (m_LureAction.getIsActiongButtonLock())
                    {
                        m_ActionButton[i].GetComponent<BoxCollider>().enabled = false;
                    }
                }
                else
                {
                    if(!isLock)
                    {
                        sp += "_n";
                    }

                    // The displayed level is the release level plus one, so a release level of 4
                    // reads "Lv.5".
                    int setLevelNum = lureSetting.GetReleaseLevel(lureSetting.LureActionTypeInfo[i].ActionType) + 1;
                    m_ActionLvText[i].text = "Lv." + setLevelNum.ToString();

                    m_ActionButtonLock[i].SetSprite("button_action_lock");
                    m_ActionLvText[i].gameObject.SetActive(true);
                    m_ActionButtonLock[i].gameObject.SetActive(true);

                    // A level-locked slot shows the exclamation sprite under the lock overlay and
                    // cannot be pressed, whatever sp holds.
                    m_ActionButton[i].SetSprite("button_action_exclamation");
                    m_ActionButton[i].GetComponent<BoxCollider>().enabled = false;
                }
            }
        }

    }


    /// <summary>
    /// 選びたいボタンにしているルアーのアクションを取得
    /// </summary>
    /// <returns></returns>
    private BassLure.ActionType getSeleceButtonLureAction(int index)
    {
        BassLure.LureType currentBassLure = Singleton<PlayerManager>.Instance.Player.CurrentEquipBassLure;
        LureAppealPoint lureSetting = Singleton<PlayerManager>.Instance.LureInfoData.pLureAppealPoint[(int)currentBassLure];

        // 通常とスローの切り替え
        if (lureSetting.LureActionTypeInfo[index].ActionType == BassLure.ActionType.LeeRingAndPause)
        {
            // Each press on the reel-and-pause slot flips LureAction's reel-in button flag, so
            // repeated presses alternate it; the same action type is returned either way.
            m_LureAction.setIsReelInButton(!m_LureAction.getIsReelInButton());
        }

        return lureSetting.LureActionTypeInfo[index].ActionType;
    }


    /// <summary>
    /// ルアーボタン１(ボタン押下で呼び出し)
    /// </summary>
    public void pressActionButton1()
    {
        // Buttons 1 to 5 map to LureActionTypeInfo indexes 0 to 4 of the equipped lure.
        callLureAction(getSeleceButtonLureAction(0));
    }

    /// <summary>
    /// ルアーボタン２(ボタン押下で呼び出し)
    /// </summary>
    public void pressActionButton2()
    {
        callLureAction(getSeleceButtonLureAction(1));
    }

    /// <summary>
    /// ルアーボタン３(ボタン押下で呼び出し)
    /// </summary>
    public void pressActionButton3()
    {
        callLureAction(getSeleceButtonLureAction(2));
    }

    /// <summary>
    /// ルアーボタン４(ボタン押下で呼び出し)
    /// </summary>
    public void pressActionButton4()
    {
        callLureAction(getSeleceButtonLureAction(3));
    }

    /// <summary>
    /// ルアーボタン５(ボタン押下で呼び出し)
    /// </summary>
    public void pressActionButton5()
    {
        callLureAction(getSeleceButtonLureAction(4));
    }


    /// <summary>
    /// ルアーアクションの設定
    /// </summary>
    /// <param name="actionType">アクションタイプ</param>
    private void callLureAction(BassLure.ActionType actionType)
    {
        m_LureAction.setLureActionType(actionType);
		// The action is applied first. During the tutorial, a press also sets IsActionStart1, and
		// nothing here resets it afterwards.
		if (Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Tutorial && !Singleton<InGameGUIManager>.Instance.IsActionStart1)
		{
			Singleton<InGameGUIManager>.Instance.IsActionStart1 = true;
		}
    }


}
