using UnityEngine;

/// <summary>
/// A computer angler's model.
/// </summary>
public class ComputerModel : MonoBehaviour
{
}
