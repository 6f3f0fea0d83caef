

    /*
     * Mirrors the request-summary structure c__st_rs_req_sum as a plain value type with CLR field
     * types, so it can be marshalled with Unicode strings, and converts both ways through two
     * implicit operators. Each operator copies the fields one by one, turning the PowerBuilder
     * wrapper values into int, short, string and DateTime and back again. The two sent flags are
     * the only fields whose kind changes: PBBoolean on the structure side, short here.
     */
    using Sybase.PowerBuilder;
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Sequential with Pack=1 fixes the marshalled layout to the declaration order below with no
    /// padding between fields, so reordering, adding or retyping a field changes what native code
    /// sees; CharSet.Unicode marshals the string fields as UTF-16.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
    public struct c__st_rs_req_sum_unicode
    {
        public int s_request_id;
        public string s_officer;
        public DateTime s_date;
        public string s_service;
        public string s_request;
        public string s_format;
        public string s_function;
        public short s_position;
        public short s_apos_no;
        public string s_task;
        public int s_limit;
        public int s_actual;
        public string s_area;
        public DateTime s_datetime;
        public string s_flag;
        public int s_action_id;
        public string s_sarea;
        public string s_prov;
        public int s_name_id;
        public string s_reg_no;
        public string s_teamware_window;
        public string s_manual_act;
        public int s_add_id;
        public string s_prop_no;
        public int s_address_id;
        public string s_return;
        public string s_oride;
        public string s_priority;
        public string s_user_id;
        public string s_act_reqd;
        public string s_officer_code;
        public string s_weekend;
        public short s_sms_sent;
        public short s_email_sent;
        public string s_sms_msg;
        public string s_email_msg;
        /// <summary>
        /// Builds the struct from a structure instance; each cast depends on an explicit conversion
        /// from the wrapper type to the CLR type.
        /// </summary>
        public static implicit operator c__st_rs_req_sum_unicode(c__st_rs_req_sum other)
        {
            // Declared without new, so C# definite assignment requires every field to be set
            // before the return; a field added to the struct but not assigned below stops
            // compilation.
            c__st_rs_req_sum_unicode _sum_unicode;
            _sum_unicode.s_request_id = (int) other.s_request_id;
            _sum_unicode.s_officer = (string) other.s_officer;
            _sum_unicode.s_date = (DateTime) other.s_date;
            _sum_unicode.s_service = (string) other.s_service;
            _sum_unicode.s_request = (string) other.s_request;
            _sum_unicode.s_format = (string) other.s_format;
            _sum_unicode.s_function = (string) other.s_function;
            _sum_unicode.s_position = (short) other.s_position;
            _sum_unicode.s_apos_no = (short) other.s_apos_no;
            _sum_unicode.s_task = (string) other.s_task;
            _sum_unicode.s_limit = (int) other.s_limit;
            _sum_unicode.s_actual = (int) other.s_actual;
            _sum_unicode.s_area = (string) other.s_area;
            _sum_unicode.s_datetime = (DateTime) other.s_datetime;
            _sum_unicode.s_flag = (string) other.s_flag;
            _sum_unicode.s_action_id = (int) other.s_action_id;
            _sum_unicode.s_sarea = (string) other.s_sarea;
            _sum_unicode.s_prov = (string) other.s_prov;
            _sum_unicode.s_name_id = (int) other.s_name_id;
            _sum_unicode.s_reg_no = (string) other.s_reg_no;
            _sum_unicode.s_teamware_window = (string) other.s_teamware_window;
            _sum_unicode.s_manual_act = (string) other.s_manual_act;
            _sum_unicode.s_add_id = (int) other.s_add_id;
            _sum_unicode.s_prop_no = (string) other.s_prop_no;
            _sum_unicode.s_address_id = (int) other.s_address_id;
            _sum_unicode.s_return = (string) other.s_return;
            _sum_unicode.s_oride = (string) other.s_oride;
            _sum_unicode.s_priority = (string) other.s_priority;
            _sum_unicode.s_user_id = (string) other.s_user_id;
            _sum_unicode.s_act_reqd = (string) other.s_act_reqd;
            _sum_unicode.s_officer_code = (string) other.s_officer_code;
            _sum_unicode.s_weekend = (string) other.s_weekend;
            // Only a flag equal to true becomes 1 and every other value becomes 0, so after this
            // conversion the short holds just 0 or 1.
            _sum_unicode.s_sms_sent = (short) (!((bool) (other.s_sms_sent == (PBBoolean) true)) ? 0 : 1);
            _sum_unicode.s_email_sent = (short) (!((bool) (other.s_email_sent == (PBBoolean) true)) ? 0 : 1);
            _sum_unicode.s_sms_msg = (string) other.s_sms_msg;
            _sum_unicode.s_email_msg = (string) other.s_email_msg;
            return _sum_unicode;
        }

        /// <summary>
        /// Starts from a new structure, so its constructor defaults are in place, then overwrites
        /// each field; the plain values depend on implicit conversions into the wrapper types.
        /// </summary>
        public static implicit operator c__st_rs_req_sum(c__st_rs_req_sum_unicode other)
        {
            c__st_rs_req_sum _sum = new c__st_rs_req_sum();
            _sum.s_request_id = other.s_request_id;
            _sum.s_officer = other.s_officer;
            _sum.s_date = other.s_date;
            _sum.s_service = other.s_service;
            _sum.s_request = other.s_request;
            _sum.s_format = other.s_format;
            _sum.s_function = other.s_function;
            _sum.s_position = other.s_position;
            _sum.s_apos_no = other.s_apos_no;
            _sum.s_task = other.s_task;
            _sum.s_limit = other.s_limit;
            _sum.s_actual = other.s_actual;
            _sum.s_area = other.s_area;
            _sum.s_datetime = other.s_datetime;
            _sum.s_flag = other.s_flag;
            _sum.s_action_id = other.s_action_id;
            _sum.s_sarea = other.s_sarea;
            _sum.s_prov = other.s_prov;
            _sum.s_name_id = other.s_name_id;
            _sum.s_reg_no = other.s_reg_no;
            _sum.s_teamware_window = other.s_teamware_window;
            _sum.s_manual_act = other.s_manual_act;
            _sum.s_add_id = other.s_add_id;
            _sum.s_prop_no = other.s_prop_no;
            _sum.s_address_id = other.s_address_id;
            _sum.s_return = other.s_return;
            _sum.s_oride = other.s_oride;
            _sum.s_priority = other.s_priority;
            _sum.s_user_id = other.s_user_id;
            _sum.s_act_reqd = other.s_act_reqd;
            _sum.s_officer_code = other.s_officer_code;
            _sum.s_weekend = other.s_weekend;
            // Zero maps to False and any other value maps to True, so a short of 5 comes back as
            // True and, converted again, as 1; the original number is not kept.
            _sum.s_sms_sent = (0 == other.s_sms_sent) ? PBBoolean.False : PBBoolean.True;
            _sum.s_email_sent = (0 == other.s_email_sent) ? PBBoolean.False : PBBoolean.True;
            _sum.s_sms_msg = other.s_sms_msg;
            _sum.s_email_msg = other.s_email_msg;
            return _sum;
        }
    }

