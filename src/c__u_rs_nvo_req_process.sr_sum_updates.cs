/*
 * Five public functions write one day's request counts into five summary tables: provider,
 * service, centre, structure (division and department) and client type. Each one follows the same
 * steps. It reads the CalculateStats setting, and only when that setting is enabled does it run a
 * parameterized UPDATE of seven counter columns, chosen by its key columns and the summary date.
 * It then commits and returns a SQL status code. All of them share the application's one
 * transaction object, so each call ends and commits whatever work was pending on that connection.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__u_rs_nvo_req_process : PBNonVisualObject {
	/// <summary>
	/// Writes the seven counters for a provider, service, request, function and date. It returns
	/// the update's SQLCode, or the commit's SQLCode when the update returned zero.
	/// </summary>
	[PBFunction("uf_upd_sr_sum_provider", PBModifier.Public, PBFunctionType.PBFunction)]
	public virtual PBLong uf_upd_sr_sum_provider(PBString a_prov, PBString a_service, PBString a_request, PBString a_function, PBDateTime a_datetime, PBLong a_call, PBLong a_refer, PBLong a_count, PBLong a_open, PBLong a_closed, PBLong a_outtime, PBLong a_escalate) {
		PBLong r = PBLong.DefaultValue;
		PBString ls_store = PBString.DefaultValue;
		// The third argument is the fallback value, so statistics stay enabled when the setting is
		// absent.
		ls_store = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("CalculateStats"), new PBString("Y"));
		  // Only a value that upper-cases to exactly "N" turns the work off, so "n" disables it
		  // while "No" (upper-cased to "NO") does not. When disabled, no SQL runs and the method
		  // returns the default value r was given.
		  if((bool)(PBSystemFunctions.Upper(ls_store) != new PBString("N")) ) {
			// AutoCommit is turned off so that the explicit Commit below ends the transaction.
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean( false);
			nint SQLCA = PBSession.CurrentSession.rtthis;
			// The text fragments surround the values, so 13 fragments hold 12 values here. The
			// first seven values fill the SET list and the last five fill the WHERE clause in the
			// same order. The same value array is passed again to Update, so both arrays must be
			// changed together.
			DBStatement _lsNewSQLUpdate = new DBStatement(new string[]{"update sr_sum_provider    SET call_no = ", ",   refer_no = ", ",   count_no = ", ",   open_no = ", ",   closed_no = ", ",   out_time_no = ", ",   escalated_no = ", "    WHERE (provider_no = ", ")AND    (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")AND    (sum_date = ", ")"},
				new IPBValue[]{a_call, a_refer, a_count, a_open, a_closed, a_outtime, a_escalate, a_prov, a_service, a_request, a_function, a_datetime});
			// The statement only changes rows that already match every key. Nothing in these
			// functions inserts a missing summary row.
			PBSQL.Update(SQLCA, _lsNewSQLUpdate , new IPBValue[]{a_call, a_refer, a_count, a_open, a_closed, a_outtime, a_escalate, a_prov, a_service, a_request, a_function, a_datetime}, c__traveller.GetCurrentApplication().sqlca);
			// This result is kept when it is not zero, so the caller sees the update's code
			// rather than the commit's.
			r = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			// When the update succeeded, the value returned is the SQLCode from the commit.
			if((bool)(r == new PBLong(0))) {
				r = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			}
			// AutoCommit is always set back to true here, whatever it was before the call. This
			// line is skipped when statistics are disabled.
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean( true);
		}
		// Callers get a SQLCode from the update or the commit, or the untouched default when the
		// setting was "N".
		return r;
	}

	/// <summary>
	/// Does the same for the service summary, keyed by service, request, function and date, with no
	/// provider column. It has 12 fragments around 11 values.
	/// </summary>
	[PBFunction("uf_upd_sr_sum_service", PBModifier.Public, PBFunctionType.PBFunction)]
	public virtual PBLong uf_upd_sr_sum_service(PBString a_service, PBString a_request, PBString a_function, PBDateTime a_datetime, PBLong a_call, PBLong a_refer, PBLong a_count, PBLong a_open, PBLong a_closed, PBLong a_outtime, PBLong a_escalate) {
		PBLong r = PBLong.DefaultValue;
		PBString ls_store = PBString.DefaultValue;
		ls_store = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("CalculateStats"), new PBString("Y"));
		  if((bool)(PBSystemFunctions.Upper(ls_store) != new PBString("N")) ) {
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean( false);
			nint SQLCA = PBSession.CurrentSession.rtthis;
			DBStatement _lsNewSQLUpdate = new DBStatement(new string[]{"update sr_sum_service    SET call_no = ", ",   refer_no = ", ",   count_no = ", ",   open_no = ", ",   closed_no = ", ",   out_time_no = ", ",   escalated_no = ", "    WHERE (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")AND    (sum_date = ", ")"},
				new IPBValue[]{a_call, a_refer, a_count, a_open, a_closed, a_outtime, a_escalate, a_service, a_request, a_function, a_datetime});
			PBSQL.Update(SQLCA, _lsNewSQLUpdate , new IPBValue[]{a_call, a_refer, a_count, a_open, a_closed, a_outtime, a_escalate, a_service, a_request, a_function, a_datetime}, c__traveller.GetCurrentApplication().sqlca);
			// The update's code is saved before Commit, because Commit overwrites SQLCode on the
			// shared transaction object.
			r = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			if((bool)(r == new PBLong(0))) {
				r = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			}
			// This is restored after the commit, just as in the provider function.
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean( true);
		}
		return r;
	}

	/// <summary>
	/// Keys the centre summary by centre code and then date, in that order in both the WHERE clause
	/// and the parameter list. The seven counter parameters have short names but fill the same
	/// seven columns in order: a_vol to call_no, a_ref to refer_no, and so on up to a_esc to
	/// escalated_no.
	/// </summary>
	[PBFunction("uf_upd_sr_sum_centre", PBModifier.Public, PBFunctionType.PBFunction)]
	public virtual PBLong uf_upd_sr_sum_centre(PBString a_centre, PBDateTime a_datetime, PBString a_service, PBString a_request, PBString a_function, PBLong a_vol, PBLong a_ref, PBLong a_enq, PBLong a_ost, PBLong a_com, PBLong a_out, PBLong a_esc) {
		PBLong r = PBLong.DefaultValue;
		PBString ls_store = PBString.DefaultValue;
		ls_store = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("CalculateStats"), new PBString("Y"));
		  if((bool)(PBSystemFunctions.Upper(ls_store) != new PBString("N")) ) {
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean( false);
			nint SQLCA = PBSession.CurrentSession.rtthis;
			// The value array's key part follows the WHERE order (centre, date, service, request,
			// function). It does not follow the order used by the provider and service functions.
			DBStatement _lsNewSQLUpdate = new DBStatement(new string[]{"update sr_sum_centre    SET call_no = ", ",   refer_no = ", ",   count_no = ", ",   open_no = ", ",   closed_no = ", ",   out_time_no = ", ",   escalated_no = ", "    WHERE (centre_code = ", ")AND    (sum_date = ", ")AND    (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")"},
				new IPBValue[]{a_vol, a_ref, a_enq, a_ost, a_com, a_out, a_esc, a_centre, a_datetime, a_service, a_request, a_function});
			PBSQL.Update(SQLCA, _lsNewSQLUpdate , new IPBValue[]{a_vol, a_ref, a_enq, a_ost, a_com, a_out, a_esc, a_centre, a_datetime, a_service, a_request, a_function}, c__traveller.GetCurrentApplication().sqlca);
			r = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			if((bool)(r == new PBLong(0))) {
				r = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			}
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean( true);
		}
		return r;
	}

	/// <summary>
	/// Keys the structure summary by division and department before the date and the three codes.
	/// With six keys, it has 14 fragments around 13 values.
	/// </summary>
	[PBFunction("uf_upd_sr_sum_structure", PBModifier.Public, PBFunctionType.PBFunction)]
	public virtual PBLong uf_upd_sr_sum_structure(PBString a_div, PBString a_dept, PBDateTime a_datetime, PBString a_service, PBString a_request, PBString a_function, PBLong a_call, PBLong a_refer, PBLong a_count, PBLong a_open, PBLong a_closed, PBLong a_outtime, PBLong a_escalate) {
		PBLong r = PBLong.DefaultValue;
		PBString ls_store = PBString.DefaultValue;
		ls_store = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("CalculateStats"), new PBString("Y"));
		  if((bool)(PBSystemFunctions.Upper(ls_store) != new PBString("N")) ) {
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean( false);
			nint SQLCA = PBSession.CurrentSession.rtthis;
			// a_div and a_dept sit between the counters and a_datetime in the array, matching
			// div_code, dep_code and then sum_date in the WHERE text.
			DBStatement _lsNewSQLUpdate = new DBStatement(new string[]{"update sr_sum_structure    SET call_no = ", ",   refer_no = ", ",   count_no = ", ",   open_no = ", ",   closed_no = ", ",   out_time_no = ", ",   escalated_no = ", "    WHERE (div_code = ", ")AND    (dep_code = ", ")AND    (sum_date = ", ")AND    (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")"},
				new IPBValue[]{a_call, a_refer, a_count, a_open, a_closed, a_outtime, a_escalate, a_div, a_dept, a_datetime, a_service, a_request, a_function});
			PBSQL.Update(SQLCA, _lsNewSQLUpdate , new IPBValue[]{a_call, a_refer, a_count, a_open, a_closed, a_outtime, a_escalate, a_div, a_dept, a_datetime, a_service, a_request, a_function}, c__traveller.GetCurrentApplication().sqlca);
			r = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			if((bool)(r == new PBLong(0))) {
				r = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			}
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean( true);
		}
		return r;
	}

	/// <summary>
	/// Keys the client summary by name type and date plus the three codes. It maps a_vol through
	/// a_esc onto the counter columns in the same order as the centre function.
	/// </summary>
	[PBFunction("uf_upd_sr_sum_client", PBModifier.Public, PBFunctionType.PBFunction)]
	public virtual PBLong uf_upd_sr_sum_client(PBString a_type, PBDateTime a_datetime, PBString a_service, PBString a_request, PBString a_function, PBLong a_vol, PBLong a_ref, PBLong a_enq, PBLong a_ost, PBLong a_com, PBLong a_out, PBLong a_esc) {
		PBLong r = PBLong.DefaultValue;
		PBString ls_store = PBString.DefaultValue;
		ls_store = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("CalculateStats"), new PBString("Y"));
		  if((bool)(PBSystemFunctions.Upper(ls_store) != new PBString("N")) ) {
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean( false);
			nint SQLCA = PBSession.CurrentSession.rtthis;
			// name_type takes a_type, and sum_date takes a_datetime, as the eighth and ninth
			// values.
			DBStatement _lsNewSQLUpdate = new DBStatement(new string[]{"update sr_sum_client    SET call_no = ", ",   refer_no = ", ",   count_no = ", ",   open_no = ", ",   closed_no = ", ",   out_time_no = ", ",   escalated_no = ", "    WHERE (name_type = ", ")AND    (sum_date = ", ")AND    (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")"},
				new IPBValue[]{a_vol, a_ref, a_enq, a_ost, a_com, a_out, a_esc, a_type, a_datetime, a_service, a_request, a_function});
			PBSQL.Update(SQLCA, _lsNewSQLUpdate , new IPBValue[]{a_vol, a_ref, a_enq, a_ost, a_com, a_out, a_esc, a_type, a_datetime, a_service, a_request, a_function}, c__traveller.GetCurrentApplication().sqlca);
			r = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// The commit runs even when the update failed. The earlier nonzero code is kept so the
			// caller still sees the failure.
			PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			if((bool)(r == new PBLong(0))) {
				r = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			}
			// Restores automatic commits on the shared connection for the code that runs after
			// this function.
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean( true);
		}
		// The return value is never checked or acted on here. Reacting to a nonzero code is left
		// to the caller.
		return r;
	}
}
