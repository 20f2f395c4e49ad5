using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The stage's HUD: line and cast readouts, the cast-point camera window and its target item, the
/// pause, and in the fight the reel button, the tension gauge, the reel frame and the hook-off panel.
/// The fish on the line is put there as the fight would: FishManager's state and the fish's own.
/// </summary>
public class FightHudTests : ScreenTest
{
    static FishManager Fishes { get { return Singleton<FishManager>.Instance; } }
    static StageCameraManager Cameras { get { return Singleton<StageCameraManager>.Instance; } }
    static CommonGUI Gui { get { return Singleton<InGameGUIManager>.Instance.m_CommonGUI; } }

    static void Go(SystemLanguage language = SystemLanguage.Japanese)
    {
        Speak(language);
        GM.LoadGameScene();
        EngineLoop.Step();
    }

    static GameObject Hud(string path) { return Gui.transform.parent.Find(path).gameObject; }
    static T Hud<T>(string path) where T : Component { return Hud(path).GetComponent<T>(); }
    static void Tap(string path) { Host.Tap(Hud(path)); EngineLoop.Step(); }

    /// <summary>A fish in the water at the position, made as the host's `open Fish/Fish03` makes it.</summary>
    static Fish Water(Vector3 position)
    {
        Fish fish = EngineLoop.Open("Fish/Fish03").GetComponent<Fish>();
        fish.transform.position = position;
        fish.Weight = 3f;
        return fish;
    }

    /// <summary>The fish is on the line, 5 ahead of the underwater fight camera; the fight's HUD shows.</summary>
    static Fish Hook()
    {
        Fish fish = Water(new Vector3(0f, 0f, 5f));
        Fishes.FightFish = fish.gameObject;
        Fishes.IsFighting = true;
        Hud("CommonGUI/FightGUI").SetActive(true);
        return fish;
    }


    /// <summary>A cast as the angler's clip throws it: the hold ends, the lure leaves the rod.</summary>
    static void Cast()
    {
        GameObject model = Players.Player.GetComponentInChildren<PlayerModel>().gameObject;
        model.SendMessage("AnimatorReceiveCastHoldEnd");
        model.SendMessage("AnimatorReceiveLureMove");
        EngineLoop.Step();
    }


    [Fact]
    public void ACastReachesTheRodsLengthOnTheReadoutsInMetresOrFeetAndLengthensTheGroundProbe()
    {
        Go();
        Text cast = Hud<Text>("CommonGUI/CastLength/Length"), line = Hud<Text>("CommonGUI/LineLength/Length");
        CastPoint probe = Players.Player.Cast_Point.GetComponent<CastPoint>();
        GameObject wall = new GameObject("Wall") { layer = LayerMask.NameToLayer("Ground") };
        wall.AddComponent<BoxCollider>();
        wall.transform.position = new Vector3(0f, 0f, 2.6f);
        EngineLoop.Step();
        Assert.False(probe.IsHitRay);

        // The first rod reaches 40 m: the lure comes down 40 ahead, and the probe looks 3 ahead.
        Gui.setActiveCastLengthGUI(true);
        Cast();
        Assert.Equal("40.00", cast.text);
        Near(new Vector3(0f, 0f, 40f), Players.SummaryLure.transform.position);
        Assert.True(probe.IsHitRay);
        Gui.setActiveCastLengthGUI(false);
        Gui.setActiveLineLengthGUI(true);
        EngineLoop.Step();
        Assert.Equal("40.00", line.text);
        Assert.Equal("num_a_m", Hud<tk2dSprite>("CommonGUI/LineLength/Unit").CurrentSprite.name);

        // Another rod in US English: its 295 ft.
        Speak(SystemLanguage.English);
        Players.Player.CurrentEquipRod = TackleManager.TackleType.Tackle_09;
        Singleton<TackleManager>.Instance.ChangeRod();
        Cast();
        Assert.Equal("295.00", line.text);
        Assert.Equal("num_a_ft", Hud<tk2dSprite>("CommonGUI/LineLength/Unit").CurrentSprite.name);
        Gui.setActiveLineLengthGUI(false);
        Gui.setActiveCastLengthGUI(true);
        EngineLoop.Step();
        Assert.Equal("295.00", cast.text);
        Assert.Empty(Logs);
    }

    [Fact]
    public void TheFightLineShowsWithItsColoursAndTheLandingSpeed()
    {
        Go();
        // The fight: one line readout, in metres; 100 m out, the fish takes line at 30 m/s: yellow, larger.
        Fish fish = Hook();
        Text fight = Hud<Text>("CommonGUI/FightGUI/Line_en/Length");
        Assert.Equal(new[] { false, true }, new[] { Hud("CommonGUI/FightGUI/Line").activeSelf, Hud("CommonGUI/FightGUI/Line_en").activeSelf });
        Assert.Equal("m", Hud<Text>("CommonGUI/FightGUI/Line_en/Unit").text);
        Gui.FishDistance = 100f;
        Players.CastingInfo.retrieveSpeed = -30f;
        EngineLoop.Step();
        Assert.Equal("101.00", fight.text);
        Assert.Equal("150", Hud<Text>("CommonGUI/FightGUI/Line_en/Max").text);
        Assert.Equal(Color.yellow, fight.color);
        Assert.Equal(50, fight.fontSize);
        Players.CastingInfo.retrieveSpeed = 30f;
        EngineLoop.Step();
        Assert.Equal("100.00", fight.text);
        Assert.Equal(Color.white, fight.color);
        Assert.Equal(40, fight.fontSize);
        // Past 80 % of the 150 m line: the danger colour, hidden first, shown a quarter second later.
        Players.CastingInfo.retrieveSpeed = 0f;
        Gui.FishDistance = 125f;
        EngineLoop.Step();
        Assert.Equal(new Color(1f, 0.2f, 0.2f), fight.color);
        Assert.False(fight.enabled || Hud<Text>("CommonGUI/FightGUI/Line_en/Unit").enabled);
        EngineLoop.Step(7);
        Assert.True(fight.enabled);

        // From gaff-ready on, the landing speed 3 falls by 2 % a frame; an earlier phase restores it.
        fish.FightPhase = Fish.MoveSelectSubPhase.Land_GaffReady;
        EngineLoop.Step();
        Assert.Equal(3f, Players.CastingInfo.retrieveSpeed, 4);
        EngineLoop.Step();
        Assert.Equal(2.94f, Players.CastingInfo.retrieveSpeed, 4);
        fish.FightPhase = Fish.MoveSelectSubPhase.MoveNormal;
        EngineLoop.Step();
        fish.FightPhase = Fish.MoveSelectSubPhase.Land_Gaff;
        EngineLoop.Step();
        Assert.Equal(3f, Players.CastingInfo.retrieveSpeed, 4);
        Assert.Empty(Logs);
    }

    [Fact]
    public void InUsEnglishTheEnglishReadoutShowsFeetAndAFishWithNoLifeLeftIsPulledInFeetDownToThreeFeet()
    {
        Go(SystemLanguage.English);
        Fish fish = Hook();
        Assert.Equal("ft", Hud<Text>("CommonGUI/FightGUI/Line_en/Unit").text);
        fish.FishCurrentLife = 0f;
        Gui.FishDistance = 100f;
        Players.CastingInfo.retrieveSpeed = 3f;
        EngineLoop.Step();
        // 3 m/s for a frame, and four times that for the auto reel, all in feet: 1.64 ft.
        Assert.Equal("98.36", Hud<Text>("CommonGUI/FightGUI/Line_en/Length").text);
        Gui.FishDistance = 3.5f;
        EngineLoop.Step();
        Assert.Equal("3.00", Hud<Text>("CommonGUI/FightGUI/Line_en/Length").text);
        // The reel's slack correction reads the distance back in metres (under 5 m).
        Assert.Equal(3f / CommonGUI.Ft, Gui.FishCorrectionDistanceMeter, 4);
    }

    [Fact]
    public void TheCastPointWindowGoesFullScreenAndBack()
    {
        Go();
        SoundManager sound = Singleton<SoundManager>.Instance;
        Transform mask = Hud("CommonGUI/CameraFrame/Mask").transform;
        Cameras.ChangeCamera(StageCameraManager.CameraType.CastPointCamera);
        EngineLoop.Step();
        Assert.True(Hud("CommonGUI/CameraFrame/FullScreenButton").activeSelf);
        Assert.False(Hud("CommonGUI/BackButton").activeSelf);

        Tap("CommonGUI/CameraFrame/FullScreenButton");
        Assert.Equal("seButton", Part<AudioSource>(sound.gameObject, "m_SESource").lastPlayed.name);
        Assert.Equal("bgmUnder", Part<AudioSource>(sound.gameObject, "m_BGMSource0").clip.name);
        Assert.True(Cameras.IsFullScreen && Cameras.getCastPointCamera().IsFullScreen);
        Assert.Same(Cameras.getCastPointCamera(), Cameras.getCurrentCamera());
        Near(Vector3.zero, mask.position);
        Assert.Equal(new Vector2(1152f, 648f), ((RectTransform)mask).sizeDelta);
        Assert.False(Gui.VirtualPad.activeSelf);
        Assert.True(Gui.CameraController.activeSelf);
        Assert.True(Hud("CommonGUI/BackButton").activeSelf);
        Assert.False(Hud("CommonGUI/CameraFrame/FullScreenButton").activeSelf);

        Tap("CommonGUI/BackButton");
        Assert.Equal("bgmFishing", Part<AudioSource>(sound.gameObject, "m_BGMSource0").clip.name);
        Assert.False(Cameras.IsFullScreen || Cameras.getCastPointCamera().IsFullScreen);
        Near(new Vector3(-300f, 160f, 0f), mask.position);
        Assert.Equal(new Vector2(320f, 180f), ((RectTransform)mask).sizeDelta);
        Assert.True(Gui.VirtualPad.activeSelf);
        Assert.False(Gui.CameraController.activeSelf);

        Singleton<InGameGUIManager>.Instance.changeButton(CommonGUI.ButtonType.CameraController);
        Assert.False(Gui.VirtualPad.activeSelf);
        Assert.True(Gui.CameraController.activeSelf);
        // No change button while another window is open, or on another camera.
        Gui.IsCameraIconDisplay = false;
        EngineLoop.Step();
        Assert.False(Hud("CommonGUI/CameraFrame/FullScreenButton").activeSelf);
        Gui.IsCameraIconDisplay = true;
        Cameras.ChangeCamera(StageCameraManager.CameraType.PlayerCamera);
        EngineLoop.Step();
        Assert.False(Hud("CommonGUI/CameraFrame/FullScreenButton").activeSelf);
        Assert.Empty(Logs);
    }

    [Fact]
    public void TheTargetCameraMarksTheTargetedFishAndLetsGoWhenALureChangeLeavesItOutOfTheBox()
    {
        Go();
        Player player = Players.Player;
        CastPointCamera camera = Cameras.getCastPointCamera();
        Cameras.ChangeCamera(StageCameraManager.CameraType.CastPointCamera);
        GM.PlayerData.addItemPossessionNum((int)ItemManager.ItemName.Item02, 1);
        Assert.True(Singleton<ItemManager>.Instance.UseItem(ItemManager.ItemName.Item02));
        // The pencil bait's box: 1.2 x 0.5 x 0.5 around (0, -0.5, 0); the fish is in it.
        Fish fish = Water(new Vector3(0f, -0.4f, 0f));
        // The first fish in the water: it comes in with the next frame.
        player.TargetFishIndex = 0;
        player.Target3D = fish.gameObject;
        player.ViewportPosition = new Vector3(120f, 60f, 5f);
        EngineLoop.Step();
        // The window is a third of the screen, centred at (-300, 160).
        Image marker = Hud<Image>("CommonGUI/CameraFrame/TargetMarker");
        Assert.True(marker.gameObject.activeSelf);
        Near(new Vector3(-260f, 180f, 0f), marker.transform.position);

        Tap("CommonGUI/CameraFrame/FrameButton");
        Assert.True(camera.FishFlag);
        Assert.Equal(player.TargetFishIndex, camera.FishArrayIndex);
        Assert.Equal(Color.yellow, marker.color);
        Assert.True(Hud("CommonGUI/CameraFrame/TargetText").activeSelf);
        Assert.True(Hud("CommonGUI/CameraFrame/TargetButton").activeSelf);
        player.ViewportPosition = new Vector3(-90f, 30f, 5f);
        EngineLoop.Step();
        Near(new Vector3(-330f, 170f, 0f), marker.transform.position);
        Cameras.IsFullScreen = true;
        EngineLoop.Step();
        Near(new Vector3(-90f, 30f, 0f), marker.transform.position);
        Cameras.IsFullScreen = false;

        // Out of the box but within range: kept.
        fish.transform.position = new Vector3(0f, 0.5f, 0f);
        EngineLoop.Step(4);
        Assert.True(camera.FishFlag);
        // The floating minnow's box lies lower, 0.6 high around -0.8: the fish is left above it.
        fish.transform.position = new Vector3(0f, -0.4f, 0f);
        player.CurrentEquipBassLure = BassLure.LureType.FloatingMinnow;
        Fishes.fishRangeBox.SendMessage("changeBox");
        EngineLoop.Step();
        Assert.Equal(-1, player.TargetFishIndex);
        Assert.False(camera.FishFlag);
        Assert.Equal(Color.white, marker.color);
        Assert.True(Hud("CommonGUI/CameraFrame/FrameButton").activeSelf);
        Assert.False(Hud("CommonGUI/CameraFrame/TargetText").activeSelf);
        EngineLoop.Step();
        Assert.False(marker.gameObject.activeSelf);
        Assert.Empty(Logs);
    }

    /// <summary>A catch on the stage, as the landing records it.</summary>
    static void Catch()
    {
        Players.SetGetFish(new PlayerManager.PlayerGetFishList { fishType = FishManager.FishType.GiantTrevally, weight = 3.25f, length = 47.75f });
    }


    [Fact]
    public void PauseOpensTheLogOfTheCatchesOrForAVsMissionTheBattleLogWhoseCloseResumesTheClock()
    {
        Go();
        Catch();
        GM.NpcPauseFlag = true;
        Tap("CommonGUI/PauseButton");
        FishLogGUI fishLog = Hud<FishLogGUI>("CommonGUI/FishLogGUI");
        Assert.True(fishLog.gameObject.activeSelf);
        Assert.Equal(TextOf("Text/jp/common/fish_name_00") + "  3.25kg  47.75cm", Hud<Text>("CommonGUI/FishLogGUI/List").text);
        Assert.False(GM.NpcPauseFlag || Singleton<StageFlow>.Instance.IsTimeTimer);
        Assert.Equal("seButton", Part<AudioSource>(Singleton<SoundManager>.Instance.gameObject, "m_SESource").lastPlayed.name);
        Tap("CommonGUI/FishLogGUI/Close");
        Assert.False(fishLog.gameObject.activeSelf);
        Assert.True(Singleton<StageFlow>.Instance.IsTimeTimer);

        GM.GameStatus = GameManager.GameStatusNum.Mission;
        Go();
        Tap("CommonGUI/PauseButton");
        Assert.True(Hud("CommonGUI/FishLogGUI").activeSelf);
        Assert.False(Hud("CommonGUI/BattleMissionLogGUI").activeSelf);

        // A VS mission in US English: pounds and inches.
        GM.GameStatus = GameManager.GameStatusNum.VS;
        Go(SystemLanguage.English);
        Catch();
        Tap("CommonGUI/PauseButton");
        BattleMissionLogGUI battleLog = Hud<BattleMissionLogGUI>("CommonGUI/BattleMissionLogGUI");
        Assert.True(battleLog.gameObject.activeSelf);
        Assert.False(Hud("CommonGUI/FishLogGUI").activeSelf);
        Assert.Equal("Giant Trevally  7.16lbs  18.79in", Hud<Text>("CommonGUI/BattleMissionLogGUI/List").text);
        Tap("CommonGUI/BattleMissionLogGUI/Close");
        Assert.False(battleLog.gameObject.activeSelf);
        Assert.True(Singleton<StageFlow>.Instance.IsTimeTimer);
        Assert.Empty(Logs);
    }

    [Fact]
    public void EachReelTapIsRatedWindsTheLineCountsTheComboAndHurtsTheFish()
    {
        Go();
        Fish fish = Hook();
        Gui.FishDistance = 20f;
        Players.CastingInfo.retrieveSpeed = 3f;
        EngineLoop.Step();
        GameObject handle = Hud("CommonGUI/FightGUI/ReelButton/Handle");
        Text damage = Hud<Text>("CommonGUI/FightGUI/ReelButton/Damage/Text");
        Assert.False(handle.activeSelf);

        // Dead ahead of the fight camera: perfect. Rod power 10 x 1.5 x 0.8..1.2.
        Tap("CommonGUI/FightGUI/ReelButton");
        Assert.Equal("evaluation_perfect", Hud<tk2dSprite>("CommonGUI/FightGUI/RodButtonGUI/Evaluation").CurrentSprite.name);
        Assert.Equal(1, Players.ComboNum);
        float lost = fish.FishMaxtLife - fish.FishCurrentLife;
        Assert.InRange(lost, 12f, 18f);
        Assert.Equal((-lost).ToString("F0"), damage.text);
        Assert.True(damage.transform.parent.gameObject.activeSelf);
        Assert.True(Players.Player.ReelIn);
        Assert.Equal(1.3f, Players.Player.TapRetrieveSpeedCorrection);
        Assert.True(handle.activeSelf && Hud("CommonGUI/FightGUI/ReelButton/Guide").activeSelf);
        Assert.NotEqual(0f, handle.transform.eulerAngles.z);
        // A second tap at once is not rated.
        Tap("CommonGUI/FightGUI/ReelButton");
        Assert.Equal(1, Players.ComboNum);

        // Held down: rated on touching, and again each time the hold timer runs out.
        EngineLoop.Step(8);
        tk2dButton button = Hud<tk2dButton>("CommonGUI/FightGUI/ReelButton");
        button.PressDown();
        Assert.Equal(2, Players.ComboNum);
        EngineLoop.Step(16);
        Assert.Equal(3, Players.ComboNum);
        button.Release();

        // Off the frame: bad, the combo ends. A hit under 1 shows no number.
        Hud("CommonGUI/FightGUI").SetActive(false);
        Hud("CommonGUI/FightGUI").SetActive(true);
        Singleton<TackleManager>.Instance.RodPower = 0.5f;
        fish.transform.position = new Vector3(0f, 2.5f, 5f);
        EngineLoop.Step(8);
        float life = fish.FishCurrentLife;
        Tap("CommonGUI/FightGUI/ReelButton");
        Assert.Equal("evaluation_bad", Hud<tk2dSprite>("CommonGUI/FightGUI/RodButtonGUI/Evaluation").CurrentSprite.name);
        Assert.Equal(0, Players.ComboNum);
        Assert.InRange(life - fish.FishCurrentLife, 0.19f, 0.31f);
        Assert.False(damage.transform.parent.gameObject.activeSelf);

        // The tap's end-touch animation event freezes the angler half a second later; a retrieve runs it again.
        PlayerModel angler = Players.Player.GetComponentInChildren<PlayerModel>();
        button.SendMessage("EndTouch");
        EngineLoop.Step(16);
        Assert.Equal(0f, angler.GetComponent<Animator>().speed);
        angler.RitriaveDirection(Player.Direction.Front);
        Assert.Equal(1f, angler.GetComponent<Animator>().speed);
    }

    [Fact]
    public void TheTensionGaugeFollowsTheTensionAndShakesHarderPastEachThird()
    {
        Go();
        Fish fish = Hook();
        Transform bar = Hud("CommonGUI/FightGUI/TensionGauge/BlackBar").transform;
        Transform hook = Hud("CommonGUI/FightGUI/TensionGauge/Hook").transform;
        Animator shake = Hud<Animator>("CommonGUI/FightGUI/TensionGauge/Hook/Sprite");
        float[] tension = { 300f, 500f, 700f };
        string[] motion = { "NoMotion", "Yure00", "Yure01" };
        for (int i = 0; i < 3; i++)
        {
            fish.Tension = tension[i];
            EngineLoop.Step();
            // The bar hides the part past the tension; the hook runs from -150 to 150.
            Assert.Equal(1f - tension[i] / 1000f, bar.localScale.x, 4);
            Assert.Equal(-150f + 300f * tension[i] / 1000f, hook.position.x, 3);
            for (int m = 0; m < 3; m++) Assert.Equal(m == i, shake.GetBool(motion[m]));
        }
    }

    [Fact]
    public void TheRangeBoxSitsOnTheGroundTintedWithAFishInItAndTheReelFrameFollowsScreenAndRange()
    {
        Go();
        FishRangeBox box = Fishes.fishRangeBox;
        Assert.Equal(box.transform.position, Cameras.GetFishRangeBoxPos());
        // The deep crank's box (0.6 high) is laid 0.5 above the ground's top at -1.5.
        Players.Player.CurrentEquipBassLure = BassLure.LureType.DeepCrank;
        box.gameObject.SetActive(false);
        box.gameObject.SetActive(true);
        EngineLoop.Step(3);
        Assert.Equal(-0.7f, box.transform.position.y, 4);
        Near(new Vector3(1.2f, 0.6f, 0.5f), box.transform.localScale);
        LineRenderer[] lines = box.GetComponentsInChildren<LineRenderer>();
        Assert.Equal(12, lines.Length);
        Assert.All(lines, l => Assert.Equal(Color.white, l.startColor));
        Water(new Vector3(0.5f, -0.5f, 0f));
        Cameras.IsFullScreen = true;
        EngineLoop.Step();
        Assert.All(lines, l => Assert.Equal(GM.FishInWireFrameColor, l.startColor));
        Assert.All(lines, l => Assert.Equal(0.5f, l.widthMultiplier));

        // The reel frame's corners on a 1920 x 1080 screen, with the reel box range 1.5.
        EngineLoop.SetScreen(1920, 1080);
        Fishes.ReelBoxRangeRate = 1.5f;
        Hook();
        Near(new Vector3(-360f, 180f, 0f), Hud("CommonGUI/FightGUI/HitBoxFrame/TopLeft").transform.localPosition);
        Near(new Vector3(360f, -144f, 0f), Hud("CommonGUI/FightGUI/HitBoxFrame/BottomRight").transform.localPosition);
    }

    [Fact]
    public void TheHookOffPanelOffersTheRewardOrTellsTheLineBroke()
    {
        Go();
        GameObject panel = Hud("HookOffRewardGUI");
        Fishes.HookOffStatus = FishManager.HookOffState.HookOff;
        panel.SetActive(true);
        Assert.StartsWith("魚に逃げられて", Hud<Text>("HookOffRewardGUI/Text").text);
        Assert.True(Hud("HookOffRewardGUI/RewardButton").activeSelf && Hud("HookOffRewardGUI/CloseButton").activeSelf);
        Assert.False(Hud("HookOffRewardGUI/OKButton").activeSelf);
        panel.SetActive(false);
        Speak(SystemLanguage.English);
        Fishes.HookOffStatus = FishManager.HookOffState.LineBreakImpossible;
        panel.SetActive(true);
        Assert.StartsWith("The line broke", Hud<Text>("HookOffRewardGUI/Text").text);
        Assert.False(Hud("HookOffRewardGUI/RewardButton").activeSelf || Hud("HookOffRewardGUI/CloseButton").activeSelf);
        Assert.True(Hud("HookOffRewardGUI/OKButton").activeSelf);
        Assert.Empty(Logs);
    }
}
