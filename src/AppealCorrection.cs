/*
 * Holds correction values for season, weather, time and location, plus a named list of
 * water-temperature corrections for each lure. Both setters replace their array with a new one
 * built from the given list, so any entries set before are dropped.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 各値の補正値
/// </summary>
[System.Serializable]
public class AppealCorrection
{
    [System.Serializable]
    public class TemperatureAppealCorrection
    {
        [Header("名前")]
        public string name;
        [Header("補正値")]
        public float Correction;
    }

    [System.Serializable]
    public class LureTemperatureCorrection
    {
        [Header("名前")]
        public string name;
        [Header("水温の補正値")]
        public TemperatureAppealCorrection[] TemperatureCorrection;
        public void AddTemperatureAppealCorrection(List<TemperatureAppealCorrection> addlist)
        {
            TemperatureCorrection = addlist.ToArray();
        }
    };
    [Header("季節の補正値")]
    public float SeasonCorrection;
    [Header("天候の補正値")]
    public float WeatherCorrection;
    [Header("時間の補正値")]
    public float TimeCorrection;
    [Header("場所の補正値")]
    public float LocationCorrection;
    [Header("ルアー毎の水温の補正値")]
    public LureTemperatureCorrection[] LureTemperatureCorrections;
    public void AddTemperatureAppealCorrection(List<LureTemperatureCorrection> addlist)
    {
        // ToArray builds a new array, so later changes to the list do not reach this field, and a
        // null list throws.
        LureTemperatureCorrections = addlist.ToArray();
    }
}
