using UnityEngine;

/// <summary>
/// The camera during a fight.
/// </summary>
public class FightCamera : CameraBase
{

	void Awake()
	{
		Singleton<StageCameraManager>.Instance.RegisterFightCamera(this);
	}
}
