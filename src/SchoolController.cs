using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A school of fish: each fish's base point and the area it keeps to around it.
/// </summary>
public class SchoolController : MonoBehaviour
{
	protected List<SchoolChild> _roamers = new List<SchoolChild>();
	protected Vector3[] mBaseWaypoints = new Vector3[0];
	protected Vector3[] mPosBuffer = new Vector3[0];
	protected float mBaseArea;

	protected void Awake()
	{
	}

	protected void AddChildToParent(Transform child)
	{
		child.SetParent(transform, true);
	}
}
