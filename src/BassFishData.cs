using UnityEngine;

using System.Collections.Generic;

/// <summary>
/// This holds one behaviour-odds row per fish, built from spreadsheet lists through the Set
/// methods.
/// </summary>
[System.Serializable]
public class FishActionProbability{
	
	/// <summary>
	/// 各行動のParameter
	/// </summary>
	[SerializeField]
	[Header("各行動のParameter")]
	private ActionProbability_Parameter[] m_ActionProbabilityParameter;
	
	/// <summary>
	/// 各行動のParameter
	/// </summary>
	public ActionProbability_Parameter[] ActionProbabilityParameter{
		get{
			return m_ActionProbabilityParameter;
		}
	}
	/// <summary>
	/// 各行動のParameterをセット
	/// </summary>
	public void SetActionProbabilityParameter(List<ActionProbability_Parameter> list){
		// ToArray copies the list, so later changes to the list do not reach this data.
		m_ActionProbabilityParameter = list.ToArray();
	}
	
	
	[System.Serializable]
	public class ActionProbability_Parameter{
		/// <summary>
		/// 魚の名前
		/// </summary>
		[SerializeField]
		[Header("魚の名前")]
		private string m_FishName;
		/// <summary>
		/// 暴れる行動の確率(4種類)
		/// </summary>
		[SerializeField]
		[Header("暴れる")]
		[Tooltip("前回までの行動。\n上から「暴れる」「移動」「逃げる」「ジャンプ」の順番になっている。")]
		private float[] m_Violent;
		/// <summary>
		/// 移動する行動の確率(4種類)
		/// </summary>
		[SerializeField]
		[Header("移動")]
		[Tooltip("前回までの行動。\n上から「暴れる」「移動」「逃げる」「ジャンプ」の順番になっている。")]
		private float[] m_Move;
		/// <summary>
		/// 逃げる行動の確率(4種類)
		/// </summary>
		[SerializeField]
		[Header("逃げる")]
		[Tooltip("前回までの行動。\n上から「暴れる」「移動」「逃げる」「ジャンプ」の順番になっている")]
		private float[] m_Escape;
		/// <summary>
		/// ジャンプする行動の確率(4種類)
		/// </summary>
		[SerializeField]
		[Header("ジャンプ")]
		[Tooltip("前回までの行動。\n上から「暴れる」「移動」「逃げる」「ジャンプ」の順番になっている")]
		private float[] m_Jump;
		
		
		/// <summary>
		/// 行動確率
		/// </summary>
		private float[,] mFishTypeMove;
		
		
		/// <summary>
		/// 行動確率の初期化済みフラグ
		/// </summary>
		private bool isInit;
		
		/// <summary>
		/// isInit starts false so the first GetParameter call builds the table.
		/// </summary>
		public ActionProbability_Parameter(){
			isInit = false;
		}
		
		/// <summary>魚の名前</summary>
		public string FishName{
			get{
				return m_FishName;
			}
		}
		/// <summary>暴れる行動の確率</summary>
		public float[] Violent{
			get{
				return m_Violent;
			}
		}
		/// <summary>移動する行動の確率</summary>
		public float[] Move{
			get{
				return m_Move;
			}
		}
		/// <summary>逃げる行動の確率</summary>
		public float[] Escape{
			get{
				return m_Escape;
			}
		}
		/// <summary>ジャンプする行動の確率</summary>
		public float[] Jump{
			get{
				return m_Jump;
			}
		}
		
		/// <summary>行動の確率</summary>
		public float[,] FishTypeMove{
			get{
				return mFishTypeMove;
			}
		}
		
		/// <summary>
		/// 行動の確率を初期化
		/// </summary>
		private void Init(){
			// Rows are the four behaviours in the order violent, move, escape, jump. Columns are
			// sized by Move.Length, but the loop fills only columns 0 to 3, so every array must
			// hold at least 4 values.
			mFishTypeMove = new float[4, Move.Length];
			
			for(int i=0;i<4;i++){
				// Violent is read through its getter and the others through their fields. Both
				// return the same arrays.
				mFishTypeMove[0,i] = Violent[i];
				mFishTypeMove[1,i] = m_Move[i];
				mFishTypeMove[2,i] = m_Escape[i];
				mFishTypeMove[3,i] = m_Jump[i];
				
				//暴れると移動が被っているので、初期状態での暴れるは排除する。
				//確率上での初期状態での暴れると移動を排除する
				if(i==0){
					// Column 0 of every row is forced to zero. For example Violent
					// {0.3,0.2,0.1,0.4} becomes row 0 {0,0.2,0.1,0.4}.
					mFishTypeMove[0,i]=0f;
					mFishTypeMove[1,i]=0f;
					mFishTypeMove[2,i]=0f;
					mFishTypeMove[3,i]=0f;
				}
			}
			// The flag is set only after the full table is built, so a failed build is tried again
			// on the next call.
			isInit = true;
		}
		
		/// <summary>
		/// GetOrSetする発行しないとエラー出してるので
		/// </summary>
		public float[,] GetParameter(){
			// The table is built once and cached. A later call to SetViolent, SetMove and the like
			// does not rebuild it, because isInit stays true.
			if(!isInit || mFishTypeMove == null){
				Init();
			}
			return mFishTypeMove;
		}
		
		/// <summary>
		/// 魚の名前をセット
		/// </summary>
		public void SetName(string name){
			m_FishName = name;
		}
		/// <summary>
		/// 暴れる行動の確率をセット
		/// </summary>
		public void SetViolent(List<float> list){
			m_Violent = list.ToArray();
		}
		/// <summary>
		/// 移動する行動の確率をセット
		/// </summary>
		public void SetMove(List<float> list){
			m_Move = list.ToArray();
		}
		/// <summary>
		/// 逃げる行動の確率をセット
		/// </summary>
		public void SetEscape(List<float> list){
			m_Escape = list.ToArray();
		}
		/// <summary>
		/// ジャンプする行動の確率をセット
		/// </summary>
		public void SetJump(List<float> list){
			m_Jump = list.ToArray();
		}
	}
}



/// <summary>
/// Neither of these classes is marked Serializable, so Unity does not store them on its own despite
/// the SerializeField attributes.
/// </summary>
public class SelectionSizeProbability{
	/// <summary>
	/// サイズの名前
	/// </summary>
	[SerializeField]
	[Header("サイズ名")]
	private string m_SizeName;
	/// <summary>
	/// サイズの確率
	/// </summary>
	[SerializeField]
	[Header("確率")]
	private int[] m_Probability;
	
	
	/// <summary>魚のサイズの名前</summary>
	public string SizeName{
		get{
			return m_SizeName;
		}
	}
	/// <summary>確率</summary>
	public int[] Probability{
		get{
			return m_Probability;
		}
	}
	
	/// <summary>
	/// サイズの名前をセット
	/// </summary>
	public void SetName(string name){
		m_SizeName = name;
	}
	/// <summary>
	/// サイズの確率をセット
	/// </summary>
	public void SetProbability(List<int> list){
		m_Probability = list.ToArray();
	}
}





public class FishSizeProbability{
	[SerializeField]
	[Header("確率名")]
	private string m_ProbabilityName;
	[SerializeField]
	[Header("サイズ別確率")]
	private SizeProbability[] m_SizeProbability;
	
	
	/// <summary>
	/// 魚の種類の名前
	/// </summary>
	public string ProbabilityName{
		get{
			return m_ProbabilityName;
		}
	}
	
	/// <summary>
	/// 魚のサイズの出現確率
	/// </summary>
	public SizeProbability[] Probability{
		get{
			return m_SizeProbability;
		}
	}
	
	
	/// <summary>
	/// 魚の種類の名前をセット
	/// </summary>
	public void SetName(string name){
		m_ProbabilityName = name;
	}
	
	/// <summary>
	/// 魚のサイズの出現確率をセット
	/// </summary>
	public void SetSizeProbability(List<SizeProbability> list){
		m_SizeProbability = list.ToArray();
	}
		
	[System.Serializable]
	public class SizeProbability{
		/// <summary>
		/// サイズの名前
		/// </summary>
		[SerializeField]
		[Header("サイズ名")]
		private string m_SizeName;
		/// <summary>
		/// サイズごとの確率
		/// </summary>
		[SerializeField]
		[Header("確率")]
		private int m_Probability;
		
		
		/// <summary>魚のサイズの名前</summary>
		public string SizeName{
			get{
				return m_SizeName;
			}
		}
		/// <summary>魚の確率</summary>
		public int Probability{
			get{
				return m_Probability;
			}
		}
		/// <summary>
		/// サイズの名前をセット
		/// </summary>
		public void SetName(string name){
			m_SizeName = name;
		}
		/// <summary>
		/// サイズごとの確率をセット
		/// </summary>
		public void SetProbability(int list){
			// The parameter is named list but holds a single weight value.
			m_Probability = list;
		}
	}
}


/// <summary>
/// This holds one fish's settings. The arrays under each size are filled from spreadsheet lists,
/// and each Set method replaces the whole array.
/// </summary>
[System.Serializable]
public class BassFishData{
	
	/// <summary>
	/// 魚の名前
	/// </summary>
	[SerializeField]
	[Header("魚の名前")]
	private string m_FishName;
	
	/// <summary>
	/// 魚の体重
	/// </summary>
	[SerializeField]
	[Header("体重")]
	private FishSizeAverageRange[] m_WeightRange;
	
	/// <summary>
	/// 魚の大きさの上限値
	/// </summary>
	[SerializeField]
	[Header("大きさ")]
	private FishSizeAverageRange[] m_SizeRange;
	
	/// <summary>
	/// 魚の大きさの倍率
	/// </summary>
	[SerializeField]
	[Header("大きさ倍率")]
	private FishSizeAverageRange[] m_ScaleRange;
	
	/// <summary>
	/// 魚の大きさによるスピードの差
	/// </summary>
	[SerializeField]
	[Header("大きさでのスピード")]
	private FishSizeAverageRange[] m_ScaleSpeedRange;
	
	/// <summary>
	/// 魚のランディング時の大きさの倍率
	/// </summary>
	[SerializeField]
	[Header("大きさ倍率(ランディング用)")]
	private FishSizeAverageRange[] m_ScaleRange_Landing;
	
	
	/// <summary>
	/// 魚の経験値
	/// </summary>
	[SerializeField]
	[Header("経験値")]
	private FishSizeReward[] m_FishExp;
	
	/// <summary>
	/// 魚の獲得コイン
	/// </summary>
	[SerializeField]
	[Header("取得コイン")]
	private FishSizeReward[] m_CoinNum;
	
	
	/// <summary>
	/// 魚の気づき値
	/// </summary>
	[SerializeField]
	[Header("-----魚の興味判定-----", order = 0)]
	[Header("気づき値", order = 1)]
	private int m_NoticedValue;
	
	/// <summary>
	/// 魚の興味判定値
	/// </summary>
	[SerializeField]
	[Header("興味判定値")]
	private int m_InterestDecisionValue;
	
	
	/// <summary>
	/// 魚の撒き餌のオーバーアピール判定値
	/// </summary>
	[SerializeField]
	[Header("オーバーアピール値")]
	private int m_OverAppealValue;
	
	
	/// <summary>
	/// 魚の口角
	/// </summary>
	[SerializeField]
	[Header("-----魚の口角-----", order = 0)]
	[Header("開口:head")]
	private float m_HeadRotation;
	
	/// <summary>
	/// 魚の口角
	/// </summary>
	[SerializeField]
	[Header("開口:jaw")]
	private float m_JawRotation;
	
	/// <summary>
	/// 魚のプレハブ名
	/// </summary>
	[SerializeField]
	[Header("プレハブ名")]
	private string m_PrefabName;
	
	/// <summary>
	/// 外道かどうか
	/// </summary>
	[SerializeField]
	[Header("外道かどうか")]
	private bool m_IsForeign;
	
	/// <summary>
	/// 撒き餌で釣れる魚の分類（小型：40-100cm）
	/// </summary>
	[SerializeField]
	[Header("撒き餌の分類:40-100cm小型")]
	private SchoolChild.SizeType[] m_SmallSize;
	
	/// <summary>
	/// 撒き餌で釣れる魚の分類（中型：100-200cm）
	/// </summary>
	[SerializeField]
	[Header("撒き餌の分類:100-200cm中型")]
	private SchoolChild.SizeType[] m_NomalSize;
	
	/// <summary>
	/// 撒き餌で釣れる魚の分類（大型：200-cm）
	/// </summary>
	[SerializeField]
	[Header("撒き餌の分類:200-cm大型")]
	private SchoolChild.SizeType[] m_BigSize;
	
	/// <summary>魚の名前</summary>
	public string FishName{
		get{
			return m_FishName;
		}
	}
	
	/// <summary>体重</summary>
	public FishSizeAverageRange[] WeightRange{
		get{
			return m_WeightRange;
		}
	}
	
	/// <summary>大きさの上限値</summary>
	public FishSizeAverageRange[] SizeRange{
		get{
			return m_SizeRange;
		}
	}
	
	/// <summary>大きさの倍率</summary>
	public FishSizeAverageRange[] ScaleRange{
		get{
			return m_ScaleRange;
		}
	}
	
	/// <summary>大きさでのスピード</summary>
	public FishSizeAverageRange[] ScaleSpeedRange{
		get{
			return m_ScaleSpeedRange;
		}
	}
	
	/// <summary>ランディング時の大きさの倍率</summary>
	public FishSizeAverageRange[] ScaleRange_Landing{
		get{
			return m_ScaleRange_Landing;
		}
	}
	
	/// <summary>経験値</summary>
	public FishSizeReward[] FishExp{
		get{
			return m_FishExp;
		}
	}
	
	/// <summary>獲得コイン</summary>
	public FishSizeReward[] CoinNum{
		get{
			return m_CoinNum;
		}
	}
	
	/// <summary>魚の気づき値</summary>
	public int NoticedValue{
		get{
			return m_NoticedValue;
		}
	}

	/// <summary>魚の興味判定値</summary>
	public int InterestDecisionValue{
		get{
			return m_InterestDecisionValue;
		}
	}
	
	/// <summary>魚の撒き餌のオーバーアピール判定値</summary>
	public int OverAppealValue{
		get{
			return m_OverAppealValue;
		}
	}
	
	/// <summary>魚の口角</summary>
	public float JawRotation{
		get{
			return m_JawRotation;
		}
	}
	
	/// <summary>魚の口角</summary>
	public float HeadRotation{
		get{
			return m_HeadRotation;
		}
	}
	
	/// <summary>魚のプレハブ名</summary>
	public string PrefabName{
		get{
			return m_PrefabName;
		}
	}
	
	/// <summary>外道かどうか</summary>
	public bool IsForeign{
		get{
			return m_IsForeign;
		}
	}
	
	/// <summary>撒き餌で釣れる魚の分類（小型：40-100cm）</summary>
	public SchoolChild.SizeType[] SmallSize{
		get{
			return m_SmallSize;
		}
	}
	
	/// <summary>撒き餌で釣れる魚の分類（中型：100-200cm）</summary>
	public SchoolChild.SizeType[] NomalSize{
		get{
			return m_NomalSize;
		}
	}
	
	/// <summary>撒き餌で釣れる魚の分類（大型：200-cm）</summary>
	public SchoolChild.SizeType[] BigSize{
		get{
			return m_BigSize;
		}
	}
	
	/// <summary>
	/// <para>魚の名前をセット</para>
	/// </summary>
	public void SetName(string name){
		m_FishName = name;
	}
	
	/// <summary>
	/// <para>体重の設定</para>
	/// </summary>
	public void SetWeightRange(List<FishSizeAverageRange> volume){
		m_WeightRange = volume.ToArray();
	}
	
	/// <summary>
	/// <para>大きさの上限値の設定</para>
	/// </summary>
	public void SetSizeRange(List<FishSizeAverageRange> volume){
		m_SizeRange = volume.ToArray();
	}
	
	/// <summary>
	/// <para>大きさの倍率の設定</para>
	/// </summary>
	public void SetScaleRange(List<FishSizeAverageRange> volume){
		m_ScaleRange = volume.ToArray();
	}
	
	/// <summary>
	/// <para>大きさでのスピードの設定</para>
	/// </summary>
	public void SetScaleSpeedRange(List<FishSizeAverageRange> volume){
		m_ScaleSpeedRange = volume.ToArray();
	}
	
	/// <summary>
	/// <para>ランディング時の大きさの倍率の設定</para>
	/// </summary>
	public void SetScaleRange_Landing(List<FishSizeAverageRange> volume){
		m_ScaleRange_Landing = volume.ToArray();
	}
	
	/// <summary>
	/// <para>経験値の設定</para>
	/// </summary>
	public void SetFishExp(List<FishSizeReward> volume){
		m_FishExp = volume.ToArray();
	}
	
	/// <summary>
	/// <para>獲得コインの設定</para>
	/// </summary>
	public void SetCoinNum(List<FishSizeReward> volume){
		m_CoinNum = volume.ToArray();
	}
	
	/// <summary>
	/// <para>魚の気づき値の設定</para>
	/// </summary>
	public void SetNoticedValue(int volume){
		m_NoticedValue = volume;
	}
	
	/// <summary>
	/// <para>魚の興味判定値の設定</para>
	/// </summary>
	public void SetInterestDecisionValue(int volume){
		m_InterestDecisionValue = volume;
	}
	
	/// <summary>
	/// <para>魚の撒き餌のオーバーアピール判定値の設定</para>
	/// </summary>
	public void SetOverAppealValue(int volume){
		m_OverAppealValue = volume;
	}
	
	/// <summary>
	/// <para>魚の口角</para>
	/// </summary>
	public void SetJawRotation(float volume){
		m_JawRotation = volume;
	}
	
	/// <summary>
	/// <para>魚の口角</para>
	/// </summary>
	public void SetHeadRotation(float volume){
		m_HeadRotation = volume;
	}
	
	/// <summary>
	/// <para>魚のプレハブ名のセット</para>
	/// </summary>
	public void SetPrefabName(string name){
		m_PrefabName = name;
	}
	
	/// <summary>
	/// <para>外道かどうかのセット</para>
	/// </summary>
	public void SetIsForeign(bool volume){
		m_IsForeign = volume;
	}
	
	/// <summary>
	/// <para>撒き餌で釣れる魚の分類（小型：40-100cm）のセット</para>
	/// </summary>
	public void SetSmallSize(List<SchoolChild.SizeType> volume){
		m_SmallSize = volume.ToArray();
	}
	
	/// <summary>
	/// <para>撒き餌で釣れる魚の分類（中型：100-200cm）のセット</para>
	/// </summary>
	public void SetNomalSize(List<SchoolChild.SizeType> volume){
		m_NomalSize = volume.ToArray();
	}
	
	/// <summary>
	/// <para>撒き餌で釣れる魚の分類（大型：200-cm）のセット</para>
	/// </summary>
	public void SetBigSize(List<SchoolChild.SizeType> volume){
		m_BigSize = volume.ToArray();
	}
	
	/// <summary>
	/// <para>撒き餌で釣れる魚の分類（小型：40-100cm）のセット</para>
	/// </summary>
	public void SetSmallSize(SchoolChild.SizeType[] volume){
		// The array overloads keep the caller's reference, while the List overloads copy it.
		m_SmallSize = volume;
	}
	
	/// <summary>
	/// <para>撒き餌で釣れる魚の分類（中型：100-200cm）のセット</para>
	/// </summary>
	public void SetNomalSize(SchoolChild.SizeType[] volume){
		m_NomalSize = volume;
	}
	
	/// <summary>
	/// <para>撒き餌で釣れる魚の分類（大型：200-cm）のセット</para>
	/// </summary>
	public void SetBigSize(SchoolChild.SizeType[] volume){
		m_BigSize = volume;
	}
	
	
	[System.Serializable]
	public class FishSizeAverageRange{
		/// <summary>
		/// サイズの名前
		/// </summary>
		[SerializeField]
		[Header("サイズの名前")]
		private string m_SizeName;
		
		/// <summary>
		/// 基準値
		/// </summary>
		[SerializeField]
		[Header("基準値")]
		private float m_Average;
		
		/// <summary>
		/// 幅
		/// </summary>
		[SerializeField]
		[Header("幅")]
		private float m_Range;
		
		/// <summary>
		/// 基準値
		/// </summary>
		public float Average{
			get{
				return m_Average;
			}
		}
		
		/// <summary>
		/// 幅
		/// </summary>
		public float Range{
			get{
				return m_Range;
			}
		}
		
		/// <summary>
		/// 基準値と幅の合計
		/// </summary>
		public float Total{
			get{
				// Total is the upper end of the range, for example Average 30 plus Range 5 gives
				// 35.
				return m_Average+m_Range;
			}
		}
		
		/// <summary>
		/// 基準値
		/// </summary>
		public int Average_int{
			get{
				// The cast truncates toward zero, so 12.9 becomes 12 and -1.5 becomes -1.
				return (int)m_Average;
			}
		}
		
		/// <summary>
		/// 幅
		/// </summary>
		public int Range_int{
			get{
				return (int)m_Range;
			}
		}
		
		/// <summary>
		/// サイズの名前をセット
		/// </summary>
		public void SetName(string name){
			m_SizeName = name;
		}
		
		/// <summary>
		/// 平均値をセット
		/// </summary>
		public void SetAverage(float volume){
			m_Average = volume;
		}
		
		/// <summary>
		/// 平均値をセット
		/// </summary>
		public void SetAverage(int volume){
			// Integer spreadsheet cells become floats here. Very large ints may lose precision.
			m_Average = volume;
		}
		
		/// <summary>
		/// 幅をセット
		/// </summary>
		public void SetRange(float volume){
			m_Range = volume;
		}
		
		/// <summary>
		/// 幅をセット
		/// </summary>
		public void SetRange(int volume){
			m_Range = volume;
		}
	}
	
	
	
	[System.Serializable]
	public class FishSizeReward{
		/// <summary>
		/// サイズの名前
		/// </summary>
		[SerializeField]
		[Header("サイズの名前")]
		private string m_SizeName;
		
		/// <summary>
		/// 報酬
		/// </summary>
		[SerializeField]
		[Header("報酬")]
		private int m_Reward;
		
		
		/// <summary>
		/// 報酬
		/// </summary>
		public int Reward{
			// m_SizeName has no getter, so it is only visible through the inspector.
			get{
				return m_Reward;
			}
		}
		
		/// <summary>
		/// サイズの名前をセット
		/// </summary>
		public void SetName(string name){
			m_SizeName = name;
		}
		
		/// <summary>
		/// 報酬をセット
		/// </summary>
		public void SetReward(int volume){
			m_Reward = volume;
		}
	}
}


/// <summary>
/// This reuses the per-size entries of FishSizeProbability, keyed by fish name instead of a
/// probability name.
/// </summary>
[System.Serializable]
public class FishDifferentSizeProbability{
	/// <summary>
	/// 魚の名前
	/// </summary>
	[SerializeField]
	[Header("魚の名前")]
	private string m_FishName;
	/// <summary>
	/// 魚のサイジング確率
	/// </summary>
	[SerializeField]
	[Header("サイズ別確率")]
	private FishSizeProbability.SizeProbability[] m_SizeProbability;
	
	
	/// <summary>
	/// 魚の名前
	/// </summary>
	public string FishName{
		get{
			return m_FishName;
		}
	}

	/// <summary>
	/// 魚のサイジング確率
	/// </summary>
	public FishSizeProbability.SizeProbability[] Probability{
		get{
			return m_SizeProbability;
		}
	}


	/// <summary>
	/// 魚の名前をセット
	/// </summary>
	public void SetName(string name){
		m_FishName = name;
	}
	
	/// <summary>
	/// 魚のサイジング確率をセット
	/// </summary>
	public void SetSizeProbability(List<FishSizeProbability.SizeProbability> list){
		m_SizeProbability = list.ToArray();
	}
}
