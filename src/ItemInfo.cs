/// <summary>
/// One item.
/// </summary>
[System.Serializable]
public class ItemInfo
{
	public string Name;
}
