/*
 * Holds one request record as a PowerBuilder structure of 56 fields: strings, longs, datetimes and
 * six arrays, five of nested structures and one of longs. Clone copies every field into a new
 * instance and gives the copy its own array objects from each array's Clone. The explicit
 * conversion from PBAny and ToUnboundedAnyArray share one positional layout, where slot N is the
 * Nth field declared. Adding, removing or reordering a field means changing Clone, the conversion
 * indexes and the Add sequence together, or values land in the wrong slots.
 */
using System;
using Sybase.PowerBuilder;

/// <summary>
/// Registers the class as the type group named request_details, so it is tied to that structure
/// name rather than only to the C# class name.
/// </summary>
[PBGroupAttribute("request_details", PBGroupType.Type, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__request_details : PBStructure {
	public override object Clone() {
		// The cast assumes base.Clone returns an instance of this class; every field is then set
		// explicitly below.
		c__request_details tmp = (c__request_details)base.Clone();
		// The scalar PB values are assigned as they are; only the six array fields further down
		// are cloned.
		tmp.request_id = this.request_id;
		tmp.service_code = this.service_code;
		tmp.request_code = this.request_code;
		tmp.function_code = this.function_code;
		tmp.service_name = this.service_name;
		tmp.request_name = this.request_name;
		tmp.function_name = this.function_name;
		tmp.request_type_code = this.request_type_code;
		tmp.request_type = this.request_type;
		tmp.request_datetime = this.request_datetime;
		tmp.due_datetime = this.due_datetime;
		tmp.status_datetime = this.status_datetime;
		tmp.division_code = this.division_code;
		tmp.division_name = this.division_name;
		tmp.department_code = this.department_code;
		tmp.department_name = this.department_name;
		tmp.provider_code = this.provider_code;
		tmp.provider_name = this.provider_name;
		tmp.outcome_code = this.outcome_code;
		tmp.outcome = this.outcome;
		tmp.in_time_ind = this.in_time_ind;
		tmp.finalised_ind = this.finalised_ind;
		tmp.count_only = this.count_only;
		tmp.centre_code = this.centre_code;
		tmp.centre_name = this.centre_name;
		tmp.priority_code = this.priority_code;
		tmp.priority = this.priority;
		tmp.status = this.status;
		tmp.refer_no = this.refer_no;
		tmp.officer_responsible_code = this.officer_responsible_code;
		tmp.officer_responsible_name = this.officer_responsible_name;
		tmp.input_by_code = this.input_by_code;
		tmp.input_by_name = this.input_by_name;
		tmp.how_received_code = this.how_received_code;
		tmp.how_received_name = this.how_received_name;
		tmp.request_description = this.request_description;
		tmp.request_instruction = this.request_instruction;
		// Cloning each array keeps the copy from sharing the list with the original, so adding or
		// removing elements in one is not seen in the other; this needs the field to be non-null,
		// which the initializers ensure for a new instance.
		tmp.customer_name_det = (PBUnboundedArray)this.customer_name_det.Clone();
		tmp.address_det = (PBUnboundedArray)this.address_det.Clone();
		tmp.ws_status = this.ws_status;
		tmp.ws_message = this.ws_message;
		tmp.request_actions_det = (PBUnboundedArray)this.request_actions_det.Clone();
		tmp.request_comments = this.request_comments;
		tmp.name_id = this.name_id;
		tmp.address_id = this.address_id;
		tmp.location_id = this.location_id;
		tmp.escalated_ind = this.escalated_ind;
		tmp.name_addr_xref = (PBUnboundedArray)this.name_addr_xref.Clone();
		tmp.facility_det = (PBUnboundedArray)this.facility_det.Clone();
		tmp.with_action = this.with_action;
		tmp.address_type = this.address_type;
		tmp.address_desc = this.address_desc;
		tmp.audit_count = this.audit_count;
		// request_links has its own long-array type, so its clone is cast to PBUnboundedLongArray
		// instead of PBUnboundedArray.
		tmp.request_links = (PBUnboundedLongArray)this.request_links.Clone();
		tmp.status_code = this.status_code;
		tmp.notify_customer_ind = this.notify_customer_ind;
		return tmp;
	}
	
	/// <summary>
	/// Accepts two shapes: a positional array such as ToUnboundedAnyArray produces, which is
	/// unpacked field by field, or a PBAny that already wraps an instance of this structure.
	/// </summary>
	public static explicit operator c__request_details(PBAny v) {
		if (v.Value is PBUnboundedArray) {
			// The value is narrowed through PBArray before becoming the unbounded array whose
			// slots are read below.
			PBUnboundedArray arr = (PBUnboundedArray)(PBArray)v;
			c__request_details a = new c__request_details();
			// Slots start at 1 and follow declaration order, matching the order of Add calls in
			// ToUnboundedAnyArray; for example the tenth Add is request_datetime, which is read
			// back here from arr[10].
			a.request_id = (PBLong)(PBAny)arr[1];
			a.service_code = (PBString)(PBAny)arr[2];
			a.request_code = (PBString)(PBAny)arr[3];
			a.function_code = (PBString)(PBAny)arr[4];
			a.service_name = (PBString)(PBAny)arr[5];
			a.request_name = (PBString)(PBAny)arr[6];
			a.function_name = (PBString)(PBAny)arr[7];
			a.request_type_code = (PBString)(PBAny)arr[8];
			a.request_type = (PBString)(PBAny)arr[9];
			// Slots 10 to 12 must hold datetimes; a slot holding another kind of value fails in
			// its cast and stops the conversion.
			a.request_datetime = (PBDateTime)(PBAny)arr[10];
			a.due_datetime = (PBDateTime)(PBAny)arr[11];
			a.status_datetime = (PBDateTime)(PBAny)arr[12];
			a.division_code = (PBString)(PBAny)arr[13];
			a.division_name = (PBString)(PBAny)arr[14];
			a.department_code = (PBString)(PBAny)arr[15];
			a.department_name = (PBString)(PBAny)arr[16];
			a.provider_code = (PBString)(PBAny)arr[17];
			a.provider_name = (PBString)(PBAny)arr[18];
			a.outcome_code = (PBString)(PBAny)arr[19];
			a.outcome = (PBString)(PBAny)arr[20];
			a.in_time_ind = (PBString)(PBAny)arr[21];
			a.finalised_ind = (PBString)(PBAny)arr[22];
			a.count_only = (PBString)(PBAny)arr[23];
			a.centre_code = (PBString)(PBAny)arr[24];
			a.centre_name = (PBString)(PBAny)arr[25];
			a.priority_code = (PBString)(PBAny)arr[26];
			a.priority = (PBString)(PBAny)arr[27];
			a.status = (PBString)(PBAny)arr[28];
			a.refer_no = (PBString)(PBAny)arr[29];
			a.officer_responsible_code = (PBString)(PBAny)arr[30];
			a.officer_responsible_name = (PBString)(PBAny)arr[31];
			a.input_by_code = (PBString)(PBAny)arr[32];
			a.input_by_name = (PBString)(PBAny)arr[33];
			a.how_received_code = (PBString)(PBAny)arr[34];
			a.how_received_name = (PBString)(PBAny)arr[35];
			a.request_description = (PBString)(PBAny)arr[36];
			a.request_instruction = (PBString)(PBAny)arr[37];
			// Nested arrays are cast, not cloned, so the new structure shares the array object
			// stored in the source slot.
			a.customer_name_det = (PBUnboundedArray)(PBArray)(PBAny)arr[38];
			a.address_det = (PBUnboundedArray)(PBArray)(PBAny)arr[39];
			// ws_status sits at slot 40, between the two nested arrays, so the numbering here must
			// follow the field order exactly and not group fields by type.
			a.ws_status = (PBLong)(PBAny)arr[40];
			a.ws_message = (PBString)(PBAny)arr[41];
			a.request_actions_det = (PBUnboundedArray)(PBArray)(PBAny)arr[42];
			a.request_comments = (PBString)(PBAny)arr[43];
			a.name_id = (PBLong)(PBAny)arr[44];
			a.address_id = (PBLong)(PBAny)arr[45];
			a.location_id = (PBLong)(PBAny)arr[46];
			a.escalated_ind = (PBString)(PBAny)arr[47];
			a.name_addr_xref = (PBUnboundedArray)(PBArray)(PBAny)arr[48];
			a.facility_det = (PBUnboundedArray)(PBArray)(PBAny)arr[49];
			a.with_action = (PBString)(PBAny)arr[50];
			a.address_type = (PBString)(PBAny)arr[51];
			a.address_desc = (PBString)(PBAny)arr[52];
			a.audit_count = (PBLong)(PBAny)arr[53];
			// Slot 54 is narrowed to the long-array type to match the request_links field.
			a.request_links = (PBUnboundedLongArray)(PBArray)(PBAny)arr[54];
			a.status_code = (PBString)(PBAny)arr[55];
			// Slot 56 is the last one read; any slots after it in the source array are ignored.
			a.notify_customer_ind = (PBString)(PBAny)arr[56];
			return a;
		}
		
		// When the value is not an unbounded array it is cast straight to this class; a value of
		// another type throws InvalidCastException, and a null value gives null.
		return (c__request_details) v.Value;
	}

	/// <summary>
	/// Builds the positional form read by the explicit conversion: one PBAny per field, appended in
	/// declaration order, so the result has 56 entries with request_id at slot 1.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		// Each field goes through its own Add call, so the position of that call is the field's
		// slot number.
		arr.Add(new PBAny(this.request_id));
		arr.Add(new PBAny(this.service_code));
		arr.Add(new PBAny(this.request_code));
		arr.Add(new PBAny(this.function_code));
		arr.Add(new PBAny(this.service_name));
		arr.Add(new PBAny(this.request_name));
		arr.Add(new PBAny(this.function_name));
		arr.Add(new PBAny(this.request_type_code));
		arr.Add(new PBAny(this.request_type));
		arr.Add(new PBAny(this.request_datetime));
		arr.Add(new PBAny(this.due_datetime));
		arr.Add(new PBAny(this.status_datetime));
		arr.Add(new PBAny(this.division_code));
		arr.Add(new PBAny(this.division_name));
		arr.Add(new PBAny(this.department_code));
		arr.Add(new PBAny(this.department_name));
		arr.Add(new PBAny(this.provider_code));
		arr.Add(new PBAny(this.provider_name));
		arr.Add(new PBAny(this.outcome_code));
		arr.Add(new PBAny(this.outcome));
		arr.Add(new PBAny(this.in_time_ind));
		arr.Add(new PBAny(this.finalised_ind));
		arr.Add(new PBAny(this.count_only));
		arr.Add(new PBAny(this.centre_code));
		arr.Add(new PBAny(this.centre_name));
		arr.Add(new PBAny(this.priority_code));
		arr.Add(new PBAny(this.priority));
		arr.Add(new PBAny(this.status));
		arr.Add(new PBAny(this.refer_no));
		arr.Add(new PBAny(this.officer_responsible_code));
		arr.Add(new PBAny(this.officer_responsible_name));
		arr.Add(new PBAny(this.input_by_code));
		arr.Add(new PBAny(this.input_by_name));
		arr.Add(new PBAny(this.how_received_code));
		arr.Add(new PBAny(this.how_received_name));
		arr.Add(new PBAny(this.request_description));
		arr.Add(new PBAny(this.request_instruction));
		// Array fields are cast to PBArray so the PBAny wraps them as arrays; they are not cloned,
		// so the returned array shares them with this instance.
		arr.Add(new PBAny((PBArray)this.customer_name_det));
		arr.Add(new PBAny((PBArray)this.address_det));
		arr.Add(new PBAny(this.ws_status));
		arr.Add(new PBAny(this.ws_message));
		arr.Add(new PBAny((PBArray)this.request_actions_det));
		arr.Add(new PBAny(this.request_comments));
		arr.Add(new PBAny(this.name_id));
		arr.Add(new PBAny(this.address_id));
		arr.Add(new PBAny(this.location_id));
		arr.Add(new PBAny(this.escalated_ind));
		arr.Add(new PBAny((PBArray)this.name_addr_xref));
		arr.Add(new PBAny((PBArray)this.facility_det));
		arr.Add(new PBAny(this.with_action));
		arr.Add(new PBAny(this.address_type));
		arr.Add(new PBAny(this.address_desc));
		arr.Add(new PBAny(this.audit_count));
		// request_links goes in at slot 54 through the same PBArray cast, even though its declared
		// type is the long-array class.
		arr.Add(new PBAny((PBArray)this.request_links));
		arr.Add(new PBAny(this.status_code));
		// Slot 56; a new field added after this must also be read from slot 57 in the conversion.
		arr.Add(new PBAny(this.notify_customer_ind));
		return arr;
	}

	/// <summary>
	/// Each scalar field starts at its type's DefaultValue, so a new instance or a clone of one
	/// carries these defaults until set.
	/// </summary>
	public PBLong request_id = PBLong.DefaultValue;
	public PBString service_code = PBString.DefaultValue;
	public PBString request_code = PBString.DefaultValue;
	public PBString function_code = PBString.DefaultValue;
	public PBString service_name = PBString.DefaultValue;
	public PBString request_name = PBString.DefaultValue;
	public PBString function_name = PBString.DefaultValue;
	public PBString request_type_code = PBString.DefaultValue;
	public PBString request_type = PBString.DefaultValue;
	/// <summary>
	/// The three datetime fields fill slots 10 to 12 and begin at PBDateTime.DefaultValue.
	/// </summary>
	public PBDateTime request_datetime = PBDateTime.DefaultValue;
	public PBDateTime due_datetime = PBDateTime.DefaultValue;
	public PBDateTime status_datetime = PBDateTime.DefaultValue;
	public PBString division_code = PBString.DefaultValue;
	public PBString division_name = PBString.DefaultValue;
	public PBString department_code = PBString.DefaultValue;
	public PBString department_name = PBString.DefaultValue;
	public PBString provider_code = PBString.DefaultValue;
	public PBString provider_name = PBString.DefaultValue;
	public PBString outcome_code = PBString.DefaultValue;
	public PBString outcome = PBString.DefaultValue;
	public PBString in_time_ind = PBString.DefaultValue;
	public PBString finalised_ind = PBString.DefaultValue;
	public PBString count_only = PBString.DefaultValue;
	public PBString centre_code = PBString.DefaultValue;
	public PBString centre_name = PBString.DefaultValue;
	public PBString priority_code = PBString.DefaultValue;
	public PBString priority = PBString.DefaultValue;
	public PBString status = PBString.DefaultValue;
	public PBString refer_no = PBString.DefaultValue;
	public PBString officer_responsible_code = PBString.DefaultValue;
	public PBString officer_responsible_name = PBString.DefaultValue;
	public PBString input_by_code = PBString.DefaultValue;
	public PBString input_by_name = PBString.DefaultValue;
	public PBString how_received_code = PBString.DefaultValue;
	public PBString how_received_name = PBString.DefaultValue;
	public PBString request_description = PBString.DefaultValue;
	public PBString request_instruction = PBString.DefaultValue;
	/// <summary>
	/// The attribute records the element type, and the initializer creates an empty array of that
	/// type, so Clone and ToUnboundedAnyArray can call into the field on a new instance without a
	/// null check.
	/// </summary>
	[PBArray(typeof(c__customer_name_details))]
	public PBUnboundedArray customer_name_det = new PBUnboundedArray(typeof(c__customer_name_details));
	[PBArray(typeof(c__address_details))]
	public PBUnboundedArray address_det = new PBUnboundedArray(typeof(c__address_details));
	/// <summary>
	/// ws_status and ws_message keep their slots 40 and 41 between two array fields; moving them
	/// shifts every later slot.
	/// </summary>
	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;
	[PBArray(typeof(c__request_actions_details))]
	public PBUnboundedArray request_actions_det = new PBUnboundedArray(typeof(c__request_actions_details));
	public PBString request_comments = PBString.DefaultValue;
	public PBLong name_id = PBLong.DefaultValue;
	public PBLong address_id = PBLong.DefaultValue;
	public PBLong location_id = PBLong.DefaultValue;
	public PBString escalated_ind = PBString.DefaultValue;
	[PBArray(typeof(c__request_name_addr_xref))]
	public PBUnboundedArray name_addr_xref = new PBUnboundedArray(typeof(c__request_name_addr_xref));
	[PBArray(typeof(c__facility_details))]
	public PBUnboundedArray facility_det = new PBUnboundedArray(typeof(c__facility_details));
	public PBString with_action = PBString.DefaultValue;
	public PBString address_type = PBString.DefaultValue;
	public PBString address_desc = PBString.DefaultValue;
	public PBLong audit_count = PBLong.DefaultValue;
	/// <summary>
	/// The element type given here is PBLong, unlike the structure types on the other five arrays,
	/// and the field uses the dedicated long-array class.
	/// </summary>
	[PBArray(typeof(PBLong))]
	public PBUnboundedLongArray request_links = new PBUnboundedLongArray();
	public PBString status_code = PBString.DefaultValue;
	/// <summary>
	/// Last declared field and slot 56; a new field appended after it also needs a line in Clone, a
	/// read at slot 57 in the conversion and an Add at the end of ToUnboundedAnyArray.
	/// </summary>
	public PBString notify_customer_ind = PBString.DefaultValue;
}

