/*
 * Searches the service catalogue for entries registered under a keyword and returns them with
 * their names, flags, a customer-notify flag and help text. First it checks the login, and on
 * failure returns only a status and message. On success it looks up the caller's security group,
 * that group's data group, whether the group is excluded from self service, and a default name
 * type. A cursor then loads every usable keyword row into the result list. A second pass over that
 * list fills in the notify flag and help text for each entry. Last, the SQL connection is stopped
 * unless the login message mentions the database.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__ws_elrilin_admin : PBNonVisualObject
{
	#region public functions
	[PBFunction(@"ws_get_keyword_hits", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__keyword_result_list ws_get_keyword_hits(PBString user_id, PBString password, PBString keyword)
	{
		c__login_result lr_result;
		PBLong l_status = new PBLong();
		PBLong l_hit_count = new PBLong();
		PBLong start_pos = new PBLong();
		PBString l_kw = new PBString();
		PBString l_svc = new PBString();
		PBString l_req = new PBString();
		PBString l_func = new PBString();
		PBString l_serv = new PBString();
		PBString l_req_name = new PBString();
		PBString l_func_name = new PBString();
		PBString l_svc_act_ind = new PBString();
		PBString l_req_act_ind = new PBString();
		PBString l_fun_act_ind = new PBString();
		PBString l_request = new PBString();
		PBString l_function = new PBString();
		PBString l_request_name = new PBString();
		PBString l_function_name = new PBString();
		PBString l_req_need_func = new PBString();
		PBString l_req_prior = new PBString();
		PBString l_fun_prior = new PBString();
		PBString l_svc_auto_help = new PBString();
		PBString l_req_auto_help = new PBString();
		PBString l_fnc_auto_help = new PBString();
		PBString l_res = new PBString();
		PBString l_help = new PBString();
		PBString l_doc = new PBString();
		PBString l_sg = new PBString();
		PBString l_group = new PBString();
		PBString l_svc_reg = new PBString();
		PBString l_req_reg = new PBString();
		PBString l_exclude_grp = new PBString();
		PBString l_temp = new PBString();
		PBString l_req_name_type = new PBString();
		PBString l_fnc_name_type = new PBString();
		PBString l_fnc_cnt = new PBString();
		PBString l_req_cnt = new PBString();
		PBString l_rt_agent = new PBString();
		PBString l_rt_cust = new PBString();
		PBString l_notic = new PBString();
		PBBoolean lb_validated;
		PBBoolean lb_found;
		c__keyword_result_list st_result_list;
		c__keyword_result_details st_result_detail;
		c__st_rs_help_ret st_rs_help;
		DBCursor curs_x;
		IPBValue[] lv_out;
		IPBValue[] lv_fetch;
		
		/*****************************************************/
		/* Function to Search for Articles containing        */
		/* Keyword                                           */
		/*  Non-User specific                                */
		/*****************************************************/
		st_result_list = (c__keyword_result_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__keyword_result_list));
		st_result_detail = (c__keyword_result_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__keyword_result_details));
		lr_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		st_rs_help = (c__st_rs_help_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_help_ret));
		//-----    
		// Verify Login
		// -----   
		//
		lr_result = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		// The login message is kept in l_res and is also used at the end of the method to decide
		// whether to stop the SQL connection.
		lb_validated = lr_result.validated;
		l_status = lr_result.ws_status;
		l_res = lr_result.ws_message;
		// On a failed login no query runs and keyword_result stays empty. The caller gets only the
		// status and message, and the final check on l_res still runs.
		if ((bool)(lb_validated == new PBBoolean(false)))
		{
			st_result_list.ws_status = l_status;
			st_result_list.ws_message = l_res;
		}
		else
		{
			//
			//*** Get client Security Group Data Group ***
			//
			lv_out = new IPBValue[] { l_sg };
			// upper() is applied to both sides, so a user id such as "abc" matches a stored "ABC".
			PBSQL.Select(PBSession.CurrentSession.rtthis,
								new DBStatement(new DBStatement(new string[] {@"select security_group " +
																@"    from sr_responsible " +
																@"   where upper (user_id)= upper (",
																@")"},
																new IPBValue[] { user_id }),
												new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
								new IPBValue[] { user_id },
								lv_out,
								new PBDataType[] { PBDataType.String_type },
								c__traveller.GetCurrentApplication().sqlca);
			l_sg = (PBString)lv_out[0];

			// The data group is looked up only for a non-null, non-empty security group. Otherwise
			// l_group keeps its initial value, and the cursor below filters d.data_group against
			// that value.
			if ((bool)!(PBSystemFunctions.IsNull(l_sg) | l_sg == new PBString("")))
			{
				lv_out = new IPBValue[] { l_group };
				PBSQL.Select(PBSession.CurrentSession.rtthis,
								new DBStatement(new DBStatement(new string[] {@"select wb_code " +
																@"    from sr_sys_funct_data " +
																@"   where security_group = ",
																@"    and sys_code = 'SECURITY'" +
																@"    and function_code = 'DATAGRP' "},
																new IPBValue[] { l_sg }),
												new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
								new IPBValue[] { l_sg },
								lv_out,
								new PBDataType[] { PBDataType.String_type },
								c__traveller.GetCurrentApplication().sqlca);
				l_group = (PBString)lv_out[0];
			}
			//
			//*** Groups Excluded from Self Service ***
			//
			lb_found = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT"), new PBString("EXCLUDE"), l_sg);
			// l_exclude_grp ("Y" or "N") is set once here and read for every fetched row by the
			// skip test inside the fetch loop.
			if ((bool)(lb_found == new PBBoolean(true)))
			{
				l_exclude_grp = new PBString("Y");
			}
			else
			{
				l_exclude_grp = new PBString("N");
			}
			lv_out = new IPBValue[] { l_temp };
			// The query has no WHERE clause and reads a single column into l_temp. That value
			// fills in any blank request or function name type for the hits kept below.
			PBSQL.Select(PBSession.CurrentSession.rtthis,
								new DBStatement(new DBStatement(new string[] {@"select wb_ntype " +
																@"    from sr_parameters "},
																(IPBValue[])null),
												new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
								(IPBValue[])null,
								lv_out,
								new PBDataType[] { PBDataType.String_type },
								c__traveller.GetCurrentApplication().sqlca);
			l_temp = (PBString)lv_out[0];
			//
			// Select Service/request/function for keyword
			//--------------------------------------------------------------------
			l_kw = keyword;
			// sr_data_service is joined as an outer table, but the WHERE clause tests
			// d.data_group. A keyword row with no matching data-service row therefore has a null
			// data group and drops out, so only entries mapped to the caller's data group are
			// returned.
			curs_x = new DBCursor("__DBVARPrefix_c1",
									new string[] {@"SELECT k.key_word,k.service_code,k.request_code,k.function_code,s.service_name,r.request_name,f.function_name," +
										@"s.active_ind as serv_act_ind," + 
										@"   r.active_ind as req_act_ind," +
										@"f.active_ind as fun_act_ind," +
										@"r.count_only as req_cnt_ind," +
										@"f.count_only as fun_count_ind," +
										@"r.need_function," + 
										@"   r.priority_code," +
										@"f.priority_code," +
										@"s.service_regular," +
										@"r.auto_help_ind," + 
										@"f.auto_help_ind," +
										@"r.name_type," +
										@"f.name_type," +
										@"r.count_ind," +
										@"f.count_ind " + 
										@"   FROM sr_keywords k left outer join sr_service_types s on k.service_code = s.service_code " +
										@"   left outer join sr_request_types r on k.service_code = r.service_code and k.request_code = r.request_code " +
										@"   left outer join sr_request_fncts f on k.service_code = f.service_code and k.request_code = f.request_code and k.function_code = f.function_code " +
										@"   left outer join sr_data_service d on k.service_code = d.service_code and k.request_code = d.request_code " + 
										@"   WHERE (k.key_word = ",
										@")and d.data_group = ", 
										@"    ORDER BY k.key_word ASC " },
										new IPBValue[] { l_kw, l_group },
										c__traveller.GetCurrentApplication().sqlca);
			if ((object) curs_x == null)
			{
				curs_x = new DBCursor("__DBVARPrefix_c1",
										new string[] {@"SELECT k.key_word,k.service_code,k.request_code,k.function_code,s.service_name,r.request_name,f.function_name," +
										@"s.active_ind as serv_act_ind," + 
										@"   r.active_ind as req_act_ind," +
										@"f.active_ind as fun_act_ind," +
										@"r.count_only as req_cnt_ind," +
										@"f.count_only as fun_count_ind," +
										@"r.need_function," + 
										@"   r.priority_code," +
										@"f.priority_code," +
										@"s.service_regular," +
										@"r.auto_help_ind," + 
										@"f.auto_help_ind," +
										@"r.name_type," +
										@"f.name_type," +
										@"r.count_ind," +
										@"f.count_ind " + 
										@"   FROM sr_keywords k left outer join sr_service_types s on k.service_code = s.service_code " +
										@"   left outer join sr_request_types r on k.service_code = r.service_code and k.request_code = r.request_code " +
										@"   left outer join sr_request_fncts f on k.service_code = f.service_code and k.request_code = f.request_code and k.function_code = f.function_code " +
										@"   left outer join sr_data_service d on k.service_code = d.service_code and k.request_code = d.request_code " + 
										@"   WHERE (k.key_word = ",
										@")and d.data_group = ", 
										@"    ORDER BY k.key_word ASC " },
										new IPBValue[] { l_kw, l_group },
										c__traveller.GetCurrentApplication().sqlca);
			}
			// The loop fetches before it tests. Each pass reads one row, handles it only when
			// SQLCode is 0, and the loop ends on the first nonzero SQLCode, for example at end of
			// rows or on an error.
			PBSQL.Open(PBSession.CurrentSession.rtthis, curs_x);
			do
			{
				// The order of these variables must match the SELECT column order. The request and
				// function count_only columns land in l_svc_reg and l_req_reg, so an excluded group
				// loses count-only hits as in ws_get_wb_request_types, and service_regular is the
				// service's auto-help flag, as ws_get_wb_service_types returns it.
				lv_fetch = new IPBValue[] {l_kw, 
											l_svc, 
											l_req, 
											l_func,
											l_serv,
											l_req_name,
											l_func_name,
											l_svc_act_ind,
											l_req_act_ind,
											l_fun_act_ind,
											l_svc_reg,
											l_req_reg,
											l_req_need_func,
											l_req_prior,
											l_fun_prior,
											l_svc_auto_help,
											l_req_auto_help, 
											l_fnc_auto_help,
											l_req_name_type,
											l_fnc_name_type,
											l_req_cnt,
											l_fnc_cnt};
				// There are 22 output descriptors and 22 String types, one for each SELECT column
				// and each lv_fetch slot. All three lists must keep the same length and order.
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, curs_x, new DBStatement(new DBOutputVarInfo[] {(new DBOutputVarInfo(false)), 
									(new DBOutputVarInfo(false)), 
									(new DBOutputVarInfo(false)), 
									(new DBOutputVarInfo(false)), 
									(new DBOutputVarInfo(false)), 
									(new DBOutputVarInfo(false)), 
									(new DBOutputVarInfo(false)), 
									(new DBOutputVarInfo(false)), 
									(new DBOutputVarInfo(false)), 
									(new DBOutputVarInfo(false)), 
									(new DBOutputVarInfo(false)), 
									(new DBOutputVarInfo(false)), 
									(new DBOutputVarInfo(false)), 
									(new DBOutputVarInfo(false)), 
									(new DBOutputVarInfo(false)), 
									(new DBOutputVarInfo(false)), 
									(new DBOutputVarInfo(false)), 
									(new DBOutputVarInfo(false)), 
									(new DBOutputVarInfo(false)), 
									(new DBOutputVarInfo(false)), 
									(new DBOutputVarInfo(false)), 
									(new DBOutputVarInfo(false))}, DBFetchDirection.Next),
									new PBDataType[]
									{	PBDataType.String_type,
										PBDataType.String_type,
										PBDataType.String_type,
										PBDataType.String_type,
										PBDataType.String_type,
										PBDataType.String_type,
										PBDataType.String_type,
										PBDataType.String_type,
										PBDataType.String_type,
										PBDataType.String_type,
										PBDataType.String_type,
										PBDataType.String_type,
										PBDataType.String_type,
										PBDataType.String_type,
										PBDataType.String_type,
										PBDataType.String_type,
										PBDataType.String_type,
										PBDataType.String_type,
										PBDataType.String_type,
										PBDataType.String_type,
										PBDataType.String_type,
										PBDataType.String_type
									},
									lv_fetch);
				l_kw = (PBString)lv_fetch[0];
				l_svc = (PBString)lv_fetch[1];
				l_req = (PBString)lv_fetch[2];
				l_func = (PBString)lv_fetch[3];
				l_serv = (PBString)lv_fetch[4];
				l_req_name = (PBString)lv_fetch[5];
				l_func_name = (PBString)lv_fetch[6];
				l_svc_act_ind = (PBString)lv_fetch[7];
				l_req_act_ind = (PBString)lv_fetch[8];
				l_fun_act_ind = (PBString)lv_fetch[9];
				l_svc_reg = (PBString)lv_fetch[10];
				l_req_reg = (PBString)lv_fetch[11];
				l_req_need_func = (PBString)lv_fetch[12];
				l_req_prior = (PBString)lv_fetch[13];
				l_fun_prior = (PBString)lv_fetch[14];
				l_svc_auto_help = (PBString)lv_fetch[15];
				l_req_auto_help = (PBString)lv_fetch[16];
				l_fnc_auto_help = (PBString)lv_fetch[17];
				l_req_name_type = (PBString)lv_fetch[18];
				l_fnc_name_type = (PBString)lv_fetch[19];
				l_req_cnt = (PBString)lv_fetch[20];
				l_fnc_cnt = (PBString)lv_fetch[21];
				// On a failed or exhausted fetch the unpacked values are ignored, and the while
				// test then ends the loop.
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)))
				{
					// Nulls from the outer joins are replaced before the skip test. Codes, names
					// and active flags become "", while the auto-help and count flags become "N".
					// The comparisons below then see definite values.
					if ((bool)PBSystemFunctions.IsNull(l_svc)) { l_svc = new PBString(""); }
					if ((bool)PBSystemFunctions.IsNull(l_req)) { l_req = new PBString(""); }
					if ((bool)PBSystemFunctions.IsNull(l_func)) { l_func = new PBString(""); }
					if ((bool)PBSystemFunctions.IsNull(l_serv)) { l_serv = new PBString(""); }
					if ((bool)PBSystemFunctions.IsNull(l_req_name)) { l_req_name = new PBString(""); }
					if ((bool)PBSystemFunctions.IsNull(l_func_name)) { l_func_name = new PBString(""); }
					if ((bool)PBSystemFunctions.IsNull(l_svc_act_ind)) { l_svc_act_ind = new PBString(""); }
					if ((bool)PBSystemFunctions.IsNull(l_req_act_ind)) { l_req_act_ind = new PBString(""); }
					if ((bool)PBSystemFunctions.IsNull(l_fun_act_ind)) { l_fun_act_ind = new PBString(""); }
					if ((bool)PBSystemFunctions.IsNull(l_svc_reg)) { l_svc_reg = new PBString(""); }
					if ((bool)PBSystemFunctions.IsNull(l_req_reg)) { l_req_reg = new PBString(""); }
					if ((bool)PBSystemFunctions.IsNull(l_req_need_func)) { l_req_need_func = new PBString(""); }
					if ((bool)PBSystemFunctions.IsNull(l_req_prior)) { l_req_prior = new PBString(""); }
					if ((bool)PBSystemFunctions.IsNull(l_fun_prior)) { l_fun_prior = new PBString(""); }
					if ((bool)PBSystemFunctions.IsNull(l_svc_auto_help)) { l_svc_auto_help = new PBString("N"); }
					if ((bool)PBSystemFunctions.IsNull(l_req_auto_help)) { l_req_auto_help = new PBString("N"); }
					if ((bool)PBSystemFunctions.IsNull(l_fnc_auto_help)) { l_fnc_auto_help = new PBString("N"); }
					if ((bool)PBSystemFunctions.IsNull(l_req_name_type)) { l_req_name_type = new PBString(""); }
					if ((bool)PBSystemFunctions.IsNull(l_fnc_name_type)) { l_fnc_name_type = new PBString(""); }
					if ((bool)PBSystemFunctions.IsNull(l_req_cnt)) { l_req_cnt = new PBString("N"); }
					if ((bool)PBSystemFunctions.IsNull(l_fnc_cnt)) { l_fnc_cnt = new PBString("N"); }
					// A hit is skipped if any of these hold: a service code is present but its
					// active flag is not "Y"; a request code is present but its flag is not "Y"; a
					// function code is present and its flag is exactly "N", so a blank function
					// flag still passes; the caller's group is excluded and the request or function
					// is count-only; or the request needs a function but the function code is
					// blank after trimming. Because the joins are outer, a code with no matching
					// type row has a blank active flag and is therefore skipped.
					if ((bool)!((l_svc != new PBString("") & l_svc_act_ind != new PBString("Y")) |
							(l_req != new PBString("") & l_req_act_ind != new PBString("Y")) |
							(l_func != new PBString("") & l_fun_act_ind == new PBString("N")) |
							(l_exclude_grp == new PBString("Y") & l_svc_reg == new PBString("Y")) |
							(l_exclude_grp == new PBString("Y") & l_req_reg == new PBString("Y")) |
							(l_req_need_func == new PBString("Y") & PBSystemFunctions.Trim(l_func) == new PBString(""))))
					{
						// Example: if r.name_type is null it becomes "" above, and here it takes
						// the sr_parameters value in l_temp. A non-blank name type is kept.
						if ((bool)(l_req_name_type == new PBString("")))
						{
							l_req_name_type = l_temp;
						}
						if ((bool)(l_fnc_name_type == new PBString("")))
						{
							l_fnc_name_type = l_temp;
						}
						st_result_detail.keyword = l_kw;
						st_result_detail.service_code = l_svc;
						st_result_detail.request_code = l_req;
						st_result_detail.function_code = l_func;
						st_result_detail.service_name = l_serv;
						st_result_detail.request_name = l_req_name;
						st_result_detail.function_name = l_func_name;
						st_result_detail.request_need_func = l_req_need_func;
						st_result_detail.request_priority = l_req_prior;
						st_result_detail.function_priority= l_fun_prior;
						st_result_detail.service_auto_help = l_svc_auto_help;
						st_result_detail.request_auto_help =l_req_auto_help;
						st_result_detail.function_auto_help = l_fnc_auto_help;
						st_result_detail.request_name_type  = l_req_name_type;
						st_result_detail.function_name_type  = l_fnc_name_type;
						st_result_detail.request_count_ind = l_req_cnt;
						st_result_detail.function_count_ind = l_fnc_cnt;
						// l_hit_count starts from its initial value, so the n-th kept row raises
						// it to n. The array is extended to that size and slot n receives PBClone
						// of st_result_detail. That one object is reused for every row.
						l_hit_count = l_hit_count + new PBLong(1);
						st_result_list.keyword_result[st_result_list.keyword_result.Extend((int)l_hit_count)] = (c__keyword_result_details)PBSystemFunctions.PBClone(st_result_detail);
					}
				}
			} while ((bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(0)));
			PBSQL.Close(PBSession.CurrentSession.rtthis, curs_x);
			// The counter is reused as a 1-based index over the hits gathered above, up to the
			// array's upper bound. With no hits, the loop body never runs.
			l_hit_count = new PBLong(1);
			for (;(bool)(l_hit_count <= PBSystemFunctions.UpperBound(st_result_list.keyword_result));l_hit_count += new PBLong(1))
			{
				// Example: a request code of "", " " or "ALL" is reported as request "ALL" with
				// name "ALL". Any other code is passed on with its own name, and these values feed
				// both the notify lookup and the help lookup.
				if ((bool)(((c__keyword_result_details)st_result_list.keyword_result[l_hit_count]).request_code == new PBString("") | ((c__keyword_result_details)st_result_list.keyword_result[l_hit_count]).request_code == new PBString("ALL") |
					((c__keyword_result_details)st_result_list.keyword_result[l_hit_count]).request_code == new PBString(" ")))
				{
					l_request = new PBString("ALL");
					l_request_name = new PBString("ALL");
				}
				else
				{
					l_request = ((c__keyword_result_details)st_result_list.keyword_result[l_hit_count]).request_code;
					l_request_name = ((c__keyword_result_details)st_result_list.keyword_result[l_hit_count]).request_name;
				}
				if ((bool)(((c__keyword_result_details)st_result_list.keyword_result[l_hit_count]).function_code == new PBString("") | ((c__keyword_result_details)st_result_list.keyword_result[l_hit_count]).function_code == new PBString("ALL") |
					((c__keyword_result_details)st_result_list.keyword_result[l_hit_count]).function_code == new PBString(" ")))
				{
					// For a function code of "", " " or "ALL", the notify lookup matches
					// function_code = '' in the SQL text. l_function is still "ALL", which is what
					// goes to the help functions below.
					l_function = new PBString("ALL");
					l_function_name = new PBString("ALL");
					l_rt_agent = new PBString("");
					l_rt_cust = new PBString("");
					l_notic = new PBString("N");
					lv_out = new IPBValue[] { l_rt_agent, l_rt_cust };
					PBSQL.Select(PBSession.CurrentSession.rtthis,
									new DBStatement(new DBStatement(new string[] {@"select oi_email_ind,oi_sms_ind " +
														@"    from sr_notify_cust " +
														@"   where service_code = ",
														@"    and request_code = ",
														@"    and function_code = '' "},
														new IPBValue[] { ((c__keyword_result_details)st_result_list.keyword_result[l_hit_count]).service_code, l_request }),
													new DBOutputVarInfo[] {(new DBOutputVarInfo(false)),
																		(new DBOutputVarInfo(false))}),
									new IPBValue[] { ((c__keyword_result_details)st_result_list.keyword_result[l_hit_count]).service_code, l_request },
									lv_out,
									new PBDataType[] {PBDataType.String_type, PBDataType.String_type},
									c__traveller.GetCurrentApplication().sqlca);
					l_rt_agent = (PBString)lv_out[0];
					l_rt_cust = (PBString)lv_out[1];
				}
				else
				{
					// For a specific function, its code is passed as the third bind value of the
					// notify query and to the help lookup.
					l_function = ((c__keyword_result_details)st_result_list.keyword_result[l_hit_count]).function_code;
					l_function_name = ((c__keyword_result_details)st_result_list.keyword_result[l_hit_count]).function_name;
					l_rt_agent = new PBString("");
					l_rt_cust = new PBString("");
					l_notic = new PBString("N");
					lv_out = new IPBValue[] { l_rt_agent, l_rt_cust };
					PBSQL.Select(PBSession.CurrentSession.rtthis,
									new DBStatement(new DBStatement(new string[] {@"select oi_email_ind,oi_sms_ind " +
														@"    from sr_notify_cust " +
														@"   where service_code = ",
														@"    and request_code = ",
														@"    and function_code = ",
														@" "},
														new IPBValue[] { ((c__keyword_result_details)st_result_list.keyword_result[l_hit_count]).service_code, l_request, l_function }),
													new DBOutputVarInfo[] {(new DBOutputVarInfo(false)),
																		(new DBOutputVarInfo(false))}),
									new IPBValue[] { ((c__keyword_result_details)st_result_list.keyword_result[l_hit_count]).service_code, l_request, l_function },
									lv_out,
									new PBDataType[] {PBDataType.String_type, PBDataType.String_type},
									c__traveller.GetCurrentApplication().sqlca);
					l_rt_agent = (PBString)lv_out[0];
					l_rt_cust = (PBString)lv_out[1];
				}
				// Null or empty indicators, for example when no sr_notify_cust row matched, are
				// treated as "N".
				if ((bool)(PBSystemFunctions.IsNull(l_rt_agent) | l_rt_agent == new PBString("")))
				{
					l_rt_agent = new PBString("N");
				}
				if ((bool)(PBSystemFunctions.IsNull(l_rt_cust) | l_rt_cust == new PBString("")))
				{
					l_rt_cust = new PBString("N");
				}
				// Example: email indicator "N" and SMS indicator "Y" give customer_notify "Y".
				// Only "N" for both, after the defaults above, gives "N".
				if ((bool)(l_rt_agent == new PBString("Y") | l_rt_cust == new PBString("Y")))
				{
					l_notic = new PBString("Y");
				}
				else
				{
					l_notic = new PBString("N");
				}
				((c__keyword_result_details)st_result_list.keyword_result[st_result_list.keyword_result.Extend((int)l_hit_count)]).customer_notify = l_notic;
				//
				if ((bool)(l_request_name == new PBString("ALL") & l_function_name == new PBString("ALL")))
				{
					// f_rs_get_prov_help is called only when both the request name and the
					// function name equal "ALL". Every other entry gets its text from
					// f_rs_get_help_text. The text is stored after passing through
					// f_encode_base64_string.
					st_rs_help = (c__st_rs_help_ret)PBSystemFunctions.PBClone(c__f_rs_get_prov_help.f_rs_get_prov_help(((c__keyword_result_details)st_result_list.keyword_result[l_hit_count]).service_code, l_request, l_function));
					l_help = st_rs_help.s_help_text;
					l_doc = st_rs_help.s_doc_name;
				}
				else
				{
					st_rs_help = (c__st_rs_help_ret)PBSystemFunctions.PBClone(c__f_rs_get_help_text.f_rs_get_help_text(((c__keyword_result_details)st_result_list.keyword_result[l_hit_count]).service_code, l_request, l_function));
					l_help = st_rs_help.s_help_text;
					l_doc = st_rs_help.s_doc_name;
				}
				((c__keyword_result_details)st_result_list.keyword_result[st_result_list.keyword_result.Extend((int)l_hit_count)]).help_text = c__f_encode_base64_string.f_encode_base64_string(l_help);
			}    // end of for
		}
		//
		start_pos = PBSystemFunctions.Pos(l_res, new PBString("database"));
		// Pos returns 0 when "database" does not occur in the login message. In that case the
		// connection is stopped; when the message does contain it, Stop is not called.
		if ((bool)(start_pos == new PBLong(0)))
		{
			PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		//
		return st_result_list;
	}
	#endregion public functions
} // end of class
