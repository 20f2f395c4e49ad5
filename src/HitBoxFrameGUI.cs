/*
 * Places four fight-frame sprites at the corners of a box sized from the native screen resolution,
 * the reel box range rate and the rod height coefficient. InitPos runs when the component is
 * enabled and again every frame, so changes in resolution or range rate show at once.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// リール可動フレーム用
/// </summary>

public class HitBoxFrameGUI : MonoBehaviour
{
	

	/// <summary>
	/// Needs at least four entries: indexes 0 and 3 share the first X value, 1 and 2 share the
	/// second, 0 and 1 share the first Y value, and 2 and 3 share the second.
	/// </summary>
	[SerializeField] private tk2dSprite[] mFightFrame;
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		InitPos();
	}
	void OnEnable()
	{
		InitPos();
	}
	
	public void InitPos()
	{
		Vector2 res = Singleton<AppInfo>.Instance.NativeResolution;
		
		// Scale factors from the original layout size to the device; for example, a native width
		// twice the original width doubles every X offset.
		float screenWidthRate  = res.x / Bass3Define.OriginalWidth;
		float screenHeightRate = res.y / Bass3Define.OriginalHeight;
		
		// Y offsets are also multiplied by this, while X offsets are multiplied by the reel box
		// range rate instead.
		float rodHeightRate = Bass3Define.RodHeightCoefficient;
		if(Singleton<ItemManager>.Instance.FlagCheckNum((int)ItemManager.ItemName.Item06))
		{
			float barRange = Singleton<FishManager>.Instance.ReelBoxRangeRate;
			mFightFrame[0].transform.SetLocalPositionX(Bass3Define.NormalRodFreamX[0] * screenWidthRate * barRange);
			mFightFrame[1].transform.SetLocalPositionX(Bass3Define.NormalRodFreamX[1] * screenWidthRate * barRange);
			mFightFrame[2].transform.SetLocalPositionX(Bass3Define.NormalRodFreamX[1] * screenWidthRate * barRange);
			mFightFrame[3].transform.SetLocalPositionX(Bass3Define.NormalRodFreamX[0] * screenWidthRate * barRange);
			
			mFightFrame[0].transform.SetLocalPositionY(Bass3Define.NormalRodFreamY[0]  * screenHeightRate * rodHeightRate);
			mFightFrame[1].transform.SetLocalPositionY(Bass3Define.NormalRodFreamY[0]  * screenHeightRate * rodHeightRate);
			mFightFrame[2].transform.SetLocalPositionY(Bass3Define.NormalRodFreamY[1]  * screenHeightRate * rodHeightRate);
			mFightFrame[3].transform.SetLocalPositionY(Bass3Define.NormalRodFreamY[1]  * screenHeightRate * rodHeightRate);
		}
		else {
			float barRange = Singleton<FishManager>.Instance.ReelBoxRangeRate;
			mFightFrame[0].transform.SetLocalPositionX(Bass3Define.NormalRodFreamX[0] * screenWidthRate * barRange);
			mFightFrame[1].transform.SetLocalPositionX(Bass3Define.NormalRodFreamX[1] * screenWidthRate * barRange);
			mFightFrame[2].transform.SetLocalPositionX(Bass3Define.NormalRodFreamX[1] * screenWidthRate * barRange);
			mFightFrame[3].transform.SetLocalPositionX(Bass3Define.NormalRodFreamX[0] * screenWidthRate * barRange);
			
			mFightFrame[0].transform.SetLocalPositionY(Bass3Define.NormalRodFreamY[0]  * screenHeightRate * rodHeightRate);
			mFightFrame[1].transform.SetLocalPositionY(Bass3Define.NormalRodFreamY[0]  * screenHeightRate * rodHeightRate);
			mFightFrame[2].transform.SetLocalPositionY(Bass3Define.NormalRodFreamY[1]  * screenHeightRate * rodHeightRate);
			mFightFrame[3].transform.SetLocalPositionY(Bass3Define.NormalRodFreamY[1]  * screenHeightRate * rodHeightRate);
		}
	}
}
