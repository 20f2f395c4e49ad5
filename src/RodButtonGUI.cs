using UnityEngine;

/// <summary>
/// The reel button's rating of each tap.
/// </summary>
public class RodButtonGUI : MonoBehaviour
{
	[SerializeField]
	private tk2dSprite m_Evaluation;

	public void EvaluationDraw(string evaluation)
	{
		m_Evaluation.gameObject.SetActive(true);
		m_Evaluation.SetSprite("evaluation_" + evaluation);
	}
}
