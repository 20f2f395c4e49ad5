using UnityEngine;

/// <summary>
/// Makes a sprite pulse in and out.
/// </summary>
public class SpriteAlphaBouncingAnimation : MonoBehaviour
{
}
