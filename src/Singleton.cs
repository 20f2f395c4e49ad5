using UnityEngine;

/// <summary>
/// Base of the game's MonoBehaviour singletons: Instance finds the live object, or makes it
/// from the prefab Prefabs/&lt;T&gt;.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T mInstance;

	public static T Instance
	{
		get
		{
			if (mInstance == null)
			{
				mInstance = FindObjectOfType<T>(true);
			}
			if (mInstance == null)
			{
				GameObject prefab = Resources.Load<GameObject>("Prefabs/" + typeof(T).Name);
				GameObject obj = prefab != null ? Instantiate(prefab) : new GameObject(typeof(T).Name);
				obj.name = typeof(T).Name;
				mInstance = obj.GetComponent<T>() ?? obj.AddComponent<T>();
			}
			return mInstance;
		}
	}

	public static bool IsAlive
	{
		get { return mInstance != null || FindObjectOfType<T>(true) != null; }
	}
}
