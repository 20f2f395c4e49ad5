/*
 * Holds the stage HUD, tracks at most one screen opened over it, and exposes flags that other code
 * sets and reads. OpenGUI closes the tracked screen before opening the new one, so screens replace
 * each other rather than stack. Each frame, Update drives the target display: it tries to start
 * target mode, ends it once the target camera item's flag clears, and otherwise feeds CommonGUI
 * the distance from the cast point to the targeted fish.
 */
using UnityEngine;

/// <summary>
/// The stage's screens: the HUD (CommonGUI) and the screen open over it.
/// </summary>
public class InGameGUIManager : Singleton<InGameGUIManager>
{
	public CommonGUI m_CommonGUI;

	[SerializeField]
	[Header("キャスティング中の画面")]
	private GameObject m_CastingGUI;
	[SerializeField]
	[Header("ポーズボタン")]
	private GameObject m_PauseButton;
	[SerializeField]
	[Header("ターゲット表示")]
	private GameObject m_TargetGUI;
	[SerializeField]
	[Header("クリア画面")]
	private GameObject m_ClearGUI;
	[SerializeField]
	[Header("アイテムボタン")]
	private GameObject[] m_ItemButton;

	private GUIBase mOpenGUI;

	public bool IsActionStart1 { get; set; }
	public bool IsFishOnMessageEnd { get; set; }
	public bool IsPerfect { get; set; }
	public bool IsReelIn { get; set; }
	public bool FightEndTouchFlag { get; set; }
	public bool IsPauseMenu { get; set; }
	public bool TutorialLanding { get; set; }

	public GameObject ClearGUI
	{
		get { return m_ClearGUI; }
	}

	public void OpenGUI(GUIBase gui)
	{
		CloseGUI();
		mOpenGUI = gui;
		gui.Open();
	}

	public void CloseGUI()
	{
		if (mOpenGUI != null)
		{
			mOpenGUI.Close();
			mOpenGUI = null;
		}
	}

	void Update()
	{
		if (!m_CommonGUI.IsTargetItem)
		{
			m_CommonGUI.startTargetMode();
		}
		// Rechecked because startTargetMode may leave target mode off; the frame then ends here.
		if (!m_CommonGUI.IsTargetItem)
		{
			return;
		}
		// The flag clears when ItemManager's timer for this item runs out.
		if (!Singleton<ItemManager>.Instance.FlagCheck((int)ItemManager.ITEM_KIND.TARGET_CAMERA))
		{
			m_CommonGUI.endTargetTimeUp();
			return;
		}
		Player player = Singleton<PlayerManager>.Instance.Player;
		Fish fish = Singleton<FishManager>.Instance.getFish(player.TargetFishIndex);
		// When getFish returns null, the distance values keep their previous values, but
		// targetItemUpdate still runs.
		if (fish != null)
		{
			m_CommonGUI.TargetDist = Vector3.Distance(player.Cast_Point.transform.position, fish.transform.position);
			m_CommonGUI.TargetDistMax = Bass3Define.MaxTargetRange;
		}
		m_CommonGUI.targetItemUpdate();
	}

	public void OpenLandingGUI()
	{
		// Passing true lets the search find the landing screen while it is inactive.
		LandingGUI landing = FindObjectOfType<LandingGUI>(true);
		OpenGUI(landing);
		landing.SettingText(Singleton<FishManager>.Instance.FightFishGameObject);
		// 結果のアニメーションの終わりと同じくポップアップを始める
		landing.SendMessage("startMissionClear");
	}

	public void OpenItemWindow()
	{
		for (int i = 0; i < m_ItemButton.Length; i++)
		{
			m_ItemButton[i].SetActive(false);
		}
		FindObjectOfType<ItemWindowGUI>(true).gameObject.SetActive(true);
		Singleton<SoundManager>.Instance.PlaySE("seButton");
	}

	public void ChangeCastingGUI()
	{
		m_CastingGUI.SetActive(true);
	}

	public void changeButton(CommonGUI.ButtonType buttonType)
	{
		m_CommonGUI.changeButton(buttonType);
	}

	public void setPauseButtonActive(bool active)
	{
		m_PauseButton.SetActive(active);
	}

	public void TargetGUIActive(bool active)
	{
		m_TargetGUI.SetActive(active);
	}

	public void TargetItemCancel()
	{
		m_CommonGUI.TargetItemCancel();
	}
}
