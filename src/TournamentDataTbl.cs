/*
 * The tournament list is an asset edited in the Inspector. Until set, each entry targets any fish
 * under the ALL lure condition.
 */
using UnityEngine;

/// <summary>
/// The tournaments, in the order they are held.
/// </summary>
public class TournamentDataTbl : ScriptableObject
{
	[SerializeField]
	private TournamentData[] m_TournamentData;

	public TournamentData[] TournamentDataList { get { return m_TournamentData; } }

	[System.Serializable]
	public class TournamentData
	{
		public FishManager.FishType[] target = { FishManager.FishType.Any };
		public GameManager.LureConditionType lureCondition = GameManager.LureConditionType.ALL;
		public GameManager.TournamentConditionType condition;
	}
}
