using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ミッションのみで使う情報体
/// </summary>
[System.Serializable]
public class MapMissionInfo
{

    /// <summary>
    /// ミッションの情報のセルを管理するクラス
    /// </summary>
    [System.Serializable]
    public class MissionInfoExcelTbl
    {
        [SerializeField]
        private MissionInfoTbl.MissionInfo[] m_MissionInfo;
        /// <summary>
        /// Both overloads of getFishInfo return mission entries; the indexed one throws when the
        /// index is out of range.
        /// </summary>
        public MissionInfoTbl.MissionInfo[] getFishInfo() { return m_MissionInfo; }
        public MissionInfoTbl.MissionInfo getFishInfo(int index) { return m_MissionInfo[index]; }

        /// <summary>
        /// 魚の情報のセッター
        /// </summary>
        /// <param name="list">各魚情報のリスト</param>
        public void SetFishInfo(List<MissionInfoTbl.MissionInfo> list)
        {
            m_MissionInfo = list.ToArray();
        }
        /// <summary>
        /// Returns the same array as getFishInfo().
        /// </summary>
        public MissionInfoTbl.MissionInfo[] MissionInfo { get { return m_MissionInfo; } }
    }
    /// <summary>
    /// マップの名前
    /// </summary>
    [Header("マップの名前")]
    [SerializeField]
    protected string m_MapName;
    public string MapName { get { return m_MapName; } }
    /// <summary>
    /// ミッションの情報
    /// </summary>
    [Header("ミッションの情報")]
    [SerializeField]
    protected MissionInfoExcelTbl[] m_MissionInfoTbl;
    /// <summary>
    /// One table per mission, each holding its own list of entries.
    /// </summary>
    public MissionInfoExcelTbl[] MissionInfoTbl { get { return m_MissionInfoTbl; } }

    /// <summary>
    /// マップの名前のセッター
    /// </summary>
    /// <param name="name">マップの名前</param>
    public void SetName(string name)
    {
        m_MapName = name;
    }

    /// <summary>
    /// ミッションの情報のセッター
    /// </summary>
    /// <param name="list">各情報ごとのリスト</param>
    public void SetMissionInfoTbl(List<MissionInfoExcelTbl> list)
    {
        m_MissionInfoTbl = list.ToArray();
    }
}

/// <summary>
/// VSでのみ使う情報体
/// </summary>
[System.Serializable]
public class MapVSInfo : MapMissionInfo
{

}

/// <summary>
/// ミッション開放用のデータ体クラス
/// </summary>
[System.Serializable]
public class MissionReleaseData
{
    /// <summary>
    /// A struct is copied by value, so calling its setters on an array element fetched through a
    /// copy does not change the stored element.
    /// </summary>
    [System.Serializable]
    public struct MapReleaseTable
    {
        /// <summary>
        /// ポイントの番号
        /// </summary>
        [Header("ポイントのナンバー")]
        [SerializeField]
        private int m_PointNumber;
        /// <summary>
        /// Pairs a point number with the release conditions listed for that point.
        /// </summary>
        public int PointNumber { get { return m_PointNumber; } }

        /// <summary>
        /// マップ開放用の情報のテーブル
        /// </summary>
        [Header("マップの開放用テーブル")]
        [SerializeField]
        private MissionInfoReleaseTbl.MissionInfoRelease[] m_ReleaseInfoTbl;
        public MissionInfoReleaseTbl.MissionInfoRelease[] ReleaseInfoTbl { get { return m_ReleaseInfoTbl; } }

        /// <summary>
        /// ポイントのナンバーをセットする関数
        /// </summary>
        /// <param name="Volume">ポイントナンバー</param>
        public void SetPointNumber(int Volume)
        {
            m_PointNumber = Volume;
        }

        /// <summary>
        /// ポイント情報のリストから配列に変換してセットする関数
        /// </summary>
        /// <param name="Volume"></param>
        public void SetInfoReleaseTbl(List<MissionInfoReleaseTbl.MissionInfoRelease> Volume)
        {
            m_ReleaseInfoTbl = Volume.ToArray();
        }
    }


    /// <summary>
    /// マップの名前
    /// </summary>
    [Header("マップの名前")]
    [SerializeField]
    private string m_MapName;

    /// <summary>
    /// マップのポイントの開放情報
    /// </summary>
    [Header("開放情報")]
    [SerializeField]
    private MapReleaseTable[] m_MapReleaseTable;
    /// <summary>
    /// The map name has no getter; only the release tables can be read from outside.
    /// </summary>
    public MapReleaseTable[] MapReleaseTbl { get { return m_MapReleaseTable; } }

    /// <summary>
    /// 名前のセッター
    /// </summary>
    /// <param name="name">名前</param>
    public void SetName(string name)
    {
        m_MapName = name;
    }

    /// <summary>
    /// マップの開放に使う情報のセッター
    /// </summary>
    /// <param name="Volume">マップデータの開放用情報</param>
    public void SetInfoReleaseTbl(List<MapReleaseTable> Volume)
    {
        // Replaces the entries with a copy of the list, in the list's order.
        m_MapReleaseTable = Volume.ToArray();
    }
}


/// <summary>
/// すべてのマップで必要な共通のデータの情報体
/// </summary>
[System.Serializable]
public class CommonMapStatus
{
    /// <summary>
    /// レベル
    /// </summary>
    [Header("レベル")]
    [SerializeField]
    private int m_Level;
    /// <summary>
    /// This class has no setters, so its values come only from serialized data.
    /// </summary>
    public int Level { get { return m_Level; } }

    /// <summary>
    /// 各魚のポイント
    /// </summary>
    [Header("ポイント")]
    [SerializeField]
    private int[] m_Point;
    /// <summary>
    /// Holds one point value per fish, per the field's comment.
    /// </summary>
    public int[] Point { get { return m_Point; } }
}

/// <summary>
/// マップの情報を格納する情報体
/// </summary>
public class MapExcelData : BaseExcelData
{
    /// <summary>
    /// マップの基本情報
    /// </summary>
    [Header("マップの基本情報")]
    [SerializeField]
    private BaseMapData[] m_MapInfo;
    /// <summary>
    /// マップの情報にアクセスするためのプロパティ
    /// </summary>
    public BaseMapData[] MapInfo { get { return m_MapInfo; } }

    /// <summary>
    /// マップのミッション情報
    /// </summary>
    [Header("マップのミッション情報")]
    [SerializeField]
    private MapMissionInfo[] m_MissionInfo;
    /// <summary>
    /// マップのミッション情報にアクセスするためのプロパティ
    /// </summary>
    public MapMissionInfo[] MissionInfo { get { return m_MissionInfo; } }

    /// <summary>
    /// マップのVS情報
    /// </summary>
    [Header("マップのVS情報")]
    [SerializeField]
    private MapVSInfo[] m_MapVSInfo;
    /// <summary>
    /// マップのVS情報にアクセスするためのプロパティ
    /// </summary>
    public MapVSInfo[] VSInfo { get { return m_MapVSInfo; } }

    /// <summary>
    /// マップのミッション開放用情報
    /// </summary>
    [Header("マップのミッション開放情報")]
    [SerializeField]
    private MissionReleaseData[] m_MissionReleaseData;
    /// <summary>
    /// マップのミッション開放用情報にアクセスするためのプロパティ
    /// </summary>
    public MissionReleaseData[] MissionReleaseData { get { return m_MissionReleaseData; } }

    /// <summary>
    /// その他必要なマップの情報
    /// </summary>
    [Header("マップのその他情報クラス")]
    [SerializeField]
    private CommonMapStatus[] m_CommonMapStatus;
    /// <summary>
    /// その他必要なマップの情報を確認するプロパティ
    /// </summary>
    public CommonMapStatus[] CommonMapStatus { get { return m_CommonMapStatus; } }

    /// <summary>
    /// マップの基本情報のセッター
    /// </summary>
    /// <param name="list">各情報ごとのリスト</param>
    public void SetMapMissionInfo(List<BaseMapData> list)
    {
        // Despite its name, this method sets the base map info, not mission info.
        m_MapInfo = list.ToArray();
    }

    /// <summary>
    /// ミッションの情報のセッター
    /// </summary>
    /// <param name="list">各情報ごとのリスト</param>
    public void SetMissionInfoTbl(List<MapMissionInfo> list)
    {
        // The mission info and the VS info are held in separate arrays, even though VS entries
        // inherit the mission type.
        m_MissionInfo = list.ToArray();
    }

    /// <summary>
    /// VSの情報のセッター
    /// </summary>
    /// <param name="list">各情報ごとのリスト</param>
    public void SetVSInfoTbl(List<MapVSInfo> list)
    {
        // VS entries add no fields to mission entries; they only keep VS data in its own list.
        m_MapVSInfo = list.ToArray();
    }

    /// <summary>
    /// ミッションの開放用情報のセッター
    /// </summary>
    /// <param name="list">各情報ごとのリスト</param>
    public void SetMissionReleaseData(List<MissionReleaseData> list)
    {
        // Release data is held per map, in the order the list gives.
        m_MissionReleaseData = list.ToArray();
    }

    /// <summary>
    /// その他の情報のセッター
    /// </summary>
    /// <param name="list">各情報ごとのリスト</param>
    public void SetCommonMapStatus(List<CommonMapStatus> list)
    {
        // Replaces any common status entries held before.
        m_CommonMapStatus = list.ToArray();
    }
}
