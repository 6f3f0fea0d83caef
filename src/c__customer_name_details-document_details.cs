/*
 * Provides PowerBuilder-style record types and marshalling structs for customer name, connection
 * result, department, division and document data. Each PBStructure class flattens its fields into
 * a PBUnboundedAnyArray in declaration order, and its explicit PBAny operator rebuilds an instance
 * from that same positional layout. Clone copies every field, and array fields get their own
 * cloned array. Each class is paired with an ANSI and a Unicode struct, with sequential layout and
 * Pack = 1, for handing the data to native code. Implicit operators convert between the class and
 * these structs by copying fields by name.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;


#pragma warning disable 1591

/// <summary>
/// ANSI marshalling form of c__customer_name_details. With Sequential layout and Pack = 1, the
/// native layout follows the declared field order with no padding, so reordering or inserting
/// fields changes what native code reads.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
public struct c__customer_name_details_ansi
{
	/// <summary>
	/// Int32 is the native form of this numeric field, and the conversion operators copy it to and
	/// from the class field.
	/// </summary>
	public Int32 name_id;
	/// <summary>
	/// With CharSet.Ansi, each string field in this struct is marshalled as a pointer to a
	/// single-byte character string.
	/// </summary>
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
	/// <summary>
	/// A second Int32 sits between string fields. Because Pack = 1 adds no alignment padding, its
	/// offset is simply the sum of the preceding field sizes.
	/// </summary>
	public Int32 name_ctr;
	public string name_type;
	public string address;
	public string full_name;
	public string responsible_code;

	/// <summary>
	/// Builds the struct by copying each of the sixteen fields by name from the class instance. The
	/// string and number copies depend on the library's implicit conversions between its PB types
	/// and Int32 and string.
	/// </summary>
	public static implicit operator c__customer_name_details_ansi(c__customer_name_details other)
	{
		return new c__customer_name_details_ansi() {
			name_id = other.name_id,
 			surname = other.surname,
 			given_names = other.given_names,
 			initials = other.initials,
 			pref_title = other.pref_title,
 			telephone = other.telephone,
 			work_phone = other.work_phone,
 			mobile_no = other.mobile_no,
 			fax_no = other.fax_no,
 			email_address = other.email_address,
 			company_name = other.company_name,
 			name_ctr = other.name_ctr,
 			name_type = other.name_type,
 			address = other.address,
 			full_name = other.full_name,
 			responsible_code = other.responsible_code
		};
	}


	/// <summary>
	/// Rebuilds a class instance from the struct, copying the same sixteen fields back by name.
	/// This is the reverse of the operator above.
	/// </summary>
	public static implicit operator c__customer_name_details(c__customer_name_details_ansi other) 
	{ 
		return new c__customer_name_details() {
			name_id = other.name_id,
 			surname = other.surname,
 			given_names = other.given_names,
 			initials = other.initials,
 			pref_title = other.pref_title,
 			telephone = other.telephone,
 			work_phone = other.work_phone,
 			mobile_no = other.mobile_no,
 			fax_no = other.fax_no,
 			email_address = other.email_address,
 			company_name = other.company_name,
 			name_ctr = other.name_ctr,
 			name_type = other.name_type,
 			address = other.address,
 			full_name = other.full_name,
 			responsible_code = other.responsible_code
		};
	}
}

/// <summary>
/// Unicode twin of the ANSI struct. It has the same fields in the same order, but with
/// CharSet.Unicode its strings are marshalled as wide-character strings. Both structs must be kept
/// in step with each other.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__customer_name_details_unicode
{
	public Int32 name_id;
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
	public Int32 name_ctr;
	public string name_type;
	public string address;
	public string full_name;
	public string responsible_code;

	/// <summary>
	/// Copies all sixteen fields by name from the class, exactly as the ANSI version does.
	/// </summary>
	public static implicit operator c__customer_name_details_unicode(c__customer_name_details other)
	{
		return new c__customer_name_details_unicode() {
			name_id = other.name_id,
 			surname = other.surname,
 			given_names = other.given_names,
 			initials = other.initials,
 			pref_title = other.pref_title,
 			telephone = other.telephone,
 			work_phone = other.work_phone,
 			mobile_no = other.mobile_no,
 			fax_no = other.fax_no,
 			email_address = other.email_address,
 			company_name = other.company_name,
 			name_ctr = other.name_ctr,
 			name_type = other.name_type,
 			address = other.address,
 			full_name = other.full_name,
 			responsible_code = other.responsible_code
		};
	}


	/// <summary>
	/// Converts back to the class by copying each field by name.
	/// </summary>
	public static implicit operator c__customer_name_details(c__customer_name_details_unicode other) 
	{ 
		return new c__customer_name_details() {
			name_id = other.name_id,
 			surname = other.surname,
 			given_names = other.given_names,
 			initials = other.initials,
 			pref_title = other.pref_title,
 			telephone = other.telephone,
 			work_phone = other.work_phone,
 			mobile_no = other.mobile_no,
 			fax_no = other.fax_no,
 			email_address = other.email_address,
 			company_name = other.company_name,
 			name_ctr = other.name_ctr,
 			name_type = other.name_type,
 			address = other.address,
 			full_name = other.full_name,
 			responsible_code = other.responsible_code
		};
	}
}

#pragma warning restore 1591

/// <summary>
/// Two-field record holding a status number and a message. Its string-typed structure fields are
/// the model for the list types further down, which add an array in front of the same pair.
/// </summary>
[PBGroup("db_connection_result", (PBGroupType)6, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__db_connection_result : PBStructure
{

	/// <summary>
	/// Starts at the library default, so a new instance that is never filled keeps that default
	/// status.
	/// </summary>
	public  PBLong ws_status = PBLong.DefaultValue;

	public  PBString ws_message = PBString.DefaultValue;

	/// <summary>
	/// Flattens the fields into a new array in declaration order: status first, then message. The
	/// explicit PBAny operator reads them back by position, so the two methods must stay in the
	/// same order.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray temp = new PBUnboundedAnyArray ();
		(temp as PBUnboundedArray).Add (new PBAny (ws_status));
		(temp as PBUnboundedArray).Add (new PBAny (ws_message));
		return temp;
	}

	/// <summary>
	/// base.Clone produces the copy, then each field is reassigned from this instance so the copy
	/// holds the same status and message values.
	/// </summary>
	public override object Clone ()
	{
		c__db_connection_result clone = (c__db_connection_result) base.Clone ();
		clone.ws_status = this.ws_status;
		clone.ws_message = this.ws_message;
		return clone;
	}

	/// <summary>
	/// Accepts either a flattened array or a PBAny that already holds an instance. An array is
	/// unpacked by position, and any other value is cast directly.
	/// </summary>
	public static explicit operator c__db_connection_result (PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			// The PBAny is converted to PBArray first and then narrowed to the unbounded type, so
			// element access goes through the PBArray indexer.
			PBUnboundedArray array = (PBUnboundedArray)(PBArray)v;
			c__db_connection_result rc = new c__db_connection_result ();
			// Indices start at 1 and follow the Add order in ToUnboundedAnyArray: [1] is ws_status
			// and [2] is ws_message.
			rc.ws_status = (PBLong)(PBAny)(array as PBArray)[1];
			rc.ws_message = (PBString)(PBAny)(array as PBArray)[2];
			return rc;
		}
		// Non-array input is cast straight to this class. If the held value is some other type,
		// the cast throws.
		return (c__db_connection_result)v.Value;
	}

}

#pragma warning disable 1591

/// <summary>
/// ANSI native view of the status result. The Int32 comes first, so the string pointer starts at
/// offset 4 under Pack = 1.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
public struct c__db_connection_result_ansi
{
	public Int32 ws_status;
	public string ws_message;

	/// <summary>
	/// Copies the status and message fields by name. The PBLong and PBString values go through the
	/// library's implicit conversions.
	/// </summary>
	public static implicit operator c__db_connection_result_ansi(c__db_connection_result other)
	{
		return new c__db_connection_result_ansi() {
			ws_status = other.ws_status,
 			ws_message = other.ws_message
		};
	}


	/// <summary>
	/// Builds a new class instance holding the struct's two values.
	/// </summary>
	public static implicit operator c__db_connection_result(c__db_connection_result_ansi other) 
	{ 
		return new c__db_connection_result() {
			ws_status = other.ws_status,
 			ws_message = other.ws_message
		};
	}
}

/// <summary>
/// Unicode counterpart with the same two fields in the same order, with the message marshalled as a
/// wide string.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__db_connection_result_unicode
{
	public Int32 ws_status;
	public string ws_message;

	public static implicit operator c__db_connection_result_unicode(c__db_connection_result other)
	{
		return new c__db_connection_result_unicode() {
			ws_status = other.ws_status,
 			ws_message = other.ws_message
		};
	}


	public static implicit operator c__db_connection_result(c__db_connection_result_unicode other) 
	{ 
		return new c__db_connection_result() {
			ws_status = other.ws_status,
 			ws_message = other.ws_message
		};
	}
}

#pragma warning restore 1591

/// <summary>
/// Three-string record. It is also the element type of the array inside c__department_list.
/// </summary>
[PBGroup("department_details", (PBGroupType)6, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__department_details : PBStructure
{

	public  PBString division_code = PBString.DefaultValue;

	public  PBString department_code = PBString.DefaultValue;

	public  PBString department_name = PBString.DefaultValue;

	/// <summary>
	/// Adds the three codes and the name in declaration order, so they can later be rebuilt by
	/// position.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray temp = new PBUnboundedAnyArray ();
		(temp as PBUnboundedArray).Add (new PBAny (division_code));
		(temp as PBUnboundedArray).Add (new PBAny (department_code));
		(temp as PBUnboundedArray).Add (new PBAny (department_name));
		return temp;
	}

	/// <summary>
	/// Copies all three string fields onto the base clone. There are no array fields here, so
	/// nothing else needs its own copy.
	/// </summary>
	public override object Clone ()
	{
		c__department_details clone = (c__department_details) base.Clone ();
		clone.division_code = this.division_code;
		clone.department_code = this.department_code;
		clone.department_name = this.department_name;
		return clone;
	}

	/// <summary>
	/// Unpacks a flattened array, or casts an already-typed PBAny value directly.
	/// </summary>
	public static explicit operator c__department_details (PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray array = (PBUnboundedArray)(PBArray)v;
			c__department_details rc = new c__department_details ();
			// Example: an array built by ToUnboundedAnyArray holds division_code at [1],
			// department_code at [2] and department_name at [3], and each is read back from the
			// matching position.
			rc.division_code = (PBString)(PBAny)(array as PBArray)[1];
			rc.department_code = (PBString)(PBAny)(array as PBArray)[2];
			rc.department_name = (PBString)(PBAny)(array as PBArray)[3];
			return rc;
		}
		return (c__department_details)v.Value;
	}

}

#pragma warning disable 1591

/// <summary>
/// ANSI struct holding the three strings in the same order as the class fields.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
public struct c__department_details_ansi
{
	public string division_code;
	public string department_code;
	public string department_name;

	public static implicit operator c__department_details_ansi(c__department_details other)
	{
		return new c__department_details_ansi() {
			division_code = other.division_code,
 			department_code = other.department_code,
 			department_name = other.department_name
		};
	}


	public static implicit operator c__department_details(c__department_details_ansi other) 
	{ 
		return new c__department_details() {
			division_code = other.division_code,
 			department_code = other.department_code,
 			department_name = other.department_name
		};
	}
}

/// <summary>
/// Unicode struct with the same three strings, in the same order as the ANSI form.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__department_details_unicode
{
	public string division_code;
	public string department_code;
	public string department_name;

	public static implicit operator c__department_details_unicode(c__department_details other)
	{
		return new c__department_details_unicode() {
			division_code = other.division_code,
 			department_code = other.department_code,
 			department_name = other.department_name
		};
	}


	public static implicit operator c__department_details(c__department_details_unicode other) 
	{ 
		return new c__department_details() {
			division_code = other.division_code,
 			department_code = other.department_code,
 			department_name = other.department_name
		};
	}
}

#pragma warning restore 1591

/// <summary>
/// Wraps an array of c__department_details together with a status and a message. Position 1 of its
/// flattened form is the nested array itself, not its elements.
/// </summary>
[PBGroup("department_list", (PBGroupType)6, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__department_list : PBStructure
{

	/// <summary>
	/// The PBArray attribute and the constructor argument both name c__department_details as the
	/// element type, so the two should change together.
	/// </summary>
	[ PBArray(typeof (c__department_details)) ]
	public  PBUnboundedArray department_det = new PBUnboundedArray (typeof (c__department_details));

	public  PBLong ws_status = PBLong.DefaultValue;

	public  PBString ws_message = PBString.DefaultValue;

	/// <summary>
	/// The array is added as a single PBAny, so the flattened form has exactly three entries
	/// whatever the number of departments.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray temp = new PBUnboundedAnyArray ();
		(temp as PBUnboundedArray).Add (new PBAny (department_det as PBArray));
		(temp as PBUnboundedArray).Add (new PBAny (ws_status));
		(temp as PBUnboundedArray).Add (new PBAny (ws_message));
		return temp;
	}

	/// <summary>
	/// The department array is cloned separately, so later changes to the clone's array do not
	/// reach the original's array.
	/// </summary>
	public override object Clone ()
	{
		c__department_list clone = (c__department_list) base.Clone ();
		clone.department_det = (PBUnboundedArray) (department_det as PBArray).Clone ();
		clone.ws_status = this.ws_status;
		clone.ws_message = this.ws_message;
		return clone;
	}

	/// <summary>
	/// Restores all three positions when given an array, and casts directly otherwise.
	/// </summary>
	public static explicit operator c__department_list (PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray array = (PBUnboundedArray)(PBArray)v;
			c__department_list rc = new c__department_list ();
			// Position 1 holds the whole nested array, so it is narrowed through PBArray back to
			// the unbounded array type.
			rc.department_det = (PBUnboundedArray)(PBArray)(PBAny)(array as PBArray)[1];
			rc.ws_status = (PBLong)(PBAny)(array as PBArray)[2];
			rc.ws_message = (PBString)(PBAny)(array as PBArray)[3];
			return rc;
		}
		return (c__department_list)v.Value;
	}

}

#pragma warning disable 1591

/// <summary>
/// The native form carries only the status and message, not the department array. Converting the
/// struct back gives an object whose department_det is the empty array from the field initializer.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
public struct c__department_list_ansi
{
	public Int32 ws_status;
	public string ws_message;

	public static implicit operator c__department_list_ansi(c__department_list other)
	{
		return new c__department_list_ansi() {
			ws_status = other.ws_status,
 			ws_message = other.ws_message
		};
	}


	/// <summary>
	/// Only ws_status and ws_message are set here. department_det keeps its freshly constructed
	/// value.
	/// </summary>
	public static implicit operator c__department_list(c__department_list_ansi other) 
	{ 
		return new c__department_list() {
			ws_status = other.ws_status,
 			ws_message = other.ws_message
		};
	}
}

/// <summary>
/// Unicode variant, likewise limited to the status and message.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__department_list_unicode
{
	public Int32 ws_status;
	public string ws_message;

	public static implicit operator c__department_list_unicode(c__department_list other)
	{
		return new c__department_list_unicode() {
			ws_status = other.ws_status,
 			ws_message = other.ws_message
		};
	}


	public static implicit operator c__department_list(c__department_list_unicode other) 
	{ 
		return new c__department_list() {
			ws_status = other.ws_status,
 			ws_message = other.ws_message
		};
	}
}

#pragma warning restore 1591

/// <summary>
/// Two-string record. It is the element type of the array inside c__division_list.
/// </summary>
[PBGroup("division_details", (PBGroupType)6, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__division_details : PBStructure
{

	public  PBString division_code = PBString.DefaultValue;

	public  PBString division_name = PBString.DefaultValue;

	/// <summary>
	/// Flattens the code and then the name, which the explicit operator reads back as [1] and [2].
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray temp = new PBUnboundedAnyArray ();
		(temp as PBUnboundedArray).Add (new PBAny (division_code));
		(temp as PBUnboundedArray).Add (new PBAny (division_name));
		return temp;
	}

	public override object Clone ()
	{
		c__division_details clone = (c__division_details) base.Clone ();
		clone.division_code = this.division_code;
		clone.division_name = this.division_name;
		return clone;
	}

	/// <summary>
	/// A flattened array is read by position, and any other value held by the PBAny is cast to this
	/// type.
	/// </summary>
	public static explicit operator c__division_details (PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray array = (PBUnboundedArray)(PBArray)v;
			c__division_details rc = new c__division_details ();
			rc.division_code = (PBString)(PBAny)(array as PBArray)[1];
			rc.division_name = (PBString)(PBAny)(array as PBArray)[2];
			return rc;
		}
		return (c__division_details)v.Value;
	}

}

#pragma warning disable 1591

/// <summary>
/// ANSI struct with the two strings in field order.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
public struct c__division_details_ansi
{
	public string division_code;
	public string division_name;

	public static implicit operator c__division_details_ansi(c__division_details other)
	{
		return new c__division_details_ansi() {
			division_code = other.division_code,
 			division_name = other.division_name
		};
	}


	public static implicit operator c__division_details(c__division_details_ansi other) 
	{ 
		return new c__division_details() {
			division_code = other.division_code,
 			division_name = other.division_name
		};
	}
}

/// <summary>
/// Unicode struct with the same two strings.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__division_details_unicode
{
	public string division_code;
	public string division_name;

	public static implicit operator c__division_details_unicode(c__division_details other)
	{
		return new c__division_details_unicode() {
			division_code = other.division_code,
 			division_name = other.division_name
		};
	}


	public static implicit operator c__division_details(c__division_details_unicode other) 
	{ 
		return new c__division_details() {
			division_code = other.division_code,
 			division_name = other.division_name
		};
	}
}

#pragma warning restore 1591

/// <summary>
/// Same shape as the department list: a division array followed by the status and message.
/// </summary>
[PBGroup("division_list", (PBGroupType)6, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__division_list : PBStructure
{

	[ PBArray(typeof (c__division_details)) ]
	public  PBUnboundedArray division_det = new PBUnboundedArray (typeof (c__division_details));

	public  PBLong ws_status = PBLong.DefaultValue;

	public  PBString ws_message = PBString.DefaultValue;

	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray temp = new PBUnboundedAnyArray ();
		(temp as PBUnboundedArray).Add (new PBAny (division_det as PBArray));
		(temp as PBUnboundedArray).Add (new PBAny (ws_status));
		(temp as PBUnboundedArray).Add (new PBAny (ws_message));
		return temp;
	}

	public override object Clone ()
	{
		c__division_list clone = (c__division_list) base.Clone ();
		// Gives the clone its own copy of the division array instead of sharing the original array
		// object.
		clone.division_det = (PBUnboundedArray) (division_det as PBArray).Clone ();
		clone.ws_status = this.ws_status;
		clone.ws_message = this.ws_message;
		return clone;
	}

	public static explicit operator c__division_list (PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray array = (PBUnboundedArray)(PBArray)v;
			c__division_list rc = new c__division_list ();
			// Position 1 holds the entire division array, and positions 2 and 3 hold the status
			// and message.
			rc.division_det = (PBUnboundedArray)(PBArray)(PBAny)(array as PBArray)[1];
			rc.ws_status = (PBLong)(PBAny)(array as PBArray)[2];
			rc.ws_message = (PBString)(PBAny)(array as PBArray)[3];
			return rc;
		}
		return (c__division_list)v.Value;
	}

}

#pragma warning disable 1591

/// <summary>
/// Leaves out division_det, so any divisions are lost when converting through this struct and back.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
public struct c__division_list_ansi
{
	public Int32 ws_status;
	public string ws_message;

	public static implicit operator c__division_list_ansi(c__division_list other)
	{
		return new c__division_list_ansi() {
			ws_status = other.ws_status,
 			ws_message = other.ws_message
		};
	}


	public static implicit operator c__division_list(c__division_list_ansi other) 
	{ 
		return new c__division_list() {
			ws_status = other.ws_status,
 			ws_message = other.ws_message
		};
	}
}

/// <summary>
/// Unicode struct that likewise carries only the status and message.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__division_list_unicode
{
	public Int32 ws_status;
	public string ws_message;

	public static implicit operator c__division_list_unicode(c__division_list other)
	{
		return new c__division_list_unicode() {
			ws_status = other.ws_status,
 			ws_message = other.ws_message
		};
	}


	public static implicit operator c__division_list(c__division_list_unicode other) 
	{ 
		return new c__division_list() {
			ws_status = other.ws_status,
 			ws_message = other.ws_message
		};
	}
}

#pragma warning restore 1591

/// <summary>
/// Document record with three strings, a number and an array of c__doc_meta_data. Unlike the list
/// types, its array is the last field.
/// </summary>
[PBGroup("document_details", (PBGroupType)6, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__document_details : PBStructure
{

	public  PBString document_id = PBString.DefaultValue;

	public  PBString document_desc = PBString.DefaultValue;

	public  PBString document_url = PBString.DefaultValue;

	/// <summary>
	/// document_uri is a PBLong, not a string, and it maps to Int32 in the native structs.
	/// </summary>
	public  PBLong document_uri = PBLong.DefaultValue;

	/// <summary>
	/// The element type named here and in the constructor must match for the array to hold
	/// c__doc_meta_data entries.
	/// </summary>
	[ PBArray(typeof (c__doc_meta_data)) ]
	public  PBUnboundedArray document_metadata = new PBUnboundedArray (typeof (c__doc_meta_data));

	/// <summary>
	/// Adds the five fields in order, with the metadata array added whole as the fifth entry.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray temp = new PBUnboundedAnyArray ();
		(temp as PBUnboundedArray).Add (new PBAny (document_id));
		(temp as PBUnboundedArray).Add (new PBAny (document_desc));
		(temp as PBUnboundedArray).Add (new PBAny (document_url));
		(temp as PBUnboundedArray).Add (new PBAny (document_uri));
		(temp as PBUnboundedArray).Add (new PBAny (document_metadata as PBArray));
		return temp;
	}

	public override object Clone ()
	{
		c__document_details clone = (c__document_details) base.Clone ();
		clone.document_id = this.document_id;
		clone.document_desc = this.document_desc;
		clone.document_url = this.document_url;
		clone.document_uri = this.document_uri;
		// Only the metadata array is cloned. The four scalar fields are assigned directly from
		// this instance.
		clone.document_metadata = (PBUnboundedArray) (document_metadata as PBArray).Clone ();
		return clone;
	}

	/// <summary>
	/// Rebuilds all five fields from a flattened array, or casts a PBAny that already holds this
	/// type.
	/// </summary>
	public static explicit operator c__document_details (PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray array = (PBUnboundedArray)(PBArray)v;
			c__document_details rc = new c__document_details ();
			rc.document_id = (PBString)(PBAny)(array as PBArray)[1];
			rc.document_desc = (PBString)(PBAny)(array as PBArray)[2];
			rc.document_url = (PBString)(PBAny)(array as PBArray)[3];
			// Position 4 is read as a PBLong, matching the fourth Add call.
			rc.document_uri = (PBLong)(PBAny)(array as PBArray)[4];
			// Position 5 is the nested metadata array, narrowed back to the unbounded array type.
			rc.document_metadata = (PBUnboundedArray)(PBArray)(PBAny)(array as PBArray)[5];
			return rc;
		}
		return (c__document_details)v.Value;
	}

}

#pragma warning disable 1591

/// <summary>
/// ANSI struct covering the first four fields. document_metadata has no native form here.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
public struct c__document_details_ansi
{
	public string document_id;
	public string document_desc;
	public string document_url;
	/// <summary>
	/// The Int32 comes last, after three string pointers, so under Pack = 1 it follows them with no
	/// padding.
	/// </summary>
	public Int32 document_uri;

	public static implicit operator c__document_details_ansi(c__document_details other)
	{
		return new c__document_details_ansi() {
			document_id = other.document_id,
 			document_desc = other.document_desc,
 			document_url = other.document_url,
 			document_uri = other.document_uri
		};
	}


	/// <summary>
	/// Leaves document_metadata as the new empty array from the field initializer.
	/// </summary>
	public static implicit operator c__document_details(c__document_details_ansi other) 
	{ 
		return new c__document_details() {
			document_id = other.document_id,
 			document_desc = other.document_desc,
 			document_url = other.document_url,
 			document_uri = other.document_uri
		};
	}
}

/// <summary>
/// Unicode variant with the same four fields, also without metadata.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__document_details_unicode
{
	public string document_id;
	public string document_desc;
	public string document_url;
	public Int32 document_uri;

	public static implicit operator c__document_details_unicode(c__document_details other)
	{
		return new c__document_details_unicode() {
			document_id = other.document_id,
 			document_desc = other.document_desc,
 			document_url = other.document_url,
 			document_uri = other.document_uri
		};
	}


	public static implicit operator c__document_details(c__document_details_unicode other) 
	{ 
		return new c__document_details() {
			document_id = other.document_id,
 			document_desc = other.document_desc,
 			document_url = other.document_url,
 			document_uri = other.document_uri
		};
	}
}

#pragma warning restore 1591
