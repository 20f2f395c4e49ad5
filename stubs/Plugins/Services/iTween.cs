// Stand-in for the iTween tweening library (not the library): no tween runs, so there is none to
// stop.
using UnityEngine;

public class iTween : MonoBehaviour
{
	public static void Stop(GameObject target)
	{
	}
}
