/*
 * Holds the debug switches set in the inspector and two loose flags, and passes log text to
 * Debug.Log and Debug.LogError, which the player program prints to the console.
 */
using UnityEngine;

/// <summary>
/// Debug switches and the game's log.
/// </summary>
public class DebugManager : Singleton<DebugManager>
{
	[System.Serializable]
	public class DebugParameter
	{
		public bool IsDebugMode;
		public bool IsDebugInfinityBonus;
		public bool ActionLevelSkip;
		public bool isDebuglureColliderDisp;
	}

	[SerializeField]
	private DebugParameter m_DebugParams;

	public bool debugHookGaugeStop;
	public bool debugReelParfect;

	public DebugParameter DebugParams
	{
		get { return m_DebugParams; }
	}

	public void DebugLog(string str)
	{
		Debug.Log(str);
	}

	public void DebugLogError(string str)
	{
		Debug.LogError(str);
	}
}
