using UnityEngine;

/// <summary>
/// The main menu's screens.
/// </summary>
public class GameGUIManager : Singleton<GameGUIManager>
{
	[SerializeField]
	[Header("釣りの設定画面")]
	private GameObject m_FishingSettingGUI;

	public void PressFishingGo()
	{
		m_FishingSettingGUI.SetActive(true);
	}
}
