// Stand-in for 2D Toolkit (not that library): a button keeps its target object and message name.
// A touch (Press, or PressDown then Release) raises the down and up events, then the pressed
// event, and sends the message to the target object. A touch finds the button by its collider, so
// a button whose collider is turned off is not touched.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
	public delegate void ButtonHandlerDelegate(tk2dButton source);

	public GameObject targetObject;
	public string messageName = "";

	public event ButtonHandlerDelegate ButtonDownEvent;
	public event ButtonHandlerDelegate ButtonUpEvent;
	public event ButtonHandlerDelegate ButtonPressedEvent;

	public bool IsDown { get; private set; }

	public void PressDown()
	{
		if (!isActiveAndEnabled) return;
		Collider hit = GetComponent<Collider>();
		if (hit != null && !hit.enabled) return;
		IsDown = true;
		if (ButtonDownEvent != null) ButtonDownEvent(this);
	}

	public void Release()
	{
		if (!IsDown) return;
		IsDown = false;
		if (ButtonUpEvent != null) ButtonUpEvent(this);
		if (ButtonPressedEvent != null) ButtonPressedEvent(this);
		if (targetObject != null && messageName.Length > 0) targetObject.SendMessage(messageName, SendMessageOptions.RequireReceiver);
	}

	public void Press()
	{
		PressDown();
		Release();
	}
}
