using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StageTests : EngineTest
{
    static StageCameraManager Cameras { get { return Singleton<StageCameraManager>.Instance; } }
    static PlayerManager Players { get { return Singleton<PlayerManager>.Instance; } }

    /// <summary>The conditions screen's go: free fishing on the course, weather and end hour chosen.</summary>
    static void Go(GameManager.CourseType course = GameManager.CourseType.Course00, GameManager.Weather weather = GameManager.Weather.Sunny, int endHour = 8)
    {
        GameManager game = Singleton<GameManager>.Instance;
        game.SetCourseType(course);
        game.SetFreeFishingInfo(new GameManager.FreeFishingInfo { startTimeHour = 5, endTimeHour = endHour, weather = weather });
        game.LoadGameScene();
        EngineLoop.Step();
    }

    static string[] ActiveCameras()
    {
        return Cameras.GetComponentsInChildren<CameraBase>().Select(c => c.name).ToArray();
    }

    static GameObject Box(string layer, Vector3 position)
    {
        GameObject box = new GameObject(layer) { layer = LayerMask.NameToLayer(layer) };
        box.AddComponent<BoxCollider>();
        box.transform.position = position;
        return box;
    }


    [Fact]
    public void GoLoadsTheStageWhereTheCamerasRegisterAndThePlayerStandsWithRodAndLure()
    {
        Go();
        Assert.Equal(GameManager.GameScene, SceneManager.GetActiveScene().name);
        Assert.Equal(GameManager.GameStatusNum.FreeFishing, Singleton<GameManager>.Instance.GameStatus);
        Assert.True(Cameras.isCompletePreparation());
        Assert.Equal(new[] { "PlayerCamera" }, ActiveCameras());
        // A camera of a registered type that wakes later does not take the slot.
        Cameras.RewardsUnderwaterFightCamera.gameObject.SetActive(true);
        Assert.Equal("UnderwaterFightCamera", Cameras.GetCameraBase(StageCameraManager.CameraType.UnderwaterFightCamera).name);

        Player player = Players.Player;
        PlayerModel model = player.GetComponentInChildren<PlayerModel>();
        Assert.Same(Players.SummaryLure.GetComponent<BassLure>(), model.Lure);
        Assert.Same(Players.SummaryLure.transform, Players.CurrentEquipLureRoot.transform.parent);
        Assert.Same(model.transform, Singleton<TackleManager>.Instance.transform.parent);
        Assert.NotNull(player.Cast_Point.GetComponent<CastPoint>());

        // The clock runs 30 frames a second while the timer is on; 5 o'clock is the first hour.
        StageFlow flow = Singleton<StageFlow>.Instance;
        float start = flow.getGameTime();
        EngineLoop.Step(30);
        Assert.Equal(1f, flow.getGameTime() - start, 3);
        Assert.Equal(0, flow.getTimeIndex());
        flow.IsTimeTimer = false;
        EngineLoop.Step(30);
        Assert.Equal(1f, flow.getGameTime() - start, 3);
        // Played again, the stage starts afresh.
        model.GetComponent<Animator>().SetBool("IsCast", true);
        Go();
        Assert.False(Players.Player.GetComponentInChildren<Animator>().GetBool("IsCast"));
        Assert.True(Cameras.isCompletePreparation());
        Assert.Empty(Logs);
        Assert.False(new GameObject("Empty").AddComponent<StageCameraManager>().isCompletePreparation());
    }

    [Fact]
    public void ChangeCameraShowsOnlyThatCameraWithTheFogAndMaterialsOfTheCourseWeatherAndTime()
    {
        // Course 1, rainy, ending at 17: the evening slot of the map colours.
        Go(GameManager.CourseType.Course01, GameManager.Weather.Rainy, 17);
        // The fish on the line, as the host's `open Fish/Fish03` makes it: its body swaps material.
        GameObject fish = EngineLoop.Open("Fish/Fish03");
        Renderer body = fish.GetComponentInChildren<Renderer>();
        Renderer ground = GameObject.Find("Ground").GetComponent<Renderer>();
        Singleton<FishManager>.Instance.FightFish = fish;
        GameObject frontWater = Singleton<StageFlow>.Instance.FrontWater.gameObject;
        FogOnCamera[] fogs = Cameras.GetComponentsInChildren<FogOnCamera>(true);
        Assert.Equal(14, fogs.Length);

        Cameras.ChangeCamera(StageCameraManager.CameraType.AquaticCamera);
        Assert.Equal(new[] { "AquaticCamera" }, ActiveCameras());
        Assert.Same(Cameras.GetCameraBase(StageCameraManager.CameraType.AquaticCamera), Cameras.getCurrentCamera());
        Assert.False(frontWater.activeSelf);
        Assert.Equal("FishUnderWater", body.sharedMaterial.name);
        Assert.Equal("StageUnderWater", ground.sharedMaterial.name);
        Assert.All(fogs, f => Assert.Equal(13f, f.FogEndDistance));
        Assert.All(fogs, f => Assert.Equal(new Color(0.08f, 0.22f, 0.22f), f.FogColor));
        Assert.All(fogs, f => Assert.Equal(new Color(0.1f, 0.26f, 0.24f), f.GetComponent<Camera>().backgroundColor));
        Assert.Equal(new Color(0.32f, 0.44f, 0.44f), RenderSettings.ambientSkyColor);

        // Landing also shows the fish view and takes the jump ambient; back above water.
        Cameras.ChangeCamera(StageCameraManager.CameraType.LandingCamera);
        Assert.Equal(new[] { "LandingCamera", "FishViewCamera" }, ActiveCameras());
        Assert.Equal(StageCameraManager.CameraType.LandingCamera, Cameras.getCameraType_Type());
        Assert.True(frontWater.activeSelf);
        Assert.Equal("FishAquatic", body.sharedMaterial.name);
        Assert.Equal("StageAquatic", ground.sharedMaterial.name);
        Assert.All(fogs, f => Assert.Equal(15f, f.FogStartDistance));
        Assert.All(fogs, f => Assert.Equal(160f, f.FogEndDistance));
        Assert.Equal(new Color(0.55f, 0.52f, 0.52f), RenderSettings.ambientSkyColor);

        // The boat camera brings the second window along; the cast point camera is the one handed out.
        Cameras.ChangeCamera(StageCameraManager.CameraType.BoatCamera);
        Assert.Equal(new[] { "BoatCamera", "AnotherWindowCamera" }, ActiveCameras());
        Cameras.ChangeCamera(StageCameraManager.CameraType.CastPointCamera);
        Assert.Same(Cameras.getCastPointCamera(), Cameras.getCurrentCamera());
        Assert.False(Cameras.IsFullScreen);
        Assert.Empty(Logs);
    }

    [Fact]
    public void MapScenesLoadAdditivelyByNumberAndUnload()
    {
        Go();
        SceneMapLodeManager maps = Singleton<SceneMapLodeManager>.Instance;
        maps.MapSceneLode(3);
        Assert.True(maps.IsNowLoading);
        EngineLoop.Step();
        Assert.False(maps.IsNowLoading);
        Assert.True(SceneManager.GetSceneByName("Map03").isLoaded);
        // Loading another map first unloads the one there; the stage stays.
        maps.MapSceneLode(12);
        EngineLoop.Step(2);
        Assert.False(SceneManager.GetSceneByName("Map03").IsValid());
        Assert.True(SceneManager.GetSceneByName("Map12").isLoaded);
        maps.MapSceneUnload();
        Assert.True(maps.IsNowLoading);
        EngineLoop.Step();
        Assert.False(maps.IsNowLoading);
        Assert.False(SceneManager.GetSceneByName("Map12").IsValid());
        Assert.Equal(GameManager.GameScene, SceneManager.GetActiveScene().name);
        Assert.True(Cameras.isCompletePreparation());
        // A map already unloaded elsewhere is passed over, and the unload still ends.
        maps.MapSceneLode(3);
        EngineLoop.Step();
        SceneManager.UnloadSceneAsync(SceneManager.GetSceneByName("Map03"));
        EngineLoop.Step();
        maps.MapSceneUnload();
        EngineLoop.Step();
        Assert.False(maps.IsNowLoading);
        // The stage opens its course's map: course 1 lies on map segment 2 of the map data.
        Go(GameManager.CourseType.Course01);
        EngineLoop.Step();
        Assert.True(SceneManager.GetSceneByName("Map02").isLoaded);
    }

    [Fact]
    public void SkyShowsTheTextureOfTheWeatherAndTimeOfDay()
    {
        GameManager game = Singleton<GameManager>.Instance;
        game.SetFreeFishingInfo(new GameManager.FreeFishingInfo { endTimeHour = 16, weather = GameManager.Weather.Cloudiness });
        GameObject sky = EngineLoop.Open("ChangeSky");
        EngineLoop.Step();
        MeshRenderer renderer = sky.GetComponent<MeshRenderer>();
        Assert.Equal("Cloudiness_Evening", renderer.material.mainTexture.name);
    }

    [Fact]
    public void UnderwaterEffectsFollowTheLureAtTheSurfaceOnlyUnderAnUnderwaterCamera()
    {
        Go();
        Transform effects = Object.FindObjectOfType<UnderWaterEffectsManager>().transform;
        GameObject curtain = effects.Find("LightCurtain").gameObject, little = effects.Find("LightCurtainLittle").gameObject;
        GameObject bubbles = effects.Find("Bubbles").gameObject;
        Assert.False(curtain.activeSelf || bubbles.activeSelf || little.activeSelf);

        Transform lure = Players.SummaryLure.transform;
        lure.position = new Vector3(5f, -1f, 8f);
        lure.rotation = Quaternion.Euler(20f, 30f, 0f);
        Cameras.ChangeCamera(StageCameraManager.CameraType.AquaticCamera);
        EngineLoop.Step();
        Assert.True(curtain.activeSelf && bubbles.activeSelf);
        Assert.False(little.activeSelf);
        Near(new Vector3(5f, 0f, 8f), effects.position, 1E-4f);
        // Turned to face back along the lure's heading, level.
        Near(new Vector3(0f, 210f, 0f), effects.eulerAngles, 1E-4f);

        Cameras.ChangeCamera(StageCameraManager.CameraType.FightCamera);
        EngineLoop.Step();
        Assert.False(curtain.activeSelf || bubbles.activeSelf);
    }

    [Fact]
    public void GroundProbesFindTheGroundAheadAndPutTheLureShadowOnIt()
    {
        Go();
        // CastPoint: its ray starts 0.25 behind and 0.15 below the point; a wall 2.35 along it.
        CastingInfo casting = Players.CastingInfo;
        CastPoint point = Players.Player.Cast_Point.GetComponent<CastPoint>();
        GameObject wall = Box("Ground", new Vector3(0f, 0f, 2.6f));
        casting.castPointDist = 15f;
        EngineLoop.Step();
        Assert.False(point.IsHitRay);
        casting.castPointDist = 25f;
        EngineLoop.Step();
        Assert.True(point.IsHitRay);
        wall.layer = LayerMask.NameToLayer("AquaticGround");
        EngineLoop.Step();
        Assert.True(point.IsHitRay);
        // Past the last range the ray has no length.
        casting.castPointDist = 2000f;
        EngineLoop.Step();
        Assert.False(point.IsHitRay);
        Object.DestroyImmediate(wall);

        // RayCast on the lure at (0, 1, 1): a box on its right, behind it, above it; other layers are not seen.
        RayCast probe = Players.SummaryLure.GetComponent<RayCast>();
        GameObject box = Box("Ground", new Vector3(1.5f, 1f, 1f));
        Assert.True(probe.rightRay(2f));
        Assert.False(probe.rightRay(0.5f));
        Assert.False(probe.rightRay(2f, true));
        Assert.False(probe.forwardRay(2f));
        box.transform.position = new Vector3(0f, 1f, -0.5f);
        Assert.True(probe.forwardRay(2f, true));
        box.transform.position = new Vector3(0f, 2.5f, 1f);
        Assert.True(probe.upRay(2f));
        box.layer = 0;
        Assert.False(probe.upRay(2f));

        // RoundShadow: hidden 2.5 above the ground; 1 above it, laid on it, pulled toward the player.
        MeshRenderer shadow = Object.FindObjectOfType<RoundShadow>().GetComponent<MeshRenderer>();
        Assert.False(shadow.enabled);
        Players.Player.CurrentEquipBassLure = BassLure.LureType.FloatingMinnow;
        Players.SummaryLure.transform.position = new Vector3(0f, -0.5f, 4f);
        EngineLoop.Step();
        Assert.True(shadow.enabled);
        Near(new Vector3(0f, -1.48f, 4.04f), shadow.transform.position, 1E-4f);
        // A ray started higher above the lure lays it on the ground all the same.
        typeof(RoundShadow).GetField("raycastOffsetHeight", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(shadow.GetComponent<RoundShadow>(), 0.5f);
        EngineLoop.Step();
        Near(new Vector3(0f, -1.48f, 4.04f), shadow.transform.position, 1E-4f);
        Near(new Vector3(0.035f, 1f, 0.14f), shadow.transform.localScale, 1E-4f);
        Singleton<FishManager>.Instance.IsFighting = true;
        EngineLoop.Step();
        Assert.False(shadow.enabled);
        Assert.Empty(Logs);
    }
}
