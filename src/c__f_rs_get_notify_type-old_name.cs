/*
 * Turns a notification code into a display label, looks up an officer's display name, and rebuilds
 * the earlier contact details of a name record from its audit history. Each function is a static
 * method in its own PBFunction_Object class. The functions share no state except the application's
 * SQL transaction object from c__traveller.GetCurrentApplication().sqlca, whose SQLCode is read
 * right after each query to decide the next step. The officer lookup tries responsible_code and
 * then user_id. The old-name function reads the request, then the current name row, then walks the
 * audit rows, overwriting fields with their logged old values.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

[PBGroupAttribute("f_rs_get_notify_type", PBGroupType.Function, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
public class c__f_rs_get_notify_type : PBFunction_Object
{
#region Constructor
public c__f_rs_get_notify_type ()
{
}
#endregion
#region Global/Shared Functions
/// <summary>
/// Every if below runs in turn with no else, so when a code is matched twice the later assignment
/// wins. A code that matches nothing comes back unchanged. t_entity is read only by codes B, C and
/// D, and t_action only by E, J and N. Example: code "B" with t_entity "Request" yields "Request
/// finalised".
/// </summary>
[PBFunctionAttribute(@"f_rs_get_notify_type", PBModifier.Public, PBFunctionType.Function)]
public static PBString f_rs_get_notify_type (PBString a_type, PBString t_entity, PBString t_action)
{
// f_rs_get_notify_type function

PBString f_get_notify_type = PBString.DefaultValue;
PBString NotifyCode = PBString.DefaultValue;
NotifyCode = (PBString) (a_type);
// Seeding the result with the raw code is what makes an unmatched code such as "X" return "X"
// instead of an empty value.
f_get_notify_type = (PBString) (NotifyCode);
// "U" is tested again further down, and that later test overwrites this one, so "U" finally
// returns "Undertime", not "Under time".
if((bool) (NotifyCode == new PBString(@"U")))
{
    f_get_notify_type = (PBString) (new PBString(@"Under time"));
}
// "T" is also tested again further down, so the label finally returned is "At Time" with a capital
// T.
if((bool) (NotifyCode == new PBString(@"T")))
{
    f_get_notify_type = (PBString) (new PBString(@"At time"));
}
if((bool) (NotifyCode == new PBString(@"O")))
{
    f_get_notify_type = (PBString) (new PBString(@"Escalate level 1"));
}
// Codes "2", "3" and "4" are matched a second time near the end, so "2" finally returns "Escalate
// level2" without the space.
if((bool) (NotifyCode == new PBString(@"2")))
{
    f_get_notify_type = (PBString) (new PBString(@"Escalate level 2"));
}
if((bool) (NotifyCode == new PBString(@"3")))
{
    f_get_notify_type = (PBString) (new PBString(@"Escalate level 3"));
}
if((bool) (NotifyCode == new PBString(@"4")))
{
    f_get_notify_type = (PBString) (new PBString(@"Escalate level 4"));
}
if((bool) (NotifyCode == new PBString(@"A")))
{
    f_get_notify_type = (PBString) (new PBString(@"Ad hoc"));
}
if((bool) (NotifyCode == new PBString(@"B")))
{
    // Here the entity text comes before the fixed suffix, while codes D, E, J and N put the fixed
    // prefix first and append the argument.
    f_get_notify_type = (PBString) (t_entity + new PBString(@" finalised"));
}
if((bool) (NotifyCode == new PBString(@"C")))
{
    f_get_notify_type = (PBString) (t_entity + new PBString(@" reassigned"));
}
if((bool) (NotifyCode == new PBString(@"D")))
{
    // D and E share the "Suspend " prefix, but D appends t_entity and E appends t_action.
    f_get_notify_type = (PBString) (new PBString(@"Suspend ") + t_entity);
}
if((bool) (NotifyCode == new PBString(@"E")))
{
    f_get_notify_type = (PBString) (new PBString(@"Suspend ") + t_action);
}
if((bool) (NotifyCode == new PBString(@"F")))
{
    f_get_notify_type = (PBString) (new PBString(@"Assigned"));
}
if((bool) (NotifyCode == new PBString(@"G")))
{
    f_get_notify_type = (PBString) (new PBString(@"Notified"));
}
if((bool) (NotifyCode == new PBString(@"H")))
{
    f_get_notify_type = (PBString) (new PBString(@"Comment"));
}
if((bool) (NotifyCode == new PBString(@"I")))
{
    f_get_notify_type = (PBString) (new PBString(@"Activate"));
}
if((bool) (NotifyCode == new PBString(@"J")))
{
    f_get_notify_type = (PBString) (new PBString(@"Reassign ") + t_action);
}
if((bool) (NotifyCode == new PBString(@"K")))
{
    f_get_notify_type = (PBString) (new PBString(@"Attachment"));
}
if((bool) (NotifyCode == new PBString(@"L")))
{
    f_get_notify_type = (PBString) (new PBString(@"Changes"));
}
if((bool) (NotifyCode == new PBString(@"M")))
{
    f_get_notify_type = (PBString) (new PBString(@"Reopen"));
}
if((bool) (NotifyCode == new PBString(@"N")))
{
    f_get_notify_type = (PBString) (new PBString(@"Delete ") + t_action);
}
if((bool) (NotifyCode == new PBString(@"S")))
{
    f_get_notify_type = (PBString) (new PBString(@"Email"));
}
if((bool) (NotifyCode == new PBString(@"T")))
{
    f_get_notify_type = (PBString) (new PBString(@"At Time"));
}
if((bool) (NotifyCode == new PBString(@"U")))
{
    f_get_notify_type = (PBString) (new PBString(@"Undertime"));
}
if((bool) (NotifyCode == new PBString(@"W")))
{
    f_get_notify_type = (PBString) (new PBString(@"Web"));
}
if((bool) (NotifyCode == new PBString(@"V")))
{
    f_get_notify_type = (PBString) (new PBString(@"Adhoc Allocation"));
}
if((bool) (NotifyCode == new PBString(@"2")))
{
    f_get_notify_type = (PBString) (new PBString(@"Escalate level2"));
}
if((bool) (NotifyCode == new PBString(@"3")))
{
    f_get_notify_type = (PBString) (new PBString(@"Escalate level3"));
}
if((bool) (NotifyCode == new PBString(@"4")))
{
    f_get_notify_type = (PBString) (new PBString(@"Escalate level4"));
}
if((bool) (NotifyCode == new PBString(@"5")))
{
    f_get_notify_type = (PBString) (new PBString(@"Message"));
}
if((bool) (NotifyCode == new PBString(@"6")))
{
    f_get_notify_type = (PBString) (new PBString(@"SMS"));
}
if((bool) (NotifyCode == new PBString(@"7")))
{
    f_get_notify_type = (PBString) (new PBString(@"On Input"));
}
if((bool) (NotifyCode == new PBString(@"8")))
{
    f_get_notify_type = (PBString) (new PBString(@"On Completion"));
}
if((bool) (NotifyCode == new PBString(@"9")))
{
    f_get_notify_type = (PBString) (new PBString(@"Workflow"));
}
if((bool) (NotifyCode == new PBString(@"0")))
{
    f_get_notify_type = (PBString) (new PBString(@"Allocation"));
}
return f_get_notify_type;
}
#endregion
}

[PBGroupAttribute("f_rs_get_officer_name", PBGroupType.Function, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
public class c__f_rs_get_officer_name : PBFunction_Object
{
#region Constructor
public c__f_rs_get_officer_name ()
{
}
#endregion
#region Global/Shared Functions
/// <summary>
/// Returns an empty string for an empty code without querying. Otherwise it reads surname and
/// given_names from sr_responsible by responsible_code. If that leaves a nonzero SQLCode, it
/// repeats the read matching user_id. Both parts are trimmed and joined in one of two formats.
/// </summary>
[PBFunctionAttribute(@"f_rs_get_officer_name", PBModifier.Public, PBFunctionType.Function)]
public static PBString f_rs_get_officer_name (PBString a_code)
{
PBString f_get_officer_name = PBString.DefaultValue;
PBLong dberror = PBLong.DefaultValue;
PBString surname = PBString.DefaultValue;
PBString given_names = PBString.DefaultValue;
PBString code = PBString.DefaultValue;
PBString fname_type = PBString.DefaultValue;
PBString gs_fname_type = PBString.DefaultValue;
IPBValue[] name_values = null;
code = (PBString) (a_code);
surname = (PBString) (new PBString(@""));
given_names = (PBString) (new PBString(@""));
if((bool) (code == new PBString(@"")))
{
    f_get_officer_name = (PBString) (new PBString(@""));
    return f_get_officer_name;
}
// fname_type is copied from a local that nothing in this method assigns, so the format chosen at
// the end depends on PBString.DefaultValue compared with "F".
fname_type = (PBString) (gs_fname_type);
// The select writes its columns into name_values in the same order as the column list, which is
// why index 0 is read back as surname and index 1 as given_names.
name_values = new IPBValue[]{surname,given_names};
PBSQL.Select( PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{@"select surname,given_names 
    from sr_responsible
   where responsible_code = ", @" "}, new IPBValue[]{code}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{code}, name_values, new PBDataType[]{PBDataType.String,PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
surname = (PBString) (name_values[0]);
given_names = (PBString) (name_values[1]);
dberror = (PBLong) (c__traveller.GetCurrentApplication().sqlca.SQLCode);
// Any nonzero SQLCode, whether no row was found or an error occurred, triggers the second lookup,
// which treats the same code as a user_id.
if((bool) (dberror != new PBInt(0)))
{
name_values = new IPBValue[]{surname,given_names};
PBSQL.Select( PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{@"select surname,given_names 
    from sr_responsible
   where user_id = ", @" "}, new IPBValue[]{code}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{code}, name_values, new PBDataType[]{PBDataType.String,PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
surname = (PBString) (name_values[0]);
given_names = (PBString) (name_values[1]);
dberror = (PBLong) (c__traveller.GetCurrentApplication().sqlca.SQLCode);
}
// Nulls are blanked only after a successful read, so the Trim and concatenation below work on
// empty text rather than null in that case.
if((bool) (dberror == new PBInt(0)))
{
if((bool) (PBSystemFunctions.IsNull(surname)))
{
    surname = (PBString) (new PBString(@""));
}
if((bool) (PBSystemFunctions.IsNull(given_names)))
{
    given_names = (PBString) (new PBString(@""));
}
}
// With "F" the given names come first: given " A " and surname "B" give "A B". Any other value
// gives "B, A".
if((bool) (fname_type == new PBString(@"F")))
{
    f_get_officer_name = (PBString) (PBSystemFunctions.Trim(given_names) + new PBString(@" ") + PBSystemFunctions.Trim(surname));
}
else
{
    f_get_officer_name = (PBString) (PBSystemFunctions.Trim(surname) + new PBString(@", ") + PBSystemFunctions.Trim(given_names));
}
return f_get_officer_name;
}
#endregion
}

[PBGroupAttribute("f_rs_get_old_name", PBGroupType.Function, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
public class c__f_rs_get_old_name : PBFunction_Object
{
#region Constructor
public c__f_rs_get_old_name ()
{
}
#endregion
#region Global/Shared Functions
/// <summary>
/// Returns a c__st_rs_chk_name whose s_return is "Y" only if the request is finalised and at least
/// one tracked field of the name has an audit row stamped after the request's status_time.
/// Otherwise s_return is "N".
/// </summary>
[PBFunctionAttribute(@"f_rs_get_old_name", PBModifier.Public, PBFunctionType.Function)]
public static c__st_rs_chk_name f_rs_get_old_name (PBLong a_name_id, PBLong a_req_id)
{
PBLong dberror = PBLong.DefaultValue;
PBLong name_id = PBLong.DefaultValue;
PBLong req_id = PBLong.DefaultValue;
PBString return_code = PBString.DefaultValue;
PBString telephone = PBString.DefaultValue;
PBString work_phone = PBString.DefaultValue;
PBString mobile_no = PBString.DefaultValue;
PBString fax_no = PBString.DefaultValue;
PBString entered_ind = PBString.DefaultValue;
PBString company_name = PBString.DefaultValue;
PBString email_address = PBString.DefaultValue;
PBString given_names = PBString.DefaultValue;
PBString surname = PBString.DefaultValue;
PBString change_field = PBString.DefaultValue;
PBString old_data = PBString.DefaultValue;
PBString entity = PBString.DefaultValue;
PBString detail = PBString.DefaultValue;
PBString key = PBString.DefaultValue;
PBDateTime when = PBDateTime.DefaultValue;
c__st_rs_chk_name f_rs_get_old_name = (c__st_rs_chk_name) PBSession.GetCurrentSession().CreateInstance(typeof(c__st_rs_chk_name));
DBCursor cursor1 = null;
IPBValue[] request_values = null;
IPBValue[] name_values = null;
IPBValue[] audit_values = null;
name_id = (PBLong) (a_name_id);
req_id = (PBLong) (a_req_id);
// The return code starts as "N" and is switched to "Y" by any audit row whose change_field matches
// one of the eight tracked fields.
return_code = (PBString) (new PBString(@"N"));
request_values = new IPBValue[]{entered_ind,when};
PBSQL.Select( PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{@"select finalised_ind,status_time 
    from sr_requests
   where request_id = ", @" "}, new IPBValue[]{req_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{req_id}, request_values, new PBDataType[]{PBDataType.String,PBDataType.DateTime}, c__traveller.GetCurrentApplication().sqlca);
entered_ind = (PBString) (request_values[0]);
when = (PBDateTime) (request_values[1]);
dberror = (PBLong) (c__traveller.GetCurrentApplication().sqlca.SQLCode);
// Any finalised_ind other than "Y" returns early with only s_return set. The contact fields are
// left as the structure was created.
if((bool) (entered_ind != new PBString(@"Y")))
{
    f_rs_get_old_name.s_return = (PBString) (return_code);
    return f_rs_get_old_name;
}
// The current row is loaded first as the baseline, so any field with no later audit entry is
// returned with its present value.
name_values = new IPBValue[]{telephone,work_phone,mobile_no,fax_no,company_name,email_address,given_names,surname};
PBSQL.Select( PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{@"select telephone,work_phone,mobile_no,fax_no,company_name,email_address,given_names,surname 
    from sr_new_name
   where name_id = ", @" "}, new IPBValue[]{name_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{name_id}, name_values, new PBDataType[]{PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
telephone = (PBString) (name_values[0]);
work_phone = (PBString) (name_values[1]);
mobile_no = (PBString) (name_values[2]);
fax_no = (PBString) (name_values[3]);
company_name = (PBString) (name_values[4]);
email_address = (PBString) (name_values[5]);
given_names = (PBString) (name_values[6]);
surname = (PBString) (name_values[7]);
dberror = (PBLong) (c__traveller.GetCurrentApplication().sqlca.SQLCode);
// These three values pick out the audit rows for this name record. The key is name_id as text, so
// 1234 becomes "1234".
entity = (PBString) (new PBString(@"NAME"));
detail = (PBString) (new PBString(@"DETAIL"));
key = (PBString) (PBSystemFunctions.String(name_id));
// Only changes made after status_time are read, newest first. Each matching row overwrites its
// field, so the last row fetched, the oldest such change, decides the result. Example: if surname
// went from A to B and then to C, the rows hold old values B and then A, so surname ends as A, its
// value at status_time.
cursor1 = new DBCursor(@"__DBVARPrefix_c9", new string[]{@"   select change_field,old_data 
   from pb_audit
   where entity = ", @"  
   and sub_entity = ", @"  
   and record_key = ", @"  
   and date_time_stamp > ", @"  
   ORDER BY date_time_stamp DESC "},new IPBValue[]{entity,detail,key,when}, c__traveller.GetCurrentApplication().sqlca);
if((object)cursor1 == null)
{
cursor1 = new DBCursor(@"__DBVARPrefix_c9", new string[]{@"   select change_field,old_data 
   from pb_audit
   where entity = ", @"  
   and sub_entity = ", @"  
   and record_key = ", @"  
   and date_time_stamp > ", @"  
   ORDER BY date_time_stamp DESC "},new IPBValue[]{entity,detail,key,when}, c__traveller.GetCurrentApplication().sqlca);
}
PBSQL.Open( PBSession.CurrentSession.rtthis, cursor1);
// dberror still holds the SQLCode of the sr_new_name select here. If that read failed, the loop
// body never runs and s_return stays "N". Otherwise the loop stops at the first fetch that leaves
// a nonzero SQLCode, such as at the end of the rows.
while((bool) (dberror == new PBInt(0)))
{
audit_values = new IPBValue[]{change_field,old_data};
PBSQL.Fetch( PBSession.CurrentSession.rtthis, cursor1, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.String,PBDataType.String}, audit_values);
change_field = (PBString) (audit_values[0]);
old_data = (PBString) (audit_values[1]);
dberror = (PBLong) (c__traveller.GetCurrentApplication().sqlca.SQLCode);
// The break comes before the field checks, so values left from the last successful fetch are not
// applied a second time after the final fetch.
if((bool) (dberror != new PBInt(0)))
{
    break;
}
// change_field values outside these eight labels are ignored, and the labels must match exactly in
// upper case.
if((bool) (change_field == new PBString(@"PHONE NO")))
{
    telephone = (PBString) (old_data);
    return_code = (PBString) (new PBString(@"Y"));
}
if((bool) (change_field == new PBString(@"WORK NO")))
{
    work_phone = (PBString) (old_data);
    return_code = (PBString) (new PBString(@"Y"));
}
if((bool) (change_field == new PBString(@"MOBILE NO")))
{
    mobile_no = (PBString) (old_data);
    return_code = (PBString) (new PBString(@"Y"));
}
if((bool) (change_field == new PBString(@"FAX NO")))
{
    fax_no = (PBString) (old_data);
    return_code = (PBString) (new PBString(@"Y"));
}
if((bool) (change_field == new PBString(@"COMPANY NAME")))
{
    company_name = (PBString) (old_data);
    return_code = (PBString) (new PBString(@"Y"));
}
if((bool) (change_field == new PBString(@"EMAIL ADDR")))
{
    email_address = (PBString) (old_data);
    return_code = (PBString) (new PBString(@"Y"));
}
if((bool) (change_field == new PBString(@"GIVEN NAMES")))
{
    given_names = (PBString) (old_data);
    return_code = (PBString) (new PBString(@"Y"));
}
if((bool) (change_field == new PBString(@"SURNAME")))
{
    surname = (PBString) (old_data);
    return_code = (PBString) (new PBString(@"Y"));
}
}
// The cursor is closed on every path that reaches the audit scan, including when the loop was
// skipped.
PBSQL.Close( PBSession.CurrentSession.rtthis, cursor1);
// All eight contact fields are copied out, whether they hold restored old values or current
// values, alongside the return code.
f_rs_get_old_name.s_phone = (PBString) (telephone);
f_rs_get_old_name.s_work = (PBString) (work_phone);
f_rs_get_old_name.s_mobile = (PBString) (mobile_no);
f_rs_get_old_name.s_fax = (PBString) (fax_no);
f_rs_get_old_name.s_company = (PBString) (company_name);
f_rs_get_old_name.s_email = (PBString) (email_address);
f_rs_get_old_name.s_surname = (PBString) (surname);
f_rs_get_old_name.s_given = (PBString) (given_names);
f_rs_get_old_name.s_return = (PBString) (return_code);
return f_rs_get_old_name;
}
#endregion
}
