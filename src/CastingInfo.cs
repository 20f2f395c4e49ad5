using UnityEngine;

/// <summary>
/// Where the cast went: the lure's position, how far the cast point lies, and how fast the line is
/// being wound.
/// </summary>
public class CastingInfo
{
	public Vector3 lurePos;
	public float castPointDist;
	public float retrieveSpeed { get; set; }
}
