

    /// <summary>
    /// Holds one 18-field record in three forms and converts between them. The class keeps the
    /// fields as PowerBuilder wrapper values. The two packed, sequential structs hold the same
    /// fields as plain .NET types, one marshalling strings with the default character set and one
    /// as Unicode. Implicit operators copy field by field in both directions, turning the boolean
    /// work-order flag into a short 1 or 0 and back. The class also clones itself and packs into,
    /// or rebuilds from, a positional any-array. All forms must list the fields in the same order,
    /// because marshalling and the array positions depend on it.
    /// </summary>
    [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
    public struct c__st_rs_action_ansi
    {
        public int s_request_id;
        public System.DateTime s_assign_date;
        public System.DateTime s_assign_time;
        public string s_service_code;
        public string s_request_code;
        public string s_area;
        public string s_subarea;
        public string s_provider;
        public string s_officer;
        public string s_function;
        public string s_alt_officer;
        public decimal s_length;
        public decimal s_width;
        /// <summary>
        /// Carries the class's boolean work-order flag as a number: 1 for true and 0 for false when
        /// converted from the class; on the way back any non-zero value counts as true.
        /// </summary>
        public short s_workorder;
        public string s_priority;
        public System.DateTime s_due_date;
        public System.DateTime s_due_time;
        public string s_notify_from;
        
        /// <summary>
        /// Copies each wrapper field of the class into the matching .NET field by casting it. The
        /// struct starts unassigned, so every field must be set before the return or the compiler
        /// rejects the method; a field added to the class needs a line here too.
        /// </summary>
        public static implicit operator c__st_rs_action_ansi(c__st_rs_action other) {
            c__st_rs_action_ansi a;
            a.s_request_id = ((int)(other.s_request_id));
            a.s_assign_date = ((System.DateTime)(other.s_assign_date));
            a.s_assign_time = ((System.DateTime)(other.s_assign_time));
            a.s_service_code = ((string)(other.s_service_code));
            a.s_request_code = ((string)(other.s_request_code));
            a.s_area = ((string)(other.s_area));
            a.s_subarea = ((string)(other.s_subarea));
            a.s_provider = ((string)(other.s_provider));
            a.s_officer = ((string)(other.s_officer));
            a.s_function = ((string)(other.s_function));
            a.s_alt_officer = ((string)(other.s_alt_officer));
            a.s_length = ((decimal)(other.s_length));
            a.s_width = ((decimal)(other.s_width));
            // The boolean flag has no direct short cast, so it is mapped through the integer
            // constants: true gives PBInt.One, cast to short 1, and false gives 0.
            a.s_workorder = ((short)(((other.s_workorder == true) 
                        ? Sybase.PowerBuilder.PBInt.One : Sybase.PowerBuilder.PBInt.Zero)));
            a.s_priority = ((string)(other.s_priority));
            a.s_due_date = ((System.DateTime)(other.s_due_date));
            a.s_due_time = ((System.DateTime)(other.s_due_time));
            a.s_notify_from = ((string)(other.s_notify_from));
            return a;
        }
        
        /// <summary>
        /// Builds a fresh class instance, whose field initialisers run first, then overwrites all
        /// 18 fields from the struct, so none of those defaults survive the conversion.
        /// </summary>
        public static implicit operator c__st_rs_action(c__st_rs_action_ansi other) {
            c__st_rs_action a = new c__st_rs_action();
            a.s_request_id = ((Sybase.PowerBuilder.PBLong)(other.s_request_id));
            a.s_assign_date = ((Sybase.PowerBuilder.PBDateTime)(other.s_assign_date));
            a.s_assign_time = ((Sybase.PowerBuilder.PBDateTime)(other.s_assign_time));
            a.s_service_code = ((Sybase.PowerBuilder.PBString)(other.s_service_code));
            a.s_request_code = ((Sybase.PowerBuilder.PBString)(other.s_request_code));
            a.s_area = ((Sybase.PowerBuilder.PBString)(other.s_area));
            a.s_subarea = ((Sybase.PowerBuilder.PBString)(other.s_subarea));
            a.s_provider = ((Sybase.PowerBuilder.PBString)(other.s_provider));
            a.s_officer = ((Sybase.PowerBuilder.PBString)(other.s_officer));
            a.s_function = ((Sybase.PowerBuilder.PBString)(other.s_function));
            a.s_alt_officer = ((Sybase.PowerBuilder.PBString)(other.s_alt_officer));
            a.s_length = ((Sybase.PowerBuilder.PBDecimal)(other.s_length));
            a.s_width = ((Sybase.PowerBuilder.PBDecimal)(other.s_width));
            // Only zero maps to False. A value of 5 becomes True and then returns as 1 on the next
            // conversion to the struct, so non-zero values are normalised rather than kept.
            a.s_workorder = ((Sybase.PowerBuilder.PBBoolean)(((other.s_workorder == 0)
                        ? Sybase.PowerBuilder.PBBoolean.False : Sybase.PowerBuilder.PBBoolean.True)));
            a.s_priority = ((Sybase.PowerBuilder.PBString)(other.s_priority));
            a.s_due_date = ((Sybase.PowerBuilder.PBDateTime)(other.s_due_date));
            a.s_due_time = ((Sybase.PowerBuilder.PBDateTime)(other.s_due_time));
            a.s_notify_from = ((Sybase.PowerBuilder.PBString)(other.s_notify_from));
            return a;
        }
    }
    
    /// <summary>
    /// Mirrors the ANSI struct field for field. The only layout difference is CharSet.Unicode,
    /// which makes the marshaller pass the string fields as UTF-16 instead of the default ANSI
    /// encoding.
    /// </summary>
    [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
    public struct c__st_rs_action_unicode
    {
        public int s_request_id;
        public System.DateTime s_assign_date;
        public System.DateTime s_assign_time;
        public string s_service_code;
        public string s_request_code;
        public string s_area;
        public string s_subarea;
        public string s_provider;
        public string s_officer;
        public string s_function;
        public string s_alt_officer;
        public decimal s_length;
        public decimal s_width;
        public short s_workorder;
        public string s_priority;
        public System.DateTime s_due_date;
        public System.DateTime s_due_time;
        public string s_notify_from;

        /// <summary>
        /// Same field-by-field copy as the ANSI conversion. Keep the two in step when a field
        /// changes, since both structs must agree with the class.
        /// </summary>
        public static implicit operator c__st_rs_action_unicode(c__st_rs_action other) {
            c__st_rs_action_unicode a;
            a.s_request_id = ((int)(other.s_request_id));
            a.s_assign_date = ((System.DateTime)(other.s_assign_date));
            a.s_assign_time = ((System.DateTime)(other.s_assign_time));
            a.s_service_code = ((string)(other.s_service_code));
            a.s_request_code = ((string)(other.s_request_code));
            a.s_area = ((string)(other.s_area));
            a.s_subarea = ((string)(other.s_subarea));
            a.s_provider = ((string)(other.s_provider));
            a.s_officer = ((string)(other.s_officer));
            a.s_function = ((string)(other.s_function));
            a.s_alt_officer = ((string)(other.s_alt_officer));
            a.s_length = ((decimal)(other.s_length));
            a.s_width = ((decimal)(other.s_width));
            // True becomes 1 and false becomes 0, exactly as in the ANSI struct.
            a.s_workorder = ((short)(((other.s_workorder == true) 
                        ? Sybase.PowerBuilder.PBInt.One : Sybase.PowerBuilder.PBInt.Zero)));
            a.s_priority = ((string)(other.s_priority));
            a.s_due_date = ((System.DateTime)(other.s_due_date));
            a.s_due_time = ((System.DateTime)(other.s_due_time));
            a.s_notify_from = ((string)(other.s_notify_from));
            return a;
        }
        
        /// <summary>
        /// Creates a new class instance and assigns every field from the Unicode struct, mirroring
        /// the ANSI conversion back to the class.
        /// </summary>
        public static implicit operator c__st_rs_action(c__st_rs_action_unicode other) {
            c__st_rs_action a = new c__st_rs_action();
            a.s_request_id = ((Sybase.PowerBuilder.PBLong)(other.s_request_id));
            a.s_assign_date = ((Sybase.PowerBuilder.PBDateTime)(other.s_assign_date));
            a.s_assign_time = ((Sybase.PowerBuilder.PBDateTime)(other.s_assign_time));
            a.s_service_code = ((Sybase.PowerBuilder.PBString)(other.s_service_code));
            a.s_request_code = ((Sybase.PowerBuilder.PBString)(other.s_request_code));
            a.s_area = ((Sybase.PowerBuilder.PBString)(other.s_area));
            a.s_subarea = ((Sybase.PowerBuilder.PBString)(other.s_subarea));
            a.s_provider = ((Sybase.PowerBuilder.PBString)(other.s_provider));
            a.s_officer = ((Sybase.PowerBuilder.PBString)(other.s_officer));
            a.s_function = ((Sybase.PowerBuilder.PBString)(other.s_function));
            a.s_alt_officer = ((Sybase.PowerBuilder.PBString)(other.s_alt_officer));
            a.s_length = ((Sybase.PowerBuilder.PBDecimal)(other.s_length));
            a.s_width = ((Sybase.PowerBuilder.PBDecimal)(other.s_width));
            // Zero becomes False and any other short becomes True, so a round trip turns every
            // non-zero value into 1.
            a.s_workorder = ((Sybase.PowerBuilder.PBBoolean)(((other.s_workorder == 0)
                        ? Sybase.PowerBuilder.PBBoolean.False : Sybase.PowerBuilder.PBBoolean.True)));
            a.s_priority = ((Sybase.PowerBuilder.PBString)(other.s_priority));
            a.s_due_date = ((Sybase.PowerBuilder.PBDateTime)(other.s_due_date));
            a.s_due_time = ((Sybase.PowerBuilder.PBDateTime)(other.s_due_time));
            a.s_notify_from = ((Sybase.PowerBuilder.PBString)(other.s_notify_from));
            return a;
        }
    }

    /// <summary>
    /// Registers this class with the PowerBuilder runtime as the structure named st_rs_action. It
    /// derives from PBStructure and overrides Clone and ToUnboundedAnyArray, so the runtime can
    /// copy it and treat it as a positional list of values. Each field starts from its wrapper
    /// type's default, except the two decimals.
    /// </summary>
    [Sybase.PowerBuilder.PBGroupAttribute("st_rs_action", Sybase.PowerBuilder.PBGroupType.Struct, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", (string)null)]
    public class c__st_rs_action : Sybase.PowerBuilder.PBStructure
    {
        public Sybase.PowerBuilder.PBLong s_request_id = Sybase.PowerBuilder.PBLong.DefaultValue;
        public Sybase.PowerBuilder.PBDateTime s_assign_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        public Sybase.PowerBuilder.PBDateTime s_assign_time = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        public Sybase.PowerBuilder.PBString s_service_code = Sybase.PowerBuilder.PBString.DefaultValue;
        public Sybase.PowerBuilder.PBString s_request_code = Sybase.PowerBuilder.PBString.DefaultValue;
        public Sybase.PowerBuilder.PBString s_area = Sybase.PowerBuilder.PBString.DefaultValue;
        public Sybase.PowerBuilder.PBString s_subarea = Sybase.PowerBuilder.PBString.DefaultValue;
        public Sybase.PowerBuilder.PBString s_provider = Sybase.PowerBuilder.PBString.DefaultValue;
        public Sybase.PowerBuilder.PBString s_officer = Sybase.PowerBuilder.PBString.DefaultValue;
        public Sybase.PowerBuilder.PBString s_function = Sybase.PowerBuilder.PBString.DefaultValue;
        public Sybase.PowerBuilder.PBString s_alt_officer = Sybase.PowerBuilder.PBString.DefaultValue;
        /// <summary>
        /// Unlike the other fields, length and width are built explicitly with value 0m and a
        /// second argument of 2, instead of using the type's DefaultValue.
        /// </summary>
        public Sybase.PowerBuilder.PBDecimal s_length = new Sybase.PowerBuilder.PBDecimal(0m, (short)(2));
        public Sybase.PowerBuilder.PBDecimal s_width = new Sybase.PowerBuilder.PBDecimal(0m, (short)(2));
        public Sybase.PowerBuilder.PBBoolean s_workorder = Sybase.PowerBuilder.PBBoolean.DefaultValue;
        public Sybase.PowerBuilder.PBString s_priority = Sybase.PowerBuilder.PBString.DefaultValue;
        public Sybase.PowerBuilder.PBDateTime s_due_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        public Sybase.PowerBuilder.PBDateTime s_due_time = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        public Sybase.PowerBuilder.PBString s_notify_from = Sybase.PowerBuilder.PBString.DefaultValue;
        /// <summary>
        /// Field initialisers do all the setup; the conversion operators and the explicit
        /// any-conversion rely on this constructor to get a fully defaulted instance.
        /// </summary>
        public c__st_rs_action() {
        }
        /// <summary>
        /// Asks the base class for the clone object, then assigns each of the 18 fields from this
        /// instance onto it. A newly added field must also be added here, or the clone keeps
        /// whatever the base copy left in it.
        /// </summary>
        public override object Clone() {
            c__st_rs_action clone = ((c__st_rs_action)(base.Clone()));
            clone.s_request_id = this.s_request_id;
            clone.s_assign_date = this.s_assign_date;
            clone.s_assign_time = this.s_assign_time;
            clone.s_service_code = this.s_service_code;
            clone.s_request_code = this.s_request_code;
            clone.s_area = this.s_area;
            clone.s_subarea = this.s_subarea;
            clone.s_provider = this.s_provider;
            clone.s_officer = this.s_officer;
            clone.s_function = this.s_function;
            clone.s_alt_officer = this.s_alt_officer;
            clone.s_length = this.s_length;
            clone.s_width = this.s_width;
            clone.s_workorder = this.s_workorder;
            clone.s_priority = this.s_priority;
            clone.s_due_date = this.s_due_date;
            clone.s_due_time = this.s_due_time;
            clone.s_notify_from = this.s_notify_from;
            return clone;
        }
        
        /// <summary>
        /// Accepts a PBAny in one of two shapes. If it wraps an unbounded array, the record is
        /// rebuilt from positions 1 to 18 in declaration order. Otherwise the wrapped value is cast
        /// straight to this class, which throws InvalidCastException when it holds some other type.
        /// </summary>
        public static explicit operator c__st_rs_action(Sybase.PowerBuilder.PBAny v) {
            if ((v.Value is Sybase.PowerBuilder.PBUnboundedArray)) {
                // Passes through PBArray casts to get typed, indexed access to the elements of the
                // wrapped array.
                Sybase.PowerBuilder.PBUnboundedArray pbArray = ((Sybase.PowerBuilder.PBUnboundedArray)(((Sybase.PowerBuilder.PBArray)(v))));
                c__st_rs_action theStruc = new c__st_rs_action();
                // Indexing starts at 1 here, and each position is tied to one field. For example,
                // position 14 must hold the work-order boolean and position 18 the notify-from
                // string. Reordering fields means updating these indexes and ToUnboundedAnyArray
                // together.
                theStruc.s_request_id = ((Sybase.PowerBuilder.PBLong)(((Sybase.PowerBuilder.PBAny)(((Sybase.PowerBuilder.PBArray)(pbArray))[1]))));
                theStruc.s_assign_date = ((Sybase.PowerBuilder.PBDateTime)(((Sybase.PowerBuilder.PBAny)(((Sybase.PowerBuilder.PBArray)(pbArray))[2]))));
                theStruc.s_assign_time = ((Sybase.PowerBuilder.PBDateTime)(((Sybase.PowerBuilder.PBAny)(((Sybase.PowerBuilder.PBArray)(pbArray))[3]))));
                theStruc.s_service_code = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBAny)(((Sybase.PowerBuilder.PBArray)(pbArray))[4]))));
                theStruc.s_request_code = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBAny)(((Sybase.PowerBuilder.PBArray)(pbArray))[5]))));
                theStruc.s_area = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBAny)(((Sybase.PowerBuilder.PBArray)(pbArray))[6]))));
                theStruc.s_subarea = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBAny)(((Sybase.PowerBuilder.PBArray)(pbArray))[7]))));
                theStruc.s_provider = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBAny)(((Sybase.PowerBuilder.PBArray)(pbArray))[8]))));
                theStruc.s_officer = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBAny)(((Sybase.PowerBuilder.PBArray)(pbArray))[9]))));
                theStruc.s_function = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBAny)(((Sybase.PowerBuilder.PBArray)(pbArray))[10]))));
                theStruc.s_alt_officer = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBAny)(((Sybase.PowerBuilder.PBArray)(pbArray))[11]))));
                // Each element is cast first to PBAny and then to the field's wrapper type. An
                // element of another type, such as a string at position 12, fails at this cast
                // instead of being converted.
                theStruc.s_length = ((Sybase.PowerBuilder.PBDecimal)(((Sybase.PowerBuilder.PBAny)(((Sybase.PowerBuilder.PBArray)(pbArray))[12]))));
                theStruc.s_width = ((Sybase.PowerBuilder.PBDecimal)(((Sybase.PowerBuilder.PBAny)(((Sybase.PowerBuilder.PBArray)(pbArray))[13]))));
                theStruc.s_workorder = ((Sybase.PowerBuilder.PBBoolean)(((Sybase.PowerBuilder.PBAny)(((Sybase.PowerBuilder.PBArray)(pbArray))[14]))));
                theStruc.s_priority = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBAny)(((Sybase.PowerBuilder.PBArray)(pbArray))[15]))));
                theStruc.s_due_date = ((Sybase.PowerBuilder.PBDateTime)(((Sybase.PowerBuilder.PBAny)(((Sybase.PowerBuilder.PBArray)(pbArray))[16]))));
                theStruc.s_due_time = ((Sybase.PowerBuilder.PBDateTime)(((Sybase.PowerBuilder.PBAny)(((Sybase.PowerBuilder.PBArray)(pbArray))[17]))));
                theStruc.s_notify_from = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBAny)(((Sybase.PowerBuilder.PBArray)(pbArray))[18]))));
                return theStruc;
            }
            // This branch is used when the any holds a structure rather than an array; the cast
            // does not copy, so the caller gets the same instance the any wraps.
            return ((c__st_rs_action)(v.Value));
        }
        /// <summary>
        /// Wraps each field in a PBAny and appends it to a new array in declaration order, from
        /// request id to notify-from. This is the same order the explicit conversion reads back by
        /// positions 1 to 18, so the two must be changed together.
        /// </summary>
        public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray() {
            Sybase.PowerBuilder.PBUnboundedAnyArray values = new Sybase.PowerBuilder.PBUnboundedAnyArray();
            values.Add(new Sybase.PowerBuilder.PBAny(this.s_request_id));
            values.Add(new Sybase.PowerBuilder.PBAny(this.s_assign_date));
            values.Add(new Sybase.PowerBuilder.PBAny(this.s_assign_time));
            values.Add(new Sybase.PowerBuilder.PBAny(this.s_service_code));
            values.Add(new Sybase.PowerBuilder.PBAny(this.s_request_code));
            values.Add(new Sybase.PowerBuilder.PBAny(this.s_area));
            values.Add(new Sybase.PowerBuilder.PBAny(this.s_subarea));
            values.Add(new Sybase.PowerBuilder.PBAny(this.s_provider));
            values.Add(new Sybase.PowerBuilder.PBAny(this.s_officer));
            values.Add(new Sybase.PowerBuilder.PBAny(this.s_function));
            values.Add(new Sybase.PowerBuilder.PBAny(this.s_alt_officer));
            values.Add(new Sybase.PowerBuilder.PBAny(this.s_length));
            values.Add(new Sybase.PowerBuilder.PBAny(this.s_width));
            // The work-order flag stays a PBBoolean here. The numeric 1 or 0 form exists only in
            // the marshalling structs, so the array round trip keeps it boolean.
            values.Add(new Sybase.PowerBuilder.PBAny(this.s_workorder));
            values.Add(new Sybase.PowerBuilder.PBAny(this.s_priority));
            values.Add(new Sybase.PowerBuilder.PBAny(this.s_due_date));
            values.Add(new Sybase.PowerBuilder.PBAny(this.s_due_time));
            values.Add(new Sybase.PowerBuilder.PBAny(this.s_notify_from));
            return values;
        }
    }

