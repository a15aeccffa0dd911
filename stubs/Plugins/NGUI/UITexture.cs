// Stand-in for NGUI (UITexture): a widget that shows a whole texture (a player's photo); here it only
// keeps the texture.
using UnityEngine;

public class UITexture : UIWidget
{
	public Texture mainTexture;
}
