// Part of the stand-in of the Unity engine: WWW (file paths and HTTP) and WWWForm.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// <summary>
	/// A plain path or file:// URL reads the file at once; http:// runs a GET (or a POST when there is data) on a
	/// background thread. bytes, text, error and responseHeaders are set before isDone turns true.
	/// </summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient(new HttpClientHandler { UseCookies = false, UseProxy = false });

		volatile bool done;
		byte[] data = new byte[0];

		public WWW(string url) : this(url, null, null)
		{
		}

		public WWW(string url, byte[] postData) : this(url, postData, null)
		{
		}

		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			responseHeaders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
			{
				Task.Run(() => Request(url, postData, headers));
				return;
			}
			string path = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? url.Substring(7) : url;
			try
			{
				data = File.ReadAllBytes(path);
			}
			catch (Exception e)
			{
				error = e.Message;
			}
			done = true;
		}

		async Task Request(string url, byte[] postData, Dictionary<string, string> headers)
		{
			try
			{
				HttpRequestMessage request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
				string contentType = "application/x-www-form-urlencoded";
				if (headers != null)
				{
					foreach (KeyValuePair<string, string> h in headers)
					{
						if (string.Equals(h.Key, "Content-Type", StringComparison.OrdinalIgnoreCase))
							contentType = h.Value;
						else
							request.Headers.TryAddWithoutValidation(h.Key, h.Value);
					}
				}
				if (postData != null)
				{
					request.Content = new ByteArrayContent(postData);
					request.Content.Headers.TryAddWithoutValidation("Content-Type", contentType);
				}
				using (HttpResponseMessage response = await client.SendAsync(request))
				{
					data = await response.Content.ReadAsByteArrayAsync();
					responseHeaders["STATUS"] = "HTTP/" + response.Version + " " + (int)response.StatusCode + " " + response.ReasonPhrase;
					foreach (KeyValuePair<string, IEnumerable<string>> h in response.Headers)
						responseHeaders[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
					foreach (KeyValuePair<string, IEnumerable<string>> h in response.Content.Headers)
						responseHeaders[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
					if (!response.IsSuccessStatusCode)
						error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				error = e.Message;
			}
			done = true;
		}

		public bool isDone { get { return done; } }

		/// <summary>null unless the request failed.</summary>
		public string error { get; private set; }

		public byte[] bytes { get { return data; } }

		public string text { get { return EngineHost.DecodeText(data); } }

		/// <summary>Header names upper-cased, looked up case-insensitively.</summary>
		public Dictionary<string, string> responseHeaders { get; private set; }
	}

	/// <summary>Fields sent as application/x-www-form-urlencoded; names and values are URL-encoded (UTF-8).</summary>
	public class WWWForm
	{
		readonly StringBuilder fields = new StringBuilder();

		public void AddField(string fieldName, string value)
		{
			if (fields.Length > 0)
				fields.Append('&');
			fields.Append(WebUtility.UrlEncode(fieldName)).Append('=').Append(WebUtility.UrlEncode(value ?? ""));
		}

		public void AddField(string fieldName, int i)
		{
			AddField(fieldName, i.ToString());
		}

		public byte[] data { get { return Encoding.UTF8.GetBytes(fields.ToString()); } }
	}
}
