/*
 * Drives an item window that, while enabled, redraws each item's possession count, frame sprite
 * and remaining-time display every frame from ItemManager flags and timers and the player's data.
 * Enabling it refreshes that state at once, styles the extension item by whether the game status
 * is Tournament, hides one of two hide buttons chosen by StageCameraManager.IsFullScreen, and
 * turns off the target GUI and camera icon. Either close method deactivates the window and
 * reverses these changes, showing the icons listed in m_CloseShowIcon again.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemWindowGUI : MonoBehaviour {
    public enum CloseShowIcon
    {
        Fishing = 0,
        ItemButtonBoat,
        EquipWindow,
        ReturnBoat,
        Casting,
        ItemButtonCasting,
        Button,
    };

    public enum TimerType
    {
        Hour = 0,
        Min,
        Colon,
    };

    [SerializeField]
    private Text[]          m_PossessionNumText;    // 所持数テキスト
	[SerializeField]
		private tk2dSprite[]    m_IconFrame;            // アイテム枠フレーム	
    [SerializeField]
    private GameObject[]    m_ItemNum;              // アイテム総数の表示＆非表示

    [SerializeField]
    private GameObject[]    m_CloseShowIcon;        // 非表示から表示するアイコン

    [SerializeField]
    [Header("非表示にするボタン")]
    private GameObject[]    m_HideButton;

    [SerializeField]
    private GameObject[] m_BackIcon;

    [SerializeField]
    private tk2dSprite      m_AppealBoosterIcon;    // アピールブースターのアイコン
    [SerializeField]
    private tk2dSprite      m_BigFishIcon;          // 特大魚引き出しのアイコン
    [SerializeField]
    private tk2dSprite      m_ArrowIcon;            // 魚の名前のアイコンたち

    [SerializeField]
    private AutoTextSetter  m_AppealBoosterFishName;// 表示する魚の名前用コンポーネント
    [SerializeField]
    private AutoTextSetter  m_BigFishFishName;      // 表示する魚の名前用コンポーネント

    /// <summary>
    /// Each timer array below needs at least two entries: element 1 receives the remaining time,
    /// and every element is shown or hidden together.
    /// </summary>
    [SerializeField]
    private Text[] m_WideSonarTimer;                // ワイドソナーの持続時間
    [SerializeField]
    private Text[] m_FishDiscriminationTimer;       // 魚影判別ソナーの持続時間
    [SerializeField]
    private Text[] m_BigBassSearcherTimer;          // BASS3センサーの持続時間
    [SerializeField]
    private Text[] m_AppealBoosterTimer;            // アピールブースターの持続時間
    [SerializeField]
    private Text[] m_RangeUpBoosterTimer;           // キャストブースターの持続時間
    [SerializeField]
    private Text[] m_TargetCameraTimer;             // 魚場カメラの持続時間
    [SerializeField]
    private Text[] m_ProfessionalRodTimer;          // プロ釣り竿の持続時間
    [SerializeField]
    private Text[] m_HighPowerReelTimer;            // ハイパワーリールの持続時間
    [SerializeField]
    private Text[] m_StrongHookTimer;               // 丈夫なフックの持続時間
    [SerializeField]
    private GameObject[]    m_TimeBlackItem;        // 時間レーの▼

    [SerializeField]
    private Text mExtensionItemNum;                 // 延長アイテムの所持数
    [SerializeField]
    private GameObject mExtensionItemIcon;          // 延長アイテムの所持数アイコン
    [SerializeField]
    private BoxCollider mExtensionItemBoxCollider;  // タッチできなくするオブジェクトのコライダー

    /// <summary>
    /// Refreshes counts and frames right away so the first drawn frame is current rather than
    /// waiting for Update.
    /// </summary>
    void OnEnable ()
    {
        // アイテムの所持数を最新の状態にする
        ItemPossessionNumUpdate();
        // 延長アイテムは大会アウトゲームでのみ使用できるようにする
        if( Singleton< GameManager >.Instance.GameStatus == GameManager.GameStatusNum.Tournament )
        {
            // Tournament shows the count in white with its icon and disables the collider; any
            // other status uses yellow, hides the icon and enables the collider, which its field
            // comment describes as blocking touches.
            mExtensionItemNum.color = Color.white;
            mExtensionItemIcon.SetActive( true );
            mExtensionItemBoxCollider.enabled = false;
        }
        else
        {
            mExtensionItemNum.color = Color.yellow;
            mExtensionItemIcon.SetActive( false );
            mExtensionItemBoxCollider.enabled = true;

        }
        // アイテム枠アイコンをフラグによって更新
        IconFrameUpdate();

        // The hide button for the current layout is hidden here and shown again by either close
        // method, which choose the same index from IsFullScreen.
        if( !Singleton< StageCameraManager >.Instance.IsFullScreen )
        {
            m_HideButton[ 0 ].SetActive( false );
        }
        else
        {
            m_HideButton[ 1 ].SetActive( false );
        }

        Singleton<InGameGUIManager>.Instance.TargetGUIActive( false );
        Singleton< InGameGUIManager >.Instance.m_CommonGUI.IsCameraIconDisplay = false;
    }

    /// <summary>
    /// Repeats the refresh each frame so counts and timers follow ItemManager while the window
    /// stays open.
    /// </summary>
    void Update () {
        // アイテムの所持数を最新の状態にする
        ItemPossessionNumUpdate();
        // アイテム枠アイコンをフラグによって更新
        IconFrameUpdate();
    }

    /// アイテム枠アイコンをフラグによって更新
    private void IconFrameUpdate()
	{
		// The index is used as the ItemName value, so Bass3Define.ItemFlags, m_ItemNum and
		// m_IconFrame must line up entry for entry. ItemFlags needs at least m_IconFrame.Length
		// entries.
		for( int item = 0; item < m_IconFrame.Length; item++ )
		{
			// A set flag takes the in-use branch: in-use frame sprite, count hidden, timer shown.
			if( Singleton<ItemManager>.Instance.FlagCheck( Bass3Define.ItemFlags[ item ] ) )
			{
				// 使用中のアイテム枠ののアイコンをC化する
				if( LanguageManager.Instance.inLanguage == SystemLanguage.Japanese )
				{
					// The in-use frame sprite is picked by language: Japanese gets the jp sprite,
					// every other language the en one.
					m_IconFrame[ item ].SetSprite( "button_item_c_jp" );
				}
				else
				{
					m_IconFrame[ item ].SetSprite( "button_item_c_en" );
				}
				// アイテム総数は検査中は使わないので殺す
				m_ItemNum[ item ].SetActive( false );

                TimerItemUpdate( item, true );
			}
			else
			{
                // アイテム枠をA化
                m_IconFrame[ item ].SetSprite( "button_item_a" );
                // アイテム総数を出現させる
                m_ItemNum[ item ].SetActive( true );

                // When the item is not in effect, Item00 and Item05 get their default icon sprite
                // and unit scale back, and their fish-name text is hidden, with Item00 also hiding
                // the arrow icon.
                if( item == ( int )ItemManager.ItemName.Item00 )
                {
                    m_ArrowIcon.gameObject.SetActive( false );
                    m_AppealBoosterIcon.SetSprite( "item_icon00" );
                    m_AppealBoosterIcon.gameObject.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
                    m_AppealBoosterFishName.gameObject.SetActive( false );
                }
                if( item == ( int )ItemManager.ItemName.Item05 )
                {
                    m_BigFishIcon.SetSprite( "item_icon05" );
                    m_BigFishIcon.gameObject.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
                    m_BigFishFishName.gameObject.SetActive( false );
                }
                TimerItemUpdate( item, false );
			}

			// Runs for every frame on every refresh, whatever the flag, so a frame's BoxCollider
			// stays disabled; frames without one are skipped.
			BoxCollider bc = m_IconFrame[ item ].gameObject.GetComponent<BoxCollider>();
			if( bc )
			{
				bc.enabled = false;
			}
		}
	}

    // アイテムの残り効果時間を更新
    private void TimerItemUpdate( int index, bool isActive )
    {
        // The index is cast straight to ItemName, so an index with no matching case leaves
        // everything unchanged.
        ItemManager.ItemName itemName = ( ItemManager.ItemName )index;
        switch( itemName )
        {
            case ItemManager.ItemName.Item00:   // アピールブースター
                // The float timer is truncated to int and padded to at least two digits by D2: 7.9
                // shows "07", 123.4 shows "123", and -3 would show "-03". The same pattern repeats
                // for each timed item below.
                m_AppealBoosterTimer[ 1 ].text = ( (int)Singleton<ItemManager>.Instance.ItemTimer[ ( int )itemName ] ).ToString("D2");
                for( int i = 0; i < m_AppealBoosterTimer.Length; ++i )
                {
                    m_AppealBoosterTimer[ i ].gameObject.SetActive( isActive );
                }
                m_BackIcon[ ( int )itemName ].SetActive( isActive );
                m_TimeBlackItem[ ( int )itemName ].SetActive( isActive );
                break;
            case ItemManager.ItemName.Item01:   // キャストブースター
                m_RangeUpBoosterTimer[ 1 ].text = ( (int)Singleton<ItemManager>.Instance.ItemTimer[ ( int )itemName ] ).ToString( "D2" );
                for( int i = 0; i < m_RangeUpBoosterTimer.Length; ++i )
                {
                    m_RangeUpBoosterTimer[ i ].gameObject.SetActive( isActive );
                }
                m_BackIcon[ ( int )itemName ].SetActive( isActive );
                m_TimeBlackItem[ ( int )itemName ].SetActive( isActive );
                break;
            case ItemManager.ItemName.Item02:   // 魚場カメラ
                m_TargetCameraTimer[ 1 ].text = ( (int)Singleton<ItemManager>.Instance.ItemTimer[ ( int )itemName ] ).ToString( "D2" );
                for( int i = 0; i < m_TargetCameraTimer.Length; ++i )
                {
                    m_TargetCameraTimer[ i ].gameObject.SetActive( isActive );
                }
                m_BackIcon[ ( int )itemName ].SetActive( isActive );
                m_TimeBlackItem[ ( int )itemName ].SetActive( isActive );
                break;
            case ItemManager.ItemName.Item03:   // ワイドソナー
                m_WideSonarTimer[ 1 ].text = ( (int)Singleton<ItemManager>.Instance.ItemTimer[ ( int )itemName ] ).ToString( "D2" );
                for( int i = 0; i < m_WideSonarTimer.Length; ++i )
                {
                    m_WideSonarTimer[ i ].gameObject.SetActive( isActive );
                }
                m_BackIcon[ ( int )itemName ].SetActive( isActive );
                m_TimeBlackItem[ ( int )itemName ].SetActive( isActive );
                break;
            case ItemManager.ItemName.Item04:   // 魚影判別ソナー
                m_FishDiscriminationTimer[ 1 ].text = ( (int)Singleton<ItemManager>.Instance.ItemTimer[ ( int )itemName ] ).ToString( "D2" );
                for( int i = 0; i < m_FishDiscriminationTimer.Length; ++i )
                {
                    m_FishDiscriminationTimer[ i ].gameObject.SetActive( isActive );
                }
                m_BackIcon[ ( int )itemName ].SetActive( isActive );
                m_TimeBlackItem[ ( int )itemName ].SetActive( isActive );
                break;
            case ItemManager.ItemName.Item05:    // 特大予言
                m_BigBassSearcherTimer[ 1 ].text = ( (int)Singleton<ItemManager>.Instance.ItemTimer[ ( int )itemName ] ).ToString( "D2" );
                for( int i = 0; i < m_BigBassSearcherTimer.Length; ++i )
                {
                    m_BigBassSearcherTimer[ i ].gameObject.SetActive( isActive );
                }
                m_BackIcon[ ( int )itemName ].SetActive( isActive );
                m_TimeBlackItem[ ( int )itemName ].SetActive( isActive );
                break;
            case ItemManager.ItemName.Item06:   // プロ釣り竿
                m_ProfessionalRodTimer[ 1 ].text = ( (int)Singleton<ItemManager>.Instance.ItemTimer[ ( int )itemName ] ).ToString( "D2" );
                for( int i = 0; i < m_ProfessionalRodTimer.Length; ++i )
                {
                    m_ProfessionalRodTimer[ i ].gameObject.SetActive( isActive );
                }
                m_BackIcon[ ( int )itemName ].SetActive( isActive );
                m_TimeBlackItem[ ( int )itemName ].SetActive( isActive );
                break;
            case ItemManager.ItemName.Item07:   // ハイパワーリール
                m_HighPowerReelTimer[ 1 ].text = ( (int)Singleton<ItemManager>.Instance.ItemTimer[ ( int )itemName ] ).ToString( "D2" );
                for( int i = 0; i < m_HighPowerReelTimer.Length; ++i )
                {
                    m_HighPowerReelTimer[ i ].gameObject.SetActive( isActive );
                }
                m_BackIcon[ ( int )itemName ].SetActive( isActive );
                m_TimeBlackItem[ ( int )itemName ].SetActive( isActive );
                break;
            case ItemManager.ItemName.Item08:   // 丈夫なフック
                m_StrongHookTimer[ 1 ].text = ( (int)Singleton<ItemManager>.Instance.ItemTimer[ ( int )itemName ] ).ToString( "D2" );
                for( int i = 0; i < m_StrongHookTimer.Length; ++i )
                {
                    m_StrongHookTimer[ i ].gameObject.SetActive( isActive );
                }
                m_BackIcon[ ( int )itemName ].SetActive( isActive );
                m_TimeBlackItem[ ( int )itemName ].SetActive( isActive );
                break;
            // Item09 has no timer text; only its back icon follows isActive.
            case ItemManager.ItemName.Item09:   // 延長アイテム
                m_BackIcon[ ( int )itemName ].SetActive( isActive );
                break;
        }
    }

	/// <summary>
	/// アイテム所持数更新
	/// </summary>
	private void ItemPossessionNumUpdate()
	{
        // Counts are written as plain integers with no padding, and only for as many items as
        // there are text fields.
        for(int i = 0; i < m_PossessionNumText.Length; i++)
            m_PossessionNumText[i].text = Singleton<GameManager>.Instance.PlayerData.getItemPossessionNum(i).ToString();
	}

    /// <summary>
    /// アイテムウィンドウを閉じる
    /// </summary>
    private void CloseItemWindow()
    {
        // Unlike CloseItemWindow_Script, this path also plays the cancel sound and restores the
        // target GUI before deactivating the window.
        Singleton< InGameGUIManager >.Instance.TargetGUIActive( true );
        Singleton<SoundManager>.Instance.PlaySE( "seCancel" );
        // Deactivating its own GameObject does not stop this method, so the remaining restore
        // steps still run.
        this.transform.gameObject.SetActive( false );
        
        // Brings back every non-null icon in m_CloseShowIcon.
        for( int i = 0; i < m_CloseShowIcon.Length; i++ )
        {
            if( m_CloseShowIcon[ i ] )
            {
                m_CloseShowIcon[ i ].SetActive( true );
            }
        }

        if( !Singleton< StageCameraManager >.Instance.IsFullScreen )
        {
            m_HideButton[ 0 ].SetActive( true );
        }
        else
        {
            m_HideButton[ 1 ].SetActive( true );
        }

        // Restores the camera icon that OnEnable turned off.
        Singleton< InGameGUIManager >.Instance.m_CommonGUI.IsCameraIconDisplay = true;
    }

    /// <summary>アイテムウィンドウを閉じる【スクリプト呼び出し用】</summary>
    public void CloseItemWindow_Script()
    {
        // Does the same restoring as CloseItemWindow but plays no sound and re-enables the target
        // GUI after the icons.
        this.transform.gameObject.SetActive( false );
        for( int i = 0; i < m_CloseShowIcon.Length; i++ )
        {
            if( m_CloseShowIcon[ i ] )
            {
                m_CloseShowIcon[ i ].SetActive( true );
            }
        }
        Singleton< InGameGUIManager >.Instance.TargetGUIActive( true );

        if( !Singleton< StageCameraManager >.Instance.IsFullScreen )
        {
            m_HideButton[ 0 ].SetActive( true );
        }
        else
        {
            m_HideButton[ 1 ].SetActive( true );
        }

        Singleton< InGameGUIManager >.Instance.m_CommonGUI.IsCameraIconDisplay = true;
    }
}
