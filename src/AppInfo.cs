using UnityEngine;

/// <summary>
/// The device the game runs on.
/// </summary>
public class AppInfo : Singleton<AppInfo>
{
	public Vector2 NativeResolution
	{
		get { return new Vector2(Screen.width, Screen.height); }
	}
}
