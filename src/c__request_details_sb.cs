/// <summary>
/// Holds the fields of one request record as a PowerBuilder structure and moves that record between
/// three forms: a typed object, a copy, and a positional array of PBAny values. ToUnboundedAnyArray
/// packs the 57 fields into an array in declaration order. The explicit conversion from PBAny reads
/// that same layout back by 1-based index. Because both sides depend on one slot order, adding,
/// removing or reordering a field means changing the field list, Clone, the converter and
/// ToUnboundedAnyArray together. Clone copies every field and gives the copy new array objects for
/// the four nested collections.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("request_details_sb", Sybase.PowerBuilder.PBGroupType.Structure, @"c:\devt\elrilin\belnenor\talrotec.pbl")]
public class c__request_details_sb : Sybase.PowerBuilder.PBStructure
{
	/// <summary>
	/// Builds a copy by taking base.Clone() and then assigning each of the 57 fields one by one. A
	/// field added to the class but not listed here keeps whatever base.Clone() produced for it.
	/// </summary>
	public override System.Object Clone() 
	{
		// The cast assumes base.Clone() returns an object of this runtime type. The field
		// assignments below then overwrite its values with this instance's values.
		c__request_details_sb structClone = (c__request_details_sb) base.Clone();
		// Scalar fields such as ids, codes, names and datetimes are assigned directly, without
		// calling any copy method on them.
		structClone.request_id = this.request_id;
		structClone.service_code = this.service_code;
		structClone.request_code = this.request_code;
		structClone.function_code = this.function_code;
		structClone.service_name = this.service_name;
		structClone.request_name = this.request_name;
		structClone.function_name = this.function_name;
		structClone.request_type_code = this.request_type_code;
		structClone.request_type = this.request_type;
		structClone.request_datetime = this.request_datetime;
		structClone.due_datetime = this.due_datetime;
		structClone.status_datetime = this.status_datetime;
		structClone.division_code = this.division_code;
		structClone.division_name = this.division_name;
		structClone.department_code = this.department_code;
		structClone.department_name = this.department_name;
		structClone.provider_code = this.provider_code;
		structClone.provider_name = this.provider_name;
		structClone.outcome_code = this.outcome_code;
		structClone.outcome = this.outcome;
		structClone.in_time_ind = this.in_time_ind;
		structClone.finalised_ind = this.finalised_ind;
		structClone.count_only = this.count_only;
		structClone.centre_code = this.centre_code;
		structClone.centre_name = this.centre_name;
		structClone.priority_code = this.priority_code;
		structClone.priority = this.priority;
		structClone.status = this.status;
		structClone.refer_no = this.refer_no;
		structClone.officer_responsible_code = this.officer_responsible_code;
		structClone.officer_responsible_name = this.officer_responsible_name;
		structClone.input_by_code = this.input_by_code;
		structClone.input_by_name = this.input_by_name;
		structClone.how_received_code = this.how_received_code;
		structClone.how_received_name = this.how_received_name;
		structClone.request_description = this.request_description;
		structClone.request_instruction = this.request_instruction;
		// Unlike the scalar fields, each nested collection is replaced with the result of its own
		// Clone. The copy therefore holds a different array object from this instance, and
		// resizing one array does not resize the other. Each Clone result is cast back to
		// PBUnboundedArray because Clone returns object.
		structClone.customer_name_det = (Sybase.PowerBuilder.PBUnboundedArray)this.customer_name_det.Clone();
		structClone.address_det = (Sybase.PowerBuilder.PBUnboundedArray)this.address_det.Clone();
		structClone.ws_status = this.ws_status;
		structClone.ws_message = this.ws_message;
		structClone.request_comments = this.request_comments;
		structClone.name_id = this.name_id;
		structClone.address_id = this.address_id;
		structClone.location_id = this.location_id;
		structClone.escalated_ind = this.escalated_ind;
		// The cross-reference collection sits between the scalar slots for escalated_ind and
		// with_action. Its position in Clone has no effect, but its position in the two array
		// methods does.
		structClone.name_addr_xref = (Sybase.PowerBuilder.PBUnboundedArray)this.name_addr_xref.Clone();
		structClone.facility_det = (Sybase.PowerBuilder.PBUnboundedArray)this.facility_det.Clone();
		structClone.with_action = this.with_action;
		structClone.address_type = this.address_type;
		structClone.address_desc = this.address_desc;
		structClone.audit_count = this.audit_count;
		structClone.status_code = this.status_code;
		structClone.resp_officer_div = this.resp_officer_div;
		structClone.resp_officer_dep = this.resp_officer_dep;
		structClone.input_officer_div = this.input_officer_div;
		structClone.input_officer_dep = this.input_officer_dep;
		// The result is typed as object to match the override, so callers must cast it back to
		// c__request_details_sb.
		return structClone;
	}

	/// <summary>
	/// Turns a PBAny into this structure in one of two ways. If the PBAny wraps a positional array,
	/// the structure is rebuilt slot by slot. Otherwise the wrapped value is expected to already be
	/// this structure.
	/// </summary>
	public static explicit operator c__request_details_sb(Sybase.PowerBuilder.PBAny v) 
	{
		// This is the branch that reverses ToUnboundedAnyArray. A structure passed through PBAny
		// as an array of its field values comes back here as a new object.
		if (v.Value is Sybase.PowerBuilder.PBUnboundedArray) 
		{
			// The PBAny is converted to PBUnboundedArray. Reads below use PowerBuilder-style
			// 1-based indexes, so slot 1 holds the first field and slot 57 holds the last.
			Sybase.PowerBuilder.PBUnboundedArray  array = (Sybase.PowerBuilder.PBUnboundedArray ) v;

			// A fresh instance starts with every field at its declared default. Every slot from 1
			// to 57 is then read, so no field keeps its default unless the array carries that
			// value.
			c__request_details_sb  structValue = new c__request_details_sb ();

			// Each slot is cast to the field's declared type. If a slot holds a value of another
			// type, or the array is shorter than 57, the matching read or cast fails instead of
			// being skipped. For example, slot 1 must hold a long for request_id.
			structValue.request_id = (Sybase.PowerBuilder.PBLong) array[1];
			structValue.service_code = (Sybase.PowerBuilder.PBString) array[2];
			structValue.request_code = (Sybase.PowerBuilder.PBString) array[3];
			structValue.function_code = (Sybase.PowerBuilder.PBString) array[4];
			structValue.service_name = (Sybase.PowerBuilder.PBString) array[5];
			structValue.request_name = (Sybase.PowerBuilder.PBString) array[6];
			structValue.function_name = (Sybase.PowerBuilder.PBString) array[7];
			structValue.request_type_code = (Sybase.PowerBuilder.PBString) array[8];
			structValue.request_type = (Sybase.PowerBuilder.PBString) array[9];
			// Slots 10 to 12 are the only datetime slots. Swapping any of them with a neighbouring
			// string slot would break the casts in both directions.
			structValue.request_datetime = (Sybase.PowerBuilder.PBDateTime) array[10];
			structValue.due_datetime = (Sybase.PowerBuilder.PBDateTime) array[11];
			structValue.status_datetime = (Sybase.PowerBuilder.PBDateTime) array[12];
			structValue.division_code = (Sybase.PowerBuilder.PBString) array[13];
			structValue.division_name = (Sybase.PowerBuilder.PBString) array[14];
			structValue.department_code = (Sybase.PowerBuilder.PBString) array[15];
			structValue.department_name = (Sybase.PowerBuilder.PBString) array[16];
			structValue.provider_code = (Sybase.PowerBuilder.PBString) array[17];
			structValue.provider_name = (Sybase.PowerBuilder.PBString) array[18];
			structValue.outcome_code = (Sybase.PowerBuilder.PBString) array[19];
			structValue.outcome = (Sybase.PowerBuilder.PBString) array[20];
			structValue.in_time_ind = (Sybase.PowerBuilder.PBString) array[21];
			structValue.finalised_ind = (Sybase.PowerBuilder.PBString) array[22];
			structValue.count_only = (Sybase.PowerBuilder.PBString) array[23];
			structValue.centre_code = (Sybase.PowerBuilder.PBString) array[24];
			structValue.centre_name = (Sybase.PowerBuilder.PBString) array[25];
			structValue.priority_code = (Sybase.PowerBuilder.PBString) array[26];
			structValue.priority = (Sybase.PowerBuilder.PBString) array[27];
			structValue.status = (Sybase.PowerBuilder.PBString) array[28];
			structValue.refer_no = (Sybase.PowerBuilder.PBString) array[29];
			structValue.officer_responsible_code = (Sybase.PowerBuilder.PBString) array[30];
			structValue.officer_responsible_name = (Sybase.PowerBuilder.PBString) array[31];
			structValue.input_by_code = (Sybase.PowerBuilder.PBString) array[32];
			structValue.input_by_name = (Sybase.PowerBuilder.PBString) array[33];
			structValue.how_received_code = (Sybase.PowerBuilder.PBString) array[34];
			structValue.how_received_name = (Sybase.PowerBuilder.PBString) array[35];
			structValue.request_description = (Sybase.PowerBuilder.PBString) array[36];
			structValue.request_instruction = (Sybase.PowerBuilder.PBString) array[37];
			// Slots 38 and 39 are assigned without a Clone call, so the new structure uses the
			// same array objects that were in the source array, unlike the Clone method above.
			structValue.customer_name_det = (Sybase.PowerBuilder.PBUnboundedArray) array[38];
			structValue.address_det = (Sybase.PowerBuilder.PBUnboundedArray) array[39];
			// Slot 40 is a long even though slot 41 beside it is a string. The types alternate
			// here, so each cast has to follow the field list and not a pattern.
			structValue.ws_status = (Sybase.PowerBuilder.PBLong) array[40];
			structValue.ws_message = (Sybase.PowerBuilder.PBString) array[41];
			structValue.request_comments = (Sybase.PowerBuilder.PBString) array[42];
			structValue.name_id = (Sybase.PowerBuilder.PBLong) array[43];
			structValue.address_id = (Sybase.PowerBuilder.PBLong) array[44];
			structValue.location_id = (Sybase.PowerBuilder.PBLong) array[45];
			structValue.escalated_ind = (Sybase.PowerBuilder.PBString) array[46];
			// Slots 47 and 48 are also taken as they are, without a copy. The new structure shares
			// them with the source array.
			structValue.name_addr_xref = (Sybase.PowerBuilder.PBUnboundedArray) array[47];
			structValue.facility_det = (Sybase.PowerBuilder.PBUnboundedArray) array[48];
			structValue.with_action = (Sybase.PowerBuilder.PBString) array[49];
			structValue.address_type = (Sybase.PowerBuilder.PBString) array[50];
			structValue.address_desc = (Sybase.PowerBuilder.PBString) array[51];
			structValue.audit_count = (Sybase.PowerBuilder.PBLong) array[52];
			structValue.status_code = (Sybase.PowerBuilder.PBString) array[53];
			structValue.resp_officer_div = (Sybase.PowerBuilder.PBString) array[54];
			structValue.resp_officer_dep = (Sybase.PowerBuilder.PBString) array[55];
			structValue.input_officer_div = (Sybase.PowerBuilder.PBString) array[56];
			structValue.input_officer_dep = (Sybase.PowerBuilder.PBString) array[57];
			// The last slot read is 57, which matches the 57 Add calls in ToUnboundedAnyArray.
			// Extra slots beyond 57 are ignored.
			return structValue;
		}
		else
		{
			// For a non-array PBAny, the wrapped object is cast straight to this type with no
			// field copying. The caller gets that same instance, not a new one. A value of another
			// type makes the C# cast throw InvalidCastException.
			return (c__request_details_sb) v.Value;
		}
	}
	/// <summary>
	/// Flattens the structure into a new array with one PBAny per field. The Nth Add here pairs
	/// with array[N] in the explicit conversion, so the two methods must list the fields in the
	/// same order.
	/// </summary>
	public override  Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		// A new array is built on every call. Changing the returned array does not change the
		// structure's scalar fields.
		Sybase.PowerBuilder.PBUnboundedAnyArray  array = new Sybase.PowerBuilder.PBUnboundedAnyArray ();
		// Each field is wrapped in its own PBAny, keeping its runtime type, so the converter can
		// cast it back. For example, request_id goes in first as a PBLong and is read back from
		// slot 1 as a PBLong.
		array.Add(new Sybase.PowerBuilder.PBAny(this.request_id));
		array.Add(new Sybase.PowerBuilder.PBAny(this.service_code));
		array.Add(new Sybase.PowerBuilder.PBAny(this.request_code));
		array.Add(new Sybase.PowerBuilder.PBAny(this.function_code));
		array.Add(new Sybase.PowerBuilder.PBAny(this.service_name));
		array.Add(new Sybase.PowerBuilder.PBAny(this.request_name));
		array.Add(new Sybase.PowerBuilder.PBAny(this.function_name));
		array.Add(new Sybase.PowerBuilder.PBAny(this.request_type_code));
		array.Add(new Sybase.PowerBuilder.PBAny(this.request_type));
		array.Add(new Sybase.PowerBuilder.PBAny(this.request_datetime));
		array.Add(new Sybase.PowerBuilder.PBAny(this.due_datetime));
		array.Add(new Sybase.PowerBuilder.PBAny(this.status_datetime));
		array.Add(new Sybase.PowerBuilder.PBAny(this.division_code));
		array.Add(new Sybase.PowerBuilder.PBAny(this.division_name));
		array.Add(new Sybase.PowerBuilder.PBAny(this.department_code));
		array.Add(new Sybase.PowerBuilder.PBAny(this.department_name));
		array.Add(new Sybase.PowerBuilder.PBAny(this.provider_code));
		array.Add(new Sybase.PowerBuilder.PBAny(this.provider_name));
		array.Add(new Sybase.PowerBuilder.PBAny(this.outcome_code));
		array.Add(new Sybase.PowerBuilder.PBAny(this.outcome));
		array.Add(new Sybase.PowerBuilder.PBAny(this.in_time_ind));
		array.Add(new Sybase.PowerBuilder.PBAny(this.finalised_ind));
		array.Add(new Sybase.PowerBuilder.PBAny(this.count_only));
		array.Add(new Sybase.PowerBuilder.PBAny(this.centre_code));
		array.Add(new Sybase.PowerBuilder.PBAny(this.centre_name));
		array.Add(new Sybase.PowerBuilder.PBAny(this.priority_code));
		array.Add(new Sybase.PowerBuilder.PBAny(this.priority));
		array.Add(new Sybase.PowerBuilder.PBAny(this.status));
		array.Add(new Sybase.PowerBuilder.PBAny(this.refer_no));
		array.Add(new Sybase.PowerBuilder.PBAny(this.officer_responsible_code));
		array.Add(new Sybase.PowerBuilder.PBAny(this.officer_responsible_name));
		array.Add(new Sybase.PowerBuilder.PBAny(this.input_by_code));
		array.Add(new Sybase.PowerBuilder.PBAny(this.input_by_name));
		array.Add(new Sybase.PowerBuilder.PBAny(this.how_received_code));
		array.Add(new Sybase.PowerBuilder.PBAny(this.how_received_name));
		array.Add(new Sybase.PowerBuilder.PBAny(this.request_description));
		array.Add(new Sybase.PowerBuilder.PBAny(this.request_instruction));
		// The nested collections are wrapped as whole arrays in single slots, here slots 38 and
		// 39, and are not spread out. Each one counts as exactly one position in the layout.
		array.Add(new Sybase.PowerBuilder.PBAny(this.customer_name_det));
		array.Add(new Sybase.PowerBuilder.PBAny(this.address_det));
		array.Add(new Sybase.PowerBuilder.PBAny(this.ws_status));
		array.Add(new Sybase.PowerBuilder.PBAny(this.ws_message));
		array.Add(new Sybase.PowerBuilder.PBAny(this.request_comments));
		array.Add(new Sybase.PowerBuilder.PBAny(this.name_id));
		array.Add(new Sybase.PowerBuilder.PBAny(this.address_id));
		array.Add(new Sybase.PowerBuilder.PBAny(this.location_id));
		array.Add(new Sybase.PowerBuilder.PBAny(this.escalated_ind));
		// Slots 47 and 48 carry the cross-reference and facility collections as whole array
		// objects, again without copying.
		array.Add(new Sybase.PowerBuilder.PBAny(this.name_addr_xref));
		array.Add(new Sybase.PowerBuilder.PBAny(this.facility_det));
		array.Add(new Sybase.PowerBuilder.PBAny(this.with_action));
		array.Add(new Sybase.PowerBuilder.PBAny(this.address_type));
		array.Add(new Sybase.PowerBuilder.PBAny(this.address_desc));
		array.Add(new Sybase.PowerBuilder.PBAny(this.audit_count));
		array.Add(new Sybase.PowerBuilder.PBAny(this.status_code));
		array.Add(new Sybase.PowerBuilder.PBAny(this.resp_officer_div));
		array.Add(new Sybase.PowerBuilder.PBAny(this.resp_officer_dep));
		array.Add(new Sybase.PowerBuilder.PBAny(this.input_officer_div));
		array.Add(new Sybase.PowerBuilder.PBAny(this.input_officer_dep));
		// The returned array always has 57 entries, because every field is added unconditionally,
		// including ones still at their defaults.
		return array;
	}

	/// <summary>
	/// The order of these fields defines the slot numbers used by the positional array form:
	/// request_id is slot 1, through to input_officer_dep at slot 57. Scalar fields start from
	/// their type's DefaultValue.
	/// </summary>
	public Sybase.PowerBuilder.PBLong 	request_id	= Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBString 	service_code	= Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString 	request_code	= Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString 	function_code	= Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString 	service_name	= Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString 	request_name	= Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString 	function_name	= Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString 	request_type_code	= Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString 	request_type	= Sybase.PowerBuilder.PBString.DefaultValue;
	/// <summary>
	/// Request, due and status datetimes fill slots 10, 11 and 12 of the array layout.
	/// </summary>
	public Sybase.PowerBuilder.PBDateTime 	request_datetime	= Sybase.PowerBuilder.PBDateTime.DefaultValue;
	public Sybase.PowerBuilder.PBDateTime 	due_datetime	= Sybase.PowerBuilder.PBDateTime.DefaultValue;
	public Sybase.PowerBuilder.PBDateTime 	status_datetime	= Sybase.PowerBuilder.PBDateTime.DefaultValue;
	public Sybase.PowerBuilder.PBString 	division_code	= Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString 	division_name	= Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString 	department_code	= Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString 	department_name	= Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString 	provider_code	= Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString 	provider_name	= Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString 	outcome_code	= Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString 	outcome	= Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString 	in_time_ind	= Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString 	finalised_ind	= Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString 	count_only	= Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString 	centre_code	= Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString 	centre_name	= Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString 	priority_code	= Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString 	priority	= Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString 	status	= Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString 	refer_no	= Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString 	officer_responsible_code	= Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString 	officer_responsible_name	= Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString 	input_by_code	= Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString 	input_by_name	= Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString 	how_received_code	= Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString 	how_received_name	= Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString 	request_description	= Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString 	request_instruction	= Sybase.PowerBuilder.PBString.DefaultValue;
	// Unbounded dynamic array of type c__customer_name_details
	[Sybase.PowerBuilder.PBArrayAttribute(typeof(c__customer_name_details))]
	public Sybase.PowerBuilder.PBUnboundedArray 	customer_name_det	= new Sybase.PowerBuilder.PBUnboundedArray(typeof(c__customer_name_details));
	// Unbounded dynamic array of type c__address_details
	[Sybase.PowerBuilder.PBArrayAttribute(typeof(c__address_details))]
	public Sybase.PowerBuilder.PBUnboundedArray 	address_det	= new Sybase.PowerBuilder.PBUnboundedArray(typeof(c__address_details));
	/// <summary>
	/// ws_status is slot 40. It is one of the six long-typed fields, together with request_id,
	/// name_id, address_id, location_id and audit_count.
	/// </summary>
	public Sybase.PowerBuilder.PBLong 	ws_status	= Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBString 	ws_message	= Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString 	request_comments	= Sybase.PowerBuilder.PBString.DefaultValue;
	/// <summary>
	/// The three ids that follow fill slots 43, 44 and 45 as longs.
	/// </summary>
	public Sybase.PowerBuilder.PBLong 	name_id	= Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBLong 	address_id	= Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBLong 	location_id	= Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBString 	escalated_ind	= Sybase.PowerBuilder.PBString.DefaultValue;
	// Unbounded dynamic array of type c__request_name_addr_xref
	[Sybase.PowerBuilder.PBArrayAttribute(typeof(c__request_name_addr_xref))]
	public Sybase.PowerBuilder.PBUnboundedArray 	name_addr_xref	= new Sybase.PowerBuilder.PBUnboundedArray(typeof(c__request_name_addr_xref));
	// Unbounded dynamic array of type c__facility_details
	[Sybase.PowerBuilder.PBArrayAttribute(typeof(c__facility_details))]
	public Sybase.PowerBuilder.PBUnboundedArray 	facility_det	= new Sybase.PowerBuilder.PBUnboundedArray(typeof(c__facility_details));
	/// <summary>
	/// with_action begins the final run of scalar fields, filling slots 49 to 57 straight after the
	/// facility collection at slot 48.
	/// </summary>
	public Sybase.PowerBuilder.PBString 	with_action	= Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString 	address_type	= Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString 	address_desc	= Sybase.PowerBuilder.PBString.DefaultValue;
	/// <summary>
	/// audit_count at slot 52 is the last long-typed field. The five fields after it are all
	/// strings.
	/// </summary>
	public Sybase.PowerBuilder.PBLong 	audit_count	= Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBString 	status_code	= Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString 	resp_officer_div	= Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString 	resp_officer_dep	= Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString 	input_officer_div	= Sybase.PowerBuilder.PBString.DefaultValue;
	/// <summary>
	/// input_officer_dep is slot 57, the highest index the converter reads. A new field placed
	/// after it would become slot 58 and would need matching lines in all three methods.
	/// </summary>
	public Sybase.PowerBuilder.PBString 	input_officer_dep	= Sybase.PowerBuilder.PBString.DefaultValue;
}
