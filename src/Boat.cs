using UnityEngine;

/// <summary>
/// A boat on the water or in the menu; it registers itself with BoatManager.
/// </summary>
public class Boat : MonoBehaviour
{
	[SerializeField]
	[Header("メニューのボート")]
	private bool m_IsMenu;

	private bool mIsCasting;
	private Vector3 mStartPosition;

	void Awake()
	{
		mStartPosition = transform.position;
		if (m_IsMenu)
		{
			Singleton<BoatManager>.Instance.RegisterBoatMenu(this);
		}
		else
		{
			Singleton<BoatManager>.Instance.RegisterBoat(this);
		}
	}

	public Vector3 getCurrentPosition()
	{
		return transform.position;
	}

	public void setCasting(bool isFlag)
	{
		mIsCasting = isFlag;
	}

	public bool isCasting()
	{
		return mIsCasting;
	}

	public void resetParam()
	{
		transform.position = mStartPosition;
		mIsCasting = false;
	}
}
