/*
 * Holds two PowerBuilder structures, a name-check one and a code-return one, each in three shapes:
 * a PBStructure class of PowerBuilder-typed fields, and two sequential, byte-packed plain structs
 * for ANSI and Unicode string marshalling. Each class turns into a PBUnboundedAnyArray by
 * appending its fields in declaration order. Its explicit PBAny operator rebuilds it by reading
 * the same positions back from 1-based slots, so the two must change together. Implicit operators
 * convert each class to and from its flat structs field by field. The code-return structure loses
 * its DataWindow and array fields on that path and maps its boolean to 0 or 1.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;

/// <summary>
/// Name-check structure of 19 fields: five strings, three longs, eight strings, a long counter and
/// two strings, each starting at its type's DefaultValue; the any-array positions used below follow
/// this declaration order.
/// </summary>
[PBGroup("st_rs_chk_name", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null)]
public class c__st_rs_chk_name : Sybase.PowerBuilder.PBStructure
{
    public PBString s_surname = PBString.DefaultValue ;

    public PBString s_given = PBString.DefaultValue ;

    public PBString s_inits = PBString.DefaultValue ;

    public PBString s_title = PBString.DefaultValue ;

    public PBString s_name_type = PBString.DefaultValue ;

    public PBLong s_name_id = PBLong.DefaultValue ;

    public PBLong s_address_id = PBLong.DefaultValue ;

    public PBLong s_other_id = PBLong.DefaultValue ;

    public PBString s_officer = PBString.DefaultValue ;

    public PBString s_company = PBString.DefaultValue ;

    public PBString s_phone = PBString.DefaultValue ;

    public PBString s_return = PBString.DefaultValue ;

    public PBString s_work = PBString.DefaultValue ;

    public PBString s_mobile = PBString.DefaultValue ;

    public PBString s_fax = PBString.DefaultValue ;

    public PBString s_email = PBString.DefaultValue ;

    public PBLong s_name_ctr = PBLong.DefaultValue ;

    public PBString s_srch_id = PBString.DefaultValue ;

    public PBString s_mode = PBString.DefaultValue ;

    /// <summary>
    /// Takes the base state from base.Clone, then assigns all 19 fields from this instance onto the
    /// result, so the clone's fields hold this instance's values whatever base.Clone left in them.
    /// </summary>
    public override object Clone()
    {
        c__st_rs_chk_name cloned = (c__st_rs_chk_name)base.Clone();
        cloned.s_surname = this.s_surname ;
        cloned.s_given = this.s_given ;
        cloned.s_inits = this.s_inits ;
        cloned.s_title = this.s_title ;
        cloned.s_name_type = this.s_name_type ;
        cloned.s_name_id = this.s_name_id ;
        cloned.s_address_id = this.s_address_id ;
        cloned.s_other_id = this.s_other_id ;
        cloned.s_officer = this.s_officer ;
        cloned.s_company = this.s_company ;
        cloned.s_phone = this.s_phone ;
        cloned.s_return = this.s_return ;
        cloned.s_work = this.s_work ;
        cloned.s_mobile = this.s_mobile ;
        cloned.s_fax = this.s_fax ;
        cloned.s_email = this.s_email ;
        cloned.s_name_ctr = this.s_name_ctr ;
        cloned.s_srch_id = this.s_srch_id ;
        cloned.s_mode = this.s_mode ;
        return cloned;
    }

    /// <summary>
    /// Accepts either form a PBAny can carry. When the held value is a PBUnboundedArray, a new
    /// instance is built from slots 1 to 19 in the order ToUnboundedAnyArray writes them; for
    /// example, slot 6 is s_name_id and slot 17 is s_name_ctr. Otherwise the held value is cast
    /// straight to this class, which by C# rules passes null through and throws
    /// InvalidCastException for any other type.
    /// </summary>
    public static explicit operator c__st_rs_chk_name(PBAny v)
    {
        if (v.Value is PBUnboundedArray)
        {
            PBUnboundedArray array = (PBUnboundedArray)v;
            c__st_rs_chk_name temp = new c__st_rs_chk_name();
            // Slots are 1-based, so slot 1 holds the first value appended, s_surname; each slot is
            // unwrapped as PBAny and then converted to the field's own type.
            temp.s_surname = (PBString)(PBAny)array[1] ;
            temp.s_given = (PBString)(PBAny)array[2] ;
            temp.s_inits = (PBString)(PBAny)array[3] ;
            temp.s_title = (PBString)(PBAny)array[4] ;
            temp.s_name_type = (PBString)(PBAny)array[5] ;
            temp.s_name_id = (PBLong)(PBAny)array[6] ;
            temp.s_address_id = (PBLong)(PBAny)array[7] ;
            temp.s_other_id = (PBLong)(PBAny)array[8] ;
            temp.s_officer = (PBString)(PBAny)array[9] ;
            temp.s_company = (PBString)(PBAny)array[10] ;
            temp.s_phone = (PBString)(PBAny)array[11] ;
            temp.s_return = (PBString)(PBAny)array[12] ;
            temp.s_work = (PBString)(PBAny)array[13] ;
            temp.s_mobile = (PBString)(PBAny)array[14] ;
            temp.s_fax = (PBString)(PBAny)array[15] ;
            temp.s_email = (PBString)(PBAny)array[16] ;
            temp.s_name_ctr = (PBLong)(PBAny)array[17] ;
            temp.s_srch_id = (PBString)(PBAny)array[18] ;
            temp.s_mode = (PBString)(PBAny)array[19] ;
            return temp ;
        }
        // Non-array path: the PBAny already holds an instance of this structure, and that same
        // object is returned rather than a new one.
        return (c__st_rs_chk_name)v.Value;
    }

    /// <summary>
    /// Flattens the structure into an any-array with one PBAny per field, in declaration order. The
    /// explicit PBAny operator reads these positions back, so adding, removing or reordering a
    /// field needs matching edits in both. For example, the sixth Add, s_name_id, comes back from
    /// array[6].
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        Sybase.PowerBuilder.PBUnboundedAnyArray array = new PBUnboundedAnyArray();
       array.Add(new PBAny(s_surname));
       array.Add(new PBAny(s_given));
       array.Add(new PBAny(s_inits));
       array.Add(new PBAny(s_title));
       array.Add(new PBAny(s_name_type));
       array.Add(new PBAny(s_name_id));
       array.Add(new PBAny(s_address_id));
       array.Add(new PBAny(s_other_id));
       array.Add(new PBAny(s_officer));
       array.Add(new PBAny(s_company));
       array.Add(new PBAny(s_phone));
       array.Add(new PBAny(s_return));
       array.Add(new PBAny(s_work));
       array.Add(new PBAny(s_mobile));
       array.Add(new PBAny(s_fax));
       array.Add(new PBAny(s_email));
       array.Add(new PBAny(s_name_ctr));
       array.Add(new PBAny(s_srch_id));
       array.Add(new PBAny(s_mode));
        return array;
    }

}

/// <summary>
/// Flat ANSI counterpart of the name-check structure, with the same 19 fields laid out in
/// declaration order with 1-byte packing. No CharSet is set, so interop marshals the strings with
/// the default ANSI rule, and the longs are held as int.
/// </summary>
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
public struct c__st_rs_chk_name_ansi {
    public string s_surname ;
    public string s_given ;
    public string s_inits ;
    public string s_title ;
    public string s_name_type ;
    public int s_name_id ;
    public int s_address_id ;
    public int s_other_id ;
    public string s_officer ;
    public string s_company ;
    public string s_phone ;
    public string s_return ;
    public string s_work ;
    public string s_mobile ;
    public string s_fax ;
    public string s_email ;
    public int s_name_ctr ;
    public string s_srch_id ;
    public string s_mode ;

    /// <summary>
    /// Builds a new struct and copies every one of the 19 fields, relying on the implicit
    /// conversions from PBString to string and from PBLong to int.
    /// </summary>
    public static implicit operator c__st_rs_chk_name_ansi (c__st_rs_chk_name other) {
        c__st_rs_chk_name_ansi result = new c__st_rs_chk_name_ansi () ;
        result.s_surname = other.s_surname ;
        result.s_given = other.s_given ;
        result.s_inits = other.s_inits ;
        result.s_title = other.s_title ;
        result.s_name_type = other.s_name_type ;
        result.s_name_id = other.s_name_id ;
        result.s_address_id = other.s_address_id ;
        result.s_other_id = other.s_other_id ;
        result.s_officer = other.s_officer ;
        result.s_company = other.s_company ;
        result.s_phone = other.s_phone ;
        result.s_return = other.s_return ;
        result.s_work = other.s_work ;
        result.s_mobile = other.s_mobile ;
        result.s_fax = other.s_fax ;
        result.s_email = other.s_email ;
        result.s_name_ctr = other.s_name_ctr ;
        result.s_srch_id = other.s_srch_id ;
        result.s_mode = other.s_mode ;
        return result ;
    }
    /// <summary>
    /// Reverse direction: creates a new structure and fills all 19 fields from the struct through
    /// the matching implicit conversions, so no field is left at its default.
    /// </summary>
    public static implicit operator c__st_rs_chk_name (c__st_rs_chk_name_ansi other) {
        c__st_rs_chk_name result = new c__st_rs_chk_name () ;
        result.s_surname = other.s_surname ;
        result.s_given = other.s_given ;
        result.s_inits = other.s_inits ;
        result.s_title = other.s_title ;
        result.s_name_type = other.s_name_type ;
        result.s_name_id = other.s_name_id ;
        result.s_address_id = other.s_address_id ;
        result.s_other_id = other.s_other_id ;
        result.s_officer = other.s_officer ;
        result.s_company = other.s_company ;
        result.s_phone = other.s_phone ;
        result.s_return = other.s_return ;
        result.s_work = other.s_work ;
        result.s_mobile = other.s_mobile ;
        result.s_fax = other.s_fax ;
        result.s_email = other.s_email ;
        result.s_name_ctr = other.s_name_ctr ;
        result.s_srch_id = other.s_srch_id ;
        result.s_mode = other.s_mode ;
        return result ;
    }
}

/// <summary>
/// Same fields and packing as the ANSI struct, but CharSet.Unicode makes interop marshal the string
/// fields as UTF-16.
/// </summary>
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__st_rs_chk_name_unicode {
    public string s_surname ;
    public string s_given ;
    public string s_inits ;
    public string s_title ;
    public string s_name_type ;
    public int s_name_id ;
    public int s_address_id ;
    public int s_other_id ;
    public string s_officer ;
    public string s_company ;
    public string s_phone ;
    public string s_return ;
    public string s_work ;
    public string s_mobile ;
    public string s_fax ;
    public string s_email ;
    public int s_name_ctr ;
    public string s_srch_id ;
    public string s_mode ;

    /// <summary>
    /// Field-for-field copy identical to the ANSI conversion; only the target struct's string
    /// marshalling differs.
    /// </summary>
    public static implicit operator c__st_rs_chk_name_unicode (c__st_rs_chk_name other) {
        c__st_rs_chk_name_unicode result = new c__st_rs_chk_name_unicode () ;
        result.s_surname = other.s_surname ;
        result.s_given = other.s_given ;
        result.s_inits = other.s_inits ;
        result.s_title = other.s_title ;
        result.s_name_type = other.s_name_type ;
        result.s_name_id = other.s_name_id ;
        result.s_address_id = other.s_address_id ;
        result.s_other_id = other.s_other_id ;
        result.s_officer = other.s_officer ;
        result.s_company = other.s_company ;
        result.s_phone = other.s_phone ;
        result.s_return = other.s_return ;
        result.s_work = other.s_work ;
        result.s_mobile = other.s_mobile ;
        result.s_fax = other.s_fax ;
        result.s_email = other.s_email ;
        result.s_name_ctr = other.s_name_ctr ;
        result.s_srch_id = other.s_srch_id ;
        result.s_mode = other.s_mode ;
        return result ;
    }
    /// <summary>
    /// Mirrors the ANSI reverse conversion and fills all 19 fields.
    /// </summary>
    public static implicit operator c__st_rs_chk_name (c__st_rs_chk_name_unicode other) {
        c__st_rs_chk_name result = new c__st_rs_chk_name () ;
        result.s_surname = other.s_surname ;
        result.s_given = other.s_given ;
        result.s_inits = other.s_inits ;
        result.s_title = other.s_title ;
        result.s_name_type = other.s_name_type ;
        result.s_name_id = other.s_name_id ;
        result.s_address_id = other.s_address_id ;
        result.s_other_id = other.s_other_id ;
        result.s_officer = other.s_officer ;
        result.s_company = other.s_company ;
        result.s_phone = other.s_phone ;
        result.s_return = other.s_return ;
        result.s_work = other.s_work ;
        result.s_mobile = other.s_mobile ;
        result.s_fax = other.s_fax ;
        result.s_email = other.s_email ;
        result.s_name_ctr = other.s_name_ctr ;
        result.s_srch_id = other.s_srch_id ;
        result.s_mode = other.s_mode ;
        return result ;
    }
}

/// <summary>
/// Code-return structure. It holds a return string, an int code number, five string keys, a
/// DataWindow reference, heading, type, op and text strings, a time-changed flag with a time
/// string, and unbounded string and long arrays. The arrays start as new empty arrays rather than
/// DefaultValue.
/// </summary>
[PBGroup("st_rs_code_ret", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null)]
public class c__st_rs_code_ret : Sybase.PowerBuilder.PBStructure
{
    public PBString s_return = PBString.DefaultValue ;

    /// <summary>
    /// PBInt here, where the name-check structure uses PBLong; the flat structs narrow it to short.
    /// </summary>
    public PBInt s_code_no = PBInt.DefaultValue ;

    public PBString s_key1 = PBString.DefaultValue ;

    public PBString s_key2 = PBString.DefaultValue ;

    public PBString s_key3 = PBString.DefaultValue ;

    public PBString s_key4 = PBString.DefaultValue ;

    public PBString s_key5 = PBString.DefaultValue ;

    /// <summary>
    /// Has no initialiser, so it is null until assigned, and the flat-struct conversions never
    /// carry it.
    /// </summary>
    public Sybase.PowerBuilder.Web.PBDataWindow s_dw ;
    public PBString s_heading = PBString.DefaultValue ;

    public PBString s_type = PBString.DefaultValue ;

    public PBString s_op = PBString.DefaultValue ;

    public PBString s_text = PBString.DefaultValue ;

    /// <summary>
    /// Crosses into the flat structs as a short: true becomes 1 and anything else becomes 0.
    /// </summary>
    public PBBoolean s_time_changed = PBBoolean.DefaultValue ;

    public PBString s_time = PBString.DefaultValue ;

    /// <summary>
    /// The attribute names the element type, and each instance gets its own empty array from the
    /// initialiser.
    /// </summary>
    [PBArray(typeof(PBString))]
    public PBUnboundedStringArray s_array = new PBUnboundedStringArray() ;

    [PBArray(typeof(PBLong))]
    public PBUnboundedLongArray s_narray = new PBUnboundedLongArray() ;

    /// <summary>
    /// Works like the name-check Clone, except that the two arrays go through PBArray.Clone instead
    /// of plain assignment. s_dw is assigned directly, so the clone and the source refer to the
    /// same DataWindow object.
    /// </summary>
    public override object Clone()
    {
        c__st_rs_code_ret cloned = (c__st_rs_code_ret)base.Clone();
        cloned.s_return = this.s_return ;
        cloned.s_code_no = this.s_code_no ;
        cloned.s_key1 = this.s_key1 ;
        cloned.s_key2 = this.s_key2 ;
        cloned.s_key3 = this.s_key3 ;
        cloned.s_key4 = this.s_key4 ;
        cloned.s_key5 = this.s_key5 ;
        cloned.s_dw = this.s_dw ;
        cloned.s_heading = this.s_heading ;
        cloned.s_type = this.s_type ;
        cloned.s_op = this.s_op ;
        cloned.s_text = this.s_text ;
        cloned.s_time_changed = this.s_time_changed ;
        cloned.s_time = this.s_time ;
        // The cast to PBArray reaches its Clone, whose object result is cast back to the concrete
        // array type.
        cloned.s_array = (PBUnboundedStringArray)((Sybase.PowerBuilder.PBArray)this.s_array).Clone();
        cloned.s_narray = (PBUnboundedLongArray)((Sybase.PowerBuilder.PBArray)this.s_narray).Clone();
        return cloned;
    }

    /// <summary>
    /// Uses the same two paths as the name-check operator, here over 16 slots. Slot 8 is unwrapped
    /// as a PBPowerObject before the DataWindow cast, and slots 15 and 16 as PBArray before the
    /// array casts, mirroring how ToUnboundedAnyArray wraps them.
    /// </summary>
    public static explicit operator c__st_rs_code_ret(PBAny v)
    {
        if (v.Value is PBUnboundedArray)
        {
            PBUnboundedArray array = (PBUnboundedArray)v;
            c__st_rs_code_ret temp = new c__st_rs_code_ret();
            temp.s_return = (PBString)(PBAny)array[1] ;
            temp.s_code_no = (PBInt)(PBAny)array[2] ;
            temp.s_key1 = (PBString)(PBAny)array[3] ;
            temp.s_key2 = (PBString)(PBAny)array[4] ;
            temp.s_key3 = (PBString)(PBAny)array[5] ;
            temp.s_key4 = (PBString)(PBAny)array[6] ;
            temp.s_key5 = (PBString)(PBAny)array[7] ;
            temp.s_dw = (Sybase.PowerBuilder.Web.PBDataWindow)(PBPowerObject)(PBAny)array[8] ;
            temp.s_heading = (PBString)(PBAny)array[9] ;
            temp.s_type = (PBString)(PBAny)array[10] ;
            temp.s_op = (PBString)(PBAny)array[11] ;
            temp.s_text = (PBString)(PBAny)array[12] ;
            temp.s_time_changed = (PBBoolean)(PBAny)array[13] ;
            temp.s_time = (PBString)(PBAny)array[14] ;
            temp.s_array = (PBUnboundedStringArray)(PBArray)(PBAny)array[15] ;
            temp.s_narray = (PBUnboundedLongArray)(PBArray)(PBAny)array[16] ;
            return temp ;
        }
        // Non-array path returns the held structure object itself.
        return (c__st_rs_code_ret)v.Value;
    }

    /// <summary>
    /// Writes 16 slots in declaration order. s_dw is wrapped as a PBPowerObject and each array as a
    /// PBArray, which is the form the explicit operator unwraps at slots 8, 15 and 16.
    /// </summary>
    public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        Sybase.PowerBuilder.PBUnboundedAnyArray array = new PBUnboundedAnyArray();
       array.Add(new PBAny(s_return));
       array.Add(new PBAny(s_code_no));
       array.Add(new PBAny(s_key1));
       array.Add(new PBAny(s_key2));
       array.Add(new PBAny(s_key3));
       array.Add(new PBAny(s_key4));
       array.Add(new PBAny(s_key5));
       array.Add(new PBAny((PBPowerObject)s_dw));
       array.Add(new PBAny(s_heading));
       array.Add(new PBAny(s_type));
       array.Add(new PBAny(s_op));
       array.Add(new PBAny(s_text));
       array.Add(new PBAny(s_time_changed));
       array.Add(new PBAny(s_time));
       array.Add(new PBAny((PBArray)s_array));
       array.Add(new PBAny((PBArray)s_narray));
        return array;
    }

}

/// <summary>
/// ANSI flat struct for the code-return structure. It holds only the 14 scalar fields, with
/// s_code_no as a short, s_time_changed as a short 0/1 flag and s_dw as an int slot; the two arrays
/// have no counterpart.
/// </summary>
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
public struct c__st_rs_code_ret_ansi {
    public string s_return ;
    public short s_code_no ;
    public string s_key1 ;
    public string s_key2 ;
    public string s_key3 ;
    public string s_key4 ;
    public string s_key5 ;
    /// <summary>
    /// Neither conversion writes this field, so a converted struct keeps the int default of 0 here.
    /// </summary>
    public int s_dw ;
    public string s_heading ;
    public string s_type ;
    public string s_op ;
    public string s_text ;
    public short s_time_changed ;
    public string s_time ;

    public static implicit operator c__st_rs_code_ret_ansi (c__st_rs_code_ret other) {
        c__st_rs_code_ret_ansi result = new c__st_rs_code_ret_ansi () ;
        result.s_return = other.s_return ;
        // The explicit cast narrows the code number to the struct's 16-bit field.
        result.s_code_no = (short)other.s_code_no ;
        result.s_key1 = other.s_key1 ;
        result.s_key2 = other.s_key2 ;
        result.s_key3 = other.s_key3 ;
        result.s_key4 = other.s_key4 ;
        result.s_key5 = other.s_key5 ;
        result.s_heading = other.s_heading ;
        result.s_type = other.s_type ;
        result.s_op = other.s_op ;
        result.s_text = other.s_text ;
        // Only a value equal to (PBBoolean)true yields 1; every other value yields 0.
        result.s_time_changed = (short)((bool)(other.s_time_changed == (PBBoolean)true) ? PBInt.One : PBInt.Zero) ;
        result.s_time = other.s_time ;
        return result ;
    }
    /// <summary>
    /// Rebuilds the structure from the flat struct. s_dw stays null and the arrays stay the empty
    /// ones made by the field initialisers, so a class-to-struct-to-class round trip loses all
    /// three.
    /// </summary>
    public static implicit operator c__st_rs_code_ret (c__st_rs_code_ret_ansi other) {
        c__st_rs_code_ret result = new c__st_rs_code_ret () ;
        result.s_return = other.s_return ;
        result.s_code_no = other.s_code_no ;
        result.s_key1 = other.s_key1 ;
        result.s_key2 = other.s_key2 ;
        result.s_key3 = other.s_key3 ;
        result.s_key4 = other.s_key4 ;
        result.s_key5 = other.s_key5 ;
        result.s_heading = other.s_heading ;
        result.s_type = other.s_type ;
        result.s_op = other.s_op ;
        result.s_text = other.s_text ;
        // Any non-zero short maps to true. For example, 5 becomes true and converts back as 1, so
        // only 0 and 1 survive a round trip unchanged.
        result.s_time_changed = other.s_time_changed == 0 ? false : true ;
        result.s_time = other.s_time ;
        return result ;
    }
}

/// <summary>
/// Unicode twin of the ANSI code-return struct, with the same 14 fields and packing and its strings
/// marshalled as UTF-16.
/// </summary>
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__st_rs_code_ret_unicode {
    public string s_return ;
    public short s_code_no ;
    public string s_key1 ;
    public string s_key2 ;
    public string s_key3 ;
    public string s_key4 ;
    public string s_key5 ;
    /// <summary>
    /// As in the ANSI struct, neither conversion writes this slot, so it stays 0.
    /// </summary>
    public int s_dw ;
    public string s_heading ;
    public string s_type ;
    public string s_op ;
    public string s_text ;
    public short s_time_changed ;
    public string s_time ;

    /// <summary>
    /// Applies the same mapping as the ANSI conversion, including the short narrowing and the 1/0
    /// flag rule, and skips s_dw.
    /// </summary>
    public static implicit operator c__st_rs_code_ret_unicode (c__st_rs_code_ret other) {
        c__st_rs_code_ret_unicode result = new c__st_rs_code_ret_unicode () ;
        result.s_return = other.s_return ;
        result.s_code_no = (short)other.s_code_no ;
        result.s_key1 = other.s_key1 ;
        result.s_key2 = other.s_key2 ;
        result.s_key3 = other.s_key3 ;
        result.s_key4 = other.s_key4 ;
        result.s_key5 = other.s_key5 ;
        result.s_heading = other.s_heading ;
        result.s_type = other.s_type ;
        result.s_op = other.s_op ;
        result.s_text = other.s_text ;
        // True gives 1; any other value gives 0.
        result.s_time_changed = (short)((bool)(other.s_time_changed == (PBBoolean)true) ? PBInt.One : PBInt.Zero) ;
        result.s_time = other.s_time ;
        return result ;
    }
    /// <summary>
    /// Has the same losses as the ANSI reverse conversion: s_dw is null and both arrays are empty.
    /// </summary>
    public static implicit operator c__st_rs_code_ret (c__st_rs_code_ret_unicode other) {
        c__st_rs_code_ret result = new c__st_rs_code_ret () ;
        result.s_return = other.s_return ;
        result.s_code_no = other.s_code_no ;
        result.s_key1 = other.s_key1 ;
        result.s_key2 = other.s_key2 ;
        result.s_key3 = other.s_key3 ;
        result.s_key4 = other.s_key4 ;
        result.s_key5 = other.s_key5 ;
        result.s_heading = other.s_heading ;
        result.s_type = other.s_type ;
        result.s_op = other.s_op ;
        result.s_text = other.s_text ;
        // Zero maps to false and every non-zero value maps to true.
        result.s_time_changed = other.s_time_changed == 0 ? false : true ;
        result.s_time = other.s_time ;
        return result ;
    }
}
