using UnityEngine;
using System.Collections;

/// <summary>
/// Puts avatars into UITextures: a player's photo fetched from the photo host, or, without a photo
/// or when the fetch fails, the default avatar texture for the player's sex.
/// </summary>
public class AvtDownloader : MonoBehaviour
{
	public static AvtDownloader Instance;

	// the photo host's base address, ending in '/'; set by the start
	public static string photoHost = string.Empty;

	// the default avatars in Resources, by sex (0 man, 1 woman)
	static readonly string[] defaultAvatar = { "Avatar/avatar_m", "Avatar/avatar_w" };

	void Awake()
	{
		Instance = this;
	}

	public void setPhotoAvt(string fname, UITexture tex, bool isPhoto, int sex)
	{
		if (isPhoto && fname.Length > 0)
			StartCoroutine(DownPhoto(photoHost + fname, tex, sex));
		else
			SetDefault(tex, sex);
	}

	// the profile and message panels: the photo sized to width x height; the flags they pass as
	// false (and the sprite they pass as null) change nothing here
	public void reqAvatar(bool flag1, bool isPhoto, bool flag3, string fname, UISprite sprite, UITexture tex,
		int width, int height, bool flag9, bool flag10, int sex, bool flag12)
	{
		tex.width = width;
		tex.height = height;
		setPhotoAvt(fname, tex, isPhoto, sex);
	}

	IEnumerator DownPhoto(string url, UITexture tex, int sex)
	{
		WWW www = new WWW(url);
		yield return www;

		if (tex == null)
			yield break;
		if (www.error != null) {
			SetDefault(tex, sex);
		} else {
			tex.mainTexture = www.texture;
			tex.enabled = true;
		}
	}

	void SetDefault(UITexture tex, int sex)
	{
		tex.mainTexture = Resources.Load(defaultAvatar[sex == 1 ? 1 : 0], typeof(Texture2D)) as Texture2D;
		tex.enabled = true;
	}
}
