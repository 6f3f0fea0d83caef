// Stand-in for the COM component "Base64Lib.Base64" (no COM here; see stubs/PowerBuilder/Ole.cs): base64 on
// strings (encode/decode, called by f_encode_base64_string / f_decode_base64_string) and on blobs
// (encodearr/decodearr, called by f_rs_base64_converter). Only the members the code calls.
// Text is turned into bytes as UTF-8 (how the original component did it is not known; UTF-8 keeps every
// character). The encoded text has no line breaks; decoding ignores white space and missing padding.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Stubs.Com
{
	[ProgId("Base64Lib.Base64")]
	public class Base64
	{
		static readonly Encoding Text = new UTF8Encoding(false);

		public string encode(string text) => text == null ? null : Convert.ToBase64String(Text.GetBytes(text));

		public string decode(string base64)
		{
			var bytes = decodearr(base64);
			return bytes == null ? null : Text.GetString(bytes);
		}

		public string encodearr(byte[] data) => data == null ? null : Convert.ToBase64String(data);

		public byte[] decodearr(string base64)
		{
			if (base64 == null) return null;
			var sb = new StringBuilder(base64.Length + 3);
			foreach (char c in base64) if (!char.IsWhiteSpace(c)) sb.Append(c);
			while (sb.Length % 4 != 0) sb.Append('=');
			return Convert.FromBase64String(sb.ToString());
		}
	}
}
