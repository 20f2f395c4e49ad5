/*
 * Holds NPC data for each stage: fishing data looked up by name, and speed-fishing tables keyed by
 * NPC level or name, each with one TimeNpcTable per elapsed-time step. The Find methods index the
 * stage arrays by stageNum and scan for a match. On a miss they log an error and fall back to the
 * first entry, or to a default TimeNpcTable when the stage has no level entries. Elapsed time past
 * the last step is held at step AfterTimeNum - 1.
 */
using UnityEngine;

/// <summary>
/// ステージ毎のNPCの情報
/// </summary>
[System.Serializable]
public class StageNpcInfoTable
{
    [SerializeField]
    [Header("ステージ名")]
    private string m_Name;

    [SerializeField]
    [Header("NPCの釣果データ")]
    private NPCInfoTbl.NpcFishingData[] m_NpcFishingData;
    public NPCInfoTbl.NpcFishingData[] NpcFishingData { get { return m_NpcFishingData; } }
}


/// <summary>
/// スピードフィッシュ用のNPCのパラメーター
/// </summary>
[System.Serializable]
public class SpeedFishNpcData
{
    /// <summary>
    /// The number of elapsed-time steps the Find methods expect in each TimeNpcTable array; any
    /// AfterTime of this value or higher is read as the last step, 6.
    /// </summary>
    public const int AfterTimeNum = 7;

    [System.Serializable]
    public struct TimeNpcTable
    {
        [SerializeField]
        [Header("フィッシュオンする確立")]
        public int fishCatchEstablishment;

        [SerializeField]
        [Header("移動する確率")]
        public int moveEstablishment;

        [SerializeField]
        [Header("リトリーブスピード")]
        public float retrieveSpeed;

        [SerializeField]
        [Header("ファイトスピード")]
        public float fightSpeed;

        [SerializeField]
        [Header("サイズ別の確率(上からモンスター、ビッグ、ミドル、スモール)")]
        public int[] sizeEstablishment;
    }

    [System.Serializable]
    public struct LevelNpcTable
    {
        [SerializeField]
        [Header("NPC名")]
        public string Name;

        [SerializeField]
        [Header("NPCレベル")]
        public int NpcLevel;

        [SerializeField]
        [Header("時間別NPCパラメーター")]
        public TimeNpcTable[] TimeNpcTable;

    }

    [SerializeField]
    [Header("レベル別NPCパラメーター")]
    private LevelNpcTable[] m_LevelNpcTable;
    public LevelNpcTable[] LevelNpcParameter { get { return m_LevelNpcTable; } }
}


/// <summary>
/// ミッションのNPCの情報
/// </summary>
public class MissionNPCExcelData : BaseExcelData
{
    [SerializeField]
    [Header("ステージ別 参加NPCデータ")]
    private StageNpcInfoTable[] m_StageNpcInfoTable;
    public StageNpcInfoTable[] StageNpcInfoTable { get { return m_StageNpcInfoTable; } }

    [SerializeField]
    [Header("ステージ別 早釣り用参加NPCデータ")]
    private SpeedFishNpcData[] m_SpeedFishNpcData;
    public SpeedFishNpcData[] SpeedFishNpcParameter { get { return m_SpeedFishNpcData; } }

    /// <summary>
    /// 指定した名前のNPCパラメータを取得
    /// </summary>
    /// <param name="stageNum">ステージ番号</param>
    /// <param name="findName">NPC名</param>
    /// <returns>NPCパラメータ</returns>
    public NPCInfoTbl.NpcFishingData FindParameter(int stageNum,string findName)
    {
        // A linear scan that returns the first entry whose Name equals findName, so when names are
        // duplicated the earlier entry wins.
        for (int i = 0; i < m_StageNpcInfoTable[stageNum].NpcFishingData.Length; i++)
        {
            if (m_StageNpcInfoTable[stageNum].NpcFishingData[i].Name == findName)
            {
                return m_StageNpcInfoTable[stageNum].NpcFishingData[i];
            }
        }
        // On a miss this logs an error and still returns entry 0 instead of failing; if the stage
        // has no entries, that fallback index throws.
        Debug.LogError("MissionNPCExcelData：パラメーターが存在しません。");
        return m_StageNpcInfoTable[stageNum].NpcFishingData[0];
    }

    /// <summary>
    /// 指定したレベルのスピードフィッシュ用NPCパラメータを取得
    /// </summary>
    /// <param name="stageNum">ステージ番号</param>
    /// <param name="Level">検索対象のレベル</param>
    /// <param name="AfterTime">経過時間</param>
    /// <returns></returns>
    public SpeedFishNpcData.TimeNpcTable FindSpeedFishParameter(int stageNum, int Level, int AfterTime)
    {
        // Only the upper end is clamped: an AfterTime of 9 becomes 6, while a negative AfterTime
        // goes straight to the array index.
        if (AfterTime >= SpeedFishNpcData.AfterTimeNum)
        {
            AfterTime = SpeedFishNpcData.AfterTimeNum - 1;
        }

        for (int i = 0; i < m_SpeedFishNpcData[stageNum].LevelNpcParameter.Length; i++)
        {
            // Level is offset by one, so a caller Level of 0 matches the entry whose NpcLevel is
            // 1.
            if (m_SpeedFishNpcData[stageNum].LevelNpcParameter[i].NpcLevel == Level + 1)
            {
                return m_SpeedFishNpcData[stageNum].LevelNpcParameter[i].TimeNpcTable[AfterTime];
            }
        }
        // Reached only when nothing matched. An empty level list returns a default-constructed
        // TimeNpcTable (zero numbers and a null sizeEstablishment); otherwise the first level's
        // table at the clamped step is returned.
        if(m_SpeedFishNpcData[stageNum].LevelNpcParameter.Length == 0)
        {
            Debug.LogError("MissionNPCExcelData：このステージにはパラメーターが存在しません。");
            return new SpeedFishNpcData.TimeNpcTable();
        }
        else
        {
            Debug.LogError("MissionNPCExcelData：パラメーターが存在しません。");
            return m_SpeedFishNpcData[stageNum].LevelNpcParameter[0].TimeNpcTable[AfterTime];
        }        
    }

    /// <summary>
    /// 指定した名前のスピードフィッシュ用NPCパラメータを取得
    /// </summary>
    /// <param name="stageNum">ステージ番号</param>
    /// <param name="findName">検索対象の名前</param>
    /// <param name="AfterTime">経過時間</param>
    /// <returns></returns>
    public SpeedFishNpcData.TimeNpcTable FindSpeedFishParameter(int stageNum, string findName, int AfterTime)
    {
        // Uses the same clamp and fallbacks as the level overload; only the matching rule differs.
        if (AfterTime >= SpeedFishNpcData.AfterTimeNum)
        {
            AfterTime = SpeedFishNpcData.AfterTimeNum - 1;
        }

        for (int i = 0; i < m_SpeedFishNpcData[stageNum].LevelNpcParameter.Length; i++)
        {
            // Matches on the LevelNpcTable Name, and the first match wins.
            if (m_SpeedFishNpcData[stageNum].LevelNpcParameter[i].Name == findName)
            {
                return m_SpeedFishNpcData[stageNum].LevelNpcParameter[i].TimeNpcTable[AfterTime];
            }
        }
        if (m_SpeedFishNpcData[stageNum].LevelNpcParameter.Length == 0)
        {
            Debug.LogError("MissionNPCExcelData：このステージにはパラメーターが存在しません。");
            return new SpeedFishNpcData.TimeNpcTable();
        }
        else
        {
            Debug.LogError("MissionNPCExcelData：パラメーターが存在しません。");
            return m_SpeedFishNpcData[stageNum].LevelNpcParameter[0].TimeNpcTable[AfterTime];
        }
    }
}
