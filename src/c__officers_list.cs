/*
 * Defines officers_list, a structure holding a list of c__officer_details plus a status number and
 * a message. It also converts that structure to and from PBAny values, positional any-arrays, and
 * ANSI and Unicode fixed-layout structs. The PBAny cast reads array slots 1 to 3 in the same order
 * ToUnboundedAnyArray writes them, so the two must change together. Only the status and message
 * cross the struct conversions in either direction.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[PBGroup("officers_list", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__officers_list : PBStructure {
    public override object Clone() {
        c__officers_list c = (c__officers_list)base.Clone();
        // The copy's list is set to the result of the list's own Clone rather than to this
        // instance's list object.
        c.elrilin_officer_details = (PBUnboundedArray)((PBArray)elrilin_officer_details).Clone();
        c.ws_status = ws_status;
        c.ws_message = ws_message;
        return c;
    }
    public static explicit operator c__officers_list(PBAny v) {
        if (v.Value is PBUnboundedArray) {
            PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
            c__officers_list o = new c__officers_list();
            // Slot 1 must hold an unbounded array; the cast chain turns that one element into the
            // whole officer list.
            o.elrilin_officer_details = (PBUnboundedArray)(PBArray)(PBAny)((PBArray)a)[1];
            o.ws_status = (PBLong)(PBAny)((PBArray)a)[2];
            o.ws_message = (PBString)(PBAny)((PBArray)a)[3];
            return o;
        }
        return (c__officers_list)v.Value;
    }
    public override PBUnboundedAnyArray ToUnboundedAnyArray() {
        PBUnboundedAnyArray a = new PBUnboundedAnyArray();
        ((PBUnboundedArray)a).Add(new PBAny((PBArray)elrilin_officer_details));
        ((PBUnboundedArray)a).Add(new PBAny(ws_status));
        ((PBUnboundedArray)a).Add(new PBAny(ws_message));
        return a;
    }
    [PBArray(typeof(c__officer_details))]
    public PBUnboundedArray elrilin_officer_details = new PBUnboundedArray(typeof(c__officer_details));
    public PBLong ws_status = PBLong.DefaultValue;
    public PBString ws_message = PBString.DefaultValue;
}

[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__officers_list_ansi {
    public int ws_status;
    public string ws_message;
    /// <summary>
    /// The officer list is not carried; only the status and message are copied into the struct.
    /// </summary>
    public static implicit operator c__officers_list_ansi(c__officers_list other) {
        return new c__officers_list_ansi() {
            ws_status = (int)other.ws_status,
            ws_message = (string)other.ws_message
        };
    }
    /// <summary>
    /// The result always has an empty elrilin_officer_details list.
    /// </summary>
    public static implicit operator c__officers_list(c__officers_list_ansi other) {
        c__officers_list o = new c__officers_list();
        o.ws_status = (PBLong)other.ws_status;
        o.ws_message = (PBString)other.ws_message;
        return o;
    }
}

[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__officers_list_unicode {
    public int ws_status;
    public string ws_message;
    public static implicit operator c__officers_list_unicode(c__officers_list other) {
        return new c__officers_list_unicode() {
            ws_status = (int)other.ws_status,
            ws_message = (string)other.ws_message
        };
    }
    /// <summary>
    /// As with the ANSI version, only the status and message are set on the new structure, so its
    /// officer list stays empty.
    /// </summary>
    public static implicit operator c__officers_list(c__officers_list_unicode other) {
        c__officers_list o = new c__officers_list();
        o.ws_status = (PBLong)other.ws_status;
        o.ws_message = (PBString)other.ws_message;
        return o;
    }
}
