/*
 * Holds one completed-action record as a structure of PowerBuilder runtime types and converts it
 * between three shapes: the structure itself, a positional array of PBAny values, and two flat
 * structs laid out for native calls. ToUnboundedAnyArray writes the fields in declaration order,
 * and the explicit PBAny conversion reads them back by the same positions, so the two lists must
 * change together. The native structs carry every scalar field but neither array, and they hold
 * each boolean as a short 1 or 0. Clone starts from the base clone and then reassigns each field.
 */
using System;


using System.ComponentModel;



using System.Runtime.InteropServices;


using Sybase.PowerBuilder;


/// <summary>
/// Registers the class with the PowerBuilder runtime under the structure name completed_action;
/// that string, not the C# class name, is the name the attribute supplies, and the numeric group
/// type is passed through as a cast.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("completed_action", (Sybase.PowerBuilder.PBGroupType)6, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__completed_action
  : PBStructure
{
  /// <summary>
  /// Each field starts at its type's DefaultValue. Declaration order doubles as the position order
  /// for ToUnboundedAnyArray and the PBAny conversion: ws_status is position 1, position_no_arr is
  /// 5, position_no is 6 and email_msg_on_comp is 23.
  /// </summary>
  public PBLong ws_status = PBLong.DefaultValue;
  public PBString ws_message = PBString.DefaultValue;
  public PBLong request_id = PBLong.DefaultValue;
  public PBLong action_id = PBLong.DefaultValue;
  /// <summary>
  /// position_no_arr and act_level_arr are the only array fields. Each starts as an empty array
  /// rather than null, and neither has a counterpart in the native structs below, so a round trip
  /// through those structs loses them.
  /// </summary>
  [Sybase.PowerBuilder.PBArrayAttribute(typeof (PBLong))]
  public PBUnboundedLongArray position_no_arr = new PBUnboundedLongArray();
  /// <summary>
  /// position_no is a scalar separate from position_no_arr; only the scalar is carried into the
  /// native structs.
  /// </summary>
  public PBLong position_no = PBLong.DefaultValue;
  [Sybase.PowerBuilder.PBArrayAttribute(typeof (PBString))]
  public PBUnboundedStringArray act_level_arr = new PBUnboundedStringArray();
  public PBString reason_assigned = PBString.DefaultValue;
  public PBString bypass = PBString.DefaultValue;
  public PBString email = PBString.DefaultValue;
  public PBDateTime due_date = PBDateTime.DefaultValue;
  public PBString priority = PBString.DefaultValue;
  public PBString officer_name = PBString.DefaultValue;
  public PBString officer_code = PBString.DefaultValue;
  public PBString officer_type = PBString.DefaultValue;
  /// <summary>
  /// sms_sent, email_sent, sms_sent_on_comp and email_sent_on_comp are the four PBBoolean fields;
  /// the native structs store them as shorts.
  /// </summary>
  public PBBoolean sms_sent = PBBoolean.DefaultValue;
  public PBString sms_msg = PBString.DefaultValue;
  public PBBoolean email_sent = PBBoolean.DefaultValue;
  public PBString email_msg = PBString.DefaultValue;
  public PBBoolean sms_sent_on_comp = PBBoolean.DefaultValue;
  public PBBoolean email_sent_on_comp = PBBoolean.DefaultValue;
  public PBString sms_msg_on_comp = PBString.DefaultValue;
  public PBString email_msg_on_comp = PBString.DefaultValue;

  /// <summary>
  /// base.Clone supplies an instance of the right type, and then every field is reassigned from
  /// this one. The two arrays are set to the result of their own Clone rather than to the original
  /// array references; all other fields are assigned as they stand.
  /// </summary>
  public override object Clone()
  {
    c__completed_action cCompletedAction = (c__completed_action) base.Clone();
    cCompletedAction.ws_status = this.ws_status;
    cCompletedAction.ws_message = this.ws_message;
    cCompletedAction.request_id = this.request_id;
    cCompletedAction.action_id = this.action_id;
    cCompletedAction.position_no_arr = (PBUnboundedLongArray) ((PBArray) this.position_no_arr).Clone();
    cCompletedAction.position_no = this.position_no;
    cCompletedAction.act_level_arr = (PBUnboundedStringArray) ((PBArray) this.act_level_arr).Clone();
    cCompletedAction.reason_assigned = this.reason_assigned;
    cCompletedAction.bypass = this.bypass;
    cCompletedAction.email = this.email;
    cCompletedAction.due_date = this.due_date;
    cCompletedAction.priority = this.priority;
    cCompletedAction.officer_name = this.officer_name;
    cCompletedAction.officer_code = this.officer_code;
    cCompletedAction.officer_type = this.officer_type;
    cCompletedAction.sms_sent = this.sms_sent;
    cCompletedAction.sms_msg = this.sms_msg;
    cCompletedAction.email_sent = this.email_sent;
    cCompletedAction.email_msg = this.email_msg;
    cCompletedAction.sms_sent_on_comp = this.sms_sent_on_comp;
    cCompletedAction.email_sent_on_comp = this.email_sent_on_comp;
    cCompletedAction.sms_msg_on_comp = this.sms_msg_on_comp;
    cCompletedAction.email_msg_on_comp = this.email_msg_on_comp;
    return cCompletedAction;
  }

  /// <summary>
  /// Accepts either form a PBAny can carry. If the value is not a PBUnboundedArray, it is cast
  /// directly, so an object of another type fails the cast. Otherwise the value is treated as the
  /// positional form that ToUnboundedAnyArray builds.
  /// </summary>
  public static explicit operator c__completed_action(PBAny v)
  {
    if (!(v.Value is PBUnboundedArray))
      return (c__completed_action) v.Value;
    // Elements are read by 1-based position, 1 through 23, in field declaration order. An array
    // built with a different order would put values into the wrong fields or fail a cast.
    PBUnboundedArray pbUnboundedArray = (PBUnboundedArray) (PBArray) v;
    c__completed_action cCompletedAction = new c__completed_action();
    cCompletedAction.ws_status = (PBLong) (PBAny) ((PBArray) pbUnboundedArray)[1];
    cCompletedAction.ws_message = (PBString) (PBAny) ((PBArray) pbUnboundedArray)[2];
    cCompletedAction.request_id = (PBLong) (PBAny) ((PBArray) pbUnboundedArray)[3];
    cCompletedAction.action_id = (PBLong) (PBAny) ((PBArray) pbUnboundedArray)[4];
    // Array-valued elements are first unwrapped from PBAny to PBArray and then cast to the
    // concrete array type, so position 5 must hold a long array and position 7 a string array.
    cCompletedAction.position_no_arr = (PBUnboundedLongArray) (PBArray) (PBAny) ((PBArray) pbUnboundedArray)[5];
    cCompletedAction.position_no = (PBLong) (PBAny) ((PBArray) pbUnboundedArray)[6];
    cCompletedAction.act_level_arr = (PBUnboundedStringArray) (PBArray) (PBAny) ((PBArray) pbUnboundedArray)[7];
    cCompletedAction.reason_assigned = (PBString) (PBAny) ((PBArray) pbUnboundedArray)[8];
    cCompletedAction.bypass = (PBString) (PBAny) ((PBArray) pbUnboundedArray)[9];
    cCompletedAction.email = (PBString) (PBAny) ((PBArray) pbUnboundedArray)[10];
    cCompletedAction.due_date = (PBDateTime) (PBAny) ((PBArray) pbUnboundedArray)[11];
    cCompletedAction.priority = (PBString) (PBAny) ((PBArray) pbUnboundedArray)[12];
    cCompletedAction.officer_name = (PBString) (PBAny) ((PBArray) pbUnboundedArray)[13];
    cCompletedAction.officer_code = (PBString) (PBAny) ((PBArray) pbUnboundedArray)[14];
    cCompletedAction.officer_type = (PBString) (PBAny) ((PBArray) pbUnboundedArray)[15];
    cCompletedAction.sms_sent = (PBBoolean) (PBAny) ((PBArray) pbUnboundedArray)[16];
    cCompletedAction.sms_msg = (PBString) (PBAny) ((PBArray) pbUnboundedArray)[17];
    cCompletedAction.email_sent = (PBBoolean) (PBAny) ((PBArray) pbUnboundedArray)[18];
    cCompletedAction.email_msg = (PBString) (PBAny) ((PBArray) pbUnboundedArray)[19];
    cCompletedAction.sms_sent_on_comp = (PBBoolean) (PBAny) ((PBArray) pbUnboundedArray)[20];
    cCompletedAction.email_sent_on_comp = (PBBoolean) (PBAny) ((PBArray) pbUnboundedArray)[21];
    cCompletedAction.sms_msg_on_comp = (PBString) (PBAny) ((PBArray) pbUnboundedArray)[22];
    cCompletedAction.email_msg_on_comp = (PBString) (PBAny) ((PBArray) pbUnboundedArray)[23];
    return cCompletedAction;
  }

  /// <summary>
  /// Builds the positional form that the PBAny conversion reads: one PBAny per field, added in
  /// declaration order, so ws_status is first and email_msg_on_comp is last. The two arrays are
  /// wrapped whole as PBArray values rather than flattened, so the result always has 23 elements
  /// whatever the array lengths are.
  /// </summary>
  public override PBUnboundedAnyArray ToUnboundedAnyArray()
  {
    PBUnboundedAnyArray unboundedAnyArray = new PBUnboundedAnyArray();
    ((PBUnboundedArray) unboundedAnyArray).Add((object) new PBAny(this.ws_status));
    ((PBUnboundedArray) unboundedAnyArray).Add((object) new PBAny(this.ws_message));
    ((PBUnboundedArray) unboundedAnyArray).Add((object) new PBAny(this.request_id));
    ((PBUnboundedArray) unboundedAnyArray).Add((object) new PBAny(this.action_id));
    ((PBUnboundedArray) unboundedAnyArray).Add((object) new PBAny((PBArray) this.position_no_arr));
    ((PBUnboundedArray) unboundedAnyArray).Add((object) new PBAny(this.position_no));
    ((PBUnboundedArray) unboundedAnyArray).Add((object) new PBAny((PBArray) this.act_level_arr));
    ((PBUnboundedArray) unboundedAnyArray).Add((object) new PBAny(this.reason_assigned));
    ((PBUnboundedArray) unboundedAnyArray).Add((object) new PBAny(this.bypass));
    ((PBUnboundedArray) unboundedAnyArray).Add((object) new PBAny(this.email));
    ((PBUnboundedArray) unboundedAnyArray).Add((object) new PBAny(this.due_date));
    ((PBUnboundedArray) unboundedAnyArray).Add((object) new PBAny(this.priority));
    ((PBUnboundedArray) unboundedAnyArray).Add((object) new PBAny(this.officer_name));
    ((PBUnboundedArray) unboundedAnyArray).Add((object) new PBAny(this.officer_code));
    ((PBUnboundedArray) unboundedAnyArray).Add((object) new PBAny(this.officer_type));
    ((PBUnboundedArray) unboundedAnyArray).Add((object) new PBAny(this.sms_sent));
    ((PBUnboundedArray) unboundedAnyArray).Add((object) new PBAny(this.sms_msg));
    ((PBUnboundedArray) unboundedAnyArray).Add((object) new PBAny(this.email_sent));
    ((PBUnboundedArray) unboundedAnyArray).Add((object) new PBAny(this.email_msg));
    ((PBUnboundedArray) unboundedAnyArray).Add((object) new PBAny(this.sms_sent_on_comp));
    ((PBUnboundedArray) unboundedAnyArray).Add((object) new PBAny(this.email_sent_on_comp));
    ((PBUnboundedArray) unboundedAnyArray).Add((object) new PBAny(this.sms_msg_on_comp));
    ((PBUnboundedArray) unboundedAnyArray).Add((object) new PBAny(this.email_msg_on_comp));
    return unboundedAnyArray;
  }
}


/// <summary>
/// Flat copy for passing to native code with ANSI strings. LayoutKind.Sequential keeps the declared
/// field order in memory, and Pack=1 removes the padding between fields. Reordering a field or
/// changing its type therefore changes the layout the marshaler produces. It holds 21 fields, the
/// scalar fields of c__completed_action in the same relative order.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Ansi)]
public struct c__completed_action_ansi
{
  public int ws_status;
  public string ws_message;
  public int request_id;
  public int action_id;
  public int position_no;
  public string reason_assigned;
  public string bypass;
  public string email;
  public DateTime due_date;
  public string priority;
  public string officer_name;
  public string officer_code;
  public string officer_type;
  /// <summary>
  /// Booleans are held as shorts. On the way out, true becomes 1 and anything else becomes 0; on
  /// the way in, any nonzero value counts as true.
  /// </summary>
  public short sms_sent;
  public string sms_msg;
  public short email_sent;
  public string email_msg;
  public short sms_sent_on_comp;
  public short email_sent_on_comp;
  public string sms_msg_on_comp;
  public string email_msg_on_comp;

  /// <summary>
  /// Copies each scalar field through the PowerBuilder type's explicit conversion to the matching
  /// CLR type. position_no_arr and act_level_arr have no field here and are dropped.
  /// </summary>
  public static implicit operator c__completed_action_ansi(c__completed_action other)
  {
    c__completed_action_ansi completedActionAnsi = new c__completed_action_ansi();
    completedActionAnsi.ws_status = (int) other.ws_status;
    completedActionAnsi.ws_message = (string) other.ws_message;
    completedActionAnsi.request_id = (int) other.request_id;
    completedActionAnsi.action_id = (int) other.action_id;
    completedActionAnsi.position_no = (int) other.position_no;
    completedActionAnsi.reason_assigned = (string) other.reason_assigned;
    completedActionAnsi.bypass = (string) other.bypass;
    completedActionAnsi.email = (string) other.email;
    completedActionAnsi.due_date = (DateTime) other.due_date;
    completedActionAnsi.priority = (string) other.priority;
    completedActionAnsi.officer_name = (string) other.officer_name;
    completedActionAnsi.officer_code = (string) other.officer_code;
    completedActionAnsi.officer_type = (string) other.officer_type;
    // A flag becomes 1 only when comparing it with true yields true; every other outcome gives 0.
    // The chosen PBInt.One or PBInt.Zero is then converted to short.
    completedActionAnsi.sms_sent = (short) ((bool) (other.sms_sent == (PBBoolean) true) ? PBInt.One : PBInt.Zero);
    completedActionAnsi.sms_msg = (string) other.sms_msg;
    completedActionAnsi.email_sent = (short) ((bool) (other.email_sent == (PBBoolean) true) ? PBInt.One : PBInt.Zero);
    completedActionAnsi.email_msg = (string) other.email_msg;
    completedActionAnsi.sms_sent_on_comp = (short) ((bool) (other.sms_sent_on_comp == (PBBoolean) true) ? PBInt.One : PBInt.Zero);
    completedActionAnsi.email_sent_on_comp = (short) ((bool) (other.email_sent_on_comp == (PBBoolean) true) ? PBInt.One : PBInt.Zero);
    completedActionAnsi.sms_msg_on_comp = (string) other.sms_msg_on_comp;
    completedActionAnsi.email_msg_on_comp = (string) other.email_msg_on_comp;
    return completedActionAnsi;
  }

  /// <summary>
  /// Builds a new c__completed_action, so its two arrays are the empty arrays from the field
  /// initializers, not whatever the structure held before it was converted out. A round trip
  /// through this struct therefore empties both arrays.
  /// </summary>
  public static implicit operator c__completed_action(c__completed_action_ansi other)
  {
    c__completed_action cCompletedAction = new c__completed_action();
    cCompletedAction.ws_status = (PBLong) other.ws_status;
    cCompletedAction.ws_message = (PBString) other.ws_message;
    cCompletedAction.request_id = (PBLong) other.request_id;
    cCompletedAction.action_id = (PBLong) other.action_id;
    cCompletedAction.position_no = (PBLong) other.position_no;
    cCompletedAction.reason_assigned = (PBString) other.reason_assigned;
    cCompletedAction.bypass = (PBString) other.bypass;
    cCompletedAction.email = (PBString) other.email;
    cCompletedAction.due_date = (PBDateTime) other.due_date;
    cCompletedAction.priority = (PBString) other.priority;
    cCompletedAction.officer_name = (PBString) other.officer_name;
    cCompletedAction.officer_code = (PBString) other.officer_code;
    cCompletedAction.officer_type = (PBString) other.officer_type;
    // Any nonzero short counts as true. For example, a native value of 2 comes back as True and is
    // written out as 1 on the next conversion.
    cCompletedAction.sms_sent = other.sms_sent != 0 ? PBBoolean.True : PBBoolean.False;
    cCompletedAction.sms_msg = (PBString) other.sms_msg;
    cCompletedAction.email_sent = other.email_sent != 0 ? PBBoolean.True : PBBoolean.False;
    cCompletedAction.email_msg = (PBString) other.email_msg;
    cCompletedAction.sms_sent_on_comp = other.sms_sent_on_comp != 0 ? PBBoolean.True : PBBoolean.False;
    cCompletedAction.email_sent_on_comp = other.email_sent_on_comp != 0 ? PBBoolean.True : PBBoolean.False;
    cCompletedAction.sms_msg_on_comp = (PBString) other.sms_msg_on_comp;
    cCompletedAction.email_msg_on_comp = (PBString) other.email_msg_on_comp;
    return cCompletedAction;
  }
}


/// <summary>
/// Same 21-field layout and conversions as the ANSI struct. Only CharSet differs, so the string
/// fields are marshaled as UTF-16 text instead of ANSI text.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__completed_action_unicode
{
  public int ws_status;
  public string ws_message;
  public int request_id;
  public int action_id;
  public int position_no;
  public string reason_assigned;
  public string bypass;
  public string email;
  public DateTime due_date;
  public string priority;
  public string officer_name;
  public string officer_code;
  public string officer_type;
  public short sms_sent;
  public string sms_msg;
  public short email_sent;
  public string email_msg;
  public short sms_sent_on_comp;
  public short email_sent_on_comp;
  public string sms_msg_on_comp;
  public string email_msg_on_comp;

  /// <summary>
  /// Field-for-field mirror of the ANSI conversion out of c__completed_action; the arrays are
  /// dropped here too. Any change to one pair of conversions needs the same change in the other.
  /// </summary>
  public static implicit operator c__completed_action_unicode(c__completed_action other)
  {
    c__completed_action_unicode completedActionUnicode = new c__completed_action_unicode();
    completedActionUnicode.ws_status = (int) other.ws_status;
    completedActionUnicode.ws_message = (string) other.ws_message;
    completedActionUnicode.request_id = (int) other.request_id;
    completedActionUnicode.action_id = (int) other.action_id;
    completedActionUnicode.position_no = (int) other.position_no;
    completedActionUnicode.reason_assigned = (string) other.reason_assigned;
    completedActionUnicode.bypass = (string) other.bypass;
    completedActionUnicode.email = (string) other.email;
    completedActionUnicode.due_date = (DateTime) other.due_date;
    completedActionUnicode.priority = (string) other.priority;
    completedActionUnicode.officer_name = (string) other.officer_name;
    completedActionUnicode.officer_code = (string) other.officer_code;
    completedActionUnicode.officer_type = (string) other.officer_type;
    completedActionUnicode.sms_sent = (short) ((bool) (other.sms_sent == (PBBoolean) true) ? PBInt.One : PBInt.Zero);
    completedActionUnicode.sms_msg = (string) other.sms_msg;
    completedActionUnicode.email_sent = (short) ((bool) (other.email_sent == (PBBoolean) true) ? PBInt.One : PBInt.Zero);
    completedActionUnicode.email_msg = (string) other.email_msg;
    completedActionUnicode.sms_sent_on_comp = (short) ((bool) (other.sms_sent_on_comp == (PBBoolean) true) ? PBInt.One : PBInt.Zero);
    completedActionUnicode.email_sent_on_comp = (short) ((bool) (other.email_sent_on_comp == (PBBoolean) true) ? PBInt.One : PBInt.Zero);
    completedActionUnicode.sms_msg_on_comp = (string) other.sms_msg_on_comp;
    completedActionUnicode.email_msg_on_comp = (string) other.email_msg_on_comp;
    return completedActionUnicode;
  }

  /// <summary>
  /// As with the ANSI struct, the result gets fresh empty arrays, and any nonzero short flag
  /// becomes True.
  /// </summary>
  public static implicit operator c__completed_action(c__completed_action_unicode other)
  {
    c__completed_action cCompletedAction = new c__completed_action();
    cCompletedAction.ws_status = (PBLong) other.ws_status;
    cCompletedAction.ws_message = (PBString) other.ws_message;
    cCompletedAction.request_id = (PBLong) other.request_id;
    cCompletedAction.action_id = (PBLong) other.action_id;
    cCompletedAction.position_no = (PBLong) other.position_no;
    cCompletedAction.reason_assigned = (PBString) other.reason_assigned;
    cCompletedAction.bypass = (PBString) other.bypass;
    cCompletedAction.email = (PBString) other.email;
    cCompletedAction.due_date = (PBDateTime) other.due_date;
    cCompletedAction.priority = (PBString) other.priority;
    cCompletedAction.officer_name = (PBString) other.officer_name;
    cCompletedAction.officer_code = (PBString) other.officer_code;
    cCompletedAction.officer_type = (PBString) other.officer_type;
    cCompletedAction.sms_sent = other.sms_sent != 0 ? PBBoolean.True : PBBoolean.False;
    cCompletedAction.sms_msg = (PBString) other.sms_msg;
    cCompletedAction.email_sent = other.email_sent != 0 ? PBBoolean.True : PBBoolean.False;
    cCompletedAction.email_msg = (PBString) other.email_msg;
    cCompletedAction.sms_sent_on_comp = other.sms_sent_on_comp != 0 ? PBBoolean.True : PBBoolean.False;
    cCompletedAction.email_sent_on_comp = other.email_sent_on_comp != 0 ? PBBoolean.True : PBBoolean.False;
    cCompletedAction.sms_msg_on_comp = (PBString) other.sms_msg_on_comp;
    cCompletedAction.email_msg_on_comp = (PBString) other.email_msg_on_comp;
    return cCompletedAction;
  }
}
