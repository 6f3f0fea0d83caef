/*
 * Holds one window_type string, one init_filter_no long and fifty string slots named fld_no_01 to
 * fld_no_50 as a PowerBuilder structure. The structure moves between two forms, this object and a
 * flat any-array with 52 elements. ToUnboundedAnyArray writes the fields out in declaration order,
 * and the explicit operator from PBAny reads them back by position, from 1 for window_type to 52
 * for fld_no_50. Clone makes a copy by assigning every field onto the object that base.Clone
 * returns. Any field that is added, removed or moved must be changed in the field list, Clone, the
 * operator and ToUnboundedAnyArray together, or the array positions will no longer line up.
 */
using PowerBuilder = global::Sybase.PowerBuilder;

/// <summary>
/// Passes PBGroupType.Structure with the group name user_display, which marks this class as a
/// PowerBuilder structure type and not as an object or window.
/// </summary>
[PowerBuilder.PBGroupAttribute("user_display", PowerBuilder.PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__user_display : PowerBuilder.PBStructure
{
    /// <summary>
    /// window_type comes first in every method below and sits at array position 1. Each field
    /// starts at its type's DefaultValue, so a new instance needs no constructor body to give them
    /// values.
    /// </summary>
    public PowerBuilder.PBString window_type = PowerBuilder.PBString.DefaultValue;
    /// <summary>
    /// init_filter_no is the only PBLong field. It sits at array position 2, and the operator casts
    /// that element to PBLong and not to PBString.
    /// </summary>
    public PowerBuilder.PBLong init_filter_no = PowerBuilder.PBLong.DefaultValue;
    /// <summary>
    /// The fifty fld_no slots are all PBString and follow a fixed offset. fld_no_NN sits at array
    /// position NN + 2, so fld_no_01 is at 3, fld_no_25 is at 27 and fld_no_50 is at 52.
    /// </summary>
    public PowerBuilder.PBString fld_no_01 = PowerBuilder.PBString.DefaultValue;
    public PowerBuilder.PBString fld_no_02 = PowerBuilder.PBString.DefaultValue;
    public PowerBuilder.PBString fld_no_03 = PowerBuilder.PBString.DefaultValue;
    public PowerBuilder.PBString fld_no_04 = PowerBuilder.PBString.DefaultValue;
    public PowerBuilder.PBString fld_no_05 = PowerBuilder.PBString.DefaultValue;
    public PowerBuilder.PBString fld_no_06 = PowerBuilder.PBString.DefaultValue;
    public PowerBuilder.PBString fld_no_07 = PowerBuilder.PBString.DefaultValue;
    public PowerBuilder.PBString fld_no_08 = PowerBuilder.PBString.DefaultValue;
    public PowerBuilder.PBString fld_no_09 = PowerBuilder.PBString.DefaultValue;
    public PowerBuilder.PBString fld_no_10 = PowerBuilder.PBString.DefaultValue;
    public PowerBuilder.PBString fld_no_11 = PowerBuilder.PBString.DefaultValue;
    public PowerBuilder.PBString fld_no_12 = PowerBuilder.PBString.DefaultValue;
    public PowerBuilder.PBString fld_no_13 = PowerBuilder.PBString.DefaultValue;
    public PowerBuilder.PBString fld_no_14 = PowerBuilder.PBString.DefaultValue;
    public PowerBuilder.PBString fld_no_15 = PowerBuilder.PBString.DefaultValue;
    public PowerBuilder.PBString fld_no_16 = PowerBuilder.PBString.DefaultValue;
    public PowerBuilder.PBString fld_no_17 = PowerBuilder.PBString.DefaultValue;
    public PowerBuilder.PBString fld_no_18 = PowerBuilder.PBString.DefaultValue;
    public PowerBuilder.PBString fld_no_19 = PowerBuilder.PBString.DefaultValue;
    public PowerBuilder.PBString fld_no_20 = PowerBuilder.PBString.DefaultValue;
    public PowerBuilder.PBString fld_no_21 = PowerBuilder.PBString.DefaultValue;
    public PowerBuilder.PBString fld_no_22 = PowerBuilder.PBString.DefaultValue;
    public PowerBuilder.PBString fld_no_23 = PowerBuilder.PBString.DefaultValue;
    public PowerBuilder.PBString fld_no_24 = PowerBuilder.PBString.DefaultValue;
    public PowerBuilder.PBString fld_no_25 = PowerBuilder.PBString.DefaultValue;
    public PowerBuilder.PBString fld_no_26 = PowerBuilder.PBString.DefaultValue;
    public PowerBuilder.PBString fld_no_27 = PowerBuilder.PBString.DefaultValue;
    public PowerBuilder.PBString fld_no_28 = PowerBuilder.PBString.DefaultValue;
    public PowerBuilder.PBString fld_no_29 = PowerBuilder.PBString.DefaultValue;
    public PowerBuilder.PBString fld_no_30 = PowerBuilder.PBString.DefaultValue;
    public PowerBuilder.PBString fld_no_31 = PowerBuilder.PBString.DefaultValue;
    public PowerBuilder.PBString fld_no_32 = PowerBuilder.PBString.DefaultValue;
    public PowerBuilder.PBString fld_no_33 = PowerBuilder.PBString.DefaultValue;
    public PowerBuilder.PBString fld_no_34 = PowerBuilder.PBString.DefaultValue;
    public PowerBuilder.PBString fld_no_35 = PowerBuilder.PBString.DefaultValue;
    public PowerBuilder.PBString fld_no_36 = PowerBuilder.PBString.DefaultValue;
    public PowerBuilder.PBString fld_no_37 = PowerBuilder.PBString.DefaultValue;
    public PowerBuilder.PBString fld_no_38 = PowerBuilder.PBString.DefaultValue;
    public PowerBuilder.PBString fld_no_39 = PowerBuilder.PBString.DefaultValue;
    public PowerBuilder.PBString fld_no_40 = PowerBuilder.PBString.DefaultValue;
    public PowerBuilder.PBString fld_no_41 = PowerBuilder.PBString.DefaultValue;
    public PowerBuilder.PBString fld_no_42 = PowerBuilder.PBString.DefaultValue;
    public PowerBuilder.PBString fld_no_43 = PowerBuilder.PBString.DefaultValue;
    public PowerBuilder.PBString fld_no_44 = PowerBuilder.PBString.DefaultValue;
    public PowerBuilder.PBString fld_no_45 = PowerBuilder.PBString.DefaultValue;
    public PowerBuilder.PBString fld_no_46 = PowerBuilder.PBString.DefaultValue;
    public PowerBuilder.PBString fld_no_47 = PowerBuilder.PBString.DefaultValue;
    public PowerBuilder.PBString fld_no_48 = PowerBuilder.PBString.DefaultValue;
    public PowerBuilder.PBString fld_no_49 = PowerBuilder.PBString.DefaultValue;
    public PowerBuilder.PBString fld_no_50 = PowerBuilder.PBString.DefaultValue;

    /// <summary>
    /// Builds the copy in two steps. base.Clone first creates the instance, then each of the 52
    /// fields is assigned from this object one by one. A field left out of this list gets only what
    /// base.Clone gave it.
    /// </summary>
    public override object Clone()
    {
        // The cast assumes base.Clone returns an object whose runtime type is c__user_display.
        c__user_display clone = (c__user_display)base.Clone();
        clone.window_type = this.window_type;
        clone.init_filter_no = this.init_filter_no;
        // From here on, the fld_no slots are assigned in numeric order. The order itself does not
        // matter here, because each line is independent, but keeping it makes a missing slot easy
        // to spot.
        clone.fld_no_01 = this.fld_no_01;
        clone.fld_no_02 = this.fld_no_02;
        clone.fld_no_03 = this.fld_no_03;
        clone.fld_no_04 = this.fld_no_04;
        clone.fld_no_05 = this.fld_no_05;
        clone.fld_no_06 = this.fld_no_06;
        clone.fld_no_07 = this.fld_no_07;
        clone.fld_no_08 = this.fld_no_08;
        clone.fld_no_09 = this.fld_no_09;
        clone.fld_no_10 = this.fld_no_10;
        clone.fld_no_11 = this.fld_no_11;
        clone.fld_no_12 = this.fld_no_12;
        clone.fld_no_13 = this.fld_no_13;
        clone.fld_no_14 = this.fld_no_14;
        clone.fld_no_15 = this.fld_no_15;
        clone.fld_no_16 = this.fld_no_16;
        clone.fld_no_17 = this.fld_no_17;
        clone.fld_no_18 = this.fld_no_18;
        clone.fld_no_19 = this.fld_no_19;
        clone.fld_no_20 = this.fld_no_20;
        clone.fld_no_21 = this.fld_no_21;
        clone.fld_no_22 = this.fld_no_22;
        clone.fld_no_23 = this.fld_no_23;
        clone.fld_no_24 = this.fld_no_24;
        clone.fld_no_25 = this.fld_no_25;
        clone.fld_no_26 = this.fld_no_26;
        clone.fld_no_27 = this.fld_no_27;
        clone.fld_no_28 = this.fld_no_28;
        clone.fld_no_29 = this.fld_no_29;
        clone.fld_no_30 = this.fld_no_30;
        clone.fld_no_31 = this.fld_no_31;
        clone.fld_no_32 = this.fld_no_32;
        clone.fld_no_33 = this.fld_no_33;
        clone.fld_no_34 = this.fld_no_34;
        clone.fld_no_35 = this.fld_no_35;
        clone.fld_no_36 = this.fld_no_36;
        clone.fld_no_37 = this.fld_no_37;
        clone.fld_no_38 = this.fld_no_38;
        clone.fld_no_39 = this.fld_no_39;
        clone.fld_no_40 = this.fld_no_40;
        clone.fld_no_41 = this.fld_no_41;
        clone.fld_no_42 = this.fld_no_42;
        clone.fld_no_43 = this.fld_no_43;
        clone.fld_no_44 = this.fld_no_44;
        clone.fld_no_45 = this.fld_no_45;
        clone.fld_no_46 = this.fld_no_46;
        clone.fld_no_47 = this.fld_no_47;
        clone.fld_no_48 = this.fld_no_48;
        clone.fld_no_49 = this.fld_no_49;
        // Last of the 52 assignments. The clone is complete only once this line has run.
        clone.fld_no_50 = this.fld_no_50;
        return clone;
    }

    /// <summary>
    /// Empty on purpose: every field already has its DefaultValue through its initializer. The
    /// explicit operator calls this constructor before it overwrites each field.
    /// </summary>
    public c__user_display()
    {
    }

    /// <summary>
    /// Turns a PBAny back into the structure in one of two ways. If the wrapped value is an
    /// unbounded array, a new instance is filled from positions 1 through 52. Otherwise the wrapped
    /// value is taken to be a c__user_display already and is cast and returned as it is.
    /// </summary>
    public static explicit operator c__user_display(PowerBuilder.PBAny v)
    {
        // Picks the path: only an unbounded array is unpacked field by field. Any other wrapped
        // value goes to the direct cast below.
        if (v.Value is PowerBuilder.PBUnboundedArray)
        {
            // Reaches the unbounded array by going through PBArray first, then down to
            // PBUnboundedArray.
            PowerBuilder.PBUnboundedArray ary = (PowerBuilder.PBUnboundedArray)(PowerBuilder.PBArray)v;
            // A fresh instance is filled, so the array's contents are copied into new field
            // assignments and the array is not kept.
            c__user_display ret = new c__user_display();
            // Indexing starts at 1: ary[1] is read as window_type, which matches the first Add in
            // ToUnboundedAnyArray. Each element is first cast to PBAny and then to the field's own
            // type.
            ret.window_type = (PowerBuilder.PBString)(PowerBuilder.PBAny)ary[1];
            // Position 2 is cast to PBLong, because init_filter_no is the only non-string field.
            ret.init_filter_no = (PowerBuilder.PBLong)(PowerBuilder.PBAny)ary[2];
            // From here each fld_no_NN reads ary[NN + 2]. For example, fld_no_01 reads ary[3] and
            // fld_no_10 reads ary[12].
            ret.fld_no_01 = (PowerBuilder.PBString)(PowerBuilder.PBAny)ary[3];
            ret.fld_no_02 = (PowerBuilder.PBString)(PowerBuilder.PBAny)ary[4];
            ret.fld_no_03 = (PowerBuilder.PBString)(PowerBuilder.PBAny)ary[5];
            ret.fld_no_04 = (PowerBuilder.PBString)(PowerBuilder.PBAny)ary[6];
            ret.fld_no_05 = (PowerBuilder.PBString)(PowerBuilder.PBAny)ary[7];
            ret.fld_no_06 = (PowerBuilder.PBString)(PowerBuilder.PBAny)ary[8];
            ret.fld_no_07 = (PowerBuilder.PBString)(PowerBuilder.PBAny)ary[9];
            ret.fld_no_08 = (PowerBuilder.PBString)(PowerBuilder.PBAny)ary[10];
            ret.fld_no_09 = (PowerBuilder.PBString)(PowerBuilder.PBAny)ary[11];
            ret.fld_no_10 = (PowerBuilder.PBString)(PowerBuilder.PBAny)ary[12];
            ret.fld_no_11 = (PowerBuilder.PBString)(PowerBuilder.PBAny)ary[13];
            ret.fld_no_12 = (PowerBuilder.PBString)(PowerBuilder.PBAny)ary[14];
            ret.fld_no_13 = (PowerBuilder.PBString)(PowerBuilder.PBAny)ary[15];
            ret.fld_no_14 = (PowerBuilder.PBString)(PowerBuilder.PBAny)ary[16];
            ret.fld_no_15 = (PowerBuilder.PBString)(PowerBuilder.PBAny)ary[17];
            ret.fld_no_16 = (PowerBuilder.PBString)(PowerBuilder.PBAny)ary[18];
            ret.fld_no_17 = (PowerBuilder.PBString)(PowerBuilder.PBAny)ary[19];
            ret.fld_no_18 = (PowerBuilder.PBString)(PowerBuilder.PBAny)ary[20];
            ret.fld_no_19 = (PowerBuilder.PBString)(PowerBuilder.PBAny)ary[21];
            ret.fld_no_20 = (PowerBuilder.PBString)(PowerBuilder.PBAny)ary[22];
            ret.fld_no_21 = (PowerBuilder.PBString)(PowerBuilder.PBAny)ary[23];
            ret.fld_no_22 = (PowerBuilder.PBString)(PowerBuilder.PBAny)ary[24];
            ret.fld_no_23 = (PowerBuilder.PBString)(PowerBuilder.PBAny)ary[25];
            ret.fld_no_24 = (PowerBuilder.PBString)(PowerBuilder.PBAny)ary[26];
            ret.fld_no_25 = (PowerBuilder.PBString)(PowerBuilder.PBAny)ary[27];
            ret.fld_no_26 = (PowerBuilder.PBString)(PowerBuilder.PBAny)ary[28];
            ret.fld_no_27 = (PowerBuilder.PBString)(PowerBuilder.PBAny)ary[29];
            ret.fld_no_28 = (PowerBuilder.PBString)(PowerBuilder.PBAny)ary[30];
            ret.fld_no_29 = (PowerBuilder.PBString)(PowerBuilder.PBAny)ary[31];
            ret.fld_no_30 = (PowerBuilder.PBString)(PowerBuilder.PBAny)ary[32];
            ret.fld_no_31 = (PowerBuilder.PBString)(PowerBuilder.PBAny)ary[33];
            ret.fld_no_32 = (PowerBuilder.PBString)(PowerBuilder.PBAny)ary[34];
            ret.fld_no_33 = (PowerBuilder.PBString)(PowerBuilder.PBAny)ary[35];
            ret.fld_no_34 = (PowerBuilder.PBString)(PowerBuilder.PBAny)ary[36];
            ret.fld_no_35 = (PowerBuilder.PBString)(PowerBuilder.PBAny)ary[37];
            ret.fld_no_36 = (PowerBuilder.PBString)(PowerBuilder.PBAny)ary[38];
            ret.fld_no_37 = (PowerBuilder.PBString)(PowerBuilder.PBAny)ary[39];
            ret.fld_no_38 = (PowerBuilder.PBString)(PowerBuilder.PBAny)ary[40];
            ret.fld_no_39 = (PowerBuilder.PBString)(PowerBuilder.PBAny)ary[41];
            ret.fld_no_40 = (PowerBuilder.PBString)(PowerBuilder.PBAny)ary[42];
            ret.fld_no_41 = (PowerBuilder.PBString)(PowerBuilder.PBAny)ary[43];
            ret.fld_no_42 = (PowerBuilder.PBString)(PowerBuilder.PBAny)ary[44];
            ret.fld_no_43 = (PowerBuilder.PBString)(PowerBuilder.PBAny)ary[45];
            ret.fld_no_44 = (PowerBuilder.PBString)(PowerBuilder.PBAny)ary[46];
            ret.fld_no_45 = (PowerBuilder.PBString)(PowerBuilder.PBAny)ary[47];
            ret.fld_no_46 = (PowerBuilder.PBString)(PowerBuilder.PBAny)ary[48];
            ret.fld_no_47 = (PowerBuilder.PBString)(PowerBuilder.PBAny)ary[49];
            ret.fld_no_48 = (PowerBuilder.PBString)(PowerBuilder.PBAny)ary[50];
            ret.fld_no_49 = (PowerBuilder.PBString)(PowerBuilder.PBAny)ary[51];
            // The highest index read is 52, so the array must hold at least 52 elements in the
            // order ToUnboundedAnyArray writes them.
            ret.fld_no_50 = (PowerBuilder.PBString)(PowerBuilder.PBAny)ary[52];
            // Returns the newly filled instance. Every field has been set from the array, so none
            // keeps its DefaultValue.
            return ret;
        }
        else
        {
            // The wrapped value is cast straight to c__user_display, so the same object is
            // returned and no copy is made.
            return (c__user_display)v.Value;
        }
    }

    /// <summary>
    /// Flattens the structure into a new any-array with 52 elements, one per field in declaration
    /// order. Each field is wrapped in its own PBAny. The explicit operator reads window_type from
    /// index 1, so the order of these Add calls sets the positions it expects.
    /// </summary>
    public override PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        // A new array is made on each call, so callers can change the result without touching this
        // instance.
        PowerBuilder.PBUnboundedAnyArray ary = new PowerBuilder.PBUnboundedAnyArray();
        // The first Add gives window_type position 1.
        ary.Add(new PowerBuilder.PBAny(this.window_type));
        // init_filter_no goes second as a PBLong, which matches the PBLong cast at index 2 in the
        // operator.
        ary.Add(new PowerBuilder.PBAny(this.init_filter_no));
        // fld_no_01 takes position 3, and each later slot follows in numeric order.
        ary.Add(new PowerBuilder.PBAny(this.fld_no_01));
        ary.Add(new PowerBuilder.PBAny(this.fld_no_02));
        ary.Add(new PowerBuilder.PBAny(this.fld_no_03));
        ary.Add(new PowerBuilder.PBAny(this.fld_no_04));
        ary.Add(new PowerBuilder.PBAny(this.fld_no_05));
        ary.Add(new PowerBuilder.PBAny(this.fld_no_06));
        ary.Add(new PowerBuilder.PBAny(this.fld_no_07));
        ary.Add(new PowerBuilder.PBAny(this.fld_no_08));
        ary.Add(new PowerBuilder.PBAny(this.fld_no_09));
        ary.Add(new PowerBuilder.PBAny(this.fld_no_10));
        ary.Add(new PowerBuilder.PBAny(this.fld_no_11));
        ary.Add(new PowerBuilder.PBAny(this.fld_no_12));
        ary.Add(new PowerBuilder.PBAny(this.fld_no_13));
        ary.Add(new PowerBuilder.PBAny(this.fld_no_14));
        ary.Add(new PowerBuilder.PBAny(this.fld_no_15));
        ary.Add(new PowerBuilder.PBAny(this.fld_no_16));
        ary.Add(new PowerBuilder.PBAny(this.fld_no_17));
        ary.Add(new PowerBuilder.PBAny(this.fld_no_18));
        ary.Add(new PowerBuilder.PBAny(this.fld_no_19));
        ary.Add(new PowerBuilder.PBAny(this.fld_no_20));
        ary.Add(new PowerBuilder.PBAny(this.fld_no_21));
        ary.Add(new PowerBuilder.PBAny(this.fld_no_22));
        ary.Add(new PowerBuilder.PBAny(this.fld_no_23));
        ary.Add(new PowerBuilder.PBAny(this.fld_no_24));
        ary.Add(new PowerBuilder.PBAny(this.fld_no_25));
        ary.Add(new PowerBuilder.PBAny(this.fld_no_26));
        ary.Add(new PowerBuilder.PBAny(this.fld_no_27));
        ary.Add(new PowerBuilder.PBAny(this.fld_no_28));
        ary.Add(new PowerBuilder.PBAny(this.fld_no_29));
        ary.Add(new PowerBuilder.PBAny(this.fld_no_30));
        ary.Add(new PowerBuilder.PBAny(this.fld_no_31));
        ary.Add(new PowerBuilder.PBAny(this.fld_no_32));
        ary.Add(new PowerBuilder.PBAny(this.fld_no_33));
        ary.Add(new PowerBuilder.PBAny(this.fld_no_34));
        ary.Add(new PowerBuilder.PBAny(this.fld_no_35));
        ary.Add(new PowerBuilder.PBAny(this.fld_no_36));
        ary.Add(new PowerBuilder.PBAny(this.fld_no_37));
        ary.Add(new PowerBuilder.PBAny(this.fld_no_38));
        ary.Add(new PowerBuilder.PBAny(this.fld_no_39));
        ary.Add(new PowerBuilder.PBAny(this.fld_no_40));
        ary.Add(new PowerBuilder.PBAny(this.fld_no_41));
        ary.Add(new PowerBuilder.PBAny(this.fld_no_42));
        ary.Add(new PowerBuilder.PBAny(this.fld_no_43));
        ary.Add(new PowerBuilder.PBAny(this.fld_no_44));
        ary.Add(new PowerBuilder.PBAny(this.fld_no_45));
        ary.Add(new PowerBuilder.PBAny(this.fld_no_46));
        ary.Add(new PowerBuilder.PBAny(this.fld_no_47));
        ary.Add(new PowerBuilder.PBAny(this.fld_no_48));
        ary.Add(new PowerBuilder.PBAny(this.fld_no_49));
        // fld_no_50 is the 52nd and last element, which matches the highest index the operator
        // reads.
        ary.Add(new PowerBuilder.PBAny(this.fld_no_50));
        // Returns the full array of 52 elements. It round-trips through the explicit operator back
        // to an instance with the same field values.
        return ary;
    }
}
