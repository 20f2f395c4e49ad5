using UnityEngine;

/// <summary>
/// Area where fish gather around the bait.
/// </summary>
public class BaitWindingAreaGenerate : MonoBehaviour
{
	public enum CreateSize
	{
		Small = 0,
		Nomal,
		Big,
	}
}
