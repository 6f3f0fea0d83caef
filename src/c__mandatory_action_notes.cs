/*
 * Holds an indicator string, a message and a status number as a PowerBuilder structure. It
 * converts to and from a three-element positional any-array, and through the ansi and unicode
 * structs in the document, to plain string and int fields.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Sybase.PowerBuilder;

[PBGroup("mandatory_action_notes", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
       public class c__mandatory_action_notes : PBStructure {
	public override object Clone() {
		var ret = (c__mandatory_action_notes)base.Clone();
		ret.mandatory_ind = this.mandatory_ind;
		ret.ws_message = this.ws_message;
		ret.ws_status = this.ws_status;
		return ret;
	}

	public static explicit operator c__mandatory_action_notes(PBAny v) {
		if (v.Value is PBUnboundedArray) {
			var a = (PBUnboundedArray)(PBArray)v;
			// The message sits at position 2 and the status at position 3, the same order as the
			// fields below and as ToUnboundedAnyArray.
			return new c__mandatory_action_notes{mandatory_ind = (PBString)(PBAny)a[1], ws_message = (PBString)(PBAny)a[2], ws_status = (PBLong)(PBAny)a[3]};
		}

		return (c__mandatory_action_notes)v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		var ret = new PBUnboundedAnyArray();
		ret.Add(new PBAny(this.mandatory_ind));
		ret.Add(new PBAny(this.ws_message));
		ret.Add(new PBAny(this.ws_status));
		return ret;
	}

 #region Instance Variables
    public  PBString     mandatory_ind = PBString.DefaultValue;
       
    public  PBString     ws_message = PBString.DefaultValue;
       
    public  PBLong       ws_status = PBLong.DefaultValue; 

  #endregion
 }
