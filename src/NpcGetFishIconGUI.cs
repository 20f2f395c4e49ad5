using UnityEngine;

/// <summary>
/// The icons of the fish the computer anglers caught.
/// </summary>
public class NpcGetFishIconGUI : Singleton<NpcGetFishIconGUI>
{
	[SerializeField]
	private tk2dSprite[] m_Icons;

	public void HideSprite(bool show)
	{
		for (int i = 0; i < m_Icons.Length; i++)
		{
			m_Icons[i].gameObject.SetActive(show);
		}
	}
}
