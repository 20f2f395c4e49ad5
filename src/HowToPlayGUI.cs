/*
 * Pages through a list of how-to-play objects in a window: Open hides the previous screen and
 * shows page one, and NextHowToPlay advances one page and closes after the last. Close then brings
 * up one follow-up, by priority: the previous screen, else a message sent to an object, else a
 * next screen.
 */
using UnityEngine;

/// <summary>
/// 操作説明
/// </summary>
public class HowToPlayGUI : MonoBehaviour 
{
	//優先度結構あったり。。
	[SerializeField, Header("操作説明画面")]								private GameObject	m_HowToPlayWindow;
	[SerializeField, Header("操作説明を開く前の画面(優先度:1)")]				private GameObject	m_BeforeGUI;
	[SerializeField, Header("操作説明の次に遷移する処理のObject(優先度:2)")]	private GameObject	m_NextProcessingObject;
	[SerializeField, Header("操作説明の次に遷移する処理(優先度:2)")]			private string		m_NextProcessing;
	[SerializeField, Header("操作説明の次に遷移する画面(優先度:3)")]			private GameObject	m_NextGUI;
	[SerializeField, Header("操作説明オブジェクト")]			private GameObject[]	m_HowToPlayObject;

	/// <summary>
	/// Index of the visible page; Open resets it to 0 and needs at least one page.
	/// </summary>
	private int mHowToPlayCount;

	/// <summary>
	/// 次のページへ
	/// </summary>
	private void NextHowToPlay()
	{
		Singleton<SoundManager>.Instance.PlaySE("seButton");

		//階値の更新
		m_HowToPlayObject[mHowToPlayCount].SetActive(false);
		mHowToPlayCount++;
		// With three pages, the third call takes the count to 3 and closes instead of indexing
		// past the end.
		if (mHowToPlayCount >= m_HowToPlayObject.Length)
		{
			Close();
			return;
		}

		//新規オブジェクトの表示
		m_HowToPlayObject[mHowToPlayCount].SetActive(true);
	}

	/// <summary>
	/// 操作説明の開始
	/// </summary>
	public void Open()
	{
		Singleton<SoundManager>.Instance.PlaySE("seButton");

		//優先度1.操作説明を開く前の画面
		if (m_BeforeGUI)
		{
			m_BeforeGUI.SetActive(false);
		}

		//開始の階値
		mHowToPlayCount	= 0;

		//リスト内をすべて非表示
		for (int i = 0; i < m_HowToPlayObject.Length; i++)
		{
			m_HowToPlayObject[i].SetActive(false);
		}
		//ウィンドウの表示
		m_HowToPlayWindow.SetActive(true);

		//1ページ目を表示
		m_HowToPlayObject[mHowToPlayCount].SetActive(true);
	}
	/// <summary>
	/// 操作説明の終了
	/// </summary>
	public void Close()
	{
		//ウィンドウの非表示
		m_HowToPlayWindow.SetActive(false);

		bool _isActive = false;

		//優先度1.操作説明を開く前の画面
		if (m_BeforeGUI)
		{
			m_BeforeGUI.SetActive(true);
			_isActive = true;
		}
		//優先度2.次に遷移する処理のObject
		else if (m_NextProcessingObject && m_NextProcessing != null)
		{
			// Calls the method named by m_NextProcessing on every component of that object.
			m_NextProcessingObject.SendMessage(m_NextProcessing);
			_isActive = true;
		}
		//優先度3.次に遷移する画面
		else if (m_NextGUI)
		{
			m_NextGUI.SetActive(true);
			_isActive = true;
		}

		if (!_isActive)
		{
			Debug.LogError("HowToPlayGUI:正常に終了しませんでした。");
		}
	}
}
