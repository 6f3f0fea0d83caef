/*
 * Flattens c__name_search into a sequential, Pack=1 struct with default Ansi string marshaling,
 * and converts implicitly both ways. Every field maps one to one except search_property_rating,
 * which is a PBBoolean on the class and a short here.
 */
using Sybase.PowerBuilder;
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
public struct c__name_search_ansi {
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
	public string name_origin;
	public string name_origin_code;
	/// <summary>
	/// Stores the boolean flag as a 16-bit number rather than a bool.
	/// </summary>
	public short search_property_rating;

	public static implicit operator c__name_search_ansi (c__name_search other)
	{
		// The flag becomes 1 only when it equals PBBoolean true; false or any other value gives 0.
		return new c__name_search_ansi()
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
			name_origin = (string)other.name_origin
, 
			name_origin_code = (string)other.name_origin_code
, 
			search_property_rating = (short)(other.search_property_rating==(PBBoolean)(true)?(PBInt)(1):(PBInt)(0))
		};
	}

	/// <summary>
	/// Rebuilds a new c__name_search from the struct values, one field at a time.
	/// </summary>
	public static implicit operator c__name_search (c__name_search_ansi other)
	{
		c__name_search a = new c__name_search();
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
		a.name_origin = (PBString)other.name_origin;
		a.name_origin_code = (PBString)other.name_origin_code;
		// Zero maps to False and every other value maps to True, so a stored 2 comes back as True
		// and then returns to the struct as 1.
		a.search_property_rating = other.search_property_rating==0?PBBoolean.False:PBBoolean.True;
		return a;
	}
}
