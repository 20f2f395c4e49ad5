using UnityEngine;

/// <summary>
/// The item table.
/// </summary>
public class ItemInfoTbl : MonoBehaviour
{
	public ItemTableBase m_ItemInfoExtend;

	void Awake()
	{
		m_ItemInfoExtend = Singleton<GameManager>.Instance.PlayerInfo.ItemBaseInfo;
	}
}
