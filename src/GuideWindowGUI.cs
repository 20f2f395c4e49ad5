using UnityEngine;

//ガイドウィンドウ
public class GuideWindowGUI : MonoBehaviour
{
	[SerializeField] private tk2dSprite guideText;     //ガイド文
	[SerializeField] private tk2dSprite guideIcon;     //ガイドのアイコン画像

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	//ガイド用文章データの設定
	private void SetGuideText(string str)
	{
		// The string is used as a sprite name in the guide text collection.
		guideText.SetSprite(str);
	}

	//ガイド用画像の設定
	private void SetGuideText()
	{
		// The icon sprite name is fixed here and takes no argument.
		guideIcon.SetSprite("gude_veteran");
	}


}
