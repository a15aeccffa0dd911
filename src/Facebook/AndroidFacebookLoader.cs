/*
 * Gives the compiled loader its Facebook implementation: an AndroidFacebook component, added if
 * absent.
 */
using UnityEngine;

namespace Facebook
{
	public class AndroidFacebookLoader : FB.CompiledFacebookLoader
	{
		override protected IFacebook fb
		{
			get
			{
				return FBComponentFactory.GetComponent<AndroidFacebook>( IfNotExist.AddNew );	
			}
		}
	}
	
}
