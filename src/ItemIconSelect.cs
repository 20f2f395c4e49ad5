using UnityEngine;

/// <summary>
/// An item's icon in the item window: a press uses one of that item.
/// </summary>
public class ItemIconSelect : MonoBehaviour
{
	[SerializeField]
	private ItemManager.ItemName m_Item;

	public void pushItemIcon()
	{
		Singleton<ItemManager>.Instance.UseItem(m_Item);
	}
}
