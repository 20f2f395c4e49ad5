/*
 * Keeps a tk2d sprite pinned against one screen edge. Each LateUpdate runs after the frame's other
 * movement and moves the object along one axis back to the edge line whenever it sits inside it.
 * The edge line is half the screen size minus half the sprite's bounds.
 */
using UnityEngine;

public class FitWallUI : MonoBehaviour
{
    private enum Direction
    {
        Right = 0,
        Down,
        Left,
        Up,
    }

    /// <summary>
    /// Edge to pin against, set in the Inspector; defaults to the left edge.
    /// </summary>
    [SerializeField]
    private Direction fitDirect = Direction.Left;

    tk2dSprite       mySprite;
    // Use this for initialization
    void Start()
    {
        // Cached once, because LateUpdate reads the sprite's bounds size every frame.
        mySprite = this.gameObject.GetComponent<tk2dSprite>();
    }

    // Update is called once per frame
    void LateUpdate()
    {
        Vector3 pos = Vector3.zero;
        switch (fitDirect)
        {
            case Direction.Right:
                // Screen.width / 2 is integer division, so 1281 pixels gives 640. With a 100-wide
                // sprite the edge line is 640 - 50 = 590, and any x below 590 is raised to it.
                if (this.gameObject.transform.position.x < (Screen.width / 2) - (mySprite.GetBounds().size.x / 2.0f))
                {
                    pos = this.gameObject.transform.position;
                    pos.x = (Screen.width / 2) - (mySprite.GetBounds().size.x / 2.0f);

                    this.gameObject.transform.position = pos;
                }
                break;
            case Direction.Down:
                if (this.gameObject.transform.position.y > -(Screen.height / 2) + (mySprite.GetBounds().size.y / 2.0f))
                {
                    pos = this.gameObject.transform.position;
                    pos.y = -(Screen.height / 2) + (mySprite.GetBounds().size.y / 2.0f);

                    this.gameObject.transform.position = pos;
                }
                break;
            case Direction.Left:
                // Mirror of the right case: an x above -(half width) + half sprite width is
                // lowered to that value.
                if (this.gameObject.transform.position.x > -(Screen.width / 2) + (mySprite.GetBounds().size.x / 2.0f))
                {
                    pos = this.gameObject.transform.position;
                    pos.x = -(Screen.width / 2) + (mySprite.GetBounds().size.x / 2.0f);

                    this.gameObject.transform.position = pos;
                }
                break;
            case Direction.Up:
                if (this.gameObject.transform.position.y < (Screen.height / 2) - (mySprite.GetBounds().size.y / 2.0f))
                {
                    pos = this.gameObject.transform.position;
                    pos.y = (Screen.height / 2) - (mySprite.GetBounds().size.y / 2.0f);

                    this.gameObject.transform.position = pos;
                }
                break;
        }
    }
}
