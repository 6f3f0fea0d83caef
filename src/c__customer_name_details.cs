/*
 * Holds one customer name record as a structure of PowerBuilder runtime types: numeric
 * identifiers, name and contact strings, and an array of c__udf_details entries. Clone copies the
 * record field by field on top of the base clone. ToUnboundedAnyArray flattens it into a
 * 17-element positional array in declaration order. The explicit PBAny conversion rebuilds a
 * record from that array, or casts a value that is not an array directly.
 */
using System.ComponentModel;




using Sybase.PowerBuilder;


/// <summary>
/// Registers the class with the PowerBuilder runtime under the structure name
/// customer_name_details; that string is separate from the C# class name.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("customer_name_details", (Sybase.PowerBuilder.PBGroupType)6, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__customer_name_details
  : PBStructure
{
  /// <summary>
  /// Declaration order is the position order used by ToUnboundedAnyArray and the PBAny conversion:
  /// name_id is position 1, name_ctr is 12, udf_dets is 14 and responsible_code is 17. Each scalar
  /// starts at its type's DefaultValue.
  /// </summary>
  public PBLong name_id = PBLong.DefaultValue;
  public PBString surname = PBString.DefaultValue;
  public PBString given_names = PBString.DefaultValue;
  public PBString initials = PBString.DefaultValue;
  public PBString pref_title = PBString.DefaultValue;
  public PBString telephone = PBString.DefaultValue;
  public PBString work_phone = PBString.DefaultValue;
  public PBString mobile_no = PBString.DefaultValue;
  public PBString fax_no = PBString.DefaultValue;
  public PBString email_address = PBString.DefaultValue;
  public PBString company_name = PBString.DefaultValue;
  public PBLong name_ctr = PBLong.DefaultValue;
  public PBString name_type = PBString.DefaultValue;
  /// <summary>
  /// udf_dets is the only array field. It is created to hold c__udf_details elements and starts
  /// empty rather than null.
  /// </summary>
  [Sybase.PowerBuilder.PBArrayAttribute(typeof (c__udf_details))]
  public PBUnboundedArray udf_dets = new PBUnboundedArray(typeof (c__udf_details));
  public PBString address = PBString.DefaultValue;
  public PBString full_name = PBString.DefaultValue;
  public PBString responsible_code = PBString.DefaultValue;

  /// <summary>
  /// base.Clone supplies the instance, and then every field is reassigned. Only udf_dets is set to
  /// the result of its own Clone rather than the original array reference; the scalar fields are
  /// assigned as they stand.
  /// </summary>
  public override object Clone()
  {
    c__customer_name_details customerNameDetails = (c__customer_name_details) base.Clone();
    customerNameDetails.name_id = this.name_id;
    customerNameDetails.surname = this.surname;
    customerNameDetails.given_names = this.given_names;
    customerNameDetails.initials = this.initials;
    customerNameDetails.pref_title = this.pref_title;
    customerNameDetails.telephone = this.telephone;
    customerNameDetails.work_phone = this.work_phone;
    customerNameDetails.mobile_no = this.mobile_no;
    customerNameDetails.fax_no = this.fax_no;
    customerNameDetails.email_address = this.email_address;
    customerNameDetails.company_name = this.company_name;
    customerNameDetails.name_ctr = this.name_ctr;
    customerNameDetails.name_type = this.name_type;
    customerNameDetails.udf_dets = (PBUnboundedArray) ((PBArray) this.udf_dets).Clone();
    customerNameDetails.address = this.address;
    customerNameDetails.full_name = this.full_name;
    customerNameDetails.responsible_code = this.responsible_code;
    return customerNameDetails;
  }

  /// <summary>
  /// A value that is not a PBUnboundedArray is cast directly, so an object of another type fails
  /// the cast. Otherwise positions 1 through 17 are read into a new instance. Position 14 is
  /// unwrapped to PBArray and cast to PBUnboundedArray, so it must itself hold an array.
  /// </summary>
  public static explicit operator c__customer_name_details(PBAny v)
  {
    if (!(v.Value is PBUnboundedArray))
      return (c__customer_name_details) v.Value;
    PBUnboundedArray pbUnboundedArray = (PBUnboundedArray) (PBArray) v;
    c__customer_name_details customerNameDetails = new c__customer_name_details();
    customerNameDetails.name_id = (PBLong) (PBAny) ((PBArray) pbUnboundedArray)[1];
    customerNameDetails.surname = (PBString) (PBAny) ((PBArray) pbUnboundedArray)[2];
    customerNameDetails.given_names = (PBString) (PBAny) ((PBArray) pbUnboundedArray)[3];
    customerNameDetails.initials = (PBString) (PBAny) ((PBArray) pbUnboundedArray)[4];
    customerNameDetails.pref_title = (PBString) (PBAny) ((PBArray) pbUnboundedArray)[5];
    customerNameDetails.telephone = (PBString) (PBAny) ((PBArray) pbUnboundedArray)[6];
    customerNameDetails.work_phone = (PBString) (PBAny) ((PBArray) pbUnboundedArray)[7];
    customerNameDetails.mobile_no = (PBString) (PBAny) ((PBArray) pbUnboundedArray)[8];
    customerNameDetails.fax_no = (PBString) (PBAny) ((PBArray) pbUnboundedArray)[9];
    customerNameDetails.email_address = (PBString) (PBAny) ((PBArray) pbUnboundedArray)[10];
    customerNameDetails.company_name = (PBString) (PBAny) ((PBArray) pbUnboundedArray)[11];
    customerNameDetails.name_ctr = (PBLong) (PBAny) ((PBArray) pbUnboundedArray)[12];
    customerNameDetails.name_type = (PBString) (PBAny) ((PBArray) pbUnboundedArray)[13];
    customerNameDetails.udf_dets = (PBUnboundedArray) (PBArray) (PBAny) ((PBArray) pbUnboundedArray)[14];
    customerNameDetails.address = (PBString) (PBAny) ((PBArray) pbUnboundedArray)[15];
    customerNameDetails.full_name = (PBString) (PBAny) ((PBArray) pbUnboundedArray)[16];
    customerNameDetails.responsible_code = (PBString) (PBAny) ((PBArray) pbUnboundedArray)[17];
    return customerNameDetails;
  }

  /// <summary>
  /// Adds one PBAny per field in declaration order and wraps udf_dets whole as a PBArray. The
  /// result therefore always has 17 elements, matching the positions the PBAny conversion reads
  /// whatever the length of udf_dets.
  /// </summary>
  public override PBUnboundedAnyArray ToUnboundedAnyArray()
  {
    PBUnboundedAnyArray unboundedAnyArray = new PBUnboundedAnyArray();
    ((PBUnboundedArray) unboundedAnyArray).Add((object) new PBAny(this.name_id));
    ((PBUnboundedArray) unboundedAnyArray).Add((object) new PBAny(this.surname));
    ((PBUnboundedArray) unboundedAnyArray).Add((object) new PBAny(this.given_names));
    ((PBUnboundedArray) unboundedAnyArray).Add((object) new PBAny(this.initials));
    ((PBUnboundedArray) unboundedAnyArray).Add((object) new PBAny(this.pref_title));
    ((PBUnboundedArray) unboundedAnyArray).Add((object) new PBAny(this.telephone));
    ((PBUnboundedArray) unboundedAnyArray).Add((object) new PBAny(this.work_phone));
    ((PBUnboundedArray) unboundedAnyArray).Add((object) new PBAny(this.mobile_no));
    ((PBUnboundedArray) unboundedAnyArray).Add((object) new PBAny(this.fax_no));
    ((PBUnboundedArray) unboundedAnyArray).Add((object) new PBAny(this.email_address));
    ((PBUnboundedArray) unboundedAnyArray).Add((object) new PBAny(this.company_name));
    ((PBUnboundedArray) unboundedAnyArray).Add((object) new PBAny(this.name_ctr));
    ((PBUnboundedArray) unboundedAnyArray).Add((object) new PBAny(this.name_type));
    ((PBUnboundedArray) unboundedAnyArray).Add((object) new PBAny((PBArray) this.udf_dets));
    ((PBUnboundedArray) unboundedAnyArray).Add((object) new PBAny(this.address));
    ((PBUnboundedArray) unboundedAnyArray).Add((object) new PBAny(this.full_name));
    ((PBUnboundedArray) unboundedAnyArray).Add((object) new PBAny(this.responsible_code));
    return unboundedAnyArray;
  }
}
