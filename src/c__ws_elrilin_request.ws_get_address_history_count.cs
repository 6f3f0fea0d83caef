/*
 * Answers a web-service request for how many service requests are recorded against a street
 * address, after first checking the caller's login. A rejected login returns only the status and
 * message from the login check. Otherwise the code reads site and parameter settings and looks up
 * every address id matching the given house number, suffix, street, type and locality. It joins
 * those ids into a comma list, which feeds a dynamic count of requests inside a configurable
 * period (or still open). If that count is above zero, a second count is narrowed to open requests
 * with the caller's service, request and function codes, which of_sql_literal prepares for
 * embedding in the SQL text.
 */
using System;
using System.Linq;
using Sybase.PowerBuilder;

public partial class c__ws_elrilin_request: Sybase.PowerBuilder.PBNonVisualObject
{
	/// <summary>
	/// Always returns a new address history list object. On the validated path it fills total_count
	/// and auto_show_count; on the rejected path it fills only ws_status and ws_message. The
	/// address parts are bound into the address lookup as values, while the three codes are quoted
	/// into the text of the per-service count.
	/// </summary>
	[Sybase.PowerBuilder.PBFunction("ws_get_address_history_count", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual c__address_history_list ws_get_address_history_count(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, Sybase.PowerBuilder.PBString service_code, Sybase.PowerBuilder.PBString request_code, Sybase.PowerBuilder.PBString function_code, Sybase.PowerBuilder.PBString house_no, Sybase.PowerBuilder.PBString house_suffix, Sybase.PowerBuilder.PBString street_name, Sybase.PowerBuilder.PBString street_type, Sybase.PowerBuilder.PBString locality)
	{
		PBLong ll_status=PBLong.DefaultValue;
		PBLong ll_count=PBLong.DefaultValue;
		PBLong ll_limit=PBLong.DefaultValue;
		PBLong ll_days=PBLong.DefaultValue;
		PBLong ll_new=PBLong.DefaultValue;
		PBLong ll_total=PBLong.DefaultValue;
		// Unbounded array that grows as each fetched address id is stored; its upper bound later
		// serves as the number of matched addresses.
		PBUnboundedLongArray ll_addr=new PBUnboundedLongArray();
		PBLong ll_address_id=PBLong.DefaultValue;
		PBString ls_ws_message=PBString.DefaultValue;
		PBString ls_service_code=PBString.DefaultValue;
		PBString ls_request_code=PBString.DefaultValue;
		PBString ls_function_code=PBString.DefaultValue;
		PBString ls_service_value=PBString.DefaultValue;
		PBString ls_request_value=PBString.DefaultValue;
		PBString ls_function_value=PBString.DefaultValue;
		PBString ls_addr_list=PBString.DefaultValue;
		PBString ls_sql=PBString.DefaultValue;
		PBString ls_ntype=PBString.DefaultValue;
		PBString ls_ltype=PBString.DefaultValue;
		PBString ls_atype=PBString.DefaultValue;
		PBString ls_open_closed=PBString.DefaultValue;
		PBString ls_history_addr_type=PBString.DefaultValue;
		PBBoolean lb_date_null=PBBoolean.DefaultValue;
		PBDate ld_today=PBDate.DefaultValue;
		PBDate ld_check_date=PBDate.DefaultValue;
		PBTransaction lt_tran=null;
		// Created before the login check so every path, including a rejected login, returns a
		// non-null object.
		c__address_history_list lc_address_history_list=(c__address_history_list)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__address_history_list));
		c__login_result lc_login_result=(c__login_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		Sybase.PowerBuilder.DB.DBCursor c1=null;
		Sybase.PowerBuilder.DB.DBCursor my_cursor=null;
		Sybase.PowerBuilder.DB.DBCursor my_cursor2=null;
		// The login result is cloned before its fields are read. lb_date_null holds the validated
		// flag despite its name, and ll_status takes the login status whichever way the check
		// went.
		lc_login_result=(c__login_result)PBSystemFunctions.PBClone((PBPowerObject)c__f_check_login.f_check_login(user_id, password));
		lb_date_null=lc_login_result.validated;
		ll_status=lc_login_result.ws_status;
		// A rejected login skips all database work and returns just the login status and message.
		if((bool)(lb_date_null == new Sybase.PowerBuilder.PBBoolean(false)))
		{
			ls_ws_message=lc_login_result.ws_message;
			lc_address_history_list.ws_status=ll_status;
			lc_address_history_list.ws_message=ls_ws_message;
		}
		else
		{
			// A separate transaction object is built from the application's sqlca connection
			// settings and started here, and it is stopped just before the validated branch ends.
			// The queries below still run through sqlca and sqlsa.
			lt_tran=(Sybase.PowerBuilder.PBTransaction)(CreateInstance(typeof(Sybase.PowerBuilder.PBTransaction)));
			lt_tran.Database=c__traveller.GetCurrentApplication().sqlca.Database;
			lt_tran.LogID=c__traveller.GetCurrentApplication().sqlca.LogID;
			lt_tran.LogPass=c__traveller.GetCurrentApplication().sqlca.LogPass;
			lt_tran.DBParm=c__traveller.GetCurrentApplication().sqlca.DBParm;
			Sybase.PowerBuilder.DB.PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lt_tran, (bool)c__traveller.GetCurrentApplication().FreeDBLibraries);
			// The SYSTEMTYPE setting (default "S") becomes the system_code key for the site setup
			// lookup.
			ls_service_code=c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("APPLICATION"), new Sybase.PowerBuilder.PBString("SYSTEMTYPE"), new Sybase.PowerBuilder.PBString("S"));
			// Both dates start null and are only given values when a positive day window is
			// configured.
			ld_today.SetNull();
			ld_check_date.SetNull();
			{
				// PBSQL.Select writes its outputs into this array rather than into the locals, so
				// each value has to be copied back after the call.
				IPBValue[] ipbvalueModifiedArg0 = new IPBValue[]
				{
					ls_request_code,
					ls_function_code
				};
				// Reads t_entity and t_actn from the sr_site_setup row whose system_code equals
				// the bound value into ls_request_code and ls_function_code.
				Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(
											new string[]
												{
													"select t_entity,t_actn     from sr_site_setup    where system_code = ", 
													" "
												}, 
											new Sybase.PowerBuilder.IPBValue[]
											{
												ls_service_code
											}), 
											new Sybase.PowerBuilder.DB.DBOutputVarInfo[]
												{
													new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
													new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
												}), new IPBValue[]
						{
							ls_service_code
						}, 
							ipbvalueModifiedArg0, new PBDataType[]
					{
						PBDataType.String,
						PBDataType.String
					}, c__traveller.GetCurrentApplication().sqlca);
				// Copying back is required; without it the locals would keep their defaults.
				ls_request_code=(PBString)(ipbvalueModifiedArg0[0]);
				ls_function_code=(PBString)(ipbvalueModifiedArg0[1]);
			}
			{
				IPBValue[] ipbvalueModifiedArg1 = new IPBValue[]
				{
					ls_ntype,
					ls_ltype,
					ls_atype
				};
				// This select has no where clause and no input values, so it takes the address
				// type codes from whatever row sr_parameters returns.
				Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(
							new string[]
												{
													"select wb_ntype,wb_ltype,wb_atype     from sr_parameters "
												}, 
												(Sybase.PowerBuilder.IPBValue[])null), 
												new Sybase.PowerBuilder.DB.DBOutputVarInfo[]
												{
													new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
													new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
													new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
												}), (Sybase.PowerBuilder.IPBValue[])null, ipbvalueModifiedArg1, new PBDataType[]
					{
						PBDataType.String,
						PBDataType.String,
						PBDataType.String
					}, c__traveller.GetCurrentApplication().sqlca);
				// ls_ltype is used when HistoryAddrType is "L" and ls_atype when it is "C".
				ls_ntype=(PBString)(ipbvalueModifiedArg1[0]);
				ls_ltype=(PBString)(ipbvalueModifiedArg1[1]);
				ls_atype=(PBString)(ipbvalueModifiedArg1[2]);
			}
			// HistorySearchOpenClosed (default "0") chooses between a date window and open-only
			// counting. HistoryAddrType (default "B") chooses the address type filter for both
			// counts.
			ls_open_closed=c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("application"), new Sybase.PowerBuilder.PBString("HistorySearchOpenClosed"), new Sybase.PowerBuilder.PBString("0"));
			ls_history_addr_type=c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("Application"), new Sybase.PowerBuilder.PBString("HistoryAddrType"), new Sybase.PowerBuilder.PBString("B"));
			// The five address parts are bound as values rather than pasted into the text. Street,
			// type and locality compare case-insensitively because upper is applied on both sides,
			// while house number and suffix must match exactly.
			c1=new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[]
			{
				"select address_id from sr_new_address    where house_number = ",
				"    and house_no_suffix = ",
				"    and upper (street_name)= upper (",
				")   and upper (type_name)= upper (",
				")   and upper (locality_name)= upper (",
				")"
			}, 
					new Sybase.PowerBuilder.IPBValue[]
			{
				house_no,
				house_suffix,
				street_name,
				street_type,
				locality
			}, c__traveller.GetCurrentApplication().sqlca);
			if(c1 == null)
			{
				c1=new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[]
				{
					"select address_id from sr_new_address    where house_number = ",
					"    and house_no_suffix = ",
					"    and upper (street_name)= upper (",
					")   and upper (type_name)= upper (",
					")   and upper (locality_name)= upper (",
					")"
				}, new Sybase.PowerBuilder.IPBValue[]
				{
					house_no,
					house_suffix,
					street_name,
					street_type,
					locality
				}, c__traveller.GetCurrentApplication().sqlca);
			}
			// Opening runs the address query; the loop below then fetches one address_id per pass.
			Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c1);
			// A do-while is needed so the first fetch happens before SQLCode is tested. The loop
			// ends on the first nonzero SQLCode, whether that is end of rows or an error.
			do
			{
				{
					IPBValue[] ipbvalueModifiedArg2 = new IPBValue[]
					{
						ll_address_id
					};
					Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c1, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]
					{
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
					}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new PBDataType[]
					{
						PBDataType.Long
					}, ipbvalueModifiedArg2);
					ll_address_id=(PBLong)(ipbvalueModifiedArg2[0]);
				}
				// Only a successful fetch is stored, so the final end-of-rows fetch never adds a
				// stale id.
				if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0)))
				{
					ll_count++;
					// ll_count is incremented before the store, so ids land at positions 1, 2, 3
					// and the upper bound equals the number of matches.
					ll_addr[ll_addr.Extend((int)(ll_count))]=ll_address_id;
				}
			}
			while((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0)));
			// The address cursor is closed before the dynamic cursors are opened on the same
			// connection.
			Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c1);
			// Builds the IN list; for ids 12, 40 and 7 it yields "12, 40, 7".
			if((bool)(PBSystemFunctions.UpperBound((PBAny)(PBArray)ll_addr) > new Sybase.PowerBuilder.PBInt(0)))
			{
				// ll_count is reused here as the 1-based loop index up to the array's upper bound.
				ll_count=new Sybase.PowerBuilder.PBInt(1);
				while((bool)(ll_count <= PBSystemFunctions.UpperBound((PBAny)(PBArray)ll_addr)))
				{
					ll_address_id=(PBLong)(ll_addr[ll_count]);
					if((bool)(ll_count == new Sybase.PowerBuilder.PBInt(1)))
					{
						// The first id is written without a leading separator; every later id is
						// appended after ", ".
						ls_addr_list=PBSystemFunctions.String((PBAny)(ll_address_id));
					}
					else
					{
						ls_addr_list=ls_addr_list + new Sybase.PowerBuilder.PBString(", ") + PBSystemFunctions.String((PBAny)(ll_address_id));
					}
					ll_count += new Sybase.PowerBuilder.PBInt(1);
				}
			}
			// When no address matched, both counts are skipped and the returned counts keep their
			// declared defaults.
			if((bool)(PBSystemFunctions.UpperBound((PBAny)(PBArray)ll_addr) > new Sybase.PowerBuilder.PBInt(0)))
			{
				// A window is used only when the setting is numeric and above zero. A value such
				// as "abc", or the default "0", falls through to the open-only queries.
				if((bool)(PBSystemFunctions.IsNumber(ls_open_closed) & PBSystemFunctions.Long((PBAny)(ls_open_closed)) > new Sybase.PowerBuilder.PBInt(0)))
				{
					ll_days=PBSystemFunctions.Long((PBAny)(ls_open_closed));
					// The setting counts 30-day blocks. For "3", ll_new is 90 and the check date
					// is today minus 90 days; both date bounds are inclusive.
					ll_new=ll_days * new Sybase.PowerBuilder.PBInt(30);
					ld_today=PBSystemFunctions.Today();
					ld_check_date=PBSystemFunctions.RelativeDate(ld_today, (PBInt)(-ll_new));
					// Type "L" limits the count to wb_ltype address rows and "C" limits it to
					// wb_atype rows. Any other value, including the default "B", counts every
					// address type.
					if((bool)(ls_history_addr_type == new Sybase.PowerBuilder.PBString("L")))
					{
						// Dates are written as quoted yyyy-mm-dd text, and the address list goes
						// in unquoted because it holds only numbers.
						ls_sql=new Sybase.PowerBuilder.PBString("select count (sr_requests.request_id) from sr_requests, sr_req_addrs where sr_requests.request_id = sr_req_addrs.request_id ") + new Sybase.PowerBuilder.PBString("and sr_requests.request_date >= '") + PBSystemFunctions.String((PBAny)(ld_check_date), new Sybase.PowerBuilder.PBString("yyyy-mm-dd")) + new Sybase.PowerBuilder.PBString("' ") + new Sybase.PowerBuilder.PBString("and sr_requests.request_date <= '") + PBSystemFunctions.String((PBAny)(ld_today), new Sybase.PowerBuilder.PBString("yyyy-mm-dd")) + new Sybase.PowerBuilder.PBString("' ") + new Sybase.PowerBuilder.PBString("and sr_req_addrs.address_id in (") + ls_addr_list + new Sybase.PowerBuilder.PBString(") ") + new Sybase.PowerBuilder.PBString("and sr_req_addrs.address_type = '") + ls_ltype + new Sybase.PowerBuilder.PBString("'");
					} 
					else
					{
						if((bool)(ls_history_addr_type == new Sybase.PowerBuilder.PBString("C")))
						{
							ls_sql=new Sybase.PowerBuilder.PBString("select count (sr_requests.request_id) from sr_requests, sr_req_addrs where sr_requests.request_id = sr_req_addrs.request_id ") + new Sybase.PowerBuilder.PBString("and sr_requests.request_date >= '") + PBSystemFunctions.String((PBAny)(ld_check_date), new Sybase.PowerBuilder.PBString("yyyy-mm-dd")) + new Sybase.PowerBuilder.PBString("' ") + new Sybase.PowerBuilder.PBString("and sr_requests.request_date <= '") + PBSystemFunctions.String((PBAny)(ld_today), new Sybase.PowerBuilder.PBString("yyyy-mm-dd")) + new Sybase.PowerBuilder.PBString("' ") + new Sybase.PowerBuilder.PBString("and sr_req_addrs.address_id in (") + ls_addr_list + new Sybase.PowerBuilder.PBString(") ") + new Sybase.PowerBuilder.PBString("and sr_req_addrs.address_type = '") + ls_atype + new Sybase.PowerBuilder.PBString("'");
						}
						else
						{
							ls_sql=new Sybase.PowerBuilder.PBString("select count (sr_requests.request_id) from sr_requests, sr_req_addrs where sr_requests.request_id = sr_req_addrs.request_id ") + new Sybase.PowerBuilder.PBString("and sr_requests.request_date >= '") + PBSystemFunctions.String((PBAny)(ld_check_date), new Sybase.PowerBuilder.PBString("yyyy-mm-dd")) + new Sybase.PowerBuilder.PBString("' ") + new Sybase.PowerBuilder.PBString("and sr_requests.request_date <= '") + PBSystemFunctions.String((PBAny)(ld_today), new Sybase.PowerBuilder.PBString("yyyy-mm-dd")) + new Sybase.PowerBuilder.PBString("' ") + new Sybase.PowerBuilder.PBString("and sr_req_addrs.address_id in (") + ls_addr_list + new Sybase.PowerBuilder.PBString(") ");
						}
					}
				}
				else
				{
					// Without a window there is no date limit: only requests whose finalised_ind
					// is 'N' are counted, with the same address type choice as above.
					if((bool)(ls_history_addr_type == new Sybase.PowerBuilder.PBString("L")))
					{
						ls_sql=new Sybase.PowerBuilder.PBString("select count (sr_requests.request_id) from sr_requests, sr_req_addrs where sr_requests.request_id = sr_req_addrs.request_id ") + new Sybase.PowerBuilder.PBString(" and sr_requests.finalised_ind = 'N' ") + new Sybase.PowerBuilder.PBString("and sr_req_addrs.address_id in (") + ls_addr_list + new Sybase.PowerBuilder.PBString(") ") + new Sybase.PowerBuilder.PBString("and sr_req_addrs.address_type = '") + ls_ltype + new Sybase.PowerBuilder.PBString("'");
					} 
					else
					{
						if((bool)(ls_history_addr_type == new Sybase.PowerBuilder.PBString("C")))
						{
							ls_sql=new Sybase.PowerBuilder.PBString("select count (sr_requests.request_id) from sr_requests, sr_req_addrs where sr_requests.request_id = sr_req_addrs.request_id ") + new Sybase.PowerBuilder.PBString(" and sr_requests.finalised_ind = 'N' ") + new Sybase.PowerBuilder.PBString("and sr_req_addrs.address_id in (") + ls_addr_list + new Sybase.PowerBuilder.PBString(") ") + new Sybase.PowerBuilder.PBString("and sr_req_addrs.address_type = '") + ls_atype + new Sybase.PowerBuilder.PBString("'");
						}
						else
						{
							ls_sql=new Sybase.PowerBuilder.PBString("select count (sr_requests.request_id) from sr_requests, sr_req_addrs where sr_requests.request_id = sr_req_addrs.request_id ") + new Sybase.PowerBuilder.PBString(" and sr_requests.finalised_ind = 'N' ") + new Sybase.PowerBuilder.PBString("and sr_req_addrs.address_id in (") + ls_addr_list + new Sybase.PowerBuilder.PBString(") ");
						}
					}
				}
				// Dynamic cursor over sqlsa. The order is declare, prepare the SQL text into
				// sqlsa, then open; the prepare must come before the open.
				my_cursor=new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_my_cursor", c__traveller.GetCurrentApplication().sqlsa);
				Sybase.PowerBuilder.DB.PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, c__traveller.GetCurrentApplication().sqlca);
				if(my_cursor == null)
				{
					my_cursor=new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_my_cursor", c__traveller.GetCurrentApplication().sqlsa);
				}
				// The count query returns a single row, so one fetch reads it into ll_total.
				Sybase.PowerBuilder.DB.PBSQL.OpenDynamically3(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, my_cursor, new Sybase.PowerBuilder.DB.DBStatement("__DBVARPrefix_my_cursor"), (Sybase.PowerBuilder.IPBValue[])null);
				{
					IPBValue[] ipbvalueModifiedArg3 = new IPBValue[]
					{
						ll_total
					};
					Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, my_cursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]
					{
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
					}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new PBDataType[]
					{
						PBDataType.Long
					}, ipbvalueModifiedArg3);
					ll_total=(PBLong)(ipbvalueModifiedArg3[0]);
				}
				// Closing here frees sqlsa for the second prepare below.
				Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, my_cursor);
				// The per-service count below runs only when the total is above zero. The auto show
				// count is reset first so that a failed fetch does not leave an earlier value behind.
				if((bool)(ll_total > new Sybase.PowerBuilder.PBInt(0)))
				{
					ll_limit=new Sybase.PowerBuilder.PBInt(0);
					// Each caller-supplied code has its single quotes doubled before it is placed
					// inside quoted SQL text.
					ls_service_value=of_sql_literal(service_code);
					ls_request_value=of_sql_literal(request_code);
					ls_function_value=of_sql_literal(function_code);
					// A null or empty function code matches requests whose function_code is empty,
					// a single space or null. Any other value must match exactly.
					if((bool)(PBSystemFunctions.IsNull((PBAny)(ls_function_value)) | ls_function_value == new Sybase.PowerBuilder.PBString("")))
					{
						// This second count always requires finalised_ind 'N', whatever the window
						// setting, and applies the same address type choice as the total.
						if((bool)(ls_history_addr_type == new Sybase.PowerBuilder.PBString("L")))
						{
							ls_sql=new Sybase.PowerBuilder.PBString("select count (sr_requests.request_id) from sr_requests, sr_req_addrs where sr_requests.request_id = sr_req_addrs.request_id ") + new Sybase.PowerBuilder.PBString(" and sr_requests.finalised_ind = 'N' ") + new Sybase.PowerBuilder.PBString(" and sr_requests.service_code = '") + ls_service_value + new Sybase.PowerBuilder.PBString("' ") + new Sybase.PowerBuilder.PBString(" and sr_requests.request_code = '") + ls_request_value + new Sybase.PowerBuilder.PBString("' ") + new Sybase.PowerBuilder.PBString(" and (sr_requests.function_code = '' or sr_requests.function_code = ' ' or sr_requests.function_code is null) ") + new Sybase.PowerBuilder.PBString("and sr_req_addrs.address_id in (") + ls_addr_list + new Sybase.PowerBuilder.PBString(") ") + new Sybase.PowerBuilder.PBString("and sr_req_addrs.address_type = '") + ls_ltype + new Sybase.PowerBuilder.PBString("'");
						} 
						else
						{
							if((bool)(ls_history_addr_type == new Sybase.PowerBuilder.PBString("C")))
							{
								ls_sql=new Sybase.PowerBuilder.PBString("select count (sr_requests.request_id) from sr_requests, sr_req_addrs where sr_requests.request_id = sr_req_addrs.request_id ") + new Sybase.PowerBuilder.PBString(" and sr_requests.finalised_ind = 'N' ") + new Sybase.PowerBuilder.PBString(" and sr_requests.service_code = '") + ls_service_value + new Sybase.PowerBuilder.PBString("' ") + new Sybase.PowerBuilder.PBString(" and sr_requests.request_code = '") + ls_request_value + new Sybase.PowerBuilder.PBString("' ") + new Sybase.PowerBuilder.PBString(" and (sr_requests.function_code = '' or sr_requests.function_code = ' ' or sr_requests.function_code is null) ") + new Sybase.PowerBuilder.PBString("and sr_req_addrs.address_id in (") + ls_addr_list + new Sybase.PowerBuilder.PBString(") ") + new Sybase.PowerBuilder.PBString("and sr_req_addrs.address_type = '") + ls_atype + new Sybase.PowerBuilder.PBString("'");
							}
							else
							{
								ls_sql=new Sybase.PowerBuilder.PBString("select count (sr_requests.request_id) from sr_requests, sr_req_addrs where sr_requests.request_id = sr_req_addrs.request_id ") + new Sybase.PowerBuilder.PBString(" and sr_requests.finalised_ind = 'N' ") + new Sybase.PowerBuilder.PBString(" and sr_requests.service_code = '") + ls_service_value + new Sybase.PowerBuilder.PBString("' ") + new Sybase.PowerBuilder.PBString(" and sr_requests.request_code = '") + ls_request_value + new Sybase.PowerBuilder.PBString("' ") + new Sybase.PowerBuilder.PBString(" and (sr_requests.function_code = '' or sr_requests.function_code = ' ' or sr_requests.function_code is null) ") + new Sybase.PowerBuilder.PBString("and sr_req_addrs.address_id in (") + ls_addr_list + new Sybase.PowerBuilder.PBString(") ");
							}
						}
					}
					else
					{
						if((bool)(ls_history_addr_type == new Sybase.PowerBuilder.PBString("L")))
						{
							ls_sql=new Sybase.PowerBuilder.PBString("select count (sr_requests.request_id) from sr_requests, sr_req_addrs where sr_requests.request_id = sr_req_addrs.request_id ") + new Sybase.PowerBuilder.PBString(" and sr_requests.finalised_ind = 'N' ") + new Sybase.PowerBuilder.PBString(" and sr_requests.service_code = '") + ls_service_value + new Sybase.PowerBuilder.PBString("' ") + new Sybase.PowerBuilder.PBString(" and sr_requests.request_code = '") + ls_request_value + new Sybase.PowerBuilder.PBString("' ") + new Sybase.PowerBuilder.PBString(" and (sr_requests.function_code = '") + ls_function_value + new Sybase.PowerBuilder.PBString("') ") + new Sybase.PowerBuilder.PBString("and sr_req_addrs.address_id in (") + ls_addr_list + new Sybase.PowerBuilder.PBString(") ") + new Sybase.PowerBuilder.PBString("and sr_req_addrs.address_type = '") + ls_ltype + new Sybase.PowerBuilder.PBString("'");
						} 
						else
						{
							if((bool)(ls_history_addr_type == new Sybase.PowerBuilder.PBString("C")))
							{
								ls_sql=new Sybase.PowerBuilder.PBString("select count (sr_requests.request_id) from sr_requests, sr_req_addrs where sr_requests.request_id = sr_req_addrs.request_id ") + new Sybase.PowerBuilder.PBString(" and sr_requests.finalised_ind = 'N' ") + new Sybase.PowerBuilder.PBString(" and sr_requests.service_code = '") + ls_service_value + new Sybase.PowerBuilder.PBString("' ") + new Sybase.PowerBuilder.PBString(" and sr_requests.request_code = '") + ls_request_value + new Sybase.PowerBuilder.PBString("' ") + new Sybase.PowerBuilder.PBString(" and (sr_requests.function_code = '") + ls_function_value + new Sybase.PowerBuilder.PBString("') ") + new Sybase.PowerBuilder.PBString("and sr_req_addrs.address_id in (") + ls_addr_list + new Sybase.PowerBuilder.PBString(") ") + new Sybase.PowerBuilder.PBString("and sr_req_addrs.address_type = '") + ls_atype + new Sybase.PowerBuilder.PBString("'");
							}
							else
							{
								ls_sql=new Sybase.PowerBuilder.PBString("select count (sr_requests.request_id) from sr_requests, sr_req_addrs where sr_requests.request_id = sr_req_addrs.request_id ") + new Sybase.PowerBuilder.PBString(" and sr_requests.finalised_ind = 'N' ") + new Sybase.PowerBuilder.PBString(" and sr_requests.service_code = '") + ls_service_value + new Sybase.PowerBuilder.PBString("' ") + new Sybase.PowerBuilder.PBString(" and sr_requests.request_code = '") + ls_request_value + new Sybase.PowerBuilder.PBString("' ") + new Sybase.PowerBuilder.PBString(" and (sr_requests.function_code = '") + ls_function_value + new Sybase.PowerBuilder.PBString("') ") + new Sybase.PowerBuilder.PBString("and sr_req_addrs.address_id in (") + ls_addr_list + new Sybase.PowerBuilder.PBString(") ");
							}
						}
					}
					// Follows the same declare, prepare, open and single-fetch sequence as the
					// total count, reusing sqlsa.
					my_cursor2=new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_my_cursor2", c__traveller.GetCurrentApplication().sqlsa);
					Sybase.PowerBuilder.DB.PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, c__traveller.GetCurrentApplication().sqlca);
					if(my_cursor2 == null)
					{
						my_cursor2=new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_my_cursor2", c__traveller.GetCurrentApplication().sqlsa);
					}
					Sybase.PowerBuilder.DB.PBSQL.OpenDynamically3(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, my_cursor2, new Sybase.PowerBuilder.DB.DBStatement("__DBVARPrefix_my_cursor2"), (Sybase.PowerBuilder.IPBValue[])null);
					{
						IPBValue[] ipbvalueModifiedArg4 = new IPBValue[]
						{
							ll_limit
						};
						Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, my_cursor2, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]
						{
							new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
						}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new PBDataType[]
						{
							PBDataType.Long
						}, ipbvalueModifiedArg4);
						ll_limit=(PBLong)(ipbvalueModifiedArg4[0]);
					}
					Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, my_cursor2);
				}
			}
			// Both counts are set on the returned object, including when no address matched; in
			// that case they hold their defaults.
			lc_address_history_list.auto_show_count=ll_limit;
			lc_address_history_list.total_count=ll_total;
			// Stops the transaction started at the top of this branch; the rejected-login path
			// never starts it.
			Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lt_tran);
		}
		return lc_address_history_list;
	}

	/// <summary>
	/// Doubles every single quote so the value can sit inside a quoted SQL literal; for example,
	/// it's becomes it''s. A null reference, a PowerBuilder null, or a null inner string is
	/// returned unchanged.
	/// </summary>
	private static Sybase.PowerBuilder.PBString of_sql_literal(Sybase.PowerBuilder.PBString as_value)
	{
		if((object)as_value == null || (bool)PBSystemFunctions.IsNull((PBAny)(as_value)) || as_value.Value == null)
		{
			// Returned as is, so a null function code still reaches the null-or-empty test in the
			// caller.
			return as_value;
		}
		return new Sybase.PowerBuilder.PBString(as_value.Value.Replace("'", "''"));
	}


}
