/*
 * Tracks the stage of a cast the lure is in; each method sets the phase directly, without checking
 * the current one. FirstAddFource, the last step, also puts the lure in front of the player and
 * writes that spot into the shared CastingInfo.
 */
using UnityEngine;

/// <summary>
/// The player's lure: the phase of the cast it is in.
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

	public enum Phase
	{
		Wait = 0,
		CastLoop,
		CastHold,
		CastThrow,
		Fly,
	}

	public Phase NowPhase { get; private set; }

	public void Reset()
	{
		NowPhase = Phase.Wait;
	}

	public void StartCastLoop()
	{
		NowPhase = Phase.CastLoop;
	}

	public void StartCastHold()
	{
		NowPhase = Phase.CastHold;
	}

	public void StartCastThrow()
	{
		NowPhase = Phase.CastThrow;
	}

	public void FirstAddFource()
	{
		NowPhase = Phase.Fly;
		Transform player = Singleton<PlayerManager>.Instance.Player.transform;
		CastingInfo casting = Singleton<PlayerManager>.Instance.CastingInfo;
		// The lure goes along the player's facing by castPointDist; for example, a player at (0,
		// 0, 0) facing +z with castPointDist 10 puts it at (0, 0, 10).
		transform.position = player.position + player.forward * casting.castPointDist;
		casting.lurePos = transform.position;
	}

	public void setAppealRangeCollider(GameObject lure)
	{
	}
}
