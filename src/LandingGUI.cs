/*
 * Drives the result screen shown after a fish is landed. It formats the catch's weight, length,
 * coin and experience rewards, and it books the catch into money, experience, event counters,
 * records, mission state and tournament replay data. SettingText does the bookkeeping and fills
 * the OpenLvStatus bit mask. startMissionClear then uses up that mask one bit per call,
 * CloseLevelUpGUIWindow re-enters it after each unlock window is dismissed, and Update delays the
 * level-up window by about a second. CastingReturn and closeRectangle leave the screen, optionally
 * through an ad, and hand control back to the casting camera and GUI.
 */
using System;
using UnityEngine;

public class LandingGUI : GUIBase
{
    /// <summary>
    /// Serves two roles. m_OpenLvStatus steps through these values in order, while
    /// m_OpenLvStatusMask stores value k as the bit 1 &lt;&lt; k, so LvUP is 2, TackleRelease is 4
    /// and CourseRelease is 8.
    /// </summary>
    private enum OpenLvStatus
    {
        None,
        LvUP,
        TackleRelease,
        CourseRelease
    }

    /// <summary>
    /// Indexes m_ReleaseFrame and m_ReleaseText. Num is the count of real entries (2) and bounds
    /// the hide loop in displayReleaseText.
    /// </summary>
    public enum ReleaseTextType
    {
        Small,
        NotTarget,
        Num
    }

    /// <summary>
    /// Number of fish slots per course in GetFishFlgData, scanned in order when a free-fishing
    /// catch is booked.
    /// </summary>
    private const int stageFishKind = 5;

    [SerializeField]
    private UnityEngine.UI.Text m_NameText;

    [SerializeField]
    private UnityEngine.UI.Text m_WeightNumText;

    [SerializeField]
    private UnityEngine.UI.Text m_LengthText;

    [SerializeField]
    private UnityEngine.UI.Text m_CoinNumText;

    [SerializeField]
    private GameObject m_NewRecordIcon;

    [SerializeField]
    private tk2dSprite mSizeSprite;

    /// <summary>
    /// Receives the fish-name text file chosen from the fish type in SettingText.
    /// </summary>
    [SerializeField]
    private AutoTextSetter mFishNameAutoText;

    [SerializeField]
    private SpriteAlphaBouncingAnimation m_NewRecordEmission;

    /// <summary>
    /// Both release arrays are indexed by ReleaseTextType and must hold at least Num elements each.
    /// </summary>
    [SerializeField]
    private GameObject[] m_ReleaseFrame;

    [SerializeField]
    private UnityEngine.UI.Text[] m_ReleaseText;

    /// <summary>
    /// Result of checkMissionClear for the current catch. While set, startMissionClear keeps the
    /// next button hidden and opens the clear GUI once, then clears this flag so the clear GUI is
    /// not reopened.
    /// </summary>
    private bool mOpenMissionClear;

    [SerializeField]
    private UnityEngine.UI.Text mExp;

    /// <summary>
    /// Set by SettingText from AddPlayerExp when the catch raised the player's level. When true,
    /// the next button is held back until the unlock windows have run.
    /// </summary>
    [SerializeField]
    private bool mLevelUpFlag;

    [SerializeField]
    private GameObject mLevelUpGUI;

    [SerializeField]
    private FieldOpenGUI mFieldOpenGUI;

    /// <summary>
    /// Serialized count not read or written by the methods here.
    /// </summary>
    [SerializeField]
    private int mFieldOpenCount;

    [SerializeField]
    private tk2dSprite mNextButton;

    [SerializeField]
    private tk2dSprite mBackRectangle;

    /// <summary>
    /// Raised when startMissionClear picks the level-up window. Update then counts mWindowWaitTime
    /// up to 30 before activating it.
    /// </summary>
    private bool mWindowWaitFlag;

    /// <summary>
    /// Grows by 30 per second while mWindowWaitFlag is set. SettingText resets it to zero on a
    /// level-up, and Update resets it once the window opens.
    /// </summary>
    private float mWindowWaitTime;

    [SerializeField]
    private UnityEngine.Light m_LightUnder;

    [SerializeField]
    private UnityEngine.Light m_LightLanding;

    [SerializeField]
    private UnityEngine.UI.Text mWeightUnit;

    [SerializeField]
    private UnityEngine.UI.Text mLengthUnit;

    /// <summary>
    /// Shown only for Big or Monster catches when no level-up or mission clear takes over the
    /// screen.
    /// </summary>
    [SerializeField]
    private GameObject mShareButton;

    [SerializeField]
    private GameObject mShareLogo;

    [SerializeField]
    private GameObject mTimeParent;

    [SerializeField]
    private GameObject mDouble;

    [SerializeField]
    private GameObject m_TackleOpenGUI;

    /// <summary>
    /// Pending unlock windows as bits (LvUP 2, TackleRelease 4, CourseRelease 8). SettingText sets
    /// them, and startMissionClear clears each bit as it opens the matching window.
    /// </summary>
    private LandingGUI.OpenLvStatus m_OpenLvStatusMask;

    /// <summary>
    /// The unlock step now on screen. startMissionClear only advances it, and SettingText resets it
    /// to None for each catch.
    /// </summary>
    private LandingGUI.OpenLvStatus m_OpenLvStatus;

    /// <summary>
    /// Whether the share button may be shown for this catch. It is true for Big or Monster catches
    /// and forced false when the catch clears a mission.
    /// </summary>
    private bool mIsShareDrawButton;

    /// <summary>
    /// Tournament catches that count as targets, summed over the life of this component; drives the
    /// first goal thresholds in mLvCheck.
    /// </summary>
    private int mReplayTargetFishNum;

    /// <summary>
    /// Both the index of the next tournament replay slot and the total number of tournament catches
    /// so far.
    /// </summary>
    private int mReplayFishNum;

    /// <summary>
    /// Running sum of fish.Weight over tournament catches, compared against 15000 for the
    /// TotalWeight condition.
    /// </summary>
    private float mReplayWeight;

    /// <summary>
    /// True when CastingReturn found an interstitial ready. closeRectangle then plays no sound and
    /// resets the flag.
    /// </summary>
    private bool isinterstitial;

    /// <summary>
    /// Filled through an out parameter of AddPlayerExp; adds the TackleRelease bit to the mask.
    /// </summary>
    private bool isGetTackle;

    /// <summary>
    /// Filled through an out parameter of AddPlayerExp; adds the CourseRelease bit to the mask.
    /// </summary>
    private bool isCourseRelease;

    /// <summary>
    /// The unlock window currently open. It is activated by Update or startMissionClear and
    /// deactivated by CloseLevelUpGUIWindow.
    /// </summary>
    private GameObject m_OpenedGUI;

    /// <summary>
    /// Five tournament goal flags. Nothing in this class sets them back to false, so they build up
    /// across catches, and their count becomes the ones digit of PlayDataLvID.
    /// </summary>
    private bool[] mLvCheck = new bool[5];

    /// <summary>
    /// Plays the landing jingle and picks imperial or metric unit labels to match the conversion
    /// SettingText applies for US English. It also resets the virtual pad's analog origin.
    /// </summary>
    public override void OpenStart()
    {
        SoundManager.Instance.PlaySE("jingLanding");
        if (LanguageManager.Instance.CheckUSAEnglish())
        {
            this.mWeightUnit.text = Bass3Define.WeightUnit_en;
            this.mLengthUnit.text = Bass3Define.LengthUnit_en;
        }
        else
        {
            this.mWeightUnit.text = Bass3Define.WeightUnit_jp;
            this.mLengthUnit.text = Bass3Define.LengthUnit_jp;
        }
        VirtualPad.Instance.setInitAnalogKeyPoint();
    }

    /// <summary>
    /// Leaves the result screen. With ads enabled it registers closeRectangle by name as the
    /// callback of both the interstitial and the rectangle ad objects, so the string must keep
    /// matching the method name. With ads disabled it calls closeRectangle directly.
    /// </summary>
    public void CastingReturn()
    {
        if (this.mShareButton)
        {
            this.mShareButton.SetActive(false);
        }
        // The fight-end touch flag is raised before any ad path, so it holds on both branches.
        InGameGUIManager.Instance.FightEndTouchFlag = true;
        if (!GameManager.Instance.IsAdNoDisplay)
        {
            this.isinterstitial = false;
            AdMobInterstitialManager.Instance.show_Action(base.gameObject, "closeRectangle", false);
            // No interstitial is ready. The rectangle banner is shown instead and an interstitial
            // is requested for a later return; isinterstitial stays false, so closeRectangle plays
            // the cancel sound.
            if (!AdMobInterstitialManager.Instance.ShowInterstitial)
            {
                TormeToRectangle.Instance.Display();
                AdMobInterstitialManager.Instance.requestInterstitial();
                this.isinterstitial = false;
            }
            else
            {
                // An interstitial is being shown. The next request is scheduled, and the flag
                // keeps closeRectangle silent afterwards.
                AdMobInterstitialManager.Instance.SetNextRequest();
                this.isinterstitial = true;
            }
            // The stage clock stops while the ad is up; closeRectangle restarts it.
            StageFlow.Instance.IsTimeTimer = false;
            SoundManager.Instance.PlaySE("seButton");
            TormeToRectangle.Instance.SetSendObject(base.gameObject, "closeRectangle");
        }
        else
        {
            this.closeRectangle();
        }
    }

    /// <summary>
    /// Returns from the result screen to casting. It is reached either directly from CastingReturn
    /// or as the ad callback. It reads isinterstitial to choose the sound (seButton with ads off,
    /// seCancel after the rectangle banner, nothing after an interstitial) and then resets it.
    /// </summary>
    public void closeRectangle()
    {
        if (!this.isinterstitial)
        {
            if (GameManager.Instance.IsAdNoDisplay)
            {
                SoundManager.Instance.PlaySE("seButton");
            }
            else
            {
                SoundManager.Instance.PlaySE("seCancel");
            }
        }
        this.isinterstitial = false;
        // Closes the ad, hides this screen's backdrop, restarts the stage clock, and then switches
        // the GUI, the button set and the camera back to casting.
        GameManager.Instance.CloseRectangle();
        this.mBackRectangle.gameObject.SetActive(false);
        StageFlow.Instance.IsTimeTimer = true;
        InGameGUIManager.Instance.CloseGUI();
        InGameGUIManager.Instance.ChangeCastingGUI();
        InGameGUIManager.Instance.changeButton(CommonGUI.ButtonType.VirtualPad);
        StageCameraManager.Instance.ChangeCamera(StageCameraManager.CameraType.CastingCamera);
        // The landed fish object is destroyed and the reference cleared, so no fight fish carries
        // over into the next cast.
        if (FishManager.Instance.FightFish)
        {
            UnityEngine.Object.Destroy(FishManager.Instance.FightFish);
            FishManager.Instance.FightFish = null;
        }
        StageFlow.Instance.IsTimeTimer = true;
        InGameGUIManager.Instance.setPauseButtonActive(true);
        // Restores the mode's overlay. VS missions and tournaments bring back the ranking and the
        // NPC fish icons; other missions bring back the solo mission UI.
        if (GameManager.Instance.GameStatus == GameManager.GameStatusNum.Mission || GameManager.Instance.GameStatus == GameManager.GameStatusNum.VS)
        {
            if (GameManager.Instance.GetMissionInformation.missionType == GameManager.MissionType.VS_Mission)
            {
                MissionMoveGUI.Instance.SetForcingRanking();
                MissionMoveGUI.Instance.RenderEnabled(true);
                NpcGetFishIconGUI.Instance.HideSprite(true);
            }
            else
            {
                SoloMissionGUI.Instance.HideSoloMissionUi(true);
            }
        }
        else if (GameManager.Instance.GameStatus == GameManager.GameStatusNum.Tournament)
        {
            MissionMoveGUI.Instance.SetForcingRanking();
            MissionMoveGUI.Instance.RenderEnabled(true);
            NpcGetFishIconGUI.Instance.HideSprite(true);
        }
        // Puts the underwater light back; startLandinglight swapped the pair when the result was
        // filled.
        this.closeLandinglight();
        GameManager.Instance.NpcPauseFlag = true;
        // NoneFishClear is called 0.1 s later by name through Invoke, so the string must keep
        // matching the method name.
        base.Invoke("NoneFishClear", 0.1f);
    }

    /// <summary>
    /// Target of the delayed Invoke from closeRectangle; hides the big-bass searcher icon.
    /// </summary>
    private void NoneFishClear()
    {
        FishManager.Instance.BigBassSearcherHideIcon();
    }

    /// <summary>
    /// Shows at most one release notice. Both notices are hidden first. Then, outside free fishing,
    /// NotTarget wins over Small, so a non-target fish that is also small shows only NotTarget. A
    /// designated keeper shows nothing.
    /// </summary>
    private void displayReleaseText(PlayerManager.PlayerGetFishList list)
    {
        for (int i = 0; i < (int)ReleaseTextType.Num; i++)
        {
            this.m_ReleaseFrame[i].SetActive(false);
            this.m_ReleaseText[i].gameObject.SetActive(false);
        }
        if (GameManager.Instance.GameStatus != GameManager.GameStatusNum.FreeFishing)
        {
            if (!list.designationKind)
            {
                this.m_ReleaseFrame[(int)ReleaseTextType.NotTarget].SetActive(true);
                this.m_ReleaseText[(int)ReleaseTextType.NotTarget].gameObject.SetActive(true);
            }
            else if (!list.smallOrMore)
            {
                this.m_ReleaseFrame[(int)ReleaseTextType.Small].SetActive(true);
                this.m_ReleaseText[(int)ReleaseTextType.Small].gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Fills the result screen for a landed fish and books the catch. Display values are converted
    /// for US English and cut to two decimals, while every record keeps the raw fish values. Coins,
    /// experience and this block's save are skipped in the tutorial. Event counters, ranking, catch
    /// designation, release text, mission clear, records and tournament replay data follow in that
    /// order.
    /// </summary>
    public void SettingText(Fish fish)
    {
        // The data row is picked by fish type and then indexed by SizeType for both CoinNum and
        // FishExp.
        BassFishData bassFishData = FishManager.Instance.FishExcelData.BassFishData[(int)fish.getFishType()];
        if (fish)
        {
            this.startLandinglight();
            GameManager.Instance.IsFishingSendProfileData = true;
            float weight = fish.Weight;
            float size = fish.CentimeterSize;
            // US English shows the converted units. The fish keeps its raw values, and all
            // bookkeeping below uses those.
            if (LanguageManager.Instance.CheckUSAEnglish())
            {
                weight *= Bass3Define.OneLbs;
                size /= Bass3Define.OneInch;
            }
            // Truncates rather than rounds: a weight of 1.239 becomes 123 hundredths, then 1.23,
            // shown as "1.23".
            int weightHundredths = (int)(weight * 100f);
            float displayWeight = (float)weightHundredths / 100f;
            int sizeHundredths = (int)(size * 100f);
            float displaySize = (float)sizeHundredths / 100f;
            this.m_WeightNumText.text = displayWeight.ToString("f2");
            this.m_LengthText.text = displaySize.ToString("f2");
            int reward = bassFishData.CoinNum[(int)fish.SizeType].Reward;
            this.m_CoinNumText.text = reward.ToString();
            // Indexed by the numeric SizeType: value 0 picks g_fishsize_monster and value 3 picks
            // g_fishsize_small.
            string[] sizeNames = new string[]
            {
                "monster",
                "big",
                "middle",
                "small"
            };
            this.mSizeSprite.SetSprite("g_fishsize_" + sizeNames[(int)fish.SizeType]);
            // Boss fish override the size sprite set just above.
            if (fish.IsBoss)
            {
                this.mSizeSprite.SetSprite("g_fishsize_boss");
            }
            // The name file index is the fish type as two digits, e.g. type 7 gives
            // common/fish_name_07.
            this.mFishNameAutoText.setTextFileName("common/fish_name_" + ((int)fish.getFishType()).ToString("D2"), 0);
            // The share button is hidden while the screen fills. mIsShareDrawButton is then raised
            // for Big or Monster catches, and it is applied further down only when no level-up
            // follows.
            this.mIsShareDrawButton = false;
            if (this.mShareButton)
            {
                this.mShareButton.SetActive(this.mIsShareDrawButton);
            }
            else
            {
                // Logs an error when the share button reference is unset; the rest of the fill
                // still runs.
                DebugManager.Instance.DebugLogError("シェアボタンがありません");
            }
            if (fish.SizeType == SchoolChild.SizeType.Big || fish.SizeType == SchoolChild.SizeType.Monster)
            {
                this.mIsShareDrawButton = true;
            }
            // Per-catch unlock state is reset before AddPlayerExp fills it, so a previous catch's
            // windows never reopen.
            this.isGetTackle = false;
            this.isCourseRelease = false;
            this.mLevelUpFlag = false;
            this.m_OpenLvStatusMask = LandingGUI.OpenLvStatus.None;
            this.m_OpenLvStatus = LandingGUI.OpenLvStatus.None;
            // The tutorial earns no coins or experience and skips this save.
            if (GameManager.Instance.GameStatus != GameManager.GameStatusNum.Tutorial)
            {
                GameManager.Instance.AddPlayerMoney(reward);
                // Experience is the size's FishExp reward times the coin coefficient rounded to an
                // integer. With a coefficient of 2, a reward of 30 gives 60; 1.4 rounds to 1 and
                // still gives 30. AddPlayerExp reports the level-up, tackle unlock and course
                // unlock.
                this.mLevelUpFlag = GameManager.Instance.AddPlayerExp(bassFishData.FishExp[(int)fish.SizeType].Reward * Mathf.RoundToInt(ItemManager.Instance.CoinUpCoefficient), out this.isGetTackle, out this.isCourseRelease);
                // The double marker follows the raw coefficient, so a coefficient of 1.4 shows it
                // even though the rounded multiplier is 1.
                if (ItemManager.Instance.CoinUpCoefficient > 1f)
                {
                    this.mDouble.SetActive(true);
                }
                else
                {
                    this.mDouble.SetActive(false);
                }
                // Weekly experience uses the unmultiplied reward.
                GameManager.Instance.PlayerData.setWeeklyExp(bassFishData.FishExp[(int)fish.SizeType].Reward);
                // On level-up the next button stays hidden until the unlock windows finish, and
                // the window timer restarts at zero.
                if (this.mLevelUpFlag)
                {
                    // Sets the value 2, which is the bit startMissionClear reads for LvUP.
                    this.m_OpenLvStatusMask |= LandingGUI.OpenLvStatus.TackleRelease;
                    this.mNextButton.gameObject.SetActive(false);
                    PlayerManager.Instance.Player.UpdateStamina();
                    this.mWindowWaitTime = 0f;
                    if (this.isGetTackle)
                    {
                        // 1 << 2 is 4, the bit startMissionClear reads for TackleRelease.
                        this.m_OpenLvStatusMask |= (LandingGUI.OpenLvStatus)(1 << (int)LandingGUI.OpenLvStatus.TackleRelease);
                    }
                    if (this.isCourseRelease)
                    {
                        // 1 << 3 is 8, the bit startMissionClear reads for CourseRelease.
                        this.m_OpenLvStatusMask |= (LandingGUI.OpenLvStatus)(1 << (int)LandingGUI.OpenLvStatus.CourseRelease);
                    }
                }
                else if (this.mShareButton)
                {
                    this.mShareButton.SetActive(this.mIsShareDrawButton);
                }
                // Shows the base reward, without the coin multiplier.
                this.mExp.text = bassFishData.FishExp[(int)fish.SizeType].Reward.ToString();
                GameManager.Instance.Save();
            }
            // These three events add the base experience reward to event data 01, and only in
            // mission mode.
            if (GameManager.Instance.GameStatus == GameManager.GameStatusNum.Mission)
            {
                if (GameManager.Instance.CurrentEvent == GameManager.EventType.Course1MissionChallenge)
                {
                    GameManager.Instance.AddEventData01(bassFishData.FishExp[(int)fish.SizeType].Reward);
                }
                if (GameManager.Instance.CurrentEvent == GameManager.EventType.VSMissionChallenge && GameManager.Instance.GetMissionInformation.missionType == GameManager.MissionType.VS_Mission)
                {
                    GameManager.Instance.AddEventData01(bassFishData.FishExp[(int)fish.SizeType].Reward);
                }
                if (GameManager.Instance.CurrentEvent == GameManager.EventType.MissionEvaluationChallenge)
                {
                    GameManager.Instance.AddEventData01(bassFishData.FishExp[(int)fish.SizeType].Reward);
                }
            }
            // Bingo: the catch is marked on the sheet, then each line whose three cells are all
            // set is counted. The count replaces event data 00 rather than adding to it, while the
            // reward is added to data 01.
            if (GameManager.Instance.CurrentEvent == GameManager.EventType.BingoSheet)
            {
                GameManager.Instance.setHoleBingo(fish);
                int bingoLineCount = 0;
                for (int i = 0; i < Bass3Define.BingoLineMax; i++)
                {
                    if (GameManager.Instance.getTempHoleBingo(Bass3Define.BingoLineIndex[i, 0]) && GameManager.Instance.getTempHoleBingo(Bass3Define.BingoLineIndex[i, 1]) && GameManager.Instance.getTempHoleBingo(Bass3Define.BingoLineIndex[i, 2]))
                    {
                        bingoLineCount++;
                    }
                }
                GameManager.Instance.setEventData00(bingoLineCount);
                GameManager.Instance.AddEventData01(bassFishData.FishExp[(int)fish.SizeType].Reward);
            }
            // Counts monster catches and keeps the heaviest weight in hundredths. A stored 250
            // means 2.5, so a 2.6 fish replaces it with 260.
            if (GameManager.Instance.CurrentEvent == GameManager.EventType.MonsterFishParty)
            {
                if (fish.SizeType == SchoolChild.SizeType.Monster)
                {
                    GameManager.Instance.AddEventData00(1);
                    if (fish.Weight > (float)GameManager.Instance.getEventData01() / 100f)
                    {
                        GameManager.Instance.setEventData01((int)(fish.Weight * 100f));
                    }
                }
            }
            // Same as the monster party, except that Big catches count too.
            if (GameManager.Instance.CurrentEvent == GameManager.EventType.BigFishParty)
            {
                if (fish.SizeType == SchoolChild.SizeType.Monster || fish.SizeType == SchoolChild.SizeType.Big)
                {
                    GameManager.Instance.AddEventData00(1);
                    if (fish.Weight > (float)GameManager.Instance.getEventData01() / 100f)
                    {
                        GameManager.Instance.setEventData01((int)(fish.Weight * 100f));
                    }
                }
            }
            // Every catch counts: one to data 00 and the base reward to data 01.
            if (GameManager.Instance.CurrentEvent == GameManager.EventType.CumulativeNumAnimals)
            {
                GameManager.Instance.AddEventData00(1);
                GameManager.Instance.AddEventData01(bassFishData.FishExp[(int)fish.SizeType].Reward);
            }
            // The hunter events below count only the fish types listed in their conditions, adding
            // one catch and the base reward.
            if (GameManager.Instance.CurrentEvent == GameManager.EventType.BassHunter)
            {
                if (fish.getFishType() == FishManager.FishType.BluefinTuna || fish.getFishType() == FishManager.FishType.YellowfinTuna || fish.getFishType() == FishManager.FishType.BigeyeTuna)
                {
                    GameManager.Instance.AddEventData00(1);
                    GameManager.Instance.AddEventData01(bassFishData.FishExp[(int)fish.SizeType].Reward);
                }
            }
            if (GameManager.Instance.CurrentEvent == GameManager.EventType.LargeMouthBassHunter && fish.getFishType() == FishManager.FishType.BlackJack)
            {
                GameManager.Instance.AddEventData00(1);
                GameManager.Instance.AddEventData01(bassFishData.FishExp[(int)fish.SizeType].Reward);
            }
            if (GameManager.Instance.CurrentEvent == GameManager.EventType.PikeHunter && fish.getFishType() == FishManager.FishType.BatFish)
            {
                GameManager.Instance.AddEventData00(1);
                GameManager.Instance.AddEventData01(bassFishData.FishExp[(int)fish.SizeType].Reward);
            }
            // The coin race adds the base experience reward to both counters.
            if (GameManager.Instance.CurrentEvent == GameManager.EventType.AcquisitionCoinRace)
            {
                GameManager.Instance.AddEventData00(bassFishData.FishExp[(int)fish.SizeType].Reward);
                GameManager.Instance.AddEventData01(bassFishData.FishExp[(int)fish.SizeType].Reward);
            }
            if (GameManager.Instance.CurrentEvent == GameManager.EventType.BluegillHunter && fish.getFishType() == FishManager.FishType.BluefinTuna)
            {
                GameManager.Instance.AddEventData00(1);
                GameManager.Instance.AddEventData01(bassFishData.FishExp[(int)fish.SizeType].Reward);
            }
            if (GameManager.Instance.CurrentEvent == GameManager.EventType.CrappieHunter && fish.getFishType() == FishManager.FishType.YellowfinTuna)
            {
                GameManager.Instance.AddEventData00(1);
                GameManager.Instance.AddEventData01(bassFishData.FishExp[(int)fish.SizeType].Reward);
            }
            if (GameManager.Instance.CurrentEvent == GameManager.EventType.TilapiaHunter && fish.getFishType() == FishManager.FishType.Tarpon)
            {
                GameManager.Instance.AddEventData00(1);
                GameManager.Instance.AddEventData01(bassFishData.FishExp[(int)fish.SizeType].Reward);
            }
            if (GameManager.Instance.CurrentEvent == GameManager.EventType.HereticalDoctrineHunter && (fish.getFishType() == FishManager.FishType.WhiteTrevally || fish.getFishType() == FishManager.FishType.Tarpon || fish.getFishType() == FishManager.FishType.SwordFish))
            {
                GameManager.Instance.AddEventData00(1);
                GameManager.Instance.AddEventData01(bassFishData.FishExp[(int)fish.SizeType].Reward);
            }
            // Contest thresholds compare raw values: a length of at least 30 centimetres, or a
            // fish.Weight of at least 1000.
            if (GameManager.Instance.CurrentEvent == GameManager.EventType.BigFishContest && fish.CentimeterSize >= 30f)
            {
                GameManager.Instance.AddEventData00(1);
                GameManager.Instance.AddEventData01(bassFishData.FishExp[(int)fish.SizeType].Reward);
            }
            if (GameManager.Instance.CurrentEvent == GameManager.EventType.HeavyFishContest && fish.Weight >= 1000f)
            {
                GameManager.Instance.AddEventData00(1);
                GameManager.Instance.AddEventData01(bassFishData.FishExp[(int)fish.SizeType].Reward);
            }
            // Only free fishing feeds the quest tracker.
            if (GameManager.Instance.GameStatus == GameManager.GameStatusNum.FreeFishing)
            {
                GameManager.Instance.setQuestFish(fish.getFishType(), fish.SizeType);
            }
            // Ranking data takes the raw length and weight, whatever the display language.
            GameManager.Instance.PlayerData.SetFishRankingData(fish.getFishType(), fish.CentimeterSize, fish.Weight);
            // Builds the catch entry passed to SetGetFish. displayReleaseText reads its
            // designationKind and smallOrMore.
            PlayerManager.PlayerGetFishList playerGetFishList = new PlayerManager.PlayerGetFishList();
            playerGetFishList.fishType = fish.getFishType();
            playerGetFishList.scale = (int)fish.SizeType;
            playerGetFishList.weight = fish.Weight;
            playerGetFishList.length = fish.CentimeterSize;
            // The hour comes from the TimesOfDay table at the current time index; the minute is
            // the count timer truncated to an integer.
            playerGetFishList.hourTime = Bass3Define.TimesOfDay[StageFlow.Instance.getTimeIndex()];
            playerGetFishList.minuteTime = (int)StageFlow.Instance.getTimesCountTimer();
            playerGetFishList.gameTime = StageFlow.Instance.getGameTime();
            // Default keeper rule: a raw length of at least KeeperSize. Missions and VS replace
            // this rule below.
            if (playerGetFishList.length >= GameManager.Instance.KeeperSize)
            {
                playerGetFishList.smallOrMore = true;
            }
            else
            {
                playerGetFishList.smallOrMore = false;
            }
            // Missions and VS: designationKind is true when the fish type is in the target list,
            // or when the list starts with Any.
            if (GameManager.Instance.GameStatus == GameManager.GameStatusNum.Mission || GameManager.Instance.GameStatus == GameManager.GameStatusNum.VS)
            {
                MissionInfoTbl.MissionInfo missionInfo = GameManager.Instance.GetMissionInformation;
                if (missionInfo.targetFishName[0] != FishManager.FishType.Any)
                {
                    // Each non-matching entry writes false, and a match writes true and stops the
                    // loop, so the result reflects whether any entry matched.
                    for (int j = 0; j < missionInfo.targetFishName.Length; j++)
                    {
                        if (fish.getFishType() == missionInfo.targetFishName[j])
                        {
                            playerGetFishList.designationKind = true;
                            break;
                        }
                        playerGetFishList.designationKind = false;
                    }
                }
                else
                {
                    playerGetFishList.designationKind = true;
                }
                // The mission keeper rule also needs the weight, converted for US English, to
                // reach the necessary weight from GetLbsToGlamb. The length check stays in raw
                // centimetres.
                float necessaryWeight = 0f;
                necessaryWeight = GameManager.Instance.LocalizeInfo.GetLbsToGlamb(missionInfo.necessaryFishWeight);
                float listWeight = playerGetFishList.weight;
                float length = playerGetFishList.length;
                if (LanguageManager.Instance.CheckUSAEnglish())
                {
                    listWeight *= Bass3Define.OneLbs;
                    length /= Bass3Define.OneInch;
                }
                if (listWeight >= necessaryWeight && playerGetFishList.length >= GameManager.Instance.KeeperSize)
                {
                    playerGetFishList.smallOrMore = true;
                }
                else
                {
                    playerGetFishList.smallOrMore = false;
                }
                // With several targets, this records which one was caught in FishGetNum and
                // GetFishFlag. If none matches, the index stays 0.
                int targetIndex = 0;
                if (missionInfo.targetFishName.Length > 1)
                {
                    for (int k = 0; k < missionInfo.targetFishName.Length; k++)
                    {
                        if (playerGetFishList.fishType == missionInfo.targetFishName[k])
                        {
                            PlayerManager.Instance.Player.FishGetNum = k;
                            targetIndex = k;
                            PlayerManager.Instance.Player.GetFishFlag[k] = true;
                            break;
                        }
                        PlayerManager.Instance.Player.FishGetNum = 0;
                        targetIndex = 0;
                    }
                }
                // Designation is decided again against the chosen target entry; with no match it
                // compares against entry 0 and so comes out false. The first catch of a designated
                // kind that also passes the keeper rule is registered with setFishKindType.
                if (missionInfo.targetFishName[targetIndex] != FishManager.FishType.Any)
                {
                    if (fish.getFishType() == missionInfo.targetFishName[targetIndex])
                    {
                        if (!PlayerManager.Instance.getFishKind(fish.getFishType()) && playerGetFishList.smallOrMore)
                        {
                            PlayerManager.Instance.setFishKindType(fish.getFishType());
                        }
                        playerGetFishList.designationKind = true;
                    }
                    else
                    {
                        playerGetFishList.designationKind = false;
                    }
                }
                else
                {
                    playerGetFishList.designationKind = true;
                    if (!PlayerManager.Instance.getFishKind(fish.getFishType()) && playerGetFishList.smallOrMore)
                    {
                        PlayerManager.Instance.setFishKindType(fish.getFishType());
                    }
                }
            }
            else if (GameManager.Instance.GameStatus == GameManager.GameStatusNum.Tournament)
            {
                // Tournament: a list starting with Any accepts every fish. If the list contains
                // YellowfinTuna, only Yellowfin or Bluefin counts as a target, even when other
                // types are listed; otherwise membership in the list decides.
                bool isTarget = false;
                for (int l = 0; l < GameManager.Instance.GetTournamentData.target.Length; l++)
                {
                    if (fish.getFishType() == GameManager.Instance.GetTournamentData.target[l])
                    {
                        isTarget = true;
                    }
                }
                if (GameManager.Instance.GetTournamentData.target[0] != FishManager.FishType.Any)
                {
                    bool hasYellowfin = false;
                    for (int m = 0; m < GameManager.Instance.GetTournamentData.target.Length; m++)
                    {
                        if (GameManager.Instance.GetTournamentData.target[m] == FishManager.FishType.YellowfinTuna)
                        {
                            hasYellowfin = true;
                        }
                    }
                    if (hasYellowfin)
                    {
                        if (fish.getFishType() == FishManager.FishType.YellowfinTuna)
                        {
                            playerGetFishList.designationKind = true;
                        }
                        else if (fish.getFishType() == FishManager.FishType.BluefinTuna)
                        {
                            playerGetFishList.designationKind = true;
                        }
                        else
                        {
                            playerGetFishList.designationKind = false;
                        }
                    }
                    else if (isTarget)
                    {
                        playerGetFishList.designationKind = true;
                    }
                    else
                    {
                        playerGetFishList.designationKind = false;
                    }
                }
                else
                {
                    playerGetFishList.designationKind = true;
                }
            }
            else
            {
                // Free fishing, the tutorial and any other mode treat every fish as designated, so
                // no NotTarget notice appears.
                playerGetFishList.designationKind = true;
            }
            // Release notice, catch list, then mission check, in that order. checkMissionClear
            // therefore runs after this catch has been handed to SetGetFish.
            this.displayReleaseText(playerGetFishList);
            PlayerManager.Instance.SetGetFish(playerGetFishList);
            this.mOpenMissionClear = this.checkMissionClear(fish);
            // A cleared mission hides the next and share buttons; startMissionClear later opens
            // the clear GUI instead of the next button.
            if (this.mOpenMissionClear)
            {
                this.mIsShareDrawButton = false;
                this.mNextButton.gameObject.SetActive(false);
                this.mIsShareDrawButton = false;
                if (this.mShareButton)
                {
                    this.mShareButton.SetActive(this.mIsShareDrawButton);
                }
            }
            SoloMissionGUI.Instance.UpdateScore();
            // Monster catches are tallied per fish type outside the tutorial.
            if (GameManager.Instance.GameStatus != GameManager.GameStatusNum.Tutorial && fish.SizeType == SchoolChild.SizeType.Monster)
            {
                GameManager.Instance.addMonsterSizeFishing((int)fish.getFishType());
            }
        }
        // Personal records: only weight decides a new record. The length saved alongside it is
        // this fish's length, not a separately tracked maximum.
        if (GameManager.Instance.GameStatus != GameManager.GameStatusNum.Tutorial)
        {
            float maxWeight = GameManager.Instance.getMaxWeight((int)fish.getFishType());
            float maxLength = GameManager.Instance.getMaxLength((int)fish.getFishType());
            int fishType = (int)fish.getFishType();
            this.m_NewRecordIcon.SetActive(false);
            if (fish.Weight > maxWeight)
            {
                GameManager.Instance.setMaxWeight((int)fish.getFishType(), fish.Weight);
                GameManager.Instance.setMaxLength((int)fish.getFishType(), fish.CentimeterSize);
                this.m_NewRecordIcon.SetActive(true);
            }
            // The weekly update flag is written only when setWeeklyFishData reports a change.
            bool isWeeklyUpdated = GameManager.Instance.setWeeklyFishData((int)fish.getFishType(), fish.Weight, fish.CentimeterSize);
            if (isWeeklyUpdated)
            {
                GameManager.Instance.SetWeeklyFishDataUpdateFlag((int)fish.getFishType(), isWeeklyUpdated);
            }
            GameManager.Instance.Save();
            // Marks the first of the course's five slots whose fish type matches this catch.
            if (GameManager.Instance.GameStatus == GameManager.GameStatusNum.FreeFishing)
            {
                for (int n = 0; n < stageFishKind; n++)
                {
                    if (fishType == GameManager.Instance.GetFishFlgData[(int)GameManager.Instance.getCourseType(), n])
                    {
                        GameManager.Instance.setFishFlag((int)GameManager.Instance.getCourseType(), n, true);
                        break;
                    }
                }
            }
        }
        // Tournament replay: target counting repeats the designation rule above. The catch is then
        // written into slot mReplayFishNum with weight and length in hundredths (2.35 becomes 235)
        // and the game time as a whole number.
        if (GameManager.Instance.GameStatus == GameManager.GameStatusNum.Tournament)
        {
            bool isTarget = false;
            for (int i = 0; i < GameManager.Instance.GetTournamentData.target.Length; i++)
            {
                if (fish.getFishType() == GameManager.Instance.GetTournamentData.target[i])
                {
                    isTarget = true;
                }
            }
            if (GameManager.Instance.GetTournamentData.target[0] != FishManager.FishType.Any)
            {
                bool hasYellowfin = false;
                for (int i = 0; i < GameManager.Instance.GetTournamentData.target.Length; i++)
                {
                    if (GameManager.Instance.GetTournamentData.target[i] == FishManager.FishType.YellowfinTuna)
                    {
                        hasYellowfin = true;
                    }
                }
                if (hasYellowfin)
                {
                    if (fish.getFishType() == FishManager.FishType.YellowfinTuna || fish.getFishType() == FishManager.FishType.BluefinTuna)
                    {
                        this.mReplayTargetFishNum++;
                    }
                }
                else if (isTarget)
                {
                    this.mReplayTargetFishNum++;
                }
            }
            else
            {
                this.mReplayTargetFishNum++;
            }
            GameManager.Instance.TournamentReplayDataPlayer.PlayDataTime[this.mReplayFishNum] = (int)StageFlow.Instance.getGameTime();
            GameManager.Instance.TournamentReplayDataPlayer.PlayDataFishKind[this.mReplayFishNum] = (int)fish.getFishType();
            GameManager.Instance.TournamentReplayDataPlayer.PlayDataWeight[this.mReplayFishNum] = (int)(fish.Weight * 100f);
            GameManager.Instance.TournamentReplayDataPlayer.PlayDataLength[this.mReplayFishNum] = (int)(fish.CentimeterSize * 100f);
            this.mReplayWeight += fish.Weight;
            this.mReplayFishNum++;
            // Goal flags by tournament condition. In every condition the first three flags need 1,
            // 2 and 3 target catches.
            switch (GameManager.Instance.GetTournamentData.condition)
            {
                case GameManager.TournamentConditionType.TotalWeight:
                    {
                        if (this.mReplayTargetFishNum >= 1)
                        {
                            this.mLvCheck[0] = true;
                        }
                        if (this.mReplayTargetFishNum >= 2)
                        {
                            this.mLvCheck[1] = true;
                        }
                        if (this.mReplayTargetFishNum >= 3)
                        {
                            this.mLvCheck[2] = true;
                        }
                        // TotalWeight, flag 3: a target fish, or Yellowfin or Bluefin when
                        // Yellowfin is listed, whose SizeType value is at most Big.
                        bool isTargetFish = false;
                        for (int i = 0; i < GameManager.Instance.GetTournamentData.target.Length; i++)
                        {
                            if (fish.getFishType() == GameManager.Instance.GetTournamentData.target[i])
                            {
                                isTargetFish = true;
                            }
                        }
                        bool hasYellowfinTarget = false;
                        for (int i = 0; i < GameManager.Instance.GetTournamentData.target.Length; i++)
                        {
                            if (GameManager.Instance.GetTournamentData.target[i] == FishManager.FishType.YellowfinTuna)
                            {
                                hasYellowfinTarget = true;
                            }
                        }
                        if (hasYellowfinTarget)
                        {
                            if (fish.getFishType() == FishManager.FishType.YellowfinTuna || fish.getFishType() == FishManager.FishType.BluefinTuna)
                            {
                                if (fish.SizeType <= SchoolChild.SizeType.Big)
                                {
                                    this.mLvCheck[3] = true;
                                }
                            }
                        }
                        else if (isTargetFish && fish.SizeType <= SchoolChild.SizeType.Big)
                        {
                            this.mLvCheck[3] = true;
                        }
                        // Flag 4 needs the summed replay weight to reach 15000.
                        if (this.mReplayWeight >= 15000f)
                        {
                            this.mLvCheck[4] = true;
                        }
                        break;
                    }
                case GameManager.TournamentConditionType.FishNum:
                    {
                        if (this.mReplayTargetFishNum >= 1)
                        {
                            this.mLvCheck[0] = true;
                        }
                        if (this.mReplayTargetFishNum >= 2)
                        {
                            this.mLvCheck[1] = true;
                        }
                        if (this.mReplayTargetFishNum >= 3)
                        {
                            this.mLvCheck[2] = true;
                        }
                        // FishNum: flag 3 needs four target catches, and flag 4 needs five catches
                        // of any kind, counted by mReplayFishNum.
                        if (this.mReplayTargetFishNum >= 4)
                        {
                            this.mLvCheck[3] = true;
                        }
                        if (this.mReplayFishNum >= 5)
                        {
                            this.mLvCheck[4] = true;
                        }
                        break;
                    }
                case GameManager.TournamentConditionType.MaxLength:
                    {
                        if (this.mReplayTargetFishNum >= 1)
                        {
                            this.mLvCheck[0] = true;
                        }
                        if (this.mReplayTargetFishNum >= 2)
                        {
                            this.mLvCheck[1] = true;
                        }
                        if (this.mReplayTargetFishNum >= 3)
                        {
                            this.mLvCheck[2] = true;
                        }
                        // MaxLength: flag 3 follows the TotalWeight rule. Flag 4 uses the same
                        // target rule but needs a SizeType value of at most Monster.
                        bool hasYellowfinTarget = false;
                        for (int i = 0; i < GameManager.Instance.GetTournamentData.target.Length; i++)
                        {
                            if (GameManager.Instance.GetTournamentData.target[i] == FishManager.FishType.YellowfinTuna)
                            {
                                hasYellowfinTarget = true;
                            }
                        }
                        bool isTargetFish = false;
                        for (int i = 0; i < GameManager.Instance.GetTournamentData.target.Length; i++)
                        {
                            if (fish.getFishType() == GameManager.Instance.GetTournamentData.target[i])
                            {
                                isTargetFish = true;
                            }
                        }
                        if (hasYellowfinTarget)
                        {
                            if (fish.getFishType() == FishManager.FishType.YellowfinTuna || fish.getFishType() == FishManager.FishType.BluefinTuna)
                            {
                                if (fish.SizeType <= SchoolChild.SizeType.Big)
                                {
                                    this.mLvCheck[3] = true;
                                }
                            }
                        }
                        else if (isTargetFish && fish.SizeType <= SchoolChild.SizeType.Big)
                        {
                            this.mLvCheck[3] = true;
                        }
                        if (hasYellowfinTarget)
                        {
                            if (fish.getFishType() == FishManager.FishType.YellowfinTuna || fish.getFishType() == FishManager.FishType.BluefinTuna)
                            {
                                if (fish.SizeType <= SchoolChild.SizeType.Monster)
                                {
                                    this.mLvCheck[4] = true;
                                }
                            }
                        }
                        else if (isTargetFish && fish.SizeType <= SchoolChild.SizeType.Monster)
                        {
                            this.mLvCheck[4] = true;
                        }
                        break;
                    }
            }
            // Counts the set flags, from 0 to 5.
            int clearedCount = 0;
            for (int i = 0; i < 5; i++)
            {
                if (this.mLvCheck[i])
                {
                    clearedCount++;
                }
            }
            // Integer division. With EventCourseDay 7, TournamentIndex 1 and a TournamentNum of 4,
            // the cycle is 2, so three flags give PlayDataLvID 23. The count never exceeds 5, so
            // it stays in the ones digit.
            int tournamentCycle = (NCMBEventManager.Instance.EventCourseDay + GameManager.Instance.TournamentIndex) / Bass3Define.TournamentNum;
            GameManager.Instance.TournamentReplayDataPlayer.PlayDataLvID = tournamentCycle * 10 + clearedCount;
        }
        // Saves even in the tutorial, after the record and replay updates.
        GameManager.Instance.Save();
    }

    /// <summary>
    /// Delays the level-up window by about one second: 30 units per second against a limit of 30.
    /// At 60 fps each frame adds 0.5, so the window opens on the 60th frame with the level-up
    /// sound, and the next button stays hidden.
    /// </summary>
    private void Update()
    {
        if (this.mWindowWaitFlag)
        {
            this.mWindowWaitTime += 30f * Time.deltaTime;
            if (this.mWindowWaitTime >= 30f)
            {
                this.mWindowWaitFlag = false;
                this.mWindowWaitTime = 0f;
                this.m_OpenedGUI.SetActive(true);
                SoundManager.Instance.PlaySE("seLevelup");
                this.mNextButton.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Decides whether this catch completes the current mission or VS mission; other modes return
    /// false. The fish must first reach the necessary weight, compared after the US English
    /// conversion. The condition type is then checked against PlayerManager's totals.
    /// </summary>
    private bool checkMissionClear(Fish fish)
    {
        int targetMatchCount = 0;
        float weight = fish.Weight;
        float centimeterSize = fish.CentimeterSize;
        if (LanguageManager.Instance.CheckUSAEnglish())
        {
            weight *= Bass3Define.OneLbs;
            centimeterSize /= Bass3Define.OneInch;
        }
        if (GameManager.Instance.GameStatus == GameManager.GameStatusNum.Mission || GameManager.Instance.GameStatus == GameManager.GameStatusNum.VS)
        {
            MissionInfoTbl.MissionInfo missionInfo = GameManager.Instance.GetMissionInformation;
            // Normal missions compare the weight converted for display.
            if (missionInfo.missionType == GameManager.MissionType.Normal)
            {
                float necessaryWeight;
                // A fish lighter than the necessary weight ends the check at once, whatever the
                // totals are.
                if (weight >= GameManager.Instance.LocalizeInfo.GetLbsToGlamb(missionInfo.necessaryFishWeight))
                {
                    necessaryWeight = GameManager.Instance.LocalizeInfo.GetLbsToGlamb(missionInfo.necessaryFishWeight);
                }
                else
                {
                    return false;
                }
                // Any-target missions: a fish of keeper size in raw centimetres is registered as a
                // kind, then the totals over all fish are checked.
                if (missionInfo.targetFishName[0] == FishManager.FishType.Any)
                {
                    if (fish.CentimeterSize >= GameManager.Instance.KeeperSize)
                    {
                        PlayerManager.Instance.setFishKind(fish.getFishType());
                    }
                    switch (missionInfo.conditionType)
                    {
                        case GameManager.ConditionType.Solo_FishNum:
                            if (PlayerManager.Instance.getFishNum() >= missionInfo.necessaryFishNum)
                            {
                                return true;
                            }
                            break;
                        case GameManager.ConditionType.Solo_FishTotalWeigtht:
                            if (PlayerManager.Instance.getTotalWeight() >= GameManager.Instance.LocalizeInfo.GetLbsToGlamb(missionInfo.fishGrossWeight))
                            {
                                return true;
                            }
                            break;
                        case GameManager.ConditionType.Solo_FishNumKide:
                            if (PlayerManager.Instance.getFishKindNum() >= missionInfo.necessaryFishNum)
                            {
                                return true;
                            }
                            break;
                        // Counts fish at or above the necessary weight that gated this check.
                        case GameManager.ConditionType.Solo_FishWeigthtThatsAll:
                            if (PlayerManager.Instance.getFishNum(necessaryWeight) >= missionInfo.necessaryFishNum)
                            {
                                return true;
                            }
                            break;
                        case GameManager.ConditionType.Solo_FishSize:
                            // Passes false to GetFtToLength here, because entry 0 is Any on this
                            // branch.
                            if (PlayerManager.Instance.getFishNum_Length(GameManager.Instance.LocalizeInfo.GetFtToLength(missionInfo.necessaryFishLength, missionInfo.targetFishName[0] != FishManager.FishType.Any)) >= missionInfo.necessaryFishNum)
                            {
                                return true;
                            }
                            break;
                        case GameManager.ConditionType.BossMission:
                            // Boss missions count Monster-size catches of any type.
                            if (PlayerManager.Instance.getFishNum_SizeType(SchoolChild.SizeType.Monster) >= missionInfo.necessaryFishNum)
                            {
                                return true;
                            }
                            break;
                    }
                }
                else
                {
                    // Specific targets: the fish must be one of them, or the check returns false
                    // before any totals are read.
                    for (int i = 0; i < missionInfo.targetFishName.Length; i++)
                    {
                        if (fish.getFishType() == missionInfo.targetFishName[i])
                        {
                            targetMatchCount++;
                        }
                    }
                    if (targetMatchCount == 0)
                    {
                        return false;
                    }
                    int fishCount = 0;
                    float totalWeight = 0f;
                    // With Condition, counts are summed over all targets. Otherwise each of the
                    // first two targets must reach the count on its own, which reads entries 0 and
                    // 1.
                    if (missionInfo.fishConditionType == GameManager.FishConditionType.Condition)
                    {
                        switch (missionInfo.conditionType)
                        {
                            case GameManager.ConditionType.Solo_FishNum:
                            case GameManager.ConditionType.Solo_FishNumKide:
                                for (int j = 0; j < missionInfo.targetFishName.Length; j++)
                                {
                                    fishCount += PlayerManager.Instance.getFishNum(missionInfo.targetFishName[j]);
                                }
                                if (fishCount >= missionInfo.necessaryFishNum)
                                {
                                    return true;
                                }
                                break;
                            case GameManager.ConditionType.Solo_FishTotalWeigtht:
                                for (int k = 0; k < missionInfo.targetFishName.Length; k++)
                                {
                                    totalWeight += PlayerManager.Instance.getTotalWeight(missionInfo.targetFishName[k]);
                                }
                                if (totalWeight >= GameManager.Instance.LocalizeInfo.GetLbsToGlamb(missionInfo.fishGrossWeight))
                                {
                                    return true;
                                }
                                break;
                            case GameManager.ConditionType.Solo_FishWeigthtThatsAll:
                                // Only the caught type is counted here, not every target.
                                fishCount += PlayerManager.Instance.getFishNum(fish.getFishType(), necessaryWeight);
                                if (fishCount >= missionInfo.necessaryFishNum)
                                {
                                    return true;
                                }
                                break;
                            case GameManager.ConditionType.Solo_FishSize:
                                for (int l = 0; l < missionInfo.targetFishName.Length; l++)
                                {
                                    fishCount += PlayerManager.Instance.getFishNum_Length(missionInfo.targetFishName[l], GameManager.Instance.LocalizeInfo.GetFtToLength(missionInfo.necessaryFishLength, missionInfo.targetFishName[l] != FishManager.FishType.Any));
                                }
                                if (fishCount >= missionInfo.necessaryFishNum)
                                {
                                    return true;
                                }
                                break;
                            case GameManager.ConditionType.BossMission:
                                if (PlayerManager.Instance.getFishNum_SizeType(SchoolChild.SizeType.Monster) >= missionInfo.necessaryFishNum)
                                {
                                    return true;
                                }
                                break;
                        }
                    }
                    else
                    {
                        switch (missionInfo.conditionType)
                        {
                            case GameManager.ConditionType.Solo_FishNum:
                            case GameManager.ConditionType.Solo_FishNumKide:
                                // Both of the first two targets must each reach necessaryFishNum.
                                if (PlayerManager.Instance.getFishNum(missionInfo.targetFishName[0]) >= missionInfo.necessaryFishNum && PlayerManager.Instance.getFishNum(missionInfo.targetFishName[1]) >= missionInfo.necessaryFishNum)
                                {
                                    return true;
                                }
                                break;
                            case GameManager.ConditionType.Solo_FishTotalWeigtht:
                                // Only the caught type's total weight is compared, not the sum
                                // over targets.
                                if (PlayerManager.Instance.getTotalWeight(fish.getFishType()) >= GameManager.Instance.LocalizeInfo.GetLbsToGlamb(missionInfo.fishGrossWeight))
                                {
                                    return true;
                                }
                                break;
                            case GameManager.ConditionType.Solo_FishWeigthtThatsAll:
                                if (PlayerManager.Instance.getFishNum(fish.getFishType(), GameManager.Instance.LocalizeInfo.GetLbsToGlamb(missionInfo.necessaryFishWeight)) >= missionInfo.necessaryFishNum)
                                {
                                    return true;
                                }
                                break;
                            case GameManager.ConditionType.Solo_FishSize:
                                if (PlayerManager.Instance.getFishNum_Length(missionInfo.targetFishName[0], GameManager.Instance.LocalizeInfo.GetFtToLength(missionInfo.necessaryFishLength, missionInfo.targetFishName[0] != FishManager.FishType.Any)) >= missionInfo.necessaryFishNum && PlayerManager.Instance.getFishNum_Length(missionInfo.targetFishName[1], GameManager.Instance.LocalizeInfo.GetFtToLength(missionInfo.necessaryFishLength, missionInfo.targetFishName[1] != FishManager.FishType.Any)) >= missionInfo.necessaryFishNum)
                                {
                                    return true;
                                }
                                break;
                            case GameManager.ConditionType.BossMission:
                                if (PlayerManager.Instance.getFishNum_SizeType(SchoolChild.SizeType.Monster) >= missionInfo.necessaryFishNum)
                                {
                                    return true;
                                }
                                break;
                        }
                    }
                    return false;
                }
            }
            else
            {
                float necessaryWeight;
                // VS missions apply the same weight gate, then check the speed-fishing conditions.
                if (weight >= GameManager.Instance.LocalizeInfo.GetLbsToGlamb(missionInfo.necessaryFishWeight))
                {
                    necessaryWeight = GameManager.Instance.LocalizeInfo.GetLbsToGlamb(missionInfo.necessaryFishWeight);
                }
                else
                {
                    return false;
                }
                if (missionInfo.targetFishName[0] == FishManager.FishType.Any)
                {
                    switch (missionInfo.conditionType)
                    {
                        case GameManager.ConditionType.VS_SpeedFishingNum:
                            if (PlayerManager.Instance.getFishNum(necessaryWeight) >= missionInfo.necessaryFishNum)
                            {
                                return true;
                            }
                            break;
                        case GameManager.ConditionType.VS_SpeedFishingLength:
                            if (PlayerManager.Instance.getFishNum_Length(GameManager.Instance.LocalizeInfo.GetFtToLength(missionInfo.necessaryFishLength, missionInfo.targetFishName[0] != FishManager.FishType.Any)) >= missionInfo.necessaryFishNum)
                            {
                                return true;
                            }
                            break;
                        case GameManager.ConditionType.VS_SpeedFishingWeight:
                            if (PlayerManager.Instance.getTotalWeight() >= GameManager.Instance.LocalizeInfo.GetLbsToGlamb(missionInfo.fishGrossWeight))
                            {
                                return true;
                            }
                            break;
                    }
                }
                else
                {
                    switch (missionInfo.conditionType)
                    {
                        case GameManager.ConditionType.VS_SpeedFishingNum:
                            // Targeted VS conditions pass the whole target list, so catches of any
                            // listed type count.
                            if (PlayerManager.Instance.getFishNum(missionInfo.targetFishName, necessaryWeight) >= missionInfo.necessaryFishNum)
                            {
                                return true;
                            }
                            break;
                        case GameManager.ConditionType.VS_SpeedFishingWeight:
                            if (PlayerManager.Instance.getTotalWeight(missionInfo.targetFishName) >= GameManager.Instance.LocalizeInfo.GetLbsToGlamb(missionInfo.fishGrossWeight))
                            {
                                return true;
                            }
                            break;
                        case GameManager.ConditionType.VS_SpeedFishingLength:
                            // Length compares the longest catch among the targets, with
                            // GetFtToLength given false.
                            if (PlayerManager.Instance.getMaxLength(missionInfo.targetFishName) >= GameManager.Instance.LocalizeInfo.GetFtToLength(missionInfo.necessaryFishLength, false))
                            {
                                return true;
                            }
                            break;
                    }
                    return false;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Advances the unlock sequence by one window per call. In the tutorial it only raises
    /// TutorialLanding. Otherwise it steps m_OpenLvStatus until the bit 1 &lt;&lt; (status + 1) is
    /// found in the mask, clears that bit and opens the window. An empty mask, or a status past
    /// CourseRelease, instead shows the next button, or the clear GUI once after a mission clear.
    /// </summary>
    private void startMissionClear()
    {
        if (GameManager.Instance.GameStatus == GameManager.GameStatusNum.Tutorial)
        {
            if (!InGameGUIManager.Instance.TutorialLanding)
            {
                InGameGUIManager.Instance.TutorialLanding = true;
            }
            return;
        }
        // Trace with mask 10 (LvUP and CourseRelease). The first call, at None, finds bit 2,
        // clears it and opens LvUP. The next, at LvUP, misses bit 4, steps to TackleRelease, finds
        // bit 8 and opens CourseRelease. A third finds the mask at zero and shows the next button.
        while (true)
        {
            int statusBit = 1 << ((int)this.m_OpenLvStatus + 1);
            if (((int)this.m_OpenLvStatusMask & statusBit) != 0)
            {
                this.m_OpenLvStatusMask = (LandingGUI.OpenLvStatus)((int)this.m_OpenLvStatusMask & ~statusBit);
                this.m_OpenLvStatus += 1;
                break;
            }
            // Ends the sequence with nothing opened. The next button is shown only when no mission
            // was cleared; otherwise the clear GUI takes its place.
            if (this.m_OpenLvStatusMask == LandingGUI.OpenLvStatus.None || this.m_OpenLvStatus > LandingGUI.OpenLvStatus.CourseRelease)
            {
                if (this.mOpenMissionClear)
                {
                    this.mNextButton.gameObject.SetActive(false);
                }
                else
                {
                    this.mNextButton.gameObject.SetActive(true);
                }
                if (this.mOpenMissionClear)
                {
                    InGameGUIManager.Instance.ClearGUI.SetActive(true);
                    this.mOpenMissionClear = false;
                }
                return;
            }
            this.m_OpenLvStatus += 1;
        }
        switch (this.m_OpenLvStatus)
        {
            // The level-up window waits for Update; the tackle and course windows open at once.
            case LandingGUI.OpenLvStatus.LvUP:
                this.mWindowWaitFlag = true;
                this.m_OpenedGUI = this.mLevelUpGUI;
                break;
            case LandingGUI.OpenLvStatus.TackleRelease:
                this.m_OpenedGUI = this.m_TackleOpenGUI;
                this.m_OpenedGUI.SetActive(true);
                break;
            case LandingGUI.OpenLvStatus.CourseRelease:
                this.m_OpenedGUI = this.mFieldOpenGUI.gameObject;
                this.m_OpenedGUI.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Hides the open window and asks startMissionClear for the next one, so each dismissal opens
    /// at most one more window.
    /// </summary>
    private void CloseLevelUpGUIWindow()
    {
        if (this.m_OpenedGUI.activeSelf)
        {
            this.m_OpenedGUI.SetActive(false);
        }
        this.startMissionClear();
        SoundManager.Instance.PlaySE("seButton");
    }

    /// <summary>
    /// Coroutine, which runs only when started with StartCoroutine. It swaps the share button,
    /// timer and next button for the logo while ShareAction runs. After two seconds it restores the
    /// timer and next button, but the share button stays hidden.
    /// </summary>
    private System.Collections.IEnumerator TouchShareButton()
    {
        SoundManager.Instance.PlaySE("seButton");
        if (this.mShareButton)
        {
            this.mShareButton.SetActive(false);
        }
        this.mShareLogo.SetActive(true);
        this.mTimeParent.SetActive(false);
        this.mNextButton.gameObject.SetActive(false);
        GameManager.Instance.ShareAction();
        yield return new WaitForSeconds(2f);
        if (this.mShareButton)
        {
            this.mShareButton.SetActive(false);
        }
        this.mShareLogo.SetActive(false);
        this.mTimeParent.SetActive(true);
        this.mNextButton.gameObject.SetActive(true);
        yield break;
    }

    /// <summary>
    /// Swaps the underwater light for the landing light; closeLandinglight reverses the swap.
    /// </summary>
    public void startLandinglight()
    {
        this.m_LightUnder.gameObject.SetActive(false);
        this.m_LightLanding.gameObject.SetActive(true);
    }

    public void closeLandinglight()
    {
        this.m_LightUnder.gameObject.SetActive(true);
        this.m_LightLanding.gameObject.SetActive(false);
    }
}
