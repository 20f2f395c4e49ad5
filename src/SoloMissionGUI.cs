/*
 * Builds and refreshes the solo-mission HUD, one panel per mission condition, from the mission
 * record that GameManager holds. Start runs only during a solo mission. It picks the panel for the
 * condition type, writes the required values, starts each current count at zero, sets the fish
 * icons and registers icon and frame buttons through InitButton. UpdateScore rewrites the current
 * counts from PlayerManager, and Update refreshes the remaining-cast count every frame.
 * HideSoloMissionUi toggles whichever panel Start chose. PushFishInfoButton maps a pressed button
 * back to its target fish through the pairs InitButton stored and opens the TargetInfo popup.
 */
using UnityEngine;
using UnityEngine.UI;
using BelveVia;

/// <summary>
/// ミッションGUI管理クラス
/// </summary>
public class SoloMissionGUI : Singleton<SoloMissionGUI>
{
    //ミッションの種類毎に親オブジェクトを用意しておく
    [HeaderAttribute("/==========数釣り==============/", order = 0)]
    [SerializeField]
    GameObject mFishNum;//1つの場合と2つの場合でUIが変化するので、それを読み込む
    [HeaderAttribute("数釣りフレーム", order = 1)]
    [SerializeField]
    private FishNumFrame[] m_FishNumFrame;

    [HeaderAttribute("/==========魚種釣り==============/")]
    [SerializeField]
    GameObject mFishKindNum;
    /// <summary>
    /// Slots for the caught-kinds panel. Start disables every slot at index necessaryFishNum or
    /// higher, so only the required number stays visible.
    /// </summary>
    [SerializeField]
    private GameObject[] m_FishKindIconObject;
    [HeaderAttribute("/==========総重量==============/")]
    [SerializeField]
    GameObject mTotalWeight;
    /// <summary>
    /// Shows the caught weight. Start writes it as "0.00", and UpdateScore rewrites it with two
    /// decimals.
    /// </summary>
    [SerializeField]
    private Text mTotalWeightNow;
    [SerializeField]
    private Text mTotalWeightNecessary;
    [SerializeField]
    AutoTextSetter mTotalWeightFishKind;//魚種名
    /// <summary>
    /// Registered with InitButton at index 0 together with the sprite's own button when the target
    /// is a specific fish.
    /// </summary>
    [SerializeField]
    tk2dButton mTotalWeightFrameButton;
    [SerializeField]
    tk2dSprite m_TotalWeightIconSprite;
    [HeaderAttribute("/===========重量制限=============/")]
    [SerializeField]
    GameObject mOverWeight;//たまに2つになったりする
    /// <summary>
    /// One frame per target for the weight-threshold panel. Element 1 is hidden when there is only
    /// one target.
    /// </summary>
    [SerializeField]
    [HeaderAttribute("必要な数値")]
    private FishNumFrame[] mOverWeightParameter;

    [HeaderAttribute("/===========キャスティング回数=============/")]
    [SerializeField]
    GameObject mCastingNum;
    /// <summary>
    /// Remaining casts, computed as castingRestriction minus the player's cast count. Update and
    /// UpdateScore both rewrite it, and nothing clamps the value at zero.
    /// </summary>
    [SerializeField]
    private Text mCastingNumResidue;

    [HeaderAttribute("/===========大きさ釣り=============/")]
    [SerializeField]
    GameObject m_OverSize;//たまに2つになったりする
    /// <summary>
    /// One frame per target for the size-threshold panel. Element 1 is hidden when there is only
    /// one target.
    /// </summary>
    [SerializeField]
    [HeaderAttribute("必要な数値")]
    private FishNumFrame[] m_OverSizeParameter;

    [HeaderAttribute("/===========ボス釣り=============/")]
    [SerializeField]
    GameObject m_Boss;
    /// <summary>
    /// A single frame, because the boss panel always reads target 0. Its current count is the
    /// number of Monster-size fish caught.
    /// </summary>
    [SerializeField]
    [HeaderAttribute("必要な数値")]
    private FishNumFrame m_BossParameter;

    //-----------------------------------------------------------------//
    //-----------------------------------------------------------------//
    //-----------------------------------------------------------------//

    private const string fileName = "common/fish_name_";
    private const string fileNameAny = "common/fish_name_any";
    private const string fileNameSpecies = "common/fish_name_species";
    [HeaderAttribute("/===========その他=============/")]
    [SerializeField]
    [HeaderAttribute("魚のアイコンの名前")]
    string m_FishIconName;
    /// <summary>
    /// Created only by Start in the caught-kinds case, sized to necessaryFishNum. It stays null
    /// otherwise, and UpdateScore indexes it only in that same case.
    /// </summary>
    tk2dSprite[] m_FishKindIconSprite;

    /// <summary>
    /// Pairs the icon and frame GameObjects of one target. PushFishInfoButton compares a pressed
    /// button against these by reference.
    /// </summary>
    private struct FishInfoButton
    {
        public GameObject FrameButton;
        public GameObject IconButton;
    }
    /// <summary>
    /// Holds one entry per target fish. InitButton writes the entry at targetIndex, so it must be 0
    /// or 1. PushFishInfoButton reads the entries back in target order.
    /// </summary>
    private FishInfoButton[] mFishInfoButton = new FishInfoButton[2];

    /// <summary>
    /// Shared layout for the count, weight-threshold, size-threshold and boss frames. The two
    /// parameter texts are filled only for the weight and size frames.
    /// </summary>
    [System.Serializable]
    private struct FishNumFrame
    {
        [HeaderAttribute("親フレーム")]
        [SerializeField]
        public GameObject m_FishNumFrame;
        [HeaderAttribute("現在の数")]
        [SerializeField]
        public Text mFishNumNow;
        [HeaderAttribute("必要な数")]
        [SerializeField]
        public Text mFishNumNecessary;
        [HeaderAttribute("魚の画像")]
        [SerializeField]
        public tk2dSprite mFishNumKindSprite;
        [HeaderAttribute("フレームの画像")]
        [SerializeField]
        public tk2dButton mFrameButton;

        [HeaderAttribute("/==========以下他のパラメーター==============/",order=0)]
        [HeaderAttribute("現在の数値", order = 1)]
        [SerializeField]
        public Text mFishParameterNow;
        [HeaderAttribute("必要な数値")]
        [SerializeField]
        public Text mFishParameterNecessary;
    }

    // Use this for initialization
    void Start()
    {
        // Panels start hidden, and nothing is shown unless the game is in a mission and it is a
        // solo mission. Every branch reads targetFishName[0], so the array must hold at least one
        // entry or an IndexOutOfRangeException is thrown.
        if (GameManager.Instance.GameStatus == GameManager.GameStatusNum.Mission)
        {
            // The starting "now" value for every count label, since nothing has been caught when
            // the HUD is built.
            int anNowNum = 0;
            float to_length = 0;
            MissionInfoTbl.MissionInfo MissionInfo = Singleton<GameManager>.Instance.GetMissionInformation;
            if (MissionInfo.missionType == GameManager.MissionType.SoloMisson)
            {
                float to_weight = 0;
                switch (MissionInfo.conditionType)
                {
                    case GameManager.ConditionType.Solo_FishNum:
                        // The two-target layout is used only when a fish condition is set and
                        // exactly two targets are given. Every other shape uses frame 0 alone.
                        if (MissionInfo.fishConditionType != GameManager.FishConditionType.Null &&
                            MissionInfo.targetFishName.Length == 2)
                        {
                            mFishNum.SetActive(true);
                            for (int i = 0; i < MissionInfo.targetFishName.Length; i++)
                            {
                                m_FishNumFrame[i].mFishNumNow.text = anNowNum.ToString();
                                m_FishNumFrame[i].mFishNumNecessary.text = MissionInfo.necessaryFishNum.ToString();
                                if (MissionInfo.targetFishName[i] == FishManager.FishType.Any)
                                {
                                    // An Any target gets the generic icon and no button
                                    // registration, so pressing it opens no info popup. Its scale
                                    // is reset to one for the generic sprite.
                                    m_FishNumFrame[i].mFishNumKindSprite.SetSprite(Singleton<DefineTable>.Instance.FishParame.FishIconNonName + @"none");
                                    m_FishNumFrame[i].mFishNumKindSprite.transform.localScale = Vector3.one;

                                }
                                else
                                {
                                    // Sprite name is the table prefix plus the type number padded
                                    // to two digits, so type 3 becomes prefix + "03".
                                    m_FishNumFrame[i].mFishNumKindSprite.SetSprite(Singleton<DefineTable>.Instance.FishParame.FishIconName + ((int)MissionInfo.targetFishName[i]).ToString("D2"));
                                    // The icon sprite must carry a tk2dButton. If it does not,
                                    // GetComponent returns null and InitButton throws when it
                                    // subscribes.
                                    InitButton(m_FishNumFrame[i].mFishNumKindSprite.GetComponent<tk2dButton>(), m_FishNumFrame[i].mFrameButton, i);
                                }
                            }
                        }
                        else
                        {
                            // Single-target layout: frame 0 is filled and frame 1 is hidden.
                            if (MissionInfo.targetFishName[0] != FishManager.FishType.Any)
                            {
                                mFishNum.SetActive(true);
                                m_FishNumFrame[0].mFishNumNow.text = anNowNum.ToString();
                                m_FishNumFrame[0].mFishNumNecessary.text = MissionInfo.necessaryFishNum.ToString();
                                if (MissionInfo.targetFishName[0] == FishManager.FishType.Any)
                                {
                                    m_FishNumFrame[0].mFishNumKindSprite.SetSprite(Singleton<DefineTable>.Instance.FishParame.FishIconNonName + @"none");
                                    m_FishNumFrame[0].mFishNumKindSprite.transform.localScale = Vector3.one;

                                }
                                else
                                {
                                    m_FishNumFrame[0].mFishNumKindSprite.SetSprite(Singleton<DefineTable>.Instance.FishParame.FishIconName + ((int)MissionInfo.targetFishName[0]).ToString("D2"));
                                    InitButton(m_FishNumFrame[0].mFishNumKindSprite.GetComponent<tk2dButton>(), m_FishNumFrame[0].mFrameButton, 0);
                                }
                                m_FishNumFrame[1].m_FishNumFrame.SetActive(false);
                            }
                            else
                            {
                                mFishNum.SetActive(true);
                                m_FishNumFrame[0].mFishNumNow.text = anNowNum.ToString();
                                m_FishNumFrame[0].mFishNumNecessary.text = MissionInfo.necessaryFishNum.ToString();
                                if (MissionInfo.targetFishName[0] == FishManager.FishType.Any)
                                {
                                    m_FishNumFrame[0].mFishNumKindSprite.SetSprite(Singleton<DefineTable>.Instance.FishParame.FishIconNonName + @"none");
                                    m_FishNumFrame[0].mFishNumKindSprite.transform.localScale = Vector3.one;

                                }
                                else
                                {
                                    m_FishNumFrame[0].mFishNumKindSprite.SetSprite(Singleton<DefineTable>.Instance.FishParame.FishIconName + ((int)MissionInfo.targetFishName[0]).ToString("D2"));
                                    InitButton(m_FishNumFrame[0].mFishNumKindSprite.GetComponent<tk2dButton>(), m_FishNumFrame[0].mFrameButton, 0);
                                }
                                m_FishNumFrame[1].m_FishNumFrame.SetActive(false);
                            }
                        }
                        break;
                    // Same as Solo_FishNum, except that a lone Any target switches to the
                    // caught-kinds panel instead of a count frame.
                    case GameManager.ConditionType.Solo_FishNumKide:
                        if (MissionInfo.fishConditionType != GameManager.FishConditionType.Null &&
                            MissionInfo.targetFishName.Length == 2)
                        {
                            mFishNum.SetActive(true);
                            for (int i = 0; i < MissionInfo.targetFishName.Length; i++)
                            {
                                m_FishNumFrame[i].mFishNumNow.text = anNowNum.ToString();
                                m_FishNumFrame[i].mFishNumNecessary.text = MissionInfo.necessaryFishNum.ToString();
                                if (MissionInfo.targetFishName[i] == FishManager.FishType.Any)
                                {
                                    m_FishNumFrame[i].mFishNumKindSprite.SetSprite(Singleton<DefineTable>.Instance.FishParame.FishIconNonName + @"none");

                                }
                                else
                                {
                                    m_FishNumFrame[i].mFishNumKindSprite.SetSprite(Singleton<DefineTable>.Instance.FishParame.FishIconName + ((int)MissionInfo.targetFishName[i]).ToString("D2"));
                                    InitButton(m_FishNumFrame[i].mFishNumKindSprite.GetComponent<tk2dButton>(), m_FishNumFrame[i].mFrameButton, i);
                                }
                            }
                        }
                        else
                        {
                            if (MissionInfo.targetFishName[0] != FishManager.FishType.Any)
                            {
                                mFishNum.SetActive(true);
                                m_FishNumFrame[0].mFishNumNow.text = anNowNum.ToString();
                                m_FishNumFrame[0].mFishNumNecessary.text = MissionInfo.necessaryFishNum.ToString();
                                if (MissionInfo.targetFishName[0] == FishManager.FishType.Any)
                                {
                                    m_FishNumFrame[0].mFishNumKindSprite.SetSprite(Singleton<DefineTable>.Instance.FishParame.FishIconNonName + @"none");

                                }
                                else
                                {
                                    m_FishNumFrame[0].mFishNumKindSprite.SetSprite(Singleton<DefineTable>.Instance.FishParame.FishIconName + ((int)MissionInfo.targetFishName[0]).ToString("D2"));
                                    InitButton(m_FishNumFrame[0].mFishNumKindSprite.GetComponent<tk2dButton>(), m_FishNumFrame[0].mFrameButton, 0);
                                }
                                m_FishNumFrame[1].m_FishNumFrame.SetActive(false);
                            }
                            else
                            {
                                // Caught-kinds case: no specific fish is required, and the panel
                                // shows one icon slot per kind still needed.
                                mFishKindNum.SetActive(true);
                                // Walks down from the last slot and disables each one above the
                                // required count. With 5 slots and necessaryFishNum 3, slots 4 and
                                // 3 are turned off and slots 0 to 2 stay on.
                                for (int i = (m_FishKindIconObject.Length - 1); i > MissionInfo.necessaryFishNum - 1; i--)
                                {
                                    m_FishKindIconObject[i].SetActive(false);
                                }
                                m_FishKindIconSprite = new tk2dSprite[MissionInfo.necessaryFishNum];
                                // necessaryFishNum must not exceed the number of slots, or
                                // indexing m_FishKindIconObject throws. Each slot must also have a
                                // child named "fishIcon" carrying a tk2dSprite.
                                for (int i = 0; i < m_FishKindIconSprite.Length; i++)
                                {
                                    m_FishKindIconSprite[i] = m_FishKindIconObject[i].transform.Find("fishIcon").GetComponent<tk2dSprite>();
                                }
                            }
                        }
                        break;
                    case GameManager.ConditionType.Solo_FishTotalWeigtht:
                        mTotalWeight.SetActive(true);
                        // to_weight is still 0 here, so the current-weight label starts as "0.00".
                        mTotalWeightNow.text = to_weight.ToString("f2");
                        to_weight = MissionInfo.fishGrossWeight;
                        // The required weight is truncated to int before GetLbsToGlamb, so any
                        // fraction is dropped before conversion.
                        to_weight = GameManager.Instance.LocalizeInfo.GetLbsToGlamb((int)to_weight);
                        mTotalWeightNecessary.text = to_weight.ToString("f2");
                        if (MissionInfo.targetFishName[0] == FishManager.FishType.Any)
                        {
                            m_TotalWeightIconSprite.SetSprite(Singleton<DefineTable>.Instance.FishParame.FishIconNonName + @"none");
                            m_TotalWeightIconSprite.transform.localScale = Vector3.one;

                        }
                        else
                        {
                            m_TotalWeightIconSprite.SetSprite(Singleton<DefineTable>.Instance.FishParame.FishIconName + ((int)MissionInfo.targetFishName[0]).ToString("D2"));
                            InitButton(m_TotalWeightIconSprite.GetComponent<tk2dButton>(), mTotalWeightFrameButton, 0);
                        }
                        break;
                    case GameManager.ConditionType.Solo_FishWeigthtThatsAll:
                        // The loop below fills one frame per target, so the frame array must be at
                        // least as long as targetFishName.
                        mOverWeight.SetActive(true);
                        // The second frame is hidden when there is a single target.
                        if (MissionInfo.targetFishName.Length < 2)
                        {
                            mOverWeightParameter[1].m_FishNumFrame.SetActive(false);
                        }
                        to_weight = MissionInfo.necessaryFishWeight;
                        // The converted threshold is computed once and written into every target's
                        // frame. Unlike the total-weight panel, it uses the default ToString
                        // format rather than two decimals.
                        to_weight = GameManager.Instance.LocalizeInfo.GetLbsToGlamb((int)to_weight);
                        for (int i = 0; i < MissionInfo.targetFishName.Length; i++)
                        {
                            mOverWeightParameter[i].mFishParameterNecessary.text = to_weight.ToString();
                            mOverWeightParameter[i].mFishNumNow.text = anNowNum.ToString();
                            mOverWeightParameter[i].mFishNumNecessary.text = MissionInfo.necessaryFishNum.ToString();
                            if (MissionInfo.targetFishName[i] == FishManager.FishType.Any)
                            {
                                mOverWeightParameter[i].mFishNumKindSprite.SetSprite(Singleton<DefineTable>.Instance.FishParame.FishIconNonName + @"none");
                                mOverWeightParameter[i].mFishNumKindSprite.transform.localScale = Vector3.one;

                            }
                            else
                            {
                                mOverWeightParameter[i].mFishNumKindSprite.SetSprite(Singleton<DefineTable>.Instance.FishParame.FishIconName + ((int)MissionInfo.targetFishName[i]).ToString("D2"));
                                InitButton(mOverWeightParameter[i].mFishNumKindSprite.GetComponent<tk2dButton>(), mOverWeightParameter[i].mFrameButton, i);
                            }
                        }
                        break;
                    case GameManager.ConditionType.Solo_FishSize:
                        m_OverSize.SetActive(true);
                        if (MissionInfo.targetFishName.Length < 2)
                        {
                            m_OverSizeParameter[1].m_FishNumFrame.SetActive(false);
                        }
                        for (int i = 0; i < MissionInfo.targetFishName.Length; i++)
                        {
                            m_OverSizeParameter[i].mFishNumNow.text = anNowNum.ToString();
                            m_OverSizeParameter[i].mFishNumNecessary.text = MissionInfo.necessaryFishNum.ToString();
                            // Reassigned on every pass so the conversion below starts from the raw
                            // value each time and is never applied to an already converted number.
                            to_length = MissionInfo.necessaryFishLength;

                            // US or English.
                            if (LanguageManager.Instance.CheckUSAEnglish())
                            {
                                // Only US English converts the length, and the flag tells
                                // GetFtToLength whether the target is a specific fish. Other
                                // languages show necessaryFishLength as it is.
                                to_length = GameManager.Instance.LocalizeInfo.GetFtToLength((int)to_length, MissionInfo.targetFishName[i] != FishManager.FishType.Any);
                            }

                            m_OverSizeParameter[i].mFishParameterNecessary.text = to_length.ToString();
                            if (MissionInfo.targetFishName[i] == FishManager.FishType.Any)
                            {
                                m_OverSizeParameter[i].mFishNumKindSprite.SetSprite(Singleton<DefineTable>.Instance.FishParame.FishIconNonName + @"none");
                                m_OverSizeParameter[i].mFishNumKindSprite.transform.localScale = Vector3.one;

                            }
                            else
                            {
                                m_OverSizeParameter[i].mFishNumKindSprite.SetSprite(Singleton<DefineTable>.Instance.FishParame.FishIconName + ((int)MissionInfo.targetFishName[i]).ToString("D2"));
                                InitButton(m_OverSizeParameter[i].mFishNumKindSprite.GetComponent<tk2dButton>(), m_OverSizeParameter[i].mFrameButton, i);
                            }
                        }
                        break;
                    case GameManager.ConditionType.BossMission:
                        m_Boss.SetActive(true);
                        // activeInHierarchy is false if any ancestor is inactive, but only the
                        // direct parent is switched on here.
                        if (m_Boss.transform.parent.gameObject.activeInHierarchy == false)
                        {
                            m_Boss.transform.parent.gameObject.SetActive(true);
                        }
                        m_BossParameter.mFishNumNow.text = anNowNum.ToString();
                        m_BossParameter.mFishNumNecessary.text = MissionInfo.necessaryFishNum.ToString();
                        if (MissionInfo.targetFishName[0] == FishManager.FishType.Any)
                        {
                            m_BossParameter.mFishNumKindSprite.SetSprite(Singleton<DefineTable>.Instance.FishParame.FishIconNonName + @"none");

                        }
                        else
                        {
                            m_BossParameter.mFishNumKindSprite.SetSprite(Singleton<DefineTable>.Instance.FishParame.FishIconName + ((int)MissionInfo.targetFishName[0]).ToString("D2"));
                            InitButton(m_BossParameter.mFishNumKindSprite.GetComponent<tk2dButton>(), m_BossParameter.mFrameButton, 0);
                        }
                        break;
                }
                // The cast-limit panel appears only for a positive restriction, and it starts at
                // the full restriction.
                if (MissionInfo.castingRestriction > 0)
                {
                    mCastingNum.SetActive(true);
                    mCastingNumResidue.text = MissionInfo.castingRestriction.ToString();
                }
            }
        }
    }

    /// <summary>
    /// Keeps the remaining-cast label current every frame. For example, a limit of 10 after 4 casts
    /// shows "6".
    /// </summary>
    void Update()
    {
        if (GameManager.Instance.GameStatus == GameManager.GameStatusNum.Mission)
        {
            MissionInfoTbl.MissionInfo MissionInfo = Singleton<GameManager>.Instance.GetMissionInformation;

            if (MissionInfo.missionType == GameManager.MissionType.SoloMisson &&
                MissionInfo.castingRestriction > 0)
            {
                int anPlayerCastingNum = PlayerManager.Instance.Player.GetCastingNum();
                mCastingNumResidue.text = (MissionInfo.castingRestriction - anPlayerCastingNum).ToString();
            }

        }
    }

    /// <summary>
    /// Subscribes PushFishInfoButton to both buttons and records their GameObjects under the target
    /// index. A second call for the same button adds a second subscription.
    /// </summary>
    void InitButton(tk2dButton Icon, tk2dButton Frame, int targetIndex)
    {
        Icon.ButtonPressedEvent += new tk2dButton.ButtonHandlerDelegate(PushFishInfoButton);
        Frame.ButtonPressedEvent += new tk2dButton.ButtonHandlerDelegate(PushFishInfoButton);
        mFishInfoButton[targetIndex] = new FishInfoButton();
        mFishInfoButton[targetIndex].IconButton = Icon.gameObject;
        mFishInfoButton[targetIndex].FrameButton = Frame.gameObject;

    }

    /// <summary>
    /// 釣った魚の入った魚籠のスクリプトからゲームマネージャーの値を読み込んでたり、魚の匹数、しきい値などの処理
    /// </summary>
	public void UpdateScore()
    {
        // Mirrors Start's branching so each current-count label lands in the frame Start filled
        // for the same target.
        if (GameManager.Instance.GameStatus == GameManager.GameStatusNum.Mission)
        {
            MissionInfoTbl.MissionInfo MissionInfo = Singleton<GameManager>.Instance.GetMissionInformation;

            if (MissionInfo.missionType == GameManager.MissionType.SoloMisson)
            {
                switch (MissionInfo.conditionType)
                {
                    case GameManager.ConditionType.Solo_FishNum:
                        if (MissionInfo.fishConditionType != GameManager.FishConditionType.Null &&
                            MissionInfo.targetFishName.Length == 2)
                        {
                            for (int i = 0; i < MissionInfo.targetFishName.Length; i++)
                            {
                                if (MissionInfo.targetFishName[i] == FishManager.FishType.Any)
                                {
                                    // An Any target counts every caught fish. A specific target
                                    // counts only that type.
                                    m_FishNumFrame[i].mFishNumNow.text = PlayerManager.Instance.getFishNum().ToString();
                                }
                                else
                                {
                                    m_FishNumFrame[i].mFishNumNow.text = PlayerManager.Instance.getFishNum(MissionInfo.targetFishName[i]).ToString();
                                }
                            }
                        }
                        else
                        {
                            if (MissionInfo.targetFishName[0] == FishManager.FishType.Any)
                            {
                                m_FishNumFrame[0].mFishNumNow.text = PlayerManager.Instance.getFishNum().ToString();
                            }
                            else
                            {
                                m_FishNumFrame[0].mFishNumNow.text = PlayerManager.Instance.getFishNum(MissionInfo.targetFishName[0]).ToString();
                            }

                        }
                        break;
                    case GameManager.ConditionType.Solo_FishNumKide:
                        if (MissionInfo.fishConditionType != GameManager.FishConditionType.Null &&
                            MissionInfo.targetFishName.Length == 2)
                        {
                            for (int i = 0; i < MissionInfo.targetFishName.Length; i++)
                            {
                                if (MissionInfo.targetFishName[i] == FishManager.FishType.Any)
                                {
                                    m_FishNumFrame[i].mFishNumNow.text = PlayerManager.Instance.getFishNum().ToString();
                                }
                                else
                                {
                                    m_FishNumFrame[i].mFishNumNow.text = PlayerManager.Instance.getFishNum(MissionInfo.targetFishName[i]).ToString();
                                }
                            }
                        }
                        else
                        {
                            if (MissionInfo.targetFishName[0] != FishManager.FishType.Any)
                            {
                                if (MissionInfo.targetFishName[0] == FishManager.FishType.Any)
                                {
                                    m_FishNumFrame[0].mFishNumNow.text = PlayerManager.Instance.getFishNum().ToString();
                                }
                                else
                                {
                                    m_FishNumFrame[0].mFishNumNow.text = PlayerManager.Instance.getFishNum(MissionInfo.targetFishName[0]).ToString();
                                }
                            }
                            else
                            {
                                // Refreshes the kind icons in catch order from PlayerManager.
                                // getFishKindNum() must not exceed the slots Start allocated, or
                                // indexing throws.
                                for (int i = 0; i < PlayerManager.Instance.getFishKindNum(); i++)
                                {
                                    m_FishKindIconSprite[i].SetSprite(m_FishIconName + ((int)PlayerManager.Instance.getFishKindType(i)).ToString("D2"));
                                }
                            }
                        }
                        break;
                    case GameManager.ConditionType.Solo_FishTotalWeigtht:

                        if (MissionInfo.targetFishName[0] == FishManager.FishType.Any)
                        {
                            mTotalWeightNow.text = PlayerManager.Instance.getTotalWeight().ToString("f2");
                        }
                        else
                        {
                            mTotalWeightNow.text = PlayerManager.Instance.getTotalWeight(MissionInfo.targetFishName[0]).ToString("f2");
                        }
                        break;
                    case GameManager.ConditionType.Solo_FishWeigthtThatsAll:

                        for (int i = 0; i < MissionInfo.targetFishName.Length; i++)
                        {
                            if (MissionInfo.targetFishName[i] == FishManager.FishType.Any)
                            {
                                // Counts the caught fish that meet the converted weight threshold,
                                // all fish for an Any target and that type otherwise.
                                mOverWeightParameter[i].mFishNumNow.text = PlayerManager.Instance.getFishNum(
                                    Singleton<GameManager>.Instance.LocalizeInfo.GetLbsToGlamb(MissionInfo.necessaryFishWeight)
                                    ).ToString();
                            }
                            else
                            {
                                mOverWeightParameter[i].mFishNumNow.text = PlayerManager.Instance.getFishNum(MissionInfo.targetFishName[i],
                                    Singleton<GameManager>.Instance.LocalizeInfo.GetLbsToGlamb(MissionInfo.necessaryFishWeight)
                                    ).ToString();
                            }
                        }
                        break;
                    case GameManager.ConditionType.Solo_FishSize:
                        for (int i = 0; i < MissionInfo.targetFishName.Length; i++)
                        {
                            if (MissionInfo.targetFishName[i] == FishManager.FishType.Any)
                            {
                                // Counts the caught fish that meet the converted length threshold,
                                // using the length-based overload.
                                m_OverSizeParameter[i].mFishNumNow.text = PlayerManager.Instance.getFishNum_Length(
                                    Singleton<GameManager>.Instance.LocalizeInfo.GetFtToLength(MissionInfo.necessaryFishLength, MissionInfo.targetFishName[0] != FishManager.FishType.Any)
                                    ).ToString();

                            }
                            else
                            {
                                m_OverSizeParameter[i].mFishNumNow.text = PlayerManager.Instance.getFishNum_Length(MissionInfo.targetFishName[i],
                                    Singleton<GameManager>.Instance.LocalizeInfo.GetFtToLength(MissionInfo.necessaryFishLength, MissionInfo.targetFishName[0] != FishManager.FishType.Any)
                                    ).ToString();
                            }
                        }
                        break;
                    case GameManager.ConditionType.BossMission:
                        // The boss frame counts only Monster-size catches, whatever type the
                        // target is.
                        m_BossParameter.mFishNumNow.text = PlayerManager.Instance.getFishNum_SizeType(SchoolChild.SizeType.Monster).ToString();
                        break;
                }
                if (MissionInfo.castingRestriction > 0)
                {
                    // Re-activated on every score update, so a panel hidden by
                    // HideSoloMissionUi(false) becomes visible again at the next update.
                    mCastingNum.SetActive(true);
                    int anPlayerCastingNum = PlayerManager.Instance.Player.GetCastingNum();
                    mCastingNumResidue.text = (MissionInfo.castingRestriction - anPlayerCastingNum).ToString();
                }
            }
        }
    }

    /// <summary>
    /// Shows or hides the active solo panel without rebuilding it. valFlag true shows it and false
    /// hides it.
    /// </summary>
    public void HideSoloMissionUi(bool valFlag)
    {
        if (GameManager.Instance.GameStatus == GameManager.GameStatusNum.Mission)
        {
            MissionInfoTbl.MissionInfo MissionInfo = Singleton<GameManager>.Instance.GetMissionInformation;
            if (MissionInfo.missionType == GameManager.MissionType.SoloMisson)
            {
                switch (MissionInfo.conditionType)
                {
                    case GameManager.ConditionType.Solo_FishNum:
                        if (MissionInfo.fishConditionType == GameManager.FishConditionType.Null &&
                            MissionInfo.targetFishName.Length == 1 &&
                            MissionInfo.targetFishName[0] == FishManager.FishType.Any)
                        {
                            mFishNum.SetActive(valFlag);
                        }
                        else
                        {
                            mFishNum.SetActive(valFlag);
                        }
                        break;
                    case GameManager.ConditionType.Solo_FishNumKide:
                        // This condition is the exact complement of Start's two-target test
                        // combined with an Any first target. It therefore picks the caught-kinds
                        // panel in the same cases where Start activated it.
                        if ((MissionInfo.fishConditionType == GameManager.FishConditionType.Null ||
                            MissionInfo.targetFishName.Length != 2) &&
                            MissionInfo.targetFishName[0] == FishManager.FishType.Any)
                        {
                            mFishKindNum.SetActive(valFlag);
                        }
                        else
                        {
                            mFishNum.SetActive(valFlag);
                        }
                        break;
                    case GameManager.ConditionType.Solo_FishTotalWeigtht:
                        mTotalWeight.SetActive(valFlag);
                        break;
                    case GameManager.ConditionType.Solo_FishWeigthtThatsAll:
                        mOverWeight.SetActive(valFlag);
                        break;
                    case GameManager.ConditionType.Solo_FishSize:
                        m_OverSize.SetActive(valFlag);
                        break;
                    case GameManager.ConditionType.BossMission:
                        m_Boss.SetActive(valFlag);
                        break;
                }
                // The cast panel is toggled only when Start could have shown it.
                if (MissionInfo.castingRestriction > 0)
                {
                    mCastingNum.SetActive(valFlag);
                }
            }
        }
    }
    //タッチしたら中身が出るように
    void PushFishInfoButton(tk2dButton source)
    {
        MissionInfoTbl.MissionInfo mMission = Singleton<GameManager>.Instance.GetMissionInformation;
        FishManager.FishType mType = FishManager.FishType.Any;

        // Returns the target whose icon or frame is the pressed object. Entries for Any targets
        // hold null GameObjects and never match, and with no match the type stays Any.
        for (int i = 0; i < mMission.targetFishName.Length; i++)
        {
            if (mFishInfoButton[i].IconButton == source.gameObject)
            {
                mType = mMission.targetFishName[i];
                break;
            }
            if (mFishInfoButton[i].FrameButton == source.gameObject)
            {
                mType = mMission.targetFishName[i];
                break;
            }
        }

        // The fish type must be set before Open so the Solo popup shows the chosen fish.
        TargetInfo.Instance.FishType = mType;
        TargetInfo.Instance.Open(TargetInfo.TargetInfoType.Solo);
    }
}
