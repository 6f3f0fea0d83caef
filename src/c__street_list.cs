/// <summary>
/// Wraps a list of c__street_details in street_det, together with ws_status and ws_message. It
/// converts to and from a three-element PBAny array whose first element is the whole nested array.
/// It mirrors c__status_types_list, so Clone, ToUnboundedAnyArray and the explicit conversion must
/// keep the same element order.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("street_list", (Sybase.PowerBuilder.PBGroupType)6, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", (string)null)]
public class c__street_list : Sybase.PowerBuilder.PBStructure {
    public override object Clone() {
        c__street_list a = (c__street_list)(object)base.Clone();
        // street_det goes through PBArray.Clone, while ws_status and ws_message are plain
        // assignments, so the copy does not take the original's array reference directly.
        a.street_det = (Sybase.PowerBuilder.PBUnboundedArray)(object)((Sybase.PowerBuilder.PBArray)street_det).Clone();
        a.ws_status = ws_status;
        a.ws_message = ws_message;
        return a;
    }
    public static explicit operator c__street_list(Sybase.PowerBuilder.PBAny v) {
        if (v.Value is Sybase.PowerBuilder.PBUnboundedArray) {
            Sybase.PowerBuilder.PBUnboundedArray a = (Sybase.PowerBuilder.PBUnboundedArray)(object)(Sybase.PowerBuilder.PBArray)v;
            c__street_list b = new c__street_list();
            // Position 1 holds the nested street array, unwrapped from its PBAny and cast back to
            // an unbounded array. Positions 2 and 3 are ws_status and ws_message.
            b.street_det = (Sybase.PowerBuilder.PBUnboundedArray)(object)(Sybase.PowerBuilder.PBArray)(Sybase.PowerBuilder.PBAny)(object)((Sybase.PowerBuilder.PBArray)a)[1];
            b.ws_status = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)(object)((Sybase.PowerBuilder.PBArray)a)[2];
            b.ws_message = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)(object)((Sybase.PowerBuilder.PBArray)a)[3];
            return b;
        }
        // When the PBAny does not hold an array, it must already hold a c__street_list; any other
        // non-null object throws InvalidCastException.
        return (c__street_list)(object)v.Value;
    }
    public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray() {
        Sybase.PowerBuilder.PBUnboundedAnyArray a = new Sybase.PowerBuilder.PBUnboundedAnyArray();
        ((Sybase.PowerBuilder.PBUnboundedArray)a).Add((object)new Sybase.PowerBuilder.PBAny((Sybase.PowerBuilder.PBArray)street_det));
        ((Sybase.PowerBuilder.PBUnboundedArray)a).Add((object)new Sybase.PowerBuilder.PBAny(ws_status));
        ((Sybase.PowerBuilder.PBUnboundedArray)a).Add((object)new Sybase.PowerBuilder.PBAny(ws_message));
        return a;
    }
    /// <summary>
    /// Declares c__street_details as the element type. Each instance starts with its own empty
    /// array.
    /// </summary>
    [Sybase.PowerBuilder.PBArrayAttribute(typeof(c__street_details))]
    public Sybase.PowerBuilder.PBUnboundedArray street_det = new Sybase.PowerBuilder.PBUnboundedArray(typeof(c__street_details));
    public Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;
    public Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;
    public c__street_list() {
    }
}
