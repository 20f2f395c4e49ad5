using UnityEngine;

/// <summary>
/// The game's state: the course, season, weather and time being fished.
/// </summary>
public class GameManager : Singleton<GameManager>
{
	public enum CourseType
	{
		Course00 = 0,
		Course01,
		Course02,
		Course03,
		Course04,
		Course05,
		Course06,
		Course07,
		Course08,
		Course09,
	}

	public enum Season
	{
		Spring = 0,
		Summer,
		Autumn,
		Winter,
	}

	public enum Weather
	{
		Sunny = 0,
		Cloudiness,
		Rainy,
	}

	public enum WaterTemperatureType
	{
		Low = 0,
		Normal,
		High,
	}

	/// <summary>
	/// A lure set: the number of a set in LureSettingParameter, or, as a mask, the lures in it.
	/// ALL allows every lure.
	/// </summary>
	public enum LureConditionType
	{
		ALL = -1,
		Set00 = 0,
		Set01,
		Set02,
		Set03,
		Set04,
	}

	private CourseType mCourseType;

	[SerializeField]
	[Header("デバッグ表示の分、画面を下げる高さ")]
	private float m_DebugStringPosY;

	public float getDebugStringPosY
	{
		get { return m_DebugStringPosY; }
	}

	public CourseType getCourseType()
	{
		return mCourseType;
	}
}
