using UnityEngine;

/// <summary>
/// The camera following the lure as it moves.
/// </summary>
public class CastingMoveCamera : CameraBase
{

	void Awake()
	{
		Singleton<StageCameraManager>.Instance.RegisterCastingMoveCamera(this);
	}
}
