using UnityEngine;

/// <summary>
/// An event that a scene object raises.
/// </summary>
public class SimpleEventData : MonoBehaviour
{
}
