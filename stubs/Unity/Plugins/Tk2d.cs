// Stand-in for 2D Toolkit (tk2d): sprites keep their sprite name, text meshes their text, scroll areas their values.
using UnityEngine;

public class tk2dSpriteCollectionData : MonoBehaviour {}
public class tk2dSpriteDefinition { public Vector2 texelSize = new Vector2(1, 1); }

public class tk2dBaseSprite : MonoBehaviour {
	public string spriteName;
	public Color color = new Color(1, 1, 1, 1);
	public tk2dSpriteDefinition CurrentSprite { get; } = new tk2dSpriteDefinition();
	/// <summary>
	/// SetSprite always returns true here, even for a name that is not in the collection, whereas
	/// tk2d returns false when the name is not found.
	/// </summary>
	public bool SetSprite(string name) { spriteName = name; return true; }
	public bool SetSprite(tk2dSpriteCollectionData collection, string name) { return SetSprite(name); }
}
public class tk2dSprite : tk2dBaseSprite {}
public class tk2dTiledSprite : tk2dBaseSprite { public Vector2 dimensions { get; set; } = new Vector2(1, 1); }
public class tk2dClippedSprite : tk2dBaseSprite { public Vector2 clipTopRight { get; set; } = new Vector2(1, 1); }

public class tk2dFontData : MonoBehaviour {}
public class tk2dTextMesh : MonoBehaviour {
	public string text { get; set; } = "";
	public tk2dFontData font { get; set; }
	public void Commit() {}
}

public class tk2dUIScrollableArea : MonoBehaviour {
	public float Value { get; set; }
	public float ContentLength { get; set; }
	public void SetScrollPercentWithoutEvent(float percent) { Value = percent; }
}

public class tk2dSpriteAnimator : MonoBehaviour {}
public class tk2dSpriteAnimationClip {}
