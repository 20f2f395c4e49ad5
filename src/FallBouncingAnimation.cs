using UnityEngine;

/// <summary>
/// Drops an object in and bounces it to its scale.
/// </summary>
public class FallBouncingAnimation : MonoBehaviour
{
	public Vector3 TargetScale { get; private set; }

	public void StartAnimation(Vector3 scale)
	{
		TargetScale = scale;
		transform.localScale = scale;
	}
}
