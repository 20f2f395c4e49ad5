/*
 * Serves fog colors and distances for the camera, for the water set and for the fish set, plus
 * wave scale and speed, from a nested table edited as a Unity asset. Each fog accessor takes map,
 * weather, time and camera numbers. It folds the time number into a table index through
 * WeatherToTimeChange and resolves the camera number to a slot through the bit masks in
 * m_CameraMaskParameter. It then walks map → weather → time → camera slot and reads one field.
 * Wave values skip the weather and time levels and read a per-map, per-slot list instead. A map,
 * weather or time index outside the asset's arrays throws IndexOutOfRangeException.
 */
using UnityEngine;
using Types;

public class MapColorSettingParameter : ScriptableObject
{
    /// <summary>
    /// Top level of the table, indexed directly by mapNum. Each entry holds the weather → time →
    /// camera fog tree and the per-slot wave list for one map.
    /// </summary>
    [HeaderAttribute("/=============マップの読み込み時のパラメーター===============/")]
    [SerializeField]
    private MapColorParameter[] m_MapColorParameter;

    /// <summary>
    /// Ordered camera masks. The position of the first entry whose mask holds a camera's bit is the
    /// slot index used in both CameraParameter and CameraWaterScaleParameter, so this list must
    /// keep the same order as those arrays.
    /// </summary>
    [HeaderAttribute("/=============カメラのマスクパラメータ===============/")]
    [SerializeField]
    private CameraMaskParameter[] m_CameraMaskParameter;

    /// <summary>
    /// 天気に応じて時間の番号をパラメーターの番号に変換する。
    /// </summary>
    /// <param name="weatherNum"></param>
    /// <param name="timeNum"></param>
    /// <returns></returns>
    private int WeatherToTimeChange( int weatherNum,int timeNum )
    {
        // Only the three listed weathers remap the time number. Any other enum value, or a
        // weatherNum that matches no member, falls through to index 0.
        switch( (GameManager.Weather)weatherNum )
        {
            case GameManager.Weather.Sunny:
            case GameManager.Weather.Cloudiness:
            case GameManager.Weather.Rainy:
                {
                    // Times 0 and 1 share index 0, then 2 → 1 and 3 → 2; for example, timeNum 3 on
                    // a rainy map reads TimeParameter[2]. Negative times also land on 0.
                    if( timeNum <= 1 ) return 0;
                    else if( timeNum == 2 ) return 1;
                    else if( timeNum == 3 ) return 2;

                    // A time of 4 or more leaves the if-chain and reaches the default return of 0.
                    break;
                }
        }

        return 0;
    }

    /// <summary>
    /// カメラフォグカラー
    /// </summary>
    /// <param name="mapNum"></param>
    /// <param name="weatherNum"></param>
    /// <param name="cameraNum"></param>
    /// <returns></returns>
    public Color CameraFogColor( int mapNum, int weatherNum, int timeNum, int cameraNum )
    {
        int timeChangeNum = WeatherToTimeChange( weatherNum, timeNum );
        int useCameraNum = GetUseCameraNum( mapNum, weatherNum, timeNum, cameraNum );
        // Walks map → weather → time → camera slot. weatherNum is used unconverted, so the weather
        // enum's integer order must match the order of the asset's weather entries. The other fog
        // accessors follow the same path and differ only in the final field.
        return m_MapColorParameter[mapNum].WeatherParameter[weatherNum].TimeParameter[timeChangeNum].CameraParameter[useCameraNum].FogColor;
    }

    /// <summary>
    /// FogOnメソッド用カメラフォグカラー
    /// </summary>
    /// <param name="mapNum"></param>
    /// <param name="weatherNum"></param>
    /// <param name="cameraNum"></param>
    /// <returns></returns>
    public Color CameraFogOnColor( int mapNum, int weatherNum, int timeNum, int cameraNum )
    {
        int timeChangeNum = WeatherToTimeChange( weatherNum, timeNum );
        int useCameraNum = GetUseCameraNum( mapNum, weatherNum, timeNum, cameraNum );
        return m_MapColorParameter[mapNum].WeatherParameter[weatherNum].TimeParameter[timeChangeNum].CameraParameter[useCameraNum].FogOnFogColor;
    }

    /// <summary>
    /// カメラフォグのスタート地点
    /// </summary>
    /// <param name="mapNum"></param>
    /// <param name="weatherNum"></param>
    /// <param name="cameraNum"></param>
    /// <returns></returns>
    public float CameraFogStart( int mapNum, int weatherNum, int timeNum, int cameraNum )
    {
        int timeChangeNum = WeatherToTimeChange( weatherNum, timeNum );
        int useCameraNum = GetUseCameraNum( mapNum, weatherNum, timeNum, cameraNum );
        return m_MapColorParameter[mapNum].WeatherParameter[weatherNum].TimeParameter[timeChangeNum].CameraParameter[useCameraNum].CameraStartFog;
    }

    /// <summary>
    /// カメラフォグの終了地点
    /// </summary>
    /// <param name="mapNum"></param>
    /// <param name="weatherNum"></param>
    /// <param name="cameraNum"></param>
    /// <returns></returns>
    public float CameraFogEnd( int mapNum, int weatherNum, int timeNum, int cameraNum )
    {
        int timeChangeNum = WeatherToTimeChange( weatherNum, timeNum );
        int useCameraNum = GetUseCameraNum( mapNum, weatherNum, timeNum, cameraNum );
        return m_MapColorParameter[mapNum].WeatherParameter[weatherNum].TimeParameter[timeChangeNum].CameraParameter[useCameraNum].CameraEndFog;
    }

    /// <summary>
    /// 水中フォグカラー
    /// </summary>
    /// <param name="mapNum"></param>
    /// <param name="weatherNum"></param>
    /// <returns></returns>
    public Color WaterFogOnColor( int mapNum, int weatherNum, int timeNum, int cameraNum = 0 )
    {
        int timeChangeNum = WeatherToTimeChange( weatherNum, timeNum );
        int useCameraNum = GetUseCameraNum( mapNum, weatherNum, timeNum, cameraNum );
        // Reads from the nested WatColorParameter of the camera slot rather than the slot's own
        // fog fields. The default cameraNum 0 resolves to the first mask entry that has bit 1 set.
        return m_MapColorParameter[mapNum].WeatherParameter[weatherNum].TimeParameter[timeChangeNum].CameraParameter[useCameraNum].WaetrColorParameter.FogOnFogColor;
    }

    /// <summary>
    /// 水中のフォグカラー
    /// </summary>
    /// <param name="mapNum"></param>
    /// <param name="weatherNum"></param>
    /// <param name="cameraNum"></param>
    /// <returns></returns>
    public Color WaterFogColor( int mapNum, int weatherNum, int timeNum, int cameraNum = 0 )
    {
        int timeChangeNum = WeatherToTimeChange( weatherNum, timeNum );
        int useCameraNum = GetUseCameraNum( mapNum, weatherNum, timeNum, cameraNum );
        return m_MapColorParameter[mapNum].WeatherParameter[weatherNum].TimeParameter[timeChangeNum].CameraParameter[useCameraNum].WaetrColorParameter.FogColor;
    }

    /// <summary>
    /// 水中のフォグのスタート地点
    /// </summary>
    /// <returns></returns>
    public float WaterFogStart( int mapNum, int weatherNum, int timeNum, int cameraNum = 0 )
    {
        int timeChangeNum = WeatherToTimeChange( weatherNum, timeNum );
        int useCameraNum = GetUseCameraNum( mapNum, weatherNum, timeNum, cameraNum );
        return m_MapColorParameter[mapNum].WeatherParameter[weatherNum].TimeParameter[timeChangeNum].CameraParameter[useCameraNum].WaetrColorParameter.CameraStartFog;
    }

    /// <summary>
    /// 水中のフォグの終了地点
    /// </summary>
    /// <param name="mapNum"></param>
    /// <param name="weatherNum"></param>
    /// <param name="cameraNum"></param>
    /// <returns></returns>
    public float WaterFogEnd( int mapNum, int weatherNum, int timeNum, int cameraNum = 0 )
    {
        int timeChangeNum = WeatherToTimeChange( weatherNum, timeNum );
        int useCameraNum = GetUseCameraNum( mapNum, weatherNum, timeNum, cameraNum );
        return m_MapColorParameter[mapNum].WeatherParameter[weatherNum].TimeParameter[timeChangeNum].CameraParameter[useCameraNum].WaetrColorParameter.CameraEndFog;
    }

    /// <summary>
    /// 魚の戦闘中のアンビエントフォグパラメーター
    /// </summary>
    /// <param name="mapNum"></param>
    /// <param name="weatherNum"></param>
    /// <param name="cameraNum"></param>
    /// <returns></returns>
    public Color FishFightAmbientFog( int mapNum, int weatherNum, int timeNum, int cameraNum = 0 )
    {
        int timeChangeNum = WeatherToTimeChange( weatherNum, timeNum );
        int useCameraNum = GetUseCameraNum( mapNum, weatherNum, timeNum, cameraNum );
        // Fish values come from FisParameter on the same camera slot, so they vary with map,
        // weather, time and camera just like the plain fog.
        return m_MapColorParameter[mapNum].WeatherParameter[weatherNum].TimeParameter[timeChangeNum].CameraParameter[useCameraNum].FisParameter.FightAmbientColor;
    }

    /// <summary>
    /// 魚のジャンプ中のアンビエントフォグパラメーター
    /// </summary>
    /// <param name="mapNum"></param>
    /// <param name="weatherNum"></param>
    /// <param name="cameraNum"></param>
    /// <returns></returns>
    public Color FishJumpAmbientFog( int mapNum, int weatherNum, int timeNum, int cameraNum = 0 )
    {
        int timeChangeNum = WeatherToTimeChange( weatherNum, timeNum );
        int useCameraNum = GetUseCameraNum( mapNum, weatherNum, timeNum, cameraNum );
        return m_MapColorParameter[mapNum].WeatherParameter[weatherNum].TimeParameter[timeChangeNum].CameraParameter[useCameraNum].FisParameter.JunpAmbientColor;
    }

    /// <summary>
    /// 魚のフォグスタートパラメーター
    /// </summary>
    /// <param name="mapNum"></param>
    /// <param name="weatherNum"></param>
    /// <param name="cameraNum"></param>
    /// <returns></returns>
    public float FishFogStart( int mapNum, int weatherNum, int timeNum, int cameraNum = 0 )
    {
        int timeChangeNum = WeatherToTimeChange( weatherNum, timeNum );
        int useCameraNum = GetUseCameraNum( mapNum, weatherNum, timeNum, cameraNum );
        return m_MapColorParameter[mapNum].WeatherParameter[weatherNum].TimeParameter[timeChangeNum].CameraParameter[useCameraNum].FisParameter.CameraStartFog;
    }

    /// <summary>
    ///  魚のフォグエンドパラメーター
    /// </summary>
    /// <param name="mapNum"></param>
    /// <param name="weatherNum"></param>
    /// <param name="cameraNum"></param>
    /// <returns></returns>
    public float FishFogEnd( int mapNum, int weatherNum, int timeNum, int cameraNum = 0 )
    {
        int timeChangeNum = WeatherToTimeChange( weatherNum, timeNum );
        int useCameraNum = GetUseCameraNum( mapNum, weatherNum, timeNum, cameraNum );
        return m_MapColorParameter[mapNum].WeatherParameter[weatherNum].TimeParameter[timeChangeNum].CameraParameter[useCameraNum].FisParameter.CameraEndFog;
    }

    /// <summary>
    /// 水上の波のスケール
    /// </summary>
    /// <param name="mapNum"></param>
    /// <param name="weatherNum"></param>
    /// <param name="cameraNum"></param>
    /// <returns></returns>
    public float WaterScale( int mapNum, int weatherNum, int timeNum, int cameraNum = 0 )
    {
        int timeChangeNum = WeatherToTimeChange( weatherNum, timeNum );
        int useCameraNum = GetUseCameraNum( mapNum, weatherNum, timeNum, cameraNum );
        // Wave values sit outside the weather/time tree. Only mapNum and the resolved camera slot
        // choose the entry, so one scale covers every weather and time on that map.
        return m_MapColorParameter[mapNum].CameraWaterScaleParameter[useCameraNum].WaterScale;
    }

    /// <summary>
    /// 水のスピード
    /// </summary>
    /// <param name="mapNum"></param>
    /// <param name="weatherNum"></param>
    /// <param name="cameraNum"></param>
    /// <returns></returns>
    public Vector4 WaterSpeed( int mapNum, int weatherNum, int timeNum, int cameraNum = 0 )
    { 
        int timeChangeNum = WeatherToTimeChange( weatherNum, timeNum );
        int useCameraNum = GetUseCameraNum( mapNum, weatherNum, timeNum, cameraNum );
        return m_MapColorParameter[mapNum].CameraWaterScaleParameter[useCameraNum].WaterSpeed;
    }

    /// <summary>
    /// 使用するカメラ番号を返す。
    /// (1つのカメラパラメーターで複数使用できるようになるためここで加工する。)
    /// </summary>
    /// <param name="mapNum"></param>
    /// <param name="weatherNum"></param>
    /// <param name="timeNum"></param>
    /// <param name="cameraNum"></param>
    /// <returns></returns>
    public int GetUseCameraNum( int mapNum, int weatherNum, int timeNum, int cameraNum )
    {
        // Scans the masks in list order and returns the first hit, so when two entries share a
        // camera bit the earlier one wins.
        for( int i = 0; i < m_CameraMaskParameter.Length; i++ )
        {
            // ANDs a single-bit mask built from cameraNum with the entry's flags. For example,
            // cameraNum 2 gives 0b100, which matches an entry set to 0b110 but not one set to
            // 0b011. C# masks an int shift count to five bits, so cameraNum 32 tests the same bit
            // as 0.
            if( ( m_CameraMaskParameter[i].GetCameraType & ( StageCameraManager.CameraType ) ( 1 << cameraNum ) ) != 0 )
            {
                return i;
            }
        }

        // With no match, the error is logged and slot 0 is returned, so callers get the first
        // slot's values instead of an exception.
        DebugManager.Instance.DebugLogError( "存在しないカメラです:" );
        return 0;
    }

    #region class

    /// <summary>
    /// Fog values read by the WaterFog accessors; one instance sits inside each camera slot.
    /// </summary>
    [System.Serializable]
    private class WatColorParameter
    {
        [HeaderAttribute( "フォグのスタート地点" )]
        public float CameraStartFog;
        [HeaderAttribute( "フォグの終了地点" )]
        public float CameraEndFog;
        [HeaderAttribute( "カメラのフォグの色" )]
        public Color FogColor;
        [HeaderAttribute( "FogOn関数のフォグの色" )]
        public Color FogOnFogColor;
    }

    /// <summary>
    /// One camera slot within one time entry. It holds its own fog distances and colors plus the
    /// nested fish and water sets, all reached through the same slot index.
    /// </summary>
    [System.Serializable]
    private class CameraColorParameter
    {
        [HeaderAttribute( "仕様動作名" )]
        [SerializeField]
        private string Name;
        [HeaderAttribute( "フォグのスタート地点" )]
        public float CameraStartFog;
        [HeaderAttribute( "フォグの終了地点" )]
        public float CameraEndFog;
        [HeaderAttribute( "カメラのフォグの色" )]
        public Color FogColor;
        [HeaderAttribute( "FogOn関数のフォグの色" )]
        public Color FogOnFogColor;
        [HeaderAttribute( "[魚ののフォグパラメーター]" )]
        public FishColorParameter FisParameter;
        [HeaderAttribute( "[水上の水中フォグのカラーパラメーター(水上のみ)]" )]
        public WatColorParameter WaetrColorParameter;
    }

    [System.Serializable]
    private class FishColorParameter
    {
        [HeaderAttribute( "フォグのスタート地点" )]
        public float CameraStartFog;
        [HeaderAttribute( "フォグの終了地点" )]
        public float CameraEndFog;
        [HeaderAttribute( "ジャンプ中のアンビエントカラー" )]
        public Color JunpAmbientColor;
        [HeaderAttribute( "ファイト中のアンビエントカラー" )]
        public Color FightAmbientColor;
    }

    /// <summary>
    /// One time-of-day entry holding the camera slot list.
    /// </summary>
    [System.Serializable]
    private class TimeColorParameter
    {
        [HeaderAttribute( "[時間名]" )]
        [SerializeField]
        private string Name;
        /// <summary>
        /// Indexed by the slot GetUseCameraNum returns. The initializer length only seeds a new
        /// instance; the length saved in the asset is what lookups index against.
        /// </summary>
        [HeaderAttribute( "[カメラフォグのフォグパラメーター]" )]
        public CameraColorParameter[] CameraParameter = new CameraColorParameter[2];
    }

    /// <summary>
    /// One weather entry holding the time list.
    /// </summary>
    [System.Serializable]
    private class WeatherColorParameter
    {
        [HeaderAttribute( "/*天気名*/" )]
        [SerializeField]
        private string Name;
        /// <summary>
        /// Indexed by WeatherToTimeChange's result, which is 0, 1 or 2.
        /// </summary>
        [HeaderAttribute( "/*時間のフォグパラメーター*/" )]
        public TimeColorParameter[] TimeParameter = new TimeColorParameter[4];
    }

    [System.Serializable]
    private class CameraWaterScaleParameter
    {
        [HeaderAttribute( "仕様動作名" )]
        [SerializeField]
        private string Name;
        /// <summary>
        /// Range limits only the inspector slider to 0.02–0.15; WaterScale returns the stored value
        /// without clamping.
        /// </summary>
        [HeaderAttribute( "[波のスケール(水上のみ)]" )]
        [RangeAttribute( 0.02f, 0.15f )]
        public float WaterScale;
        [HeaderAttribute( "[水のスピード]" )]
        public Vector4 WaterSpeed;
    }

    /// <summary>
    /// One map's entry: the weather-by-time fog tree plus per-slot wave settings.
    /// </summary>
    [System.Serializable]
    private class MapColorParameter
    {
        [HeaderAttribute( "||ステージ名||" )]
        [SerializeField]
        private string Name;
        /// <summary>
        /// Indexed by the raw weatherNum passed to every fog accessor.
        /// </summary>
        [HeaderAttribute( "||ステージフォグのフォグパラメーター||" )]
        public WeatherColorParameter[] WeatherParameter = new WeatherColorParameter[3];
        /// <summary>
        /// Indexed by camera slot, parallel to each time entry's CameraParameter array.
        /// </summary>
        [HeaderAttribute( "||カメラ毎の波のスケールパラメーター||" )]
        public CameraWaterScaleParameter[] CameraWaterScaleParameter = new CameraWaterScaleParameter[3];
    }

    [System.Serializable]
    private class CameraMaskParameter
    {
        [HeaderAttribute( "仕様動作名" )]
        [SerializeField]
        private string Name;
        /// <summary>
        /// Several camera types can be ticked at once. GetUseCameraNum reads the value as bit flags
        /// and tests bit 1 &lt;&lt; cameraNum.
        /// </summary>
        [HeaderAttribute( "使用カメラ(複数個選択可能)" )]
        [SerializeField]
        [EnumMask]
        private StageCameraManager.CameraType CameraType;

        /// <summary>
        /// Read-only accessor. The flags field stays private to this class and is filled by
        /// serialization.
        /// </summary>
        public StageCameraManager.CameraType GetCameraType
        {
            get
            {
                return CameraType;
            }
        }
    }

    #endregion
}
