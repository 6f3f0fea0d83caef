/*
 * Writes statistics and action records through the application's shared sqlca transaction: counter
 * rows in the officer, outcome and action summary tables, plus deletes and flag updates on rows
 * keyed by an action id. Each method turns AutoCommit off, builds a DBStatement from literal SQL
 * pieces and a value list, runs it, saves SQLCode, commits, and then turns AutoCommit back on. The
 * returned code is -1 if the statement failed; otherwise it is the code left by the commit. The
 * five summary-table methods run only when the CalculateStats application setting is not "N". The
 * three action-id methods always run. The update methods overwrite counters with the values given,
 * and the insert methods create rows with all seven counters at zero.
 */
using System;
using System.ComponentModel;
using System.Data.Sql;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
public partial class c__u_rs_nvo_act_process : Sybase.PowerBuilder.PBNonVisualObject // C__U_RS_NVO_ACT_PROCESS
{

	/// <summary>
	/// Sets the seven counters of each sr_sum_officer row whose seven key columns all equal the
	/// values passed. SET assigns the values as they are, so callers must pass running totals and
	/// not increments. If no row has that key, nothing is written, and the method does not insert
	/// one. The result comes only from SQLCode, with no exception handling here.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("uf_upd_sr_sum_officer", Sybase.PowerBuilder.PBModifier.eModPublic, Sybase.PowerBuilder.PBFunctionType.eFunctionLong, "")]
	public virtual Sybase.PowerBuilder.PBLong uf_upd_sr_sum_officer(Sybase.PowerBuilder.PBString a_resp, Sybase.PowerBuilder.PBString a_type, Sybase.PowerBuilder.PBDateTime a_datetime, Sybase.PowerBuilder.PBString a_service, Sybase.PowerBuilder.PBString a_request, Sybase.PowerBuilder.PBString a_function, Sybase.PowerBuilder.PBString a_action, Sybase.PowerBuilder.PBLong a_call, Sybase.PowerBuilder.PBLong a_refer, Sybase.PowerBuilder.PBLong a_count, Sybase.PowerBuilder.PBLong a_open, Sybase.PowerBuilder.PBLong a_closed, Sybase.PowerBuilder.PBLong a_outtime, Sybase.PowerBuilder.PBLong a_escalate)
	{
		// Holds the status that is returned; if statistics are switched off, the method returns
		// this initial default unchanged.
		Sybase.PowerBuilder.PBLong ll_error = Sybase.PowerBuilder.PBLong.DefaultValue; 
		Sybase.PowerBuilder.PBString ls_setting = Sybase.PowerBuilder.PBString.DefaultValue; 


		// this function sets the data in the SR_SUM_OFFICER table
		// pass in the values you need to update in the registers
		ls_setting = Sybase.PowerBuilder.PBSystemFunctions.Assign<Sybase.PowerBuilder.PBString>(c__f_rs_get_ini_value.f_rs_get_ini_value(Sybase.PowerBuilder.PBString.Assign(new Sybase.PowerBuilder.PBString(@"Application")), Sybase.PowerBuilder.PBString.Assign(new Sybase.PowerBuilder.PBString(@"CalculateStats")), Sybase.PowerBuilder.PBString.Assign(new Sybase.PowerBuilder.PBString(@"Y"))));
		// The comparison upper-cases the setting, so only "N" or "n" skips the write. Any other
		// value, such as "y" or "0", lets it run. "Y" is passed as the lookup's third argument.
		if (Sybase.PowerBuilder.PBBoolean.op_inequality(Sybase.PowerBuilder.PBString.Assign(Sybase.PowerBuilder.PBSystemFunctions.Upper(Sybase.PowerBuilder.PBString.Assign(ls_setting))), Sybase.PowerBuilder.PBString.Assign(new Sybase.PowerBuilder.PBString(@"N")))) 
		{
			// With AutoCommit off, the UPDATE stays pending until the explicit Commit below. This
			// flag is set back to true at the end whatever it was on entry, so a caller that had
			// AutoCommit off will find it on afterwards.
			Sybase.PowerBuilder.PBSystemFunctions.AssignVariable(ref c__traveller.GetCurrentApplication().sqlca.AutoCommit,  Sybase.PowerBuilder.PBBoolean.Assign(new Sybase.PowerBuilder.PBBoolean(false)));

			var tempPBSession = Sybase.PowerBuilder.Web.PBSession.CurrentSession;
			// The session's rtthis handle is passed only to the Update call; the Commit below
			// reads CurrentSession again instead of reusing this variable.
			IntPtr sum_officer_update_session_handle = tempPBSession.rtthis;
			// The literal pieces alternate with the fourteen values in
			// sum_officer_update_sql_inputs, so each value fills the gap after its piece: the seven
			// counters in SET order, then officer, type, date, service, request, function and
			// action in WHERE order. Adding or moving a column means changing both arrays together.
			String[] sum_officer_update_sql = { "update sr_sum_officer    SET call_no = ", ",   refer_no = ", ",   count_no = ", ",   open_no = ", ",   closed_no = ", ",   out_time_no = ", ",   escalated_no = ", "    WHERE (officer_code = ", ")"+"AND    (officer_type = ", ")"+"AND    (sum_date = ", ")"+"AND    (service_code = ", ")"+"AND    (request_code = ", ")"+"AND    (function_code = ", ")"+"AND    (action_code = ", ")" };
			// The order must match the gaps in sum_officer_update_sql exactly; swapping two counters here
			// would write, for example, the referral count into call_no without any error.
			Sybase.PowerBuilder.IPBValue[] sum_officer_update_sql_inputs = new Sybase.PowerBuilder.IPBValue[14]
			{
				  a_call
				, a_refer
				, a_count
				, a_open
				, a_closed
				, a_outtime
				, a_escalate
				, a_resp
				, a_type
				, a_datetime
				, a_service
				, a_request
				, a_function
				, a_action
			};
			// The statement pairs fifteen literal pieces with fourteen values. The pieces must
			// always number one more than the values, which is why ")" and "AND" are joined with +
			// into single pieces.
			DBStatement sum_officer_update_statement = new Sybase.PowerBuilder.DB.DBStatement(sum_officer_update_sql, sum_officer_update_sql_inputs);
			// This is the same list passed a second time to the Update call, and it has to stay
			// identical to sum_officer_update_sql_inputs.
			Sybase.PowerBuilder.IPBValue[] sum_officer_update_inputs = new Sybase.PowerBuilder.IPBValue[14]
			{
				  a_call
				, a_refer
				, a_count
				, a_open
				, a_closed
				, a_outtime
				, a_escalate
				, a_resp
				, a_type
				, a_datetime
				, a_service
				, a_request
				, a_function
				, a_action
			};
			// Any failure here is reported only through sqlca.SQLCode, which is read on the next
			// line, before the Commit overwrites it.
			Sybase.PowerBuilder.DB.PBSQL.Update(sum_officer_update_session_handle, sum_officer_update_statement, sum_officer_update_inputs, c__traveller.GetCurrentApplication().sqlca);
			// SQLCode is captured here; it is replaced by the commit's status below only when the
			// UPDATE did not fail with -1, so a failed UPDATE reaches the caller.
			ll_error = Sybase.PowerBuilder.PBSystemFunctions.Assign<Sybase.PowerBuilder.PBLong>(c__traveller.GetCurrentApplication().sqlca.SQLCode);

			// The Commit runs whether or not the UPDATE succeeded, so it also ends the transaction
			// after a failed statement.
			PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,  c__traveller.GetCurrentApplication().sqlca);
			// Worked cases: an UPDATE returning -1 gives -1 whatever the commit does. An UPDATE
			// returning 0 followed by a commit returning 0 gives 0. An UPDATE returning 100 (no
			// matching row) followed by a commit returning 0 gives 0.
			if (ll_error != new Sybase.PowerBuilder.PBLong(-1))
				ll_error = Sybase.PowerBuilder.PBSystemFunctions.Assign<Sybase.PowerBuilder.PBLong>(c__traveller.GetCurrentApplication().sqlca.SQLCode);

			// Switches the shared connection back to AutoCommit; this runs only inside the gate,
			// because AutoCommit is turned off only there.
			Sybase.PowerBuilder.PBSystemFunctions.AssignVariable(ref c__traveller.GetCurrentApplication().sqlca.AutoCommit,  Sybase.PowerBuilder.PBBoolean.Assign(new Sybase.PowerBuilder.PBBoolean(true)));
		}

		// Returns the status chosen above, or the untouched default when the CalculateStats gate
		// was closed.
		return Sybase.PowerBuilder.PBLong.Assign(ll_error);
	}

	/// <summary>
	/// Adds one sr_sum_outcome row for the given outcome, date, service, request and function, with
	/// all seven counters set to zero. Later calls to uf_upd_sr_sum_outcome with the same five keys
	/// can then set its totals. The insert sits behind the same CalculateStats gate and commit
	/// pattern as the update methods.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("uf_ins_sr_sum_outcome", Sybase.PowerBuilder.PBModifier.eModPublic, Sybase.PowerBuilder.PBFunctionType.eFunctionLong, "")]
	public virtual Sybase.PowerBuilder.PBLong uf_ins_sr_sum_outcome(Sybase.PowerBuilder.PBString a_outcome, Sybase.PowerBuilder.PBDateTime a_datetime, Sybase.PowerBuilder.PBString a_service, Sybase.PowerBuilder.PBString a_request, Sybase.PowerBuilder.PBString a_function)
	{
		Sybase.PowerBuilder.PBLong ll_error = Sybase.PowerBuilder.PBLong.DefaultValue; 
		Sybase.PowerBuilder.PBString ls_setting = Sybase.PowerBuilder.PBString.DefaultValue; 


		// Reads the same Application/CalculateStats setting as the other summary methods, with "Y"
		// as the third argument.
		ls_setting = Sybase.PowerBuilder.PBSystemFunctions.Assign<Sybase.PowerBuilder.PBString>(c__f_rs_get_ini_value.f_rs_get_ini_value(Sybase.PowerBuilder.PBString.Assign(new Sybase.PowerBuilder.PBString(@"Application")), Sybase.PowerBuilder.PBString.Assign(new Sybase.PowerBuilder.PBString(@"CalculateStats")), Sybase.PowerBuilder.PBString.Assign(new Sybase.PowerBuilder.PBString(@"Y"))));
		// Only "N" in either case stops the insert, and then the default status is returned.
		if (Sybase.PowerBuilder.PBBoolean.op_inequality(Sybase.PowerBuilder.PBString.Assign(Sybase.PowerBuilder.PBSystemFunctions.Upper(Sybase.PowerBuilder.PBString.Assign(ls_setting))), Sybase.PowerBuilder.PBString.Assign(new Sybase.PowerBuilder.PBString(@"N")))) 
		{
			// AutoCommit is off so that the INSERT is committed only by the explicit Commit below.
			Sybase.PowerBuilder.PBSystemFunctions.AssignVariable(ref c__traveller.GetCurrentApplication().sqlca.AutoCommit,  Sybase.PowerBuilder.PBBoolean.Assign(new Sybase.PowerBuilder.PBBoolean(false)));

			var tempPBSession = Sybase.PowerBuilder.Web.PBSession.CurrentSession;
			IntPtr sum_outcome_insert_session_handle = tempPBSession.rtthis;
			// The five values fill the key columns in order, and the seven trailing zeros match
			// the seven counter columns listed. Inserting a key that already exists depends on the
			// table's constraints; a failed insert's SQLCode is kept rather than the commit's.
			String[] sum_outcome_insert_sql = { "insert INTO sr_sum_outcome    (outcome_code,   sum_date,   service_code,   request_code,   function_code,   call_no,   refer_no,   count_no,   open_no,   closed_no,   out_time_no,   escalated_no)   VALUES (", ",   ", ",   ", ",   ", ",   ", ",   0,   0,   0,   0,   0,   0,   0)" };
			// These five values fill the gaps in the VALUES clause in order: outcome_code,
			// sum_date, service_code, request_code, function_code.
			Sybase.PowerBuilder.IPBValue[] sum_outcome_insert_sql_inputs = new Sybase.PowerBuilder.IPBValue[5]
			{
				  a_outcome
				, a_datetime
				, a_service
				, a_request
				, a_function
			};
			// Six literal pieces surround five values; the last piece also carries the seven
			// literal zeros and the closing parenthesis.
			DBStatement sum_outcome_insert_statement = new Sybase.PowerBuilder.DB.DBStatement(sum_outcome_insert_sql, sum_outcome_insert_sql_inputs);
			Sybase.PowerBuilder.IPBValue[] sum_outcome_insert_inputs = new Sybase.PowerBuilder.IPBValue[5]
			{
				  a_outcome
				, a_datetime
				, a_service
				, a_request
				, a_function
			};
			// The INSERT's outcome is read from SQLCode straight after this call, before the
			// Commit overwrites it.
			Sybase.PowerBuilder.DB.PBSQL.Insert(sum_outcome_insert_session_handle, sum_outcome_insert_statement, sum_outcome_insert_inputs, c__traveller.GetCurrentApplication().sqlca);
			// This value is replaced after the commit unless the insert failed with -1.
			ll_error = Sybase.PowerBuilder.PBSystemFunctions.Assign<Sybase.PowerBuilder.PBLong>(c__traveller.GetCurrentApplication().sqlca.SQLCode);

			// The commit runs even after a failed insert, ending the transaction either way.
			PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,  c__traveller.GetCurrentApplication().sqlca);
			// For example, a rejected INSERT returning -1 is returned as -1; an INSERT returning 0
			// returns whatever code the commit leaves.
			if (ll_error != new Sybase.PowerBuilder.PBLong(-1))
				ll_error = Sybase.PowerBuilder.PBSystemFunctions.Assign<Sybase.PowerBuilder.PBLong>(c__traveller.GetCurrentApplication().sqlca.SQLCode);

			// Restores AutoCommit to true on the shared connection before returning.
			Sybase.PowerBuilder.PBSystemFunctions.AssignVariable(ref c__traveller.GetCurrentApplication().sqlca.AutoCommit,  Sybase.PowerBuilder.PBBoolean.Assign(new Sybase.PowerBuilder.PBBoolean(true)));
		}

		return Sybase.PowerBuilder.PBLong.Assign(ll_error);
	}

	/// <summary>
	/// Overwrites the seven counters of the sr_sum_outcome rows matching all five keys. Like the
	/// officer update, it assigns totals, changes nothing when the key is missing, and reports only
	/// through the returned SQLCode-based status.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("uf_upd_sr_sum_outcome", Sybase.PowerBuilder.PBModifier.eModPublic, Sybase.PowerBuilder.PBFunctionType.eFunctionLong, "")]
	public virtual Sybase.PowerBuilder.PBLong uf_upd_sr_sum_outcome(Sybase.PowerBuilder.PBString a_outcome, Sybase.PowerBuilder.PBDateTime a_date, Sybase.PowerBuilder.PBString a_service, Sybase.PowerBuilder.PBString a_request, Sybase.PowerBuilder.PBString a_function, Sybase.PowerBuilder.PBLong a_call, Sybase.PowerBuilder.PBLong a_refer, Sybase.PowerBuilder.PBLong a_count, Sybase.PowerBuilder.PBLong a_open, Sybase.PowerBuilder.PBLong a_closed, Sybase.PowerBuilder.PBLong a_outtime, Sybase.PowerBuilder.PBLong a_escalate)
	{
		Sybase.PowerBuilder.PBLong ll_error = Sybase.PowerBuilder.PBLong.DefaultValue; 
		Sybase.PowerBuilder.PBString ls_setting = Sybase.PowerBuilder.PBString.DefaultValue; 


		// this function updates the data in the SR_SUM_OUTCOME table
		// pass in the values you need to update in the registers
		ls_setting = Sybase.PowerBuilder.PBSystemFunctions.Assign<Sybase.PowerBuilder.PBString>(c__f_rs_get_ini_value.f_rs_get_ini_value(Sybase.PowerBuilder.PBString.Assign(new Sybase.PowerBuilder.PBString(@"Application")), Sybase.PowerBuilder.PBString.Assign(new Sybase.PowerBuilder.PBString(@"CalculateStats")), Sybase.PowerBuilder.PBString.Assign(new Sybase.PowerBuilder.PBString(@"Y"))));
		// The same case-insensitive check as the other summary methods: only "N" skips the update.
		if (Sybase.PowerBuilder.PBBoolean.op_inequality(Sybase.PowerBuilder.PBString.Assign(Sybase.PowerBuilder.PBSystemFunctions.Upper(Sybase.PowerBuilder.PBString.Assign(ls_setting))), Sybase.PowerBuilder.PBString.Assign(new Sybase.PowerBuilder.PBString(@"N")))) 
		{
			// AutoCommit is off so that the UPDATE is committed only by the explicit Commit below.
			Sybase.PowerBuilder.PBSystemFunctions.AssignVariable(ref c__traveller.GetCurrentApplication().sqlca.AutoCommit,  Sybase.PowerBuilder.PBBoolean.Assign(new Sybase.PowerBuilder.PBBoolean(false)));

			var tempPBSession = Sybase.PowerBuilder.Web.PBSession.CurrentSession;
			IntPtr sum_outcome_update_session_handle = tempPBSession.rtthis;
			// The twelve values in sum_outcome_update_sql_inputs line up with these gaps: seven
			// counters, then outcome, date, service, request and function.
			String[] sum_outcome_update_sql = { "update sr_sum_outcome    SET call_no = ", ",   refer_no = ", ",   count_no = ", ",   open_no = ", ",   closed_no = ", ",   out_time_no = ", ",   escalated_no = ", "    WHERE (outcome_code = ", ")"+"AND    (sum_date = ", ")"+"AND    (service_code = ", ")"+"AND    (request_code = ", ")"+"AND    (function_code = ", ")" };
			// Positions one to seven map a_call through a_escalate onto call_no, refer_no,
			// count_no, open_no, closed_no, out_time_no and escalated_no. Positions eight to
			// twelve are the WHERE keys, with a_date going to sum_date.
			Sybase.PowerBuilder.IPBValue[] sum_outcome_update_sql_inputs = new Sybase.PowerBuilder.IPBValue[12]
			{
				  a_call
				, a_refer
				, a_count
				, a_open
				, a_closed
				, a_outtime
				, a_escalate
				, a_outcome
				, a_date
				, a_service
				, a_request
				, a_function
			};
			// Thirteen literal pieces around twelve values; the piece count must stay one more
			// than the value count.
			DBStatement sum_outcome_update_statement = new Sybase.PowerBuilder.DB.DBStatement(sum_outcome_update_sql, sum_outcome_update_sql_inputs);
			Sybase.PowerBuilder.IPBValue[] sum_outcome_update_inputs = new Sybase.PowerBuilder.IPBValue[12]
			{
				  a_call
				, a_refer
				, a_count
				, a_open
				, a_closed
				, a_outtime
				, a_escalate
				, a_outcome
				, a_date
				, a_service
				, a_request
				, a_function
			};
			// Runs the UPDATE on the application's shared sqlca; the next line captures its
			// SQLCode before the Commit changes it.
			Sybase.PowerBuilder.DB.PBSQL.Update(sum_outcome_update_session_handle, sum_outcome_update_statement, sum_outcome_update_inputs, c__traveller.GetCurrentApplication().sqlca);
			ll_error = Sybase.PowerBuilder.PBSystemFunctions.Assign<Sybase.PowerBuilder.PBLong>(c__traveller.GetCurrentApplication().sqlca.SQLCode);

			PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,  c__traveller.GetCurrentApplication().sqlca);
			// Only a -1 from the UPDATE survives; a 0 or a 100 from the UPDATE is replaced by the
			// commit's code.
			if (ll_error != new Sybase.PowerBuilder.PBLong(-1))
				ll_error = Sybase.PowerBuilder.PBSystemFunctions.Assign<Sybase.PowerBuilder.PBLong>(c__traveller.GetCurrentApplication().sqlca.SQLCode);

			// Leaves AutoCommit on for later work on the shared connection.
			Sybase.PowerBuilder.PBSystemFunctions.AssignVariable(ref c__traveller.GetCurrentApplication().sqlca.AutoCommit,  Sybase.PowerBuilder.PBBoolean.Assign(new Sybase.PowerBuilder.PBBoolean(true)));
		}

		return Sybase.PowerBuilder.PBLong.Assign(ll_error);
	}

	/// <summary>
	/// Adds one zero-counter sr_sum_action row for the given action, date, service, request and
	/// function. The counters can then be set by uf_upd_sr_sum_action with the same key. The row is
	/// written only when CalculateStats is not "N", and the same commit and status rules apply.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("uf_ins_sr_sum_action", Sybase.PowerBuilder.PBModifier.eModPublic, Sybase.PowerBuilder.PBFunctionType.eFunctionLong, "")]
	public virtual Sybase.PowerBuilder.PBLong uf_ins_sr_sum_action(Sybase.PowerBuilder.PBString a_action, Sybase.PowerBuilder.PBDateTime a_datetime, Sybase.PowerBuilder.PBString a_service, Sybase.PowerBuilder.PBString a_request, Sybase.PowerBuilder.PBString a_function)
	{
		Sybase.PowerBuilder.PBLong ll_error = Sybase.PowerBuilder.PBLong.DefaultValue; 
		Sybase.PowerBuilder.PBString ls_setting = Sybase.PowerBuilder.PBString.DefaultValue; 


		// Same setting lookup as the other summary writers; the insert is skipped only for "N" or
		// "n".
		ls_setting = Sybase.PowerBuilder.PBSystemFunctions.Assign<Sybase.PowerBuilder.PBString>(c__f_rs_get_ini_value.f_rs_get_ini_value(Sybase.PowerBuilder.PBString.Assign(new Sybase.PowerBuilder.PBString(@"Application")), Sybase.PowerBuilder.PBString.Assign(new Sybase.PowerBuilder.PBString(@"CalculateStats")), Sybase.PowerBuilder.PBString.Assign(new Sybase.PowerBuilder.PBString(@"Y"))));
		if (Sybase.PowerBuilder.PBBoolean.op_inequality(Sybase.PowerBuilder.PBString.Assign(Sybase.PowerBuilder.PBSystemFunctions.Upper(Sybase.PowerBuilder.PBString.Assign(ls_setting))), Sybase.PowerBuilder.PBString.Assign(new Sybase.PowerBuilder.PBString(@"N")))) 
		{
			// AutoCommit is switched off so that the INSERT and the Commit below form one unit.
			Sybase.PowerBuilder.PBSystemFunctions.AssignVariable(ref c__traveller.GetCurrentApplication().sqlca.AutoCommit,  Sybase.PowerBuilder.PBBoolean.Assign(new Sybase.PowerBuilder.PBBoolean(false)));

			var tempPBSession = Sybase.PowerBuilder.Web.PBSession.CurrentSession;
			IntPtr sum_action_insert_session_handle = tempPBSession.rtthis;
			// The column list here names count_no before refer_no, unlike the outcome insert.
			// Because every counter is a literal 0 this makes no difference now, but any non-zero
			// value added later must follow this order.
			String[] sum_action_insert_sql = { "insert INTO sr_sum_action    (action_code,   sum_date,   service_code,   request_code,   function_code,   call_no,   count_no,   refer_no,   open_no,   closed_no,   out_time_no,   escalated_no)   VALUES (", ",   ", ",   ", ",   ", ",   ", ",   0,   0,   0,   0,   0,   0,   0)" };
			// The five values fill action_code, sum_date, service_code, request_code and
			// function_code in that order.
			Sybase.PowerBuilder.IPBValue[] sum_action_insert_sql_inputs = new Sybase.PowerBuilder.IPBValue[5]
			{
				  a_action
				, a_datetime
				, a_service
				, a_request
				, a_function
			};
			// Six pieces around five values, matching the five gaps in the VALUES clause above.
			DBStatement sum_action_insert_statement = new Sybase.PowerBuilder.DB.DBStatement(sum_action_insert_sql, sum_action_insert_sql_inputs);
			Sybase.PowerBuilder.IPBValue[] sum_action_insert_inputs = new Sybase.PowerBuilder.IPBValue[5]
			{
				  a_action
				, a_datetime
				, a_service
				, a_request
				, a_function
			};
			// A failure here shows up only as SQLCode -1, which the next line saves before the
			// Commit runs.
			Sybase.PowerBuilder.DB.PBSQL.Insert(sum_action_insert_session_handle, sum_action_insert_statement, sum_action_insert_inputs, c__traveller.GetCurrentApplication().sqlca);
			ll_error = Sybase.PowerBuilder.PBSystemFunctions.Assign<Sybase.PowerBuilder.PBLong>(c__traveller.GetCurrentApplication().sqlca.SQLCode);

			PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,  c__traveller.GetCurrentApplication().sqlca);
			// Keeps -1 from a failed INSERT; any other INSERT code is replaced by the Commit's
			// SQLCode.
			if (ll_error != new Sybase.PowerBuilder.PBLong(-1))
				ll_error = Sybase.PowerBuilder.PBSystemFunctions.Assign<Sybase.PowerBuilder.PBLong>(c__traveller.GetCurrentApplication().sqlca.SQLCode);

			// Restores AutoCommit to true, as every method here does before returning.
			Sybase.PowerBuilder.PBSystemFunctions.AssignVariable(ref c__traveller.GetCurrentApplication().sqlca.AutoCommit,  Sybase.PowerBuilder.PBBoolean.Assign(new Sybase.PowerBuilder.PBBoolean(true)));
		}

		return Sybase.PowerBuilder.PBLong.Assign(ll_error);
	}

	/// <summary>
	/// Overwrites the counters of the matching sr_sum_action rows. The positional mapping is a_vol
	/// to call_no, a_ref to refer_no, a_enq to count_no, a_ost to open_no, a_com to closed_no,
	/// a_out to out_time_no and a_esc to escalated_no. Values are assigned as totals, and a key
	/// with no row leaves the table unchanged.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("uf_upd_sr_sum_action", Sybase.PowerBuilder.PBModifier.eModPublic, Sybase.PowerBuilder.PBFunctionType.eFunctionLong, "")]
	public virtual Sybase.PowerBuilder.PBLong uf_upd_sr_sum_action(Sybase.PowerBuilder.PBString a_action, Sybase.PowerBuilder.PBDateTime a_datetime, Sybase.PowerBuilder.PBString a_service, Sybase.PowerBuilder.PBString a_request, Sybase.PowerBuilder.PBString a_function, Sybase.PowerBuilder.PBLong a_vol, Sybase.PowerBuilder.PBLong a_ref, Sybase.PowerBuilder.PBLong a_enq, Sybase.PowerBuilder.PBLong a_ost, Sybase.PowerBuilder.PBLong a_com, Sybase.PowerBuilder.PBLong a_out, Sybase.PowerBuilder.PBLong a_esc)
	{
		Sybase.PowerBuilder.PBLong ll_error = Sybase.PowerBuilder.PBLong.DefaultValue; 
		Sybase.PowerBuilder.PBString ls_setting = Sybase.PowerBuilder.PBString.DefaultValue; 


		// this function sets the data into the SR_SUM_ACTION table
		// pass in the values you need to update in the registers
		ls_setting = Sybase.PowerBuilder.PBSystemFunctions.Assign<Sybase.PowerBuilder.PBString>(c__f_rs_get_ini_value.f_rs_get_ini_value(Sybase.PowerBuilder.PBString.Assign(new Sybase.PowerBuilder.PBString(@"Application")), Sybase.PowerBuilder.PBString.Assign(new Sybase.PowerBuilder.PBString(@"CalculateStats")), Sybase.PowerBuilder.PBString.Assign(new Sybase.PowerBuilder.PBString(@"Y"))));
		// Only an "N" setting in either case skips this update and returns the default status.
		if (Sybase.PowerBuilder.PBBoolean.op_inequality(Sybase.PowerBuilder.PBString.Assign(Sybase.PowerBuilder.PBSystemFunctions.Upper(Sybase.PowerBuilder.PBString.Assign(ls_setting))), Sybase.PowerBuilder.PBString.Assign(new Sybase.PowerBuilder.PBString(@"N")))) 
		{
			// AutoCommit is turned off so that the UPDATE takes effect only at the explicit Commit
			// below.
			Sybase.PowerBuilder.PBSystemFunctions.AssignVariable(ref c__traveller.GetCurrentApplication().sqlca.AutoCommit,  Sybase.PowerBuilder.PBBoolean.Assign(new Sybase.PowerBuilder.PBBoolean(false)));

			var tempPBSession = Sybase.PowerBuilder.Web.PBSession.CurrentSession;
			IntPtr sum_action_update_session_handle = tempPBSession.rtthis;
			// Thirteen pieces around twelve values: seven SET gaps, then five WHERE gaps for
			// action_code, sum_date, service_code, request_code and function_code.
			String[] sum_action_update_sql = { "update sr_sum_action    SET call_no = ", ",   refer_no = ", ",   count_no = ", ",   open_no = ", ",   closed_no = ", ",   out_time_no = ", ",   escalated_no = ", "    WHERE (action_code = ", ")"+"AND    (sum_date = ", ")"+"AND    (service_code = ", ")"+"AND    (request_code = ", ")"+"AND    (function_code = ", ")" };
			// This is the positional mapping onto sum_action_update_sql; the parameter names do not match
			// the column names, so keep the order when editing.
			Sybase.PowerBuilder.IPBValue[] sum_action_update_sql_inputs = new Sybase.PowerBuilder.IPBValue[12]
			{
				  a_vol
				, a_ref
				, a_enq
				, a_ost
				, a_com
				, a_out
				, a_esc
				, a_action
				, a_datetime
				, a_service
				, a_request
				, a_function
			};
			// The statement binds the twelve values in the order listed just above.
			DBStatement sum_action_update_statement = new Sybase.PowerBuilder.DB.DBStatement(sum_action_update_sql, sum_action_update_sql_inputs);
			Sybase.PowerBuilder.IPBValue[] sum_action_update_inputs = new Sybase.PowerBuilder.IPBValue[12]
			{
				  a_vol
				, a_ref
				, a_enq
				, a_ost
				, a_com
				, a_out
				, a_esc
				, a_action
				, a_datetime
				, a_service
				, a_request
				, a_function
			};
			// Runs the UPDATE through the shared sqlca; the result is read from SQLCode on the
			// next line.
			Sybase.PowerBuilder.DB.PBSQL.Update(sum_action_update_session_handle, sum_action_update_statement, sum_action_update_inputs, c__traveller.GetCurrentApplication().sqlca);
			ll_error = Sybase.PowerBuilder.PBSystemFunctions.Assign<Sybase.PowerBuilder.PBLong>(c__traveller.GetCurrentApplication().sqlca.SQLCode);

			PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,  c__traveller.GetCurrentApplication().sqlca);
			// For example, if the UPDATE returns 0 and the Commit returns -1, the method returns
			// -1; if the UPDATE returns -1, the method returns -1 whatever the Commit does.
			if (ll_error != new Sybase.PowerBuilder.PBLong(-1))
				ll_error = Sybase.PowerBuilder.PBSystemFunctions.Assign<Sybase.PowerBuilder.PBLong>(c__traveller.GetCurrentApplication().sqlca.SQLCode);

			Sybase.PowerBuilder.PBSystemFunctions.AssignVariable(ref c__traveller.GetCurrentApplication().sqlca.AutoCommit,  Sybase.PowerBuilder.PBBoolean.Assign(new Sybase.PowerBuilder.PBBoolean(true)));
		}

		return Sybase.PowerBuilder.PBLong.Assign(ll_error);
	}

	/// <summary>
	/// Deletes every sr_action_text row with the given action_id and commits. Unlike the summary
	/// methods, it is not gated by CalculateStats. An id with no rows is not an error from this
	/// method's point of view; the commit's code is returned.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("uf_del_sr_action_text", Sybase.PowerBuilder.PBModifier.eModPublic, Sybase.PowerBuilder.PBFunctionType.eFunctionLong, "")]
	public virtual Sybase.PowerBuilder.PBLong uf_del_sr_action_text(Sybase.PowerBuilder.PBLong a_act_id)
	{
		Sybase.PowerBuilder.PBLong ll_error = Sybase.PowerBuilder.PBLong.DefaultValue; 
		Sybase.PowerBuilder.PBLong ll_action = Sybase.PowerBuilder.PBLong.DefaultValue; 


		// The statement binds this local copy, ll_action, rather than the parameter itself.
		ll_action = Sybase.PowerBuilder.PBSystemFunctions.Assign<Sybase.PowerBuilder.PBLong>(a_act_id);
		// AutoCommit is off so that the DELETE becomes permanent only at the Commit below.
		Sybase.PowerBuilder.PBSystemFunctions.AssignVariable(ref c__traveller.GetCurrentApplication().sqlca.AutoCommit,  Sybase.PowerBuilder.PBBoolean.Assign(new Sybase.PowerBuilder.PBBoolean(false)));

		var tempPBSession = Sybase.PowerBuilder.Web.PBSession.CurrentSession;
		IntPtr action_text_delete_session_handle = tempPBSession.rtthis;
		String[] action_text_delete_sql = { "delete from sr_action_text WHERE (action_id = ", ")" };
		Sybase.PowerBuilder.IPBValue[] action_text_delete_sql_inputs = new Sybase.PowerBuilder.IPBValue[1]
		{
			  ll_action
		};
		// Two literal pieces around the one id value, with the id wrapped in parentheses.
		DBStatement action_text_delete_statement = new Sybase.PowerBuilder.DB.DBStatement(action_text_delete_sql, action_text_delete_sql_inputs);
		Sybase.PowerBuilder.IPBValue[] action_text_delete_inputs = new Sybase.PowerBuilder.IPBValue[1]
		{
			  ll_action
		};
		// Every row matching the id is removed, whether there is one row or many.
		Sybase.PowerBuilder.DB.PBSQL.Delete(action_text_delete_session_handle, action_text_delete_statement, action_text_delete_inputs, c__traveller.GetCurrentApplication().sqlca);
		// SQLCode must be read here, before the Commit replaces it.
		ll_error = Sybase.PowerBuilder.PBSystemFunctions.Assign<Sybase.PowerBuilder.PBLong>(c__traveller.GetCurrentApplication().sqlca.SQLCode);

		// The commit's SQLCode replaces the DELETE's unless the DELETE failed with -1.
		PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,  c__traveller.GetCurrentApplication().sqlca);
		if (ll_error != new Sybase.PowerBuilder.PBLong(-1))
			ll_error = Sybase.PowerBuilder.PBSystemFunctions.Assign<Sybase.PowerBuilder.PBLong>(c__traveller.GetCurrentApplication().sqlca.SQLCode);

		// AutoCommit is set to true on exit whatever it was on entry.
		Sybase.PowerBuilder.PBSystemFunctions.AssignVariable(ref c__traveller.GetCurrentApplication().sqlca.AutoCommit,  Sybase.PowerBuilder.PBBoolean.Assign(new Sybase.PowerBuilder.PBBoolean(true)));
		return Sybase.PowerBuilder.PBLong.Assign(ll_error);
	}

	/// <summary>
	/// Removes every sr_assigned_to row for the given action id and commits, with no CalculateStats
	/// gate. The same rule applies as elsewhere: -1 from the DELETE is kept, and otherwise the
	/// commit's code is returned.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("uf_del_sr_assigned_to_3", Sybase.PowerBuilder.PBModifier.eModPublic, Sybase.PowerBuilder.PBFunctionType.eFunctionLong, "")]
	public virtual Sybase.PowerBuilder.PBLong uf_del_sr_assigned_to_3(Sybase.PowerBuilder.PBLong a_act_id)
	{
		Sybase.PowerBuilder.PBLong ll_result = Sybase.PowerBuilder.PBLong.DefaultValue; 


		// AutoCommit is turned off so that the explicit Commit below is what makes the DELETE
		// permanent.
		Sybase.PowerBuilder.PBSystemFunctions.AssignVariable(ref c__traveller.GetCurrentApplication().sqlca.AutoCommit,  Sybase.PowerBuilder.PBBoolean.Assign(new Sybase.PowerBuilder.PBBoolean(false)));

		var tempPBSession = Sybase.PowerBuilder.Web.PBSession.CurrentSession;
		IntPtr assigned_to_delete_session_handle = tempPBSession.rtthis;
		// There are no parentheses here; the trailing single-space piece still gives the two
		// pieces that one value needs.
		String[] assigned_to_delete_sql = { "delete from sr_assigned_to WHERE action_id = ", " " };
		Sybase.PowerBuilder.IPBValue[] assigned_to_delete_sql_inputs = new Sybase.PowerBuilder.IPBValue[1]
		{
			  a_act_id
		};
		// The statement binds a_act_id directly into the one gap after "action_id =".
		DBStatement assigned_to_delete_statement = new Sybase.PowerBuilder.DB.DBStatement(assigned_to_delete_sql, assigned_to_delete_sql_inputs);
		Sybase.PowerBuilder.IPBValue[] assigned_to_delete_inputs = new Sybase.PowerBuilder.IPBValue[1]
		{
			  a_act_id
		};
		// Deletes all rows for the id; if there are none, the DELETE does not fail with -1, so the
		// commit's code is returned.
		Sybase.PowerBuilder.DB.PBSQL.Delete(assigned_to_delete_session_handle, assigned_to_delete_statement, assigned_to_delete_inputs, c__traveller.GetCurrentApplication().sqlca);
		ll_result = Sybase.PowerBuilder.PBSystemFunctions.Assign<Sybase.PowerBuilder.PBLong>(c__traveller.GetCurrentApplication().sqlca.SQLCode);

		PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,  c__traveller.GetCurrentApplication().sqlca);
		// A -1 from the DELETE is kept; any other DELETE code is replaced by the commit's code.
		if (ll_result != new Sybase.PowerBuilder.PBLong(-1))
			ll_result = Sybase.PowerBuilder.PBSystemFunctions.Assign<Sybase.PowerBuilder.PBLong>(c__traveller.GetCurrentApplication().sqlca.SQLCode);

		// AutoCommit ends up true after every call, even when the DELETE failed.
		Sybase.PowerBuilder.PBSystemFunctions.AssignVariable(ref c__traveller.GetCurrentApplication().sqlca.AutoCommit,  Sybase.PowerBuilder.PBBoolean.Assign(new Sybase.PowerBuilder.PBBoolean(true)));
		return Sybase.PowerBuilder.PBLong.Assign(ll_result);
	}

	/// <summary>
	/// Writes a_yes into escalated_ind on every sr_assigned_to row for the action id, and commits.
	/// No value check is made on a_yes, and the call is not gated by CalculateStats.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("uf_upd_sr_assigned_to_5", Sybase.PowerBuilder.PBModifier.eModPublic, Sybase.PowerBuilder.PBFunctionType.eFunctionLong, "")]
	public virtual Sybase.PowerBuilder.PBLong uf_upd_sr_assigned_to_5(Sybase.PowerBuilder.PBLong a_act_id, Sybase.PowerBuilder.PBString a_yes)
	{
		Sybase.PowerBuilder.PBLong ll_result = Sybase.PowerBuilder.PBLong.DefaultValue; 


		// AutoCommit is off so that the UPDATE takes effect only at the explicit Commit below.
		Sybase.PowerBuilder.PBSystemFunctions.AssignVariable(ref c__traveller.GetCurrentApplication().sqlca.AutoCommit,  Sybase.PowerBuilder.PBBoolean.Assign(new Sybase.PowerBuilder.PBBoolean(false)));

		var tempPBSession = Sybase.PowerBuilder.Web.PBSession.CurrentSession;
		IntPtr escalated_update_session_handle = tempPBSession.rtthis;
		// Three pieces around two values: the first gap receives the flag and the second receives
		// the action id.
		String[] escalated_update_sql = { "update sr_assigned_to    SET escalated_ind = ", "    WHERE action_id = ", " " };
		// The order is flag first, then id, matching the SET gap before the WHERE gap; swapping
		// them would compare action_id with the flag value.
		Sybase.PowerBuilder.IPBValue[] escalated_update_sql_inputs = new Sybase.PowerBuilder.IPBValue[2]
		{
			  a_yes
			, a_act_id
		};
		DBStatement escalated_update_statement = new Sybase.PowerBuilder.DB.DBStatement(escalated_update_sql, escalated_update_sql_inputs);
		Sybase.PowerBuilder.IPBValue[] escalated_update_inputs = new Sybase.PowerBuilder.IPBValue[2]
		{
			  a_yes
			, a_act_id
		};
		// Updates every row with the id at once; the resulting SQLCode is saved on the next line.
		Sybase.PowerBuilder.DB.PBSQL.Update(escalated_update_session_handle, escalated_update_statement, escalated_update_inputs, c__traveller.GetCurrentApplication().sqlca);
		ll_result = Sybase.PowerBuilder.PBSystemFunctions.Assign<Sybase.PowerBuilder.PBLong>(c__traveller.GetCurrentApplication().sqlca.SQLCode);

		PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,  c__traveller.GetCurrentApplication().sqlca);
		// The same status rule as the other methods: -1 survives, and any other code is replaced
		// by the commit's.
		if (ll_result != new Sybase.PowerBuilder.PBLong(-1))
			ll_result = Sybase.PowerBuilder.PBSystemFunctions.Assign<Sybase.PowerBuilder.PBLong>(c__traveller.GetCurrentApplication().sqlca.SQLCode);

		Sybase.PowerBuilder.PBSystemFunctions.AssignVariable(ref c__traveller.GetCurrentApplication().sqlca.AutoCommit,  Sybase.PowerBuilder.PBBoolean.Assign(new Sybase.PowerBuilder.PBBoolean(true)));
		// Returns the status with AutoCommit already set back to true on the shared connection.
		return Sybase.PowerBuilder.PBLong.Assign(ll_result);
	}
}
