/*
 * Holds three records in forms for the PowerBuilder runtime and for native calls: a service
 * request input, the mandatory fields of a request, and a cross reference from a name to an
 * address. The two PBStructure classes keep their values in PBString and PBLong fields, can clone
 * themselves, and convert to and from a 1-based PBAny array whose positions follow field
 * declaration order. Each of the three records has a Unicode struct and an ANSI struct with
 * sequential, byte-packed layout. Implicit operators copy field by field between each struct and
 * its record, so a record can be handed to unmanaged code in either encoding and read back
 * afterwards.
 */
using global::System;
using global::System.Collections;
using global::System.Collections.Specialized;
using global::System.ComponentModel;
using global::Sybase.PowerBuilder;


/// <summary>
/// Sequential layout with Pack=1 puts the fields in declaration order with no alignment padding, so
/// reordering, inserting or removing a field changes the offsets that native code reads. Every
/// string field is marked LPWStr, so it is passed as a pointer to a null-terminated UTF-16 string
/// rather than stored inline.
/// </summary>
[global::System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet=System.Runtime.InteropServices.CharSet.Unicode, Pack=1)]
public struct c__request_input_unicode
{
	/// <summary>
	/// As the first member, request_id sits at offset 0 of the packed layout.
	/// </summary>
	public System.Int32 request_id;

	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
	public System.String service_type;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
	public System.String request_type;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
	public System.String function_type;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
	public System.String issue_type;
	/// <summary>
	/// The two DateTime fields carry no MarshalAs attribute, so the runtime's default marshaling
	/// for DateTime applies to them.
	/// </summary>
	public System.DateTime request_datetime;
	public System.DateTime due_datetime;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
	public System.String count_only;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
	public System.String centre;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
	public System.String priority;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
	public System.String refer_no;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
	public System.String input_by;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
	public System.String how_received;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
	public System.String request_description;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
	public System.String request_instruction;
	/// <summary>
	/// ws_status is a plain 32-bit integer placed between string pointers; with Pack=1 no padding
	/// is inserted before it.
	/// </summary>
	public System.Int32 ws_status;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
	public System.String ws_message;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
	public System.String notify_insurance_officer;

	/// <summary>
	/// Builds a new struct from a request input record by copying all eighteen fields by name.
	/// Because the operator is implicit, passing a record where this struct is expected converts it
	/// without a cast. Each assignment relies on the record's field types converting to string, int
	/// or DateTime.
	/// </summary>
	public static implicit operator c__request_input_unicode(c__request_input other)
	{
		return new c__request_input_unicode() {
			request_id = other.request_id,
			service_type = other.service_type,
			request_type = other.request_type,
			function_type = other.function_type,
			issue_type = other.issue_type,
			request_datetime = other.request_datetime,
			due_datetime = other.due_datetime,
			count_only = other.count_only,
			centre = other.centre,
			priority = other.priority,
			refer_no = other.refer_no,
			input_by = other.input_by,
			how_received = other.how_received,
			request_description = other.request_description,
			request_instruction = other.request_instruction,
			ws_status = other.ws_status,
			ws_message = other.ws_message,
			notify_insurance_officer = other.notify_insurance_officer,
		};
	}

	/// <summary>
	/// Builds a new record and overwrites all eighteen fields from the struct, so nothing from an
	/// earlier record carries over. The struct arrives by value, so later changes to the result
	/// never reach the caller's struct.
	/// </summary>
	public static implicit operator c__request_input(c__request_input_unicode other)
	{
		c__request_input result = new c__request_input();
		result.request_id=other.request_id;
		result.service_type=other.service_type;
		result.request_type=other.request_type;
		result.function_type=other.function_type;
		result.issue_type=other.issue_type;
		result.request_datetime=other.request_datetime;
		result.due_datetime=other.due_datetime;
		result.count_only=other.count_only;
		result.centre=other.centre;
		result.priority=other.priority;
		result.refer_no=other.refer_no;
		result.input_by=other.input_by;
		result.how_received=other.how_received;
		result.request_description=other.request_description;
		result.request_instruction=other.request_instruction;
		result.ws_status=other.ws_status;
		result.ws_message=other.ws_message;
		result.notify_insurance_officer=other.notify_insurance_officer;
		return result;
	}
}

/// <summary>
/// Has no CharSet, so the C# default of ANSI applies, and each string is marked LPStr. Strings are
/// therefore passed as pointers to null-terminated text in the system ANSI code page, and
/// characters outside that code page may not survive the round trip.
/// </summary>
[global::System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
public struct c__request_input_ansi
{
	/// <summary>
	/// The field order matches the Unicode struct exactly, so both structs describe the same native
	/// shape and differ only in string encoding.
	/// </summary>
	public System.Int32 request_id;

	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
	public System.String service_type;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
	public System.String request_type;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
	public System.String function_type;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
	public System.String issue_type;
	public System.DateTime request_datetime;
	public System.DateTime due_datetime;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
	public System.String count_only;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
	public System.String centre;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
	public System.String priority;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
	public System.String refer_no;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
	public System.String input_by;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
	public System.String how_received;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
	public System.String request_description;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
	public System.String request_instruction;
	public System.Int32 ws_status;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
	public System.String ws_message;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
	public System.String notify_insurance_officer;

	/// <summary>
	/// Mirrors the Unicode conversion, copying the same eighteen fields into the ANSI struct.
	/// </summary>
	public static implicit operator c__request_input_ansi(c__request_input other)
	{
		return new c__request_input_ansi() {
			request_id = other.request_id,
			service_type = other.service_type,
			request_type = other.request_type,
			function_type = other.function_type,
			issue_type = other.issue_type,
			request_datetime = other.request_datetime,
			due_datetime = other.due_datetime,
			count_only = other.count_only,
			centre = other.centre,
			priority = other.priority,
			refer_no = other.refer_no,
			input_by = other.input_by,
			how_received = other.how_received,
			request_description = other.request_description,
			request_instruction = other.request_instruction,
			ws_status = other.ws_status,
			ws_message = other.ws_message,
			notify_insurance_officer = other.notify_insurance_officer,
		};
	}

	/// <summary>
	/// Rebuilds a request input record from the ANSI struct. Every field is written, so the result
	/// does not depend on the record's initial values.
	/// </summary>
	public static implicit operator c__request_input(c__request_input_ansi other)
	{
		c__request_input result = new c__request_input();
		result.request_id=other.request_id;
		result.service_type=other.service_type;
		result.request_type=other.request_type;
		result.function_type=other.function_type;
		result.issue_type=other.issue_type;
		result.request_datetime=other.request_datetime;
		result.due_datetime=other.due_datetime;
		result.count_only=other.count_only;
		result.centre=other.centre;
		result.priority=other.priority;
		result.refer_no=other.refer_no;
		result.input_by=other.input_by;
		result.how_received=other.how_received;
		result.request_description=other.request_description;
		result.request_instruction=other.request_instruction;
		result.ws_status=other.ws_status;
		result.ws_message=other.ws_message;
		result.notify_insurance_officer=other.notify_insurance_officer;
		return result;
	}
}

/// <summary>
/// The PBGroup attribute binds this class to the PowerBuilder structure request_mandatory_fields in
/// the named library. The 26 fields here must stay in step with Clone, the PBAny operator,
/// ToUnboundedAnyArray and the two native structs. Adding a field in one place and not the others
/// shifts array positions or drops values.
/// </summary>
[global::Sybase.PowerBuilder.PBGroup("request_mandatory_fields", PBGroupType.Structure, @"c:\devt\elrilin\belnenor\talrotec.pbl", null)]
public class c__request_mandatory_fields : global::Sybase.PowerBuilder.PBStructure
{
	/// <summary>
	/// Each field starts from its type's DefaultValue, so an instance that is never filled still
	/// flattens to 26 entries.
	/// </summary>
	public PBString surname = PBString.DefaultValue;
	public PBString given_name = PBString.DefaultValue;
	public PBString initials = PBString.DefaultValue;
	public PBString pref_title = PBString.DefaultValue;
	public PBString telephone = PBString.DefaultValue;
	public PBString work_phone = PBString.DefaultValue;
	public PBString mobile_no = PBString.DefaultValue;
	public PBString fax = PBString.DefaultValue;
	public PBString email_address = PBString.DefaultValue;
	public PBString name_type = PBString.DefaultValue;
	public PBString company_name = PBString.DefaultValue;
	public PBString refer_no = PBString.DefaultValue;
	public PBString house_no = PBString.DefaultValue;
	public PBString house_suffix = PBString.DefaultValue;
	public PBString street_name = PBString.DefaultValue;
	public PBString street_type = PBString.DefaultValue;
	public PBString locality = PBString.DefaultValue;
	public PBString request_type = PBString.DefaultValue;
	public PBString request_description = PBString.DefaultValue;
	public PBString address_description = PBString.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;
	/// <summary>
	/// ws_status is the only PBLong among the 26 fields. It sits at array position 22 and maps to
	/// Int32 in both native structs.
	/// </summary>
	public PBLong ws_status = PBLong.DefaultValue;
	public PBString location_address = PBString.DefaultValue;
	public PBString customer_address = PBString.DefaultValue;
	public PBString facility = PBString.DefaultValue;
	public PBString need_function = PBString.DefaultValue;

	/// <summary>
	/// Produces the copy by letting the base class create the instance and then reassigning every
	/// field from this object. A new field needs its own line here, or the clone will keep that
	/// field's initial value instead of the current one.
	/// </summary>
	public override object Clone()
	{
		// The cast succeeds because base.Clone is called on this instance, whose runtime type is
		// c__request_mandatory_fields.
		c__request_mandatory_fields temp = (c__request_mandatory_fields) base.Clone();
		temp.surname = this.surname;
		temp.given_name = this.given_name;
		temp.initials = this.initials;
		temp.pref_title = this.pref_title;
		temp.telephone = this.telephone;
		temp.work_phone = this.work_phone;
		temp.mobile_no = this.mobile_no;
		temp.fax = this.fax;
		temp.email_address = this.email_address;
		temp.name_type = this.name_type;
		temp.company_name = this.company_name;
		temp.refer_no = this.refer_no;
		temp.house_no = this.house_no;
		temp.house_suffix = this.house_suffix;
		temp.street_name = this.street_name;
		temp.street_type = this.street_type;
		temp.locality = this.locality;
		temp.request_type = this.request_type;
		temp.request_description = this.request_description;
		temp.address_description = this.address_description;
		temp.ws_message = this.ws_message;
		temp.ws_status = this.ws_status;
		temp.location_address = this.location_address;
		temp.customer_address = this.customer_address;
		temp.facility = this.facility;
		temp.need_function = this.need_function;
		// The copy is returned as object, so callers must cast it back to
		// c__request_mandatory_fields.
		return temp;
	}

	/// <summary>
	/// Accepts two shapes of PBAny. One is an unbounded array holding the 26 values in declaration
	/// order, as produced by ToUnboundedAnyArray. The other is a PBAny that already wraps an
	/// instance of this class. The array case is checked first, so an array is always rebuilt into
	/// a new instance field by field.
	/// </summary>
	public static explicit operator c__request_mandatory_fields(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			// Casts the PBAny v itself, not v.Value, and relies on the conversion the PBAny type
			// offers to reach the array.
			PBUnboundedArray data = (PBUnboundedArray)v;
			// A fresh instance means any position that is not read keeps its DefaultValue.
			c__request_mandatory_fields temp = new c__request_mandatory_fields();
			// Positions start at 1, as PowerBuilder arrays do. Position n holds the value from the
			// n-th Add in ToUnboundedAnyArray: data[1] is surname, data[12] is refer_no and
			// data[26] is need_function.
			temp.surname = (PBString)(PBAny)data[1];
			temp.given_name = (PBString)(PBAny)data[2];
			temp.initials = (PBString)(PBAny)data[3];
			temp.pref_title = (PBString)(PBAny)data[4];
			temp.telephone = (PBString)(PBAny)data[5];
			temp.work_phone = (PBString)(PBAny)data[6];
			temp.mobile_no = (PBString)(PBAny)data[7];
			temp.fax = (PBString)(PBAny)data[8];
			temp.email_address = (PBString)(PBAny)data[9];
			temp.name_type = (PBString)(PBAny)data[10];
			temp.company_name = (PBString)(PBAny)data[11];
			temp.refer_no = (PBString)(PBAny)data[12];
			temp.house_no = (PBString)(PBAny)data[13];
			temp.house_suffix = (PBString)(PBAny)data[14];
			temp.street_name = (PBString)(PBAny)data[15];
			temp.street_type = (PBString)(PBAny)data[16];
			temp.locality = (PBString)(PBAny)data[17];
			temp.request_type = (PBString)(PBAny)data[18];
			temp.request_description = (PBString)(PBAny)data[19];
			temp.address_description = (PBString)(PBAny)data[20];
			temp.ws_message = (PBString)(PBAny)data[21];
			// Position 22 is read as PBLong rather than PBString because ws_status is a PBLong.
			// This is the only position where the cast differs from its neighbours.
			temp.ws_status = (PBLong)(PBAny)data[22];
			temp.location_address = (PBString)(PBAny)data[23];
			temp.customer_address = (PBString)(PBAny)data[24];
			temp.facility = (PBString)(PBAny)data[25];
			// Position 26 is the last one read. Any entries past it in the array are ignored.
			temp.need_function = (PBString)(PBAny)data[26];
			return temp;
		}
		// When Value is not an array, the wrapped value is cast directly to this class and
		// returned as is, without being copied.
		return (c__request_mandatory_fields)v.Value;
	}

	/// <summary>
	/// Flattens the record into a new PBAny array. The order of the Add calls defines the positions
	/// the PBAny operator reads back, so the two methods must list the fields in the same sequence.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		// A new array is built on every call, so changing it does not affect this record.
		PBUnboundedAnyArray data = new PBUnboundedAnyArray();
		// Each field is wrapped in its own PBAny; surname, added first, becomes position 1 when
		// read back.
		data.Add(new PBAny(surname));
		data.Add(new PBAny(given_name));
		data.Add(new PBAny(initials));
		data.Add(new PBAny(pref_title));
		data.Add(new PBAny(telephone));
		data.Add(new PBAny(work_phone));
		data.Add(new PBAny(mobile_no));
		data.Add(new PBAny(fax));
		data.Add(new PBAny(email_address));
		data.Add(new PBAny(name_type));
		data.Add(new PBAny(company_name));
		data.Add(new PBAny(refer_no));
		data.Add(new PBAny(house_no));
		data.Add(new PBAny(house_suffix));
		data.Add(new PBAny(street_name));
		data.Add(new PBAny(street_type));
		data.Add(new PBAny(locality));
		data.Add(new PBAny(request_type));
		data.Add(new PBAny(request_description));
		data.Add(new PBAny(address_description));
		data.Add(new PBAny(ws_message));
		// ws_status is added 22nd, matching the data[22] read as PBLong.
		data.Add(new PBAny(ws_status));
		data.Add(new PBAny(location_address));
		data.Add(new PBAny(customer_address));
		data.Add(new PBAny(facility));
		data.Add(new PBAny(need_function));
		// The result holds exactly 26 entries, one per field.
		return data;
	}

}

/// <summary>
/// The Unicode native form of the mandatory fields has 26 members in the same order as the class.
/// Every member except ws_status is a pointer to a null-terminated UTF-16 string.
/// </summary>
[global::System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet=System.Runtime.InteropServices.CharSet.Unicode, Pack=1)]
public struct c__request_mandatory_fields_unicode
{
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
	public System.String surname;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
	public System.String given_name;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
	public System.String initials;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
	public System.String pref_title;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
	public System.String telephone;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
	public System.String work_phone;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
	public System.String mobile_no;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
	public System.String fax;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
	public System.String email_address;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
	public System.String name_type;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
	public System.String company_name;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
	public System.String refer_no;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
	public System.String house_no;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
	public System.String house_suffix;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
	public System.String street_name;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
	public System.String street_type;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
	public System.String locality;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
	public System.String request_type;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
	public System.String request_description;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
	public System.String address_description;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
	public System.String ws_message;
	/// <summary>
	/// The Int32 in the 22nd slot matches the class's PBLong ws_status. It is the only member not
	/// marshaled as a string pointer.
	/// </summary>
	public System.Int32 ws_status;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
	public System.String location_address;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
	public System.String customer_address;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
	public System.String facility;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
	public System.String need_function;

	/// <summary>
	/// Copies all 26 fields by name from the PowerBuilder record. The PBString and PBLong values
	/// become string and int through those types' conversions.
	/// </summary>
	public static implicit operator c__request_mandatory_fields_unicode(c__request_mandatory_fields other)
	{
		return new c__request_mandatory_fields_unicode() {
			surname = other.surname,
			given_name = other.given_name,
			initials = other.initials,
			pref_title = other.pref_title,
			telephone = other.telephone,
			work_phone = other.work_phone,
			mobile_no = other.mobile_no,
			fax = other.fax,
			email_address = other.email_address,
			name_type = other.name_type,
			company_name = other.company_name,
			refer_no = other.refer_no,
			house_no = other.house_no,
			house_suffix = other.house_suffix,
			street_name = other.street_name,
			street_type = other.street_type,
			locality = other.locality,
			request_type = other.request_type,
			request_description = other.request_description,
			address_description = other.address_description,
			ws_message = other.ws_message,
			ws_status = other.ws_status,
			location_address = other.location_address,
			customer_address = other.customer_address,
			facility = other.facility,
			need_function = other.need_function,
		};
	}

	/// <summary>
	/// Builds a new record and writes all 26 fields from the struct. Each string and int is
	/// converted back to PBString or PBLong on assignment.
	/// </summary>
	public static implicit operator c__request_mandatory_fields(c__request_mandatory_fields_unicode other)
	{
		c__request_mandatory_fields result = new c__request_mandatory_fields();
		result.surname=other.surname;
		result.given_name=other.given_name;
		result.initials=other.initials;
		result.pref_title=other.pref_title;
		result.telephone=other.telephone;
		result.work_phone=other.work_phone;
		result.mobile_no=other.mobile_no;
		result.fax=other.fax;
		result.email_address=other.email_address;
		result.name_type=other.name_type;
		result.company_name=other.company_name;
		result.refer_no=other.refer_no;
		result.house_no=other.house_no;
		result.house_suffix=other.house_suffix;
		result.street_name=other.street_name;
		result.street_type=other.street_type;
		result.locality=other.locality;
		result.request_type=other.request_type;
		result.request_description=other.request_description;
		result.address_description=other.address_description;
		result.ws_message=other.ws_message;
		result.ws_status=other.ws_status;
		result.location_address=other.location_address;
		result.customer_address=other.customer_address;
		result.facility=other.facility;
		result.need_function=other.need_function;
		return result;
	}
}

/// <summary>
/// The ANSI native form of the mandatory fields has the same 26 members in the same order as the
/// Unicode struct. Its strings are passed as LPStr pointers in the system ANSI code page.
/// </summary>
[global::System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
public struct c__request_mandatory_fields_ansi
{
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
	public System.String surname;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
	public System.String given_name;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
	public System.String initials;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
	public System.String pref_title;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
	public System.String telephone;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
	public System.String work_phone;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
	public System.String mobile_no;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
	public System.String fax;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
	public System.String email_address;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
	public System.String name_type;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
	public System.String company_name;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
	public System.String refer_no;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
	public System.String house_no;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
	public System.String house_suffix;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
	public System.String street_name;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
	public System.String street_type;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
	public System.String locality;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
	public System.String request_type;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
	public System.String request_description;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
	public System.String address_description;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
	public System.String ws_message;
	/// <summary>
	/// Like the Unicode struct, the 22nd member is the only Int32.
	/// </summary>
	public System.Int32 ws_status;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
	public System.String location_address;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
	public System.String customer_address;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
	public System.String facility;
	[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
	public System.String need_function;

	/// <summary>
	/// Mirrors the Unicode conversion field for field, with strings later marshaled as ANSI.
	/// </summary>
	public static implicit operator c__request_mandatory_fields_ansi(c__request_mandatory_fields other)
	{
		return new c__request_mandatory_fields_ansi() {
			surname = other.surname,
			given_name = other.given_name,
			initials = other.initials,
			pref_title = other.pref_title,
			telephone = other.telephone,
			work_phone = other.work_phone,
			mobile_no = other.mobile_no,
			fax = other.fax,
			email_address = other.email_address,
			name_type = other.name_type,
			company_name = other.company_name,
			refer_no = other.refer_no,
			house_no = other.house_no,
			house_suffix = other.house_suffix,
			street_name = other.street_name,
			street_type = other.street_type,
			locality = other.locality,
			request_type = other.request_type,
			request_description = other.request_description,
			address_description = other.address_description,
			ws_message = other.ws_message,
			ws_status = other.ws_status,
			location_address = other.location_address,
			customer_address = other.customer_address,
			facility = other.facility,
			need_function = other.need_function,
		};
	}

	/// <summary>
	/// Rebuilds a record from the ANSI struct, writing all 26 fields, so no initial value survives.
	/// </summary>
	public static implicit operator c__request_mandatory_fields(c__request_mandatory_fields_ansi other)
	{
		c__request_mandatory_fields result = new c__request_mandatory_fields();
		result.surname=other.surname;
		result.given_name=other.given_name;
		result.initials=other.initials;
		result.pref_title=other.pref_title;
		result.telephone=other.telephone;
		result.work_phone=other.work_phone;
		result.mobile_no=other.mobile_no;
		result.fax=other.fax;
		result.email_address=other.email_address;
		result.name_type=other.name_type;
		result.company_name=other.company_name;
		result.refer_no=other.refer_no;
		result.house_no=other.house_no;
		result.house_suffix=other.house_suffix;
		result.street_name=other.street_name;
		result.street_type=other.street_type;
		result.locality=other.locality;
		result.request_type=other.request_type;
		result.request_description=other.request_description;
		result.address_description=other.address_description;
		result.ws_message=other.ws_message;
		result.ws_status=other.ws_status;
		result.location_address=other.location_address;
		result.customer_address=other.customer_address;
		result.facility=other.facility;
		result.need_function=other.need_function;
		return result;
	}
}

/// <summary>
/// Links one name to one address by their ids. The array form puts name_id at position 1 and
/// address_id at position 2, and Clone, the PBAny operator and ToUnboundedAnyArray must keep that
/// order.
/// </summary>
[global::Sybase.PowerBuilder.PBGroup("request_name_addr_xref", PBGroupType.Structure, @"c:\devt\elrilin\belnenor\talrotec.pbl", null)]
public class c__request_name_addr_xref : global::Sybase.PowerBuilder.PBStructure
{
	/// <summary>
	/// Both ids start from PBLong.DefaultValue until they are assigned.
	/// </summary>
	public PBLong name_id = PBLong.DefaultValue;
	public PBLong address_id = PBLong.DefaultValue;

	/// <summary>
	/// Calls the base clone, then copies both ids so the returned object carries the current
	/// values.
	/// </summary>
	public override object Clone()
	{
		c__request_name_addr_xref temp = (c__request_name_addr_xref) base.Clone();
		temp.name_id = this.name_id;
		temp.address_id = this.address_id;
		return temp;
	}

	/// <summary>
	/// An unbounded array is read by position: data[1] becomes name_id and data[2] becomes
	/// address_id. Any other PBAny is assumed to wrap an instance of this class already.
	/// </summary>
	public static explicit operator c__request_name_addr_xref(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray data = (PBUnboundedArray)v;
			c__request_name_addr_xref temp = new c__request_name_addr_xref();
			// Both positions are read as PBLong, matching the two fields.
			temp.name_id = (PBLong)(PBAny)data[1];
			temp.address_id = (PBLong)(PBAny)data[2];
			return temp;
		}
		// Without an array, the wrapped instance is returned as is rather than copied.
		return (c__request_name_addr_xref)v.Value;
	}

	/// <summary>
	/// Emits name_id and then address_id, giving positions 1 and 2 for the PBAny operator to read
	/// back.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray data = new PBUnboundedAnyArray();
		data.Add(new PBAny(name_id));
		data.Add(new PBAny(address_id));
		return data;
	}

}

/// <summary>
/// With no string members, CharSet has no effect, so this struct and the ANSI one have the same
/// layout: two 4-byte integers, 8 bytes in total under Pack=1.
/// </summary>
[global::System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet=System.Runtime.InteropServices.CharSet.Unicode, Pack=1)]
public struct c__request_name_addr_xref_unicode
{
	/// <summary>
	/// name_id comes first at offset 0, and address_id follows at offset 4.
	/// </summary>
	public System.Int32 name_id;

	public System.Int32 address_id;

	/// <summary>
	/// Copies both ids from the record, converting each PBLong to int.
	/// </summary>
	public static implicit operator c__request_name_addr_xref_unicode(c__request_name_addr_xref other)
	{
		return new c__request_name_addr_xref_unicode() {
			name_id = other.name_id,
			address_id = other.address_id,
		};
	}

	/// <summary>
	/// Builds a new record and sets both ids from the struct's ints.
	/// </summary>
	public static implicit operator c__request_name_addr_xref(c__request_name_addr_xref_unicode other)
	{
		c__request_name_addr_xref result = new c__request_name_addr_xref();
		result.name_id=other.name_id;
		result.address_id=other.address_id;
		return result;
	}
}

/// <summary>
/// Identical in layout to the Unicode struct, since neither member is a string.
/// </summary>
[global::System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
public struct c__request_name_addr_xref_ansi
{
	public System.Int32 name_id;

	public System.Int32 address_id;

	/// <summary>
	/// Copies both ids into the ANSI struct, exactly as the Unicode conversion does.
	/// </summary>
	public static implicit operator c__request_name_addr_xref_ansi(c__request_name_addr_xref other)
	{
		return new c__request_name_addr_xref_ansi() {
			name_id = other.name_id,
			address_id = other.address_id,
		};
	}

	/// <summary>
	/// Rebuilds the record from the ANSI struct by setting name_id and address_id.
	/// </summary>
	public static implicit operator c__request_name_addr_xref(c__request_name_addr_xref_ansi other)
	{
		c__request_name_addr_xref result = new c__request_name_addr_xref();
		result.name_id=other.name_id;
		result.address_id=other.address_id;
		return result;
	}
}
