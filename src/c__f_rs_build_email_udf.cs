/*
 * Builds the UDF section of a service request email and returns it as one string. It first
 * collects field definitions from sr_serv_udf at three scopes: service-wide, request-specific and
 * function-specific. These go into parallel arrays indexed from 1; each value is filled from
 * sr_req_udf, and a dashed "UDF Details" header is written followed by one line per filled field.
 * It then refills the same arrays from sr_act_udf for every action listed in sr_assigned_to for
 * the request, and looks up each field's name at the scope its tag gives. Every query runs on the
 * application's shared sqlca, and each step reads sqlca.SQLCode right after its statement to
 * decide whether a row arrived.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

[PBGroup("f_rs_build_email_udf", PBGroupType.Function, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", (string)null)]
public class c__f_rs_build_email_udf : PBFunction_Object
{
	/// <summary>
	/// Takes the request id plus the service, request and function codes that select the field
	/// definitions. The header is always written, so the result is just the header when no field
	/// ends up with both a name and a value.
	/// </summary>
	[PBFunction("f_rs_build_email_udf", PBModifier.None, PBFunctionType.Event)]
	public static PBString f_rs_build_email_udf(PBLong a_request_id, PBString a_service, PBString a_request, PBString a_function)
	{
		PBLong ll_request_id = PBLong.DefaultValue;
		PBLong ll_sqlcode = PBLong.DefaultValue;
		PBLong ll_count = PBLong.DefaultValue;
		PBLong ll_tot_count = PBLong.DefaultValue;
		PBLong ll_action_id = PBLong.DefaultValue;
		PBUnboundedLongArray pbul_actions = new PBUnboundedLongArray();
		PBUnboundedLongArray pbul_empty = new PBUnboundedLongArray();
		// Action id for each entry of the second pass, kept at the same position as the other
		// arrays so each printed line can name its action.
		PBUnboundedLongArray pbul_ActionIds = new PBUnboundedLongArray();
		PBInt l_UdfNo = PBInt.DefaultValue;
		// pbui_UdfNos, pbui_LevelNos, pbus_DataType, pbus_UDFLevel, pbus_UDFName and
		// pbus_DataValue are parallel: position n in each describes one field, and the first pass
		// appends all six at the same index.
		PBUnboundedIntArray pbui_UdfNos = new PBUnboundedIntArray();
		PBUnboundedIntArray pbui_LevelNos = new PBUnboundedIntArray();
		// Receives order_no from the queries, not a level; that order_no is matched again in the
		// later sr_req_udf and sr_serv_udf lookups.
		PBInt l_LevelNo = PBInt.DefaultValue;
		PBString l_Service = PBString.DefaultValue;
		PBString l_Request = PBString.DefaultValue;
		PBString ls_function = PBString.DefaultValue;
		PBString ls_UDFName = PBString.DefaultValue;
		// Receives udf_type, which is stored per field and used as part of every lookup key.
		PBString lh_PopupType = PBString.DefaultValue;
		PBUnboundedStringArray pbus_DataType = new PBUnboundedStringArray();
		PBUnboundedStringArray pbus_UDFLevel = new PBUnboundedStringArray();
		PBUnboundedStringArray pbus_UDFName = new PBUnboundedStringArray();
		PBUnboundedStringArray pbus_DataValue = new PBUnboundedStringArray();
		PBString lh_udf_level_desc = PBString.DefaultValue;
		PBString ls_DataValue = PBString.DefaultValue;
		PBString ls_mail_body = PBString.DefaultValue;
		PBString crlf = new PBString("\r\n");
		PBString ls_dash_line = new PBString("------------------------------------------------");
		DBCursor ls_cursor;
		DBCursor ls_cursorR;
		DBCursor ls_cursorA;
		// pbus_OutString and pbul_empty are never filled; they exist only as empty sources for
		// AssignFrom when the arrays are cleared before the second pass.
		PBUnboundedStringArray pbus_OutString = new PBUnboundedStringArray();
		DBCursor ls_cursor1;
		DBCursor ls_cursor2;
		// Shared in/out buffer for Fetch and Select: loaded with the current variables before a
		// call, then read back column by column afterwards.
		IPBValue[] lv_values;
		//********************************************************************
		///  Object       : f_rs_build_email_udf
		///  Description  : Build email UDF section
		//********************************************************************
		l_Service = a_service;
		l_Request = a_request;
		ls_function = a_function;
		ll_request_id = a_request_id;
		
		// Service-wide definitions: both request_code and function_code must be '*ALL*'. Only
		// active rows with act_level_ind 'N' and udf_type other than C or E are taken, in order_no
		// order.
		ls_cursor = new DBCursor("__DBVARPrefix_c7", new string[]{"   select udf_no,order_no,udf_name,udf_type    from sr_serv_udf    where service_code = ", "    and request_code = '*ALL*'    and function_code = '*ALL*'    and active_ind = 'Y'    and act_level_ind = 'N'    and udf_type not in ('C','E')   order by order_no asc "}, new IPBValue[] {(PBString)(l_Service)}, c__traveller.GetCurrentApplication().sqlca);
		if(ls_cursor == null) {
			ls_cursor = new DBCursor("__DBVARPrefix_c7", new string[]{"   select udf_no,order_no,udf_name,udf_type    from sr_serv_udf    where service_code = ", "    and request_code = '*ALL*'    and function_code = '*ALL*'    and active_ind = 'Y'    and act_level_ind = 'N'    and udf_type not in ('C','E')   order by order_no asc "}, new IPBValue[] {(PBString)(l_Service)}, c__traveller.GetCurrentApplication().sqlca);
		}
		PBSQL.Open(PBSession.CurrentSession.rtthis, ls_cursor);
		
		// Seeded with 0 so the fetch loop runs at least once; the same reset precedes every later
		// fetch loop.
		ll_sqlcode = (PBLong)(new PBInt(0));
		
		while((bool)(ll_sqlcode == (PBLong)(new PBInt(0)))) {
			// Columns come back in select order (udf_no, order_no, udf_name, udf_type), which is
			// why indexes 0 to 3 are copied into those four variables.
			lv_values = new IPBValue[] {(PBInt)(l_UdfNo), (PBInt)(l_LevelNo), (PBString)(ls_UDFName), (PBString)(lh_PopupType)};
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, ls_cursor, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Int,PBDataType.Int,PBDataType.String,PBDataType.String}, lv_values);
			l_UdfNo = (PBInt)(lv_values[0]);
			l_LevelNo = (PBInt)(lv_values[1]);
			ls_UDFName = (PBString)(lv_values[2]);
			lh_PopupType = (PBString)(lv_values[3]);
			// Any non-zero code, whether end of rows or an error, ends the loop, and the failed
			// fetch adds nothing.
			ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if((bool)(ll_sqlcode == (PBLong)(new PBInt(0)))) {
				ll_tot_count = ll_tot_count + (PBLong)1;
				// ll_tot_count keeps running across all three cursors, so scopes sit back to back.
				// For example, 2 service rows, 1 request row and 3 function rows fill positions
				// 1–2 as S, 3 as R and 4–6 as F.
				pbui_UdfNos[pbui_UdfNos.Extend((int)ll_tot_count)] = (PBInt)(l_UdfNo);
				pbui_LevelNos[pbui_LevelNos.Extend((int)ll_tot_count)] = (PBInt)(l_LevelNo);
				pbus_DataType[pbus_DataType.Extend((int)ll_tot_count)] = (PBString)(lh_PopupType);
				// The scope tag S is later used as udf_level when reading the value from
				// sr_req_udf.
				pbus_UDFLevel[pbus_UDFLevel.Extend((int)ll_tot_count)] = (PBString)(new PBString("S"));
				// The colon is appended here, so the first-pass line reads name and value with no
				// space between them.
				pbus_UDFName[pbus_UDFName.Extend((int)ll_tot_count)] = (PBString)(ls_UDFName + (new PBString(":")));
				// Empty placeholder; the value loop below replaces it only when sr_req_udf has a
				// row.
				pbus_DataValue[pbus_DataValue.Extend((int)ll_tot_count)] = (PBString)(new PBString(""));
			}
		}
		PBSQL.Close(PBSession.CurrentSession.rtthis, ls_cursor);
		
		// Request-specific definitions: request_code must equal the given request while
		// function_code stays '*ALL*'. The other filters are the same as for the service-wide
		// query.
		ls_cursorR = new DBCursor("__DBVARPrefix_c8", new string[]{"   select udf_no,order_no,udf_name,udf_type    from sr_serv_udf    where service_code = ", "    and request_code = ", "    and function_code = '*ALL*'    and active_ind = 'Y'    and act_level_ind = 'N'    and udf_type not in ('C','E')   order by order_no asc "}, new IPBValue[] {(PBString)(l_Service), (PBString)(l_Request)}, c__traveller.GetCurrentApplication().sqlca);
		if(ls_cursorR == null) {
			ls_cursorR = new DBCursor("__DBVARPrefix_c8", new string[]{"   select udf_no,order_no,udf_name,udf_type    from sr_serv_udf    where service_code = ", "    and request_code = ", "    and function_code = '*ALL*'    and active_ind = 'Y'    and act_level_ind = 'N'    and udf_type not in ('C','E')   order by order_no asc "}, new IPBValue[] {(PBString)(l_Service), (PBString)(l_Request)}, c__traveller.GetCurrentApplication().sqlca);
		}
		PBSQL.Open(PBSession.CurrentSession.rtthis, ls_cursorR);
		
		ll_sqlcode = (PBLong)(new PBInt(0));
		
		while((bool)(ll_sqlcode == (PBLong)(new PBInt(0)))) {
			lv_values = new IPBValue[] {(PBInt)(l_UdfNo), (PBInt)(l_LevelNo), (PBString)(ls_UDFName), (PBString)(lh_PopupType)};
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, ls_cursorR, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Int,PBDataType.Int,PBDataType.String,PBDataType.String}, lv_values);
			l_UdfNo = (PBInt)(lv_values[0]);
			l_LevelNo = (PBInt)(lv_values[1]);
			ls_UDFName = (PBString)(lv_values[2]);
			lh_PopupType = (PBString)(lv_values[3]);
			ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			
			if((bool)(ll_sqlcode == (PBLong)(new PBInt(0)))) {
				ll_tot_count = ll_tot_count + (PBLong)1;
				pbui_UdfNos[pbui_UdfNos.Extend((int)ll_tot_count)] = (PBInt)(l_UdfNo);
				pbui_LevelNos[pbui_LevelNos.Extend((int)ll_tot_count)] = (PBInt)(l_LevelNo);
				pbus_DataType[pbus_DataType.Extend((int)ll_tot_count)] = (PBString)(lh_PopupType);
				// Tag R marks the request scope for the value lookup.
				pbus_UDFLevel[pbus_UDFLevel.Extend((int)ll_tot_count)] = (PBString)(new PBString("R"));
				pbus_UDFName[pbus_UDFName.Extend((int)ll_tot_count)] = (PBString)(ls_UDFName + (new PBString(":")));
				pbus_DataValue[pbus_DataValue.Extend((int)ll_tot_count)] = (PBString)(new PBString(""));
			}
		}
		PBSQL.Close(PBSession.CurrentSession.rtthis, ls_cursorR);
		
		// Function-specific definitions, matching all three codes exactly.
		ls_cursorA = new DBCursor("__DBVARPrefix_c9", new string[]{"   select udf_no,order_no,udf_name,udf_type    from sr_serv_udf    where service_code = ", "    and request_code = ", "    and function_code = ", "    and active_ind = 'Y'    and act_level_ind = 'N'    and udf_type not in ('C','E')   order by order_no asc "}, new IPBValue[] {(PBString)(l_Service), (PBString)(l_Request), (PBString)(ls_function)}, c__traveller.GetCurrentApplication().sqlca);
		if(ls_cursorA == null) {
			ls_cursorA = new DBCursor("__DBVARPrefix_c9", new string[]{"   select udf_no,order_no,udf_name,udf_type    from sr_serv_udf    where service_code = ", "    and request_code = ", "    and function_code = ", "    and active_ind = 'Y'    and act_level_ind = 'N'    and udf_type not in ('C','E')   order by order_no asc "}, new IPBValue[] {(PBString)(l_Service), (PBString)(l_Request), (PBString)(ls_function)}, c__traveller.GetCurrentApplication().sqlca);
		}
		PBSQL.Open(PBSession.CurrentSession.rtthis, ls_cursorA);
		
		ll_sqlcode = (PBLong)(new PBInt(0));
		
		while((bool)(ll_sqlcode == (PBLong)(new PBInt(0)))) {
			lv_values = new IPBValue[] {(PBInt)(l_UdfNo), (PBInt)(l_LevelNo), (PBString)(ls_UDFName), (PBString)(lh_PopupType)};
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, ls_cursorA, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Int,PBDataType.Int,PBDataType.String,PBDataType.String}, lv_values);
			l_UdfNo = (PBInt)(lv_values[0]);
			l_LevelNo = (PBInt)(lv_values[1]);
			ls_UDFName = (PBString)(lv_values[2]);
			lh_PopupType = (PBString)(lv_values[3]);
			ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if((bool)(ll_sqlcode == (PBLong)(new PBInt(0)))) {
				ll_tot_count = ll_tot_count + (PBLong)1;
				pbui_UdfNos[pbui_UdfNos.Extend((int)ll_tot_count)] = (PBInt)(l_UdfNo);
				pbui_LevelNos[pbui_LevelNos.Extend((int)ll_tot_count)] = (PBInt)(l_LevelNo);
				pbus_DataType[pbus_DataType.Extend((int)ll_tot_count)] = (PBString)(lh_PopupType);
				// Tag F marks the function scope.
				pbus_UDFLevel[pbus_UDFLevel.Extend((int)ll_tot_count)] = (PBString)(new PBString("F"));
				pbus_UDFName[pbus_UDFName.Extend((int)ll_tot_count)] = (PBString)(ls_UDFName + (new PBString(":")));
				pbus_DataValue[pbus_DataValue.Extend((int)ll_tot_count)] = (PBString)(new PBString(""));
			}
		}
		PBSQL.Close(PBSession.CurrentSession.rtthis, ls_cursorA);
		
		for(ll_count = (PBLong)(new PBInt(1)) ; (bool)(ll_count <= ll_tot_count) ; ll_count = ll_count + (PBLong)1) {
			// Every entry was seeded with "", so each position from 1 to ll_tot_count gets a
			// lookup here.
			if((bool)((PBString)(pbus_DataValue[(int)ll_count]) == new PBString(""))) {
				lv_values = new IPBValue[] {(PBString)(ls_DataValue)};
				// The value is keyed on request id, order_no, udf_no, the scope tag and udf_type.
				// The row must match the definition's scope as well as its number.
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select data_value     from sr_req_udf    where request_id = ", " and    order_no = ", " and    udf_no = ", " and    udf_level = ", " and    udf_type = ", " "}, new IPBValue[] {(PBLong)(ll_request_id), (PBInt)(pbui_LevelNos[(int)ll_count]), (PBInt)(pbui_UdfNos[(int)ll_count]), (PBString)(pbus_UDFLevel[(int)ll_count]), (PBString)(pbus_DataType[(int)ll_count])}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[] {(PBLong)(ll_request_id), (PBInt)(pbui_LevelNos[(int)ll_count]), (PBInt)(pbui_UdfNos[(int)ll_count]), (PBString)(pbus_UDFLevel[(int)ll_count]), (PBString)(pbus_DataType[(int)ll_count])}, lv_values, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				ls_DataValue = (PBString)(lv_values[0]);
				// Only a found row changes the entry; otherwise the "" placeholder stays and the
				// field is skipped when the body is written.
				if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(new PBInt(0)))) {
					// A null column becomes "" so the emptiness test below can treat it like a
					// missing value.
					if((bool)(PBSystemFunctions.IsNull((PBAny)(ls_DataValue)) == (new PBBoolean(true)))) {
						ls_DataValue = (PBString)(new PBString(""));
					}
					pbus_DataValue[pbus_DataValue.Extend((int)ll_count)] = (PBString)(ls_DataValue);
				}
			}
		}
		
		// Produces the dash line, CRLF, "UDF Details", CRLF and another dash line; each field line
		// then starts with its own CRLF.
		ls_mail_body = (PBString)(ls_mail_body + (ls_dash_line + (crlf + ((new PBString("UDF Details") + (crlf + (ls_dash_line)))))));
		
		// UpperBound equals ll_tot_count here, because every position from 1 up was written in the
		// first pass.
		for(ll_count = (PBLong)(new PBInt(1)) ; (bool)(ll_count <= PBSystemFunctions.UpperBound((PBAny)(pbus_DataValue))) ; ll_count = ll_count + (PBLong)1) {
			ls_DataValue = (PBString)(pbus_DataValue[(int)ll_count]);
			ls_UDFName = (PBString)(pbus_UDFName[(int)ll_count]);
			if((bool)(PBSystemFunctions.IsNull((PBAny)(ls_DataValue)))) {
				ls_DataValue = (PBString)(new PBString(""));
			}
			if((bool)(PBSystemFunctions.IsNull((PBAny)(ls_UDFName)))) {
				ls_UDFName = (PBString)(new PBString(""));
			}
			// Both name and value must be non-empty, so undefined or unanswered fields produce no
			// line.
			if((bool)((ls_UDFName != new PBString("")) & (ls_DataValue != new PBString("")))) {
				// Appends, for example, CRLF + "Priority:" + "High", giving "Priority:High".
				ls_mail_body += (PBString)(crlf + (ls_UDFName + (ls_DataValue)));
			}
		}
		
		// ll_count is reused as the running size of pbul_actions.
		ll_count = (PBLong)(new PBInt(0));
		// Gathers every action_id linked to the request; their fields are read one action at a
		// time further down.
		ls_cursor1 = new DBCursor("__DBVARPrefix_c10", new string[]{"   select action_id from sr_assigned_to where request_id = ", " "}, new IPBValue[] {(PBLong)(ll_request_id)}, c__traveller.GetCurrentApplication().sqlca);
		if(ls_cursor1 == null) {
			ls_cursor1 = new DBCursor("__DBVARPrefix_c10", new string[]{"   select action_id from sr_assigned_to where request_id = ", " "}, new IPBValue[] {(PBLong)(ll_request_id)}, c__traveller.GetCurrentApplication().sqlca);
		}
		PBSQL.Open(PBSession.CurrentSession.rtthis, ls_cursor1);
		
		ll_sqlcode = (PBLong)(new PBInt(0));
		
		while((bool)(ll_sqlcode == (PBLong)(new PBInt(0)))) {
			lv_values = new IPBValue[] {(PBLong)(ll_action_id)};
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, ls_cursor1, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long}, lv_values);
			ll_action_id = (PBLong)(lv_values[0]);
			ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if((bool)(ll_sqlcode == (PBLong)(new PBInt(0)))) {
				ll_count = ll_count + (PBLong)1;
				// Action ids are stored in fetch order, so the action fields print grouped by
				// action in that order.
				pbul_actions[pbul_actions.Extend((int)ll_count)] = (PBLong)(ll_action_id);
			}
		}
		PBSQL.Close(PBSession.CurrentSession.rtthis, ls_cursor1);
		
		// The parallel arrays are refilled from position 1 for the action fields. Without this
		// clearing, first-pass entries beyond the new count would still be within UpperBound and
		// print again as action lines.
		ll_tot_count = (PBLong)(new PBInt(0));
		pbus_DataValue.AssignFrom(pbus_OutString);
		pbus_DataType.AssignFrom(pbus_OutString);
		pbus_UDFLevel.AssignFrom(pbus_OutString);
		
		// Integer arrays are cleared from an empty long array. pbus_UDFName is not cleared because
		// the second pass looks names up instead of reading that array.
		pbui_UdfNos.AssignFrom(pbul_empty);
		pbui_LevelNos.AssignFrom(pbul_empty);
		
		// A fresh cursor is built, opened and closed for each action. When there are no actions
		// the arrays stay empty and nothing more is appended.
		for(ll_count = (PBLong)(new PBInt(1)) ; (bool)(ll_count <= PBSystemFunctions.UpperBound((PBAny)(pbul_actions))) ; ll_count = ll_count + (PBLong)1) {
			ll_action_id = (PBLong)(pbul_actions[(int)ll_count]);
			ls_cursor2 = new DBCursor("__DBVARPrefix_c11", new string[]{"   select data_value,udf_type,udf_no,order_no,act_level_ind    from sr_act_udf where action_id = ", " "}, new IPBValue[] {(PBLong)(ll_action_id)}, c__traveller.GetCurrentApplication().sqlca);
			if(ls_cursor2 == null) {
				ls_cursor2 = new DBCursor("__DBVARPrefix_c11", new string[]{"   select data_value,udf_type,udf_no,order_no,act_level_ind    from sr_act_udf where action_id = ", " "}, new IPBValue[] {(PBLong)(ll_action_id)}, c__traveller.GetCurrentApplication().sqlca);
			}
			PBSQL.Open(PBSession.CurrentSession.rtthis, ls_cursor2);
			
			ll_sqlcode = (PBLong)(new PBInt(0));
			
			while((bool)(ll_sqlcode == (PBLong)(new PBInt(0)))) {
				// This fetch returns data_value first, then udf_type, udf_no, order_no and
				// act_level_ind, which is why indexes 0 to 4 map differently than in the first
				// pass.
				lv_values = new IPBValue[] {(PBString)(ls_DataValue), (PBString)(lh_PopupType), (PBInt)(l_UdfNo), (PBInt)(l_LevelNo), (PBString)(lh_udf_level_desc)};
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, ls_cursor2, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.String,PBDataType.String,PBDataType.Int,PBDataType.Int,PBDataType.String}, lv_values);
				ls_DataValue = (PBString)(lv_values[0]);
				lh_PopupType = (PBString)(lv_values[1]);
				l_UdfNo = (PBInt)(lv_values[2]);
				l_LevelNo = (PBInt)(lv_values[3]);
				// act_level_ind goes into lh_udf_level_desc, and that value later picks the scope
				// of the name lookup.
				lh_udf_level_desc = (PBString)(lv_values[4]);
				ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				
				if((bool)(ll_sqlcode == (PBLong)(new PBInt(0)))) {
					// ll_tot_count counts action fields across all actions, so the arrays hold
					// every action's fields one after another.
					ll_tot_count = ll_tot_count + (PBLong)1;
					pbus_DataValue[pbus_DataValue.Extend((int)ll_tot_count)] = (PBString)(ls_DataValue);
					pbus_DataType[pbus_DataType.Extend((int)ll_tot_count)] = (PBString)(lh_PopupType);
					pbus_UDFLevel[pbus_UDFLevel.Extend((int)ll_tot_count)] = (PBString)(lh_udf_level_desc);
					
					pbui_UdfNos[pbui_UdfNos.Extend((int)ll_tot_count)] = (PBInt)(l_UdfNo);
					pbui_LevelNos[pbui_LevelNos.Extend((int)ll_tot_count)] = (PBInt)(l_LevelNo);
					pbul_ActionIds[pbul_ActionIds.Extend((int)ll_tot_count)] = (PBLong)(ll_action_id);
				}
			}
			PBSQL.Close(PBSession.CurrentSession.rtthis, ls_cursor2);
			
		}
		
		// Runs over the action fields only, since the arrays were cleared and refilled above.
		for(ll_count = (PBLong)(new PBInt(1)) ; (bool)(ll_count <= PBSystemFunctions.UpperBound((PBAny)(pbus_DataValue))) ; ll_count = ll_count + (PBLong)1) {
			ls_DataValue = (PBString)(pbus_DataValue[(int)ll_count]);
			lh_udf_level_desc = (PBString)(pbus_UDFLevel[(int)ll_count]);
			l_UdfNo = (PBInt)(pbui_UdfNos[(int)ll_count]);
			l_LevelNo = (PBInt)(pbui_LevelNos[(int)ll_count]);
			lh_PopupType = (PBString)(pbus_DataType[(int)ll_count]);
			// Each position carries the action it came from, so the printed line can name it.
			ll_action_id = (PBLong)(pbul_ActionIds[(int)ll_count]);
			
			// The tag picks which sr_serv_udf scope supplies the name. Only S, R and F start a
			// lookup, and these lookups do not filter on active_ind or udf_type exclusions.
			if((bool)(lh_udf_level_desc == (new PBString("S")))) {
				lv_values = new IPBValue[] {(PBString)(ls_UDFName)};
				// Service scope: both codes must be '*ALL*', with udf_no, order_no and udf_type
				// matching the action field.
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select udf_name     from sr_serv_udf    where service_code = ", "    and request_code = '*ALL*'    and function_code = '*ALL*'    and udf_no = ", "    and order_no = ", "    and udf_type = ", " "}, new IPBValue[] {(PBString)(l_Service), (PBInt)(l_UdfNo), (PBInt)(l_LevelNo), (PBString)(lh_PopupType)}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[] {(PBString)(l_Service), (PBInt)(l_UdfNo), (PBInt)(l_LevelNo), (PBString)(lh_PopupType)}, lv_values, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				ls_UDFName = (PBString)(lv_values[0]);
			} else if((bool)(lh_udf_level_desc == (new PBString("R")))) {
				lv_values = new IPBValue[] {(PBString)(ls_UDFName)};
				// Request scope: the given request code with function_code '*ALL*'.
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select udf_name     from sr_serv_udf    where service_code = ", "    and request_code = ", "    and function_code = '*ALL*'    and udf_no = ", "    and order_no = ", "    and udf_type = ", " "}, new IPBValue[] {(PBString)(l_Service), (PBString)(l_Request), (PBInt)(l_UdfNo), (PBInt)(l_LevelNo), (PBString)(lh_PopupType)}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[] {(PBString)(l_Service), (PBString)(l_Request), (PBInt)(l_UdfNo), (PBInt)(l_LevelNo), (PBString)(lh_PopupType)}, lv_values, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				ls_UDFName = (PBString)(lv_values[0]);
			} else if((bool)(lh_udf_level_desc == (new PBString("F")))) {
				lv_values = new IPBValue[] {(PBString)(ls_UDFName)};
				// Function scope: all three codes must match.
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select udf_name     from sr_serv_udf    where service_code = ", "    and request_code = ", "    and function_code = ", "    and udf_no = ", "    and order_no = ", "    and udf_type = ", " "}, new IPBValue[] {(PBString)(l_Service), (PBString)(l_Request), (PBString)(ls_function), (PBInt)(l_UdfNo), (PBInt)(l_LevelNo), (PBString)(lh_PopupType)}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[] {(PBString)(l_Service), (PBString)(l_Request), (PBString)(ls_function), (PBInt)(l_UdfNo), (PBInt)(l_LevelNo), (PBString)(lh_PopupType)}, lv_values, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				ls_UDFName = (PBString)(lv_values[0]);
			}
			// A lookup that finds no row, or fails, leaves the field nameless, so it is dropped by
			// the test below.
			if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)(new PBInt(0)))) {
				ls_UDFName = (PBString)(new PBString(""));
			}
			// A null data_value from sr_act_udf is made "" so the field is skipped rather than
			// printed.
			if((bool)(PBSystemFunctions.IsNull((PBAny)(ls_DataValue)))) {
				ls_DataValue = (PBString)(new PBString(""));
			}
			if((bool)(PBSystemFunctions.IsNull((PBAny)(ls_UDFName)))) {
				ls_UDFName = (PBString)(new PBString(""));
			}
			// Action fields print only when both a name was found and a value is present.
			if((bool)((ls_UDFName != new PBString("")) & (ls_DataValue != new PBString("")))) {
				// Unlike the first pass, ": " is inserted here and the action id follows. For
				// example, name "Priority", value "High" and action 42 give "Priority: High
				// (Action: 42)".
				ls_mail_body += (PBString)(crlf + ls_UDFName + new PBString(": ") + ls_DataValue + new PBString(" (Action: ") + PBSystemFunctions.String((PBAny)(ll_action_id)) + new PBString(")"));
			}
		}
		// Returns the header followed by any request-field lines and then any action-field lines.
		return (PBString)(ls_mail_body);
	}
}
