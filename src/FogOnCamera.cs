using UnityEngine;

/// <summary>
/// Fog drawn by the camera it sits on.
/// </summary>
public class FogOnCamera : MonoBehaviour
{
	public float FogStartDistance { get; private set; }
	public float FogEndDistance { get; private set; }
	public Color FogColor { get; private set; }

	public void SetFogStartDistance(float distance)
	{
		FogStartDistance = distance;
	}

	public void SetFogEndDistance(float distance)
	{
		FogEndDistance = distance;
	}

	public void SetFogColor(Color color)
	{
		FogColor = color;
	}
}
