using UnityEngine;

/// <summary>
/// A locked lure's icon that opens its purchase when pressed.
/// </summary>
public class PushReleaseLure : MonoBehaviour
{
	public bool IsSpecificLook { get; set; }
}
