/*
 * Mirrors the request-details record in two fixed native layouts so it can cross a platform-invoke
 * boundary. One layout carries strings as single-byte ANSI pointers and the other as UTF-16
 * pointers. Each struct has a pair of implicit conversions: one copies a c__request_details into
 * the struct by casting each PowerBuilder-typed member to its plain .NET type, and the other
 * builds a fresh c__request_details and casts every plain field back to PBLong, PBString or
 * PBDateTime. A caller converts before handing the struct to native code and converts the struct
 * back afterwards to read the values. Both structs and all four operators list the same fifty
 * fields in the same order, so a field added to the record must be added to both field lists and
 * all four operators.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

/// <summary>
/// Sequential layout with Pack = 1 places fields in declaration order with no alignment padding, so
/// the native declaration must use the same order and 1-byte packing. For example, request_id fills
/// bytes 0 to 3 and the service_code pointer starts at byte 4, where default packing in a 64-bit
/// process would push it to byte 8. Reordering, inserting or removing a field shifts every later
/// offset.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__request_details_ansi
{
    /// <summary>
    /// Marshaled as a 4-byte signed integer, and filled from and returned to a PBLong in the
    /// conversions below.
    /// </summary>
    [MarshalAs(UnmanagedType.I4)] public int request_id;
    /// <summary>
    /// LPStr makes the marshaler pass a pointer to a null-terminated string in the system ANSI code
    /// page, so characters outside that code page do not survive the trip. The Unicode struct below
    /// carries the same field as a UTF-16 pointer.
    /// </summary>
    [MarshalAs(UnmanagedType.LPStr)] public string service_code;
    [MarshalAs(UnmanagedType.LPStr)] public string request_code;
    [MarshalAs(UnmanagedType.LPStr)] public string function_code;
    [MarshalAs(UnmanagedType.LPStr)] public string service_name;
    [MarshalAs(UnmanagedType.LPStr)] public string request_name;
    [MarshalAs(UnmanagedType.LPStr)] public string function_name;
    [MarshalAs(UnmanagedType.LPStr)] public string request_type_code;
    [MarshalAs(UnmanagedType.LPStr)] public string request_type;
    /// <summary>
    /// The three DateTime fields carry no MarshalAs attribute, so the runtime's default DateTime
    /// marshaling decides their native form, and the native declaration must match it.
    /// </summary>
    public DateTime request_datetime;
    public DateTime due_datetime;
    public DateTime status_datetime;
    [MarshalAs(UnmanagedType.LPStr)] public string division_code;
    [MarshalAs(UnmanagedType.LPStr)] public string division_name;
    [MarshalAs(UnmanagedType.LPStr)] public string department_code;
    [MarshalAs(UnmanagedType.LPStr)] public string department_name;
    [MarshalAs(UnmanagedType.LPStr)] public string provider_code;
    [MarshalAs(UnmanagedType.LPStr)] public string provider_name;
    [MarshalAs(UnmanagedType.LPStr)] public string outcome_code;
    [MarshalAs(UnmanagedType.LPStr)] public string outcome;
    [MarshalAs(UnmanagedType.LPStr)] public string in_time_ind;
    [MarshalAs(UnmanagedType.LPStr)] public string finalised_ind;
    [MarshalAs(UnmanagedType.LPStr)] public string count_only;
    [MarshalAs(UnmanagedType.LPStr)] public string centre_code;
    [MarshalAs(UnmanagedType.LPStr)] public string centre_name;
    [MarshalAs(UnmanagedType.LPStr)] public string priority_code;
    [MarshalAs(UnmanagedType.LPStr)] public string priority;
    [MarshalAs(UnmanagedType.LPStr)] public string status;
    [MarshalAs(UnmanagedType.LPStr)] public string refer_no;
    [MarshalAs(UnmanagedType.LPStr)] public string officer_responsible_code;
    [MarshalAs(UnmanagedType.LPStr)] public string officer_responsible_name;
    [MarshalAs(UnmanagedType.LPStr)] public string input_by_code;
    [MarshalAs(UnmanagedType.LPStr)] public string input_by_name;
    [MarshalAs(UnmanagedType.LPStr)] public string how_received_code;
    [MarshalAs(UnmanagedType.LPStr)] public string how_received_name;
    [MarshalAs(UnmanagedType.LPStr)] public string request_description;
    [MarshalAs(UnmanagedType.LPStr)] public string request_instruction;
    [MarshalAs(UnmanagedType.I4)] public int ws_status;
    [MarshalAs(UnmanagedType.LPStr)] public string ws_message;
    [MarshalAs(UnmanagedType.LPStr)] public string request_comments;
    /// <summary>
    /// name_id, address_id and location_id are three adjacent 4-byte integers, so with Pack = 1
    /// they occupy 12 consecutive bytes with no gap between them.
    /// </summary>
    [MarshalAs(UnmanagedType.I4)] public int name_id;
    [MarshalAs(UnmanagedType.I4)] public int address_id;
    [MarshalAs(UnmanagedType.I4)] public int location_id;
    [MarshalAs(UnmanagedType.LPStr)] public string escalated_ind;
    [MarshalAs(UnmanagedType.LPStr)] public string with_action;
    [MarshalAs(UnmanagedType.LPStr)] public string address_type;
    [MarshalAs(UnmanagedType.LPStr)] public string address_desc;
    [MarshalAs(UnmanagedType.I4)] public int audit_count;
    [MarshalAs(UnmanagedType.LPStr)] public string status_code;
    [MarshalAs(UnmanagedType.LPStr)] public string notify_customer_ind;

    /// <summary>
    /// Implicit conversion from the PowerBuilder-typed record casts each member to int, string or
    /// DateTime through the conversions the PowerBuilder types define. Because it is implicit,
    /// assigning a c__request_details to a variable of this struct needs no explicit cast. A field
    /// left out of the initializer would stay at its default of 0, null or default(DateTime)
    /// without any warning, so a new field must be added here too.
    /// </summary>
    public static implicit operator c__request_details_ansi(c__request_details other)
    {
        // The object initializer builds the struct in one expression. Since the struct is a value
        // type holding the converted values, reassigning members of other afterwards does not
        // change what the caller received.
        return new c__request_details_ansi
        {
            request_id = (int)other.request_id,
            service_code = (string)other.service_code,
            request_code = (string)other.request_code,
            function_code = (string)other.function_code,
            service_name = (string)other.service_name,
            request_name = (string)other.request_name,
            function_name = (string)other.function_name,
            request_type_code = (string)other.request_type_code,
            request_type = (string)other.request_type,
            request_datetime = (DateTime)other.request_datetime,
            due_datetime = (DateTime)other.due_datetime,
            status_datetime = (DateTime)other.status_datetime,
            division_code = (string)other.division_code,
            division_name = (string)other.division_name,
            department_code = (string)other.department_code,
            department_name = (string)other.department_name,
            provider_code = (string)other.provider_code,
            provider_name = (string)other.provider_name,
            outcome_code = (string)other.outcome_code,
            outcome = (string)other.outcome,
            in_time_ind = (string)other.in_time_ind,
            finalised_ind = (string)other.finalised_ind,
            count_only = (string)other.count_only,
            centre_code = (string)other.centre_code,
            centre_name = (string)other.centre_name,
            priority_code = (string)other.priority_code,
            priority = (string)other.priority,
            status = (string)other.status,
            refer_no = (string)other.refer_no,
            officer_responsible_code = (string)other.officer_responsible_code,
            officer_responsible_name = (string)other.officer_responsible_name,
            input_by_code = (string)other.input_by_code,
            input_by_name = (string)other.input_by_name,
            how_received_code = (string)other.how_received_code,
            how_received_name = (string)other.how_received_name,
            request_description = (string)other.request_description,
            request_instruction = (string)other.request_instruction,
            ws_status = (int)other.ws_status,
            ws_message = (string)other.ws_message,
            request_comments = (string)other.request_comments,
            name_id = (int)other.name_id,
            address_id = (int)other.address_id,
            location_id = (int)other.location_id,
            escalated_ind = (string)other.escalated_ind,
            with_action = (string)other.with_action,
            address_type = (string)other.address_type,
            address_desc = (string)other.address_desc,
            audit_count = (int)other.audit_count,
            status_code = (string)other.status_code,
            notify_customer_ind = (string)other.notify_customer_ind
        };
    }

    /// <summary>
    /// The reverse conversion reads a struct, typically after a native call has filled it. It casts
    /// every field back into its PowerBuilder type: int to PBLong, string to PBString and DateTime
    /// to PBDateTime.
    /// </summary>
    public static implicit operator c__request_details(c__request_details_ansi other)
    {
        // The record is always built fresh rather than updated in place, so values held only in
        // some existing c__request_details are not merged in. The caller gets exactly the fifty
        // values the struct carries.
        c__request_details result = new c__request_details();
        // The (PBLong) cast takes the plain 4-byte int that the I4 marshaling produced.
        result.request_id = (PBLong)other.request_id;
        result.service_code = (PBString)other.service_code;
        result.request_code = (PBString)other.request_code;
        result.function_code = (PBString)other.function_code;
        result.service_name = (PBString)other.service_name;
        result.request_name = (PBString)other.request_name;
        result.function_name = (PBString)other.function_name;
        result.request_type_code = (PBString)other.request_type_code;
        result.request_type = (PBString)other.request_type;
        // DateTime values go back through PBDateTime, the counterpart of the (DateTime) casts used
        // in the opposite direction.
        result.request_datetime = (PBDateTime)other.request_datetime;
        result.due_datetime = (PBDateTime)other.due_datetime;
        result.status_datetime = (PBDateTime)other.status_datetime;
        result.division_code = (PBString)other.division_code;
        result.division_name = (PBString)other.division_name;
        result.department_code = (PBString)other.department_code;
        result.department_name = (PBString)other.department_name;
        result.provider_code = (PBString)other.provider_code;
        result.provider_name = (PBString)other.provider_name;
        result.outcome_code = (PBString)other.outcome_code;
        result.outcome = (PBString)other.outcome;
        result.in_time_ind = (PBString)other.in_time_ind;
        result.finalised_ind = (PBString)other.finalised_ind;
        result.count_only = (PBString)other.count_only;
        result.centre_code = (PBString)other.centre_code;
        result.centre_name = (PBString)other.centre_name;
        result.priority_code = (PBString)other.priority_code;
        result.priority = (PBString)other.priority;
        result.status = (PBString)other.status;
        result.refer_no = (PBString)other.refer_no;
        result.officer_responsible_code = (PBString)other.officer_responsible_code;
        result.officer_responsible_name = (PBString)other.officer_responsible_name;
        result.input_by_code = (PBString)other.input_by_code;
        result.input_by_name = (PBString)other.input_by_name;
        result.how_received_code = (PBString)other.how_received_code;
        result.how_received_name = (PBString)other.how_received_name;
        result.request_description = (PBString)other.request_description;
        result.request_instruction = (PBString)other.request_instruction;
        result.ws_status = (PBLong)other.ws_status;
        result.ws_message = (PBString)other.ws_message;
        result.request_comments = (PBString)other.request_comments;
        result.name_id = (PBLong)other.name_id;
        result.address_id = (PBLong)other.address_id;
        result.location_id = (PBLong)other.location_id;
        result.escalated_ind = (PBString)other.escalated_ind;
        result.with_action = (PBString)other.with_action;
        result.address_type = (PBString)other.address_type;
        result.address_desc = (PBString)other.address_desc;
        // audit_count goes back through PBLong like the other five integer fields. Each of the six
        // must stay int in both structs for its I4 marshaling to keep its 4-byte slot.
        result.audit_count = (PBLong)other.audit_count;
        result.status_code = (PBString)other.status_code;
        result.notify_customer_ind = (PBString)other.notify_customer_ind;
        // Returns the new record and leaves the struct itself untouched, so the struct can be
        // converted again or discarded.
        return result;
    }
}

/// <summary>
/// Holds the same fifty fields in the same order and packing as the ANSI struct, but every string
/// field is marshaled as LPWStr, a pointer to null-terminated UTF-16 text. No code-page conversion
/// happens, so characters that the ANSI form would lose reach native code intact. Only the string
/// encoding differs, so for a given process bitness both structs have the same size and the same
/// field offsets.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__request_details_unicode
{
    /// <summary>
    /// A 4-byte integer at offset 0, as in the ANSI struct.
    /// </summary>
    [MarshalAs(UnmanagedType.I4)] public int request_id;
    /// <summary>
    /// Pointer size depends on the process: 4 bytes in 32-bit and 8 bytes in 64-bit. After
    /// request_id and the eight string pointers up to request_type, request_datetime therefore
    /// starts at byte 36 (4 + 8 × 4) in a 32-bit process or at byte 68 (4 + 8 × 8) in a 64-bit one.
    /// </summary>
    [MarshalAs(UnmanagedType.LPWStr)] public string service_code;
    [MarshalAs(UnmanagedType.LPWStr)] public string request_code;
    [MarshalAs(UnmanagedType.LPWStr)] public string function_code;
    [MarshalAs(UnmanagedType.LPWStr)] public string service_name;
    [MarshalAs(UnmanagedType.LPWStr)] public string request_name;
    [MarshalAs(UnmanagedType.LPWStr)] public string function_name;
    [MarshalAs(UnmanagedType.LPWStr)] public string request_type_code;
    [MarshalAs(UnmanagedType.LPWStr)] public string request_type;
    /// <summary>
    /// Default DateTime marshaling applies here as in the ANSI struct, so these three fields have
    /// the same native form in both layouts.
    /// </summary>
    public DateTime request_datetime;
    public DateTime due_datetime;
    public DateTime status_datetime;
    [MarshalAs(UnmanagedType.LPWStr)] public string division_code;
    [MarshalAs(UnmanagedType.LPWStr)] public string division_name;
    [MarshalAs(UnmanagedType.LPWStr)] public string department_code;
    [MarshalAs(UnmanagedType.LPWStr)] public string department_name;
    [MarshalAs(UnmanagedType.LPWStr)] public string provider_code;
    [MarshalAs(UnmanagedType.LPWStr)] public string provider_name;
    [MarshalAs(UnmanagedType.LPWStr)] public string outcome_code;
    [MarshalAs(UnmanagedType.LPWStr)] public string outcome;
    [MarshalAs(UnmanagedType.LPWStr)] public string in_time_ind;
    [MarshalAs(UnmanagedType.LPWStr)] public string finalised_ind;
    [MarshalAs(UnmanagedType.LPWStr)] public string count_only;
    [MarshalAs(UnmanagedType.LPWStr)] public string centre_code;
    [MarshalAs(UnmanagedType.LPWStr)] public string centre_name;
    [MarshalAs(UnmanagedType.LPWStr)] public string priority_code;
    [MarshalAs(UnmanagedType.LPWStr)] public string priority;
    [MarshalAs(UnmanagedType.LPWStr)] public string status;
    [MarshalAs(UnmanagedType.LPWStr)] public string refer_no;
    [MarshalAs(UnmanagedType.LPWStr)] public string officer_responsible_code;
    [MarshalAs(UnmanagedType.LPWStr)] public string officer_responsible_name;
    [MarshalAs(UnmanagedType.LPWStr)] public string input_by_code;
    [MarshalAs(UnmanagedType.LPWStr)] public string input_by_name;
    [MarshalAs(UnmanagedType.LPWStr)] public string how_received_code;
    [MarshalAs(UnmanagedType.LPWStr)] public string how_received_name;
    [MarshalAs(UnmanagedType.LPWStr)] public string request_description;
    [MarshalAs(UnmanagedType.LPWStr)] public string request_instruction;
    /// <summary>
    /// ws_status is one of the six int fields and is marshaled as I4. With Pack = 1, the ws_message
    /// pointer starts directly after its 4 bytes.
    /// </summary>
    [MarshalAs(UnmanagedType.I4)] public int ws_status;
    [MarshalAs(UnmanagedType.LPWStr)] public string ws_message;
    [MarshalAs(UnmanagedType.LPWStr)] public string request_comments;
    [MarshalAs(UnmanagedType.I4)] public int name_id;
    [MarshalAs(UnmanagedType.I4)] public int address_id;
    [MarshalAs(UnmanagedType.I4)] public int location_id;
    [MarshalAs(UnmanagedType.LPWStr)] public string escalated_ind;
    [MarshalAs(UnmanagedType.LPWStr)] public string with_action;
    [MarshalAs(UnmanagedType.LPWStr)] public string address_type;
    [MarshalAs(UnmanagedType.LPWStr)] public string address_desc;
    [MarshalAs(UnmanagedType.I4)] public int audit_count;
    [MarshalAs(UnmanagedType.LPWStr)] public string status_code;
    [MarshalAs(UnmanagedType.LPWStr)] public string notify_customer_ind;

    /// <summary>
    /// Uses the same field-by-field casts as the ANSI operator. The strings stay .NET strings in
    /// the struct and only become UTF-16 pointers when the marshaler passes the struct to native
    /// code.
    /// </summary>
    public static implicit operator c__request_details_unicode(c__request_details other)
    {
        // The initializer follows the order of the field declarations, which makes a missing line
        // easy to spot against the list above. The order of assignments has no effect on layout,
        // which comes only from the declaration order.
        return new c__request_details_unicode
        {
            request_id = (int)other.request_id,
            service_code = (string)other.service_code,
            request_code = (string)other.request_code,
            function_code = (string)other.function_code,
            service_name = (string)other.service_name,
            request_name = (string)other.request_name,
            function_name = (string)other.function_name,
            request_type_code = (string)other.request_type_code,
            request_type = (string)other.request_type,
            request_datetime = (DateTime)other.request_datetime,
            due_datetime = (DateTime)other.due_datetime,
            status_datetime = (DateTime)other.status_datetime,
            division_code = (string)other.division_code,
            division_name = (string)other.division_name,
            department_code = (string)other.department_code,
            department_name = (string)other.department_name,
            provider_code = (string)other.provider_code,
            provider_name = (string)other.provider_name,
            outcome_code = (string)other.outcome_code,
            outcome = (string)other.outcome,
            in_time_ind = (string)other.in_time_ind,
            finalised_ind = (string)other.finalised_ind,
            count_only = (string)other.count_only,
            centre_code = (string)other.centre_code,
            centre_name = (string)other.centre_name,
            priority_code = (string)other.priority_code,
            priority = (string)other.priority,
            status = (string)other.status,
            refer_no = (string)other.refer_no,
            officer_responsible_code = (string)other.officer_responsible_code,
            officer_responsible_name = (string)other.officer_responsible_name,
            input_by_code = (string)other.input_by_code,
            input_by_name = (string)other.input_by_name,
            how_received_code = (string)other.how_received_code,
            how_received_name = (string)other.how_received_name,
            request_description = (string)other.request_description,
            request_instruction = (string)other.request_instruction,
            ws_status = (int)other.ws_status,
            ws_message = (string)other.ws_message,
            request_comments = (string)other.request_comments,
            name_id = (int)other.name_id,
            address_id = (int)other.address_id,
            location_id = (int)other.location_id,
            escalated_ind = (string)other.escalated_ind,
            with_action = (string)other.with_action,
            address_type = (string)other.address_type,
            address_desc = (string)other.address_desc,
            audit_count = (int)other.audit_count,
            status_code = (string)other.status_code,
            notify_customer_ind = (string)other.notify_customer_ind
        };
    }

    /// <summary>
    /// Turns a struct filled through a Unicode native call back into the PowerBuilder-typed record.
    /// It uses the same casts as the ANSI version, so either struct yields the same kind of record.
    /// </summary>
    public static implicit operator c__request_details(c__request_details_unicode other)
    {
        // A new record is created for each conversion, so nothing from an earlier
        // c__request_details carries over into the result.
        c__request_details result = new c__request_details();
        result.request_id = (PBLong)other.request_id;
        result.service_code = (PBString)other.service_code;
        result.request_code = (PBString)other.request_code;
        result.function_code = (PBString)other.function_code;
        result.service_name = (PBString)other.service_name;
        result.request_name = (PBString)other.request_name;
        result.function_name = (PBString)other.function_name;
        result.request_type_code = (PBString)other.request_type_code;
        result.request_type = (PBString)other.request_type;
        // request_datetime, due_datetime and status_datetime are wrapped back into PBDateTime in
        // the same way as in the ANSI operator.
        result.request_datetime = (PBDateTime)other.request_datetime;
        result.due_datetime = (PBDateTime)other.due_datetime;
        result.status_datetime = (PBDateTime)other.status_datetime;
        result.division_code = (PBString)other.division_code;
        result.division_name = (PBString)other.division_name;
        result.department_code = (PBString)other.department_code;
        result.department_name = (PBString)other.department_name;
        result.provider_code = (PBString)other.provider_code;
        result.provider_name = (PBString)other.provider_name;
        result.outcome_code = (PBString)other.outcome_code;
        result.outcome = (PBString)other.outcome;
        result.in_time_ind = (PBString)other.in_time_ind;
        result.finalised_ind = (PBString)other.finalised_ind;
        result.count_only = (PBString)other.count_only;
        result.centre_code = (PBString)other.centre_code;
        result.centre_name = (PBString)other.centre_name;
        result.priority_code = (PBString)other.priority_code;
        result.priority = (PBString)other.priority;
        result.status = (PBString)other.status;
        result.refer_no = (PBString)other.refer_no;
        result.officer_responsible_code = (PBString)other.officer_responsible_code;
        result.officer_responsible_name = (PBString)other.officer_responsible_name;
        result.input_by_code = (PBString)other.input_by_code;
        result.input_by_name = (PBString)other.input_by_name;
        result.how_received_code = (PBString)other.how_received_code;
        result.how_received_name = (PBString)other.how_received_name;
        result.request_description = (PBString)other.request_description;
        result.request_instruction = (PBString)other.request_instruction;
        result.ws_status = (PBLong)other.ws_status;
        result.ws_message = (PBString)other.ws_message;
        result.request_comments = (PBString)other.request_comments;
        result.name_id = (PBLong)other.name_id;
        result.address_id = (PBLong)other.address_id;
        result.location_id = (PBLong)other.location_id;
        result.escalated_ind = (PBString)other.escalated_ind;
        result.with_action = (PBString)other.with_action;
        result.address_type = (PBString)other.address_type;
        result.address_desc = (PBString)other.address_desc;
        result.audit_count = (PBLong)other.audit_count;
        result.status_code = (PBString)other.status_code;
        result.notify_customer_ind = (PBString)other.notify_customer_ind;
        // The finished record holds every one of the fifty values read from the struct, with the
        // strings as PBString, whether they arrived as ANSI or as UTF-16 text.
        return result;
    }
}
