/*
 * Stores one row of the tournament ranking table: player name, avatar face and clothes items, and
 * a 64-bit ranking value. Initialize sets the name to empty and the numbers to 0, after which
 * IsEnablePlayer returns false until a name is assigned.
 */
using System;
using UnityEngine;

/*
 *				大会順位表プレイヤー用にデータクラス
 * */
[Serializable]
public class TournamentTopRankerData {
    //順位表用（パラメーターと新規データ）
    [SerializeField]
    string     mPlayerName  ;   //プレイヤー名
    [SerializeField]
    int        mAvatarFace  ;   //アバターの顔アイテム
    [SerializeField]
    int        mAvatarClothes;  //アバターの服アイテム
    [SerializeField]
    Int64      mRankingData;    //ランキング用データ

    /// <summary>
    /// Leaves every field at its default, so the name is null and IsEnablePlayer returns false.
    /// </summary>
    public TournamentTopRankerData() {
    }

	// 順位表用
	public void Initialize() {
        mPlayerName   = string.Empty;
        mAvatarFace   = 0;
        mAvatarClothes = 0;
        mRankingData   = 0;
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
    public int AvatarClothes {
        get   { return mAvatarClothes; }
        set   { mAvatarClothes = value ; }
    }

    public Int64       RankingData           { //ランキング用データ
        get   { return mRankingData ; }
        set    { mRankingData = value ; }
    }

    // 順位表用（プレイヤー名が空なら初期化ができていない）
    public bool IsEnablePlayer() {
        
        // Null and empty names both return false; any other string, including spaces, returns
        // true.
        if ( PlayerName == null || string.Compare( PlayerName , string.Empty ) == 0 ) {
            return false;
        }
        return true;
    }
}
