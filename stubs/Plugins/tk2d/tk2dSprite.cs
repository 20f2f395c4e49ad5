// Stand-in for 2D Toolkit (not that library): when a sprite wakes, the game's SpriteLocalization
// switches its _jp/_en art, as the game's own build of the toolkit did.
public class tk2dSprite : tk2dBaseSprite
{
	void Awake()
	{
		SpriteLocalization.OnSpriteAwake(this);
	}
}
