// Stand-in for the Facebook SDK (FBComponentFactory, IfNotExist): the SDK's components live on one
// object of their own, made when first needed.
using UnityEngine;

namespace Facebook
{
	public enum IfNotExist
	{
		AddNew,
		ReturnNull,
	}

	public static class FBComponentFactory
	{
		static GameObject sdkObject;

		public static T GetComponent<T>(IfNotExist ifNotExist = IfNotExist.AddNew) where T : MonoBehaviour
		{
			return (T)GetComponent(typeof(T), ifNotExist);
		}

		internal static Component GetComponent(System.Type type, IfNotExist ifNotExist)
		{
			if (sdkObject == null)
				sdkObject = new GameObject("FacebookSDK");
			Component c = sdkObject.GetComponent(type);
			if (c == null && ifNotExist == IfNotExist.AddNew)
				c = sdkObject.AddComponent(type);
			return c;
		}
	}
}
