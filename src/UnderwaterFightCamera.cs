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

	public Phase HookOffCameraMode { get; private set; }
	public float MoveTime { get; private set; }

	public void SetHookOffCameraMode(Phase value)
	{
		HookOffCameraMode = value;
	}

	public void InitMoveTime()
	{
		MoveTime = 0f;
	}

	void Awake()
	{
		Singleton<StageCameraManager>.Instance.RegisterUnderwaterFightCamera(this);
	}
}
