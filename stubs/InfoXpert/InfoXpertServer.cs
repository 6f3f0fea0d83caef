// Stand-in for the InfoXpert document web service (no InfoXpert here): a small HTTP server on 127.0.0.1, started in
// process (the tests) or as a program (Main: port, user, password, documents folder), answering the GET calls
// nvo_infoxpert and f_rs_infoxpert_login make through f_rs_web_service: AuthenticateUser, Search, GetNextSearchPage,
// AddPropertySetRow, GetPropertySets and UpdatePropertySetRow, from the documents and property-set rows it keeps in
// memory. The files of a documents folder become documents 1, 2, … (by file name), each described and keyworded by
// the words of its file name without the extension, whose bytes a GET of any path ending in ~D{id} answers (the
// document URLs the callers build from InfoXpertAppURL and InfoXpertViewPath).
// Answers are <response success="true|false" ...> elements in the forms the callers pick apart by position:
// the ticket as ticket="…", a search page as <document Attr="…" …></document> elements (the document's own
// attributes only: the callers' loop over a <Propertysets> block never ends on a row that holds a space), and a
// document's property sets as <propertyset Name="…"><propertyrow RowNbr="n" Field="value"/></propertyset>.
// The callers URL-encode only the login's user id and password; the other arguments (XML criteria in the query
// string) go as written. The request line is taken as the client sent it and each argument runs to the next '&'.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace Stubs.InfoXpert
{
	public sealed class InfoXpertServer : IDisposable
	{
		public sealed class Document
		{
			public string Id, Name, Description, Keywords = "", File;
			/// <summary>Property-set rows: set name, row number, field values.</summary>
			public readonly List<(string Set, int Row, Dictionary<string, string> Fields)> Rows = new List<(string, int, Dictionary<string, string>)>();
		}

		readonly TcpListener listener;
		readonly Thread thread;
		readonly string user, password;
		readonly object gate = new object();
		readonly Dictionary<string, Document> documents = new Dictionary<string, Document>();
		readonly Dictionary<string, List<Document>> searches = new Dictionary<string, List<Document>>();
		readonly HashSet<string> tickets = new HashSet<string>();

		/// <summary>The web service's base URL (the DocMgmt InfoXpertWSURL setting): http://127.0.0.1:port/InfoXpert.</summary>
		public string Url => "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/InfoXpert";

		/// <summary>The calls received, as "Operation arguments" lines.</summary>
		public readonly List<string> Calls = new List<string>();

		public InfoXpertServer(string user, string password, int port = 0, string folder = null)
		{
			this.user = user;
			this.password = password;
			if (folder != null)
				foreach (var f in Directory.GetFiles(folder).OrderBy(f => f, StringComparer.Ordinal))
					Add((documents.Count + 1).ToString(), Path.GetFileName(f), Path.GetFileNameWithoutExtension(f), Path.GetFileNameWithoutExtension(f)).File = f;
			listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			thread = new Thread(Serve) { IsBackground = true, Name = "InfoXpert stand-in" };
			thread.Start();
		}

		public Document Add(string id, string name, string description, string keywords = "")
		{
			var d = new Document { Id = id, Name = name, Description = description, Keywords = keywords };
			lock (gate) documents[id] = d;
			return d;
		}

		public Document Find(string id) { lock (gate) return documents.TryGetValue(id, out var d) ? d : null; }

		public void Dispose() => listener.Stop();

		/// <summary>The program: InfoXpert.exe port user password [documents folder]; serves until stopped.</summary>
		static void Main(string[] args)
		{
			if (args.Length < 3) { Console.Error.WriteLine("usage: InfoXpert.exe port user password [documents folder]"); Environment.Exit(2); }
			var server = new InfoXpertServer(args[1], args[2], int.Parse(args[0]), args.Length > 3 ? args[3] : null);
			Console.WriteLine("InfoXpert stand-in on " + server.Url + ", " + server.documents.Count + " documents");
			Thread.Sleep(Timeout.Infinite);
		}

		void Serve()
		{
			while (true)
			{
				TcpClient client;
				try { client = listener.AcceptTcpClient(); }
				catch (Exception e) when (e is SocketException || e is ObjectDisposedException || e is InvalidOperationException) { return; }
				using (client)
				{
					try { Handle(client.GetStream()); }
					catch (Exception e) when (e is IOException || e is SocketException) { }
				}
			}
		}

		void Handle(NetworkStream stream)
		{
			var head = new StringBuilder();
			while (!head.ToString().EndsWith("\r\n\r\n"))
			{
				int b = stream.ReadByte();
				if (b < 0) return;
				head.Append((char)b);
			}
			var lines = head.ToString().Split(new[] { "\r\n" }, StringSplitOptions.None);
			int length = 0;
			foreach (var h in lines.Skip(1))
				if (h.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) int.TryParse(h.Substring(15).Trim(), out length);
			var body = new byte[length];
			for (int read = 0; read < length;) { int n = stream.Read(body, read, length - read); if (n <= 0) break; read += n; }

			// The request target runs from the first space to the last " HTTP/" (kept whole should it hold spaces).
			int sp = lines[0].IndexOf(' '), ver = lines[0].LastIndexOf(" HTTP/", StringComparison.Ordinal);
			var target = sp < 0 ? "/" : ver > sp ? lines[0].Substring(sp + 1, ver - sp - 1) : lines[0].Substring(sp + 1);
			int q = target.IndexOf('?');
			string path = Uri.UnescapeDataString(q < 0 ? target : target.Substring(0, q));
			var args = Arguments(q < 0 ? "" : target.Substring(q + 1));
			string op = path.TrimEnd('/').Split('/').Last();

			int status = 200;
			string answer;
			byte[] content = null;
			lock (gate)
			{
				Calls.Add(op + " " + string.Join("&", args.Select(a => a.Key + "=" + a.Value)));
				switch (op)
				{
					case "AuthenticateUser": answer = Authenticate(args); break;
					case "Search": answer = Ticketed(args) ?? Search(args); break;
					case "GetNextSearchPage": answer = Ticketed(args) ?? NextPage(args); break;
					case "AddPropertySetRow": answer = Ticketed(args) ?? AddRow(args); break;
					case "GetPropertySets": answer = Ticketed(args) ?? PropertySets(args); break;
					case "UpdatePropertySetRow": answer = Ticketed(args) ?? UpdateRow(args); break;
					default:
						if (op.StartsWith("~D") && documents.TryGetValue(op.Substring(2), out var doc) && doc.File != null) { answer = null; content = File.ReadAllBytes(doc.File); break; }
						status = 404; answer = "<response success=\"false\" error=\"unknown operation " + X(op) + "\"/>"; break;
				}
			}
			content = content ?? Encoding.UTF8.GetBytes(answer);
			var reply = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + (status == 200 ? " OK" : " Not Found") +
				"\r\nContent-Type: " + (answer == null ? "application/octet-stream" : "text/xml; charset=utf-8") + "\r\nContent-Length: " + content.Length + "\r\nConnection: close\r\n\r\n");
			stream.Write(reply, 0, reply.Length);
			stream.Write(content, 0, content.Length);
		}

		/// <summary>Query arguments: name=value pairs split at '&amp;' (values unescaped).</summary>
		static Dictionary<string, string> Arguments(string query)
		{
			var d = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			foreach (var part in query.Split('&'))
			{
				if (part.Length == 0) continue;
				int eq = part.IndexOf('=');
				string name = Uri.UnescapeDataString(eq < 0 ? part : part.Substring(0, eq));
				string value = eq < 0 ? "" : Uri.UnescapeDataString(part.Substring(eq + 1));
				d[name] = value;
			}
			return d;
		}

		static string Arg(Dictionary<string, string> a, string name) => a.TryGetValue(name, out var v) ? v : "";
		static string X(string s) => SecurityElement.Escape(s ?? "");
		static string Fail(string error) => "<response success=\"false\" error=\"" + X(error) + "\"/>";

		string Ticketed(Dictionary<string, string> a) => tickets.Contains(Arg(a, "AuthenticationTicket")) ? null : Fail("invalid authentication ticket");

		string Authenticate(Dictionary<string, string> a)
		{
			if (Arg(a, "UID") != user || Arg(a, "PWD") != password) return Fail("invalid user name or password");
			var ticket = "IX" + Guid.NewGuid().ToString("N");
			tickets.Add(ticket);
			return "<response success=\"true\" ticket=\"" + ticket + "\"/>";
		}

		/// <summary>Document by the Path argument, ~D{id}.</summary>
		Document ByPath(Dictionary<string, string> a)
		{
			var p = Arg(a, "Path");
			return p.StartsWith("~D") && documents.TryGetValue(p.Substring(2), out var d) ? d : null;
		}

		string Search(Dictionary<string, string> a)
		{
			XElement criteria;
			try { criteria = XElement.Parse(Arg(a, "xmlcriteria")); }
			catch (Exception e) when (e is System.Xml.XmlException) { return Fail("bad xmlcriteria: " + e.Message); }
			var found = documents.Values.Where(d => criteria.Elements("ITEM").All(item => Matches(d, item))).OrderBy(d => d.Name, StringComparer.OrdinalIgnoreCase).ToList();
			searches[Arg(a, "AuthenticationTicket")] = found;
			return "<response success=\"true\" count=\"" + found.Count + "\"/>";
		}

		static bool Matches(Document d, XElement item)
		{
			string value = (string)item.Attribute("VALUE") ?? "";
			switch (((string)item.Attribute("NAME") ?? "").ToUpperInvariant())
			{
				case "DOCUMENTNAME": return Like(d.Name, value);
				case "DOCUMENTID": return d.Id == value;
				case "KEYWORDS": return (" " + d.Keywords + " ").IndexOf(value, StringComparison.OrdinalIgnoreCase) >= 0;
				case "PROPERTYSETNAME":
					return d.Rows.Any(r => string.Equals(r.Set, value, StringComparison.OrdinalIgnoreCase) && item.Elements("ATTR").All(attr =>
					{
						string field = (string)attr.Attribute("NAME"), want = (string)attr.Attribute("VALUE") ?? "";
						var have = r.Fields.FirstOrDefault(f => string.Equals(f.Key, field, StringComparison.OrdinalIgnoreCase)).Value;
						if (have == null) return false;
						return string.Equals((string)attr.Attribute("OPERATOR"), "LIKE", StringComparison.OrdinalIgnoreCase) ? Like(have, want) : string.Equals(have, want, StringComparison.OrdinalIgnoreCase);
					}));
				default: return false;
			}
		}

		/// <summary>Case-insensitive match with * and % as wildcards; without one, a prefix match.</summary>
		static bool Like(string text, string pattern)
		{
			if (pattern.IndexOfAny(new[] { '*', '%' }) < 0) pattern += "*";
			var re = "^" + string.Join(".*", pattern.Split('*', '%').Select(System.Text.RegularExpressions.Regex.Escape)) + "$";
			return System.Text.RegularExpressions.Regex.IsMatch(text ?? "", re, System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
		}

		/// <summary>The whole result of the ticket's last search as one (last) page.</summary>
		string NextPage(Dictionary<string, string> a)
		{
			var ticket = Arg(a, "AuthenticationTicket");
			if (!searches.TryGetValue(ticket, out var found)) return Fail("no search");
			searches.Remove(ticket);
			var sb = new StringBuilder("<response success=\"true\" LastPage=\"true\">");
			foreach (var d in found)
				sb.Append("<document DocumentID=\"").Append(X(d.Id)).Append("\" Name=\"").Append(X(d.Name)).Append("\" Description=\"").Append(X(d.Description)).Append("\"></document>");
			return sb.Append("</response>").ToString();
		}

		/// <summary>The rows of an xmlpset argument: &lt;Propertysets&gt;&lt;propertyset NAME&gt;&lt;propertyrow field="value" …/&gt;.</summary>
		static IEnumerable<(string Set, Dictionary<string, string> Fields)> Rows(Dictionary<string, string> a)
		{
			var xml = XElement.Parse(Arg(a, "xmlpset"));
			foreach (var set in xml.Elements().Where(e => e.Name.LocalName.Equals("propertyset", StringComparison.OrdinalIgnoreCase)))
			{
				string name = set.Attributes().FirstOrDefault(at => at.Name.LocalName.Equals("NAME", StringComparison.OrdinalIgnoreCase))?.Value ?? "";
				foreach (var row in set.Elements())
					yield return (name, row.Attributes().ToDictionary(at => at.Name.LocalName, at => at.Value, StringComparer.OrdinalIgnoreCase));
			}
		}

		string AddRow(Dictionary<string, string> a)
		{
			var d = ByPath(a);
			if (d == null) return Fail("document not found: " + Arg(a, "Path"));
			try
			{
				foreach (var (set, fields) in Rows(a))
					d.Rows.Add((set, d.Rows.Where(r => r.Set == set).Select(r => r.Row).DefaultIfEmpty(0).Max() + 1, fields));
			}
			catch (System.Xml.XmlException e) { return Fail("bad xmlpset: " + e.Message); }
			return "<response success=\"true\"/>";
		}

		string UpdateRow(Dictionary<string, string> a)
		{
			var d = ByPath(a);
			if (d == null) return Fail("document not found: " + Arg(a, "Path"));
			try
			{
				foreach (var (set, fields) in Rows(a))
				{
					if (!fields.TryGetValue("RowNbr", out var nbr)) return Fail("no RowNbr");
					var row = d.Rows.FirstOrDefault(r => r.Set == set && r.Row.ToString() == nbr);
					if (row.Fields == null) return Fail("no row " + nbr);
					foreach (var f in fields.Where(f => !f.Key.Equals("RowNbr", StringComparison.OrdinalIgnoreCase))) row.Fields[f.Key] = f.Value;
				}
			}
			catch (System.Xml.XmlException e) { return Fail("bad xmlpset: " + e.Message); }
			return "<response success=\"true\"/>";
		}

		string PropertySets(Dictionary<string, string> a)
		{
			var d = ByPath(a);
			if (d == null) return Fail("document not found: " + Arg(a, "Path"));
			var sb = new StringBuilder("<response success=\"true\">");
			foreach (var set in d.Rows.GroupBy(r => r.Set))
			{
				sb.Append("<propertyset Name=\"").Append(X(set.Key)).Append("\">");
				foreach (var r in set)
				{
					sb.Append("<propertyrow RowNbr=\"").Append(r.Row).Append('"');
					foreach (var f in r.Fields) sb.Append(' ').Append(f.Key).Append("=\"").Append(X(f.Value)).Append('"');
					sb.Append("/>");
				}
				sb.Append("</propertyset>");
			}
			return sb.Append("</response>").ToString();
		}
	}
}
