/*
 * On enable, reads the hook-off state and shows either the line-break text and objects or the
 * reward text and objects.
 */
using UnityEngine;

public class HookOffRewardGUI :MonoBehaviour {

	[SerializeField][Header("リワード用テキスト")]		private AutoTextSetter			m_RewardText;
	[SerializeField][Header("リワード用テキストディレクトリ")]	private string					m_RewardText_Directory;
	[SerializeField][Header("ラインブレイク用テキストディレクトリ")]	private string					m_LineBreakText_Directory;
	[SerializeField][Header("リワード用オブジェクト")]			private GameObject[]			m_RewardObject;
	[SerializeField][Header("ラインブレイク用オブジェクト")]		private GameObject[]			m_LineBreakObject;

	void OnEnable () {
		// The line-break directory is chosen only when the state is LineBreakImpossible; every
		// other state gets the reward directory.
		m_RewardText.setTextFileName ((Singleton<FishManager>.Instance.HookOffStatus == FishManager.HookOffState.LineBreakImpossible) ? m_LineBreakText_Directory : m_RewardText_Directory, 0);
		for (int i = 0; i < m_RewardObject.Length; i++) {
			// The two object groups get opposite active states, so only one group is visible.
			m_RewardObject[i].SetActive (Singleton<FishManager>.Instance.HookOffStatus != FishManager.HookOffState.LineBreakImpossible);
		}
		for (int i = 0; i < m_LineBreakObject.Length; i++) {
			m_LineBreakObject[i].SetActive (Singleton<FishManager>.Instance.HookOffStatus == FishManager.HookOffState.LineBreakImpossible);
		}
	}
}
