using UnityEngine;

/// <summary>
/// The fish sonar.
/// </summary>
public class SonarManager : Singleton<SonarManager>
{
	public enum SonarIconType
	{
		Normal = 0,
		Wide,
	}
}
