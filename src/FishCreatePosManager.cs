using UnityEngine;

/// <summary>
/// The points where fish are made.
/// </summary>
public class FishCreatePosManager : MonoBehaviour
{
	public Transform[] FishCreatePos;
}
