/*
 * Keeps the lure's current retrieve action, starting at LeeRingAndPause, and the reel-in button
 * state as plain fields that other code sets and reads through its getters and setters.
 */
using UnityEngine;

/// <summary>
/// The lure's action during a retrieve.
/// </summary>
public class LureAction : MonoBehaviour
{
	private BassLure.ActionType mCurrentAction = BassLure.ActionType.LeeRingAndPause;
	private bool mIsActionButtonLock;
	private bool mIsReelInButton;

	public GameObject DoubleSwisher0 { get; set; }
	public GameObject DoubleSwisher1 { get; set; }

	public void setLureActionType(BassLure.ActionType actionType)
	{
		mCurrentAction = actionType;
	}

	public BassLure.ActionType getCurrentLureAction()
	{
		return mCurrentAction;
	}

	public bool getIsActiongButtonLock()
	{
		return mIsActionButtonLock;
	}

	public void setIsReelInButton(bool isReelIn)
	{
		mIsReelInButton = isReelIn;
	}

	public bool getIsReelInButton()
	{
		return mIsReelInButton;
	}
}
