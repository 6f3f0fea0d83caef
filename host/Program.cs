// The start: starts the application, then serves the web services on 127.0.0.1 (port from the first argument,
// else TRAVELLER_PORT, else 8080), one call at a time.
using System;
using System.IO;
using System.Net;
using System.Text;

namespace Traveller.Host
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			// A command-line argument beats the environment variable, which beats 8080. The value
			// is not checked before it goes into the prefix.
			string port = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("TRAVELLER_PORT") ?? "8080";
			Dispatcher.Start();
			var listener = new HttpListener();
			// Bound to the loopback address only.
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			Console.WriteLine("Traveller web services on http://127.0.0.1:" + port + "/");
			while (true)
			{
				// Blocks until a request arrives; the loop handles one request to completion
				// before taking the next.
				var ctx = listener.GetContext();
				string body = "";
				if (ctx.Request.HasEntityBody)
					using (var r = new StreamReader(ctx.Request.InputStream, ctx.Request.ContentEncoding ?? Encoding.UTF8)) body = r.ReadToEnd();
				string answer;
				int status;
				string type;
				try { answer = Dispatcher.Handle(ctx.Request.HttpMethod, ctx.Request.Url.AbsolutePath, ctx.Request.QueryString, body, out status, out type); }
				catch (Exception e) { answer = e.ToString(); status = 500; type = "text/plain; charset=utf-8"; }
				// Encoded as UTF-8 to match the charset in every content type Handle sets.
				var bytes = Encoding.UTF8.GetBytes(answer);
				ctx.Response.StatusCode = status;
				ctx.Response.ContentType = type;
				ctx.Response.ContentLength64 = bytes.Length;
				ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
				ctx.Response.Close();
				Console.WriteLine(ctx.Request.HttpMethod + " " + ctx.Request.Url.PathAndQuery + " " + status);
			}
		}
	}
}
