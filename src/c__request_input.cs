/// <summary>
/// Holds the input for a request as a PowerBuilder structure: 18 scalar fields of PowerBuilder
/// long, string and datetime types, plus four unbounded arrays of nested structures. Clone returns
/// a copy whose arrays come from their own Clone calls. ToUnboundedAnyArray flattens all 22 fields
/// into an any-array in declaration order, and the explicit conversion from PBAny rebuilds an
/// instance from such an array by position or unwraps one held directly. Those two methods must
/// keep the same field order, or values land in the wrong fields.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("request_input", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__request_input : Sybase.PowerBuilder.PBStructure
{
	/// <summary>
	/// Every scalar field is initialised to the DefaultValue its PowerBuilder type supplies, so a
	/// structure made with new carries those values until they are assigned.
	/// </summary>
	public Sybase.PowerBuilder.PBLong request_id = Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBString service_type = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString request_type = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString function_type = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString issue_type = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBDateTime request_datetime = Sybase.PowerBuilder.PBDateTime.DefaultValue;
	public Sybase.PowerBuilder.PBDateTime due_datetime = Sybase.PowerBuilder.PBDateTime.DefaultValue;
	public Sybase.PowerBuilder.PBString count_only = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString centre = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString priority = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString refer_no = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString input_by = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString how_received = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString request_description = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString request_instruction = Sybase.PowerBuilder.PBString.DefaultValue;
	/// <summary>
	/// PBArrayAttribute records the element type of each unbounded array, and the constructor is
	/// given the same type, so the two must agree; customer_name_det holds c__customer_name_details
	/// entries.
	/// </summary>
	[Sybase.PowerBuilder.PBArrayAttribute(typeof(c__customer_name_details))]
	public Sybase.PowerBuilder.PBUnboundedArray customer_name_det = new Sybase.PowerBuilder.PBUnboundedArray(typeof(c__customer_name_details));
	[Sybase.PowerBuilder.PBArrayAttribute(typeof(c__address_details))]
	public Sybase.PowerBuilder.PBUnboundedArray address_det = new Sybase.PowerBuilder.PBUnboundedArray(typeof(c__address_details));
	public Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;
	[Sybase.PowerBuilder.PBArrayAttribute(typeof(c__request_point_details))]
	public Sybase.PowerBuilder.PBUnboundedArray req_points = new Sybase.PowerBuilder.PBUnboundedArray(typeof(c__request_point_details));
	[Sybase.PowerBuilder.PBArrayAttribute(typeof(c__adhoc_officer_det))]
	public Sybase.PowerBuilder.PBUnboundedArray adhoc_officer = new Sybase.PowerBuilder.PBUnboundedArray(typeof(c__adhoc_officer_det));
	/// <summary>
	/// notify_insurance_officer is the 22nd and last field, so it is the last element added in
	/// ToUnboundedAnyArray and index 22 in the PBAny conversion.
	/// </summary>
	public Sybase.PowerBuilder.PBString notify_insurance_officer = Sybase.PowerBuilder.PBString.DefaultValue;

	/// <summary>
	/// Copies the structure by calling the base Clone and then assigning every field from this
	/// instance. Scalar fields are assigned as they stand, while each of the four arrays is
	/// replaced by the result of its own Clone call rather than the original reference.
	/// </summary>
	public override object Clone()
	{
		c__request_input obj = (c__request_input) base.Clone();
		obj.request_id = this.request_id;
		obj.service_type = this.service_type;
		obj.request_type = this.request_type;
		obj.function_type = this.function_type;
		obj.issue_type = this.issue_type;
		obj.request_datetime = this.request_datetime;
		obj.due_datetime = this.due_datetime;
		obj.count_only = this.count_only;
		obj.centre = this.centre;
		obj.priority = this.priority;
		obj.refer_no = this.refer_no;
		obj.input_by = this.input_by;
		obj.how_received = this.how_received;
		obj.request_description = this.request_description;
		obj.request_instruction = this.request_instruction;
		// The field is cast to PBArray to call Clone there, and the result is cast back to
		// PBUnboundedArray; the same pattern repeats for the other three arrays.
		obj.customer_name_det = (Sybase.PowerBuilder.PBUnboundedArray) ((Sybase.PowerBuilder.PBArray) this.customer_name_det).Clone();
		obj.address_det = (Sybase.PowerBuilder.PBUnboundedArray) ((Sybase.PowerBuilder.PBArray) this.address_det).Clone();
		obj.ws_status = this.ws_status;
		obj.ws_message = this.ws_message;
		obj.req_points = (Sybase.PowerBuilder.PBUnboundedArray) ((Sybase.PowerBuilder.PBArray) this.req_points).Clone();
		obj.adhoc_officer = (Sybase.PowerBuilder.PBUnboundedArray) ((Sybase.PowerBuilder.PBArray) this.adhoc_officer).Clone();
		obj.notify_insurance_officer = this.notify_insurance_officer;
		return obj;
	}

	/// <summary>
	/// Rebuilds a structure from a PBAny in one of two ways. If the wrapped value is an unbounded
	/// array, it is read as the flattened form that ToUnboundedAnyArray produces and each field is
	/// taken by position. Otherwise the wrapped value is cast straight to c__request_input.
	/// </summary>
	public static explicit operator c__request_input(Sybase.PowerBuilder.PBAny v)
	{
		if (v.Value is Sybase.PowerBuilder.PBUnboundedArray)
		{
			Sybase.PowerBuilder.PBUnboundedArray arr = (Sybase.PowerBuilder.PBUnboundedArray) (Sybase.PowerBuilder.PBArray) v;
			c__request_input output = new c__request_input();
			// Indexes run from 1 to 22, one per field in declaration order: arr[1] is request_id,
			// the first value ToUnboundedAnyArray adds, and arr[22] is notify_insurance_officer,
			// the last. Each element is viewed as PBAny and then converted to the field's type.
			output.request_id = (Sybase.PowerBuilder.PBLong) ((Sybase.PowerBuilder.PBAny) arr[1]);
			output.service_type = (Sybase.PowerBuilder.PBString) ((Sybase.PowerBuilder.PBAny) arr[2]);
			output.request_type = (Sybase.PowerBuilder.PBString) ((Sybase.PowerBuilder.PBAny) arr[3]);
			output.function_type = (Sybase.PowerBuilder.PBString) ((Sybase.PowerBuilder.PBAny) arr[4]);
			output.issue_type = (Sybase.PowerBuilder.PBString) ((Sybase.PowerBuilder.PBAny) arr[5]);
			output.request_datetime = (Sybase.PowerBuilder.PBDateTime) ((Sybase.PowerBuilder.PBAny) arr[6]);
			output.due_datetime = (Sybase.PowerBuilder.PBDateTime) ((Sybase.PowerBuilder.PBAny) arr[7]);
			output.count_only = (Sybase.PowerBuilder.PBString) ((Sybase.PowerBuilder.PBAny) arr[8]);
			output.centre = (Sybase.PowerBuilder.PBString) ((Sybase.PowerBuilder.PBAny) arr[9]);
			output.priority = (Sybase.PowerBuilder.PBString) ((Sybase.PowerBuilder.PBAny) arr[10]);
			output.refer_no = (Sybase.PowerBuilder.PBString) ((Sybase.PowerBuilder.PBAny) arr[11]);
			output.input_by = (Sybase.PowerBuilder.PBString) ((Sybase.PowerBuilder.PBAny) arr[12]);
			output.how_received = (Sybase.PowerBuilder.PBString) ((Sybase.PowerBuilder.PBAny) arr[13]);
			output.request_description = (Sybase.PowerBuilder.PBString) ((Sybase.PowerBuilder.PBAny) arr[14]);
			output.request_instruction = (Sybase.PowerBuilder.PBString) ((Sybase.PowerBuilder.PBAny) arr[15]);
			// Positions 16, 17, 20 and 21 hold the four arrays, matching where ToUnboundedAnyArray
			// adds them; each is unwrapped from PBAny through PBArray to PBUnboundedArray and
			// assigned without a Clone call.
			output.customer_name_det = (Sybase.PowerBuilder.PBUnboundedArray) ((Sybase.PowerBuilder.PBUnboundedArray) (Sybase.PowerBuilder.PBArray) ((Sybase.PowerBuilder.PBAny) arr[16]));
			output.address_det = (Sybase.PowerBuilder.PBUnboundedArray) ((Sybase.PowerBuilder.PBUnboundedArray) (Sybase.PowerBuilder.PBArray) ((Sybase.PowerBuilder.PBAny) arr[17]));
			output.ws_status = (Sybase.PowerBuilder.PBLong) ((Sybase.PowerBuilder.PBAny) arr[18]);
			output.ws_message = (Sybase.PowerBuilder.PBString) ((Sybase.PowerBuilder.PBAny) arr[19]);
			output.req_points = (Sybase.PowerBuilder.PBUnboundedArray) ((Sybase.PowerBuilder.PBUnboundedArray) (Sybase.PowerBuilder.PBArray) ((Sybase.PowerBuilder.PBAny) arr[20]));
			output.adhoc_officer = (Sybase.PowerBuilder.PBUnboundedArray) ((Sybase.PowerBuilder.PBUnboundedArray) (Sybase.PowerBuilder.PBArray) ((Sybase.PowerBuilder.PBAny) arr[21]));
			output.notify_insurance_officer = (Sybase.PowerBuilder.PBString) ((Sybase.PowerBuilder.PBAny) arr[22]);
			return output;
		}
		else
			return (c__request_input) v.Value;
	}
	/// <summary>
	/// Flattens the structure into an unbounded any-array with one element per field, in
	/// declaration order, each wrapped in a PBAny. The explicit conversion above reads this layout
	/// back by index, so inserting, removing or reordering an Add call here needs the same change
	/// to the indexes there.
	/// </summary>
	public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		Sybase.PowerBuilder.PBUnboundedAnyArray arr = new Sybase.PowerBuilder.PBUnboundedAnyArray();
		arr.Add(new Sybase.PowerBuilder.PBAny(this.request_id));
		arr.Add(new Sybase.PowerBuilder.PBAny(this.service_type));
		arr.Add(new Sybase.PowerBuilder.PBAny(this.request_type));
		arr.Add(new Sybase.PowerBuilder.PBAny(this.function_type));
		arr.Add(new Sybase.PowerBuilder.PBAny(this.issue_type));
		arr.Add(new Sybase.PowerBuilder.PBAny(this.request_datetime));
		arr.Add(new Sybase.PowerBuilder.PBAny(this.due_datetime));
		arr.Add(new Sybase.PowerBuilder.PBAny(this.count_only));
		arr.Add(new Sybase.PowerBuilder.PBAny(this.centre));
		arr.Add(new Sybase.PowerBuilder.PBAny(this.priority));
		arr.Add(new Sybase.PowerBuilder.PBAny(this.refer_no));
		arr.Add(new Sybase.PowerBuilder.PBAny(this.input_by));
		arr.Add(new Sybase.PowerBuilder.PBAny(this.how_received));
		arr.Add(new Sybase.PowerBuilder.PBAny(this.request_description));
		arr.Add(new Sybase.PowerBuilder.PBAny(this.request_instruction));
		// Array fields are cast to PBArray before wrapping, and the arrays themselves are added
		// without a Clone call, so the result refers to this instance's arrays.
		arr.Add(new Sybase.PowerBuilder.PBAny((Sybase.PowerBuilder.PBArray) this.customer_name_det));
		arr.Add(new Sybase.PowerBuilder.PBAny((Sybase.PowerBuilder.PBArray) this.address_det));
		arr.Add(new Sybase.PowerBuilder.PBAny(this.ws_status));
		arr.Add(new Sybase.PowerBuilder.PBAny(this.ws_message));
		arr.Add(new Sybase.PowerBuilder.PBAny((Sybase.PowerBuilder.PBArray) this.req_points));
		arr.Add(new Sybase.PowerBuilder.PBAny((Sybase.PowerBuilder.PBArray) this.adhoc_officer));
		arr.Add(new Sybase.PowerBuilder.PBAny(this.notify_insurance_officer));
		return arr;
	}

}
