/*
 * Stores a fixed record of 31 PowerBuilder-typed fields (integers, longs, strings, date-times and
 * flags) and converts it among three forms: the PB structure class, a loosely typed Any array, and
 * two flat structs laid out for native interop. ToUnboundedAnyArray packs the fields in
 * declaration order, and the explicit PBAny conversion reads them back from indexes 1 to 31 in
 * that same order, so the two make a round trip. The ansi and unicode structs share one field list
 * and differ only in how their string fields are marshaled. Each struct pairs with the class
 * through two implicit conversions, and the three flags travel through them as short 1 or 0.
 * Adding, removing or reordering a field means changing the class, Clone, both array conversions,
 * both structs and all four struct operators together.
 */
using System;

/// <summary>
/// The attribute binds this class to the PowerBuilder structure st_rs_addr_help with group type
/// Structure. The class inherits PBStructure and overrides its Clone and ToUnboundedAnyArray below.
/// </summary>
[Sybase.PowerBuilder.PBGroup("st_rs_addr_help", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", (string)null)]
public class c__st_rs_addr_help : Sybase.PowerBuilder.PBStructure {
	/// <summary>
	/// Every field starts from its PB type's DefaultValue rather than a C# null, so an instance
	/// created with new holds a defined value in each slot until one is assigned. s_house_no and
	/// s_l_house_no are the two PBInt fields and become short in both structs.
	/// </summary>
	public Sybase.PowerBuilder.PBInt s_house_no = Sybase.PowerBuilder.PBInt.DefaultValue;
	public Sybase.PowerBuilder.PBString s_street = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString s_type = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString s_locality = Sybase.PowerBuilder.PBString.DefaultValue;
	/// <summary>
	/// s_addr_id, s_req_id, s_c_street_id, s_l_street_id and s_name_id are the five PBLong fields
	/// and become int in both structs.
	/// </summary>
	public Sybase.PowerBuilder.PBLong s_addr_id = Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBString s_service = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString s_request = Sybase.PowerBuilder.PBString.DefaultValue;
	/// <summary>
	/// s_assign_dt and s_from_dt are the two PBDateTime fields and are cast to System.DateTime when
	/// copied into a struct.
	/// </summary>
	public Sybase.PowerBuilder.PBDateTime s_assign_dt = Sybase.PowerBuilder.PBDateTime.DefaultValue;
	public Sybase.PowerBuilder.PBString s_surname = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString s_scrn_type = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString s_function = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString s_final = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBLong s_req_id = Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBInt s_l_house_no = Sybase.PowerBuilder.PBInt.DefaultValue;
	public Sybase.PowerBuilder.PBString s_l_street = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString s_l_type = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString s_l_locality = Sybase.PowerBuilder.PBString.DefaultValue;
	/// <summary>
	/// s_cman_ind, s_lman_ind and s_client_prop are the only PBBoolean fields. The struct
	/// conversions turn each one into a short holding 1 or 0 and back again.
	/// </summary>
	public Sybase.PowerBuilder.PBBoolean s_cman_ind = Sybase.PowerBuilder.PBBoolean.DefaultValue;
	public Sybase.PowerBuilder.PBBoolean s_lman_ind = Sybase.PowerBuilder.PBBoolean.DefaultValue;
	public Sybase.PowerBuilder.PBLong s_c_street_id = Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBLong s_l_street_id = Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBDateTime s_from_dt = Sybase.PowerBuilder.PBDateTime.DefaultValue;
	public Sybase.PowerBuilder.PBString s_area = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString s_sarea = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString s_provider = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBLong s_name_id = Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBBoolean s_client_prop = Sybase.PowerBuilder.PBBoolean.DefaultValue;
	public Sybase.PowerBuilder.PBString s_use_prop = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString s_prefix = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString s_suffix = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString s_property_no = Sybase.PowerBuilder.PBString.DefaultValue;

	/// <summary>
	/// Starts from base.Clone, which must return an instance of this class or the cast throws. It
	/// then assigns all 31 fields from this instance onto that object, so the clone carries the
	/// current values whatever the base copy covered. A new field left out of this list would keep
	/// only what base.Clone gave it.
	/// </summary>
	public override object Clone() {
		c__st_rs_addr_help value = ((c__st_rs_addr_help)base.Clone());
		value.s_house_no = s_house_no;
		value.s_street = s_street;
		value.s_type = s_type;
		value.s_locality = s_locality;
		value.s_addr_id = s_addr_id;
		value.s_service = s_service;
		value.s_request = s_request;
		value.s_assign_dt = s_assign_dt;
		value.s_surname = s_surname;
		value.s_scrn_type = s_scrn_type;
		value.s_function = s_function;
		value.s_final = s_final;
		value.s_req_id = s_req_id;
		value.s_l_house_no = s_l_house_no;
		value.s_l_street = s_l_street;
		value.s_l_type = s_l_type;
		value.s_l_locality = s_l_locality;
		value.s_cman_ind = s_cman_ind;
		value.s_lman_ind = s_lman_ind;
		value.s_c_street_id = s_c_street_id;
		value.s_l_street_id = s_l_street_id;
		value.s_from_dt = s_from_dt;
		value.s_area = s_area;
		value.s_sarea = s_sarea;
		value.s_provider = s_provider;
		value.s_name_id = s_name_id;
		value.s_client_prop = s_client_prop;
		value.s_use_prop = s_use_prop;
		value.s_prefix = s_prefix;
		value.s_suffix = s_suffix;
		value.s_property_no = s_property_no;
		return value;
	}

	/// <summary>
	/// Rebuilds the structure from a PBAny. When the wrapped value is an unbounded array, such as
	/// one made by ToUnboundedAnyArray, a new instance is filled element by element. Any other
	/// wrapped value is cast straight to this class, so it must already be one.
	/// </summary>
	public static explicit operator c__st_rs_addr_help(Sybase.PowerBuilder.PBAny v) {
		if (v.Value is Sybase.PowerBuilder.PBUnboundedArray) {
			Sybase.PowerBuilder.PBUnboundedArray array = (Sybase.PowerBuilder.PBUnboundedArray)((Sybase.PowerBuilder.PBArray)v);
			c__st_rs_addr_help value = new c__st_rs_addr_help();
			// Indexes run from 1 to 31 in field declaration order and match the Add order in
			// ToUnboundedAnyArray. Element 1 is s_house_no, element 18 is s_cman_ind and element
			// 31 is s_property_no. Each element is viewed as a PBAny and then cast to the field's
			// PB type.
			value.s_house_no = (Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)array)[1]);
			value.s_street = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)array)[2]);
			value.s_type = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)array)[3]);
			value.s_locality = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)array)[4]);
			value.s_addr_id = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)array)[5]);
			value.s_service = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)array)[6]);
			value.s_request = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)array)[7]);
			value.s_assign_dt = (Sybase.PowerBuilder.PBDateTime)((Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)array)[8]);
			value.s_surname = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)array)[9]);
			value.s_scrn_type = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)array)[10]);
			value.s_function = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)array)[11]);
			value.s_final = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)array)[12]);
			value.s_req_id = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)array)[13]);
			value.s_l_house_no = (Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)array)[14]);
			value.s_l_street = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)array)[15]);
			value.s_l_type = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)array)[16]);
			value.s_l_locality = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)array)[17]);
			// Positions 18, 19 and 27 hold the flags. Inserting or removing a field earlier in the
			// list shifts these positions and would misalign every later cast.
			value.s_cman_ind = (Sybase.PowerBuilder.PBBoolean)((Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)array)[18]);
			value.s_lman_ind = (Sybase.PowerBuilder.PBBoolean)((Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)array)[19]);
			value.s_c_street_id = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)array)[20]);
			value.s_l_street_id = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)array)[21]);
			value.s_from_dt = (Sybase.PowerBuilder.PBDateTime)((Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)array)[22]);
			value.s_area = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)array)[23]);
			value.s_sarea = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)array)[24]);
			value.s_provider = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)array)[25]);
			value.s_name_id = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)array)[26]);
			value.s_client_prop = (Sybase.PowerBuilder.PBBoolean)((Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)array)[27]);
			value.s_use_prop = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)array)[28]);
			value.s_prefix = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)array)[29]);
			value.s_suffix = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)array)[30]);
			value.s_property_no = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)array)[31]);
			return value;
		}
		// On the non-array path there is no per-field conversion; the wrapped object is only cast
		// to this class.
		return ((c__st_rs_addr_help)((v.Value)));
	}

	/// <summary>
	/// Flattens the structure into a new PBUnboundedAnyArray. Each field is wrapped in its own
	/// PBAny and added in declaration order, so the result has 31 elements. That order is what the
	/// PBAny conversion above relies on when it reads the fields back by position.
	/// </summary>
	public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray() {
		Sybase.PowerBuilder.PBUnboundedAnyArray array = new Sybase.PowerBuilder.PBUnboundedAnyArray();
		array.Add((object)new Sybase.PowerBuilder.PBAny(s_house_no));
		array.Add((object)new Sybase.PowerBuilder.PBAny(s_street));
		array.Add((object)new Sybase.PowerBuilder.PBAny(s_type));
		array.Add((object)new Sybase.PowerBuilder.PBAny(s_locality));
		array.Add((object)new Sybase.PowerBuilder.PBAny(s_addr_id));
		array.Add((object)new Sybase.PowerBuilder.PBAny(s_service));
		array.Add((object)new Sybase.PowerBuilder.PBAny(s_request));
		array.Add((object)new Sybase.PowerBuilder.PBAny(s_assign_dt));
		array.Add((object)new Sybase.PowerBuilder.PBAny(s_surname));
		array.Add((object)new Sybase.PowerBuilder.PBAny(s_scrn_type));
		array.Add((object)new Sybase.PowerBuilder.PBAny(s_function));
		array.Add((object)new Sybase.PowerBuilder.PBAny(s_final));
		array.Add((object)new Sybase.PowerBuilder.PBAny(s_req_id));
		array.Add((object)new Sybase.PowerBuilder.PBAny(s_l_house_no));
		array.Add((object)new Sybase.PowerBuilder.PBAny(s_l_street));
		array.Add((object)new Sybase.PowerBuilder.PBAny(s_l_type));
		array.Add((object)new Sybase.PowerBuilder.PBAny(s_l_locality));
		array.Add((object)new Sybase.PowerBuilder.PBAny(s_cman_ind));
		array.Add((object)new Sybase.PowerBuilder.PBAny(s_lman_ind));
		array.Add((object)new Sybase.PowerBuilder.PBAny(s_c_street_id));
		array.Add((object)new Sybase.PowerBuilder.PBAny(s_l_street_id));
		array.Add((object)new Sybase.PowerBuilder.PBAny(s_from_dt));
		array.Add((object)new Sybase.PowerBuilder.PBAny(s_area));
		array.Add((object)new Sybase.PowerBuilder.PBAny(s_sarea));
		array.Add((object)new Sybase.PowerBuilder.PBAny(s_provider));
		array.Add((object)new Sybase.PowerBuilder.PBAny(s_name_id));
		array.Add((object)new Sybase.PowerBuilder.PBAny(s_client_prop));
		array.Add((object)new Sybase.PowerBuilder.PBAny(s_use_prop));
		array.Add((object)new Sybase.PowerBuilder.PBAny(s_prefix));
		array.Add((object)new Sybase.PowerBuilder.PBAny(s_suffix));
		// s_property_no is added last, so the PBAny conversion reads it at index 31.
		array.Add((object)new Sybase.PowerBuilder.PBAny(s_property_no));
		return array;
	}
}

/// <summary>
/// Sequential layout with Pack=1 keeps the fields in declaration order with no padding between
/// them. For example, s_house_no, a 2-byte short, occupies offsets 0 and 1, and the reference for
/// s_street begins at offset 2 rather than being aligned. No CharSet is set, so the attribute's
/// default of Ansi applies and string fields marshal as ANSI strings.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
public struct c__st_rs_addr_help_ansi {
	/// <summary>
	/// The field list and order mirror the class. PBInt maps to short, PBLong to int, PBString to
	/// string, PBDateTime to DateTime and PBBoolean to short.
	/// </summary>
	public short s_house_no;
	public string s_street;
	public string s_type;
	public string s_locality;
	public int s_addr_id;
	public string s_service;
	public string s_request;
	public DateTime s_assign_dt;
	public string s_surname;
	public string s_scrn_type;
	public string s_function;
	public string s_final;
	public int s_req_id;
	public short s_l_house_no;
	public string s_l_street;
	public string s_l_type;
	public string s_l_locality;
	/// <summary>
	/// Flags are stored as short values: 1 for true and 0 for false when they come from the class.
	/// </summary>
	public short s_cman_ind;
	public short s_lman_ind;
	public int s_c_street_id;
	public int s_l_street_id;
	public DateTime s_from_dt;
	public string s_area;
	public string s_sarea;
	public string s_provider;
	public int s_name_id;
	public short s_client_prop;
	public string s_use_prop;
	public string s_prefix;
	public string s_suffix;
	public string s_property_no;

	/// <summary>
	/// Copies the class into this struct field by field, using explicit casts to short, int, String
	/// and DateTime. Each PBBoolean is mapped through PBInt.One or PBInt.Zero and then cast to
	/// short.
	/// </summary>
	public static implicit operator c__st_rs_addr_help_ansi(c__st_rs_addr_help other) {
		c__st_rs_addr_help_ansi result = new c__st_rs_addr_help_ansi();
		result.s_house_no = (short)other.s_house_no;
		result.s_street = (String)other.s_street;
		result.s_type = (String)other.s_type;
		result.s_locality = (String)other.s_locality;
		result.s_addr_id = (int)other.s_addr_id;
		result.s_service = (String)other.s_service;
		result.s_request = (String)other.s_request;
		result.s_assign_dt = (DateTime)other.s_assign_dt;
		result.s_surname = (String)other.s_surname;
		result.s_scrn_type = (String)other.s_scrn_type;
		result.s_function = (String)other.s_function;
		result.s_final = (String)other.s_final;
		result.s_req_id = (int)other.s_req_id;
		result.s_l_house_no = (short)other.s_l_house_no;
		result.s_l_street = (String)other.s_l_street;
		result.s_l_type = (String)other.s_l_type;
		result.s_l_locality = (String)other.s_l_locality;
		// The ternary stores 1 only when the comparison with true holds. In every other case it
		// stores 0.
		result.s_cman_ind = (short)((other.s_cman_ind == true) ? Sybase.PowerBuilder.PBInt.One : Sybase.PowerBuilder.PBInt.Zero);
		result.s_lman_ind = (short)((other.s_lman_ind == true) ? Sybase.PowerBuilder.PBInt.One : Sybase.PowerBuilder.PBInt.Zero);
		result.s_c_street_id = (int)other.s_c_street_id;
		result.s_l_street_id = (int)other.s_l_street_id;
		result.s_from_dt = (DateTime)other.s_from_dt;
		result.s_area = (String)other.s_area;
		result.s_sarea = (String)other.s_sarea;
		result.s_provider = (String)other.s_provider;
		result.s_name_id = (int)other.s_name_id;
		result.s_client_prop = (short)((other.s_client_prop == true) ? Sybase.PowerBuilder.PBInt.One : Sybase.PowerBuilder.PBInt.Zero);
		result.s_use_prop = (String)other.s_use_prop;
		result.s_prefix = (String)other.s_prefix;
		result.s_suffix = (String)other.s_suffix;
		result.s_property_no = (String)other.s_property_no;
		return result;
	}

	/// <summary>
	/// Converts the struct back into a new class instance. Numeric, string and date-time fields are
	/// assigned straight into the PB types. Flags are tested against 0, so any nonzero short
	/// becomes True. A struct holding 5 in s_cman_ind therefore yields True, and converting that
	/// back to a struct gives 1, not 5.
	/// </summary>
	public static implicit operator c__st_rs_addr_help(c__st_rs_addr_help_ansi other) {
		c__st_rs_addr_help result = new c__st_rs_addr_help();
		result.s_house_no = other.s_house_no;
		result.s_street = other.s_street;
		result.s_type = other.s_type;
		result.s_locality = other.s_locality;
		result.s_addr_id = other.s_addr_id;
		result.s_service = other.s_service;
		result.s_request = other.s_request;
		result.s_assign_dt = other.s_assign_dt;
		result.s_surname = other.s_surname;
		result.s_scrn_type = other.s_scrn_type;
		result.s_function = other.s_function;
		result.s_final = other.s_final;
		result.s_req_id = other.s_req_id;
		result.s_l_house_no = other.s_l_house_no;
		result.s_l_street = other.s_l_street;
		result.s_l_type = other.s_l_type;
		result.s_l_locality = other.s_l_locality;
		// A flag is False only when its short is exactly 0.
		result.s_cman_ind = (other.s_cman_ind == 0) ? Sybase.PowerBuilder.PBBoolean.False : Sybase.PowerBuilder.PBBoolean.True;
		result.s_lman_ind = (other.s_lman_ind == 0) ? Sybase.PowerBuilder.PBBoolean.False : Sybase.PowerBuilder.PBBoolean.True;
		result.s_c_street_id = other.s_c_street_id;
		result.s_l_street_id = other.s_l_street_id;
		result.s_from_dt = other.s_from_dt;
		result.s_area = other.s_area;
		result.s_sarea = other.s_sarea;
		result.s_provider = other.s_provider;
		result.s_name_id = other.s_name_id;
		result.s_client_prop = (other.s_client_prop == 0) ? Sybase.PowerBuilder.PBBoolean.False : Sybase.PowerBuilder.PBBoolean.True;
		result.s_use_prop = other.s_use_prop;
		result.s_prefix = other.s_prefix;
		result.s_suffix = other.s_suffix;
		result.s_property_no = other.s_property_no;
		return result;
	}
}

/// <summary>
/// Uses the same field list and Pack=1 layout as the ansi struct. CharSet.Unicode makes the string
/// fields marshal as UTF-16 strings, and that is the only difference between the two structs.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__st_rs_addr_help_unicode {
	/// <summary>
	/// Field order must stay identical to the class and the ansi struct, because sequential layout
	/// fixes each field's offset from that order.
	/// </summary>
	public short s_house_no;
	public string s_street;
	public string s_type;
	public string s_locality;
	public int s_addr_id;
	public string s_service;
	public string s_request;
	public DateTime s_assign_dt;
	public string s_surname;
	public string s_scrn_type;
	public string s_function;
	public string s_final;
	public int s_req_id;
	public short s_l_house_no;
	public string s_l_street;
	public string s_l_type;
	public string s_l_locality;
	public short s_cman_ind;
	public short s_lman_ind;
	public int s_c_street_id;
	public int s_l_street_id;
	public DateTime s_from_dt;
	public string s_area;
	public string s_sarea;
	public string s_provider;
	public int s_name_id;
	public short s_client_prop;
	public string s_use_prop;
	public string s_prefix;
	public string s_suffix;
	public string s_property_no;

	/// <summary>
	/// Uses the same mapping as the ansi conversion: numbers and strings are cast field by field,
	/// date-times become DateTime, and each flag becomes short 1 or 0.
	/// </summary>
	public static implicit operator c__st_rs_addr_help_unicode(c__st_rs_addr_help other) {
		c__st_rs_addr_help_unicode result = new c__st_rs_addr_help_unicode();
		result.s_house_no = (short)other.s_house_no;
		result.s_street = (String)other.s_street;
		result.s_type = (String)other.s_type;
		result.s_locality = (String)other.s_locality;
		result.s_addr_id = (int)other.s_addr_id;
		result.s_service = (String)other.s_service;
		result.s_request = (String)other.s_request;
		result.s_assign_dt = (DateTime)other.s_assign_dt;
		result.s_surname = (String)other.s_surname;
		result.s_scrn_type = (String)other.s_scrn_type;
		result.s_function = (String)other.s_function;
		result.s_final = (String)other.s_final;
		result.s_req_id = (int)other.s_req_id;
		result.s_l_house_no = (short)other.s_l_house_no;
		result.s_l_street = (String)other.s_l_street;
		result.s_l_type = (String)other.s_l_type;
		result.s_l_locality = (String)other.s_l_locality;
		result.s_cman_ind = (short)((other.s_cman_ind == true) ? Sybase.PowerBuilder.PBInt.One : Sybase.PowerBuilder.PBInt.Zero);
		result.s_lman_ind = (short)((other.s_lman_ind == true) ? Sybase.PowerBuilder.PBInt.One : Sybase.PowerBuilder.PBInt.Zero);
		result.s_c_street_id = (int)other.s_c_street_id;
		result.s_l_street_id = (int)other.s_l_street_id;
		result.s_from_dt = (DateTime)other.s_from_dt;
		result.s_area = (String)other.s_area;
		result.s_sarea = (String)other.s_sarea;
		result.s_provider = (String)other.s_provider;
		result.s_name_id = (int)other.s_name_id;
		// s_client_prop is the third flag and follows the same true-to-1 rule as s_cman_ind and
		// s_lman_ind.
		result.s_client_prop = (short)((other.s_client_prop == true) ? Sybase.PowerBuilder.PBInt.One : Sybase.PowerBuilder.PBInt.Zero);
		result.s_use_prop = (String)other.s_use_prop;
		result.s_prefix = (String)other.s_prefix;
		result.s_suffix = (String)other.s_suffix;
		result.s_property_no = (String)other.s_property_no;
		return result;
	}

	/// <summary>
	/// Performs the reverse mapping into a new class instance. Each flag is False only when its
	/// short is exactly 0, so both -1 and 1 become True.
	/// </summary>
	public static implicit operator c__st_rs_addr_help(c__st_rs_addr_help_unicode other) {
		c__st_rs_addr_help result = new c__st_rs_addr_help();
		result.s_house_no = other.s_house_no;
		result.s_street = other.s_street;
		result.s_type = other.s_type;
		result.s_locality = other.s_locality;
		result.s_addr_id = other.s_addr_id;
		result.s_service = other.s_service;
		result.s_request = other.s_request;
		result.s_assign_dt = other.s_assign_dt;
		result.s_surname = other.s_surname;
		result.s_scrn_type = other.s_scrn_type;
		result.s_function = other.s_function;
		result.s_final = other.s_final;
		result.s_req_id = other.s_req_id;
		result.s_l_house_no = other.s_l_house_no;
		result.s_l_street = other.s_l_street;
		result.s_l_type = other.s_l_type;
		result.s_l_locality = other.s_l_locality;
		result.s_cman_ind = (other.s_cman_ind == 0) ? Sybase.PowerBuilder.PBBoolean.False : Sybase.PowerBuilder.PBBoolean.True;
		result.s_lman_ind = (other.s_lman_ind == 0) ? Sybase.PowerBuilder.PBBoolean.False : Sybase.PowerBuilder.PBBoolean.True;
		result.s_c_street_id = other.s_c_street_id;
		result.s_l_street_id = other.s_l_street_id;
		result.s_from_dt = other.s_from_dt;
		result.s_area = other.s_area;
		result.s_sarea = other.s_sarea;
		result.s_provider = other.s_provider;
		result.s_name_id = other.s_name_id;
		// s_client_prop follows the same zero test as the other two flags, so a value of 0 is the
		// only way to get False.
		result.s_client_prop = (other.s_client_prop == 0) ? Sybase.PowerBuilder.PBBoolean.False : Sybase.PowerBuilder.PBBoolean.True;
		result.s_use_prop = other.s_use_prop;
		result.s_prefix = other.s_prefix;
		result.s_suffix = other.s_suffix;
		result.s_property_no = other.s_property_no;
		return result;
	}
}
