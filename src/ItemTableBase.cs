/*
 * A serialized item list with lookups by position; GetTable builds a new dictionary on each call,
 * keyed 0 to length minus one to match GetValue's index.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The items, by number.
/// </summary>
[System.Serializable]
public class ItemTableBase
{
	[SerializeField]
	private ItemInfo[] m_Items;

	public Dictionary<int, ItemInfo> GetTable()
	{
		Dictionary<int, ItemInfo> table = new Dictionary<int, ItemInfo>();
		for (int i = 0; i < m_Items.Length; i++)
		{
			table.Add(i, m_Items[i]);
		}
		return table;
	}

	public ItemInfo GetValue(int index)
	{
		return m_Items[index];
	}
}
