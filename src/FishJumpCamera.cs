using UnityEngine;

/// <summary>
/// The camera on a jumping fish.
/// </summary>
public class FishJumpCamera : CameraBase
{

	void Awake()
	{
		Singleton<StageCameraManager>.Instance.RegisterFishJumpCamera(this);
	}
}
