using UnityEngine;

/// <summary>
/// The log of a VS mission.
/// </summary>
public class BattleMissionLogGUI : MonoBehaviour
{
	public enum OpenType
	{
		PauseState = 0,
		Result,
	}

	public OpenType Type { get; private set; }

	public void OpenBattleMissionLog(OpenType type)
	{
		Type = type;
		gameObject.SetActive(true);
	}
}
