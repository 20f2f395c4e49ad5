/*
 * A component that holds one map entry per course and a table of water flow speeds. Each map entry
 * is a boat flag plus point entries, and each point entry has an isRake flag, a scene name and a
 * segment count. GetMapInfo picks an entry by casting the course type to an index, and
 * getWaterSpeed reads a speed by index. Start and OnValidate do nothing.
 */
using UnityEngine;

/// <summary>
/// マップの情報を管理するデータ体
/// </summary>
public class MapInfoTbl : MonoBehaviour
{
    /// <summary>
    /// マップごとの情報
    /// </summary>
    [System.Serializable]
    public struct MapInfo
    {
        [SerializeField]
        public bool isBoat;
        [SerializeField]
        public PointInfo[] point;
    }

    /// <summary>
    /// 各ポイントごとの情報
    /// </summary>
    [System.Serializable]
    public struct PointInfo
    {
        /// <summary>
        /// 湖かどうかを判定するフラグ
        /// </summary>
        [Header("湖かどうかを判定するフラグ")]
        [SerializeField]
        public bool isRake;

        /// <summary>
        /// シーンの名前
        /// </summary>
        [Header("シーンの名前")]
        [SerializeField]
        public string mapName;

        /// <summary>
        /// 各マップの大きさ
        /// </summary>
        [Header("マップのセグメント")]
        [SerializeField]
        public int mapSegment;
    }
    [SerializeField]
    private MapInfo[] m_MapInfo = new MapInfo[10];


    [SerializeField, Tooltip("水の流れる速度(0:最小 / 5:最大)")]
    public float[] m_WaterSpeed = { 0.0f, 0.10f, 0.125f, 0.150f, 0.175f, 0.20f };

    void Start()
    {

    }

    /// <summary>
    /// 値が変更が入ったら呼ばれるイベント
    /// </summary>
    private void OnValidate()
    {

    }

    /// <summary>
    /// マップの情報を取得する関数
    /// </summary>
    /// <param name="courseType">マップのタイプ</param>
    /// <returns></returns>
    public MapInfo GetMapInfo(GameManager.CourseType courseType)
    {
        // The enum value is used as the array index, so each CourseType value must fall within
        // 0..Length-1 of m_MapInfo; any other value throws.
        return m_MapInfo[(int)courseType];
    }

    public float getWaterSpeed(int index) { return m_WaterSpeed[index]; }
};
