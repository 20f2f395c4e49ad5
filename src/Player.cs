using UnityEngine;

/// <summary>
/// The player on the boat: the equipped rod and lure, the cast point, the reel's state and the
/// fish being targeted.
/// </summary>
public class Player : MonoBehaviour
{
	public enum Direction
	{
		Front = 0,
		Left,
		Right,
		FrontUp,
		LeftUp,
		RightUp,
	}

	[SerializeField]
	[Header("キャストポイント")]
	private GameObject m_CastPoint;
	[SerializeField]
	private PlayerModel m_PlayerModel;

	private int mCastingNum;
	private bool[] mGetFishFlag = new bool[5];

	public BassLure.LureType CurrentEquipBassLure { get; set; }
	public TackleManager.TackleType CurrentEquipRod { get; set; }
	public bool ReelIn { get; set; }
	public bool ReelOut { get; set; }
	public float TapRetrieveSpeedCorrection { get; set; } = 1f;
	public int TargetFishIndex { get; set; } = -1;
	public GameObject Target3D { get; set; }
	public Vector3 ViewportPosition { get; set; }
	public bool IsLineDistDrawDelay { get; set; }
	public int FishGetNum { get; set; }
	public bool IsCastThrow { get; private set; }

	public GameObject Cast_Point
	{
		get { return m_CastPoint; }
	}

	public bool[] GetFishFlag
	{
		get { return mGetFishFlag; }
	}

	/// <summary>The line out: from the boat to the lure.</summary>
	public float getBoatToLureDistance()
	{
		return Vector3.Distance(transform.position, Singleton<PlayerManager>.Instance.CastingInfo.lurePos);
	}

	/// <summary>The angler's motion runs at this speed (0 freezes it).</summary>
	public void SetMotionSpeed(float speed)
	{
		m_PlayerModel.SetMotionSpeed(speed);
	}

	public void UpdateStamina()
	{
	}

	/// <summary>
	/// The lure leaves the rod: one more cast, to the cast point ahead at the equipped rod's reach
	/// (in metres; the rod's length is in feet in US English).
	/// </summary>
	public void StartCastThrow()
	{
		IsCastThrow = true;
		mCastingNum++;
		float reach = Singleton<TackleManager>.Instance.MaxCastLength;
		if (LanguageManager.Instance.CheckUSAEnglish())
		{
			reach /= CommonGUI.Ft;
		}
		Singleton<PlayerManager>.Instance.CastingInfo.castPointDist = reach;
	}

	public int GetCastingNum()
	{
		return mCastingNum;
	}

	/// <summary>The target camera lets the targeted fish go.</summary>
	public void EndTargetCamera()
	{
		TargetFishIndex = -1;
		Target3D = null;
	}
}
