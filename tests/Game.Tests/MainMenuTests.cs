/*
 * Drives the main menu through the test host: it boots the game, steps engine frames, taps scene
 * objects by hierarchy path and reads texts, sprites and the save file. The tests cover the daily
 * bonus, course purchases, free-fishing conditions, the aquarium, the menu boat and the
 * rod-release view. Saved parses the file on disk, so comparing it with GM.PlayerData shows
 * whether a change has been written yet. Anything boot must see, such as the aquarium prefab's
 * mesh and fish count, is set before Start.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using LitJson;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The main menu as the host starts it: GameManager loads the MainMenu scene and frames are stepped.
/// </summary>
public class MainMenuTests : ScreenTest
{

    /// <summary>Starts the game as the host does and lets the backend's time come in.</summary>
    static void Start()
    {
        Host.Boot();
        // Right after Boot the daily bonus has not drawn its log yet, as the bonus test checks;
        // these two frames let it appear.
        EngineLoop.Step(2);
    }

    static void Tap(string path) { Host.Tap(Host.Find(path)); }

    SaveData.PlayerData Saved()
    {
        // Parsed again on each call, so every assertion on it reads what the game has written to
        // the file so far.
        return JsonMapper.ToObject<SaveData.PlayerData>(File.ReadAllText(Path.Combine(SaveFolder, GameManager.SaveFileName)));
    }

    [Fact]
    public void DailyBonusWaitsForTheServerTimeAndGivesTheDaysCoinsOrItemOnce()
    {
        // English text, so the item log reads "Coin" and the item names in English.
        Speak(SystemLanguage.English);
        Host.Boot();
        // The bonus is already flagged to draw at boot, but its log waits for the frames that
        // follow.
        Assert.True(GM.DrawLogInBonusFlag);
        Assert.False(Shown("DailyBonusGUI/ItemLog"));
        EngineLoop.Step(2);
        // Day 1: coins.
        Assert.Equal("Coin       300", TextAt("DailyBonusGUI/ItemLog/Canvas/ItemText"));
        Assert.True(Shown("DailyBonusGUI/Filter"));
        Assert.False(Shown("DailyBonusGUI/ItemLog/TodayItemIcon/ItemIcon"));
        // The day's coins are saved by the time the log shows: the start coins plus 300.
        Assert.Equal(Bass3Define.FastStartCoin + 300, Saved().Money);
        Assert.Equal(1, Saved().EventBonusNum);
        Assert.Contains("Log: Analytics: BONUS /  bonus0 / Label / 0", Logs);
        Tap("DailyBonusGUI/ItemLog/OK");
        Assert.True(Shown("DailyBonusGUI/LogInBonus/Day1/GetFrame"));
        Tap("DailyBonusGUI/LogInBonus/OK");
        Assert.False(Shown("DailyBonusGUI/LogInBonus"));
        // Closing the login-bonus panel clears the draw flag.
        Assert.False(GM.DrawLogInBonusFlag);

        // The next day: day 2 gives three of item 0.
        GM.BonusDayTime = GM.NowDayTime.AddDays(-1);
        // Reloading the main menu scene runs the bonus check again; this path takes three frames
        // instead of Start's two.
        GM.LoadNextScene(GameManager.MainMenuScene);
        EngineLoop.Step(3);
        Assert.Equal("Appeal Booster       ×3", TextAt("DailyBonusGUI/ItemLog/Canvas/ItemText"));
        Assert.Equal("item_icon00", SpriteAt("DailyBonusGUI/ItemLog/TodayItemIcon/ItemIcon"));
        Assert.False(Shown("DailyBonusGUI/ItemLog/TodayItemIcon/CoinIcon"));
        Assert.Equal(3, Saved().getItemPossessionNum((int)ItemManager.ItemName.Item00));
        // Day 2 gives items, not coins, so Money keeps its day-1 total.
        Assert.Equal(Bass3Define.FastStartCoin + 300, Saved().Money);

        // Already taken today: nothing.
        GM.LoadNextScene(GameManager.MainMenuScene);
        EngineLoop.Step(3);
        Assert.False(Shown("DailyBonusGUI/ItemLog"));
        Assert.False(GM.DrawLogInBonusFlag);
        Assert.Equal(3, GM.PlayerData.getItemPossessionNum((int)ItemManager.ItemName.Item00));
        // The same-day reload leaves EventBonusNum at 2, one for each bonus day.
        Assert.Equal(2, Saved().EventBonusNum);
    }

    [Fact]
    public void CourseReleaseShowsThePriceBuysOnlyWithEnoughCoinsAndTheCoinsSpentAreThereAfterANewStart()
    {
        // No save yet: a new player with the first coins, the starter lures and rod, the first course.
        SaveData.PlayerData data = GM.PlayerData;
        // With no save file, GM.PlayerData already holds the new-player defaults before anything
        // boots.
        Assert.Equal(Bass3Define.FastStartCoin, GM.PlayerMoney);
        Assert.Equal(1, GM.PlayerLV);
        Assert.Equal(new[] { true, false }, data.CourseRelease.Take(2));
        Assert.True(data.getTacklePurchased(TackleManager.TackleType.Tackle_00));
        Assert.Equal(1, data.getLureLv(0));

        Speak(SystemLanguage.Japanese);
        Start();
        CourseReleaseGUI gui = View<CourseReleaseGUI>();
        // Opens the confirm dialog for course 4 directly, without a stage-select tap.
        gui.Open(4);
        // Level 1 against level 9: 4000, capped at 3000.
        Assert.Equal("3000", TextAt("CourseReleaseGUI/Confirm/CoinNum"));
        // Tapping a locked course on the stage select fills the same dialog with that course's
        // price.
        Tap("StageSelectGUI/Course02");
        Assert.Equal("2000", TextAt("CourseReleaseGUI/Confirm/CoinNum"));
        // CoinTotal is the coins held: the 1300 start coins.
        Assert.Equal("1300", TextAt("CourseReleaseGUI/CoinTotal"));
        Assert.Equal("moji_fieldopen_north_jp", SpriteAt("CourseReleaseGUI/Confirm/Title"));
        Assert.Equal("g_map02", SpriteAt("CourseReleaseGUI/Confirm/Map"));
        Assert.Equal("カスミアジ", TextAt("CourseReleaseGUI/Confirm/Fish0"));
        Assert.Equal("ソトイワシ", TextAt("CourseReleaseGUI/Confirm/Fish4"));

        // Too few coins: the dialog gives way to the coin error, nothing is bought.
        Tap("CourseReleaseGUI/Confirm/Buy");
        // The failed purchase hides the release dialog and then shows the error window on the
        // stage select.
        Assert.False(gui.gameObject.activeSelf);
        Assert.True(Shown("StageSelectGUI/CoinErrorWindow"));
        Assert.False(GM.PlayerData.CourseRelease[2]);
        Assert.Equal(1300, GM.PlayerMoney);
        Tap("StageSelectGUI/CoinErrorWindow/OK");

        // Course 1 at level 1 (level 3 asked): 1000, its own title, map and fish; course 0 stays as it was.
        Tap("StageSelectGUI/Course01");
        Assert.Equal("1000", TextAt("CourseReleaseGUI/Confirm/CoinNum"));
        Assert.Equal("moji_fieldopen_circle_jp", SpriteAt("CourseReleaseGUI/Confirm/Title"));
        Assert.Equal("g_map01", SpriteAt("CourseReleaseGUI/Confirm/Map"));
        Assert.Equal(TextOf("Text/jp/common/fish_name_13"), TextAt("CourseReleaseGUI/Confirm/Fish3"));
        // 1000 of the 1300 coins: the purchase goes through and leaves 300.
        Tap("CourseReleaseGUI/Confirm/Buy");
        Assert.True(Shown("CourseReleaseGUI/Complete"));
        Assert.False(Shown("StageSelectGUI/Course01/Lock"));
        Assert.Equal(300, GM.PlayerMoney);
        // The purchase is saved at once: course 1 is open in the file and the money is already
        // 300.
        Assert.Equal(new[] { true, true, false }, Saved().CourseRelease.Take(3));
        Assert.Equal(300, Saved().Money);
        Assert.Contains("Log: Analytics: BuyItem / ReleaseField_Course01 / Label / 0", Logs);
        // The cloud copy kept by NCMBEventManager carries the new money as well.
        Assert.Contains("\"Money\":300", Singleton<NCMBEventManager>.Instance.CloudData);
        Tap("CourseReleaseGUI/Complete/OK");
        Assert.False(gui.gameObject.activeSelf);
        // OK closes the dialog and plays the button sound on the sound manager's SE source.
        Assert.Equal("seButton", Part<AudioSource>(Singleton<SoundManager>.Instance.gameObject, "m_SESource").lastPlayed.name);

        // A new start reads the save back: the coins spent and the course bought.
        EngineLoop.Reset();
        Assert.Equal(300, GM.PlayerMoney);
        Assert.True(GM.PlayerData.CourseRelease[1]);
        Start();
        Assert.False(Shown("StageSelectGUI/Course01/Lock"));
        Assert.True(Shown("StageSelectGUI/Course02/Lock"));
    }

    [Fact]
    public void ConditionsStepEachChoiceReachGameManagerAndGoFishing()
    {
        Speak(SystemLanguage.English);
        Start();
        // This flag on course 0, fish 1 is what lets Fish1's name show below while Fish0 stays
        // unknown.
        GM.setFishFlag(0, 1, true);
        Tap("StageSelectGUI/Course00");
        Assert.False(Shown("StageSelectGUI"));
        // The target fish: a caught one by name, the others unknown, in black.
        Assert.Equal("Bluefin Trevally", TextAt("ConditionSelectGUI/Fish1/Name"));
        Assert.Equal(Color.white, View<ConditionSelectGUI>().transform.Find("Fish1").GetComponent<tk2dSprite>().color);
        Assert.Equal("???", TextAt("ConditionSelectGUI/Fish0/Name"));
        Assert.Equal("fish_icon_l_00", SpriteAt("ConditionSelectGUI/Fish0"));

        // A frame is stepped before reading GM's free-fishing info, as after each round of presses
        // below.
        EngineLoop.Step();
        GameManager.FreeFishingInfo info = GM.GetFreeFishingInfo;
        Assert.Equal((5, 8, GameManager.Season.Spring, GameManager.Weather.Sunny, GameManager.WaterTemperatureType.Normal),
            (info.startTimeHour, info.endTimeHour, info.season, info.weather, info.waterTemperature));
        FreeFishingInitTransTbl.FreeFishingTransInfo starts = Resources.Load<FreeFishingInitTransTbl>("Prefabs/FreeFishingInitTransTbl").getFreeFishingTransInfo(0);
        // The start position is one of those the init table lists for course 0.
        Assert.Contains(info.initPosition, starts.initPosition);

        // Each left end wraps to the last choice; water temperature runs the other way.
        foreach (string press in new[] { "Season/Left", "Weather/Left", "Time/Left", "WaterTemp/Right", "WaterTemp/Right" }) Tap("ConditionSelectGUI/" + press);
        // Two Right presses take water temperature from Normal past its end to High, and Time's
        // Left from the 5-8 slot wraps to 18-21.
        EngineLoop.Step();
        info = GM.GetFreeFishingInfo;
        Assert.Equal((18, 21, GameManager.Season.Winter, GameManager.Weather.Rainy, GameManager.WaterTemperatureType.High),
            (info.startTimeHour, info.endTimeHour, info.season, info.weather, info.waterTemperature));
        Assert.Equal("Rainy", TextAt("ConditionSelectGUI/Weather/Text"));
        Assert.Equal(new[] { "Winter", "High" }, new[] { TextAt("ConditionSelectGUI/Season/Text"), TextAt("ConditionSelectGUI/WaterTemp/Text") });
        Assert.Equal("icon_wether_l_02", SpriteAt("ConditionSelectGUI/Weather/Icon"));
        Assert.Equal("18:00 ～ 21:00", TextAt("ConditionSelectGUI/Time/Text"));
        foreach (string press in new[] { "Season/Right", "Weather/Right", "Time/Right", "WaterTemp/Left" }) Tap("ConditionSelectGUI/" + press);
        // Each Right wraps back to the first choice; Left on water temperature goes from High
        // round to Low.
        EngineLoop.Step();
        info = GM.GetFreeFishingInfo;
        Assert.Equal((5, GameManager.Season.Spring, GameManager.Weather.Sunny, GameManager.WaterTemperatureType.Low),
            (info.startTimeHour, info.season, info.weather, info.waterTemperature));
        // No reward icon is shown on the setting button here.
        Assert.False(Shown("ConditionSelectGUI/Setting/RewardIcon"));
        Tap("ConditionSelectGUI/Setting");
        Assert.True(Shown("GameGUIManager/FishingSettingGUI"));

        // Closing goes back to the course select; with the course's quest begun every name shows.
        Tap("ConditionSelectGUI/Close");
        Assert.True(Shown("StageSelectGUI"));
        // With the course's quest at OneStar, even the uncaught Fish0 is named, though drawn in
        // black.
        GM.PlayerData.Quest[0] = (int)GameManager.FreeQuestConditions.OneStar;
        Tap("StageSelectGUI/Course00");
        Assert.Equal("Giant Trevally", TextAt("ConditionSelectGUI/Fish0/Name"));
        Assert.Equal(Color.black, View<ConditionSelectGUI>().transform.Find("Fish0").GetComponent<tk2dSprite>().color);

        Tap("ConditionSelectGUI/Go");
        // Go loads the game scene with the status set to free fishing.
        Assert.Equal(GameManager.GameScene, SceneManager.GetActiveScene().name);
        Assert.Equal(GameManager.GameStatusNum.FreeFishing, GM.GameStatus);
    }

    /// <summary>
    /// Drops the height, so a fish counts as placed at a create point whatever its depth.
    /// </summary>
    static Vector3 Flat(Vector3 v) { return new Vector3(v.x, 0f, v.z); }

    [Fact]
    public void AquariumFillsWithRandomFishOrTheMyWaterTankRecords()
    {
        Start();
        AquariumFishGenerator tank = View<AquariumFishGenerator>();
        Transform[] points = tank.GetComponentInChildren<FishCreatePosManager>().FishCreatePos;
        Assert.Equal(8, tank.GetComponentsInChildren<SchoolChild>().Length);
        // Eight fish on eight distinct base positions: no two share a point.
        Assert.Equal(8, tank.GetComponentsInChildren<SchoolChild>().Select(f => f.basePos).Distinct().Count());
        foreach (SchoolChild fish in tank.GetComponentsInChildren<SchoolChild>())
        {
            Assert.Same(tank, fish._spawner);
            Assert.Contains(points, p => Flat(p.position) == Flat(fish.transform.position));
        }
        Assert.False(Shown("Aquarium/MyWaterTankGUI"));
        // The tank's mesh collider stays off while the tank shows random fish.
        Assert.False(tank.GetComponent<MeshCollider>().enabled);
        // The random fish are drawn from the table that holds every species' fish.
        Assert.Equal(Enumerable.Range(0, (int)FishManager.FishType.Any).Select(i => (FishManager.FishType)i),
            Resources.Load<FishPrefabTable>("Prefabs/FishPrefabTable").FishPrefab.Select(f => f.getFishType()));

        // The records of three courses, longest first: a monster giant grouper (course 5), a big
        // barracuda (course 2), a middle batfish (course 4).
        GM.PlayerData.SetFishRankingData(FishManager.FishType.Barracuda, 100f, 9f);
        GM.PlayerData.SetFishRankingData(FishManager.FishType.GiantGrouper, 150f, 45f);
        GM.PlayerData.SetFishRankingData(FishManager.FishType.BatFish, 50f, 2f);
        // Change switches to the record tank and saves the choice at once; GM is flagged to
        // rebuild the aquarium.
        Tap("Aquarium/Change");
        Assert.True(Saved().IsMyWaterTank);
        Assert.True(GM.IsAboutAquarium && GM.IsChangeAquarium);
        EngineLoop.Step();
        // After the frame the tank is built anew, so the generator is looked up again.
        tank = View<AquariumFishGenerator>();
        Assert.True(Shown("Aquarium/MyWaterTankGUI"));
        // Fish appear longest record first: 150, then 100, then 50.
        Assert.Equal(new[] { FishManager.FishType.GiantGrouper, FishManager.FishType.Barracuda, FishManager.FishType.BatFish },
            tank.GetComponentsInChildren<SchoolChild>().Select(f => f.GetComponent<Fish>().getFishType()));
        Assert.Equal(new[] { SchoolChild.SizeType.Monster, SchoolChild.SizeType.Big, SchoolChild.SizeType.Middle }, tank.GetComponentsInChildren<SchoolChild>().Select(f => f.Size));
        // Between the forbidden area (4 x 0.375) and the tank's side (4), within its height (1.5).
        foreach (SchoolChild fish in tank.GetComponentsInChildren<SchoolChild>())
        {
            Vector3 offset = fish.transform.position - tank.transform.position;
            // The small margin keeps float rounding at the two bounds from failing the check.
            Assert.InRange(Flat(offset).magnitude, 1.5f - 1e-4f, 4f + 1e-4f);
            Assert.InRange(offset.y, -1.5f, 1.5f);
        }

        Tap("Aquarium/Change");
        Assert.False(Saved().IsMyWaterTank);
        EngineLoop.Step();
        // Switching back restores the eight random fish.
        Assert.Equal(8, View<AquariumFishGenerator>().GetComponentsInChildren<SchoolChild>().Length);
    }

    [Fact]
    public void AquariumSizesFromAllItsVerticesAndSharesItsTenPointsAmongMoreFish()
    {
        // A box-shaped tank, eight corners around the two-vertex forbidden area, and twelve fish.
        GameObject prefab = Resources.Load<GameObject>("Prefabs/Aquarium");
        // Box corners: i % 2 picks x, i % 4 < 2 picks y, i < 4 picks z; corner 5, for one, is (4,
        // -1.5, 4).
        prefab.GetComponent<MeshCollider>().sharedMesh.vertices = Enumerable.Range(0, 8).Select(i => new Vector3(i % 2 == 0 ? -4f : 4f, i % 4 < 2 ? -1.5f : 1.5f, i < 4 ? -4f : 4f)).ToArray();
        // The private fish count is set on the prefab itself, so the instance that Start creates
        // gets 12.
        typeof(AquariumFishGenerator).GetField("m_FishNum", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(prefab.GetComponent<AquariumFishGenerator>(), 12);
        Start();
        AquariumFishGenerator tank = View<AquariumFishGenerator>();
        // The size logged by the generator, 4 across and 1.5 high, matches the extent of the box
        // corners.
        Assert.Contains("Log: AquariumFishGenerator:4 1.5", Logs);
        Transform[] points = tank.GetComponentInChildren<FishCreatePosManager>().FishCreatePos;
        Assert.Equal(12, tank.GetComponentsInChildren<SchoolChild>().Length);
        // After the points are reassigned, each fish still sits on one of the create points.
        tank.ChangeBassPoint();
        foreach (SchoolChild fish in tank.GetComponentsInChildren<SchoolChild>())
        {
            Assert.Contains(points, p => Flat(p.position) == Flat(fish.transform.position));
        }
    }

    [Fact]
    public void MenuBoatRocksAndBoatManagerKeepsTheGameAndMenuBoats()
    {
        Start();
        BoatManager boats = Singleton<BoatManager>.Instance;
        Boat menu = boats.getBoatMenu();
        Assert.Same(View<MainMenuDemoBoat>().GetComponent<Boat>(), menu);
        // Only the menu boat exists here; no game boat is registered yet.
        Assert.Null(boats.getBoat());

        float min = 0f, max = 0f;
        for (int i = 0; i < 300; i++)
        {
            EngineLoop.Step();
            // DeltaAngle maps the euler z into -180..180, so a tilt to the other side reads as
            // negative instead of near 360.
            float z = Mathf.DeltaAngle(0f, menu.transform.eulerAngles.z);
            min = Mathf.Min(min, z);
            max = Mathf.Max(max, z);
        }
        // 1.5 degrees a second each way, turning at 1.5 degrees, a frame's step past it at most.
        Assert.InRange(max, 1.5f, 1.56f);
        Assert.InRange(min, -1.56f, -1.5f);

        Boat game = EngineLoop.Open("Boat").GetComponent<Boat>();
        // A second boat is opened, yet getBoat still returns the first one.
        EngineLoop.Open("Boat");
        game.transform.position = new Vector3(3f, 0f, 4f);
        boats.setCasting(true);
        Assert.Same(game, boats.getBoat());
        Assert.Same(menu, boats.getBoatMenu());
        Assert.Equal(new Vector3(3f, 0f, 4f), boats.getPosition());
        Assert.True(boats.isCasting());
        boats.resetParam();
        // resetParam zeroes the position and clears casting.
        Assert.Equal(Vector3.zero, boats.getPosition());
        Assert.False(boats.isCasting());
    }

    [Fact]
    public void TackleOpenShowsTheRodReleasedAtThePlayersLevel()
    {
        Speak(SystemLanguage.Japanese);
        // The view is opened directly, without booting the menu.
        GameObject view = EngineLoop.Open("TackleOpenGUI");
        // Level 1 releases the first rod.
        Assert.Equal("ロッド01", Part<UnityEngine.UI.Text>(view, "Name").text);
        Assert.Equal("tackle_icon00", Part<tk2dSprite>(view, "Icon").CurrentSprite.name);
        view.SetActive(false);
        GM.PlayerData.Level = 2;
        // Level 2 plus 20 experience reaches level 3; the tackle flag reports a rod released.
        GM.AddPlayerExp(20, out bool tackle, out bool course);
        Assert.True(tackle);
        // Once enabled again, the view shows the second rod for the new level.
        view.SetActive(true);
        Assert.Equal("ロッド02", Part<UnityEngine.UI.Text>(view, "Name").text);
        Assert.Equal("tackle_icon01", Part<tk2dSprite>(view, "Icon").CurrentSprite.name);
    }
}
