/*
 * Names the class the remote loader uses for canvas play: CanvasFacebook.
 */
using UnityEngine;

namespace Facebook
{
	public class CanvasFacebookLoader : FB.RemoteFacebookLoader
	{
		override protected string className
		{
			get
			{
				return "CanvasFacebook";
			}
		}
	}

}
