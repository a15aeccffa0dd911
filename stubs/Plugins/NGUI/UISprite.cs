// Stand-in for NGUI (UISprite): a widget that shows a sprite of an atlas by name; here it only keeps
// the name and the way it is drawn (type), which UISlicedSprite, UITiledSprite and UIFilledSprite fix.
using UnityEngine;

public class UISprite : UIWidget
{
	public enum Type
	{
		Simple,
		Sliced,
		Tiled,
		Filled,
	}

	public string spriteName = "";

	[SerializeField]
	Type mType = Type.Simple;

	public virtual Type type
	{
		get { return mType; }
		set { mType = value; }
	}
}
