/*
 * Drives an NPC's lure. The public Start methods set a phase, and that phase chooses which
 * per-phase method Update calls. FixedUpdate pins the lure to the casting position held in
 * NPCInformation, and during retrieve Ritriave parents the lure to the hooked fish. Line mode
 * changes go through the shared NPCInformation.LineInfo, which NPCLine reads every frame to shape
 * the drawn line. RaycastWater finds the water below the lure on the WaterMove layer only.
 */
using UnityEngine;

public class NPCBassLure : MonoBehaviour
{
    public enum ActionType
    {
        None = 0,
        LeeRingAndPause,
        StopAndGo,
        Slow,
        Fast,
        DogWalk,
        Skating,
        Twitch,
        Jerk,
        LiftAndFall,
        BottomBumping,
        Dancing,
        Diving,
        Hopping,
        /// <summary>
        /// Num follows the last action, so its value, 14, is the count of members before it.
        /// </summary>
        Num
    }

    public enum LureType
    {
        PencilBait = 0,
        DoublesAcmeShah,
        FloatingMinnow,
        ShallowCrank,
        SuspendMinnow,
        SpinnerBait,
        DeepCrank,
        JiggingSpoon,
        RubberJig,
        CurlyTail
    }

    public enum Phase
    {
        Init,
        Wait,
        Cast,
        CastLoop,
        CastHold,
        CastThrow,
        Ritriave
    }

    [SerializeField]
    private ComputerModel _PlayerModel;
    [SerializeField]
    private GameObject _LureModel;
    [SerializeField]
    private NPCLine _Line;
    [SerializeField]
    private LureWaterMove _WaterMove;
    [SerializeField]
    private SimpleEventData _EventRetrieveCancel;
    [SerializeField]
    private NPCInformation _NPCInformation;
    /// <summary>
    /// Length of the speed averaging table.
    /// </summary>
    private const int LureSpeedAveMax = 5;
    [SerializeField]
    private float _RaycastOffsetHeight = 1.0f;

    [SerializeField]
    private GameObject mLure;
    /// <summary>
    /// Starts at Init, the enum default, so the first Update moves it to Wait.
    /// </summary>
    private NPCBassLure.Phase mPhase;
    private GameObject mWaterCollision;
    private int mLayerMask;
    private float mLureSpeed;
    private float[] mLureSpeedAveTbl = new float[LureSpeedAveMax];
    private bool mMenuNpc;

    /// <summary>
    /// Local offsets applied once the lure hangs from a fish joint: the lure is turned 180 degrees
    /// about Y and moved slightly down and forward in that joint's space.
    /// </summary>
    private Vector3 FightLocalAngles = new Vector3(0f, 180f, 0f);
    private Vector3 FightLocalPosition = new Vector3(0f, -0.012f, 0.06f);

    public bool IsWater
    {
        get
        {
            return _WaterMove.IsWater;
        }
    }

    private void Awake()
    {
    }

    private void Start()
    {
        // These checks only log an error, so Start carries on and calls Reset, which uses
        // _NPCInformation and _WaterMove.
        if (_PlayerModel == null)
        {
            Debug.LogError(gameObject.name + ": _PlayerModel is not found");
        }

        if (_WaterMove == null)
        {
            Debug.LogError(gameObject.name + ": _WaterMove is not found");
        }

        if (_Line == null)
        {
            Debug.LogError(gameObject.name + ": _Line is not found");
        }

        // A bit mask holding just the WaterMove layer, so RaycastWater ignores colliders on every
        // other layer.
        this.mLayerMask = 1 << LayerMask.NameToLayer("WaterMove");

        this.Reset();

        // A title-menu NPC skips the fight test in FixedUpdate and always follows the casting
        // position.
        if (Singleton<GameManager>.Instance.getCurrentMenuMainTitleScene())
        {
            this.mMenuNpc = true;
            return;
        }
    }

    private void Update()
    {
        switch (this.mPhase)
        {
            case NPCBassLure.Phase.Init:
                this.Init();
                break;
            case NPCBassLure.Phase.Wait:
                this.Wait();
                break;
            case NPCBassLure.Phase.Cast:
                this.Cast();
                break;
            case NPCBassLure.Phase.CastLoop:
                this.CastLoop();
                break;
            case NPCBassLure.Phase.CastHold:
                this.CastHold();
                break;
            case NPCBassLure.Phase.CastThrow:
                this.Cast();
                break;
            case NPCBassLure.Phase.Ritriave:
                this.Ritriave();
                break;
        }
    }

    private void FixedUpdate()
    {
        if (!mMenuNpc)
        {
            // Outside a fight the lure is snapped to the casting position on every physics step.
            // During a fight the snapping stops, leaving the lure where Ritriave parents it on the
            // fish.
            if (!Singleton<FishManager>.Instance.IsFighting)
            {
                base.transform.position = _NPCInformation.CastingInfo.lurePos;
            }
        }
        else
        {
            base.transform.position = _NPCInformation.CastingInfo.lurePos;
        }
    }

    private void LateUpdate()
    {
    }

    private void Init()
    {
        this.mPhase = Phase.Wait;
    }

    private void Wait()
    {
    }

    public void StartCast()
    {
        this.mPhase = Phase.Cast;
    }

    private void Cast()
    {
    }

    public void StartCastLoop()
    {
        this.mPhase = Phase.CastLoop;
    }

    private void CastLoop()
    {
    }


    public void StartCastHold()
    {
        this.mPhase = Phase.CastHold;
    }

    private void CastHold()
    {
    }


    public void StartCastThrow()
    {
        this.mPhase = Phase.CastThrow;
    }

    private void CastThrow()
    {
    }

    public void StartRitriave()
    {
        // Setting this mode makes NPCLine clamp the line sag to the retrieve range from its next
        // LateUpdate.
        _NPCInformation.LineInfo.mode = Line.Mode.Ritriave;
        this.mPhase = Phase.Ritriave;
    }

    private void Ritriave()
    {
        // Runs every frame during retrieve, so the lure re-attaches whenever a fight starts;
        // Unity's bool test on FightFish also rejects a destroyed object.
        if (Singleton<FishManager>.Instance.IsFighting && Singleton<FishManager>.Instance.FightFish)
        {
            // The head joint is looked up under two rig layouts, Model/Root/head first and then
            // Model/Root/body/head; if neither exists, the parent stays as it was.
            Transform targetJoint = Singleton<FishManager>.Instance.FightFish.transform.Find("Model/Root/head");
            if (targetJoint)
            {
                transform.parent = targetJoint;
            }
            else
            {
                targetJoint = Singleton<FishManager>.Instance.FightFish.transform.Find("Model/Root/body/head");
                if (targetJoint)
                {
                    transform.parent = targetJoint;
                }
            }
            // These are local values, so they are relative to whichever parent the lure has at
            // this point.
            transform.localEulerAngles = FightLocalAngles;
            transform.localPosition = FightLocalPosition;
        }
    }

    public void FirstAddFource()
    {
    }

    private void updateCastLure()
    {
    }

    public void updateWaterLure()
    {
    }


    public void ReelIn()
    {
    }

    public void ReelOut()
    {
    }

    /// <summary>
    /// Puts the shared line back into Wait mode, which NPCLine draws with a fixed upward bow of
    /// 0.5, and resets the water movement.
    /// </summary>
    public void Reset()
    {
        _NPCInformation.LineInfo.mode = Line.Mode.Wait;
        _WaterMove.Reset();
    }

    public bool RaycastWater(out RaycastHit hitInfo)
    {
        Vector3 pos = transform.position;
        // The ray starts _RaycastOffsetHeight above the lure and points straight down with no
        // length limit, so a lure sitting slightly under the surface still finds it. With the
        // default 1.0 and a lure at y = -0.3, the ray starts at y = 0.7.
        pos.y += _RaycastOffsetHeight;
        return Physics.Raycast(pos, -Vector3.up, out hitInfo, float.PositiveInfinity, this.mLayerMask);
    }

    public void ReceiveLureWaterLanding()
    {
    }

    public void AveSpeedClear()
    {
        for (int i = 0; i < LureSpeedAveMax; i++)
        {
            this.mLureSpeedAveTbl[i] = 0f;
        }
        this.mLureSpeed = 0f;
    }
}
