/*
 * Registers itself with the stage camera manager on Awake; State records the current camera phase.
 */
using UnityEngine;

/// <summary>
/// The player's camera.
/// </summary>
public class PlayerCamera : CameraBase
{
	public enum StateType
	{
		Normal = 0,
		Casting,
		Retrieve,
	}

	public StateType State { get; set; }

	void Awake()
	{
		Singleton<StageCameraManager>.Instance.RegisterPlayerCamera(this);
	}
}
