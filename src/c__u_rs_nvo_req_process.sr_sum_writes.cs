using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

[PBGroupAttribute("u_rs_nvo_req_process", PBGroupType.NonVisualObject, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null)]
public partial class c__u_rs_nvo_req_process : PBNonVisualObject
{
    /// <summary>
    /// Sets the seven counts on one existing sr_sum_locality row, found by locality, date, service,
    /// request, function and postcode. The counts are written as given, not added to what is
    /// stored, so the caller passes the new totals. Returns 0 without touching the database when
    /// the CalculateStats setting is "N".
    /// </summary>
    [PBFunctionAttribute("uf_upd_sr_sum_locality", PBModifier.Public, PBFunctionType.Function)]
    public virtual PBLong uf_upd_sr_sum_locality(PBString a_type, PBDateTime a_datetime, PBString a_service, PBString a_request, PBString a_function, PBString a_pcode, PBLong a_call, PBLong a_refer, PBLong a_count, PBLong a_open, PBLong a_closed, PBLong a_outtime, PBLong a_escalate)
    {
        // Stays at the PBLong default of 0 when statistics are off, so callers cannot tell a
        // skipped call from a successful one.
        PBLong li_rtn = PBLong.DefaultValue;
        PBString ls_flag = PBString.DefaultValue;
        // The default "Y" means a missing setting leaves statistics on. Upper makes the check
        // case-blind, so only "N" or "n" turns them off.
        ls_flag = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("CalculateStats"), new PBString("Y"));
        //if Upper (ls_flag) <> "N" then
        if (PBSystemFunctions.Upper(ls_flag) != new PBString("N"))
        {
            //SQLCA.AutoCommit = False
            c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
            //update sr_sum_locality    SET call_no = :a_call,   refer_no = :a_refer,   count_no = :a_count,   open_no = :a_open,   closed_no = :a_closed,   out_time_no = :a_outtime,   escalated_no = :a_escalate    WHERE (locality_code = :a_type)AND    (sum_date = :a_datetime)AND    (service_code = :a_service)AND    (request_code = :a_request)AND    (function_code = :a_function)AND    (postcode = :a_pcode);
			nint rt_1 = PBSession.CurrentSession.rtthis;
			// The fragments and the value array must stay in the same order: the seven counts fill
			// the SET slots first, then the six key values fill the WHERE slots. Adding a column
			// means inserting both a fragment and a value at the same position.
			DBStatement _comp_1 = new DBStatement(new string[] { "update sr_sum_locality    SET call_no = ", ",   refer_no = ", ",   count_no = ", ",   open_no = ", ",   closed_no = ", ",   out_time_no = ", ",   escalated_no = ", "    WHERE (locality_code = ", ")AND    (sum_date = ", ")AND    (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")AND    (postcode = ", ")" }, new IPBValue[] { a_call, a_refer, a_count, a_open, a_closed, a_outtime, a_escalate, a_type, a_datetime, a_service, a_request, a_function, a_pcode, }	);
			// The same array is passed again here to bind the values. It has to match the one
			// given to the DBStatement above, or values land in the wrong columns.
			PBSQL.Update(rt_1, _comp_1, new IPBValue[] { a_call, a_refer, a_count, a_open, a_closed, a_outtime, a_escalate, a_type, a_datetime, a_service, a_request, a_function, a_pcode, }	, c__traveller.GetCurrentApplication().sqlca);
            //li_rtn = SQLCA.SQLCode;
            li_rtn = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            //Commit  Using SQLCA;
            nint rt_2 = PBSession.CurrentSession.rtthis;
			// AutoCommit was turned off above, so the update only becomes permanent here. The code
			// read after this commit replaces the code read after the update only when the update
			// succeeded.
			PBSQL.Commit(rt_2, c__traveller.GetCurrentApplication().sqlca);
            //li_rtn = SQLCA.SQLCode;
            if (li_rtn == new PBLong(0))
                li_rtn = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            //SQLCA.AutoCommit = True
            c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
        }
        //Return li_rtn
        return li_rtn;
    }
    /// <summary>
    /// Sets the seven counts on one sr_sum_officer row, found by officer, officer type, date,
    /// service, request, function and action. The values replace the stored ones. The row must
    /// already exist, for example from uf_ins_sr_sum_officer.
    /// </summary>
    [PBFunctionAttribute("uf_upd_sr_sum_officer", PBModifier.Public, PBFunctionType.Function)]
    public virtual PBLong uf_upd_sr_sum_officer(PBString a_resp, PBString a_type, PBDateTime a_datetime, PBString a_service, PBString a_request, PBString a_function, PBString a_action, PBLong a_call, PBLong a_refer, PBLong a_count, PBLong a_open, PBLong a_closed, PBLong a_outtime, PBLong a_escalate)
    {
        PBLong li_rtn = PBLong.DefaultValue;
        PBString ls_flag = PBString.DefaultValue;
        // Uses the same CalculateStats switch and default as the other methods, so one setting
        // turns every summary table on or off together.
        ls_flag = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("CalculateStats"), new PBString("Y"));
        //if Upper (ls_flag) <> "N" then
        if (PBSystemFunctions.Upper(ls_flag) != new PBString("N"))
        {
            //SQLCA.AutoCommit = False
            c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
            //update sr_sum_officer    SET call_no = :a_call,   refer_no = :a_refer,   count_no = :a_count,   open_no = :a_open,   closed_no = :a_closed,   out_time_no = :a_outtime,   escalated_no = :a_escalate    WHERE (officer_code = :a_resp)AND    (officer_type = :a_type)AND    (sum_date = :a_datetime)AND    (service_code = :a_service)AND    (request_code = :a_request)AND    (function_code = :a_function)AND    (action_code = :a_action);
			nint rt_1 = PBSession.CurrentSession.rtthis;
			// The seven counts come first, then the seven keys, a_resp before a_type, matching the
			// order of the WHERE fragments.
			DBStatement _comp_1 = new DBStatement(new string[] { "update sr_sum_officer    SET call_no = ", ",   refer_no = ", ",   count_no = ", ",   open_no = ", ",   closed_no = ", ",   out_time_no = ", ",   escalated_no = ", "    WHERE (officer_code = ", ")AND    (officer_type = ", ")AND    (sum_date = ", ")AND    (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")AND    (action_code = ", ")" }, new IPBValue[] { a_call, a_refer, a_count, a_open, a_closed, a_outtime, a_escalate, a_resp, a_type, a_datetime, a_service, a_request, a_function, a_action, }	);
			// This must be the same value list, in the same order, as the statement above.
			PBSQL.Update(rt_1, _comp_1, new IPBValue[] { a_call, a_refer, a_count, a_open, a_closed, a_outtime, a_escalate, a_resp, a_type, a_datetime, a_service, a_request, a_function, a_action, }	, c__traveller.GetCurrentApplication().sqlca);
            //li_rtn = SQLCA.SQLCode;
            li_rtn = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            //Commit  Using SQLCA;
            nint rt_2 = PBSession.CurrentSession.rtthis;
			// Commits only this update. The status returned is the commit's when the update
			// succeeded, else the update's.
			PBSQL.Commit(rt_2, c__traveller.GetCurrentApplication().sqlca);
            //li_rtn = SQLCA.SQLCode;
            if (li_rtn == new PBLong(0))
                li_rtn = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            //SQLCA.AutoCommit = True
            c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
        }
        //Return li_rtn
        return li_rtn;
    }
    /// <summary>
    /// Creates the sr_sum_officer row for one key with all seven counts at 0, so later updates have
    /// a row to find. Calling it twice for the same key is a second insert; any resulting error
    /// code is what gets returned after the commit.
    /// </summary>
    [PBFunctionAttribute("uf_ins_sr_sum_officer", PBModifier.Public, PBFunctionType.Function)]
    public virtual PBLong uf_ins_sr_sum_officer(PBString a_resp, PBString a_type, PBDateTime a_datetime, PBString a_service, PBString a_request, PBString a_function, PBString a_action)
    {
        PBLong li_rtn = PBLong.DefaultValue;
        PBString ls_flag = PBString.DefaultValue;
        // Statistics are on unless the setting is exactly "N" after upper-casing. A value such as
        // "No" still counts as on.
        ls_flag = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("CalculateStats"), new PBString("Y"));
        //if Upper (ls_flag) <> "N" then
        if (PBSystemFunctions.Upper(ls_flag) != new PBString("N"))
        {
            //SQLCA.AutoCommit = False
            c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
            //insert INTO sr_sum_officer    (officer_code,   officer_type,   sum_date,   service_code,   request_code,   function_code,   action_code,   call_no,   refer_no,   count_no,   open_no,   closed_no,   out_time_no,   escalated_no)   VALUES (:a_resp,   :a_type,   :a_datetime,   :a_service,   :a_request,   :a_function,   :a_action,   0,   0,   0,   0,   0,   0,   0);
			nint rt_1 = PBSession.CurrentSession.rtthis;
			// The seven values fill the seven key columns in the order listed. The counts are
			// literal zeros and take no parameters.
			DBStatement _comp_1 = new DBStatement(new string[] { "insert INTO sr_sum_officer    (officer_code,   officer_type,   sum_date,   service_code,   request_code,   function_code,   action_code,   call_no,   refer_no,   count_no,   open_no,   closed_no,   out_time_no,   escalated_no)   VALUES (", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   0,   0,   0,   0,   0,   0,   0)"}, new IPBValue[] { a_resp, a_type, a_datetime, a_service, a_request, a_function, a_action, }	);
			PBSQL.Insert(rt_1, _comp_1, new IPBValue[] { a_resp, a_type, a_datetime, a_service, a_request, a_function, a_action, }	, c__traveller.GetCurrentApplication().sqlca);
            //li_rtn = SQLCA.SQLCode;
            li_rtn = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            //Commit  Using SQLCA;
            nint rt_2 = PBSession.CurrentSession.rtthis;
			// AutoCommit is set back to true after this, whatever it was on entry.
			PBSQL.Commit(rt_2, c__traveller.GetCurrentApplication().sqlca);
            //li_rtn = SQLCA.SQLCode;
            if (li_rtn == PBLong.DefaultValue)
                li_rtn = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            //SQLCA.AutoCommit = True
            c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
        }
        //Return li_rtn
        return li_rtn;
    }
    /// <summary>
    /// Creates a zeroed sr_sum_provider row keyed by provider, service, request, function and date.
    /// Here the date comes last, unlike in the officer and locality methods.
    /// </summary>
    [PBFunctionAttribute("uf_ins_sr_sum_provider", PBModifier.Public, PBFunctionType.Function)]
    public virtual PBLong uf_ins_sr_sum_provider(PBString a_prov, PBString a_service, PBString a_request, PBString a_function, PBDateTime a_datetime)
    {
        PBLong li_rtn = PBLong.DefaultValue;
        PBString ls_flag = PBString.DefaultValue;
        ls_flag = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("CalculateStats"), new PBString("Y"));
        //if Upper (ls_flag) <> "N" then
        if (PBSystemFunctions.Upper(ls_flag) != new PBString("N"))
        {
            //SQLCA.AutoCommit = False
            c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
            //insert INTO sr_sum_provider    (provider_no,   service_code,   request_code,   function_code,   sum_date,   call_no,   refer_no,   count_no,   open_no,   closed_no,   out_time_no,   escalated_no)   VALUES (:a_prov,   :a_service,   :a_request,   :a_function,   :a_datetime,   0,   0,   0,   0,   0,   0,   0);
			nint rt_1 = PBSession.CurrentSession.rtthis;
			// The five values line up with the first five columns listed. The date is the last of
			// them.
			DBStatement _comp_1 = new DBStatement(new string[] { "insert INTO sr_sum_provider    (provider_no,   service_code,   request_code,   function_code,   sum_date,   call_no,   refer_no,   count_no,   open_no,   closed_no,   out_time_no,   escalated_no)   VALUES (", ",   ", ",   ", ",   ", ",   ", ",   0,   0,   0,   0,   0,   0,   0)"}, new IPBValue[] { a_prov, a_service, a_request, a_function, a_datetime, }	);
			PBSQL.Insert(rt_1, _comp_1, new IPBValue[] { a_prov, a_service, a_request, a_function, a_datetime, }	, c__traveller.GetCurrentApplication().sqlca);
            //li_rtn = SQLCA.SQLCode;
            li_rtn = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            //Commit  Using SQLCA;
            nint rt_2 = PBSession.CurrentSession.rtthis;
			PBSQL.Commit(rt_2, c__traveller.GetCurrentApplication().sqlca);
            //li_rtn = SQLCA.SQLCode;
            if (li_rtn == new PBLong(0))
                li_rtn = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            //SQLCA.AutoCommit = True
            c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
        }
        //Return li_rtn
        return li_rtn;
    }
    /// <summary>
    /// Creates a zeroed sr_sum_service row keyed only by service, request, function and date, so
    /// one row covers every provider, officer and locality for that day.
    /// </summary>
    [PBFunctionAttribute("uf_ins_sr_sum_service", PBModifier.Public, PBFunctionType.Function)]
    public virtual PBLong uf_ins_sr_sum_service(PBString a_service, PBString a_request, PBString a_function, PBDateTime a_datetime)
    {
        PBLong li_rtn = PBLong.DefaultValue;
        PBString ls_flag = PBString.DefaultValue;
        ls_flag = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("CalculateStats"), new PBString("Y"));
        //if Upper (ls_flag) <> "N" then
        if (PBSystemFunctions.Upper(ls_flag) != new PBString("N"))
        {
            //SQLCA.AutoCommit = False
            c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
            //insert INTO sr_sum_service    (service_code,   request_code,   function_code,   sum_date,   call_no,   refer_no,   count_no,   open_no,   closed_no,   out_time_no,   escalated_no)   VALUES (:a_service,   :a_request,   :a_function,   :a_datetime,   0,   0,   0,   0,   0,   0,   0);
			nint rt_1 = PBSession.CurrentSession.rtthis;
			// The four values line up with service_code, request_code, function_code and sum_date.
			DBStatement _comp_1 = new DBStatement(new string[] { "insert INTO sr_sum_service    (service_code,   request_code,   function_code,   sum_date,   call_no,   refer_no,   count_no,   open_no,   closed_no,   out_time_no,   escalated_no)   VALUES (", ",   ", ",   ", ",   ", ",   0,   0,   0,   0,   0,   0,   0)"}, new IPBValue[] { a_service, a_request, a_function, a_datetime, }	);
			PBSQL.Insert(rt_1, _comp_1, new IPBValue[] { a_service, a_request, a_function, a_datetime, }	, c__traveller.GetCurrentApplication().sqlca);
            //li_rtn = SQLCA.SQLCode;
            li_rtn = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            //Commit  Using SQLCA;
            nint rt_2 = PBSession.CurrentSession.rtthis;
			// Commits the single insert. Each method works in its own transaction, so rows already
			// committed for other tables stay when a later call fails.
			PBSQL.Commit(rt_2, c__traveller.GetCurrentApplication().sqlca);
            //li_rtn = SQLCA.SQLCode;
            if (li_rtn == new PBLong(0))
                li_rtn = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            //SQLCA.AutoCommit = True
            c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
        }
        //Return li_rtn
        return li_rtn;
    }
    /// <summary>
    /// Creates a zeroed sr_sum_centre row keyed by centre, date, service, request and function.
    /// </summary>
    [PBFunctionAttribute("uf_ins_sr_sum_centre", PBModifier.Public, PBFunctionType.Function)]
    public virtual PBLong uf_ins_sr_sum_centre(PBString a_centre, PBDateTime a_datetime, PBString a_service, PBString a_request, PBString a_function)
    {
        PBLong li_rtn = PBLong.DefaultValue;
        PBString ls_flag = PBString.DefaultValue;
        ls_flag = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("CalculateStats"), new PBString("Y"));
        //if Upper (ls_flag) <> "N" then
        if (PBSystemFunctions.Upper(ls_flag) != new PBString("N"))
        {
            //SQLCA.AutoCommit = False
            c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
            //insert INTO sr_sum_centre    (centre_code,   sum_date,   service_code,   request_code,   function_code,   call_no,   count_no,   refer_no,   open_no,   closed_no,   out_time_no,   escalated_no)   VALUES (:a_centre,   :a_datetime,   :a_service,   :a_request,   :a_function,   0,   0,   0,   0,   0,   0,   0);
			nint rt_1 = PBSession.CurrentSession.rtthis;
			// This column list puts count_no before refer_no, unlike the other tables. Every count
			// is 0, so the order has no effect now. It would matter if nonzero starting values
			// were ever bound here.
			DBStatement _comp_1 = new DBStatement(new string[] { "insert INTO sr_sum_centre    (centre_code,   sum_date,   service_code,   request_code,   function_code,   call_no,   count_no,   refer_no,   open_no,   closed_no,   out_time_no,   escalated_no)   VALUES (", ",   ", ",   ", ",   ", ",   ", ",   0,   0,   0,   0,   0,   0,   0)"}, new IPBValue[] { a_centre, a_datetime, a_service, a_request, a_function, }	);
			PBSQL.Insert(rt_1, _comp_1, new IPBValue[] { a_centre, a_datetime, a_service, a_request, a_function, }	, c__traveller.GetCurrentApplication().sqlca);
            //li_rtn = SQLCA.SQLCode;
            li_rtn = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            //Commit  Using SQLCA;
            nint rt_2 = PBSession.CurrentSession.rtthis;
			// Commits the centre row on its own. A failure here does not undo rows inserted by
			// other calls.
			PBSQL.Commit(rt_2, c__traveller.GetCurrentApplication().sqlca);
            //li_rtn = SQLCA.SQLCode;
            if (li_rtn == new PBLong(0))
                li_rtn = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            //SQLCA.AutoCommit = True
            c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
        }
        //Return li_rtn
        return li_rtn;
    }
    /// <summary>
    /// Creates a zeroed sr_sum_structure row for one division and department pair on the given
    /// date, service, request and function.
    /// </summary>
    [PBFunctionAttribute("uf_ins_sr_sum_structure", PBModifier.Public, PBFunctionType.Function)]
    public virtual PBLong uf_ins_sr_sum_structure(PBString a_div, PBString a_dept, PBDateTime a_datetime, PBString a_service, PBString a_request, PBString a_function)
    {
        PBLong li_rtn = PBLong.DefaultValue;
        PBString ls_flag = PBString.DefaultValue;
        ls_flag = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("CalculateStats"), new PBString("Y"));
        //if Upper (ls_flag) <> "N" then
        if (PBSystemFunctions.Upper(ls_flag) != new PBString("N"))
        {
            //SQLCA.AutoCommit = False
            c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
            //insert INTO sr_sum_structure    (div_code,   dep_code,   sum_date,   service_code,   request_code,   function_code,   call_no,   refer_no,   count_no,   open_no,   closed_no,   out_time_no,   escalated_no)   VALUES (:a_div,   :a_dept,   :a_datetime,   :a_service,   :a_request,   :a_function,   0,   0,   0,   0,   0,   0,   0);
			nint rt_1 = PBSession.CurrentSession.rtthis;
			// a_div fills div_code and a_dept fills dep_code. Swapping the two arguments would
			// store the row under the wrong unit without any error.
			DBStatement _comp_1 = new DBStatement(new string[] { "insert INTO sr_sum_structure    (div_code,   dep_code,   sum_date,   service_code,   request_code,   function_code,   call_no,   refer_no,   count_no,   open_no,   closed_no,   out_time_no,   escalated_no)   VALUES (", ",   ", ",   ", ",   ", ",   ", ",   ", ",   0,   0,   0,   0,   0,   0,   0)"}, new IPBValue[] { a_div, a_dept, a_datetime, a_service, a_request, a_function, }	);
			PBSQL.Insert(rt_1, _comp_1, new IPBValue[] { a_div, a_dept, a_datetime, a_service, a_request, a_function, }	, c__traveller.GetCurrentApplication().sqlca);
            //li_rtn = SQLCA.SQLCode;
            li_rtn = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            //Commit  Using SQLCA;
            nint rt_2 = PBSession.CurrentSession.rtthis;
			// As in the other methods, the status of the commit is what the caller receives when
			// the insert succeeded; a failed insert's status is kept.
			PBSQL.Commit(rt_2, c__traveller.GetCurrentApplication().sqlca);
            //li_rtn = SQLCA.SQLCode;
            if (li_rtn == new PBLong(0))
                li_rtn = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            //SQLCA.AutoCommit = True
            c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
        }
        //Return li_rtn
        return li_rtn;
    }
}
