/*
 * Rescales a scroll UI object once, in Awake, by the ratio of the tk2dCamera target resolution to
 * its native resolution. Position X is shifted to the chosen edge, scaled and shifted back, Y is
 * scaled, and Z is scaled by the X ratio in 3D modes or by a fixed 1.125 otherwise. Unlike
 * AutoScaleUnityGUI, it adds no debug Y offset and resizes the RectTransform's sizeDelta instead
 * of localScale.
 */
using UnityEngine;

public class AutoScaleUnityScrollGui : MonoBehaviour
{
	public enum ScalingMode
	{
		UseMin,
		UseMax,
		UseBoth,
		UseMin3D,
		UseMax3D,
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

	void Awake()
	{
		// Without an assigned camera, falls back to the GameObject named GUICamera.
		if (viewCamera == null) {
			viewCamera = GameObject.Find("GUICamera").GetComponent<tk2dCamera> ();
		}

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


		// E.g. x 40, half width 100, ratio 1.5, Left: 40 → -60 → -90 → 60.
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
		float scaleY;
		float scaleZ;

		// UseMin and UseMin3D apply the smaller ratio to both axes, UseBoth applies each axis its
		// own ratio, and UseMax and UseMax3D fall through to the larger ratio.
		if (scalingMode == ScalingMode.UseMin || scalingMode == ScalingMode.UseMin3D)
		{
			scaleX = Mathf.Min (resScale.x, resScale.y);
			scaleY = Mathf.Min (resScale.x, resScale.y);
			scaleZ = 1.125f;
		}
		else if (scalingMode == ScalingMode.UseBoth)
		{
			scaleX = resScale.x;
			scaleY = resScale.y;
			scaleZ = 1.125f;
		}
		else
		{
			scaleX = Mathf.Max (resScale.x, resScale.y);
			scaleY = Mathf.Max (resScale.x, resScale.y);
			scaleZ = 1.333333f;
		}

		if (scalingMode == ScalingMode.UseMin3D)
		{
			scaleZ = Mathf.Min (resScale.x, resScale.y);
		}
		else if (scalingMode == ScalingMode.UseMax3D)
		{
			scaleZ = Mathf.Max (resScale.x, resScale.y);
		}

		// 現在の縮小・拡大比から伸縮後のコントロール可能サイズを計算
		RectTransform trans = GetComponent<RectTransform>();
		// 2D表示なのでspriteのwidth heightはそのまま倍率を掛けとく程度で十分に思える
		if (trans)
		{
			Vector2 sizeDelta = trans.sizeDelta;
			// E.g. UseMin with ratios (1.5, 1.2) turns a 200×50 sizeDelta into 240×60.
			trans.sizeDelta = new Vector2(sizeDelta.x * scaleX,sizeDelta.y * scaleY);
		}
	}
}
