// Stand-in for the COM component "Persits.MailSender" (no COM here; see stubs/PowerBuilder/Ole.cs): the SMTP mail
// object f_rs_send_mail drives. Only the members it uses: Reset, Host, Port, Username, Password, TLS, From,
// FromName, AddAddress, Subject, Body, Send. Send delivers one plain-text message by System.Net.Mail.SmtpClient
// to Host:Port, authenticating when Username is set, with STARTTLS when TLS is true.
// Mono's SmtpClient negotiates STARTTLS only up to TLS 1.0, which current servers refuse; so with TLS on, the
// message is still composed by SmtpClient (written to a scratch pickup folder) and then sent by the short SMTP
// exchange below over an SslStream that offers TLS 1.2.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Net.Security;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Authentication;
using System.Text;

namespace Stubs.Com
{
	[ProgId("Persits.MailSender")]
	public class MailSender
	{
		readonly List<string> to = new List<string>();

		public string Host { get; set; }
		public int Port { get; set; } = 25;
		public string Username { get; set; }
		public string Password { get; set; }
		public bool TLS { get; set; }
		public string From { get; set; }
		public string FromName { get; set; }
		public string Subject { get; set; }
		public string Body { get; set; }

		/// <summary>Back to a fresh object: no server settings, no sender, no recipients, no message.</summary>
		public void Reset()
		{
			Host = Username = Password = From = FromName = Subject = Body = null;
			Port = 25;
			TLS = false;
			to.Clear();
		}

		/// <summary>An empty address adds nothing: Send then fails for want of a recipient.</summary>
		public void AddAddress(string address)
		{
			if (!string.IsNullOrWhiteSpace(address)) to.Add(address.Trim());
		}

		public void Send()
		{
			if (string.IsNullOrWhiteSpace(Host)) throw new InvalidOperationException("Send: no SMTP host");
			if (to.Count == 0) throw new InvalidOperationException("Send: no recipients");
			if (string.IsNullOrWhiteSpace(From)) throw new InvalidOperationException("Send: no sender address");
			using (var msg = new MailMessage())
			{
				msg.From = string.IsNullOrEmpty(FromName) ? new MailAddress(From.Trim()) : new MailAddress(From.Trim(), FromName, Encoding.UTF8);
				foreach (var a in to) msg.To.Add(new MailAddress(a));
				msg.Subject = Subject ?? "";
				msg.SubjectEncoding = Encoding.UTF8;
				msg.Body = Body ?? "";
				msg.BodyEncoding = Encoding.UTF8;
				msg.IsBodyHtml = false;
				if (TLS) { SendStartTls(msg); return; }
				using (var smtp = new SmtpClient(Host.Trim(), Port))
				{
					smtp.DeliveryMethod = SmtpDeliveryMethod.Network;
					smtp.UseDefaultCredentials = false;
					if (!string.IsNullOrEmpty(Username)) smtp.Credentials = new NetworkCredential(Username, Password ?? "");
					smtp.Send(msg);
				}
			}
		}

		// ---- STARTTLS delivery --------------------------------------------------------------------------------

		void SendStartTls(MailMessage msg)
		{
			string text = Compose(msg);
			using (var tcp = new TcpClient())
			{
				tcp.ReceiveTimeout = tcp.SendTimeout = 100000;
				tcp.Connect(Host.Trim(), Port);
				Stream stream = tcp.GetStream();
				Expect(stream, 220);
				Command(stream, "EHLO " + Dns.GetHostName(), 250);
				Command(stream, "STARTTLS", 220);
				var ssl = new SslStream(stream, false, (o, cert, chain, errors) =>
					ServicePointManager.ServerCertificateValidationCallback?.Invoke(o, cert, chain, errors) ?? errors == SslPolicyErrors.None);
				ssl.AuthenticateAsClient(Host.Trim(), null, SslProtocols.Tls12 | SslProtocols.Tls11 | SslProtocols.Tls, false);
				stream = ssl;
				string ehlo = Command(stream, "EHLO " + Dns.GetHostName(), 250);
				if (!string.IsNullOrEmpty(Username))
				{
					if (ehlo.IndexOf("PLAIN", StringComparison.OrdinalIgnoreCase) >= 0)
						Command(stream, "AUTH PLAIN " + B64("\0" + Username + "\0" + (Password ?? "")), 235);
					else
					{
						Command(stream, "AUTH LOGIN", 334);
						Command(stream, B64(Username), 334);
						Command(stream, B64(Password ?? ""), 235);
					}
				}
				Command(stream, "MAIL FROM:<" + msg.From.Address + ">", 250);
				foreach (var a in msg.To) Command(stream, "RCPT TO:<" + a.Address + ">", 250, 251);
				Command(stream, "DATA", 354);
				var data = new StringBuilder();
				foreach (var line in text.Replace("\r\n", "\n").Split('\n')) data.Append(line.StartsWith(".") ? "." : "").Append(line).Append("\r\n");
				data.Append(".");
				Command(stream, data.ToString(), 250);
				try { Command(stream, "QUIT", 221); } catch (Exception) { }
			}
		}

		/// <summary>The message text as SmtpClient writes it.</summary>
		static string Compose(MailMessage msg)
		{
			var dir = Path.Combine(Path.GetTempPath(), "mailsender-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			try
			{
				using (var c = new SmtpClient("localhost") { DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory, PickupDirectoryLocation = dir })
					c.Send(msg);
				var text = File.ReadAllText(Directory.GetFiles(dir)[0], Encoding.ASCII);
				// Drop envelope lines some SmtpClient versions put at the top of a pickup file.
				while (text.StartsWith("X-Sender:") || text.StartsWith("X-Receiver:")) text = text.Substring(text.IndexOf('\n') + 1);
				return text.TrimEnd('\r', '\n');
			}
			finally { try { Directory.Delete(dir, true); } catch (Exception) { } }
		}

		static string B64(string s) => Convert.ToBase64String(Encoding.UTF8.GetBytes(s));

		static string Command(Stream s, string line, params int[] ok)
		{
			var b = Encoding.UTF8.GetBytes(line + "\r\n");
			s.Write(b, 0, b.Length);
			s.Flush();
			return Expect(s, ok);
		}

		/// <summary>Reads one (possibly multi-line) reply; a code not in ok is an SmtpException.</summary>
		static string Expect(Stream s, params int[] ok)
		{
			var all = new StringBuilder();
			while (true)
			{
				var line = new StringBuilder();
				int c;
				while ((c = s.ReadByte()) >= 0 && c != '\n') if (c != '\r') line.Append((char)c);
				if (c < 0 && line.Length == 0) throw new SmtpException("SMTP server closed the connection");
				all.Append(line).Append('\n');
				if (line.Length < 4 || line[3] != '-')
				{
					int code = line.Length >= 3 && int.TryParse(line.ToString(0, 3), out var n) ? n : 0;
					if (Array.IndexOf(ok, code) < 0) throw new SmtpException("SMTP server answered: " + line);
					return all.ToString();
				}
			}
		}
	}
}
