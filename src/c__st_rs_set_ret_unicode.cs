

    /*
     * Unicode twin of the ANSI set-return struct: the same 25 fields in the same order, copied
     * both ways between the structure's wrapper types and CLR strings, decimals, a DateTime and an
     * int.
     */
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// CharSet.Unicode marshals the string fields as UTF-16. Sequential with Pack=1 keeps the
    /// declaration order below with no padding, so any change to field order or types changes the
    /// marshalled layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
    public struct c__st_rs_set_ret_unicode
    {
        public string s_avail_ind;
        public string s_add_ind;
        public string s_modify_ind;
        public string s_delete_ind;
        public string s_other1_ind;
        public string s_other2_ind;
        public string s_other3_ind;
        public string s_other4_ind;
        public string s_other5_ind;
        public string s_return;
        public string s_sys;
        public string s_funct;
        public string s_op;
        public decimal s_request_id;
        public string s_gen_code;
        public string s_service;
        public string s_request;
        public decimal s_address_id;
        public decimal s_name_id;
        public decimal s_action_id;
        public DateTime s_datetime;
        public string s_prop_no;
        public decimal s_facility_id;
        /// <summary>
        /// The structure's PBLong find count is narrowed to int here and widened back on the return
        /// trip.
        /// </summary>
        public int s_find;
        public string s_function;
        /// <summary>
        /// Converts each wrapper value with an explicit cast to its CLR type.
        /// </summary>
        public static implicit operator c__st_rs_set_ret_unicode(c__st_rs_set_ret other)
        {
            // A struct local declared without new must have every field assigned before it is
            // returned, so each field needs its line below or the code no longer compiles.
            c__st_rs_set_ret_unicode _ret_unicode;
            _ret_unicode.s_avail_ind = (string) other.s_avail_ind;
            _ret_unicode.s_add_ind = (string) other.s_add_ind;
            _ret_unicode.s_modify_ind = (string) other.s_modify_ind;
            _ret_unicode.s_delete_ind = (string) other.s_delete_ind;
            _ret_unicode.s_other1_ind = (string) other.s_other1_ind;
            _ret_unicode.s_other2_ind = (string) other.s_other2_ind;
            _ret_unicode.s_other3_ind = (string) other.s_other3_ind;
            _ret_unicode.s_other4_ind = (string) other.s_other4_ind;
            _ret_unicode.s_other5_ind = (string) other.s_other5_ind;
            _ret_unicode.s_return = (string) other.s_return;
            _ret_unicode.s_sys = (string) other.s_sys;
            _ret_unicode.s_funct = (string) other.s_funct;
            _ret_unicode.s_op = (string) other.s_op;
            _ret_unicode.s_request_id = (decimal) other.s_request_id;
            _ret_unicode.s_gen_code = (string) other.s_gen_code;
            _ret_unicode.s_service = (string) other.s_service;
            _ret_unicode.s_request = (string) other.s_request;
            _ret_unicode.s_address_id = (decimal) other.s_address_id;
            _ret_unicode.s_name_id = (decimal) other.s_name_id;
            _ret_unicode.s_action_id = (decimal) other.s_action_id;
            _ret_unicode.s_datetime = (DateTime) other.s_datetime;
            _ret_unicode.s_prop_no = (string) other.s_prop_no;
            _ret_unicode.s_facility_id = (decimal) other.s_facility_id;
            _ret_unicode.s_find = (int) other.s_find;
            _ret_unicode.s_function = (string) other.s_function;
            return _ret_unicode;
        }

        /// <summary>
        /// Creates a new structure and replaces every one of its 25 defaults, using implicit
        /// conversions from the CLR values into the wrapper types.
        /// </summary>
        public static implicit operator c__st_rs_set_ret(c__st_rs_set_ret_unicode other)
        {
            c__st_rs_set_ret _ret = new c__st_rs_set_ret();
            _ret.s_avail_ind = other.s_avail_ind;
            _ret.s_add_ind = other.s_add_ind;
            _ret.s_modify_ind = other.s_modify_ind;
            _ret.s_delete_ind = other.s_delete_ind;
            _ret.s_other1_ind = other.s_other1_ind;
            _ret.s_other2_ind = other.s_other2_ind;
            _ret.s_other3_ind = other.s_other3_ind;
            _ret.s_other4_ind = other.s_other4_ind;
            _ret.s_other5_ind = other.s_other5_ind;
            _ret.s_return = other.s_return;
            _ret.s_sys = other.s_sys;
            _ret.s_funct = other.s_funct;
            _ret.s_op = other.s_op;
            _ret.s_request_id = other.s_request_id;
            _ret.s_gen_code = other.s_gen_code;
            _ret.s_service = other.s_service;
            _ret.s_request = other.s_request;
            _ret.s_address_id = other.s_address_id;
            _ret.s_name_id = other.s_name_id;
            _ret.s_action_id = other.s_action_id;
            _ret.s_datetime = other.s_datetime;
            _ret.s_prop_no = other.s_prop_no;
            _ret.s_facility_id = other.s_facility_id;
            _ret.s_find = other.s_find;
            _ret.s_function = other.s_function;
            return _ret;
        }
    }

