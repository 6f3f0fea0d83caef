/*
 * Holds the fields of c__name_details in a flat struct whose strings marshal as Unicode, and
 * converts implicitly to and from that PowerBuilder structure field by field. The field list and
 * conversions match c__name_details_ansi, so the two variants must change together.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;
/// <summary>
/// Pack=1 with sequential layout keeps fields in declared order with no padding; CharSet.Unicode is
/// the only difference from the Ansi variant's attribute.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__name_details_unicode {
	public int name_id;
	public string surname;
	public string given_names;
	public string initials;
	public string pref_title;
	public string telephone;
	public string work_phone;
	public string mobile_no;
	public string fax_no;
	public string email_address;
	public string company_name;
	public decimal name_ctr;
	public int ws_status;
	public string ws_message;
	public string name_type;

	/// <summary>
	/// Casts each PB-typed field to its plain type, so name_ctr arrives as a .NET decimal and
	/// ws_status as an int.
	/// </summary>
	public static implicit operator c__name_details_unicode(c__name_details other)
	{
		return new c__name_details_unicode()
		{ 
			name_id = (int)other.name_id
, 
			surname = (string)other.surname
, 
			given_names = (string)other.given_names
, 
			initials = (string)other.initials
, 
			pref_title = (string)other.pref_title
, 
			telephone = (string)other.telephone
, 
			work_phone = (string)other.work_phone
, 
			mobile_no = (string)other.mobile_no
, 
			fax_no = (string)other.fax_no
, 
			email_address = (string)other.email_address
, 
			company_name = (string)other.company_name
, 
			name_ctr = (decimal)other.name_ctr
, 
			ws_status = (int)other.ws_status
, 
			ws_message = (string)other.ws_message
, 
			name_type = (string)other.name_type
		};
	}

	/// <summary>
	/// Returns a fresh c__name_details on each call, so later changes to the result never reach the
	/// struct it came from.
	/// </summary>
	public static implicit operator c__name_details(c__name_details_unicode other)
	{
		c__name_details a = new c__name_details();
		a.name_id = (PBLong)other.name_id;
		a.surname = (PBString)other.surname;
		a.given_names = (PBString)other.given_names;
		a.initials = (PBString)other.initials;
		a.pref_title = (PBString)other.pref_title;
		a.telephone = (PBString)other.telephone;
		a.work_phone = (PBString)other.work_phone;
		a.mobile_no = (PBString)other.mobile_no;
		a.fax_no = (PBString)other.fax_no;
		a.email_address = (PBString)other.email_address;
		a.company_name = (PBString)other.company_name;
		a.name_ctr = (PBDecimal)other.name_ctr;
		a.ws_status = (PBLong)other.ws_status;
		a.ws_message = (PBString)other.ws_message;
		a.name_type = (PBString)other.name_type;
		return a;
	}
}
