using UnityEngine;

/// <summary>
/// Shows a number through digit sprites, the highest place first.
/// </summary>
public class NumberCounter : MonoBehaviour
{
	[SerializeField]
	private tk2dSprite[] m_Digits;
	[SerializeField]
	private string m_SpritePrefix = "num_a_";
	[SerializeField]
	private bool m_ZeroFill;

	public void SetNum(int num)
	{
		int rest = Mathf.Abs(num);
		for (int i = m_Digits.Length - 1; i >= 0; i--)
		{
			int place = m_Digits.Length - 1 - i;
			m_Digits[i].SetSprite(m_SpritePrefix + (rest % 10));
			m_Digits[i].gameObject.SetActive(m_ZeroFill || place == 0 || rest > 0);
			rest /= 10;
		}
	}
}
