

    /*
     * A PowerBuilder structure of 25 return fields (indicator strings, identifiers, a date-time
     * and a find count) that can be cloned, rebuilt from a PBAny and flattened into an any array.
     * Flattening and rebuilding depend on one fixed positional order, which differs from the order
     * in which the fields are declared. The ANSI and Unicode structs declare their fields in that
     * positional order.
     */
    using Sybase.PowerBuilder;

    [PBGroup("st_rs_set_ret", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null)]
    public class c__st_rs_set_ret : PBStructure
    {
        /// <summary>
        /// Decimal identifiers start at zero, strings at the empty string and s_datetime at
        /// PBDateTime.DefaultValue; the implicit conversions from the ANSI and Unicode structs
        /// overwrite all of these.
        /// </summary>
        public PBDecimal s_action_id = new PBDecimal(new decimal(0), 0);
        public PBString s_add_ind = "";
        public PBString s_avail_ind = "";
        public PBDateTime s_datetime = PBDateTime.DefaultValue;
        public PBString s_delete_ind = "";
        public PBString s_function = "";
        public PBString s_gen_code = "";
        public PBLong s_find = 0;
        public PBString s_modify_ind = "";

        /// <summary>
        /// After base.Clone, assigns all 25 fields from this instance onto the copy; a field added
        /// to the structure needs a line here too, or the copy keeps whatever base.Clone gave it.
        /// </summary>
        public override object Clone()
        {
            c__st_rs_set_ret _ret = (c__st_rs_set_ret) base.Clone();
            _ret.s_avail_ind = this.s_avail_ind;
            _ret.s_add_ind = this.s_add_ind;
            _ret.s_modify_ind = this.s_modify_ind;
            _ret.s_delete_ind = this.s_delete_ind;
            _ret.s_other1_ind = this.s_other1_ind;
            _ret.s_other2_ind = this.s_other2_ind;
            _ret.s_other3_ind = this.s_other3_ind;
            _ret.s_other4_ind = this.s_other4_ind;
            _ret.s_other5_ind = this.s_other5_ind;
            _ret.s_return = this.s_return;
            _ret.s_sys = this.s_sys;
            _ret.s_funct = this.s_funct;
            _ret.s_op = this.s_op;
            _ret.s_request_id = this.s_request_id;
            _ret.s_gen_code = this.s_gen_code;
            _ret.s_service = this.s_service;
            _ret.s_request = this.s_request;
            _ret.s_address_id = this.s_address_id;
            _ret.s_name_id = this.s_name_id;
            _ret.s_action_id = this.s_action_id;
            _ret.s_datetime = this.s_datetime;
            _ret.s_prop_no = this.s_prop_no;
            _ret.s_facility_id = this.s_facility_id;
            _ret.s_find = this.s_find;
            _ret.s_function = this.s_function;
            return _ret;
        }

        public static explicit operator c__st_rs_set_ret(PBAny v)
        {
            // An unbounded array is read by position with indices 1 to 25, in the exact order
            // ToUnboundedAnyArray adds the fields, so the two methods must change together. For
            // example, s_find is the 24th value added and is read from 0x18, which is 24. Any
            // other content is cast directly to the structure.
            if (v.Value is PBUnboundedArray)
            {
                PBUnboundedArray arrayVal = (PBUnboundedArray) (PBArray) v;
                c__st_rs_set_ret _ret = new c__st_rs_set_ret();
                _ret.s_avail_ind = (PBString) ((PBAny) arrayVal[1]);
                _ret.s_add_ind = (PBString) ((PBAny) arrayVal[2]);
                _ret.s_modify_ind = (PBString) ((PBAny) arrayVal[3]);
                _ret.s_delete_ind = (PBString) ((PBAny) arrayVal[4]);
                _ret.s_other1_ind = (PBString) ((PBAny) arrayVal[5]);
                _ret.s_other2_ind = (PBString) ((PBAny) arrayVal[6]);
                _ret.s_other3_ind = (PBString) ((PBAny) arrayVal[7]);
                _ret.s_other4_ind = (PBString) ((PBAny) arrayVal[8]);
                _ret.s_other5_ind = (PBString) ((PBAny) arrayVal[9]);
                _ret.s_return = (PBString) ((PBAny) arrayVal[10]);
                _ret.s_sys = (PBString) ((PBAny) arrayVal[11]);
                _ret.s_funct = (PBString) ((PBAny) arrayVal[12]);
                _ret.s_op = (PBString) ((PBAny) arrayVal[13]);
                _ret.s_request_id = (PBDecimal) ((PBAny) arrayVal[14]);
                _ret.s_gen_code = (PBString) ((PBAny) arrayVal[15]);
                // From here some indices are written in hex: 0x10 is 16 and 0x19 is 25.
                _ret.s_service = (PBString) ((PBAny) arrayVal[0x10]);
                _ret.s_request = (PBString) ((PBAny) arrayVal[0x11]);
                _ret.s_address_id = (PBDecimal) ((PBAny) arrayVal[0x12]);
                _ret.s_name_id = (PBDecimal) ((PBAny) arrayVal[0x13]);
                _ret.s_action_id = (PBDecimal) ((PBAny) arrayVal[20]);
                _ret.s_datetime = (PBDateTime) ((PBAny) arrayVal[0x15]);
                _ret.s_prop_no = (PBString) ((PBAny) arrayVal[0x16]);
                _ret.s_facility_id = (PBDecimal) ((PBAny) arrayVal[0x17]);
                _ret.s_find = (PBLong) ((PBAny) arrayVal[0x18]);
                _ret.s_function = (PBString) ((PBAny) arrayVal[0x19]);
                return _ret;
            }
            return (c__st_rs_set_ret) v.Value;
        }

        /// <summary>
        /// Adds one element per field, 25 in all; this order, not the declaration order, is what
        /// the explicit operator above reads back.
        /// </summary>
        public override PBUnboundedAnyArray ToUnboundedAnyArray()
        {
            PBUnboundedAnyArray array = new PBUnboundedAnyArray();
            array.Add(new PBAny(this.s_avail_ind));
            array.Add(new PBAny(this.s_add_ind));
            array.Add(new PBAny(this.s_modify_ind));
            array.Add(new PBAny(this.s_delete_ind));
            array.Add(new PBAny(this.s_other1_ind));
            array.Add(new PBAny(this.s_other2_ind));
            array.Add(new PBAny(this.s_other3_ind));
            array.Add(new PBAny(this.s_other4_ind));
            array.Add(new PBAny(this.s_other5_ind));
            array.Add(new PBAny(this.s_return));
            array.Add(new PBAny(this.s_sys));
            array.Add(new PBAny(this.s_funct));
            array.Add(new PBAny(this.s_op));
            array.Add(new PBAny(this.s_request_id));
            array.Add(new PBAny(this.s_gen_code));
            array.Add(new PBAny(this.s_service));
            array.Add(new PBAny(this.s_request));
            array.Add(new PBAny(this.s_address_id));
            array.Add(new PBAny(this.s_name_id));
            array.Add(new PBAny(this.s_action_id));
            array.Add(new PBAny(this.s_datetime));
            array.Add(new PBAny(this.s_prop_no));
            array.Add(new PBAny(this.s_facility_id));
            array.Add(new PBAny(this.s_find));
            array.Add(new PBAny(this.s_function));
            return array;
        }

        /// <summary>
        /// These fields belong to the same structure as those declared before Clone; where they are
        /// declared does not change the positional order used by the conversions.
        /// </summary>
        public PBString s_other1_ind = "";
        public PBString s_other2_ind = "";
        public PBString s_other3_ind = "";
        public PBString s_other4_ind = "";
        public PBString s_other5_ind = "";
        public PBString s_prop_no = "";
        public PBString s_request = "";
        public PBDecimal s_request_id = new PBDecimal(new decimal(0), 0);
        public PBDecimal s_name_id = new PBDecimal(new decimal(0), 0);
        public PBString s_op = "";
        public PBString s_return = "";
        public PBDecimal s_address_id = new PBDecimal(new decimal(0), 0);
        public PBString s_service = "";
        public PBString s_sys = "";
        public PBString s_funct = "";
        public PBDecimal s_facility_id = new PBDecimal(new decimal(0));
    }

