// Stand-in for 2D Toolkit (not that library): a text mesh keeps its text and colour.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	[SerializeField] string _text = "";
	[SerializeField] Color _color = Color.white;

	public string text { get { return _text; } set { _text = value; } }
	public Color color { get { return _color; } set { _color = value; } }
	/// <summary>Rebuilds the mesh; there is no mesh to build here.</summary>
	public void ForceBuild() { }
}
