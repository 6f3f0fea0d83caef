

/// <summary>
/// Holds fifteen values as a PowerBuilder structure: two date-times, three longs and ten strings.
/// It converts them between the same three forms as the other structures in this program. Clone
/// copies every field onto the base clone. The explicit operator accepts a PBAny holding either the
/// structure or an unbounded array of its values, and ToUnboundedAnyArray emits that array in
/// declaration order so the two round-trip. ANSI and Unicode sequential structs with Pack = 1
/// mirror the fields with DateTime, Int32 and String for native interop. Implicit operators copy
/// each field in both directions by casting between PowerBuilder and .NET types.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("st_rs_book_dt", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null)]
public class c__st_rs_book_dt : Sybase.PowerBuilder.PBStructure
{
/// <summary>
/// Calls base.Clone() first, then assigns all fifteen fields onto the copy. A new field that is not
/// added to this list is not explicitly copied.
/// </summary>
public override object Clone() {
    var t = ((c__st_rs_book_dt)base.Clone());
    t.s_book_dt = this.s_book_dt;
    t.s_method = this.s_method;
    t.s_inc_sat = this.s_inc_sat;
    t.s_inc_sun = this.s_inc_sun;
    t.s_inc_hols = this.s_inc_hols;
    t.s_inc_shols = this.s_inc_shols;
    t.s_found = this.s_found;
    t.s_resp_days = this.s_resp_days;
    t.s_resp_hrs = this.s_resp_hrs;
    t.s_resp_mins = this.s_resp_mins;
    t.s_return = this.s_return;
    t.s_prompt_for_time = this.s_prompt_for_time;
    t.s_cal_code = this.s_cal_code;
    t.s_weekend = this.s_weekend;
    t.s_assign_dt = this.s_assign_dt;
   return t;
}
/// <summary>
/// Every field is initialized to its type's DefaultValue. A structure built in the explicit
/// operator or by a reverse implicit conversion therefore never holds an unset PowerBuilder field.
/// </summary>
public Sybase.PowerBuilder.PBDateTime s_book_dt = Sybase.PowerBuilder.PBDateTime.DefaultValue;
public Sybase.PowerBuilder.PBString s_method = Sybase.PowerBuilder.PBString.DefaultValue;
public Sybase.PowerBuilder.PBString s_inc_sat = Sybase.PowerBuilder.PBString.DefaultValue;
public Sybase.PowerBuilder.PBString s_inc_sun = Sybase.PowerBuilder.PBString.DefaultValue;
public Sybase.PowerBuilder.PBString s_inc_hols = Sybase.PowerBuilder.PBString.DefaultValue;
public Sybase.PowerBuilder.PBString s_inc_shols = Sybase.PowerBuilder.PBString.DefaultValue;
public Sybase.PowerBuilder.PBString s_found = Sybase.PowerBuilder.PBString.DefaultValue;
/// <summary>
/// s_resp_days, s_resp_hrs and s_resp_mins are the only numeric fields. They are PBLong here and
/// Int32 in both interop structs.
/// </summary>
public Sybase.PowerBuilder.PBLong s_resp_days = Sybase.PowerBuilder.PBLong.DefaultValue;
public Sybase.PowerBuilder.PBLong s_resp_hrs = Sybase.PowerBuilder.PBLong.DefaultValue;
public Sybase.PowerBuilder.PBLong s_resp_mins = Sybase.PowerBuilder.PBLong.DefaultValue;
public Sybase.PowerBuilder.PBString s_return = Sybase.PowerBuilder.PBString.DefaultValue;
public Sybase.PowerBuilder.PBString s_prompt_for_time = Sybase.PowerBuilder.PBString.DefaultValue;
public Sybase.PowerBuilder.PBString s_cal_code = Sybase.PowerBuilder.PBString.DefaultValue;
public Sybase.PowerBuilder.PBString s_weekend = Sybase.PowerBuilder.PBString.DefaultValue;
/// <summary>
/// s_assign_dt is the second date-time field and sits last in every listing, at array index 15 and
/// at the end of each interop struct.
/// </summary>
public Sybase.PowerBuilder.PBDateTime s_assign_dt = Sybase.PowerBuilder.PBDateTime.DefaultValue;

#region "Helper methods"
        /// <summary>
        /// When the PBAny's value is an unbounded array, a new instance is filled from elements 1
        /// through 15 by position. Otherwise the value itself is cast to this class.
        /// </summary>
        public static explicit operator c__st_rs_book_dt(Sybase.PowerBuilder.PBAny v)
        {
            if (v.Value is Sybase.PowerBuilder.PBUnboundedArray)
            {
                Sybase.PowerBuilder.PBUnboundedArray valueArray = (Sybase.PowerBuilder.PBUnboundedArray)v;
                c__st_rs_book_dt value = new c__st_rs_book_dt();
                // The positions follow ToUnboundedAnyArray exactly. Index 1 is s_book_dt, 8 to 10
                // are the three longs, and 15 is s_assign_dt. Each element is cast to its field's
                // PowerBuilder type, so an element of another type fails at that cast.
                value.s_book_dt = (Sybase.PowerBuilder.PBDateTime)(Sybase.PowerBuilder.PBAny)valueArray[1];
                value.s_method = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)valueArray[2];
                value.s_inc_sat = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)valueArray[3];
                value.s_inc_sun = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)valueArray[4];
                value.s_inc_hols = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)valueArray[5];
                value.s_inc_shols = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)valueArray[6];
                value.s_found = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)valueArray[7];
                value.s_resp_days = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)valueArray[8];
                value.s_resp_hrs = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)valueArray[9];
                value.s_resp_mins = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)valueArray[10];
                value.s_return = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)valueArray[11];
                value.s_prompt_for_time = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)valueArray[12];
                value.s_cal_code = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)valueArray[13];
                value.s_weekend = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)valueArray[14];
                // Reads the last of the fifteen elements. An array with fewer than fifteen entries
                // depends on how PBUnboundedArray handles indexing past its end.
                value.s_assign_dt = (Sybase.PowerBuilder.PBDateTime)(Sybase.PowerBuilder.PBAny)valueArray[15];
                return value;
            }
            // A non-array value must already be this structure, and a value of another type fails
            // this cast.
            return (c__st_rs_book_dt)v.Value;
        }
        /// <summary>
        /// Produces a fifteen-element array of PBAny wrappers in declaration order. This is the
        /// exact shape the explicit operator expects when rebuilding from an array.
        /// </summary>
        public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
        {
            Sybase.PowerBuilder.PBUnboundedAnyArray retVal = new Sybase.PowerBuilder.PBUnboundedAnyArray();
            retVal.Add(new Sybase.PowerBuilder.PBAny(this.s_book_dt));
            retVal.Add(new Sybase.PowerBuilder.PBAny(this.s_method));
            retVal.Add(new Sybase.PowerBuilder.PBAny(this.s_inc_sat));
            retVal.Add(new Sybase.PowerBuilder.PBAny(this.s_inc_sun));
            retVal.Add(new Sybase.PowerBuilder.PBAny(this.s_inc_hols));
            retVal.Add(new Sybase.PowerBuilder.PBAny(this.s_inc_shols));
            retVal.Add(new Sybase.PowerBuilder.PBAny(this.s_found));
            retVal.Add(new Sybase.PowerBuilder.PBAny(this.s_resp_days));
            retVal.Add(new Sybase.PowerBuilder.PBAny(this.s_resp_hrs));
            retVal.Add(new Sybase.PowerBuilder.PBAny(this.s_resp_mins));
            retVal.Add(new Sybase.PowerBuilder.PBAny(this.s_return));
            retVal.Add(new Sybase.PowerBuilder.PBAny(this.s_prompt_for_time));
            retVal.Add(new Sybase.PowerBuilder.PBAny(this.s_cal_code));
            retVal.Add(new Sybase.PowerBuilder.PBAny(this.s_weekend));
            retVal.Add(new Sybase.PowerBuilder.PBAny(this.s_assign_dt));
            return retVal;
        }
#endregion

}

/// <summary>
/// Sequential layout with Pack = 1 places these fifteen fields in this order with no padding.
/// Adding, removing or reordering fields changes the layout the native side sees. No CharSet is
/// set, so strings use the attribute's default ANSI character set.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__st_rs_book_dt_ansi {
     /// <summary>
     /// Date-times are held as System.DateTime, converted by cast from and to PBDateTime.
     /// </summary>
     public System.DateTime s_book_dt;
     public System.String s_method;
     public System.String s_inc_sat;
     public System.String s_inc_sun;
     public System.String s_inc_hols;
     public System.String s_inc_shols;
     public System.String s_found;
     /// <summary>
     /// The PBLong fields are narrowed by explicit cast to Int32.
     /// </summary>
     public System.Int32 s_resp_days;
     public System.Int32 s_resp_hrs;
     public System.Int32 s_resp_mins;
     public System.String s_return;
     public System.String s_prompt_for_time;
     public System.String s_cal_code;
     public System.String s_weekend;
     public System.DateTime s_assign_dt;
/// <summary>
/// Each field is cast to its .NET counterpart: PBDateTime to DateTime, PBString to String and
/// PBLong to Int32. This struct has no boolean, so there is no integer mapping.
/// </summary>
public static implicit operator c__st_rs_book_dt_ansi(c__st_rs_book_dt other) {
    return new c__st_rs_book_dt_ansi(){
        s_book_dt = (System.DateTime)other.s_book_dt,
        s_method = (System.String)other.s_method,
        s_inc_sat = (System.String)other.s_inc_sat,
        s_inc_sun = (System.String)other.s_inc_sun,
        s_inc_hols = (System.String)other.s_inc_hols,
        s_inc_shols = (System.String)other.s_inc_shols,
        s_found = (System.String)other.s_found,
        s_resp_days = (System.Int32)other.s_resp_days,
        s_resp_hrs = (System.Int32)other.s_resp_hrs,
        s_resp_mins = (System.Int32)other.s_resp_mins,
        s_return = (System.String)other.s_return,
        s_prompt_for_time = (System.String)other.s_prompt_for_time,
        s_cal_code = (System.String)other.s_cal_code,
        s_weekend = (System.String)other.s_weekend,
        s_assign_dt = (System.DateTime)other.s_assign_dt
    };
}
/// <summary>
/// Reverse conversion that builds a new structure by casting each .NET value back to its
/// PowerBuilder type, field for field in the same order.
/// </summary>
public static implicit operator c__st_rs_book_dt(c__st_rs_book_dt_ansi other) {
    return new c__st_rs_book_dt(){
        s_book_dt = (Sybase.PowerBuilder.PBDateTime)other.s_book_dt,
        s_method = (Sybase.PowerBuilder.PBString)other.s_method,
        s_inc_sat = (Sybase.PowerBuilder.PBString)other.s_inc_sat,
        s_inc_sun = (Sybase.PowerBuilder.PBString)other.s_inc_sun,
        s_inc_hols = (Sybase.PowerBuilder.PBString)other.s_inc_hols,
        s_inc_shols = (Sybase.PowerBuilder.PBString)other.s_inc_shols,
        s_found = (Sybase.PowerBuilder.PBString)other.s_found,
        s_resp_days = (Sybase.PowerBuilder.PBLong)other.s_resp_days,
        s_resp_hrs = (Sybase.PowerBuilder.PBLong)other.s_resp_hrs,
        s_resp_mins = (Sybase.PowerBuilder.PBLong)other.s_resp_mins,
        s_return = (Sybase.PowerBuilder.PBString)other.s_return,
        s_prompt_for_time = (Sybase.PowerBuilder.PBString)other.s_prompt_for_time,
        s_cal_code = (Sybase.PowerBuilder.PBString)other.s_cal_code,
        s_weekend = (Sybase.PowerBuilder.PBString)other.s_weekend,
        s_assign_dt = (Sybase.PowerBuilder.PBDateTime)other.s_assign_dt
    };
}
}
/// <summary>
/// Same fields and conversions as the ANSI struct, but CharSet.Unicode makes the string fields
/// marshal as two-byte characters. Use whichever struct matches the character width the native code
/// expects.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__st_rs_book_dt_unicode {
     public System.DateTime s_book_dt;
     public System.String s_method;
     public System.String s_inc_sat;
     public System.String s_inc_sun;
     public System.String s_inc_hols;
     public System.String s_inc_shols;
     public System.String s_found;
     public System.Int32 s_resp_days;
     public System.Int32 s_resp_hrs;
     public System.Int32 s_resp_mins;
     public System.String s_return;
     public System.String s_prompt_for_time;
     public System.String s_cal_code;
     public System.String s_weekend;
     public System.DateTime s_assign_dt;
/// <summary>
/// Same field-by-field casts as the ANSI version. Only the character set used for marshaling the
/// strings differs.
/// </summary>
public static implicit operator c__st_rs_book_dt_unicode(c__st_rs_book_dt other) {
    return new c__st_rs_book_dt_unicode(){
        s_book_dt = (System.DateTime)other.s_book_dt,
        s_method = (System.String)other.s_method,
        s_inc_sat = (System.String)other.s_inc_sat,
        s_inc_sun = (System.String)other.s_inc_sun,
        s_inc_hols = (System.String)other.s_inc_hols,
        s_inc_shols = (System.String)other.s_inc_shols,
        s_found = (System.String)other.s_found,
        s_resp_days = (System.Int32)other.s_resp_days,
        s_resp_hrs = (System.Int32)other.s_resp_hrs,
        s_resp_mins = (System.Int32)other.s_resp_mins,
        s_return = (System.String)other.s_return,
        s_prompt_for_time = (System.String)other.s_prompt_for_time,
        s_cal_code = (System.String)other.s_cal_code,
        s_weekend = (System.String)other.s_weekend,
        s_assign_dt = (System.DateTime)other.s_assign_dt
    };
}
/// <summary>
/// Rebuilds a structure from the Unicode struct by casting each DateTime, String and Int32 back to
/// PBDateTime, PBString and PBLong.
/// </summary>
public static implicit operator c__st_rs_book_dt(c__st_rs_book_dt_unicode other) {
    return new c__st_rs_book_dt(){
        s_book_dt = (Sybase.PowerBuilder.PBDateTime)other.s_book_dt,
        s_method = (Sybase.PowerBuilder.PBString)other.s_method,
        s_inc_sat = (Sybase.PowerBuilder.PBString)other.s_inc_sat,
        s_inc_sun = (Sybase.PowerBuilder.PBString)other.s_inc_sun,
        s_inc_hols = (Sybase.PowerBuilder.PBString)other.s_inc_hols,
        s_inc_shols = (Sybase.PowerBuilder.PBString)other.s_inc_shols,
        s_found = (Sybase.PowerBuilder.PBString)other.s_found,
        s_resp_days = (Sybase.PowerBuilder.PBLong)other.s_resp_days,
        s_resp_hrs = (Sybase.PowerBuilder.PBLong)other.s_resp_hrs,
        s_resp_mins = (Sybase.PowerBuilder.PBLong)other.s_resp_mins,
        s_return = (Sybase.PowerBuilder.PBString)other.s_return,
        s_prompt_for_time = (Sybase.PowerBuilder.PBString)other.s_prompt_for_time,
        s_cal_code = (Sybase.PowerBuilder.PBString)other.s_cal_code,
        s_weekend = (Sybase.PowerBuilder.PBString)other.s_weekend,
        s_assign_dt = (Sybase.PowerBuilder.PBDateTime)other.s_assign_dt
    };
}
}

