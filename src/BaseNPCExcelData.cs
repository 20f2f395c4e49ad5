using UnityEngine;

/// <summary>
/// <para>NPCに対応するデータ</para>
/// </summary>
public class BaseNPCExcelData:BaseExcelData{
	
	/// <summary>
	/// <para>NPCの基本データ</para>
	/// </summary>
	[SerializeField]
	[Header("NPCの基本データ")]
	private NPCInfoTbl m_NpcInfoTable;
	
	/// <summary>
	/// <para>NPCの基本データ</para>
	/// </summary>
	public NPCInfoTbl NpcInfoTable{
		// The table comes only from serialized data, because no setter exists.
		get{
			return m_NpcInfoTable;
		}
	}
}
