/*
 * Checks a caller's credentials and, if they pass, creates a request from the given input. The
 * login result from f_check_login decides the path. On failure, the returned object carries only
 * the login status and message. On success, an empty input_by is filled from sr_responsible.
 * Centre and how_received are taken from the user's sr_user_options row when present, and the
 * request is built by createrequest on a fresh c__n_elrilin_addrequest instance.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;


	[PBGroupAttribute("ws_elrilin_request", PBGroupType.UserObject, "c:\\devt\\elrilin\\belnenor\\elrilin_request_ws.pbl", null)]
	public partial class c__ws_elrilin_request : PBNonVisualObject {

		#region User-Defined Functions and Events

		[PBFunctionAttribute("ws_create_request", PBModifier.Public, PBFunctionType.Boolean)]
		public virtual c__request_creation ws_create_request (PBString user_id, PBString password, c__request_input req_input) {
			PBLong ws_status = PBLong.DefaultValue;
			PBString ws_message = PBString.DefaultValue;
			PBString responsible_code = PBString.DefaultValue;
			PBString centre = PBString.DefaultValue;
			PBString how_received = PBString.DefaultValue;
			PBBoolean validated = PBBoolean.DefaultValue;
			PBBoolean sms_sent = new PBBoolean(false);
			PBBoolean email_sent = new PBBoolean(false);
			PBString sms_message = new PBString("");
			PBString email_message = new PBString("");
			c__login_result login_info = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
			c__request_creation reqcreate = (c__request_creation)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_creation));
			c__n_elrilin_addrequest addreq = null;
			DBCursor options_cursor = null;
			// The login result is cloned and then read for its validated flag and status.
			login_info = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
			validated = login_info.validated;
			ws_status = login_info.ws_status;
			// if
			if ((bool)(validated == new PBBoolean(false))) {
				ws_message = login_info.ws_message;
				// The ws_status set here comes from the login check, whereas on the success path
				// the whole reqcreate is replaced by the object createrequest returns.
				reqcreate.ws_status = ws_status;
				reqcreate.ws_message = ws_message;
			}
			 else {
				addreq = (c__n_elrilin_addrequest)base.CreateInstance(typeof(c__n_elrilin_addrequest));
				// if
				if ((bool)(req_input.input_by == new PBString(""))) {
					IPBValue[] responsible_output = new IPBValue[] {responsible_code};
					// The user id is compared in upper case on both sides, so the lookup ignores
					// letter case.
					DBStatement responsible_select = new DBStatement(new string[] {"select responsible_code     from sr_responsible    WHERE Upper (user_id)= Upper (", ")"}, new IPBValue[] {user_id});
					responsible_select = new DBStatement(responsible_select, new DBOutputVarInfo[] {new DBOutputVarInfo(false)});
					PBSQL.Select(PBSession.CurrentSession.rtthis, responsible_select, new IPBValue[] {user_id}, responsible_output, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
					// PBSQL.Select writes its result into the output array, so the value is read
					// back from it rather than from responsible_code.
					responsible_code = (PBString)responsible_output[0];
					req_input.input_by = responsible_code;
				}
				// Unlike the responsible lookup, this query compares user_id without case folding.
				options_cursor = new DBCursor("__DBVARPrefix_c1", new string[] {"select centre_code,received_code from sr_user_options where user_id = ", " "}, new IPBValue[] {user_id}, c__traveller.GetCurrentApplication().sqlca);
				PBSQL.Open(PBSession.CurrentSession.rtthis, options_cursor);
				IPBValue[] options_output = new IPBValue[] {centre, how_received};
				DBStatement options_fetch = new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next);
				// Only the first row of the cursor is fetched; any further rows are ignored.
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, options_cursor, options_fetch, new PBDataType[] {PBDataType.String, PBDataType.String}, options_output);
				centre = (PBString)options_output[0];
				how_received = (PBString)options_output[1];
				PBSQL.Close(PBSession.CurrentSession.rtthis, options_cursor);
				// if
				if ((bool)(!(PBSystemFunctions.IsNull(centre) | centre == new PBString("")))) {
					req_input.centre = centre;
				}
				// if
				if ((bool)(!(PBSystemFunctions.IsNull(how_received) | how_received == new PBString("")))) {
					req_input.how_received = how_received;
				}
				reqcreate = (c__request_creation)PBSystemFunctions.PBClone(addreq.createrequest(req_input));
				sms_sent = reqcreate.sms_sent;
				email_sent = reqcreate.email_sent;
				sms_message = reqcreate.sms_message;
				email_message = reqcreate.email_message;
				reqcreate.sms_sent = sms_sent;
				reqcreate.sms_message = sms_message;
				reqcreate.email_sent = email_sent;
				reqcreate.email_message = email_message;
			}
			// On the failure path every field other than status and message keeps the default from
			// CreateInstance.
			return reqcreate;
		}

		#endregion User-Defined Functions and Events
	}

