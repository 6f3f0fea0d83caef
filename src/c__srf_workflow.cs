/// <summary>
/// Holds one three-field PowerBuilder structure (ws_message, ws_status, workflow_ind) and converts
/// it to and from a generic PBAny array. ToUnboundedAnyArray packs the fields in declaration order.
/// The explicit PBAny conversion reads them back from positions 1 to 3, so the two methods must
/// change together. Clone copies each field onto the base clone.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("srf_workflow", (Sybase.PowerBuilder.PBGroupType)6, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", (string)null)]
public class c__srf_workflow : Sybase.PowerBuilder.PBStructure {
    public override object Clone() {
        c__srf_workflow a = (c__srf_workflow)(object)base.Clone();
        a.ws_message = ws_message;
        a.ws_status = ws_status;
        a.workflow_ind = workflow_ind;
        return a;
    }
    public static explicit operator c__srf_workflow(Sybase.PowerBuilder.PBAny v) {
        if (v.Value is Sybase.PowerBuilder.PBUnboundedArray) {
            Sybase.PowerBuilder.PBUnboundedArray a = (Sybase.PowerBuilder.PBUnboundedArray)(object)(Sybase.PowerBuilder.PBArray)v;
            c__srf_workflow b = new c__srf_workflow();
            // Array positions start at 1 here: position 1 is ws_message, 2 is ws_status and 3 is
            // workflow_ind, the same order ToUnboundedAnyArray appends them.
            b.ws_message = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)(object)((Sybase.PowerBuilder.PBArray)a)[1];
            b.ws_status = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)(object)((Sybase.PowerBuilder.PBArray)a)[2];
            b.workflow_ind = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)(object)((Sybase.PowerBuilder.PBArray)a)[3];
            return b;
        }
        // When the PBAny does not hold an array, it must already hold this structure; the C# cast
        // throws InvalidCastException for any other non-null object.
        return (c__srf_workflow)(object)v.Value;
    }
    public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray() {
        Sybase.PowerBuilder.PBUnboundedAnyArray a = new Sybase.PowerBuilder.PBUnboundedAnyArray();
        ((Sybase.PowerBuilder.PBUnboundedArray)a).Add((object)new Sybase.PowerBuilder.PBAny(ws_message));
        ((Sybase.PowerBuilder.PBUnboundedArray)a).Add((object)new Sybase.PowerBuilder.PBAny(ws_status));
        ((Sybase.PowerBuilder.PBUnboundedArray)a).Add((object)new Sybase.PowerBuilder.PBAny(workflow_ind));
        return a;
    }
    public Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;
    public Sybase.PowerBuilder.PBString workflow_ind = Sybase.PowerBuilder.PBString.DefaultValue;
    public c__srf_workflow() {
    }
}
