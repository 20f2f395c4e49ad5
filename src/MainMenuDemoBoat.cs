/*
 * Rocks the menu boat about its z axis, turning at a set speed until the roll passes the limit on
 * one side and then reversing.
 */
using UnityEngine;

/// <summary>
/// メインメニューのデモ演出用のボート
/// </summary>
public class MainMenuDemoBoat : MonoBehaviour
{
    //! ボートの状態
    public enum BoatRotateState
    {
        RotateRight,  //! a.右回転
        RotateLeft,   //! b.左回転
    }
    private BoatRotateState mBoatRotateState;
    [SerializeField] private float SwingAxisZSpeed = 1.5f;
    [SerializeField] private float SwingAxisZ_LimitWidth = 1.5f;
    private float mWaitRotateZ; //! 一度代入値
	
	// Update is called once per frame
	void Update()
	{
        // eulerAngles.z lies in 0 to 360, so values over 180 are mapped to negatives; for example,
        // 358 becomes -2. This lets the limit test work on both sides.
        mWaitRotateZ = transform.eulerAngles.z > 180.0f ? transform.eulerAngles.z - 360.0f : transform.eulerAngles.z;

        switch (mBoatRotateState)
        {
            case BoatRotateState.RotateRight:
                transform.Rotate(0f, 0f, SwingAxisZSpeed * Time.deltaTime);
                // The check uses the angle read before this frame's rotation, so the roll can
                // overshoot the limit by up to one frame's step.
                if (mWaitRotateZ >= SwingAxisZ_LimitWidth)
                {
                    mBoatRotateState = BoatRotateState.RotateLeft;
                }
                break;
            case BoatRotateState.RotateLeft:
                transform.Rotate(0f, 0f, -SwingAxisZSpeed * Time.deltaTime);
                if (mWaitRotateZ <= -SwingAxisZ_LimitWidth)
                {
                    mBoatRotateState = BoatRotateState.RotateRight;
                }
                break;
        }
	}
}
