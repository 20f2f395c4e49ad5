using UnityEngine;

/// <summary>
/// Makes an object bounce in scale.
/// </summary>
public class ScaleBouncingAnimation : MonoBehaviour
{
	public void StartAnimation()
	{
		gameObject.SetActive(true);
	}
}
