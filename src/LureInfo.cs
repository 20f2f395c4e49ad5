using UnityEngine;

/// <summary>
/// Lure and rod kinds.
/// </summary>
public class LureInfo
{
	public enum RodType
	{
		Normal = 0,
		Professional,
	}
}
