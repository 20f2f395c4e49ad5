/*
 * Rescales a UI object once, in Awake, for the difference between the tk2dCamera's target and
 * native resolutions. The position is read in world or local space, optionally offset in Y,
 * shifted to the chosen edge, multiplied per axis by the resolution ratio, shifted back and
 * written out. Then localScale is multiplied by a factor picked by scalingMode. A last X
 * correction reads that new localScale, so these steps must stay in this order.
 */
using UnityEngine;

public class AutoScaleUnityGUI : MonoBehaviour
{
	public enum ScalingMode
	{
		UseMin,
		UseMax,
		UseMin3D,
		UseMax3D,
		UseIndividual,
	}
	private enum ScalingCenter
	{
		Left,
		Center,
		Right,
	}
	public enum PositionScalingMode
	{
		Global,
		Local,
	}

	[SerializeField]
	tk2dCamera viewCamera;

	[SerializeField]
	ScalingMode scalingMode;

	[SerializeField]
	ScalingCenter scalingCenter;

	[SerializeField]
	PositionScalingMode positionScalingMode = PositionScalingMode.Local;

	[SerializeField]
	bool mStringPosYFlag = true;//ログ用下テキストの調整フラグ

	void Awake()
	{
		// Without an assigned camera, falls back to the GameObject named GUICamera.
		if (viewCamera == null) {
			viewCamera = GameObject.Find("GUICamera").GetComponent<tk2dCamera> ();
		}

		// Per-axis ratio of target to native resolution, e.g. a 1920×1080 target over a 1280×720
		// native gives (1.5, 1.5).
		Vector2 resScale = new Vector2 (viewCamera.TargetResolution.x / viewCamera.NativeResolution.x, viewCamera.TargetResolution.y / viewCamera.NativeResolution.y);
		RectTransform rectTransform = gameObject.GetComponent<RectTransform> ();
		Rect rect = rectTransform.rect;
		float halfWidth = rect.width / 2;

		Vector3 position;
		if (positionScalingMode == PositionScalingMode.Global)
		{
			position = transform.position;
		}
		else
		{
			position = transform.localPosition;
		}

		// The offset from GameManager is added before the resolution multiply, so it is scaled
		// along with the position.
		if(mStringPosYFlag){
			position.y += Singleton<GameManager>.Instance.getDebugStringPosY;
		}

		// X moves to the chosen edge before scaling and back by the scaled half width afterwards;
		// e.g. x 40, half width 100, ratio 1.5, Left: 40 → -60 → -90 → 60.
		if (scalingCenter == ScalingCenter.Left)
		{
			position.x -= halfWidth;
		}
		else if (scalingCenter == ScalingCenter.Right)
		{
			position.x += halfWidth;
		}

		position.x *= resScale.x;
		position.y *= resScale.y;
		// The 3D modes scale depth by the X ratio; the other modes use a fixed 1.125 whatever the
		// resolution.
		if (scalingMode == ScalingMode.UseMin3D || scalingMode == ScalingMode.UseMax3D)
		{
			position.z *= resScale.x;
		}
		else
		{
			// nearにめり込んでくるようにぐっと後ろに引いて調整
			position.z *= 1.125f;
		}

		if (scalingCenter == ScalingCenter.Left)
		{
			position.x += halfWidth * resScale.x;
		}
		else if (scalingCenter == ScalingCenter.Right)
		{
			position.x -= halfWidth * resScale.x;
		}

		if (positionScalingMode == PositionScalingMode.Global)
		{
			transform.position = position;
		}
		else
		{
			transform.localPosition = position;
		}

		float scaleX;
		float scaleZ;
		float scaleXIndividual = 1f;
		float scaleYIndividual = 1f;

		// UseMin and UseMin3D take the smaller ratio and every other mode the larger, one value
		// for both X and Y so the aspect is kept; the 3D modes then replace the fixed Z factor
		// with that same min or max ratio.
		if (scalingMode == ScalingMode.UseMin || scalingMode == ScalingMode.UseMin3D) {
			scaleX = Mathf.Min (resScale.x, resScale.y);
			scaleZ = 1.125f;
		} else {
			scaleX = Mathf.Max (resScale.x, resScale.y);
			scaleZ = 1.333333f;
		}
		if (scalingMode == ScalingMode.UseMin3D) {
			scaleZ = Mathf.Min (resScale.x, resScale.y);
		} else if (scalingMode == ScalingMode.UseMax3D) {
			scaleZ = Mathf.Max (resScale.x, resScale.y);
		}
		if (scalingMode == ScalingMode.UseIndividual)
		{
			scaleXIndividual = resScale.x;
			scaleYIndividual = resScale.y;
			scaleZ = 1.333333f;
		}

		// 現在の縮小・拡大比から伸縮後のコントロール可能サイズを計算
		Vector3 scale = transform.localScale;
		if (scalingMode == ScalingMode.UseIndividual)
		{
			transform.localScale = new Vector3 (scale.x * scaleXIndividual, scale.y * scaleYIndividual, scale.z * scaleZ);
		}
		else
		{
			transform.localScale = new Vector3 (scale.x * scaleX, scale.y * scaleX, scale.z * scaleZ);
		}

		Vector3 moveOut = Vector3.zero;
		// レイアウト結果を元にコントロールの矩形が産業外に出た分をコントロールの外側に出しきっていた
		moveOut.x = halfWidth * transform.localScale.x - halfWidth * resScale.x;
		// Uses the already multiplied localScale: half width 100, old scale 1, UseMin with ratios
		// (1.5, 1.2) gives 120 - 150 = -30 for Left, +30 for Right, and no shift for Center.
		if (scalingCenter == ScalingCenter.Right)
		{
			moveOut.x *= -1;
		}
		else if (scalingCenter == ScalingCenter.Center)
		{
			moveOut.x = 0;
		}

		if (positionScalingMode == PositionScalingMode.Global)
		{
			transform.position += moveOut;
		}
		else
		{
			transform.localPosition += moveOut;
		}

	}
}
