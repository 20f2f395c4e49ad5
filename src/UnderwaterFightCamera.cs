using UnityEngine;

/// <summary>
/// The camera of the fight under water.
/// </summary>
public class UnderwaterFightCamera : CameraBase
{
	public enum Phase
	{
		Normal = 0,
		HookOff,
		LineBreak,
	}

	public void SetHookOffCameraMode(Phase value)
	{
	}

	public void InitMoveTime()
	{
	}

	void Awake()
	{
		Singleton<StageCameraManager>.Instance.RegisterUnderwaterFightCamera(this);
	}
}
