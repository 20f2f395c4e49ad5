/*
 * Spawns the fish for an aquarium scene and hands them to the inherited schooling logic. Awake
 * measures the tank and the no-spawn area from their collider meshes and loads the fish data
 * table. If a spawn-point manager is set, Awake also draws a random order of its points. Start
 * then builds the school and turns off the tank collider. In my-tank mode the fish come from the
 * player's saved size ranking; otherwise a set number of random species is spawned, each parented
 * under the gathering object, added to _roamers and stored in mBaseWaypoints at its own index.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 水槽の魚生成クラス
/// </summary>
public class AquariumFishGenerator : SchoolController
{
    [SerializeField][Header("魚のプレハブ")]
    private FishPrefabTable m_FishPrefab;
    [SerializeField][Header("魚の集合地点")]
    private GameObject m_FishSummary;
    [SerializeField][Header("配置禁止エリア")]
    private GameObject m_ForbiddenEntry;
    [SerializeField][Header("生成する個数")]
    private int m_FishNum;
    [SerializeField][Header("マイ水槽のGUI")]
    private GameObject m_MyWaterTankGUI;
    [SerializeField, Header("生成する場所")]
    private FishCreatePosManager m_FishCreatePosManager;

    //! 水槽の半径
    private float mAquariumRadius;
    //! 配置禁止エリアの大きさ
    private float mForbiddenEntry;
    //! 水槽の高さ
    private float mAquariumHeight;
    //! 魚のデータ
    private FishExcelData mFishData;
    private int[] mCreatePosOrder;

    /// <summary>
    /// 最初の処理
    /// </summary>
    private new void Awake ()
    {
        // Both meshes are read in local space, and the largest coordinates found are scaled into
        // world sizes further down.
        Vector3[] tankVertices = gameObject.GetComponent<MeshCollider>().sharedMesh.vertices;
        Vector3[] forbiddenVertices = m_ForbiddenEntry.GetComponent<MeshCollider>().sharedMesh.vertices;

        for ( int i = 0; i < tankVertices.Length; ++i )
        {
            // The maxima start at 0, so a mesh with no positive coordinates leaves them at 0. The
            // largest x serves as the radius and the largest y as a half height that later bounds
            // y in both directions.
            mAquariumRadius = mAquariumRadius < tankVertices[i].x ? tankVertices[i].x : mAquariumRadius;
            mAquariumHeight = mAquariumHeight < tankVertices[i].y ? tankVertices[i].y : mAquariumHeight;
        }
        for ( int i = 0; i < forbiddenVertices.Length; ++i )
        {
            mForbiddenEntry = mForbiddenEntry < forbiddenVertices[i].x ? forbiddenVertices[i].x : mForbiddenEntry;
        }

        mAquariumRadius *= transform.localScale.x;
        mAquariumHeight *= transform.localScale.y;
        // The no-spawn extent is scaled by the tank's x scale and by the no-spawn object's own x
        // scale. For example, a largest vertex x of 0.5, tank scale 4 and its own scale 0.5 give
        // 1, while a tank vertex x of 0.5 at scale 4 gives a radius of 2.
        mForbiddenEntry *= transform.localScale.x * m_ForbiddenEntry.GetComponent<MeshCollider>().transform.localScale.x;
        
        Singleton<DebugManager>.Instance.DebugLog("AquariumFishGenerator:" + mAquariumRadius + " " + mForbiddenEntry);

        if( m_MyWaterTankGUI )
        {
            // The GUI is shown only when the player's my-tank flag is set; CreateAquarium also
            // needs this object to be present before it uses the saved fish.
            m_MyWaterTankGUI.SetActive(Singleton<GameManager>.Instance.PlayerData.IsMyWaterTank);
        }

        // The as cast yields null when the asset is missing or of another type; CreateFish reads
        // this table for the size classes.
        mFishData = Resources.Load("Data/FishInfo") as FishExcelData;


        if (m_FishCreatePosManager)
        {
            // Each fish num reads mCreatePosOrder[num] as its preset spawn point. Past the ten
            // points the fish share them in turn.
            mCreatePosOrder = new int[m_FishNum];
            mCreatePosOrder = Utility.MultipleRandom(10, 0, 10);
        }
    }

    // Use this for initialization
    private void Start ()
    {
        CreateAquarium();
        // Awake has already read this collider's mesh, so turning the collider off after spawning
        // leaves the measured sizes as they are.
        gameObject.GetComponent<MeshCollider>().enabled = false;
    }

    /// <summary>
    /// 水槽生成
    /// </summary>
    private void CreateAquarium()
    {

        // Saved fish are used only when both the flag and the GUI object are present; otherwise
        // m_FishNum random fish are made.
        if (Singleton<GameManager>.Instance.PlayerData.IsMyWaterTank && m_MyWaterTankGUI)
        {
            int num = Singleton<GameManager>.Instance.PlayerData.GetFishNum();

            // These inherited arrays must be sized before spawning, since each spawn writes
            // mBaseWaypoints at its own index.
            mBaseWaypoints = new Vector3[num];
            mPosBuffer = new Vector3[num];

            for ( int i = 0; i < num; ++i )
            {
                // FishSizeRankingList must hold at least GetFishNum() entries; entry i gives the
                // species and length of fish i.
                CreateFish(i, Singleton<GameManager>.Instance.PlayerData.FishSizeRankingList[i]);
            }
        }
        else
        {
            mBaseWaypoints = new Vector3[m_FishNum];
            mPosBuffer = new Vector3[m_FishNum];

            for (int i = 0; i < m_FishNum; ++i)
            {
                RandomCreateFish(i);
            }
        }
    }

    /// <summary>
    /// 魚をランダムで生成する
    /// </summary>
    /// <param name="num">生成する個数</param>
    private void RandomCreateFish(int num)
    {
        // Utility.Random leaves out its upper bound, so every prefab is as likely.
        int nFish = Mathf.Clamp(Utility.Random(0, m_FishPrefab.FishPrefab.Length), 0, m_FishPrefab.FishPrefab.Length - 1);
        float angle = Utility.Random( -180, 180 );
        float angle_h = angle * Mathf.Deg2Rad;
        Vector3 rot = new Vector3(Mathf.Cos(angle_h), Mathf.Sin(angle_h),0 );


        //! 生成する場所を決める
        int nFlag = Utility.Random(0, 2);
        int nFlag2 = Utility.Random(0, 2);
        // Each coin flip maps 0 to -1 and 1 to +1, choosing the sign of the bounds for z here and
        // for x below.
        float rangeFlag = nFlag == 0 ? -1 : 1;
        float rangeFlag2 = nFlag2 == 0 ? -1 : 1;
        // x and z are drawn with bounds running from the scaled no-spawn extent to the tank radius
        // on the chosen side, and y across the full height. For example, radius 2, extent 1 and a
        // -1 flag give bounds -2 and -1.
        Vector3 pos = new Vector3(Utility.Random(mAquariumRadius * rangeFlag2, mForbiddenEntry * rangeFlag2),
                                  Utility.Random(-mAquariumHeight, mAquariumHeight),
                                  Utility.Random(mAquariumRadius * rangeFlag, mForbiddenEntry * rangeFlag));
        nFlag = Utility.Random(0, 2);
        nFlag2 = Utility.Random(0, 2);
        rangeFlag = nFlag == 0 ? -1 : 1;

        float height = pos.y;
        // The height is kept aside and y is cleared so that normalizing yields a purely horizontal
        // direction.
        pos.y = 0;

        // The point lies along that horizontal direction at a drawn distance with the same bounds.
        // A -1 flag makes the distance negative and mirrors the point through the tank centre.
        Vector3 massPos = transform.position + pos.normalized * Utility.Random(mAquariumRadius * rangeFlag, mForbiddenEntry * rangeFlag);

        if (m_FishCreatePosManager)
        {
            // A preset point replaces the computed position entirely, but the sampled height is
            // still added below.
            massPos = m_FishCreatePosManager.FishCreatePos[mCreatePosOrder[num % mCreatePosOrder.Length]].position;
        }

        // The height offset is added to the base y, which is either the tank centre's y or the
        // preset point's y.
        massPos.y = height + massPos.y;


        // Fish are created as children of the gathering object, with zero rotation.
        Fish fish = Instantiate(m_FishPrefab.FishPrefab[nFish],
                                massPos,
                                Quaternion.Euler(Vector3.zero), m_FishSummary.transform);
        SchoolChild schoolChild = fish.GetComponent<SchoolChild>();
        schoolChild._spawner = this;
        // FishNumber matches the fish's index in mBaseWaypoints and in _roamers, and
        // ChangeBassPoint relies on that match.
        schoolChild.FishNumber = num;
        schoolChild.basePos = massPos;
        _roamers.Add(schoolChild);

        //! 子どもの親をセットする
        AddChildToParent(schoolChild.transform);

        //! 配置した位置を記憶
        mBaseWaypoints[num] = massPos;

        // The wander area is set to the tank radius; every spawn writes the same value.
        mBaseArea = mAquariumRadius;
    }

    /// <summary>
    /// 魚を生成する
    /// </summary>
    /// <param name="num">生成する数</param>
    /// <param name="info">魚の位置、名前、大きさのデータ</param>
    private void CreateFish(int num, SaveData.PlayerData.FishSizeRanking info)
    {
        //! ランダムに方向、ポジションを決める
        float angle = Utility.Random(-180, 180);
        float angle_h = angle * Mathf.Deg2Rad;
        Vector3 rot = new Vector3(Mathf.Cos(angle_h), Mathf.Sin(angle_h), 0);


        //! 生成する場所を決める
        int nFlag = Utility.Random(0, 2);
        int nFlag2 = Utility.Random(0, 2);
        float rangeFlag = nFlag == 0 ? -1 : 1;
        float rangeFlag2 = nFlag2 == 0 ? -1 : 1;
        Vector3 pos = new Vector3(Utility.Random(mAquariumRadius * rangeFlag2, mForbiddenEntry * rangeFlag2),
                                  Utility.Random(-mAquariumHeight, mAquariumHeight),
                                  Utility.Random(mAquariumRadius * rangeFlag, mForbiddenEntry * rangeFlag));
        nFlag = Utility.Random(0, 2);
        nFlag2 = Utility.Random(0, 2);
        rangeFlag = nFlag == 0 ? -1 : 1;

        float height = pos.y;
        pos.y = 0;

        // Unlike RandomCreateFish, saved fish ignore the preset spawn points and always take the
        // sampled position around the centre.
        Vector3 massPos = transform.position + pos.normalized * Utility.Random(mAquariumRadius * rangeFlag, mForbiddenEntry * rangeFlag);

        massPos.y = height + massPos.y;

        //! 魚のサイズを決める
        SchoolChild.SizeType size_type = SchoolChild.SizeType.Monster;
        // Walk the size classes from Small down to Monster and take the first whose Total is at
        // least the fish length. If none qualifies, the fish stays Monster.
        for (int i = (int)SchoolChild.SizeType.Small; i > -1; i--)
        {
            // info.Fish indexes both this data table and the prefab table below, so the two must
            // share the species order. For example, if the Small entry's Total is below the fish
            // length but the next lower index's Total reaches it, that lower index is taken.
            float size_total = mFishData.BassFishData[(int)info.Fish].SizeRange[i].Total;
            if (size_total >= info.FishLength)
            {
                size_type = (SchoolChild.SizeType)i;
                break;
            }
        }

        //! 水槽に魚を生成
        Fish fish = Instantiate(m_FishPrefab.FishPrefab[(int)info.Fish],
                                massPos,
                                Quaternion.Euler(Vector3.zero), m_FishSummary.transform);
        SchoolChild schoolChild = fish.GetComponent<SchoolChild>();
        schoolChild._spawner = this;
        schoolChild.FishNumber = num;
        schoolChild.basePos = massPos;
        // The size class found above is applied to the new instance before it joins _roamers.
        schoolChild.setSizeType(size_type);
        _roamers.Add(schoolChild);

        //! 子どもの親をセットする
        AddChildToParent(schoolChild.transform);

        //! 配置した位置を記憶
        mBaseWaypoints[num] = massPos;
        mBaseArea = mAquariumRadius;
    }

    /// <summary>
    /// ポイントを変更する
    /// </summary>
    public void ChangeBassPoint()
    {
        // Every existing fish is moved to a freshly drawn spot using the same sampling as
        // RandomCreateFish; no fish are created or destroyed.
        for (int i = 0; i < _roamers.Count; ++i)
        {
            int nFish = Mathf.Clamp(Utility.Random(0, m_FishPrefab.FishPrefab.Length), 0, m_FishPrefab.FishPrefab.Length - 1);
            float angle = Utility.Random(-180, 180);
            float angle_h = angle * Mathf.Deg2Rad;
            Vector3 rot = new Vector3(Mathf.Cos(angle_h), Mathf.Sin(angle_h), 0);


            //! 生成する場所を決める
            int nFlag = Utility.Random(0, 2);
            int nFlag2 = Utility.Random(0, 2);
            float rangeFlag = nFlag == 0 ? -1 : 1;
            float rangeFlag2 = nFlag2 == 0 ? -1 : 1;
            Vector3 pos = new Vector3(Utility.Random(mAquariumRadius * rangeFlag2, mForbiddenEntry * rangeFlag2),
                                      Utility.Random(-mAquariumHeight, mAquariumHeight),
                                      Utility.Random(mAquariumRadius * rangeFlag, mForbiddenEntry * rangeFlag));
            nFlag = Utility.Random(0, 2);
            nFlag2 = Utility.Random(0, 2);
            rangeFlag = nFlag == 0 ? -1 : 1;

            float height = pos.y;
            pos.y = 0;

            Vector3 massPos = transform.position + pos.normalized * Utility.Random(mAquariumRadius * rangeFlag, mForbiddenEntry * rangeFlag);


            if (m_FishCreatePosManager)
            {
                // Uses index i into mCreatePosOrder, the same mapping each fish got at creation.
                massPos = m_FishCreatePosManager.FishCreatePos[mCreatePosOrder[i % mCreatePosOrder.Length]].position;
            }
            massPos.y = height + massPos.y;

            // basePos is cleared to zero here, whereas spawning set it to the spawn point.
            _roamers[i].basePos = Vector3.zero;

            // The fish is placed directly at the new point rather than moved there over time.
            _roamers[i].transform.position = massPos;

            //! 配置した位置を記憶
            mBaseWaypoints[i] = massPos;
            // The new base point is stored before this call, so it is already updated if the fish
            // reads it while picking new waypoints.
            _roamers[i].SetRandomWaypointMulti();

        }

        mBaseArea = mAquariumRadius;
    }

    /// <summary>
    /// ボタンが押されたときの処理
    /// </summary>
    private void PushChange()
    {
        //SEを再生
        Singleton<SoundManager>.Instance.PlaySE("seButton");

        //! マイ水槽フラグ変更
        Singleton<GameManager>.Instance.PlayerData.IsMyWaterTank = !Singleton<GameManager>.Instance.PlayerData.IsMyWaterTank;

        // IsAboutAquarium is raised only when switching into my-tank mode, not when leaving it.
        if (Singleton<GameManager>.Instance.PlayerData.IsMyWaterTank)
        {
            Singleton<GameManager>.Instance.IsAboutAquarium = true;
        }

        //! 変更したか
        Singleton<GameManager>.Instance.IsChangeAquarium = true;

        //! シーンを更新
        Singleton<GameManager>.Instance.Save();
        // Saving comes before the scene load, so the toggled flag is stored before the scene is
        // left.
        Singleton<GameManager>.Instance.LoadNextScene("MainMenu");
    }
}
