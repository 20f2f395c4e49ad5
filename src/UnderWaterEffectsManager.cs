/*
 * Moves the underwater effects root onto the water plane under a followed object, facing the
 * opposite way to it horizontally. In a stage, Update shows the large light curtain and the
 * bubbles only while the current camera is an underwater camera. It also picks the casting or
 * reading object by camera type. Without a StageCameraManager, MenuUpdate follows whichever of the
 * two objects is assigned.
 */
using UnityEngine;

public class UnderWaterEffectsManager : MonoBehaviour
{
    //光のカーテンエフェクト
    [HeaderAttribute("光のカーテンエフェクト")]
    [SerializeField] private Transform m_LightCurtainEffects;
    //光のカーテンエフェクト_小さいバージョン
    [HeaderAttribute("光のカーテンエフェクト_小さいバージョン")]
    [SerializeField] private Transform m_LightCurtainEffects_Little;
    //気泡エフェクト
    [HeaderAttribute("気泡エフェクト")]
    [SerializeField] private Transform m_BubblesEffects;

    //キャスティング時の追尾オブジェクト
    [HeaderAttribute("キャスティング時の追尾オブジェクト")]
    [SerializeField] private Transform m_CastingHomingObject;
    //リーディング時の追尾オブジェクト
    [HeaderAttribute("リーディング時の追尾オブジェクト")]
    [SerializeField] private Transform m_ReadingHomingObject;
    
    private Transform mHomingObject;

    void Awake()
    {
        //開始時は大きい光のカーテンを有効
        m_LightCurtainEffects.gameObject.SetActive(true);
        // The small curtain is set only here; Update turns the large curtain and bubbles on and
        // off but never touches it.
        m_LightCurtainEffects_Little.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // No stage camera manager means a menu scene, which MenuUpdate handles.
        if (!Singleton<StageCameraManager>.IsAlive)
        {
            MenuUpdate();
            return;
        }

        //水中カメラじゃない時はアクティブをオフに
        if (!Singleton<StageCameraManager>.Instance.getCurrentCamera().IsUnderWaterCamera)
        {
            m_LightCurtainEffects.gameObject.SetActive(false);
            m_BubblesEffects.gameObject.SetActive(false);
            return;
        }
        //アクティブをオンに
        m_LightCurtainEffects.gameObject.SetActive(true);
        m_BubblesEffects.gameObject.SetActive(true);
        //キャスティング、リーディング時に追尾オブジェクト変更
        if (Singleton<StageCameraManager>.Instance.getCameraType_Type() == StageCameraManager.CameraType.LandingCamera
            || Singleton<StageCameraManager>.Instance.getCameraType_Type() == StageCameraManager.CameraType.CastPointCamera
            || Singleton<StageCameraManager>.Instance.getCameraType_Type() == StageCameraManager.CameraType.BoatCamera)
        {
            mHomingObject = m_CastingHomingObject;
        }
        else
        {
            mHomingObject = m_ReadingHomingObject;
        }
        Vector3 pos = mHomingObject.position;
        pos.y = 0;  //場所は水面に合わしたいから場所Y位置を初期化
        // Looking along the negative forward and then zeroing pitch and roll leaves only the yaw,
        // turned half a circle. An object facing yaw 30 gives the effects yaw 210.
        Vector3 angle = Quaternion.LookRotation((-mHomingObject.forward).normalized).eulerAngles;
        angle.x = 0;    //回転は水平に合わしたい
        angle.z = 0;    //同じく
        transform.position = pos;
        transform.eulerAngles = angle;
    }

    void MenuUpdate()
    {
        // Without a GameGUIManager the effects stay where they are.
        if (!Singleton<GameGUIManager>.IsAlive)
        {
            return;
        }
        //キャスティング、リーディング時に追尾オブジェクト変更
        if (m_CastingHomingObject)
        {
            mHomingObject = m_CastingHomingObject;
        }
        else if(m_ReadingHomingObject)
        {
            mHomingObject = m_ReadingHomingObject;
        }
        else
        {
            return;
        }
        Vector3 pos = mHomingObject.position;
        pos.y = 0;  //場所は水面に合わしたいから場所Y位置を初期化
        Vector3 angle = Quaternion.LookRotation((-mHomingObject.forward).normalized).eulerAngles;
        angle.x = 0;    //回転は水平に合わしたい
        angle.z = 0;    //同じく
        transform.position = pos;
        transform.eulerAngles = angle;
    }
}
