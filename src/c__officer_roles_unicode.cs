using System.Runtime.InteropServices;

using Sybase.PowerBuilder;


/// <summary>
/// Unicode flat twin; elrilin_roles is absent, so only the three scalars are marshalled.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__officer_roles_unicode
{
	public int ws_status;
	public string ws_message;
	public string security_group;

	public static implicit operator c__officer_roles_unicode (c__officer_roles other)
	{
		return new c__officer_roles_unicode() {
			ws_status = other.ws_status, 
			ws_message = other.ws_message, 
			security_group = other.security_group
		};
	}

	/// <summary>
	/// The rebuilt structure keeps an empty elrilin_roles, since the flat form does not carry it.
	/// </summary>
	public static implicit operator c__officer_roles (c__officer_roles_unicode other)
	{
		c__officer_roles s = new c__officer_roles();
		s.ws_status = (PBLong)other.ws_status;
		s.ws_message = (PBString)other.ws_message;
		s.security_group = (PBString)other.security_group;
		return s;
	}
}
