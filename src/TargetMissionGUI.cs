/*
 * Shows the target fish of the current tournament or VS mission as tappable icons and opens
 * TargetInfo for the one tapped. Awake sets the icons, registers PushFishInfoButton on their
 * tk2dButtons and decides IsActive. OnEnable then switches the object off whenever IsActive is
 * false, so enabling it again from outside doesn't show it. mFishInfoButton and mFishType are
 * parallel: the button at index i stands for fish i.
 */
using UnityEngine;

/// <summary>
/// 画面にターゲットのミッションの表示の処理
/// </summary>
public class TargetMissionGUI : MonoBehaviour
{
	// シリアライズ変数
	[SerializeField, HeaderAttribute("魚のアイコン")]
	private tk2dSprite[] m_FishIcon;

	[SerializeField, HeaderAttribute("一匹の場合の魚アイコン")]
	private tk2dSprite m_FishIconOnes;

	[SerializeField, HeaderAttribute("アイコンの名前")]
	private string m_IconName;

	// 変数
	private GameObject[] mFishInfoButton = new GameObject[2];
	private FishManager.FishType[] mFishType;

	// 参照変数
	[System.NonSerialized]
	public bool IsActive;

	/// <summary>
	/// 開始関数
	/// </summary>
	void Start()
	{

	}

	/// <summary>
	/// 有効時
	/// </summary>
	void OnEnable()
	{
		if (!IsActive)
		{
			this.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// 起きた時
	/// </summary>
	void Awake()
	{
		if (Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Tournament)
		{
			// 設定
			TournamentDataTbl.TournamentData tData = Singleton<GameManager>.Instance.GetTournamentData;
			// For a tournament whose target count is not two, only the list is kept; no icons are
			// set or hooked.
			if (tData.target.Length != 2)
			{
				mFishType = tData.target;
				IsActive = true;
			}
			else
			{
				// With exactly two targets, each icon gets its fish sprite and a press handler;
				// mFishInfoButton holds two entries, so m_FishIcon must not have more.
				for (int i = 0; i < m_FishIcon.Length; i++)
				{
					m_FishIcon[i].SetSprite(m_IconName + ((int)tData.target[i]).ToString("D2"));

					m_FishIcon[i].GetComponent<tk2dButton>().ButtonPressedEvent += PushFishInfoButton;

					mFishInfoButton[i] = m_FishIcon[i].gameObject;
				}

				mFishType = tData.target;
				IsActive = true;
			}
		}
		else if (Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.VS)
		{
			MissionInfoTbl.MissionInfo tData = Singleton<GameManager>.Instance.GetMissionInformation;
			// The multi-icon layout is used when the condition is NumOnly or Or, or when more than
			// one target is listed; otherwise one large icon with the fish_icon_l_ prefix shows
			// the first target.
			if (tData.fishConditionType == GameManager.FishConditionType.NumOnly || 
				tData.fishConditionType == GameManager.FishConditionType.Or ||
				tData.targetFishName.Length > 1)
			{
				for (int i = 0; i < m_FishIcon.Length; i++)
				{
					m_FishIcon[i].SetSprite(m_IconName + ((int)tData.targetFishName[i]).ToString("D2"));

					m_FishIcon[i].GetComponent<tk2dButton>().ButtonPressedEvent += PushFishInfoButton;
					
					mFishInfoButton[i] = m_FishIcon[i].gameObject;
				}

				m_FishIconOnes.gameObject.SetActive(false);

				IsActive = true;
			
			}
			else
			{
				for (int i = 0; i < m_FishIcon.Length; i++)
				{
					m_FishIcon[i].gameObject.SetActive(false);
				}

				m_FishIconOnes.SetSprite("fish_icon_l_" + ((int)tData.targetFishName[0]).ToString("D2"));

				m_FishIconOnes.GetComponent<tk2dButton>().ButtonPressedEvent += PushFishInfoButton;

				mFishInfoButton[0] = m_FishIconOnes.gameObject;

				// A single Any target hides the panel and leaves IsActive false.
				if (tData.targetFishName[0] == FishManager.FishType.Any)
				{
					this.gameObject.SetActive(false);
					IsActive = false;
				}
				else
				{
					IsActive = true;
				}
			}
			
			mFishType = tData.targetFishName;
		}
		else
		{
			// Other game modes never show this panel.
			IsActive = false;
			this.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// 更新関数
	/// </summary>
	void Update()
	{

	}

	/// <summary>
	/// 魚のリストのボタンを押した時
	/// </summary>
	/// <param name="source"> 押されたオブジェクト </param>
	private void PushFishInfoButton(tk2dButton source)
	{
		FishManager.FishType tFishType = FishManager.FishType.Any;

		// Falls back to Any when the pressed object matches no stored button.
		for (int i = 0; i < mFishType.Length;i++)
		{
			if (mFishInfoButton[i] == source.gameObject)
			{
				tFishType = mFishType[i];
				break;
			}
		}

		// The fish type is set before Open, so the solo window has it when its OnEnable runs.
		TargetInfo.Instance.FishType = tFishType;

		TargetInfo.Instance.Open(TargetInfo.TargetInfoType.Solo);
	}
}
