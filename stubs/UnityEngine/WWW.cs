// Stand-in for Unity's WWW: a real GET, http(s) through HttpClient and file:// from the disk. It can
// be yielded by a coroutine, which resumes once the request is done.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : YieldInstruction
	{
		private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
		private readonly Task<byte[]> request;

		public WWW(string url)
		{
			this.url = url;
			request = Get(url);
		}

		public string url { get; private set; }
		public bool isDone { get { return request.IsCompleted; } }

		public string error {
			get {
				if (!request.IsCompleted)
					return null;
				return request.IsFaulted ? request.Exception.GetBaseException().Message : string.Empty;
			}
		}

		public byte[] bytes { get { return isDone && !request.IsFaulted ? request.Result : new byte[0]; } }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }
		public Texture2D texture { get { return new Texture2D(bytes) { name = url }; } }

		private static async Task<byte[]> Get(string url)
		{
			Uri uri = new Uri(url);
			if (uri.IsFile)
				return await File.ReadAllBytesAsync(uri.LocalPath);
			using (HttpResponseMessage response = await client.GetAsync(uri)) {
				response.EnsureSuccessStatusCode();
				return await response.Content.ReadAsByteArrayAsync();
			}
		}
	}
}
