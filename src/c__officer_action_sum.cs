/*
 * Defines officer_action_sum, a structure holding a list of c__action_details plus a status number
 * and a message. It also converts that structure to and from PBAny values, positional any-arrays,
 * and ANSI and Unicode fixed-layout structs. The PBAny cast reads slots 1 to 3 in the order
 * ToUnboundedAnyArray writes them, so both must change together. The fixed-layout structs carry
 * only the status and message, so the list is lost on a round trip through them.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[PBGroup("officer_action_sum", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__officer_action_sum : PBStructure {
    public override object Clone() {
        c__officer_action_sum c = (c__officer_action_sum)base.Clone();
        // The copy's list is set to the result of the list's own Clone rather than to this
        // instance's list object; the status and message are then reassigned from this instance.
        c.action_det = (PBUnboundedArray)((PBArray)action_det).Clone();
        c.ws_status = ws_status;
        c.ws_message = ws_message;
        return c;
    }
    public static explicit operator c__officer_action_sum(PBAny v) {
        if (v.Value is PBUnboundedArray) {
            PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
            c__officer_action_sum o = new c__officer_action_sum();
            // PowerBuilder arrays index from 1, so slot 1 holds the whole nested list as one
            // element and slots 2 and 3 hold the status and message.
            o.action_det = (PBUnboundedArray)(PBArray)(PBAny)((PBArray)a)[1];
            o.ws_status = (PBLong)(PBAny)((PBArray)a)[2];
            o.ws_message = (PBString)(PBAny)((PBArray)a)[3];
            return o;
        }
        return (c__officer_action_sum)v.Value;
    }
    public override PBUnboundedAnyArray ToUnboundedAnyArray() {
        PBUnboundedAnyArray a = new PBUnboundedAnyArray();
        ((PBUnboundedArray)a).Add(new PBAny((PBArray)action_det));
        ((PBUnboundedArray)a).Add(new PBAny(ws_status));
        ((PBUnboundedArray)a).Add(new PBAny(ws_message));
        return a;
    }
    [PBArray(typeof(c__action_details))]
    public PBUnboundedArray action_det = new PBUnboundedArray(typeof(c__action_details));
    public PBLong ws_status = PBLong.DefaultValue;
    public PBString ws_message = PBString.DefaultValue;
}

/// <summary>
/// No CharSet is given, so the string field marshals as ANSI by default, with 1-byte packing.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__officer_action_sum_ansi {
    public int ws_status;
    public string ws_message;
    public static implicit operator c__officer_action_sum_ansi(c__officer_action_sum other) {
        return new c__officer_action_sum_ansi() {
            ws_status = (int)other.ws_status,
            ws_message = (string)other.ws_message
        };
    }
    /// <summary>
    /// The result keeps its default empty action_det list, because the struct has no field to fill
    /// it from.
    /// </summary>
    public static implicit operator c__officer_action_sum(c__officer_action_sum_ansi other) {
        c__officer_action_sum o = new c__officer_action_sum();
        o.ws_status = (PBLong)other.ws_status;
        o.ws_message = (PBString)other.ws_message;
        return o;
    }
}

[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__officer_action_sum_unicode {
    public int ws_status;
    public string ws_message;
    public static implicit operator c__officer_action_sum_unicode(c__officer_action_sum other) {
        return new c__officer_action_sum_unicode() {
            ws_status = (int)other.ws_status,
            ws_message = (string)other.ws_message
        };
    }
    public static implicit operator c__officer_action_sum(c__officer_action_sum_unicode other) {
        c__officer_action_sum o = new c__officer_action_sum();
        o.ws_status = (PBLong)other.ws_status;
        o.ws_message = (PBString)other.ws_message;
        return o;
    }
}
