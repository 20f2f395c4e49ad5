/*
 * Places and draws the wireframe box that FishManager checks fish against for the equipped lure.
 * It registers itself with FishManager on Awake and lays out twelve LineRenderer cube edges in
 * Start. Each LateUpdate steps a Wait, Init, Move phase machine: Wait counts down a short timer,
 * Init raycasts down to set the height, and Move shows the lines. Every frame it also recolours
 * the lines by whether a fish is in the box, rescales the box from LureInfoTbl, and ends
 * target-camera tracking when the target fish leaves the box just after a lure change or moves
 * beyond the maximum range.
 */
using UnityEngine;

/// <summary>
/// 魚に見えやすい位置
/// </summary>
public class FishRangeBox : MonoBehaviour
{
	/// <summary>
	/// フェーズ
	/// </summary>
	public enum Phase
	{
		Wait,		// 待機
		Init,		// 初期化
		Move,		// 移動

		Num
	}

    /// <summary>
    /// Each row is a course type and each column is a lure type, in the order the header lists
    /// them. Nothing reads this table; box scale comes from m_LureInfoTbl instead.
    /// </summary>
    private Vector3[,] FishRangeBoxScaleTbl =
    {
        // ("Atc_Small.png", "Spin_Small.png", "Spi_Fish_Big.png", "Fall.png", "Bel_Fish.png", "Pro.png", "Bou_Fish.png", "Swi", "WOR.png", "Shall.png")
        { new Vector3(1.2f, 0.5f, 0.5f), new Vector3(1.4f, 0.5f, 0.5f), new Vector3(1.4f, 0.6f, 0.5f), new Vector3(1.2f, 0.7f, 0.5f), new Vector3(1.4f, 0.5f, 0.5f), new Vector3(1f, 1f, 0.5f), new Vector3(1.2f, 0.6f, 0.5f), new Vector3(1f, 1f, 0.5f), new Vector3(1.2f, 0.8f, 0.5f), new Vector3(1.4f, 0.8f, 0.5f) },
        { new Vector3(1.2f, 0.5f, 0.5f), new Vector3(1.4f, 0.5f, 0.5f), new Vector3(1.4f, 0.6f, 0.5f), new Vector3(1.2f, 0.7f, 0.5f), new Vector3(1.4f, 0.5f, 0.5f), new Vector3(1f, 1f, 0.5f), new Vector3(1.2f, 0.6f, 0.5f), new Vector3(1f, 1f, 0.5f), new Vector3(1.2f, 0.8f, 0.5f), new Vector3(1.4f, 0.8f, 0.5f) },
        { new Vector3(1.2f, 0.5f, 0.5f), new Vector3(1.4f, 0.5f, 0.5f), new Vector3(1.4f, 0.6f, 0.5f), new Vector3(1.2f, 0.7f, 0.5f), new Vector3(1.4f, 0.5f, 0.5f), new Vector3(1f, 1f, 0.5f), new Vector3(1.2f, 0.6f, 0.5f), new Vector3(1f, 1f, 0.5f), new Vector3(1.2f, 0.8f, 0.5f), new Vector3(1.4f, 0.8f, 0.5f) },
        { new Vector3(1.2f, 0.5f, 0.5f), new Vector3(1.4f, 0.5f, 0.5f), new Vector3(1.4f, 0.6f, 0.5f), new Vector3(1.2f, 0.7f, 0.5f), new Vector3(1.4f, 0.5f, 0.5f), new Vector3(1f, 1f, 0.5f), new Vector3(1.2f, 0.6f, 0.5f), new Vector3(1f, 1f, 0.5f), new Vector3(1.2f, 0.8f, 0.5f), new Vector3(1.4f, 0.8f, 0.5f) },
        { new Vector3(1.2f, 0.5f, 0.5f), new Vector3(1.4f, 0.5f, 0.5f), new Vector3(1.4f, 0.6f, 0.5f), new Vector3(1.2f, 0.7f, 0.5f), new Vector3(1.4f, 0.5f, 0.5f), new Vector3(1f, 1f, 0.5f), new Vector3(1.2f, 0.6f, 0.5f), new Vector3(1f, 1f, 0.5f), new Vector3(1.2f, 0.8f, 0.5f), new Vector3(1.4f, 0.8f, 0.5f) },
        { new Vector3(1.2f, 0.5f, 0.5f), new Vector3(1.4f, 0.5f, 0.5f), new Vector3(1.4f, 0.6f, 0.5f), new Vector3(1.2f, 0.7f, 0.5f), new Vector3(1.4f, 0.5f, 0.5f), new Vector3(1f, 1f, 0.5f), new Vector3(1.2f, 0.6f, 0.5f), new Vector3(1f, 1f, 0.5f), new Vector3(1.2f, 0.8f, 0.5f), new Vector3(1.4f, 0.8f, 0.5f) },
    };
    /// <summary>
    /// Start height of the box, indexed [course type, lure type]. changeBox writes this value
    /// straight into position.y, and BoxInit uses its absolute value in the ray length. Course and
    /// lure values must stay below the table's 10 rows and 10 columns.
    /// </summary>
    private float[,] FishHeight =
    {
        // ("Atc_Small.png", "Spin_Small.png", "Spi_Fish_Big.png", "Fall.png", "Bel_Fish.png", "Pro.png", "Bou_Fish.png", "Swi", "WOR.png", "Shall.png")
        { -0.5f, -0.5f, -0.8f, -0.8f, -1.5f, -1.5f, -4.5f, -4.5f, -6.0f, -6.0f },
        { -0.5f, -0.5f, -0.8f, -0.8f, -1.5f, -1.5f, -4.5f, -4.5f, -6.0f, -6.0f },
        { -0.5f, -0.5f, -0.8f, -0.8f, -1.5f, -1.5f, -4.5f, -4.5f, -6.0f, -6.0f },
        { -0.5f, -0.5f, -0.8f, -0.8f, -1.5f, -1.5f, -4.5f, -4.5f, -6.0f, -6.0f },// 川
        { -0.5f, -0.5f, -0.8f, -0.8f, -1.5f, -1.5f, -4.5f, -4.5f, -6.0f, -6.0f },// 湖
        { -0.5f, -0.5f, -0.8f, -0.8f, -1.5f, -1.5f, -4.5f, -4.5f, -6.0f, -6.0f },// 沼
        { -0.5f, -0.5f, -0.8f, -0.8f, -1.5f, -1.5f, -4.5f, -4.5f, -6.0f, -6.0f },// 池
        { -0.5f, -0.5f, -0.8f, -0.8f, -1.5f, -1.5f, -4.5f, -4.5f, -6.0f, -6.0f },// 海
        { -0.5f, -0.5f, -0.8f, -0.8f, -1.5f, -1.5f, -4.5f, -4.5f, -6.0f, -6.0f },// 池
        { -0.5f, -0.5f, -0.8f, -0.8f, -1.5f, -1.5f, -4.5f, -4.5f, -6.0f, -6.0f },
    };

    /// <summary>
    /// Ray length used by BoxInit, recomputed on every Init.
    /// </summary>
    private float mRayDistance;
    /// <summary>
    /// mInitHeight and mInitPoint are written only when the Init raycast hits, and keep their old
    /// values on a miss.
    /// </summary>
    private float mInitHeight;
    private Vector3 mInitPoint;

    private const float MoveHeightMargin = 0.5f;
    /// <summary>
    /// Gap kept between the ground and the box bottom, added both to the ray length and to the
    /// placed height.
    /// </summary>
    private const float InitHeightMargin = 0.5f;


    /// <summary>
    /// The Wait phase lasts until 0.01 s of frame time has passed, and the timer is then restored
    /// for the next Wait.
    /// </summary>
    private float mWaitTimer = 0.01f;
    private Phase mPhase;

    /// <summary>
    /// Needs at least 12 entries, because Start sets indexes 0 to 11 and setActiveLineRenderer
    /// walks the whole array.
    /// </summary>
    [SerializeField]
    private LineRenderer[] mLinePoint;
    /// <summary>
    /// Layers the downward Init raycast can hit.
    /// </summary>
    [SerializeField]
    private LayerMask mLayerMask;

    [SerializeField]
    private LureInfoTbl m_LureInfoTbl;

    /// <summary>
    /// Number of frames after a lure change during which the target fish is checked against the new
    /// box. changeBox sets it to mMaxIsChangeLureFream (3), and LateUpdate counts it down.
    /// </summary>
    private int mIsChangeLureFream = 0;
    private int mMaxIsChangeLureFream = 3;

    /// <summary>
    /// 起動時に呼び出される
    /// </summary>
    void Awake()
    {
        // Set in Awake, so the reference exists before this object's Start calls changeBox.
        Singleton<FishManager>.Instance.fishRangeBox = this;
    }

    /// <summary>
    /// 起動
    /// </summary>
    void Start()
    {
        // Twelve cube edges with corners at plus or minus 1: entries 0 to 3 run along x, 4 to 7
        // along z, and 8 to 11 along y.
        mLinePoint[0].SetPosition(0, new Vector3(-1, 1, 1));
        mLinePoint[0].SetPosition(1, new Vector3(1, 1, 1));

        mLinePoint[1].SetPosition(0, new Vector3(-1, 1, -1));
        mLinePoint[1].SetPosition(1, new Vector3(1, 1, -1));

        mLinePoint[2].SetPosition(0, new Vector3(-1, -1, 1));
        mLinePoint[2].SetPosition(1, new Vector3(1, -1, 1));

        mLinePoint[3].SetPosition(0, new Vector3(-1, -1, -1));
        mLinePoint[3].SetPosition(1, new Vector3(1, -1, -1));

        mLinePoint[4].SetPosition(0, new Vector3(1, 1, 1));
        mLinePoint[4].SetPosition(1, new Vector3(1, 1, -1));

        mLinePoint[5].SetPosition(0, new Vector3(-1, 1, 1));
        mLinePoint[5].SetPosition(1, new Vector3(-1, 1, -1));

        mLinePoint[6].SetPosition(0, new Vector3(1, -1, 1));
        mLinePoint[6].SetPosition(1, new Vector3(1, -1, -1));

        mLinePoint[7].SetPosition(0, new Vector3(-1, -1, 1));
        mLinePoint[7].SetPosition(1, new Vector3(-1, -1, -1));

        mLinePoint[8].SetPosition(0, new Vector3(-1, 1, -1));
        mLinePoint[8].SetPosition(1, new Vector3(-1, -1, -1));

        mLinePoint[9].SetPosition(0, new Vector3(-1, 1, 1));
        mLinePoint[9].SetPosition(1, new Vector3(-1, -1, 1));

        mLinePoint[10].SetPosition(0, new Vector3(1, 1, -1));
        mLinePoint[10].SetPosition(1, new Vector3(1, -1, -1));

        mLinePoint[11].SetPosition(0, new Vector3(1, 1, 1));
        mLinePoint[11].SetPosition(1, new Vector3(1, -1, 1));

        // Sets the starting height and scale for the equipped lure and arms the lure-change frame
        // count.
        changeBox();
    }

	/// <summary>
	/// 起動時
	/// </summary>
    void OnEnable()
    {
        // Every enable restarts from Wait, so the box is placed again by a fresh raycast.
        mPhase = Phase.Wait;
    }

	/// <summary>
	/// 起動終了時
	/// </summary>
    void OnDisable()
    {
        setActiveLineRenderer(false);
    }

	/// <summary>
	/// 待機フェーズ設定
	/// </summary>
    public void setPhaseWait()
    {
        // The lines stay hidden until the phase cycle reaches Move again.
        setActiveLineRenderer(false);
        mPhase = Phase.Wait;
    }

	/// <summary>
	/// ライン表示設定
	/// </summary>
	/// <param name="isActive">表示フラグ</param>
    void setActiveLineRenderer(bool isActive)
    {
        for (int i = 0; i < mLinePoint.Length; ++i)
        {
            mLinePoint[i].gameObject.SetActive(isActive);
        }
    }

	/// <summary>
	/// 初期化
	/// </summary>
    private void BoxInit()
    {
        // 下へレイを飛ばして初期位置を決めます
        Vector3 origin = new Vector3(transform.position.x, 0f, transform.position.z);
        RaycastHit hit;
        // The ray starts at y = 0 at the box's x and z and points down along -transform.up.
        Ray ray = new Ray(origin, -transform.up);

        int lure = (int)Singleton<PlayerManager>.Instance.Player.CurrentEquipBassLure;

        // Ray length is the absolute FishHeight plus half the box height plus the margin. For
        // example, FishHeight -1.5, box height 1.0 and margin 0.5 give 1.5 + 0.5 + 0.5 = 2.5.
        mRayDistance = Mathf.Abs(FishHeight[(int)Singleton<GameManager>.Instance.getCourseType(), lure]) + m_LureInfoTbl.getLureRangeBox((int)Singleton<GameManager>.Instance.getCourseType(), lure, -1).y / 2f + InitHeightMargin;

        // On a hit, the box centre is placed half its height plus the margin above the hit point,
        // so its bottom sits 0.5 above the ground. On a miss the position is left as it is, and
        // the phase still advances to Move.
        if (Physics.Raycast(ray, out hit, mRayDistance, mLayerMask))
        {
            transform.position = new Vector3(transform.position.x, hit.point.y + m_LureInfoTbl.getLureRangeBox((int)Singleton<GameManager>.Instance.getCourseType(), lure, -1).y / 2f + InitHeightMargin, transform.position.z);

            mInitHeight = transform.position.y;
            mInitPoint = hit.point;
        }
        mPhase = Phase.Move;
    }

	/// <summary>
	/// 移動
	/// </summary>
    private void BoxMove()
    {
        int lure = (int)Singleton<PlayerManager>.Instance.Player.CurrentEquipBassLure;

        RaycastHit hit;

        // ボックスのY軸を無視して全て0に
        Vector3 origin = transform.position;
        origin.y = 0.0f;

        Ray ray = new Ray(origin, -transform.up);

        float height = Mathf.Abs(transform.position.y);

        // ルアータイプの位置より上の場合は、移動しない
        if (Mathf.Abs(transform.position.y) <= m_LureInfoTbl.getLureRangeBox((int)Singleton<GameManager>.Instance.getCourseType(), lure, -1).y)
        {
        }
        // Lines are switched on in every Move frame, which undoes any earlier hide once the cycle
        // reaches Move.
        setActiveLineRenderer(true);
    }

	/// <summary>
	/// 更新
	/// </summary>
    void LateUpdate()
    {
        // The phase step runs before the colour and scale updates. Init moves to Move within the
        // same call, so BoxMove first runs on the next frame.
        switch (mPhase)
        {
            case Phase.Wait:
                {
                    // 一定時間待機してから初期化
                    mWaitTimer -= Time.deltaTime;
                    if (mWaitTimer <= 0.0f)
                    {
                        mWaitTimer = 0.01f;
                        mPhase = Phase.Init;
                    }
                    break;
                }
            case Phase.Init:
                {
                    BoxInit();
                    break;
                }
            case Phase.Move:
                {
                    BoxMove();
                    break;
                }
        }

        // A result of -1 means no fish is in the box; any other value selects the in-box wireframe
        // colour.
        int id = Singleton<FishManager>.Instance.checkFishBox();


        if ( id != -1)
        {
            for (int i = 0; i < mLinePoint.Length; ++i)
            {
                mLinePoint[i].SetColors(Singleton<GameManager>.Instance.FishInWireFrameColor, Singleton<GameManager>.Instance.FishInWireFrameColor);
                // Line width is halved while the stage camera is full screen.
                mLinePoint[i].widthMultiplier = Singleton<StageCameraManager>.Instance.IsFullScreen ? 0.5f : 1.0f;
            }
        }
        else
        {
            for (int i = 0; i < mLinePoint.Length; ++i)
            {
                mLinePoint[i].SetColors(Singleton<GameManager>.Instance.FishOutWireFrameColor, Singleton<GameManager>.Instance.FishOutWireFrameColor);
                mLinePoint[i].widthMultiplier = Singleton<StageCameraManager>.Instance.IsFullScreen ? 0.5f : 1.0f;
            }
        }

        // The scale is reapplied every frame from LureInfoTbl for the current course and lure, so
        // it follows lure changes even without changeBox.
        transform.localScale = m_LureInfoTbl.getLureRangeBox((int)Singleton<GameManager>.Instance.getCourseType(), (int)Singleton<PlayerManager>.Instance.Player.CurrentEquipBassLure, -1);

        int fishIndex = Singleton<PlayerManager>.Instance.Player.TargetFishIndex;

	    // Runs only while the target-camera item flag is on and a target fish is chosen, meaning
	    // the index is not -1.
	    if (Singleton<ItemManager>.Instance.FlagCheck((int)ItemManager.ITEM_KIND.TARGET_CAMERA) && Singleton<PlayerManager>.Instance.Player.TargetFishIndex != -1)
	    {

	        // For up to three frames after changeBox, a target fish outside the new box cancels
	        // targeting and clears the index. While the fish stays inside, the counter runs down,
	        // for example 3, 2, 1, 0.
	        if (mIsChangeLureFream > 0)
	        {
	            if (!Singleton<FishManager>.Instance.checkFishBox(fishIndex))
	            {
	                Singleton<InGameGUIManager>.Instance.TargetItemCancel();
	                Singleton<PlayerManager>.Instance.Player.TargetFishIndex = -1;
	                mIsChangeLureFream = 0;
	            }
                else
	            {
	                --mIsChangeLureFream;
	            }
	        }

	        // 距離で範囲外にいたらキャンセル
	        var playerPos = transform.position;
	        var targetFishPos = Singleton<FishManager>.Instance.getFishGameObject(fishIndex).gameObject.transform.position;
	        var targetIndex = Singleton<PlayerManager>.Instance.Player.TargetFishIndex;
	        // Distance from the box centre to the target fish. At or beyond
	        // Bass3Define.MaxTargetRange, both the GUI target and the player's target camera are
	        // ended.
	        Vector3 diff = (playerPos - targetFishPos);
	        float diffDistance = diff.magnitude;

	        // 取得距離
	        if (diffDistance >= Bass3Define.MaxTargetRange)
	        {
                Singleton<InGameGUIManager>.Instance.TargetItemCancel();
	            Singleton<PlayerManager>.Instance.Player.EndTargetCamera();
            }
	    }
    }

    public void changeBox()
    {
        // Puts the box y directly at the FishHeight value, which is negative and so below y = 0,
        // and sets its scale. A later Init raycast may move it to the ground-based height.
        transform.position = new Vector3(transform.position.x, FishHeight[(int)Singleton<GameManager>.Instance.getCourseType(), (int)Singleton<PlayerManager>.Instance.Player.CurrentEquipBassLure], transform.position.z);
        transform.localScale = m_LureInfoTbl.getLureRangeBox((int)Singleton<GameManager>.Instance.getCourseType(), (int)Singleton<PlayerManager>.Instance.Player.CurrentEquipBassLure, -1);

        mIsChangeLureFream = mMaxIsChangeLureFream;
    }

    /// <summary>
    /// Places the box the same way for an explicit lure index, without arming the lure-change frame
    /// count.
    /// </summary>
    public void tutorialChangeBox(int lureNum)
    {
        transform.position = new Vector3(transform.position.x, FishHeight[(int)Singleton<GameManager>.Instance.getCourseType(), lureNum], transform.position.z);
        transform.localScale = m_LureInfoTbl.getLureRangeBox((int)Singleton<GameManager>.Instance.getCourseType(), lureNum, -1);
    }

	void OnTriggerStay(Collider other)
	{
		string name = other.gameObject.name;
	}
}
