/*
 * Applies the equipped rod's texture and stats. Start reads the tackle status table and the saved
 * equipped tackle. ChangeRod then copies that rod's texture onto every renderer material, and its
 * power, reel speed, cast length, line length and tolerated fish size into the public fields. The
 * length properties divide the stored lengths by a correction taken from the game settings.
 */
using UnityEngine;

public class TackleManager : Singleton< TackleManager > {
	public enum TackleType
	{
		Tackle_00 = 0,
		Tackle_01,
		Tackle_02,
		Tackle_03,
		Tackle_04,
		Tackle_05,
		Tackle_06,
		Tackle_07,
		Tackle_08,
		Tackle_09,
		Num,
	}

	public enum TackleStyle
	{
		Beginner = 0,	//初級者
		Amateur,		//初心者
		SemiPro,		//準プロ
		Pro,			//プロ
		Master,			//超プロ
	}

	[Header( "ロッドテクスチャ" )]
	[SerializeField]
	private Texture[] m_RodTexture = new Texture[ ( int )TackleType.Num ];

	private SkinnedMeshRenderer mRodRender;
	private Material[] mRodMaterials;
	private TackleStatus[] mTackleStatus;

	/// <summary>
	/// These are defaults only; ChangeRod overwrites all five from the status table during Start.
	/// </summary>
	public float RodPower = 10.0f;
	public float ReelSpeed = 1.0f;
	public float CastLength = 40.0f;
	public float LineLength = 150.0f;
	public float TolerantFishSize = 130.0f;

	private float mFtCorrection;

	public TackleManager()
	{

	}

	/// <summary>
	/// 糸の長さ
	/// </summary>
	/// <value>糸の長さ</value>
	public float MaxLineLength
	{
		// Example: a LineLength of 150 with a correction of 2 gives 150 / 2 = 75. A zero
		// correction yields infinity, because this is float division.
		get { return LineLength / DefineTable.Instance.GameParame.Line_CastLineLengthCorrection; }
	}

	public float MaxLineLength_Localize
	{
		get { return LineLength; }
	}

	/// <summary>
	/// 竿の長さ
	/// </summary>
	/// <value>竿の長さ</value>
	public float MaxCastLength
	{
		get { return CastLength / DefineTable.Instance.GameParame.Line_CastLineLengthCorrection; }
	}

	void Awake()
	{
	}

	// Use this for initialization
	void Start()
	{
		mRodRender = GetComponent< SkinnedMeshRenderer >();
		mRodMaterials = mRodRender.materials;

		for( int index = 0; index < mRodMaterials.Length; ++index )
		{
			// Applies the texture of the rod current before the saved tackle is loaded; ChangeRod
			// below applies it again for the loaded rod.
			mRodMaterials[ index ].mainTexture = m_RodTexture[ ( int )( PlayerManager.Instance.Player.CurrentEquipRod ) ];
		}
		mRodRender.materials = mRodMaterials;

		mTackleStatus = PlayerManager.Instance.PlayerInfoData.TackleStatus;

		// The saved tackle replaces the current rod only after the status table has been fetched,
		// because ChangeRod reads that table.
		PlayerManager.Instance.Player.CurrentEquipRod = GameManager.Instance.PlayerData.getEquipTackle();

		ChangeRod();
	}

	/// <summary>
	/// Call only after Start, which fills mRodMaterials and mTackleStatus. The rod value must also
	/// be a valid index into both the texture array and the status array.
	/// </summary>
	public void ChangeRod()
	{
		for( int index = 0; index < mRodMaterials.Length; ++index )
		{
			mRodMaterials[ index ].mainTexture = m_RodTexture[ ( int )( PlayerManager.Instance.Player.CurrentEquipRod ) ];
		}
		mRodRender.materials = mRodMaterials;

		RodPower			= mTackleStatus[ ( int )( PlayerManager.Instance.Player.CurrentEquipRod ) ].Power;
		ReelSpeed			= mTackleStatus[ ( int )( PlayerManager.Instance.Player.CurrentEquipRod ) ].ReelSpeed;
		CastLength			= mTackleStatus[ ( int )( PlayerManager.Instance.Player.CurrentEquipRod ) ].CastLength;
		LineLength			= mTackleStatus[ ( int )( PlayerManager.Instance.Player.CurrentEquipRod ) ].LineLength;
		TolerantFishSize	= mTackleStatus[ ( int )( PlayerManager.Instance.Player.CurrentEquipRod ) ].TolerantFishSize;
	}
}
