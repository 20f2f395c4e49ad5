/*
 * Builds two lookup tables from the MapInfo resource when the singleton is constructed. One maps a
 * map segment number to its table entry index, and the other maps an entry index to its map
 * segment number.
 */
using System.Linq;
using UnityEngine;

public class CourseSegmentManager : Singleton_Data<CourseSegmentManager>
{
    //**変数**
    private GameManager.CourseType[] mMapSegment = new GameManager.CourseType[10];
    private int[] mMapNumberSegment = new int[10];

    //**プロパティ**
    public GameManager.CourseType[] SegmentCourse
    {
        get { return mMapSegment; }
    }

    public int[] SegmentNumber
    {
        // Builds a new int array on each call, while the other two getters hand out the stored
        // arrays themselves, so writes to those change this manager's data.
        get { return mMapSegment.Cast<int>().ToArray(); }
    }

    public int[] DisplaySegmentNumber
    {
        get { return mMapNumberSegment; }
    }
    //**メソッド**
    public CourseSegmentManager()
    {
        //エクセルからのデータを使ってＡＷＳのマップ順番を取得
        MapExcelData file = Resources.Load<MapExcelData>("Data/MapInfo");
        for (int i = 0; i < mMapSegment.Length; i++)
        {   //マップ順...エントリー番号、つまりはインデックス番号に対応した
            //マップ番号(コース番号4とか21とかその辺)を取得
            mMapSegment[file.MapInfo[0].MapInfoTbl[i].mapSegment] = (GameManager.CourseType)i;
            //マップ番号を取得
            //モドキ1 = 0、モドキ2 = 1とかそういう感じ(実際はもうちょい数値が入ってる)を取得
            mMapNumberSegment[i] = file.MapInfo[0].MapInfoTbl[i].mapSegment;
        }
        file = null;
    }

    ~CourseSegmentManager()
    {
        mMapSegment = null;
        mMapNumberSegment = null;
    }
}
