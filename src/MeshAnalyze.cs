/*
 * At Start, logs the mesh's triangle indices and vertex positions formatted as C# array literals
 * that can be pasted into code.
 */
using UnityEngine;

public class MeshAnalyze : MonoBehaviour
{
	private Mesh mMesh;

	// Use this for initialization
	void Start ()
	{
		mMesh = gameObject.GetComponent<MeshFilter> ().mesh;
		string TriIndexStr = "int[]  triangles= new int[] {";
		for (int i = 0; i < mMesh.triangles.Length; i++)
		{
			TriIndexStr += mMesh.triangles [i] + ",";
		}

		TriIndexStr += "};";

		Debug.Log (TriIndexStr );

		TriIndexStr = "Vector3[] vertices = new Vector3[] {\n";
		for (int i = 0; i < mMesh.vertices.Length; i++)
		{
			// Each vertex becomes a new Vector3 entry with f-suffixed floats.
			TriIndexStr += "new Vector3 (" + mMesh.vertices [i].x + "f," + mMesh.vertices [i].y + "f," + mMesh.vertices [i].z + "f),\n";
		}
		TriIndexStr += "};";

		Debug.Log (TriIndexStr);

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
