using UnityEngine;

/// <summary>
/// The reel button's rating of each tap.
/// </summary>
public class RodButtonGUI : MonoBehaviour
{
	[SerializeField]
	private tk2dSprite m_Evaluation;

	/// <summary>Shows the rating: perfect, great, good or bad.</summary>
	public void EvaluationDraw(string evaluation)
	{
		m_Evaluation.gameObject.SetActive(true);
		m_Evaluation.SetSprite("evaluation_" + evaluation);
	}
}
