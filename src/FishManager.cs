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

	/// <summary>True while a fish is on the line.</summary>
	public bool IsFighting { get; set; }
}
