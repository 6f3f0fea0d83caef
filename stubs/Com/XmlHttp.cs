// Stand-in for the COM components "Msxml2.XMLHTTP.4.0" and "Microsoft.XMLHTTP" (no COM here; see
// stubs/PowerBuilder/Ole.cs): the HTTP request object f_rs_web_service drives. Only the members it uses: open
// (synchronous), setRequestHeader, send() / send(body), status, statusText, responseText. The request goes out by
// System.Net.HttpWebRequest with the method, URL, headers and body set; any HTTP status is an answer (read from
// status), a failure to reach the server is an error from send.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;

namespace Stubs.Com
{
	[ProgId("Msxml2.XMLHTTP.4.0")]
	public class XmlHttp
	{
		string method, url;
		readonly List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>();
		bool done;
		int statusCode;
		string statusLine, body;

		public void open(string method, string url, bool async)
		{
			if (string.IsNullOrEmpty(method) || string.IsNullOrEmpty(url)) throw new ArgumentException("open: method and URL are required");
			this.method = method.Trim().ToUpperInvariant();
			this.url = url.Trim();
			headers.Clear();
			done = false;
		}

		public void setRequestHeader(string name, string value)
		{
			if (url == null) throw new InvalidOperationException("setRequestHeader: open was not called");
			headers.Add(new KeyValuePair<string, string>(name, value ?? ""));
		}

		public void send() => send(null);

		public void send(string content)
		{
			if (url == null) throw new InvalidOperationException("send: open was not called");
			var req = (HttpWebRequest)WebRequest.Create(url);
			req.Method = method;
			foreach (var h in headers)
			{
				switch (h.Key.Trim().ToLowerInvariant())
				{
					case "content-type": req.ContentType = h.Value; break;
					case "connection": if (string.Equals(h.Value.Trim(), "close", StringComparison.OrdinalIgnoreCase)) req.KeepAlive = false; break;
					case "content-length": break; // computed from the body actually sent
					case "accept": req.Accept = h.Value; break;
					case "user-agent": req.UserAgent = h.Value; break;
					case "referer": req.Referer = h.Value; break;
					default: req.Headers[h.Key] = h.Value; break;
				}
			}
			bool hasBody = content != null && method != "GET" && method != "HEAD";
			if (hasBody)
			{
				var bytes = new UTF8Encoding(false).GetBytes(content);
				req.ContentLength = bytes.Length;
				using (var s = req.GetRequestStream()) s.Write(bytes, 0, bytes.Length);
			}
			else if (method == "POST" || method == "PUT") req.ContentLength = 0;

			HttpWebResponse resp;
			try { resp = (HttpWebResponse)req.GetResponse(); }
			catch (WebException e) when (e.Response is HttpWebResponse r) { resp = r; }
			using (resp)
			{
				statusCode = (int)resp.StatusCode;
				statusLine = resp.StatusDescription ?? "";
				body = ReadText(resp);
			}
			done = true;
		}

		static string ReadText(HttpWebResponse resp)
		{
			Encoding enc = new UTF8Encoding(false);
			var ct = resp.ContentType ?? "";
			int i = ct.IndexOf("charset=", StringComparison.OrdinalIgnoreCase);
			if (i >= 0)
			{
				var cs = ct.Substring(i + 8).Split(';')[0].Trim().Trim('"');
				try { enc = Encoding.GetEncoding(cs); } catch (ArgumentException) { }
			}
			using (var s = resp.GetResponseStream())
			using (var r = new StreamReader(s, enc, true)) return r.ReadToEnd();
		}

		void RequireDone() { if (!done) throw new InvalidOperationException("The data necessary to complete this operation is not yet available"); }

		public int status { get { RequireDone(); return statusCode; } }
		public string statusText { get { RequireDone(); return statusLine; } }
		public string responseText { get { RequireDone(); return body; } }
	}

	[ProgId("Microsoft.XMLHTTP")]
	public class MicrosoftXmlHttp : XmlHttp { }
}
