/*
 * Authenticates a web service caller, then either inserts a new row into sr_new_name or updates an
 * existing one from the supplied name details. The result carries a status, a message and the name
 * id. A failed login skips all database work and returns the status and message from the login
 * check. On an update, fields are compared case-insensitively against the stored row. Nothing is
 * written unless at least one field differs. After the update is committed, one audit entry is
 * written for each field that changed.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__ws_elrilin_request : PBNonVisualObject
{
#region Functions

#region ws_modify_name
/// <summary>
/// The result's status and message are set on a failed login, on a database error and on a
/// successful update. A successful insert, a non-positive new id, or an update with no changes
/// leaves them as the new c__ws_result instance holds them.
/// </summary>
[PBFunction("ws_modify_name", PBModifier.PUBLIC, PBFunctionType.WEBSERVICE)]
public virtual c__ws_result ws_modify_name (PBString user_id, PBString password, PBLong request_id, c__name_details name_dets, PBString new_name) {
PBLong ws_status = PBLong.DefaultValue;
PBLong name_id = PBLong.DefaultValue;
PBLong name_ctr = PBLong.DefaultValue;
PBLong name_ctr_old = PBLong.DefaultValue;
PBString message = PBString.DefaultValue;
PBString errmsg = PBString.DefaultValue;
PBString surname = PBString.DefaultValue;
PBString given_names = PBString.DefaultValue;
PBString initials = PBString.DefaultValue;
PBString pref_title = PBString.DefaultValue;
PBString telephone = PBString.DefaultValue;
PBString work_phone = PBString.DefaultValue;
PBString mobile_no = PBString.DefaultValue;
PBString fax_no = PBString.DefaultValue;
PBString company_name = PBString.DefaultValue;
PBString email_address = PBString.DefaultValue;
PBString surname_old = PBString.DefaultValue;
PBString given_names_old = PBString.DefaultValue;
PBString initials_old = PBString.DefaultValue;
PBString pref_title_old = PBString.DefaultValue;
PBString telephone_old = PBString.DefaultValue;
PBString work_phone_old = PBString.DefaultValue;
PBString mobile_no_old = PBString.DefaultValue;
PBString fax_no_old = PBString.DefaultValue;
PBString company_name_old = PBString.DefaultValue;
PBString email_address_old = PBString.DefaultValue;
PBString field_name = PBString.DefaultValue;
PBString field_area = PBString.DefaultValue;
PBString field_ref = PBString.DefaultValue;
PBBoolean validated = PBBoolean.DefaultValue;
PBBoolean async_update = PBBoolean.DefaultValue;
c__ws_result ws_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
c__login_result login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
// The login result is cloned, so the fields read below come from this copy.
login_result = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
validated = login_result.validated;
ws_status = login_result.ws_status;
// On a failed login, name_id is never assigned, so the result returned at the end carries its
// default value.
if (validated == new PBBoolean(false))
{
errmsg = login_result.ws_message;
ws_result.ws_status = ws_status;
ws_result.ws_message = errmsg;
}
else
{
surname = name_dets.surname;
given_names = name_dets.given_names;
initials = name_dets.initials;
pref_title = name_dets.pref_title;
company_name = name_dets.company_name;
telephone = name_dets.telephone;
work_phone = name_dets.work_phone;
mobile_no = name_dets.mobile_no;
fax_no = name_dets.fax_no;
email_address = name_dets.email_address;
// The caller's counter is kept as sent. On an update it is compared with the stored value, and on
// an insert it is written as given.
name_ctr = (PBLong)name_dets.name_ctr;
// Only the exact value "Y" creates a new row. Any other value is treated as an update of
// name_dets.name_id.
if (new_name == new PBString("Y"))
{
name_id = c__f_rs_set_name_no.f_rs_set_name_no();
// If the allocated id is zero or negative, nothing is inserted. The method falls through and
// returns that id, with no error status set here.
if (name_id > new PBInt(0))
{
// Autocommit is switched off so that the insert stays uncommitted until the SQLCode check below
// chooses between commit and rollback.
c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
// The twelve bound values follow the column list in order. Keep the column list and the value
// array aligned if either one changes.
PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "insert INTO sr_new_name (name_id,surname,given_names,initials,pref_title,telephone, " +
"  work_phone,mobile_no,fax_no,email_address,company_name,name_ctr) " +
"  VALUES (", ",", ",", ",", ",", ",", ",", ",   ",",",",",",",",",")" }, new IPBValue[] { name_id, surname, given_names, initials, pref_title, telephone, work_phone, mobile_no, fax_no, email_address, company_name, name_ctr }), new IPBValue[] { name_id, surname, given_names, initials, pref_title, telephone, work_phone, mobile_no, fax_no, email_address, company_name, name_ctr }, c__traveller.GetCurrentApplication().sqlca);
// After a successful commit, no status or message is set. The caller learns of success only
// through the name_id placed on the result at the end.
if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
{
PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
}
else
{
// The error text is captured before the rollback, because the rollback sets the transaction
// object's SQLCode and SQLErrText again.
errmsg = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
ws_result.ws_status = new PBInt(-1);
ws_result.ws_message = new PBString("Error - ") + errmsg;
return ws_result;
}
}
}
else
{
name_id = name_dets.name_id;
// The select writes the row's values into this array, not into the locals. That is why each
// element is copied back and cast below. Ten are strings and the last is a long, matching the
// types passed to the select.
IPBValue[] old_values = new IPBValue[] { surname_old, given_names_old, initials_old, pref_title_old, telephone_old, work_phone_old, mobile_no_old, fax_no_old, email_address_old, company_name_old, name_ctr_old };
PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select surname,given_names,initials,pref_title,telephone,work_phone,mobile_no,fax_no,email_address,company_name,name_ctr " +
"    from sr_new_name    where name_id = ", " " }, new IPBValue[] { name_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { name_id }, old_values, new PBDataType[] { PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.LONG }, c__traveller.GetCurrentApplication().sqlca);
surname_old = (PBString)old_values[0];
given_names_old = (PBString)old_values[1];
initials_old = (PBString)old_values[2];
pref_title_old = (PBString)old_values[3];
telephone_old = (PBString)old_values[4];
work_phone_old = (PBString)old_values[5];
mobile_no_old = (PBString)old_values[6];
fax_no_old = (PBString)old_values[7];
email_address_old = (PBString)old_values[8];
company_name_old = (PBString)old_values[9];
name_ctr_old = (PBLong)old_values[10];
// A null stored counter becomes 0, so the counter checks below compare two numbers. For example,
// stored null and incoming 5 gives 5 versus 0, which counts as a change.
if (PBSystemFunctions.IsNull(name_ctr_old))
{
name_ctr_old = new PBLong(0);
}
// async_update is used as a "something changed" flag. Once a check sets it, each later check is
// skipped by its first condition, so at most one of them fires.
async_update = new PBBoolean(false);
// Upper makes each comparison case-insensitive. For example, "smith" against a stored "SMITH" is
// not a change and triggers no update.
if (async_update == new PBBoolean(false) && PBSystemFunctions.Upper(surname) != PBSystemFunctions.Upper(surname_old))
{
async_update = new PBBoolean(true);
}
if (async_update == new PBBoolean(false) && PBSystemFunctions.Upper(given_names) != PBSystemFunctions.Upper(given_names_old))
{
async_update = new PBBoolean(true);
}
if (async_update == new PBBoolean(false) && PBSystemFunctions.Upper(initials) != PBSystemFunctions.Upper(initials_old))
{
async_update = new PBBoolean(true);
}
if (async_update == new PBBoolean(false) && PBSystemFunctions.Upper(pref_title) != PBSystemFunctions.Upper(pref_title_old))
{
async_update = new PBBoolean(true);
}
if (async_update == new PBBoolean(false) && PBSystemFunctions.Upper(telephone) != PBSystemFunctions.Upper(telephone_old))
{
async_update = new PBBoolean(true);
}
if (async_update == new PBBoolean(false) && PBSystemFunctions.Upper(work_phone) != PBSystemFunctions.Upper(work_phone_old))
{
async_update = new PBBoolean(true);
}
if (async_update == new PBBoolean(false) && PBSystemFunctions.Upper(mobile_no) != PBSystemFunctions.Upper(mobile_no_old))
{
async_update = new PBBoolean(true);
}
if (async_update == new PBBoolean(false) && PBSystemFunctions.Upper(fax_no) != PBSystemFunctions.Upper(fax_no_old))
{
async_update = new PBBoolean(true);
}
if (async_update == new PBBoolean(false) && PBSystemFunctions.Upper(company_name) != PBSystemFunctions.Upper(company_name_old))
{
async_update = new PBBoolean(true);
}
if (async_update == new PBBoolean(false) && PBSystemFunctions.Upper(email_address) != PBSystemFunctions.Upper(email_address_old))
{
async_update = new PBBoolean(true);
}
// The counter counts as a change only when the incoming value is positive. An incoming 0 against a
// stored 7 does not trigger an update by itself.
if (async_update == new PBBoolean(false) && name_ctr > new PBInt(0) && name_ctr != name_ctr_old)
{
async_update = new PBBoolean(true);
}
// If nothing differs, no update or audit happens. The method returns only the existing name_id,
// with no status or message set by this method.
if (async_update == new PBBoolean(true))
{
c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
// Every column is rewritten, not just the changed ones. So the incoming counter, even 0, replaces
// the stored one whenever any other field changed.
PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "update sr_new_name " +
"   set surname = ", ",   " +
"given_names = ", ",   " +
"initials = ", ",   " +
"pref_title = ", ",   " +
"telephone = ", ",   " +
"work_phone = ", ",   " +
"mobile_no = ", ",   " +
"fax_no = ", ",   " +
"email_address = ", ",   " +
"company_name = ", ",   " +
"name_ctr = ", "    " +
"where name_id = ", " " }, new IPBValue[] { surname, given_names, initials, pref_title, telephone, work_phone, mobile_no, fax_no, email_address, company_name, name_ctr, name_id }), new IPBValue[] { surname, given_names, initials, pref_title, telephone, work_phone, mobile_no, fax_no, email_address, company_name, name_ctr, name_id }, c__traveller.GetCurrentApplication().sqlca);
if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
{
PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
ws_result.ws_status = new PBInt(0);
ws_result.ws_message = new PBString("Success - Name updated");
}
else
{
// Unlike the insert path, the message here is the raw database error text, with no "Error - "
// prefix. The status is set to -1 and name_id is returned.
ws_result.ws_status = new PBInt(-1);
ws_result.ws_message = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
ws_result.name_id = name_id;
return ws_result;
}
// Audit entries are written only after the update has committed. Every entry shares the
// NAME/DETAIL labels and uses the name id as text for its reference.
field_name = new PBString("NAME");
field_area = new PBString("DETAIL");
field_ref = PBSystemFunctions.String(name_id);
// These checks repeat the case-insensitive comparisons above, but without the short-circuit. Every
// changed field gets its own entry, passing the old value first and the new value second.
if (PBSystemFunctions.Upper(surname) != PBSystemFunctions.Upper(surname_old))
{
// user_id is passed by reference to the audit function. Any change that function makes to it is
// visible to the later calls in this method.
c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, field_name, field_area, new PBString("SURNAME"), new PBString("M"), field_ref, surname_old, surname);
}
if (PBSystemFunctions.Upper(given_names) != PBSystemFunctions.Upper(given_names_old))
{
c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, field_name, field_area, new PBString("GIVEN NAME"), new PBString("M"), field_ref, given_names_old, given_names);
}
if (PBSystemFunctions.Upper(initials) != PBSystemFunctions.Upper(initials_old))
{
c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, field_name, field_area, new PBString("INITIALS"), new PBString("M"), field_ref, initials_old, initials);
}
if (PBSystemFunctions.Upper(pref_title) != PBSystemFunctions.Upper(pref_title_old))
{
c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, field_name, field_area, new PBString("TITLE"), new PBString("M"), field_ref, pref_title_old, pref_title);
}
if (PBSystemFunctions.Upper(telephone) != PBSystemFunctions.Upper(telephone_old))
{
c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, field_name, field_area, new PBString("PHONE NO"), new PBString("M"), field_ref, telephone_old, telephone);
}
if (PBSystemFunctions.Upper(work_phone) != PBSystemFunctions.Upper(work_phone_old))
{
c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, field_name, field_area, new PBString("WORK NO"), new PBString("M"), field_ref, work_phone_old, work_phone);
}
if (PBSystemFunctions.Upper(mobile_no) != PBSystemFunctions.Upper(mobile_no_old))
{
c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, field_name, field_area, new PBString("MOBILE NO"), new PBString("M"), field_ref, mobile_no_old, mobile_no);
}
if (PBSystemFunctions.Upper(fax_no) != PBSystemFunctions.Upper(fax_no_old))
{
c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, field_name, field_area, new PBString("FAX NO"), new PBString("M"), field_ref, fax_no_old, fax_no);
}
if (PBSystemFunctions.Upper(email_address) != PBSystemFunctions.Upper(email_address_old))
{
c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, field_name, field_area, new PBString("EMAIL ADDR"), new PBString("M"), field_ref, email_address_old, email_address);
}
if (PBSystemFunctions.Upper(company_name) != PBSystemFunctions.Upper(company_name_old))
{
c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, field_name, field_area, new PBString("COMPANY NAME"), new PBString("M"), field_ref, company_name_old, company_name);
}
// Unlike the check at the start of the update, this one has no positive-value guard. For example,
// if the surname changed and the counter goes from 7 to 0, the update writes 0 and a NAME CTR
// entry is logged with "7" and "0".
if (name_ctr != name_ctr_old)
{
c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, field_name, field_area, new PBString("NAME CTR"), new PBString("M"), field_ref, PBSystemFunctions.String(name_ctr_old), PBSystemFunctions.String(name_ctr));
}
}
}
}
// Every path that reaches this point, including a failed login or a non-positive new id, returns
// whatever name_id holds at that moment.
ws_result.name_id = name_id;
return ws_result;
}
#endregion
#endregion
}

