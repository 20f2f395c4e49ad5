using UnityEngine;

/// <summary>
/// A fish: its species, size, weight and life, and where its fight stands.
/// </summary>
public class Fish : MonoBehaviour
{
	/// <summary>The fight's phases, in the order they come; landing comes after the fight.</summary>
	public enum MoveSelectSubPhase
	{
		Init = 0,
		MoveNormal,
		MoveEscape,
		MoveEscapeDeepTargetMove,
		MoveJump,
		MoveRampage,
		Land_GaffReady,
		Land_Gaff,
		Land_End,
	}

	[SerializeField]
	private FishManager.FishType m_FishType;
	[SerializeField]
	private SchoolChild.SizeType m_SizeType = SchoolChild.SizeType.Middle;
	[SerializeField]
	private float m_Weight;
	[SerializeField]
	private float m_CentimeterSize;
	[SerializeField]
	private float m_MaxLife = 100f;
	[SerializeField]
	private bool m_IsBoss;
	[SerializeField]
	private bool m_IsNonRadar;

	private float mCurrentLife = -1f;

	public MoveSelectSubPhase FightPhase { get; set; }
	public bool HookOffFlag { get; set; }
	public bool IsNowMaxTension { get; set; }
	/// <summary>The line's tension on this fish, 0 to 1000.</summary>
	public float Tension { get; set; }

	public FishManager.FishType getFishType() { return m_FishType; }
	public SchoolChild.SizeType SizeType { get { return m_SizeType; } set { m_SizeType = value; } }
	public float Weight { get { return m_Weight; } set { m_Weight = value; } }
	public float CentimeterSize { get { return m_CentimeterSize; } set { m_CentimeterSize = value; } }
	public bool IsBoss { get { return m_IsBoss; } set { m_IsBoss = value; } }
	public bool IsNonRadar { get { return m_IsNonRadar; } }
	public float FishMaxtLife { get { return m_MaxLife; } }

	public float FishCurrentLife
	{
		get { return mCurrentLife < 0f ? m_MaxLife : mCurrentLife; }
		set { mCurrentLife = Mathf.Max(value, 0f); }
	}

	/// <summary>A fish made on the stage comes into FishManager's water; the menu's aquarium has none.</summary>
	private void Start()
	{
		if (Singleton<FishManager>.IsAlive)
		{
			Singleton<FishManager>.Instance.AddFish(this);
		}
	}

	public MoveSelectSubPhase NowFightStatus()
	{
		return FightPhase;
	}

	public void SetFishType(FishManager.FishType type)
	{
		m_FishType = type;
	}
}
