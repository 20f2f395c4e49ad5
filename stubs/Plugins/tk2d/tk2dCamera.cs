// Stand-in for 2D Toolkit (not that library): the camera's native (design) resolution and the
// target resolution of the screen it draws to.
using UnityEngine;

public class tk2dCamera : MonoBehaviour
{
	[SerializeField] Vector2 m_NativeResolution = new Vector2(960f, 540f);

	public Vector2 NativeResolution { get { return m_NativeResolution; } }
	public Vector2 TargetResolution { get { return new Vector2(Screen.width, Screen.height); } }

	/// <summary>The game's own member: an orthographic pixel projection narrowed to the safe area's share of the screen.</summary>
	public Matrix4x4 getSafeAreaProjectionMatrix(float widthRate, float heightRate)
	{
		float w = Screen.width * 0.5f * widthRate, h = Screen.height * 0.5f * heightRate;
		return Matrix4x4.Ortho(-w, w, -h, h, 0.3f, 1000f);
	}
}
