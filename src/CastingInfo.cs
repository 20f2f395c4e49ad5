using UnityEngine;

/// <summary>
/// Where the cast went and how fast the line is wound.
/// </summary>
public class CastingInfo
{
	public Vector3 lurePos;
	public float castPointDist;
	public float retrieveSpeed { get; set; }
}
