using UnityEngine;

/// <summary>
/// Makes an object bounce in scale.
/// </summary>
public class ScaleBouncingAnimation : MonoBehaviour
{
	public bool IsPlaying { get; private set; }

	public void StartAnimation()
	{
		IsPlaying = true;
		gameObject.SetActive(true);
	}
}
