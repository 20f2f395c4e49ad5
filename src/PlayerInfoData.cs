/*
 * Serialized container for player-related tables: stamina, clothes, rank, per-character and
 * per-clothes status, tackle and item base info. Read-only properties expose them, and the Set
 * methods replace them whole. Two methods roll random chances from a character's status values,
 * and getItemInfo looks up an item by index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using Bass3;


/// <summary>
/// プレイヤー情報データ
/// </summary>
public class PlayerInfoData : BaseExcelData
{
	[SerializeField][Header ("==============/プレイヤーの体力関係/==============")]
	private PlayerStamina		m_PlayerStamina;
	[SerializeField][Header ("==============/プレイヤーの服情報/==============")]
	private PlayerClothes		m_PlayerClothes;
	[SerializeField][Header ("==============/プレイヤーのランクアップ情報/==============")]
	private PlayerRank[]		m_PlayerRank;
	[SerializeField][Header ("==============/キャラクター毎のステータス/==============")]
	private CharacterStatus[]	m_CharacterStatus;
	[SerializeField][Header ("==============/服毎のステータス/==============")]
	private ClothesStatus[]		m_ClothesStatus;
	[SerializeField][Header ("==============/ロッドのステータス/==============")]
	private TackleStatus[]		m_TackleStatus;
	[SerializeField][Header ("==============/アイテムのステータス/==============")]
	private ItemTableBase		m_ItemBaseInfo;

	/// <summary>
	/// プレイヤーの体力関係
	/// </summary>
    public PlayerStamina PlayerStamina {
        get { return m_PlayerStamina; }
    }
	/// <summary>
	/// プレイヤーの服情報
	/// </summary>
    public PlayerClothes PlayerClothes {
        get { return m_PlayerClothes; }
    }
	/// <summary>
	/// プレイヤーのランクアップ情報
	/// </summary>
    public PlayerRank[] PlayerRank {
        // Returns the stored array itself, so changes a caller makes to its elements affect this
        // object.
        get { return m_PlayerRank; }
    }
	/// <summary>
	/// キャラクターのステータス
	/// </summary>
    public CharacterStatus[] CharacterStatus {
        get { return m_CharacterStatus; }
    }
	/// <summary>
	/// 服毎のステータス
	/// </summary>
    public ClothesStatus[] ClothesStatus {
        get { return m_ClothesStatus; }
    }
	/// <summary>
	/// タックル情報
	/// </summary>
    public TackleStatus[] TackleStatus {
        get { return m_TackleStatus; }
    }
	/// <summary>
	/// アイテムの基本ステータス
	/// </summary>
    public ItemTableBase ItemBaseInfo {
        get { return m_ItemBaseInfo; }
    }

	/// <summary>
	/// キャラクターのステータスを設定
	/// </summary>
	/// <param name="listObject">リストオブジェクト</param>
	public void SetCharacterStatus(List<CharacterStatus> listObject)
	{
		// Copies the list into a new array, so later changes to the list itself do not reach this
		// object.
		m_CharacterStatus = listObject.ToArray ();
	}
	/// <summary>
	/// 服毎のステータスを設定
	/// </summary>
	/// <param name="listObject">リストオブジェクト</param>
    public void SetClothesStatus(List<ClothesStatus> listObject)
    {
        m_ClothesStatus = listObject.ToArray();
    }
	/// <summary>
	/// プレイヤーのランクアップ情報を設定
	/// </summary>
	/// <param name="listObject">リストオブジェクト</param>
	public void SetPlayerRank(List<PlayerRank> listObject)
	{
		m_PlayerRank = listObject.ToArray ();
	}
	/// <summary>
	/// タックル情報を設定
	/// </summary>
	/// <param name="listObject">リストオブジェクト</param>
	public void SetTackleStatus(List<TackleStatus> listObject)
	{
		m_TackleStatus = listObject.ToArray ();
	}
	/// <summary>
	/// アイテムの基本ステータスを設定
	/// </summary>
	/// <param name="listObject">リストオブジェクト</param>
	public void SetItemBaseInfos(ItemTableBase listObject)
    {
        // Stores the reference passed in, unlike the list-based setters, which copy.
        m_ItemBaseInfo = listObject;
    }

    /// <summary>
    /// 魚のレアを無視するパラメーター設定
    /// </summary>
    /// <param name="characterNo"></param>
    /// <returns></returns>
    public bool NoShakeDecisionParameter(int characterNo)
    {
        // Spirit maps to percent as follows: 2 or less gives 1, 3 to 4 gives 2, 5 to 7 gives 3,
        // and above 7 gives 0. The threshold is 100 minus percent times 10, and the method returns
        // true when the Utility.Random(0, 101) roll exceeds it. For example, Spirit 3 gives
        // percent 2, threshold 80, so a roll above 80 is needed.
        int percent = (CharacterStatus[characterNo].Spirit <= 2) ? 1 : (CharacterStatus[characterNo].Spirit <= 4) ? 2 : (CharacterStatus[characterNo].Spirit <= 7) ? 3 : 0;
        int value = 100 - (percent * 10);
        int settingValue = Utility.Random(0, 101);

        if (settingValue > value)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// もう一度アピールする
    /// </summary>
    /// <param name="characterNo"></param>
    /// <returns></returns>
    public bool DoubleAppealParameter(int characterNo)
    {
        // Uses the same mapping and roll as NoShakeDecisionParameter, but driven by the
        // character's Lack value. For example, Lack 6 gives percent 3 and threshold 70.
        int percent = (CharacterStatus[characterNo].Lack <= 2) ? 1 : (CharacterStatus[characterNo].Lack <= 4) ? 2 : (CharacterStatus[characterNo].Lack <= 7) ? 3 : 0;
        int value = 100 - (percent * 10);
        int settingValue = Utility.Random(0, 101);

        if (settingValue > value)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Looks up the entry through the item table set by SetItemBaseInfos or by serialization.
    /// </summary>
    public ItemInfo getItemInfo(int index)
    {
        return m_ItemBaseInfo.GetValue(index);
    }
}
