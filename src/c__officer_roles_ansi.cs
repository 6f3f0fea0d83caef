using System.Runtime.InteropServices;

using Sybase.PowerBuilder;


/// <summary>
/// ANSI flat twin; elrilin_roles is absent, so roles do not cross the native boundary.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__officer_roles_ansi
{
	public int ws_status;
	public string ws_message;
	public string security_group;

	public static implicit operator c__officer_roles_ansi (c__officer_roles other)
	{
		return new c__officer_roles_ansi() {
			ws_status = other.ws_status, 
			ws_message = other.ws_message, 
			security_group = other.security_group
		};
	}

	/// <summary>
	/// The rebuilt structure keeps an empty elrilin_roles, since the flat form does not carry it.
	/// </summary>
	public static implicit operator c__officer_roles (c__officer_roles_ansi other)
	{
		c__officer_roles s = new c__officer_roles();
		s.ws_status = (PBLong)other.ws_status;
		s.ws_message = (PBString)other.ws_message;
		s.security_group = (PBString)other.security_group;
		return s;
	}
}
