using UnityEngine;

/// <summary>
/// The lowest and standard cast distances of the lures.
/// </summary>
public class LureDistanceRangeTbl : MonoBehaviour
{
}
