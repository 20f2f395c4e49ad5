/*
 * Holds per-life float values in a serializable array; SetLineOut copies the given list into a new
 * array.
 */
using System;
using UnityEngine;

[Serializable]
public class FishLineOut {

	[SerializeField]
	[Header("ライフ別")]
	private float[] m_LineOut;

	/// <summary>
	/// ライフ別
	/// </summary>
	public float[] LineOut{
		get{
			return m_LineOut;
		}
	}

	/// <summary>
	/// ライフ別%をセット
	/// </summary>
	public void SetLineOut(System.Collections.Generic.List<float> list){
		m_LineOut = list.ToArray();
	}

}
