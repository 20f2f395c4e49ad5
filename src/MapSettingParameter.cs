/*
 * Exposes one serialized text setting, the map scene header name, through a read-only property
 * over a nested serializable container edited in the Unity inspector.
 */
using UnityEngine;

public class MapSettingParameter : ScriptableObject
{
    [HeaderAttribute( "/=============マップの読み込み時のパラメーター===============/" )]
    [SerializeField]
    private MapSceneLodeParameter m_MapSceneLodeParameter;

    public string MapSceneHeaderName
    {
        get
        {
            return m_MapSceneLodeParameter.MapSceneHeaderName;
        }
    }

    [System.Serializable]
    private class MapSceneLodeParameter
    {
        [HeaderAttribute( "シーンの頭文字" )]
        public string MapSceneHeaderName;
    }
}
