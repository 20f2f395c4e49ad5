/*
 * Keeps one camera component per CameraType slot, switches between them and reapplies the fog,
 * background colour and ambient light that suit the current course, weather, end time and active
 * camera. Each camera registers itself through its Register method. ChangeCamera then turns on
 * exactly one slot and calls PhaseInit on every slot. It swaps the front water and the fish
 * materials when the switch crosses between underwater and above-water cameras. The current
 * CameraType is the state shared across these members: getters expose it, and it is the last key
 * of every DefineTable colour lookup.
 */
using UnityEngine;

public class StageCameraManager : Singleton<StageCameraManager>
{
	public Transform m_StageCameraManager;
	public GameObject m_UnderwaterFightCamera;
	[SerializeField] private Camera							m_GUICamera;				// GUIカメラ
	[SerializeField] private CastPointCamera				m_CastPointCamera;			// 着水ポイントが見えるようにカメラを制御するクラス
	[SerializeField] private UnderwaterFightCamera			mRewardsUnderwaterFightCamera;			// RewardsカメラのUnderwaterFightカメラ
	private CameraType										mCameraType		 	= CameraType.PlayerCamera;	// 現在使用しているカメラ

	[SerializeField] private FogOnCamera					mUnderFightCameraFog;
	[SerializeField] private FogOnCamera					mCastPointCameraFog;

	[SerializeField] private Camera mCastPointCamera;
	[SerializeField] private Camera mUnderFightCamera;


	[SerializeField] private Light mLightFishUnderWater;
	
	public enum CameraType
	{
		PlayerCamera			= 0,	// プレイヤーのカメラ
		FishHitCamera			= 1,	// アタリが来た時のカメラ
		FightCamera				= 2,	// ファイト時のカメラ
		BoatCamera				= 3,	// ボートを見つめるカメラ
		AnotherWindowCamera		= 4,	// もう一つのウィンドウカメラ
		CastingCamera			= 5,	// 仕掛けを投げた時のカメラ(基本的にスペースキーで移動する時に使用)
		CastingMoveCamera		= 6,	// 仕掛けが移動する時のカメラ
		UnderwaterFightCamera	= 7,	// 水中ファイト時のカメラ
		AquaticCamera			= 8,	// 水中にいる時(基本は潜って来たモーション時など)
		CastPointCamera			= 9,	// 着水ポイントが見えやすくするカメラ
		FightPlayerCamera		= 10,	// ファイト時のカメラ(プレイヤー用)
		FishJumpCamera			= 11,	// ファイト時のカメラ(魚の大ジャンプ用)
		LandingCamera			= 12,	// Hook時のカメラ(水面にいる時用のカメラ)
		FishViewCamera			= 13,	// 魚を見るカメラ
		/// <summary>
		/// Num sizes the mCamera array and bounds the loop in ChangeCamera, so a new camera type
		/// must take a value below it and Num must be raised to match.
		/// </summary>
		Num						= 14,
	};
	/// <summary>
	/// Indexed by (int)CameraType; a slot stays null until its Register method accepts a camera.
	/// </summary>
	private CameraBase[] mCamera = new CameraBase[(int)CameraType.Num];
	/// <summary>
	/// Every FogOnCamera listed here gets the same fog start, end and colour, and its sibling
	/// Camera gets the background colour, whenever fog is reapplied.
	/// </summary>
	[SerializeField] private FogOnCamera[] mCameraFog;

	/// <summary>
	/// Whether the last selected camera reported IsUnderWaterCamera; it starts false, so the first
	/// switch to an above-water camera leaves the water and fish materials untouched.
	/// </summary>
	private bool mIsUnderWaterCamera	= false;
	private bool mIsFullScreen			= false;
	

	// 初期化処理
	void Start()
	{

	}

	// 更新処理
	void Update()
	{
		// In debug mode the fog and ambient lookups from ChangeCamera are repeated every frame, so
		// DefineTable colour changes show without switching cameras.
		if(Singleton<DebugManager>.Instance.DebugParams.IsDebugMode)
		{
			int course	 = (int)Singleton<GameManager>.Instance.getCourseType();
			int weather	 = (int)Singleton<GameManager>.Instance.getWeather();
			int endTime	 = Singleton<GameManager>.Instance.GetEndTimeParameter();
			for(int i = 0; i < mCameraFog.Length; i++)
			{
				// The lookups take the camera type as an int, so each camera type can have its own
				// fog distances and colours for the same course, weather and end time.
				mCameraFog[i].SetFogStartDistance(Singleton<DefineTable>.Instance.MapColorParame.CameraFogStart(course,weather,endTime, getCameraType()));
				mCameraFog[i].SetFogEndDistance(Singleton<DefineTable>.Instance.MapColorParame.CameraFogEnd(course,weather,endTime, getCameraType()));
				mCameraFog[i].SetFogColor(Singleton<DefineTable>.Instance.MapColorParame.CameraFogOnColor(course,weather,endTime, getCameraType()));
				mCameraFog[i].GetComponent<Camera>().backgroundColor = Singleton<DefineTable>.Instance.MapColorParame.CameraFogColor(course,weather,endTime, getCameraType());
			}
			// The fight ambient colour is the default; the two checks below override it with the
			// jump colour.
			RenderSettings.ambientSkyColor	= Singleton<DefineTable>.Instance.MapColorParame.FishFightAmbientFog(course, weather, endTime, getCameraType());
			// Unlike the matching code in ChangeCamera, these checks test the slot first through
			// Unity's object bool conversion, so an unregistered or destroyed LandingCamera or
			// FishJumpCamera is skipped.
			if(mCamera[(int)CameraType.LandingCamera] && mCamera[(int)CameraType.LandingCamera].isActiveAndEnabled)
			{
				mCamera[(int)CameraType.FishViewCamera].SetActive(true);
				RenderSettings.ambientSkyColor = Singleton<DefineTable>.Instance.MapColorParame.FishJumpAmbientFog(course, weather, endTime, getCameraType());
			}
			if(mCamera[(int)CameraType.FishJumpCamera] && mCamera[(int)CameraType.FishJumpCamera].isActiveAndEnabled)
			{
				RenderSettings.ambientSkyColor	= Singleton<DefineTable>.Instance.MapColorParame.FishJumpAmbientFog(course, weather, endTime, getCameraType());
			}
		}
	}
	// 全てのカメラの生成が完了したか
	public bool isCompletePreparation()
	{
		// Every slot is checked; one null among the 14 makes the result false.
		bool result = true;

		foreach(CameraBase camera in mCamera)
		{
			// カメラがnullだった場合
			if(camera == null)
			{
				result = false;
			}
		}

		return result;
	}
	// カメラの切り替え
	public void ChangeCamera(CameraType cameraType)
	{
		// The type is stored first because getCameraType, used by the fog lookups below, reads it.
		mCameraType = cameraType;

		// 現在のカメラを無効にしてください
		mCamera[(int)CameraType.PlayerCamera].SetActive(false);

		// 指定のカメラを有効にしてください
		for(int i = 0; i < (int)CameraType.Num; i++)
		{
			// 切り替えるカメラならば、カメラを有効に
			if((int)cameraType == i)
			{
				// Every other slot is deactivated and every slot gets PhaseInit, so all 14 cameras
				// must already be registered; isCompletePreparation reports that.
				mCamera[i].SetActive(true);
			}
			else
			{
				mCamera[i].SetActive(false);
			}

			// カメラの初期化処理を呼び出してください
			mCamera[i].PhaseInit();
		}

		// 今までと違うカメラになった場合
		if(mIsUnderWaterCamera != mCamera[(int)mCameraType].IsUnderWaterCamera)
		{
			if(mCamera[(int)mCameraType].IsUnderWaterCamera)
			{
				Singleton<StageFlow>.Instance.FrontWater.gameObject.SetActive(false);
				Singleton<FishManager>.Instance.ChangeFightFishUnderWaterMaterial();
			}
			else
			{
				Singleton<StageFlow>.Instance.FrontWater.gameObject.SetActive(true);
				Singleton<FishManager>.Instance.ChangeFightFishAquaticMaterial();
			}

			// The flag is updated after the swap so the next call compares against this camera.
			mIsUnderWaterCamera = mCamera[(int)mCameraType].IsUnderWaterCamera;
		}

		// ボートカメラ使用時はもう一つのウィンドウカメラも有効に
		if(mCamera[(int)CameraType.BoatCamera].isActiveAndEnabled)
		{
			mCamera[(int)CameraType.AnotherWindowCamera].SetActive(true);
		}

		int course	 = (int)Singleton<GameManager>.Instance.getCourseType();
		int weather	 = (int)Singleton<GameManager>.Instance.getWeather();
		int endTime	 = Singleton<GameManager>.Instance.GetEndTimeParameter();
		for(int i = 0; i < mCameraFog.Length; i++)
		{
			mCameraFog[i].SetFogStartDistance(Singleton<DefineTable>.Instance.MapColorParame.CameraFogStart(course,weather,endTime, getCameraType()));
			mCameraFog[i].SetFogEndDistance(Singleton<DefineTable>.Instance.MapColorParame.CameraFogEnd(course,weather,endTime, getCameraType()));
			mCameraFog[i].SetFogColor(Singleton<DefineTable>.Instance.MapColorParame.CameraFogOnColor(course,weather,endTime, getCameraType()));
			mCameraFog[i].GetComponent<Camera>().backgroundColor = Singleton<DefineTable>.Instance.MapColorParame.CameraFogColor(course,weather,endTime, getCameraType());
		}

		RenderSettings.ambientSkyColor	= Singleton<DefineTable>.Instance.MapColorParame.FishFightAmbientFog(course, weather, endTime, getCameraType());

		// LandingCamera also brings up FishViewCamera, and both it and FishJumpCamera replace the
		// fight ambient colour with the jump colour set just above.
		if(mCamera[(int)CameraType.LandingCamera].isActiveAndEnabled)
		{
			mCamera[(int)CameraType.FishViewCamera].SetActive(true);
			RenderSettings.ambientSkyColor = Singleton<DefineTable>.Instance.MapColorParame.FishJumpAmbientFog(course, weather, endTime, getCameraType());
		}
		if(mCamera[(int)CameraType.FishJumpCamera].isActiveAndEnabled)
		{
			RenderSettings.ambientSkyColor	= Singleton<DefineTable>.Instance.MapColorParame.FishJumpAmbientFog(course, weather, endTime, getCameraType());
		}
		// These run after the camera, fog and ambient changes, passing the new camera type to the
		// fish scale.
		Singleton<UnderWaterMaterialManager>.Instance.MaterialUpdate();
		Singleton<FishManager>.Instance.ChangeFishScale(cameraType);
	}
	// 現在のカメラを取得してください
	public CameraBase getCurrentCamera()
	{
		// Returns whatever occupies the current slot, which is null if that camera never
		// registered.
		return mCamera[(int)mCameraType];
	}
	// 現在のカメラタイプを取得
	public int getCameraType()
	{
		// The int form is what the DefineTable colour lookups take.
		return (int)mCameraType;
	}
	// 現在のカメラタイプを取得
	public CameraType getCameraType_Type()
	{
		return mCameraType;
	}
	// CastPointCameraを返す
	public CastPointCamera getCastPointCamera()
	{
		return m_CastPointCamera;
	}
	// GUIカメラの取得
	public Camera getGUICamera()
	{
		return m_GUICamera;
	}
	// 指定にカメラの更新を強制的に行います。
	public void UpdateImmediately(CameraType cameraType)
	{
		mCamera[(int)cameraType].UpdateImmediately();
	}
	// 指定のカメラがアクティブかどうか
	public bool IsCameraActive(CameraType cameraType)
	{
		// The null check lets callers ask about cameras that have not registered yet; the answer
		// uses activeSelf, so a camera whose parent is inactive still counts as active.
		if(mCamera[(int)cameraType] == null)
		{
			return false;
		}

		return mCamera[(int)cameraType].gameObject.activeSelf;
	}
	// 指定のカメラのベースを取得
	public CameraBase GetCameraBase(CameraType cameraType)
	{
		if(mCamera[(int)cameraType] == null)
		{
			return null;
		}

		return mCamera[(int)cameraType];
	}
	// 現在のPlayerCameraの挙動を変更して付ください
	public void ChangePlayerCameraState(PlayerCamera.StateType state)
	{
		if(mCamera[(int)CameraType.PlayerCamera] == null)
		{
			return;
		}

		((PlayerCamera)mCamera[(int)CameraType.PlayerCamera]).State = state;
	}
	// 指定のカメラを揺らしてください
	public void cameraSwing(CameraType cameraType)
	{
		if(mCamera[(int)cameraType] == null)
		{
			return;
		}

		mCamera[(int)cameraType].cameraSwing();
	}
	//-------------------------------------------------------------------------------
	// 各カメラの登録
	//-------------------------------------------------------------------------------
	// プレイヤーカメラ
	public void RegisterPlayerCamera(PlayerCamera playerCamera)
	{
		// The first non-null registration wins; later calls for an occupied slot are ignored
		// without replacing it.
		if(mCamera[(int)CameraType.PlayerCamera] != null ||
			playerCamera == null)
		{
			return;
		}

		mCamera[(int)CameraType.PlayerCamera] = playerCamera;
		// Player, fish-hit and fight cameras are hidden on registration; the other Register
		// methods leave the object's active state as it is until ChangeCamera runs.
		mCamera[(int)CameraType.PlayerCamera].gameObject.SetActive(false);
	}
	// アタリが来た時のカメラ
	public void RegisterFishHitCamera(FishHitCamera fishHitCamera)
	{
		if(mCamera[(int)CameraType.FishHitCamera] != null ||
			fishHitCamera == null)
		{
			return;
		}

		mCamera[(int)CameraType.FishHitCamera] = fishHitCamera;
		mCamera[(int)CameraType.FishHitCamera].gameObject.SetActive(false);
	}
	// ファイト時のカメラ
	public void RegisterFightCamera(FightCamera fightCamera)
	{
		if(mCamera[(int)CameraType.FightCamera] != null ||
			fightCamera == null)
		{
			return;
		}

		mCamera[(int)CameraType.FightCamera] = fightCamera;
		mCamera[(int)CameraType.FightCamera].gameObject.SetActive(false);
	}
	// ボートを見つめるカメラ
	public void RegisterBoatCamera(BoatCamera boatCamera)
	{
		if(mCamera[(int)CameraType.BoatCamera] != null ||
			boatCamera == null)
		{
			return;
		}

		mCamera[(int)CameraType.BoatCamera] = boatCamera;
	}
	// もう一つのウィンドウカメラ
	public void RegisterAnotherWindowCamera(AnotherWindowCamera anotherWindowCamera)
	{
		if(mCamera[(int)CameraType.AnotherWindowCamera] != null ||
			anotherWindowCamera == null)
		{
			return;
		}

		mCamera[(int)CameraType.AnotherWindowCamera] = anotherWindowCamera;
	}
	// 仕掛けを投げた時のカメラ
	public void RegisterCastingCamera(CastingCamera castingCamera)
	{
		if(mCamera[(int)CameraType.CastingCamera] != null ||
			castingCamera == null)
		{
			return;
		}

		mCamera[(int)CameraType.CastingCamera] = castingCamera;
	}
	// 仕掛けが移動する時のカメラ
	public void RegisterCastingMoveCamera(CastingMoveCamera castingMoveCamera)
	{
		if(mCamera[(int)CameraType.CastingMoveCamera] != null ||
			castingMoveCamera == null)
		{
			return;
		}

		mCamera[(int)CameraType.CastingMoveCamera] = castingMoveCamera;
	}
	// 水中ファイト時のカメラ
	public void RegisterUnderwaterFightCamera(UnderwaterFightCamera underwaterFightCamera)
	{
		if(mCamera[(int)CameraType.UnderwaterFightCamera] != null ||
			underwaterFightCamera == null)
		{
			return;
		}

		mCamera[(int)CameraType.UnderwaterFightCamera] = underwaterFightCamera;
	}
	// 着水ポイントが見えやすくするカメラ
	public void RegisterCastPointCamera(CastPointCamera castPointCamera)
	{
		if(mCamera[(int)CameraType.CastPointCamera] != null ||
			castPointCamera == null)
		{
			return;
		}

		mCamera[(int)CameraType.CastPointCamera] = castPointCamera;
	}
	// ファイト時のカメラ(プレイヤー用)
	public void RegisterFightPlayerCamera(FightPlayerCamera fightPlayerCamera)
	{
		if(mCamera[(int)CameraType.FightPlayerCamera] != null ||
			fightPlayerCamera == null)
		{
			return;
		}

		mCamera[(int)CameraType.FightPlayerCamera] = fightPlayerCamera;
	}
	// 水中にいる時のカメラ
	public void RegisterAquaticCamera(AquaticCamera aquaticCamera)
	{
		if(mCamera[(int)CameraType.AquaticCamera] != null ||
			aquaticCamera == null)
		{
			return;
		}

		mCamera[(int)CameraType.AquaticCamera] = aquaticCamera;
	}
	// 魚ジャンプカメラ(プレイヤー用)
	public void RegisterFishJumpCamera(FishJumpCamera fishJumpCamera)
	{
		if(mCamera[(int)CameraType.FishJumpCamera] != null ||
			fishJumpCamera == null)
		{
			return;
		}

		mCamera[(int)CameraType.FishJumpCamera] = fishJumpCamera;
	}
	// 水面スクリプト(プレイヤー用)
	public void RegisterLandingCamera(LandingCamera landingCamera)
	{
		if(mCamera[(int)CameraType.LandingCamera] != null ||
			landingCamera == null)
		{
			return;
		}

		mCamera[(int)CameraType.LandingCamera] = landingCamera;
	}
	// 魚を見るカメラ
	public void RegisterFishViewCamera(FishViewCamera fishViewCamera)
	{
		if(mCamera[(int)CameraType.FishViewCamera] != null ||
			fishViewCamera == null)
		{
			return;
		}

		mCamera[(int)CameraType.FishViewCamera] = fishViewCamera;
	}
	// 仕掛けを投げた時のカメラがアクティブかどうか
	public bool getCastingCameraAcitive()
	{
		// No null check: the casting camera must be registered before this is called.
		return mCamera[(int)CameraType.CastingCamera].gameObject.activeSelf;
	}

	public Transform getStageCameraManagerTransform()
	{
		return m_StageCameraManager;
	}

	//------------------------------------------------------------------------
	// interface:public
	// summary:	UnderwaterFightカメラとFightカメラの回転角度をリセットする。
	//         	この処理を、instantiateされるプレファブ時などに呼びたいので、切り出した
	// param:	rotation	カメラの子供の回転角度
	// return:	void		返り値なし
	//------------------------------------------------------------------------
	public void SurfaceAndUnderCameraRotationReset(float rotation)
	{
		// Both slots are used without null checks, so the underwater fight camera and the fight
		// camera must both be registered first.
		mCamera[(int)CameraType.UnderwaterFightCamera].ResetRotation(rotation);
		mCamera[(int)CameraType.FightCamera].ResetRotation(rotation);
	}

	//------------------------------------------------------------------------
	// interface:	public
	// summary:		大魚が釣れた時の海中のカメラ(魚露出有だけど遠景多め)
	// return:		アクティブな時はカメラのゲームオブジェクト、nullか非アクティブの時はnull
	//-------------------------------------------------------------------------
	public GameObject UnderwaterFightCamera
	{
		get
		{
			// Reads the serialized GameObject field rather than the UnderwaterFightCamera slot of
			// mCamera, so the two can differ.
			if (m_UnderwaterFightCamera == null)
				return null;				// ヌルだったら処理しない
	
			if (m_UnderwaterFightCamera.activeSelf == false)
				return null;				// ゲームオブジェクトが非アクティブだったら
			
			return m_UnderwaterFightCamera;					// ゲームオブジェクトを返す
			
		} // プロパティ:UnderwaterFightCamera の取得
	} // プロパティ:UnderwaterFightCamera


	//----------------------------------------------------
	// summary::RewardsUnderwaterFightCameraの移動設定
	//----------------------------------------------------
	public void SetRewardsUnderwaterFightCameraMode(UnderwaterFightCamera.Phase value)
	{
		// The rewards camera is a separate serialized reference, not a slot of mCamera, so
		// ChangeCamera never activates or initialises it.
		mRewardsUnderwaterFightCamera.SetHookOffCameraMode(value);
	}
	//----------------------------------------------------
	// summary::RewardsUnderwaterFightCameraの移動初期化
	//----------------------------------------------------
	public void InitMoveTime()
	{
		mRewardsUnderwaterFightCamera.InitMoveTime();
	}
	
	//----------------------------------------------------
	// interface public
	// summary::ジャンプした魚のカメラを返却
	//----------------------------------------------------
	public GameObject GetFishJumpCamera()
	{
		// Returns the GameObject of the registered FishJumpCamera; the slot must be filled.
		return mCamera[(int)CameraType.FishJumpCamera].gameObject;
	}
	//----------------------------------------------------
	// interface public
	// summary::ジャンプした魚のカメラを返却(CameraBase)
	//----------------------------------------------------
	public FishJumpCamera GetFishJumpCamera_CameraBase()
	{
		// The cast is valid because only RegisterFishJumpCamera writes this slot.
		return (FishJumpCamera)mCamera[(int)CameraType.FishJumpCamera];
	}

	//----------------------------------------------------
	// interface public
	// summary::ファイト時のcamera情報を取得
	//----------------------------------------------------
	public Camera GetUnderFightCamera
	{
		get
		{
			// The serialized Camera reference, separate from the CameraBase in the
			// UnderwaterFightCamera slot.
			return mUnderFightCamera;
		}
	}


	//----------------------------------------------------
	// interface public
	// summary::釣り場座標でruleboxで表示する座標を返す
	//----------------------------------------------------
	public Vector3 GetFishRangeBoxPos()
	{
		// Uses the serialized CastPointCamera reference rather than the registered CastPointCamera
		// slot.
		return m_CastPointCamera.GetFishRangeBoxPos();
	}
	//----------------------------------------------------
	// interface public
	// summary::Rewards用のカメラを返す
	//----------------------------------------------------
	public UnderwaterFightCamera RewardsUnderwaterFightCamera
	{
		get { return mRewardsUnderwaterFightCamera; }
	}

	public bool IsFullScreen
	{
		// Only stored here; nothing in this class reads it to change any camera.
		get { return mIsFullScreen; }
		set { mIsFullScreen = value; }
	}

} // クラス:StageCameraManager
