/*
 * The player's boat-side state: the equipped lure and rod, reel flags, the current target fish and
 * the count of casts on the stage. StartCastThrow marks the throw, counts it and writes the
 * tackle's maximum cast reach into the shared casting info.
 */
using UnityEngine;

/// <summary>
/// The player on the boat.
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
	/// <summary>
	/// Five catch flags, returned by reference through GetFishFlag, so callers write into this same
	/// array.
	/// </summary>
	private bool[] mGetFishFlag = new bool[5];

	public BassLure.LureType CurrentEquipBassLure { get; set; }
	public TackleManager.TackleType CurrentEquipRod { get; set; }
	public bool ReelIn { get; set; }
	public bool ReelOut { get; set; }
	public float TapRetrieveSpeedCorrection { get; set; } = 1f;
	/// <summary>
	/// -1 means no fish is targeted; EndTargetCamera restores it.
	/// </summary>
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

	public float getBoatToLureDistance()
	{
		// Measured from the boat's own position, not the cast point, to the lure position held in
		// PlayerManager's casting info.
		return Vector3.Distance(transform.position, Singleton<PlayerManager>.Instance.CastingInfo.lurePos);
	}

	public void SetMotionSpeed(float speed)
	{
		m_PlayerModel.SetMotionSpeed(speed);
	}

	public void UpdateStamina()
	{
	}

	public void StartCastThrow()
	{
		IsCastThrow = true;
		mCastingNum++;
		float reach = Singleton<TackleManager>.Instance.MaxCastLength;
		// MaxCastLength is in feet in US English; the cast point lies in metres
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

	public void EndTargetCamera()
	{
		TargetFishIndex = -1;
		Target3D = null;
	}
}
