using UnityEngine;

/// <summary>
/// One fish of a school: its number, size, base point and the next point it heads for.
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
	public Vector3 Waypoint { get; private set; }

	public void setSizeType(SizeType size)
	{
		Size = size;
	}

	/// <summary>Picks the next point to head for, within the school's area of the base point.</summary>
	public void SetRandomWaypointMulti()
	{
		Waypoint = basePos + Random.insideUnitSphere * _spawner.BaseArea;
	}
}
