/*
 * Holds 23 fields: mostly strings, plus a validated flag, a status and message, three version
 * numbers and two date-times. Clone, the PBAny cast and ToUnboundedAnyArray each walk the same
 * field list, so the object form and the positional array form round-trip field by field. The ansi
 * and unicode structs in the document flatten it to plain strings, ints and DateTime values.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Sybase.PowerBuilder;

[PBGroup("login_result", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
       public class c__login_result : PBStructure {
	/// <summary>
	/// Sets every field on the instance returned by base.Clone. A field added below needs a line
	/// here, one in the cast and one in ToUnboundedAnyArray.
	/// </summary>
	public override object Clone() {
		var ret = (c__login_result)base.Clone();
		ret.surname = this.surname;
		ret.given_name = this.given_name;
		ret.responsible_code = this.responsible_code;
		ret.@class = this.@class;
		ret.data_group = this.data_group;
		ret.security_group = this.security_group;
		ret.validated = this.validated;
		ret.ws_status = this.ws_status;
		ret.ws_message = this.ws_message;
		ret.ws_major_version = this.ws_major_version;
		ret.ws_minor_version = this.ws_minor_version;
		ret.ws_build_version = this.ws_build_version;
		ret.initial_screen = this.initial_screen;
		ret.available_ind = this.available_ind;
		ret.avail_from = this.avail_from;
		ret.avail_to = this.avail_to;
		ret.alternate_officer = this.alternate_officer;
		ret.centre_code = this.centre_code;
		ret.how_received_code = this.how_received_code;
		ret.alternate_officer_name = this.alternate_officer_name;
		ret.notify_insurance = this.notify_insurance;
		ret.div_name = this.div_name;
		ret.dept_name = this.dept_name;
		return ret;
	}

	/// <summary>
	/// The array branch reads positions 1 to 23 in declaration order. For example, position 7
	/// becomes validated, and positions 15 and 16 become avail_from and avail_to. Each element must
	/// already hold the matching PB type for its cast to succeed. Any value that is not an array is
	/// cast straight to this class.
	/// </summary>
	public static explicit operator c__login_result(PBAny v) {
		if (v.Value is PBUnboundedArray) {
			var a = (PBUnboundedArray)(PBArray)v;
			return new c__login_result{surname = (PBString)(PBAny)a[1], given_name = (PBString)(PBAny)a[2], responsible_code = (PBString)(PBAny)a[3], @class = (PBString)(PBAny)a[4], data_group = (PBString)(PBAny)a[5], security_group = (PBString)(PBAny)a[6], validated = (PBBoolean)(PBAny)a[7], ws_status = (PBLong)(PBAny)a[8], ws_message = (PBString)(PBAny)a[9], ws_major_version = (PBLong)(PBAny)a[10], ws_minor_version = (PBLong)(PBAny)a[11], ws_build_version = (PBLong)(PBAny)a[12], initial_screen = (PBString)(PBAny)a[13], available_ind = (PBString)(PBAny)a[14], avail_from = (PBDateTime)(PBAny)a[15], avail_to = (PBDateTime)(PBAny)a[16], alternate_officer = (PBString)(PBAny)a[17], centre_code = (PBString)(PBAny)a[18], how_received_code = (PBString)(PBAny)a[19], alternate_officer_name = (PBString)(PBAny)a[20], notify_insurance = (PBString)(PBAny)a[21], div_name = (PBString)(PBAny)a[22], dept_name = (PBString)(PBAny)a[23]};
		}

		return (c__login_result)v.Value;
	}

	/// <summary>
	/// Appends the fields in the same order the cast reads them, so element 1 is surname and
	/// element 23 is dept_name. Reordering here without changing the cast would swap fields on a
	/// round trip.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		var ret = new PBUnboundedAnyArray();
		ret.Add(new PBAny(this.surname));
		ret.Add(new PBAny(this.given_name));
		ret.Add(new PBAny(this.responsible_code));
		ret.Add(new PBAny(this.@class));
		ret.Add(new PBAny(this.data_group));
		ret.Add(new PBAny(this.security_group));
		ret.Add(new PBAny(this.validated));
		ret.Add(new PBAny(this.ws_status));
		ret.Add(new PBAny(this.ws_message));
		ret.Add(new PBAny(this.ws_major_version));
		ret.Add(new PBAny(this.ws_minor_version));
		ret.Add(new PBAny(this.ws_build_version));
		ret.Add(new PBAny(this.initial_screen));
		ret.Add(new PBAny(this.available_ind));
		ret.Add(new PBAny(this.avail_from));
		ret.Add(new PBAny(this.avail_to));
		ret.Add(new PBAny(this.alternate_officer));
		ret.Add(new PBAny(this.centre_code));
		ret.Add(new PBAny(this.how_received_code));
		ret.Add(new PBAny(this.alternate_officer_name));
		ret.Add(new PBAny(this.notify_insurance));
		ret.Add(new PBAny(this.div_name));
		ret.Add(new PBAny(this.dept_name));
		return ret;
	}

 #region Instance Variables
    public  PBString     surname = PBString.DefaultValue;
       
    public  PBString     given_name = PBString.DefaultValue;
       
    public  PBString     responsible_code = PBString.DefaultValue;
       
    public  PBString     @class = PBString.DefaultValue;
       
    public  PBString     data_group = PBString.DefaultValue;
       
    public  PBString     security_group = PBString.DefaultValue;
       
    /// <summary>
    /// The flat structs store this as a short that is 1 only when the flag equals true. Converting
    /// back gives false only when that short is 0, so a stored 5 comes back as true.
    /// </summary>
    public  PBBoolean    validated = PBBoolean.DefaultValue;
       
    public  PBLong       ws_status = PBLong.DefaultValue;
       
    public  PBString     ws_message = PBString.DefaultValue;
       
    /// <summary>
    /// These three follow ws_message at positions 10, 11 and 12 of the array form.
    /// </summary>
    public  PBLong       ws_major_version = PBLong.DefaultValue;
       
    public  PBLong       ws_minor_version = PBLong.DefaultValue;
       
    public  PBLong       ws_build_version = PBLong.DefaultValue;
       
    public  PBString     initial_screen = PBString.DefaultValue;
       
    public  PBString     available_ind = PBString.DefaultValue;
       
    public  PBDateTime    avail_from = PBDateTime.DefaultValue;
       
    public  PBDateTime    avail_to = PBDateTime.DefaultValue;
       
    public  PBString     alternate_officer = PBString.DefaultValue;
       
    public  PBString     centre_code = PBString.DefaultValue;
       
    public  PBString     how_received_code = PBString.DefaultValue;
       
    public  PBString     alternate_officer_name = PBString.DefaultValue;
       
    public  PBString     notify_insurance = PBString.DefaultValue;
       
    public  PBString     div_name = PBString.DefaultValue;
       
    public  PBString     dept_name = PBString.DefaultValue; 

  #endregion
 }
