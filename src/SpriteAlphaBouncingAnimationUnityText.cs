using UnityEngine;

/// <summary>
/// Makes a UI text pop in and fade.
/// </summary>
public class SpriteAlphaBouncingAnimationUnityText : MonoBehaviour
{
	public void StartAnimation()
	{
		gameObject.SetActive(true);
	}
}
