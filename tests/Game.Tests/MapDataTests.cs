using UnityEngine;
using Xunit;

public class MapDataTests : EngineTest
{
    [Fact]
    public void CourseSegmentTablesComeFromTheMapInfo()
    {
        CourseSegmentManager segments = Singleton_Data<CourseSegmentManager>.Instance;
        Assert.Equal(new[] { 0, 2, 3, 1, 4, 5, 6, 7, 8, 9 }, segments.DisplaySegmentNumber);
        Assert.Equal(new[] { 0, 3, 1, 2, 4, 5, 6, 7, 8, 9 }, segments.SegmentNumber);
        Assert.Equal(GameManager.CourseType.Course03, segments.SegmentCourse[1]);
    }

    [Fact]
    public void MapInfoTblMatchesTheMapData()
    {
        BaseMapData map = Resources.Load<MapExcelData>("Data/MapInfo").MapInfo[0];
        Assert.Equal(10, map.FreeMap.Length);
        Assert.Equal(10, map.MissionMap.Length);
        MapInfoTbl table = EngineLoop.Open("MapInfoTbl").GetComponent<MapInfoTbl>();
        for (int c = 0; c < 10; c++)
        {
            MapInfoTbl.PointInfo point = table.GetMapInfo((GameManager.CourseType)c).point[0];
            Assert.Equal(map.MapInfoTbl[c].mapName, point.mapName);
            Assert.Equal(map.MapInfoTbl[c].mapSegment, point.mapSegment);
            Assert.Equal(map.MapInfoTbl[c].isRake, point.isRake);
        }
        Assert.False(table.GetMapInfo(GameManager.CourseType.Course05).isBoat);
        Assert.Equal(0.2f, table.getWaterSpeed(5));
    }
}
