using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 基本マップのデータ情報体
/// </summary>
[System.Serializable]
public class BaseMapData
{
    /// <summary>
    /// フリーの場合の値
    /// </summary>
    [System.Serializable]
    public class FreeMapData : DefaultMap
    {
        /// <summary>
        /// 魚の数
        /// </summary>
        [Header("魚の数")]
        [SerializeField]
        private int m_FishNum;
        /// <summary>
        /// The free-mode entry adds the fish count and fish type list to the shared release level.
        /// </summary>
        public int FishNum { get { return m_FishNum; } }

        /// <summary>
        /// 魚の種類
        /// </summary>
        [Header("魚の種類")]
        [SerializeField]
        private FishManager.FishType[] m_FishType;
        /// <summary>
        /// The getter hands out the stored array, not a copy.
        /// </summary>
        public FishManager.FishType[] FishType { get { return m_FishType; } }

        /// <summary>
        /// 魚の数のセッター
        /// </summary>
        /// <param name="Volume">魚の数</param>
        public void SetFishNum(int Volume)
        {
            m_FishNum = Volume;
        }
        /// <summary>
        /// Replaces the fish type array with a copy of the list contents.
        /// </summary>
        public void SetFishType(List<FishManager.FishType> list)
        {
            m_FishType = list.ToArray();
        }
    };


    /// <summary>
    /// 全マップで共通のデータ
    /// </summary>
    [System.Serializable]
    public class DefaultMap
    {
        /// <summary>
        /// 解放レベル
        /// </summary>
        [Header("解放レベル")]
        [SerializeField]
        private int m_ReleaseLv;
        /// <summary>
        /// Release level is the only field shared by free and mission map entries.
        /// </summary>
        public int ReleaseLv { get { return m_ReleaseLv; } }

        /// <summary>
        /// 解放レベルのセッター
        /// </summary>
        /// <param name="Volume">解放レベル</param>
        public void SetReleaseLv(int Volume)
        {
            m_ReleaseLv = Volume;
        }
    }

    /// <summary>
    /// マップの名前
    /// </summary>
    [Header("マップの名前")]
    [SerializeField]
    private string m_MapName;
    public string MapName { get { return m_MapName; } }


    /// <summary>
    /// マップ情報
    /// </summary>
    [Header("マップの情報")]
    [SerializeField]
    private MapInfoTbl.PointInfo[] m_MapInfoTbl;
    /// <summary>
    /// This property has the same name as the MapInfoTbl type, so inside this class
    /// MapInfoTbl.PointInfo still resolves to the type.
    /// </summary>
    public MapInfoTbl.PointInfo[] MapInfoTbl { get { return m_MapInfoTbl; } }

    /// <summary>
    /// フリーモードのときのマップ情報
    /// </summary>
    [Header("フリーの時のマップデータ")]
    [SerializeField]
    private FreeMapData[] m_FreeMapData;
    /// <summary>
    /// Free and mission data are held as separate arrays, and their lengths need not match.
    /// </summary>
    public FreeMapData[] FreeMap { get { return m_FreeMapData; } }

    /// <summary>
    /// ミッションの時のマップ情報
    /// </summary>
    [Header("ミッションの時のマップデータ")]
    [SerializeField]
    private DefaultMap[] m_MissionMapData;
    public DefaultMap[] MissionMap { get { return m_MissionMapData; } }


    /// <summary>
    /// マップの名前のセッター
    /// </summary>
    /// <param name="name">マップの名前</param>
    public void SetName(string name)
    {
        m_MapName = name;
    }

    /// <summary>
    /// マップで使うポイントの情報のセッター
    /// </summary>
    /// <param name="list">各情報ごとのリスト</param>
    public void SetMapInfoTbl(List<MapInfoTbl.PointInfo> list)
    {
        // Each setter replaces the whole array, so the import must pass every row in a single
        // call.
        m_MapInfoTbl = list.ToArray();
    }

    /// <summary>
    /// フリーモードのときに使う情報のセッター
    /// </summary>
    /// <param name="list">各情報ごとのリスト</param>
    public void SetFreeMapData(List<FreeMapData> list)
    {
        m_FreeMapData = list.ToArray();
    }

    /// <summary>
    /// ミッションのときに使う情報のセッター
    /// </summary>
    /// <param name="list">各情報ごとのリスト</param>
    public void SetMissionMapData(List<DefaultMap> list)
    {
        m_MissionMapData = list.ToArray();
    }
}
