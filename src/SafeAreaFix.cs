/*
 * Checks the camera's projection against the screen's safe area in Awake and again before every
 * cull. Both a Camera and a tk2dCamera must be on the object. When the area's Y is non-zero, the
 * tk2dCamera builds a new projection matrix from the area's width and height as fractions of the
 * screen.
 */
using UnityEngine;

public class SafeAreaFix : MonoBehaviour
{
    private Camera myCamera;
    private tk2dCamera mytk2dCamera;

    // セーフエリア(画面占有率の高い部分)を返す
    Rect GetSafeArea()
    {
        // Returns a rect at the origin that spans the full screen width and height.
        float xx = 0;
        float yy = 0;
        float ww = Screen.width;
        float hh = Screen.height;
        return new Rect(xx, yy, ww, hh);
    }

    void Awake()
    {
        myCamera = GetComponent<Camera>();
        mytk2dCamera = GetComponent<tk2dCamera>();
        ApplySafeArea();
    }

    void ApplySafeArea()
    {
        if( myCamera == null )
            return;

        if( mytk2dCamera == null )
            return;

        Rect safeArea = GetSafeArea();

        //領域が変わっていたらCameraのMatrixを再構成する
        if (safeArea.y != 0 )
        {
            Matrix4x4 mat = mytk2dCamera.getSafeAreaProjectionMatrix(safeArea.width/Screen.width, safeArea.height/Screen.height);
            myCamera.projectionMatrix = mat;

        }
    }

	/// <summary>
	/// Raises the pre cull event.
	/// </summary>
    void OnPreCull()
    {
        ApplySafeArea();
    }

}
