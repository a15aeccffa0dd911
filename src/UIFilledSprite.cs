using UnityEngine;

/// <summary>
/// Convenience class that sets the type to Filled.
/// </summary>

[ExecuteInEditMode]
public class UIFilledSprite : UISprite
{
	/// <summary>
	/// The type is always Filled, whatever is set in the inspector.
	/// </summary>
	public override Type type { get { return Type.Filled; } }
}
