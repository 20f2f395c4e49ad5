using UnityEngine;

/// <summary>
/// The on-screen pad that moves the boat.
/// </summary>
public class VirtualPad : Singleton<VirtualPad>
{
	public void setInitAnalogKeyPoint()
	{
	}
}
