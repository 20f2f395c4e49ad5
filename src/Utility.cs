/// <summary>
/// Shared helpers.
/// </summary>
public static class Utility
{
	/// <summary>A whole number from min up to, but not including, max.</summary>
	public static int Random(int min, int max)
	{
		return UnityEngine.Random.Range(min, max);
	}

	/// <summary>A number from min to max.</summary>
	public static float Random(float min, float max)
	{
		return UnityEngine.Random.Range(min, max);
	}
}
