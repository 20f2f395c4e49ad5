using UnityEngine;

/// <summary>
/// The player's line.
/// </summary>
public class Line : MonoBehaviour
{
	public enum Mode
	{
		Wait = 0,
		Casting,
		Ritriave,
		LandingDemo,
		Fishing,
		Wall,
	}
}
