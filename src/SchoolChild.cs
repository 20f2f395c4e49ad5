using UnityEngine;

/// <summary>
/// One fish of a school: its number, size and base point.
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

	public SchoolController _spawner;
	public int FishNumber;
	public Vector3 basePos;

	public SizeType Size { get; private set; }

	public void setSizeType(SizeType size)
	{
		Size = size;
	}

	public void SetRandomWaypointMulti()
	{
	}
}
