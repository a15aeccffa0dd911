using Facebook;
using UnityEngine;
using Xunit;

public class FacebookLoaderTests
{
	// Each loader of src/Facebook, once started by the frame loop, leaves FB holding the
	// implementation its platform names.
	[Theory]
	[InlineData(typeof(AndroidFacebookLoader), typeof(AndroidFacebook))]
	[InlineData(typeof(IOSFacebookLoader), typeof(IOSFacebook))]
	[InlineData(typeof(CanvasFacebookLoader), typeof(CanvasFacebook))]
	public void StartedLoaderHandsFBItsPlatformImplementation(System.Type loader, System.Type implementation)
	{
		Engine.Reset();
		new GameObject("FacebookLoader").AddComponent(loader);

		Engine.Frame(1f / 60f);

		Assert.IsType(implementation, FB.FacebookImpl);
	}
}
