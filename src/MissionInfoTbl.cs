/// <summary>
/// The missions of a map, as the map data lists them.
/// </summary>
public class MissionInfoTbl
{
	[System.Serializable]
	public class MissionInfo
	{
		public GameManager.MissionType missionType;
		public GameManager.ConditionType conditionType;
		public GameManager.FishConditionType fishConditionType;
		public GameManager.LureConditionType lureTypeRestriction = GameManager.LureConditionType.ALL;
		public FishManager.FishType[] targetFishName = { FishManager.FishType.Any };
		public int necessaryFishNum;
		public int fishGrossWeight;
		public int necessaryFishWeight;
		public int necessaryFishLength;
		public int castingRestriction;
		public int startTimeHour;
		public int startTimeMinute;
	}
}
