// Shared by the operation tests: SQL on the stand-in databases, a login the code accepts, and calls through the
// host's dispatch with the answer parsed.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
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

	/// <summary>Settings the code reads, changed for one test.</summary>
	public static class Settings
	{
		/// <summary>Sets a column of the single sr_parameters row; gives what puts it back.</summary>
		public static Action SetParameter(string column, string value)
		{
			var old = Db.Scalar("select " + column + " from sr_parameters");
			Db.Sql("update sr_parameters set " + column + " = ?", value);
			return () => Db.Sql("update sr_parameters set " + column + " = ?", old);
		}

		/// <summary>Sets an sr_elrilin_ini value (group and name upper case, as the code stores them); gives what puts it back.</summary>
		public static Action SetIni(string group, string name, string value)
		{
			bool existed = Convert.ToInt64(Db.Scalar("select count(*) from sr_elrilin_ini where ini_group = ? and ini_name = ?", group, name)) > 0;
			var old = Db.Scalar("select ini_data from sr_elrilin_ini where ini_group = ? and ini_name = ?", group, name);
			Db.Sql("delete from sr_elrilin_ini where ini_group = ? and ini_name = ?", group, name);
			Db.Sql("insert into sr_elrilin_ini (ini_group, ini_name, ini_data) values (?, ?, ?)", group, name, value);
			return () =>
			{
				Db.Sql("delete from sr_elrilin_ini where ini_group = ? and ini_name = ?", group, name);
				if (existed) Db.Sql("insert into sr_elrilin_ini (ini_group, ini_name, ini_data) values (?, ?, ?)", group, name, old);
			};
		}
	}

	/// <summary>An SMTP server on 127.0.0.1 for one session: 220/250/354/221, the commands and DATA collected.</summary>
public sealed class SmtpListener
	{
		readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		readonly Task<string> session;
		public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

		public SmtpListener()
		{
			listener.Start();
			session = Task.Run(() =>
			{
				var log = new StringBuilder();
				using (var client = listener.AcceptTcpClient())
				using (var stream = client.GetStream())
				using (var reader = new StreamReader(stream, Encoding.ASCII))
				using (var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
				{
					writer.WriteLine("220 ext.test ready");
					bool data = false;
					string line;
					while ((line = reader.ReadLine()) != null)
					{
						log.Append(line).Append('\n');
						if (data)
						{
							if (line == ".") { data = false; writer.WriteLine("250 queued"); }
							continue;
						}
						var verb = line.Split(' ')[0].ToUpperInvariant();
						if (verb == "DATA") { data = true; writer.WriteLine("354 go ahead"); }
						else if (verb == "QUIT") { writer.WriteLine("221 bye"); break; }
						else writer.WriteLine("250 ok");
					}
				}
				return log.ToString();
			});
		}

		/// <summary>The session's text (commands and message), once the client quit.</summary>
		public string Received()
		{
			Assert.True(session.Wait(TimeSpan.FromSeconds(20)), "no SMTP session");
			return session.Result;
		}

		public void Stop() => listener.Stop();
	}
}
