/// <summary>
/// Wraps a list of c__status_types_details in status_types_det, together with ws_status and
/// ws_message. It converts to and from a three-element PBAny array. Unlike the flat structures,
/// element 1 of that array holds the whole nested array as one value. ToUnboundedAnyArray and the
/// explicit conversion must agree on that layout.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("status_types_list", (Sybase.PowerBuilder.PBGroupType)6, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", (string)null)]
public class c__status_types_list : Sybase.PowerBuilder.PBStructure {
    public override object Clone() {
        c__status_types_list a = (c__status_types_list)(object)base.Clone();
        // status_types_det goes through PBArray.Clone, while the scalar fields are plain
        // assignments. This way the copy does not take the original's array reference directly.
        a.status_types_det = (Sybase.PowerBuilder.PBUnboundedArray)(object)((Sybase.PowerBuilder.PBArray)status_types_det).Clone();
        a.ws_status = ws_status;
        a.ws_message = ws_message;
        return a;
    }
    public static explicit operator c__status_types_list(Sybase.PowerBuilder.PBAny v) {
        if (v.Value is Sybase.PowerBuilder.PBUnboundedArray) {
            Sybase.PowerBuilder.PBUnboundedArray a = (Sybase.PowerBuilder.PBUnboundedArray)(object)(Sybase.PowerBuilder.PBArray)v;
            c__status_types_list b = new c__status_types_list();
            // Position 1 is a PBAny holding the nested array, unwrapped and cast back to an
            // unbounded array. Positions 2 and 3 are ws_status and ws_message.
            b.status_types_det = (Sybase.PowerBuilder.PBUnboundedArray)(object)(Sybase.PowerBuilder.PBArray)(Sybase.PowerBuilder.PBAny)(object)((Sybase.PowerBuilder.PBArray)a)[1];
            b.ws_status = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)(object)((Sybase.PowerBuilder.PBArray)a)[2];
            b.ws_message = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)(object)((Sybase.PowerBuilder.PBArray)a)[3];
            return b;
        }
        // When the PBAny does not hold an array, it must already hold a c__status_types_list; any
        // other non-null object throws InvalidCastException.
        return (c__status_types_list)(object)v.Value;
    }
    public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray() {
        Sybase.PowerBuilder.PBUnboundedAnyArray a = new Sybase.PowerBuilder.PBUnboundedAnyArray();
        ((Sybase.PowerBuilder.PBUnboundedArray)a).Add((object)new Sybase.PowerBuilder.PBAny((Sybase.PowerBuilder.PBArray)status_types_det));
        ((Sybase.PowerBuilder.PBUnboundedArray)a).Add((object)new Sybase.PowerBuilder.PBAny(ws_status));
        ((Sybase.PowerBuilder.PBUnboundedArray)a).Add((object)new Sybase.PowerBuilder.PBAny(ws_message));
        return a;
    }
    /// <summary>
    /// Both the attribute and the constructor argument name c__status_types_details as the element
    /// type. Each instance starts with its own empty array.
    /// </summary>
    [Sybase.PowerBuilder.PBArrayAttribute(typeof(c__status_types_details))]
    public Sybase.PowerBuilder.PBUnboundedArray status_types_det = new Sybase.PowerBuilder.PBUnboundedArray(typeof(c__status_types_details));
    public Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;
    public Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;
    public c__status_types_list() {
    }
}
