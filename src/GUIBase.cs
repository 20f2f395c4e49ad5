/*
 * Opening activates the GUI root before calling OpenStart; closing calls CloseStart while the root
 * is still active, then hides it.
 */
using UnityEngine;

/// <summary>
/// Base of the game's screens.
/// </summary>
public class GUIBase : MonoBehaviour
{
	[SerializeField]
	[Header("画面のルート")]
	protected GameObject GUI;

	public void Open()
	{
		GUI.SetActive(true);
		OpenStart();
	}

	public void Close()
	{
		CloseStart();
		GUI.SetActive(false);
	}

	public virtual void OpenStart()
	{
	}

	public virtual void CloseStart()
	{
	}
}
