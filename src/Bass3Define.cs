/*
 * Holds the game's fixed tuning values, lookup tables, UI positions and text fragments as static
 * members, so other code reads them as Bass3Define.Name without needing an instance. Most tables
 * are plain arrays indexed by an ID or a band number, and several are meant to be read together: a
 * boundary table with a value table, a start-index table with a count table, or one per-lure table
 * with others of the same length. Static initializers run in textual order, so a field built from
 * another field, such as the screen range tables that use AreaRange, must stay below that field.
 * readonly only fixes the array reference, so any caller can still overwrite elements and change
 * the value for every later reader. PivotHeight is the only instance field and the only member
 * that needs a component instance.
 */
using UnityEngine;

/// <summary>
/// Derives from MonoBehaviour although every member except PivotHeight is static or const, so those
/// members can be read whether or not the component is in a scene.
/// </summary>
public class Bass3Define : MonoBehaviour
{

    /// <summary>
    /// Unit labels come in language pairs. The _jp entries are metric (kilograms, centimetres) and
    /// the _en entries are imperial (pounds, inches), which are the units that OneLbs and OneInch
    /// convert between.
    /// </summary>
    public static readonly string WeightUnit_jp = "kg";
    public static readonly string WeightUnit_en = "lbs";
    public static readonly string LengthUnit_jp = "cm";
    public static readonly string LengthUnit_en = "in";

    public static readonly string ChangeText = "_g";

    /// <summary>
    /// 画面リサイズ基準値
    /// </summary>
    public static readonly float OriginalWidth = 960.0f;
    /// <summary>
    /// The reference size has a 16:9 ratio, so a 1920 by 1080 screen divided by it gives a factor
    /// of 2.0 on both axes.
    /// </summary>
    public static readonly float OriginalHeight = 540.0f;

    /// <summary>
    /// メインゲームの基本部分
    /// </summary>
    public static readonly int CourseNum = 6;
    /// <summary>
    /// TournamentNum matches the ten names in each of TournamentNameJp and TournamentNameEn.
    /// EventNum matches the 17 entries in each of NiftyEventClassName, MaxEventData00Tbl and
    /// MaxEventData01Tbl.
    /// </summary>
    public static readonly int TournamentNum = 10;
    public static readonly int EventNum = 17;
    /// <summary>
    /// EventsMaxNumDays equals EventGroupMax times EventHoldingPeriod (7 × 7 = 49).
    /// </summary>
    public static readonly int EventsMaxNumDays = 49;
    public static readonly int EventHoldingPeriod = 7; // 開催期間（日数）
    /// <summary>
    /// One less than EventHoldingPeriod, which is the last index of a 7-day period counted from 0.
    /// </summary>
    public static readonly int EventHoldingPeriodCul = 6;
    public static readonly int EventGroupMax = 7;

    public static readonly int FaceTypeNum = 20;
    public static readonly int ClothesTypeNum = 20;

    public static readonly int OneDay = 24;
    /// <summary>
    /// These are declared long, so a product with them is computed in 64-bit arithmetic. For
    /// example, 300 × 10,000,000 = 3,000,000,000, which is beyond int's maximum of 2,147,483,647.
    /// </summary>
    public static readonly long SizeRankingNum = 10000000;
    public static readonly long SizeRankingSizeNum = 100000;
    public static readonly long SizeRankingVS = 10000;

    public static readonly int GOLDNUM = 1000000;
    public static readonly int SILVERNUM = 1000;

    public static readonly int Weekly = 7;

    /// <summary>
    /// ItemKindMax matches the ten bits in ItemFlags and the ten names in Analytics_ItemName.
    /// </summary>
    public static readonly int ItemKindMax = 10;
    public static readonly int ItemNumMax = 9;
    public static readonly int LureLvMax = 10;
    public static readonly int MissionMaxNum = 20;  // 探し物ミッション発生限界数
    public static readonly int FastStartCoin = 1000;
    public static readonly int UpgradeCoin = 5000;

    /// <summary>
    /// DrawItemCount equals the length of DrawIconID, which gives one icon ID per card.
    /// </summary>
    public static readonly int DrawItemCount = 4; // アイテム抽選カード枚数

    public static readonly float RetrieveSpeed = 0.01f;

    public static readonly float RetrieveNomalSpeed = 0.5378313f;     // ルアー巻き上げ速度基準値

    public static readonly int[] DrawIconID = { 2, 6, 7, 8 }; // アイテム抽選画面用アイテムアイコンID

    /// <summary>
    /// Consecutive X positions step right by about 29 units (−418, −389, −360, −332). The two-entry
    /// TopRankingNumPosX uses a wider step of 35 units.
    /// </summary>
    public static readonly float[] RankingNumPosX = { -418f, -389f, -360f, -332f };
    public static readonly float[] TopRankingNumPosX = { -370f, -335f};

    /// <summary>
    /// Each row lists three cell indices of a 3×3 grid numbered 0 to 8 row by row. Rows 0–2 are the
    /// horizontal lines, rows 3–5 the vertical lines, and rows 6–7 the two diagonals. For example,
    /// a card with cells 2, 4 and 6 filled completes row 7.
    /// </summary>
    public static readonly int[,] BingoLineIndex = { 
        { 0, 1, 2 }, 
        { 3, 4, 5 }, 
        { 6, 7, 8 }, 
        { 0, 3, 6 }, 
        { 1, 4, 7 }, 
        { 2, 5, 8 }, 
        { 0, 4, 8 }, 
        { 2, 4, 6 } 
        }; // ビンゴライン判定用マトリックス
    /// <summary>
    /// Both values agree with BingoLineIndex: its entries range over the nine cells 0 to 8, and it
    /// has eight rows.
    /// </summary>
    public static readonly int BingoMax = 9; // ビンゴライン判定用マトリックス最大数
    public static readonly int BingoLineMax = 8; // ビンゴライン判定用マトリックス最大数
    public static readonly float RayHitDirection = 0.04f;  // レイキャストの向きの限度値
    public static readonly float ActionRayHitDirection = 0.125f;  // レイキャストの向きの限度値(アクション時)
    public static readonly float RayHitCorrectionValue = 0.5f;  // レイキャストの補正値0～0.5fで設定(0.5fがレイキャストしたデータをそのまま利用)
    public static readonly float ActionRayHitCorrectionValue = 0.8f;  // レイキャストの補正値0～0.5fで設定(0.5fがレイキャストしたデータをそのまま利用)(アクション時)
    public static readonly float MainCameraPerspective1 = 60f;  // メインカメラの視野角_アスペクト比16:10～16:9
    public static readonly float MainCameraPerspective2 = 45f;  // メインカメラの視野角_アスペクト比4:3
    /// <summary>
    /// Indexed by lure ID. IDs 0 and 1 are all-zero entries, so real lures start at index 2, and
    /// LureShadowOffsetPosZ uses the same ten-entry layout. The Y component is 1 for every real
    /// lure.
    /// </summary>
    public static readonly Vector3[] LureShadowOffsetScale = { 
                                                                 new Vector3(0.0f, 0.0f, 0.0f),      //LureId = 0 ダミー
                                                                 new Vector3(0.0f, 0.0f, 0.0f),      //LureId = 1 ダミー
                                                                 new Vector3(0.035f, 1f, 0.14f),   
                                                                 new Vector3(0.05f, 1f, 0.12f),
                                                                 new Vector3(0.04f, 1f, 0.18f),
                                                                 new Vector3(0.06f, 1f, 0.17f),
                                                                 new Vector3(0.05f, 1f, 0.13f),
                                                                 new Vector3(0.04f, 1f, 0.09f),
                                                                 new Vector3(0.06f, 1f, 0.15f),
                                                                 new Vector3(0.03f, 1f, 0.23f),
                                                             }; //← Xを狭くしたい時は小さいほう、長くしたいときは大きいほう、Zは前と後ろ方向
    /// <summary>
    /// Z offset per lure ID, paired entry by entry with LureShadowOffsetScale. Every value is zero
    /// or negative.
    /// </summary>
    public static readonly float[] LureShadowOffsetPosZ = { 
                                                                   -0.00f,      //LureId = 0 ダミー
                                                                   -0.00f,      //LureId = 1 ダミー
                                                                   -0.04f,
                                                                   -0.03f,
                                                                   -0.05f,
                                                                   -0.055f,
                                                                   -0.028f,
                                                                   -0.025f,
                                                                   -0.05f,
                                                                   -0.07f,
                                                          };

    /// <summary>
    /// EventGroupMaxTbl holds the first event index of each group plus a final end value, and
    /// EventGroupMaxNum holds the size of each group. Each count is the gap to the next start (3 −
    /// 0 = 3, 5 − 3 = 2, 9 − 5 = 4, and so on), there are seven groups as EventGroupMax says, and
    /// the end value 17 equals EventNum. NiftyEventClassName shows the same grouping, with
    /// Event02_00 to Event02_03 at indices 5 to 8.
    /// </summary>
    public static readonly int[] EventGroupMaxTbl = { 0, 3, 5, 9, 10, 14, 15, 17 };
    public static readonly int[] EventGroupMaxNum = { 3, 2, 4, 1, 4, 1, 2 };

    public static readonly float FishActiveDistance = 50f;     // 魚が見える距離
    public static readonly float FishViewingAngle = 180f;  // 魚の視野
    public static readonly float LureDiscoveryDistance = 30000.0f;     // アピールできる距離

    public static readonly int Jp_Texture_Index = 0;
    public static readonly int En_Texture_Index = 1;

    // アイコンマップ↔3Dマップ補正値配列インデックス
    public const int MapAdjustIndexX = 0;
    /// <summary>
    /// Column index into the second dimension of MapAdjustRate: column 0 is the X rate and column 1
    /// is the Y rate.
    /// </summary>
    public const int MapAdjustIndexY = 1;

    /// <summary>
    /// A private instance field, unlike every other member. Its values come in equal pairs, and the
    /// distinct values 0.65, 1.25, 1.75 and 2.15 are the magnitudes of averageMaxDepth.
    /// </summary>
    private readonly float[] PivotHeight = { 0.2f, 0.2f, 0.65f, 0.65f, 1.25f, 1.25f, 1.75f, 1.75f, 2.15f, 2.15f };

    /// <summary>
    /// MapAdjustRateX and MapAdjustRateY equal the first row of MapAdjustRate, {1.4, 0.69}.
    /// </summary>
    public static readonly float MapAdjustRateX = 1.4f;
    public static readonly float MapAdjustRateY = 0.69f;

    /// <summary>
    /// Ten rows of {X rate, Y rate}, with the column chosen by MapAdjustIndexX or MapAdjustIndexY.
    /// Rows 3–5 and rows 6–8 hold the same three pairs, and row 9 repeats {1.5, 0.8}.
    /// </summary>
    public static readonly float[,] MapAdjustRate = { {1.4f, 0.69f}, {1.8f, 1.0f}, {1.45f, 0.85f},
                                                    {1.0f, 0.67f}, {2.0f, 0.75f}, {1.5f, 0.8f}, 
                                                    {1.0f, 0.67f}, {2.0f, 0.75f}, {1.5f, 0.8f}, {1.5f, 0.8f}};

    /// <summary>
    /// Five coin amounts in falling order. The first four drop by 500 each, and the last drops by
    /// 200 to 300.
    /// </summary>
    public static readonly int[] TournamentRewardCoin = { 2000, 1500, 1000, 500, 300 };

    /// <summary>
    /// Multiplying kilograms by 2.2046225 gives pounds, for example 2 × 2.2046225 ≈ 4.41. Dividing
    /// pounds by it goes back to kilograms. The "/ 1.0f" leaves the value unchanged.
    /// </summary>
    public static readonly float OneLbs = 2.2046225f / 1.0f; // 1Lbsをkgに変換用係数
    /// <summary>
    /// 2.54 is the number of centimetres in an inch, so 25.4 / 2.54 = 10 inches, and inches × 2.54
    /// gives centimetres.
    /// </summary>
    public static readonly float OneInch = 2.54f / 1.0f;   // 1Inchをcmに変換用係数

    /// <summary>
    /// Widens the first two rows of WidthRange, HeightRange and ProWidthRange by 0.015 on each
    /// side. It must stay above them, because static initializers run top to bottom and a field
    /// read before its initializer runs still holds 0.
    /// </summary>
    public static readonly float AreaRange = 0.015f;  // 範囲判定誤差用調整値(2クオン端末以上でちょっと幅が足りないため)

    /// <summary>
    /// Rows are {min, max} pairs centred on 0.5, ordered from narrow to wide. With AreaRange, row 0
    /// works out to 0.44–0.56 and row 1 to 0.395–0.605, while row 2 (0.275–0.725) is not widened.
    /// HeightRange repeats the same numbers.
    /// </summary>
    public static readonly float[,] WidthRange = {  
                                                    { 0.45499998f - AreaRange, 0.545f + AreaRange }, 
                                                    { 0.41f - AreaRange, 0.59000003f + AreaRange },
                                                    { 0.275f, 0.725f },
                                                 };
    public static readonly float[,] HeightRange = { 
                                                    { 0.45499998f - AreaRange, 0.545f + AreaRange }, 
                                                    { 0.41f - AreaRange, 0.59000003f + AreaRange },
                                                    { 0.275f, 0.725f },
                                                  };
    /// <summary>
    /// After widening, the rows work out to 0.4225–0.5775 and 0.36–0.64, and the third row stays
    /// 0.1875–0.8125. Each row is still centred on 0.5.
    /// </summary>
    public static readonly float[,] ProWidthRange = { 
                                                      { 0.4375f - AreaRange, 0.5625f + AreaRange }, 
                                                      { 0.375f - AreaRange, 0.625f + AreaRange },
                                                      { 0.1875f, 0.8125f },
                                                    };
    /// <summary>
    /// The only range table with no row that uses AreaRange, so its bands stay exactly 0.45–0.55,
    /// 0.4–0.6 and 0.25–0.75.
    /// </summary>
    public static readonly float[,] ProHeightRange = { 
                                                       { 0.45f, 0.55f }, 
                                                       { 0.4f, 0.6f },
                                                       { 0.25f, 0.75f },
                                                     };
    public static readonly float[] NormalRodFreamX = { -120f, 120f };	// ロッドのフレーム表示位置左右
    /// <summary>
    /// These are written as fractions of 100: NormalRodCoefficient is 0.9,
    /// ProfessionalRodCoefficient is 1.25 and RodHeightCoefficient is 0.9.
    /// </summary>
    public static readonly float NormalRodCoefficient = 90f / 100f; // ロッドの補正値
    public static readonly float ProfessionalRodCoefficient = 125f / 100f; // ロッドの補正値
    public static readonly float[] NormalRodFreamY = { 100f, -80f };	// ロッドのフレーム表示位置上下
    public static readonly float RodHeightCoefficient = 90f / 100f; // ロッドの補正値

    public static readonly Color[] TestFightFrameColor = { Color.red, Color.yellow, Color.blue, Color.white };
    
    // 重量テーブル
    public static readonly float[] WeightRangeTbl = { 0, 500, 1000, 1500, 2000, 3000, 5000, 100000 };    // 単位重量値テーブル

    // 体力・スタミナ補正テーブル
    public static readonly float[] WeightTbl = { 1.000f, 0.975f, 0.950f, 0.925f, 0.900f, 0.875f, 0.850f };    // 単位重量値テーブル
    /// <summary>
    /// WeightRangeTbl's eight boundaries mark out seven bands, the same count as WeightTbl's
    /// entries, whose factors fall by 0.025 per step from 1.000 to 0.850. Likewise,
    /// StaminaRangeTbl's five boundaries from 0 to 1.00 mark out four bands, the same count as
    /// StaminaTbl's entries.
    /// </summary>
    public static readonly float[] StaminaRangeTbl = { 0, 0.1f, 0.35f, 0.65f, 1.00f };    // スタミナ区間テーブル
    public static readonly float[] StaminaTbl = { 1.00f, 0.75f, 0.3f, 0.1f };    // スタミナ区間換算テーブル
    /// <summary>
    /// EvaluationTbl, PhysicalFitnessSub, PhysicalReel and ReelOfHookDecreaseNum each have four
    /// entries, the same as StaminaTbl. The last entry of PhysicalReel and of ReelOfHookDecreaseNum
    /// is negative, so adding that entry lowers the total instead of raising it.
    /// </summary>
    public static readonly float[] EvaluationTbl = { 2.0f, 1.2f, 1.0f, 0.8f };     // 評価値換算テーブル
    public static readonly float[] PhysicalFitnessSub = { 1.5f, 1.0f, 0.8f, 0.0f };	// 体力消費量
    public static readonly float[] PhysicalReel = { 2.0f, 1.0f, 0.5f, -2.0f };	// リールを巻いた時の体力増減値
    public static readonly float[] ReelOfHookDecreaseNum = { 50.0f, 25.0f, 10.0f, -25.0f };	// リールを巻いた時の針返し減少値
    /// <summary>
    /// Seventeen whole hours, from 5 through 21. This field is not readonly, so any code can
    /// replace the array reference as well as its elements.
    /// </summary>
    public static int[] TimesOfDay = { 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21 };


    /// <summary>
    /// One cap per event index, 17 in all. Indices 1, 2 and 9 allow 999999, and every other index
    /// allows 9999.
    /// </summary>
    public static readonly int[] MaxEventData00Tbl = { 9999, 999999, 999999,
                                                         9999, 9999, 9999, 9999, 9999, 9999,
                                                         999999, 9999, 9999, 9999, 9999, 9999,
                                                         9999, 9999 }; // イベント管理データ[00] 最大値
    /// <summary>
    /// Indices 3 and 4 allow 9999999, and every other index allows 999999.
    /// </summary>
    public static readonly int[] MaxEventData01Tbl = { 999999, 999999, 999999,
                                                         9999999, 9999999, 999999, 999999,
                                                         999999, 999999, 999999, 999999,
                                                         999999, 999999, 999999, 999999,
                                                         999999, 999999 }; // イベント管理データ[01] 最大値

    /// <summary>
    /// Powers of two from 1 to 512, giving one bit per item kind, so flags combine with bitwise OR.
    /// For example, items 0 and 3 give 1 | 8 = 9, and (mask &amp; ItemFlags[3]) != 0 tests for item
    /// 3.
    /// </summary>
    public static readonly int[] ItemFlags = { 1, 2, 4, 8, 16, 32, 64, 128, 256, 512 }; // ビンゴアイテム取得フラグ用定数

    /// <summary>
    /// The first number in each name is the event group and the second is the position inside that
    /// group. So the entry at index EventGroupMaxTbl[g] + k is event k of group g; for example, g =
    /// 4 and k = 2 gives 10 + 2 = 12, which is "Event04_02".
    /// </summary>
    public static readonly string[] NiftyEventClassName = { "Event00_00", "Event00_01", "Event00_02",
                                                              "Event01_00", "Event01_01",
                                                              "Event02_00", "Event02_01", "Event02_02", "Event02_03",
                                                              "Event03_00",
                                                              "Event04_00", "Event04_01", "Event04_02" , "Event04_03",
                                                              "Event05_00",
                                                              "Event06_00", "Event06_01" };
    /// <summary>
    /// Ten stage keys, the same count as the rows of MapAdjustRate. The first six are lowercase
    /// two-letter codes, and the last four follow an "HR_" plus number pattern.
    /// </summary>
    public static readonly string[] StageNameTbl = { "tl", "cl", 
                                                        "nw", 
                                                        "la", 
                                                        "sw", 
                                                        "rr", 
                                                        "HR_06", 
                                                        "HR_07", 
                                                        "HR_08", 
                                                        "HR_09" };

    // チェイン起動条件判定テーブル
    public static readonly bool[] AmountMovementReeling = { false, false, false, false, false, false, false, false, true, false };
    // チェイン起動条件判定テーブル
    public static readonly bool[] AmountSpeedReeling = { false, false, false, false, false, false, false, false, true, true };
    // フォール系ルアーかどうか判定テーブル
    public static readonly bool[] IsFallLure = { false, false, false, false, false, false, false, false, true, true };
    // 潜航開始深度補正テーブル
    public static readonly float[] MinActionDivingDepth = { 0.000f, 0.000f, -0.000f, -0.000f, -0.70f, -1.20f, -1.50f, -1.70f, -2.00f, -2.00f };
    // フォール系ルアー潜航開始深度補正テーブル
    public static readonly float[] MinActionDivingDepthRate = { 0.000f, 0.000f, 0.000f, 0.000f, 0.70f, 0.85f, 0.85f, 0.85f, 0.85f, 0.85f };
    // フォール系ルアー、巻き速度遅い場合の潜航開始深度補正テーブル
    public static readonly float[] SlowReelingFallLureDepthRate = { 0.000f, 0.000f, 0.000f, 0.000f, 0.70f, 1.00f, 1.00f, 1.00f, 1.00f, 1.00f };
    // フォール系ルアー、巻き速度速い場合の潜航開始深度補正テーブル
    public static readonly float[] FastReelingFallLureDepthRate = { 0.000f, 0.000f, 0.20f, 0.20f, 0.80f, 0.85f, 0.85f, 0.85f, 0.85f, 0.85f };
    // ルアー潜航可能限界深度
    public static readonly float[] LureMaxDepth = { 0.000f, 0.000f, -1.00f, -1.00f, -1.50f ,-1.50f, -2.00f, -2.00f, -2.30f, -2.30f };

    /// <summary>
    /// Four depth bands, each written as {shallow edge, deep edge} in negative values.
    /// averageMaxDepth holds each band's midpoint, for example (−1.00 + −1.50) / 2 = −1.25. In the
    /// ten-entry lure tables just above, IsFallLure and AmountSpeedReeling are true only at indices
    /// 8 and 9, and AmountMovementReeling only at index 8.
    /// </summary>
    public static readonly float[,] FishPointInitDephtRate = {  { -0.30f, -1.00f }, 
                                                                { -1.00f, -1.50f},
                                                                { -1.50f, -2.00f},
                                                                { -2.00f, -2.30f},
                                                             };
    /// <summary>
    /// The midpoint of each FishPointInitDephtRate row, in the same order. The deepest, −2.15, lies
    /// halfway between −2.00 and −2.30.
    /// </summary>
    public static readonly float[] averageMaxDepth = {
                                                        -0.65f,
                                                        -1.25f,
                                                        -1.75f,
                                                        -2.15f
                                                     };
    /// <summary>
    /// Six rising prices, the same count as CourseNum and StageNum.
    /// </summary>
    public static readonly int[] BayCoinList = { 1000, 3300, 5750, 12000, 39000, 84000 };

    // ランキング
    public static readonly long FishNumIndexSort = 1000000000000;
    /// <summary>
    /// FishNumIndexSort (10^12) and FishNum (10^7) are long powers of ten. In a value computed as a
    /// × FishNum + b, b can be recovered with % FishNum only while b stays below 10,000,000.
    /// </summary>
    public static readonly long FishNum = 10000000;
    public static readonly int TopRankerNum = 3;
    public static readonly int TopRankerDataNum = 10;
    /// <summary>
    /// Display caps: 99999.99 and 999.99 fill five and three whole-number digits with two decimals,
    /// and 9999 fills four digits.
    /// </summary>
    public static readonly float RankingMaxWeight = 99999.99f;
    public static readonly float RankingMaxLength = 999.99f;
    public static readonly int RankingMaxFishNum = 9999;
    public static readonly int ReplayDataNum = 20;
    public static readonly int SelectReplayData = 10;
    public static readonly int NpcMaxNum = 2;
    public static readonly int PastTournamentNum = 8;
    /// <summary>
    /// Rank thresholds in rising order: 1, 5, 20 and 100. TournamentTextJp04 is the message for
    /// placing within the top 100.
    /// </summary>
    public static readonly int TournamentRank1 = 1;
    public static readonly int TournamentRank5 = 5;
    public static readonly int TournamentRank20 = 20;
    public static readonly int TournamentRank100 = 100;
    public static readonly int CoinPresentMessage = 1000000;
    public static readonly int CoinPresentNum = 1000;
    /// <summary>
    /// ExpMax is offsetWeeklyExp minus one, so an experience value capped at ExpMax always stays
    /// below the 10,000,000 offset.
    /// </summary>
    public static readonly long offsetWeeklyExp = 10000000;
    public static readonly int ExpMax = 9999999;

    /// <summary>
    /// The same distance in two units: 3 metres is about 9.84 feet (3 × 3.28). This follows the
    /// metric _jp and imperial _en split of the unit labels.
    /// </summary>
    public static readonly float FightEndDist_jp = 3f;
    public static readonly float FightEndDist_en = 9.84f;

    /// <summary>
    /// Six rows of four columns. Each row raises column 0 by 0.2 and column 1 by 0.1, starting from
    /// 1.0, so row 3 is {1.6, 1.3, 1.0, 1.0}. Columns 2 and 3 stay 1.0 in every row.
    /// </summary>
    public static readonly float[,] PlayerRankDamageRate = {
                                                              { 1.0f, 1.0f, 1.0f, 1.0f },
                                                              { 1.2f, 1.1f, 1.0f, 1.0f },
                                                              { 1.4f, 1.2f, 1.0f, 1.0f },
                                                              { 1.6f, 1.3f, 1.0f, 1.0f },
                                                              { 1.8f, 1.4f, 1.0f, 1.0f },
                                                              { 2.0f, 1.5f, 1.0f, 1.0f },
                                                           };
    /// <summary>
    /// Ten rows, the same count as LureLvMax. Across the rows, column 0 falls from 1.00 to 0.50 and
    /// column 1 from 1.00 to 0.75, while columns 2 and 3 stay 1.0.
    /// </summary>
    public static readonly float[,] LureLvHookRate = {
                                                        { 1.00f, 1.00f, 1.0f, 1.0f },
                                                        { 0.94f, 0.97f, 1.0f, 1.0f },
                                                        { 0.89f, 0.94f, 1.0f, 1.0f },
                                                        { 0.83f, 0.92f, 1.0f, 1.0f },
                                                        { 0.78f, 0.89f, 1.0f, 1.0f },
                                                        { 0.72f, 0.86f, 1.0f, 1.0f },
                                                        { 0.67f, 0.83f, 1.0f, 1.0f },
                                                        { 0.61f, 0.81f, 1.0f, 1.0f },
                                                        { 0.56f, 0.78f, 1.0f, 1.0f },
                                                        { 0.50f, 0.75f, 1.0f, 1.0f },
                                                     };

    public static readonly float RepeatedWaitTimeMax = 7.5f;	// カメラ切り替え演出処理休止時間
    public static readonly float TargetCameraMaxRate = 1.0f;	// ターゲットカメラ最大値
    public static readonly float FilterAlphaRate = 0.8f;		// フィルターアルファ最大値
    public static readonly int NpcWeightRange = 10000;			// NPCの重量差照合用誤差範囲
    public static readonly int NpcLengthRange = 1000;				// NPCの長さ差照合用誤差範囲
    /// <summary>
    /// NpcFishingTimeIndexMax and NpcFishingTimeIndexMaxX are the row and column counts of
    /// NpcFishingTime (19 × 5), so valid indices are 0–18 for rows and 0–4 for columns.
    /// </summary>
    public static readonly int NpcFishingTimeIndexMax = 19;			// NPCの対戦時間最大数
    public static readonly int NpcFishingTimeIndexMaxX = 5;			// NPCの対戦時間最大数参照先配列X
    /// <summary>
    /// Each row is a strictly rising list of five times, and the largest value is 177, in row 13.
    /// The blank line splits the table into a block of ten rows and a block of nine rows.
    /// </summary>
    public static readonly int[,] NpcFishingTime = { 
                                                        {26, 63, 109, 144, 172} ,
                                                        {16, 57, 102, 132, 169} ,
                                                        {30, 51, 88, 117, 158} ,
                                                        {24, 49, 75, 105, 143} ,
                                                        {25, 47, 69, 124, 137} ,
                                                        {17, 38, 60, 87, 154} ,
                                                        {22, 41, 86, 109, 129} ,
                                                        {10, 33, 50, 99, 125} ,
                                                        {20, 42, 53, 78, 141} ,
                                                        {15, 35, 48, 60, 104} ,

                                                        {49, 86, 109, 156, 175} ,
                                                        {32, 48, 99, 140, 168} ,
                                                        {26, 47, 59, 80, 114} ,
                                                        {45, 69, 82, 138, 177} ,
                                                        {20, 40, 62, 86, 157} ,
                                                        {22, 43, 65, 89, 138} ,
                                                        {18, 37, 56, 75, 116} ,
                                                        {26, 46, 68, 151, 174} ,
                                                        {19, 41, 54, 76, 104}
                                                    };   // NPCの対戦時間テーブル

    public static readonly float AutoReelSpeedRate = 4f; // オートリール時の最大リール巻き速度割合
    public static readonly float AutoReelAnimationRate = 2f; // オートリール時のリールハンドルアニメーション割合

    public static readonly int LureFastSelectRandomNum = 8;    // おすすめルアー選択時、一番最初の乱数ルアー配列生成数

    /// <summary>
    /// With BaseExpRate at 1, the base amount is unchanged: 10 × 1 = 10.
    /// </summary>
    public static readonly int BaseExpNum = 10;  // 基礎経験値
    public static readonly int BaseExpRate = 1;  // 基礎経験値倍数

    // ルアー利用解禁 必要スキルランク
    public static readonly int[] OpenNeedLv = { 0, 3, 5, 7, 9, 10, 10, 10, 10, 10, 10 };  // ルアー利用解禁 必要スキルランク

    public static readonly float MissionClearOkButtonPos = -112.0f; // 探し物クリア：OKボタン表示位置
    public static readonly float MissionFailedOkButtonPos = 0.0f; // 探し物失敗：OKボタン表示位置

    // 演出上時間延長バナーID
    public static readonly string ExtensionTime_30 = "button_reward_03";
    /// <summary>
    /// The _30 and _60 names line up: ExtensionTime_30 pairs with TextFileName_30, and
    /// ExtensionTime_60 with TextFileName_60.
    /// </summary>
    public static readonly string ExtensionTime_60 = "button_reward_06";

    // ファイル名
    public static readonly string FileName_jp = "_jp";
    /// <summary>
    /// Name suffixes by language, using the same _jp / _en split as the unit labels and the texture
    /// indices.
    /// </summary>
    public static readonly string FileName_en = "_en";
    public static readonly string TextFileName_30 = "_30";
    public static readonly string TextFileName_60 = "_60";

    public static readonly float ChangeBoatIpadPos = 0.4f;

    // ミッション解禁テキスト
    public static readonly string MissionOpenText_Jp_00 = "レベル";
    /// <summary>
    /// A prefix and a suffix placed around a level number. For example, "Level " + 3 + " opened!"
    /// gives "Level 3 opened!". The spaces are already inside the fragments, so the joining code
    /// must not add its own.
    /// </summary>
    public static readonly string MissionOpenText_Jp_01 = " がオープン!";
    public static readonly string MissionOpenText_En_00 = "Level ";
    public static readonly string MissionOpenText_En_01 = " opened!";

    public static readonly float BiteDownWaitMax = 30f;

    // それ以外
    public static readonly string[] InitPosFishName = {"GiantTrevally",
                                                       "BluefinTrevally",
                                                       "BlackJack",
                                                       "MahiMahi",
                                                       "WhiteTrevally",
                                                       "BluefinTuna",
                                                       "YellowfinTuna",
                                                       "BigeyeTuna",
                                                       "BlueMarlin",
                                                       "SwordFish",
                                                       "StripedMarlin",
                                                       "SailFish",
                                                       "BlackMarlin",
                                                       "GreaterAmberjack",
                                                       "AmberJack",
                                                       "SkipJackTuna",
                                                       "Mackerel",
                                                       "Barracuda",
                                                       "BoneFish",
                                                       "NapoleonFish",
                                                       "RedEmperor",
                                                       "BluestripeSnapper",
                                                       "Tarpon",
                                                       "GiantGrouper",
                                                       "Grouper",
                                                       "NeedleFish",
                                                       "SpangledEmperor",
                                                       "BlacktipGrouper",
                                                       "BatFish",
                                                       "ReefShark"};

    /// <summary>
    /// InitPosFishName above lists thirty names, and each name's index comes from its order in that
    /// list. InitPosChildName is a separate name prefix.
    /// </summary>
    public static readonly string InitPosChildName = "FishSchool_";
	public static readonly int WaitCountMax = 3;

    //アイテムのアイコンのボタン位置
    public static readonly float[] ItemIconFightX = {
                                                     448,
                                                     396,
                                                     344,
                                                     292,
                                                     240,
                                                     };
    /// <summary>
    /// ItemIconFightX holds five X positions stepping left by 52 units from 448, all used with this
    /// Y of 140.
    /// </summary>
    public static readonly float ItemIconFightY = 140f;
    /// <summary>
    /// Five X positions 52 units apart and centred on 0 at index 2, all used with
    /// ItemIconBoatMoveY. JumpSubHookGauge below also has five entries.
    /// </summary>
    public static readonly float[] ItemIconBoatMoveX = {
                                                        104,
                                                        52,
                                                        0,
                                                        -52,
                                                        -104,
                                                        };
    public static readonly float ItemIconBoatMoveY = -236f;

    //ジャンプ釣法用スナッグゲージ減らす値
    public static readonly float[] JumpSubHookGauge = { 
                                                         100.0f,
                                                         50.0f,
                                                         25.0f,
                                                         50.0f,
                                                         50.0f,
                                                        };

    /// <summary>
    /// MaxMissionTotalClear (9999) is one less than MissionRankingSortNum (10000), and
    /// MaxMissionTotalPoint is one less than 10^7.
    /// </summary>
    public static readonly int MaxMissionTotalPoint = 9999999; // 探し物ミッションポイント累計最大値
    public static readonly int MaxMissionTotalClear = 9999; // 探し物ミッション達成累計最大値
    public static readonly int MissionRankingSortNum = 10000; // 探し物ミッションランキングソート用基準値
    public static readonly int[] MissionClearPointBase = { 10, 15, 20 }; // 探し物ミッションポイント加算値

    /// <summary>
    /// 魚の補正値
    /// </summary>
    public static readonly float WeightCorrectionNum = 0.002f; // 重さ補正値
    public static readonly float MaxWeightCorrectionNum = 1.2f;  // 重さ補正値（限界）
    public static readonly float LengthCorrectionNum = 0.001f; // 長さ補正値
    public static readonly float MaxLengthCorrectionNum = 1.1f; // 長さ補正値（限界）

    public static readonly float ItemUseLureToFishMoveSpeed = 1.0f; //アピールUP、ワイドアピール使用時にルアーから魚の位置まで動かすのにかかる時間
    public static readonly float LureFishDistanceMin = 0.5f; // ルアーと魚の最小距離（これ以上、近づかない）

    public static readonly int StageNum = 6; // ステージ数
    public static readonly int TargetFishNumParam = 4;

    public static readonly int Season = 4; // 季節データ数   

    //ターゲットライブラリ
    public static readonly int InitialYPos = 2;//初期値
    public static readonly int TargetFishKind2OverYPos = 6;//2種類以上の時()
    public static readonly int TargetFish0YPos = 10;// ターゲット一匹目が始まる場所
    public static readonly int TargetKindNumYPos = 23;
    public static readonly int TargetFishKindNumYPos = 25;
    public static readonly int TargetOver1Fish = 13;//上記で1匹ずつプラス
    public static readonly int TargetOver2Fish = 16;//上記で1匹ずつプラス
    public static readonly int NonTargetFishNumYPos = 29;
    public static readonly int NonTargetFishKindNumYPos = 31;


    /// <summary>
    /// The two rates split the range 0 to 1 into roughly equal thirds (0–0.33, 0.33–0.66, 0.66–1),
    /// matching the three sizes MonsterS, MonsterM and MonsterL.
    /// </summary>
    public static readonly float SelectionMonsterMinRate = 0.33f;//変身
    public static readonly float SelectionMonsterMaxRate = 0.66f;//変身
    //モンスターバスのサイズ調整
    public static readonly float[,] MonsterByteProbability = { {60.0f,80.0f,100.0f},
                                                               {40.0f,60.0f,80.0f},
                                                               {20.0f,40.0f,60.0f} };

    /// <summary>
    /// MonsterS, MonsterM and MonsterL are the row indices 0 to 2 of MonsterByteProbability. Each
    /// row rises by 20 (row 0 is 60, 80, 100), and each row starts 20 lower than the one before.
    /// </summary>
    public static readonly int MonsterS = 0;
    public static readonly int MonsterM = 1;
    public static readonly int MonsterL = 2;
    public static readonly float MaxTargetRange = 2.0f;
    public static readonly float MinTargetRange = 5.0f;

    //{メニュー画面ばっち}//
    public static readonly string DataInheritanceGuide_Google = "http://publisher.example/bass2/terms/data/gp";
    /// <summary>
    /// Four link strings for each of three stores: data transfer guide, terms, privacy policy and
    /// accounting. Html_Jp and Html_En are page-name endings, and the Accounting entries already
    /// end with the Japanese one.
    /// </summary>
    public static readonly string TermsOfService_Google = "http://www.publisher.example/ebf3/terms/terms_of_service/gp";
    public static readonly string PrivacyPolicy_Google = "http://www.publisher.example/ebf3/terms/privacy_policy/gp";
    public static readonly string Accounting_Google = "http://www.publisher.example/ebf3/terms/law/gp-jp.html";

    public static readonly string DataInheritanceGuide_Ios = "http://publisher.example/bass2/terms/data/ios";
    public static readonly string TermsOfService_Ios = "http://www.publisher.example/ebf3/terms/terms_of_service/ios";
    public static readonly string PrivacyPolicy_Ios = "http://www.publisher.example/ebf3/terms/privacy_policy/ios";
    public static readonly string Accounting_Ios = "http://www.publisher.example/ebf3/terms/law/ios-jp.html";

    public static readonly string DataInheritanceGuide_Amazon = "http://publisher.example/bass2/terms/data/amazon";
    public static readonly string TermsOfService_Amazon = "http://publisher.example/bass2/terms/terms_of_service/amazon";
    public static readonly string PrivacyPolicy_Amazon = "http://publisher.example/bass2/terms/privacy_policy/amazon";
    public static readonly string Accounting_Amazon = "http://publisher.example/bass2/terms/law/amazon-jp.html";

    public static readonly string Html_Jp = "-jp.html";
    public static readonly string Html_En = ".html";
    //{メニュー画面ばっち}//

    #region テキストリソースまとめ

    //大会テキスト
    public static readonly string[] TournamentNameJp = { 
                                                            "ウェットランドカップ",
                                                            "トップウォーターリーダーズ",
                                                            "サンダーレイクカップ",
                                                            "レッドリバーカップ",
                                                            "ビッグバスコンペ",
                                                            "パイク釣り王決定戦",
                                                            "レイクエイサーカップ",
                                                            "爆釣トーナメント",
                                                            "サークルレイクカップ",
                                                            "ニジマス王選手権",
                                                       };
    /// <summary>
    /// Japanese tournament result fragments. Text 00 is the greeting, 01 to 04 follow a name from
    /// TournamentNameJp and differ by placing, and 05 thanks the player for taking part. The three
    /// trophy lines are gold, silver and bronze, in that order.
    /// </summary>
    public static readonly string TournamentTextJp00 = "おめでとうございます！";
    public static readonly string TournamentTextJp01 = "で優勝しました！";
    public static readonly string TournamentTextJp02 = "で上位入賞しました！";
    public static readonly string TournamentTextJp03 = "で入賞しました！";
    public static readonly string TournamentTextJp04 = "で100位内に入賞しました！";
    public static readonly string TournamentTextJp05 = "トーナメントへの参加お疲れ様でした。";
    public static readonly string TournamentTextTrophyJp00 = "ゴールドトロフィーを獲得！";
    public static readonly string TournamentTextTrophyJp01 = "シルバートロフィーを獲得！";
    public static readonly string TournamentTextTrophyJp02 = "ブロンズトロフィーを獲得！";
    public static readonly string[] TournamentNameEn = { 
                                                            "Wetland Cup",
                                                            "Topwater Leader's",
                                                            "Thunder Lake Cup",
                                                            "Red River Cup",
                                                            "Big Bass Competition",
                                                            "Pike Fishing King Finals",
                                                            "Lake Acer Cup",
                                                            "Large Catch Tournament",
                                                            "Circle Lake Cup",
                                                            "Rainbow Trout Championship"
                                                       };
    /// <summary>
    /// Thirteen English mission text names in rising weight order, from 500 to 10000. The step is
    /// 500 up to 3000 and 1000 after that.
    /// </summary>
    public static readonly string[] MissionWeightFileName = { "missions_text_500_en", "missions_text_1000_en", "missions_text_1500_en", "missions_text_2000_en", "missions_text_2500_en", "missions_text_3000_en", "missions_text_4000_en", "missions_text_5000_en", "missions_text_6000_en", "missions_text_7000_en", "missions_text_8000_en","missions_text_9000_en","missions_text_10000_en"};
    /// <summary>
    /// TournamentTextEn01 and En02 end with a space so that a name from TournamentNameEn can
    /// follow, as in "You've won in " + "Wetland Cup".
    /// </summary>
    public static readonly string TournamentTextEn00 = "Congratulation!";
    public static readonly string TournamentTextEn01 = "You've won in ";
    public static readonly string TournamentTextEn02 = "You've ranked in ";
    public static readonly string TournamentTextEn03 = "Thank you for joining this tournament.";
    public static readonly string TournamentTrophyTextEn00 = "You've earned a gold trophy!";
    public static readonly string TournamentTrophyTextEn01 = "You've earned a silver trophy!";
    public static readonly string TournamentTrophyTextEn02 = "You've earned a bronze trophy!";

    //コインショップテキスト
    public static readonly string FastBuyCoinText_Jp = "コインを購入しました。\n広告が非表示になりました";
    /// <summary>
    /// The Fast variant adds a second line after the \n, saying that ads are now hidden.
    /// </summary>
    public static readonly string BuyCoinText_Jp = "コインを購入しました。";

    public static readonly string FastBuyCoinText_En = "コインを購入しました。\n広告が非表示になりました(英語)";
    /// <summary>
    /// "Bought " + 1000 + " coins." gives "Bought 1000 coins.", with the spaces already inside the
    /// fragments.
    /// </summary>
    public static readonly string BuyCoinText_En_00 = "Bought ";
    public static readonly string BuyCoinText_En_01 = " coins.";

    //アナリティクス
    public static readonly string[] Analytics_ItemName = { "AppealUp", "WideAppeal", "Target", "WideSonar", "Hi-SpecSonar", "Hi-SpecMap", "ProfessionalRod", "PowerReel", "StrongHook", "ExtendTime" };
    /// <summary>
    /// Analytics_ItemName has ten names, matching ItemKindMax and the bits of ItemFlags. The reward
    /// prefixes end with an underscore so a name can follow, as in "Succes_" + "AppealUp" giving
    /// "Succes_AppealUp".
    /// </summary>
    public static readonly string Analytics_RewardSucces = "Succes_";
    public static readonly string Analytics_RewardFailure = "Failure_";

    // 距離補正値テーブル
    public static readonly float[,] DistanceCoefficient = new float[10, 3] { 
                                                                            { 1.0f, 0.5f, 0.25f },  //0
                                                                            { 1.0f, 0.5f, 0.25f },  //1
                                                                            { 1.0f, 0.5f, 0.25f },  //2
                                                                            { 1.0f, 0.5f, 0.25f },  //3
                                                                            { 1.0f, 0.5f, 0.25f },  //4
                                                                            { 1.0f, 0.5f, 0.25f },  //5
                                                                            { 1.0f, 0.5f, 0.25f },  //6
                                                                            { 1.0f, 0.5f, 0.25f },  //7
                                                                            { 1.0f, 0.5f, 0.25f },  //8
                                                                            { 1.0f, 0.5f, 0.25f },  //9
                                                                        };

    #region チュートリアル
    // チュートリアルテキスト最大ページ数
    public static readonly int TutorialTextNumMax = 23;

    // チュートリアルテキストのウィンドウが表示されるポジション（true:Middle position, false:Initial position）{プレイヤー前に移動する画面命令文}
    public static readonly bool[] IsTutorialActiveWindow = { 
                                                           false,
                                                           false,
                                                           false,
                                                           false,
                                                           false,
                                                           false,
                                                           false,
                                                           false,
                                                           false,
                                                           false,
                                                           false,
                                                           true,
                                                           false,
                                                           false,
                                                           false,
                                                           false,
                                                           false,
                                                           false,
                                                           true,
                                                           true,
                                                           true,
                                                           true,
                                                           true,
                                                           true,
                                                           true,
                                                           true,
                                                           true,
                                                           true,
                                                           true,
                                                           true,
                                                           true,
                                                           true,
                                                           };

    // チュートリアルスキップボタン表示位置テーブル
    public static readonly float[] SkipButtonPosY = { 236f, 174f , 82f };

    //チュートリアルテキストパス
    public static readonly string InstructionTextPass = "tutorial/tutorial_instruction_";

    //チュートリアルのルアーを変えるページ
    public static readonly int[] TutorialLureChangeNum = { 
                                                         0,
                                                         2,
                                                         4,
                                                         6,
                                                         8,
                                                         };
    #endregion

    #endregion text
}
