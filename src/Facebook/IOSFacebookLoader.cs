/*
 * Supplies the iOS Facebook implementation to the shared loader by fetching an IOSFacebook
 * component from FBComponentFactory.
 */
namespace Facebook
{
    public class IOSFacebookLoader : FB.CompiledFacebookLoader
    {
        protected override IFacebook fb
        {
            get
            {
                return FBComponentFactory.GetComponent<IOSFacebook>();
            }
        }
    }
}
