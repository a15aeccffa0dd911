// Stand-in for the Facebook SDK (FB), a sign-in service: FB only holds the implementation that the
// platform's loader hands it when started. Nothing signs in here: nobody is logged in.
using Facebook;
using UnityEngine;

public static class FB
{
	public static IFacebook FacebookImpl { get; private set; }

	// A loader whose subclass names the implementation as a component (fb).
	public abstract class CompiledFacebookLoader : MonoBehaviour
	{
		protected abstract IFacebook fb { get; }

		void Start()
		{
			FacebookImpl = fb;
		}
	}

	// A loader whose subclass names the implementation's class (className); the SDK would download
	// it, here it is a class of this assembly, in the namespace Facebook.
	public abstract class RemoteFacebookLoader : MonoBehaviour
	{
		protected abstract string className { get; }

		void Start()
		{
			System.Type type = typeof(FB).Assembly.GetType("Facebook." + className, true);
			FacebookImpl = (IFacebook)FBComponentFactory.GetComponent(type, IfNotExist.AddNew);
		}
	}
}
