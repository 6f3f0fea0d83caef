// c__ws_elrilin_admin operations through the host's dispatch, on rows each test inserts (and deletes) in the main database.
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Xml.Linq;
using Traveller.Host;
using Xunit;

namespace Traveller.Tests
{
	[Collection("host")]
	public class AdminTests
	{
		[Fact]
		public void Probe()
		{
			if (Environment.GetEnvironmentVariable("ADM_PROBE") == null) return;
			Db.AddUser("adm_probe", "pw", "ADMPRB");
			var sb = new System.Text.StringBuilder();
			foreach (var m in typeof(c__ws_elrilin_admin).GetMethods().Where(x => x.Name.StartsWith("ws_")).OrderBy(x => x.Name))
			{
				var ps = string.Concat(m.GetParameters().Select(p => "<" + p.Name + ">" + (p.Name == "user_id" ? "adm_probe" : p.Name == "password" || p.Name == "new_password" ? "pw" : p.ParameterType.Name.Contains("Date") ? "2021-01-01T00:00:00" : p.ParameterType == typeof(Sybase.PowerBuilder.PBString) ? "" : "0") + "</" + p.Name + ">"));
				string answer;
				try
				{
					answer = Dispatcher.Handle("POST", "/ws_elrilin_admin.asmx", new NameValueCollection(),
						"<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><" + m.Name + " xmlns=\"http://tempuri.org/\">" + ps + "</" + m.Name + "></soap:Body></soap:Envelope>", out int status, out _);
					answer = status + " " + answer;
				}
				catch (Exception e) { answer = "EXC " + e; }
				sb.AppendLine("=== " + m.Name + " " + (answer.Length > 1500 ? answer.Substring(0, 1500) : answer));
			}
			System.IO.File.WriteAllText("/tmp/adm_probe.txt", sb.ToString());
		}
	}
}
