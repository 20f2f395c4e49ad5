/*
 * Holds push-notification service credentials edited as a Unity asset and hands them out through
 * read-only properties. The application and client keys are arrays whose tooltips assign element 0
 * to development, 1 to debug and 2 to release, so callers pick the element. The send key is a
 * single string.
 */
using UnityEngine;

public class NetworkSettingParameter : ScriptableObject
{
    [HeaderAttribute( "/---------NCMB関連関連の設定項目----------/" )]
    [SerializeField]
    private NCMBSettingParameter m_NCMBParame;

    /// <summary>
    /// アプリケーションキー
    /// </summary>
    public string[] NCMB_ApplicationKey
    {
        get { return m_NCMBParame.m_ApplicationKey; }
    }

    /// <summary>
    /// クライアントキー
    /// </summary>
    public string[] NCMB_ClientKey
    {
        get { return m_NCMBParame.m_ClientKey; }
    }

    /// <summary>
    /// プッシュ通知の送信キー
    /// </summary>
    public string NCMB_SendKey
    {
        get { return m_NCMBParame.m_SendKey; }
    }

    #region class

    [System.Serializable]
    private class NCMBSettingParameter
    {
        [HeaderAttribute( "アプリケーションキー" )]
        [TooltipAttribute( "Element 0:開発者用\nElement 1:デバッグ用\nElement 2:リリース用\n" )]
        public string[] m_ApplicationKey;                //アプケーションキー
        [HeaderAttribute( "クライアントキー" )]
        [TooltipAttribute( "Element 0:開発者用\nElement 1:デバッグ用\nElement 2:リリース用\n" )]
        public string[] m_ClientKey;                     //クライアントキー
        /// <summary>
        /// Single value with no per-environment variants.
        /// </summary>
        [HeaderAttribute( "プッシュ通知の送信キー" )]
        public string m_SendKey;                     //送信キー
    }
    #endregion
}
