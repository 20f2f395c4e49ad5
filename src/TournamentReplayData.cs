/*
 * Stores one tournament player's replay record: display name, avatar face, body and boat items,
 * profile ID, a 64-bit ranking value, a level, and five int arrays with one slot per replay entry.
 * Initialize clears the record and fills every slot of the arrays with -1. IsEnablePlayer treats a
 * null or empty name as a record that holds no player. The properties expose the fields directly,
 * including the array references.
 */
using System;
using UnityEngine;

/*
 *				大会の再生用データクラス
 * */
[Serializable]
public class TournamentReplayData{
    //再生用（パラメーターと新規データ）
    [SerializeField]
    string     mPlayerName;     //プレイヤー名
    [SerializeField]
    int        mAvatarFace;     //アバターの顔アイテム
    [SerializeField]
    int        mAvatarBody;     //アバターの服アイテム
    [SerializeField]
    int        mAvatarBoat;     //アバターボート
    [SerializeField]
    string     mProfileId;      //プロフィールID

    [SerializeField]
    Int64      mRankingData;    //ランキング用データ
    /// <summary>
    /// The five arrays below are each created with Bass3Define.ReplayDataNum slots, share an index,
    /// and are reset together by Initialize.
    /// </summary>
    [SerializeField]
    int[]      playDataTime = new int[ Bass3Define.ReplayDataNum ]   ;   //初回魚ランディングした時の経過時間　00:00～99:59　３時間11分39秒
    [SerializeField]
    int[]      playFishSize = new int[ Bass3Define.ReplayDataNum ]   ;   //魚サイズ
    [SerializeField]
    int[]      playDataFishKind = new int[ Bass3Define.ReplayDataNum ];  //魚種
    [SerializeField]
    int[]      playDataWeight = new int[ Bass3Define.ReplayDataNum ];    //体重
    [SerializeField]
    int[]      playDataLength = new int[ Bass3Define.ReplayDataNum ];    //体長
    [SerializeField]
    int         playDataLvID;    //初回魚ランディングした時のレベル

    public TournamentReplayData(){
        // Fields not set here keep their defaults: the arrays hold 0 rather than -1 until
        // Initialize runs, and the null name makes IsEnablePlayer return false.
        mProfileId = null;
    }

	// 再生用 データクリア
	public void Initialize() {
        mPlayerName = string.Empty;
        mAvatarFace = 0;
        mAvatarBody = 0;
        mAvatarBoat = 0;
        mProfileId = null ;

        mRankingData           = 0 ;
        playDataLvID           = 0 ;

        // Loops to Bass3Define.ReplayDataNum rather than each array's length, so any array
        // assigned through a setter needs at least that many slots.
        for ( int i = 0 ; i < Bass3Define.ReplayDataNum ; ++i ) {
            playDataTime[ i ] = -1 ;
            playDataFishKind[ i ] = -1 ;
            playDataWeight[ i ] = -1 ;
            playDataLength[ i ] = -1 ;
            playFishSize[ i ] = -1 ;
        }
	}

    //  アクセスおよび更新系のメソッド
    public string PlayerName {
        get { return mPlayerName; }
        set { mPlayerName = value ; }
    }
    public int AvatarFace {
        get   { return mAvatarFace; }
        set   { mAvatarFace = value ; }
    }
    public int AvatarBody {
        get   { return mAvatarBody; }
        set   { mAvatarBody = value ; }
    }
    public int AvatarBoat {
        get   { return mAvatarBoat ; }
        set    { mAvatarBoat = value ; }
    }
    public string ProfileId {
        get   { return mProfileId; }
        set   { mProfileId = value ; }
    }

    public Int64       RankingData           { //ランキング用データ
        get   { return mRankingData ; }
        set    { mRankingData = value ; }
    }
    public int[]       PlayDataTime          {   //初回魚ランディングした時の経過時間　00:00～99:59　３時間11分39秒
        get   { return playDataTime ; }
        // Stores the caller's array reference, so later changes to that array show up here too.
        set   { playDataTime = value ; }
    }
    public int[]       PlayDataFishKind {   //魚種
        get   { return playDataFishKind ; }
        set   { playDataFishKind = value ; }
    }
    public int[]       PlayDataWeight {   //体重
        get   { return playDataWeight ; }
        set   { playDataWeight = value ; }
    }
    public int[]       PlayDataLength {   //体長
        get   { return playDataLength ; }
        set   { playDataLength = value ; }
    }
    public int         PlayDataLvID           {   //初回魚ランディングした時のレベル
        get   { return playDataLvID ; }
        set   { playDataLvID = value ; }
    }
    public int[]       PlayFishSize {
        get   { return playFishSize ; }
        set   { playFishSize = value ; }
    }

    // 再生用（プレイヤー名が空なら初期化ができていない）
    public bool IsEnablePlayer() {
        
        // A null or empty name means no player; a name of only spaces still counts as set, because
        // only the empty string compares equal to 0 here.
        if ( PlayerName == null || string.Compare( PlayerName , string.Empty ) == 0 ) {
            return false;
        }
        return true;
    }
}
