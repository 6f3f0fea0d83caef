// The COM stand-ins (stubs/Com) as the code drives them: base64 text in a read operation's answer, mail sent by SMTP
// to a listener the test runs, and f_rs_web_service's HTTP calls to a listener the test runs. Rows in the range
// 950000-959999, codes EXT.., users ext..; shared settings (sr_parameters, sr_elrilin_ini) are set for the test's
// duration and restored.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Sybase.PowerBuilder;
using Xunit;

namespace Traveller.Tests
{
	/// <summary>
	/// Joining the "host" collection shares one started host with the other test classes, so these
	/// tests never run in parallel with them.
	/// </summary>
	[Collection("host")]
	public class ComTests
	{
		[Fact]
		public void Request_comments_answer_the_stored_text_in_base64()
		{
			// The text mixes quotes, angle brackets, an ampersand and a non-ASCII letter, which
			// XML escaping or a single-byte encoding would alter. An exact round trip through
			// base64 and UTF-8 therefore shows that the stored text comes back byte for byte.
			const string text = "Fence down near the \"old\" gate <north> & über-quick fix needed";
			Db.AddUser("ext_b64", "pw1", "EXTB64");
			// Deleting first clears rows left by an interrupted earlier run, so the inserts below
			// do not meet existing keys.
			Db.Sql("delete from sr_comments where key_code = 950001");
			Db.Sql("delete from sr_requests where request_id = 950001");
			Db.Sql("insert into sr_requests (request_id, responsible_code, finalised_ind) values (950001, 'EXTB64', 'N')");
			// The comment text is bound as a ? parameter rather than spliced into the SQL, so its
			// quotes reach the column as written.
			Db.Sql("insert into sr_comments (key_id, key_code, key_class, key_type, key_time, responsible_code, comment_txt) values (950001, 950001, 'R', 'G', '2026-01-02 03:04:05', 'EXTB64', ?)", text);
			try
			{
				// Db.Get goes through the host's dispatch with the login made by AddUser, and it
				// asserts status 200 before the answer is parsed.
				var r = Db.Get("ws_elrilin_request", "ws_get_request_comments", new NameValueCollection { { "user_id", "ext_b64" }, { "password", "pw1" }, { "request_id", "950001" } });
				var comment = Db.Field(r, "comment");
				Assert.Equal(text, Encoding.UTF8.GetString(Convert.FromBase64String(comment)));
			}
			finally
			{
				// Comments are removed before their request, the reverse of the insert order.
				Db.Sql("delete from sr_comments where key_code = 950001");
				Db.Sql("delete from sr_requests where request_id = 950001");
			}
		}

		[Fact]
		public void Notifying_the_insurance_officer_mails_him_with_the_request_in_the_subject()
		{
			Db.AddUser("ext_ins", "pw2", "EXTINS");
			// The officer's mail_id becomes the recipient, which the RCPT TO check below looks
			// for.
			Db.Sql("update sr_responsible set mail_id = 'ext-officer@example.test' where responsible_code = 'EXTINS'");
			// Clean removes attachment rows, escalation-log rows and the request itself, so a
			// failed earlier run cannot add a second row to the count of 1 asserted below.
			Clean(950002);
			Db.Sql("insert into sr_requests (request_id, responsible_code, finalised_ind) values (950002, 'EXTINS', 'N')");
			// The listener takes a free port chosen by the OS, and that port is written into the
			// ASPEMAILSMTPPORT ini value below so the mail reaches this listener.
			var smtp = new SmtpListener();
			// Each setter changes a shared setting at once and returns an action that puts the old
			// value back. The list keeps these actions for the finally block, and profile_name is
			// set to the loopback address the listener binds.
			var saved = new List<Action>
			{
				Settings.SetParameter("profile_name", "127.0.0.1"),
				Settings.SetParameter("insurance_officer", "EXTINS"),
				Settings.SetIni("APPLICATION", "ASPEMAILSMTPPORT", smtp.Port.ToString()),
				Settings.SetIni("APPLICATION", "NOTIFYOFFICERSYSTEMFROMEMAIL", "ext-crm@example.test"),
				Settings.SetIni("APPLICATION", "SMTPAUTH", "N"),
			};
			try
			{
				var r = Db.Get("ws_elrilin_request", "ws_notify_insurance_officer", new NameValueCollection { { "user_id", "ext_ins" }, { "password", "pw2" }, { "request_id", "950002" } });
				Assert.Equal("0", Db.Field(r, "ws_status"));
				Assert.Equal("Notification sent to Insurance Officer", Db.Field(r, "ws_message"));
				// Received waits up to 20 seconds for the client's QUIT and gives the whole
				// session as one string, so the envelope commands and the Subject header can be
				// checked together.
				var mail = smtp.Received();
				Assert.Contains("RCPT TO:<ext-officer@example.test>", mail);
				Assert.Contains("MAIL FROM:<ext-crm@example.test>", mail);
				Assert.Contains("Subject: Elrilin Notification (950002) - Insurance Officer", mail);
				// Besides the mail, the operation must leave exactly one sr_new_attach row with
				// note code INSNOTE for the officer.
				Assert.Equal(1L, Convert.ToInt64(Db.Scalar("select count(*) from sr_new_attach where request_id = 950002 and note_code = 'INSNOTE' and officer_code = 'EXTINS'")));
			}
			finally
			{
				// The restores run in the opposite order to the changes, so each setting goes back
				// to the value it held before the test.
				saved.Reverse();
				foreach (var restore in saved) restore();
				smtp.Stop();
				Clean(950002);
			}
		}

		[Fact]
		public void Web_service_gets_and_posts_and_marks_an_answer_of_300_or_more_as_an_error()
		{
			// The using block stops the listener when the block ends, even after a failed
			// assertion.
			using (var http = new HttpServer())
			{
				Db.AddUser("ext_web", "pw3", "EXTWEB");
				// A fresh session is made current before the login check, so the connection it
				// opens belongs to that session.
				PBSessionBase.CurrentBase = new Sybase.PowerBuilder.Web.PBSession();
				Assert.True(c__f_check_login.f_check_login(new PBString("ext_web"), new PBString("pw3")).validated); // connects, as an operation does

				// Answer fixes the status and body that the next request receives; each call below
				// sets its own answer first.
				http.Answer(200, "<ok>got</ok>");
				var got = (string)c__f_rs_web_service.f_rs_web_service(new PBString("GET"), new PBString(http.Url + "find"), new PBString("?id=950003&q=a%20b"), new PBString(""), new PBString("GIS"));
				Assert.Equal("<ok>got</ok>", got);
				// Request keeps the method and the full target, so the query argument must arrive
				// appended to the URL unchanged, %20 included.
				Assert.Equal("GET /find?id=950003&q=a%20b", http.Request);

				http.Answer(201, "<ok>posted</ok>");
				var posted = (string)c__f_rs_web_service.f_rs_web_service(new PBString("POST"), new PBString(http.Url + "add"), new PBString(""), new PBString("<add id=\"950003\"/>"), new PBString("GIS"));
				Assert.Equal("<ok>posted</ok>", posted);
				Assert.Equal("POST /add", http.Request);
				Assert.Equal("<add id=\"950003\"/>", http.Body);
				// A POST sends an empty quoted SOAPAction and a text/xml content type; header
				// names were stored case-insensitively, so the lookups here match either casing.
				Assert.Equal("\"\"", http.Headers["SOAPAction"]);
				Assert.StartsWith("text/xml", http.Headers["Content-Type"]);

				http.Answer(404, "no such thing");
				var failed = (string)c__f_rs_web_service.f_rs_web_service(new PBString("GET"), new PBString(http.Url + "gone"), new PBString(""), new PBString(""), new PBString("GIS"));
				// Any status of 300 or more gives back the body prefixed by "errorResult ". This
				// holds for a GET answered 404 here and for a POST answered 500 below.
				Assert.Equal("errorResult no such thing", failed);

				http.Answer(500, "broken");
				var postFailed = (string)c__f_rs_web_service.f_rs_web_service(new PBString("POST"), new PBString(http.Url + "add"), new PBString(""), new PBString("<x/>"), new PBString("GIS"));
				Assert.Equal("errorResult broken", postFailed);

				// With no configuration section there is no component to create: the connection marker.
				var none = (string)c__f_rs_web_service.f_rs_web_service(new PBString("GET"), new PBString(http.Url), new PBString(""), new PBString(""), new PBString("OTHER"));
				Assert.Equal("<tns:errorResult Error Connecting to Web Service>", none);
			}
		}

		// ---- helpers --------------------------------------------------------------------------------------------

		static void Clean(int requestId)
		{
			// Attachment and escalation-log rows for the request go before the request row itself.
			Db.Sql("delete from sr_new_attach where request_id = ?", requestId);
			Db.Sql("delete from sr_escalate_log where request_id = ?", requestId);
			Db.Sql("delete from sr_requests where request_id = ?", requestId);
		}

		/// <summary>An HTTP server on 127.0.0.1 answering each request with the status and body last set.</summary>
		sealed class HttpServer : IDisposable
		{
			/// <summary>
			/// Port 0 lets the OS choose a free port; Url reads the chosen port back from
			/// LocalEndpoint after Start.
			/// </summary>
			readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			readonly Thread thread;
			/// <summary>
			/// These fields are volatile because the test thread writes them through Answer while
			/// the serving thread reads them.
			/// </summary>
			volatile int status = 200;
			volatile string answer = "";
			public string Url => "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/";
			/// <summary>
			/// The serving thread overwrites these three properties on every request, and the test
			/// reads them after its call returns.
			/// </summary>
			public string Request { get; private set; }
			public string Body { get; private set; }
			public Dictionary<string, string> Headers { get; private set; }

			public HttpServer()
			{
				listener.Start();
				// As a background thread, the server does not keep the test process alive.
				thread = new Thread(Serve) { IsBackground = true };
				thread.Start();
			}

			public void Answer(int code, string text) { status = code; answer = text; }

			void Serve()
			{
				try
				{
					while (true)
					{
						// One connection carries one request: the reply says Connection: close and
						// the stream is disposed afterwards.
						using (var client = listener.AcceptTcpClient())
						using (var stream = client.GetStream())
						{
							var head = new StringBuilder();
							// The head is read one byte at a time up to the blank line, so no body
							// byte is consumed early. A stream that closes ends the loop sooner.
							while (!head.ToString().EndsWith("\r\n\r\n"))
							{
								int b = stream.ReadByte();
								if (b < 0) break;
								head.Append((char)b);
							}
							var lines = head.ToString().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
							var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
							// Index 0 is the request line, so headers start at 1. A line without a
							// colon is skipped, and a repeated name keeps its last value.
							for (int i = 1; i < lines.Length; i++)
							{
								int c = lines[i].IndexOf(':');
								if (c > 0) headers[lines[i].Substring(0, c).Trim()] = lines[i].Substring(c + 1).Trim();
							}
							// The body length comes only from Content-Length; without that header
							// the body is read as empty.
							int length = headers.TryGetValue("Content-Length", out var l) ? int.Parse(l) : 0;
							var body = new byte[length];
							for (int read = 0; read < length;) read += stream.Read(body, read, length - read);
							// For "GET /find?id=950003 HTTP/1.1" the first two words give "GET
							// /find?id=950003". An empty head falls back to two empty words.
							var first = lines.Length > 0 ? lines[0].Split(' ') : new[] { "", "" };
							Request = first[0] + " " + first[1];
							Headers = headers;
							Body = Encoding.UTF8.GetString(body);
							var content = Encoding.UTF8.GetBytes(answer);
							// The reason phrase is the HttpStatusCode name of the number, so 404
							// is sent as "404 NotFound".
							var reply = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + " " + ((HttpStatusCode)status) + "\r\nContent-Type: text/xml; charset=utf-8\r\nContent-Length: " + content.Length + "\r\nConnection: close\r\n\r\n");
							stream.Write(reply, 0, reply.Length);
							stream.Write(content, 0, content.Length);
						}
					}
				}
				catch (SocketException) { }
				catch (ObjectDisposedException) { }
				catch (InvalidOperationException) { }
			}

			/// <summary>
			/// Stopping the listener makes the blocked AcceptTcpClient throw, and the catches in
			/// Serve then end the thread.
			/// </summary>
			public void Dispose() => listener.Stop();
		}
	}
}
