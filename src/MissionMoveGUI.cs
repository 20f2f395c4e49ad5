using UnityEngine;

/// <summary>
/// The ranking of the anglers in a VS mission or tournament.
/// </summary>
public class MissionMoveGUI : Singleton<MissionMoveGUI>
{
	[SerializeField]
	private Renderer[] m_Renderers;

	public void SetForcingRanking()
	{
	}

	public void RenderEnabled(bool enabled)
	{
		for (int i = 0; i < m_Renderers.Length; i++)
		{
			m_Renderers[i].enabled = enabled;
		}
	}
}
