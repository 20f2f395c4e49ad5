/*
 * Declares an empty component that is marked to run in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class MeshCombiner : MonoBehaviour
{
}
