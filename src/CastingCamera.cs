using UnityEngine;

/// <summary>
/// The camera after the cast.
/// </summary>
public class CastingCamera : CameraBase
{

	void Awake()
	{
		Singleton<StageCameraManager>.Instance.RegisterCastingCamera(this);
	}
}
