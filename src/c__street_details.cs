/// <summary>
/// Holds one street as street_code and street_name and converts it to and from a generic PBAny
/// array. ToUnboundedAnyArray writes code then name, and the explicit conversion reads positions 1
/// and 2 in that order. c__street_list stores these structures in street_det.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("street_details", (Sybase.PowerBuilder.PBGroupType)6, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", (string)null)]
public class c__street_details : Sybase.PowerBuilder.PBStructure {
    public override object Clone() {
        c__street_details a = (c__street_details)(object)base.Clone();
        a.street_code = street_code;
        a.street_name = street_name;
        return a;
    }
    public static explicit operator c__street_details(Sybase.PowerBuilder.PBAny v) {
        if (v.Value is Sybase.PowerBuilder.PBUnboundedArray) {
            Sybase.PowerBuilder.PBUnboundedArray a = (Sybase.PowerBuilder.PBUnboundedArray)(object)(Sybase.PowerBuilder.PBArray)v;
            c__street_details b = new c__street_details();
            // Position 1 is street_code and position 2 is street_name, as appended by
            // ToUnboundedAnyArray.
            b.street_code = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)(object)((Sybase.PowerBuilder.PBArray)a)[1];
            b.street_name = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)(object)((Sybase.PowerBuilder.PBArray)a)[2];
            return b;
        }
        // When the PBAny does not hold an array, it must already hold a c__street_details; any
        // other non-null object throws InvalidCastException.
        return (c__street_details)(object)v.Value;
    }
    public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray() {
        Sybase.PowerBuilder.PBUnboundedAnyArray a = new Sybase.PowerBuilder.PBUnboundedAnyArray();
        ((Sybase.PowerBuilder.PBUnboundedArray)a).Add((object)new Sybase.PowerBuilder.PBAny(street_code));
        ((Sybase.PowerBuilder.PBUnboundedArray)a).Add((object)new Sybase.PowerBuilder.PBAny(street_name));
        return a;
    }
    /// <summary>
    /// Both fields start at PBString.DefaultValue until they are assigned.
    /// </summary>
    public Sybase.PowerBuilder.PBString street_code = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString street_name = Sybase.PowerBuilder.PBString.DefaultValue;
    public c__street_details() {
    }
}
