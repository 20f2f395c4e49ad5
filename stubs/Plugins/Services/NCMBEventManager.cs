// Stand-in for the cloud-backend wrapper (not the backend): no network is used. Its server time
// is this machine's clock, a time sync takes one frame, and cloud saves are kept in memory.
using System;

public class NCMBEventManager : Singleton<NCMBEventManager>
{
	static readonly DateTime EventEpoch = new DateTime(2017, 1, 1);
	int mSyncFrames;

	/// <summary>The backend's clock, as last synchronised.</summary>
	public DateTime ServerTime { get; set; } = DateTime.Now;
	/// <summary>The last save handed to the cloud.</summary>
	public string CloudData { get; private set; }

	/// <summary>Days since the backend's event calendar began.</summary>
	public int EventCourseDay { get { return (int)(ServerTime.Date - EventEpoch).TotalDays; } }

	public void GetNiftyBonusTime()
	{
		mSyncFrames = 1;
	}

	public bool IsSyncConnecting()
	{
		return mSyncFrames > 0;
	}

	public bool IsPreparedNetwork()
	{
		return true;
	}

	/// <summary>Whole days from the last login bonus to the given time.</summary>
	public int BonusPassTime(DateTime now)
	{
		DateTime last = Singleton<GameManager>.Instance.BonusDayTime;
		return last == DateTime.MinValue ? 1 : (int)(now.Date - last.Date).TotalDays;
	}

	public void SaveCloudData(string data)
	{
		CloudData = data;
	}

	void Update()
	{
		if (mSyncFrames > 0 && --mSyncFrames == 0) {
			ServerTime = DateTime.Now;
		}
	}
}
