using UnityEngine;

/// <summary>
/// Where free fishing starts on each course: the boat's positions and headings to choose from.
/// </summary>
public class FreeFishingInitTransTbl : MonoBehaviour
{
	[System.Serializable]
	public class FreeFishingTransInfo
	{
		public Vector3[] initPosition;
		public Vector3[] initRotation;
	}

	[SerializeField]
	private FreeFishingTransInfo[] m_TransInfo;

	public FreeFishingTransInfo getFreeFishingTransInfo(int course)
	{
		return m_TransInfo[course];
	}
}
