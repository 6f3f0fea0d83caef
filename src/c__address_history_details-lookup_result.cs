/*
 * Defines address history and address lookup records in the PowerBuilder runtime's structure
 * model, plus flat mirrors of each record for crossing a native call boundary. Each PBStructure
 * class keeps PB-typed fields and can turn itself into a positional any-array. An explicit
 * operator rebuilds the class from that array, reading slot 1 upward in the same order the array
 * is written. Each record also has an ANSI struct and a Unicode struct with plain CLR fields.
 * Implicit operators copy field by field in both directions, but only scalar fields have a struct
 * counterpart, so nested detail arrays never pass through a struct.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

/// <summary>
/// Sequential layout with Pack = 1 puts the fields in declaration order with no padding between
/// them, and CharSet.Ansi marshals every string field as single-byte characters. Field order here
/// must stay in step with any native signature that receives this struct.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
public struct c__address_history_details_ansi
{
    public int request_id;
    public DateTime request_date;
    public DateTime due_date;
    public string service_name;
    public string request_name;
    public string function_name;
    public string finalised_ind;
    public string count_only;
    public string house_number;
    public string house_suffix;
    public string street_name;
    public string street_type;
    public string locality_name;
    public string postcode;

    /// <summary>
    /// Reads each PB-typed field of c__address_history_details through its explicit conversion to
    /// the matching CLR type. request_id narrows to int, the two dates become DateTime, and the
    /// rest become string.
    /// </summary>
    public static implicit operator c__address_history_details_ansi(c__address_history_details other)
    {
        return new c__address_history_details_ansi()
        {
            request_id = (int)other.request_id,
            request_date = (DateTime)other.request_date,
            due_date = (DateTime)other.due_date,
            service_name = (string)other.service_name,
            request_name = (string)other.request_name,
            function_name = (string)other.function_name,
            finalised_ind = (string)other.finalised_ind,
            count_only = (string)other.count_only,
            house_number = (string)other.house_number,
            house_suffix = (string)other.house_suffix,
            street_name = (string)other.street_name,
            street_type = (string)other.street_type,
            locality_name = (string)other.locality_name,
            postcode = (string)other.postcode,
        };
    }

    /// <summary>
    /// Rebuilds a fresh c__address_history_details from the flat copy, wrapping each CLR value back
    /// into PBLong, PBDate or PBString. Together with the operator above this gives a
    /// field-for-field round trip, since the two carry the same fourteen fields.
    /// </summary>
    public static implicit operator c__address_history_details(c__address_history_details_ansi other)
    {
        c__address_history_details temp = new c__address_history_details();
        temp.request_id = (PBLong)other.request_id;
        temp.request_date = (PBDate)other.request_date;
        temp.due_date = (PBDate)other.due_date;
        temp.service_name = (PBString)other.service_name;
        temp.request_name = (PBString)other.request_name;
        temp.function_name = (PBString)other.function_name;
        temp.finalised_ind = (PBString)other.finalised_ind;
        temp.count_only = (PBString)other.count_only;
        temp.house_number = (PBString)other.house_number;
        temp.house_suffix = (PBString)other.house_suffix;
        temp.street_name = (PBString)other.street_name;
        temp.street_type = (PBString)other.street_type;
        temp.locality_name = (PBString)other.locality_name;
        temp.postcode = (PBString)other.postcode;
        return temp;
    }
}

/// <summary>
/// Same fields and order as the ANSI mirror. The only difference is that CharSet.Unicode marshals
/// string fields as two-byte characters, so the two structs are not interchangeable at a native
/// boundary.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__address_history_details_unicode
{
    public int request_id;
    public DateTime request_date;
    public DateTime due_date;
    public string service_name;
    public string request_name;
    public string function_name;
    public string finalised_ind;
    public string count_only;
    public string house_number;
    public string house_suffix;
    public string street_name;
    public string street_type;
    public string locality_name;
    public string postcode;

    /// <summary>
    /// Field-for-field copy into the Unicode mirror, identical in mapping to the ANSI conversion so
    /// either struct can be chosen by the caller's character set.
    /// </summary>
    public static implicit operator c__address_history_details_unicode(c__address_history_details other)
    {
        return new c__address_history_details_unicode()
        {
            request_id = (int)other.request_id,
            request_date = (DateTime)other.request_date,
            due_date = (DateTime)other.due_date,
            service_name = (string)other.service_name,
            request_name = (string)other.request_name,
            function_name = (string)other.function_name,
            finalised_ind = (string)other.finalised_ind,
            count_only = (string)other.count_only,
            house_number = (string)other.house_number,
            house_suffix = (string)other.house_suffix,
            street_name = (string)other.street_name,
            street_type = (string)other.street_type,
            locality_name = (string)other.locality_name,
            postcode = (string)other.postcode,
        };
    }

    /// <summary>
    /// Builds a new detail object on each call, so changes to the returned object do not reach the
    /// struct it came from.
    /// </summary>
    public static implicit operator c__address_history_details(c__address_history_details_unicode other)
    {
        c__address_history_details temp = new c__address_history_details();
        temp.request_id = (PBLong)other.request_id;
        temp.request_date = (PBDate)other.request_date;
        temp.due_date = (PBDate)other.due_date;
        temp.service_name = (PBString)other.service_name;
        temp.request_name = (PBString)other.request_name;
        temp.function_name = (PBString)other.function_name;
        temp.finalised_ind = (PBString)other.finalised_ind;
        temp.count_only = (PBString)other.count_only;
        temp.house_number = (PBString)other.house_number;
        temp.house_suffix = (PBString)other.house_suffix;
        temp.street_name = (PBString)other.street_name;
        temp.street_type = (PBString)other.street_type;
        temp.locality_name = (PBString)other.locality_name;
        temp.postcode = (PBString)other.postcode;
        return temp;
    }
}

/// <summary>
/// Envelope for an address history query: a status and message pair, the detail rows, and two
/// counters, held as PB-typed fields.
/// </summary>
[PBGroup("address_history_list", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__address_history_list : PBStructure
{
    public PBLong ws_status = PBLong.DefaultValue;
    public PBString ws_message = PBString.DefaultValue;
    /// <summary>
    /// The attribute tells the runtime the element type of the unbounded array, which the
    /// initializer also passes, so a new instance starts with its own empty array of
    /// c__address_history_details.
    /// </summary>
    [PBArray(typeof(c__address_history_details))]
    public PBUnboundedArray address_history_dets = new PBUnboundedArray(typeof(c__address_history_details));
    public PBLong total_count = PBLong.DefaultValue;
    public PBLong auto_show_count = PBLong.DefaultValue;

    /// <summary>
    /// base.Clone produces the copy, then each field is reassigned explicitly. The detail array is
    /// cloned rather than assigned, so the copy holds its own array object instead of sharing the
    /// original's.
    /// </summary>
    public override object Clone()
    {
        c__address_history_list temp = (c__address_history_list)base.Clone();
        temp.ws_status = ws_status;
        temp.ws_message = ws_message;
        temp.address_history_dets = (PBUnboundedArray)address_history_dets.Clone();
        temp.total_count = total_count;
        temp.auto_show_count = auto_show_count;
        return temp;
    }

    /// <summary>
    /// Accepts either form a PBAny may carry: the positional array produced by ToUnboundedAnyArray,
    /// or an actual c__address_history_list instance.
    /// </summary>
    public static explicit operator c__address_history_list(PBAny v)
    {
        if (v.Value is PBUnboundedArray)
        {
            PBUnboundedArray arr = (PBUnboundedArray)v;
            c__address_history_list item = new c__address_history_list();
            // Indexing starts at 1, and the slots follow the order ToUnboundedAnyArray writes.
            // Status is 1, message is 2, the rows are 3, total_count is 4 and auto_show_count is
            // 5. Reordering fields in one method without the other shifts every later slot.
            item.ws_status = (PBLong)(PBAny)arr[1];
            item.ws_message = (PBString)(PBAny)arr[2];
            // Slot 3 holds the nested detail array, so it is unwrapped through PBArray before
            // being typed as an unbounded array. This reuses the stored array rather than copying
            // it.
            item.address_history_dets = (PBUnboundedArray)(PBArray)(PBAny)arr[3];
            item.total_count = (PBLong)(PBAny)arr[4];
            item.auto_show_count = (PBLong)(PBAny)arr[5];
            return item;
        }

        // If the value is not an unbounded array, it is cast directly. A value of any other type
        // makes this cast throw InvalidCastException, and a null value returns null.
        return (c__address_history_list)v.Value;
    }

    /// <summary>
    /// Produces five elements in field order, each wrapped in PBAny. The detail array goes in as a
    /// single element rather than being flattened, which is why the reader unwraps slot 3 as an
    /// array.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        PBUnboundedAnyArray temp = new PBUnboundedAnyArray();
        temp.Add(new PBAny(ws_status));
        temp.Add(new PBAny(ws_message));
        temp.Add(new PBAny(address_history_dets));
        temp.Add(new PBAny(total_count));
        temp.Add(new PBAny(auto_show_count));
        return temp;
    }
}

/// <summary>
/// Carries only the four scalar fields of the list. The detail rows have no field here, so they
/// cannot cross the boundary through this struct.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
public struct c__address_history_list_ansi
{
    public int ws_status;
    public string ws_message;
    public int total_count;
    public int auto_show_count;

    /// <summary>
    /// Copies status, message and both counters. Any detail rows on the source object are left
    /// behind.
    /// </summary>
    public static implicit operator c__address_history_list_ansi(c__address_history_list other)
    {
        return new c__address_history_list_ansi()
        {
            ws_status = (int)other.ws_status,
            ws_message = (string)other.ws_message,
            total_count = (int)other.total_count,
            auto_show_count = (int)other.auto_show_count,
        };
    }

    /// <summary>
    /// The result's address_history_dets keeps the fresh empty array from its field initializer, so
    /// a round trip through this struct drops all rows while preserving the counts.
    /// </summary>
    public static implicit operator c__address_history_list(c__address_history_list_ansi other)
    {
        c__address_history_list temp = new c__address_history_list();
        temp.ws_status = (PBLong)other.ws_status;
        temp.ws_message = (PBString)other.ws_message;
        temp.total_count = (PBLong)other.total_count;
        temp.auto_show_count = (PBLong)other.auto_show_count;
        return temp;
    }
}

/// <summary>
/// Unicode counterpart of the list mirror, with the same four scalar fields in the same order and
/// no detail array.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__address_history_list_unicode
{
    public int ws_status;
    public string ws_message;
    public int total_count;
    public int auto_show_count;

    public static implicit operator c__address_history_list_unicode(c__address_history_list other)
    {
        return new c__address_history_list_unicode()
        {
            ws_status = (int)other.ws_status,
            ws_message = (string)other.ws_message,
            total_count = (int)other.total_count,
            auto_show_count = (int)other.auto_show_count,
        };
    }

    /// <summary>
    /// As with the ANSI version, the rebuilt list starts with an empty detail array, and only the
    /// scalar fields are restored.
    /// </summary>
    public static implicit operator c__address_history_list(c__address_history_list_unicode other)
    {
        c__address_history_list temp = new c__address_history_list();
        temp.ws_status = (PBLong)other.ws_status;
        temp.ws_message = (PBString)other.ws_message;
        temp.total_count = (PBLong)other.total_count;
        temp.auto_show_count = (PBLong)other.auto_show_count;
        return temp;
    }
}

/// <summary>
/// One address returned by a lookup, with twelve fields: two PBLong identifiers or counters and ten
/// strings.
/// </summary>
[PBGroup("address_lookup_det", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__address_lookup_det : PBStructure
{
    public PBLong address_id = PBLong.DefaultValue;
    public PBString house_number = PBString.DefaultValue;
    public PBString house_suffix = PBString.DefaultValue;
    public PBString street_name = PBString.DefaultValue;
    public PBString street_type = PBString.DefaultValue;
    public PBString locality = PBString.DefaultValue;
    public PBString postcode = PBString.DefaultValue;
    public PBString property_no = PBString.DefaultValue;
    public PBLong address_ctr = PBLong.DefaultValue;
    public PBString confidential = PBString.DefaultValue;
    public PBString origin_code = PBString.DefaultValue;
    public PBString origin_name = PBString.DefaultValue;

    /// <summary>
    /// Every field is a scalar PB value, so unlike the envelope classes there is no nested array to
    /// clone separately. Each field is simply reassigned after base.Clone.
    /// </summary>
    public override object Clone()
    {
        c__address_lookup_det temp = (c__address_lookup_det)base.Clone();
        temp.address_id = address_id;
        temp.house_number = house_number;
        temp.house_suffix = house_suffix;
        temp.street_name = street_name;
        temp.street_type = street_type;
        temp.locality = locality;
        temp.postcode = postcode;
        temp.property_no = property_no;
        temp.address_ctr = address_ctr;
        temp.confidential = confidential;
        temp.origin_code = origin_code;
        temp.origin_name = origin_name;
        return temp;
    }

    /// <summary>
    /// Unpacks a twelve-slot positional array, or casts the wrapped value directly when it is
    /// already a c__address_lookup_det.
    /// </summary>
    public static explicit operator c__address_lookup_det(PBAny v)
    {
        if (v.Value is PBUnboundedArray)
        {
            // Slots run from 1 to 12 in declaration order, for example address_id at 1, postcode
            // at 7 and address_ctr at 9. This must match the order in ToUnboundedAnyArray below.
            PBUnboundedArray arr = (PBUnboundedArray)v;
            c__address_lookup_det item = new c__address_lookup_det();
            item.address_id = (PBLong)(PBAny)arr[1];
            item.house_number = (PBString)(PBAny)arr[2];
            item.house_suffix = (PBString)(PBAny)arr[3];
            item.street_name = (PBString)(PBAny)arr[4];
            item.street_type = (PBString)(PBAny)arr[5];
            item.locality = (PBString)(PBAny)arr[6];
            item.postcode = (PBString)(PBAny)arr[7];
            item.property_no = (PBString)(PBAny)arr[8];
            item.address_ctr = (PBLong)(PBAny)arr[9];
            item.confidential = (PBString)(PBAny)arr[10];
            item.origin_code = (PBString)(PBAny)arr[11];
            item.origin_name = (PBString)(PBAny)arr[12];
            return item;
        }

        // A wrapped value of another type makes this cast throw InvalidCastException.
        return (c__address_lookup_det)v.Value;
    }

    /// <summary>
    /// Writes the twelve fields in declaration order. This is the layout the explicit operator
    /// above reads back by position.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        PBUnboundedAnyArray temp = new PBUnboundedAnyArray();
        temp.Add(new PBAny(address_id));
        temp.Add(new PBAny(house_number));
        temp.Add(new PBAny(house_suffix));
        temp.Add(new PBAny(street_name));
        temp.Add(new PBAny(street_type));
        temp.Add(new PBAny(locality));
        temp.Add(new PBAny(postcode));
        temp.Add(new PBAny(property_no));
        temp.Add(new PBAny(address_ctr));
        temp.Add(new PBAny(confidential));
        temp.Add(new PBAny(origin_code));
        temp.Add(new PBAny(origin_name));
        return temp;
    }
}

/// <summary>
/// ANSI mirror holding all twelve lookup fields. Because the detail class has no nested array,
/// every field survives a round trip through this struct.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
public struct c__address_lookup_det_ansi
{
    public int address_id;
    public string house_number;
    public string house_suffix;
    public string street_name;
    public string street_type;
    public string locality;
    public string postcode;
    public string property_no;
    public int address_ctr;
    public string confidential;
    public string origin_code;
    public string origin_name;

    /// <summary>
    /// address_id and address_ctr narrow from PBLong to int, and the ten string fields convert to
    /// CLR strings.
    /// </summary>
    public static implicit operator c__address_lookup_det_ansi(c__address_lookup_det other)
    {
        return new c__address_lookup_det_ansi()
        {
            address_id = (int)other.address_id,
            house_number = (string)other.house_number,
            house_suffix = (string)other.house_suffix,
            street_name = (string)other.street_name,
            street_type = (string)other.street_type,
            locality = (string)other.locality,
            postcode = (string)other.postcode,
            property_no = (string)other.property_no,
            address_ctr = (int)other.address_ctr,
            confidential = (string)other.confidential,
            origin_code = (string)other.origin_code,
            origin_name = (string)other.origin_name,
        };
    }

    /// <summary>
    /// Wraps each CLR value back into PBLong or PBString on a freshly created detail object.
    /// </summary>
    public static implicit operator c__address_lookup_det(c__address_lookup_det_ansi other)
    {
        c__address_lookup_det temp = new c__address_lookup_det();
        temp.address_id = (PBLong)other.address_id;
        temp.house_number = (PBString)other.house_number;
        temp.house_suffix = (PBString)other.house_suffix;
        temp.street_name = (PBString)other.street_name;
        temp.street_type = (PBString)other.street_type;
        temp.locality = (PBString)other.locality;
        temp.postcode = (PBString)other.postcode;
        temp.property_no = (PBString)other.property_no;
        temp.address_ctr = (PBLong)other.address_ctr;
        temp.confidential = (PBString)other.confidential;
        temp.origin_code = (PBString)other.origin_code;
        temp.origin_name = (PBString)other.origin_name;
        return temp;
    }
}

/// <summary>
/// Unicode mirror of the lookup detail, with the same twelve fields and order as the ANSI struct.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__address_lookup_det_unicode
{
    public int address_id;
    public string house_number;
    public string house_suffix;
    public string street_name;
    public string street_type;
    public string locality;
    public string postcode;
    public string property_no;
    public int address_ctr;
    public string confidential;
    public string origin_code;
    public string origin_name;

    public static implicit operator c__address_lookup_det_unicode(c__address_lookup_det other)
    {
        return new c__address_lookup_det_unicode()
        {
            address_id = (int)other.address_id,
            house_number = (string)other.house_number,
            house_suffix = (string)other.house_suffix,
            street_name = (string)other.street_name,
            street_type = (string)other.street_type,
            locality = (string)other.locality,
            postcode = (string)other.postcode,
            property_no = (string)other.property_no,
            address_ctr = (int)other.address_ctr,
            confidential = (string)other.confidential,
            origin_code = (string)other.origin_code,
            origin_name = (string)other.origin_name,
        };
    }

    /// <summary>
    /// Returns a new detail object populated field by field, so the source struct and the result
    /// share no state.
    /// </summary>
    public static implicit operator c__address_lookup_det(c__address_lookup_det_unicode other)
    {
        c__address_lookup_det temp = new c__address_lookup_det();
        temp.address_id = (PBLong)other.address_id;
        temp.house_number = (PBString)other.house_number;
        temp.house_suffix = (PBString)other.house_suffix;
        temp.street_name = (PBString)other.street_name;
        temp.street_type = (PBString)other.street_type;
        temp.locality = (PBString)other.locality;
        temp.postcode = (PBString)other.postcode;
        temp.property_no = (PBString)other.property_no;
        temp.address_ctr = (PBLong)other.address_ctr;
        temp.confidential = (PBString)other.confidential;
        temp.origin_code = (PBString)other.origin_code;
        temp.origin_name = (PBString)other.origin_name;
        return temp;
    }
}

/// <summary>
/// Envelope for an address lookup: a status and message pair plus the list of matching
/// c__address_lookup_det rows.
/// </summary>
[PBGroup("address_lookup_result", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__address_lookup_result : PBStructure
{
    public PBLong ws_status = PBLong.DefaultValue;
    public PBString ws_message = PBString.DefaultValue;
    [PBArray(typeof(c__address_lookup_det))]
    public PBUnboundedArray address_list = new PBUnboundedArray(typeof(c__address_lookup_det));

    /// <summary>
    /// The address list is cloned so the copy and the original do not share one array object. The
    /// status and message are reassigned.
    /// </summary>
    public override object Clone()
    {
        c__address_lookup_result temp = (c__address_lookup_result)base.Clone();
        temp.ws_status = ws_status;
        temp.ws_message = ws_message;
        temp.address_list = (PBUnboundedArray)address_list.Clone();
        return temp;
    }

    /// <summary>
    /// Reads three positional slots: status at 1, message at 2 and the address list at 3. Otherwise
    /// it casts the wrapped value directly, which throws InvalidCastException for any other type.
    /// </summary>
    public static explicit operator c__address_lookup_result(PBAny v)
    {
        if (v.Value is PBUnboundedArray)
        {
            PBUnboundedArray arr = (PBUnboundedArray)v;
            c__address_lookup_result item = new c__address_lookup_result();
            item.ws_status = (PBLong)(PBAny)arr[1];
            item.ws_message = (PBString)(PBAny)arr[2];
            // The nested array is taken as stored in slot 3, not copied, so the new result and the
            // source any-array share it.
            item.address_list = (PBUnboundedArray)(PBArray)(PBAny)arr[3];
            return item;
        }

        return (c__address_lookup_result)v.Value;
    }

    /// <summary>
    /// Three elements in field order, with the address list added as one element. This matches the
    /// slots the explicit operator reads.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        PBUnboundedAnyArray temp = new PBUnboundedAnyArray();
        temp.Add(new PBAny(ws_status));
        temp.Add(new PBAny(ws_message));
        temp.Add(new PBAny(address_list));
        return temp;
    }
}

/// <summary>
/// Only status and message are mirrored. The address list cannot cross the boundary through this
/// struct.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
public struct c__address_lookup_result_ansi
{
    public int ws_status;
    public string ws_message;

    public static implicit operator c__address_lookup_result_ansi(c__address_lookup_result other)
    {
        return new c__address_lookup_result_ansi()
        {
            ws_status = (int)other.ws_status,
            ws_message = (string)other.ws_message,
        };
    }

    /// <summary>
    /// The rebuilt result keeps an empty address list from its field initializer. Callers needing
    /// the rows must carry them another way, such as the positional any-array.
    /// </summary>
    public static implicit operator c__address_lookup_result(c__address_lookup_result_ansi other)
    {
        c__address_lookup_result temp = new c__address_lookup_result();
        temp.ws_status = (PBLong)other.ws_status;
        temp.ws_message = (PBString)other.ws_message;
        return temp;
    }
}

/// <summary>
/// Unicode mirror of the lookup result, limited to status and message just like the ANSI version.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__address_lookup_result_unicode
{
    public int ws_status;
    public string ws_message;

    public static implicit operator c__address_lookup_result_unicode(c__address_lookup_result other)
    {
        return new c__address_lookup_result_unicode()
        {
            ws_status = (int)other.ws_status,
            ws_message = (string)other.ws_message,
        };
    }

    /// <summary>
    /// Restores status and message on a fresh result. Its address list stays at the empty default.
    /// </summary>
    public static implicit operator c__address_lookup_result(c__address_lookup_result_unicode other)
    {
        c__address_lookup_result temp = new c__address_lookup_result();
        temp.ws_status = (PBLong)other.ws_status;
        temp.ws_message = (PBString)other.ws_message;
        return temp;
    }
}
