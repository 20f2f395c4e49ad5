/*
 * Menu screen whose opening moves the main info and limit info objects under the menu's GUI
 * transform; closing does nothing.
 */
using UnityEngine;

/// <summary>
/// ゲームメニュー画面の処理
/// </summary>
public class GameMenuGUI : GUIBase
{
	[SerializeField]
	private GameObject mainInfo;
	[SerializeField]
	private GameObject limitInfo;
	
	/// <summary>
	/// メニュー画面を開く(親子関係の変更)
	/// </summary>
	public override void OpenStart()
	{
		mainInfo.transform.parent = GUI.transform;
		// Nested under mainInfo after it has moved, so both follow together.
		limitInfo.transform.parent = mainInfo.transform;

		Singleton<DebugManager>.Instance.DebugLog("MainMenu");
	}
	
	/// <summary>
	/// メニュー画面を閉じる
	/// </summary>
	public override void CloseStart()
	{
	}
}
