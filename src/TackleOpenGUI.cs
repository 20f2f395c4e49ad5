/*
 * Each time it is enabled, it finds the first tackle whose ReleaseLevel equals the player's level
 * and shows that tackle's name and icon; e.g. a match at index 3 gives the sprite tackle_icon03.
 * If no tackle matches, index 0 is shown.
 */
using UnityEngine;
using DraraNix;

/// <summary>
/// タックルの開いた時の通知管理
/// </summary>
public class TackleOpenGUI : MonoBehaviour
{
	// シリアライズ変数
	[SerializeField, HeaderAttribute("タックルの名前テキスト")]
	private AutoTextSetter m_TackleNameText;

	[SerializeField, HeaderAttribute("タックルのアイコン")]
	private tk2dSprite m_TackleIcon;


	// 定数
	private const string TackleSpriteName = "tackle_icon";
	
	/// <summary>
	/// 有効時
	/// </summary>
	void OnEnable()
	{
		// タックルのステータステーブル
		int tTackleIndex = 0;
		for (int i = 0; i < Singleton<GameManager>.Instance.Tackle_Status.Length; ++i)
		{
			if (Singleton<GameManager>.Instance.PlayerLV == Singleton<GameManager>.Instance.Tackle_Status[i].ReleaseLevel)
			{
				tTackleIndex = i;
				break;
			}
		}

		// タックル名
		m_TackleNameText.LoadText(tTackleIndex);

		// タックルアイコン
		m_TackleIcon.SetSprite(TackleSpriteName + tTackleIndex.ToString("D2"));
	}
}
