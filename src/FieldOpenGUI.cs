using UnityEngine;

/// <summary>
/// The notice that a field opened.
/// </summary>
public class FieldOpenGUI : MonoBehaviour
{
}
