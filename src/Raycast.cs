/*
 * Provides three probes, each casting a ray from this object's position along its forward, right
 * or up axis, or the opposite axis when isRevers is set. Each probe tests against the mask layers
 * and returns whether anything was hit within the given distance.
 */
using UnityEngine;

//! レイを飛ばす処理
public class RayCast : MonoBehaviour
{
    /// <summary>
    /// These are the layers the probes can hit; with no layers set, every probe returns false.
    /// </summary>
    public LayerMask mask;
	
	// Update is called once per frame
	void Update () {
		
	}

    //! 前にレイを飛ばすとき
    public bool forwardRay(float rayDist, bool isRevers = false)
    {
        Vector3 dir = transform.forward;
        if (isRevers) {
            dir = -transform.forward;
        }
        Ray ray = new Ray(transform.position, dir);
        RaycastHit hit;

        if (Physics.Raycast(ray, out hit, rayDist, mask))
        {
            return true;
        }
        // Only a miss is drawn, as a unit-length debug line, because the direction vector is
        // normalized; the drawn length does not reflect rayDist.
        Debug.DrawRay(ray.origin, ray.direction, Color.blue);
        return false;
    }

    //! 右にレイを飛ばすとき
    public bool rightRay(float rayDist, bool isRevers = false)
    {
        Vector3 dir = transform.right;
        if(isRevers){
            dir = -transform.right;
        }
        Ray ray = new Ray(transform.position, dir);
        RaycastHit hit;

        if (Physics.Raycast(ray, out hit, rayDist, mask))
        {
            return true;
        }
        Debug.DrawRay(ray.origin, ray.direction, Color.red);
        return false;
    }

    //! 上にレイを飛ばすとき
    public bool upRay(float rayDist, bool isRevers = false)
    {
        Vector3 dir = transform.up;
        if (isRevers){
            dir = -transform.up;
        }
        Ray ray = new Ray(transform.position, dir);
        RaycastHit hit;

        if (Physics.Raycast(ray, out hit, rayDist, mask))
        {
            return true;
        }
        Debug.DrawRay(ray.origin, ray.direction, Color.green);
        return false;
    }
}
