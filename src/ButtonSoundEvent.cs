/*
 * Plays SoundManager sound effects when a tk2dButton is pressed and released. Start uses the
 * assigned button or one on the same object, removes this component if none is found, and
 * subscribes both handlers. A null or empty sound name plays nothing.
 */
using UnityEngine;

public class ButtonSoundEvent : MonoBehaviour
{
	[SerializeField]
	private tk2dButton parent;
	public string buttonDownSoundName;
	public string buttonUpSoundName;

	void Start ()
	{
		if (parent == null)
		{
			parent = GetComponent<tk2dButton>();
			if (parent == null)
			{
				Destroy(this);
				return;
			}
		}

		parent.ButtonDownEvent += ButtonDownSound;
		parent.ButtonUpEvent += ButtonUpSound;
	}

	public void ButtonDownSound(tk2dButton source)
	{
		if (buttonDownSoundName != null && buttonDownSoundName.Length > 0)
		{

			Singleton<SoundManager>.Instance.PlaySE(buttonDownSoundName);
		}
	}

	public void ButtonUpSound(tk2dButton source)
	{
		if (buttonUpSoundName != null && buttonUpSoundName.Length > 0)
		{
			Singleton<SoundManager>.Instance.PlaySE(buttonUpSoundName);
		}
	}
}
