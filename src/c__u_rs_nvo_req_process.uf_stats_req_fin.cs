/*
 * Applies the finalisation of one service request to the daily summary statistics tables. The
 * method reads the request row and stops unless it is marked finalised. It then selects the seven
 * counters of each summary dimension for the request's date and its service, request and function
 * codes: provider, service, centre, division/department structure, client name type, locality and
 * two officer roles. When a select reports SQLCode 0, the counters go back through the matching
 * uf_upd_sr_sum_* method with the open count lowered by one and the closed count raised by one.
 * Every statement runs on the application's sqlca transaction object. The client and locality
 * steps depend on extra lookups and are skipped when those lookups give nothing usable.
 */
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__u_rs_nvo_req_process : PBNonVisualObject
{
    #region User-Defined Functions

    /// <summary>
    /// Takes the request id and returns nothing, so a caller learns neither whether the request was
    /// finalised nor whether any summary row was found and updated.
    /// </summary>
    [PBFunction("uf_stats_req_fin", PBModifier.Public, PBFunctionType.Function)]
    public virtual void uf_stats_req_fin( PBLong a_req_id)
    {
        // Holds sqlca.SQLCode captured straight after each summary select; only the value 0 leads
        // to an update call.
        PBLong ll_sqlcode = PBLong.DefaultValue;
        PBLong ll_request_id = PBLong.DefaultValue;
        PBLong ll_name_id = PBLong.DefaultValue;
        PBLong ll_address_id = PBLong.DefaultValue;
        PBLong ll_location_id = PBLong.DefaultValue;
        PBLong ll_act_adr_id = PBLong.DefaultValue;
        PBLong ll_work_ret = PBLong.DefaultValue;
        PBLong ll_cou_ret = PBLong.DefaultValue;
        PBLong ll_call_no = PBLong.DefaultValue;
        PBLong ll_refer_no = PBLong.DefaultValue;
        PBLong ll_count_no = PBLong.DefaultValue;
        PBLong ll_open_no = PBLong.DefaultValue;
        PBLong ll_closed_no = PBLong.DefaultValue;
        PBLong ll_out_time_no = PBLong.DefaultValue;
        PBLong ll_escalated_no = PBLong.DefaultValue;
        // ll_call_incr (-1) and ll_cou_incr (+1) are set once below and applied to OPEN_NO and
        // CLOSED_NO in every summary block.
        PBLong ll_call_incr = PBLong.DefaultValue;
        PBLong ll_cou_incr = PBLong.DefaultValue;
        // Receives the street_id of the resolved address and keys the sr_street_detail lookup; it
        // starts at 0.
        PBLong ll_re_adr_id = PBLong.DefaultValue;
        PBString ls_provider_no = PBString.DefaultValue;
        PBString ls_service_code = PBString.DefaultValue;
        PBString ls_request_code = PBString.DefaultValue;
        PBString ls_responsible_code = PBString.DefaultValue;
        PBString ls_par_responsible = PBString.DefaultValue;
        PBString ls_received_code = PBString.DefaultValue;
        PBString ls_received_by = PBString.DefaultValue;
        PBString ls_finalised_ind = PBString.DefaultValue;
        PBString ls_function_code = PBString.DefaultValue;
        PBString ls_par_actual = PBString.DefaultValue;
        PBString ls_centre_code = PBString.DefaultValue;
        PBString ls_count_only = PBString.DefaultValue;
        PBString ls_in_time_ind = PBString.DefaultValue;
        PBString ls_escalated_ind = PBString.DefaultValue;
        PBString ls_postcode = PBString.DefaultValue;
        PBString ls_div_code = PBString.DefaultValue;
        PBString ls_dep_code = PBString.DefaultValue;
        PBString ls_name_type = PBString.DefaultValue;
        PBString ls_locality_code = PBString.DefaultValue;
        PBDateTime ld_req_date = PBDateTime.DefaultValue;
        // la_inputs and la_outputs are rebuilt before every statement; binds and results are
        // positional, so element order must match the placeholders and the selected column list.
        IPBValue[] la_inputs;
        IPBValue[] la_outputs;
        DBStatement lstmt_sql;
        // Seven LONG types, one per counter column, shared by every sr_sum_* select, so each of
        // those selects must keep listing exactly these seven columns in this order.
        PBDataType[] lt_sum_types;
        
        // The request id is the only bind value for the first select.
        ll_request_id = a_req_id;
        la_inputs = new IPBValue[] {ll_request_id};
        // Eighteen output slots in the same order as the select list; the type array in the Select
        // call and the reads into locals below must follow that same order.
        la_outputs = new IPBValue[] {ld_req_date, ls_service_code, ls_request_code, ls_provider_no, ll_address_id, ll_name_id, ls_responsible_code, ls_received_code, ls_received_by, ls_finalised_ind, ls_function_code, ls_centre_code, ll_location_id, ls_count_only, ls_in_time_ind, ls_escalated_ind, ls_div_code, ls_dep_code};
        // The SQL is given as text fragments with the inputs bound between them: here two
        // fragments around one input, and in every statement one more fragment than inputs.
        lstmt_sql = new DBStatement(new DBStatement(new string[] {"select request_date,service_code,request_code,provider_no,address_id,   name_id,responsible_code,received_code,received_by,finalised_ind,   function_code,centre_code,location_id,count_only,in_time_ind,   escalated_ind,div_code,dep_code     from sr_requests    where request_id = ", " "}, la_inputs),
            new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
        // Results come back through la_outputs, so each local is refreshed only by the explicit
        // reads that follow.
        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lstmt_sql, la_inputs, la_outputs, new PBDataType[] {PBDataType.DATETIME,PBDataType.STRING,PBDataType.STRING,PBDataType.STRING,PBDataType.LONG,PBDataType.LONG,PBDataType.STRING,PBDataType.STRING,PBDataType.STRING,PBDataType.STRING,PBDataType.STRING,PBDataType.STRING,PBDataType.LONG,PBDataType.STRING,PBDataType.STRING,PBDataType.STRING,PBDataType.STRING,PBDataType.STRING}, c__traveller.GetCurrentApplication().sqlca);
        // Indexes must match the select list: for example index 4 is address_id, 5 is name_id and
        // 12 is location_id.
        ld_req_date = (PBDateTime)la_outputs[0];
        ls_service_code = (PBString)la_outputs[1];
        ls_request_code = (PBString)la_outputs[2];
        ls_provider_no = (PBString)la_outputs[3];
        ll_address_id = (PBLong)la_outputs[4];
        ll_name_id = (PBLong)la_outputs[5];
        ls_responsible_code = (PBString)la_outputs[6];
        ls_received_code = (PBString)la_outputs[7];
        ls_received_by = (PBString)la_outputs[8];
        ls_finalised_ind = (PBString)la_outputs[9];
        ls_function_code = (PBString)la_outputs[10];
        ls_centre_code = (PBString)la_outputs[11];
        ll_location_id = (PBLong)la_outputs[12];
        ls_count_only = (PBString)la_outputs[13];
        ls_in_time_ind = (PBString)la_outputs[14];
        ls_escalated_ind = (PBString)la_outputs[15];
        ls_div_code = (PBString)la_outputs[16];
        ls_dep_code = (PBString)la_outputs[17];
        // A null function code is replaced by a single space so every summary select and update
        // below binds a concrete value for function_code; a null bind would match no row in SQL.
        if ((bool)PBSystemFunctions.IsNull((PBAny)ls_function_code)) {
            ls_function_code = new PBString(" ");
        }
        // Only a finalised_ind of exactly "Y" is counted; any other value returns here and leaves
        // every summary table untouched.
        if (!(bool)(ls_finalised_ind == new PBString("Y"))) {
            return;
        }
        // Finalising moves one item from open to closed: with OPEN_NO 5 and CLOSED_NO 12 read from
        // a summary row, the values sent back are 4 and 13.
        ll_cou_incr = (PBLong)new PBInt(1);
        ll_call_incr = (PBLong)new PBInt(-1);
        lt_sum_types = new PBDataType[] {PBDataType.LONG,PBDataType.LONG,PBDataType.LONG,PBDataType.LONG,PBDataType.LONG,PBDataType.LONG,PBDataType.LONG};
        
        // The output array is seeded from the current counter locals; the same seeding is repeated
        // before each later summary select.
        la_outputs = new IPBValue[] {ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_time_no, ll_escalated_no};
        // Provider totals are keyed by provider_no, service_code, request_code, function_code and
        // the request date bound as sum_date.
        la_inputs = new IPBValue[] {ls_provider_no, ls_service_code, ls_request_code, ls_function_code, ld_req_date};
        lstmt_sql = new DBStatement(new DBStatement(new string[] {"select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from sr_sum_provider    WHERE (provider_no = ", ")AND    (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")AND    (sum_date = ", ")"}, la_inputs),
            new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lstmt_sql, la_inputs, la_outputs, lt_sum_types, c__traveller.GetCurrentApplication().sqlca);
        ll_call_no = (PBLong)la_outputs[0];
        ll_refer_no = (PBLong)la_outputs[1];
        ll_count_no = (PBLong)la_outputs[2];
        ll_open_no = (PBLong)la_outputs[3];
        ll_closed_no = (PBLong)la_outputs[4];
        ll_out_time_no = (PBLong)la_outputs[5];
        ll_escalated_no = (PBLong)la_outputs[6];
        // SQLCode is copied immediately after the select, before any later statement can replace
        // it.
        ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // Only an existing summary row (SQLCode 0) is adjusted; when no row matches, this method
        // creates none and the provider totals stay as they were.
        if ((bool)(ll_sqlcode == (PBLong)new PBInt(0))) {
            // Only the open and closed values change; CALL_NO, REFER_NO, COUNT_NO, OUT_TIME_NO and
            // ESCALATED_NO are passed back exactly as read.
            ll_work_ret = ll_open_no + ll_call_incr;
            ll_cou_ret = ll_closed_no + ll_cou_incr;
            // The five key values come first in the same order as the select's inputs, then the
            // seven counters with the adjusted open and closed values in the fourth and fifth
            // counter positions.
            uf_upd_sr_sum_provider(ls_provider_no, ls_service_code, ls_request_code, ls_function_code, ld_req_date, ll_call_no, ll_refer_no, ll_count_no, ll_work_ret, ll_cou_ret, ll_out_time_no, ll_escalated_no);
        }
        
        la_outputs = new IPBValue[] {ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_time_no, ll_escalated_no};
        // Service totals use the same keys without provider_no, in the same relative order.
        la_inputs = new IPBValue[] {ls_service_code, ls_request_code, ls_function_code, ld_req_date};
        lstmt_sql = new DBStatement(new DBStatement(new string[] {"select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from sr_sum_service    WHERE (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")AND    (sum_date = ", ")"}, la_inputs),
            new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lstmt_sql, la_inputs, la_outputs, lt_sum_types, c__traveller.GetCurrentApplication().sqlca);
        ll_call_no = (PBLong)la_outputs[0];
        ll_refer_no = (PBLong)la_outputs[1];
        ll_count_no = (PBLong)la_outputs[2];
        ll_open_no = (PBLong)la_outputs[3];
        ll_closed_no = (PBLong)la_outputs[4];
        ll_out_time_no = (PBLong)la_outputs[5];
        ll_escalated_no = (PBLong)la_outputs[6];
        ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // Same rule as the provider block: the counts are adjusted and written back only when the
        // service row was found.
        if ((bool)(ll_sqlcode == (PBLong)new PBInt(0))) {
            ll_work_ret = ll_open_no + ll_call_incr;
            ll_cou_ret = ll_closed_no + ll_cou_incr;
            // The update takes the four service keys, then the seven counters in select-list
            // order.
            uf_upd_sr_sum_service(ls_service_code, ls_request_code, ls_function_code, ld_req_date, ll_call_no, ll_refer_no, ll_count_no, ll_work_ret, ll_cou_ret, ll_out_time_no, ll_escalated_no);
        }
        
        la_outputs = new IPBValue[] {ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_time_no, ll_escalated_no};
        // Centre totals bind centre_code first and sum_date second; this input order tracks the
        // placeholder order in the WHERE text, which differs from the provider and service blocks.
        la_inputs = new IPBValue[] {ls_centre_code, ld_req_date, ls_service_code, ls_request_code, ls_function_code};
        lstmt_sql = new DBStatement(new DBStatement(new string[] {"select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from sr_sum_centre    WHERE (centre_code = ", ")AND    (sum_date = ", ")AND    (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")"}, la_inputs),
            new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lstmt_sql, la_inputs, la_outputs, lt_sum_types, c__traveller.GetCurrentApplication().sqlca);
        ll_call_no = (PBLong)la_outputs[0];
        ll_refer_no = (PBLong)la_outputs[1];
        ll_count_no = (PBLong)la_outputs[2];
        ll_open_no = (PBLong)la_outputs[3];
        ll_closed_no = (PBLong)la_outputs[4];
        ll_out_time_no = (PBLong)la_outputs[5];
        ll_escalated_no = (PBLong)la_outputs[6];
        ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        if ((bool)(ll_sqlcode == (PBLong)new PBInt(0))) {
            ll_work_ret = ll_open_no + ll_call_incr;
            ll_cou_ret = ll_closed_no + ll_cou_incr;
            // The centre update takes its keys in the same order as the select's inputs: centre
            // code, date, then service, request and function codes.
            uf_upd_sr_sum_centre(ls_centre_code, ld_req_date, ls_service_code, ls_request_code, ls_function_code, ll_call_no, ll_refer_no, ll_count_no, ll_work_ret, ll_cou_ret, ll_out_time_no, ll_escalated_no);
        }
        
        la_outputs = new IPBValue[] {ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_time_no, ll_escalated_no};
        // Structure totals are keyed by the request's div_code and dep_code, then the date and the
        // three codes.
        la_inputs = new IPBValue[] {ls_div_code, ls_dep_code, ld_req_date, ls_service_code, ls_request_code, ls_function_code};
        lstmt_sql = new DBStatement(new DBStatement(new string[] {"select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from sr_sum_structure    WHERE (div_code = ", ")AND    (dep_code = ", ")AND    (sum_date = ", ")AND    (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")"}, la_inputs),
            new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lstmt_sql, la_inputs, la_outputs, lt_sum_types, c__traveller.GetCurrentApplication().sqlca);
        ll_call_no = (PBLong)la_outputs[0];
        ll_refer_no = (PBLong)la_outputs[1];
        ll_count_no = (PBLong)la_outputs[2];
        ll_open_no = (PBLong)la_outputs[3];
        ll_closed_no = (PBLong)la_outputs[4];
        ll_out_time_no = (PBLong)la_outputs[5];
        ll_escalated_no = (PBLong)la_outputs[6];
        ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // As above, only an existing structure row is adjusted.
        if ((bool)(ll_sqlcode == (PBLong)new PBInt(0))) {
            ll_work_ret = ll_open_no + ll_call_incr;
            ll_cou_ret = ll_closed_no + ll_cou_incr;
            uf_upd_sr_sum_structure(ls_div_code, ls_dep_code, ld_req_date, ls_service_code, ls_request_code, ls_function_code, ll_call_no, ll_refer_no, ll_count_no, ll_work_ret, ll_cou_ret, ll_out_time_no, ll_escalated_no);
        }
        // Client totals need a name type, so this step runs only when the request has a name_id
        // that is neither null nor 0.
        if (!(bool)(PBSystemFunctions.IsNull((PBAny)ll_name_id) | ll_name_id == (PBLong)new PBInt(0))) {
            la_outputs = new IPBValue[] {ls_name_type};
            // name_id is the only bind; the single result lands in ls_name_type.
            la_inputs = new IPBValue[] {ll_name_id};
            lstmt_sql = new DBStatement(new DBStatement(new string[] {"select name_type     from sr_name    where name_id = ", " "}, la_inputs),
                new DBOutputVarInfo[] {new DBOutputVarInfo(false)});
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lstmt_sql, la_inputs, la_outputs, new PBDataType[] {PBDataType.STRING}, c__traveller.GetCurrentApplication().sqlca);
            ls_name_type = (PBString)la_outputs[0];
            // A null name type is bound as an empty string, so the sr_sum_client select still
            // compares name_type against a concrete value.
            if ((bool)PBSystemFunctions.IsNull((PBAny)ls_name_type)) {
                ls_name_type = new PBString("");
            }
            la_outputs = new IPBValue[] {ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_time_no, ll_escalated_no};
            la_inputs = new IPBValue[] {ls_name_type, ld_req_date, ls_service_code, ls_request_code, ls_function_code};
            lstmt_sql = new DBStatement(new DBStatement(new string[] {"select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from sr_sum_client    WHERE (name_type = ", ")AND    (sum_date = ", ")AND    (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")"}, la_inputs),
                new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lstmt_sql, la_inputs, la_outputs, lt_sum_types, c__traveller.GetCurrentApplication().sqlca);
            ll_call_no = (PBLong)la_outputs[0];
            ll_refer_no = (PBLong)la_outputs[1];
            ll_count_no = (PBLong)la_outputs[2];
            ll_open_no = (PBLong)la_outputs[3];
            ll_closed_no = (PBLong)la_outputs[4];
            ll_out_time_no = (PBLong)la_outputs[5];
            ll_escalated_no = (PBLong)la_outputs[6];
            ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            // Same open/closed adjustment as the other dimensions, applied to the client row for
            // this name type.
            if ((bool)(ll_sqlcode == (PBLong)new PBInt(0))) {
                ll_work_ret = ll_open_no + ll_call_incr;
                ll_cou_ret = ll_closed_no + ll_cou_incr;
                uf_upd_sr_sum_client(ls_name_type, ld_req_date, ls_service_code, ls_request_code, ls_function_code, ll_call_no, ll_refer_no, ll_count_no, ll_work_ret, ll_cou_ret, ll_out_time_no, ll_escalated_no);
            }
        }
        
        // Locality and postcode start null so that, if any link of the address chain below fails,
        // the locality block further down is skipped.
        ls_locality_code.SetNull();
        ls_postcode.SetNull();
        
        // 0 marks no address. location_id wins over address_id: location_id 0 with address_id 42
        // gives 42, while location_id 7 gives 7 whatever address_id holds.
        ll_act_adr_id = (PBLong)new PBInt(0);
        ll_re_adr_id = (PBLong)new PBInt(0);
        if ((bool)(PBSystemFunctions.IsNull((PBAny)ll_location_id) | ll_location_id == (PBLong)new PBInt(0))) {
            if (!(bool)(PBSystemFunctions.IsNull((PBAny)ll_address_id) | ll_address_id == (PBLong)new PBInt(0))) {
                ll_act_adr_id = ll_address_id;
            }
        }
        else {
            ll_act_adr_id = ll_location_id;
        }
        // Resolves address to street_id, street to locality_code and locality to postcode, each
        // step only when the previous one gave a usable value.
        if (!(bool)(ll_act_adr_id == (PBLong)new PBInt(0))) {
            la_outputs = new IPBValue[] {ll_re_adr_id};
            la_inputs = new IPBValue[] {ll_act_adr_id};
            lstmt_sql = new DBStatement(new DBStatement(new string[] {"select street_id     from sr_address    where address_id = ", " "}, la_inputs),
                new DBOutputVarInfo[] {new DBOutputVarInfo(false)});
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lstmt_sql, la_inputs, la_outputs, new PBDataType[] {PBDataType.LONG}, c__traveller.GetCurrentApplication().sqlca);
            ll_re_adr_id = (PBLong)la_outputs[0];
            // A null or 0 street_id stops the chain here, leaving locality_code null.
            if (!(bool)(PBSystemFunctions.IsNull((PBAny)ll_re_adr_id) | ll_re_adr_id == (PBLong)new PBInt(0))) {
                la_outputs = new IPBValue[] {ls_locality_code};
                la_inputs = new IPBValue[] {ll_re_adr_id};
                lstmt_sql = new DBStatement(new DBStatement(new string[] {"select locality_code     from sr_street_detail    where street_id = ", " "}, la_inputs),
                    new DBOutputVarInfo[] {new DBOutputVarInfo(false)});
                PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lstmt_sql, la_inputs, la_outputs, new PBDataType[] {PBDataType.STRING}, c__traveller.GetCurrentApplication().sqlca);
                ls_locality_code = (PBString)la_outputs[0];
                // An empty locality_code is treated like null, so no postcode is fetched for it.
                if (!(bool)(PBSystemFunctions.IsNull((PBAny)ls_locality_code) | ls_locality_code == new PBString(""))) {
                    la_outputs = new IPBValue[] {ls_postcode};
                    la_inputs = new IPBValue[] {ls_locality_code};
                    lstmt_sql = new DBStatement(new DBStatement(new string[] {"select postcode     from sr_locality    where locality_code = ", " "}, la_inputs),
                        new DBOutputVarInfo[] {new DBOutputVarInfo(false)});
                    PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lstmt_sql, la_inputs, la_outputs, new PBDataType[] {PBDataType.STRING}, c__traveller.GetCurrentApplication().sqlca);
                    ls_postcode = (PBString)la_outputs[0];
                }
            }
        }
        // Locality totals are updated only when a non-empty locality_code was found.
        if (!(bool)(PBSystemFunctions.IsNull((PBAny)ls_locality_code) | ls_locality_code == new PBString(""))) {
            // Postcode is part of the locality key, so a postcode that stayed null is bound as an
            // empty string rather than null.
            if ((bool)PBSystemFunctions.IsNull((PBAny)ls_postcode)) {
                ls_postcode = new PBString("");
            }
            la_outputs = new IPBValue[] {ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_time_no, ll_escalated_no};
            la_inputs = new IPBValue[] {ls_locality_code, ld_req_date, ls_service_code, ls_request_code, ls_function_code, ls_postcode};
            // Postcode is the last key in both the WHERE text and la_inputs.
            lstmt_sql = new DBStatement(new DBStatement(new string[] {"select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from sr_sum_locality    WHERE (locality_code = ", ")AND    (sum_date = ", ")AND    (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")AND    (postcode = ", ")"}, la_inputs),
                new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lstmt_sql, la_inputs, la_outputs, lt_sum_types, c__traveller.GetCurrentApplication().sqlca);
            ll_call_no = (PBLong)la_outputs[0];
            ll_refer_no = (PBLong)la_outputs[1];
            ll_count_no = (PBLong)la_outputs[2];
            ll_open_no = (PBLong)la_outputs[3];
            ll_closed_no = (PBLong)la_outputs[4];
            ll_out_time_no = (PBLong)la_outputs[5];
            ll_escalated_no = (PBLong)la_outputs[6];
            ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if ((bool)(ll_sqlcode == (PBLong)new PBInt(0))) {
                ll_work_ret = ll_open_no + ll_call_incr;
                ll_cou_ret = ll_closed_no + ll_cou_incr;
                // The locality update takes postcode after the function code, then the seven
                // counters.
                uf_upd_sr_sum_locality(ls_locality_code, ld_req_date, ls_service_code, ls_request_code, ls_function_code, ls_postcode, ll_call_no, ll_refer_no, ll_count_no, ll_work_ret, ll_cou_ret, ll_out_time_no, ll_escalated_no);
            }
        }
        
        // Officer totals are recorded twice per request, first for the officer in received_by with
        // officer_type "I" and action_code "INPUT".
        ls_par_actual = new PBString("I");
        ls_par_responsible = new PBString("INPUT");
        la_outputs = new IPBValue[] {ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_time_no, ll_escalated_no};
        // Both officer passes use the same seven-placeholder select; only the officer code and the
        // two literal values differ.
        la_inputs = new IPBValue[] {ls_received_by, ls_par_actual, ld_req_date, ls_service_code, ls_request_code, ls_function_code, ls_par_responsible};
        lstmt_sql = new DBStatement(new DBStatement(new string[] {"select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from sr_sum_officer    WHERE (officer_code = ", ")AND    (officer_type = ", ")AND    (sum_date = ", ")AND    (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")AND    (action_code = ", ")"}, la_inputs),
            new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lstmt_sql, la_inputs, la_outputs, lt_sum_types, c__traveller.GetCurrentApplication().sqlca);
        ll_call_no = (PBLong)la_outputs[0];
        ll_refer_no = (PBLong)la_outputs[1];
        ll_count_no = (PBLong)la_outputs[2];
        ll_open_no = (PBLong)la_outputs[3];
        ll_closed_no = (PBLong)la_outputs[4];
        ll_out_time_no = (PBLong)la_outputs[5];
        ll_escalated_no = (PBLong)la_outputs[6];
        ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // The officer row is adjusted only when it was found for this officer, type, date, codes
        // and action.
        if ((bool)(ll_sqlcode == (PBLong)new PBInt(0))) {
            ll_work_ret = ll_open_no + ll_call_incr;
            ll_cou_ret = ll_closed_no + ll_cou_incr;
            uf_upd_sr_sum_officer(ls_received_by, ls_par_actual, ld_req_date, ls_service_code, ls_request_code, ls_function_code, ls_par_responsible, ll_call_no, ll_refer_no, ll_count_no, ll_work_ret, ll_cou_ret, ll_out_time_no, ll_escalated_no);
        }
        
        // Second pass for responsible_code with officer_type "R" and action_code "RESPONSE"; if
        // received_by and responsible_code are equal, the two passes still address different rows
        // because officer_type and action_code differ.
        ls_par_actual = new PBString("R");
        ls_par_responsible = new PBString("RESPONSE");
        la_outputs = new IPBValue[] {ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_time_no, ll_escalated_no};
        // responsible_code takes the officer_code slot that received_by held in the first pass.
        la_inputs = new IPBValue[] {ls_responsible_code, ls_par_actual, ld_req_date, ls_service_code, ls_request_code, ls_function_code, ls_par_responsible};
        lstmt_sql = new DBStatement(new DBStatement(new string[] {"select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from sr_sum_officer    WHERE (officer_code = ", ")AND    (officer_type = ", ")AND    (sum_date = ", ")AND    (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")AND    (action_code = ", ")"}, la_inputs),
            new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lstmt_sql, la_inputs, la_outputs, lt_sum_types, c__traveller.GetCurrentApplication().sqlca);
        ll_call_no = (PBLong)la_outputs[0];
        ll_refer_no = (PBLong)la_outputs[1];
        ll_count_no = (PBLong)la_outputs[2];
        ll_open_no = (PBLong)la_outputs[3];
        ll_closed_no = (PBLong)la_outputs[4];
        ll_out_time_no = (PBLong)la_outputs[5];
        ll_escalated_no = (PBLong)la_outputs[6];
        ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        if ((bool)(ll_sqlcode == (PBLong)new PBInt(0))) {
            ll_work_ret = ll_open_no + ll_call_incr;
            ll_cou_ret = ll_closed_no + ll_cou_incr;
            uf_upd_sr_sum_officer(ls_responsible_code, ls_par_actual, ld_req_date, ls_service_code, ls_request_code, ls_function_code, ls_par_responsible, ll_call_no, ll_refer_no, ll_count_no, ll_work_ret, ll_cou_ret, ll_out_time_no, ll_escalated_no);
        }
        
        // The method issues no commit or rollback itself.
        return;
    }
    #endregion
}
