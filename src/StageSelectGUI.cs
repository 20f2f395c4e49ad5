/*
 * Subscribes to every course button and turns a press back into its index. A released course opens
 * the condition select screen. A locked course opens CourseReleaseGUI to buy it.
 */
using UnityEngine;

/// <summary>
/// The main menu's course select.
/// </summary>
public class StageSelectGUI : MonoBehaviour
{
	[SerializeField]
	[Header("コースのボタン")]
	private tk2dButton[] m_CourseButton;
	[SerializeField]
	[Header("コースの鍵")]
	private GameObject[] m_LockIcon;
	[SerializeField]
	[Header("条件選択画面")]
	private GameObject m_ConditionSelectGUI;
	[SerializeField]
	[Header("コース解放画面")]
	private CourseReleaseGUI m_CourseReleaseGUI;
	[SerializeField]
	[Header("コインが足りない時の画面")]
	private GameObject m_CoinErrorWindow;

	void Start()
	{
		// Button i stands for course i. The same index picks the CourseRelease flag, the
		// GameManager.CourseType value and the lock icon.
		for (int i = 0; i < m_CourseButton.Length; i++)
		{
			m_CourseButton[i].ButtonPressedEvent += PushCourseButton;
		}
		SettingLockGUI();
	}

	void PushCourseButton(tk2dButton source)
	{
		for (int i = 0; i < m_CourseButton.Length; i++)
		{
			if (m_CourseButton[i] == source)
			{
				SelectCourse(i);
				return;
			}
		}
	}

	void SelectCourse(int course)
	{
		Singleton<SoundManager>.Instance.PlaySE("seButton");
		if (Singleton<GameManager>.Instance.PlayerData.CourseRelease[course])
		{
			Singleton<GameManager>.Instance.SetCourseType((GameManager.CourseType)course);
			gameObject.SetActive(false);
			m_ConditionSelectGUI.SetActive(true);
		}
		else
		{
			m_CourseReleaseGUI.Open(course);
		}
	}

	/// <summary>CourseReleaseGUI sends this after a purchase.</summary>
	void SettingLockGUI()
	{
		for (int i = 0; i < m_LockIcon.Length; i++)
		{
			// A lock icon shows while its course is not released. CourseRelease has 10 entries, so
			// more than 10 icons throws.
			m_LockIcon[i].SetActive(!Singleton<GameManager>.Instance.PlayerData.CourseRelease[i]);
		}
	}

	void PushCoinErrorClose()
	{
		Singleton<SoundManager>.Instance.PlaySE("seCancel");
		m_CoinErrorWindow.SetActive(false);
	}
}
