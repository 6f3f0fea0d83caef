/*
 * Implements three service functions on the partial class, and each one first passes the caller's
 * user id and password to f_check_login. Only when the returned login result is validated does a
 * function open a cursor on the application's shared sqlca transaction, fetch rows one at a time
 * into string locals and add a PBClone of a reused row object to the list it returns. A failed
 * login instead puts the login status and message into that list and leaves the database
 * untouched. On both paths each function then looks for "database" in the login message and calls
 * Stop on sqlca when it is absent, so connection state is shared across calls through sqlca. Two
 * functions read sr_actn_comp_code, one unfiltered and one filtered, and the other reads
 * sr_elrilin_ini.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Interop;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.DW;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.Web.Foundation;
using Sybase.PowerBuilder.Web.Foundation.UISupport;


public partial class c__ws_elrilin_admin : PBNonVisualObject {
#region User Methods
/// <summary>
/// Checks the caller's credentials, then returns every row of sr_elrilin_ini as group, name and data
/// entries. Each call opens and closes its own cursor on the shared transaction object.
/// </summary>
[PBFunction("ws_get_elrilin_ini", PBModifier.None, PBFunctionType.Function)]
public virtual c__elrilin_ini_list ws_get_elrilin_ini (PBString user_id, PBString password) {

{

	// Counts the rows stored so far. It starts at the PBLong default and is raised before each
	// store, so it gives the position passed to Extend: the first fetched row uses 1, the second
	// 2, and so on.
	PBLong ll_no_entries = PBLong.DefaultValue
	;
	PBLong ll_pos = PBLong.DefaultValue
	;

	PBString ls_ini_group = PBString.DefaultValue
	;
	PBString ls_ini_name = PBString.DefaultValue
	;
	PBString ls_ini_value = PBString.DefaultValue
	;
	PBString ws_message = PBString.DefaultValue
	;

	PBBoolean lb_validated = PBBoolean.DefaultValue
	;
	// The list is the only object returned on either path. The details object is a single scratch
	// row that is overwritten for every fetched row. The login result created here is replaced by
	// the cloned result of f_check_login below.
	c__elrilin_ini_list elrilin_admin_ini_list = (c__elrilin_ini_list) PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__elrilin_ini_list));
	c__elrilin_ini_details elrilin_admin_ini_details = (c__elrilin_ini_details) PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__elrilin_ini_details));
	c__login_result elrilin_security_login_result = (c__login_result) PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__login_result));

	DBCursor ids_get_elrilin_ini = null;

	// f_check_login runs exactly once per request. After this line only its validated flag, status
	// and message are read.
	elrilin_security_login_result = (c__login_result) PBSystemFunctions.PBClone((PBPowerObject) (IPBValue) c__f_check_login.f_check_login ( user_id , password ));

	lb_validated = elrilin_security_login_result.validated;
	// ll_pos holds the login status here and is reused later for the Pos result, so the status
	// must be copied out before that.
	ll_pos = elrilin_security_login_result.ws_status;
	// The message is kept in a local because the Pos check after the if/else reads it on both the
	// failed and the successful path.
	ws_message = elrilin_security_login_result.ws_message;

	// A failed login returns only the status and message from the login check, with an empty
	// detail list, and the table is never read.
	if ((bool) ( lb_validated == new PBBoolean(false) )) {
		elrilin_admin_ini_list.ws_status = ll_pos;
		elrilin_admin_ini_list.ws_message = ws_message;
	}else{

	// The select is passed as a single text fragment with a null value array, so nothing is bound.
	// The cursor runs on the application-wide sqlca and uses whatever connection state earlier
	// calls left on it.
	ids_get_elrilin_ini = new DBCursor("__DBVARPrefix_c1" ,new string[] {"select ini_group,ini_name,ini_data from sr_elrilin_ini "
			} , null, (c__traveller.GetCurrentApplication().sqlca));

	if ((object) ids_get_elrilin_ini == null) {
		ids_get_elrilin_ini = new DBCursor("__DBVARPrefix_c1" ,new string[] {"select ini_group,ini_name,ini_data from sr_elrilin_ini "
			} , null, (c__traveller.GetCurrentApplication().sqlca));
	}

	// Open runs the select before any Fetch on this cursor. Close after the loop releases the
	// cursor before the Pos check, which may call Stop on sqlca.
	PBSQL.Open ( PBSession.CurrentSession.rtthis, ids_get_elrilin_ini) ;
	// Because this is a do-while, Fetch runs at least once, even on an empty table. The condition
	// is a double negation that keeps looping while SQLCode equals 0. Example with two rows: the
	// fetches return 0, 0 and then a nonzero code, so there are three fetches and two stored
	// entries.
	do {
		 {
			// The order of these variables must match the column order in the select; Fetch fills
			// them by position, not by name.
			global::Sybase.PowerBuilder.IPBValue[] args1 = new global::Sybase.PowerBuilder.IPBValue[]{(PBString) ls_ini_group
, (PBString) ls_ini_name
, (PBString) ls_ini_value
};
			    // There is one output descriptor and one String type per selected column, three in
			    // each array. A column added to the select needs a matching entry here, in the
			    // type array and in args1.
			    DBStatement statement1 = new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next);
			PBSQL.Fetch(PBSession.CurrentSession.rtthis , ids_get_elrilin_ini, statement1,
				new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String}
			, args1);
			// The fetched values are read back out of args1 into the locals here, and the row
			// below is built only from these locals.
			ls_ini_group = (PBString)args1[0];
			ls_ini_name = (PBString)args1[1];
			ls_ini_value = (PBString)args1[2];
		}
		// Only a successful fetch adds a row, so the final fetch that reports end of data adds
		// nothing.
		if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0) )) {
			// The same scratch details object is filled for every row, and the list is given its
			// PBClone result, not the scratch object itself.
			ll_no_entries++;
			elrilin_admin_ini_details.ini_group = ls_ini_group;
			elrilin_admin_ini_details.ini_name = ls_ini_name;
			elrilin_admin_ini_details.ini_data = ls_ini_value;
			((PBArray) elrilin_admin_ini_list.elrilin_ini_det)[elrilin_admin_ini_list.elrilin_ini_det.Extend((int) ll_no_entries)] = (c__elrilin_ini_details) PBSystemFunctions.PBClone((PBPowerObject) (IPBValue) elrilin_admin_ini_details);
		}
	}while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong) new PBInt(0) ));
	// Close also runs when the table is empty, because the loop always ends after at least one
	// fetch.
	PBSQL.Close ( PBSession.CurrentSession.rtthis, ids_get_elrilin_ini) ;
}

	// Pos returns 0 when "database" does not occur in the login message, and the match is
	// case-sensitive. Only in that case is the shared transaction disconnected; any message
	// containing the word leaves the connection open. This runs after both the failed-login and
	// the success path.
	ll_pos = PBSystemFunctions.Pos ( ws_message , new PBString ( "database" ) ) ;
	if ((bool) ( ll_pos == (PBLong) new PBInt(0 )  )) {
		// Stop disconnects the application-wide transaction object, so any later call in this
		// session that uses sqlca must connect again first.
		PBSQL.Stop ( PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca ) ;
	}

	// On success the list holds the fetched rows, but this code never sets its ws_status and
	// ws_message. On failure it holds the login status and message and no rows.
	return elrilin_admin_ini_list;
}
}

/// <summary>
/// Checks the caller's credentials, then returns every row of sr_actn_comp_code with no filter.
/// Failure, ordering and disconnect rules are the same as for ws_get_elrilin_ini.
/// </summary>
[PBFunction("ws_get_action_completed_all", PBModifier.None, PBFunctionType.Function)]
public virtual c__action_completed_list ws_get_action_completed_all (PBString user_id, PBString password) {

{

	// Same role as in ws_get_elrilin_ini: counted up before each store and passed to Extend, so
	// the first row lands at 1.
	PBLong ll_no_entries = PBLong.DefaultValue
	;
	PBLong ll_pos = PBLong.DefaultValue
	;

	PBString lstr_action_comp_all_args_service_code = PBString.DefaultValue
	;
	PBString lstr_action_comp_all_args_request_code = PBString.DefaultValue
	;
	PBString lstr_action_comp_all_args_function_code = PBString.DefaultValue
	;
	PBString lstr_action_comp_all_args_assign_code = PBString.DefaultValue
	;
	PBString lstr_action_comp_all_args_action_code = PBString.DefaultValue
	;
	PBString lstr_action_comp_all_args_action_name = PBString.DefaultValue
	;
	PBString lstr_action_comp_all_args_status_code = PBString.DefaultValue
	;
	PBString lstr_action_comp_all_args_active_ind = PBString.DefaultValue
	;
	PBString lstr_action_comp_all_args_allow_man_ind = PBString.DefaultValue
	;
	PBString lstr_action_comp_all_args_true_false_ind = PBString.DefaultValue
	;
	PBString lstr_action_comp_all_args_note_ind = PBString.DefaultValue
	;
	PBString ws_message = PBString.DefaultValue
	;

	PBBoolean lb_validated = PBBoolean.DefaultValue
	;
	// The returned list plus one scratch row object that is refilled for each fetched row. The
	// login result instance is replaced by the clone below.
	c__action_completed_list details_to_send_client = (c__action_completed_list) PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__action_completed_list));
	c__action_completed_details lstr_action_comp_all_row = (c__action_completed_details) PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__action_completed_details));
	c__login_result elrilin_security_login_result = (c__login_result) PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__login_result));

	DBCursor elrilin_sr_action_completed_csr = null;

	// The credentials check is identical to ws_get_elrilin_ini, and its result decides between the
	// failure branch and the cursor branch.
	elrilin_security_login_result = (c__login_result) PBSystemFunctions.PBClone((PBPowerObject) (IPBValue) c__f_check_login.f_check_login ( user_id , password ));

	lb_validated = elrilin_security_login_result.validated;
	// ll_pos briefly holds the login status so it can be copied into the list on failure. It is
	// overwritten by the Pos result after the if/else.
	ll_pos = elrilin_security_login_result.ws_status;
	ws_message = elrilin_security_login_result.ws_message;

	if ((bool) ( lb_validated == new PBBoolean(false) )) {
		details_to_send_client.ws_status = ll_pos;
		details_to_send_client.ws_message = ws_message;
	}else{

	// The select has no where clause and no bound values, so every row of sr_actn_comp_code is
	// returned in whatever order the database yields.
	elrilin_sr_action_completed_csr = new DBCursor("__DBVARPrefix_c1" ,new string[] {"select service_code,request_code,function_code,assign_code,action_code,action_name,   status_code,active_ind,allow_man_ind,true_false_ind,note_ind from sr_actn_comp_code "
			} , null, (c__traveller.GetCurrentApplication().sqlca));

	if ((object) elrilin_sr_action_completed_csr == null) {
		elrilin_sr_action_completed_csr = new DBCursor("__DBVARPrefix_c1" ,new string[] {"select service_code,request_code,function_code,assign_code,action_code,action_name,   status_code,active_ind,allow_man_ind,true_false_ind,note_ind from sr_actn_comp_code "
			} , null, (c__traveller.GetCurrentApplication().sqlca));
	}

	// The cursor must be opened before the first Fetch. It stays open until the loop ends, on any
	// nonzero SQLCode.
	PBSQL.Open ( PBSession.CurrentSession.rtthis, elrilin_sr_action_completed_csr) ;
	// Rows are appended only while SQLCode is 0, and the first nonzero code ends the loop, whether
	// it means end of data or an error.
	do {
		 {
			// The eleven variables must stay in the same order as the eleven selected columns.
			global::Sybase.PowerBuilder.IPBValue[] args1 = new global::Sybase.PowerBuilder.IPBValue[]{(PBString) lstr_action_comp_all_args_service_code
, (PBString) lstr_action_comp_all_args_request_code
, (PBString) lstr_action_comp_all_args_function_code
, (PBString) lstr_action_comp_all_args_assign_code
, (PBString) lstr_action_comp_all_args_action_code
, (PBString) lstr_action_comp_all_args_action_name
, (PBString) lstr_action_comp_all_args_status_code
, (PBString) lstr_action_comp_all_args_active_ind
, (PBString) lstr_action_comp_all_args_allow_man_ind
, (PBString) lstr_action_comp_all_args_true_false_ind
, (PBString) lstr_action_comp_all_args_note_ind
};
			    // Eleven output descriptors and eleven String types, one for each selected column.
			    // These arrays and args1 must always have the same length as the column list.
			    DBStatement statement1 = new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next);
			PBSQL.Fetch(PBSession.CurrentSession.rtthis , elrilin_sr_action_completed_csr, statement1,
				new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}
			, args1);
			// Each index maps to one column position: 0 is service_code and 10 is note_ind.
			// Reordering the select without changing these indexes would put values into the wrong
			// fields.
			lstr_action_comp_all_args_service_code = (PBString)args1[0];
			lstr_action_comp_all_args_request_code = (PBString)args1[1];
			lstr_action_comp_all_args_function_code = (PBString)args1[2];
			lstr_action_comp_all_args_assign_code = (PBString)args1[3];
			lstr_action_comp_all_args_action_code = (PBString)args1[4];
			lstr_action_comp_all_args_action_name = (PBString)args1[5];
			lstr_action_comp_all_args_status_code = (PBString)args1[6];
			lstr_action_comp_all_args_active_ind = (PBString)args1[7];
			lstr_action_comp_all_args_allow_man_ind = (PBString)args1[8];
			lstr_action_comp_all_args_true_false_ind = (PBString)args1[9];
			lstr_action_comp_all_args_note_ind = (PBString)args1[10];
		}
		// On a nonzero SQLCode the locals may still hold the previous row's values, and this check
		// keeps them from being stored a second time.
		if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0) )) {
			ll_no_entries++;
			// Every one of the eleven fields is assigned on each pass, so no value from the
			// previous row survives in the scratch object.
			lstr_action_comp_all_row.service_code = lstr_action_comp_all_args_service_code;
			lstr_action_comp_all_row.request_code = lstr_action_comp_all_args_request_code;
			lstr_action_comp_all_row.function_code = lstr_action_comp_all_args_function_code;
			lstr_action_comp_all_row.assign_code = lstr_action_comp_all_args_assign_code;
			lstr_action_comp_all_row.action_code = lstr_action_comp_all_args_action_code;
			lstr_action_comp_all_row.action_name = lstr_action_comp_all_args_action_name;
			lstr_action_comp_all_row.status_code = lstr_action_comp_all_args_status_code;
			lstr_action_comp_all_row.active_ind = lstr_action_comp_all_args_active_ind;
			lstr_action_comp_all_row.allow_man_ind = lstr_action_comp_all_args_allow_man_ind;
			lstr_action_comp_all_row.true_false_ind = lstr_action_comp_all_args_true_false_ind;
			lstr_action_comp_all_row.note_ind = lstr_action_comp_all_args_note_ind;
			((PBArray) details_to_send_client.action_completed_det)[details_to_send_client.action_completed_det.Extend((int) ll_no_entries)] = (c__action_completed_details) PBSystemFunctions.PBClone((PBPowerObject) (IPBValue) lstr_action_comp_all_row);
		}
	}while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong) new PBInt(0) ));
	// Close runs before the disconnect check, so the cursor is released even when Stop follows.
	PBSQL.Close ( PBSession.CurrentSession.rtthis, elrilin_sr_action_completed_csr) ;
}

	// Example: a login message of "invalid password" gives Pos 0, so Stop is called. A message
	// beginning with "database" gives 1, so the connection is left open.
	ll_pos = PBSystemFunctions.Pos ( ws_message , new PBString ( "database" ) ) ;
	if ((bool) ( ll_pos == (PBLong) new PBInt(0 )  )) {
		PBSQL.Stop ( PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca ) ;
	}

	// As with the other functions, a successful call returns rows without setting this list's
	// status or message.
	return details_to_send_client;
}
}

/// <summary>
/// Returns the rows of sr_actn_comp_code whose service_code and request_code equal the given
/// service and request values. The credential, failure and disconnect rules match
/// ws_get_action_completed_all.
/// </summary>
[PBFunction("ws_get_action_completed", PBModifier.None, PBFunctionType.Function)]
public virtual c__action_completed_list ws_get_action_completed (PBString user_id, PBString password, PBString service, PBString request, PBString func) {

{

	// Counts matched rows and gives the Extend position for each one. It stays at its default when
	// the filter matches nothing.
	PBLong ll_no_entries = PBLong.DefaultValue
	;
	PBLong ll_pos = PBLong.DefaultValue
	;

	PBString lstr_action_comp_all_args_service_code = PBString.DefaultValue
	;
	PBString lstr_action_comp_all_args_request_code = PBString.DefaultValue
	;
	// These two locals receive the service_code and request_code of each fetched row. The filter
	// values stay in the two locals declared just above them.
	PBString ls_row_service_code = PBString.DefaultValue
	;
	PBString ls_row_request_code = PBString.DefaultValue
	;
	PBString lstr_action_comp_all_args_function_code = PBString.DefaultValue
	;
	PBString lstr_action_comp_all_args_assign_code = PBString.DefaultValue
	;
	PBString lstr_action_comp_all_args_action_code = PBString.DefaultValue
	;
	PBString lstr_action_comp_all_args_action_name = PBString.DefaultValue
	;
	PBString lstr_action_comp_all_args_status_code = PBString.DefaultValue
	;
	PBString lstr_action_comp_all_args_active_ind = PBString.DefaultValue
	;
	PBString lstr_action_comp_all_args_allow_man_ind = PBString.DefaultValue
	;
	PBString lstr_action_comp_all_args_true_false_ind = PBString.DefaultValue
	;
	PBString lstr_action_comp_all_args_note_ind = PBString.DefaultValue
	;
	PBString ws_message = PBString.DefaultValue
	;

	PBBoolean lb_validated = PBBoolean.DefaultValue
	;
	// Result list, scratch row and login result, set up as in ws_get_action_completed_all.
	c__action_completed_list details_to_send_client = (c__action_completed_list) PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__action_completed_list));
	c__action_completed_details lstr_action_comp_all_row = (c__action_completed_details) PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__action_completed_details));
	c__login_result elrilin_security_login_result = (c__login_result) PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__login_result));

	DBCursor elrilin_sr_action_completed_csr_filter = null;

	// The credentials are checked before the filter arguments are copied, so a failed login never
	// uses service or request.
	elrilin_security_login_result = (c__login_result) PBSystemFunctions.PBClone((PBPowerObject) (IPBValue) c__f_check_login.f_check_login ( user_id , password ));

	lb_validated = elrilin_security_login_result.validated;
	// The login status is copied into the list only on the failure branch, and ll_pos is reused
	// for the Pos result afterwards.
	ll_pos = elrilin_security_login_result.ws_status;
	ws_message = elrilin_security_login_result.ws_message;

	if ((bool) ( lb_validated == new PBBoolean(false) )) {
		details_to_send_client.ws_status = ll_pos;
		details_to_send_client.ws_message = ws_message;
	}else{

	// These two values are bound into the where clause when the cursor is built. A null argument
	// matches no rows, since equality with null is never true.
	lstr_action_comp_all_args_service_code = service;
	lstr_action_comp_all_args_request_code = request;
	// The SQL is given as three fragments, and the two values in the IPBValue array fill the gaps
	// between them in order: service first, then request. Example: service "S1" and request "R2"
	// give a where clause comparing service_code with "S1" and request_code with "R2".
	elrilin_sr_action_completed_csr_filter = new DBCursor("__DBVARPrefix_c1",new string[]{"select service_code,request_code,function_code,assign_code,action_code,action_name,   status_code,active_ind,allow_man_ind,true_false_ind,note_ind from sr_actn_comp_code    where service_code = ", " and    request_code = ", " "},new IPBValue[]{(PBString) lstr_action_comp_all_args_service_code,(PBString) lstr_action_comp_all_args_request_code}, (c__traveller.GetCurrentApplication().sqlca));

	if ((object) elrilin_sr_action_completed_csr_filter == null) {
		elrilin_sr_action_completed_csr_filter = new DBCursor("__DBVARPrefix_c1",new string[]{"select service_code,request_code,function_code,assign_code,action_code,action_name,   status_code,active_ind,allow_man_ind,true_false_ind,note_ind from sr_actn_comp_code    where service_code = ", " and    request_code = ", " "},new IPBValue[]{(PBString) lstr_action_comp_all_args_service_code,(PBString) lstr_action_comp_all_args_request_code}, (c__traveller.GetCurrentApplication().sqlca));
	}

	// The filter values are fixed when the cursor is built and opened, and the loop does not
	// change them.
	PBSQL.Open ( PBSession.CurrentSession.rtthis, elrilin_sr_action_completed_csr_filter) ;
	// This loop follows the same rule as the unfiltered version: it repeats while SQLCode is 0,
	// and the first fetch that returns another code ends it.
	do {
		 {
			// The fetched service and request codes go into separate row variables, so the bound
			// filter values are not overwritten while the cursor is open.
			global::Sybase.PowerBuilder.IPBValue[] args1 = new global::Sybase.PowerBuilder.IPBValue[]{(PBString) ls_row_service_code
, (PBString) ls_row_request_code
, (PBString) lstr_action_comp_all_args_function_code
, (PBString) lstr_action_comp_all_args_assign_code
, (PBString) lstr_action_comp_all_args_action_code
, (PBString) lstr_action_comp_all_args_action_name
, (PBString) lstr_action_comp_all_args_status_code
, (PBString) lstr_action_comp_all_args_active_ind
, (PBString) lstr_action_comp_all_args_allow_man_ind
, (PBString) lstr_action_comp_all_args_true_false_ind
, (PBString) lstr_action_comp_all_args_note_ind
};
			    // Eleven descriptors and eleven String types, in the same column order as the
			    // select. Index 0 and index 1 are the row's service and request codes.
			    DBStatement statement1 = new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next);
			PBSQL.Fetch(PBSession.CurrentSession.rtthis , elrilin_sr_action_completed_csr_filter, statement1,
				new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}
			, args1);
			// The row's service and request codes come from the fetch into their own locals, and
			// the remaining nine values reuse the same locals as the unfiltered function.
			ls_row_service_code = (PBString)args1[0];
			ls_row_request_code = (PBString)args1[1];
			lstr_action_comp_all_args_function_code = (PBString)args1[2];
			lstr_action_comp_all_args_assign_code = (PBString)args1[3];
			lstr_action_comp_all_args_action_code = (PBString)args1[4];
			lstr_action_comp_all_args_action_name = (PBString)args1[5];
			lstr_action_comp_all_args_status_code = (PBString)args1[6];
			lstr_action_comp_all_args_active_ind = (PBString)args1[7];
			lstr_action_comp_all_args_allow_man_ind = (PBString)args1[8];
			lstr_action_comp_all_args_true_false_ind = (PBString)args1[9];
			lstr_action_comp_all_args_note_ind = (PBString)args1[10];
		}
		// A row is added only on SQLCode 0. If no rows match, the list is returned empty, and the
		// status and message stay at their defaults.
		if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0) )) {
			// On a matching fetch the stored row takes the fetched service and request codes,
			// which equal the filter values because of the where clause.
			ll_no_entries++;
			lstr_action_comp_all_row.service_code = ls_row_service_code;
			lstr_action_comp_all_row.request_code = ls_row_request_code;
			lstr_action_comp_all_row.function_code = lstr_action_comp_all_args_function_code;
			lstr_action_comp_all_row.assign_code = lstr_action_comp_all_args_assign_code;
			lstr_action_comp_all_row.action_code = lstr_action_comp_all_args_action_code;
			lstr_action_comp_all_row.action_name = lstr_action_comp_all_args_action_name;
			lstr_action_comp_all_row.status_code = lstr_action_comp_all_args_status_code;
			lstr_action_comp_all_row.active_ind = lstr_action_comp_all_args_active_ind;
			lstr_action_comp_all_row.allow_man_ind = lstr_action_comp_all_args_allow_man_ind;
			lstr_action_comp_all_row.true_false_ind = lstr_action_comp_all_args_true_false_ind;
			lstr_action_comp_all_row.note_ind = lstr_action_comp_all_args_note_ind;
			((PBArray) details_to_send_client.action_completed_det)[details_to_send_client.action_completed_det.Extend((int) ll_no_entries)] = (c__action_completed_details) PBSystemFunctions.PBClone((PBPowerObject) (IPBValue) lstr_action_comp_all_row);
		}
	}while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong) new PBInt(0) ));
	// Close releases the filtered cursor before sqlca might be stopped below.
	PBSQL.Close ( PBSession.CurrentSession.rtthis, elrilin_sr_action_completed_csr_filter) ;
}

	// The disconnect rule is the same as in the other calls: only a login message without
	// "database" causes Stop.
	ll_pos = PBSystemFunctions.Pos ( ws_message , new PBString ( "database" ) ) ;
	// Example: a message of "login failed" gives Pos 0 and triggers Stop, while a message
	// containing "database" at position 12 gives 12 and skips it.
	if ((bool) ( ll_pos == (PBLong) new PBInt(0 )  )) {
		PBSQL.Stop ( PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca ) ;
	}

	// Returns either the failure status and message with no rows, or the matching rows with status
	// and message left at their defaults.
	return details_to_send_client;
}
}

#endregion

}

