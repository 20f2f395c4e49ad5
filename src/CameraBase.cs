/*
 * Holds the under-water flag that FishManager.ChangeFishScale reads, and virtual hooks that do
 * nothing here.
 */
using UnityEngine;

/// <summary>
/// Base of the stage's cameras.
/// </summary>
public class CameraBase : MonoBehaviour
{
	[SerializeField]
	[Header("水中のカメラ")]
	protected bool m_IsUnderWaterCamera;

	public bool IsUnderWaterCamera
	{
		get { return m_IsUnderWaterCamera; }
	}

	public void SetActive(bool active)
	{
		gameObject.SetActive(active);
	}

	public virtual void PhaseInit()
	{
	}

	public virtual void UpdateImmediately()
	{
	}

	public virtual void cameraSwing()
	{
	}

	/// <summary>
	/// Sets a pure yaw, so any pitch or roll set before is dropped.
	/// </summary>
	public virtual void ResetRotation(float rotation)
	{
		transform.localRotation = Quaternion.Euler(0f, rotation, 0f);
	}
}
