using UnityEngine;

/// <summary>
/// Single shared instance exposing the guide text and icon sprites.
/// </summary>
public class GuideManager : Singleton<GuideManager> 
{
	[SerializeField] public tk2dSprite guideText;     //ガイド文
	[SerializeField] public tk2dSprite guideIcon;     //ガイドのアイコン画像



	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void SetGuideText(string str)
	{
		// The string is a sprite name in the text sprite's collection.
		guideText.SetSprite(str);
	}

	public void SetGuideIcon(string str)
	{
		guideIcon.SetSprite(str);
	}
}
