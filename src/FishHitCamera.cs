using UnityEngine;

/// <summary>
/// The camera when a fish bites.
/// </summary>
public class FishHitCamera : CameraBase
{

	void Awake()
	{
		Singleton<StageCameraManager>.Instance.RegisterFishHitCamera(this);
	}
}
