/*
 * Serves as one singleton access point to the game's settings assets. Each serialized field
 * references a settings object assigned in the Unity inspector, and each property returns that
 * reference unchanged. Nothing is loaded or checked here, so a field left unassigned in the
 * inspector reaches callers as null. Other classes, such as TackleManager reading GameParame, read
 * through these properties whenever they need a value.
 */
using UnityEngine;

public class DefineTable : Singleton< DefineTable > {
	//_/_/_/_/_/_/_/_/_/_/システム
	[Header( "/*システムのアセットデータ*/", order = 0 )]
	[SerializeField]
	[Header("ネットワーク", order = 1)]
	private NetworkSettingParameter m_NetworkParame;

	//_/_/_/_/_/_/_/_/_/_/アセットパラメーター
	[Header( "/*シーン毎のアセットデータ*/", order = 0 )]
	[Header( "/*個別のオブジェクト毎のアセットデータ*/", order = 0 )]
	[SerializeField]
	[Header( "魚")]
	private FishSettingParameter m_FishParame;
	/// <summary>
	/// Each asset below sits under its own inspector header and is read only through the matching
	/// property further down.
	/// </summary>
	[SerializeField]
	[Header( "ゲーム内")]
	private GameSettingParameter m_GameParame;
	[SerializeField]
	[Header( "マップ")]
	private MapSettingParameter m_MapSettingParameter;
	[SerializeField]
	[Header( "カメラ")]
	private CameraSettingParameter m_CameraParame;
	[SerializeField]
	[Header( "ルアー")]
	private LureSettingParameter m_LureParame;
	[SerializeField]
	[Header( "プレイヤー")]
	private PlayerSettingParameter m_PlayerParameter;
	[SerializeField]
	[Header( "マップカラー")]
	private MapColorSettingParameter m_MapColorParameter;
	[SerializeField]
	[Header( "メニュー")]
	private MenuSettingParameter m_MenuParameter;

	//*************************************************
	//
	//
	//  ネットワークの設定パラメーター
	//
	//
	//*************************************************

	public NetworkSettingParameter NetworkParame
	{
		get {
			// Returns the inspector-assigned reference directly, with no lazy load and no
			// fallback, so callers must cope with an unassigned asset.
			return m_NetworkParame;
		}
	}

	//*************************************************
	//
	//
	//  フィッシュの設定パラメーター
	//
	//
	//*************************************************
	public FishSettingParameter FishParame
	{
		get{ return m_FishParame; }
	}

	/// <summary>
	/// ゲームの設定パラメーター
	/// </summary>
	/// <value>The game parame.</value>
	public GameSettingParameter GameParame
	{
		get { return m_GameParame; }
	}

	//*************************************************
	//
	//
	//  マップの設定パラメーター
	//
	//
	//*************************************************

	public MapSettingParameter MapParameter
	{
		// The property name differs from the field name m_MapSettingParameter; callers use
		// MapParameter.
		get { return m_MapSettingParameter; }
	}

	//*************************************************
	//
	//
	//  カメラの設定パラメーター
	//
	//
	//*************************************************

	public CameraSettingParameter CameraParame
	{
		get {
			// Callers then read camera values through this asset's getters, which dereference its
			// nested parameter objects.
			return m_CameraParame;
		}
	}

	//*************************************************
	//
	//
	//  ルアーの設定パラメーター
	//
	//
	//*************************************************

	public LureSettingParameter LureParame
	{
		get { return m_LureParame; }
	}

	//*************************************************
	//
	//
	//  プレイヤーの設定パラメーター
	//
	//
	//*************************************************

	public PlayerSettingParameter PlayerParame
	{
		get { return m_PlayerParameter; }
	}

	//*************************************************
	//
	//
	//  マップカラーの設定パラメーター
	//
	//
	//*************************************************

	public MapColorSettingParameter MapColorParame
	{
		// Like every accessor here, this does not copy the asset, so changes made through it
		// affect the shared asset object.
		get { return m_MapColorParameter; }
	}

	//*************************************************
	//
	//
	//  メニューの設定パラメーター
	//
	//
	//*************************************************

	public MenuSettingParameter MenuParameter
	{
		get { return m_MenuParameter; }
	}
}
