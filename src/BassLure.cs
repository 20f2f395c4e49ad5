using UnityEngine;

/// <summary>
/// The player's lure.
/// </summary>
public class BassLure : MonoBehaviour
{
	public enum ActionType
	{
		None = 0,
		LeeRingAndPause,
		StopAndGo,
		Slow,
		Fast,
		DogWalk,
		Skating,
		Twitch,
		Jerk,
		LiftAndFall,
		BottomBumping,
		Dancing,
		Diving,
		Hopping,
		Search,
		Wave,
		Step,
		Snake,
		Slalom,
		Flash,
		Jigging,
		Dive,
		Tornado,
		Num
	}

	public enum LureType
	{
		PencilBait = 0,
		DoublesAcmeShah,
		FloatingMinnow,
		ShallowCrank,
		SuspendMinnow,
		SpinnerBait,
		DeepCrank,
		JiggingSpoon,
		RubberJig,
		CurlyTail
	}
}
