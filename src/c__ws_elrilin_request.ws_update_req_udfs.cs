/*
 * Saves a request's user-defined field values sent by a web-service caller and returns a status
 * and a log of what happened. The caller's login is checked first, and the caller's officer code
 * is looked up for event records. Each incoming field is copied into parallel arrays. Each field's
 * stored value is then read and either updated when it differs or inserted when no row is read.
 * Fields with an action id of zero go to the request-level table; all others go to the
 * action-level table keyed by that action id.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;


	public partial class c__ws_elrilin_request : PBNonVisualObject
	{
		/// <summary>
		/// Returns a udf list whose ws_message holds a pipe-separated trail of per-field outcomes.
		/// After login passes, ws_status is 0 even when single rows failed, so failures show only
		/// in that message text. The returned udf_dets holds one placeholder entry, not the saved
		/// data.
		/// </summary>
		[PBFunction("ws_update_req_udfs", PBModifier.None, (PBFunctionType)4)]
		public virtual c__request_udf_list ws_update_req_udfs(PBString user_id, PBString password, PBLong request_id, c__request_udf_list a_data)
		{
			// Loop counter shared by both passes; it is bumped before use, so indices run 1 to
			// ll_rows to match the one-based arrays.
			PBLong rr_int_ctr = PBLong.DefaultValue;
			PBLong rr_no_items = PBLong.DefaultValue;
			PBLong ll_rows = PBLong.DefaultValue;
			PBLong ll_found = PBLong.DefaultValue;
			// Parallel arrays that share one index: position i in each one holds the matching
			// attribute of incoming field i.
			PBUnboundedLongArray ula_order = new PBUnboundedLongArray();
			PBUnboundedLongArray ula_udf_no = new PBUnboundedLongArray();
			PBUnboundedLongArray ula_depends = new PBUnboundedLongArray();
			PBUnboundedLongArray ula_action_id = new PBUnboundedLongArray();
			PBLong ul_ret = PBLong.DefaultValue;
			PBUnboundedLongArray ula_size = new PBUnboundedLongArray();
			PBString ls_message = PBString.DefaultValue;
			PBString ls_desc = PBString.DefaultValue;
			PBUnboundedStringArray usa_action_required = new PBUnboundedStringArray();
			PBUnboundedStringArray usa_action_required_code = new PBUnboundedStringArray();
			PBUnboundedStringArray usa_level = new PBUnboundedStringArray();
			PBUnboundedStringArray usa_active = new PBUnboundedStringArray();
			PBUnboundedStringArray usa_mandatory = new PBUnboundedStringArray();
			PBUnboundedStringArray usa_type = new PBUnboundedStringArray();
			PBUnboundedStringArray usa_operator = new PBUnboundedStringArray();
			PBUnboundedStringArray usa_looktype = new PBUnboundedStringArray();
			PBUnboundedStringArray usa_reqd = new PBUnboundedStringArray();
			PBUnboundedStringArray usa_comp = new PBUnboundedStringArray();
			PBUnboundedStringArray usa_name = new PBUnboundedStringArray();
			PBUnboundedStringArray usa_data = new PBUnboundedStringArray();
			PBString ls_officer = PBString.DefaultValue;
			PBUnboundedStringArray usa_dependvalue = new PBUnboundedStringArray();
			PBString ls_rd_officer = PBString.DefaultValue;
			PBBoolean lb_can_modify = PBBoolean.DefaultValue;
			// Makes the request-level event get written at most once per call, however many
			// request fields change.
			PBBoolean lb_event_logged = new PBBoolean(false);
			c__login_result lmylogin = (c__login_result)PBSession.GetCurrentSession().CreateInstance(typeof(c__login_result));
			c__request_udf_list lds_udfs = (c__request_udf_list)PBSession.GetCurrentSession().CreateInstance(typeof(c__request_udf_list));
			c__request_udf_list ls_return = (c__request_udf_list)PBSession.GetCurrentSession().CreateInstance(typeof(c__request_udf_list));
			c__st_rs_event_ret st_rs_event = (c__st_rs_event_ret)PBSession.GetCurrentSession().CreateInstance(typeof(c__st_rs_event_ret));
			c__udf_details st_udf = (c__udf_details)PBSession.GetCurrentSession().CreateInstance(typeof(c__udf_details));
			PBUnboundedArray l_udf_details = new PBUnboundedArray(typeof(c__udf_details));
			// The login result drives both the early exit and the status returned on failure.
			lmylogin = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
			lb_can_modify = lmylogin.validated;
			ul_ret = lmylogin.ws_status;
			// Holds the request id used as the key in every request-level select, update and
			// insert.
			ll_found = request_id;
			lds_udfs = (c__request_udf_list)PBSystemFunctions.PBClone(a_data);
			// A failed login returns the login's status and message before any database work, so
			// no fields are read or written.
			if ((PBBoolean)(lb_can_modify == (PBBoolean)false))
			{
				ls_message = lmylogin.ws_message;
				ls_return.ws_status = ul_ret;
				ls_return.ws_message = ls_message;
				return ls_return;
			}
			// The select's output binding reads into this one-element array, and the officer code
			// is taken back from it afterwards.
			IPBValue[] la_officer_out = new IPBValue[1]
			{
				ls_officer
			};
			// The user id is compared case-insensitively on both sides. The officer code found
			// here is stamped on every event written below.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[2]
			{
				"select responsible_code     from sr_responsible    where upper (user_id)= upper (",
				")"
			}, new IPBValue[1]
			{
				user_id
			}), new DBOutputVarInfo[1]
			{
				new DBOutputVarInfo(false)
			}), new IPBValue[1]
			{
				user_id
			}, la_officer_out, new PBDataType[1]
			{
				PBDataType.String
			}, c__traveller.GetCurrentApplication().sqlca);
			ls_officer = (PBString)la_officer_out[0];
			// Number of incoming field entries; zero skips both loops, so only the count message
			// and placeholder result are returned.
			ll_rows = PBSystemFunctions.UpperBound((PBAny)lds_udfs.udf_dets);
			// There is no space before "entries", so three fields give "Found  3entries|".
			ls_message += new PBString("Found  ") + PBSystemFunctions.String((PBAny)ll_rows) + new PBString("entries|");
			rr_int_ctr = new PBInt(0);
			while (rr_int_ctr < ll_rows)
			{
				rr_int_ctr += new PBInt(1);
				// Extend grows each array to the current index before the store, so after this
				// loop every array has exactly ll_rows entries.
				st_udf = (c__udf_details)PBSystemFunctions.PBClone((c__udf_details)lds_udfs.udf_dets[rr_int_ctr]);
				ula_udf_no[ula_udf_no.Extend((int)rr_int_ctr)] = st_udf.udf_number;
				ula_order[ula_order.Extend((int)rr_int_ctr)] = st_udf.udf_order;
				usa_name[usa_name.Extend((int)rr_int_ctr)] = st_udf.udf_name;
				usa_type[usa_type.Extend((int)rr_int_ctr)] = st_udf.udf_type;
				usa_looktype[usa_looktype.Extend((int)rr_int_ctr)] = st_udf.udf_looktype;
				ula_depends[ula_depends.Extend((int)rr_int_ctr)] = st_udf.udf_depends;
				usa_operator[usa_operator.Extend((int)rr_int_ctr)] = st_udf.udf_op_code;
				usa_dependvalue[usa_dependvalue.Extend((int)rr_int_ctr)] = st_udf.udf_dep_value;
				ula_size[ula_size.Extend((int)rr_int_ctr)] = st_udf.udf_fld_size;
				usa_mandatory[usa_mandatory.Extend((int)rr_int_ctr)] = st_udf.udf_mandatory_ind;
				usa_active[usa_active.Extend((int)rr_int_ctr)] = st_udf.udf_active_ind;
				usa_reqd[usa_reqd.Extend((int)rr_int_ctr)] = st_udf.udf_action_reqd;
				usa_comp[usa_comp.Extend((int)rr_int_ctr)] = st_udf.udf_action_comp;
				ula_action_id[ula_action_id.Extend((int)rr_int_ctr)] = st_udf.udf_action_id;
				usa_data[usa_data.Extend((int)rr_int_ctr)] = st_udf.udf_data;
				usa_level[usa_level.Extend((int)rr_int_ctr)] = st_udf.udf_level;
				usa_action_required[usa_action_required.Extend((int)rr_int_ctr)] = st_udf.action_required;
				usa_action_required_code[usa_action_required_code.Extend((int)rr_int_ctr)] = st_udf.action_required_code;
			}
			// The second pass uses the arrays filled above, one database round trip per field.
			rr_int_ctr = new PBInt(0);
			while (rr_int_ctr < ll_rows)
			{
				rr_int_ctr += new PBInt(1);
				// An action id of zero selects the request-level table keyed by request id; any
				// other value selects the action-level table keyed by that action id.
				if ((PBLong)ula_action_id[rr_int_ctr] == new PBInt(0))
				{
					IPBValue[] la_desc_out = new IPBValue[1]
					{
						ls_desc
					};
					// A row is found by request, order number, field number, level and type. These
					// same five values are the key for the update and insert below.
					PBSQL.Select(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[6]
					{
						"select data_value     from sr_req_udf    where request_id = ",
						" and    order_no = ",
						" and    udf_no = ",
						" and    udf_level = ",
						" and    udf_type = ",
						" "
					}, new IPBValue[5]
					{
						ll_found,
						(IPBValue)(PBLong)ula_order[rr_int_ctr],
						(IPBValue)(PBLong)ula_udf_no[rr_int_ctr],
						(IPBValue)(PBString)usa_level[rr_int_ctr],
						(IPBValue)(PBString)usa_type[rr_int_ctr]
					}), new DBOutputVarInfo[1]
					{
						new DBOutputVarInfo(false)
					}), new IPBValue[5]
					{
						ll_found,
						(IPBValue)(PBLong)ula_order[rr_int_ctr],
						(IPBValue)(PBLong)ula_udf_no[rr_int_ctr],
						(IPBValue)(PBString)usa_level[rr_int_ctr],
						(IPBValue)(PBString)usa_type[rr_int_ctr]
					}, la_desc_out, new PBDataType[1]
					{
						PBDataType.String
					}, c__traveller.GetCurrentApplication().sqlca);
					ls_desc = (PBString)la_desc_out[0];
					// SQLCode 0 means an existing row was read. Any other code, such as no row
					// found, leads to the insert branch.
					if ((PBLong)c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
					{
						// A null stored value is treated as empty. So a stored null and an
						// incoming "" count as unchanged, and no update is issued.
						if ((PBBoolean)PBSystemFunctions.IsNull(ls_desc))
						{
							ls_desc = new PBString("");
						}
						// Only a changed value is written, so an unchanged field creates no audit
						// entry or event.
						if (ls_desc != (PBString)usa_data[rr_int_ctr])
						{
							ls_message = ls_message + new PBString("Updating ") + (PBString)usa_name[rr_int_ctr] + new PBString("|");
							// Overwrites only data_value. The key columns are the same five used
							// in the select.
							PBSQL.Update(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[7]
							{
								"update sr_req_udf    SET data_value = ",
								"    where request_id = ",
								" and    order_no = ",
								" and    udf_no = ",
								" and    udf_level = ",
								" and    udf_type = ",
								" "
							}, new IPBValue[6]
							{
								(IPBValue)(PBString)usa_data[rr_int_ctr],
								ll_found,
								(IPBValue)(PBLong)ula_order[rr_int_ctr],
								(IPBValue)(PBLong)ula_udf_no[rr_int_ctr],
								(IPBValue)(PBString)usa_level[rr_int_ctr],
								(IPBValue)(PBString)usa_type[rr_int_ctr]
							}), new IPBValue[6]
							{
								(IPBValue)(PBString)usa_data[rr_int_ctr],
								ll_found,
								(IPBValue)(PBLong)ula_order[rr_int_ctr],
								(IPBValue)(PBLong)ula_udf_no[rr_int_ctr],
								(IPBValue)(PBString)usa_level[rr_int_ctr],
								(IPBValue)(PBString)usa_type[rr_int_ctr]
							}, c__traveller.GetCurrentApplication().sqlca);
							// The commit, audit entry and event happen only when the update itself
							// succeeds.
							if ((PBLong)c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
							{
								PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
								// The audit entry records the old value read above and the new
								// incoming value, keyed by the request id as text.
								c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString("REQUEST"), new PBString("UDF DATA"), (PBString)usa_name[rr_int_ctr], new PBString("M"), PBSystemFunctions.String((PBAny)request_id), ls_desc, (PBString)usa_data[rr_int_ctr]);
								// After the first successful request-level update, later ones in
								// this call skip the event.
								if ((PBBoolean)(lb_event_logged == (PBBoolean)false))
								{
									// The shared event struct is filled fresh here. The action
									// branch may overwrite its fields between writes.
									st_rs_event.s_key_id.AssignFrom((PBDecimal)request_id);
									st_rs_event.s_class = new PBString("R");
									st_rs_event.s_type = new PBString("Modify UDF");
									st_rs_event.s_desc = new PBString("Modified user defined fields");
									st_rs_event.s_officer = ls_officer;
									c__f_rs_set_event_entry.f_rs_set_event_entry(st_rs_event);
									lb_event_logged = new PBBoolean(true);
								}
							}
							else
							{
								// A failed update appends the database error text and rolls back,
								// and the loop continues with the next field.
								ls_message = ls_message + new PBString("failed error ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText + new PBString("|");
								PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							}
						}
						else
						{
							ls_message = ls_message + new PBString("Unchanged ") + (PBString)usa_name[rr_int_ctr] + new PBString("|");
						}
					}
					else
					{
						// Inserted fields get neither an audit entry nor an event; only the
						// outcome is noted in the message.
						ls_message += new PBString("Inserting ") + (PBString)usa_name[rr_int_ctr] + new PBString("|");
						// Auto-commit is switched off so that the explicit commit or rollback
						// below decides the insert's outcome.
						c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
						// The new row takes all five key values plus the incoming data value.
						PBSQL.Insert(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[7]
						{
							"insert INTO sr_req_udf    (request_id,   order_no,   udf_no,   udf_level,   udf_type,   data_value)   VALUES (",
							",   ",
							",   ",
							",   ",
							",   ",
							",   ",
							")"
						}, new IPBValue[6]
						{
							ll_found,
							(IPBValue)(PBLong)ula_order[rr_int_ctr],
							(IPBValue)(PBLong)ula_udf_no[rr_int_ctr],
							(IPBValue)(PBString)usa_level[rr_int_ctr],
							(IPBValue)(PBString)usa_type[rr_int_ctr],
							(IPBValue)(PBString)usa_data[rr_int_ctr]
						}), new IPBValue[6]
						{
							ll_found,
							(IPBValue)(PBLong)ula_order[rr_int_ctr],
							(IPBValue)(PBLong)ula_udf_no[rr_int_ctr],
							(IPBValue)(PBString)usa_level[rr_int_ctr],
							(IPBValue)(PBString)usa_type[rr_int_ctr],
							(IPBValue)(PBString)usa_data[rr_int_ctr]
						}, c__traveller.GetCurrentApplication().sqlca);
						// Success commits; failure appends the error text and rolls back.
						if ((PBLong)c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
						{
							PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						}
						else
						{
							ls_message = ls_message + new PBString("failed error ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText + new PBString("|");
							PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						}
						// Auto-commit is turned back on whatever the insert's outcome, so later
						// statements on the shared connection run with it on.
						c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
					}
				}
				else
				{
					// Same read, compare and write flow as the request branch, but against the
					// action-level table. Here the level value is matched to the act_level_ind
					// column.
					IPBValue[] la_act_desc_out = new IPBValue[1]
					{
						ls_desc
					};
					PBSQL.Select(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[6]
					{
						"select data_value     from sr_act_udf    where action_id = ",
						" and    order_no = ",
						" and    udf_no = ",
						" and    act_level_ind = ",
						" and    udf_type = ",
						" "
					}, new IPBValue[5]
					{
						(IPBValue)(PBLong)ula_action_id[rr_int_ctr],
						(IPBValue)(PBLong)ula_order[rr_int_ctr],
						(IPBValue)(PBLong)ula_udf_no[rr_int_ctr],
						(IPBValue)(PBString)usa_level[rr_int_ctr],
						(IPBValue)(PBString)usa_type[rr_int_ctr]
					}), new DBOutputVarInfo[1]
					{
						new DBOutputVarInfo(false)
					}), new IPBValue[5]
					{
						(IPBValue)(PBLong)ula_action_id[rr_int_ctr],
						(IPBValue)(PBLong)ula_order[rr_int_ctr],
						(IPBValue)(PBLong)ula_udf_no[rr_int_ctr],
						(IPBValue)(PBString)usa_level[rr_int_ctr],
						(IPBValue)(PBString)usa_type[rr_int_ctr]
					}, la_act_desc_out, new PBDataType[1]
					{
						PBDataType.String
					}, c__traveller.GetCurrentApplication().sqlca);
					ls_desc = (PBString)la_act_desc_out[0];
					// As above, a nonzero SQLCode leads to an insert instead of an update.
					if ((PBLong)c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
					{
						if ((PBBoolean)PBSystemFunctions.IsNull(ls_desc))
						{
							ls_desc = new PBString("");
						}
						// A null stored value was set to empty just above, so this compares it as
						// "".
						if (ls_desc != (PBString)usa_data[rr_int_ctr])
						{
							ls_message = ls_message + new PBString("Updating ") + (PBString)usa_name[rr_int_ctr] + new PBString("|");
							PBSQL.Update(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[7]
							{
								"update sr_act_udf    SET data_value = ",
								"    where action_id = ",
								" and    order_no = ",
								" and    udf_no = ",
								" and    act_level_ind = ",
								" and    udf_type = ",
								" "
							}, new IPBValue[6]
							{
								(IPBValue)(PBString)usa_data[rr_int_ctr],
								(IPBValue)(PBLong)ula_action_id[rr_int_ctr],
								(IPBValue)(PBLong)ula_order[rr_int_ctr],
								(IPBValue)(PBLong)ula_udf_no[rr_int_ctr],
								(IPBValue)(PBString)usa_level[rr_int_ctr],
								(IPBValue)(PBString)usa_type[rr_int_ctr]
							}), new IPBValue[6]
							{
								(IPBValue)(PBString)usa_data[rr_int_ctr],
								(IPBValue)(PBLong)ula_action_id[rr_int_ctr],
								(IPBValue)(PBLong)ula_order[rr_int_ctr],
								(IPBValue)(PBLong)ula_udf_no[rr_int_ctr],
								(IPBValue)(PBString)usa_level[rr_int_ctr],
								(IPBValue)(PBString)usa_type[rr_int_ctr]
							}, c__traveller.GetCurrentApplication().sqlca);
							if ((PBLong)c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
							{
								PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
								// The action audit entry is keyed by the action id as text, not
								// the request id.
								c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString("ACTION"), new PBString("UDF DATA"), (PBString)usa_name[rr_int_ctr], new PBString("M"), PBSystemFunctions.String((PBAny)(PBLong)ula_action_id[rr_int_ctr]), ls_desc, (PBString)usa_data[rr_int_ctr]);
								// Unlike the request branch, an event is written for every
								// successful action-level update, so two changed fields on one
								// action give two events.
								st_rs_event.s_key_id.AssignFrom((PBDecimal)(PBLong)ula_action_id[rr_int_ctr]);
								st_rs_event.s_class = new PBString("A");
								st_rs_event.s_type = new PBString("Change Other");
								st_rs_event.s_desc = new PBString("Change additional data");
								st_rs_event.s_officer = ls_officer;
								c__f_rs_set_event_entry.f_rs_set_event_entry(st_rs_event);
							}
							else
							{
								ls_message = ls_message + new PBString("failed error ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText + new PBString("|");
								PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							}
						}
						else
						{
							ls_message = ls_message + new PBString("Unchanged ") + (PBString)usa_name[rr_int_ctr] + new PBString("|");
						}
					}
					else
					{
						// Action-level inserts also write no audit entry or event.
						ls_message += new PBString("Inserting ") + (PBString)usa_name[rr_int_ctr] + new PBString("|");
						// Auto-commit is off only around this insert and is restored to true
						// afterwards.
						c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
						PBSQL.Insert(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[7]
						{
							"insert INTO sr_act_udf    (action_id,   order_no,   udf_no,   act_level_ind,   udf_type,   data_value)   VALUES (",
							",   ",
							",   ",
							",   ",
							",   ",
							",   ",
							")"
						}, new IPBValue[6]
						{
							(IPBValue)(PBLong)ula_action_id[rr_int_ctr],
							(IPBValue)(PBLong)ula_order[rr_int_ctr],
							(IPBValue)(PBLong)ula_udf_no[rr_int_ctr],
							(IPBValue)(PBString)usa_level[rr_int_ctr],
							(IPBValue)(PBString)usa_type[rr_int_ctr],
							(IPBValue)(PBString)usa_data[rr_int_ctr]
						}), new IPBValue[6]
						{
							(IPBValue)(PBLong)ula_action_id[rr_int_ctr],
							(IPBValue)(PBLong)ula_order[rr_int_ctr],
							(IPBValue)(PBLong)ula_udf_no[rr_int_ctr],
							(IPBValue)(PBString)usa_level[rr_int_ctr],
							(IPBValue)(PBString)usa_type[rr_int_ctr],
							(IPBValue)(PBString)usa_data[rr_int_ctr]
						}, c__traveller.GetCurrentApplication().sqlca);
						if ((PBLong)c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
						{
							PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						}
						else
						{
							ls_message = ls_message + new PBString("failed error ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText + new PBString("|");
							PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						}
						c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
					}
				}
			}
			// Each Extend(1) call below targets the same first element, so the result carries a
			// single placeholder entry with zero or empty values and an active indicator of "N".
			ls_return.request_id = request_id;
			((c__udf_details)l_udf_details[l_udf_details.Extend(1)]).udf_number = new PBInt(0);
			((c__udf_details)l_udf_details[l_udf_details.Extend(1)]).udf_order = new PBInt(0);
			((c__udf_details)l_udf_details[l_udf_details.Extend(1)]).udf_name = new PBString("");
			((c__udf_details)l_udf_details[l_udf_details.Extend(1)]).udf_type = new PBString("");
			((c__udf_details)l_udf_details[l_udf_details.Extend(1)]).udf_depends = new PBInt(0);
			((c__udf_details)l_udf_details[l_udf_details.Extend(1)]).udf_op_code = new PBString("");
			((c__udf_details)l_udf_details[l_udf_details.Extend(1)]).udf_dep_value = new PBString("");
			((c__udf_details)l_udf_details[l_udf_details.Extend(1)]).udf_fld_size = new PBInt(0);
			((c__udf_details)l_udf_details[l_udf_details.Extend(1)]).udf_mandatory_ind = new PBString("");
			((c__udf_details)l_udf_details[l_udf_details.Extend(1)]).udf_active_ind = new PBString("N");
			((c__udf_details)l_udf_details[l_udf_details.Extend(1)]).udf_action_reqd = new PBString("");
			((c__udf_details)l_udf_details[l_udf_details.Extend(1)]).udf_action_comp = new PBString("");
			((c__udf_details)l_udf_details[l_udf_details.Extend(1)]).udf_action_id = new PBInt(0);
			((c__udf_details)l_udf_details[l_udf_details.Extend(1)]).action_required = new PBString("");
			((c__udf_details)l_udf_details[l_udf_details.Extend(1)]).udf_data = new PBString("");
			((c__udf_details)l_udf_details[l_udf_details.Extend(1)]).udf_level = new PBString("");
			// Status 0 is returned whatever happened to single fields; the per-field outcomes are
			// only in the message trail.
			ls_return.ws_status = new PBInt(0);
			ls_return.ws_message = ls_message;
			// Replaces the result's detail list with the single placeholder entry built above.
			ls_return.udf_dets.AssignFrom(l_udf_details);
			return ls_return;
		}
	}

