using UnityEngine;

/// <summary>
/// One fish of a school.
/// </summary>
public class SchoolChild : MonoBehaviour
{
	public enum SizeType
	{
		Monster = 0,
		Big,
		Middle,
		Small,
		Num,
	}
}
