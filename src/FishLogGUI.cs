using UnityEngine;

/// <summary>
/// The log of the fish caught.
/// </summary>
public class FishLogGUI : MonoBehaviour
{
	public enum OpenType
	{
		PauseState = 0,
		Result,
	}

	public OpenType Type { get; private set; }

	public void OpenFishLog(OpenType type)
	{
		Type = type;
		gameObject.SetActive(true);
	}
}
