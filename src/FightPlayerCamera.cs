using UnityEngine;

/// <summary>
/// The camera on the player during a fight.
/// </summary>
public class FightPlayerCamera : CameraBase
{

	void Awake()
	{
		Singleton<StageCameraManager>.Instance.RegisterFightPlayerCamera(this);
	}
}
