/*
 * Holds one user's settings and profile values as a PowerBuilder structure of 40 fields: 35
 * PBString values, 4 PBLong values and a nested unbounded array of c__user_display records. Clone
 * builds an independent copy. ToUnboundedAnyArray flattens the fields into a positional array of
 * PBAny values, and the explicit conversion from PBAny rebuilds an instance from that positional
 * form. Both directions rely on the same field order, so the declarations, Clone, the conversion
 * operator and ToUnboundedAnyArray must be changed together whenever a field is added, removed or
 * moved.
 */
using Sybase.PowerBuilder;

[PBGroup("user_options", PBGroupType.Structure, @"c:\devt\elrilin\belnenor\talrotec.pbl")]
public class c__user_options : PBStructure
{
    /// <summary>
    /// Every field starts from its type's DefaultValue rather than being left unassigned, so a
    /// newly constructed instance is usable before any field is set.
    /// </summary>
    public PBString double_click_open = PBString.DefaultValue;

    public PBString name_format = PBString.DefaultValue;

    public PBString status_format = PBString.DefaultValue;

    public PBString new_mail_ind = PBString.DefaultValue;

    public PBString new_if_i_add = PBString.DefaultValue;

    public PBString new_if_assigned = PBString.DefaultValue;

    /// <summary>
    /// new_filter_no, ass_filter_no, esc_filter_no and ws_status are the only PBLong fields; they
    /// sit at positions 7, 10, 13 and 40 of the positional array and are read back with a PBLong
    /// cast.
    /// </summary>
    public PBLong new_filter_no = PBLong.DefaultValue;

    public PBString ass_mail_id = PBString.DefaultValue;

    public PBString ass_if_i_ass = PBString.DefaultValue;

    public PBLong ass_filter_no = PBLong.DefaultValue;

    public PBString esc_mail_ind = PBString.DefaultValue;

    public PBString esc_if_i_ass = PBString.DefaultValue;

    public PBLong esc_filter_no = PBLong.DefaultValue;

    public PBString grey_closed = PBString.DefaultValue;

    public PBString start_window = PBString.DefaultValue;

    public PBString centre_code = PBString.DefaultValue;

    public PBString show_tooltips = PBString.DefaultValue;

    public PBString received_code = PBString.DefaultValue;

    public PBString responsible_code = PBString.DefaultValue;

    public PBString surname = PBString.DefaultValue;

    public PBString given_name = PBString.DefaultValue;

    public PBString telephone = PBString.DefaultValue;

    public PBString supervisor_code = PBString.DefaultValue;

    public PBString user_id = PBString.DefaultValue;

    public PBString mail_client_type = PBString.DefaultValue;

    public PBString mail_id = PBString.DefaultValue;

    public PBString class_code = PBString.DefaultValue;

    public PBString status_ind = PBString.DefaultValue;

    public PBString other_officer = PBString.DefaultValue;

    public PBString terminate_ind = PBString.DefaultValue;

    public PBString level_no = PBString.DefaultValue;

    public PBString div_code = PBString.DefaultValue;

    public PBString dep_code = PBString.DefaultValue;

    public PBString provider_no = PBString.DefaultValue;

    public PBString security_group = PBString.DefaultValue;

    public PBString fax_no = PBString.DefaultValue;

    public PBString mobile_no = PBString.DefaultValue;

    /// <summary>
    /// This is the only field with a non-default initial value, an empty array whose element type
    /// matches the attribute; it occupies position 38 of the positional array.
    /// </summary>
    [PBArray(typeof(c__user_display))]
    public PBUnboundedArray user_disp = new PBUnboundedArray(typeof(c__user_display));

    /// <summary>
    /// ws_message and ws_status come after user_disp in every ordering here, at positions 39 and
    /// 40.
    /// </summary>
    public PBString ws_message = PBString.DefaultValue;

    public PBLong ws_status = PBLong.DefaultValue;

    public c__user_options()
    {
    }

    /// <summary>
    /// Starts from base.Clone cast to this class, then assigns every field from this instance; the
    /// scalar values are assigned directly, while user_disp receives the result of its own Clone.
    /// </summary>
    public override object Clone()
    {
        c__user_options user_option = (c__user_options)base.Clone();
        user_option.double_click_open = this.double_click_open;
        user_option.name_format = this.name_format;
        user_option.status_format = this.status_format;
        user_option.new_mail_ind = this.new_mail_ind;
        user_option.new_if_i_add = this.new_if_i_add;
        user_option.new_if_assigned = this.new_if_assigned;
        user_option.new_filter_no = this.new_filter_no;
        user_option.ass_mail_id = this.ass_mail_id;
        user_option.ass_if_i_ass = this.ass_if_i_ass;
        user_option.ass_filter_no = this.ass_filter_no;
        user_option.esc_mail_ind = this.esc_mail_ind;
        user_option.esc_if_i_ass = this.esc_if_i_ass;
        user_option.esc_filter_no = this.esc_filter_no;
        user_option.grey_closed = this.grey_closed;
        user_option.start_window = this.start_window;
        user_option.centre_code = this.centre_code;
        user_option.show_tooltips = this.show_tooltips;
        user_option.received_code = this.received_code;
        user_option.responsible_code = this.responsible_code;
        user_option.surname = this.surname;
        user_option.given_name = this.given_name;
        user_option.telephone = this.telephone;
        user_option.supervisor_code = this.supervisor_code;
        user_option.user_id = this.user_id;
        user_option.mail_client_type = this.mail_client_type;
        user_option.mail_id = this.mail_id;
        user_option.class_code = this.class_code;
        user_option.status_ind = this.status_ind;
        user_option.other_officer = this.other_officer;
        user_option.terminate_ind = this.terminate_ind;
        user_option.level_no = this.level_no;
        user_option.div_code = this.div_code;
        user_option.dep_code = this.dep_code;
        user_option.provider_no = this.provider_no;
        user_option.security_group = this.security_group;
        user_option.fax_no = this.fax_no;
        user_option.mobile_no = this.mobile_no;
        // Assigning this.user_disp directly would leave both instances holding one array object,
        // so a change to a c__user_display entry through the copy would also appear in the
        // original.
        user_option.user_disp = (PBUnboundedArray)this.user_disp.Clone();
        user_option.ws_message = this.ws_message;
        user_option.ws_status = this.ws_status;

        return user_option;
    }

    /// <summary>
    /// When the wrapped value is a PBUnboundedArray, it is treated as the positional form produced
    /// by ToUnboundedAnyArray and a new instance is filled from it; otherwise the wrapped value is
    /// cast straight to this class.
    /// </summary>
    public static explicit operator c__user_options(PBAny v)
    {
        if (v.Value is PBUnboundedArray)
        {
            // Positions start at 1 and follow declaration order, so arr[1] is double_click_open,
            // arr[7] is new_filter_no and arr[38] is the nested user_disp array; the array must
            // supply all 40 positions with these types.
            PBUnboundedArray arr = (PBUnboundedArray)(PBArray)v;
            c__user_options u = new c__user_options();
            u.double_click_open = (PBString)(PBAny)arr[1];
            u.name_format = (PBString)(PBAny)arr[2];
            u.status_format = (PBString)(PBAny)arr[3];
            u.new_mail_ind = (PBString)(PBAny)arr[4];
            u.new_if_i_add = (PBString)(PBAny)arr[5];
            u.new_if_assigned = (PBString)(PBAny)arr[6];
            u.new_filter_no = (PBLong)(PBAny)arr[7];
            u.ass_mail_id = (PBString)(PBAny)arr[8];
            u.ass_if_i_ass = (PBString)(PBAny)arr[9];
            u.ass_filter_no = (PBLong)(PBAny)arr[10];
            u.esc_mail_ind = (PBString)(PBAny)arr[11];
            u.esc_if_i_ass = (PBString)(PBAny)arr[12];
            u.esc_filter_no = (PBLong)(PBAny)arr[13];
            u.grey_closed = (PBString)(PBAny)arr[14];
            u.start_window = (PBString)(PBAny)arr[15];
            u.centre_code = (PBString)(PBAny)arr[16];
            u.show_tooltips = (PBString)(PBAny)arr[17];
            u.received_code = (PBString)(PBAny)arr[18];
            u.responsible_code = (PBString)(PBAny)arr[19];
            u.surname = (PBString)(PBAny)arr[20];
            u.given_name = (PBString)(PBAny)arr[21];
            u.telephone = (PBString)(PBAny)arr[22];
            u.supervisor_code = (PBString)(PBAny)arr[23];
            u.user_id = (PBString)(PBAny)arr[24];
            u.mail_client_type = (PBString)(PBAny)arr[25];
            u.mail_id = (PBString)(PBAny)arr[26];
            u.class_code = (PBString)(PBAny)arr[27];
            u.status_ind = (PBString)(PBAny)arr[28];
            u.other_officer = (PBString)(PBAny)arr[29];
            u.terminate_ind = (PBString)(PBAny)arr[30];
            u.level_no = (PBString)(PBAny)arr[31];
            u.div_code = (PBString)(PBAny)arr[32];
            u.dep_code = (PBString)(PBAny)arr[33];
            u.provider_no = (PBString)(PBAny)arr[34];
            u.security_group = (PBString)(PBAny)arr[35];
            u.fax_no = (PBString)(PBAny)arr[36];
            u.mobile_no = (PBString)(PBAny)arr[37];
            // The nested array takes an extra PBArray step because this position holds an array
            // rather than a scalar; it is assigned as read, with no Clone call here.
            u.user_disp = (PBUnboundedArray)(PBArray)(PBAny)arr[38];
            u.ws_message = (PBString)(PBAny)arr[39];
            u.ws_status = (PBLong)(PBAny)arr[40];
            return u;
        }
        // This is a plain C# cast, so a null value yields null and an object of any other type
        // throws InvalidCastException.
        return (c__user_options)v.Value;
    }

    /// <summary>
    /// Appends one PBAny per field in declaration order, 40 entries in all, which is exactly the
    /// layout the array branch of the conversion operator reads back.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
        arr.Add(new PBAny(this.double_click_open));
        arr.Add(new PBAny(this.name_format));
        arr.Add(new PBAny(this.status_format));
        arr.Add(new PBAny(this.new_mail_ind));
        arr.Add(new PBAny(this.new_if_i_add));
        arr.Add(new PBAny(this.new_if_assigned));
        arr.Add(new PBAny(this.new_filter_no));
        arr.Add(new PBAny(this.ass_mail_id));
        arr.Add(new PBAny(this.ass_if_i_ass));
        arr.Add(new PBAny(this.ass_filter_no));
        arr.Add(new PBAny(this.esc_mail_ind));
        arr.Add(new PBAny(this.esc_if_i_ass));
        arr.Add(new PBAny(this.esc_filter_no));
        arr.Add(new PBAny(this.grey_closed));
        arr.Add(new PBAny(this.start_window));
        arr.Add(new PBAny(this.centre_code));
        arr.Add(new PBAny(this.show_tooltips));
        arr.Add(new PBAny(this.received_code));
        arr.Add(new PBAny(this.responsible_code));
        arr.Add(new PBAny(this.surname));
        arr.Add(new PBAny(this.given_name));
        arr.Add(new PBAny(this.telephone));
        arr.Add(new PBAny(this.supervisor_code));
        arr.Add(new PBAny(this.user_id));
        arr.Add(new PBAny(this.mail_client_type));
        arr.Add(new PBAny(this.mail_id));
        arr.Add(new PBAny(this.class_code));
        arr.Add(new PBAny(this.status_ind));
        arr.Add(new PBAny(this.other_officer));
        arr.Add(new PBAny(this.terminate_ind));
        arr.Add(new PBAny(this.level_no));
        arr.Add(new PBAny(this.div_code));
        arr.Add(new PBAny(this.dep_code));
        arr.Add(new PBAny(this.provider_no));
        arr.Add(new PBAny(this.security_group));
        arr.Add(new PBAny(this.fax_no));
        arr.Add(new PBAny(this.mobile_no));
        // The array object itself is wrapped here, not a copy; the cast to PBArray matches the
        // intermediate type that the conversion operator goes through when it reads position 38.
        arr.Add(new PBAny((PBArray)this.user_disp));
        arr.Add(new PBAny(this.ws_message));
        arr.Add(new PBAny(this.ws_status));
        return arr;
    }
}
