/*
 * Adds frame time while IsTimeTimer is true and turns it into in-game minutes of
 * m_SecondsPerMinute seconds each. Every 60 of those minutes moves one step through
 * Bass3Define.TimesOfDay from the start hour. Start waits for the stage cameras to be ready, then
 * switches to the player camera and loads the course's map.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// The stage's clock.
/// </summary>
public class StageFlow : Singleton<StageFlow>
{
	[SerializeField]
	[Header("手前の水面")]
	private MeshRenderer m_FrontWater;
	[SerializeField]
	[Header("ゲーム内の1分の秒数")]
	private float m_SecondsPerMinute = 1f;

	private float mGameTime;

	public bool IsTimeTimer { get; set; } = true;

	public MeshRenderer FrontWater
	{
		get { return m_FrontWater; }
	}

	public float getGameTime()
	{
		return mGameTime;
	}

	private int Minutes
	{
		get { return (int)(mGameTime / m_SecondsPerMinute); }
	}

	public int getTimeIndex()
	{
		int start = System.Array.IndexOf(Bass3Define.TimesOfDay, Singleton<GameManager>.Instance.GetFreeFishingInfo.startTimeHour);
		// Example: a start at index 1 plus 130 minutes gives 1 + 2 = 3, clamped to the table's
		// last index. A start hour that is not in the table counts from index 0.
		return Mathf.Clamp(Mathf.Max(start, 0) + Minutes / 60, 0, Bass3Define.TimesOfDay.Length - 1);
	}

	public float getTimesCountTimer()
	{
		return Minutes % 60;
	}

	void Start()
	{
		StartCoroutine(WaitCameraPreparation());
	}

	private IEnumerator WaitCameraPreparation()
	{
		while (!Singleton<StageCameraManager>.Instance.isCompletePreparation())
		{
			yield return null;
		}
		Singleton<StageCameraManager>.Instance.ChangeCamera(StageCameraManager.CameraType.PlayerCamera);
		// コースのマップを読み込む
		int course = (int)Singleton<GameManager>.Instance.getCourseType();
		Singleton<SceneMapLodeManager>.Instance.MapSceneLode(Singleton_Data<CourseSegmentManager>.Instance.DisplaySegmentNumber[course]);
	}

	void Update()
	{
		if (IsTimeTimer)
		{
			mGameTime += Time.deltaTime;
		}
	}
}
