using UnityEngine;

/// <summary>
/// Moves a lure on the water: whether it is in the water.
/// </summary>
public class LureWaterMove : MonoBehaviour
{
	public bool IsWater { get; set; }

	public void Reset()
	{
		IsWater = false;
	}
}
