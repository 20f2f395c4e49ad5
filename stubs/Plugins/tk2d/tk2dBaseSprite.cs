// Stand-in for 2D Toolkit (not that library): a sprite keeps the name of the sprite it shows, its
// colour and scale. Setting a sprite by name goes through the game's SpriteLocalization, as the
// game's own build of the toolkit did.
using UnityEngine;

public class tk2dSpriteDefinition
{
	public string name;
	readonly Vector2 m_Size;
	public tk2dSpriteDefinition(string name, Vector2 size) { this.name = name; m_Size = size; }
	public Bounds GetBounds() { return new Bounds(Vector3.zero, new Vector3(m_Size.x, m_Size.y, 0f)); }
	public Bounds GetUntrimmedBounds() { return GetBounds(); }
}

public class tk2dBaseSprite : MonoBehaviour
{
	[SerializeField] string m_SpriteName = "";
	[SerializeField] Vector2 m_SpriteSize = new Vector2(64f, 64f);
	[SerializeField] Color _color = Color.white;
	[SerializeField] Vector3 _scale = Vector3.one;
	/// <summary>The game's own switch: a _jp sprite turns to _en only for US English.</summary>
	public bool IsEnglishLocalize;
	bool mSetting;

	public Color color { get { return _color; } set { _color = value; } }
	public Vector3 scale { get { return _scale; } set { _scale = value; } }
	public tk2dSpriteDefinition CurrentSprite { get { return new tk2dSpriteDefinition(m_SpriteName, m_SpriteSize); } }
	public BoxCollider boxCollider { get { return GetComponent<BoxCollider>(); } }

	public bool SetSprite(string spriteName)
	{
		if (!mSetting && this is tk2dSprite sprite)
		{
			mSetting = true;
			try { SpriteLocalization.SetSpriteWrapper(sprite, spriteName); }
			finally { mSetting = false; }
			return true;
		}
		m_SpriteName = spriteName;
		return true;
	}

	public Bounds GetBounds()
	{
		Bounds b = CurrentSprite.GetBounds();
		return new Bounds(b.center, Vector3.Scale(b.size, _scale));
	}
}
