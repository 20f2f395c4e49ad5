using UnityEngine;

public class GameLimitNumbers : MonoBehaviour {
	[SerializeField]
	private tk2dSprite titleSprite;
	[SerializeField]
	private NumberCounter timeNumbers;
	[SerializeField]
	private NumberCounter strokeNumbers;
	[SerializeField]
	private string timeTitleSpriteName;
	[SerializeField]
	private string strokeTitleSpriteName;

	[SerializeField]
	private GameObject timeComma;

	public void SetTime(float time)
	{
		float min = time / 60.0f;
		float sec = time % 60.0f;
		// Packs minutes and seconds as MMSS. For example, 125 seconds gives 2*100+5 = 205.
		int num = (int)min * 100 + (int)sec;
		
		timeNumbers.SetNum ( num );
	}
	/// <summary>
	/// Shows the remaining time plus one, packed as MMSS. For example, a limit of 180 and time 54.5
	/// leaves 125.5, plus one 126.5, and the counter shows 206.
	/// </summary>
	public void SetClearTime(float time,float timeLimit)
	{
		float rest = timeLimit - time + 1;
		float min = rest / 60.0f;
		float sec = rest % 60.0f;
		int num = (int)min * 100 + (int)sec;
		
		timeNumbers.SetNum ( num );
	}
	
	public void SetStroke(int num)
	{
		strokeNumbers.SetNum ( num );
	}
}
