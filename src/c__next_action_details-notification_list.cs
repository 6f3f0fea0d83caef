/*
 * Defines three record types, next_action_details, notification_details and notification_list,
 * each as a PBStructure class plus an ANSI and a Unicode sequential struct. A class value changes
 * form in three ways: Clone copies it, ToUnboundedAnyArray flattens its fields into a positional
 * any-array, and the explicit PBAny cast rebuilds it from such an array by 1-based index. Those
 * two methods must therefore list fields in the same order. The struct types convert implicitly to
 * and from their class but hold only the fields they declare. Array fields never cross that
 * boundary and come back empty on the class side. notification_list nests notification_details
 * records through its notification_dets array.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

/// <summary>
/// Class form of next_action_details: three string arrays plus request_status and a
/// ws_status/ws_message pair, bound to that structure name by the PBGroup attribute.
/// </summary>
[PBGroup("next_action_details", PBGroupType.Structure, @"c:\devt\elrilin\belnenor\talrotec.pbl")]
public class c__next_action_details : PBStructure
{
    #region ---------- Properties declarations

    /// <summary>
    /// Each unbounded array starts empty and is tagged with its element type through PBArray; the
    /// ANSI and Unicode structs below have no field for any of these three arrays.
    /// </summary>
    [PBArray(typeof(PBString))]
    public PBUnboundedStringArray next_action_code = new PBUnboundedStringArray();
    [PBArray(typeof(PBString))]
    public PBUnboundedStringArray next_action_name = new PBUnboundedStringArray();
    [PBArray(typeof(PBString))]
    public PBUnboundedStringArray next_action_officer = new PBUnboundedStringArray();

    public PBString request_status = PBString.DefaultValue;

    public PBLong ws_status = PBLong.DefaultValue;

    public PBString ws_message = PBString.DefaultValue;
    #endregion

    #region ---------- Constructors and Destructors

    public c__next_action_details() 
        : base()
    {
    }
    #endregion
    
    #region Clone
    /// <summary>
    /// Starts from base.Clone, then replaces each array field with that array's own Clone result
    /// and reassigns the scalar fields; a field added to the class but not listed here keeps
    /// whatever base.Clone produced.
    /// </summary>
    public override object Clone()
    {
        c__next_action_details result = (c__next_action_details) base.Clone();
        result.next_action_code = (PBUnboundedStringArray) next_action_code.Clone();
        result.next_action_name = (PBUnboundedStringArray) next_action_name.Clone();
        result.next_action_officer = (PBUnboundedStringArray) next_action_officer.Clone();

        result.request_status = request_status;

        result.ws_status = ws_status;

        result.ws_message = ws_message;
        return result;
    }
    #endregion

    #region Casting operators
    /// <summary>
    /// Accepts either a flattened any-array or a wrapped instance. Positions are 1-based and follow
    /// the Add order in ToUnboundedAnyArray: 1 to 3 are the code, name and officer arrays, 4
    /// request_status, 5 ws_status, 6 ws_message.
    /// </summary>
    public static explicit operator c__next_action_details(PBAny v)
    {
        if (v.Value is PBUnboundedArray)
        {
            PBUnboundedArray array = (PBUnboundedArray) v;
            c__next_action_details structValue = new c__next_action_details();
            // Each array slot is unwrapped to PBAny, then PBArray, then the concrete string array
            // type, so the slot is expected to hold an array rather than a scalar.
            structValue.next_action_code = (PBUnboundedStringArray)(PBArray)(PBAny)array[1];
            structValue.next_action_name = (PBUnboundedStringArray)(PBArray)(PBAny)array[2];
            structValue.next_action_officer = (PBUnboundedStringArray)(PBArray)(PBAny)array[3];
            structValue.request_status = (PBString)(PBAny)array[4];
            structValue.ws_status = (PBLong)(PBAny)array[5];
            structValue.ws_message = (PBString)(PBAny)array[6];

            return structValue;
        }
        // A value that is not an unbounded array is cast straight to this class, so the PBAny is
        // expected to already hold a c__next_action_details.
        return (c__next_action_details) v.Value;
    }
    #endregion
	#region PBStructure methods
	/// <summary>
	/// Flattens the fields in declaration order into a new any-array; the explicit PBAny cast reads
	/// them back by the same positions, so reordering one side without the other swaps fields.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray array = new PBUnboundedAnyArray();
        array.Add(new PBAny(next_action_code));
        array.Add(new PBAny(next_action_name));
        array.Add(new PBAny(next_action_officer));
        array.Add(new PBAny(request_status));
        array.Add(new PBAny(ws_status));
        array.Add(new PBAny(ws_message));
		return array;
	}
	#endregion
}

/// <summary>
/// Sequential layout packed to one byte with the default ANSI character set; it carries only
/// request_status, ws_status and ws_message, in that order.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__next_action_details_ansi
{
    public string request_status;

    public int ws_status;

    public string ws_message;

    #region Casting operators
    /// <summary>
    /// Copies the three scalars out of the class; the three string arrays are not carried, so
    /// nothing in them passes through this struct.
    /// </summary>
    public static implicit operator c__next_action_details_ansi(c__next_action_details other)
    {
        c__next_action_details_ansi pbGroupValue = new c__next_action_details_ansi();
        pbGroupValue.request_status = (string) other.request_status;
        pbGroupValue.ws_status = (int) other.ws_status;
        pbGroupValue.ws_message = (string) other.ws_message;
		return pbGroupValue;
    }

    /// <summary>
    /// Builds a fresh class, so its three arrays stay at their empty defaults; a class to struct to
    /// class round trip keeps only request_status, ws_status and ws_message.
    /// </summary>
    public static implicit operator c__next_action_details(c__next_action_details_ansi other)
    {
        c__next_action_details pbGroup = new c__next_action_details();
        pbGroup.request_status = (PBString) other.request_status;
        pbGroup.ws_status = (PBLong) other.ws_status;
        pbGroup.ws_message = (PBString) other.ws_message;
		return pbGroup;
    }
    #endregion
}

/// <summary>
/// Same field order and packing as the ANSI struct, but with CharSet.Unicode the strings marshal as
/// UTF-16.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__next_action_details_unicode
{
    public string request_status;

    public int ws_status;

    public string ws_message;

    #region Casting operators
    /// <summary>
    /// Same mapping as the ANSI conversions, and the three arrays are dropped here too.
    /// </summary>
    public static implicit operator c__next_action_details_unicode(c__next_action_details other)
    {
        c__next_action_details_unicode pbGroupValue = new c__next_action_details_unicode();
        pbGroupValue.request_status = (string) other.request_status;
        pbGroupValue.ws_status = (int) other.ws_status;
        pbGroupValue.ws_message = (string) other.ws_message;
		return pbGroupValue;
    }

    public static implicit operator c__next_action_details(c__next_action_details_unicode other)
    {
        c__next_action_details pbGroup = new c__next_action_details();
        pbGroup.request_status = (PBString) other.request_status;
        pbGroup.ws_status = (PBLong) other.ws_status;
        pbGroup.ws_message = (PBString) other.ws_message;
		return pbGroup;
    }
    #endregion
}

/// <summary>
/// Class form of notification_details: an escalation timestamp plus seven strings, all scalar, so
/// no field needs its own Clone call.
/// </summary>
[PBGroup("notification_details", PBGroupType.Structure, @"c:\devt\elrilin\belnenor\talrotec.pbl")]
public class c__notification_details : PBStructure
{
    #region ---------- Properties declarations

    public PBDateTime escalate_time = PBDateTime.DefaultValue;

    public PBString reason_sent = PBString.DefaultValue;

    public PBString sent_to = PBString.DefaultValue;

    public PBString sent_by = PBString.DefaultValue;

    public PBString auto_ind = PBString.DefaultValue;

    public PBString comments = PBString.DefaultValue;

    public PBString officer_type = PBString.DefaultValue;

    public PBString officer_type_code = PBString.DefaultValue;
    #endregion

    #region ---------- Constructors and Destructors

    public c__notification_details() 
        : base()
    {
    }
    #endregion
    
    #region Clone
    /// <summary>
    /// Every field is scalar, so Clone only reassigns each one onto the base.Clone result.
    /// </summary>
    public override object Clone()
    {
        c__notification_details result = (c__notification_details) base.Clone();

        result.escalate_time = escalate_time;

        result.reason_sent = reason_sent;

        result.sent_to = sent_to;

        result.sent_by = sent_by;

        result.auto_ind = auto_ind;

        result.comments = comments;

        result.officer_type = officer_type;

        result.officer_type_code = officer_type_code;
        return result;
    }
    #endregion

    #region Casting operators
    /// <summary>
    /// Positional rebuild matching ToUnboundedAnyArray: 1 escalate_time, 2 reason_sent, 3 sent_to,
    /// 4 sent_by, 5 auto_ind, 6 comments, 7 officer_type, 8 officer_type_code.
    /// </summary>
    public static explicit operator c__notification_details(PBAny v)
    {
        if (v.Value is PBUnboundedArray)
        {
            PBUnboundedArray array = (PBUnboundedArray) v;
            c__notification_details structValue = new c__notification_details();
            structValue.escalate_time = (PBDateTime)(PBAny)array[1];
            structValue.reason_sent = (PBString)(PBAny)array[2];
            structValue.sent_to = (PBString)(PBAny)array[3];
            structValue.sent_by = (PBString)(PBAny)array[4];
            structValue.auto_ind = (PBString)(PBAny)array[5];
            structValue.comments = (PBString)(PBAny)array[6];
            structValue.officer_type = (PBString)(PBAny)array[7];
            structValue.officer_type_code = (PBString)(PBAny)array[8];

            return structValue;
        }
        return (c__notification_details) v.Value;
    }
    #endregion
	#region PBStructure methods
	/// <summary>
	/// Eight Adds in field order fill positions 1 to 8 of the array that the PBAny cast reads back.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray array = new PBUnboundedAnyArray();
        array.Add(new PBAny(escalate_time));
        array.Add(new PBAny(reason_sent));
        array.Add(new PBAny(sent_to));
        array.Add(new PBAny(sent_by));
        array.Add(new PBAny(auto_ind));
        array.Add(new PBAny(comments));
        array.Add(new PBAny(officer_type));
        array.Add(new PBAny(officer_type_code));
		return array;
	}
	#endregion
}

/// <summary>
/// Unlike the other two structures, this struct mirrors every field of its class, so conversion in
/// either direction keeps all eight values.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__notification_details_ansi
{
    /// <summary>
    /// escalate_time crosses as System.DateTime by way of the explicit PBDateTime conversions.
    /// </summary>
    public DateTime escalate_time;

    public string reason_sent;

    public string sent_to;

    public string sent_by;

    public string auto_ind;

    public string comments;

    public string officer_type;

    public string officer_type_code;

    #region Casting operators
    public static implicit operator c__notification_details_ansi(c__notification_details other)
    {
        c__notification_details_ansi pbGroupValue = new c__notification_details_ansi();
        pbGroupValue.escalate_time = (DateTime) other.escalate_time;
        pbGroupValue.reason_sent = (string) other.reason_sent;
        pbGroupValue.sent_to = (string) other.sent_to;
        pbGroupValue.sent_by = (string) other.sent_by;
        pbGroupValue.auto_ind = (string) other.auto_ind;
        pbGroupValue.comments = (string) other.comments;
        pbGroupValue.officer_type = (string) other.officer_type;
        pbGroupValue.officer_type_code = (string) other.officer_type_code;
		return pbGroupValue;
    }

    public static implicit operator c__notification_details(c__notification_details_ansi other)
    {
        c__notification_details pbGroup = new c__notification_details();
        pbGroup.escalate_time = (PBDateTime) other.escalate_time;
        pbGroup.reason_sent = (PBString) other.reason_sent;
        pbGroup.sent_to = (PBString) other.sent_to;
        pbGroup.sent_by = (PBString) other.sent_by;
        pbGroup.auto_ind = (PBString) other.auto_ind;
        pbGroup.comments = (PBString) other.comments;
        pbGroup.officer_type = (PBString) other.officer_type;
        pbGroup.officer_type_code = (PBString) other.officer_type_code;
		return pbGroup;
    }
    #endregion
}

/// <summary>
/// UTF-16 variant of the same eight-field layout.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__notification_details_unicode
{
    public DateTime escalate_time;

    public string reason_sent;

    public string sent_to;

    public string sent_by;

    public string auto_ind;

    public string comments;

    public string officer_type;

    public string officer_type_code;

    #region Casting operators
    public static implicit operator c__notification_details_unicode(c__notification_details other)
    {
        c__notification_details_unicode pbGroupValue = new c__notification_details_unicode();
        pbGroupValue.escalate_time = (DateTime) other.escalate_time;
        pbGroupValue.reason_sent = (string) other.reason_sent;
        pbGroupValue.sent_to = (string) other.sent_to;
        pbGroupValue.sent_by = (string) other.sent_by;
        pbGroupValue.auto_ind = (string) other.auto_ind;
        pbGroupValue.comments = (string) other.comments;
        pbGroupValue.officer_type = (string) other.officer_type;
        pbGroupValue.officer_type_code = (string) other.officer_type_code;
		return pbGroupValue;
    }

    public static implicit operator c__notification_details(c__notification_details_unicode other)
    {
        c__notification_details pbGroup = new c__notification_details();
        pbGroup.escalate_time = (PBDateTime) other.escalate_time;
        pbGroup.reason_sent = (PBString) other.reason_sent;
        pbGroup.sent_to = (PBString) other.sent_to;
        pbGroup.sent_by = (PBString) other.sent_by;
        pbGroup.auto_ind = (PBString) other.auto_ind;
        pbGroup.comments = (PBString) other.comments;
        pbGroup.officer_type = (PBString) other.officer_type;
        pbGroup.officer_type_code = (PBString) other.officer_type_code;
		return pbGroup;
    }
    #endregion
}

/// <summary>
/// Class form of notification_list: a request id, an unbounded array of notification_details
/// records, and the ws_status/ws_message pair.
/// </summary>
[PBGroup("notification_list", PBGroupType.Structure, @"c:\devt\elrilin\belnenor\talrotec.pbl")]
public class c__notification_list : PBStructure
{
    #region ---------- Properties declarations

    public PBLong request_id = PBLong.DefaultValue;

    /// <summary>
    /// The array is constructed with c__notification_details as its element type, matching the
    /// PBArray tag above it.
    /// </summary>
    [PBArray(typeof(c__notification_details))]
    public PBUnboundedArray notification_dets = new PBUnboundedArray(typeof(c__notification_details));

    public PBLong ws_status = PBLong.DefaultValue;

    public PBString ws_message = PBString.DefaultValue;
    #endregion

    #region ---------- Constructors and Destructors

    public c__notification_list() 
        : base()
    {
    }
    #endregion
    
    #region Clone
    public override object Clone()
    {
        c__notification_list result = (c__notification_list) base.Clone();

        result.request_id = request_id;
        // Only notification_dets goes through Clone; request_id, ws_status and ws_message are
        // reassigned directly.
        result.notification_dets = (PBUnboundedArray) notification_dets.Clone();

        result.ws_status = ws_status;

        result.ws_message = ws_message;
        return result;
    }
    #endregion

    #region Casting operators
    /// <summary>
    /// Positions: 1 request_id, 2 notification_dets, 3 ws_status, 4 ws_message.
    /// </summary>
    public static explicit operator c__notification_list(PBAny v)
    {
        if (v.Value is PBUnboundedArray)
        {
            PBUnboundedArray array = (PBUnboundedArray) v;
            c__notification_list structValue = new c__notification_list();
            structValue.request_id = (PBLong)(PBAny)array[1];
            // The nested array is unwrapped through PBAny and PBArray to PBUnboundedArray; its
            // elements are taken as they arrive, with no per-element cast to
            // c__notification_details here.
            structValue.notification_dets = (PBUnboundedArray)(PBArray)(PBAny)array[2];
            structValue.ws_status = (PBLong)(PBAny)array[3];
            structValue.ws_message = (PBString)(PBAny)array[4];

            return structValue;
        }
        return (c__notification_list) v.Value;
    }
    #endregion
	#region PBStructure methods
	/// <summary>
	/// notification_dets is wrapped whole as a single PBAny at position 2, not flattened element by
	/// element.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray array = new PBUnboundedAnyArray();
        array.Add(new PBAny(request_id));
        array.Add(new PBAny(notification_dets));
        array.Add(new PBAny(ws_status));
        array.Add(new PBAny(ws_message));
		return array;
	}
	#endregion
}

/// <summary>
/// Struct with request_id, ws_status and ws_message; notification_dets has no field here.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__notification_list_ansi
{
    /// <summary>
    /// request_id and ws_status are PBLong on the class and plain int here, converted by explicit
    /// casts in each direction.
    /// </summary>
    public int request_id;

    public int ws_status;

    public string ws_message;

    #region Casting operators
    public static implicit operator c__notification_list_ansi(c__notification_list other)
    {
        c__notification_list_ansi pbGroupValue = new c__notification_list_ansi();
        pbGroupValue.request_id = (int) other.request_id;
        pbGroupValue.ws_status = (int) other.ws_status;
        pbGroupValue.ws_message = (string) other.ws_message;
		return pbGroupValue;
    }

    /// <summary>
    /// A new class starts with an empty notification_dets, so converting back from the struct
    /// yields no notification records.
    /// </summary>
    public static implicit operator c__notification_list(c__notification_list_ansi other)
    {
        c__notification_list pbGroup = new c__notification_list();
        pbGroup.request_id = (PBLong) other.request_id;
        pbGroup.ws_status = (PBLong) other.ws_status;
        pbGroup.ws_message = (PBString) other.ws_message;
		return pbGroup;
    }
    #endregion
}

/// <summary>
/// UTF-16 counterpart with the same three fields in the same order.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__notification_list_unicode
{
    public int request_id;

    public int ws_status;

    public string ws_message;

    #region Casting operators
    public static implicit operator c__notification_list_unicode(c__notification_list other)
    {
        c__notification_list_unicode pbGroupValue = new c__notification_list_unicode();
        pbGroupValue.request_id = (int) other.request_id;
        pbGroupValue.ws_status = (int) other.ws_status;
        pbGroupValue.ws_message = (string) other.ws_message;
		return pbGroupValue;
    }

    public static implicit operator c__notification_list(c__notification_list_unicode other)
    {
        c__notification_list pbGroup = new c__notification_list();
        pbGroup.request_id = (PBLong) other.request_id;
        pbGroup.ws_status = (PBLong) other.ws_status;
        pbGroup.ws_message = (PBString) other.ws_message;
		return pbGroup;
    }
    #endregion
}
