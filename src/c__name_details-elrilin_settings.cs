/*
 * Gives the program two ways to hold one set of settings: a PowerBuilder structure for a person's
 * name and contact record, and a pair of marshalable structs that mirror c__elrilin_settings field
 * for field. c__name_details converts to and from a positional any-array. Its explicit operator
 * reads the slots in the same order that ToUnboundedAnyArray writes them, so the two must change
 * together. The Unicode and ANSI structs differ only in the CharSet used for native string
 * marshaling. Each has implicit operators that copy every field by name to and from
 * c__elrilin_settings, so callers can move between the managed and native shapes without naming a
 * conversion.
 */
using System.Runtime.InteropServices;

using Sybase.PowerBuilder;

/// <summary>
/// The attribute registers the class with the PowerBuilder runtime as a structure group named
/// name_details. PBStructure supplies the base Clone and the any-array contract that the members
/// below override.
/// </summary>
[PBGroupAttribute("name_details", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__name_details : PBStructure
{

	/// <summary>
	/// Accepts either a structure already boxed in the PBAny or a PBUnboundedArray whose elements
	/// are the fields in declaration order. The array form is what ToUnboundedAnyArray produces, so
	/// a round trip through an any-array rebuilds an equivalent structure.
	/// </summary>
	public static explicit operator c__name_details(PBAny v)
	{
		// Only the array form is unpacked field by field. Any other payload goes to the direct
		// cast at the end of the method.
		if (v.Value is PBUnboundedArray)
		{
			// The double cast goes through PBArray before narrowing to PBUnboundedArray. The
			// element reads below index from 1 to match the slot order that ToUnboundedAnyArray
			// appends.
			PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
			c__name_details b = new c__name_details();
			// Each slot is unwrapped to PBAny and then cast to the field's own type. A slot
			// holding a value of another type makes that cast fail, so the array's layout must
			// match this slot list exactly.
			b.name_id = (PBLong)(PBAny)a[1];
			b.surname = (PBString)(PBAny)a[2];
			b.given_names = (PBString)(PBAny)a[3];
			b.initials = (PBString)(PBAny)a[4];
			b.pref_title = (PBString)(PBAny)a[5];
			b.telephone = (PBString)(PBAny)a[6];
			b.work_phone = (PBString)(PBAny)a[7];
			b.mobile_no = (PBString)(PBAny)a[8];
			b.fax_no = (PBString)(PBAny)a[9];
			b.email_address = (PBString)(PBAny)a[10];
			b.company_name = (PBString)(PBAny)a[11];
			// Slot 12 is read as a decimal, unlike the surrounding slots, which are longs or
			// strings. A producer that writes a long or string here breaks this cast.
			b.name_ctr = (PBDecimal)(PBAny)a[12];
			b.ws_status = (PBLong)(PBAny)a[13];
			b.ws_message = (PBString)(PBAny)a[14];
			// Slots 15 to 18 hold nested arrays, so each one is unwrapped through PBArray before
			// being stored as the typed unbounded array that the matching field expects.
			b.address_det = (PBUnboundedArray)(PBArray)(PBAny)a[15];
			b.req_dets = (PBUnboundedArray)(PBArray)(PBAny)a[16];
			b.animal_dets = (PBUnboundedArray)(PBArray)(PBAny)a[17];
			b.audit_dets = (PBUnboundedArray)(PBArray)(PBAny)a[18];
			// Slot 19 is the last one read. Extra trailing slots in the source array are ignored,
			// and a missing slot surfaces as an error from the indexer.
			b.name_type = (PBString)(PBAny)a[19];
			return b;
		}
		// For a non-array payload, the plain reference cast from object yields null when the value
		// is null. It throws InvalidCastException when the value is some other type.
		return (c__name_details)v.Value;
	}

	/// <summary>
	/// Packs every field into a new any-array, one slot per field, in the order the explicit
	/// operator reads them back. Adding, removing or reordering a field here requires the same
	/// change in that operator.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray x = new PBUnboundedAnyArray();
		// The first Add becomes slot 1 when read back, so name_id round-trips through a[1] and
		// name_type ends up in slot 19.
		x.Add(new PBAny(name_id));
		x.Add(new PBAny(surname));
		x.Add(new PBAny(given_names));
		x.Add(new PBAny(initials));
		x.Add(new PBAny(pref_title));
		x.Add(new PBAny(telephone));
		x.Add(new PBAny(work_phone));
		x.Add(new PBAny(mobile_no));
		x.Add(new PBAny(fax_no));
		x.Add(new PBAny(email_address));
		x.Add(new PBAny(company_name));
		x.Add(new PBAny(name_ctr));
		x.Add(new PBAny(ws_status));
		x.Add(new PBAny(ws_message));
		// The nested arrays are cast to PBArray before wrapping, which matches the PBArray
		// unwrapping the explicit operator performs on slots 15 to 18.
		x.Add(new PBAny((PBArray)address_det));
		x.Add(new PBAny((PBArray)req_dets));
		x.Add(new PBAny((PBArray)animal_dets));
		x.Add(new PBAny((PBArray)audit_dets));
		x.Add(new PBAny(name_type));
		return x;
	}

	/// <summary>
	/// The body is empty because every field already has an initializer, so a new instance starts
	/// with default scalars and four empty typed arrays.
	/// </summary>
	public c__name_details()
	{
	}

	/// <summary>
	/// Builds the copy from base.Clone and then reassigns every field. The four arrays go through
	/// their own Clone call, whereas the scalar PowerBuilder values are assigned directly.
	/// </summary>
	public override object Clone()
	{
		// The base clone fixes the runtime type and any state kept by PBStructure. The cast is
		// valid because base.Clone is called on this instance.
		c__name_details clonedInstance = (c__name_details)base.Clone();
			clonedInstance.name_id = this.name_id;
			clonedInstance.surname = this.surname;
			clonedInstance.given_names = this.given_names;
			clonedInstance.initials = this.initials;
			clonedInstance.pref_title = this.pref_title;
			clonedInstance.telephone = this.telephone;
			clonedInstance.work_phone = this.work_phone;
			clonedInstance.mobile_no = this.mobile_no;
			clonedInstance.fax_no = this.fax_no;
			clonedInstance.email_address = this.email_address;
			clonedInstance.company_name = this.company_name;
			clonedInstance.name_ctr = this.name_ctr;
			clonedInstance.ws_status = this.ws_status;
			clonedInstance.ws_message = this.ws_message;
			// Each array is cast to PBArray to reach its Clone, and the result is narrowed back to
			// PBUnboundedArray. This lets the field keep its declared type.
			clonedInstance.address_det = (PBUnboundedArray)((PBArray)this.address_det).Clone();
			clonedInstance.req_dets = (PBUnboundedArray)((PBArray)this.req_dets).Clone();
			clonedInstance.animal_dets = (PBUnboundedArray)((PBArray)this.animal_dets).Clone();
			clonedInstance.audit_dets = (PBUnboundedArray)((PBArray)this.audit_dets).Clone();
			clonedInstance.name_type = this.name_type;
			return clonedInstance;
	}

	/// <summary>
	/// Scalar fields start at their PowerBuilder type defaults rather than null, so the explicit
	/// operator and Clone can read them without a null check.
	/// </summary>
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
	/// This is the only field built with an explicit value, a zero decimal, instead of a
	/// DefaultValue member.
	/// </summary>
	public PBDecimal name_ctr = new PBDecimal(0m);

	public PBLong ws_status = PBLong.DefaultValue;

	public PBString ws_message = PBString.DefaultValue;

	/// <summary>
	/// The attribute and the constructor argument both name the element type. They should name the
	/// same type, so the runtime and the array agree on what the elements are.
	/// </summary>
	[PBArray(typeof(c__address_details))]
	public PBUnboundedArray address_det = new PBUnboundedArray(typeof(c__address_details));

	[PBArray(typeof(c__request_details))]
	public PBUnboundedArray req_dets = new PBUnboundedArray(typeof(c__request_details));

	[PBArray(typeof(c__animal_details))]
	public PBUnboundedArray animal_dets = new PBUnboundedArray(typeof(c__animal_details));

	[PBArray(typeof(c__audit_details))]
	public PBUnboundedArray audit_dets = new PBUnboundedArray(typeof(c__audit_details));

	/// <summary>
	/// This is declared last and occupies slot 19 in both the any-array writer and reader. New
	/// fields should be placed with that ordering in mind.
	/// </summary>
	public PBString name_type = PBString.DefaultValue;

}
/// <summary>
/// Sequential layout with Pack set to 1 lays the fields out in declaration order with no padding
/// between them. CharSet.Unicode marshals each string field as a wide-character string.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
public struct c__elrilin_settings_unicode
{

	/// <summary>
	/// The native side sees the fields purely by position. Reordering, inserting or removing a
	/// field here changes the layout that any native consumer reads.
	/// </summary>
	public string t_request_id;

	public string t_req_id;

	public string t_service;

	public string t_request;

	public string t_function;

	public string t_provider;

	public string t_associate;

	public string t_req_type;

	public string t_location;

	public string t_customer;

	public string t_outcome;

	public string t_processed;

	public string p_provider;

	public string p_associate;

	public string p_processing;

	public string p_outcome;

	public string p_del_action;

	public string p_del_request;

	public string p_edit_act_text;

	public string p_edit_act_other;

	public string p_edit_req_text;

	public string p_edit_req_na;

	public string p_edit_req_other;

	public string p_bookings;

	public string p_affected;

	public string p_service_area;

	public string t_entity;

	public string p_req_type;

	public string p_reopen_act;

	public string p_reopen_req;

	public string p_allow_suspend;

	public string t_actn;

	public string t_action_id;

	public string t_act_id;

	public string t_officer;

	public string t_div;

	public string t_dep;

	public string t_area;

	public string t_sarea;

	public string m_entity;

	public string m_actn;

	public string m_service;

	public string m_request;

	public string m_function;

	public string m_req_type;

	public string m_outcome;

	public string m_processed;

	public string m_officer;

	public string m_customer;

	public string m_provider;

	public string m_associate;

	public string m_location;

	public string m_div;

	public string m_dep;

	public string m_area;

	public string m_sarea;

	public string t_centre;

	public string m_centre;

	public string t_response;

	public string m_response;

	public string system_admin_code;

	public string dbms_type;

	public string wb_ltype;

	public string wb_atype;

	public string wb_ntype;

	public string ws_message;

	/// <summary>
	/// This is the only non-string field. It sits directly after the last string pointer because
	/// Pack is 1, so no alignment gap precedes it.
	/// </summary>
	public int ws_status;

	/// <summary>
	/// Copies each field of a c__elrilin_settings into a new struct by name. Because the operator
	/// is implicit, a settings object can be passed wherever this struct is expected, with no
	/// visible cast at the call site.
	/// </summary>
	public static implicit operator c__elrilin_settings_unicode(c__elrilin_settings other)
	{
		return new c__elrilin_settings_unicode() {
			t_request_id = other.t_request_id,
			t_req_id = other.t_req_id,
			t_service = other.t_service,
			t_request = other.t_request,
			t_function = other.t_function,
			t_provider = other.t_provider,
			t_associate = other.t_associate,
			t_req_type = other.t_req_type,
			t_location = other.t_location,
			t_customer = other.t_customer,
			t_outcome = other.t_outcome,
			t_processed = other.t_processed,
			p_provider = other.p_provider,
			p_associate = other.p_associate,
			p_processing = other.p_processing,
			p_outcome = other.p_outcome,
			p_del_action = other.p_del_action,
			p_del_request = other.p_del_request,
			p_edit_act_text = other.p_edit_act_text,
			p_edit_act_other = other.p_edit_act_other,
			p_edit_req_text = other.p_edit_req_text,
			p_edit_req_na = other.p_edit_req_na,
			p_edit_req_other = other.p_edit_req_other,
			p_bookings = other.p_bookings,
			p_affected = other.p_affected,
			p_service_area = other.p_service_area,
			t_entity = other.t_entity,
			p_req_type = other.p_req_type,
			p_reopen_act = other.p_reopen_act,
			p_reopen_req = other.p_reopen_req,
			p_allow_suspend = other.p_allow_suspend,
			t_actn = other.t_actn,
			t_action_id = other.t_action_id,
			t_act_id = other.t_act_id,
			t_officer = other.t_officer,
			t_div = other.t_div,
			t_dep = other.t_dep,
			t_area = other.t_area,
			t_sarea = other.t_sarea,
			m_entity = other.m_entity,
			m_actn = other.m_actn,
			m_service = other.m_service,
			m_request = other.m_request,
			m_function = other.m_function,
			m_req_type = other.m_req_type,
			m_outcome = other.m_outcome,
			m_processed = other.m_processed,
			m_officer = other.m_officer,
			m_customer = other.m_customer,
			m_provider = other.m_provider,
			m_associate = other.m_associate,
			m_location = other.m_location,
			m_div = other.m_div,
			m_dep = other.m_dep,
			m_area = other.m_area,
			m_sarea = other.m_sarea,
			t_centre = other.t_centre,
			m_centre = other.m_centre,
			t_response = other.t_response,
			m_response = other.m_response,
			system_admin_code = other.system_admin_code,
			dbms_type = other.dbms_type,
			wb_ltype = other.wb_ltype,
			wb_atype = other.wb_atype,
			wb_ntype = other.wb_ntype,
			ws_message = other.ws_message,
			ws_status = other.ws_status
		};
	}

	/// <summary>
	/// The reverse conversion builds a new c__elrilin_settings and assigns each struct field back
	/// by name. A field added to the struct must be added in both operators, or its value is lost
	/// on a round trip.
	/// </summary>
	public static implicit operator c__elrilin_settings(c__elrilin_settings_unicode other)
	{
		c__elrilin_settings x = new c__elrilin_settings();
		x.t_request_id = other.t_request_id;
		x.t_req_id = other.t_req_id;
		x.t_service = other.t_service;
		x.t_request = other.t_request;
		x.t_function = other.t_function;
		x.t_provider = other.t_provider;
		x.t_associate = other.t_associate;
		x.t_req_type = other.t_req_type;
		x.t_location = other.t_location;
		x.t_customer = other.t_customer;
		x.t_outcome = other.t_outcome;
		x.t_processed = other.t_processed;
		x.p_provider = other.p_provider;
		x.p_associate = other.p_associate;
		x.p_processing = other.p_processing;
		x.p_outcome = other.p_outcome;
		x.p_del_action = other.p_del_action;
		x.p_del_request = other.p_del_request;
		x.p_edit_act_text = other.p_edit_act_text;
		x.p_edit_act_other = other.p_edit_act_other;
		x.p_edit_req_text = other.p_edit_req_text;
		x.p_edit_req_na = other.p_edit_req_na;
		x.p_edit_req_other = other.p_edit_req_other;
		x.p_bookings = other.p_bookings;
		x.p_affected = other.p_affected;
		x.p_service_area = other.p_service_area;
		x.t_entity = other.t_entity;
		x.p_req_type = other.p_req_type;
		x.p_reopen_act = other.p_reopen_act;
		x.p_reopen_req = other.p_reopen_req;
		x.p_allow_suspend = other.p_allow_suspend;
		x.t_actn = other.t_actn;
		x.t_action_id = other.t_action_id;
		x.t_act_id = other.t_act_id;
		x.t_officer = other.t_officer;
		x.t_div = other.t_div;
		x.t_dep = other.t_dep;
		x.t_area = other.t_area;
		x.t_sarea = other.t_sarea;
		x.m_entity = other.m_entity;
		x.m_actn = other.m_actn;
		x.m_service = other.m_service;
		x.m_request = other.m_request;
		x.m_function = other.m_function;
		x.m_req_type = other.m_req_type;
		x.m_outcome = other.m_outcome;
		x.m_processed = other.m_processed;
		x.m_officer = other.m_officer;
		x.m_customer = other.m_customer;
		x.m_provider = other.m_provider;
		x.m_associate = other.m_associate;
		x.m_location = other.m_location;
		x.m_div = other.m_div;
		x.m_dep = other.m_dep;
		x.m_area = other.m_area;
		x.m_sarea = other.m_sarea;
		x.t_centre = other.t_centre;
		x.m_centre = other.m_centre;
		x.t_response = other.t_response;
		x.m_response = other.m_response;
		x.system_admin_code = other.system_admin_code;
		x.dbms_type = other.dbms_type;
		x.wb_ltype = other.wb_ltype;
		x.wb_atype = other.wb_atype;
		x.wb_ntype = other.wb_ntype;
		x.ws_message = other.ws_message;
		x.ws_status = other.ws_status;
		return x;
	}

}
/// <summary>
/// This is identical in fields and layout to the Unicode struct, except that CharSet.Ansi marshals
/// each string field as a narrow ANSI string. The two structs must keep the same field order to
/// stay interchangeable.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
public struct c__elrilin_settings_ansi
{

	/// <summary>
	/// The field order mirrors the Unicode struct so that both map c__elrilin_settings identically.
	/// A change to either list should be repeated in the other.
	/// </summary>
	public string t_request_id;

	public string t_req_id;

	public string t_service;

	public string t_request;

	public string t_function;

	public string t_provider;

	public string t_associate;

	public string t_req_type;

	public string t_location;

	public string t_customer;

	public string t_outcome;

	public string t_processed;

	public string p_provider;

	public string p_associate;

	public string p_processing;

	public string p_outcome;

	public string p_del_action;

	public string p_del_request;

	public string p_edit_act_text;

	public string p_edit_act_other;

	public string p_edit_req_text;

	public string p_edit_req_na;

	public string p_edit_req_other;

	public string p_bookings;

	public string p_affected;

	public string p_service_area;

	public string t_entity;

	public string p_req_type;

	public string p_reopen_act;

	public string p_reopen_req;

	public string p_allow_suspend;

	public string t_actn;

	public string t_action_id;

	public string t_act_id;

	public string t_officer;

	public string t_div;

	public string t_dep;

	public string t_area;

	public string t_sarea;

	public string m_entity;

	public string m_actn;

	public string m_service;

	public string m_request;

	public string m_function;

	public string m_req_type;

	public string m_outcome;

	public string m_processed;

	public string m_officer;

	public string m_customer;

	public string m_provider;

	public string m_associate;

	public string m_location;

	public string m_div;

	public string m_dep;

	public string m_area;

	public string m_sarea;

	public string t_centre;

	public string m_centre;

	public string t_response;

	public string m_response;

	public string system_admin_code;

	public string dbms_type;

	public string wb_ltype;

	public string wb_atype;

	public string wb_ntype;

	public string ws_message;

	/// <summary>
	/// The trailing int is not affected by CharSet, so it has the same size and position as in the
	/// Unicode struct.
	/// </summary>
	public int ws_status;

	/// <summary>
	/// Copies each settings field into the ANSI struct by name. Characters outside the ANSI code
	/// page can change when the strings are later marshaled as narrow strings.
	/// </summary>
	public static implicit operator c__elrilin_settings_ansi(c__elrilin_settings other)
	{
		return new c__elrilin_settings_ansi() {
			t_request_id = other.t_request_id,
			t_req_id = other.t_req_id,
			t_service = other.t_service,
			t_request = other.t_request,
			t_function = other.t_function,
			t_provider = other.t_provider,
			t_associate = other.t_associate,
			t_req_type = other.t_req_type,
			t_location = other.t_location,
			t_customer = other.t_customer,
			t_outcome = other.t_outcome,
			t_processed = other.t_processed,
			p_provider = other.p_provider,
			p_associate = other.p_associate,
			p_processing = other.p_processing,
			p_outcome = other.p_outcome,
			p_del_action = other.p_del_action,
			p_del_request = other.p_del_request,
			p_edit_act_text = other.p_edit_act_text,
			p_edit_act_other = other.p_edit_act_other,
			p_edit_req_text = other.p_edit_req_text,
			p_edit_req_na = other.p_edit_req_na,
			p_edit_req_other = other.p_edit_req_other,
			p_bookings = other.p_bookings,
			p_affected = other.p_affected,
			p_service_area = other.p_service_area,
			t_entity = other.t_entity,
			p_req_type = other.p_req_type,
			p_reopen_act = other.p_reopen_act,
			p_reopen_req = other.p_reopen_req,
			p_allow_suspend = other.p_allow_suspend,
			t_actn = other.t_actn,
			t_action_id = other.t_action_id,
			t_act_id = other.t_act_id,
			t_officer = other.t_officer,
			t_div = other.t_div,
			t_dep = other.t_dep,
			t_area = other.t_area,
			t_sarea = other.t_sarea,
			m_entity = other.m_entity,
			m_actn = other.m_actn,
			m_service = other.m_service,
			m_request = other.m_request,
			m_function = other.m_function,
			m_req_type = other.m_req_type,
			m_outcome = other.m_outcome,
			m_processed = other.m_processed,
			m_officer = other.m_officer,
			m_customer = other.m_customer,
			m_provider = other.m_provider,
			m_associate = other.m_associate,
			m_location = other.m_location,
			m_div = other.m_div,
			m_dep = other.m_dep,
			m_area = other.m_area,
			m_sarea = other.m_sarea,
			t_centre = other.t_centre,
			m_centre = other.m_centre,
			t_response = other.t_response,
			m_response = other.m_response,
			system_admin_code = other.system_admin_code,
			dbms_type = other.dbms_type,
			wb_ltype = other.wb_ltype,
			wb_atype = other.wb_atype,
			wb_ntype = other.wb_ntype,
			ws_message = other.ws_message,
			ws_status = other.ws_status
		};
	}

	/// <summary>
	/// Rebuilds a c__elrilin_settings from the ANSI struct by copying each field by name. Together
	/// with the operator above, this keeps the managed object and the ANSI shape convertible both
	/// ways.
	/// </summary>
	public static implicit operator c__elrilin_settings(c__elrilin_settings_ansi other)
	{
		c__elrilin_settings x = new c__elrilin_settings();
		x.t_request_id = other.t_request_id;
		x.t_req_id = other.t_req_id;
		x.t_service = other.t_service;
		x.t_request = other.t_request;
		x.t_function = other.t_function;
		x.t_provider = other.t_provider;
		x.t_associate = other.t_associate;
		x.t_req_type = other.t_req_type;
		x.t_location = other.t_location;
		x.t_customer = other.t_customer;
		x.t_outcome = other.t_outcome;
		x.t_processed = other.t_processed;
		x.p_provider = other.p_provider;
		x.p_associate = other.p_associate;
		x.p_processing = other.p_processing;
		x.p_outcome = other.p_outcome;
		x.p_del_action = other.p_del_action;
		x.p_del_request = other.p_del_request;
		x.p_edit_act_text = other.p_edit_act_text;
		x.p_edit_act_other = other.p_edit_act_other;
		x.p_edit_req_text = other.p_edit_req_text;
		x.p_edit_req_na = other.p_edit_req_na;
		x.p_edit_req_other = other.p_edit_req_other;
		x.p_bookings = other.p_bookings;
		x.p_affected = other.p_affected;
		x.p_service_area = other.p_service_area;
		x.t_entity = other.t_entity;
		x.p_req_type = other.p_req_type;
		x.p_reopen_act = other.p_reopen_act;
		x.p_reopen_req = other.p_reopen_req;
		x.p_allow_suspend = other.p_allow_suspend;
		x.t_actn = other.t_actn;
		x.t_action_id = other.t_action_id;
		x.t_act_id = other.t_act_id;
		x.t_officer = other.t_officer;
		x.t_div = other.t_div;
		x.t_dep = other.t_dep;
		x.t_area = other.t_area;
		x.t_sarea = other.t_sarea;
		x.m_entity = other.m_entity;
		x.m_actn = other.m_actn;
		x.m_service = other.m_service;
		x.m_request = other.m_request;
		x.m_function = other.m_function;
		x.m_req_type = other.m_req_type;
		x.m_outcome = other.m_outcome;
		x.m_processed = other.m_processed;
		x.m_officer = other.m_officer;
		x.m_customer = other.m_customer;
		x.m_provider = other.m_provider;
		x.m_associate = other.m_associate;
		x.m_location = other.m_location;
		x.m_div = other.m_div;
		x.m_dep = other.m_dep;
		x.m_area = other.m_area;
		x.m_sarea = other.m_sarea;
		x.t_centre = other.t_centre;
		x.m_centre = other.m_centre;
		x.t_response = other.t_response;
		x.m_response = other.m_response;
		x.system_admin_code = other.system_admin_code;
		x.dbms_type = other.dbms_type;
		x.wb_ltype = other.wb_ltype;
		x.wb_atype = other.wb_atype;
		x.wb_ntype = other.wb_ntype;
		x.ws_message = other.ws_message;
		x.ws_status = other.ws_status;
		return x;
	}

}
