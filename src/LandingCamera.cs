using UnityEngine;

/// <summary>
/// The camera when the fish is landed.
/// </summary>
public class LandingCamera : CameraBase
{

	void Awake()
	{
		Singleton<StageCameraManager>.Instance.RegisterLandingCamera(this);
	}
}
