/*
 * Holds game state across scenes and the player's save. The save is one SaveData.PlayerData,
 * loaded on first use from playerdata.json in the persistent data folder, or built fresh with the
 * starting coin, the initial lures, the first tackle and the first course. Nearly all getters and
 * setters read and write that one object, and Save writes it back as JSON. Course type, mission
 * and tournament indexes and GameStatus pick the rows the table getters return, and the scene
 * loaders set GameStatus along with the scene.
 */
using System;
using System.IO;
using LitJson;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The game's state across scenes, and the player's save.
/// </summary>
public class GameManager : Singleton<GameManager>
{
	public enum GameStatusNum
	{
		MainMenu = 0,
		Tutorial,
		FreeFishing,
		Mission,
		VS,
		Tournament,
	}

	public enum CourseType
	{
		Course00 = 0,
		Course01,
		Course02,
		Course03,
		Course04,
		Course05,
		Course06,
		Course07,
		Course08,
		Course09,
	}

	public enum Season
	{
		Spring = 0,
		Summer,
		Autumn,
		Winter,
	}

	public enum Weather
	{
		Sunny = 0,
		Cloudiness,
		Rainy,
	}

	public enum WaterTemperatureType
	{
		Low = 0,
		Normal,
		High,
	}

	/// <summary>
	/// A lure set: the number of a set in LureSettingParameter, or, as a mask, the lures in it.
	/// ALL allows every lure.
	/// </summary>
	public enum LureConditionType
	{
		/// <summary>
		/// In two's complement -1 has every bit set, so read as a mask it includes every lure.
		/// </summary>
		ALL = -1,
		Set00 = 0,
		Set01,
		Set02,
		Set03,
		Set04,
	}

	public enum MissionType
	{
		Normal = 0,
		/// <summary>
		/// SoloMisson and NORMAL are both 0, the same as Normal, so comparisons cannot tell the
		/// three apart and VS_Mission is 1.
		/// </summary>
		SoloMisson = Normal,
		NORMAL = Normal,
		VS_Mission,
	}

	public enum ConditionType
	{
		Solo_FishNum = 0,
		Solo_FishNumKide,
		Solo_FishTotalWeigtht,
		Solo_FishWeigthtThatsAll,
		Solo_FishSize,
		BossMission,
		VS_SpeedFishingNum,
		VS_SpeedFishingLength,
		VS_SpeedFishingWeight,
	}

	public enum FishConditionType
	{
		Null = 0,
		NumOnly,
		Or,
		Condition,
	}

	public enum FreeQuestConditions
	{
		None = 0,
		OneStar,
		TwoStar,
		ThreeStar,
	}

	public enum EventType
	{
		Course1MissionChallenge = 0,
		VSMissionChallenge,
		MissionEvaluationChallenge,
		BingoSheet,
		MonsterFishParty,
		BigFishParty,
		CumulativeNumAnimals,
		BassHunter,
		LargeMouthBassHunter,
		PikeHunter,
		AcquisitionCoinRace,
		BluegillHunter,
		CrappieHunter,
		TilapiaHunter,
		HereticalDoctrineHunter,
		BigFishContest,
		HeavyFishContest,
	}

	public enum TournamentConditionType
	{
		TotalWeight = 0,
		FishNum,
		MaxLength,
	}

	public class FreeFishingInfo
	{
		public int startTimeHour;
		public int endTimeHour;
		public int startTimeMinute;
		public int endTimeMinute;
		public Season season;
		public Weather weather;
		public WaterTemperatureType waterTemperature;
		public Vector3 initPosition;
		public Vector3 initRotation;
	}

	public const string SaveFileName = "playerdata.json";
	public const string MainMenuScene = "MainMenu";
	public const string GameScene = "Stage";

	[SerializeField]
	[Header("デバッグ表示の分、画面を下げる高さ")]
	private float m_DebugStringPosY;
	[SerializeField]
	[Header("キーパーサイズ(cm)")]
	private float m_KeeperSize = 30f;
	[SerializeField]
	[Header("範囲内に魚がいる時の枠の色")]
	private Color m_FishInWireFrameColor = Color.red;
	[SerializeField]
	[Header("範囲内に魚がいない時の枠の色")]
	private Color m_FishOutWireFrameColor = Color.white;

	private SaveData.PlayerData mPlayerData;
	/// <summary>
	/// Free fishing defaults to hours 5 to 8 with normal water; the other fields keep their zero
	/// values, Spring and Sunny, so GetEndTimeParameter starts at 0.
	/// </summary>
	private FreeFishingInfo mFreeFishingInfo = new FreeFishingInfo { startTimeHour = 5, endTimeHour = 8, waterTemperature = WaterTemperatureType.Normal };
	private CourseType mCourseType;

	public GameStatusNum GameStatus { get; set; }
	public int MissionIndex { get; set; }
	public int TournamentIndex { get; set; }
	public bool GetInfiniteTimeMission { get; set; }
	public bool TouchingReelButtonFlag { get; set; }
	public bool NpcPauseFlag { get; set; }
	public bool DrawLogInBonusFlag { get; set; }
	public bool IsAboutAquarium { get; set; }
	public bool IsChangeAquarium { get; set; }
	public bool IsFishingSendProfileData { get; set; }
	/// <summary>True only once the player has bought the removal of ads; nothing here sells it.</summary>
	public bool IsAdNoDisplay { get; private set; }
	/// <summary>
	/// Made once with the manager, and kept across scenes along with it.
	/// </summary>
	public TournamentReplayData TournamentReplayDataPlayer { get; private set; } = new TournamentReplayData();

	public float getDebugStringPosY { get { return m_DebugStringPosY; } }
	public float KeeperSize { get { return m_KeeperSize; } }
	public Color FishInWireFrameColor { get { return m_FishInWireFrameColor; } }
	public Color FishOutWireFrameColor { get { return m_FishOutWireFrameColor; } }

	void Awake()
	{
		// Keeps this manager across scene loads; the load is skipped when an earlier PlayerData
		// read already loaded the save.
		DontDestroyOnLoad(gameObject);
		if (mPlayerData == null)
		{
			Load();
		}
	}

	//*************************************************
	//  セーブとロード
	//*************************************************

	private static string SavePath
	{
		get { return Path.Combine(Application.persistentDataPath, SaveFileName); }
	}

	public SaveData.PlayerData PlayerData
	{
		get
		{
			// The first reader triggers Load, so the save is ready whether or not Awake has run
			// yet.
			if (mPlayerData == null)
			{
				Load();
			}
			return mPlayerData;
		}
	}

	public void Load()
	{
		if (File.Exists(SavePath))
		{
			// An existing file replaces every default; a malformed file makes JsonMapper throw,
			// and the exception reaches the caller.
			mPlayerData = JsonMapper.ToObject<SaveData.PlayerData>(File.ReadAllText(SavePath));
			return;
		}
		mPlayerData = new SaveData.PlayerData();
		mPlayerData.Money = Bass3Define.FastStartCoin;
		// Each lure starts at level 1 if it is in the initial set, else at 0.
		for (int i = 0; i < mPlayerData.LureLv.Length; i++)
		{
			mPlayerData.LureLv[i] = Singleton<DefineTable>.Instance.LureParame.GetInitLureSet(i) ? 1 : 0;
		}
		// Tackle 0 and course 0 are open from the start.
		mPlayerData.TacklePurchased[0] = true;
		mPlayerData.CourseRelease[0] = true;
	}

	public void Save()
	{
		File.WriteAllText(SavePath, JsonMapper.ToJson(mPlayerData));
	}

	public void SetCloudData_SaveConnect()
	{
		Save();
		// Saves first so the file read back holds the current data.
		Singleton<NCMBEventManager>.Instance.SaveCloudData(File.ReadAllText(SavePath));
	}

	//*************************************************
	//  お金と経験値
	//*************************************************

	public int PlayerMoney
	{
		get { return PlayerData.Money; }
	}

	public void AddPlayerMoney(int money)
	{
		// Money is clamped at zero: 50 plus -80 gives 0.
		PlayerData.Money = Mathf.Max(PlayerData.Money + money, 0);
	}

	public int PlayerLV
	{
		get { return PlayerData.Level; }
	}

	public static int NeedExp(int level)
	{
		// Grows linearly with the level, so level 3 needs three times what level 1 needs.
		return Bass3Define.BaseExpNum * level * Bass3Define.BaseExpRate;
	}

	public bool AddPlayerExp(int exp, out bool getTackle, out bool courseRelease)
	{
		getTackle = false;
		courseRelease = false;
		SaveData.PlayerData data = PlayerData;
		// The experience is scaled by the level's correction and rounded to the nearest integer,
		// ties going to the even one; 10 at a correction of 1.25 gives 12.5, stored as 12.
		int add = Mathf.RoundToInt(exp * Singleton<DefineTable>.Instance.PlayerParame.GetEXPCorrection(data.Level));
		// The cap applies before the level check.
		data.Exp = Mathf.Min(data.Exp + add, Bass3Define.ExpMax);
		bool levelUp = false;
		// At most one level is gained per call; with a need of 100, 90 plus 130 leaves 120 at the
		// next level even if that meets its need, which waits for a later call.
		if (data.Exp >= NeedExp(data.Level))
		{
			data.Exp -= NeedExp(data.Level);
			data.Level++;
			levelUp = true;
			for (int i = 0; i < Tackle_Status.Length; i++)
			{
				// Only tackle whose ReleaseLevel equals the new level exactly opens here, and each
				// pass reloads PlayerInfo through Tackle_Status.
				if (Tackle_Status[i].ReleaseLevel == data.Level)
				{
					getTackle = true;
					data.TacklePurchased[i] = true;
				}
			}
			for (int i = 0; i < data.CourseRelease.Length; i++)
			{
				// OpenNeedLv is read by course index, so it needs at least as many entries as
				// CourseRelease.
				if (Bass3Define.OpenNeedLv[i] == data.Level)
				{
					data.CourseRelease[i] = true;
					courseRelease = true;
				}
			}
		}
		PlayerRank[] ranks = PlayerInfo.PlayerRank;
		// Runs on every call, not only on a level-up, and keeps the last rank in list order whose
		// ReleaseLv is met; with ReleaseLv 1, 5 and 10, level 7 gives rank 1.
		for (int i = 0; i < ranks.Length; i++)
		{
			if (data.Level >= ranks[i].ReleaseLv)
			{
				data.PlayerRank = i;
			}
		}
		return levelUp;
	}

	//*************************************************
	//  データ
	//*************************************************

	public PlayerInfoData PlayerInfo
	{
		// Loaded through Resources on every access.
		get { return Resources.Load<PlayerInfoData>("Data/PlayerInfo"); }
	}

	public TackleStatus[] Tackle_Status
	{
		get { return PlayerInfo.TackleStatus; }
	}

	public LocalizeInfoData LocalizeInfo
	{
		get { return Resources.Load<LocalizeInfoData>("Data/LocalizeInfo"); }
	}

	private MapExcelData MapData
	{
		get { return Resources.Load<MapExcelData>("Data/MapInfo"); }
	}

	public MissionInfoTbl.MissionInfo GetMissionInformation
	{
		get
		{
			// Only VS status reads the VS table; Mission, Tournament and all other statuses read
			// the mission table, by course and then MissionIndex.
			MapMissionInfo[] missions = GameStatus == GameStatusNum.VS ? MapData.VSInfo : MapData.MissionInfo;
			return missions[(int)mCourseType].MissionInfoTbl[MissionIndex].getFishInfo(0);
		}
	}

	public TournamentDataTbl.TournamentData GetTournamentData
	{
		// The index wraps: TournamentNum + 1 gives entry 1.
		get { return Resources.Load<TournamentDataTbl>("Data/TournamentInfo").TournamentDataList[TournamentIndex % Bass3Define.TournamentNum]; }
	}

	public BaseMapData.FreeMapData GetFreeMapInfoPoint()
	{
		// Reads the first map entry's free maps, chosen by the current course.
		return MapData.MapInfo[0].FreeMap[(int)mCourseType];
	}

	/// <summary>[course, slot]: the number of the fish at each slot of the course's fish list.</summary>
	public int[,] GetFishFlgData
	{
		get
		{
			BaseMapData.FreeMapData[] free = MapData.MapInfo[0].FreeMap;
			// Each course has five columns; a course with fewer fish leaves the rest at 0, and
			// fish past the fifth are dropped.
			int[,] data = new int[free.Length, 5];
			for (int c = 0; c < free.Length; c++)
			{
				for (int i = 0; i < 5 && i < free[c].FishType.Length; i++)
				{
					data[c, i] = (int)free[c].FishType[i];
				}
			}
			return data;
		}
	}

	//*************************************************
	//  コースと条件
	//*************************************************

	public CourseType getCourseType()
	{
		return mCourseType;
	}

	public void SetCourseType(CourseType course)
	{
		mCourseType = course;
	}

	public Weather getWeather()
	{
		return mFreeFishingInfo.weather;
	}

	public FreeFishingInfo GetFreeFishingInfo
	{
		get { return mFreeFishingInfo; }
	}

	public void SetFreeFishingInfo(FreeFishingInfo info)
	{
		mFreeFishingInfo = info;
	}

	/// <summary>The time of day by the end hour: 0 morning, 1 noon, 2 evening, 3 night.</summary>
	public int GetEndTimeParameter()
	{
		int hour = mFreeFishingInfo.endTimeHour;
		// Hours up to 8 give 0, 9 to 13 give 1, 14 to 18 give 2, and 19 or more give 3; hour 12
		// gives 1.
		return hour <= 8 ? 0 : hour <= 13 ? 1 : hour <= 18 ? 2 : 3;
	}

	public void AddCourseReleaseFlag(CourseType course)
	{
		PlayerData.CourseRelease[(int)course] = true;
	}

	public bool getPointFishFishingFlag(CourseType course, int slot)
	{
		// The flag array is flat with five slots per course: course 2, slot 3 is entry 13.
		return PlayerData.PointFishFlag[(int)course * 5 + slot];
	}

	public void setFishFlag(int course, int slot, bool flag)
	{
		PlayerData.PointFishFlag[course * 5 + slot] = flag;
	}

	public FreeQuestConditions getQuest(CourseType course)
	{
		return (FreeQuestConditions)PlayerData.Quest[(int)course];
	}

	public void setQuestFish(FishManager.FishType fish, SchoolChild.SizeType size)
	{
		// A species not on the current course's fish list does not count toward its quest.
		if (Array.IndexOf(GetFreeMapInfoPoint().FishType, fish) < 0)
		{
			return;
		}
		// Monster gives three stars, Big two, and any other size one.
		FreeQuestConditions star = size == SchoolChild.SizeType.Monster ? FreeQuestConditions.ThreeStar
			: size == SchoolChild.SizeType.Big ? FreeQuestConditions.TwoStar : FreeQuestConditions.OneStar;
		int course = (int)mCourseType;
		// The best result is kept: with TwoStar stored, a OneStar catch leaves it at two.
		PlayerData.Quest[course] = Mathf.Max(PlayerData.Quest[course], (int)star);
	}

	//*************************************************
	//  記録
	//*************************************************

	public float getMaxWeight(int fish)
	{
		return (float)PlayerData.MaxWeight[fish];
	}

	public void setMaxWeight(int fish, float weight)
	{
		PlayerData.MaxWeight[fish] = weight;
	}

	public float getMaxLength(int fish)
	{
		return (float)PlayerData.MaxLength[fish];
	}

	public void setMaxLength(int fish, float length)
	{
		PlayerData.MaxLength[fish] = length;
	}

	public void addMonsterSizeFishing(int fish)
	{
		PlayerData.MonsterNum[fish]++;
	}

	public bool setWeeklyFishData(int fish, float weight, float length)
	{
		// Only a strictly heavier fish replaces the record, and its length goes with it, so the
		// stored length is that of the heaviest fish rather than the longest.
		if (weight <= PlayerData.WeeklyFishWeight[fish])
		{
			return false;
		}
		PlayerData.WeeklyFishWeight[fish] = weight;
		PlayerData.WeeklyFishLength[fish] = length;
		return true;
	}

	public void SetWeeklyFishDataUpdateFlag(int fish, bool flag)
	{
		PlayerData.WeeklyFishUpdate[fish] = flag;
	}

	//*************************************************
	//  イベント
	//*************************************************

	public EventType CurrentEvent
	{
		get
		{
			// The server's day count is divided by the holding period and taken modulo the event
			// count; with a period of 7, days 14 to 20 give 2 before the modulo.
			int no = Singleton<NCMBEventManager>.Instance.EventCourseDay / Bass3Define.EventHoldingPeriod % Bass3Define.EventNum;
			// Reading this property writes to the save: when the event number changes, both event
			// counters and the bingo card are reset, in memory only until Save runs.
			if (PlayerData.EventNo != no)
			{
				PlayerData.EventNo = no;
				PlayerData.EventData00 = 0;
				PlayerData.EventData01 = 0;
				PlayerData.HoleBingo = new bool[Bass3Define.BingoMax];
			}
			return (EventType)no;
		}
	}

	public void AddEventData00(int value) { PlayerData.EventData00 += value; }
	public void AddEventData01(int value) { PlayerData.EventData01 += value; }
	public void setEventData00(int value) { PlayerData.EventData00 = value; }
	public void setEventData01(int value) { PlayerData.EventData01 = value; }
	public int getEventData01() { return PlayerData.EventData01; }

	public void setHoleBingo(Fish fish)
	{
		int cell = (int)fish.getFishType();
		// The cell is the species number, and species numbered BingoMax or higher mark nothing.
		if (cell < Bass3Define.BingoMax)
		{
			PlayerData.HoleBingo[cell] = true;
		}
	}

	public bool getTempHoleBingo(int cell)
	{
		return PlayerData.HoleBingo[cell];
	}

	//*************************************************
	//  ログインボーナス
	//*************************************************

	public DateTime NowDayTime
	{
		get { return Singleton<NCMBEventManager>.Instance.ServerTime; }
	}

	public DateTime BonusDayTime
	{
		get
		{
			DateTime day;
			// An empty or unreadable date gives DateTime.MinValue, earlier than any real date.
			return DateTime.TryParse(PlayerData.BonusDay, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out day) ? day : DateTime.MinValue;
		}
		// Written in the same invariant format the getter parses, to whole seconds; fractions of a
		// second are dropped.
		set { PlayerData.BonusDay = value.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture); }
	}

	public int EventBonusNum
	{
		get { return PlayerData.EventBonusNum; }
		set { PlayerData.EventBonusNum = value; }
	}

	//*************************************************
	//  シーン
	//*************************************************

	public bool getCurrentMenuMainTitleScene()
	{
		return SceneManager.GetActiveScene().name == MainMenuScene;
	}

	public void LoadNextScene(string sceneName)
	{
		// Only the main menu resets the status; other scene names leave it as it was.
		if (sceneName == MainMenuScene)
		{
			GameStatus = GameStatusNum.MainMenu;
		}
		// A normal LoadScene finishes on a later frame, not within this call.
		SceneManager.LoadScene(sceneName);
	}

	public void LoadGameScene()
	{
		// Entering the stage from the menu means free fishing; a status chosen before, such as
		// Mission, is kept.
		if (GameStatus == GameStatusNum.MainMenu)
		{
			GameStatus = GameStatusNum.FreeFishing;
		}
		SceneManager.LoadScene(GameScene);
	}

	//*************************************************
	//  広告とシェア
	//*************************************************

	public void CloseRectangle()
	{
		TormeToRectangle.Instance.Hide();
	}

	public void ShareAction()
	{
		Debug.Log("ShareAction");
	}
}
