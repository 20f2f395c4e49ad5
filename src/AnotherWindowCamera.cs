using UnityEngine;

/// <summary>
/// The camera of the second window.
/// </summary>
public class AnotherWindowCamera : CameraBase
{

	void Awake()
	{
		Singleton<StageCameraManager>.Instance.RegisterAnotherWindowCamera(this);
	}
}
