/// <summary>
/// The computer anglers.
/// </summary>
[System.Serializable]
public class NPCInfoTbl
{
	[System.Serializable]
	public class NpcFishingData
	{
		public string Name;
	}
}
