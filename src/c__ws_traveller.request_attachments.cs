/*
 * Records file attachments against a request and unlinks documents through a configured
 * document-management system, each service call first validating the caller through f_check_login
 * and returning the login message when validation fails. The two attach methods look up the
 * caller's responsible_code by case-insensitive user_id, then insert rows into sr_new_attach on
 * the application's sqlca with AutoCommit off, committing after each successful insert and rolling
 * back on failure. The unlink method picks an integration object from the DocMgmt/System ini
 * value, delegates the unlink to it, and logs an event and audit entry when the result reports
 * success.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using System.Data;
using Sybase.PowerBuilder.DB;

public partial class c__ws_traveller : PBNonVisualObject {

/// <summary>
/// Attaches several files in one call; filename and description are paired by position, so
/// description must have an element at every index of filename. The returned string carries the
/// login failure message or the most recent insert failure, otherwise its default value.
/// </summary>
public virtual PBString ws_attach_req_file_multiple(PBString user_id, PBString password, PBLong request_id, [PBArray(typeof(PBString))]PBUnboundedStringArray filename, [PBArray(typeof(PBString))]PBUnboundedStringArray description)
{
PBLong rc = PBLong.DefaultValue;
PBLong ll_note_no = PBLong.DefaultValue;
PBLong ll_sqlcode = PBLong.DefaultValue;
PBLong i = PBLong.DefaultValue;
PBString as_message = PBString.DefaultValue;
PBString ls_message = PBString.DefaultValue;
PBString ls_sqlerrtext = PBString.DefaultValue;
PBString ls_responsible_code = PBString.DefaultValue;
PBString s_filename = PBString.DefaultValue;
PBString s_description = PBString.DefaultValue;
PBBoolean lb_validated = PBBoolean.DefaultValue;
PBDate ld_today = PBDate.DefaultValue;
PBTime lt_now = PBTime.DefaultValue;
PBTime lt_null = PBTime.DefaultValue;
PBDateTime ldt_date = PBDateTime.DefaultValue;
PBDateTime ldt_datetime = PBDateTime.DefaultValue;


c__login_result login_rslt = (c__login_result)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__login_result));


login_rslt = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
lb_validated.AssignFrom(login_rslt.validated);
rc.AssignFrom(login_rslt.ws_status);
ls_message.AssignFrom(login_rslt.ws_message);
// Only a validated caller reaches the database work below.
if (lb_validated == false)
	{
	as_message.AssignFrom(ls_message);
	}
else
	{
IPBValue[] ipbv__0 = new IPBValue[] {ls_responsible_code};
// Case-insensitive match on user_id fills ls_responsible_code, which is stored as officer_code on
// every inserted row.
PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select responsible_code     from sr_responsible    where upper (user_id)= upper (", ")"}, new IPBValue[] {user_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {user_id}, ipbv__0, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
ls_responsible_code.AssignFrom((PBString)ipbv__0[0]);
// AutoCommit is off so the explicit Commit or Rollback after each insert decides whether that row
// is kept.
c__traveller.GetCurrentApplication().sqlca.AutoCommit = false;

ld_today.AssignFrom(PBSystemFunctions.Today());
lt_now.AssignFrom(PBSystemFunctions.Now());
// lt_null is the base time for the next row; each file gets a note_time five seconds after it.
lt_null.AssignFrom(lt_now);
ldt_date.AssignFrom(PBSystemFunctions.DateTime(ld_today));
ldt_datetime.AssignFrom(PBSystemFunctions.DateTime(ld_today, lt_now));
// action_id is inserted as 0 for every row.
ll_note_no.AssignFrom(new PBInt(0));
c__traveller.GetCurrentApplication().sqlca.AutoCommit = false;
// An empty filename array skips the loop and returns the default message.
if ((PBSystemFunctions.UpperBound(filename) > new PBInt(0)))
{
	// PowerBuilder arrays are 1-based, so i runs from 1 to UpperBound inclusive.
	for(i.AssignFrom(new PBInt(1)); i <= PBSystemFunctions.UpperBound(filename); i .AssignFrom( i + 1 ))
	{
  s_filename.AssignFrom(((PBArray)filename)[i]);
 s_description.AssignFrom(((PBArray)description)[i]);
 // Example: if Now() gave 10:00:00, the first file is stamped 10:00:05 and, after its commit, the
 // second 10:00:10.
 lt_now.AssignFrom(PBSystemFunctions.RelativeTime(lt_null, new PBInt(5)));
 ldt_datetime.AssignFrom(PBSystemFunctions.DateTime(ld_today, lt_now));
// note_code is fixed at 'TRAVELLER'; note_date holds today at midnight and note_time today plus
// the computed time.
PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[] {"insert INTO sr_new_attach    (request_id,   action_id,   note_code,   note_date,   note_time,   note_desc,   doc_name,   officer_code)   VALUES (", ",   ", ",   'TRAVELLER',   ", ",   ", ",   ", ",   ", ",   ", ")"}, new IPBValue[] {request_id,
ll_note_no,
ldt_date,
ldt_datetime,
s_description,
s_filename,
ls_responsible_code}), new IPBValue[] {request_id,
ll_note_no,
ldt_date,
ldt_datetime,
s_description,
s_filename,
ls_responsible_code}, c__traveller.GetCurrentApplication().sqlca);
ll_sqlcode.AssignFrom(c__traveller.GetCurrentApplication().sqlca.SQLCode);
 // SQLCode 0 means the insert succeeded; any other value is treated as failure.
 if ((ll_sqlcode == new PBInt(0)))
	{
PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
// The base only advances after a commit, so a file following a failed insert reuses the same
// five-second offset.
lt_null.AssignFrom(lt_now);
	}
else {
ls_sqlerrtext.AssignFrom(c__traveller.GetCurrentApplication().sqlca.SQLErrText);
// A later success does not clear this text and the loop keeps going, so the caller receives the
// last failure message even if other files were attached.
as_message.AssignFrom(new PBString("Failed - Attach file to request ") + ls_sqlerrtext);
PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
	}
}
}
}

return as_message;
}


/// <summary>
/// Attaches a single file using the same validation, lookup and insert as the multiple-file
/// version, with note_time taken directly from Now().
/// </summary>
public virtual PBString ws_attach_req_file(PBString user_id, PBString password, PBLong request_id, PBString filename, PBString description)
{
PBLong rc = PBLong.DefaultValue;
PBLong ll_note_no = PBLong.DefaultValue;
PBLong ll_sqlcode = PBLong.DefaultValue;
PBString as_message = PBString.DefaultValue;
PBString ls_message = PBString.DefaultValue;
PBString ls_sqlerrtext = PBString.DefaultValue;
PBString ls_responsible_code = PBString.DefaultValue;
PBBoolean lb_validated = PBBoolean.DefaultValue;
PBDate ld_today = PBDate.DefaultValue;
PBTime lt_now = PBTime.DefaultValue;
PBDateTime ldt_date = PBDateTime.DefaultValue;
PBDateTime ldt_datetime = PBDateTime.DefaultValue;


c__login_result login_rslt = (c__login_result)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__login_result));


login_rslt = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
lb_validated.AssignFrom(login_rslt.validated);
rc.AssignFrom(login_rslt.ws_status);
ls_message.AssignFrom(login_rslt.ws_message);
if (lb_validated == false)
	{
	as_message.AssignFrom(ls_message);
	}
else
	{
IPBValue[] ipbv__0 = new IPBValue[] {ls_responsible_code};
PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select responsible_code     from sr_responsible    where upper (user_id)= upper (", ")"}, new IPBValue[] {user_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {user_id}, ipbv__0, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
ls_responsible_code.AssignFrom((PBString)ipbv__0[0]);
c__traveller.GetCurrentApplication().sqlca.AutoCommit = false;

ld_today.AssignFrom(PBSystemFunctions.Today());
lt_now.AssignFrom(PBSystemFunctions.Now());
ldt_date.AssignFrom(PBSystemFunctions.DateTime(ld_today));
ldt_datetime.AssignFrom(PBSystemFunctions.DateTime(ld_today, lt_now));
ll_note_no.AssignFrom(new PBInt(0));
c__traveller.GetCurrentApplication().sqlca.AutoCommit = false;
// Each call inserts one row with action_id 0 and the caller-supplied filename and description.
PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[] {"insert INTO sr_new_attach    (request_id,   action_id,   note_code,   note_date,   note_time,   note_desc,   doc_name,   officer_code)   VALUES (", ",   ", ",   'TRAVELLER',   ", ",   ", ",   ", ",   ", ",   ", ")"}, new IPBValue[] {request_id,
ll_note_no,
ldt_date,
ldt_datetime,
description,
filename,
ls_responsible_code}), new IPBValue[] {request_id,
ll_note_no,
ldt_date,
ldt_datetime,
description,
filename,
ls_responsible_code}, c__traveller.GetCurrentApplication().sqlca);
ll_sqlcode.AssignFrom(c__traveller.GetCurrentApplication().sqlca.SQLCode);
 // Success leaves the returned message at its default; failure returns the database error text
 // after rolling back.
 if ((ll_sqlcode == new PBInt(0)))
	{
PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
	}
else {
ls_sqlerrtext.AssignFrom(c__traveller.GetCurrentApplication().sqlca.SQLErrText);
as_message.AssignFrom(new PBString("Failed - Attach file to request ") + ls_sqlerrtext);
PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
	}
}

return as_message;
}


/// <summary>
/// Returns a c__ws_result whose ws_status and ws_message come either from the login check, from the
/// chosen integration's of_unlink_document, or from the not-enabled branch.
/// </summary>
public virtual c__ws_result ws_edms_unlink_document(PBString user_id, PBString password, PBString request_id, PBString doc_id)
{
PBLong rc = PBLong.DefaultValue;
PBLong pos = PBLong.DefaultValue;
PBString ls_msg = PBString.DefaultValue;
PBString ls_doc_system = PBString.DefaultValue;
PBBoolean lb_logged = PBBoolean.DefaultValue;
c__ws_result pstr_result = (c__ws_result)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
c__login_result login_rslt = (c__login_result)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__login_result));
c__nvo_infoxpert nvo_infoxpert = null;
c__nvo_trim nvo_trim = null;
c__nvo_dataworks nvo_dataworks = null;
c__st_rs_event_ret lstr_event = (c__st_rs_event_ret)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__st_rs_event_ret));


login_rslt = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
lb_logged.AssignFrom(login_rslt.validated);
rc.AssignFrom(login_rslt.ws_status);
ls_msg.AssignFrom(login_rslt.ws_message);
// A failed login copies its status and message into the result and skips the integration work.
if (lb_logged == false)
	{
	pstr_result.ws_status.AssignFrom(rc);
	pstr_result.ws_message.AssignFrom(ls_msg);
	}
else
	{
c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("InUse"), new PBString("N"));
// Defaults to "None" when the ini entry is absent, which falls through to the "Integration not
// enabled" branch.
ls_doc_system.AssignFrom(c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("System"), new PBString("None")));
 // The comparisons are exact strings, so the ini value must match "InfoXpert", "TrimContext6" or
 // "Dataworks" exactly to select an integration.
 if (ls_doc_system == new PBString("InfoXpert")) {
		nvo_infoxpert = (c__nvo_infoxpert)CreateInstance(typeof(c__nvo_infoxpert));
		pstr_result = (c__ws_result)PBSystemFunctions.PBClone(nvo_infoxpert.of_unlink_document(user_id, request_id, doc_id));
	}
 else if (ls_doc_system == new PBString("TrimContext6")) {
		nvo_trim = (c__nvo_trim)CreateInstance(typeof(c__nvo_trim));
		pstr_result = (c__ws_result)PBSystemFunctions.PBClone(nvo_trim.of_unlink_document(user_id, request_id, doc_id));
	}
 else if (ls_doc_system == new PBString("Dataworks")) {
		nvo_dataworks = (c__nvo_dataworks)CreateInstance(typeof(c__nvo_dataworks));
		pstr_result = (c__ws_result)PBSystemFunctions.PBClone(nvo_dataworks.of_unlink_document(user_id, request_id, doc_id));
	}
 else {
		pstr_result.ws_message.AssignFrom(new PBString("Integration not enabled"));
		pstr_result.ws_status.AssignFrom(new PBInt(0));
		}
// Both conditions are evaluated, and the message test is upper-cased, so any capitalisation of
// "Document unlinked from request" with status 0 counts as success; the not-enabled branch never
// matches.
if ((pstr_result.ws_status == new PBInt(0) & PBSystemFunctions.Upper(pstr_result.ws_message) == new PBString("DOCUMENT UNLINKED FROM REQUEST")))
{
// request_id arrives as a string and is converted to a long for the event key.
lstr_event.s_key_id.AssignFrom(PBSystemFunctions.Long(request_id));
lstr_event.s_class.AssignFrom(new PBString("R"));
lstr_event.s_type.AssignFrom(new PBString("Document"));
lstr_event.s_desc.AssignFrom(new PBString("Unlink Document ") + doc_id + new PBString(" from Request ") + PBSystemFunctions.String(request_id));
c__f_rs_set_event_entry.f_rs_set_event_entry(lstr_event);
// The audit entry records a deletion ("D") under REQUEST/DOCUMENT, keyed by the request id and
// naming the document.
c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString("REQUEST"), new PBString("DOCUMENT"), new PBString("DOCUMENT"), new PBString("D"), PBSystemFunctions.String(request_id), new PBString("Document ") + doc_id, new PBString(""));
}
}

// ls_msg is the login message, so this check runs whether or not login succeeded; Pos returns 0
// when "database" does not occur in it.
pos.AssignFrom(PBSystemFunctions.Pos(ls_msg, new PBString("database")));
if ((pos == new PBInt(0))) {
// When that text is absent, PBSQL.Stop is called on sqlca before the result is returned.
PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);}

return pstr_result;
}

}
