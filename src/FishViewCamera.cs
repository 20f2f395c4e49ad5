using UnityEngine;

/// <summary>
/// The camera showing the landed fish.
/// </summary>
public class FishViewCamera : CameraBase
{

	void Awake()
	{
		Singleton<StageCameraManager>.Instance.RegisterFishViewCamera(this);
	}
}
