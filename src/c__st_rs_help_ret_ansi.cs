/*
 * An interop struct mirroring st_rs_help_ret with ANSI-marshalled strings. Its two implicit
 * conversions copy both fields in either direction.
 */
using Sybase.PowerBuilder;
using System.Runtime.InteropServices;

/// <summary>
/// No CharSet is given, so the default of Ansi applies to both string fields.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__st_rs_help_ret_ansi
{
	public string s_help_text;
	
	public string s_doc_name;

	public static implicit operator c__st_rs_help_ret_ansi(c__st_rs_help_ret other)
	{
		return new c__st_rs_help_ret_ansi()
		{
			s_help_text = (string)other.s_help_text,
			s_doc_name = (string)other.s_doc_name,
		};
	}

	/// <summary>
	/// Returns a new PowerBuilder structure each time.
	/// </summary>
	public static implicit operator c__st_rs_help_ret(c__st_rs_help_ret_ansi other)
	{
		return new c__st_rs_help_ret()
		{
			s_help_text = (PBString)other.s_help_text,
			s_doc_name = (PBString)other.s_doc_name,
		};
	}
}
