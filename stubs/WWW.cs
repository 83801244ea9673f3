// Stand-in for Unity's WWW: a real GET of an http:// or file:// URL in the background.
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		static readonly HttpClient http = new HttpClient();
		readonly Task<string> task;
		public WWW(string url)
		{
			task = url.StartsWith("file://") ? Task.Run(() => File.ReadAllText(new Uri(url).LocalPath)) : Task.Run(() => http.GetStringAsync(url));
		}
		public bool isDone => task.IsCompleted;
		public string text => task.IsCompletedSuccessfully ? task.Result : "";
		/// <summary>Null on success.</summary>
		public string error => task.IsFaulted ? task.Exception.InnerException.Message : null;
		/// <summary>Form-encodes the string.</summary>
		public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
	}
}
