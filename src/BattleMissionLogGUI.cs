/*
 * Fills the text with FishLogGUI's catch list and shows the panel; closing hides it and turns
 * StageFlow's IsTimeTimer back on.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The log of a VS mission's catches.
/// </summary>
public class BattleMissionLogGUI : MonoBehaviour
{
	public enum OpenType
	{
		PauseState = 0,
		Result,
	}

	[SerializeField]
	[Header("釣果の一覧")]
	private Text m_List;

	public void OpenBattleMissionLog(OpenType type)
	{
		m_List.text = FishLogGUI.CatchList();
		gameObject.SetActive(true);
	}

	public void CloseBattleMissionLog()
	{
		gameObject.SetActive(false);
		Singleton<StageFlow>.Instance.IsTimeTimer = true;
	}
}
