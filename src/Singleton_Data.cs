/// <summary>
/// Base of the game's plain-class singletons: Instance is made on first use.
/// </summary>
public class Singleton_Data<T> where T : class, new()
{
	private static T mInstance;

	public static T Instance
	{
		get
		{
			if (mInstance == null)
			{
				mInstance = new T();
			}
			return mInstance;
		}
	}
}
