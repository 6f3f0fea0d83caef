/*
 * Adds one service request into a set of per-day summary tables. The method reads the request's
 * row from sr_requests. Then, for each summary table in turn (provider, service, centre, division
 * and department structure, client name type, locality, and the input and response officers), it
 * selects the seven counters for the key built from the request's date and codes. When that select
 * reports SQLCode 0, OUT_TIME_NO is raised by one and all seven counters go to the matching
 * uf_upd_sr_sum_* method; otherwise that table is left alone. The counter variables are shared by
 * every step and overwritten by each select. The method always ends by calling
 * uf_upd_sr_requests_7.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Interop;
using Sybase.PowerBuilder.Web;

public partial class c__u_rs_nvo_req_process : Sybase.PowerBuilder.PBNonVisualObject {
    /// <summary>
    /// Takes only the request id and returns nothing, so a caller gets no sign of which summary
    /// tables were touched. The client and locality steps are skipped when the request has no name
    /// or no resolvable locality. The officer step runs twice, once with "I"/"INPUT" for the
    /// receiving officer and once with "R"/"RESPONSE" for the responsible officer.
    /// </summary>
    [PBFunction("uf_stats_req_out", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Subroutine)]
    public virtual void uf_stats_req_out(Sybase.PowerBuilder.PBLong a_req_id) {
        #region Local Variables

        var ll_rc = PBLong.DefaultValue;
        var ll_req_id = PBLong.DefaultValue;
        var ll_name_id = PBLong.DefaultValue;
        var ll_address_id = PBLong.DefaultValue;
        var ll_location_id = PBLong.DefaultValue;
        var ll_latest_location_id = PBLong.DefaultValue;
        // Holds the value passed on as OUT_TIME_NO: the stored OUT_TIME_NO plus ll_count_no_stat,
        // recomputed before each update call.
        var ll_out_time_no_stat = PBLong.DefaultValue;
        var ll_call_no = PBLong.DefaultValue;
        var ll_refer_no = PBLong.DefaultValue;
        var ll_count_no = PBLong.DefaultValue;
        var ll_open_no = PBLong.DefaultValue;
        var ll_closed_no = PBLong.DefaultValue;
        var ll_out_time_no = PBLong.DefaultValue;
        var ll_escalated_no = PBLong.DefaultValue;
        // The step added to OUT_TIME_NO. It is set to 1 after the request is read and never
        // changes, so every table that is updated gets exactly one more.
        var ll_count_no_stat = PBLong.DefaultValue;
        var ll_location_street_id = PBLong.DefaultValue;
        var ls_supplier = PBString.DefaultValue;
        var ls_service_code = PBString.DefaultValue;
        var ls_request_code = PBString.DefaultValue;
        var ls_responsible_code = PBString.DefaultValue;
        var ls_officer_type = PBString.DefaultValue;
        var ls_received_code = PBString.DefaultValue;
        var ls_received_by = PBString.DefaultValue;
        var ls_name_type = PBString.DefaultValue;
        var ls_total_type = PBString.DefaultValue;
        var ls_count_only = PBString.DefaultValue;
        var ls_finalised_ind = PBString.DefaultValue;
        var ls_function_code = PBString.DefaultValue;
        var ls_centre_code = PBString.DefaultValue;
        var ls_response_ind = PBString.DefaultValue;
        var ls_in_time = PBString.DefaultValue;
        var ls_escalated_ind = PBString.DefaultValue;
        var ls_div_code = PBString.DefaultValue;
        var ls_dep_code = PBString.DefaultValue;
        var ls_locality = PBString.DefaultValue;
        // Postcode of the request's locality. It is forced to null before the location lookups and
        // to "" just before the locality select, so it is always a real value when bound into that
        // key.
        var ls_calc_postcode = PBString.DefaultValue;
        var ldt_request_date = PBDateTime.DefaultValue;

        #endregion
        // Works on a copy of the argument; the copy is the value bound into the first select and
        // passed to the final update.
        ll_req_id = a_req_id;

        // Used only as the second argument of the closing uf_upd_sr_requests_7 call.
        ls_total_type = new PBString("N");

        // Replicate Stats

        {   // begin dbca
            // Reads the request's date, codes, provider, name, address and location ids. The id is
            // bound as a parameter between the two SQL fragments. The SQLCode of this select is
            // not checked, so the steps below run on whatever these variables hold afterwards.
            var sqlResult = new IPBValue[]{ldt_request_date,ls_service_code,ls_request_code,ls_supplier,ll_address_id,ll_name_id,ls_responsible_code,ls_received_code,ls_received_by,ls_finalised_ind,ls_function_code,ls_centre_code,ll_location_id,ls_count_only,ls_in_time,ls_escalated_ind,ls_div_code,ls_dep_code};
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new[] {
                @"select request_date,service_code,request_code,provider_no,address_id,   name_id,responsible_code,received_code,received_by,finalised_ind,   function_code,centre_code,location_id,count_only,in_time_ind,   escalated_ind,div_code,dep_code     from sr_requests    where request_id = ",
                @" "},
                new IPBValue[]{ll_req_id}),
                new[] {
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false)}),
                new IPBValue[]{ll_req_id},
                sqlResult,
                new[] {PBDataType.DateTime,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.Long,PBDataType.Long,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.Long,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String},
                c__traveller.GetCurrentApplication().sqlca);

            // Results come back in select-list order, so each index here must match the column
            // position in the SQL above. For example, index 12 is location_id.
            ldt_request_date = (PBDateTime)sqlResult[0];
            ls_service_code = (PBString)sqlResult[1];
            ls_request_code = (PBString)sqlResult[2];
            ls_supplier = (PBString)sqlResult[3];
            ll_address_id = (PBLong)sqlResult[4];
            ll_name_id = (PBLong)sqlResult[5];
            ls_responsible_code = (PBString)sqlResult[6];
            ls_received_code = (PBString)sqlResult[7];
            ls_received_by = (PBString)sqlResult[8];
            ls_finalised_ind = (PBString)sqlResult[9];
            ls_function_code = (PBString)sqlResult[10];
            ls_centre_code = (PBString)sqlResult[11];
            ll_location_id = (PBLong)sqlResult[12];
            ls_count_only = (PBString)sqlResult[13];
            ls_in_time = (PBString)sqlResult[14];
            ls_escalated_ind = (PBString)sqlResult[15];
            ls_div_code = (PBString)sqlResult[16];
            ls_dep_code = (PBString)sqlResult[17];
        } // end case dbca

        // function_code is part of every summary key below. A null would be bound as SQL NULL, and
        // an equality test never matches NULL, so a single space is used instead.
        if (PBSystemFunctions.IsNull(ls_function_code)) {
            ls_function_code = new PBString(" ");
        }
        // Set once here and reused by every step below as the increment for OUT_TIME_NO.
        ll_count_no_stat = (PBLong)new PBInt(1);
        // sr_sum_provider

        {   // begin dbca
            // Provider summary for this provider, service, request and function codes on the
            // request date. The five bound values must stay in the same order as the fragments
            // they sit between.
            var sqlResult = new IPBValue[]{ll_call_no,ll_refer_no,ll_count_no,ll_open_no,ll_closed_no,ll_out_time_no,ll_escalated_no};
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new[] {
                @"select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from sr_sum_provider    WHERE (provider_no = ",
                @")AND    (service_code = ",
                @")AND    (request_code = ",
                @")AND    (function_code = ",
                @")AND    (sum_date = ",
                @")"},
                new IPBValue[]{ls_supplier,ls_service_code,ls_request_code,ls_function_code,ldt_request_date}),
                new[] {
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false)}),
                new IPBValue[]{ls_supplier,ls_service_code,ls_request_code,ls_function_code,ldt_request_date},
                sqlResult,
                new[] {PBDataType.Long,PBDataType.Long,PBDataType.Long,PBDataType.Long,PBDataType.Long,PBDataType.Long,PBDataType.Long},
                c__traveller.GetCurrentApplication().sqlca);

            ll_call_no = (PBLong)sqlResult[0];
            ll_refer_no = (PBLong)sqlResult[1];
            ll_count_no = (PBLong)sqlResult[2];
            ll_open_no = (PBLong)sqlResult[3];
            ll_closed_no = (PBLong)sqlResult[4];
            ll_out_time_no = (PBLong)sqlResult[5];
            ll_escalated_no = (PBLong)sqlResult[6];
        } // end case dbca

        // SQLCode is read at once, because the next select on the same transaction object replaces
        // it. Only 0 (a row was found) leads to an update. A missing summary row or an error
        // leaves this table alone; no row is created here.
        ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        if (ll_rc == 0) {
            // Worked case: a stored OUT_TIME_NO of 4 becomes 4 + 1 = 5. CALL_NO, REFER_NO,
            // COUNT_NO, OPEN_NO, CLOSED_NO and ESCALATED_NO are passed on exactly as read.
            ll_out_time_no_stat = ll_out_time_no + ll_count_no_stat;
            uf_upd_sr_sum_provider(ls_supplier, ls_service_code, ls_request_code, ls_function_code, ldt_request_date, ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_time_no_stat, ll_escalated_no);
        }
        // sr_sum_service

        {   // begin dbca
            // Service summary: the same counters keyed without the provider, by service, request
            // and function codes and the request date.
            var sqlResult = new IPBValue[]{ll_call_no,ll_refer_no,ll_count_no,ll_open_no,ll_closed_no,ll_out_time_no,ll_escalated_no};
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new[] {
                @"select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from sr_sum_service    WHERE (service_code = ",
                @")AND    (request_code = ",
                @")AND    (function_code = ",
                @")AND    (sum_date = ",
                @")"},
                new IPBValue[]{ls_service_code,ls_request_code,ls_function_code,ldt_request_date}),
                new[] {
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false)}),
                new IPBValue[]{ls_service_code,ls_request_code,ls_function_code,ldt_request_date},
                sqlResult,
                new[] {PBDataType.Long,PBDataType.Long,PBDataType.Long,PBDataType.Long,PBDataType.Long,PBDataType.Long,PBDataType.Long},
                c__traveller.GetCurrentApplication().sqlca);

            ll_call_no = (PBLong)sqlResult[0];
            ll_refer_no = (PBLong)sqlResult[1];
            ll_count_no = (PBLong)sqlResult[2];
            ll_open_no = (PBLong)sqlResult[3];
            ll_closed_no = (PBLong)sqlResult[4];
            ll_out_time_no = (PBLong)sqlResult[5];
            ll_escalated_no = (PBLong)sqlResult[6];
        } // end case dbca

        // Checked before anything else runs, so the decision belongs to the sr_sum_service select
        // alone. The counter variables still hold the provider values if this select did not
        // refill them, but they are used only on code 0.
        ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        if (ll_rc == 0) {
            ll_out_time_no_stat = ll_out_time_no + ll_count_no_stat;
            uf_upd_sr_sum_service(ls_service_code, ls_request_code, ls_function_code, ldt_request_date, ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_time_no_stat, ll_escalated_no);
        }
        // sr_sum_centre

        {   // begin dbca
            // Centre summary keyed by the request's centre code. Here the date is bound second,
            // matching the fragment order, not last as in the provider and service steps.
            var sqlResult = new IPBValue[]{ll_call_no,ll_refer_no,ll_count_no,ll_open_no,ll_closed_no,ll_out_time_no,ll_escalated_no};
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new[] {
                @"select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from sr_sum_centre    WHERE (centre_code = ",
                @")AND    (sum_date = ",
                @")AND    (service_code = ",
                @")AND    (request_code = ",
                @")AND    (function_code = ",
                @")"},
                new IPBValue[]{ls_centre_code,ldt_request_date,ls_service_code,ls_request_code,ls_function_code}),
                new[] {
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false)}),
                new IPBValue[]{ls_centre_code,ldt_request_date,ls_service_code,ls_request_code,ls_function_code},
                sqlResult,
                new[] {PBDataType.Long,PBDataType.Long,PBDataType.Long,PBDataType.Long,PBDataType.Long,PBDataType.Long,PBDataType.Long},
                c__traveller.GetCurrentApplication().sqlca);

            ll_call_no = (PBLong)sqlResult[0];
            ll_refer_no = (PBLong)sqlResult[1];
            ll_count_no = (PBLong)sqlResult[2];
            ll_open_no = (PBLong)sqlResult[3];
            ll_closed_no = (PBLong)sqlResult[4];
            ll_out_time_no = (PBLong)sqlResult[5];
            ll_escalated_no = (PBLong)sqlResult[6];
        } // end case dbca

        // Same rule as the steps above: raise OUT_TIME_NO by one and update only when the centre
        // row exists.
        ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        if (ll_rc == 0) {
            ll_out_time_no_stat = ll_out_time_no + ll_count_no_stat;
            uf_upd_sr_sum_centre(ls_centre_code, ldt_request_date, ls_service_code, ls_request_code, ls_function_code, ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_time_no_stat, ll_escalated_no);
        }
        // sr_sum_structure

        {   // begin dbca
            // Structure summary keyed by the request's division and department codes, then date
            // and the three request codes, six bound values in total.
            var sqlResult = new IPBValue[]{ll_call_no,ll_refer_no,ll_count_no,ll_open_no,ll_closed_no,ll_out_time_no,ll_escalated_no};
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new[] {
                @"select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from sr_sum_structure    WHERE (div_code = ",
                @")AND    (dep_code = ",
                @")AND    (sum_date = ",
                @")AND    (service_code = ",
                @")AND    (request_code = ",
                @")AND    (function_code = ",
                @")"},
                new IPBValue[]{ls_div_code,ls_dep_code,ldt_request_date,ls_service_code,ls_request_code,ls_function_code}),
                new[] {
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false)}),
                new IPBValue[]{ls_div_code,ls_dep_code,ldt_request_date,ls_service_code,ls_request_code,ls_function_code},
                sqlResult,
                new[] {PBDataType.Long,PBDataType.Long,PBDataType.Long,PBDataType.Long,PBDataType.Long,PBDataType.Long,PBDataType.Long},
                c__traveller.GetCurrentApplication().sqlca);

            ll_call_no = (PBLong)sqlResult[0];
            ll_refer_no = (PBLong)sqlResult[1];
            ll_count_no = (PBLong)sqlResult[2];
            ll_open_no = (PBLong)sqlResult[3];
            ll_closed_no = (PBLong)sqlResult[4];
            ll_out_time_no = (PBLong)sqlResult[5];
            ll_escalated_no = (PBLong)sqlResult[6];
        } // end case dbca

        // Only a found row (code 0) passes its counters, with OUT_TIME_NO plus one, to
        // uf_upd_sr_sum_structure.
        ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        if (ll_rc == 0) {
            ll_out_time_no_stat = ll_out_time_no + ll_count_no_stat;
            uf_upd_sr_sum_structure(ls_div_code, ls_dep_code, ldt_request_date, ls_service_code, ls_request_code, ls_function_code, ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_time_no_stat, ll_escalated_no);
        }
        // first retrieve name_type
        if (!(PBSystemFunctions.IsNull(ll_name_id) | ll_name_id == 0)) {

            {   // begin dbca
                // Reached only when the request carries a non-null, non-zero name id. The name's
                // type is the key for the client summary. This select's own SQLCode is not
                // checked.
                var sqlResult = new IPBValue[]{ls_name_type};
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new[] {
                    @"select name_type     from sr_name    where name_id = ",
                    @" "},
                    new IPBValue[]{ll_name_id}),
                    new[] {
                    new DBOutputVarInfo(false)}),
                    new IPBValue[]{ll_name_id},
                    sqlResult,
                    new[] {PBDataType.String},
                    c__traveller.GetCurrentApplication().sqlca);

                ls_name_type = (PBString)sqlResult[0];
            } // end case dbca

            // A missing or null name type becomes "", so the client summary key binds an empty
            // string rather than NULL.
            if (PBSystemFunctions.IsNull(ls_name_type)) {
                ls_name_type = new PBString("");
            }
            // sr_sum_client

            {   // begin dbca
                // Client summary keyed by name type, date and the three request codes. It sits
                // inside the name-id branch, so requests without a name never touch sr_sum_client.
                var sqlResult = new IPBValue[]{ll_call_no,ll_refer_no,ll_count_no,ll_open_no,ll_closed_no,ll_out_time_no,ll_escalated_no};
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new[] {
                    @"select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from sr_sum_client    WHERE (name_type = ",
                    @")AND    (sum_date = ",
                    @")AND    (service_code = ",
                    @")AND    (request_code = ",
                    @")AND    (function_code = ",
                    @")"},
                    new IPBValue[]{ls_name_type,ldt_request_date,ls_service_code,ls_request_code,ls_function_code}),
                    new[] {
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false)}),
                    new IPBValue[]{ls_name_type,ldt_request_date,ls_service_code,ls_request_code,ls_function_code},
                    sqlResult,
                    new[] {PBDataType.Long,PBDataType.Long,PBDataType.Long,PBDataType.Long,PBDataType.Long,PBDataType.Long,PBDataType.Long},
                    c__traveller.GetCurrentApplication().sqlca);

                ll_call_no = (PBLong)sqlResult[0];
                ll_refer_no = (PBLong)sqlResult[1];
                ll_count_no = (PBLong)sqlResult[2];
                ll_open_no = (PBLong)sqlResult[3];
                ll_closed_no = (PBLong)sqlResult[4];
                ll_out_time_no = (PBLong)sqlResult[5];
                ll_escalated_no = (PBLong)sqlResult[6];
            } // end case dbca

            // As in the other steps, the client row is updated with OUT_TIME_NO plus one only when
            // this select found it.
            ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if (ll_rc == 0) {
                ll_out_time_no_stat = ll_out_time_no + ll_count_no_stat;
                uf_upd_sr_sum_client(ls_name_type, ldt_request_date, ls_service_code, ls_request_code, ls_function_code, ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_time_no_stat, ll_escalated_no);
            }
        }
        // clear for next step
        ls_locality.SetNull();
        // Both locality values are reset before the lookup chain. If any link in the chain is
        // skipped, ls_locality stays null and the locality step below is not run.
        ls_calc_postcode.SetNull();
        // Zero means "no address to follow"; the check after the id choice depends on this
        // starting value.
        ll_latest_location_id = (PBLong)new PBInt(0);
        ll_location_street_id = (PBLong)new PBInt(0);
        // Location selection: a non-null, non-zero location_id wins. Otherwise a non-null,
        // non-zero address_id is used. If neither is set, the id stays 0. Example: location_id 0
        // and address_id 57 gives 57; location_id 12 gives 12 whatever the address id is.
        if (PBSystemFunctions.IsNull(ll_location_id) | ll_location_id == 0) {
            if (!(PBSystemFunctions.IsNull(ll_address_id) | ll_address_id == 0)) {
                ll_latest_location_id = ll_address_id;
            }
        }
        else {
            // The chosen id is looked up as an address_id in sr_address, whichever of the two
            // columns supplied it.
            ll_latest_location_id = ll_location_id;
        }
        // Guard for the three-step lookup: address to street, street to locality code, locality
        // code to postcode. Each later step runs only if the one before produced a usable value.
        if (!(ll_latest_location_id == 0)) {

            {   // begin dbca
                // Finds the street of the chosen address. A null or zero street id here stops the
                // chain.
                var sqlResult = new IPBValue[]{ll_location_street_id};
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new[] {
                    @"select street_id     from sr_address    where address_id = ",
                    @" "},
                    new IPBValue[]{ll_latest_location_id}),
                    new[] {
                    new DBOutputVarInfo(false)}),
                    new IPBValue[]{ll_latest_location_id},
                    sqlResult,
                    new[] {PBDataType.Long},
                    c__traveller.GetCurrentApplication().sqlca);

                ll_location_street_id = (PBLong)sqlResult[0];
            } // end case dbca

            // Continues only with a real street id. Otherwise ls_locality keeps the null set
            // above.
            if (!(PBSystemFunctions.IsNull(ll_location_street_id) | ll_location_street_id == 0)) {

                {   // begin dbca
                    // Locality code of the street. It becomes the key of the locality summary, and
                    // the input to the postcode lookup.
                    var sqlResult = new IPBValue[]{ls_locality};
                    PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new[] {
                        @"select locality_code     from sr_street_detail    where street_id = ",
                        @" "},
                        new IPBValue[]{ll_location_street_id}),
                        new[] {
                        new DBOutputVarInfo(false)}),
                        new IPBValue[]{ll_location_street_id},
                        sqlResult,
                        new[] {PBDataType.String},
                        c__traveller.GetCurrentApplication().sqlca);

                    ls_locality = (PBString)sqlResult[0];
                } // end case dbca

                // A null or empty locality code ends the chain, and the locality summary step
                // below is then skipped too.
                if (!(PBSystemFunctions.IsNull(ls_locality) | ls_locality == new PBString(""))) {

                    {   // begin dbca
                        // Postcode for the locality. If no row is found it may stay null; that
                        // case is handled just before the summary select.
                        var sqlResult = new IPBValue[]{ls_calc_postcode};
                        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new[] {
                            @"select postcode     from sr_locality    where locality_code = ",
                            @" "},
                            new IPBValue[]{ls_locality}),
                            new[] {
                            new DBOutputVarInfo(false)}),
                            new IPBValue[]{ls_locality},
                            sqlResult,
                            new[] {PBDataType.String},
                            c__traveller.GetCurrentApplication().sqlca);

                        ls_calc_postcode = (PBString)sqlResult[0];
                    } // end case dbca

                }  // end if

            }  // end if

        }  // end if
        // The same test as the postcode lookup: the locality summary runs only for a non-null,
        // non-empty locality code, so requests with no resolvable address skip sr_sum_locality.
        if (!(PBSystemFunctions.IsNull(ls_locality) | ls_locality == new PBString(""))) {
            // A null postcode is replaced by "" so it can take part in the postcode equality in
            // the key, as function_code and name type do.
            if (PBSystemFunctions.IsNull(ls_calc_postcode)) {
                ls_calc_postcode = new PBString("");
            }
            // sr_sum_locality

            {   // begin dbca
                // Locality summary keyed by locality code, date, the three request codes and
                // postcode. The postcode is the sixth and last bound value.
                var sqlResult = new IPBValue[]{ll_call_no,ll_refer_no,ll_count_no,ll_open_no,ll_closed_no,ll_out_time_no,ll_escalated_no};
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new[] {
                    @"select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from sr_sum_locality    WHERE (locality_code = ",
                    @")AND    (sum_date = ",
                    @")AND    (service_code = ",
                    @")AND    (request_code = ",
                    @")AND    (function_code = ",
                    @")AND    (postcode = ",
                    @")"},
                    new IPBValue[]{ls_locality,ldt_request_date,ls_service_code,ls_request_code,ls_function_code,ls_calc_postcode}),
                    new[] {
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false)}),
                    new IPBValue[]{ls_locality,ldt_request_date,ls_service_code,ls_request_code,ls_function_code,ls_calc_postcode},
                    sqlResult,
                    new[] {PBDataType.Long,PBDataType.Long,PBDataType.Long,PBDataType.Long,PBDataType.Long,PBDataType.Long,PBDataType.Long},
                    c__traveller.GetCurrentApplication().sqlca);

                ll_call_no = (PBLong)sqlResult[0];
                ll_refer_no = (PBLong)sqlResult[1];
                ll_count_no = (PBLong)sqlResult[2];
                ll_open_no = (PBLong)sqlResult[3];
                ll_closed_no = (PBLong)sqlResult[4];
                ll_out_time_no = (PBLong)sqlResult[5];
                ll_escalated_no = (PBLong)sqlResult[6];
            } // end case dbca

            // Read straight after the locality select. As elsewhere, only code 0 leads to the
            // update below.
            ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            // write out
            if (ll_rc == 0) {
                ll_out_time_no_stat = ll_out_time_no + ll_count_no_stat;
                uf_upd_sr_sum_locality(ls_locality, ldt_request_date, ls_service_code, ls_request_code, ls_function_code, ls_calc_postcode, ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_time_no_stat, ll_escalated_no);
            }
        }

        // First officer pass. "I" is bound to the officer_type column and "INPUT" to the
        // action_code column, following the parameter order in the select below.
        ls_response_ind = new PBString("I");
        ls_officer_type = new PBString("INPUT");

        {   // begin dbca
            // Officer summary for the officer in received_by. The key has seven parts: officer
            // code, the "I" value, date, the three request codes and the "INPUT" value.
            var sqlResult = new IPBValue[]{ll_call_no,ll_refer_no,ll_count_no,ll_open_no,ll_closed_no,ll_out_time_no,ll_escalated_no};
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new[] {
                @"select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from sr_sum_officer    WHERE (officer_code = ",
                @")AND    (officer_type = ",
                @")AND    (sum_date = ",
                @")AND    (service_code = ",
                @")AND    (request_code = ",
                @")AND    (function_code = ",
                @")AND    (action_code = ",
                @")"},
                new IPBValue[]{ls_received_by,ls_response_ind,ldt_request_date,ls_service_code,ls_request_code,ls_function_code,ls_officer_type}),
                new[] {
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false)}),
                new IPBValue[]{ls_received_by,ls_response_ind,ldt_request_date,ls_service_code,ls_request_code,ls_function_code,ls_officer_type},
                sqlResult,
                new[] {PBDataType.Long,PBDataType.Long,PBDataType.Long,PBDataType.Long,PBDataType.Long,PBDataType.Long,PBDataType.Long},
                c__traveller.GetCurrentApplication().sqlca);

            ll_call_no = (PBLong)sqlResult[0];
            ll_refer_no = (PBLong)sqlResult[1];
            ll_count_no = (PBLong)sqlResult[2];
            ll_open_no = (PBLong)sqlResult[3];
            ll_closed_no = (PBLong)sqlResult[4];
            ll_out_time_no = (PBLong)sqlResult[5];
            ll_escalated_no = (PBLong)sqlResult[6];
        } // end case dbca

        // When the receiving officer's row exists, its counters go out with OUT_TIME_NO plus one.
        // The same pair of marker values is passed to uf_upd_sr_sum_officer in the same order.
        ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        if (ll_rc == 0) {
            ll_out_time_no_stat = ll_out_time_no + ll_count_no_stat;
            uf_upd_sr_sum_officer(ls_received_by, ls_response_ind, ldt_request_date, ls_service_code, ls_request_code, ls_function_code, ls_officer_type, ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_time_no_stat, ll_escalated_no);
        }

        // Second officer pass, now for the responsible officer. Only the officer code and the two
        // marker values differ from the first pass.
        ls_response_ind = new PBString("R");
        ls_officer_type = new PBString("RESPONSE");

        {   // begin dbca
            var sqlResult = new IPBValue[]{ll_call_no,ll_refer_no,ll_count_no,ll_open_no,ll_closed_no,ll_out_time_no,ll_escalated_no};
            // Same table and key shape as the input pass, but keyed on responsible_code with "R"
            // and "RESPONSE". When both codes name the same officer, the two passes still hit
            // different rows because the markers differ.
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new[] {
                @"select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from sr_sum_officer    WHERE (officer_code = ",
                @")AND    (officer_type = ",
                @")AND    (sum_date = ",
                @")AND    (service_code = ",
                @")AND    (request_code = ",
                @")AND    (function_code = ",
                @")AND    (action_code = ",
                @")"},
                new IPBValue[]{ls_responsible_code,ls_response_ind,ldt_request_date,ls_service_code,ls_request_code,ls_function_code,ls_officer_type}),
                new[] {
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false)}),
                new IPBValue[]{ls_responsible_code,ls_response_ind,ldt_request_date,ls_service_code,ls_request_code,ls_function_code,ls_officer_type},
                sqlResult,
                new[] {PBDataType.Long,PBDataType.Long,PBDataType.Long,PBDataType.Long,PBDataType.Long,PBDataType.Long,PBDataType.Long},
                c__traveller.GetCurrentApplication().sqlca);

            ll_call_no = (PBLong)sqlResult[0];
            ll_refer_no = (PBLong)sqlResult[1];
            ll_count_no = (PBLong)sqlResult[2];
            ll_open_no = (PBLong)sqlResult[3];
            ll_closed_no = (PBLong)sqlResult[4];
            ll_out_time_no = (PBLong)sqlResult[5];
            ll_escalated_no = (PBLong)sqlResult[6];
        } // end case dbca

        // Updates the responsible officer's row only if this select found it. This is independent
        // of whether the input pass found its row.
        ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        if (ll_rc == 0) {
            ll_out_time_no_stat = ll_out_time_no + ll_count_no_stat;
            uf_upd_sr_sum_officer(ls_responsible_code, ls_response_ind, ldt_request_date, ls_service_code, ls_request_code, ls_function_code, ls_officer_type, ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_time_no_stat, ll_escalated_no);
        }

        // Runs whatever the outcome of the summary steps, with the request id and the "N" total
        // type set at the start.
        uf_upd_sr_requests_7(ll_req_id, ls_total_type);
    }

}  // 
// end type
