/*
 * Defines a PowerBuilder structure that holds one action in-tray record as 59 typed fields, mostly
 * PBString with some PBLong and PBDateTime. Clone produces an independent instance carrying the
 * same field values. The explicit conversion from PBAny rebuilds the structure either from an
 * unbounded array of values or from a wrapped instance. ToUnboundedAnyArray flattens the structure
 * into an array of PBAny. The array conversion and ToUnboundedAnyArray both depend on one fixed
 * field order, so the two must be kept in step with the field declarations.
 */
using Sybase.PowerBuilder;

/// <summary>
/// The attribute registers the class with the PowerBuilder runtime as a structure group; the group
/// name it gives is the class name without its leading "c__".
/// </summary>
[PBGroup("action_intray_details", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__action_intray_details : PBStructure
{
    /// <summary>
    /// Declaration order is the positional contract for the array forms: request_id is position 1
    /// and how_received is position 59. Inserting, removing or reordering a field means changing
    /// the index list in the explicit operator and the Add sequence in ToUnboundedAnyArray the same
    /// way, otherwise values land in the wrong fields.
    /// </summary>
    public PBLong request_id = PBLong.DefaultValue;
    public PBLong action_id = PBLong.DefaultValue;
    /// <summary>
    /// Date and time are kept in separate PBDateTime fields, here and for due, request and status;
    /// each starts at PBDateTime.DefaultValue until assigned.
    /// </summary>
    public PBDateTime assign_date = PBDateTime.DefaultValue;
    public PBDateTime assign_time = PBDateTime.DefaultValue;
    public PBDateTime due_date = PBDateTime.DefaultValue;
    public PBDateTime due_time = PBDateTime.DefaultValue;
    public PBString priority = PBString.DefaultValue;
    public PBString assign_name = PBString.DefaultValue;
    public PBString customer_surname = PBString.DefaultValue;
    public PBString customer_given_name = PBString.DefaultValue;
    public PBString service_name = PBString.DefaultValue;
    public PBString request_name = PBString.DefaultValue;
    public PBString function_name = PBString.DefaultValue;
    public PBDateTime request_date = PBDateTime.DefaultValue;
    public PBDateTime request_time = PBDateTime.DefaultValue;
    public PBString provider = PBString.DefaultValue;
    public PBString provider_notified = PBString.DefaultValue;
    public PBString officer_surname = PBString.DefaultValue;
    public PBString officer_given_name = PBString.DefaultValue;
    /// <summary>
    /// Every field is public and nothing in this class reads or checks a value, so the meaning of
    /// codes, indicators and names is decided entirely by the code that fills and reads the
    /// structure.
    /// </summary>
    public PBString division = PBString.DefaultValue;
    public PBString department_name = PBString.DefaultValue;
    public PBLong address_id = PBLong.DefaultValue;
    public PBLong location_id = PBLong.DefaultValue;
    public PBString refer_no = PBString.DefaultValue;
    public PBString user_id = PBString.DefaultValue;
    public PBString in_time_ind = PBString.DefaultValue;
    public PBString escalated_ind = PBString.DefaultValue;
    public PBString posted_ind = PBString.DefaultValue;
    public PBString finalised_ind = PBString.DefaultValue;
    public PBDateTime outcome_time = PBDateTime.DefaultValue;
    public PBString customer_house_no = PBString.DefaultValue;
    public PBString customer_street_name = PBString.DefaultValue;
    public PBString customer_street_type = PBString.DefaultValue;
    public PBString customer_locality_name = PBString.DefaultValue;
    public PBString customer_gis_x_coord = PBString.DefaultValue;
    public PBString customer_gis_y_coord = PBString.DefaultValue;
    /// <summary>
    /// Both GIS coordinates are held as PBString rather than a numeric type, so any arithmetic on
    /// them needs a conversion first.
    /// </summary>
    public PBString status = PBString.DefaultValue;
    public PBString location_house_no = PBString.DefaultValue;
    public PBString location_house_suffix = PBString.DefaultValue;
    public PBString location_street_name = PBString.DefaultValue;
    public PBString location_street_type = PBString.DefaultValue;
    public PBString location_locality_name = PBString.DefaultValue;
    public PBString location_gis_x_coord = PBString.DefaultValue;
    public PBString location_gis_y_coord = PBString.DefaultValue;
    public PBString request_description = PBString.DefaultValue;
    public PBString status_code = PBString.DefaultValue;
    public PBString action_comment = PBString.DefaultValue;
    public PBString facility_name = PBString.DefaultValue;
    public PBString outcome_code = PBString.DefaultValue;
    public PBString reason_assigned = PBString.DefaultValue;
    public PBDateTime date_notified = PBDateTime.DefaultValue;
    public PBDateTime status_date = PBDateTime.DefaultValue;
    public PBDateTime status_time = PBDateTime.DefaultValue;
    /// <summary>
    /// count_only is a plain string like the indicator fields above; this class only stores and
    /// copies it and never acts on its value.
    /// </summary>
    public PBString count_only = PBString.DefaultValue;
    public PBString centre_name = PBString.DefaultValue;
    public PBString location_name = PBString.DefaultValue;
    public PBString officer_code = PBString.DefaultValue;
    public PBString with_action = PBString.DefaultValue;
    public PBString how_received = PBString.DefaultValue;
    /// <summary>
    /// Builds the copy in two stages: the base class creates the instance, then every declared
    /// field is set from this one.
    /// </summary>
    public override object Clone()
    {
        // base.Clone returns object, so the cast is needed to reach the fields below; it relies on
        // the base creating an object of this derived type.
        c__action_intray_details cloned = (c__action_intray_details)base.Clone();

        // Each of the 59 fields is assigned explicitly. A new field that is not added to this list
        // gets only what base.Clone left in it, not an assignment from this method.
        cloned.request_id = this.request_id;
        cloned.action_id = this.action_id;
        cloned.assign_date = this.assign_date;
        cloned.assign_time = this.assign_time;
        cloned.due_date = this.due_date;
        cloned.due_time = this.due_time;
        cloned.priority = this.priority;
        cloned.assign_name = this.assign_name;
        cloned.customer_surname = this.customer_surname;
        cloned.customer_given_name = this.customer_given_name;
        cloned.service_name = this.service_name;
        cloned.request_name = this.request_name;
        cloned.function_name = this.function_name;
        cloned.request_date = this.request_date;
        cloned.request_time = this.request_time;
        cloned.provider = this.provider;
        cloned.provider_notified = this.provider_notified;
        cloned.officer_surname = this.officer_surname;
        cloned.officer_given_name = this.officer_given_name;
        cloned.division = this.division;
        cloned.department_name = this.department_name;
        cloned.address_id = this.address_id;
        cloned.location_id = this.location_id;
        cloned.refer_no = this.refer_no;
        cloned.user_id = this.user_id;
        cloned.in_time_ind = this.in_time_ind;
        cloned.escalated_ind = this.escalated_ind;
        cloned.posted_ind = this.posted_ind;
        cloned.finalised_ind = this.finalised_ind;
        cloned.outcome_time = this.outcome_time;
        cloned.customer_house_no = this.customer_house_no;
        cloned.customer_street_name = this.customer_street_name;
        cloned.customer_street_type = this.customer_street_type;
        cloned.customer_locality_name = this.customer_locality_name;
        cloned.customer_gis_x_coord = this.customer_gis_x_coord;
        cloned.customer_gis_y_coord = this.customer_gis_y_coord;
        cloned.status = this.status;
        cloned.location_house_no = this.location_house_no;
        cloned.location_house_suffix = this.location_house_suffix;
        cloned.location_street_name = this.location_street_name;
        cloned.location_street_type = this.location_street_type;
        cloned.location_locality_name = this.location_locality_name;
        cloned.location_gis_x_coord = this.location_gis_x_coord;
        cloned.location_gis_y_coord = this.location_gis_y_coord;
        cloned.request_description = this.request_description;
        cloned.status_code = this.status_code;
        cloned.action_comment = this.action_comment;
        cloned.facility_name = this.facility_name;
        cloned.outcome_code = this.outcome_code;
        cloned.reason_assigned = this.reason_assigned;
        cloned.date_notified = this.date_notified;
        cloned.status_date = this.status_date;
        cloned.status_time = this.status_time;
        cloned.count_only = this.count_only;
        cloned.centre_name = this.centre_name;
        cloned.location_name = this.location_name;
        cloned.officer_code = this.officer_code;
        cloned.with_action = this.with_action;
        cloned.how_received = this.how_received;

        return cloned;
    }
    /// <summary>
    /// Converts a PBAny to this structure along one of two paths, chosen by what the PBAny wraps:
    /// an unbounded array is unpacked by position, and anything else is cast directly.
    /// </summary>
    public static explicit operator c__action_intray_details(PBAny v)
    {
        // Only the unbounded-array case builds a new instance; it is tested first because an array
        // cannot be cast to this structure directly.
        if (v.Value is PBUnboundedArray)
        {
            // The value is taken from the PBAny as a PBArray and then narrowed to
            // PBUnboundedArray, which the type test above has already confirmed.
            PBUnboundedArray array = ((PBUnboundedArray)(PBArray)v);
            // A fresh instance is filled here, and because all 59 fields are then assigned, none
            // of the declared defaults remain after this branch.
            c__action_intray_details s = new c__action_intray_details();

            // Positions start at 1 and follow declaration order, so array[1] fills request_id and
            // array[59] fills how_received. Each element is read as PBAny and then converted to
            // the field's own type.
            s.request_id = (PBLong)(PBAny)array[1];
            s.action_id = (PBLong)(PBAny)array[2];
            s.assign_date = (PBDateTime)(PBAny)array[3];
            s.assign_time = (PBDateTime)(PBAny)array[4];
            s.due_date = (PBDateTime)(PBAny)array[5];
            s.due_time = (PBDateTime)(PBAny)array[6];
            s.priority = (PBString)(PBAny)array[7];
            s.assign_name = (PBString)(PBAny)array[8];
            s.customer_surname = (PBString)(PBAny)array[9];
            s.customer_given_name = (PBString)(PBAny)array[10];
            s.service_name = (PBString)(PBAny)array[11];
            s.request_name = (PBString)(PBAny)array[12];
            s.function_name = (PBString)(PBAny)array[13];
            // Positions 14 and 15 are the request date and time pair; both convert to PBDateTime,
            // so the element at each position must be convertible to that type.
            s.request_date = (PBDateTime)(PBAny)array[14];
            s.request_time = (PBDateTime)(PBAny)array[15];
            s.provider = (PBString)(PBAny)array[16];
            s.provider_notified = (PBString)(PBAny)array[17];
            s.officer_surname = (PBString)(PBAny)array[18];
            s.officer_given_name = (PBString)(PBAny)array[19];
            s.division = (PBString)(PBAny)array[20];
            s.department_name = (PBString)(PBAny)array[21];
            // Numeric fields sit at positions 1, 2, 22 and 23; for example the 22nd element
            // becomes address_id through a PBLong conversion, the same as action_id at position 2.
            s.address_id = (PBLong)(PBAny)array[22];
            s.location_id = (PBLong)(PBAny)array[23];
            s.refer_no = (PBString)(PBAny)array[24];
            s.user_id = (PBString)(PBAny)array[25];
            s.in_time_ind = (PBString)(PBAny)array[26];
            s.escalated_ind = (PBString)(PBAny)array[27];
            s.posted_ind = (PBString)(PBAny)array[28];
            s.finalised_ind = (PBString)(PBAny)array[29];
            s.outcome_time = (PBDateTime)(PBAny)array[30];
            s.customer_house_no = (PBString)(PBAny)array[31];
            s.customer_street_name = (PBString)(PBAny)array[32];
            s.customer_street_type = (PBString)(PBAny)array[33];
            s.customer_locality_name = (PBString)(PBAny)array[34];
            s.customer_gis_x_coord = (PBString)(PBAny)array[35];
            s.customer_gis_y_coord = (PBString)(PBAny)array[36];
            s.status = (PBString)(PBAny)array[37];
            s.location_house_no = (PBString)(PBAny)array[38];
            s.location_house_suffix = (PBString)(PBAny)array[39];
            s.location_street_name = (PBString)(PBAny)array[40];
            s.location_street_type = (PBString)(PBAny)array[41];
            s.location_locality_name = (PBString)(PBAny)array[42];
            s.location_gis_x_coord = (PBString)(PBAny)array[43];
            s.location_gis_y_coord = (PBString)(PBAny)array[44];
            // Positions 45 to 59 fill the fields declared after location_gis_y_coord, ending with
            // how_received at 59, which matches the 59th value added by ToUnboundedAnyArray.
            s.request_description = (PBString)(PBAny)array[45];
            s.status_code = (PBString)(PBAny)array[46];
            s.action_comment = (PBString)(PBAny)array[47];
            s.facility_name = (PBString)(PBAny)array[48];
            s.outcome_code = (PBString)(PBAny)array[49];
            s.reason_assigned = (PBString)(PBAny)array[50];
            s.date_notified = (PBDateTime)(PBAny)array[51];
            s.status_date = (PBDateTime)(PBAny)array[52];
            s.status_time = (PBDateTime)(PBAny)array[53];
            s.count_only = (PBString)(PBAny)array[54];
            s.centre_name = (PBString)(PBAny)array[55];
            s.location_name = (PBString)(PBAny)array[56];
            s.officer_code = (PBString)(PBAny)array[57];
            s.with_action = (PBString)(PBAny)array[58];
            s.how_received = (PBString)(PBAny)array[59];

            return s;
        }
        // For any value that is not an unbounded array, the wrapped value is cast straight to this
        // structure, so it must already be an instance of it.
        return (c__action_intray_details)v.Value;
    }
    /// <summary>
    /// Flattens the structure into a new PBUnboundedAnyArray, one PBAny per field in declaration
    /// order. Its output is the input the explicit operator expects, so converting a structure to
    /// an array and back fills the same fields from the same positions.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        // The array starts empty, and each Add below appends one element, so the first field
        // becomes the first element.
        PBUnboundedAnyArray array = new PBUnboundedAnyArray();

        // The Add sequence must match the index list in the explicit operator position for
        // position; a single missing or extra Add shifts every later field by one when the array
        // is read back.
        array.Add(new PBAny(this.request_id));
        array.Add(new PBAny(this.action_id));
        array.Add(new PBAny(this.assign_date));
        array.Add(new PBAny(this.assign_time));
        array.Add(new PBAny(this.due_date));
        array.Add(new PBAny(this.due_time));
        array.Add(new PBAny(this.priority));
        array.Add(new PBAny(this.assign_name));
        array.Add(new PBAny(this.customer_surname));
        array.Add(new PBAny(this.customer_given_name));
        array.Add(new PBAny(this.service_name));
        array.Add(new PBAny(this.request_name));
        array.Add(new PBAny(this.function_name));
        array.Add(new PBAny(this.request_date));
        array.Add(new PBAny(this.request_time));
        array.Add(new PBAny(this.provider));
        array.Add(new PBAny(this.provider_notified));
        array.Add(new PBAny(this.officer_surname));
        array.Add(new PBAny(this.officer_given_name));
        array.Add(new PBAny(this.division));
        array.Add(new PBAny(this.department_name));
        array.Add(new PBAny(this.address_id));
        array.Add(new PBAny(this.location_id));
        array.Add(new PBAny(this.refer_no));
        array.Add(new PBAny(this.user_id));
        array.Add(new PBAny(this.in_time_ind));
        array.Add(new PBAny(this.escalated_ind));
        array.Add(new PBAny(this.posted_ind));
        array.Add(new PBAny(this.finalised_ind));
        // outcome_time is the 30th element, the same position the explicit operator reads for it,
        // which marks where the indicator fields end and the customer address strings begin.
        array.Add(new PBAny(this.outcome_time));
        array.Add(new PBAny(this.customer_house_no));
        array.Add(new PBAny(this.customer_street_name));
        array.Add(new PBAny(this.customer_street_type));
        array.Add(new PBAny(this.customer_locality_name));
        array.Add(new PBAny(this.customer_gis_x_coord));
        array.Add(new PBAny(this.customer_gis_y_coord));
        array.Add(new PBAny(this.status));
        array.Add(new PBAny(this.location_house_no));
        array.Add(new PBAny(this.location_house_suffix));
        array.Add(new PBAny(this.location_street_name));
        array.Add(new PBAny(this.location_street_type));
        array.Add(new PBAny(this.location_locality_name));
        array.Add(new PBAny(this.location_gis_x_coord));
        array.Add(new PBAny(this.location_gis_y_coord));
        array.Add(new PBAny(this.request_description));
        array.Add(new PBAny(this.status_code));
        array.Add(new PBAny(this.action_comment));
        array.Add(new PBAny(this.facility_name));
        array.Add(new PBAny(this.outcome_code));
        array.Add(new PBAny(this.reason_assigned));
        array.Add(new PBAny(this.date_notified));
        array.Add(new PBAny(this.status_date));
        array.Add(new PBAny(this.status_time));
        array.Add(new PBAny(this.count_only));
        array.Add(new PBAny(this.centre_name));
        array.Add(new PBAny(this.location_name));
        array.Add(new PBAny(this.officer_code));
        array.Add(new PBAny(this.with_action));
        // how_received is added last, making it the 59th element, the final position the explicit
        // operator reads.
        array.Add(new PBAny(this.how_received));

        return array;
    }
}
