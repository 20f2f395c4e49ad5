// Stand-in for the rewarded-video ad wrapper (not an ad service): no reward ad is ever loaded.
public class AdmobRewardManager : Singleton<AdmobRewardManager>
{
	public bool IsLode { get { return false; } }
}
