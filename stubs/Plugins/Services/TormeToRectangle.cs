// Stand-in for the rectangle ad wrapper (not an ad service): there is no ad to show, so a shown
// rectangle closes at once and its close message goes to the object named for it.
using UnityEngine;

public class TormeToRectangle : Singleton<TormeToRectangle>
{
	public bool IsDisplay { get; private set; }

	public void Display()
	{
		IsDisplay = true;
	}

	public void Hide()
	{
		IsDisplay = false;
	}

	public void SetSendObject(GameObject target, string method)
	{
		if (IsDisplay) {
			IsDisplay = false;
			target.SendMessage(method);
		}
	}
}
