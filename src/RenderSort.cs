using UnityEngine;
/// <summary>
/// 表示順を調整するScript
/// TextMeshでsortingOrderが指定できないので、みんな無理やり、Objで設定している。
/// </summary>
public class RenderSort : MonoBehaviour 
{
	/// <summary>
	/// 現在指定している値
	/// </summary>
	/// <value>The order in layer.</value>
	[SerializeField]
	private int m_OrderInLayer;

	public int OrderInLayer { get { return m_OrderInLayer; } set { m_OrderInLayer = value; } }

	private Renderer mSortRender;
	// Use this for initialization
	void Awake () 
	{
		mSortRender = gameObject.GetComponent<Renderer>();
		if( mSortRender )
		{
			// The order is applied only in Awake. Setting OrderInLayer later changes the field,
			// not the renderer.
			mSortRender.sortingOrder = m_OrderInLayer;
		}
	}
}
