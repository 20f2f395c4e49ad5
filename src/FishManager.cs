/*
 * Keeps the list of fish swimming on the stage and the one fish hooked in the fight. Fish add
 * themselves through AddFish from their Start, and the index returned is their place in that list;
 * checkFishBox finds the first listed fish inside fishRangeBox. The fight fish's tension and life
 * are read through its Fish component, and its materials and scale follow the camera type.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The fish in the water and the one on the line.
/// </summary>
public class FishManager : Singleton<FishManager>
{
	/// <summary>
	/// The species, in the order of Bass3Define.InitPosFishName; Any stands for every species.
	/// </summary>
	public enum FishType
	{
		GiantTrevally = 0,
		BluefinTrevally,
		BlackJack,
		MahiMahi,
		WhiteTrevally,
		BluefinTuna,
		YellowfinTuna,
		BigeyeTuna,
		BlueMarlin,
		SwordFish,
		StripedMarlin,
		SailFish,
		BlackMarlin,
		GreaterAmberjack,
		AmberJack,
		SkipJackTuna,
		Mackerel,
		Barracuda,
		BoneFish,
		NapoleonFish,
		RedEmperor,
		BluestripeSnapper,
		Tarpon,
		GiantGrouper,
		Grouper,
		NeedleFish,
		SpangledEmperor,
		BlacktipGrouper,
		BatFish,
		ReefShark,
		Any,
	}

	public enum HookOffState
	{
		None = 0,
		HookOff,
		LineBreak,
		LineBreakImpossible,
	}

	[SerializeField]
	[Header("リール範囲の倍率")]
	private float m_ReelBoxRangeRate = 1f;
	[SerializeField]
	private RodButtonGUI m_RodButtonGUI;
	[SerializeField]
	[Header("水中の魚のマテリアル")]
	private Material m_UnderWaterFishMaterial;
	[SerializeField]
	[Header("水上の魚のマテリアル")]
	private Material m_AquaticFishMaterial;
	[SerializeField]
	[Header("水中カメラでの魚の大きさ")]
	private float m_UnderWaterFishScale = 1f;

	/// <summary>
	/// Null when no fish is hooked; the fight getters then return null or 0.
	/// </summary>
	private GameObject mFightFish;
	/// <summary>
	/// Nothing in this class removes a fish, so an index from AddFish keeps pointing at the same
	/// fish.
	/// </summary>
	private readonly List<Fish> mFish = new List<Fish>();

	public bool IsFighting { get; set; }
	public bool IsRampage { get; set; }
	public HookOffState HookOffStatus { get; set; }
	public FishRangeBox fishRangeBox { get; set; }
	public float ReelBoxRangeRate { get { return m_ReelBoxRangeRate; } set { m_ReelBoxRangeRate = value; } }

	public FishExcelData FishExcelData
	{
		// Loads the asset on every read; the as cast gives null if the asset is missing or of
		// another type.
		get { return Resources.Load("Data/FishInfo") as FishExcelData; }
	}

	public GameObject FightFish
	{
		get { return mFightFish; }
		set { mFightFish = value; }
	}

	public Fish FightFishGameObject
	{
		// Unity's boolean test on the object also treats a destroyed fight fish as none.
		get { return mFightFish ? mFightFish.GetComponent<Fish>() : null; }
	}

	public GameObject getFightFishRoot()
	{
		return mFightFish;
	}

	public float getFightFishCurrentLife()
	{
		return FightFishGameObject != null ? FightFishGameObject.FishCurrentLife : 0f;
	}

	public float getTensionGaugeValue()
	{
		return FightFishGameObject != null ? FightFishGameObject.Tension : 0f;
	}

	public bool IsRampageFlag()
	{
		return IsRampage;
	}

	public RodButtonGUI getRodButtonGUI()
	{
		return m_RodButtonGUI;
	}

	//*************************************************
	//  水中の魚
	//*************************************************

	public int AddFish(Fish fish)
	{
		mFish.Add(fish);
		// The index is the count before adding, so the first fish gets 0 and the second 1.
		return mFish.Count - 1;
	}

	public Fish getFish(int index)
	{
		// Any index out of range, including the -1 from checkFishBox, gives null.
		return index >= 0 && index < mFish.Count ? mFish[index] : null;
	}

	public Fish getFishGameObject(int index)
	{
		return getFish(index);
	}

	public int checkFishBox()
	{
		// Returns the first fish in list order that is inside the box, or -1 when none is or no
		// box is set.
		for (int i = 0; i < mFish.Count; i++)
		{
			if (checkFishBox(i))
			{
				return i;
			}
		}
		return -1;
	}

	public bool checkFishBox(int index)
	{
		Fish fish = getFish(index);
		if (fish == null || fishRangeBox == null)
		{
			return false;
		}
		Transform box = fishRangeBox.transform;
		// In the box's local space the box is a unit cube from -0.5 to 0.5 on each axis, so its
		// scale sets its size; with an unrotated box at the origin scaled 4 on x, a fish at x 1.5
		// is at local 0.375 and inside, and one at x 2.5 is at 0.625 and outside.
		Vector3 local = box.InverseTransformPoint(fish.transform.position);
		return Mathf.Abs(local.x) <= 0.5f && Mathf.Abs(local.y) <= 0.5f && Mathf.Abs(local.z) <= 0.5f;
	}

	//*************************************************
	//  カメラに合わせた見た目
	//*************************************************

	public void ChangeFightFishUnderWaterMaterial()
	{
		SetFightFishMaterial(m_UnderWaterFishMaterial);
	}

	public void ChangeFightFishAquaticMaterial()
	{
		SetFightFishMaterial(m_AquaticFishMaterial);
	}

	private void SetFightFishMaterial(Material material)
	{
		if (!mFightFish)
		{
			return;
		}
		foreach (Renderer renderer in mFightFish.GetComponentsInChildren<Renderer>())
		{
			// Without the includeInactive argument, renderers on inactive children are skipped and
			// keep their material.
			renderer.sharedMaterial = material;
		}
	}

	public void ChangeFishScale(StageCameraManager.CameraType cameraType)
	{
		if (!mFightFish)
		{
			return;
		}
		bool under = Singleton<StageCameraManager>.Instance.GetCameraBase(cameraType).IsUnderWaterCamera;
		// Sets a uniform scale and drops any scale set before; for example, an under-water scale
		// of 0.5 gives (0.5, 0.5, 0.5), and any other camera gives 1.
		mFightFish.transform.localScale = Vector3.one * (under ? m_UnderWaterFishScale : 1f);
	}

	public void StartFightFlagDownHitBox()
	{
		IsFighting = false;
	}

	public void BigBassSearcherHideIcon()
	{
		Singleton<ItemManager>.Instance.FishSearcherTargetIndex = -1;
	}
}
