using UnityEngine;

/// <summary>
/// Shared helpers.
/// </summary>
public static class Utility
{
	/// <summary>
	/// The int Range excludes max, so Random(0, 3) gives 0, 1 or 2. The float overload can return
	/// max.
	/// </summary>
	public static int Random(int min, int max)
	{
		return UnityEngine.Random.Range(min, max);
	}

	public static float Random(float min, float max)
	{
		return UnityEngine.Random.Range(min, max);
	}

	/// <summary>
	/// Shuffles min..max-1 with Fisher-Yates and takes the first count values, so they are
	/// distinct. A range smaller than count gives fewer values. For example, (2, 0, 5) gives two
	/// different numbers from 0 to 4.
	/// </summary>
	public static int[] MultipleRandom(int count, int min, int max)
	{
		int[] pool = new int[max - min];
		for (int i = 0; i < pool.Length; i++)
		{
			pool[i] = min + i;
		}
		for (int i = pool.Length - 1; i > 0; i--)
		{
			int j = UnityEngine.Random.Range(0, i + 1);
			int tmp = pool[i];
			pool[i] = pool[j];
			pool[j] = tmp;
		}
		int[] result = new int[Mathf.Min(count, pool.Length)];
		System.Array.Copy(pool, result, result.Length);
		return result;
	}

	public static Vector2 GetResolutionScale()
	{
		return new Vector2(Screen.width / Bass3Define.OriginalWidth, Screen.height / Bass3Define.OriginalHeight);
	}

	public static Vector2 SetVector2(float x, float y)
	{
		return new Vector2(x, y);
	}
}
