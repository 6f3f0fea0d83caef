/*
 * Records an outgoing SMS or email notification against up to three records: a name, an action and
 * a request. The caller's parameter structure is cloned and unpacked, the event code is mapped to
 * a log type, and an attachment listing is built once. Each block whose ID is non-null and
 * non-zero, and whose source window allows it, then fills lst_notify, writes it with
 * f_rs_write_notify_entry and records a matching event through f_rs_set_event_entry. lst_notify
 * and lst_event are shared by all blocks, so any field a later block leaves unassigned keeps its
 * earlier value. Mode "S" selects SMS formatting and any other mode is handled as email.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

[PBGroup("f_rs_gen_log_notify", PBGroupType.Function, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
public class c__f_rs_gen_log_notify : PBFunction_Object
{
	/// <summary>
	/// Returns nothing; its only effects are the notify and event entries written by the helper
	/// functions it calls.
	/// </summary>
	[PBFunction("f_rs_gen_log_notify", PBModifier.Default, PBFunctionType.Global)]
	public static void f_rs_gen_log_notify(c__st_rs_gen_notify_ret a_params)
	{
		// Locals start at PowerBuilder default values; ll_poc holds the message length used for
		// the 500-character cap on event descriptions.
		PBLong ll_poc = PBLong.DefaultValue;
		PBLong ll_req_id = PBLong.DefaultValue;
		PBLong ll_act_id = PBLong.DefaultValue;
		PBLong ll_name_id = PBLong.DefaultValue;
		PBLong i_count = PBLong.DefaultValue;
		PBString ls_warn_desc = PBString.DefaultValue;
		PBString ls_attach_desc = PBString.DefaultValue;
		PBString ls_mode = PBString.DefaultValue;
		PBString ls_event = PBString.DefaultValue;
		PBString ls_officer = PBString.DefaultValue;
		PBString ls_subject = PBString.DefaultValue;
		PBString ls_msg = PBString.DefaultValue;
		PBString ls_last_name = PBString.DefaultValue;
		PBString ls_first_name = PBString.DefaultValue;
		PBString ls_from_window = PBString.DefaultValue;
		PBString ls_femail_addr = PBString.DefaultValue;
		PBString ls_phone_no = PBString.DefaultValue;
		PBString ls_email_addr = PBString.DefaultValue;
		PBUnboundedStringArray ls_email_attach = new PBUnboundedStringArray();
		PBString ls_attach = PBString.DefaultValue;
		PBString ls_officer_type = PBString.DefaultValue;
		PBString ls_log_type = PBString.DefaultValue;
		PBString ls_auto_ind = PBString.DefaultValue;
		PBString ls_class = PBString.DefaultValue;
		PBString ls_warn_comments = PBString.DefaultValue;
		// lst_notify and lst_event are created once and refilled by each block below; the name
		// block never assigns s_officer_code, so its entry carries this instance's initial value
		// for that field.
		c__st_rs_notify_ret lst_notify = (c__st_rs_notify_ret)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__st_rs_notify_ret));
		c__st_rs_event_ret lst_event = (c__st_rs_event_ret)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__st_rs_event_ret));
		c__st_rs_gen_notify_ret lst_gen_notify = (c__st_rs_gen_notify_ret)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__st_rs_gen_notify_ret));
		// Replaces the instance created just above with a clone of a_params, and every input below
		// is read from this clone.
		lst_gen_notify = (c__st_rs_gen_notify_ret)PBSystemFunctions.PBClone(a_params);
		ll_req_id = lst_gen_notify.@s_req_id;
		ll_act_id = lst_gen_notify.@s_act_id;
		ll_name_id = lst_gen_notify.@s_name_id;
		ls_mode = lst_gen_notify.@s_mode;
		ls_event = lst_gen_notify.@s_event;
		ls_officer = lst_gen_notify.@s_officer;
		ls_subject = lst_gen_notify.@s_subject;
		ls_msg = lst_gen_notify.@s_msg;
		ls_from_window = lst_gen_notify.@s_from_window;
		ls_femail_addr = lst_gen_notify.@s_femail_addr;
		ls_phone_no = lst_gen_notify.@s_phone_no;
		ls_email_addr = lst_gen_notify.@s_email_addr;
		// The attachment array is indexed from 1 up to UpperBound, as the loops below expect.
		ls_email_attach.AssignFrom(lst_gen_notify.@s_email_attach);
		ls_officer_type = lst_gen_notify.@s_officer_type;
		if (ls_event == new PBString("I"))
		{
			ls_log_type = new PBString("7");
		}
		if (ls_event == new PBString("C"))
		{
			ls_log_type = new PBString("8");
		}
		if (ls_event == new PBString("W"))
		{
			ls_log_type = new PBString("9");
		}
		// Any other event code gets log type A, and the same I/C/W test later sets the auto
		// indicator, so entries with log type A are marked N.
		if (!(ls_event == new PBString("I") | ls_event == new PBString("C") | ls_event == new PBString("W")))
		{
			ls_log_type = new PBString("A");
		}
		// Builds the listing once for all blocks; for attachments "a.pdf" and "b.doc" it yields a
		// header, a blank line, then "a.pdf" and "b.doc", each ending in CRLF. With no attachments
		// ls_attach_desc keeps its default value.
		if (PBSystemFunctions.UpperBound(ls_email_attach) > new PBInt(0))
		{
			i_count = new PBInt(1);
			ls_attach_desc = new PBString("Attachment/s: \r\n\r\n");
			while (i_count <= PBSystemFunctions.UpperBound(ls_email_attach)) {
				ls_attach = ls_email_attach[i_count];
				ls_attach_desc += ls_attach + new PBString("\r\n");
			i_count = i_count + new PBInt(1); }
		}
		// Name block: runs whenever ll_name_id is set, whatever ls_from_window holds, and stores
		// the name ID as both the request and the action ID of the entry.
		if (!(PBSystemFunctions.IsNull(ll_name_id) | ll_name_id == new PBInt(0)))
		{
			lst_notify.@s_request_id = ll_name_id;
			lst_notify.@s_action_id = ll_name_id;
			lst_notify.@s_officer_type = ls_officer_type;
			// SMS entries store the bare message; email entries store "subject - message" followed
			// by the attachment listing when one was built.
			if (ls_mode == new PBString("S"))
			{
				lst_notify.@s_comments = ls_msg;
			}
			else
			{
				ls_warn_comments = ls_subject + new PBString(" - ") + ls_msg;
				if (!(PBSystemFunctions.IsNull(ls_attach_desc) | ls_attach_desc == new PBString("")))
				{
					ls_warn_comments += new PBString("\r\n") + ls_attach_desc;
				}
				lst_notify.@s_comments = ls_warn_comments;
			}
			// I, C and W events are marked automatic (Y); every other code is N.
			if (ls_event == new PBString("I") | ls_event == new PBString("C") | ls_event == new PBString("W"))
			{
				ls_auto_ind = new PBString("Y");
			}
			else
			{
				ls_auto_ind = new PBString("N");
			}
			lst_notify.@s_auto_ind = ls_auto_ind;
			// In SMS mode s_sent_from is not assigned, so it keeps whatever value lst_notify
			// already holds.
			if (ls_mode == new PBString("S"))
			{
				lst_notify.@s_sent_to = new PBString("Mobile No: ") + ls_phone_no;
			}
			else
			{
				lst_notify.@s_sent_to = ls_email_addr;
				lst_notify.@s_sent_from = ls_femail_addr;
			}
			lst_notify.@s_log_type = ls_log_type;
			ls_class = new PBString("C");
			lst_notify.@s_class = ls_class;
			// lst_notify is passed by reference, so the callee may change fields that later blocks
			// do not reassign.
			c__f_rs_write_notify_entry.f_rs_write_notify_entry(ref lst_notify);
			lst_event.@s_key_id.AssignFrom(ll_name_id);
			// Event class N here differs from the entry's class C; the action and request blocks
			// use the same letter for both.
			lst_event.@s_class = new PBString("N");
			if (ls_mode == new PBString("S"))
			{
				lst_event.@s_type = new PBString("SMS Sent");
			}
			else
			{
				lst_event.@s_type = new PBString("Email Sent");
			}
			// Caps the event description at 500 characters: Mid keeps characters 1 to 500 of a
			// 620-character message, and a 300-character message is used whole.
			ll_poc = PBSystemFunctions.Len(ls_msg);
			if (ll_poc > new PBInt(500))
			{
				ls_warn_desc = PBSystemFunctions.Mid(ls_msg, new PBInt(1), new PBInt(500));
			}
			else
			{
				ls_warn_desc = ls_msg;
			}
			lst_event.@s_desc = ls_warn_desc;
			c__f_rs_set_event_entry.f_rs_set_event_entry(lst_event);
			IPBValue[] lv_name_out = new IPBValue[] {ls_last_name, ls_first_name};
			// Reads surname and given names from sr_new_name for the bound ll_name_id; the values
			// come back in lv_name_out in select-list order.
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select surname,given_names     from sr_new_name    where name_id = ", " "}, new IPBValue[] {ll_name_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ll_name_id}, lv_name_out, new PBDataType[] {PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			ls_last_name = (PBString)lv_name_out[0];
			ls_first_name = (PBString)lv_name_out[1];
			// Null name parts become empty strings, because concatenating a null in PowerBuilder
			// gives null.
			if (PBSystemFunctions.IsNull(ls_last_name))
			{
				ls_last_name = new PBString("");
			}
			if (PBSystemFunctions.IsNull(ls_first_name))
			{
				ls_first_name = new PBString("");
			}
			PBSystemFunctions.Trim(ls_first_name + new PBString(" ") + ls_last_name);
			if (PBSystemFunctions.UpperBound(ls_email_attach) > new PBInt(0))
			{
				if (!(PBSystemFunctions.IsNull(ls_warn_comments) | ls_warn_comments == new PBString("")))
				{
					ls_warn_comments += new PBString("\r\nAttach From Email") + ls_femail_addr;
				}
				i_count = new PBInt(1);
				while (i_count <= PBSystemFunctions.UpperBound(ls_email_attach)) {
					ls_attach = ls_email_attach[i_count];
				i_count = i_count + new PBInt(1); }
			}
		}
		// Runs whether or not the name block ran: it reads the officer's names from sr_responsible
		// by ls_officer and overwrites ls_last_name and ls_first_name.
		IPBValue[] lv_officer_out = new IPBValue[] {ls_last_name, ls_first_name};
		PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select surname,given_names     from sr_responsible    where responsible_code = ", " "}, new IPBValue[] {ls_officer}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ls_officer}, lv_officer_out, new PBDataType[] {PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		ls_last_name = (PBString)lv_officer_out[0];
		ls_first_name = (PBString)lv_officer_out[1];
		if (PBSystemFunctions.IsNull(ls_last_name))
		{
			ls_last_name = new PBString("");
		}
		if (PBSystemFunctions.IsNull(ls_first_name))
		{
			ls_first_name = new PBString("");
		}
		PBSystemFunctions.Trim(ls_first_name + new PBString(" ") + ls_last_name);
		// Action block: needs a non-null, non-zero ll_act_id and a source window other than
		// "request intray". It keeps ll_req_id as the request ID, sets the officer code, and uses
		// class A for both the entry and the event.
		if (!(PBSystemFunctions.IsNull(ll_act_id) | ll_act_id == new PBInt(0)) & ls_from_window != new PBString("request intray"))
		{
			lst_notify.@s_request_id = ll_req_id;
			lst_notify.@s_action_id = ll_act_id;
			lst_notify.@s_officer_code = ls_officer;
			lst_notify.@s_officer_type = ls_officer_type;
			lst_notify.@s_log_type = ls_log_type;
			if (ls_mode == new PBString("S"))
			{
				lst_notify.@s_comments = ls_msg;
			}
			else
			{
				ls_warn_comments = ls_subject + new PBString(" - ") + ls_msg;
				if (!(PBSystemFunctions.IsNull(ls_attach_desc) | ls_attach_desc == new PBString("")))
				{
					ls_warn_comments += new PBString("\r\n") + ls_attach_desc;
				}
				lst_notify.@s_comments = ls_warn_comments;
			}
			if (ls_event == new PBString("I") | ls_event == new PBString("C") | ls_event == new PBString("W"))
			{
				ls_auto_ind = new PBString("Y");
			}
			else
			{
				ls_auto_ind = new PBString("N");
			}
			lst_notify.@s_auto_ind = ls_auto_ind;
			ls_class = new PBString("A");
			lst_notify.@s_class = ls_class;
			if (ls_mode == new PBString("S"))
			{
				lst_notify.@s_sent_to = new PBString("Mobile No: ") + ls_phone_no;
			}
			else
			{
				lst_notify.@s_sent_to = ls_email_addr;
				lst_notify.@s_sent_from = ls_femail_addr;
			}
			c__f_rs_write_notify_entry.f_rs_write_notify_entry(ref lst_notify);
			// The event is keyed by the action ID only, whereas the notify entry carries both the
			// request and the action ID.
			lst_event.@s_key_id.AssignFrom(ll_act_id);
			lst_event.@s_class = new PBString("A");
			if (ls_mode == new PBString("S"))
			{
				lst_event.@s_type = new PBString("SMS Sent");
			}
			else
			{
				lst_event.@s_type = new PBString("Email Sent");
			}
			ll_poc = PBSystemFunctions.Len(ls_msg);
			if (ll_poc > new PBInt(500))
			{
				ls_warn_desc = PBSystemFunctions.Mid(ls_msg, new PBInt(1), new PBInt(500));
			}
			else
			{
				ls_warn_desc = ls_msg;
			}
			lst_event.@s_desc = ls_warn_desc;
			c__f_rs_set_event_entry.f_rs_set_event_entry(lst_event);
			if (PBSystemFunctions.UpperBound(ls_email_attach) > new PBInt(0))
			{
				if (!(PBSystemFunctions.IsNull(ls_warn_comments) | ls_warn_comments == new PBString("")))
				{
					ls_warn_comments += new PBString("\r\nAttach From Email") + ls_femail_addr;
				}
				i_count = new PBInt(1);
				while (i_count <= PBSystemFunctions.UpperBound(ls_email_attach)) {
					ls_attach = ls_email_attach[i_count];
				i_count = i_count + new PBInt(1); }
			}
		}
		// Request block: needs a non-null, non-zero ll_req_id and a window that is none of the
		// three action windows. With every ID set, a call from "action intray" writes only name
		// and action entries, one from "request intray" writes only name and request entries, and
		// one from any other window writes all three.
		if (!(PBSystemFunctions.IsNull(ll_req_id) | ll_req_id == new PBInt(0)) & ls_from_window != new PBString("action intray") & ls_from_window != new PBString("action workbench") & ls_from_window != new PBString("action summary"))
		{
			lst_notify.@s_request_id = ll_req_id;
			// Action ID 0 marks the entry as request-level; without this reset, the action ID left
			// by the action block would carry over into this entry.
			lst_notify.@s_action_id = new PBInt(0);
			lst_notify.@s_officer_code = ls_officer;
			lst_notify.@s_officer_type = ls_officer_type;
			lst_notify.@s_log_type = ls_log_type;
			if (ls_mode == new PBString("S"))
			{
				lst_notify.@s_comments = ls_msg;
			}
			else
			{
				ls_warn_comments = ls_subject + new PBString(" - ") + ls_msg;
				if (!(PBSystemFunctions.IsNull(ls_attach_desc) | ls_attach_desc == new PBString("")))
				{
					ls_warn_comments += new PBString("\r\n") + ls_attach_desc;
				}
				lst_notify.@s_comments = ls_warn_comments;
			}
			if (ls_event == new PBString("I") | ls_event == new PBString("C") | ls_event == new PBString("W"))
			{
				ls_auto_ind = new PBString("Y");
			}
			else
			{
				ls_auto_ind = new PBString("N");
			}
			lst_notify.@s_auto_ind = ls_auto_ind;
			// Class R is used for both the notify entry and the event, and the event is keyed by
			// the request ID.
			ls_class = new PBString("R");
			lst_notify.@s_class = ls_class;
			if (ls_mode == new PBString("S"))
			{
				lst_notify.@s_sent_to = new PBString("Mobile No: ") + ls_phone_no;
			}
			else
			{
				lst_notify.@s_sent_to = ls_email_addr;
				lst_notify.@s_sent_from = ls_femail_addr;
			}
			c__f_rs_write_notify_entry.f_rs_write_notify_entry(ref lst_notify);
			// s_key_id is assigned in place on the shared lst_event, replacing the name or action
			// ID stored by an earlier block.
			lst_event.@s_key_id.AssignFrom(ll_req_id);
			lst_event.@s_class = new PBString("R");
			if (ls_mode == new PBString("S"))
			{
				lst_event.@s_type = new PBString("SMS Sent");
			}
			else
			{
				lst_event.@s_type = new PBString("Email Sent");
			}
			ll_poc = PBSystemFunctions.Len(ls_msg);
			if (ll_poc > new PBInt(500))
			{
				ls_warn_desc = PBSystemFunctions.Mid(ls_msg, new PBInt(1), new PBInt(500));
			}
			else
			{
				ls_warn_desc = ls_msg;
			}
			lst_event.@s_desc = ls_warn_desc;
			c__f_rs_set_event_entry.f_rs_set_event_entry(lst_event);
			if (PBSystemFunctions.UpperBound(ls_email_attach) > new PBInt(0))
			{
				if (!(PBSystemFunctions.IsNull(ls_warn_comments) | ls_warn_comments == new PBString("")))
				{
					ls_warn_comments += new PBString("\r\nAttach From Email") + ls_femail_addr;
				}
				i_count = new PBInt(1);
				while (i_count <= PBSystemFunctions.UpperBound(ls_email_attach)) {
					ls_attach = ls_email_attach[i_count];
				i_count = i_count + new PBInt(1); }
			}
		}
	}
}
