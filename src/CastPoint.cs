/*
 * Each frame casts a short ray forward from just behind and below this object against the two
 * ground layers. The ray's length is picked from the player's current casting distance, and
 * IsHitRay reports whether it hit.
 */
using UnityEngine;

public class CastPoint : MonoBehaviour
{
    private LayerMask mLayerMask;
    private bool mIsHitRay;

    //! キャスティング距離の範囲
    private readonly float[] CastingRange = new float[]{ 0f, 10f, 20f, 30f, 1000f };
    //! レイの長さ
    private float[] RayDist = new float[]{ 2f, 2.25f, 2.5f, 3f };

    // Use this for initialization
    void Start()
    {
        mLayerMask = (1 << LayerMask.NameToLayer("Ground") | 1 << LayerMask.NameToLayer("AquaticGround"));
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 pos  = transform.position - transform.forward * 0.25f;
        pos.y -=  0.15f;

        Ray ray = new Ray( pos, transform.forward);

        RaycastHit hit;
        float length = 0f;
        float castingDist = PlayerManager.Instance.CastingInfo.castPointDist;

        // i and j walk adjacent bounds, and a shared bound matches the lower bracket first. For
        // example, 15 gives 2.25, while 10 already matches 0 to 10 and gives 2. Outside 0 to 1000
        // the length stays 0.
        for(int i = 0, j = 1; i < CastingRange.Length - 1; i++)
        {
            if(CastingRange[i] <= castingDist && castingDist <= CastingRange[j])
            {
                length = RayDist[i];
                break;
            }
            j++;
        }

        if (Physics.Raycast(ray, out hit, length, mLayerMask))
        {
            mIsHitRay = true;
        }
        else
        {
            mIsHitRay = false;
        }
    }

    public bool IsHitRay
    {
        get{ return mIsHitRay; }
    }
}
