// Shared by the operation tests: SQL on the stand-in databases, a login the code accepts, and calls through the
// host's dispatch with the answer parsed.
using System;
using System.Collections.Specialized;
using System.Data.Odbc;
using System.Linq;
using System.Xml.Linq;
using Traveller.Host;
using Xunit;

namespace Traveller.Tests
{
	public static class Db
	{
		public static readonly XNamespace Tns = "http://tempuri.org/";
		static string Connect(string database) => "Driver={PostgreSQL Unicode};Server=127.0.0.1;Port=5432;Database=" + database + ";Uid=traveller;Pwd=traveller;";

		/// <summary>Runs SQL on a database (main by default); values are positional ? parameters.</summary>
		public static int Sql(string sql, params object[] values) => On("elrilin", sql, values);

		public static int On(string database, string sql, params object[] values)
		{
			using (var c = new OdbcConnection(Connect(database)))
			{
				c.Open();
				using (var cmd = Command(c, sql, values)) return cmd.ExecuteNonQuery();
			}
		}

		/// <summary>The first column of the first row, or null.</summary>
		public static object Scalar(string sql, params object[] values)
		{
			using (var c = new OdbcConnection(Connect("elrilin")))
			{
				c.Open();
				using (var cmd = Command(c, sql, values))
				{
					var r = cmd.ExecuteScalar();
					return r is DBNull ? null : r;
				}
			}
		}

		static OdbcCommand Command(OdbcConnection c, string sql, object[] values)
		{
			var cmd = new OdbcCommand(sql, c);
			foreach (var v in values) cmd.Parameters.AddWithValue("p" + cmd.Parameters.Count, v ?? DBNull.Value);
			return cmd;
		}

		/// <summary>A login f_check_login accepts: a pb_user row and an active sr_responsible row.</summary>
		public static void AddUser(string user, string pass, string code, string securityGroup = "ADMIN")
		{
			Sql("delete from pb_user where login_id = ?", user);
			Sql("delete from sr_responsible where responsible_code = ?", code);
			Sql("insert into pb_user (login_id, password, active_flag) values (?, ?, 'A')", user, pass);
			Sql("insert into sr_responsible (responsible_code, user_id, surname, given_names, security_group, terminate_ind) values (?, ?, 'Tester', 'Tess', ?, 'N')", code, user, securityGroup);
		}

		/// <summary>GET /service.asmx/op?query; asserts 200 and gives the result element.</summary>
		public static XElement Get(string service, string op, NameValueCollection query)
		{
			var answer = Dispatcher.Handle("GET", "/" + service + ".asmx/" + op, query, "", out int status, out _);
			Assert.True(status == 200, answer);
			return XDocument.Parse(answer).Root;
		}

		/// <summary>SOAP POST of op with the given parameter elements; asserts 200 and gives the {op}Result element.</summary>
		public static XElement Soap(string service, string op, string parameters)
		{
			var answer = Dispatcher.Handle("POST", "/" + service + ".asmx", new NameValueCollection(),
				"<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" +
				"<" + op + " xmlns=\"http://tempuri.org/\">" + parameters + "</" + op + "></soap:Body></soap:Envelope>",
				out int status, out _);
			Assert.True(status == 200, answer);
			return XDocument.Parse(answer).Descendants(Tns + (op + "Result")).Single();
		}

		/// <summary>The text of the first descendant of that name.</summary>
		public static string Field(XElement e, string name) => e.Descendants(Tns + name).FirstOrDefault()?.Value;
	}
}
