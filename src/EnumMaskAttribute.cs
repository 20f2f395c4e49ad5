using UnityEngine;

/// <summary>
/// Shows an enum field as a bit mask in the inspector.
/// </summary>
public class EnumMaskAttribute : PropertyAttribute
{
}
