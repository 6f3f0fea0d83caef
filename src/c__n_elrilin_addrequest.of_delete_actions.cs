/*
 * Deletes every action assigned to one request, first leaving a record of each. It reads the
 * request's service, request and function codes, then decides whether outcome descriptions are
 * looked up per function or under one shared key. All action ids are loaded into an array first;
 * each is then processed in turn: statistics are updated, a "Recategorised" event is written, the
 * responsible officer is optionally notified, comments are archived and the action row is deleted.
 * Each action's user-defined field values are then copied into request comments before its UDF and
 * timer-task rows are deleted, with each delete committed on its own.
 */
#pragma warning disable 109

using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__n_elrilin_addrequest : PBNonVisualObject
{
	#region Constructors
	#endregion

	#region Functions
	/// <summary>
	/// Always returns 0. Database errors are read into sqlcode but never change the flow or the
	/// result, so the return value does not show whether any delete succeeded.
	/// </summary>
	[PBFunctionAttribute("of_delete_actions", PBModifier.Public, PBFunctionType.PBInt)]
	public virtual PBInt of_delete_actions(PBLong a_request_id, PBString email_act_officer, PBString officer_code, PBString service_code, PBString request_code, PBString function_code, PBString comment_text)
	{
		PBLong sqlcode = PBLong.DefaultValue;
		PBLong nbr_tasks = PBLong.DefaultValue;
		PBLong j = PBLong.DefaultValue;
		// Action ids are collected here before any are processed, so the cursor on sr_assigned_to
		// is closed before rows in that table are deleted.
		PBUnboundedLongArray task_list = new PBUnboundedLongArray();
		PBLong ll_nbr_actions = PBLong.DefaultValue;
		PBString ls_ret = PBString.DefaultValue;
		PBString ls_reason_assigned = PBString.DefaultValue;
		PBString ls_outcome_code = PBString.DefaultValue;
		PBString ls_responsible_code = PBString.DefaultValue;
		PBString ls_finalised_ind = PBString.DefaultValue;
		PBString ls_service = PBString.DefaultValue;
		PBString ls_request = PBString.DefaultValue;
		PBString ls_officer_name = PBString.DefaultValue;
		PBString ls_action_text = PBString.DefaultValue;
		PBString ls_oride = PBString.DefaultValue;
		PBString ls_fnct = PBString.DefaultValue;
		PBString ls_one_complete = PBString.DefaultValue;
		PBUnboundedLongArray uf_order = new PBUnboundedLongArray();
		PBUnboundedLongArray act_udf = new PBUnboundedLongArray();
		PBLong nbr_act_udf = PBLong.DefaultValue;
		PBLong uf_nbr = PBLong.DefaultValue;
		PBLong uf_order_no = PBLong.DefaultValue;
		PBUnboundedStringArray uf_ind = new PBUnboundedStringArray();
		PBUnboundedStringArray act_udf_val = new PBUnboundedStringArray();
		PBString uf_ind_val = PBString.DefaultValue;
		PBString uf_value = PBString.DefaultValue;
		PBString uf_name = PBString.DefaultValue;
		// The same structure is reused for both code lookups in each pass. The officer lookup sets
		// only s_code_no and s_key1, so keys 2 to 4 still hold the values from the outcome lookup.
		c__st_rs_code_ret getcd = (c__st_rs_code_ret)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__st_rs_code_ret));
		// Reused for every action's event; each pass overwrites only the fields it sets.
		c__st_rs_event_ret evt = (c__st_rs_event_ret)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__st_rs_event_ret));
		c__u_rs_nvo_act_process lu_act_process = null;
		DBCursor c2 = null;
		DBCursor c3 = null;
		// Update statistics - delete trigger not working on actions
		lu_act_process = (c__u_rs_nvo_act_process)CreateInstance(typeof(c__u_rs_nvo_act_process));
		// Get service code and request code for request for notification later
		IPBValue[] request_codes_values = {
			ls_service,
			ls_request,
			ls_fnct
		};
		// The codes read here serve as statistics arguments and as lookup keys for the outcome
		// description.
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select service_code,request_code,function_code     from sr_requests    where request_id = ", " "}, new IPBValue[] {a_request_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {a_request_id}, request_codes_values, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		ls_service = (PBString)request_codes_values[0];
		ls_request = (PBString)request_codes_values[1];
		ls_fnct = (PBString)request_codes_values[2];
		// The result code is kept, but the branch below depends only on the returned function
		// code.
		sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		// Work out if one order process or per function order process
		if (PBSystemFunctions.IsNull(ls_fnct) | ls_fnct == new PBString(""))
		{
			// With no function code, the outcome lookup's third key is empty, so one shared order
			// process applies to the whole request.
			ls_one_complete = new PBString("");
		}
		else
		{
			IPBValue[] override_ind_values = {
				ls_oride
			};
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select oride_ind     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " "}, new IPBValue[] {ls_service, ls_request, ls_fnct}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {ls_service, ls_request, ls_fnct}, override_ind_values, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			ls_oride = (PBString)override_ind_values[0];
			sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// A null, empty or "N" override indicator keeps the shared lookup. Any other value,
			// for example "Y", makes the function code the third key, so outcome descriptions are
			// looked up per function.
			if (PBSystemFunctions.IsNull(ls_oride) | ls_oride == new PBString("") | ls_oride == new PBString("N"))
			{
				ls_one_complete = new PBString("");
			}
			else
			{
				ls_one_complete = ls_fnct;
			}
		}
		// Gather the actions for the request
		c2 = new DBCursor("__DBVARPrefix_c1", new string[] {"   select action_id    from sr_assigned_to    where request_id = ", " "}, new IPBValue[] {a_request_id}, c__traveller.GetCurrentApplication().sqlca);
		PBSQL.Open(PBSession.CurrentSession.rtthis, c2);
		// Set to 0 so the fetch loop is entered at least once.
		sqlcode = (PBLong)new PBInt(0);
		nbr_tasks = (PBLong)new PBInt(0);
		// Stops at the first non-zero SQLCode, whether that is the end of the rows or an error.
		while (sqlcode == (PBLong)new PBInt(0))
		{
			IPBValue[] action_id_values = {
				j
			};
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, c2, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.Long}, action_id_values);
			j = (PBLong)action_id_values[0];
			sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if (sqlcode == (PBLong)new PBInt(0))
			{
				nbr_tasks = nbr_tasks + (PBLong)new PBInt(1);
				// Extend grows the array to nbr_tasks, so ids are stored from index 1. For
				// example, fetched ids 11, 12 and 15 land in task_list[1] to task_list[3].
				task_list[task_list.Extend((int)nbr_tasks)] = j;
			}
		}
		PBSQL.Close(PBSession.CurrentSession.rtthis, c2);
		// If the request has no actions, this is 0, the loop below never runs and the method
		// returns 0.
		ll_nbr_actions = PBSystemFunctions.UpperBound(task_list);
		nbr_tasks = (PBLong)new PBInt(0);
		while (nbr_tasks < ll_nbr_actions)
		{
			nbr_tasks = nbr_tasks + (PBLong)new PBInt(1);
			j = task_list[(int)nbr_tasks];
			IPBValue[] assignment_values = {
				ls_reason_assigned,
				ls_outcome_code,
				ls_responsible_code,
				ls_finalised_ind
			};
			// Reads the fields of the action that the event text, notification and statistics
			// need.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select reason_assigned,outcome_code,responsible_code,finalised_ind     from sr_assigned_to    where action_id = ", " "}, new IPBValue[] {j}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {j}, assignment_values, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			ls_reason_assigned = (PBString)assignment_values[0];
			ls_outcome_code = (PBString)assignment_values[1];
			ls_responsible_code = (PBString)assignment_values[2];
			ls_finalised_ind = (PBString)assignment_values[3];
			sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// Update statistics - deletion trigger not working
			lu_act_process.uf_stats_act_rem(j, ls_service, ls_request, ls_fnct, new PBString("N"));
			// Get action descr. for event creation below
			getcd.s_code_no = new PBInt(32);
			// Code table 32 is keyed by service, request, the shared-or-function key chosen above
			// and the outcome, and gives the action description.
			getcd.s_key1 = ls_service;
			getcd.s_key2 = ls_request;
			getcd.s_key3 = ls_one_complete;
			getcd.s_key4 = ls_outcome_code;
			ls_ret = c__f_rs_get_code_desc.f_rs_get_code_desc(getcd);
			// Get responsible officer name for event creation below
			getcd.s_code_no = new PBInt(6);
			getcd.s_key1 = ls_responsible_code;
			ls_officer_name = c__f_rs_get_code_desc.f_rs_get_code_desc(getcd);
			// Set up and write event entry
			evt.s_key_id.AssignFrom((PBDecimal)a_request_id);
			evt.s_class = new PBString("R");
			evt.s_type = new PBString("Recategorised");
			// Only "Y" counts as completed; any other value, null included, gives "was still
			// open." For action 57 the text reads "Deleted Action57  <description> for <officer
			// name> was completed.", with no space before the id.
			if (ls_finalised_ind == new PBString("Y"))
			{
				ls_action_text = (((((new PBString("Deleted Action") + PBSystemFunctions.String(j)) + new PBString("  ")) + ls_ret) + new PBString(" for ")) + ls_officer_name) + new PBString(" was completed.");
			}
			else
			{
				ls_action_text = (((((new PBString("Deleted Action") + PBSystemFunctions.String(j)) + new PBString("  ")) + ls_ret) + new PBString(" for ")) + ls_officer_name) + new PBString(" was still open.");
			}
			evt.s_desc = ls_action_text;
			evt.s_officer = officer_code;
			c__f_rs_set_event_entry.f_rs_set_event_entry(evt);
			// Only exactly "Y" triggers the notification, which is told the item is an "action".
			if (email_act_officer == new PBString("Y"))
			{
				of_notify_officer(a_request_id, j, ls_responsible_code, officer_code, comment_text, new PBString("action"));
			}
			// Runs before the delete below, while the action row still exists.
			of_archive_act_comments(j, a_request_id, ls_officer_name);
			// AutoCommit is turned off, the delete is committed explicitly and AutoCommit is
			// turned back on. Each action's delete therefore stands on its own, even if later
			// steps for later actions fail.
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
			PBSQL.Delete(PBSession.CurrentSession.rtthis, new DBStatement(new string[] {"delete from sr_assigned_to WHERE action_id = ", " "}, new IPBValue[] {j}), new IPBValue[] {j}, c__traveller.GetCurrentApplication().sqlca);
			sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
			// The counter and the four arrays are reset so the previous action's UDF values are
			// not written again.
			nbr_act_udf = (PBLong)new PBInt(0);
			act_udf = new PBUnboundedLongArray();
			uf_ind = new PBUnboundedStringArray();
			uf_order = new PBUnboundedLongArray();
			act_udf_val = new PBUnboundedStringArray();
			c3 = new DBCursor("__DBVARPrefix_c2", new string[] {"   select order_no,act_level_ind,udf_no,data_value    from sr_act_udf    where action_id = ", " "}, new IPBValue[] {j}, c__traveller.GetCurrentApplication().sqlca);
			PBSQL.Open(PBSession.CurrentSession.rtthis, c3);
			// The fetch runs at least once and repeats while SQLCode stays 0. Only successful
			// fetches are stored.
			do
			{
				IPBValue[] action_udf_values = {
					uf_order_no,
					uf_ind_val,
					uf_nbr,
					uf_value
				};
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, c3, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.Long, PBDataType.String, PBDataType.Long, PBDataType.String}, action_udf_values);
				uf_order_no = (PBLong)action_udf_values[0];
				uf_ind_val = (PBString)action_udf_values[1];
				uf_nbr = (PBLong)action_udf_values[2];
				uf_value = (PBString)action_udf_values[3];
				if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))
				{
					nbr_act_udf++;
					// These are parallel arrays sharing one index: act_udf receives order_no and
					// uf_order receives udf_no, despite their names.
					act_udf[act_udf.Extend((int)nbr_act_udf)] = uf_order_no;
					uf_ind[uf_ind.Extend((int)nbr_act_udf)] = uf_ind_val;
					uf_order[uf_order.Extend((int)nbr_act_udf)] = uf_nbr;
					act_udf_val[act_udf_val.Extend((int)nbr_act_udf)] = uf_value;
				}
			} while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)));
			PBSQL.Close(PBSession.CurrentSession.rtthis, c3);
			nbr_act_udf = (PBLong)new PBInt(1);
			// Walks the stored UDF rows from 1 to the upper bound; an action with no UDF rows
			// skips this loop.
			while (nbr_act_udf <= PBSystemFunctions.UpperBound(act_udf))
			{
				uf_order_no = act_udf[(int)nbr_act_udf];
				uf_ind_val = uf_ind[(int)nbr_act_udf];
				uf_nbr = uf_order[(int)nbr_act_udf];
				uf_value = act_udf_val[(int)nbr_act_udf];
				// The indicator picks the level of the name definition. "S" matches '*ALL*' for
				// both request and function, "R" fixes the request code, and "F" fixes request and
				// function codes. All three use the method's parameters, not the codes read from
				// sr_requests.
				if (uf_ind_val == new PBString("S"))
				{
					IPBValue[] service_udf_name_values = {
						uf_name
					};
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select udf_name     from sr_serv_udf    where service_code = ", "    and request_code = '*ALL*'    and function_code = '*ALL*'    and order_no = ", "    and udf_no = ", "    and act_level_ind = 'Y' "}, new IPBValue[] {service_code, uf_order_no, uf_nbr}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {service_code, uf_order_no, uf_nbr}, service_udf_name_values, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
					uf_name = (PBString)service_udf_name_values[0];
				}
				else if (uf_ind_val == new PBString("R"))
				{
					IPBValue[] request_udf_name_values = {
						uf_name
					};
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select udf_name     from sr_serv_udf    where service_code = ", "    and request_code = ", "    and function_code = '*ALL*'    and order_no = ", "    and udf_no = ", "    and act_level_ind = 'Y' "}, new IPBValue[] {service_code, request_code, uf_order_no, uf_nbr}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {service_code, request_code, uf_order_no, uf_nbr}, request_udf_name_values, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
					uf_name = (PBString)request_udf_name_values[0];
				}
				else if (uf_ind_val == new PBString("F"))
				{
					IPBValue[] function_udf_name_values = {
						uf_name
					};
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select udf_name     from sr_serv_udf    where service_code = ", "    and request_code = ", "    and function_code = ", "    and order_no = ", "    and udf_no = ", "    and act_level_ind = 'Y' "}, new IPBValue[] {service_code, request_code, function_code, uf_order_no, uf_nbr}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {service_code, request_code, function_code, uf_order_no, uf_nbr}, function_udf_name_values, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
					uf_name = (PBString)function_udf_name_values[0];
				}
				// A comment is written only when the last statement succeeded.
				if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))
				{
					// A null name is replaced with an empty string so that the concatenated
					// comment text does not become null.
					if ((bool)PBSystemFunctions.IsNull(uf_name))
					{
						uf_name = new PBString("");
					}
					// For a UDF named Priority with value High, the comment text is "Action UDF -
					// Priority: High".
					c__f_rs_set_comment.f_rs_set_comment(PBSystemFunctions.String(a_request_id), new PBString("R"), new PBString("Recategorised"), (new PBString("Action UDF - ") + uf_name) + new PBString(": ") + uf_value, officer_code);
				}
				nbr_act_udf = nbr_act_udf + (PBLong)new PBInt(1);
			}
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
			// UDF rows are deleted only after their values have been copied into comments, using
			// the same separate-commit pattern.
			PBSQL.Delete(PBSession.CurrentSession.rtthis, new DBStatement(new string[] {"delete from sr_act_udf WHERE action_id = ", " "}, new IPBValue[] {j}), new IPBValue[] {j}, c__traveller.GetCurrentApplication().sqlca);
			sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
			// The action's timer tasks are deleted and committed separately in the same way.
			PBSQL.Delete(PBSession.CurrentSession.rtthis, new DBStatement(new string[] {"delete from sr_timer_tasks WHERE action_id = ", " "}, new IPBValue[] {j}), new IPBValue[] {j}, c__traveller.GetCurrentApplication().sqlca);
			sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
		}
		return new PBInt(0);
	}
	#endregion
}
