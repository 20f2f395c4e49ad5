using UnityEngine;

/// <summary>
/// The camera looking at the boat.
/// </summary>
public class BoatCamera : CameraBase
{

	void Awake()
	{
		Singleton<StageCameraManager>.Instance.RegisterBoatCamera(this);
	}
}
