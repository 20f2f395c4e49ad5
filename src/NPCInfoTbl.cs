/// <summary>
/// The computer anglers.
/// </summary>
[System.Serializable]
public class NPCInfoTbl
{
	/// <summary>
	/// How one computer angler fishes.
	/// </summary>
	[System.Serializable]
	public class NpcFishingData
	{
		public string Name;
	}
}
