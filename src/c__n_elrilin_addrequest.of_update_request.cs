/*
 * Recategorises one service request to a new service, request and function code, then records the
 * change in comments, audit trail, event history and statistics. The method reads the current
 * sr_requests row first and works out the new responsible officer, division, department, provider,
 * status and booked time. It then writes all of these in one explicitly committed update. Only if
 * that update succeeds does it go on. It writes audit entries, turns the request's user defined
 * field values into comments and deletes those rows. Last, it logs an event and optionally
 * rebuilds the action profile and notifies the officer.
 */
using System;
using System.Runtime.Remoting;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__n_elrilin_addrequest : PBNonVisualObject {
	[Sybase.PowerBuilder.PBFunctionAttribute("of_update_request", Sybase.PowerBuilder.PBModifier.PBPublic, Sybase.PowerBuilder.PBFunctionType.PBFunction)]
	public virtual PBInt of_update_request(PBLong a_request_id, PBString new_service_code, PBString new_request_code, PBString new_function_code, PBString officer_code, PBString comment_text, PBString notify_officer) {
		PBLong ll_rc = PBLong.DefaultValue;
		PBUnboundedLongArray il_order_no = new PBUnboundedLongArray() ;
		PBUnboundedLongArray il_udf_no = new PBUnboundedLongArray() ;
		PBLong ll_order_no = PBLong.DefaultValue;
		PBLong ll_udf_no = PBLong.DefaultValue;
		PBLong ll_count = PBLong.DefaultValue;
		PBString ls_request_str = PBString.DefaultValue;
		PBString ls_old_div = PBString.DefaultValue;
		PBString ls_old_dep = PBString.DefaultValue;
		PBString ls_div_code = PBString.DefaultValue;
		PBString ls_dep_code = PBString.DefaultValue;
		PBString ls_default_prov = PBString.DefaultValue;
		PBString ls_old_status = PBString.DefaultValue;
		PBString ls_subarea = PBString.DefaultValue;
		PBString ls_old_officer = PBString.DefaultValue;
		PBString ls_responsible_code = PBString.DefaultValue;
		PBString ls_provider = PBString.DefaultValue;
		PBString ls_status = PBString.DefaultValue;
		PBUnboundedStringArray il_udf_type = new PBUnboundedStringArray() ;
		PBUnboundedStringArray il_remark_text = new PBUnboundedStringArray() ;
		PBString ls_udf_type = PBString.DefaultValue;
		PBString ls_remark_text = PBString.DefaultValue;
		PBString ls_value = PBString.DefaultValue;
		PBString ls_officer_name = PBString.DefaultValue;
		PBString ls_given_names = PBString.DefaultValue;
		PBString ls_surname = PBString.DefaultValue;
		PBString ls_old_priority = PBString.DefaultValue;
		PBString ls_priority = PBString.DefaultValue;
		PBString ls_received_by = PBString.DefaultValue;
		PBString ls_area = PBString.DefaultValue;
		PBString ls_old_provider = PBString.DefaultValue;
		PBString ls_in_time_flag = PBString.DefaultValue;
		PBString ls_service_code = PBString.DefaultValue;
		PBString ls_request_code = PBString.DefaultValue;
		PBString ls_function_code = PBString.DefaultValue;
		PBString ls_in_time_old = PBString.DefaultValue;
		PBString ls_powder_user = PBString.DefaultValue;
		PBString ls_event_type = PBString.DefaultValue;
		PBString ls_action_code = PBString.DefaultValue;
		PBString ls_str = PBString.DefaultValue;
		PBString ls_old_value = PBString.DefaultValue;
		PBString ls_new_value = PBString.DefaultValue;
		PBString ls_audit_field = PBString.DefaultValue;
		PBString ls_user_id = PBString.DefaultValue;
		PBString ls_svc_desc = PBString.DefaultValue;
		PBString ls_req_desc = PBString.DefaultValue;
		PBString ls_fun_desc = PBString.DefaultValue;
		PBString ls_new_svc_desc = PBString.DefaultValue;
		PBString ls_new_req_desc = PBString.DefaultValue;
		PBString ls_new_fun_desc = PBString.DefaultValue;
		PBDate ld_due_date = PBDate.DefaultValue;
		PBDateTime ldt_book_date = PBDateTime.DefaultValue;
		PBDateTime ldt_status_date = PBDateTime.DefaultValue;
		PBDateTime ldt_status_time = PBDateTime.DefaultValue;
		PBDateTime ldt_popup_date = PBDateTime.DefaultValue;
		PBDateTime ldt_popup_time = PBDateTime.DefaultValue;
		PBDateTime ldt_booked_time = PBDateTime.DefaultValue;
		PBDateTime ldt_old_booked_time = PBDateTime.DefaultValue;
		PBBoolean lb_work_order_ind = PBBoolean.DefaultValue;
		c__st_rs_action rs_action = (c__st_rs_action)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_action)) ;
		c__st_rs_event_ret event_rec = (c__st_rs_event_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_event_ret)) ;
		c__st_rs_code_ret code_rec = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret)) ;
		c__st_rs_book_dt book_dt_info = (c__st_rs_book_dt)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_book_dt)) ;
		c__u_rs_nvo_req_process gu_rs_nvo_req_process = null;
		DBCursor c1 = null;
		IPBValue[] lv_in ;
		IPBValue[] lv_out ;

	// Get dates for Audit Trail and status updates
		ldt_popup_date = PBSystemFunctions.DateTime((PBAny)PBSystemFunctions.Today()) ;
		ldt_popup_time = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now()) ;
	
	
	// Get Powerbuilder User for Audit Trail
		ls_powder_user = new PBString("REQUEST") ;
		ls_event_type = new PBString("DETAIL") ;
		ls_action_code = new PBString("M") ;
		ls_str = PBSystemFunctions.String((PBAny)a_request_id) ;
	
		// Looks up the user id held in sr_responsible for the officer who is making the change.
		lv_in = new IPBValue[] { officer_code } ;
		lv_out = new IPBValue[] { ls_user_id } ;
		PBSQL.Select(PBSession.CurrentSession.rtthis,
			new DBStatement(new DBStatement(new string[] { "select user_id     from sr_responsible    where responsible_code = ", " " }, lv_in),
				new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
			lv_in, lv_out, new PBDataType[] { PBDataType.PBString }, c__traveller.GetCurrentApplication().sqlca) ;
		ls_user_id = (PBString) lv_out[0] ;

		// The request-processing object supplies the statistics calls that bracket the update and
		// the profile call near the end.
		gu_rs_nvo_req_process = (c__u_rs_nvo_req_process) CreateInstance(typeof(c__u_rs_nvo_req_process)) ;

	// Read the current request record
		lv_in = new IPBValue[] { a_request_id } ;
		// The output order must match the select list column for column, because each lv_out slot
		// is copied back by index into the matching old value below. All later "old" comparisons
		// depend on this snapshot taken before the update.
		lv_out = new IPBValue[] { ldt_status_date, ldt_status_time, ls_old_div, ls_old_dep, ls_area, ls_subarea, ls_old_officer, ls_old_provider,
			ls_old_status, ls_old_priority, ls_received_by, ldt_old_booked_time, ls_service_code, ls_request_code, ls_function_code, ls_in_time_old } ;
		PBSQL.Select(PBSession.CurrentSession.rtthis,
			new DBStatement(new DBStatement(new string[] { "select status_date,status_time,div_code,dep_code,area_code,subarea_code,responsible_code,provider_no,status_code,priority_code,received_by,booked_time,   service_code,request_code,function_code,in_time_ind     from sr_requests    where request_id = ", " " }, lv_in),
				new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
					new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
					new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
					new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
			lv_in, lv_out,
			new PBDataType[] { PBDataType.PBDateTime, PBDataType.PBDateTime, PBDataType.PBString, PBDataType.PBString,
				PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString,
				PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBDateTime,
				PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString },
			c__traveller.GetCurrentApplication().sqlca) ;
		ldt_status_date = (PBDateTime) lv_out[0] ;
		ldt_status_time = (PBDateTime) lv_out[1] ;
		ls_old_div = (PBString) lv_out[2] ;
		ls_old_dep = (PBString) lv_out[3] ;
		ls_area = (PBString) lv_out[4] ;
		ls_subarea = (PBString) lv_out[5] ;
		ls_old_officer = (PBString) lv_out[6] ;
		ls_old_provider = (PBString) lv_out[7] ;
		ls_old_status = (PBString) lv_out[8] ;
		ls_old_priority = (PBString) lv_out[9] ;
		ls_received_by = (PBString) lv_out[10] ;
		ldt_old_booked_time = (PBDateTime) lv_out[11] ;
		ls_service_code = (PBString) lv_out[12] ;
		ls_request_code = (PBString) lv_out[13] ;
		ls_function_code = (PBString) lv_out[14] ;
		ls_in_time_old = (PBString) lv_out[15] ;
		// ll_rc is captured here but nothing branches on it, so a missing request row still
		// carries on with default values.
		ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;

// Update statistics file
		gu_rs_nvo_req_process.uf_stats_req_rem(a_request_id) ;

	// Assign the responsible officer for the new category
		ls_responsible_code = ls_received_by ;
		// The officer who received the request is the starting value. of_set_responsible picks the
		// officer for the new service, request and function in the old area, subarea and provider,
		// and its result replaces the starting value.
		ls_responsible_code = of_set_responsible(ls_responsible_code, new_service_code, new_request_code, new_function_code, ls_area, ls_subarea, ls_old_provider) ;
		// When ls_priority is null or empty, the request keeps the priority code read from the
		// row.
		if ((bool) (PBSystemFunctions.IsNull((PBAny)ls_priority) | ls_priority == new PBString(""))) {
			ls_priority = ls_old_priority ;
		}

		// Division and department always follow the newly chosen responsible officer, not the old
		// ones on the request.
		lv_in = new IPBValue[] { ls_responsible_code } ;
		lv_out = new IPBValue[] { ls_div_code, ls_dep_code } ;
		PBSQL.Select(PBSession.CurrentSession.rtthis,
			new DBStatement(new DBStatement(new string[] { "select div_code,dep_code     from sr_responsible    Where responsible_code = ", " " }, lv_in),
				new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
			lv_in, lv_out, new PBDataType[] { PBDataType.PBString, PBDataType.PBString }, c__traveller.GetCurrentApplication().sqlca) ;
		ls_div_code = (PBString) lv_out[0] ;
		ls_dep_code = (PBString) lv_out[1] ;

		// The request keeps its old provider; only a request without one gets the default from
		// sr_parameters.
		ls_provider = ls_old_provider ;
		// sr_parameters is read without a WHERE clause, so the value comes from its single
		// expected row.
		if ((bool) (PBSystemFunctions.IsNull((PBAny)ls_provider) | ls_provider == new PBString(""))) {
			lv_out = new IPBValue[] { ls_default_prov } ;
			PBSQL.Select(PBSession.CurrentSession.rtthis,
				new DBStatement(new DBStatement(new string[] { "select default_prov     from sr_parameters " }, (IPBValue[]) null),
					new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
				(IPBValue[]) null, lv_out, new PBDataType[] { PBDataType.PBString }, c__traveller.GetCurrentApplication().sqlca) ;
			ls_default_prov = (PBString) lv_out[0] ;
			ls_provider = ls_default_prov ;
		}

		// A suspended request is reopened. Otherwise the count_only instance value decides: "Y"
		// gives COMPLETED, anything else gives OPEN.
		if ((bool) (ls_old_status == new PBString("SUSPENDED"))) {
			ls_status = new PBString("OPEN") ;
		} else if ((bool) (istr_count_only == new PBString("Y"))) {
			ls_status = new PBString("COMPLETED") ;
		} else {
			ls_status = new PBString("OPEN") ;
		}
	
	
		// The booking date is computed for the new codes, using the current date and time as the
		// starting point, and the returned structure is cloned.
		book_dt_info = (c__st_rs_book_dt)PBSystemFunctions.PBClone((PBPowerObject) c__f_rs_book_date.f_rs_book_date(new_service_code, new_request_code, new_function_code, new PBString(""), ldt_popup_time)) ;
		ldt_book_date = book_dt_info.s_book_dt ;
		// A null booking date, or one whose date part formats as 01-01-1900, counts as no date. In
		// that case the old booked time is kept, so the due date does not move.
		if ((bool) (!(PBSystemFunctions.IsNull((PBAny)ldt_book_date) | PBSystemFunctions.String((PBAny)PBSystemFunctions.Date((PBAny)ldt_book_date), new PBString("dd-mm-yyyy")) == new PBString("01-01-1900")))) {
			ldt_booked_time = ldt_book_date ;
		} else {
			ldt_booked_time = ldt_old_booked_time ;
		}
	
		ld_due_date = PBSystemFunctions.Date((PBAny)ldt_booked_time) ;
	
		// The flag is "Y" only when the due date is strictly after today. For example, a booked
		// time later today gives "N" and tomorrow gives "Y".
		if ((bool) (ld_due_date > PBSystemFunctions.Today())) {
			ls_in_time_flag = new PBString("Y") ;
		} else {
			ls_in_time_flag = new PBString("N") ;
		}
	
	
	// Update the request record
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false) ;

		// The 17 values fill, in order, the 17 gaps between the 18 SQL fragments below, with
		// a_request_id last for the WHERE clause. Adding a column means inserting both a fragment
		// and a value at the same position. escalated_ind is always reset to 'N'.
		lv_in = new IPBValue[] { new_service_code, new_request_code, new_function_code, ls_responsible_code, ls_div_code, ls_dep_code,
			ls_provider, ls_status, istr_count_only, istr_finalised, ld_due_date, ldt_booked_time, ls_in_time_flag,
			ldt_popup_date, ldt_popup_time, ls_priority, a_request_id } ;
		PBSQL.Update(PBSession.CurrentSession.rtthis,
			new DBStatement(new string[] {
				"update sr_requests    SET service_code = ",
				",   request_code = ",
				",   function_code = ",
				",   responsible_code = ",
				",   div_code = ",
				",   dep_code = ",
				",   provider_no = ",
				",   status_code = ",
				",   count_only = ",
				",   finalised_ind = ",
				",   booked_date = ",
				",   booked_time = ",
				",   in_time_ind = ",
				",   status_date = ",
				",   status_time = ",
				",   priority_code = ",
				",   escalated_ind = 'N'    WHERE request_id = ",
				" " }, lv_in),
			lv_in, c__traveller.GetCurrentApplication().sqlca) ;

		// Only a zero SQLCode counts as success. Any other code, including 100 when no row
		// matched, leads to rollback.
		ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		if ((bool) (ll_rc == new PBLong(0))) {
			// The request update is committed here, before any audit or comment is written, so
			// later failures cannot undo it.
			PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			
			// Set up service, request & function descriptions for Audit trail
			code_rec.s_code_no = new PBInt(3) ;
			code_rec.s_key1 = ls_service_code ;
			ls_svc_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(code_rec) ;
			
			code_rec.s_code_no = new PBInt(3) ;
			code_rec.s_key1 = new_service_code ;
			ls_new_svc_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(code_rec) ;
			
			
			code_rec.s_code_no = new PBInt(4) ;
			code_rec.s_key1 = ls_service_code ;
			code_rec.s_key2 = ls_request_code ;
			ls_req_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(code_rec) ;
			
			code_rec.s_code_no = new PBInt(4) ;
			code_rec.s_key1 = new_service_code ;
			code_rec.s_key2 = new_request_code ;
			ls_new_req_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(code_rec) ;
			
			// A missing old or new function code gives an empty description instead of a lookup.
			// This also keeps a stale s_key3 from an earlier call from being used.
			if ((bool) (!(PBSystemFunctions.IsNull((PBAny)ls_function_code) | ls_function_code == new PBString("")))) {
				code_rec.s_code_no = new PBInt(5) ;
				code_rec.s_key1 = ls_service_code ;
				code_rec.s_key2 = ls_request_code ;
				code_rec.s_key3 = ls_function_code ;
				ls_fun_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(code_rec) ;
			} else {
				ls_fun_desc = new PBString("") ;
			}
			if ((bool) (!(PBSystemFunctions.IsNull((PBAny)new_function_code) | new_function_code == new PBString("")))) {
				code_rec.s_code_no = new PBInt(5) ;
				code_rec.s_key1 = new_service_code ;
				code_rec.s_key2 = new_request_code ;
				code_rec.s_key3 = new_function_code ;
				ls_new_fun_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(code_rec) ;
			} else {
				ls_new_fun_desc = new PBString("") ;
			}
			
	// Write audit entries
			ls_audit_field = new PBString("SRF") ;
			// For example, old service "A", request "B" and no function give "A | B | ". The
			// trailing separator stays, so old and new values always have three parts.
			ls_old_value =  ls_svc_desc + new PBString(" | ")  
			 + ls_req_desc + new PBString(" | ")  
			 + ls_fun_desc ;
			ls_new_value =  ls_new_svc_desc + new PBString(" | ")  
			 + ls_new_req_desc + new PBString(" | ")  
			 + ls_new_fun_desc ;
			
			// ls_old_officer is passed by reference, so any change made by the audit writer
			// carries into the later action profile and officer notification.
			c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_old_officer, ls_powder_user, ls_event_type, ls_audit_field, ls_action_code, ls_str, ls_old_value, ls_new_value);
			
			// Due Date and In Time entries are written only when the value actually changed. The
			// SRF entry above is written on every successful update.
			if ((bool) (ldt_old_booked_time != ldt_booked_time)) {
				ls_audit_field = new PBString("Due Date") ;
				ls_old_value = PBSystemFunctions.String((PBAny)ldt_old_booked_time, new PBString("dd-mm-yyyy hh:mm")) ;
				ls_new_value = PBSystemFunctions.String((PBAny)ldt_booked_time, new PBString("dd-mm-yyyy hh:mm")) ;
				c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_old_officer, ls_powder_user, ls_event_type, ls_audit_field, ls_action_code, ls_str, ls_old_value, ls_new_value);
			}
			
			if ((bool) (ls_in_time_old != ls_in_time_flag)) {
				ls_audit_field = new PBString("In Time") ;
				ls_old_value = ls_in_time_old ;
				ls_new_value = ls_in_time_flag ;
				c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_old_officer, ls_powder_user, ls_event_type, ls_audit_field, ls_action_code, ls_str, ls_old_value, ls_new_value);
			}
		} else {
			// On failure the transaction is rolled back and AutoCommit is restored before
			// returning -1. None of the comments, UDF handling, event or notification steps run.
			PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true) ;
			return new PBInt(-1) ;
		}
	
// Update statistics file
		gu_rs_nvo_req_process.uf_stats_req_new(a_request_id) ;
	
	
	// Set Request Comment
	ls_request_str = PBSystemFunctions.String((PBAny)a_request_id) ;

		// Every recategorisation gets a comment with the caller's text, and a suspended request
		// gets a second, fixed comment.
		c__f_rs_set_comment.f_rs_set_comment(ls_request_str, new PBString("R"), new PBString("Recategorised"), comment_text, officer_code) ;

		if ((bool) (ls_old_status == new PBString("SUSPENDED"))) {
			c__f_rs_set_comment.f_rs_set_comment(ls_request_str, new PBString("R"), new PBString("Recategorised"), new PBString("Original Request was Suspended prior to being Re-Categorised."), officer_code) ;
		}
	
	// Update USER DEFINED FIELDS
		ll_count = new PBLong(0) ;
		// udf_level is fetched into ls_udf_type, which picks the scope of the name lookup below.
		c1 = new DBCursor("__DBVARPrefix_c1",
			new string[] { "   select order_no,udf_level,udf_no,data_value    from sr_req_udf    where request_id = ", " " },
			new IPBValue[] { a_request_id }, c__traveller.GetCurrentApplication().sqlca) ;
		PBSQL.Open(PBSession.CurrentSession.rtthis, c1) ;
		
		// Rows are buffered into four parallel 1-based arrays so that the cursor is closed before
		// any more selects run. For example, three rows fill indexes 1 to 3, and the fourth fetch
		// returns a non-zero SQLCode and ends the loop.
		while (true) {
			lv_out = new IPBValue[] { ll_order_no, ls_udf_type, ll_udf_no, ls_remark_text } ;
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, c1,
				new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next),
				new PBDataType[] { PBDataType.PBLong, PBDataType.PBString, PBDataType.PBLong, PBDataType.PBString }, lv_out) ;
			ll_order_no = (PBLong) lv_out[0] ;
			ls_udf_type = (PBString) lv_out[1] ;
			ll_udf_no = (PBLong) lv_out[2] ;
			ls_remark_text = (PBString) lv_out[3] ;
			if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0))) {
				ll_count++ ;
				// Extend grows each array to ll_count entries. The new row is then stored at that
				// same index, keeping the four arrays aligned.
				il_order_no[il_order_no.Extend((int) ll_count)] = ll_order_no ;
				il_udf_type[il_udf_type.Extend((int) ll_count)] = ls_udf_type ;
				il_udf_no[il_udf_no.Extend((int) ll_count)] = ll_udf_no ;
				il_remark_text[il_remark_text.Extend((int) ll_count)] = ls_remark_text ;
			}
			if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(0))) break;
		}
		PBSQL.Close(PBSession.CurrentSession.rtthis, c1) ;
		ll_count = new PBLong(0) ;
	
	
		ll_count = new PBLong(1) ;
		// Walks indexes 1 to the upper bound of il_order_no. When there are no UDF rows the bound
		// is 0 and the body never runs.
		while (true) {
			if ((bool) (ll_count > PBSystemFunctions.UpperBound((PBAny)il_order_no))) break ;
				ls_udf_type = (PBString) il_udf_type[(int) ll_count] ;
				ll_order_no = (PBLong) il_order_no[(int) ll_count] ;
				ll_udf_no = (PBLong) il_udf_no[(int) ll_count] ;
				ls_remark_text = (PBString) il_remark_text[(int) ll_count] ;
			// The UDF name is looked up under the old codes read before the update. Service-level
			// fields match '*ALL*' for request and function, request-level fields match '*ALL*'
			// for function, and function-level fields match all three codes.
			if ((bool) (ls_udf_type == new PBString("S"))) {
				lv_in = new IPBValue[] { ls_service_code, ll_order_no, ll_udf_no } ;
				lv_out = new IPBValue[] { ls_value } ;
				PBSQL.Select(PBSession.CurrentSession.rtthis,
					new DBStatement(new DBStatement(new string[] {
						"select udf_name     from sr_serv_udf    where service_code = ",
						"    and request_code = '*ALL*'    and function_code = '*ALL*'    and order_no = ",
						"    and udf_no = ",
						" " }, lv_in),
						new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
					lv_in, lv_out, new PBDataType[] { PBDataType.PBString }, c__traveller.GetCurrentApplication().sqlca) ;
				ls_value = (PBString) lv_out[0] ;
			} else if ((bool) (ls_udf_type == new PBString("R"))) {
				lv_in = new IPBValue[] { ls_service_code, ls_request_code, ll_order_no, ll_udf_no } ;
				lv_out = new IPBValue[] { ls_value } ;
				PBSQL.Select(PBSession.CurrentSession.rtthis,
					new DBStatement(new DBStatement(new string[] {
						"select udf_name     from sr_serv_udf    where service_code = ",
						"    and request_code = ",
						"    and function_code = '*ALL*'    and order_no = ",
						"    and udf_no = ",
						" " }, lv_in),
						new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
					lv_in, lv_out, new PBDataType[] { PBDataType.PBString }, c__traveller.GetCurrentApplication().sqlca) ;
				ls_value = (PBString) lv_out[0] ;
			} else if ((bool) (ls_udf_type == new PBString("F"))) {
				lv_in = new IPBValue[] { ls_service_code, ls_request_code, ls_function_code, ll_order_no, ll_udf_no } ;
				lv_out = new IPBValue[] { ls_value } ;
				PBSQL.Select(PBSession.CurrentSession.rtthis,
					new DBStatement(new DBStatement(new string[] {
						"select udf_name     from sr_serv_udf    where service_code = ",
						"    and request_code = ",
						"    and function_code = ",
						"    and order_no = ",
						"    and udf_no = ",
						" " }, lv_in),
						new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
					lv_in, lv_out, new PBDataType[] { PBDataType.PBString }, c__traveller.GetCurrentApplication().sqlca) ;
				ls_value = (PBString) lv_out[0] ;
			}
			// A comment is written only when the name lookup found a row. A null name becomes
			// empty, giving text such as "Request UDF - : remark".
			if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0))) {
				if ((bool) PBSystemFunctions.IsNull((PBAny)ls_value)) ls_value = new PBString("") ;
				c__f_rs_set_comment.f_rs_set_comment(PBSystemFunctions.String((PBAny)a_request_id), new PBString("R"), new PBString("Recategorised"), new PBString("Request UDF - ") 
					 + ls_value + new PBString(": ") 
					 + ls_remark_text, officer_code) ;
			}
			ll_count ++ ;
		}
	
	// Delete all the old UDFs	
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false) ;

		lv_in = new IPBValue[] { a_request_id } ;
		PBSQL.Delete(PBSession.CurrentSession.rtthis,
			new DBStatement(new string[] { "delete from sr_req_udf WHERE request_id = ", " " }, lv_in),
			lv_in, c__traveller.GetCurrentApplication().sqlca) ;
		ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;

		PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
	
		// AutoCommit is switched back on here. It stayed off from the request update until now,
		// along the success path.
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true) ;
	
	
	// Write event history
		lv_in = new IPBValue[] { officer_code } ;
		lv_out = new IPBValue[] { ls_surname, ls_given_names } ;
		PBSQL.Select(PBSession.CurrentSession.rtthis,
			new DBStatement(new DBStatement(new string[] { "select surname,given_names     from sr_responsible    where responsible_code = ", " " }, lv_in),
				new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
			lv_in, lv_out, new PBDataType[] { PBDataType.PBString, PBDataType.PBString }, c__traveller.GetCurrentApplication().sqlca) ;
		ls_surname = (PBString) lv_out[0] ;
		ls_given_names = (PBString) lv_out[1] ;

	// Null name parts become empty. For example, given name "Ann" with a null surname yields "Ann
	// " in the event description.
	if ((bool) PBSystemFunctions.IsNull((PBAny)ls_surname)) ls_surname = new PBString("") ;
	if ((bool) PBSystemFunctions.IsNull((PBAny)ls_given_names)) ls_given_names = new PBString("") ;
	ls_officer_name = ls_given_names + new PBString(" ") 
		 + ls_surname ;
		// The long request id is assigned into the decimal key of the event record.
		event_rec.s_key_id.AssignFrom((PBDecimal) a_request_id) ;
		event_rec.s_class = new PBString("R") ;
		event_rec.s_type = new PBString("Recategorised") ;
		event_rec.s_desc = new PBString("Request Recategorised by ") 
		 + ls_officer_name ;
		event_rec.s_officer = officer_code ;
		c__f_rs_set_event_entry.f_rs_set_event_entry(event_rec) ;
	
		// Count-only requests skip the action profile. Other requests get a profile built from the
		// new codes and the old area, subarea, provider and officer.
		if ((bool) (istr_count_only != new PBString("Y"))) {
			rs_action.s_request_id = a_request_id ;
			rs_action.s_assign_date = ldt_popup_date ;
			rs_action.s_assign_time = ldt_popup_time ;
			rs_action.s_service_code = new_service_code ;
			rs_action.s_request_code = new_request_code ;
			rs_action.s_area = ls_area ;
			rs_action.s_subarea = ls_subarea ;
			rs_action.s_provider = ls_old_provider ;
			rs_action.s_officer = ls_old_officer ;
			rs_action.s_function = new_function_code ;
			rs_action.s_workorder = lb_work_order_ind ;
			rs_action.s_alt_officer = new PBString("") ;
	
			gu_rs_nvo_req_process.uf_req_profile(rs_action) ;
		}
	
		// Only the exact value "Y" sends a notification. It passes the new responsible code and
		// the old officer, with 0 as the second argument and "request" as the last.
		if ((bool) (notify_officer == new PBString("Y"))) {
			of_notify_officer(a_request_id, new PBLong(0), ls_responsible_code, ls_old_officer, comment_text, new PBString("request"));
		}
	
		// Returns 0 whenever the request update succeeded, even if a later comment, UDF, delete or
		// event step failed.
		return new PBInt(0);
	}
}
