/*
 * Holds the player, the equipped lure objects and the stage's catch record. Each caught fish is
 * appended to one list. Counts, total weight and longest length all filter that list through
 * KeptFish, which drops released fish and applies a species filter in which FishType.Any matches
 * every fish. Under US English, weights and lengths are converted to pounds and inches on each
 * call, so thresholds passed in are in the units the player reads. A separate list records each
 * species once, in order of first catch.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player on the stage and the catch.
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
	/// <summary>
	/// Distinct species caught; setFishKind adds each one once, in order of first catch.
	/// </summary>
	private readonly List<FishManager.FishType> mFishKind = new List<FishManager.FishType>();

	public Player Player { get { return m_Player; } }
	public CastingInfo CastingInfo { get { return mCastingInfo; } }
	public GameObject SummaryLure { get { return m_SummaryLure; } }
	public int ComboNum { get; private set; }

	public PlayerInfoData PlayerInfoData
	{
		// Each access calls Resources.Load again rather than caching the asset.
		get { return Resources.Load<PlayerInfoData>("Data/PlayerInfo"); }
	}

	public LureExcelData LureInfoData
	{
		get { return Resources.Load<LureExcelData>("Data/LureInfo"); }
	}

	public GameObject CurrentEquipLure
	{
		get { return mCurrentEquipLure; }
		set { mCurrentEquipLure = value; }
	}

	public GameObject CurrentEquipLureRoot
	{
		// Returns the same object as CurrentEquipLure, but has no setter.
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
		if (!mFishKind.Contains(type))
		{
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

	static bool IsType(PlayerGetFishList fish, FishManager.FishType[] types)
	{
		for (int i = 0; i < types.Length; i++)
		{
			// An Any entry anywhere in the list makes every fish match, so {Any} counts all kept
			// fish.
			if (types[i] == FishManager.FishType.Any || fish.fishType == types[i])
			{
				return true;
			}
		}
		return false;
	}

	public static float Weight(PlayerGetFishList fish)
	{
		// The stored weight is multiplied by OneLbs only under US English; in other languages it
		// is returned unchanged.
		return LanguageManager.Instance.CheckUSAEnglish() ? fish.weight * Bass3Define.OneLbs : fish.weight;
	}

	public static float Length(PlayerGetFishList fish)
	{
		return LanguageManager.Instance.CheckUSAEnglish() ? fish.length / Bass3Define.OneInch : fish.length;
	}

	/// <summary>The kept fish of these species; a fish too small or not a target was released and counts for nothing.</summary>
	List<PlayerGetFishList> KeptFish(params FishManager.FishType[] types)
	{
		List<PlayerGetFishList> kept = new List<PlayerGetFishList>();
		for (int i = 0; i < mGetFish.Count; i++)
		{
			// Both flags must be set, so a fish under the size limit or not of a target kind is
			// left out of every count and total. For example, with three catches of which one is
			// too small, getFishNum() returns 2.
			if (mGetFish[i].smallOrMore && mGetFish[i].designationKind && IsType(mGetFish[i], types))
			{
				kept.Add(mGetFish[i]);
			}
		}
		return kept;
	}

	public int getFishNum()
	{
		return KeptFish(FishManager.FishType.Any).Count;
	}

	public int getFishNum(FishManager.FishType type)
	{
		return KeptFish(type).Count;
	}

	/// <summary>Fish of at least this weight, given in the units the player reads, as the missions' goals are.</summary>
	public int getFishNum(float weight)
	{
		return getFishNum(new[] { FishManager.FishType.Any }, weight);
	}

	public int getFishNum(FishManager.FishType type, float weight)
	{
		return getFishNum(new[] { type }, weight);
	}

	public int getFishNum(FishManager.FishType[] types, float weight)
	{
		int num = 0;
		foreach (PlayerGetFishList fish in KeptFish(types))
		{
			// The threshold is compared against the converted weight, so it is in the same units
			// that Weight returns.
			if (Weight(fish) >= weight)
			{
				num++;
			}
		}
		return num;
	}

	public int getFishNum_Length(float length)
	{
		return getFishNum_Length(FishManager.FishType.Any, length);
	}

	public int getFishNum_Length(FishManager.FishType type, float length)
	{
		int num = 0;
		foreach (PlayerGetFishList fish in KeptFish(type))
		{
			if (Length(fish) >= length)
			{
				num++;
			}
		}
		return num;
	}

	public int getFishNum_SizeType(SchoolChild.SizeType size)
	{
		int num = 0;
		foreach (PlayerGetFishList fish in KeptFish(FishManager.FishType.Any))
		{
			// scale stores the size type's integer value, so the enum is cast before comparing.
			if (fish.scale == (int)size)
			{
				num++;
			}
		}
		return num;
	}

	public float getTotalWeight()
	{
		return getTotalWeight(FishManager.FishType.Any);
	}

	public float getTotalWeight(FishManager.FishType type)
	{
		return getTotalWeight(new[] { type });
	}

	public float getTotalWeight(FishManager.FishType[] types)
	{
		// Starts at 0, so when no kept fish matches these types, the total is 0.
		float total = 0f;
		foreach (PlayerGetFishList fish in KeptFish(types))
		{
			total += Weight(fish);
		}
		return total;
	}

	public float getMaxLength(FishManager.FishType[] types)
	{
		// Starting at 0 means the result is 0 when no kept fish matches.
		float max = 0f;
		foreach (PlayerGetFishList fish in KeptFish(types))
		{
			max = Mathf.Max(max, Length(fish));
		}
		return max;
	}
}
