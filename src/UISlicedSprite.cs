using UnityEngine;

/// <summary>
/// Convenience class that sets the type to Sliced.
/// </summary>

[ExecuteInEditMode]
public class UISlicedSprite : UISprite
{
	/// <summary>
	/// The type is always Sliced, whatever is set in the inspector.
	/// </summary>
	public override Type type { get { return Type.Sliced; } }
}
