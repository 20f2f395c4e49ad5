using UnityEngine;

/// <summary>
/// The line from the rod tip (line[0]) to the lure (line[1]).
/// </summary>
public class LineInfo
{
	public class LinePoint
	{
		public GameObject obj;
		public Vector3 pos;
		public Vector3 pos2;
	}

	public LinePoint[] line = { new LinePoint(), new LinePoint() };
	public bool isVisible;
	public Line.Mode mode;
	public Vector3 hari;
	public Vector3 trans;
}
