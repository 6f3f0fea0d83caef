/// <summary>
/// Holds six string fields for one status type and converts them to and from a generic PBAny array.
/// c__status_types_list keeps these in its status_types_det array. ToUnboundedAnyArray writes the
/// fields in declaration order, and the explicit PBAny conversion reads positions 1 to 6 in that
/// same order. Adding, removing or reordering a field means editing Clone, both conversions and the
/// field list together.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("status_types_details", (Sybase.PowerBuilder.PBGroupType)6, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", (string)null)]
public class c__status_types_details : Sybase.PowerBuilder.PBStructure {
    public override object Clone() {
        // base.Clone makes the copy. The assignments below then copy each of the six field values
        // onto it.
        c__status_types_details a = (c__status_types_details)(object)base.Clone();
        a.status_code = status_code;
        a.status_name = status_name;
        a.finalised_ind = finalised_ind;
        a.letter_code = letter_code;
        a.log_letter = log_letter;
        a.resubmit_ind = resubmit_ind;
        return a;
    }
    public static explicit operator c__status_types_details(Sybase.PowerBuilder.PBAny v) {
        if (v.Value is Sybase.PowerBuilder.PBUnboundedArray) {
            Sybase.PowerBuilder.PBUnboundedArray a = (Sybase.PowerBuilder.PBUnboundedArray)(object)(Sybase.PowerBuilder.PBArray)v;
            c__status_types_details b = new c__status_types_details();
            // Positions 1 to 6 map to status_code, status_name, finalised_ind, letter_code,
            // log_letter and resubmit_ind, matching the order used in ToUnboundedAnyArray.
            b.status_code = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)(object)((Sybase.PowerBuilder.PBArray)a)[1];
            b.status_name = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)(object)((Sybase.PowerBuilder.PBArray)a)[2];
            b.finalised_ind = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)(object)((Sybase.PowerBuilder.PBArray)a)[3];
            b.letter_code = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)(object)((Sybase.PowerBuilder.PBArray)a)[4];
            b.log_letter = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)(object)((Sybase.PowerBuilder.PBArray)a)[5];
            b.resubmit_ind = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)(object)((Sybase.PowerBuilder.PBArray)a)[6];
            return b;
        }
        // When the PBAny does not hold an array, it must already hold a c__status_types_details;
        // any other non-null object makes this cast throw InvalidCastException.
        return (c__status_types_details)(object)v.Value;
    }
    public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray() {
        // Each field is wrapped in its own PBAny and appended, so element n of the result is the
        // nth declared field.
        Sybase.PowerBuilder.PBUnboundedAnyArray a = new Sybase.PowerBuilder.PBUnboundedAnyArray();
        ((Sybase.PowerBuilder.PBUnboundedArray)a).Add((object)new Sybase.PowerBuilder.PBAny(status_code));
        ((Sybase.PowerBuilder.PBUnboundedArray)a).Add((object)new Sybase.PowerBuilder.PBAny(status_name));
        ((Sybase.PowerBuilder.PBUnboundedArray)a).Add((object)new Sybase.PowerBuilder.PBAny(finalised_ind));
        ((Sybase.PowerBuilder.PBUnboundedArray)a).Add((object)new Sybase.PowerBuilder.PBAny(letter_code));
        ((Sybase.PowerBuilder.PBUnboundedArray)a).Add((object)new Sybase.PowerBuilder.PBAny(log_letter));
        ((Sybase.PowerBuilder.PBUnboundedArray)a).Add((object)new Sybase.PowerBuilder.PBAny(resubmit_ind));
        return a;
    }
    /// <summary>
    /// Every field starts at PBString.DefaultValue, so a newly built instance has a value in each
    /// slot before anything is assigned.
    /// </summary>
    public Sybase.PowerBuilder.PBString status_code = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString status_name = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString finalised_ind = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString letter_code = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString log_letter = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString resubmit_ind = Sybase.PowerBuilder.PBString.DefaultValue;
    public c__status_types_details() {
    }
}
