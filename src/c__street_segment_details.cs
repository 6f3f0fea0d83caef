/// <summary>
/// Holds one street segment in fourteen fields: a decimal street_id, string codes, four long
/// house-number range bounds and melway_map and melway_ref. It converts these to and from a generic
/// PBAny array. ToUnboundedAnyArray writes the fields in declaration order, and the explicit
/// conversion reads positions 1 to 14 in that same order with the matching PowerBuilder type at
/// each position. Clone, both conversions and the field list must change together. Otherwise values
/// land in the wrong field or fail their cast.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("street_segment_details", (Sybase.PowerBuilder.PBGroupType)6, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", (string)null)]
public class c__street_segment_details : Sybase.PowerBuilder.PBStructure {
    public override object Clone() {
        // base.Clone makes the copy. Each of the fourteen fields is then assigned onto it, in the
        // same order as the fields are declared.
        c__street_segment_details a = (c__street_segment_details)(object)base.Clone();
        a.street_id = street_id;
        a.street_code = street_code;
        a.type_code = type_code;
        a.locality_code = locality_code;
        a.range_odd_low = range_odd_low;
        a.range_odd_high = range_odd_high;
        a.range_even_low = range_even_low;
        a.range_even_high = range_even_high;
        a.municipality_code = municipality_code;
        a.melway_map = melway_map;
        a.melway_ref = melway_ref;
        a.group_code = group_code;
        a.road_type_code = road_type_code;
        a.road_resp_code = road_resp_code;
        return a;
    }
    public static explicit operator c__street_segment_details(Sybase.PowerBuilder.PBAny v) {
        if (v.Value is Sybase.PowerBuilder.PBUnboundedArray) {
            Sybase.PowerBuilder.PBUnboundedArray a = (Sybase.PowerBuilder.PBUnboundedArray)(object)(Sybase.PowerBuilder.PBArray)v;
            c__street_segment_details b = new c__street_segment_details();
            // Position 1 is street_id and is cast to PBDecimal, unlike the string and long
            // positions that follow. A string stored at this position would not fit that cast.
            b.street_id = (Sybase.PowerBuilder.PBDecimal)(Sybase.PowerBuilder.PBAny)(object)((Sybase.PowerBuilder.PBArray)a)[1];
            // Positions 2 to 4 are street_code, type_code and locality_code, all read as PBString.
            b.street_code = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)(object)((Sybase.PowerBuilder.PBArray)a)[2];
            b.type_code = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)(object)((Sybase.PowerBuilder.PBArray)a)[3];
            b.locality_code = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)(object)((Sybase.PowerBuilder.PBArray)a)[4];
            // Positions 5 to 8 hold the range bounds as PBLong in a fixed order: odd low, odd
            // high, even low, even high. For example, [5]=1 and [6]=49 give range_odd_low 1 and
            // range_odd_high 49. Swapping two of these positions swaps the bounds without any
            // error.
            b.range_odd_low = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)(object)((Sybase.PowerBuilder.PBArray)a)[5];
            b.range_odd_high = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)(object)((Sybase.PowerBuilder.PBArray)a)[6];
            b.range_even_low = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)(object)((Sybase.PowerBuilder.PBArray)a)[7];
            b.range_even_high = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)(object)((Sybase.PowerBuilder.PBArray)a)[8];
            // Positions 9 to 14 are municipality_code, melway_map, melway_ref, group_code,
            // road_type_code and road_resp_code, all read as PBString.
            b.municipality_code = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)(object)((Sybase.PowerBuilder.PBArray)a)[9];
            b.melway_map = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)(object)((Sybase.PowerBuilder.PBArray)a)[10];
            b.melway_ref = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)(object)((Sybase.PowerBuilder.PBArray)a)[11];
            b.group_code = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)(object)((Sybase.PowerBuilder.PBArray)a)[12];
            b.road_type_code = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)(object)((Sybase.PowerBuilder.PBArray)a)[13];
            b.road_resp_code = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)(object)((Sybase.PowerBuilder.PBArray)a)[14];
            return b;
        }
        // When the PBAny does not hold an array, it must already hold a c__street_segment_details;
        // any other non-null object throws InvalidCastException.
        return (c__street_segment_details)(object)v.Value;
    }
    public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray() {
        // Each field is wrapped in its own PBAny and appended in declaration order. So element 1
        // is street_id, elements 5 to 8 are the four range bounds and element 14 is
        // road_resp_code, exactly the positions the explicit conversion reads.
        Sybase.PowerBuilder.PBUnboundedAnyArray a = new Sybase.PowerBuilder.PBUnboundedAnyArray();
        ((Sybase.PowerBuilder.PBUnboundedArray)a).Add((object)new Sybase.PowerBuilder.PBAny(street_id));
        ((Sybase.PowerBuilder.PBUnboundedArray)a).Add((object)new Sybase.PowerBuilder.PBAny(street_code));
        ((Sybase.PowerBuilder.PBUnboundedArray)a).Add((object)new Sybase.PowerBuilder.PBAny(type_code));
        ((Sybase.PowerBuilder.PBUnboundedArray)a).Add((object)new Sybase.PowerBuilder.PBAny(locality_code));
        ((Sybase.PowerBuilder.PBUnboundedArray)a).Add((object)new Sybase.PowerBuilder.PBAny(range_odd_low));
        ((Sybase.PowerBuilder.PBUnboundedArray)a).Add((object)new Sybase.PowerBuilder.PBAny(range_odd_high));
        ((Sybase.PowerBuilder.PBUnboundedArray)a).Add((object)new Sybase.PowerBuilder.PBAny(range_even_low));
        ((Sybase.PowerBuilder.PBUnboundedArray)a).Add((object)new Sybase.PowerBuilder.PBAny(range_even_high));
        ((Sybase.PowerBuilder.PBUnboundedArray)a).Add((object)new Sybase.PowerBuilder.PBAny(municipality_code));
        ((Sybase.PowerBuilder.PBUnboundedArray)a).Add((object)new Sybase.PowerBuilder.PBAny(melway_map));
        ((Sybase.PowerBuilder.PBUnboundedArray)a).Add((object)new Sybase.PowerBuilder.PBAny(melway_ref));
        ((Sybase.PowerBuilder.PBUnboundedArray)a).Add((object)new Sybase.PowerBuilder.PBAny(group_code));
        ((Sybase.PowerBuilder.PBUnboundedArray)a).Add((object)new Sybase.PowerBuilder.PBAny(road_type_code));
        ((Sybase.PowerBuilder.PBUnboundedArray)a).Add((object)new Sybase.PowerBuilder.PBAny(road_resp_code));
        return a;
    }
    /// <summary>
    /// street_id is the only field built explicitly, as a PBDecimal holding zero, rather than taken
    /// from a DefaultValue.
    /// </summary>
    public Sybase.PowerBuilder.PBDecimal street_id = new Sybase.PowerBuilder.PBDecimal(new decimal(0));
    public Sybase.PowerBuilder.PBString street_code = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString type_code = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString locality_code = Sybase.PowerBuilder.PBString.DefaultValue;
    /// <summary>
    /// The four range bounds start at PBLong.DefaultValue. The code here sets no rule that a low
    /// bound must not exceed its high bound.
    /// </summary>
    public Sybase.PowerBuilder.PBLong range_odd_low = Sybase.PowerBuilder.PBLong.DefaultValue;
    public Sybase.PowerBuilder.PBLong range_odd_high = Sybase.PowerBuilder.PBLong.DefaultValue;
    public Sybase.PowerBuilder.PBLong range_even_low = Sybase.PowerBuilder.PBLong.DefaultValue;
    public Sybase.PowerBuilder.PBLong range_even_high = Sybase.PowerBuilder.PBLong.DefaultValue;
    /// <summary>
    /// The remaining string codes start at PBString.DefaultValue until they are assigned.
    /// </summary>
    public Sybase.PowerBuilder.PBString municipality_code = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString melway_map = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString melway_ref = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString group_code = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString road_type_code = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString road_resp_code = Sybase.PowerBuilder.PBString.DefaultValue;
    public c__street_segment_details() {
    }
}
