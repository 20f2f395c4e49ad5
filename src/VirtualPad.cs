using UnityEngine;

/// <summary>
/// The on-screen pad that moves the boat.
/// </summary>
public class VirtualPad : Singleton<VirtualPad>
{
	public Vector2 AnalogKeyPoint { get; private set; }

	/// <summary>Puts the pad's stick back to its centre.</summary>
	public void setInitAnalogKeyPoint()
	{
		AnalogKeyPoint = Vector2.zero;
	}
}
