/*
 * Puts a sky texture on this object's mesh material. The texture is picked from a two-level
 * Inspector table by the game's current weather and end-time value. Start caches the MeshRenderer
 * and applies the texture once, and ChangeSkyTexture can be called again later to reapply it.
 */
using UnityEngine;

public class ChangeSky : MonoBehaviour
{
    //**クラス**
    //天気別のテクスチャを持つクラス
    [System.Serializable]
    public class WeatherSkyTexture
    {
        [Header("*時間*")]
        [SerializeField]
        public TimeSkyTexture[] m_TimeSky = new TimeSkyTexture[4];
    }
    //時間別にテクスチャを持たせるクラス
    [System.Serializable]
    public class TimeSkyTexture
    {
        [Header("[空画像]")]
        [SerializeField]
        public Texture m_SkyTexture;
    }
    //**変数**
    private MeshRenderer mMeshRenderer;

    [Header("|==天気、時間別のテクスチャ==|")]
    [SerializeField]
    private WeatherSkyTexture[] m_WeatherSkyTexture = new WeatherSkyTexture[3];

    //**メソッド**
    void Start()
    {
        //初期処理
        //メッシュレンダラー取得
        mMeshRenderer = transform.GetComponent<MeshRenderer>();
        if(!mMeshRenderer)
        {
            return;
        }
        ChangeSkyTexture();
    }

    /// <summary>
    /// テクスチャを変える
    /// </summary>
    public void ChangeSkyTexture()
    {
        Material mat = mMeshRenderer.material;
        int weather_num = (int)Singleton<GameManager>.Instance.getWeather();
        int time_num = Singleton<GameManager>.Instance.GetEndTimeParameter();
        // For example, weather 1 and time 2 read m_WeatherSkyTexture[1].m_TimeSky[2].m_SkyTexture.
        mat.mainTexture = m_WeatherSkyTexture[weather_num].m_TimeSky[time_num].m_SkyTexture;
        transform.GetComponent<MeshRenderer>().material = mat;
    }
}
