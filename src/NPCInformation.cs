/*
 * Holds per-NPC state that the lure and line scripts read and write. The casting, line and
 * lure-state objects are created once with the component and returned by its accessors. It also
 * holds the registered ComputerModel and the scene references. RegisterPlayer must run before
 * isCompletePreparation can report true.
 */
using System;
using UnityEngine;

public class NPCInformation : MonoBehaviour
{
    [System.Serializable]
    public class LureStateInfo
    {
        private bool mIsAction;       // 小手先操作中かどうか
        private bool mIsPadControll;  // パッドで巻き取っているかどうか
        private bool mIsDivingMargin; // ダイビングアクションゆとり時間中かどうか


        public bool IsAction
        {
            get
            {
                return this.mIsAction;
            }
            set
            {
                this.mIsAction = value;
            }
        }

        public bool IsPadControll
        {
            get
            {
                return this.mIsPadControll;
            }
            set
            {
                this.mIsPadControll = value;
            }
        }

        public bool IsDivingMargin
        {
            get
            {
                return this.mIsDivingMargin;
            }
            set
            {
                this.mIsDivingMargin = value;
            }
        }
    }

    [SerializeField]
    private GameObject m_SummaryLure;

    ComputerModel mPlayer;
    public GameObject m_Boat;
    [SerializeField]
    private GameObject m_CurrentEquipLure;
    [SerializeField]
    private GameObject m_CurrentEquipLureRoot;
    GameObject m_CurrentEquipLureCameraRoot;
    [SerializeField]
    private SettingBoatParamPositionTbl m_SettingBoatParam;

    CastingInfo mCastingInfo = new CastingInfo();
    /// <summary>
    /// Created once and never replaced. NPCBassLure and NPCLine both write LineInfo through its
    /// property, so they work on this same object.
    /// </summary>
    LineInfo mLineInfo = new LineInfo();
    LureStateInfo mLureStateInfo = new LureStateInfo();

    void Start ()
    {

	}
	
	void Update ()
    {
	}

    public bool isCompletePreparation()
    {
        // True only when a player is registered and that player's own GameObject is active;
        // activeSelf ignores whether a parent is inactive.
        bool isRes = true;
        if ((mPlayer == null) || (mPlayer.gameObject.activeSelf == false))
        {
            isRes = false;
        }

        return isRes;
    }

    public void RegisterPlayer(ComputerModel player)
    {
        // Only the first non-null player is kept; later calls, and calls with null, change
        // nothing.
        if ((mPlayer != null) || (player == null))
        {
            return;
        }
        mPlayer = player;

    }

    public ComputerModel Player
    {
        get
        {
            return mPlayer;
        }
    }

    public CastingInfo CastingInfo
    {
        get
        {
            return mCastingInfo;
        }
    }

    public LineInfo LineInfo
    {
        get
        {
            return mLineInfo;
        }
    }

    public SettingBoatParamPositionTbl.SettingNpcBoatParamPosition getSettingNpcBoatParamPosition(int stage, int index)
    {
        // Passes stage and index straight to the boat parameter table, so their valid ranges are
        // that table's.
        return m_SettingBoatParam.getSettingNpcBoatParamPositioTbl(stage, index);
    }

    public void ResetLurePos()
    {
        if (m_CurrentEquipLure)
        {
            // A zero local position puts the lure back on its parent's origin; nothing happens
            // when no lure is assigned.
            m_CurrentEquipLure.transform.localPosition = new Vector3(0, 0, 0);
        }
    }

    public GameObject CurrentEquipLureCameraRoot
    {
        get
        {
            return m_CurrentEquipLureCameraRoot;
        }
    }

    public GameObject CurrentEquipLureRoot
    {
        get
        {
            return m_CurrentEquipLureRoot;
        }
    }

    public GameObject SummaryLure
    {
        get
        {
            return m_SummaryLure;
        }
    }

    public LureStateInfo getLureStateInfo()
    {
        return mLureStateInfo;
    }
}
