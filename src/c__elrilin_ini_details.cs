/*
 * Holds a group, name and data string triple as a PowerBuilder structure and converts it between
 * this object form and a positional any-array form. The ansi and unicode structs in the document
 * convert to and from it using plain strings.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Sybase.PowerBuilder;

[PBGroup("elrilin_ini_details", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
       public class c__elrilin_ini_details : PBStructure {
	public override object Clone() {
		var ret = (c__elrilin_ini_details)base.Clone();
		ret.ini_group = this.ini_group;
		ret.ini_name = this.ini_name;
		ret.ini_data = this.ini_data;
		return ret;
	}

	/// <summary>
	/// Positions 1 to 3 match the order in which ToUnboundedAnyArray adds the fields. Any value
	/// that is not an array is cast straight to this class, so a value of some other type throws.
	/// </summary>
	public static explicit operator c__elrilin_ini_details(PBAny v) {
		if (v.Value is PBUnboundedArray) {
			var a = (PBUnboundedArray)(PBArray)v;
			return new c__elrilin_ini_details{ini_group = (PBString)(PBAny)a[1], ini_name = (PBString)(PBAny)a[2], ini_data = (PBString)(PBAny)a[3]};
		}

		return (c__elrilin_ini_details)v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		var ret = new PBUnboundedAnyArray();
		ret.Add(new PBAny(this.ini_group));
		ret.Add(new PBAny(this.ini_name));
		ret.Add(new PBAny(this.ini_data));
		return ret;
	}

 #region Instance Variables
    public  PBString     ini_group = PBString.DefaultValue;
       
    public  PBString     ini_name = PBString.DefaultValue;
       
    public  PBString     ini_data = PBString.DefaultValue; 

  #endregion
 }
