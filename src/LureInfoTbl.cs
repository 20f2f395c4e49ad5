using UnityEngine;

/// <summary>
/// The size of the box in which fish notice the lure, by course and lure.
/// </summary>
public class LureInfoTbl : MonoBehaviour
{
	[System.Serializable]
	public class CourseLureRangeBox
	{
		public Vector3[] m_RangeBox;
	}

	[SerializeField]
	private CourseLureRangeBox[] m_CourseRangeBox;

	public Vector3 getLureRangeBox(int course, int lure, int level)
	{
		return m_CourseRangeBox[course].m_RangeBox[lure];
	}
}
