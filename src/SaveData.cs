/*
 * Keeps the player's saved progress in PlayerData, a serializable class of plain fields and
 * arrays. Several arrays are sized from other classes' enums, so an index is that enum's value
 * cast to int. The helpers index these arrays with no range check. Item counts and weekly
 * experience are capped when added, and the size ranking is kept longest first.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What the game saves.
/// </summary>
public class SaveData
{
	/// <summary>
	/// SetFishRankingData limits the ranking list to this many entries by removing whatever an
	/// insert pushes to this index.
	/// </summary>
	public const int FishSizeRankingMax = 10;

	[System.Serializable]
	public class PlayerData
	{
		/// <summary>
		/// One fish of "My Water Tank", the player's longest catches.
		/// </summary>
		[System.Serializable]
		public class FishSizeRanking
		{
			public FishManager.FishType Fish;
			public float FishLength;
			public float FishWeight;
		}

		public int Money;
		public int Exp;
		public int Level = 1;
		public int WeeklyExp;
		public int PlayerRank;
		public int[] LureLv = new int[(int)BassLure.LureType.CurlyTail + 1];
		public int[] ItemPossession = new int[Bass3Define.ItemKindMax];
		public int EquipTackle;
		public bool[] TacklePurchased = new bool[(int)TackleManager.TackleType.Num];
		public bool[] CourseRelease = new bool[10];
		public bool[] PointFishFlag = new bool[10 * 5];
		public int[] Quest = new int[10];
		/// <summary>
		/// Indexed by FishManager.FishType cast to int. Any is used as the count, so Any itself has
		/// no slot.
		/// </summary>
		public double[] MaxWeight = new double[(int)FishManager.FishType.Any];
		public double[] MaxLength = new double[(int)FishManager.FishType.Any];
		public int[] MonsterNum = new int[(int)FishManager.FishType.Any];
		public double[] WeeklyFishWeight = new double[(int)FishManager.FishType.Any];
		public double[] WeeklyFishLength = new double[(int)FishManager.FishType.Any];
		public bool[] WeeklyFishUpdate = new bool[(int)FishManager.FishType.Any];
		public List<FishSizeRanking> FishSizeRankingList = new List<FishSizeRanking>();
		public bool IsMyWaterTank;
		public string BonusDay = "";
		public int EventBonusNum;
		public int EventNo = -1;
		public int EventData00;
		public int EventData01;
		public bool[] HoleBingo = new bool[Bass3Define.BingoMax];

		public int getLureLv(int lure)
		{
			return LureLv[lure];
		}

		public int getItemPossessionNum(int item)
		{
			return ItemPossession[item];
		}

		public void addItemPossessionNum(int item, int num)
		{
			// num may be negative, and the total is clamped into 0..ItemNumMax. For example, 3
			// plus -5 stores 0, not -2.
			ItemPossession[item] = Mathf.Clamp(ItemPossession[item] + num, 0, Bass3Define.ItemNumMax);
		}

		public TackleManager.TackleType getEquipTackle()
		{
			return (TackleManager.TackleType)EquipTackle;
		}

		public void setEquipTackle(TackleManager.TackleType tackle)
		{
			EquipTackle = (int)tackle;
		}

		public bool getTacklePurchased(TackleManager.TackleType tackle)
		{
			return TacklePurchased[(int)tackle];
		}

		public int GetFishNum()
		{
			return FishSizeRankingList.Count;
		}

		public void SetFishRankingData(FishManager.FishType fish, float size, float weight)
		{
			FishSizeRanking data = new FishSizeRanking();
			data.Fish = fish;
			data.FishLength = size;
			data.FishWeight = weight;
			// index starts at Count, so a fish that is no longer than any entry is appended.
			// Otherwise it goes before the first entry that is strictly shorter, so ties land
			// after older catches. For example, lengths 50, 40, 40 plus a new 40 give index 3.
			int index = FishSizeRankingList.Count;
			for (int i = 0; i < FishSizeRankingList.Count; i++)
			{
				if (FishSizeRankingList[i].FishLength < size)
				{
					index = i;
					break;
				}
			}
			FishSizeRankingList.Insert(index, data);
			// When a full list of 10 grows to 11, the last (shortest) entry is dropped, and that
			// may be the fish just added.
			if (FishSizeRankingList.Count > FishSizeRankingMax)
			{
				FishSizeRankingList.RemoveAt(FishSizeRankingMax);
			}
		}

		public void setWeeklyExp(int exp)
		{
			// Only the top is capped, so a negative exp can take WeeklyExp below zero.
			WeeklyExp = Mathf.Min(WeeklyExp + exp, Bass3Define.ExpMax);
		}
	}
}
