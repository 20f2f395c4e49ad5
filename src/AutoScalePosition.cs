using UnityEngine;

/// <summary>
/// Keeps the scale an object is laid out at for the screen.
/// </summary>
public class AutoScalePosition : MonoBehaviour
{
	[SerializeField]
	private Vector3 m_Scale = Vector3.one;

	public Vector3 Scale
	{
		get { return Vector3.Scale(m_Scale, new Vector3(Utility.GetResolutionScale().x, Utility.GetResolutionScale().y, 1f)); }
	}
}
