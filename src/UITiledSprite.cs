using UnityEngine;

/// <summary>
/// Convenience class that sets the type to Tiled.
/// </summary>

[ExecuteInEditMode]
public class UITiledSprite : UISlicedSprite
{
	/// <summary>
	/// The type is always Tiled, even though this class derives from the sliced sprite.
	/// </summary>
	public override Type type { get { return Type.Tiled; } }
}
