using UnityEngine;

/// <summary>
/// The dialog that upgrades a lure.
/// </summary>
public class LureStrengtheningDialogGUI : MonoBehaviour
{
	public int LureIndex { get; private set; }
	public bool IsMax { get; private set; }

	public void OpenLureStrengtheningDialogGUI(int lure)
	{
		LureIndex = lure;
		IsMax = false;
		gameObject.SetActive(true);
	}

	public void OpenLureStrengtheningDialogMaxGUI(int lure)
	{
		LureIndex = lure;
		IsMax = true;
		gameObject.SetActive(true);
	}
}
