/*
 * Holds the search criteria and identity fields of a name record as a PowerBuilder structure, and
 * moves it between three shapes: a typed object, a copy made by Clone, and a positional any-array.
 * ToUnboundedAnyArray writes the fields in declared order, and the PBAny conversion reads them
 * back from the same positions, so the two lists must change together. The Ansi and Unicode
 * structs convert to and from this class as flat sequential layouts.
 */
using System;
using Sybase.PowerBuilder;
[PBGroupAttribute("name_search", PBGroupType.STRUCT, @"c:\devt\elrilin\belnenor\talrotec.pbl", null)]
public class c__name_search : PBStructure {
	public PBLong name_id = PBLong.DefaultValue;
	public PBString surname = PBString.DefaultValue;
	public PBString given_names = PBString.DefaultValue;
	public PBString initials = PBString.DefaultValue;
	public PBString pref_title = PBString.DefaultValue;
	public PBString telephone = PBString.DefaultValue;
	public PBString work_phone = PBString.DefaultValue;
	public PBString mobile_no = PBString.DefaultValue;
	public PBString fax_no = PBString.DefaultValue;
	public PBString email_address = PBString.DefaultValue;
	public PBString company_name = PBString.DefaultValue;
	/// <summary>
	/// Unlike the other fields, name_ctr starts from an explicit PBDecimal of zero rather than the
	/// type's DefaultValue.
	/// </summary>
	public PBDecimal name_ctr = new PBDecimal(0m);
	public PBString name_origin = PBString.DefaultValue;
	public PBString name_origin_code = PBString.DefaultValue;
	public PBBoolean search_property_rating = PBBoolean.DefaultValue;

	public override System.Object Clone() {
		// base.Clone produces the new instance, and then each field is reassigned from this so the
		// copy carries the current values.
		c__name_search a = (c__name_search) base.Clone();
		a.name_id = this.name_id;
		a.surname = this.surname;
		a.given_names = this.given_names;
		a.initials = this.initials;
		a.pref_title = this.pref_title;
		a.telephone = this.telephone;
		a.work_phone = this.work_phone;
		a.mobile_no = this.mobile_no;
		a.fax_no = this.fax_no;
		a.email_address = this.email_address;
		a.company_name = this.company_name;
		a.name_ctr = this.name_ctr;
		a.name_origin = this.name_origin;
		a.name_origin_code = this.name_origin_code;
		a.search_property_rating = this.search_property_rating;
		return a;
	}

	public static explicit operator c__name_search (PBAny v)
	{
		// An any-array form is unpacked by position; any other value is expected to already be a
		// c__name_search and is cast directly.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray a = (PBUnboundedArray) v;
			c__name_search b = new c__name_search();
			// Positions are 1-based: a[1] is name_id and a[15] is search_property_rating, matching
			// the order in which ToUnboundedAnyArray adds them.
			b.name_id = (PBLong) (PBAny) a[1];
			b.surname = (PBString) (PBAny) a[2];
			b.given_names = (PBString) (PBAny) a[3];
			b.initials = (PBString) (PBAny) a[4];
			b.pref_title = (PBString) (PBAny) a[5];
			b.telephone = (PBString) (PBAny) a[6];
			b.work_phone = (PBString) (PBAny) a[7];
			b.mobile_no = (PBString) (PBAny) a[8];
			b.fax_no = (PBString) (PBAny) a[9];
			b.email_address = (PBString) (PBAny) a[10];
			b.company_name = (PBString) (PBAny) a[11];
			b.name_ctr = (PBDecimal) (PBAny) a[12];
			b.name_origin = (PBString) (PBAny) a[13];
			b.name_origin_code = (PBString) (PBAny) a[14];
			b.search_property_rating = (PBBoolean) (PBAny) a[15];
			return b;
		}
		return (c__name_search) v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		a.Add(new PBAny(name_id));
		a.Add(new PBAny(surname));
		a.Add(new PBAny(given_names));
		a.Add(new PBAny(initials));
		a.Add(new PBAny(pref_title));
		a.Add(new PBAny(telephone));
		a.Add(new PBAny(work_phone));
		a.Add(new PBAny(mobile_no));
		a.Add(new PBAny(fax_no));
		a.Add(new PBAny(email_address));
		a.Add(new PBAny(company_name));
		a.Add(new PBAny(name_ctr));
		a.Add(new PBAny(name_origin));
		a.Add(new PBAny(name_origin_code));
		a.Add(new PBAny(search_property_rating));
		return a;
	}
}
