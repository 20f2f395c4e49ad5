using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player on the stage, the lure in use and the catch: every fish caught, the species caught
/// and the tallies the missions count.
/// </summary>
public class PlayerManager : Singleton<PlayerManager>
{
	/// <summary>
	/// One fish caught on the stage.
	/// </summary>
	public class PlayerGetFishList
	{
		public FishManager.FishType fishType;
		public int scale;
		public float weight;
		public float length;
		public int hourTime;
		public int minuteTime;
		public float gameTime;
		public bool smallOrMore;
		public bool designationKind;
	}

	[SerializeField]
	private Player m_Player;
	[SerializeField]
	[Header("ルアーをまとめる親")]
	private GameObject m_SummaryLure;
	[SerializeField]
	[Header("装備中のルアーモデル")]
	private GameObject mCurrentEquipLure;

	private readonly CastingInfo mCastingInfo = new CastingInfo();
	private readonly List<PlayerGetFishList> mGetFish = new List<PlayerGetFishList>();
	private readonly List<FishManager.FishType> mFishKind = new List<FishManager.FishType>();

	public Player Player { get { return m_Player; } }
	public CastingInfo CastingInfo { get { return mCastingInfo; } }
	public GameObject SummaryLure { get { return m_SummaryLure; } }
	public int ComboNum { get; private set; }

	public PlayerInfoData PlayerInfoData
	{
		get { return Resources.Load<PlayerInfoData>("Data/PlayerInfo"); }
	}

	public LureExcelData LureInfoData
	{
		get { return Resources.Load<LureExcelData>("Data/LureInfo"); }
	}

	/// <summary>The lure model in use; its root is the model itself.</summary>
	public GameObject CurrentEquipLure
	{
		get { return mCurrentEquipLure; }
		set { mCurrentEquipLure = value; }
	}

	public GameObject CurrentEquipLureRoot
	{
		get { return mCurrentEquipLure; }
	}

	//*************************************************
	//  コンボ
	//*************************************************

	public void AddCombo()
	{
		ComboNum++;
	}

	public void ResetCombo()
	{
		ComboNum = 0;
	}

	//*************************************************
	//  釣果
	//*************************************************

	public void SetGetFish(PlayerGetFishList fish)
	{
		mGetFish.Add(fish);
	}

	public List<PlayerGetFishList> GetFishList
	{
		get { return mGetFish; }
	}

	public bool getFishKind(FishManager.FishType type)
	{
		return mFishKind.Contains(type);
	}

	public void setFishKind(FishManager.FishType type)
	{
		if (!mFishKind.Contains(type)) {
			mFishKind.Add(type);
		}
	}

	public void setFishKindType(FishManager.FishType type)
	{
		setFishKind(type);
	}

	public int getFishKindNum()
	{
		return mFishKind.Count;
	}

	public FishManager.FishType getFishKindType(int index)
	{
		return mFishKind[index];
	}

	static bool IsType(PlayerGetFishList fish, FishManager.FishType type)
	{
		return type == FishManager.FishType.Any || fish.fishType == type;
	}

	/// <summary>The weight in the units the player reads: pounds in US English, else kilograms.</summary>
	static float Weight(PlayerGetFishList fish)
	{
		return LanguageManager.Instance.CheckUSAEnglish() ? fish.weight * Bass3Define.OneLbs : fish.weight;
	}

	/// <summary>The length in the units the player reads: inches in US English, else centimetres.</summary>
	static float Length(PlayerGetFishList fish)
	{
		return LanguageManager.Instance.CheckUSAEnglish() ? fish.length / Bass3Define.OneInch : fish.length;
	}

	public int getFishNum()
	{
		return mGetFish.Count;
	}

	public int getFishNum(FishManager.FishType type)
	{
		return mGetFish.FindAll(f => IsType(f, type)).Count;
	}

	/// <summary>Fish of at least this weight, given in the units the player reads, as the missions' goals are.</summary>
	public int getFishNum(float weight)
	{
		return mGetFish.FindAll(f => Weight(f) >= weight).Count;
	}

	public int getFishNum(FishManager.FishType type, float weight)
	{
		return mGetFish.FindAll(f => IsType(f, type) && Weight(f) >= weight).Count;
	}

	public int getFishNum(FishManager.FishType[] types, float weight)
	{
		return mGetFish.FindAll(f => System.Array.Exists(types, t => IsType(f, t)) && Weight(f) >= weight).Count;
	}

	/// <summary>Fish of at least this length, in the units the player reads.</summary>
	public int getFishNum_Length(float length)
	{
		return mGetFish.FindAll(f => Length(f) >= length).Count;
	}

	public int getFishNum_Length(FishManager.FishType type, float length)
	{
		return mGetFish.FindAll(f => IsType(f, type) && Length(f) >= length).Count;
	}

	public int getFishNum_SizeType(SchoolChild.SizeType size)
	{
		return mGetFish.FindAll(f => f.scale == (int)size).Count;
	}

	public float getTotalWeight()
	{
		float total = 0f;
		mGetFish.ForEach(f => total += Weight(f));
		return total;
	}

	public float getTotalWeight(FishManager.FishType type)
	{
		float total = 0f;
		mGetFish.FindAll(f => IsType(f, type)).ForEach(f => total += Weight(f));
		return total;
	}

	public float getTotalWeight(FishManager.FishType[] types)
	{
		float total = 0f;
		mGetFish.FindAll(f => System.Array.Exists(types, t => IsType(f, t))).ForEach(f => total += Weight(f));
		return total;
	}

	public float getMaxLength(FishManager.FishType[] types)
	{
		float max = 0f;
		mGetFish.FindAll(f => System.Array.Exists(types, t => IsType(f, t))).ForEach(f => max = Mathf.Max(max, Length(f)));
		return max;
	}
}
