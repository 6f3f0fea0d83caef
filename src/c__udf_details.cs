/*
 * Holds one record of eighteen long and string fields in three forms: a managed PowerBuilder
 * structure and two sequential-layout structs, one ANSI and one Unicode, used for native
 * marshalling. The managed class goes into and out of a PBAny through an untyped array, where
 * ToUnboundedAnyArray writes the fields and the explicit operator reads them back by position.
 * Implicit operators on each native struct copy the fields one by one in both directions. Every
 * one of these paths depends on the same field order, so a field added or moved must be changed in
 * all of them.
 */
using System;
using Sybase.PowerBuilder;

/// <summary>
/// The attribute registers this class under the group name udf_details as a Structure type, so
/// PowerBuilder code that names that structure resolves to this class.
/// </summary>
[ PBGroup( "udf_details", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null ) ]
public class c__udf_details : PBStructure
{
	/// <summary>
	/// The declaration order below sets the array position of each field: udf_number is element 1
	/// and action_required_code is element 18. The explicit operator, ToUnboundedAnyArray and both
	/// native structs repeat this order.
	/// </summary>
	public PBLong udf_number = PBLong.DefaultValue;
	public PBLong udf_order = PBLong.DefaultValue;
	public PBString udf_name = PBString.DefaultValue;
	public PBString udf_type = PBString.DefaultValue;
	public PBString udf_looktype = PBString.DefaultValue;
	public PBLong udf_depends = PBLong.DefaultValue;
	public PBString udf_op_code = PBString.DefaultValue;
	public PBString udf_dep_value = PBString.DefaultValue;
	public PBLong udf_fld_size = PBLong.DefaultValue;
	public PBString udf_mandatory_ind = PBString.DefaultValue;
	public PBString udf_active_ind = PBString.DefaultValue;
	public PBString udf_action_reqd = PBString.DefaultValue;
	public PBString udf_action_comp = PBString.DefaultValue;
	public PBLong udf_action_id = PBLong.DefaultValue;
	public PBString udf_data = PBString.DefaultValue;
	public PBString udf_level = PBString.DefaultValue;
	public PBString action_required = PBString.DefaultValue;
	public PBString action_required_code = PBString.DefaultValue;

	/// <summary>
	/// Casts the result of base.Clone to this type, then assigns all eighteen fields from this
	/// instance. A field left out of this list would keep whatever base.Clone gave it.
	/// </summary>
	public override Object Clone()
	{
		c__udf_details c = (c__udf_details)base.Clone();
		c.udf_number = this.udf_number;
		c.udf_order = this.udf_order;
		c.udf_name = this.udf_name;
		c.udf_type = this.udf_type;
		c.udf_looktype = this.udf_looktype;
		c.udf_depends = this.udf_depends;
		c.udf_op_code = this.udf_op_code;
		c.udf_dep_value = this.udf_dep_value;
		c.udf_fld_size = this.udf_fld_size;
		c.udf_mandatory_ind = this.udf_mandatory_ind;
		c.udf_active_ind = this.udf_active_ind;
		c.udf_action_reqd = this.udf_action_reqd;
		c.udf_action_comp = this.udf_action_comp;
		c.udf_action_id = this.udf_action_id;
		c.udf_data = this.udf_data;
		c.udf_level = this.udf_level;
		c.action_required = this.action_required;
		c.action_required_code = this.action_required_code;
		return c;
	}

	/// <summary>
	/// Handles two shapes of PBAny. When it wraps an unbounded array, a new instance is filled from
	/// positions 1 to 18, the same order in which ToUnboundedAnyArray appends them. Otherwise the
	/// wrapped value is cast straight to this class.
	/// </summary>
	public static explicit operator c__udf_details (PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			// The array is cast to PBArray before each index because the one-based element indexer
			// is reached through that type. Elements after position 18 are never read.
			PBUnboundedArray array = (PBUnboundedArray)(PBArray)v;
			c__udf_details result = new c__udf_details();
			// Each element is cast to PBAny first and then to the field's declared type. Position
			// 1 must therefore hold a long and position 3 a string, matching the field list above.
			result.udf_number = (PBLong)(PBAny)((PBArray)array)[1];
			result.udf_order = (PBLong)(PBAny)((PBArray)array)[2];
			result.udf_name = (PBString)(PBAny)((PBArray)array)[3];
			result.udf_type = (PBString)(PBAny)((PBArray)array)[4];
			result.udf_looktype = (PBString)(PBAny)((PBArray)array)[5];
			result.udf_depends = (PBLong)(PBAny)((PBArray)array)[6];
			result.udf_op_code = (PBString)(PBAny)((PBArray)array)[7];
			result.udf_dep_value = (PBString)(PBAny)((PBArray)array)[8];
			result.udf_fld_size = (PBLong)(PBAny)((PBArray)array)[9];
			result.udf_mandatory_ind = (PBString)(PBAny)((PBArray)array)[10];
			result.udf_active_ind = (PBString)(PBAny)((PBArray)array)[11];
			result.udf_action_reqd = (PBString)(PBAny)((PBArray)array)[12];
			result.udf_action_comp = (PBString)(PBAny)((PBArray)array)[13];
			result.udf_action_id = (PBLong)(PBAny)((PBArray)array)[14];
			result.udf_data = (PBString)(PBAny)((PBArray)array)[15];
			result.udf_level = (PBString)(PBAny)((PBArray)array)[16];
			result.action_required = (PBString)(PBAny)((PBArray)array)[17];
			result.action_required_code = (PBString)(PBAny)((PBArray)array)[18];
			return result;
		}
		// By C# cast rules, a null Value gives null here, and a value of any other class throws
		// InvalidCastException.
		return (c__udf_details)v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		// Wraps each field in a new PBAny and appends it in declaration order, so the result
		// always has eighteen elements. Passing that array back through the explicit operator
		// rebuilds an equal set of fields.
		PBUnboundedAnyArray array = new PBUnboundedAnyArray();
		((PBUnboundedArray)array).Add(new PBAny(udf_number));
		((PBUnboundedArray)array).Add(new PBAny(udf_order));
		((PBUnboundedArray)array).Add(new PBAny(udf_name));
		((PBUnboundedArray)array).Add(new PBAny(udf_type));
		((PBUnboundedArray)array).Add(new PBAny(udf_looktype));
		((PBUnboundedArray)array).Add(new PBAny(udf_depends));
		((PBUnboundedArray)array).Add(new PBAny(udf_op_code));
		((PBUnboundedArray)array).Add(new PBAny(udf_dep_value));
		((PBUnboundedArray)array).Add(new PBAny(udf_fld_size));
		((PBUnboundedArray)array).Add(new PBAny(udf_mandatory_ind));
		((PBUnboundedArray)array).Add(new PBAny(udf_active_ind));
		((PBUnboundedArray)array).Add(new PBAny(udf_action_reqd));
		((PBUnboundedArray)array).Add(new PBAny(udf_action_comp));
		((PBUnboundedArray)array).Add(new PBAny(udf_action_id));
		((PBUnboundedArray)array).Add(new PBAny(udf_data));
		((PBUnboundedArray)array).Add(new PBAny(udf_level));
		((PBUnboundedArray)array).Add(new PBAny(action_required));
		((PBUnboundedArray)array).Add(new PBAny(action_required_code));
		return array;
	}
}

/// <summary>
/// Pack = 1 lays the fields out in declared order with no padding between them. With no CharSet
/// given, the StructLayout default of ANSI applies to the string fields when marshalled.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__udf_details_ansi
{
	/// <summary>
	/// Each PBLong field of the managed class becomes an Int32 here and each PBString becomes a
	/// String, in the same order.
	/// </summary>
	public Int32 udf_number;
	public Int32 udf_order;
	public String udf_name;
	public String udf_type;
	public String udf_looktype;
	public Int32 udf_depends;
	public String udf_op_code;
	public String udf_dep_value;
	public Int32 udf_fld_size;
	public String udf_mandatory_ind;
	public String udf_active_ind;
	public String udf_action_reqd;
	public String udf_action_comp;
	public Int32 udf_action_id;
	public String udf_data;
	public String udf_level;
	public String action_required;
	public String action_required_code;

	/// <summary>
	/// Builds a native copy by casting every managed field to its CLR type, one assignment per
	/// field, for handing to native code.
	/// </summary>
	public static implicit operator c__udf_details_ansi(c__udf_details other)
	{
		c__udf_details_ansi native = new c__udf_details_ansi();
		native.udf_number = (Int32)other.udf_number;
		native.udf_order = (Int32)other.udf_order;
		native.udf_name = (String)other.udf_name;
		native.udf_type = (String)other.udf_type;
		native.udf_looktype = (String)other.udf_looktype;
		native.udf_depends = (Int32)other.udf_depends;
		native.udf_op_code = (String)other.udf_op_code;
		native.udf_dep_value = (String)other.udf_dep_value;
		native.udf_fld_size = (Int32)other.udf_fld_size;
		native.udf_mandatory_ind = (String)other.udf_mandatory_ind;
		native.udf_active_ind = (String)other.udf_active_ind;
		native.udf_action_reqd = (String)other.udf_action_reqd;
		native.udf_action_comp = (String)other.udf_action_comp;
		native.udf_action_id = (Int32)other.udf_action_id;
		native.udf_data = (String)other.udf_data;
		native.udf_level = (String)other.udf_level;
		native.action_required = (String)other.action_required;
		native.action_required_code = (String)other.action_required_code;
		return native;
	}

	/// <summary>
	/// Rebuilds a new managed instance from a native struct, casting each Int32 back to PBLong and
	/// each String back to PBString. Because the operator is implicit, a struct can be assigned
	/// directly to a c__udf_details variable.
	/// </summary>
	public static implicit operator c__udf_details(c__udf_details_ansi other)
	{
		c__udf_details managed = new c__udf_details();
		managed.udf_number = (PBLong)other.udf_number;
		managed.udf_order = (PBLong)other.udf_order;
		managed.udf_name = (PBString)other.udf_name;
		managed.udf_type = (PBString)other.udf_type;
		managed.udf_looktype = (PBString)other.udf_looktype;
		managed.udf_depends = (PBLong)other.udf_depends;
		managed.udf_op_code = (PBString)other.udf_op_code;
		managed.udf_dep_value = (PBString)other.udf_dep_value;
		managed.udf_fld_size = (PBLong)other.udf_fld_size;
		managed.udf_mandatory_ind = (PBString)other.udf_mandatory_ind;
		managed.udf_active_ind = (PBString)other.udf_active_ind;
		managed.udf_action_reqd = (PBString)other.udf_action_reqd;
		managed.udf_action_comp = (PBString)other.udf_action_comp;
		managed.udf_action_id = (PBLong)other.udf_action_id;
		managed.udf_data = (PBString)other.udf_data;
		managed.udf_level = (PBString)other.udf_level;
		managed.action_required = (PBString)other.action_required;
		managed.action_required_code = (PBString)other.action_required_code;
		return managed;
	}

}

/// <summary>
/// Same fields and order as the ANSI struct. CharSet.Unicode makes the string fields marshal as
/// UTF-16 instead of ANSI.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__udf_details_unicode
{
	/// <summary>
	/// Field order must stay identical to the managed class and the ANSI struct, since the
	/// conversions map them name by name but native callers read them by position.
	/// </summary>
	public Int32 udf_number;
	public Int32 udf_order;
	public String udf_name;
	public String udf_type;
	public String udf_looktype;
	public Int32 udf_depends;
	public String udf_op_code;
	public String udf_dep_value;
	public Int32 udf_fld_size;
	public String udf_mandatory_ind;
	public String udf_active_ind;
	public String udf_action_reqd;
	public String udf_action_comp;
	public Int32 udf_action_id;
	public String udf_data;
	public String udf_level;
	public String action_required;
	public String action_required_code;

	/// <summary>
	/// Works the same as the ANSI conversion: each managed field is cast to Int32 or String. Only
	/// the marshalling character set of the target differs.
	/// </summary>
	public static implicit operator c__udf_details_unicode(c__udf_details other)
	{
		c__udf_details_unicode native = new c__udf_details_unicode();
		native.udf_number = (Int32)other.udf_number;
		native.udf_order = (Int32)other.udf_order;
		native.udf_name = (String)other.udf_name;
		native.udf_type = (String)other.udf_type;
		native.udf_looktype = (String)other.udf_looktype;
		native.udf_depends = (Int32)other.udf_depends;
		native.udf_op_code = (String)other.udf_op_code;
		native.udf_dep_value = (String)other.udf_dep_value;
		native.udf_fld_size = (Int32)other.udf_fld_size;
		native.udf_mandatory_ind = (String)other.udf_mandatory_ind;
		native.udf_active_ind = (String)other.udf_active_ind;
		native.udf_action_reqd = (String)other.udf_action_reqd;
		native.udf_action_comp = (String)other.udf_action_comp;
		native.udf_action_id = (Int32)other.udf_action_id;
		native.udf_data = (String)other.udf_data;
		native.udf_level = (String)other.udf_level;
		native.action_required = (String)other.action_required;
		native.action_required_code = (String)other.action_required_code;
		return native;
	}

	/// <summary>
	/// Returns a fresh managed instance filled from every field of the Unicode struct. Nothing of
	/// an existing managed object is reused.
	/// </summary>
	public static implicit operator c__udf_details(c__udf_details_unicode other)
	{
		c__udf_details managed = new c__udf_details();
		managed.udf_number = (PBLong)other.udf_number;
		managed.udf_order = (PBLong)other.udf_order;
		managed.udf_name = (PBString)other.udf_name;
		managed.udf_type = (PBString)other.udf_type;
		managed.udf_looktype = (PBString)other.udf_looktype;
		managed.udf_depends = (PBLong)other.udf_depends;
		managed.udf_op_code = (PBString)other.udf_op_code;
		managed.udf_dep_value = (PBString)other.udf_dep_value;
		managed.udf_fld_size = (PBLong)other.udf_fld_size;
		managed.udf_mandatory_ind = (PBString)other.udf_mandatory_ind;
		managed.udf_active_ind = (PBString)other.udf_active_ind;
		managed.udf_action_reqd = (PBString)other.udf_action_reqd;
		managed.udf_action_comp = (PBString)other.udf_action_comp;
		managed.udf_action_id = (PBLong)other.udf_action_id;
		managed.udf_data = (PBString)other.udf_data;
		managed.udf_level = (PBString)other.udf_level;
		managed.action_required = (PBString)other.action_required;
		managed.action_required_code = (PBString)other.action_required_code;
		return managed;
	}

}
