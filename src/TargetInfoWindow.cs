/*
 * Fills in a fish info window when it becomes active. With exactly one icon slot, it shows the
 * single fish set through FishType; otherwise it lays out the current tournament or mission target
 * list. Each icon uses FishIconName plus the fish number padded to two digits, and the matching
 * AutoTextSetter loads the same number.
 */
using UnityEngine;

using DraraNix;
using DraraNix.Status;

/// <summary>
/// ターゲットのウィンドウ情報を管理
/// </summary>
public class TargetInfoWindow : MonoBehaviour
{
	// シリアライズ変数
	[SerializeField, HeaderAttribute("魚の画像")]
	private tk2dSprite[] m_FishIcon;

	[SerializeField, HeaderAttribute("魚のテキスト")]
	private AutoTextSetter[] m_Fishtext;

	// 参照関数
	private FishManager.FishType m_FishType;

	public FishManager.FishType FishType
	{
		set { m_FishType = value; }
	}

	/// <summary>
	/// 有効時
	/// </summary>
	void OnEnable()
	{
		if (m_FishIcon.Length == 1)
		{
			SoloOpen();
		}
		else
		{
			MultiOpen();
		}
	}

	/// <summary>
	/// Sole時の開く
	/// </summary>
	void SoloOpen()
	{
		m_FishIcon[0].SetSprite(Singleton<DefineTable>.Instance.FishParame.FishIconName + ((int)m_FishType).ToString("D2"));
		m_Fishtext[0].LoadText((int)m_FishType);
	}

	/// <summary>
	/// Multi時の開く
	/// </summary>
	void MultiOpen()
	{
		FishManager.FishType[] tFishType;
		// Tournament targets come from the tournament data; every other mode reads the mission's
		// target list.
		if (Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Tournament)
		{
			tFishType = Singleton<GameManager>.Instance.GetTournamentData.target;
		}
		else
		{
			tFishType = Singleton<GameManager>.Instance.GetMissionInformation.targetFishName;
		}


		// 3匹の場合
		if (tFishType.Length == 3)
		{
			// With three targets, slots 0 and 1 are hidden and slot i shows target i − 2, so slot
			// 2 shows the first target.
			for (int i = 0; i < m_FishIcon.Length; i++)
			{
				if (i < 2)
				{
					m_FishIcon[i].gameObject.SetActive(false);
					m_Fishtext[i].gameObject.SetActive(false);
				}
				else
				{
					m_FishIcon[i].SetSprite(Singleton<DefineTable>.Instance.FishParame.FishIconName + ((int)tFishType[i - 2]).ToString("D2"));
					m_Fishtext[i].LoadText((int)tFishType[i - 2]);
				}
			}
		}
		// 4匹の場合
		else if (tFishType.Length == 4)
		{
			// With four targets, slots 0 to 3 show them in order and any slot from 4 up is hidden.
			for (int i = 0; i < m_FishIcon.Length; i++)
			{
				if (i >= 4)
				{
					m_FishIcon[i].gameObject.SetActive(false);
					m_Fishtext[i].gameObject.SetActive(false);
				}
				else
				{
					m_FishIcon[i].SetSprite(Singleton<DefineTable>.Instance.FishParame.FishIconName + ((int)tFishType[i]).ToString("D2"));
					m_Fishtext[i].LoadText((int)tFishType[i]);
				}
			}
		}
		else
		{
			// Any other count maps slot i to target i, so the list needs at least as many entries
			// as there are icon slots.
			for (int i = 0; i < m_FishIcon.Length; i++)
			{
				m_FishIcon[i].SetSprite(Singleton<DefineTable>.Instance.FishParame.FishIconName + ((int)tFishType[i]).ToString("D2"));
				m_Fishtext[i].LoadText((int)tFishType[i]);
			}
		}
	}

	public void SetActive(bool active)
	{
		gameObject.SetActive(active);
	}
}
