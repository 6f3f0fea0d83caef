/*
 * Wraps an unbounded array of ini details entries with a status number and a message. It converts
 * between the structure and its positional any-array form. The flat ansi and unicode structs in
 * the document carry only the status and message, so the array is dropped in both directions.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Sybase.PowerBuilder;

[PBGroup("elrilin_ini_list", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
       public class c__elrilin_ini_list : PBStructure {
	public override object Clone() {
		var ret = (c__elrilin_ini_list)base.Clone();
		// Only the array field gets the result of its own Clone; the other two fields are assigned
		// directly.
		ret.elrilin_ini_det = (PBUnboundedArray)((PBArray)this.elrilin_ini_det).Clone();
		ret.ws_status = this.ws_status;
		ret.ws_message = this.ws_message;
		return ret;
	}

	public static explicit operator c__elrilin_ini_list(PBAny v) {
		if (v.Value is PBUnboundedArray) {
			var a = (PBUnboundedArray)(PBArray)v;
			return new c__elrilin_ini_list{elrilin_ini_det = (PBUnboundedArray)(PBArray)(PBAny)a[1], ws_status = (PBLong)(PBAny)a[2], ws_message = (PBString)(PBAny)a[3]};
		}

		return (c__elrilin_ini_list)v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		var ret = new PBUnboundedAnyArray();
		ret.Add(new PBAny((PBArray)this.elrilin_ini_det));
		ret.Add(new PBAny(this.ws_status));
		ret.Add(new PBAny(this.ws_message));
		return ret;
	}

 #region Instance Variables
    /// <summary>
    /// The attribute and the constructor both name the details class as the element type.
    /// </summary>
    [PBArrayAttribute(typeof(c__elrilin_ini_details))]
      public PBUnboundedArray elrilin_ini_det = new PBUnboundedArray(typeof(c__elrilin_ini_details));
      
    public  PBLong       ws_status = PBLong.DefaultValue;
       
    public  PBString     ws_message = PBString.DefaultValue; 

  #endregion
 }
