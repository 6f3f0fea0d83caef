/*
 * Holds one record of 78 values, 66 PBString and 12 PBLong, as a PowerBuilder structure that can
 * be copied and moved in and out of a positional PBAny array. Clone builds a copy by taking the
 * base clone and assigning each field from this instance. The explicit conversion from PBAny
 * either unpacks an unbounded array by fixed 1-based slot numbers or unwraps a value that already
 * is this structure. ToUnboundedAnyArray goes the other way and appends every field in declaration
 * order. The declaration order, the slot numbers in the conversion and the Add order in
 * ToUnboundedAnyArray must all stay in step, or values land in the wrong fields.
 */
using Sybase.PowerBuilder;

/// <summary>
/// The attribute registers the class as a PowerBuilder structure under the name action_reqd_details
/// and ties it to a library file; the group type Structure is what the base class PBStructure pairs
/// with.
/// </summary>
[PBGroupAttribute("action_reqd_details", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__action_reqd_details : PBStructure
{

  /// <summary>
  /// Every field starts at its type's DefaultValue, so a new instance is usable before any
  /// conversion fills it. This is slot 1 in the array form, and each following field takes the next
  /// slot.
  /// </summary>
  public PBString service_code = PBString.DefaultValue;
  public PBString request_code = PBString.DefaultValue;
  public PBString function_code = PBString.DefaultValue;
  public PBString assign_code = PBString.DefaultValue;
  public PBString assign_name = PBString.DefaultValue;
  public PBString priority_code = PBString.DefaultValue;
  public PBString action_format = PBString.DefaultValue;
  public PBString active_ind = PBString.DefaultValue;
  public PBString escalation_ind = PBString.DefaultValue;
  /// <summary>
  /// The four if_over and if_under fields are the first PBLong fields, in slots 10 to 13. The
  /// conversion casts these slots to PBLong, so an array built elsewhere must hold numbers there
  /// and not strings.
  /// </summary>
  public PBLong if_over_days = PBLong.DefaultValue;
  public PBLong if_over_hrs = PBLong.DefaultValue;
  public PBLong if_under_days = PBLong.DefaultValue;
  public PBLong if_under_hrs = PBLong.DefaultValue;
  /// <summary>
  /// Three groups of five string fields follow (over, under, atime), each in the order act, res,
  /// sup, inp, oth, taking slots 14 to 18, 19 to 23 and 24 to 28. The three matching log fields
  /// come after all fifteen, in slots 29 to 31.
  /// </summary>
  public PBString over_act_off = PBString.DefaultValue;
  public PBString over_res_off = PBString.DefaultValue;
  public PBString over_sup_off = PBString.DefaultValue;
  public PBString over_inp_off = PBString.DefaultValue;
  public PBString over_oth_off = PBString.DefaultValue;
  public PBString under_act_off = PBString.DefaultValue;
  public PBString under_res_off = PBString.DefaultValue;
  public PBString under_sup_off = PBString.DefaultValue;
  public PBString under_inp_off = PBString.DefaultValue;
  public PBString under_oth_off = PBString.DefaultValue;
  public PBString atime_act_off = PBString.DefaultValue;
  public PBString atime_res_off = PBString.DefaultValue;
  public PBString atime_sup_off = PBString.DefaultValue;
  public PBString atime_inp_off = PBString.DefaultValue;
  public PBString atime_oth_off = PBString.DefaultValue;
  public PBString over_log = PBString.DefaultValue;
  public PBString under_log = PBString.DefaultValue;
  public PBString atime_log = PBString.DefaultValue;
  /// <summary>
  /// The esc1 level has only the two priority fields, in slots 32 and 33, while levels esc2 to esc5
  /// each have eleven fields. For those levels, level n starts at slot 34 + 11 × (n − 2), so esc4
  /// starts at 34 + 22 = 56.
  /// </summary>
  public PBString esc1_up_priority = PBString.DefaultValue;
  public PBString esc1_priority = PBString.DefaultValue;
  public PBString esc2_act_off = PBString.DefaultValue;
  public PBString esc2_res_off = PBString.DefaultValue;
  public PBString esc2_sup_off = PBString.DefaultValue;
  public PBString esc2_inp_off = PBString.DefaultValue;
  public PBString esc2_oth_off = PBString.DefaultValue;
  public PBString esc2_log = PBString.DefaultValue;
  public PBString esc2_esc_ind = PBString.DefaultValue;
  /// <summary>
  /// In each of the esc2 to esc5 groups, over_days and over_hrs are the only PBLong members and sit
  /// at offsets 7 and 8 of the group, so esc2 uses slots 41 and 42.
  /// </summary>
  public PBLong esc2_over_days = PBLong.DefaultValue;
  public PBLong esc2_over_hrs = PBLong.DefaultValue;
  public PBString esc2_up_priority = PBString.DefaultValue;
  public PBString esc2_priority = PBString.DefaultValue;
  public PBString esc3_act_off = PBString.DefaultValue;
  public PBString esc3_res_off = PBString.DefaultValue;
  public PBString esc3_sup_off = PBString.DefaultValue;
  public PBString esc3_inp_off = PBString.DefaultValue;
  public PBString esc3_oth_off = PBString.DefaultValue;
  public PBString esc3_log = PBString.DefaultValue;
  public PBString esc3_esc_ind = PBString.DefaultValue;
  public PBLong esc3_over_days = PBLong.DefaultValue;
  public PBLong esc3_over_hrs = PBLong.DefaultValue;
  public PBString esc3_up_priority = PBString.DefaultValue;
  public PBString esc3_priority = PBString.DefaultValue;
  public PBString esc4_act_off = PBString.DefaultValue;
  public PBString esc4_res_off = PBString.DefaultValue;
  public PBString esc4_sup_off = PBString.DefaultValue;
  public PBString esc4_inp_off = PBString.DefaultValue;
  public PBString esc4_oth_off = PBString.DefaultValue;
  public PBString esc4_log = PBString.DefaultValue;
  public PBString esc4_esc_ind = PBString.DefaultValue;
  public PBLong esc4_over_days = PBLong.DefaultValue;
  public PBLong esc4_over_hrs = PBLong.DefaultValue;
  public PBString esc4_up_priority = PBString.DefaultValue;
  public PBString esc4_priority = PBString.DefaultValue;
  public PBString esc5_act_off = PBString.DefaultValue;
  public PBString esc5_res_off = PBString.DefaultValue;
  public PBString esc5_sup_off = PBString.DefaultValue;
  public PBString esc5_inp_off = PBString.DefaultValue;
  public PBString esc5_oth_off = PBString.DefaultValue;
  public PBString esc5_log = PBString.DefaultValue;
  public PBString esc5_esc_ind = PBString.DefaultValue;
  public PBLong esc5_over_days = PBLong.DefaultValue;
  public PBLong esc5_over_hrs = PBLong.DefaultValue;
  public PBString esc5_up_priority = PBString.DefaultValue;
  public PBString esc5_priority = PBString.DefaultValue;
  /// <summary>
  /// This is the last field, slot 78; any field added after it must also be appended at the end of
  /// Clone, the conversion and ToUnboundedAnyArray to keep the slot numbering unchanged.
  /// </summary>
  public PBString allow_man_ind = PBString.DefaultValue;



  /// <summary>
  /// Builds the copy from base.Clone() and then sets all 78 fields from this instance one by one. A
  /// field added to the class but left out here is not set by this method and keeps whatever the
  /// base clone gave it.
  /// </summary>
  public override object Clone()
  {
    // The base clone is cast back to this type so the field assignments below can reach the
    // declared fields.
    c__action_reqd_details target = (c__action_reqd_details)base.Clone();
    target.service_code = (PBString)this.service_code;
    target.request_code = (PBString)this.request_code;
    target.function_code = (PBString)this.function_code;
    target.assign_code = (PBString)this.assign_code;
    target.assign_name = (PBString)this.assign_name;
    target.priority_code = (PBString)this.priority_code;
    target.action_format = (PBString)this.action_format;
    target.active_ind = (PBString)this.active_ind;
    target.escalation_ind = (PBString)this.escalation_ind;
    target.if_over_days = (PBLong)this.if_over_days;
    target.if_over_hrs = (PBLong)this.if_over_hrs;
    target.if_under_days = (PBLong)this.if_under_days;
    target.if_under_hrs = (PBLong)this.if_under_hrs;
    target.over_act_off = (PBString)this.over_act_off;
    target.over_res_off = (PBString)this.over_res_off;
    target.over_sup_off = (PBString)this.over_sup_off;
    target.over_inp_off = (PBString)this.over_inp_off;
    target.over_oth_off = (PBString)this.over_oth_off;
    target.under_act_off = (PBString)this.under_act_off;
    target.under_res_off = (PBString)this.under_res_off;
    target.under_sup_off = (PBString)this.under_sup_off;
    target.under_inp_off = (PBString)this.under_inp_off;
    target.under_oth_off = (PBString)this.under_oth_off;
    target.atime_act_off = (PBString)this.atime_act_off;
    target.atime_res_off = (PBString)this.atime_res_off;
    target.atime_sup_off = (PBString)this.atime_sup_off;
    target.atime_inp_off = (PBString)this.atime_inp_off;
    target.atime_oth_off = (PBString)this.atime_oth_off;
    target.over_log = (PBString)this.over_log;
    target.under_log = (PBString)this.under_log;
    target.atime_log = (PBString)this.atime_log;
    target.esc1_up_priority = (PBString)this.esc1_up_priority;
    target.esc1_priority = (PBString)this.esc1_priority;
    target.esc2_act_off = (PBString)this.esc2_act_off;
    target.esc2_res_off = (PBString)this.esc2_res_off;
    target.esc2_sup_off = (PBString)this.esc2_sup_off;
    target.esc2_inp_off = (PBString)this.esc2_inp_off;
    target.esc2_oth_off = (PBString)this.esc2_oth_off;
    target.esc2_log = (PBString)this.esc2_log;
    target.esc2_esc_ind = (PBString)this.esc2_esc_ind;
    target.esc2_over_days = (PBLong)this.esc2_over_days;
    target.esc2_over_hrs = (PBLong)this.esc2_over_hrs;
    target.esc2_up_priority = (PBString)this.esc2_up_priority;
    target.esc2_priority = (PBString)this.esc2_priority;
    target.esc3_act_off = (PBString)this.esc3_act_off;
    target.esc3_res_off = (PBString)this.esc3_res_off;
    target.esc3_sup_off = (PBString)this.esc3_sup_off;
    target.esc3_inp_off = (PBString)this.esc3_inp_off;
    target.esc3_oth_off = (PBString)this.esc3_oth_off;
    target.esc3_log = (PBString)this.esc3_log;
    target.esc3_esc_ind = (PBString)this.esc3_esc_ind;
    target.esc3_over_days = (PBLong)this.esc3_over_days;
    target.esc3_over_hrs = (PBLong)this.esc3_over_hrs;
    target.esc3_up_priority = (PBString)this.esc3_up_priority;
    target.esc3_priority = (PBString)this.esc3_priority;
    target.esc4_act_off = (PBString)this.esc4_act_off;
    target.esc4_res_off = (PBString)this.esc4_res_off;
    target.esc4_sup_off = (PBString)this.esc4_sup_off;
    target.esc4_inp_off = (PBString)this.esc4_inp_off;
    target.esc4_oth_off = (PBString)this.esc4_oth_off;
    target.esc4_log = (PBString)this.esc4_log;
    target.esc4_esc_ind = (PBString)this.esc4_esc_ind;
    target.esc4_over_days = (PBLong)this.esc4_over_days;
    target.esc4_over_hrs = (PBLong)this.esc4_over_hrs;
    target.esc4_up_priority = (PBString)this.esc4_up_priority;
    target.esc4_priority = (PBString)this.esc4_priority;
    target.esc5_act_off = (PBString)this.esc5_act_off;
    target.esc5_res_off = (PBString)this.esc5_res_off;
    target.esc5_sup_off = (PBString)this.esc5_sup_off;
    target.esc5_inp_off = (PBString)this.esc5_inp_off;
    target.esc5_oth_off = (PBString)this.esc5_oth_off;
    target.esc5_log = (PBString)this.esc5_log;
    target.esc5_esc_ind = (PBString)this.esc5_esc_ind;
    target.esc5_over_days = (PBLong)this.esc5_over_days;
    target.esc5_over_hrs = (PBLong)this.esc5_over_hrs;
    target.esc5_up_priority = (PBString)this.esc5_up_priority;
    target.esc5_priority = (PBString)this.esc5_priority;
    target.allow_man_ind = (PBString)this.allow_man_ind;
    return target;
  }

  /// <summary>
  /// Turns a PBAny into this structure along one of two paths, chosen by the runtime type of the
  /// value it wraps. An unbounded array is read by slot, and any other value is cast directly.
  /// </summary>
  public static explicit operator c__action_reqd_details(PBAny v)
  {
    // The array path creates a fresh instance and fills it by position, so the array must follow
    // the layout that ToUnboundedAnyArray produces.
    if (v.Value is PBUnboundedArray)
    {
      // The PBAny is first converted to PBArray and only then narrowed to PBUnboundedArray,
      // because the check above tests v.Value while the index reads below need the array type.
      PBUnboundedArray src = (PBUnboundedArray)(PBArray)v;
      // The new instance starts with default values, and each one is overwritten from the array in
      // the steps below.
      c__action_reqd_details target = new c__action_reqd_details();
      // Indexes are 1-based, following PowerBuilder arrays: src[1] is service_code and src[78] is
      // allow_man_ind. Each element is wrapped as PBAny before the cast, so the element's own
      // conversion to PBString or PBLong decides the result.
      target.service_code = (PBString)(PBAny)src[1];
      target.request_code = (PBString)(PBAny)src[2];
      target.function_code = (PBString)(PBAny)src[3];
      target.assign_code = (PBString)(PBAny)src[4];
      target.assign_name = (PBString)(PBAny)src[5];
      target.priority_code = (PBString)(PBAny)src[6];
      target.action_format = (PBString)(PBAny)src[7];
      target.active_ind = (PBString)(PBAny)src[8];
      target.escalation_ind = (PBString)(PBAny)src[9];
      // Slots 10 to 13 are read as PBLong; a string stored in one of these slots goes through the
      // PBAny-to-PBLong conversion instead of being treated as text.
      target.if_over_days = (PBLong)(PBAny)src[10];
      target.if_over_hrs = (PBLong)(PBAny)src[11];
      target.if_under_days = (PBLong)(PBAny)src[12];
      target.if_under_hrs = (PBLong)(PBAny)src[13];
      target.over_act_off = (PBString)(PBAny)src[14];
      target.over_res_off = (PBString)(PBAny)src[15];
      target.over_sup_off = (PBString)(PBAny)src[16];
      target.over_inp_off = (PBString)(PBAny)src[17];
      target.over_oth_off = (PBString)(PBAny)src[18];
      target.under_act_off = (PBString)(PBAny)src[19];
      target.under_res_off = (PBString)(PBAny)src[20];
      target.under_sup_off = (PBString)(PBAny)src[21];
      target.under_inp_off = (PBString)(PBAny)src[22];
      target.under_oth_off = (PBString)(PBAny)src[23];
      target.atime_act_off = (PBString)(PBAny)src[24];
      target.atime_res_off = (PBString)(PBAny)src[25];
      target.atime_sup_off = (PBString)(PBAny)src[26];
      target.atime_inp_off = (PBString)(PBAny)src[27];
      target.atime_oth_off = (PBString)(PBAny)src[28];
      target.over_log = (PBString)(PBAny)src[29];
      target.under_log = (PBString)(PBAny)src[30];
      target.atime_log = (PBString)(PBAny)src[31];
      target.esc1_up_priority = (PBString)(PBAny)src[32];
      target.esc1_priority = (PBString)(PBAny)src[33];
      // The esc2 block starts at slot 34, right after the two esc1 priority slots, and runs to
      // slot 44. Each later esc block is shifted by 11.
      target.esc2_act_off = (PBString)(PBAny)src[34];
      target.esc2_res_off = (PBString)(PBAny)src[35];
      target.esc2_sup_off = (PBString)(PBAny)src[36];
      target.esc2_inp_off = (PBString)(PBAny)src[37];
      target.esc2_oth_off = (PBString)(PBAny)src[38];
      target.esc2_log = (PBString)(PBAny)src[39];
      target.esc2_esc_ind = (PBString)(PBAny)src[40];
      target.esc2_over_days = (PBLong)(PBAny)src[41];
      target.esc2_over_hrs = (PBLong)(PBAny)src[42];
      target.esc2_up_priority = (PBString)(PBAny)src[43];
      target.esc2_priority = (PBString)(PBAny)src[44];
      target.esc3_act_off = (PBString)(PBAny)src[45];
      target.esc3_res_off = (PBString)(PBAny)src[46];
      target.esc3_sup_off = (PBString)(PBAny)src[47];
      target.esc3_inp_off = (PBString)(PBAny)src[48];
      target.esc3_oth_off = (PBString)(PBAny)src[49];
      target.esc3_log = (PBString)(PBAny)src[50];
      target.esc3_esc_ind = (PBString)(PBAny)src[51];
      target.esc3_over_days = (PBLong)(PBAny)src[52];
      target.esc3_over_hrs = (PBLong)(PBAny)src[53];
      target.esc3_up_priority = (PBString)(PBAny)src[54];
      target.esc3_priority = (PBString)(PBAny)src[55];
      target.esc4_act_off = (PBString)(PBAny)src[56];
      target.esc4_res_off = (PBString)(PBAny)src[57];
      target.esc4_sup_off = (PBString)(PBAny)src[58];
      target.esc4_inp_off = (PBString)(PBAny)src[59];
      target.esc4_oth_off = (PBString)(PBAny)src[60];
      target.esc4_log = (PBString)(PBAny)src[61];
      target.esc4_esc_ind = (PBString)(PBAny)src[62];
      target.esc4_over_days = (PBLong)(PBAny)src[63];
      target.esc4_over_hrs = (PBLong)(PBAny)src[64];
      target.esc4_up_priority = (PBString)(PBAny)src[65];
      target.esc4_priority = (PBString)(PBAny)src[66];
      target.esc5_act_off = (PBString)(PBAny)src[67];
      target.esc5_res_off = (PBString)(PBAny)src[68];
      target.esc5_sup_off = (PBString)(PBAny)src[69];
      target.esc5_inp_off = (PBString)(PBAny)src[70];
      target.esc5_oth_off = (PBString)(PBAny)src[71];
      target.esc5_log = (PBString)(PBAny)src[72];
      target.esc5_esc_ind = (PBString)(PBAny)src[73];
      // Slots 74 and 75 are the esc5 day and hour counts, which makes them the last PBLong reads.
      // Slots 76 to 78 are strings again.
      target.esc5_over_days = (PBLong)(PBAny)src[74];
      target.esc5_over_hrs = (PBLong)(PBAny)src[75];
      target.esc5_up_priority = (PBString)(PBAny)src[76];
      target.esc5_priority = (PBString)(PBAny)src[77];
      target.allow_man_ind = (PBString)(PBAny)src[78];
      return target;
    }
    else
    {
      // Every value that is not an unbounded array is cast straight to this class, so the PBAny
      // must already wrap an instance of this structure.
      return (c__action_reqd_details)v.Value;
    }
  }

  /// <summary>
  /// Packs the structure into a new positional array by appending each field wrapped in PBAny. The
  /// Add order matches the slot numbers the explicit conversion reads, so an array made here can be
  /// converted back into an equal set of field values.
  /// </summary>
  public override PBUnboundedAnyArray ToUnboundedAnyArray()
  {
    PBUnboundedAnyArray result = new PBUnboundedAnyArray();
    // The first Add becomes the first element, which the conversion reads as slot 1; moving any
    // Add call shifts every later field by one slot.
    result.Add(new PBAny(this.service_code));
    result.Add(new PBAny(this.request_code));
    result.Add(new PBAny(this.function_code));
    result.Add(new PBAny(this.assign_code));
    result.Add(new PBAny(this.assign_name));
    result.Add(new PBAny(this.priority_code));
    result.Add(new PBAny(this.action_format));
    result.Add(new PBAny(this.active_ind));
    result.Add(new PBAny(this.escalation_ind));
    // The four PBLong values are wrapped as they are, so the array keeps their numeric type for
    // the PBLong casts in the conversion.
    result.Add(new PBAny(this.if_over_days));
    result.Add(new PBAny(this.if_over_hrs));
    result.Add(new PBAny(this.if_under_days));
    result.Add(new PBAny(this.if_under_hrs));
    result.Add(new PBAny(this.over_act_off));
    result.Add(new PBAny(this.over_res_off));
    result.Add(new PBAny(this.over_sup_off));
    result.Add(new PBAny(this.over_inp_off));
    result.Add(new PBAny(this.over_oth_off));
    result.Add(new PBAny(this.under_act_off));
    result.Add(new PBAny(this.under_res_off));
    result.Add(new PBAny(this.under_sup_off));
    result.Add(new PBAny(this.under_inp_off));
    result.Add(new PBAny(this.under_oth_off));
    result.Add(new PBAny(this.atime_act_off));
    result.Add(new PBAny(this.atime_res_off));
    result.Add(new PBAny(this.atime_sup_off));
    result.Add(new PBAny(this.atime_inp_off));
    result.Add(new PBAny(this.atime_oth_off));
    result.Add(new PBAny(this.over_log));
    result.Add(new PBAny(this.under_log));
    result.Add(new PBAny(this.atime_log));
    result.Add(new PBAny(this.esc1_up_priority));
    result.Add(new PBAny(this.esc1_priority));
    // The esc2 group begins here, the 34th element, after the two esc1 priority values, which
    // matches the conversion's src[34].
    result.Add(new PBAny(this.esc2_act_off));
    result.Add(new PBAny(this.esc2_res_off));
    result.Add(new PBAny(this.esc2_sup_off));
    result.Add(new PBAny(this.esc2_inp_off));
    result.Add(new PBAny(this.esc2_oth_off));
    result.Add(new PBAny(this.esc2_log));
    result.Add(new PBAny(this.esc2_esc_ind));
    result.Add(new PBAny(this.esc2_over_days));
    result.Add(new PBAny(this.esc2_over_hrs));
    result.Add(new PBAny(this.esc2_up_priority));
    result.Add(new PBAny(this.esc2_priority));
    result.Add(new PBAny(this.esc3_act_off));
    result.Add(new PBAny(this.esc3_res_off));
    result.Add(new PBAny(this.esc3_sup_off));
    result.Add(new PBAny(this.esc3_inp_off));
    result.Add(new PBAny(this.esc3_oth_off));
    result.Add(new PBAny(this.esc3_log));
    result.Add(new PBAny(this.esc3_esc_ind));
    result.Add(new PBAny(this.esc3_over_days));
    result.Add(new PBAny(this.esc3_over_hrs));
    result.Add(new PBAny(this.esc3_up_priority));
    result.Add(new PBAny(this.esc3_priority));
    result.Add(new PBAny(this.esc4_act_off));
    result.Add(new PBAny(this.esc4_res_off));
    result.Add(new PBAny(this.esc4_sup_off));
    result.Add(new PBAny(this.esc4_inp_off));
    result.Add(new PBAny(this.esc4_oth_off));
    result.Add(new PBAny(this.esc4_log));
    result.Add(new PBAny(this.esc4_esc_ind));
    result.Add(new PBAny(this.esc4_over_days));
    result.Add(new PBAny(this.esc4_over_hrs));
    result.Add(new PBAny(this.esc4_up_priority));
    result.Add(new PBAny(this.esc4_priority));
    result.Add(new PBAny(this.esc5_act_off));
    result.Add(new PBAny(this.esc5_res_off));
    result.Add(new PBAny(this.esc5_sup_off));
    result.Add(new PBAny(this.esc5_inp_off));
    result.Add(new PBAny(this.esc5_oth_off));
    result.Add(new PBAny(this.esc5_log));
    result.Add(new PBAny(this.esc5_esc_ind));
    // The esc5 over_days and over_hrs values become elements 74 and 75, and the conversion reads
    // them back as PBLong.
    result.Add(new PBAny(this.esc5_over_days));
    result.Add(new PBAny(this.esc5_over_hrs));
    result.Add(new PBAny(this.esc5_up_priority));
    result.Add(new PBAny(this.esc5_priority));
    // allow_man_ind is appended last as element 78. The array therefore always has exactly 78
    // elements, one for each field.
    result.Add(new PBAny(this.allow_man_ind));
    return result;
  }
}
