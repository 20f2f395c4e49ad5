using UnityEngine;

/// <summary>
/// Base of the assets imported from the design spreadsheets.
/// </summary>
public class BaseExcelData : ScriptableObject
{
}
