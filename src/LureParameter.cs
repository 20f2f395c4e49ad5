/*
 * Declares serializable parameter records for lures: depth and speed settings, segment numbering,
 * price, action movement, line sinking, appeal status per action, recommended conditions and
 * level-up values. Most are plain data. DepthRate computes a depth limit. LureAppealPoint builds
 * its fixed-size status and icon arrays in its constructor and looks up statuses by
 * BassLure.ActionType.
 */
using UnityEngine;
using UnityEngine.UI;


[System.Serializable]
public class DepthRate
{
    [Header("名前")]
    public string name;
    [Header("最大深度")]
    public float SlowReelingFallLureDepthMax;
    [Header("ルアーの上昇スピード")]
    public float LureUPSpeed;
    [Header("ルアーの下降スピード")]
    public float LureDownSpeed;
    [Header("潜ってアクションを行うか（ｂ）")]
    public bool IsActionDivingLure;
    [Header("潜った後にカメラチェンジをするかどうか（ｂ）")]
    public bool IsDeepAtChange;
    [Header("着水時のアピールポイント")]
    public float SplashDownAppealPoint;

    /// <summary>
    /// 制限深度を計算する
    /// </summary>
    public float LimitDepthRate(float time)
    {
        // Mathf.Lerp clamps time to 0..1, so the limit grows from SlowReelingFallLureDepthMax to
        // that value plus SplashDownAppealPoint. For example, a max of 2, a point of 0.5 and a
        // time of 0.4 give 2.2, and any time of 1 or more gives 2.5.
        return SlowReelingFallLureDepthMax + Mathf.Lerp(0, SplashDownAppealPoint, time);
    }
}

/// <summary>
/// ルアーのセグメント情報
/// </summary>
[System.Serializable]
public class LureSegment
{
    [Header("名前")]
    public string name;
    [Header("プラグインのセグメント")]
    public int PluginSegment;
    [Header("セーブデータのセグメント")]
    public int SaveDataSegment;
    [Header("フライ、ルアーの出力順番")]
    public int DisplayNumber;
}

/// <summary>
/// ルアーの共通情報
/// </summary>
[System.Serializable]
public class LureCommon
{
    [Header("名前")]
    public string name;
    [Header("購入金額")]
    public int BuyCoin;
}

/// <summary>
/// アクション時のパラメータ
/// </summary>
[System.Serializable]
public class ActionParameter
{
    [Header("名前")]
    public string name;
    [Header("左右移動量")]
    public float LeftRightVolume;
    [Header("減速量")]
    public float DecelerationVolume;
    [Header("ポスティングアニメーションがあるかどうか（ｂ）")]
    public bool PosingAnimationEnable;
    [Header("リーリングアニメーションがあるかどうか（ｂ）")]
    public bool ReeringAnimationEnable;
}

[System.Serializable]
public class LineParameter
{
    [Header("名前")]
    public string name;
    [Header("Lineの沈む量")]
    public float DeepLine;
}

/// <summary>
/// アピールポイント
/// </summary>
[System.Serializable]
public class LureAppealPoint
{
    /// <summary>
    /// ルアーのアクション状態
    /// </summary>
    public enum LureActionName
    {
        Reading,                // リーリングアピール
        Pause_Lake,             // 沈んでるときアピール
        Pause_River,            // 沈んでるときアピール
        Moving,                 // 移動中
        Action1,             // 予備のアニメーション１
        Action2,             // 予備のアニメーション２
        Action3,             // 予備のアニメーション３
        Action4,             // 予備のアニメーション４

        /// <summary>
        /// Num equals the action count (8) and sets the length of AppealState.
        /// </summary>
        Num
    };

    /// <summary>
    /// ルアーのアピールステータス
    /// </summary>
    [System.Serializable]
    public class AppealStatus
    {
        [Header("名前")]
        public string name;
        [Header("レベル")]
        public int Level;
        [Header("アピール力")]
        public float AppealPower;
        [Header("アピール回数")]
        public int AppealFrequency;
        [Header("フレーム数")]
        public float FrameNumber;
        [Header("総合範囲")]
        public float TotalRange;
        /// <summary>
        /// Each new AppealStatus starts with four range values.
        /// </summary>
        [Header("アピール範囲")]
        public float[] AppealRange = new float[4];
        [Header("アクションタイプ")]
        public BassLure.ActionType ActionType;
    }

    [Header("名前")]
    public string name;
    /// <summary>
    /// Both this initializer and the constructor size the array to Num; the constructor's array is
    /// the one that remains.
    /// </summary>
    [Header("ルアーのアピールステータス")]
    public AppealStatus[] AppealState = new AppealStatus[(int) LureActionName.Num];

    /// <summary>
    /// ルアーのアクションごとに表示するアイコン、スプライトの情報を持つ
    /// </summary>
    public LureActionTypeInfo[] LureActionTypeInfo = new LureActionTypeInfo[5];


    /// <summary>
    /// Recreates AppealState with one AppealStatus per action. It fills LureActionTypeInfo only for
    /// Reading and Action1 to Action4, that is indices 0, 4, 5, 6 and 7, which exactly fills the 5
    /// slots the array was created with.
    /// </summary>
    public LureAppealPoint()
    {
        AppealState = new AppealStatus[(int)LureActionName.Num];
        int count = 0;
        for (int i = 0; i < (int)LureActionName.Num; i++)
        {
            AppealState[i] = new AppealStatus();
            if(i == 0 || (i >= (int)LureActionName.Action1 && i <= (int)LureActionName.Action4))
            {
                LureActionTypeInfo[count] = new LureActionTypeInfo();
                count++;
            }
        }
    }

    /// <summary>
    /// 対応したアクションからステータスのデータを返す
    /// </summary>
    public AppealStatus GetAppealStatusByAction(BassLure.ActionType type)
    {
        // Returns the first status with a matching ActionType, so order decides when several share
        // one; with no match it logs and returns null.
        for (int i = 0; i < (int) LureActionName.Num; i++)
        {
            if(AppealState[i].ActionType == type)
            {
                return AppealState[i];
            }
        }

        Debug.LogError("アクションが存在していません:" + type.ToString() + " ルアー:" + name);
        return null;
    }


    /// <summary>
    /// 指定したアクションができる状態かどうか
    /// </summary>
    /// <param name="lv">現在のレベル</param>
    /// <param name="actionType">アクションの種類</param>
    public bool isLureActionCommand(int lv, BassLure.ActionType actionType)
    {
        

        // The debug flag unlocks every action regardless of level.
        if (Singleton<DebugManager>.Instance.DebugParams.ActionLevelSkip)
        {
            return true;
        }

        for(int i = 0; i < (int)LureActionName.Num; i++)
        {
            // Only the first status with this ActionType decides the result. Level 3 with lv 2
            // gives false, while lv 3 or more gives true; an action missing from the list gives
            // false.
            if (AppealState[i].ActionType == actionType)
            {
                if(AppealState[i].Level <= lv)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Returns the unlock level of the first status with this action, or logs and returns -1 when
    /// no status has it.
    /// </summary>
    public int GetReleaseLevel(BassLure.ActionType actionType)
    {
        for (int i = 0; i < (int)LureActionName.Num; i++)
        {
            if (AppealState[i].ActionType == actionType)
            {
                return AppealState[i].Level;
            }
        }
        
        Debug.LogError("アクションが存在していません:" + actionType.ToString() + " ルアー:" + name);

        return -1;
    }
}

/// <summary>
/// ルアーのアクションタイプごとに必要な情報
/// </summary>
[System.Serializable]
public class LureActionTypeInfo
{
    [Header("アクションタイプ")]
    public BassLure.ActionType ActionType;
    [Header("アクションの画像の名前")]
    public string ActionSpriteName;
}


/// <summary>
/// ルアーの平均値
/// </summary>
[System.Serializable]
public class LureAverage
{
    [Header("名前")]
    public string name;
    [Header("おすすめの季節")]
    public GameManager.Season Season;
    [Header("おすすめの天候")]
    public GameManager.Weather Weather;
    [Header("おすすめの水温")]
    public GameManager.WaterTemperatureType WaterTemperatureType;
    [Header("おすすめの開始時間")]
    public int StartTime;
    [Header("おすすめの終了時間")]
    public int EndTime;
    [Header("おすすめの地域")]
    public string[] Area;
}


/// <summary>
/// ルアーのレベルごとに変化する強化データの基礎値
/// </summary>
[System.Serializable]
public class LureLevelUpAppealBase
{
    [Header("ゲージ最大値")]
    public float MaxGage;
    [Header("強化に必要なコイン")]
    public int[] priceCoin;
}

/// <summary>
/// ルアーのレベルごとに変化する強化データ情報
/// </summary>
[System.Serializable]
public class LureLevelUpAppeal
{
    [System.Serializable]
    public class AppealFluctuationParameter
    {
        /// <summary>
        /// A starting value and an added value, one pair each for appeal power and appeal range.
        /// </summary>
        [Header("初期値")]
        public float DefaultAppeal;
        [Header("加算値")]
        public float AddAppeal;
    }

    [Header("名前")]
    public string name;
    [Header("各種ルアーの初期値＆加算値(アピール力)")]
    public AppealFluctuationParameter PowerParameter;
    [Header("各種ルアーの初期値＆加算値(アピール範囲)")]
    public AppealFluctuationParameter RangeParameter;
    [Header("各種ルアーのフック強度")]
    public int HookStrangeParameter;
}
