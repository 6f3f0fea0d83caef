/*
 * Builds a request's storyboard: the request's attachments, then its assigned actions, then its
 * comments, each added as an entry of req_story_dets. The caller's credentials are checked first,
 * then whether the caller's data group may see the request. If either check fails, the result
 * carries only ws_status and ws_message. The counter line_no is shared by all three read loops, so
 * entry ids run on in one sequence across the three sources. The attachment and comment cursors
 * run on sqlca, while the action cursor and the note-text cursor run on ltrans, a second
 * connection built from sqlca's settings.
 */
using System;
using System.ComponentModel;
using System.Web;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;


public partial class c__ws_elrilin_request:  PBNonVisualObject {
/// <summary>
/// Each path returns the same storyboard object. Any failure is reported in its ws_status and
/// ws_message, never by an exception or a null.
/// </summary>
[PBFunctionAttribute("ws_get_request_storyboard",PBModifier.None,PBFunctionType.Instance)]
public virtual c__request_story_list ws_get_request_storyboard(PBString user_id,PBString password,PBLong request_id)
{
	
	// Declare Local Variables
	PBLong code=PBLong.DefaultValue;
	// Incremented just before each entry is filled. Each assignment in a block therefore addresses
	// the same entry, and ids stay consecutive across attachments, actions and comments.
	PBLong line_no=PBLong.DefaultValue;
	PBLong action=PBLong.DefaultValue;
	PBString comment=PBString.DefaultValue;
	PBString text=PBString.DefaultValue;
	PBString responsible_fname=PBString.DefaultValue;
	PBString responsible_lname=PBString.DefaultValue;
	PBString note=PBString.DefaultValue;
	PBString status=PBString.DefaultValue;
	PBString finalised_ind=PBString.DefaultValue;
	PBString notename=PBString.DefaultValue;
	PBDateTime datetime=PBDateTime.DefaultValue;
	PBDateTime requestdate=PBDateTime.DefaultValue;
	PBDateTime outcomedate=PBDateTime.DefaultValue;
	PBBoolean lb_login=PBBoolean.DefaultValue;
	// Created up front so the login-failure and access-denied paths can return it with only the
	// status fields filled.
	c__request_story_list lstr_request_storyboard=(c__request_story_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_story_list));
	c__login_result lstr_login_result=(c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
	PBTransaction ltrans;
	DBCursor myCursor=null;
	DBCursor mycursor1=null;
	DBCursor mycursor2=null;
	DBCursor mycursor3=null;
	IPBValue[] values;
	
	// Start of PowerScript
	lstr_login_result=(c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id,password));
	// The login result is cloned before use, and only its validated flag decides whether any data
	// is read.
	lb_login=lstr_login_result.validated;
	
	// Read before branching, so the access-denied branch below also reports the login's status
	// code, not a separate one.
	code=lstr_login_result.ws_status;
	// On a failed login the login's own message is passed through, and no database work is done.
	if (lb_login==false)
	{
		text=lstr_login_result.ws_message;
		lstr_request_storyboard.ws_status=code;
		lstr_request_storyboard.ws_message=text;
	}
	else
	{
		// Every read below runs only if the request passes the data-group check for the caller's
		// group.
		if (c__f_chk_data_secgroup.f_chk_data_secgroup(request_id,lstr_login_result.data_group)==true)
		{
			// Create a local variable to hold transaction
			ltrans=(PBTransaction)base.CreateInstance(typeof(PBTransaction));
			// The settings are copied field by field from sqlca, so ltrans connects to the same
			// database as its own transaction. Its SQLCode is then separate from sqlca's.
			ltrans.DBMS=c__traveller.GetCurrentApplication().sqlca.DBMS;
			ltrans.Database=c__traveller.GetCurrentApplication().sqlca.Database;
			ltrans.LogID=c__traveller.GetCurrentApplication().sqlca.LogID;
			ltrans.LogPass=c__traveller.GetCurrentApplication().sqlca.LogPass;
			ltrans.DBParm=c__traveller.GetCurrentApplication().sqlca.DBParm;
			// ltrans must be connected before mycursor1 and mycursor2 are opened on it. It is
			// disconnected by the Stop call after the comment loop.
			PBSQL.Start(PBSession.CurrentSession.rtthis,ltrans,c__traveller.GetCurrentApplication().FreeDBLibraries);
			// DECLARE myCursor CURSOR FOR
			// Everyone has attachments whether they are on the SR module or not.
			myCursor=new DBCursor ( "__DBVARPrefix_c1", 
			new string[] {
			"   SELECT sr_new_attach.note_time,sr_responsible.surname,sr_responsible.given_names,   "+
			"sr_new_attach.note_code,sr_note_types.note_name    FROM sr_new_attach LEFT OUTER JOIN    "+
			"sr_responsible ON sr_new_attach.officer_code = sr_responsible.responsible_code INNER JOIN    "+
			"sr_note_types ON sr_new_attach.note_code = sr_note_types.note_code    WHERE sr_new_attach.request_id = ",
			" AND sr_new_attach.action_id = 0 " },
			new IPBValue[] { request_id },c__traveller.GetCurrentApplication().sqlca )
			;
			if(myCursor == null){
			myCursor =new DBCursor ( "__DBVARPrefix_c1", 
			new string[] {
			"   SELECT sr_new_attach.note_time,sr_responsible.surname,sr_responsible.given_names,   "+
			"sr_new_attach.note_code,sr_note_types.note_name    FROM sr_new_attach LEFT OUTER JOIN    "+
			"sr_responsible ON sr_new_attach.officer_code = sr_responsible.responsible_code INNER JOIN    "+
			"sr_note_types ON sr_new_attach.note_code = sr_note_types.note_code    WHERE sr_new_attach.request_id = ",
			" AND sr_new_attach.action_id = 0 " },
			new IPBValue[] { request_id },c__traveller.GetCurrentApplication().sqlca )
			;}
			// Attachments are read through sqlca. The loop below ends on sqlca.SQLCode, which the
			// note-text fetches on ltrans leave alone.
			PBSQL.Open(PBSession.CurrentSession.rtthis,myCursor);
			do{
			
			// The current variables serve as output holders. The fetched values come back through
			// the array and are copied back in column order.
			values=new IPBValue[] { datetime, responsible_lname, responsible_fname, note, notename };
			 PBSQL.Fetch(PBSession.CurrentSession.rtthis,myCursor,new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo
				(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)},DBFetchDirection.Next),new PBDataType[] {PBDataType.DateTime,PBDataType.String,
				PBDataType.String,PBDataType.String,PBDataType.String},values);
			datetime=(PBDateTime)values[0];
			responsible_lname=(PBString)values[1];
			responsible_fname=(PBString)values[2];
			note=(PBString)values[3];
			notename=(PBString)values[4];
			// SQLCode 0 means a row was fetched. The do-while exits on any other code, so a fetch
			// error ends the loop just as end-of-data does.
			if(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0)
			{
				line_no++;
				// Attachments carry no due date, so duedate is set from a nulled value.
				PBSpecialValues.SetNull(requestdate);
				// Reset per attachment so that the text parts of one note don't run into the next.
				comment="";
				((c__request_story_details)lstr_request_storyboard.req_story_dets[lstr_request_storyboard.req_story_dets.Extend((int)line_no)]).id=line_no;
				((c__request_story_details)lstr_request_storyboard.req_story_dets[lstr_request_storyboard.req_story_dets.Extend((int)line_no)]).storydate=datetime;
				((c__request_story_details)lstr_request_storyboard.req_story_dets[lstr_request_storyboard.req_story_dets.Extend((int)line_no)]).actionid=0;
				((c__request_story_details)lstr_request_storyboard.req_story_dets[lstr_request_storyboard.req_story_dets.Extend((int)line_no)]).story_type="Attachment";
				((c__request_story_details)lstr_request_storyboard.req_story_dets[lstr_request_storyboard.req_story_dets.Extend((int)line_no)]).firstname=responsible_fname;
				((c__request_story_details)lstr_request_storyboard.req_story_dets[lstr_request_storyboard.req_story_dets.Extend((int)line_no)]).lastname=responsible_lname;
				((c__request_story_details)lstr_request_storyboard.req_story_dets[lstr_request_storyboard.req_story_dets.Extend((int)line_no)]).notecode=note;
				((c__request_story_details)lstr_request_storyboard.req_story_dets[lstr_request_storyboard.req_story_dets.Extend((int)line_no)]).notename=notename;
				((c__request_story_details)lstr_request_storyboard.req_story_dets[lstr_request_storyboard.req_story_dets.Extend((int)line_no)]).status="";
				((c__request_story_details)lstr_request_storyboard.req_story_dets[lstr_request_storyboard.req_story_dets.Extend((int)line_no)]).duedate=requestdate;
				// DECLARE mycursor1 CURSOR FOR
				mycursor1=new DBCursor ( "__DBVARPrefix_c2", 
				new string[] {
				"   SELECT part_text FROM sr_new_note_text WHERE note_code = ",
				" AND note_time = ",
				" AND request_id = ",
				" ORDER BY part_no ASC " },
				new IPBValue[] { note, datetime, request_id },ltrans )
				;
				if(mycursor1 == null){
				mycursor1 =new DBCursor ( "__DBVARPrefix_c2", 
				new string[] {
				"   SELECT part_text FROM sr_new_note_text WHERE note_code = ",
				" AND note_time = ",
				" AND request_id = ",
				" ORDER BY part_no ASC " },
				new IPBValue[] { note, datetime, request_id },ltrans )
				;}
				// Reopened for each attachment with that row's note code, time and request id. The
				// parts arrive in part_no order.
				PBSQL.Open(PBSession.CurrentSession.rtthis,mycursor1);
				do
				{
				 // Each part is appended in fetch order. For example, parts "Call " and "back"
				 // give the comment "Call back".
				 values=new IPBValue[] { text };
				 PBSQL.Fetch(PBSession.CurrentSession.rtthis,mycursor1,new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)},DBFetchDirection.Next),
					new PBDataType[] {PBDataType.String},values);
				 text=(PBString)values[0];
					// Tested on ltrans because this cursor belongs to ltrans. Only a successful
					// fetch adds text, so the last failed fetch adds nothing.
					if(ltrans.SQLCode == (PBLong)0){
						comment=comment+text;
					}
				} while(!(ltrans.SQLCode != (PBLong)0));
				((c__request_story_details)lstr_request_storyboard.req_story_dets[lstr_request_storyboard.req_story_dets.Extend((int)line_no)]).comments=comment;
				// Closed inside the outer loop so the same cursor can be opened again for the next
				// attachment row.
				PBSQL.Close(PBSession.CurrentSession.rtthis,mycursor1);
				
			}
			} while(!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)0));
			// The attachment cursor must be closed before sqlca is used for the comment cursor
			// further down.
			PBSQL.Close(PBSession.CurrentSession.rtthis,(DBDeclaration)myCursor);
			// DECLARE mycursor2 CURSOR FOR
			// Does not contain Assign to and assign by functionality due to a limitation in the underlying
			// application framework. Not important enough to enhance the app for this priority.
			
			mycursor2=new DBCursor ( "__DBVARPrefix_c3", 
			new string[] {
			"   SELECT sr_assigned_to.assign_time,sr_assigned_to.action_id,sr_assigned_to.finalised_ind,sr_assigned_to.outcome_time,   "+
			"sr_responsible.surname,sr_responsible.given_names,sr_status_types.status_name,   sr_assigned_to.booked_time,view_sr_actn_reqd.assign_name   "+
			" FROM sr_assigned_to INNER JOIN    sr_requests ON sr_assigned_to.request_id = sr_requests.request_id LEFT OUTER JOIN    "+
			"sr_status_types ON sr_assigned_to.status_code = sr_status_types.status_code LEFT OUTER JOIN    "+
			"view_sr_actn_reqd ON sr_assigned_to.reason_assigned = view_sr_actn_reqd.assign_code LEFT OUTER JOIN    "+
			"sr_responsible ON sr_assigned_to.responsible_code = sr_responsible.responsible_code    WHERE (sr_assigned_to.request_id = ",
			")" },
			new IPBValue[] { request_id },ltrans )
			;
			if(mycursor2 == null){
			mycursor2 =new DBCursor ( "__DBVARPrefix_c3", 
			new string[] {
			"   SELECT sr_assigned_to.assign_time,sr_assigned_to.action_id,sr_assigned_to.finalised_ind,sr_assigned_to.outcome_time,   "+
			"sr_responsible.surname,sr_responsible.given_names,sr_status_types.status_name,   sr_assigned_to.booked_time,view_sr_actn_reqd.assign_name   "+
			" FROM sr_assigned_to INNER JOIN    sr_requests ON sr_assigned_to.request_id = sr_requests.request_id LEFT OUTER JOIN    "+
			"sr_status_types ON sr_assigned_to.status_code = sr_status_types.status_code LEFT OUTER JOIN    "+
			"view_sr_actn_reqd ON sr_assigned_to.reason_assigned = view_sr_actn_reqd.assign_code LEFT OUTER JOIN    "+
			"sr_responsible ON sr_assigned_to.responsible_code = sr_responsible.responsible_code    WHERE (sr_assigned_to.request_id = ",
			")" },
			new IPBValue[] { request_id },ltrans )
			;}
			// Actions are read on ltrans and run in the same id sequence after the attachments.
			PBSQL.Open(PBSession.CurrentSession.rtthis,mycursor2);
			do{
			// There are nine output columns. assign_time goes into datetime, booked_time into
			// requestdate (the due date), and assign_name into notename.
			values=new IPBValue[] { datetime, action, finalised_ind, outcomedate, responsible_lname, responsible_fname, status, requestdate, notename };
			 PBSQL.Fetch(PBSession.CurrentSession.rtthis,mycursor2,new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo
				(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)
				,new DBOutputVarInfo(false)},DBFetchDirection.Next),new PBDataType[] {PBDataType.DateTime,PBDataType.Long,PBDataType.String,PBDataType.DateTime,
				PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.DateTime,PBDataType.String},values);
			datetime=(PBDateTime)values[0];
			action=(PBLong)values[1];
			finalised_ind=(PBString)values[2];
			outcomedate=(PBDateTime)values[3];
			responsible_lname=(PBString)values[4];
			responsible_fname=(PBString)values[5];
			status=(PBString)values[6];
			requestdate=(PBDateTime)values[7];
			notename=(PBString)values[8];
			// This loop tests ltrans.SQLCode because mycursor2 was declared on ltrans rather than
			// sqlca.
			if(ltrans.SQLCode == (PBLong)0)
			{
				// Action entries also set finalised_ind and outcomedate, which the attachment and
				// comment entries don't set.
				line_no++;
				((c__request_story_details)lstr_request_storyboard.req_story_dets[lstr_request_storyboard.req_story_dets.Extend((int)line_no)]).id=line_no;
				((c__request_story_details)lstr_request_storyboard.req_story_dets[lstr_request_storyboard.req_story_dets.Extend((int)line_no)]).storydate=datetime;
				((c__request_story_details)lstr_request_storyboard.req_story_dets[lstr_request_storyboard.req_story_dets.Extend((int)line_no)]).actionid=action;
				((c__request_story_details)lstr_request_storyboard.req_story_dets[lstr_request_storyboard.req_story_dets.Extend((int)line_no)]).story_type="Action";
				((c__request_story_details)lstr_request_storyboard.req_story_dets[lstr_request_storyboard.req_story_dets.Extend((int)line_no)]).firstname=responsible_fname;
				((c__request_story_details)lstr_request_storyboard.req_story_dets[lstr_request_storyboard.req_story_dets.Extend((int)line_no)]).lastname=responsible_lname;
				((c__request_story_details)lstr_request_storyboard.req_story_dets[lstr_request_storyboard.req_story_dets.Extend((int)line_no)]).notecode="";
				((c__request_story_details)lstr_request_storyboard.req_story_dets[lstr_request_storyboard.req_story_dets.Extend((int)line_no)]).notename=notename;
				((c__request_story_details)lstr_request_storyboard.req_story_dets[lstr_request_storyboard.req_story_dets.Extend((int)line_no)]).status=status;
				((c__request_story_details)lstr_request_storyboard.req_story_dets[lstr_request_storyboard.req_story_dets.Extend((int)line_no)]).duedate=requestdate;
				((c__request_story_details)lstr_request_storyboard.req_story_dets[lstr_request_storyboard.req_story_dets.Extend((int)line_no)]).finalised_ind=finalised_ind;
				((c__request_story_details)lstr_request_storyboard.req_story_dets[lstr_request_storyboard.req_story_dets.Extend((int)line_no)]).outcomedate=outcomedate;
				((c__request_story_details)lstr_request_storyboard.req_story_dets[lstr_request_storyboard.req_story_dets.Extend((int)line_no)]).comments=c__f_get_action_notes.f_get_action_notes(action);
				
			}
			} while(!(ltrans.SQLCode != (PBLong)0));
			// Closed before ltrans is stopped after the comment loop.
			PBSQL.Close(PBSession.CurrentSession.rtthis,(DBDeclaration)mycursor2);
			// DECLARE mycursor3 CURSOR FOR
			mycursor3=new DBCursor ( "__DBVARPrefix_c4", 
			new string[] {
			"   SELECT c.key_time,c.key_type,r.surname,r.given_names,c.comment_txt    FROM sr_comments c LEFT OUTER JOIN    "+
			"sr_responsible r ON c.responsible_code = r.responsible_code    where (c.key_code = ",
			" and key_class = 'R')" },
			new IPBValue[] { request_id },c__traveller.GetCurrentApplication().sqlca )
			;
			if(mycursor3 == null){
			mycursor3 =new DBCursor ( "__DBVARPrefix_c4", 
			new string[] {
			"   SELECT c.key_time,c.key_type,r.surname,r.given_names,c.comment_txt    FROM sr_comments c LEFT OUTER JOIN    "+
			"sr_responsible r ON c.responsible_code = r.responsible_code    where (c.key_code = ",
			" and key_class = 'R')" },
			new IPBValue[] { request_id },c__traveller.GetCurrentApplication().sqlca )
			;}
			// Comments are read through sqlca, limited to rows whose key_code is this request id
			// and whose key_class is 'R'.
			PBSQL.Open(PBSession.CurrentSession.rtthis,mycursor3);
			do{
			// key_type is fetched into notename, and comment_txt goes straight into comment with
			// no part joining.
			values=new IPBValue[] { datetime, notename, responsible_lname, responsible_fname, comment };
			 PBSQL.Fetch(PBSession.CurrentSession.rtthis,mycursor3,new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)
				,new DBOutputVarInfo(false),new DBOutputVarInfo(false)},DBFetchDirection.Next),new PBDataType[] {PBDataType.DateTime,PBDataType.String,
				PBDataType.String,PBDataType.String,PBDataType.String},values);
			datetime=(PBDateTime)values[0];
			notename=(PBString)values[1];
			responsible_lname=(PBString)values[2];
			responsible_fname=(PBString)values[3];
			comment=(PBString)values[4];
			// A failed fetch or the end of data ends the loop. In both cases no entry is added for
			// that fetch.
			if(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0)
			{
				// Comment entries take the ids after the last action, so ids follow attachments,
				// then actions, then comments.
				line_no++;
				// Cleared again because requestdate may still hold the last action's due date; a fresh
				// value is nulled, so the due date already given to that action stays.
				requestdate=PBDateTime.DefaultValue; PBSpecialValues.SetNull(requestdate);
				((c__request_story_details)lstr_request_storyboard.req_story_dets[lstr_request_storyboard.req_story_dets.Extend((int)line_no)]).id=line_no;
				((c__request_story_details)lstr_request_storyboard.req_story_dets[lstr_request_storyboard.req_story_dets.Extend((int)line_no)]).storydate=datetime;
				((c__request_story_details)lstr_request_storyboard.req_story_dets[lstr_request_storyboard.req_story_dets.Extend((int)line_no)]).actionid=0;
				((c__request_story_details)lstr_request_storyboard.req_story_dets[lstr_request_storyboard.req_story_dets.Extend((int)line_no)]).story_type="Comment";
				((c__request_story_details)lstr_request_storyboard.req_story_dets[lstr_request_storyboard.req_story_dets.Extend((int)line_no)]).firstname=responsible_fname;
				((c__request_story_details)lstr_request_storyboard.req_story_dets[lstr_request_storyboard.req_story_dets.Extend((int)line_no)]).lastname=responsible_lname;
				((c__request_story_details)lstr_request_storyboard.req_story_dets[lstr_request_storyboard.req_story_dets.Extend((int)line_no)]).notecode="";
				((c__request_story_details)lstr_request_storyboard.req_story_dets[lstr_request_storyboard.req_story_dets.Extend((int)line_no)]).notename=notename;
				((c__request_story_details)lstr_request_storyboard.req_story_dets[lstr_request_storyboard.req_story_dets.Extend((int)line_no)]).status="";
				((c__request_story_details)lstr_request_storyboard.req_story_dets[lstr_request_storyboard.req_story_dets.Extend((int)line_no)]).duedate=requestdate;
				((c__request_story_details)lstr_request_storyboard.req_story_dets[lstr_request_storyboard.req_story_dets.Extend((int)line_no)]).comments=comment;
				
				
			}
			} while(!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)0));
			// The comment cursor is closed first, while sqlca and ltrans are both still connected.
			PBSQL.Close(PBSession.CurrentSession.rtthis,(DBDeclaration)mycursor3);
			// This is only reached on the allowed path. The login-failure and access-denied
			// branches never start ltrans, so they have nothing to stop.
			PBSQL.Stop(PBSession.CurrentSession.rtthis,ltrans);
		}
		else
		{
			// The status code sent with this message is the one the login check returned. The
			// denial is told apart only by this text.
			text="Inadequate Data Security to view request.";
			lstr_request_storyboard.ws_status=code;
			lstr_request_storyboard.ws_message=text;
		}
	}
	// End of PowerScript
	return lstr_request_storyboard;
	
}


}
