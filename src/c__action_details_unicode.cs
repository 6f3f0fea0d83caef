/*
 * Holds one action record as a flat value type whose layout is fixed for interop, with its text
 * fields marshalled as UTF-16. Two implicit conversion operators copy all 41 fields by name
 * between this struct and c__action_details, so either type can be assigned to the other without a
 * cast. The struct carries no other logic, and adding a field means updating both operators or the
 * new value is silently dropped in each direction.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

/// <summary>
/// Sequential layout means native code sees the fields in the declared order, so reordering,
/// inserting or removing a field changes the layout any unmanaged caller depends on. Pack = 1 puts
/// no padding between fields. CharSet.Unicode makes string fields marshal as wide (UTF-16) strings
/// rather than ANSI.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__action_details_unicode
{
    /// <summary>
    /// The int fields marshal as 4-byte integers in their declared position. With Pack = 1, an int
    /// that follows a string field is not padded to a 4-byte boundary.
    /// </summary>
    public int action_id;
    public int request_id;
    public string action_officer_code;
    public string action_officer_name;
    /// <summary>
    /// The three DateTime fields sit together between the officer name and the outcome code. Being
    /// value types, they can never be null, unlike the strings around them.
    /// </summary>
    public DateTime assign_datetime;
    public DateTime outcome_datetime;
    public DateTime due_datetime;
    public string outcome_code;
    public string outcome_name;
    public string reason_assigned;
    public string reason_assigned_name;
    public string status_code;
    public string status;
    public string finalised_ind;
    public string priority_code;
    public string priority;
    /// <summary>
    /// position_no and after_pos_no are the only ints in the middle of the string block, so each
    /// one's offset depends on every field declared before it.
    /// </summary>
    public int position_no;
    public int after_pos_no;
    public string in_time_ind;
    public string escalated_ind;
    public string division_code;
    public string division_name;
    public string department_code;
    public string department_name;
    public string change_due_date;
    public string change_action_reqd;
    public string change_priority;
    public string change_action_officer;
    public string skip_time_taken;
    public string action_format;
    public string action_comments;
    /// <summary>
    /// ws_status and ws_message are held next to each other. Like every other field here, both are
    /// copied unchanged by the two conversion operators.
    /// </summary>
    public int ws_status;
    public string ws_message;
    public string mand_comments_ind;
    public int audit_count;
    public string service_code;
    public string request_code;
    public string function_code;
    public string service_name;
    public string request_name;
    public string function_name;

    /// <summary>
    /// Being implicit, this runs on plain assignment or argument passing from c__action_details. It
    /// builds a new struct through an object initializer that copies each field by the same name.
    /// Values are not checked or converted, so a null string on the source stays null here.
    /// </summary>
    public static implicit operator c__action_details_unicode(c__action_details other)
    {
        return new c__action_details_unicode
        {
            action_id = other.action_id,
            request_id = other.request_id,
            action_officer_code = other.action_officer_code,
            action_officer_name = other.action_officer_name,
            assign_datetime = other.assign_datetime,
            outcome_datetime = other.outcome_datetime,
            due_datetime = other.due_datetime,
            outcome_code = other.outcome_code,
            outcome_name = other.outcome_name,
            reason_assigned = other.reason_assigned,
            reason_assigned_name = other.reason_assigned_name,
            status_code = other.status_code,
            status = other.status,
            finalised_ind = other.finalised_ind,
            priority_code = other.priority_code,
            priority = other.priority,
            position_no = other.position_no,
            after_pos_no = other.after_pos_no,
            in_time_ind = other.in_time_ind,
            escalated_ind = other.escalated_ind,
            division_code = other.division_code,
            division_name = other.division_name,
            department_code = other.department_code,
            department_name = other.department_name,
            change_due_date = other.change_due_date,
            change_action_reqd = other.change_action_reqd,
            change_priority = other.change_priority,
            change_action_officer = other.change_action_officer,
            skip_time_taken = other.skip_time_taken,
            action_format = other.action_format,
            action_comments = other.action_comments,
            ws_status = other.ws_status,
            ws_message = other.ws_message,
            mand_comments_ind = other.mand_comments_ind,
            audit_count = other.audit_count,
            service_code = other.service_code,
            request_code = other.request_code,
            function_code = other.function_code,
            service_name = other.service_name,
            request_name = other.request_name,
            function_name = other.function_name
        };
    }

    /// <summary>
    /// The reverse of the operator above: it creates a fresh c__action_details and assigns each
    /// field in the same order as the declarations. The round trip therefore keeps every value.
    /// </summary>
    public static implicit operator c__action_details(c__action_details_unicode other)
    {
        c__action_details a = new c__action_details();
        a.action_id = other.action_id;
        a.request_id = other.request_id;
        a.action_officer_code = other.action_officer_code;
        a.action_officer_name = other.action_officer_name;
        a.assign_datetime = other.assign_datetime;
        a.outcome_datetime = other.outcome_datetime;
        a.due_datetime = other.due_datetime;
        a.outcome_code = other.outcome_code;
        a.outcome_name = other.outcome_name;
        a.reason_assigned = other.reason_assigned;
        a.reason_assigned_name = other.reason_assigned_name;
        a.status_code = other.status_code;
        a.status = other.status;
        a.finalised_ind = other.finalised_ind;
        a.priority_code = other.priority_code;
        a.priority = other.priority;
        a.position_no = other.position_no;
        a.after_pos_no = other.after_pos_no;
        a.in_time_ind = other.in_time_ind;
        a.escalated_ind = other.escalated_ind;
        a.division_code = other.division_code;
        a.division_name = other.division_name;
        a.department_code = other.department_code;
        a.department_name = other.department_name;
        a.change_due_date = other.change_due_date;
        a.change_action_reqd = other.change_action_reqd;
        a.change_priority = other.change_priority;
        a.change_action_officer = other.change_action_officer;
        a.skip_time_taken = other.skip_time_taken;
        a.action_format = other.action_format;
        a.action_comments = other.action_comments;
        a.ws_status = other.ws_status;
        a.ws_message = other.ws_message;
        a.mand_comments_ind = other.mand_comments_ind;
        a.audit_count = other.audit_count;
        a.service_code = other.service_code;
        a.request_code = other.request_code;
        a.function_code = other.function_code;
        a.service_name = other.service_name;
        a.request_name = other.request_name;
        a.function_name = other.function_name;
        // The result is built and filled from scratch, so nothing from a previous conversion is
        // carried over.
        return a;
    }
}
