using UnityEngine;

/// <summary>
/// Base of the stage's cameras. StageCameraManager switches them with SetActive and re-initialises
/// them with PhaseInit; the rigs' own motion belongs to each camera.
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

	public virtual void ResetRotation(float rotation)
	{
		transform.localRotation = Quaternion.Euler(0f, rotation, 0f);
	}
}
