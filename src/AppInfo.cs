using UnityEngine;

/// <summary>
/// The device the game runs on.
/// </summary>
public class AppInfo : Singleton<AppInfo>
{
	/// <summary>The screen's resolution.</summary>
	public Vector2 NativeResolution
	{
		get { return new Vector2(Screen.width, Screen.height); }
	}
}
