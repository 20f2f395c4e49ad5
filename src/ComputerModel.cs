/*
 * Places a computer angler. On Awake it registers with its NPCInformation and hides that object
 * unless the game is a tournament or a VS mission. On Start it moves the NPC's boat to the
 * position and heading for this course and NPC index, and resets the lure from where the summary
 * lure sits.
 */
using UnityEngine;

/// <summary>
/// A computer angler's model; computer anglers fish only in VS missions and tournaments.
/// </summary>
public class ComputerModel : MonoBehaviour
{
	[SerializeField]
	private NPCInformation m_NPCInformation;
	[SerializeField]
	[Header("何人目のNPCか(ボート位置テーブルの番号)")]
	private int m_NpcIndex;

	void Awake()
	{
		m_NPCInformation.RegisterPlayer(this);
		if (!IsVersus())
		{
			// 対戦相手のいないモード(フリーフィッシング、ソロミッション)には出ない
			m_NPCInformation.gameObject.SetActive(false);
		}
	}

	void Start()
	{
		int course = (int)Singleton<GameManager>.Instance.getCourseType();
		SettingBoatParamPositionTbl.SettingNpcBoatParamPosition boat = m_NPCInformation.getSettingNpcBoatParamPosition(course, m_NpcIndex);
		m_NPCInformation.m_Boat.transform.position = boat.position;
		m_NPCInformation.m_Boat.transform.eulerAngles = boat.rotation;
		// ルアーはボートの上でキャストを待つ位置から
		m_NPCInformation.CastingInfo.lurePos = m_NPCInformation.SummaryLure.transform.position;
		m_NPCInformation.ResetLurePos();
	}

	/// <summary>
	/// A tournament counts outright; Mission or VS status counts only when the current mission is a
	/// VS_Mission, and because of short-circuit evaluation the mission table is read only in those
	/// two statuses.
	/// </summary>
	private static bool IsVersus()
	{
		GameManager game = Singleton<GameManager>.Instance;
		if (game.GameStatus == GameManager.GameStatusNum.Tournament)
		{
			return true;
		}
		return (game.GameStatus == GameManager.GameStatusNum.Mission || game.GameStatus == GameManager.GameStatusNum.VS)
			&& game.GetMissionInformation.missionType == GameManager.MissionType.VS_Mission;
	}
}
