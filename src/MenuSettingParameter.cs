/*
 * Holds menu tuning values and sprite names edited as a Unity asset, grouped into four serialized
 * containers for controls, game status, mission icons and course selection. Read-only properties
 * forward each stored value unchanged. GetStatusIconName is the one member that computes anything:
 * it builds a full sprite name from a prefix, an indexed entry and a suffix, and checks its index
 * against the array length first.
 */
using UnityEngine;

public class MenuSettingParameter : ScriptableObject
{
    [HeaderAttribute( "/=============メニュー上の操作のパラメータ===============/" )]
    [SerializeField]
    private MenuControllerParameter m_ControllerParame;

    [HeaderAttribute( "/=============ゲームステータス関連===============/" )]
    [SerializeField]
    private GameStatusParameter m_GameStatusParameter;

    [HeaderAttribute( "/=============ミッション関連===============/" )]
    [SerializeField]
    private MissionSelectParameter m_MissionSelectParame;

    [HeaderAttribute( "/=============コース関連===============/" )]
    [SerializeField]
    private CourseSelectParameter m_CourseSelectParame;

    /// <summary>
    /// スライド角度の倍率
    /// </summary>
    public float SlideAngleMagnification
    {
        get
        {
           return  m_ControllerParame.SlideAngleMagnification;
        }
    }

    /// <summary>
    /// スワイプ時の倍率
    /// </summary>
    public float SwipeMagnification
    {
        get
        {
            return m_ControllerParame.SwipeMagnification;
        }
    }

    /// <summary>
    /// スワイプの最大値
    /// </summary>
    public float SwipeMaxAngle
    {
        get
        {
            return m_ControllerParame.SwipeMaxAngle;
        }
    }

    /// <summary>
    /// スワイプの時間
    /// </summary>
    public float SlideAngleTime
    {
        get
        {
            return m_ControllerParame.SlideAngleTime;
        }
    }

    /// <summary>
    /// フィッシュマークの画像スプライト名
    /// </summary>
    public string Profile_FishIcon
    {
        get
        {
            return m_GameStatusParameter.m_FishIcon;
        }
    }

    /// <summary>
    /// フィッシュマークの画像スプライト名
    /// </summary>
    public string MissionIcon_FishIcon
    {
        get
        {
            return m_MissionSelectParame.m_MissionIcon_FishIcon;
        }
    }

    /// <summary>
    /// ×数字の画像スプライト名
    /// </summary>
    public string MissionIcon_CrossNum
    {
        get
        {
            return m_MissionSelectParame.m_MissionIcon_CrossNum;
        }
    }

    /// <summary>
    /// キャスティング制限時のフィッシュマークの画像スプライト名
    /// </summary>
    public string MissionIcon_CastingFishIcon
    {
        get
        {
            return m_MissionSelectParame.m_MissionIcon_CastingFishIcon;
        }
    }

    /// <summary>
    /// グラムの画像スプライト名
    /// </summary>
    public string MissionIcon_GramIcon
    {
        get
        {
            return m_MissionSelectParame.m_MissionIcon_GramIcon;
        }
    }

    /// <summary>
    /// サイズの画像スプライト名
    /// </summary>
    public string MissionIcon_SizeIcon
    {
        get
        {
            return m_MissionSelectParame.m_MissionIcon_SizeIcon;
        }
    }

    /// <summary>
    /// VSの画像スプライト名
    /// </summary>
    public string MissionIcon_Vs
    {
        get
        {
            return m_MissionSelectParame.m_MissionIcon_Vs;
        }
    }

    /// <summary>
    /// コース選択画像名
    /// </summary>
    public string CourseSelect_CourseIcon
    {
        get
        {
            return m_CourseSelectParame.m_CourseIcon;
        }
    }

    /// <summary>
    /// コース選択数字の名前
    /// </summary>
    public string[] CourseSelect_StatusNumName
    {
        get
        {
            // Returns the serialized array itself, so any change a caller makes alters the array
            // this asset holds in memory.
            return m_CourseSelectParame.m_StatusNumName;
        }
    }

    /// <summary>
    /// ゲームステータスのアイコンスプライト名取得処理
    /// </summary>
    /// <param name="Num"></param>
    /// <returns></returns>
    public string GetStatusIconName( int Num )
    {
        // A Num at or beyond the array length logs an error and yields an empty string, so callers
        // receive no sprite name instead of an exception.
        if( m_GameStatusParameter.mStatusIcon.Length <= Num )
        {
            DebugManager.Instance.DebugLogError( "MenuSettingParameter(GetStatusIconName):配列オーバー" );
            return string.Empty;
        }

        // Joins prefix, entry and a fixed "_jp" suffix; for example, prefix "A_" with entry "B"
        // gives "A_B_jp". The header lists the entries in the order free, mission, VS, tournament,
        // so Num follows that order.
        return m_GameStatusParameter.mStatusIconDefault + m_GameStatusParameter.mStatusIcon[Num] + "_jp";
    }

    #region class

    /// <summary>
    /// Inspector-edited values for menu sliding and swiping, each passed out unchanged by a
    /// property above.
    /// </summary>
    [System.Serializable]
    private class MenuControllerParameter
    {
        /// <summary>
        /// Range limits only the inspector slider to 0–360; SlideAngleMagnification returns the
        /// stored value unclamped.
        /// </summary>
        [HeaderAttribute( "スライド角度の倍率" )]
        [RangeAttribute( 0, 360 )]
        public float SlideAngleMagnification;
        /// <summary>
        /// Range limits only the inspector slider to 0–1; the stored value is returned as is.
        /// </summary>
        [HeaderAttribute( "スワイプ時の倍率" )]
        [RangeAttribute( 0, 1 )]
        public float SwipeMagnification;
        [HeaderAttribute( "スワイプでのスライドの補間時間" )]
        public float SlideAngleTime;
        [HeaderAttribute( "スワイプ最大増加率" )]
        public float SwipeMaxAngle;
    }

    [System.Serializable]
    private class GameStatusParameter
    {
        /// <summary>
        /// The order arguments only set how stacked headers are drawn in the inspector; they have
        /// no effect on the values read.
        /// </summary>
        [HeaderAttribute( "ゲームステータスを表示するスプライトの頭文字", order = 1 ) ]
        [SerializeField]
        public string mStatusIconDefault;
        /// <summary>
        /// Each entry is joined after mStatusIconDefault by GetStatusIconName.
        /// </summary>
        [HeaderAttribute( "それぞれのゲームステータスを表示するスプライトの名前", order = 0 )]
        [HeaderAttribute( "(上からフリー・ミッション・VS・トーナメント)", order = 1 )]
        [SerializeField]
        public string[] mStatusIcon;
        [HeaderAttribute( "プロフィール上の魚の画像名", order = 1 )]
        [SerializeField]
        public string m_FishIcon;
    }

    /// <summary>
    /// Sprite names for mission icons, each exposed directly by its own property.
    /// </summary>
    [System.Serializable]
    private class MissionSelectParameter
    {
        [HeaderAttribute( "ミッションアイコンの魚の画像名", order = 1 )]
        [SerializeField]
        public string m_MissionIcon_FishIcon;
        [HeaderAttribute( "ミッションアイコンの×数字の画像名" )]
        [SerializeField]
        public string m_MissionIcon_CrossNum;
        [HeaderAttribute( "ミッションアイコンのキャスティング制限の際の魚の画像名", order = 1 )]
        [SerializeField]
        public string m_MissionIcon_CastingFishIcon;
        [HeaderAttribute( "ミッションアイコンのグラムの画像名", order = 1 )]
        [SerializeField]
        public string m_MissionIcon_GramIcon;
        [HeaderAttribute( "ミッションアイコンのサイズの画像名" )]
        [SerializeField]
        public string m_MissionIcon_SizeIcon;
        [HeaderAttribute( "ミッションアイコンのVSの画像名", order = 1 )]
        [SerializeField]
        public string m_MissionIcon_Vs;
    }

    /// <summary>
    /// Sprite name and per-mode labels for course selection.
    /// </summary>
    [System.Serializable]
    private class CourseSelectParameter
    {
        [HeaderAttribute( "コース画像の名前", order = 1 )]
        [SerializeField]
        public string m_CourseIcon;
        [HeaderAttribute( "それぞれのゲームステータスを数表示の時の名前", order = 0 )]
        [HeaderAttribute( "(上からフリー・ミッション・VS・トーナメント)", order = 1 )]
        [SerializeField]
        public string[] m_StatusNumName;
    }

    #endregion
}
