using UnityEngine;

/// <summary>
/// Switches the stage's materials between their over- and under-water looks.
/// </summary>
public class UnderWaterMaterialManager : Singleton<UnderWaterMaterialManager>
{
	[SerializeField]
	private Renderer[] m_Renderers;
	[SerializeField]
	private Material m_AquaticMaterial;
	[SerializeField]
	private Material m_UnderWaterMaterial;

	public void MaterialUpdate()
	{
		bool under = Singleton<StageCameraManager>.Instance.getCurrentCamera().IsUnderWaterCamera;
		for (int i = 0; i < m_Renderers.Length; i++)
		{
			m_Renderers[i].sharedMaterial = under ? m_UnderWaterMaterial : m_AquaticMaterial;
		}
	}
}
