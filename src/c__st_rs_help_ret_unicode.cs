/*
 * An interop struct mirroring st_rs_help_ret whose two strings marshal as Unicode. Implicit
 * conversions copy both fields to and from the PowerBuilder structure.
 */
using Sybase.PowerBuilder;
using System.Runtime.InteropServices;

/// <summary>
/// Pack = 1 gives sequential fields with no padding; CharSet.Unicode selects UTF-16 string
/// pointers.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__st_rs_help_ret_unicode
{
	public string s_help_text;
	
	public string s_doc_name;

	public static implicit operator c__st_rs_help_ret_unicode(c__st_rs_help_ret other)
	{
		return new c__st_rs_help_ret_unicode()
		{
			s_help_text = (string)other.s_help_text,
			s_doc_name = (string)other.s_doc_name,
		};
	}

	/// <summary>
	/// Returns a new PowerBuilder structure built from the two strings.
	/// </summary>
	public static implicit operator c__st_rs_help_ret(c__st_rs_help_ret_unicode other)
	{
		return new c__st_rs_help_ret()
		{
			s_help_text = (PBString)other.s_help_text,
			s_doc_name = (PBString)other.s_doc_name,
		};
	}
}
