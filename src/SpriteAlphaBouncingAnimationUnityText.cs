using UnityEngine;

/// <summary>
/// Makes a UI text pop in and fade.
/// </summary>
public class SpriteAlphaBouncingAnimationUnityText : MonoBehaviour
{
	public bool IsPlaying { get; private set; }

	public void StartAnimation()
	{
		IsPlaying = true;
		gameObject.SetActive(true);
	}
}
