using UnityEngine;

/// <summary>
/// The fish models, by species.
/// </summary>
public class FishPrefabTable : MonoBehaviour
{
	public Fish[] FishPrefab;
}
