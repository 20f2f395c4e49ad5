/*
 * In Awake, multiplies the assigned RectTransform's sizeDelta, or this object's own if none is
 * assigned, per axis by Utility.GetResolutionScale.
 */
using UnityEngine;

//tk2dCameraで作ったスクロールバーをスケールさせる
public class ScrollVerticalAutoScaleWidth : MonoBehaviour
{
	[SerializeField]
	private RectTransform m_RectTrans;

	void Awake()
	{
		//枠の設定
		if (m_RectTrans == null) {
			m_RectTrans = GetComponent<RectTransform>();
		}
		if (m_RectTrans) {
			m_RectTrans.sizeDelta = new Vector2 (m_RectTrans.sizeDelta.x * Utility.GetResolutionScale ().x, m_RectTrans.sizeDelta.y*Utility.GetResolutionScale().y);
		}
	}
}
