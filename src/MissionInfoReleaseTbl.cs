/// <summary>
/// The conditions that open a map point.
/// </summary>
public class MissionInfoReleaseTbl
{
	[System.Serializable]
	public class MissionInfoRelease
	{
	}
}
