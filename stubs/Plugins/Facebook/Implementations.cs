// Stand-in for the Facebook SDK (IFacebook and the platform implementations that the loaders hand to
// FB: Android and iOS as components, the web canvas by class name). The game calls nothing of them;
// they sign nobody in.
using UnityEngine;

namespace Facebook
{
	public interface IFacebook
	{
	}

	public class AndroidFacebook : MonoBehaviour, IFacebook
	{
	}

	public class IOSFacebook : MonoBehaviour, IFacebook
	{
	}

	public class CanvasFacebook : MonoBehaviour, IFacebook
	{
	}
}
