/*
 * Three record types (c__property_details, c__property_list and c__provider_details) each hold
 * PowerBuilder-typed fields and can move between three forms: the PBStructure class, a positional
 * PBUnboundedAnyArray, and a pair of fixed-layout structs for interop. ToUnboundedAnyArray appends
 * fields in declaration order, and the explicit PBAny operator reads them back from positions 1
 * onward, so both must list fields in the same order. Clone copies every declared field onto the
 * object returned by the base Clone. The _ansi and _unicode structs differ only in CharSet and
 * convert to and from the class by implicit operators. The list structs carry only the message and
 * status fields, not the nested array.
 */
using Sybase.PowerBuilder;

[PBGroup("property_details", (PBGroupType)6, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public partial class c__property_details : PBStructure {
  /// <summary>
  /// Every field starts at its type's DefaultValue, so a new instance has defined values even for
  /// fields a conversion never assigns.
  /// </summary>
  public PBString house_number = PBString.DefaultValue;
  public PBString house_suffix = PBString.DefaultValue;
  public PBString street_name = PBString.DefaultValue;
  public PBString street_type = PBString.DefaultValue;
  public PBString locality = PBString.DefaultValue;
  public PBString postcode = PBString.DefaultValue;
  public PBString legal_description = PBString.DefaultValue;
  public PBString assessment_no = PBString.DefaultValue;
  public PBString rate_analysis = PBString.DefaultValue;
  public PBString prop_type = PBString.DefaultValue;
  public PBString property_no = PBString.DefaultValue;
  /// <summary>
  /// The two PBLong fields sit at positions 12 and 13 in the positional array and map to 32-bit int
  /// fields in the interop structs; the rest are PBString.
  /// </summary>
  public PBLong address_id = PBLong.DefaultValue;
  public PBLong address_ctr = PBLong.DefaultValue;
  public PBString address_description = PBString.DefaultValue;
  public PBString status = PBString.DefaultValue;
  /// <summary>
  /// Has no body because the field initializers already set all fifteen fields.
  /// </summary>
  public c__property_details () {
  }

  /// <summary>
  /// Starts from base.Clone and then assigns each of the fifteen fields by plain assignment, so a
  /// field added to the class must also be added here or the copy keeps whatever base.Clone left in
  /// it.
  /// </summary>
  public override object Clone() {
    c__property_details t = (c__property_details)base.Clone();
    t.house_number = this.house_number;
    t.house_suffix = this.house_suffix;
    t.street_name = this.street_name;
    t.street_type = this.street_type;
    t.locality = this.locality;
    t.postcode = this.postcode;
    t.legal_description = this.legal_description;
    t.assessment_no = this.assessment_no;
    t.rate_analysis = this.rate_analysis;
    t.prop_type = this.prop_type;
    t.property_no = this.property_no;
    t.address_id = this.address_id;
    t.address_ctr = this.address_ctr;
    t.address_description = this.address_description;
    t.status = this.status;
    return t;
  }

  /// <summary>
  /// Accepts two shapes. A PBAny holding a PBUnboundedArray is rebuilt field by field from its
  /// positions. Any other PBAny is cast straight to this type: a null Value gives null, and a value
  /// of another type throws InvalidCastException.
  /// </summary>
  public static explicit operator c__property_details (PBAny v) {
    if (v.Value is PBUnboundedArray) {
      // The cast goes through PBArray, which is how the PBAny is turned into an array reference
      // before it is narrowed to PBUnboundedArray.
      PBUnboundedArray ua = (PBUnboundedArray)(PBArray)v;
      c__property_details ret = new c__property_details();
      // Positions match the Add order in ToUnboundedAnyArray. For example, house_number is added
      // first and read from ua[1], and status is added fifteenth and read from ua[15]. Reordering
      // either method without the other puts values into the wrong fields.
      ret.house_number = (PBString)(PBAny)ua[1];
      ret.house_suffix = (PBString)(PBAny)ua[2];
      ret.street_name = (PBString)(PBAny)ua[3];
      ret.street_type = (PBString)(PBAny)ua[4];
      ret.locality = (PBString)(PBAny)ua[5];
      ret.postcode = (PBString)(PBAny)ua[6];
      ret.legal_description = (PBString)(PBAny)ua[7];
      ret.assessment_no = (PBString)(PBAny)ua[8];
      ret.rate_analysis = (PBString)(PBAny)ua[9];
      ret.prop_type = (PBString)(PBAny)ua[10];
      ret.property_no = (PBString)(PBAny)ua[11];
      // Positions 12 and 13 are read as PBLong, matching the two PBLong fields that
      // ToUnboundedAnyArray wraps at the same places.
      ret.address_id = (PBLong)(PBAny)ua[12];
      ret.address_ctr = (PBLong)(PBAny)ua[13];
      ret.address_description = (PBString)(PBAny)ua[14];
      ret.status = (PBString)(PBAny)ua[15];
      return ret;
    } else
      return (c__property_details)v.Value;
  }

  /// <summary>
  /// Produces the positional form that the explicit PBAny operator reads back. Each Add appends, so
  /// the statement order here defines every field's index.
  /// </summary>
  public override PBUnboundedAnyArray ToUnboundedAnyArray() {
    PBUnboundedAnyArray ua = new PBUnboundedAnyArray();
    // Each value is wrapped in its own PBAny so that the untyped array can hold both strings and
    // longs.
    ua.Add(new PBAny(house_number));
    ua.Add(new PBAny(house_suffix));
    ua.Add(new PBAny(street_name));
    ua.Add(new PBAny(street_type));
    ua.Add(new PBAny(locality));
    ua.Add(new PBAny(postcode));
    ua.Add(new PBAny(legal_description));
    ua.Add(new PBAny(assessment_no));
    ua.Add(new PBAny(rate_analysis));
    ua.Add(new PBAny(prop_type));
    ua.Add(new PBAny(property_no));
    // address_id and address_ctr are added as the twelfth and thirteenth elements. The reader
    // expects PBLong at those positions.
    ua.Add(new PBAny(address_id));
    ua.Add(new PBAny(address_ctr));
    ua.Add(new PBAny(address_description));
    ua.Add(new PBAny(status));
    return ua;
  }

}

/// <summary>
/// Sequential layout makes declaration order the memory order, and Pack = 1 leaves no padding
/// between fields. No CharSet is given, so the string fields marshal with the default ANSI
/// character set.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__property_details_ansi {
  /// <summary>
  /// Plain CLR types replace PBString and PBLong so that the struct can be marshalled. The order
  /// matches the class, but fields must keep this order for the layout to stay the same.
  /// </summary>
  public string house_number;
  public string house_suffix;
  public string street_name;
  public string street_type;
  public string locality;
  public string postcode;
  public string legal_description;
  public string assessment_no;
  public string rate_analysis;
  public string prop_type;
  public string property_no;
  /// <summary>
  /// The two int fields correspond to the class's PBLong fields and are filled by an (int) cast in
  /// the conversion below.
  /// </summary>
  public int address_id;
  public int address_ctr;
  public string address_description;
  public string status;

  /// <summary>
  /// Converts each PBString with an explicit (string) cast and each PBLong with (int). Passing a
  /// null class instance throws NullReferenceException on the first field access.
  /// </summary>
  public static implicit operator c__property_details_ansi (c__property_details other) {
    c__property_details_ansi ret = new c__property_details_ansi();
    ret.house_number = (string)other.house_number;
    ret.house_suffix = (string)other.house_suffix;
    ret.street_name = (string)other.street_name;
    ret.street_type = (string)other.street_type;
    ret.locality = (string)other.locality;
    ret.postcode = (string)other.postcode;
    ret.legal_description = (string)other.legal_description;
    ret.assessment_no = (string)other.assessment_no;
    ret.rate_analysis = (string)other.rate_analysis;
    ret.prop_type = (string)other.prop_type;
    ret.property_no = (string)other.property_no;
    ret.address_id = (int)other.address_id;
    ret.address_ctr = (int)other.address_ctr;
    ret.address_description = (string)other.address_description;
    ret.status = (string)other.status;
    return ret;
  }

  /// <summary>
  /// Builds a fresh class instance and fills every field from the struct. Struct strings become
  /// PBString and ints become PBLong through explicit casts.
  /// </summary>
  public static implicit operator c__property_details (c__property_details_ansi other) {
    c__property_details ret = new c__property_details();
    ret.house_number = (PBString)other.house_number;
    ret.house_suffix = (PBString)other.house_suffix;
    ret.street_name = (PBString)other.street_name;
    ret.street_type = (PBString)other.street_type;
    ret.locality = (PBString)other.locality;
    ret.postcode = (PBString)other.postcode;
    ret.legal_description = (PBString)other.legal_description;
    ret.assessment_no = (PBString)other.assessment_no;
    ret.rate_analysis = (PBString)other.rate_analysis;
    ret.prop_type = (PBString)other.prop_type;
    ret.property_no = (PBString)other.property_no;
    ret.address_id = (PBLong)other.address_id;
    ret.address_ctr = (PBLong)other.address_ctr;
    ret.address_description = (PBString)other.address_description;
    ret.status = (PBString)other.status;
    return ret;
  }
}

/// <summary>
/// Same fields and conversions as the ANSI struct. The only difference is CharSet.Unicode, under
/// which the string fields marshal as wide-character strings.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__property_details_unicode {
  /// <summary>
  /// Field order must stay identical to the ANSI struct and the class so that both conversions line
  /// up field for field.
  /// </summary>
  public string house_number;
  public string house_suffix;
  public string street_name;
  public string street_type;
  public string locality;
  public string postcode;
  public string legal_description;
  public string assessment_no;
  public string rate_analysis;
  public string prop_type;
  public string property_no;
  public int address_id;
  public int address_ctr;
  public string address_description;
  public string status;

  /// <summary>
  /// Mirrors the ANSI conversion: PBString fields go to string and PBLong fields go to int. A null
  /// argument throws when the first field is read.
  /// </summary>
  public static implicit operator c__property_details_unicode (c__property_details other) {
    c__property_details_unicode ret = new c__property_details_unicode();
    ret.house_number = (string)other.house_number;
    ret.house_suffix = (string)other.house_suffix;
    ret.street_name = (string)other.street_name;
    ret.street_type = (string)other.street_type;
    ret.locality = (string)other.locality;
    ret.postcode = (string)other.postcode;
    ret.legal_description = (string)other.legal_description;
    ret.assessment_no = (string)other.assessment_no;
    ret.rate_analysis = (string)other.rate_analysis;
    ret.prop_type = (string)other.prop_type;
    ret.property_no = (string)other.property_no;
    ret.address_id = (int)other.address_id;
    ret.address_ctr = (int)other.address_ctr;
    ret.address_description = (string)other.address_description;
    ret.status = (string)other.status;
    return ret;
  }

  /// <summary>
  /// Returns a new instance with every field taken from the struct. The struct is a value type, so
  /// this conversion cannot receive null.
  /// </summary>
  public static implicit operator c__property_details (c__property_details_unicode other) {
    c__property_details ret = new c__property_details();
    ret.house_number = (PBString)other.house_number;
    ret.house_suffix = (PBString)other.house_suffix;
    ret.street_name = (PBString)other.street_name;
    ret.street_type = (PBString)other.street_type;
    ret.locality = (PBString)other.locality;
    ret.postcode = (PBString)other.postcode;
    ret.legal_description = (PBString)other.legal_description;
    ret.assessment_no = (PBString)other.assessment_no;
    ret.rate_analysis = (PBString)other.rate_analysis;
    ret.prop_type = (PBString)other.prop_type;
    ret.property_no = (PBString)other.property_no;
    ret.address_id = (PBLong)other.address_id;
    ret.address_ctr = (PBLong)other.address_ctr;
    ret.address_description = (PBString)other.address_description;
    ret.status = (PBString)other.status;
    return ret;
  }
}


[PBGroup("property_list", (PBGroupType)6, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public partial class c__property_list : PBStructure {
  /// <summary>
  /// The attribute records c__property_details as the element type of the unbounded array that
  /// follows.
  /// </summary>
  [PBArray(typeof(c__property_details))]
  public PBUnboundedArray property_dets = new PBUnboundedArray(typeof(c__property_details));
  /// <summary>
  /// ws_message and ws_status sit at positions 2 and 3 of the positional form, after the array at
  /// position 1.
  /// </summary>
  public PBString ws_message = PBString.DefaultValue;
  public PBLong ws_status = PBLong.DefaultValue;
  public c__property_list () {
  }

  /// <summary>
  /// The array is copied with its own Clone call, so the copy does not share the original's array
  /// object. The PBString and PBLong fields are assigned directly.
  /// </summary>
  public override object Clone() {
    c__property_list t = (c__property_list)base.Clone();
    t.property_dets = (PBUnboundedArray)this.property_dets.Clone();
    t.ws_message = this.ws_message;
    t.ws_status = this.ws_status;
    return t;
  }

  /// <summary>
  /// Rebuilds from a positional array when the PBAny holds one. Otherwise it casts Value straight
  /// to this type, which gives null for a null Value and throws for any other type.
  /// </summary>
  public static explicit operator c__property_list (PBAny v) {
    if (v.Value is PBUnboundedArray) {
      PBUnboundedArray ua = (PBUnboundedArray)(PBArray)v;
      c__property_list ret = new c__property_list();
      // Position 1 holds the nested array wrapped in a PBAny, so it is unwrapped through PBAny and
      // PBArray before being narrowed back to PBUnboundedArray.
      ret.property_dets = (PBUnboundedArray)(PBArray)(PBAny)ua[1];
      ret.ws_message = (PBString)(PBAny)ua[2];
      ret.ws_status = (PBLong)(PBAny)ua[3];
      return ret;
    } else
      return (c__property_list)v.Value;
  }

  /// <summary>
  /// Writes the array first, then the message, then the status, matching positions 1, 2 and 3 in
  /// the explicit operator.
  /// </summary>
  public override PBUnboundedAnyArray ToUnboundedAnyArray() {
    PBUnboundedAnyArray ua = new PBUnboundedAnyArray();
    // The array is cast to PBArray before wrapping, which is the form the explicit operator later
    // unwraps at position 1.
    ua.Add(new PBAny((PBArray)property_dets));
    ua.Add(new PBAny(ws_message));
    ua.Add(new PBAny(ws_status));
    return ua;
  }

}

/// <summary>
/// This layout holds only the two scalar fields. property_dets has no counterpart here, so it never
/// crosses into the struct form.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__property_list_ansi {
  /// <summary>
  /// Packed with no padding, so memory order is the message string followed directly by the 32-bit
  /// status.
  /// </summary>
  public string ws_message;
  public int ws_status;

  /// <summary>
  /// Copies only the message and status. A list with any number of property_dets entries produces
  /// the same struct.
  /// </summary>
  public static implicit operator c__property_list_ansi (c__property_list other) {
    c__property_list_ansi ret = new c__property_list_ansi();
    ret.ws_message = (string)other.ws_message;
    ret.ws_status = (int)other.ws_status;
    return ret;
  }

  /// <summary>
  /// The returned list keeps the new array from its field initializer for property_dets, so a round
  /// trip through this struct loses the original entries.
  /// </summary>
  public static implicit operator c__property_list (c__property_list_ansi other) {
    c__property_list ret = new c__property_list();
    // ws_message and ws_status are the only fields restored from the struct.
    ret.ws_message = (PBString)other.ws_message;
    ret.ws_status = (PBLong)other.ws_status;
    return ret;
  }
}

/// <summary>
/// Wide-character counterpart of the ANSI list struct, with the same two fields in the same order.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__property_list_unicode {
  public string ws_message;
  public int ws_status;

  /// <summary>
  /// Like the ANSI version, only the two scalar fields are copied and the nested array is left out.
  /// </summary>
  public static implicit operator c__property_list_unicode (c__property_list other) {
    c__property_list_unicode ret = new c__property_list_unicode();
    ret.ws_message = (string)other.ws_message;
    ret.ws_status = (int)other.ws_status;
    return ret;
  }

  /// <summary>
  /// property_dets is left at the new array created by the constructor's field initializer, not
  /// filled from the struct.
  /// </summary>
  public static implicit operator c__property_list (c__property_list_unicode other) {
    c__property_list ret = new c__property_list();
    ret.ws_message = (PBString)other.ws_message;
    ret.ws_status = (PBLong)other.ws_status;
    return ret;
  }
}


[PBGroup("provider_details", (PBGroupType)6, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public partial class c__provider_details : PBStructure {
  /// <summary>
  /// All thirteen fields are PBString. There are no numeric fields, so every interop conversion
  /// below is a string cast.
  /// </summary>
  public PBString provider_no = PBString.DefaultValue;
  public PBString provider_name = PBString.DefaultValue;
  public PBString address_line_1 = PBString.DefaultValue;
  public PBString address_line_2 = PBString.DefaultValue;
  public PBString postcode = PBString.DefaultValue;
  public PBString bh_telephone = PBString.DefaultValue;
  public PBString ah_telephone = PBString.DefaultValue;
  public PBString fax_no = PBString.DefaultValue;
  public PBString contact_name = PBString.DefaultValue;
  public PBString contact_phone = PBString.DefaultValue;
  public PBString contact_mobile = PBString.DefaultValue;
  public PBString notify_ind = PBString.DefaultValue;
  public PBString email_address = PBString.DefaultValue;
  public c__provider_details () {
  }

  /// <summary>
  /// Assigns all thirteen fields onto the base clone. A new field needs a matching line here, in
  /// both conversion methods and in both structs.
  /// </summary>
  public override object Clone() {
    c__provider_details t = (c__provider_details)base.Clone();
    t.provider_no = this.provider_no;
    t.provider_name = this.provider_name;
    t.address_line_1 = this.address_line_1;
    t.address_line_2 = this.address_line_2;
    t.postcode = this.postcode;
    t.bh_telephone = this.bh_telephone;
    t.ah_telephone = this.ah_telephone;
    t.fax_no = this.fax_no;
    t.contact_name = this.contact_name;
    t.contact_phone = this.contact_phone;
    t.contact_mobile = this.contact_mobile;
    t.notify_ind = this.notify_ind;
    t.email_address = this.email_address;
    return t;
  }

  /// <summary>
  /// Reads a positional array from indices 1 through 13 in the same order ToUnboundedAnyArray
  /// appends them. Any non-array Value is cast directly, so null yields null and a mismatched type
  /// throws.
  /// </summary>
  public static explicit operator c__provider_details (PBAny v) {
    if (v.Value is PBUnboundedArray) {
      PBUnboundedArray ua = (PBUnboundedArray)(PBArray)v;
      c__provider_details ret = new c__provider_details();
      ret.provider_no = (PBString)(PBAny)ua[1];
      ret.provider_name = (PBString)(PBAny)ua[2];
      ret.address_line_1 = (PBString)(PBAny)ua[3];
      ret.address_line_2 = (PBString)(PBAny)ua[4];
      ret.postcode = (PBString)(PBAny)ua[5];
      ret.bh_telephone = (PBString)(PBAny)ua[6];
      ret.ah_telephone = (PBString)(PBAny)ua[7];
      ret.fax_no = (PBString)(PBAny)ua[8];
      ret.contact_name = (PBString)(PBAny)ua[9];
      ret.contact_phone = (PBString)(PBAny)ua[10];
      ret.contact_mobile = (PBString)(PBAny)ua[11];
      // For example, notify_ind is the twelfth field added and is read back from ua[12].
      // email_address, added last, comes from ua[13].
      ret.notify_ind = (PBString)(PBAny)ua[12];
      ret.email_address = (PBString)(PBAny)ua[13];
      return ret;
    } else
      return (c__provider_details)v.Value;
  }

  /// <summary>
  /// Appends the thirteen fields in declaration order, which fixes their 1-based positions for the
  /// explicit PBAny operator.
  /// </summary>
  public override PBUnboundedAnyArray ToUnboundedAnyArray() {
    PBUnboundedAnyArray ua = new PBUnboundedAnyArray();
    ua.Add(new PBAny(provider_no));
    ua.Add(new PBAny(provider_name));
    ua.Add(new PBAny(address_line_1));
    ua.Add(new PBAny(address_line_2));
    ua.Add(new PBAny(postcode));
    ua.Add(new PBAny(bh_telephone));
    ua.Add(new PBAny(ah_telephone));
    ua.Add(new PBAny(fax_no));
    ua.Add(new PBAny(contact_name));
    ua.Add(new PBAny(contact_phone));
    ua.Add(new PBAny(contact_mobile));
    ua.Add(new PBAny(notify_ind));
    ua.Add(new PBAny(email_address));
    return ua;
  }

}

/// <summary>
/// Byte-packed sequential layout with the default ANSI character set. It holds thirteen string
/// fields in the class's declaration order.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__provider_details_ansi {
  public string provider_no;
  public string provider_name;
  public string address_line_1;
  public string address_line_2;
  public string postcode;
  public string bh_telephone;
  public string ah_telephone;
  public string fax_no;
  public string contact_name;
  public string contact_phone;
  public string contact_mobile;
  public string notify_ind;
  public string email_address;

  /// <summary>
  /// Each PBString field becomes a string through an explicit cast. A null argument throws
  /// NullReferenceException at the first field read.
  /// </summary>
  public static implicit operator c__provider_details_ansi (c__provider_details other) {
    c__provider_details_ansi ret = new c__provider_details_ansi();
    ret.provider_no = (string)other.provider_no;
    ret.provider_name = (string)other.provider_name;
    ret.address_line_1 = (string)other.address_line_1;
    ret.address_line_2 = (string)other.address_line_2;
    ret.postcode = (string)other.postcode;
    ret.bh_telephone = (string)other.bh_telephone;
    ret.ah_telephone = (string)other.ah_telephone;
    ret.fax_no = (string)other.fax_no;
    ret.contact_name = (string)other.contact_name;
    ret.contact_phone = (string)other.contact_phone;
    ret.contact_mobile = (string)other.contact_mobile;
    ret.notify_ind = (string)other.notify_ind;
    ret.email_address = (string)other.email_address;
    return ret;
  }

  /// <summary>
  /// Creates a new class instance and casts each string back to PBString, one field for each struct
  /// member.
  /// </summary>
  public static implicit operator c__provider_details (c__provider_details_ansi other) {
    c__provider_details ret = new c__provider_details();
    ret.provider_no = (PBString)other.provider_no;
    ret.provider_name = (PBString)other.provider_name;
    ret.address_line_1 = (PBString)other.address_line_1;
    ret.address_line_2 = (PBString)other.address_line_2;
    ret.postcode = (PBString)other.postcode;
    ret.bh_telephone = (PBString)other.bh_telephone;
    ret.ah_telephone = (PBString)other.ah_telephone;
    ret.fax_no = (PBString)other.fax_no;
    ret.contact_name = (PBString)other.contact_name;
    ret.contact_phone = (PBString)other.contact_phone;
    ret.contact_mobile = (PBString)other.contact_mobile;
    ret.notify_ind = (PBString)other.notify_ind;
    ret.email_address = (PBString)other.email_address;
    return ret;
  }
}

/// <summary>
/// Identical to the ANSI provider struct except for CharSet.Unicode, which marshals the strings as
/// wide characters.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__provider_details_unicode {
  public string provider_no;
  public string provider_name;
  public string address_line_1;
  public string address_line_2;
  public string postcode;
  public string bh_telephone;
  public string ah_telephone;
  public string fax_no;
  public string contact_name;
  public string contact_phone;
  public string contact_mobile;
  public string notify_ind;
  public string email_address;

  /// <summary>
  /// Field-for-field copy to string, in the same order as the ANSI conversion.
  /// </summary>
  public static implicit operator c__provider_details_unicode (c__provider_details other) {
    c__provider_details_unicode ret = new c__provider_details_unicode();
    ret.provider_no = (string)other.provider_no;
    ret.provider_name = (string)other.provider_name;
    ret.address_line_1 = (string)other.address_line_1;
    ret.address_line_2 = (string)other.address_line_2;
    ret.postcode = (string)other.postcode;
    ret.bh_telephone = (string)other.bh_telephone;
    ret.ah_telephone = (string)other.ah_telephone;
    ret.fax_no = (string)other.fax_no;
    ret.contact_name = (string)other.contact_name;
    ret.contact_phone = (string)other.contact_phone;
    ret.contact_mobile = (string)other.contact_mobile;
    ret.notify_ind = (string)other.notify_ind;
    ret.email_address = (string)other.email_address;
    return ret;
  }

  /// <summary>
  /// Builds a new class instance from all thirteen struct strings. A struct argument cannot be
  /// null, so this operator never sees null input.
  /// </summary>
  public static implicit operator c__provider_details (c__provider_details_unicode other) {
    c__provider_details ret = new c__provider_details();
    ret.provider_no = (PBString)other.provider_no;
    ret.provider_name = (PBString)other.provider_name;
    ret.address_line_1 = (PBString)other.address_line_1;
    ret.address_line_2 = (PBString)other.address_line_2;
    ret.postcode = (PBString)other.postcode;
    ret.bh_telephone = (PBString)other.bh_telephone;
    ret.ah_telephone = (PBString)other.ah_telephone;
    ret.fax_no = (PBString)other.fax_no;
    ret.contact_name = (PBString)other.contact_name;
    ret.contact_phone = (PBString)other.contact_phone;
    ret.contact_mobile = (PBString)other.contact_mobile;
    ret.notify_ind = (PBString)other.notify_ind;
    ret.email_address = (PBString)other.email_address;
    return ret;
  }
}
