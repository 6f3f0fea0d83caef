/*
 * Changes or deletes one attachment row in sr_new_attach for a web-service caller, then writes
 * audit and event records and returns "SUCCESS" or an error text. The caller is first checked with
 * f_check_login, and the caller's responsible_code is looked up as the officer for the event
 * entry. The row is found by request_id, action_id and its note time rendered as text. Both
 * branches commit only after their own SQL succeeds, then write audit entries through
 * f_rs_write_audit_entry and one event through f_set_event_entry. Failed statements are rolled
 * back and their SQLErrText is added to the returned message.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__ws_elrilin_request : PBNonVisualObject {
    [PBFunction(@"ws_modify_delete_attachments", PBModifier.None, (PBFunctionType)4)]
    public virtual PBString ws_modify_delete_attachments(PBString user_id, PBString password, PBString mode, PBLong request_id, PBLong action_id, PBString note_code, PBString comment_txt, PBString doc_name, PBDateTime note_datetime) {
PBString login_message = PBString.DefaultValue;
PBString ws_message = PBString.DefaultValue;
PBString old_value = PBString.DefaultValue;
PBString officer = PBString.DefaultValue;
PBString note_datetime_old_char = PBString.DefaultValue;
PBString ls_desc = PBString.DefaultValue;
PBString note_code_old = PBString.DefaultValue;
PBString comment_txt_old = PBString.DefaultValue;
PBString doc_name_old = PBString.DefaultValue;
PBString owner_name = PBString.DefaultValue;
PBString summary_txt = PBString.DefaultValue;
PBString responsible_code = PBString.DefaultValue;
PBString surname = PBString.DefaultValue;
PBString given_names = PBString.DefaultValue;
PBString name = PBString.DefaultValue;
PBBoolean validated = PBBoolean.DefaultValue;
PBDateTime notetime = PBDateTime.DefaultValue;
PBDateTime note_datetime_old = PBDateTime.DefaultValue;
PBDataType pb_string = PBDataType.String;
PBDataType pb_datetime = PBDataType.DateTime;

// Both instances are created up front; the login result is replaced by a clone of what
// f_check_login returns, while the event structure is filled field by field further down.
c__login_result lst_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
c__st_event_ret luo_event_ret = (c__st_event_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_event_ret));
// Event is used to maintain the attachment info

//login to verify if the user name is correct and get the login result
lst_login_result = (c__login_result) PBSystemFunctions.PBClone((PBPowerObject)c__f_check_login.f_check_login(user_id, password));
validated = lst_login_result.validated;
login_message = lst_login_result.ws_message;

// The default reply; it is overwritten only by a login failure or by a failed delete or update.
ws_message = new PBString("SUCCESS");

if ((bool)(validated == new PBBoolean(false))) {
	ws_message = login_message;
} else {
	//validate the user, to get the officer name
	IPBValue[] officer_out = new IPBValue[] { officer };
	// Finds the caller's responsible_code with a case-insensitive match on user_id, so "abc" and
	// "ABC" find the same row.
	PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
		new DBStatement(new DBStatement(new string[] { "select responsible_code     from sr_responsible    where upper (user_id)= upper (", ")" }, new IPBValue[] { user_id }),
			new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
		new IPBValue[] { user_id }, officer_out, new PBDataType[] { pb_string }, c__traveller.GetCurrentApplication().sqlca);
	// PBSQL.Select fills the array slots, not the locals, so each output has to be copied back out
	// of the array.
	officer = (PBString)officer_out[0];
	
	//get note time
	note_datetime_old_char = PBSystemFunctions.String((PBAny)note_datetime, new PBString("yyyy-mm-dd hh:mm:ss"));
	// The current date and time are used only in the event summary text, not to find the row.
	notetime = PBSystemFunctions.DateTime(PBSystemFunctions.Today(),PBSystemFunctions.Now());
	// With AutoCommit off, the delete or update stays open until the explicit Commit or Rollback
	// below.
	c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
	// A positive action_id makes the attachment belong to the action; otherwise the request owns
	// it. For example, action_id 0 and request_id 42 give ls_desc "42", owner "REQUEST" and,
	// later, event class "R".
	if ((bool)(action_id > (PBLong)new PBInt(0))) {
		ls_desc = PBSystemFunctions.String((PBAny)action_id);
		owner_name = new PBString("ACTION"); }
	else {
		ls_desc = PBSystemFunctions.String((PBAny)request_id);
		owner_name = new PBString("REQUEST"); }
		
	// Null inputs become empty strings before they are bound into the SQL and compared with the
	// old values.
	if ((bool)PBSystemFunctions.IsNull((PBAny)comment_txt)) {
		comment_txt = new PBString(""); }
	
	if ((bool)PBSystemFunctions.IsNull((PBAny)doc_name)) {
		doc_name = new PBString(""); }
		
	if ((bool)PBSystemFunctions.IsNull((PBAny)note_code)) {
		note_code = new PBString(""); }
	
	//get the old value
	IPBValue[] attach_out = new IPBValue[] { note_code_old, comment_txt_old, doc_name_old, note_datetime_old, responsible_code };
	IPBValue[] attach_keys = new IPBValue[] { request_id, action_id, note_datetime_old_char };
	PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
		new DBStatement(new DBStatement(new string[] { "select note_code,note_desc,doc_name,note_time,officer_code     from sr_new_attach    where request_id = ", "    and action_id = ", "    and convert (varchar (19),note_time,120)= ", " " }, attach_keys),
			new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
		new IPBValue[] { request_id, action_id, note_datetime_old_char }, attach_out, new PBDataType[] { pb_string, pb_string, pb_string, pb_datetime, pb_string }, c__traveller.GetCurrentApplication().sqlca);
note_code_old = (PBString)attach_out[0];
comment_txt_old = (PBString)attach_out[1];
doc_name_old = (PBString)attach_out[2];
note_datetime_old = (PBDateTime)attach_out[3];
responsible_code = (PBString)attach_out[4];
	// Any non-zero SQLCode, including 100 for no matching row, ends the call here with this
	// message.
	if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0))) { 
		return new PBString("Error - Attachment not found");
	  }
	
	// The mode is compared in upper case, so "delete" and "Delete" also delete; any other mode
	// goes to the update branch.
	if ((bool)(PBSystemFunctions.Upper(mode) == new PBString("DELETE"))) /*delete*/ {
	//write entry to audit table
		 if ((bool)(note_code != new PBString(""))) {
			 old_value = new PBString("Note Type: ") + note_code; }
		  if ((bool)(comment_txt != new PBString(""))) {
			  old_value += new PBString(" /Summary: ") + comment_txt;
		  }
		  if ((bool)(note_datetime_old_char != new PBString(""))) { 
			 old_value += new PBString("/Attach Date: ") + note_datetime_old_char; }
		//delete the attachment request from database
		  IPBValue[] delete_keys = new IPBValue[] { request_id, action_id, note_code, note_datetime_old_char };
		  PBSQL.Delete(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
			  new DBStatement(new string[] { "delete from sr_new_attach where request_id = ", "    and action_id = ", "    and note_code = ", "    and convert (varchar (19),note_time,120)= ", " " }, delete_keys),
			  new IPBValue[] { request_id, action_id, note_code, note_datetime_old_char }, c__traveller.GetCurrentApplication().sqlca);
		  
		  // Commit happens first, so the audit and event entries below are written only after the
		  // delete is final. If they fail, the delete is not undone. A delete that matches no rows
		  // gives SQLCode 100 and takes the error path below.
		  if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))) {
		     PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca); 
		
		    //get the attachment officer name
		    IPBValue[] name_out = new IPBValue[] { surname, given_names };
		    // Looks up the name of the officer stored on the attachment row, for the audit entry
		    // only; the event entry uses the caller's officer instead.
		    PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
			    new DBStatement(new DBStatement(new string[] { "select surname,given_names     from sr_responsible    where responsible_code = ", " " }, new IPBValue[] { responsible_code }),
				    new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
			    new IPBValue[] { responsible_code }, name_out, new PBDataType[] { pb_string, pb_string }, c__traveller.GetCurrentApplication().sqlca);
surname = (PBString)name_out[0];
given_names = (PBString)name_out[1];
		        // In PowerBuilder, concatenating a null gives null, so nulls become empty strings
		        // first. Trim then drops the extra space when one of the names is missing.
		        if ((bool)PBSystemFunctions.IsNull((PBAny)surname)) { surname = new PBString(""); }
		        if ((bool)PBSystemFunctions.IsNull((PBAny)given_names)) { given_names = new PBString(""); }
		        name = PBSystemFunctions.Trim(given_names + new PBString(" ") + surname);
		// Writes four "D" audit entries: summary, date/time, officer and document name. Each is
		// keyed by owner_name and the id in ls_desc.
		c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id,owner_name,new PBString("ATTACHMENT"),new PBString("ATTACHMENT DETAIL"),new PBString("D"),ls_desc,old_value,comment_txt);
		c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id,owner_name,new PBString("ATTACHMENT"),new PBString("ATTACHMENT DATE/TIME"),new PBString("D"),ls_desc,PBSystemFunctions.String((PBAny)note_datetime_old,new PBString("dd-mmm-yyyy hh:mmAM/PM")),new PBString(""));
		c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id,owner_name,new PBString("ATTACHMENT"),new PBString("ATTACHMENT OFFICER"),new PBString("D"),ls_desc,name,new PBString(""));
		c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id,owner_name,new PBString("ATTACHMENT"),new PBString("DOCUMENT NAME"),new PBString("D"),ls_desc,doc_name_old,doc_name);
				
		// The event is filed against the same owner and id as the audit entries: class "A" with
		// the action_id, or class "R" with the request_id.
		if ((bool)(owner_name == new PBString("ACTION"))) {
			luo_event_ret.s_key_id.AssignFrom((PBDecimal)action_id ); 
			luo_event_ret.s_class =  new PBString("A"); }
		else {
			luo_event_ret.s_key_id.AssignFrom((PBDecimal)request_id); 
			luo_event_ret.s_class =  new PBString("R"); }
			luo_event_ret.s_type = new PBString("Delete");
			summary_txt = new PBString("Attachment was Deleted on ") + PBSystemFunctions.String((PBAny)notetime,new PBString("dd-mmm-yyyy hh:mmAM/PM"));
		luo_event_ret.s_desc = summary_txt;
		luo_event_ret.s_officer = officer;
		c__f_set_event_entry.f_set_event_entry(luo_event_ret);
				}else {
		    ws_message = new PBString("Error - Attachment Delete ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
		    PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		  }//end if delete attachment
	} else  {
		  // AutoCommit is already off from earlier; it is set again here before the update.
		  c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
		
		//modify the attachment into database
		  IPBValue[] update_values = new IPBValue[] { note_code, comment_txt, doc_name, request_id, action_id, note_datetime_old_char };
		  PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
			  new DBStatement(new string[] { "update sr_new_attach    set note_code = ", ",   note_desc = ", ",   doc_name = ", "    where request_id = ", "    and action_id = ", "    and convert (varchar (19),note_time,120)= ", " " }, update_values),
			  new IPBValue[] { note_code, comment_txt, doc_name, request_id, action_id, note_datetime_old_char }, c__traveller.GetCurrentApplication().sqlca);
		  
		  if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))) {
		//commit
	      PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca); 
	//audit the changes
		    if ((bool)(PBSystemFunctions.Upper(note_code) != PBSystemFunctions.Upper(note_code_old))) { 
			      c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id,owner_name,new PBString("ATTACHMENT"),new PBString("ATTACH TYPE"),new PBString("M"),ls_desc,note_code_old,note_code); }
		    if ((bool)(PBSystemFunctions.Upper(comment_txt) != PBSystemFunctions.Upper(comment_txt_old))) { 
				 c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id,owner_name,new PBString("ATTACHMENT"),new PBString("SUMMARY"),new PBString("M"),ls_desc,comment_txt_old,comment_txt); }
			  if ((bool)(PBSystemFunctions.Upper(doc_name) != PBSystemFunctions.Upper(doc_name_old))) { 
c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id,owner_name,new PBString("ATTACHMENT"),new PBString("DOCUMENT NAME"),new PBString("M"),ls_desc,doc_name_old,doc_name); }
			
			// Builds the event in the same way as the delete branch, but with type "Modify".
			if ((bool)(owner_name == new PBString("ACTION"))) {
			luo_event_ret.s_key_id.AssignFrom((PBDecimal)action_id ); 
			luo_event_ret.s_class =  new PBString("A"); }
		else {
			luo_event_ret.s_key_id.AssignFrom((PBDecimal)request_id); 
			luo_event_ret.s_class =  new PBString("R"); }
			luo_event_ret.s_type = new PBString("Modify");
			summary_txt = new PBString("Attachment was Modified on ") + PBSystemFunctions.String((PBAny)notetime,new PBString("dd-mmm-yyyy hh:mmAM/PM"));
		luo_event_ret.s_desc = summary_txt;
		luo_event_ret.s_officer = officer;
		c__f_set_event_entry.f_set_event_entry(luo_event_ret);
	} else {
		    // The error text joins the update's SQLErrText to the fixed prefix, and the rollback
		    // undoes the uncommitted update.
		    ws_message = new PBString("Error - Attachment Modify ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
		    PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		  }//end if modify attachment
	}
}

// Returns "SUCCESS", the login message, or the delete or modify error text. The
// attachment-not-found case has already returned above.
return ws_message; }
}
