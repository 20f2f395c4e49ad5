/*
 * Keeps serialized positions and rotations in one array per stage, and returns a single entry
 * looked up by stage and index.
 */
using UnityEngine;

/// <summary>
/// Where the computer anglers' boats stand on each stage.
/// </summary>
public class SettingBoatParamPositionTbl : MonoBehaviour
{
	[System.Serializable]
	public class SettingNpcBoatParamPosition
	{
		public Vector3 position;
		public Vector3 rotation;
	}

	[System.Serializable]
	public class StageBoatPosition
	{
		public SettingNpcBoatParamPosition[] m_Position;
	}

	[SerializeField]
	private StageBoatPosition[] m_StagePosition;

	public SettingNpcBoatParamPosition getSettingNpcBoatParamPositioTbl(int stage, int index)
	{
		// Looks up the stage first, then the entry within it; an index outside either array throws
		// IndexOutOfRangeException.
		return m_StagePosition[stage].m_Position[index];
	}
}
