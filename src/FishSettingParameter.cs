using UnityEngine;

/// <summary>
/// Settings of the fish: the names of their icon sprites.
/// </summary>
public class FishSettingParameter : ScriptableObject
{
	[SerializeField]
	[Header("魚アイコンの名前")]
	private string m_FishIconName;
	[SerializeField]
	[Header("未発見の魚アイコンの名前")]
	private string m_FishIconNonName;

	public string FishIconName { get { return m_FishIconName; } }
	public string FishIconNonName { get { return m_FishIconNonName; } }
}
