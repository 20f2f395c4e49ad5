using UnityEngine;

/// <summary>
/// The camera under water.
/// </summary>
public class AquaticCamera : CameraBase
{

	void Awake()
	{
		Singleton<StageCameraManager>.Instance.RegisterAquaticCamera(this);
	}
}
