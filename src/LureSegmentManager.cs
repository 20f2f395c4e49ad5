/// <summary>
/// The order of the lures: the number shown for each icon and the lure model each uses.
/// </summary>
public class LureSegmentManager : Singleton_Data<LureSegmentManager>
{
	private LureSegment[] mSegment;

	public LureSegmentManager()
	{
		mSegment = UnityEngine.Resources.Load<LureExcelData>("Data/LureInfo").pLureSegment;
	}

	public int Get_DisplayNumber(int index)
	{
		return mSegment[index].DisplayNumber;
	}

	public int Get_PluginSegment(int lure)
	{
		return mSegment[lure].PluginSegment;
	}

	public int Get_PluginDisplaySegment(int index)
	{
		return mSegment[Get_DisplayNumber(index)].PluginSegment;
	}
}
