using UnityEngine;

/// <summary>
/// Drops an object in and bounces it to its scale.
/// </summary>
public class FallBouncingAnimation : MonoBehaviour
{
	public void StartAnimation(Vector3 scale)
	{
		transform.localScale = scale;
	}
}
