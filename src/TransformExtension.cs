/*
 * Each method copies the vector, changes one component and assigns it back. Transform's position,
 * localPosition and localScale return copies, so their fields cannot be set in place.
 */
using UnityEngine;

/// <summary>
/// Sets one axis of a transform's position or scale.
/// </summary>
public static class TransformExtension
{
	/// <summary>
	/// Works in world space. The SetLocalPosition methods work relative to the parent.
	/// </summary>
	public static void SetPositionX(this Transform t, float x)
	{
		Vector3 v = t.position;
		v.x = x;
		t.position = v;
	}

	public static void SetPositionY(this Transform t, float y)
	{
		Vector3 v = t.position;
		v.y = y;
		t.position = v;
	}

	public static void SetPositionZ(this Transform t, float z)
	{
		Vector3 v = t.position;
		v.z = z;
		t.position = v;
	}

	public static void SetLocalPositionX(this Transform t, float x)
	{
		Vector3 v = t.localPosition;
		v.x = x;
		t.localPosition = v;
	}

	public static void SetLocalPositionY(this Transform t, float y)
	{
		Vector3 v = t.localPosition;
		v.y = y;
		t.localPosition = v;
	}

	public static void SetLocalScaleX(this Transform t, float x)
	{
		Vector3 v = t.localScale;
		v.x = x;
		t.localScale = v;
	}

	public static void SetLocalScaleY(this Transform t, float y)
	{
		Vector3 v = t.localScale;
		v.y = y;
		t.localScale = v;
	}
}
