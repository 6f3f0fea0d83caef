/*
 * Describes one request-type record as a PowerBuilder structure of thirty-seven fields. Most
 * fields are PBString, the counts and time parts are PBLong, and a single field is PBDateTime.
 * Clone copies every field onto the base copy, and ToUnboundedAnyArray packs the fields into an
 * any-array in declaration order. The explicit operator from PBAny rebuilds a structure either
 * from that packed array or from an instance carried directly. The field list, the Clone
 * assignments, the Add calls and the 1-based indexes in the operator are four parallel lists that
 * must change together.
 */
using Sybase.PowerBuilder;



    /// <summary>
    /// Marks the class as the PowerBuilder structure named request_types_details in the listed
    /// library. The attribute carries that string name, which differs from the C# class name.
    /// </summary>
    [PBGroup("request_types_details", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
    public class c__request_types_details : Sybase.PowerBuilder.PBStructure
    {
        /// <summary>
        /// Each field starts at its type's DefaultValue, so a new instance has a defined value in
        /// every slot until the operator or a caller assigns one.
        /// </summary>
        public Sybase.PowerBuilder.PBString service_code = Sybase.PowerBuilder.PBString.DefaultValue;
        public Sybase.PowerBuilder.PBString request_code = Sybase.PowerBuilder.PBString.DefaultValue;
        public Sybase.PowerBuilder.PBString request_name = Sybase.PowerBuilder.PBString.DefaultValue;
        public Sybase.PowerBuilder.PBString count_only = Sybase.PowerBuilder.PBString.DefaultValue;
        public Sybase.PowerBuilder.PBString priority = Sybase.PowerBuilder.PBString.DefaultValue;
        /// <summary>
        /// The three response values are separate PBLong fields, and nothing here combines them
        /// into one duration or checks their ranges. For example, 90 stored in response_mins stays
        /// 90 and is not carried into response_hrs.
        /// </summary>
        public Sybase.PowerBuilder.PBLong response_days = Sybase.PowerBuilder.PBLong.DefaultValue;
        public Sybase.PowerBuilder.PBLong response_hrs = Sybase.PowerBuilder.PBLong.DefaultValue;
        public Sybase.PowerBuilder.PBLong response_mins = Sybase.PowerBuilder.PBLong.DefaultValue;
        /// <summary>
        /// These include_ fields, like most of the others, are plain PBString values. This class
        /// places no restriction on their content, so any check on allowed values belongs to the
        /// code that reads them.
        /// </summary>
        public Sybase.PowerBuilder.PBString include_sat = Sybase.PowerBuilder.PBString.DefaultValue;
        public Sybase.PowerBuilder.PBString include_sun = Sybase.PowerBuilder.PBString.DefaultValue;
        public Sybase.PowerBuilder.PBString include_holiday = Sybase.PowerBuilder.PBString.DefaultValue;
        public Sybase.PowerBuilder.PBString include_sholiday = Sybase.PowerBuilder.PBString.DefaultValue;
        public Sybase.PowerBuilder.PBString notify_client = Sybase.PowerBuilder.PBString.DefaultValue;
        public Sybase.PowerBuilder.PBString provider = Sybase.PowerBuilder.PBString.DefaultValue;
        public Sybase.PowerBuilder.PBString request_note = Sybase.PowerBuilder.PBString.DefaultValue;
        public Sybase.PowerBuilder.PBString responsible_code = Sybase.PowerBuilder.PBString.DefaultValue;
        public Sybase.PowerBuilder.PBString mail_notify = Sybase.PowerBuilder.PBString.DefaultValue;
        public Sybase.PowerBuilder.PBString assign_to_input_officer = Sybase.PowerBuilder.PBString.DefaultValue;
        /// <summary>
        /// on_date is the only PBDateTime field. It sits at position 19 of the packed array,
        /// between assign_to_input_officer at 18 and max_no at 20.
        /// </summary>
        public Sybase.PowerBuilder.PBDateTime on_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        public Sybase.PowerBuilder.PBLong max_no = Sybase.PowerBuilder.PBLong.DefaultValue;
        public Sybase.PowerBuilder.PBString name_type = Sybase.PowerBuilder.PBString.DefaultValue;
        public Sybase.PowerBuilder.PBString count_ind = Sybase.PowerBuilder.PBString.DefaultValue;
        public Sybase.PowerBuilder.PBString need_provider = Sybase.PowerBuilder.PBString.DefaultValue;
        public Sybase.PowerBuilder.PBString need_function = Sybase.PowerBuilder.PBString.DefaultValue;
        public Sybase.PowerBuilder.PBString esc_notify = Sybase.PowerBuilder.PBString.DefaultValue;
        public Sybase.PowerBuilder.PBString esc_officer = Sybase.PowerBuilder.PBString.DefaultValue;
        public Sybase.PowerBuilder.PBString active_ind = Sybase.PowerBuilder.PBString.DefaultValue;
        public Sybase.PowerBuilder.PBString resp_from_actns = Sybase.PowerBuilder.PBString.DefaultValue;
        public Sybase.PowerBuilder.PBString set_in_out_ind = Sybase.PowerBuilder.PBString.DefaultValue;
        public Sybase.PowerBuilder.PBString set_esc_ind = Sybase.PowerBuilder.PBString.DefaultValue;
        public Sybase.PowerBuilder.PBString cal_code = Sybase.PowerBuilder.PBString.DefaultValue;
        public Sybase.PowerBuilder.PBString weekend_ind = Sybase.PowerBuilder.PBString.DefaultValue;
        /// <summary>
        /// allowance_no, allowance_day and allowance_month are three independent PBLong values at
        /// positions 33, 34 and 35. No relation between them is enforced here.
        /// </summary>
        public Sybase.PowerBuilder.PBLong allowance_no = Sybase.PowerBuilder.PBLong.DefaultValue;
        public Sybase.PowerBuilder.PBLong allowance_day = Sybase.PowerBuilder.PBLong.DefaultValue;
        public Sybase.PowerBuilder.PBLong allowance_month = Sybase.PowerBuilder.PBLong.DefaultValue;
        public Sybase.PowerBuilder.PBString request_auto_help_notes = Sybase.PowerBuilder.PBString.DefaultValue;
        /// <summary>
        /// customer_notify is the last field and takes position 37, which is the highest index the
        /// operator reads.
        /// </summary>
        public Sybase.PowerBuilder.PBString customer_notify = Sybase.PowerBuilder.PBString.DefaultValue;
    
        /// <summary>
        /// Starts from base.Clone and then assigns all thirty-seven fields from this instance. A
        /// field added to the class must also be added here for the copy to take its value
        /// explicitly from this instance.
        /// </summary>
        public override object Clone()
        {
            c__request_types_details clone = (c__request_types_details) base.Clone();
            // Every value is assigned directly with no per-field Clone. None of these fields is an
            // array, which is the case the story list structure handles with its own Clone call.
            clone.service_code = this.service_code;
            clone.request_code = this.request_code;
            clone.request_name = this.request_name;
            clone.count_only = this.count_only;
            clone.priority = this.priority;
            clone.response_days = this.response_days;
            clone.response_hrs = this.response_hrs;
            clone.response_mins = this.response_mins;
            clone.include_sat = this.include_sat;
            clone.include_sun = this.include_sun;
            clone.include_holiday = this.include_holiday;
            clone.include_sholiday = this.include_sholiday;
            clone.notify_client = this.notify_client;
            clone.provider = this.provider;
            clone.request_note = this.request_note;
            clone.responsible_code = this.responsible_code;
            clone.mail_notify = this.mail_notify;
            clone.assign_to_input_officer = this.assign_to_input_officer;
            clone.on_date = this.on_date;
            clone.max_no = this.max_no;
            clone.name_type = this.name_type;
            clone.count_ind = this.count_ind;
            clone.need_provider = this.need_provider;
            clone.need_function = this.need_function;
            clone.esc_notify = this.esc_notify;
            clone.esc_officer = this.esc_officer;
            clone.active_ind = this.active_ind;
            clone.resp_from_actns = this.resp_from_actns;
            clone.set_in_out_ind = this.set_in_out_ind;
            clone.set_esc_ind = this.set_esc_ind;
            clone.cal_code = this.cal_code;
            clone.weekend_ind = this.weekend_ind;
            clone.allowance_no = this.allowance_no;
            clone.allowance_day = this.allowance_day;
            clone.allowance_month = this.allowance_month;
            clone.request_auto_help_notes = this.request_auto_help_notes;
            clone.customer_notify = this.customer_notify;
            return clone;
        }
    
        /// <summary>
        /// Converts a PowerBuilder Any into this structure. The Any may hold either the packed
        /// any-array made by ToUnboundedAnyArray or an instance of this class itself.
        /// </summary>
        public static explicit operator c__request_types_details(Sybase.PowerBuilder.PBAny v)
        {
            // The packed form is read by fixed positions 1 to 37, following the order in which
            // ToUnboundedAnyArray added the fields. The array length is not checked first, so the
            // caller must supply all thirty-seven elements.
            if (v.Value is Sybase.PowerBuilder.PBUnboundedArray)
            {
                Sybase.PowerBuilder.PBUnboundedArray array = (Sybase.PowerBuilder.PBUnboundedArray) (Sybase.PowerBuilder.PBArray) v;
                c__request_types_details result = new c__request_types_details();
                // Each element is first taken as PBAny and then cast to the field's own type. The
                // cast type at each position must match what ToUnboundedAnyArray stored there.
                result.service_code = (Sybase.PowerBuilder.PBString) ((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray) array)[1 /*service_code*/]);
                result.request_code = (Sybase.PowerBuilder.PBString) ((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray) array)[2 /*request_code*/]);
                result.request_name = (Sybase.PowerBuilder.PBString) ((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray) array)[3 /*request_name*/]);
                result.count_only = (Sybase.PowerBuilder.PBString) ((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray) array)[4 /*count_only*/]);
                result.priority = (Sybase.PowerBuilder.PBString) ((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray) array)[5 /*priority*/]);
                // Positions 6 to 8 hold the three response PBLong values, which are read in the
                // same order as they are declared.
                result.response_days = (Sybase.PowerBuilder.PBLong) ((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray) array)[6 /*response_days*/]);
                result.response_hrs = (Sybase.PowerBuilder.PBLong) ((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray) array)[7 /*response_hrs*/]);
                result.response_mins = (Sybase.PowerBuilder.PBLong) ((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray) array)[8 /*response_mins*/]);
                result.include_sat = (Sybase.PowerBuilder.PBString) ((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray) array)[9 /*include_sat*/]);
                result.include_sun = (Sybase.PowerBuilder.PBString) ((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray) array)[10 /*include_sun*/]);
                result.include_holiday = (Sybase.PowerBuilder.PBString) ((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray) array)[11 /*include_holiday*/]);
                result.include_sholiday = (Sybase.PowerBuilder.PBString) ((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray) array)[12 /*include_sholiday*/]);
                result.notify_client = (Sybase.PowerBuilder.PBString) ((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray) array)[13 /*notify_client*/]);
                result.provider = (Sybase.PowerBuilder.PBString) ((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray) array)[14 /*provider*/]);
                result.request_note = (Sybase.PowerBuilder.PBString) ((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray) array)[15 /*request_note*/]);
                result.responsible_code = (Sybase.PowerBuilder.PBString) ((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray) array)[16 /*responsible_code*/]);
                result.mail_notify = (Sybase.PowerBuilder.PBString) ((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray) array)[17 /*mail_notify*/]);
                result.assign_to_input_officer = (Sybase.PowerBuilder.PBString) ((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray) array)[18 /*assign_to_input_officer*/]);
                // Position 19 is the one read as PBDateTime. Inserting a field above on_date in
                // the class would shift this index and every later index.
                result.on_date = (Sybase.PowerBuilder.PBDateTime) ((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray) array)[19 /*on_date*/]);
                result.max_no = (Sybase.PowerBuilder.PBLong) ((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray) array)[20 /*max_no*/]);
                result.name_type = (Sybase.PowerBuilder.PBString) ((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray) array)[21 /*name_type*/]);
                result.count_ind = (Sybase.PowerBuilder.PBString) ((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray) array)[22 /*count_ind*/]);
                result.need_provider = (Sybase.PowerBuilder.PBString) ((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray) array)[23 /*need_provider*/]);
                result.need_function = (Sybase.PowerBuilder.PBString) ((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray) array)[24 /*need_function*/]);
                result.esc_notify = (Sybase.PowerBuilder.PBString) ((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray) array)[25 /*esc_notify*/]);
                result.esc_officer = (Sybase.PowerBuilder.PBString) ((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray) array)[26 /*esc_officer*/]);
                result.active_ind = (Sybase.PowerBuilder.PBString) ((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray) array)[27 /*active_ind*/]);
                result.resp_from_actns = (Sybase.PowerBuilder.PBString) ((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray) array)[28 /*resp_from_actns*/]);
                result.set_in_out_ind = (Sybase.PowerBuilder.PBString) ((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray) array)[29 /*set_in_out_ind*/]);
                result.set_esc_ind = (Sybase.PowerBuilder.PBString) ((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray) array)[30 /*set_esc_ind*/]);
                result.cal_code = (Sybase.PowerBuilder.PBString) ((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray) array)[31 /*cal_code*/]);
                result.weekend_ind = (Sybase.PowerBuilder.PBString) ((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray) array)[32 /*weekend_ind*/]);
                // Positions 33 to 35 hold the three allowance PBLong values.
                result.allowance_no = (Sybase.PowerBuilder.PBLong) ((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray) array)[33 /*allowance_no*/]);
                result.allowance_day = (Sybase.PowerBuilder.PBLong) ((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray) array)[34 /*allowance_day*/]);
                result.allowance_month = (Sybase.PowerBuilder.PBLong) ((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray) array)[35 /*allowance_month*/]);
                result.request_auto_help_notes = (Sybase.PowerBuilder.PBString) ((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray) array)[36 /*request_auto_help_notes*/]);
                // Position 37 is the final element, so a packed array built from an older, shorter
                // field list cannot supply customer_notify.
                result.customer_notify = (Sybase.PowerBuilder.PBString) ((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray) array)[37 /*customer_notify*/]);
                return result;
            }
            // Any other content is taken to be an instance of this class and cast directly. A
            // value of a different type fails the cast, and a matching one is returned as the same
            // object rather than a copy, so later changes show through every holder of that Any.
            return (c__request_types_details) v.Value;
        }
    
        /// <summary>
        /// Wraps each field in its own PBAny and appends them in declaration order. The first Add
        /// becomes index 1 and the thirty-seventh becomes index 37 when the explicit operator reads
        /// the array back.
        /// </summary>
        public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
        {
            Sybase.PowerBuilder.PBUnboundedAnyArray array = new Sybase.PowerBuilder.PBUnboundedAnyArray();
            // The order of these calls is the contract with the explicit operator. Inserting a new
            // field anywhere but the end shifts every later index there as well.
            array.Add(new Sybase.PowerBuilder.PBAny(this.service_code));
            array.Add(new Sybase.PowerBuilder.PBAny(this.request_code));
            array.Add(new Sybase.PowerBuilder.PBAny(this.request_name));
            array.Add(new Sybase.PowerBuilder.PBAny(this.count_only));
            array.Add(new Sybase.PowerBuilder.PBAny(this.priority));
            array.Add(new Sybase.PowerBuilder.PBAny(this.response_days));
            array.Add(new Sybase.PowerBuilder.PBAny(this.response_hrs));
            array.Add(new Sybase.PowerBuilder.PBAny(this.response_mins));
            array.Add(new Sybase.PowerBuilder.PBAny(this.include_sat));
            array.Add(new Sybase.PowerBuilder.PBAny(this.include_sun));
            array.Add(new Sybase.PowerBuilder.PBAny(this.include_holiday));
            array.Add(new Sybase.PowerBuilder.PBAny(this.include_sholiday));
            array.Add(new Sybase.PowerBuilder.PBAny(this.notify_client));
            array.Add(new Sybase.PowerBuilder.PBAny(this.provider));
            array.Add(new Sybase.PowerBuilder.PBAny(this.request_note));
            array.Add(new Sybase.PowerBuilder.PBAny(this.responsible_code));
            array.Add(new Sybase.PowerBuilder.PBAny(this.mail_notify));
            array.Add(new Sybase.PowerBuilder.PBAny(this.assign_to_input_officer));
            // on_date is the nineteenth Add, matching the PBDateTime cast at index 19 in the
            // operator.
            array.Add(new Sybase.PowerBuilder.PBAny(this.on_date));
            array.Add(new Sybase.PowerBuilder.PBAny(this.max_no));
            array.Add(new Sybase.PowerBuilder.PBAny(this.name_type));
            array.Add(new Sybase.PowerBuilder.PBAny(this.count_ind));
            array.Add(new Sybase.PowerBuilder.PBAny(this.need_provider));
            array.Add(new Sybase.PowerBuilder.PBAny(this.need_function));
            array.Add(new Sybase.PowerBuilder.PBAny(this.esc_notify));
            array.Add(new Sybase.PowerBuilder.PBAny(this.esc_officer));
            array.Add(new Sybase.PowerBuilder.PBAny(this.active_ind));
            array.Add(new Sybase.PowerBuilder.PBAny(this.resp_from_actns));
            array.Add(new Sybase.PowerBuilder.PBAny(this.set_in_out_ind));
            array.Add(new Sybase.PowerBuilder.PBAny(this.set_esc_ind));
            array.Add(new Sybase.PowerBuilder.PBAny(this.cal_code));
            array.Add(new Sybase.PowerBuilder.PBAny(this.weekend_ind));
            // The allowance values go in as the thirty-third to thirty-fifth elements.
            array.Add(new Sybase.PowerBuilder.PBAny(this.allowance_no));
            array.Add(new Sybase.PowerBuilder.PBAny(this.allowance_day));
            array.Add(new Sybase.PowerBuilder.PBAny(this.allowance_month));
            array.Add(new Sybase.PowerBuilder.PBAny(this.request_auto_help_notes));
            // The last Add fills index 37, so the packed array always has exactly thirty-seven
            // elements.
            array.Add(new Sybase.PowerBuilder.PBAny(this.customer_notify));
            return array;
        }
    }

