using UnityEngine;

/// <summary>
/// The camera that keeps the cast point in view, in a window or full screen.
/// </summary>
public class CastPointCamera : CameraBase
{
	[SerializeField]
	private FishRangeBox m_FishRangeBox;

	public bool FishFlag { get; set; }
	public int FishArrayIndex { get; set; } = -1;
	public bool IsFullScreen { get; private set; }

	public void startFishTarget()
	{
	}

	public void endFishTarget()
	{
	}

	public void ScreenSwitching(bool fullScreen)
	{
		IsFullScreen = fullScreen;
	}

	public Vector3 GetFishRangeBoxPos()
	{
		return m_FishRangeBox.transform.position;
	}

	void Awake()
	{
		Singleton<StageCameraManager>.Instance.RegisterCastPointCamera(this);
	}
}
