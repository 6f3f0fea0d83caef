/*
 * Holds one record of 67 values, 66 strings and one long, and moves it between three shapes: a
 * field-by-field copy, an untyped unbounded array, and a structure rebuilt from such an array.
 * ToUnboundedAnyArray writes the fields in one fixed order, and the explicit conversion from PBAny
 * reads them back by 1-based position in that same order. A value therefore survives a round trip
 * only while both lists stay aligned. Adding, removing or reordering a field means editing the
 * declarations, Clone, the conversion and ToUnboundedAnyArray together, at matching positions.
 */
using Sybase.PowerBuilder;

/// <summary>
/// The attribute registers the class with the PowerBuilder runtime as a Structure group, under the
/// name and library path given in its arguments.
/// </summary>
[Sybase.PowerBuilder.PBGroup("elrilin_settings",Sybase.PowerBuilder.PBGroupType.Structure,"c:\\devt\\elrilin\\belnenor\\talrotec.pbl",null)]
public class c__elrilin_settings : PBStructure
{
	/// <summary>
	/// Builds the copy by starting from base.Clone and then assigning every one of the 67 fields
	/// from this instance, in declaration order. A field added to the class but left out of this
	/// list is not set by these assignments.
	/// </summary>
	public override object Clone()
	{
		// The cast assumes base.Clone returns an object whose runtime type is this class; the
		// assignments below then fill each field on that object.
		var structure = (c__elrilin_settings)base.Clone();
		structure.t_request_id = this.t_request_id;
		structure.t_req_id = this.t_req_id;
		structure.t_service = this.t_service;
		structure.t_request = this.t_request;
		structure.t_function = this.t_function;
		structure.t_provider = this.t_provider;
		structure.t_associate = this.t_associate;
		structure.t_req_type = this.t_req_type;
		structure.t_location = this.t_location;
		structure.t_customer = this.t_customer;
		structure.t_outcome = this.t_outcome;
		structure.t_processed = this.t_processed;
		structure.p_provider = this.p_provider;
		structure.p_associate = this.p_associate;
		structure.p_processing = this.p_processing;
		structure.p_outcome = this.p_outcome;
		structure.p_del_action = this.p_del_action;
		structure.p_del_request = this.p_del_request;
		structure.p_edit_act_text = this.p_edit_act_text;
		structure.p_edit_act_other = this.p_edit_act_other;
		structure.p_edit_req_text = this.p_edit_req_text;
		structure.p_edit_req_na = this.p_edit_req_na;
		structure.p_edit_req_other = this.p_edit_req_other;
		structure.p_bookings = this.p_bookings;
		structure.p_affected = this.p_affected;
		structure.p_service_area = this.p_service_area;
		// t_entity sits between p_service_area and p_req_type here, matching its place in the
		// declarations and in the array layout. Order does not change the result in Clone, but
		// keeping the same sequence makes the three lists easy to compare line by line.
		structure.t_entity = this.t_entity;
		structure.p_req_type = this.p_req_type;
		structure.p_reopen_act = this.p_reopen_act;
		structure.p_reopen_req = this.p_reopen_req;
		structure.p_allow_suspend = this.p_allow_suspend;
		structure.t_actn = this.t_actn;
		structure.t_action_id = this.t_action_id;
		structure.t_act_id = this.t_act_id;
		structure.t_officer = this.t_officer;
		structure.t_div = this.t_div;
		structure.t_dep = this.t_dep;
		structure.t_area = this.t_area;
		structure.t_sarea = this.t_sarea;
		structure.m_entity = this.m_entity;
		structure.m_actn = this.m_actn;
		structure.m_service = this.m_service;
		structure.m_request = this.m_request;
		structure.m_function = this.m_function;
		structure.m_req_type = this.m_req_type;
		structure.m_outcome = this.m_outcome;
		structure.m_processed = this.m_processed;
		structure.m_officer = this.m_officer;
		structure.m_customer = this.m_customer;
		structure.m_provider = this.m_provider;
		structure.m_associate = this.m_associate;
		structure.m_location = this.m_location;
		structure.m_div = this.m_div;
		structure.m_dep = this.m_dep;
		structure.m_area = this.m_area;
		structure.m_sarea = this.m_sarea;
		structure.t_centre = this.t_centre;
		structure.m_centre = this.m_centre;
		structure.t_response = this.t_response;
		structure.m_response = this.m_response;
		structure.system_admin_code = this.system_admin_code;
		structure.dbms_type = this.dbms_type;
		structure.wb_ltype = this.wb_ltype;
		structure.wb_atype = this.wb_atype;
		structure.wb_ntype = this.wb_ntype;
		structure.ws_message = this.ws_message;
		structure.ws_status = this.ws_status;
		// The copy is returned with all 67 fields set from this instance.
		return structure;
	}

	/// <summary>
	/// The conversion takes two paths. An unbounded array is unpacked slot by slot into a new
	/// instance. Any other payload is treated as an existing structure and cast directly.
	/// </summary>
	public static explicit operator c__elrilin_settings (PBAny value)
	{
		// The branch checks the runtime type of the wrapped value, not the PBAny itself, so the
		// array must sit directly inside the PBAny to be unpacked.
		if (value.Value is PBUnboundedArray)
		{
			// The value is first cast to PBArray and then narrowed to PBUnboundedArray, so that
			// the indexer below is reached through the unbounded array type.
			var array = (PBUnboundedArray)(PBArray)value;
			// The result is a fresh instance, so its fields start at their declared defaults until
			// the positions below overwrite them.
			c__elrilin_settings structure = new c__elrilin_settings();
			// Positions are 1-based: slot 1 feeds t_request_id and slot 67 feeds ws_status,
			// matching the first and last Add calls in ToUnboundedAnyArray. Each element goes
			// through PBAny and then to the field's type.
			structure.t_request_id = (PBString)(PBAny)array[1];
			structure.t_req_id = (PBString)(PBAny)array[2];
			structure.t_service = (PBString)(PBAny)array[3];
			structure.t_request = (PBString)(PBAny)array[4];
			structure.t_function = (PBString)(PBAny)array[5];
			structure.t_provider = (PBString)(PBAny)array[6];
			structure.t_associate = (PBString)(PBAny)array[7];
			structure.t_req_type = (PBString)(PBAny)array[8];
			structure.t_location = (PBString)(PBAny)array[9];
			structure.t_customer = (PBString)(PBAny)array[10];
			structure.t_outcome = (PBString)(PBAny)array[11];
			structure.t_processed = (PBString)(PBAny)array[12];
			structure.p_provider = (PBString)(PBAny)array[13];
			structure.p_associate = (PBString)(PBAny)array[14];
			structure.p_processing = (PBString)(PBAny)array[15];
			structure.p_outcome = (PBString)(PBAny)array[16];
			structure.p_del_action = (PBString)(PBAny)array[17];
			structure.p_del_request = (PBString)(PBAny)array[18];
			structure.p_edit_act_text = (PBString)(PBAny)array[19];
			structure.p_edit_act_other = (PBString)(PBAny)array[20];
			structure.p_edit_req_text = (PBString)(PBAny)array[21];
			structure.p_edit_req_na = (PBString)(PBAny)array[22];
			structure.p_edit_req_other = (PBString)(PBAny)array[23];
			structure.p_bookings = (PBString)(PBAny)array[24];
			structure.p_affected = (PBString)(PBAny)array[25];
			structure.p_service_area = (PBString)(PBAny)array[26];
			// Slot 27 is t_entity, not a p_ field, even though slots 13 to 31 are otherwise p_
			// fields. Sorting the fields by prefix would shift every slot from here on.
			structure.t_entity = (PBString)(PBAny)array[27];
			structure.p_req_type = (PBString)(PBAny)array[28];
			structure.p_reopen_act = (PBString)(PBAny)array[29];
			structure.p_reopen_req = (PBString)(PBAny)array[30];
			structure.p_allow_suspend = (PBString)(PBAny)array[31];
			structure.t_actn = (PBString)(PBAny)array[32];
			structure.t_action_id = (PBString)(PBAny)array[33];
			structure.t_act_id = (PBString)(PBAny)array[34];
			structure.t_officer = (PBString)(PBAny)array[35];
			structure.t_div = (PBString)(PBAny)array[36];
			structure.t_dep = (PBString)(PBAny)array[37];
			structure.t_area = (PBString)(PBAny)array[38];
			structure.t_sarea = (PBString)(PBAny)array[39];
			structure.m_entity = (PBString)(PBAny)array[40];
			structure.m_actn = (PBString)(PBAny)array[41];
			structure.m_service = (PBString)(PBAny)array[42];
			structure.m_request = (PBString)(PBAny)array[43];
			structure.m_function = (PBString)(PBAny)array[44];
			structure.m_req_type = (PBString)(PBAny)array[45];
			structure.m_outcome = (PBString)(PBAny)array[46];
			structure.m_processed = (PBString)(PBAny)array[47];
			structure.m_officer = (PBString)(PBAny)array[48];
			structure.m_customer = (PBString)(PBAny)array[49];
			structure.m_provider = (PBString)(PBAny)array[50];
			structure.m_associate = (PBString)(PBAny)array[51];
			structure.m_location = (PBString)(PBAny)array[52];
			structure.m_div = (PBString)(PBAny)array[53];
			structure.m_dep = (PBString)(PBAny)array[54];
			structure.m_area = (PBString)(PBAny)array[55];
			structure.m_sarea = (PBString)(PBAny)array[56];
			structure.t_centre = (PBString)(PBAny)array[57];
			structure.m_centre = (PBString)(PBAny)array[58];
			structure.t_response = (PBString)(PBAny)array[59];
			structure.m_response = (PBString)(PBAny)array[60];
			// Slots 61 to 66 hold the last six strings, in the order they are declared and added.
			structure.system_admin_code = (PBString)(PBAny)array[61];
			structure.dbms_type = (PBString)(PBAny)array[62];
			structure.wb_ltype = (PBString)(PBAny)array[63];
			structure.wb_atype = (PBString)(PBAny)array[64];
			structure.wb_ntype = (PBString)(PBAny)array[65];
			structure.ws_message = (PBString)(PBAny)array[66];
			// Slot 67 is the only one cast to PBLong, because ws_status is the one non-string
			// field. For an array made by ToUnboundedAnyArray, this slot holds the value wrapped
			// at the final Add.
			structure.ws_status = (PBLong)(PBAny)array[67];
			return structure;
		}
		// Any value that is not an unbounded array is expected to already hold a c__elrilin_settings
		// and is cast directly, so a PBAny holding some other type fails at this cast rather than
		// being converted.
		return (c__elrilin_settings)value.Value;
	}

	/// <summary>
	/// Packs the structure into an untyped array, wrapping each field in its own PBAny. It appends
	/// the fields in the exact order the explicit conversion reads them, so the array it returns
	/// can be converted straight back into an equal set of field values.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		// A new array is created on each call, so changes to the returned array do not reach the
		// fields of this structure.
		PBUnboundedAnyArray array = new PBUnboundedAnyArray();
		// The first Add becomes position 1, read back into t_request_id; each later Add takes the
		// next position.
		array.Add(new PBAny(this.t_request_id));
		array.Add(new PBAny(this.t_req_id));
		array.Add(new PBAny(this.t_service));
		array.Add(new PBAny(this.t_request));
		array.Add(new PBAny(this.t_function));
		array.Add(new PBAny(this.t_provider));
		array.Add(new PBAny(this.t_associate));
		array.Add(new PBAny(this.t_req_type));
		array.Add(new PBAny(this.t_location));
		array.Add(new PBAny(this.t_customer));
		array.Add(new PBAny(this.t_outcome));
		array.Add(new PBAny(this.t_processed));
		array.Add(new PBAny(this.p_provider));
		array.Add(new PBAny(this.p_associate));
		array.Add(new PBAny(this.p_processing));
		array.Add(new PBAny(this.p_outcome));
		array.Add(new PBAny(this.p_del_action));
		array.Add(new PBAny(this.p_del_request));
		array.Add(new PBAny(this.p_edit_act_text));
		array.Add(new PBAny(this.p_edit_act_other));
		array.Add(new PBAny(this.p_edit_req_text));
		array.Add(new PBAny(this.p_edit_req_na));
		array.Add(new PBAny(this.p_edit_req_other));
		array.Add(new PBAny(this.p_bookings));
		array.Add(new PBAny(this.p_affected));
		array.Add(new PBAny(this.p_service_area));
		// t_entity is the 27th element here, matching array[27] in the conversion.
		array.Add(new PBAny(this.t_entity));
		array.Add(new PBAny(this.p_req_type));
		array.Add(new PBAny(this.p_reopen_act));
		array.Add(new PBAny(this.p_reopen_req));
		array.Add(new PBAny(this.p_allow_suspend));
		array.Add(new PBAny(this.t_actn));
		array.Add(new PBAny(this.t_action_id));
		array.Add(new PBAny(this.t_act_id));
		array.Add(new PBAny(this.t_officer));
		array.Add(new PBAny(this.t_div));
		array.Add(new PBAny(this.t_dep));
		array.Add(new PBAny(this.t_area));
		array.Add(new PBAny(this.t_sarea));
		array.Add(new PBAny(this.m_entity));
		array.Add(new PBAny(this.m_actn));
		array.Add(new PBAny(this.m_service));
		array.Add(new PBAny(this.m_request));
		array.Add(new PBAny(this.m_function));
		array.Add(new PBAny(this.m_req_type));
		array.Add(new PBAny(this.m_outcome));
		array.Add(new PBAny(this.m_processed));
		array.Add(new PBAny(this.m_officer));
		array.Add(new PBAny(this.m_customer));
		array.Add(new PBAny(this.m_provider));
		array.Add(new PBAny(this.m_associate));
		array.Add(new PBAny(this.m_location));
		array.Add(new PBAny(this.m_div));
		array.Add(new PBAny(this.m_dep));
		array.Add(new PBAny(this.m_area));
		array.Add(new PBAny(this.m_sarea));
		array.Add(new PBAny(this.t_centre));
		array.Add(new PBAny(this.m_centre));
		array.Add(new PBAny(this.t_response));
		array.Add(new PBAny(this.m_response));
		array.Add(new PBAny(this.system_admin_code));
		array.Add(new PBAny(this.dbms_type));
		array.Add(new PBAny(this.wb_ltype));
		array.Add(new PBAny(this.wb_atype));
		array.Add(new PBAny(this.wb_ntype));
		array.Add(new PBAny(this.ws_message));
		// ws_status is appended last, as the 67th element, and wrapped as a long rather than a
		// string.
		array.Add(new PBAny(this.ws_status));
		return array;
	}

	/// <summary>
	/// Declaration order matches the order used in Clone, in the conversion and in
	/// ToUnboundedAnyArray. Each string field starts at PBString.DefaultValue, so a newly built
	/// instance has a defined value in every slot before any assignment.
	/// </summary>
	public PBString t_request_id = PBString.DefaultValue;

	public PBString t_req_id = PBString.DefaultValue;

	public PBString t_service = PBString.DefaultValue;

	public PBString t_request = PBString.DefaultValue;

	public PBString t_function = PBString.DefaultValue;

	public PBString t_provider = PBString.DefaultValue;

	public PBString t_associate = PBString.DefaultValue;

	public PBString t_req_type = PBString.DefaultValue;

	public PBString t_location = PBString.DefaultValue;

	public PBString t_customer = PBString.DefaultValue;

	public PBString t_outcome = PBString.DefaultValue;

	public PBString t_processed = PBString.DefaultValue;

	public PBString p_provider = PBString.DefaultValue;

	public PBString p_associate = PBString.DefaultValue;

	public PBString p_processing = PBString.DefaultValue;

	public PBString p_outcome = PBString.DefaultValue;

	public PBString p_del_action = PBString.DefaultValue;

	public PBString p_del_request = PBString.DefaultValue;

	public PBString p_edit_act_text = PBString.DefaultValue;

	public PBString p_edit_act_other = PBString.DefaultValue;

	public PBString p_edit_req_text = PBString.DefaultValue;

	public PBString p_edit_req_na = PBString.DefaultValue;

	public PBString p_edit_req_other = PBString.DefaultValue;

	public PBString p_bookings = PBString.DefaultValue;

	public PBString p_affected = PBString.DefaultValue;

	public PBString p_service_area = PBString.DefaultValue;

	public PBString t_entity = PBString.DefaultValue;

	public PBString p_req_type = PBString.DefaultValue;

	public PBString p_reopen_act = PBString.DefaultValue;

	public PBString p_reopen_req = PBString.DefaultValue;

	public PBString p_allow_suspend = PBString.DefaultValue;

	public PBString t_actn = PBString.DefaultValue;

	public PBString t_action_id = PBString.DefaultValue;

	public PBString t_act_id = PBString.DefaultValue;

	public PBString t_officer = PBString.DefaultValue;

	public PBString t_div = PBString.DefaultValue;

	public PBString t_dep = PBString.DefaultValue;

	public PBString t_area = PBString.DefaultValue;

	public PBString t_sarea = PBString.DefaultValue;

	public PBString m_entity = PBString.DefaultValue;

	public PBString m_actn = PBString.DefaultValue;

	public PBString m_service = PBString.DefaultValue;

	public PBString m_request = PBString.DefaultValue;

	public PBString m_function = PBString.DefaultValue;

	public PBString m_req_type = PBString.DefaultValue;

	public PBString m_outcome = PBString.DefaultValue;

	public PBString m_processed = PBString.DefaultValue;

	public PBString m_officer = PBString.DefaultValue;

	public PBString m_customer = PBString.DefaultValue;

	public PBString m_provider = PBString.DefaultValue;

	public PBString m_associate = PBString.DefaultValue;

	public PBString m_location = PBString.DefaultValue;

	public PBString m_div = PBString.DefaultValue;

	public PBString m_dep = PBString.DefaultValue;

	public PBString m_area = PBString.DefaultValue;

	public PBString m_sarea = PBString.DefaultValue;

	public PBString t_centre = PBString.DefaultValue;

	public PBString m_centre = PBString.DefaultValue;

	public PBString t_response = PBString.DefaultValue;

	public PBString m_response = PBString.DefaultValue;

	public PBString system_admin_code = PBString.DefaultValue;

	public PBString dbms_type = PBString.DefaultValue;

	public PBString wb_ltype = PBString.DefaultValue;

	public PBString wb_atype = PBString.DefaultValue;

	public PBString wb_ntype = PBString.DefaultValue;

	public PBString ws_message = PBString.DefaultValue;

	/// <summary>
	/// The only PBLong field, starting at PBLong.DefaultValue. Its type must match the PBLong cast
	/// on slot 67 in the conversion.
	/// </summary>
	public PBLong ws_status = PBLong.DefaultValue;
}
