using UnityEngine;

/// <summary>
/// A lure's icon in the lure window: a press equips that lure and moves the cursor to it.
/// </summary>
public class LureIconSelect : MonoBehaviour
{
	[SerializeField]
	private int m_LureIndex;
	[SerializeField]
	private GameObject m_SelectCursor;
	[SerializeField]
	private GameObject m_LureEquip;
	[SerializeField]
	private EquipWindow m_EquipWindow;

	public void pushLureIcon()
	{
		Singleton<PlayerManager>.Instance.Player.CurrentEquipBassLure = (BassLure.LureType)m_LureIndex;

		Transform icon = m_LureEquip.transform.Find("Icon_" + Singleton_Data<LureSegmentManager>.Instance.Get_DisplayNumber(m_LureIndex));
		m_SelectCursor.transform.localPosition = new Vector3(icon.localPosition.x, icon.localPosition.y, m_SelectCursor.transform.localPosition.z);

		m_EquipWindow.ChangeText();
		Singleton<SoundManager>.Instance.PlaySE("seButton");
	}
}
