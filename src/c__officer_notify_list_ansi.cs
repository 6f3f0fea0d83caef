/*
 * Flat ANSI form of c__officer_notify_list that holds only the status, the message and the two
 * email fields. officer_notify_dets has no counterpart, so the array is dropped when converting to
 * this struct.
 */
using System.Runtime.InteropServices;

using Sybase.PowerBuilder;


[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__officer_notify_list_ansi
{
	public int ws_status;
	public string ws_message;
	public string from_email;
	public string from_email_type;

	public static implicit operator c__officer_notify_list_ansi (c__officer_notify_list other)
	{
		return new c__officer_notify_list_ansi() {
			ws_status = other.ws_status, 
			ws_message = other.ws_message, 
			from_email = other.from_email, 
			from_email_type = other.from_email_type
		};
	}

	/// <summary>
	/// The rebuilt structure keeps the new array from its field initializer, because this form does
	/// not carry the officer entries.
	/// </summary>
	public static implicit operator c__officer_notify_list (c__officer_notify_list_ansi other)
	{
		c__officer_notify_list s = new c__officer_notify_list();
		s.ws_status = (PBLong)other.ws_status;
		s.ws_message = (PBString)other.ws_message;
		s.from_email = (PBString)other.from_email;
		s.from_email_type = (PBString)other.from_email_type;
		return s;
	}
}
