/*
 * Maps a PowerBuilder structure onto a C# class that holds one long counter, one description
 * string and thirty numbered pairs of strings, each pair a text value and a data value. Clone
 * copies every field onto the result of the base clone. The explicit conversion from PBAny
 * rebuilds an instance from a flat unbounded array, or unwraps one already held.
 * ToUnboundedAnyArray flattens an instance back into such an array. The conversion and
 * ToUnboundedAnyArray depend on one fixed order: counter, description, then each pair's text
 * before its data. That order matches the field declarations, so all three members must change
 * together.
 */
using Sybase.PowerBuilder;


/// <summary>
/// Registers the class with the PowerBuilder runtime as a Structure-type group named
/// attrib_det_details, which is how the runtime links this class to the structure it stands for.
/// </summary>
[PBGroup("attrib_det_details",PBGroupType.Structure,@"c:\devt\elrilin\belnenor\talrotec.pbl",null)]
public class c__attrib_det_details : PBStructure
{
	
	
	/// <summary>
	/// Produces a copy whose 62 fields match this instance. It starts from the base copy and then
	/// assigns each declared field explicitly.
	/// </summary>
	public override object Clone()
	{
		// The base result is cast to this type so the declared fields can be set on it. This
		// assumes base.Clone returns an object of the runtime type, which here is
		// c__attrib_det_details.
		c__attrib_det_details item = (c__attrib_det_details) base.Clone();
		// The counter comes first, then the description, then the thirty pairs in order. The
		// assignment order has no effect on the result but mirrors the layout used by the array
		// conversions.
		item.attrib_ctr = this.attrib_ctr;
		item.desc_txt = this.desc_txt;
		// Each pair copies its text field and then its data field. A pair left out here would keep
		// whatever value the base copy gave it.
		item.fld_01_txt = this.fld_01_txt;
		item.fld_01_data = this.fld_01_data;
		item.fld_02_txt = this.fld_02_txt;
		item.fld_02_data = this.fld_02_data;
		item.fld_03_txt = this.fld_03_txt;
		item.fld_03_data = this.fld_03_data;
		item.fld_04_txt = this.fld_04_txt;
		item.fld_04_data = this.fld_04_data;
		item.fld_05_txt = this.fld_05_txt;
		item.fld_05_data = this.fld_05_data;
		item.fld_06_txt = this.fld_06_txt;
		item.fld_06_data = this.fld_06_data;
		item.fld_07_txt = this.fld_07_txt;
		item.fld_07_data = this.fld_07_data;
		item.fld_08_txt = this.fld_08_txt;
		item.fld_08_data = this.fld_08_data;
		item.fld_09_txt = this.fld_09_txt;
		item.fld_09_data = this.fld_09_data;
		item.fld_10_txt = this.fld_10_txt;
		item.fld_10_data = this.fld_10_data;
		item.fld_11_txt = this.fld_11_txt;
		item.fld_11_data = this.fld_11_data;
		item.fld_12_txt = this.fld_12_txt;
		item.fld_12_data = this.fld_12_data;
		item.fld_13_txt = this.fld_13_txt;
		item.fld_13_data = this.fld_13_data;
		item.fld_14_txt = this.fld_14_txt;
		item.fld_14_data = this.fld_14_data;
		item.fld_15_txt = this.fld_15_txt;
		item.fld_15_data = this.fld_15_data;
		item.fld_16_txt = this.fld_16_txt;
		item.fld_16_data = this.fld_16_data;
		item.fld_17_txt = this.fld_17_txt;
		item.fld_17_data = this.fld_17_data;
		item.fld_18_txt = this.fld_18_txt;
		item.fld_18_data = this.fld_18_data;
		item.fld_19_txt = this.fld_19_txt;
		item.fld_19_data = this.fld_19_data;
		item.fld_20_txt = this.fld_20_txt;
		item.fld_20_data = this.fld_20_data;
		item.fld_21_txt = this.fld_21_txt;
		item.fld_21_data = this.fld_21_data;
		item.fld_22_txt = this.fld_22_txt;
		item.fld_22_data = this.fld_22_data;
		item.fld_23_txt = this.fld_23_txt;
		item.fld_23_data = this.fld_23_data;
		item.fld_24_txt = this.fld_24_txt;
		item.fld_24_data = this.fld_24_data;
		item.fld_25_txt = this.fld_25_txt;
		item.fld_25_data = this.fld_25_data;
		item.fld_26_txt = this.fld_26_txt;
		item.fld_26_data = this.fld_26_data;
		item.fld_27_txt = this.fld_27_txt;
		item.fld_27_data = this.fld_27_data;
		item.fld_28_txt = this.fld_28_txt;
		item.fld_28_data = this.fld_28_data;
		item.fld_29_txt = this.fld_29_txt;
		item.fld_29_data = this.fld_29_data;
		item.fld_30_txt = this.fld_30_txt;
		item.fld_30_data = this.fld_30_data;
		// The copy is returned as object to satisfy the override, so callers cast it back to this
		// type.
		return item;
	}
	
	/// <summary>
	/// Converts a PBAny into this structure. An unbounded array is read field by field, and any
	/// other value is treated as an instance to unwrap.
	/// </summary>
	public static explicit operator c__attrib_det_details(PBAny v)
	{
		// The array form is what ToUnboundedAnyArray produces, so the two together give a round
		// trip through a generic array.
		if(v.Value is PBUnboundedArray)
		{
			// The value is cast to PBArray first and then narrowed to PBUnboundedArray. The
			// element reads below cast back to PBArray to use its indexer.
			PBUnboundedArray arr = (PBUnboundedArray)(PBArray) v;
			// A new instance is filled from the array. None of its fields keep their default
			// value, because all 62 positions are read.
			c__attrib_det_details ret = new c__attrib_det_details();
			// Positions start at 1, not 0. Position 1 holds the counter, and its element is
			// converted through PBAny to PBLong.
			ret.attrib_ctr = (PBLong)(PBAny)((PBArray)arr)[1];
			// Position 2 holds the description, converted through PBAny to PBString like every
			// later position.
			ret.desc_txt = (PBString)(PBAny)((PBArray)arr)[2];
			// Pair n takes its text from position 2n+1 and its data from position 2n+2. For
			// example, pair 1 uses positions 3 and 4, and pair 12 uses positions 25 and 26.
			ret.fld_01_txt = (PBString)(PBAny)((PBArray)arr)[3];
			ret.fld_01_data = (PBString)(PBAny)((PBArray)arr)[4];
			ret.fld_02_txt = (PBString)(PBAny)((PBArray)arr)[5];
			ret.fld_02_data = (PBString)(PBAny)((PBArray)arr)[6];
			ret.fld_03_txt = (PBString)(PBAny)((PBArray)arr)[7];
			ret.fld_03_data = (PBString)(PBAny)((PBArray)arr)[8];
			ret.fld_04_txt = (PBString)(PBAny)((PBArray)arr)[9];
			ret.fld_04_data = (PBString)(PBAny)((PBArray)arr)[10];
			ret.fld_05_txt = (PBString)(PBAny)((PBArray)arr)[11];
			ret.fld_05_data = (PBString)(PBAny)((PBArray)arr)[12];
			ret.fld_06_txt = (PBString)(PBAny)((PBArray)arr)[13];
			ret.fld_06_data = (PBString)(PBAny)((PBArray)arr)[14];
			ret.fld_07_txt = (PBString)(PBAny)((PBArray)arr)[15];
			ret.fld_07_data = (PBString)(PBAny)((PBArray)arr)[16];
			ret.fld_08_txt = (PBString)(PBAny)((PBArray)arr)[17];
			ret.fld_08_data = (PBString)(PBAny)((PBArray)arr)[18];
			ret.fld_09_txt = (PBString)(PBAny)((PBArray)arr)[19];
			ret.fld_09_data = (PBString)(PBAny)((PBArray)arr)[20];
			ret.fld_10_txt = (PBString)(PBAny)((PBArray)arr)[21];
			ret.fld_10_data = (PBString)(PBAny)((PBArray)arr)[22];
			ret.fld_11_txt = (PBString)(PBAny)((PBArray)arr)[23];
			ret.fld_11_data = (PBString)(PBAny)((PBArray)arr)[24];
			ret.fld_12_txt = (PBString)(PBAny)((PBArray)arr)[25];
			ret.fld_12_data = (PBString)(PBAny)((PBArray)arr)[26];
			ret.fld_13_txt = (PBString)(PBAny)((PBArray)arr)[27];
			ret.fld_13_data = (PBString)(PBAny)((PBArray)arr)[28];
			ret.fld_14_txt = (PBString)(PBAny)((PBArray)arr)[29];
			ret.fld_14_data = (PBString)(PBAny)((PBArray)arr)[30];
			ret.fld_15_txt = (PBString)(PBAny)((PBArray)arr)[31];
			ret.fld_15_data = (PBString)(PBAny)((PBArray)arr)[32];
			ret.fld_16_txt = (PBString)(PBAny)((PBArray)arr)[33];
			ret.fld_16_data = (PBString)(PBAny)((PBArray)arr)[34];
			ret.fld_17_txt = (PBString)(PBAny)((PBArray)arr)[35];
			ret.fld_17_data = (PBString)(PBAny)((PBArray)arr)[36];
			ret.fld_18_txt = (PBString)(PBAny)((PBArray)arr)[37];
			ret.fld_18_data = (PBString)(PBAny)((PBArray)arr)[38];
			ret.fld_19_txt = (PBString)(PBAny)((PBArray)arr)[39];
			ret.fld_19_data = (PBString)(PBAny)((PBArray)arr)[40];
			ret.fld_20_txt = (PBString)(PBAny)((PBArray)arr)[41];
			ret.fld_20_data = (PBString)(PBAny)((PBArray)arr)[42];
			ret.fld_21_txt = (PBString)(PBAny)((PBArray)arr)[43];
			ret.fld_21_data = (PBString)(PBAny)((PBArray)arr)[44];
			ret.fld_22_txt = (PBString)(PBAny)((PBArray)arr)[45];
			ret.fld_22_data = (PBString)(PBAny)((PBArray)arr)[46];
			ret.fld_23_txt = (PBString)(PBAny)((PBArray)arr)[47];
			ret.fld_23_data = (PBString)(PBAny)((PBArray)arr)[48];
			ret.fld_24_txt = (PBString)(PBAny)((PBArray)arr)[49];
			ret.fld_24_data = (PBString)(PBAny)((PBArray)arr)[50];
			ret.fld_25_txt = (PBString)(PBAny)((PBArray)arr)[51];
			ret.fld_25_data = (PBString)(PBAny)((PBArray)arr)[52];
			ret.fld_26_txt = (PBString)(PBAny)((PBArray)arr)[53];
			ret.fld_26_data = (PBString)(PBAny)((PBArray)arr)[54];
			ret.fld_27_txt = (PBString)(PBAny)((PBArray)arr)[55];
			ret.fld_27_data = (PBString)(PBAny)((PBArray)arr)[56];
			ret.fld_28_txt = (PBString)(PBAny)((PBArray)arr)[57];
			ret.fld_28_data = (PBString)(PBAny)((PBArray)arr)[58];
			ret.fld_29_txt = (PBString)(PBAny)((PBArray)arr)[59];
			ret.fld_29_data = (PBString)(PBAny)((PBArray)arr)[60];
			// The last pair uses positions 61 and 62, so the array must reach position 62 for this
			// branch to finish.
			ret.fld_30_txt = (PBString)(PBAny)((PBArray)arr)[61];
			ret.fld_30_data = (PBString)(PBAny)((PBArray)arr)[62];
			return ret;
		}
		else
		{
			// If the value is not an unbounded array, it must already be this structure. Any other
			// type fails the cast with an exception, and a null value gives null.
			return (c__attrib_det_details) v.Value;
		}
	}
	
	/// <summary>
	/// Flattens the instance into a new unbounded array of PBAny, in the same order the explicit
	/// conversion reads.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		// Add appends to the end of the array, so the order of the calls below sets the positions.
		// The first call fills position 1 with the counter, the second fills position 2 with the
		// description, and pair n then takes positions 2n+1 and 2n+2.
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		((PBUnboundedArray)arr).Add(new PBAny(this.attrib_ctr));
		((PBUnboundedArray)arr).Add(new PBAny(this.desc_txt));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_01_txt));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_01_data));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_02_txt));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_02_data));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_03_txt));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_03_data));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_04_txt));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_04_data));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_05_txt));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_05_data));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_06_txt));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_06_data));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_07_txt));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_07_data));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_08_txt));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_08_data));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_09_txt));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_09_data));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_10_txt));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_10_data));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_11_txt));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_11_data));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_12_txt));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_12_data));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_13_txt));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_13_data));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_14_txt));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_14_data));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_15_txt));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_15_data));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_16_txt));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_16_data));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_17_txt));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_17_data));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_18_txt));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_18_data));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_19_txt));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_19_data));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_20_txt));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_20_data));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_21_txt));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_21_data));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_22_txt));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_22_data));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_23_txt));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_23_data));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_24_txt));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_24_data));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_25_txt));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_25_data));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_26_txt));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_26_data));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_27_txt));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_27_data));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_28_txt));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_28_data));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_29_txt));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_29_data));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_30_txt));
		((PBUnboundedArray)arr).Add(new PBAny(this.fld_30_data));
		// The result has exactly 62 elements, one per field. Each element wraps the field's
		// current value in a new PBAny.
		return arr;
	}
	
	
	/// <summary>
	/// The only numeric field. It sits at array position 1, and it is read back through a PBLong
	/// conversion.
	/// </summary>
	public PBLong attrib_ctr = PBLong.DefaultValue;
	/// <summary>
	/// The description sits at array position 2.
	/// </summary>
	public PBString desc_txt = PBString.DefaultValue;
	/// <summary>
	/// Fields are declared in pairs, text before data, from 01 to 30. This order matches both array
	/// conversions.
	/// </summary>
	public PBString fld_01_txt = PBString.DefaultValue;
	public PBString fld_01_data = PBString.DefaultValue;
	public PBString fld_02_txt = PBString.DefaultValue;
	public PBString fld_02_data = PBString.DefaultValue;
	public PBString fld_03_txt = PBString.DefaultValue;
	public PBString fld_03_data = PBString.DefaultValue;
	public PBString fld_04_txt = PBString.DefaultValue;
	public PBString fld_04_data = PBString.DefaultValue;
	public PBString fld_05_txt = PBString.DefaultValue;
	public PBString fld_05_data = PBString.DefaultValue;
	public PBString fld_06_txt = PBString.DefaultValue;
	public PBString fld_06_data = PBString.DefaultValue;
	public PBString fld_07_txt = PBString.DefaultValue;
	public PBString fld_07_data = PBString.DefaultValue;
	public PBString fld_08_txt = PBString.DefaultValue;
	public PBString fld_08_data = PBString.DefaultValue;
	public PBString fld_09_txt = PBString.DefaultValue;
	public PBString fld_09_data = PBString.DefaultValue;
	public PBString fld_10_txt = PBString.DefaultValue;
	public PBString fld_10_data = PBString.DefaultValue;
	public PBString fld_11_txt = PBString.DefaultValue;
	public PBString fld_11_data = PBString.DefaultValue;
	public PBString fld_12_txt = PBString.DefaultValue;
	public PBString fld_12_data = PBString.DefaultValue;
	public PBString fld_13_txt = PBString.DefaultValue;
	public PBString fld_13_data = PBString.DefaultValue;
	public PBString fld_14_txt = PBString.DefaultValue;
	public PBString fld_14_data = PBString.DefaultValue;
	public PBString fld_15_txt = PBString.DefaultValue;
	public PBString fld_15_data = PBString.DefaultValue;
	public PBString fld_16_txt = PBString.DefaultValue;
	public PBString fld_16_data = PBString.DefaultValue;
	public PBString fld_17_txt = PBString.DefaultValue;
	public PBString fld_17_data = PBString.DefaultValue;
	public PBString fld_18_txt = PBString.DefaultValue;
	public PBString fld_18_data = PBString.DefaultValue;
	public PBString fld_19_txt = PBString.DefaultValue;
	public PBString fld_19_data = PBString.DefaultValue;
	public PBString fld_20_txt = PBString.DefaultValue;
	public PBString fld_20_data = PBString.DefaultValue;
	public PBString fld_21_txt = PBString.DefaultValue;
	public PBString fld_21_data = PBString.DefaultValue;
	public PBString fld_22_txt = PBString.DefaultValue;
	public PBString fld_22_data = PBString.DefaultValue;
	public PBString fld_23_txt = PBString.DefaultValue;
	public PBString fld_23_data = PBString.DefaultValue;
	public PBString fld_24_txt = PBString.DefaultValue;
	public PBString fld_24_data = PBString.DefaultValue;
	public PBString fld_25_txt = PBString.DefaultValue;
	public PBString fld_25_data = PBString.DefaultValue;
	public PBString fld_26_txt = PBString.DefaultValue;
	public PBString fld_26_data = PBString.DefaultValue;
	public PBString fld_27_txt = PBString.DefaultValue;
	public PBString fld_27_data = PBString.DefaultValue;
	public PBString fld_28_txt = PBString.DefaultValue;
	public PBString fld_28_data = PBString.DefaultValue;
	public PBString fld_29_txt = PBString.DefaultValue;
	public PBString fld_29_data = PBString.DefaultValue;
	public PBString fld_30_txt = PBString.DefaultValue;
	/// <summary>
	/// The last declared field, at array position 62. Adding, removing or reordering a field means
	/// updating Clone, the explicit conversion and ToUnboundedAnyArray, or the positions will no
	/// longer line up.
	/// </summary>
	public PBString fld_30_data = PBString.DefaultValue;

}
