/// <summary>
/// The missions of a map, as the map data lists them.
/// </summary>
public class MissionInfoTbl
{
	[System.Serializable]
	public class MissionInfo
	{
	}
}
