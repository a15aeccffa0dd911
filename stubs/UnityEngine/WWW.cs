// Stand-in for the Unity engine (UnityEngine.WWW, WWWForm): a web request sent with System.Net.Http in
// the background; isDone turns true when the answer is in, so a coroutine that yields it resumes then.
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		internal readonly List<(string field, byte[] data, string fileName, string mimeType)> files = new List<(string, byte[], string, string)>();

		public void AddField(string fieldName, string value)
		{
			fields.Add(new KeyValuePair<string, string>(fieldName, value));
		}

		public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
		{
			files.Add((fieldName, contents, fileName, mimeType));
		}

		// Form fields URL-encoded, or multipart when there are files, as Unity sends them.
		internal HttpContent ToContent()
		{
			if (files.Count == 0)
				return new FormUrlEncodedContent(fields);
			MultipartFormDataContent content = new MultipartFormDataContent();
			foreach (KeyValuePair<string, string> f in fields)
				content.Add(new StringContent(f.Value), f.Key);
			foreach (var f in files)
			{
				ByteArrayContent data = new ByteArrayContent(f.data);
				data.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(f.mimeType);
				content.Add(data, f.field, f.fileName);
			}
			return content;
		}
	}

	public sealed class WWW
	{
		static readonly HttpClient client = new HttpClient();
		readonly Task task;
		byte[] body;
		string errorText;

		// A GET of the url.
		public WWW(string url)
		{
			task = Send(() => new HttpRequestMessage(HttpMethod.Get, url));
		}

		// A POST of the form to the url; a null form throws, as in Unity.
		public WWW(string url, WWWForm form)
		{
			HttpContent content = form.ToContent();
			task = Send(() => new HttpRequestMessage(HttpMethod.Post, url) { Content = content });
		}

		// A url that is not an address ends in an error, as a failed request does.
		async Task Send(System.Func<HttpRequestMessage> makeRequest)
		{
			try
			{
				using (HttpResponseMessage response = await client.SendAsync(makeRequest()).ConfigureAwait(false))
				{
					body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
					if (!response.IsSuccessStatusCode)
						errorText = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (System.Exception e)
			{
				body = new byte[0];
				errorText = e.Message;
			}
		}

		public bool isDone
		{
			get { return task.IsCompleted; }
		}

		// Null unless the request failed.
		public string error
		{
			get { return isDone ? errorText : null; }
		}

		public float progress
		{
			get { return isDone ? 1f : 0f; }
		}

		public float uploadProgress
		{
			get { return isDone ? 1f : 0f; }
		}

		// The answer as a texture (its size read from a PNG header; nothing is decoded).
		public Texture2D texture
		{
			get { return Texture2D.FromImage(isDone ? body : new byte[0]); }
		}
	}
}
