/*
 * Returns every request for one officer whose finalised flag is not 'Y', with names, description
 * and comment history filled in, after checking the caller's login. A failed login only copies the
 * login status and message into the result. Otherwise a second transaction is connected with the
 * application's connection settings. The officer check and the outer request cursor run on the
 * application transaction, and every per-request lookup runs on the second transaction, so the
 * outer loop's SQLCode is never overwritten by the inner queries. Each request's description and
 * formatted comments are Base64-encoded before being appended to the result array.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

//==================================================================
// ws_traveller.c__ws_traveller
//==================================================================

public partial class c__ws_traveller : PBNonVisualObject
{
	#region Function ws_get_officer_requests

	[PBFunction("ws_get_officer_requests", PBModifier.Public, PBFunctionType.LongFunction)]
	public virtual c__officer_request_sum ws_get_officer_requests(PBString user_id, PBString password, PBString officer_code)
	{
		PBLong ws_status = PBLong.DefaultValue;
		PBLong req_count = PBLong.DefaultValue;
		PBLong code_pos = PBLong.DefaultValue;
		PBLong request_id = PBLong.DefaultValue;
		PBUnboundedLongArray request_ids = new PBUnboundedLongArray();
		PBString respons_code = PBString.DefaultValue;
		PBString service_code = PBString.DefaultValue;
		PBString function_code = PBString.DefaultValue;
		PBString request_code = PBString.DefaultValue;
		PBString finalised_ind = PBString.DefaultValue;
		PBString officer_found = PBString.DefaultValue;
		PBString comment_key = PBString.DefaultValue;
		PBString comment_resp_code = PBString.DefaultValue;
		PBString resp_surname = PBString.DefaultValue;
		PBString resp_given_names = PBString.DefaultValue;
		PBString comment_surname = PBString.DefaultValue;
		PBString comment_given_names = PBString.DefaultValue;
		PBString request_description = PBString.DefaultValue;
		PBString comment_text = PBString.DefaultValue;
		PBString comments_tmp = PBString.DefaultValue;
		PBString ws_message = PBString.DefaultValue;
		PBBoolean valid_login_result = PBBoolean.DefaultValue;
		PBDate request_datetimed = PBDate.DefaultValue;
		PBTime request_datetimet = PBTime.DefaultValue;
		PBDateTime request_datetime = PBDateTime.DefaultValue;
		PBDateTime due_datetime = PBDateTime.DefaultValue;
		PBDateTime comment_datetime = PBDateTime.DefaultValue;
		PBDateTime comment_time = PBDateTime.DefaultValue;
		// The result object; every exit path returns this same instance, so it carries either the
		// login error, the invalid-officer error or the collected requests.
		c__officer_request_sum ws_ws_request_vector = (c__officer_request_sum)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__officer_request_sum));
		// A single scratch record reused for every request; it is cloned into the result array at
		// the end of each iteration.
		c__request_details ws_ws_request_fields = (c__request_details)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__request_details));
		c__login_result lr_a = (c__login_result)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__login_result));
		PBTransaction _is_sqlca = null;
		DBCursor request_cursor = null;
		DBCursor description_cursor = null;
		DBCursor comment_cursor = null;
		// The login result is cloned, and its status and message become the defaults for the
		// response; ws_message is tested again at the end of the method to decide whether to
		// disconnect the application transaction.
		lr_a = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		valid_login_result = lr_a.validated;
		ws_status = lr_a.ws_status;
		ws_message = lr_a.ws_message;
		// On a failed login no database work is done here; only the status and message go back to
		// the caller.
		if (valid_login_result == new PBBoolean(false))
		{
			ws_ws_request_vector.ws_status = ws_status;
			ws_ws_request_vector.ws_message = ws_message;
		}
		else
		{
			// The second transaction copies DBMS, Database, ServerName and DBParm from the
			// application transaction before it connects, so it reaches the same database through
			// a separate connection.
			_is_sqlca = (PBTransaction)base.CreateInstance(typeof(PBTransaction));
			PBTransaction lookup_transaction = _is_sqlca;
			lookup_transaction.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
			lookup_transaction.Database = c__traveller.GetCurrentApplication().sqlca.Database;
			lookup_transaction.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
			lookup_transaction.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
			PBSQL.Start(PBSession.CurrentSession.rtthis , _is_sqlca, c__traveller.GetCurrentApplication().FreeDBLibraries);
			IPBValue[] officer_values = new IPBValue[]{officer_found};
			// Existence check for the officer code, run on the application transaction; the
			// fetched value itself is not used afterwards, only the SQLCode.
			PBSQL.Select(PBSession.CurrentSession.rtthis , new DBStatement(new DBStatement(new string[]{"select responsible_code     from sr_responsible    where responsible_code = ", " "}, new IPBValue[]{officer_code}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{officer_code}, officer_values, new PBDataType[]{PBDataType.StringValue}, c__traveller.GetCurrentApplication().sqlca);
			officer_found = (PBString)officer_values[0];
			// Any non-zero SQLCode, whether no matching row or a database error, is reported the
			// same way as an invalid officer code.
			if (c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0))
			{
				ws_ws_request_vector.ws_message = new PBString("Invalid Officer Code");
				ws_ws_request_vector.ws_status = (PBLong)new PBInt(-1);
				// The early return bypasses the shared cleanup at the end, so both disconnects are
				// repeated here: the second transaction always, and the application transaction
				// only when the login message does not contain "database".
				PBSQL.Stop(PBSession.CurrentSession.rtthis , _is_sqlca);
				if (PBSystemFunctions.Pos(ws_message, new PBString("database")) == (PBLong)new PBInt(0))
					PBSQL.Stop(PBSession.CurrentSession.rtthis , c__traveller.GetCurrentApplication().sqlca);
				return ws_ws_request_vector;
			}
			// req_count is both the number of requests collected and the 1-based index used to
			// extend the id array and the result array.
			req_count = (PBLong)new PBInt(0);
			// Only requests for this officer whose finalised_ind is not 'Y' are selected; this
			// cursor uses the application transaction, and its SQLCode drives the outer loop.
			request_cursor = new DBCursor("__DBVARPrefix_c2", new string[]{"   select request_id,service_code,request_code,function_code,request_time,booked_time,finalised_ind,responsible_code    from sr_requests    where sr_requests.responsible_code = ", " and sr_requests.finalised_ind <> 'Y' "}, new IPBValue[]{officer_code}, c__traveller.GetCurrentApplication().sqlca);
			PBSQL.Open(PBSession.CurrentSession.rtthis , request_cursor);
			do
			{
				IPBValue[] request_values = new IPBValue[]{request_id, service_code, request_code, function_code, request_datetime, due_datetime, finalised_ind, respons_code};
				// The eight columns are read in select-list order into the eight variables below;
				// a fetch past the last row sets a non-zero SQLCode, which skips the body and ends
				// the loop.
				PBSQL.Fetch(PBSession.CurrentSession.rtthis , request_cursor, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.LongValue, PBDataType.StringValue, PBDataType.StringValue, PBDataType.StringValue, PBDataType.DateTimeValue, PBDataType.DateTimeValue, PBDataType.StringValue, PBDataType.StringValue}, request_values);
				request_id = (PBLong)request_values[0];
				service_code = (PBString)request_values[1];
				request_code = (PBString)request_values[2];
				function_code = (PBString)request_values[3];
				request_datetime = (PBDateTime)request_values[4];
				due_datetime = (PBDateTime)request_values[5];
				finalised_ind = (PBString)request_values[6];
				respons_code = (PBString)request_values[7];
				if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))
				{
					req_count++;
					((PBArray)request_ids)[request_ids.Extend((int)req_count)] = request_id;
					ws_ws_request_fields.request_id = request_id;
					ws_ws_request_fields.request_datetime = request_datetime;
					ws_ws_request_fields.due_datetime = due_datetime;
					ws_ws_request_fields.finalised_ind = finalised_ind;
					comments_tmp = new PBString("");
					IPBValue[] service_name_values = new IPBValue[]{comments_tmp};
					// The service name is looked up by service_code on the second transaction; a
					// null result becomes an empty string.
					PBSQL.Select(PBSession.CurrentSession.rtthis , new DBStatement(new DBStatement(new string[]{"select service_name     from sr_service_types    where service_code = ", " "}, new IPBValue[]{service_code}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{service_code}, service_name_values, new PBDataType[]{PBDataType.StringValue}, _is_sqlca);
					comments_tmp = (PBString)service_name_values[0];
					if ((bool)PBSystemFunctions.IsNull((PBAny)comments_tmp))
					{
						comments_tmp = new PBString("");
					}
					ws_ws_request_fields.service_name = comments_tmp;
					comments_tmp = new PBString("");
					IPBValue[] request_name_values = new IPBValue[]{comments_tmp};
					// The request name is keyed by both service_code and request_code; a null
					// result becomes an empty string.
					PBSQL.Select(PBSession.CurrentSession.rtthis , new DBStatement(new DBStatement(new string[]{"select request_name     from sr_request_types    where service_code = ", "    and request_code = ", " "}, new IPBValue[]{service_code, request_code}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{service_code, request_code}, request_name_values, new PBDataType[]{PBDataType.StringValue}, _is_sqlca);
					comments_tmp = (PBString)request_name_values[0];
					if ((bool)PBSystemFunctions.IsNull((PBAny)comments_tmp))
					{
						comments_tmp = new PBString("");
					}
					ws_ws_request_fields.request_name = comments_tmp;
					// The function name defaults to empty and is looked up only when function_code
					// is neither null nor empty.
					ws_ws_request_fields.function_name = new PBString("");
					if (!(PBSystemFunctions.IsNull((PBAny)function_code) | function_code == new PBString("")))
					{
						comments_tmp = new PBString("");
						IPBValue[] function_name_values = new IPBValue[]{comments_tmp};
						PBSQL.Select(PBSession.CurrentSession.rtthis , new DBStatement(new DBStatement(new string[]{"select function_name     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " "}, new IPBValue[]{service_code, request_code, function_code}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{service_code, request_code, function_code}, function_name_values, new PBDataType[]{PBDataType.StringValue}, _is_sqlca);
						comments_tmp = (PBString)function_name_values[0];
						if ((bool)PBSystemFunctions.IsNull((PBAny)comments_tmp))
						{
							comments_tmp = new PBString("");
						}
						ws_ws_request_fields.function_name = comments_tmp;
					}
					comments_tmp = new PBString("");
					IPBValue[] resp_name_values = new IPBValue[]{resp_surname, resp_given_names};
					// Name of the responsible officer stored on the request row, read on the
					// second transaction so the outer cursor's SQLCode is left untouched.
					PBSQL.Select(PBSession.CurrentSession.rtthis , new DBStatement(new DBStatement(new string[]{"select surname,given_names     from sr_responsible    where responsible_code = ", " "}, new IPBValue[]{respons_code}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{respons_code}, resp_name_values, new PBDataType[]{PBDataType.StringValue, PBDataType.StringValue}, _is_sqlca);
					resp_surname = (PBString)resp_name_values[0];
					resp_given_names = (PBString)resp_name_values[1];
					if ((bool)PBSystemFunctions.IsNull((PBAny)resp_surname))
						resp_surname = new PBString("");
					if ((bool)PBSystemFunctions.IsNull((PBAny)resp_given_names))
						resp_given_names = new PBString("");
					// Null parts are blanked first, and Trim removes the separator space when a
					// part is empty: given names "Ann" with an empty surname give "Ann", and both
					// empty give "".
					comments_tmp = PBSystemFunctions.Trim(resp_given_names + new PBString(" ") + resp_surname);
					ws_ws_request_fields.officer_responsible_name = comments_tmp;
					comments_tmp = new PBString("");
					request_description = new PBString("");
					// The description is stored as numbered text parts; they are read in part_no
					// order and joined with no separator.
					description_cursor = new DBCursor("__DBVARPrefix_c3", new string[]{"select part_text from sr_req_det_texts    where request_id = ", " order by request_id,part_no asc "}, new IPBValue[]{request_id}, _is_sqlca);
					PBSQL.Open(PBSession.CurrentSession.rtthis , description_cursor);
					do
					{
						IPBValue[] description_part_values = new IPBValue[]{comments_tmp};
						PBSQL.Fetch(PBSession.CurrentSession.rtthis , description_cursor, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.StringValue}, description_part_values);
						comments_tmp = (PBString)description_part_values[0];
						// This loop is driven by the second transaction's SQLCode, so the fetch
						// after the last part stops it without affecting the outer request loop.
						if (_is_sqlca.SQLCode == (PBLong)new PBInt(0))
						{
							if ((bool)PBSystemFunctions.IsNull((PBAny)comments_tmp))
								comments_tmp = new PBString("");
							request_description = request_description + comments_tmp;
						}
					}
					while (_is_sqlca.SQLCode == (PBLong)new PBInt(0));
					PBSQL.Close(PBSession.CurrentSession.rtthis , description_cursor);
					// The joined description is Base64-encoded before storing; with no parts, the
					// empty string is encoded.
					ws_ws_request_fields.request_description = c__f_encode_base64_string.f_encode_base64_string(request_description);
					request_description = new PBString("");
					comments_tmp = new PBString("");
					// Comments are keyed by the request id converted to a string, e.g. id 1234
					// gives key "1234", and are limited to key_class 'R'.
					comment_key = PBSystemFunctions.String((PBAny)request_id);
					// Comments are joined to sr_responsible to get the author's name and returned
					// newest first by key_time; the inner join leaves out any comment whose
					// responsible_code has no row in sr_responsible.
					comment_cursor = new DBCursor("__DBVARPrefix_c4", new string[]{"declare C1 cursor for    select sr_comments.key_date,sr_comments.key_time,sr_comments.responsible_code,sr_comments.comment_txt,sr_responsible.surname,sr_responsible.given_names    from sr_comments,sr_responsible    where sr_comments.responsible_code = sr_responsible.responsible_code    and sr_comments.key_code = ", "    and sr_comments.key_class = 'R'    order by sr_comments.key_time desc "}, new IPBValue[]{comment_key}, _is_sqlca);
					PBSQL.Open(PBSession.CurrentSession.rtthis , comment_cursor);
					do
					{
						IPBValue[] comment_values = new IPBValue[]{comment_datetime, comment_time, comment_resp_code, comment_text, comment_surname, comment_given_names};
						PBSQL.Fetch(PBSession.CurrentSession.rtthis , comment_cursor, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.DateTimeValue, PBDataType.DateTimeValue, PBDataType.StringValue, PBDataType.StringValue, PBDataType.StringValue, PBDataType.StringValue}, comment_values);
						comment_datetime = (PBDateTime)comment_values[0];
						comment_time = (PBDateTime)comment_values[1];
						comment_resp_code = (PBString)comment_values[2];
						comment_text = (PBString)comment_values[3];
						comment_surname = (PBString)comment_values[4];
						comment_given_names = (PBString)comment_values[5];
						if (_is_sqlca.SQLCode == (PBLong)new PBInt(0))
						{
							// The date is taken from key_date and the time from key_time, so one
							// entry reads "dd-mmm-yy @ hh:mm AM/PM by Given Surname", a CRLF, the
							// comment text, and a final CRLF.
							request_datetimed = PBSystemFunctions.Date((PBAny)comment_datetime);
							comments_tmp = PBSystemFunctions.String((PBAny)request_datetimed, new PBString("dd-mmm-yy"));
							request_description = request_description + comments_tmp;
							request_datetimet = PBSystemFunctions.Time((PBAny)comment_time);
							comments_tmp = PBSystemFunctions.String((PBAny)request_datetimet, new PBString("hh:mm AM/PM"));
							request_description = request_description + new PBString(" @ ") + comments_tmp;
							// Null name or text parts are blanked so that one null does not null
							// the whole accumulated string.
							if ((bool)PBSystemFunctions.IsNull((PBAny)comment_surname))
								comment_surname = new PBString("");
							if ((bool)PBSystemFunctions.IsNull((PBAny)comment_given_names))
								comment_given_names = new PBString("");
							if ((bool)PBSystemFunctions.IsNull((PBAny)comment_text))
								comment_text = new PBString("");
							request_description = request_description + new PBString(" by ") + comment_given_names + new PBString(" ") + comment_surname + new PBString("\r\n") + comment_text + new PBString("\r\n");
						}
					}
					while (_is_sqlca.SQLCode == (PBLong)new PBInt(0));
					PBSQL.Close(PBSession.CurrentSession.rtthis , comment_cursor);
					// request_description now holds the comment log, not the description; it is
					// encoded into request_comments, and it is reset before the next request.
					ws_ws_request_fields.request_comments = c__f_encode_base64_string.f_encode_base64_string(request_description);
					((PBArray)ws_ws_request_vector.request_det)[ws_ws_request_vector.request_det.Extend((int)req_count)] = (c__request_details)PBSystemFunctions.PBClone(ws_ws_request_fields);
				}
			}
			while (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0));
			// The outer cursor and the second transaction are released once the request loop ends;
			// the application transaction is handled by the shared step below.
			PBSQL.Close(PBSession.CurrentSession.rtthis , request_cursor);
			PBSQL.Stop(PBSession.CurrentSession.rtthis , _is_sqlca);
		}
		// Reached after a failed login or a finished request loop. Pos returns 0 when "database"
		// does not appear in the login message, and only then is the application transaction
		// disconnected.
		code_pos = PBSystemFunctions.Pos(ws_message, new PBString("database"));
		if (code_pos == (PBLong)new PBInt(0))
		{
			PBSQL.Stop(PBSession.CurrentSession.rtthis , c__traveller.GetCurrentApplication().sqlca);
		}
		return ws_ws_request_vector;
	}

	#endregion
}
