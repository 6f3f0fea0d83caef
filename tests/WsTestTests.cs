// The services' ws_test operations through the host's dispatch, by GET and by SOAP; unknown names answer 404.
using System.Collections.Specialized;
using System.Linq;
using System.Xml.Linq;
using Traveller.Host;
using Xunit;

namespace Traveller.Tests
{
	/// <summary>
	/// Dispatch goes through the one started host, so this class shares its collection.
	/// </summary>
	[Collection("host")]
	public class WsTestTests
	{
		static readonly XNamespace Tns = "http://tempuri.org/";
		static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";

		/// <summary>
		/// The collection stands for the parsed query string; status is the HTTP status the
		/// dispatch chose.
		/// </summary>
		internal static string Get(string path, NameValueCollection query, out int status) =>
			Dispatcher.Handle("GET", path, query, "", out status, out _);

		/// <summary>
		/// The parameters become child elements of the operation element, in the tempuri namespace,
		/// inside a SOAP envelope posted to /service.asmx.
		/// </summary>
		internal static string Post(string service, string op, string parameters, out int status) =>
			Dispatcher.Handle("POST", "/" + service + ".asmx",
				new NameValueCollection(),
				"<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" +
				"<" + op + " xmlns=\"http://tempuri.org/\">" + parameters + "</" + op + "></soap:Body></soap:Envelope>",
				out status, out _);

		/// <summary>
		/// ws_test takes parameters named user and pass.
		/// </summary>
		static NameValueCollection UserPass() => new NameValueCollection { { "user", "ab" }, { "pass", "cd" } };

		/// <summary>
		/// The result sits at Body, then {op}Response, then {op}Result, all in the tempuri
		/// namespace except Body.
		/// </summary>
		static string SoapResult(string answer, string op)
		{
			var body = XDocument.Parse(answer).Root.Element(Soap + "Body");
			return body.Element(Tns + (op + "Response")).Element(Tns + (op + "Result")).Value;
		}

		[Fact]
		public void Request_ws_test_answers_user_and_pass_by_GET_and_SOAP()
		{
			var got = XDocument.Parse(Get("/ws_elrilin_request.asmx/ws_test", UserPass(), out int status));
			Assert.Equal(200, status);
			// By GET the answer is a bare string element in the tempuri namespace, holding user
			// and pass joined by one space.
			Assert.Equal(Tns + "string", got.Root.Name);
			Assert.Equal("ab cd", got.Root.Value);

			var posted = Post("ws_elrilin_request", "ws_test", "<user>ab</user><pass>cd</pass>", out status);
			Assert.Equal(200, status);
			Assert.Equal("ab cd", SoapResult(posted, "ws_test"));
		}

		[Fact]
		public void Action_ws_test_joins_user_and_pass_with_one_space()
		{
			var posted = Post("ws_elrilin_action", "ws_test", "<user>bob</user><pass>x1</pass>", out int status);
			Assert.Equal(200, status);
			Assert.Equal("bob x1", SoapResult(posted, "ws_test"));

			var got = XDocument.Parse(Get("/ws_elrilin_action.asmx/ws_test", UserPass(), out status));
			Assert.Equal(200, status);
			Assert.Equal("ab cd", got.Root.Value);
		}

		[Fact]
		public void Unknown_operation_or_service_answers_404()
		{
			// An unknown operation answers 404 by GET and by SOAP alike, and so does an unknown
			// service.
			Get("/ws_elrilin_request.asmx/ws_no_such_operation", UserPass(), out int status);
			Assert.Equal(404, status);
			Post("ws_elrilin_request", "ws_no_such_operation", "", out status);
			Assert.Equal(404, status);
			Get("/ws_no_such_service.asmx/ws_test", UserPass(), out status);
			Assert.Equal(404, status);
		}

		[Fact]
		public void Missing_or_unconvertible_parameter_answers_400()
		{
			// "abc" cannot convert to the numeric request_id, and a missing pass fails the same
			// way. Both give 400 before any operation runs.
			Get("/ws_elrilin_request.asmx/ws_get_request_details", new NameValueCollection { { "user_id", "ab" }, { "password", "cd" }, { "request_id", "abc" } }, out int bad);
			Assert.Equal(400, bad);
			Get("/ws_elrilin_request.asmx/ws_test", new NameValueCollection { { "user", "ab" } }, out int status);
			Assert.Equal(400, status);
			Post("ws_elrilin_request", "ws_test", "<user>ab</user>", out status);
			Assert.Equal(400, status);
		}
	}
}
