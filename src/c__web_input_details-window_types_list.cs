/*
 * Defines four PowerBuilder structures: a six-field detail record, a list that wraps an array of
 * those records with a status code and a message, a two-field window type record, and a list of
 * those with the same status and message. Each class copies itself field by field in Clone. It
 * flattens its fields in declaration order into an any-array through ToUnboundedAnyArray, and its
 * explicit PBAny operator rebuilds it from such an array by position, so those two must keep the
 * same order. Each class has ANSI and Unicode struct twins with sequential, byte-packed layout for
 * interop, and implicit operators convert both ways.
 */
using System;
using Sybase.PowerBuilder;
using System.Runtime.InteropServices;

/// <summary>
/// Six values whose declaration order fixes their positions, 1 to 6, in the any-array form.
/// </summary>
[PBGroupAttribute("web_input_details", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__web_input_details : PBStructure {
    public PBLong request_id=PBLong.DefaultValue;
    public PBString ref_no=PBString.DefaultValue;
    public PBDateTime inp_date=PBDateTime.DefaultValue;
    public PBString desc_issue=PBString.DefaultValue;
    public PBString priority_code=PBString.DefaultValue;
    public PBString priority_name=PBString.DefaultValue;
    /// <summary>
    /// base.Clone creates the copy, and then every field is assigned from this instance so that the
    /// copy carries the same values.
    /// </summary>
    public override Object Clone() {
        c__web_input_details s=(c__web_input_details)base.Clone();
        s.request_id=this.request_id;
        s.ref_no=this.ref_no;
        s.inp_date=this.inp_date;
        s.desc_issue=this.desc_issue;
        s.priority_code=this.priority_code;
        s.priority_name=this.priority_name;
        return s;
    }
    /// <summary>
    /// An unbounded array is read by 1-based position in the order ToUnboundedAnyArray writes it,
    /// from request_id at 1 through priority_name at 6; any other value must already hold this
    /// structure and is cast directly.
    /// </summary>
    public static explicit operator c__web_input_details(PBAny v) {
        if (v.Value is PBUnboundedArray) {
            PBUnboundedArray a=(PBUnboundedArray)(PBArray)v;
            c__web_input_details s=new c__web_input_details();
            s.request_id = (PBLong)(PBAny)a[1];
            s.ref_no = (PBString)(PBAny)a[2];
            s.inp_date = (PBDateTime)(PBAny)a[3];
            s.desc_issue = (PBString)(PBAny)a[4];
            s.priority_code = (PBString)(PBAny)a[5];
            s.priority_name = (PBString)(PBAny)a[6];
            return s;
        } else {
            return (c__web_input_details)v.Value;
        }
    }
    /// <summary>
    /// Emits the fields in declaration order; the PBAny operator reads them back by that order.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray() {
        PBUnboundedAnyArray a=new PBUnboundedAnyArray();
        a.Add(new PBAny(this.request_id));
        a.Add(new PBAny(this.ref_no));
        a.Add(new PBAny(this.inp_date));
        a.Add(new PBAny(this.desc_issue));
        a.Add(new PBAny(this.priority_code));
        a.Add(new PBAny(this.priority_name));
        return a;
    }
}
/// <summary>
/// Sequential layout with Pack=1 places the fields in declaration order with no padding; with no
/// CharSet given, strings marshal with the default ANSI setting.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1) ]
public struct c__web_input_details_ansi {
    public int request_id;
    public string ref_no;
    public DateTime inp_date;
    public string desc_issue;
    public string priority_code;
    public string priority_name;
    /// <summary>
    /// Converts field for field by casting each PowerBuilder value to its .NET type.
    /// </summary>
    public static implicit operator c__web_input_details_ansi(c__web_input_details other) {
        c__web_input_details_ansi s=new c__web_input_details_ansi();
        s.request_id=(int)other.request_id;
        s.ref_no=(string)other.ref_no;
        s.inp_date=(DateTime)other.inp_date;
        s.desc_issue=(string)other.desc_issue;
        s.priority_code=(string)other.priority_code;
        s.priority_name=(string)other.priority_name;
        return s;
    }
    /// <summary>
    /// Converts back by wrapping each .NET value in its PowerBuilder type, field for field.
    /// </summary>
    public static implicit operator c__web_input_details(c__web_input_details_ansi other) {
        c__web_input_details s=new c__web_input_details();
        s.request_id=(PBLong)other.request_id;
        s.ref_no=(PBString)other.ref_no;
        s.inp_date=(PBDateTime)other.inp_date;
        s.desc_issue=(PBString)other.desc_issue;
        s.priority_code=(PBString)other.priority_code;
        s.priority_name=(PBString)other.priority_name;
        return s;
    }
}
/// <summary>
/// Same fields as the ANSI twin, but CharSet.Unicode makes the strings marshal as UTF-16.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode) ]
public struct c__web_input_details_unicode {
    public int request_id;
    public string ref_no;
    public DateTime inp_date;
    public string desc_issue;
    public string priority_code;
    public string priority_name;
    public static implicit operator c__web_input_details_unicode(c__web_input_details other) {
        c__web_input_details_unicode s=new c__web_input_details_unicode();
        s.request_id=(int)other.request_id;
        s.ref_no=(string)other.ref_no;
        s.inp_date=(DateTime)other.inp_date;
        s.desc_issue=(string)other.desc_issue;
        s.priority_code=(string)other.priority_code;
        s.priority_name=(string)other.priority_name;
        return s;
    }
    public static implicit operator c__web_input_details(c__web_input_details_unicode other) {
        c__web_input_details s=new c__web_input_details();
        s.request_id=(PBLong)other.request_id;
        s.ref_no=(PBString)other.ref_no;
        s.inp_date=(PBDateTime)other.inp_date;
        s.desc_issue=(PBString)other.desc_issue;
        s.priority_code=(PBString)other.priority_code;
        s.priority_name=(PBString)other.priority_name;
        return s;
    }
}
/// <summary>
/// Groups the detail records with a status code and a message; web_input_det is declared to hold
/// c__web_input_details elements.
/// </summary>
[PBGroupAttribute("web_input_list", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__web_input_list : PBStructure {
    [PBArray(typeof(c__web_input_details))]
    public PBUnboundedArray web_input_det=new PBUnboundedArray(typeof(c__web_input_details));
    public PBLong ws_status=PBLong.DefaultValue;
    public PBString ws_message=PBString.DefaultValue;
    public override Object Clone() {
        c__web_input_list s=(c__web_input_list)base.Clone();
        // The copy gets the array's own Clone result instead of the same array reference; the
        // status and the message are assigned directly.
        s.web_input_det=(PBUnboundedArray)this.web_input_det.Clone();
        s.ws_status=this.ws_status;
        s.ws_message=this.ws_message;
        return s;
    }
    public static explicit operator c__web_input_list(PBAny v) {
        if (v.Value is PBUnboundedArray) {
            PBUnboundedArray a=(PBUnboundedArray)(PBArray)v;
            c__web_input_list s=new c__web_input_list();
            // Position 1 holds the whole detail array as one element, so it is cast back to an
            // unbounded array; positions 2 and 3 are the status and the message.
            s.web_input_det = (PBUnboundedArray)(PBArray)(PBAny)a[1];
            s.ws_status = (PBLong)(PBAny)a[2];
            s.ws_message = (PBString)(PBAny)a[3];
            return s;
        } else {
            return (c__web_input_list)v.Value;
        }
    }
    public override PBUnboundedAnyArray ToUnboundedAnyArray() {
        PBUnboundedAnyArray a=new PBUnboundedAnyArray();
        // The array goes in as one element cast to PBArray, which gives the three-element layout
        // the PBAny operator expects.
        a.Add(new PBAny((PBArray)this.web_input_det));
        a.Add(new PBAny(this.ws_status));
        a.Add(new PBAny(this.ws_message));
        return a;
    }
}
/// <summary>
/// The native twins carry only the status and the message; the detail array has no field here, so
/// it does not cross these conversions.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1) ]
public struct c__web_input_list_ansi {
    public int ws_status;
    public string ws_message;
    public static implicit operator c__web_input_list_ansi(c__web_input_list other) {
        c__web_input_list_ansi s=new c__web_input_list_ansi();
        s.ws_status=(int)other.ws_status;
        s.ws_message=(string)other.ws_message;
        return s;
    }
    /// <summary>
    /// The returned structure's web_input_det is the array made by its field initializer, not data
    /// from this struct.
    /// </summary>
    public static implicit operator c__web_input_list(c__web_input_list_ansi other) {
        c__web_input_list s=new c__web_input_list();
        s.ws_status=(PBLong)other.ws_status;
        s.ws_message=(PBString)other.ws_message;
        return s;
    }
}
/// <summary>
/// Unicode twin of the list struct; like the ANSI one, it has no field for the array.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode) ]
public struct c__web_input_list_unicode {
    public int ws_status;
    public string ws_message;
    public static implicit operator c__web_input_list_unicode(c__web_input_list other) {
        c__web_input_list_unicode s=new c__web_input_list_unicode();
        s.ws_status=(int)other.ws_status;
        s.ws_message=(string)other.ws_message;
        return s;
    }
    public static implicit operator c__web_input_list(c__web_input_list_unicode other) {
        c__web_input_list s=new c__web_input_list();
        s.ws_status=(PBLong)other.ws_status;
        s.ws_message=(PBString)other.ws_message;
        return s;
    }
}
/// <summary>
/// Two text fields, at positions 1 and 2 in the any-array form.
/// </summary>
[PBGroupAttribute("window_types_details", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__window_types_details : PBStructure {
    public PBString window_type=PBString.DefaultValue;
    public PBString description=PBString.DefaultValue;
    /// <summary>
    /// Both strings are assigned onto the copy from base.Clone.
    /// </summary>
    public override Object Clone() {
        c__window_types_details s=(c__window_types_details)base.Clone();
        s.window_type=this.window_type;
        s.description=this.description;
        return s;
    }
    /// <summary>
    /// Reads window_type at position 1 and description at position 2, the order ToUnboundedAnyArray
    /// writes them.
    /// </summary>
    public static explicit operator c__window_types_details(PBAny v) {
        if (v.Value is PBUnboundedArray) {
            PBUnboundedArray a=(PBUnboundedArray)(PBArray)v;
            c__window_types_details s=new c__window_types_details();
            s.window_type = (PBString)(PBAny)a[1];
            s.description = (PBString)(PBAny)a[2];
            return s;
        } else {
            return (c__window_types_details)v.Value;
        }
    }
    public override PBUnboundedAnyArray ToUnboundedAnyArray() {
        PBUnboundedAnyArray a=new PBUnboundedAnyArray();
        a.Add(new PBAny(this.window_type));
        a.Add(new PBAny(this.description));
        return a;
    }
}
/// <summary>
/// ANSI twin with both strings, marshaled with the default ANSI setting because no CharSet is
/// given.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1) ]
public struct c__window_types_details_ansi {
    public string window_type;
    public string description;
    public static implicit operator c__window_types_details_ansi(c__window_types_details other) {
        c__window_types_details_ansi s=new c__window_types_details_ansi();
        s.window_type=(string)other.window_type;
        s.description=(string)other.description;
        return s;
    }
    public static implicit operator c__window_types_details(c__window_types_details_ansi other) {
        c__window_types_details s=new c__window_types_details();
        s.window_type=(PBString)other.window_type;
        s.description=(PBString)other.description;
        return s;
    }
}
/// <summary>
/// Unicode twin; each conversion copies the two strings across.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode) ]
public struct c__window_types_details_unicode {
    public string window_type;
    public string description;
    public static implicit operator c__window_types_details_unicode(c__window_types_details other) {
        c__window_types_details_unicode s=new c__window_types_details_unicode();
        s.window_type=(string)other.window_type;
        s.description=(string)other.description;
        return s;
    }
    public static implicit operator c__window_types_details(c__window_types_details_unicode other) {
        c__window_types_details s=new c__window_types_details();
        s.window_type=(PBString)other.window_type;
        s.description=(PBString)other.description;
        return s;
    }
}
/// <summary>
/// Same shape as c__web_input_list with window type records as elements: the array first, then the
/// status, then the message.
/// </summary>
[PBGroupAttribute("window_types_list", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__window_types_list : PBStructure {
    [PBArray(typeof(c__window_types_details))]
    public PBUnboundedArray window_types_dets=new PBUnboundedArray(typeof(c__window_types_details));
    public PBLong ws_status=PBLong.DefaultValue;
    public PBString ws_message=PBString.DefaultValue;
    public override Object Clone() {
        c__window_types_list s=(c__window_types_list)base.Clone();
        // As in the input list, the array is given its own Clone result instead of being shared by
        // reference.
        s.window_types_dets=(PBUnboundedArray)this.window_types_dets.Clone();
        s.ws_status=this.ws_status;
        s.ws_message=this.ws_message;
        return s;
    }
    public static explicit operator c__window_types_list(PBAny v) {
        if (v.Value is PBUnboundedArray) {
            PBUnboundedArray a=(PBUnboundedArray)(PBArray)v;
            c__window_types_list s=new c__window_types_list();
            // Position 1 is the nested array, cast back to an unbounded array; the status and the
            // message follow at 2 and 3.
            s.window_types_dets = (PBUnboundedArray)(PBArray)(PBAny)a[1];
            s.ws_status = (PBLong)(PBAny)a[2];
            s.ws_message = (PBString)(PBAny)a[3];
            return s;
        } else {
            return (c__window_types_list)v.Value;
        }
    }
    public override PBUnboundedAnyArray ToUnboundedAnyArray() {
        PBUnboundedAnyArray a=new PBUnboundedAnyArray();
        // The whole array is stored as a single element, keeping the any-array at three entries.
        a.Add(new PBAny((PBArray)this.window_types_dets));
        a.Add(new PBAny(this.ws_status));
        a.Add(new PBAny(this.ws_message));
        return a;
    }
}
/// <summary>
/// As with the input list, the array has no native counterpart, so only the status and the message
/// cross these conversions.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1) ]
public struct c__window_types_list_ansi {
    public int ws_status;
    public string ws_message;
    public static implicit operator c__window_types_list_ansi(c__window_types_list other) {
        c__window_types_list_ansi s=new c__window_types_list_ansi();
        s.ws_status=(int)other.ws_status;
        s.ws_message=(string)other.ws_message;
        return s;
    }
    public static implicit operator c__window_types_list(c__window_types_list_ansi other) {
        c__window_types_list s=new c__window_types_list();
        s.ws_status=(PBLong)other.ws_status;
        s.ws_message=(PBString)other.ws_message;
        return s;
    }
}
/// <summary>
/// Unicode twin with the same two fields, whose string marshals as UTF-16.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode) ]
public struct c__window_types_list_unicode {
    public int ws_status;
    public string ws_message;
    public static implicit operator c__window_types_list_unicode(c__window_types_list other) {
        c__window_types_list_unicode s=new c__window_types_list_unicode();
        s.ws_status=(int)other.ws_status;
        s.ws_message=(string)other.ws_message;
        return s;
    }
    /// <summary>
    /// The returned structure keeps the array made by its field initializer, since the struct
    /// carries no array to copy.
    /// </summary>
    public static implicit operator c__window_types_list(c__window_types_list_unicode other) {
        c__window_types_list s=new c__window_types_list();
        s.ws_status=(PBLong)other.ws_status;
        s.ws_message=(PBString)other.ws_message;
        return s;
    }
}
