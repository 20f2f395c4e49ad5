using UnityEngine;

/// <summary>
/// The box in which a reel tap hits the fish: whether the fish on the line is inside it.
/// </summary>
public class HitBoxCollision : MonoBehaviour
{
	[SerializeField]
	private BoxCollider m_Box;

	public bool isHitBox()
	{
		GameObject fish = Singleton<FishManager>.Instance.FightFish;
		return fish && m_Box.bounds.Contains(fish.transform.position);
	}
}
