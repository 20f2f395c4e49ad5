using System.Collections;
using UnityEngine;

/// <summary>
/// The stage's clock: the game time runs while the timer is on, through the hours of
/// Bass3Define.TimesOfDay from the start hour of the day being fished.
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

	/// <summary>Seconds the stage has run with the timer on.</summary>
	public float getGameTime()
	{
		return mGameTime;
	}

	/// <summary>Game minutes since the start hour.</summary>
	private int Minutes
	{
		get { return (int)(mGameTime / m_SecondsPerMinute); }
	}

	/// <summary>The index in Bass3Define.TimesOfDay of the hour it is now.</summary>
	public int getTimeIndex()
	{
		int start = System.Array.IndexOf(Bass3Define.TimesOfDay, Singleton<GameManager>.Instance.GetFreeFishingInfo.startTimeHour);
		return Mathf.Clamp(Mathf.Max(start, 0) + Minutes / 60, 0, Bass3Define.TimesOfDay.Length - 1);
	}

	/// <summary>The minute of the hour it is now.</summary>
	public float getTimesCountTimer()
	{
		return Minutes % 60;
	}

	void Start()
	{
		StartCoroutine(WaitCameraPreparation());
	}

	/// <summary>The stage opens on the player's camera and the course's map once every camera has registered.</summary>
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
