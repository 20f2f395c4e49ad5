/*
 * Tracks which items are active as bits in one flag word, each item with its own countdown.
 * UseItem fails and changes nothing when none of the item is owned; otherwise it spends one, sets
 * the item's bit and restarts its timer. Update counts down only the timers whose flag is set and
 * clears the bit at zero, which is what FlagCheck and CoinUpCoefficient read.
 */
using UnityEngine;

/// <summary>
/// The items in use on the stage and their remaining time.
/// </summary>
public class ItemManager : Singleton<ItemManager>
{
	public enum ItemName
	{
		Item00 = 0,	// アピールブースター
		Item01,		// キャストブースター
		Item02,		// 魚場カメラ
		Item03,		// ワイドソナー
		Item04,		// 魚影判別ソナー
		Item05,		// 特大予言
		Item06,		// プロ釣り竿
		Item07,		// ハイパワーリール
		Item08,		// 丈夫なフック
		Item09,		// 延長アイテム
	}

	public enum ITEM_KIND
	{
		APPEAL_BOOSTER = 1,
		CAST_BOOSTER = 2,
		TARGET_CAMERA = 4,
		WIDE_SONAR = 8,
		FISH_DISCRIMINATION_SONAR = 16,
		BIG_BASS_SEARCHER = 32,
		PROFESSIONAL_ROD = 64,
		HIGH_POWER_REEL = 128,
		STRONG_HOOK = 256,
		EXTENSION = 512,
	}

	[SerializeField]
	[Header("アイテムの効果時間(秒)")]
	private float m_ItemTime = 60f;
	[SerializeField]
	[Header("アピールブースターのコイン倍率")]
	private float m_CoinUpRate = 2f;

	private int mItemFlag;

	public float[] ItemTimer = new float[Bass3Define.ItemKindMax];
	public int FishSearcherTargetIndex = -1;

	public float CoinUpCoefficient
	{
		get { return FlagCheck((int)ITEM_KIND.APPEAL_BOOSTER) ? m_CoinUpRate : 1f; }
	}

	public bool FlagCheck(int flag)
	{
		// True when any bit of the mask is set, so a combined mask asks whether any of those items
		// is active.
		return (mItemFlag & flag) != 0;
	}

	public bool FlagCheckNum(int num)
	{
		return FlagCheck(Bass3Define.ItemFlags[num]);
	}

	public bool UseItem(ItemName item)
	{
		int num = (int)item;
		if (Singleton<GameManager>.Instance.PlayerData.getItemPossessionNum(num) <= 0)
		{
			return false;
		}
		Singleton<GameManager>.Instance.PlayerData.addItemPossessionNum(num, -1);
		mItemFlag |= Bass3Define.ItemFlags[num];
		// Using an item that is already active resets its timer to the full time, for example 60
		// s, rather than adding to what is left.
		ItemTimer[num] = m_ItemTime;
		return true;
	}

	void Update()
	{
		for (int i = 0; i < ItemTimer.Length; i++)
		{
			if (!FlagCheckNum(i))
			{
				continue;
			}
			ItemTimer[i] -= Time.deltaTime;
			if (ItemTimer[i] <= 0f)
			{
				ItemTimer[i] = 0f;
				mItemFlag &= ~Bass3Define.ItemFlags[i];
			}
		}
	}
}
