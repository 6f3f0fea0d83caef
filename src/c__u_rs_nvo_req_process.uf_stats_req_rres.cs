/*
 * Takes back one service request's share of the officer response statistics. Request fields are
 * read from sr_requests, and the indicator flags become a 0 or -1 change for each of seven
 * counters. The matching sr_sum_officer row is looked up by a seven-part key, inserted through
 * uf_ins_sr_sum_officer if missing, and rewritten through uf_upd_sr_sum_officer. Both selects run
 * on the current application's sqlca, and the update depends on that transaction's SQLCode from
 * the summary read.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;


public partial class c__u_rs_nvo_req_process : PBNonVisualObject
{
  /// <summary>
  /// Reverses one request's effect on the officer response summary for the request date. The method
  /// reads the request, derives a change of 0 or -1 per counter, makes sure the summary row exists,
  /// and stores the adjusted totals. A failed read of the summary row leaves it as stored.
  /// </summary>
  [PBFunction("uf_stats_req_rres", PBModifier.Public, PBFunctionType.Subroutine)]
  public virtual void uf_stats_req_rres(PBLong a_req_id)
  {
    // Holds the SQLCode of the summary select only. It is what decides both the insert branch and
    // whether the update runs.
    PBLong ll_sqlcode = PBLong.DefaultValue;
    PBLong ll_req_id = PBLong.DefaultValue;
    PBLong ll_name_id = PBLong.DefaultValue;
    PBLong ll_address_id = PBLong.DefaultValue;
    PBLong ll_location_id = PBLong.DefaultValue;
    // New totals written back: each is the stored counter plus its change, e.g. li_open_add =
    // li_open_no + li_open_inc.
    PBLong li_call_add = PBLong.DefaultValue;
    PBLong li_refer_add = PBLong.DefaultValue;
    PBLong li_count_add = PBLong.DefaultValue;
    PBLong li_open_add = PBLong.DefaultValue;
    PBLong li_closed_add = PBLong.DefaultValue;
    PBLong li_out_time_add = PBLong.DefaultValue;
    PBLong li_escalated_add = PBLong.DefaultValue;
    // Counters as stored in the summary row, or zero once a new row has been inserted.
    PBLong li_call_no = PBLong.DefaultValue;
    PBLong li_refer_no = PBLong.DefaultValue;
    PBLong li_count_no = PBLong.DefaultValue;
    PBLong li_open_no = PBLong.DefaultValue;
    PBLong li_closed_no = PBLong.DefaultValue;
    PBLong li_out_time_no = PBLong.DefaultValue;
    PBLong li_escalated_no = PBLong.DefaultValue;
    // Per-counter change for this request. Each is set to 0 or -1 below, so a call only ever
    // lowers or keeps a total.
    PBLong li_call_inc = PBLong.DefaultValue;
    PBLong li_refer_inc = PBLong.DefaultValue;
    PBLong li_count_inc = PBLong.DefaultValue;
    PBLong li_open_inc = PBLong.DefaultValue;
    PBLong li_closed_inc = PBLong.DefaultValue;
    PBLong li_out_time_inc = PBLong.DefaultValue;
    PBLong li_escalated_inc = PBLong.DefaultValue;
    // Only the service, request, responsible, function, finalised, count-only, in-time and
    // escalated fields feed the summary key or the counter changes; the remaining fields are
    // selected but not read afterwards.
    PBString ls_provider_no = PBString.DefaultValue;
    PBString ls_service_code = PBString.DefaultValue;
    PBString ls_request_code = PBString.DefaultValue;
    PBString ls_resp = PBString.DefaultValue;
    PBString ls_action = PBString.DefaultValue;
    PBString ls_rec = PBString.DefaultValue;
    PBString ls_rec_by = PBString.DefaultValue;
    PBString ls_finalised = PBString.DefaultValue;
    PBString ls_function = PBString.DefaultValue;
    PBString ls_type = PBString.DefaultValue;
    PBString ls_centre = PBString.DefaultValue;
    PBString ls_count_only = PBString.DefaultValue;
    PBString ls_in_time = PBString.DefaultValue;
    PBString ls_escalated = PBString.DefaultValue;
    PBString ls_div = PBString.DefaultValue;
    PBString ls_dept = PBString.DefaultValue;
    PBDateTime ldtm_date = PBDateTime.DefaultValue;
    ///*************************************************************/
    ///*  populate statistics tables                               */
    ///*************************************************************/
    ///*************************************************************/
    ///* get details ex sr_requests                                */
    ///*************************************************************/
    ll_req_id = a_req_id;
    // These wrappers start from the locals' default values. After the select, results are copied
    // back from the array by position, so the array slots, not these locals, carry the fetched
    // data.
    IPBValue req_date_output = ldtm_date;
    IPBValue service_code_output = ls_service_code;
    IPBValue request_code_output = ls_request_code;
    IPBValue provider_no_output = ls_provider_no;
    IPBValue address_id_output = ll_address_id;
    IPBValue name_id_output = ll_name_id;
    IPBValue responsible_code_output = ls_resp;
    IPBValue received_code_output = ls_rec;
    IPBValue received_by_output = ls_rec_by;
    IPBValue finalised_ind_output = ls_finalised;
    IPBValue function_code_output = ls_function;
    IPBValue centre_code_output = ls_centre;
    IPBValue location_id_output = ll_location_id;
    IPBValue count_only_ind_output = ls_count_only;
    IPBValue in_time_ind_output = ls_in_time;
    IPBValue escalated_ind_output = ls_escalated;
    IPBValue div_code_output = ls_div;
    IPBValue dep_code_output = ls_dept;
    IPBValue[] request_select_values;
    // The order of this array must match the column order of the select list and the data types in
    // request_select_types. Values are read back by position.
    request_select_values = new IPBValue[18] { req_date_output, service_code_output, request_code_output, provider_no_output, address_id_output, name_id_output, responsible_code_output, received_code_output, received_by_output, finalised_ind_output, function_code_output, centre_code_output, location_id_output, count_only_ind_output, in_time_ind_output, escalated_ind_output, div_code_output, dep_code_output };
    PBSessionBase request_select_session;
    // The request id is inserted between the two fragments, so the where clause compares
    // request_id with a_req_id and at most one request row is expected.
    string[] request_select_sql = new string[2] { "select request_date,service_code,request_code,provider_no,address_id,   name_id,responsible_code,received_code,received_by,finalised_ind,   function_code,centre_code,location_id,count_only,in_time_ind,   escalated_ind,div_code,dep_code     from sr_requests    where request_id = ", " " };
    IPBValue req_id_input = ll_req_id;
    IPBValue[] request_select_sql_inputs;
    request_select_sql_inputs = new IPBValue[1] { req_id_input };
    DBStatement request_select_sql_statement = new DBStatement(request_select_sql, request_select_sql_inputs);
    DBOutputVarInfo req_date_output_info = new DBOutputVarInfo(false);
    DBOutputVarInfo service_code_output_info = new DBOutputVarInfo(false);
    DBOutputVarInfo request_code_output_info = new DBOutputVarInfo(false);
    DBOutputVarInfo provider_no_output_info = new DBOutputVarInfo(false);
    DBOutputVarInfo address_id_output_info = new DBOutputVarInfo(false);
    DBOutputVarInfo name_id_output_info = new DBOutputVarInfo(false);
    DBOutputVarInfo responsible_code_output_info = new DBOutputVarInfo(false);
    DBOutputVarInfo received_code_output_info = new DBOutputVarInfo(false);
    DBOutputVarInfo received_by_output_info = new DBOutputVarInfo(false);
    DBOutputVarInfo finalised_ind_output_info = new DBOutputVarInfo(false);
    DBOutputVarInfo function_code_output_info = new DBOutputVarInfo(false);
    DBOutputVarInfo centre_code_output_info = new DBOutputVarInfo(false);
    DBOutputVarInfo location_id_output_info = new DBOutputVarInfo(false);
    DBOutputVarInfo count_only_ind_output_info = new DBOutputVarInfo(false);
    DBOutputVarInfo in_time_ind_output_info = new DBOutputVarInfo(false);
    DBOutputVarInfo escalated_ind_output_info = new DBOutputVarInfo(false);
    DBOutputVarInfo div_code_output_info = new DBOutputVarInfo(false);
    DBOutputVarInfo dep_code_output_info = new DBOutputVarInfo(false);
    DBOutputVarInfo[] request_select_output_info = new DBOutputVarInfo[18] { req_date_output_info, service_code_output_info, request_code_output_info, provider_no_output_info, address_id_output_info, name_id_output_info, responsible_code_output_info, received_code_output_info, received_by_output_info, finalised_ind_output_info, function_code_output_info, centre_code_output_info, location_id_output_info, count_only_ind_output_info, in_time_ind_output_info, escalated_ind_output_info, div_code_output_info, dep_code_output_info };
    // Pairs the bound statement with one output descriptor per select column; the 18 here must
    // match the 18 columns, values and types.
    DBStatement request_select_statement = new DBStatement(request_select_sql_statement, request_select_output_info);
    IPBValue[] request_select_inputs = new IPBValue[1] { req_id_input };
    IPBValue[] request_select_args = request_select_inputs;
    IPBValue[] request_select_outputs = request_select_values;
    // Position 0 is DATE and positions 4, 5 and 12 (address, name and location ids) are LONG; all
    // others are STRING. Reordering the select list means reordering this array too.
    PBDataType[] request_select_types = new PBDataType[18] { PBDataType.DATE, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.LONG, PBDataType.LONG, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.LONG, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING };
    request_select_session = PBSession.CurrentSession;
    // The SQLCode of this request select is not looked at; control goes straight on to use
    // whatever the output slots hold.
    PBSQL.Select(request_select_session.rtthis, request_select_statement, request_select_args, request_select_outputs, request_select_types, c__traveller.GetCurrentApplication().sqlca);
    ldtm_date = (PBDateTime)request_select_values[0];
    ls_service_code = (PBString)request_select_values[1];
    ls_request_code = (PBString)request_select_values[2];
    ls_provider_no = (PBString)request_select_values[3];
    ll_address_id = (PBLong)request_select_values[4];
    ll_name_id = (PBLong)request_select_values[5];
    ls_resp = (PBString)request_select_values[6];
    ls_rec = (PBString)request_select_values[7];
    ls_rec_by = (PBString)request_select_values[8];
    ls_finalised = (PBString)request_select_values[9];
    ls_function = (PBString)request_select_values[10];
    ls_centre = (PBString)request_select_values[11];
    ll_location_id = (PBLong)request_select_values[12];
    ls_count_only = (PBString)request_select_values[13];
    ls_in_time = (PBString)request_select_values[14];
    ls_escalated = (PBString)request_select_values[15];
    ls_div = (PBString)request_select_values[16];
    ls_dept = (PBString)request_select_values[17];
    // The function code is part of the summary key. A null would match no row in an SQL equality
    // test, so a single space is used instead, and the same space is passed to the insert and the
    // update.
    if ((bool)PBSystemFunctions.IsNull((PBAny)ls_function))
    {
      ls_function = new PBString(" ");
    }
    // Every reversed request lowers the call count by exactly one, whatever its flags.
    li_call_inc = (PBLong)new PBInt(-1);
    // Exactly one of open and closed changes: finalised "Y" lowers closed, and any other value
    // lowers open.
    if (ls_finalised == new PBString("Y"))
    {
      li_closed_inc = (PBLong)new PBInt(-1);
      li_open_inc = (PBLong)new PBInt(0);
    }
    else
    {
      li_open_inc = (PBLong)new PBInt(-1);
      li_closed_inc = (PBLong)new PBInt(0);
    }
    // Only requests not flagged in time count against out_time. For example, in_time "N" gives
    // li_out_time_inc = -1, while "Y" leaves it at 0.
    if (ls_in_time == new PBString("Y"))
    {
      li_out_time_inc = (PBLong)new PBInt(0);
    }
    else
    {
      li_out_time_inc = (PBLong)new PBInt(-1);
    }
    // Escalated "Y" lowers the escalated counter; any other value leaves it unchanged.
    if (ls_escalated == new PBString("Y"))
    {
      li_escalated_inc = (PBLong)new PBInt(-1);
    }
    else
    {
      li_escalated_inc = (PBLong)new PBInt(0);
    }
    // Count and refer are mutually exclusive: count-only "Y" lowers count, and anything else
    // lowers refer.
    if (ls_count_only == new PBString("Y"))
    {
      li_count_inc = (PBLong)new PBInt(-1);
      li_refer_inc = (PBLong)new PBInt(0);
    }
    else
    {
      li_count_inc = (PBLong)new PBInt(0);
      li_refer_inc = (PBLong)new PBInt(-1);
    }
    ///* get sr_sum_officer */
    ls_type = new PBString("R");
    // Type "R" and action "RESPONSE" are fixed. Together with the responsible code as officer,
    // request date, service, request and function codes, they make the seven-part key used by the
    // select, insert and update alike.
    ls_action = new PBString("RESPONSE");
    IPBValue call_no_output = li_call_no;
    IPBValue refer_no_output = li_refer_no;
    IPBValue count_no_output = li_count_no;
    IPBValue open_no_output = li_open_no;
    IPBValue closed_no_output = li_closed_no;
    IPBValue out_time_no_output = li_out_time_no;
    IPBValue escalated_no_output = li_escalated_no;
    IPBValue[] summary_select_values;
    summary_select_values = new IPBValue[7] { call_no_output, refer_no_output, count_no_output, open_no_output, closed_no_output, out_time_no_output, escalated_no_output };
    PBSessionBase summary_select_session;
    // Each of the seven inputs falls between two adjacent fragments, in the order officer, type,
    // date, service, request, function, action. The input arrays below must keep that order.
    string[] summary_select_sql = new string[8] { "select call_no,refer_no,count_no,open_no,closed_no,out_time_no,escalated_no     from sr_sum_officer    WHERE (officer_code = ", ")AND    (officer_type = ", ")AND    (sum_date = ", ")AND    (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")AND    (action_code = ", ")" };
    IPBValue officer_code_input = ls_resp;
    IPBValue officer_type_input = ls_type;
    IPBValue sum_date_input = ldtm_date;
    IPBValue service_code_input = ls_service_code;
    IPBValue request_code_input = ls_request_code;
    IPBValue function_code_input = ls_function;
    IPBValue action_code_input = ls_action;
    IPBValue[] summary_select_sql_inputs;
    summary_select_sql_inputs = new IPBValue[7] { officer_code_input, officer_type_input, sum_date_input, service_code_input, request_code_input, function_code_input, action_code_input };
    DBStatement summary_select_sql_statement = new DBStatement(summary_select_sql, summary_select_sql_inputs);
    DBOutputVarInfo call_no_output_info = new DBOutputVarInfo(false);
    DBOutputVarInfo refer_no_output_info = new DBOutputVarInfo(false);
    DBOutputVarInfo count_no_output_info = new DBOutputVarInfo(false);
    DBOutputVarInfo open_no_output_info = new DBOutputVarInfo(false);
    DBOutputVarInfo closed_no_output_info = new DBOutputVarInfo(false);
    DBOutputVarInfo out_time_no_output_info = new DBOutputVarInfo(false);
    DBOutputVarInfo escalated_no_output_info = new DBOutputVarInfo(false);
    DBOutputVarInfo[] summary_select_output_info = new DBOutputVarInfo[7] { call_no_output_info, refer_no_output_info, count_no_output_info, open_no_output_info, closed_no_output_info, out_time_no_output_info, escalated_no_output_info };
    DBStatement summary_select_statement = new DBStatement(summary_select_sql_statement, summary_select_output_info);
    IPBValue[] summary_select_inputs = new IPBValue[7] { officer_code_input, officer_type_input, sum_date_input, service_code_input, request_code_input, function_code_input, action_code_input };
    IPBValue[] summary_select_args = summary_select_inputs;
    IPBValue[] summary_select_outputs = summary_select_values;
    // All seven counters are fetched as LONG, in the column order call, refer, count, open,
    // closed, out_time, escalated.
    PBDataType[] summary_select_types = new PBDataType[7] { PBDataType.LONG, PBDataType.LONG, PBDataType.LONG, PBDataType.LONG, PBDataType.LONG, PBDataType.LONG, PBDataType.LONG };
    summary_select_session = PBSession.CurrentSession;
    PBSQL.Select(summary_select_session.rtthis, summary_select_statement, summary_select_args, summary_select_outputs, summary_select_types, c__traveller.GetCurrentApplication().sqlca);
    li_call_no = (PBLong)summary_select_values[0];
    li_refer_no = (PBLong)summary_select_values[1];
    li_count_no = (PBLong)summary_select_values[2];
    li_open_no = (PBLong)summary_select_values[3];
    li_closed_no = (PBLong)summary_select_values[4];
    li_out_time_no = (PBLong)summary_select_values[5];
    li_escalated_no = (PBLong)summary_select_values[6];
    // Read straight after the summary select, before uf_ins_sr_sum_officer can run another
    // statement on sqlca and replace the code.
    ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
    // "No row" (100) takes this branch: the day's summary row is inserted under the same seven key
    // values and the counters then start from zero. An error on the select (-1) inserts nothing
    // and skips the update below, so the stored totals are not overwritten.
    if (ll_sqlcode == (PBLong)new PBInt(100))
    {
      ///* not found */
      this.uf_ins_sr_sum_officer(ls_resp, ls_type, ldtm_date, ls_service_code, ls_request_code, ls_function, ls_action);
      // Resetting to zero matches the row just inserted. The stored totals then simply become the
      // changes: with finalised "Y", in_time "N", escalated "N" and count-only "N", the row gets
      // call -1, closed -1, out_time -1 and refer -1, with open, count and escalated 0.
      li_call_no = (PBLong)new PBInt(0);
      li_refer_no = (PBLong)new PBInt(0);
      li_count_no = (PBLong)new PBInt(0);
      li_open_no = (PBLong)new PBInt(0);
      li_closed_no = (PBLong)new PBInt(0);
      li_out_time_no = (PBLong)new PBInt(0);
      li_escalated_no = (PBLong)new PBInt(0);
    }
    // Worked case for an existing row: call_no 5, closed_no 3, open_no 2 and finalised "Y" give
    // call 4, closed 2 and open 2.
    li_call_add = li_call_no + li_call_inc;
    li_refer_add = li_refer_no + li_refer_inc;
    li_count_add = li_count_no + li_count_inc;
    li_open_add = li_open_no + li_open_inc;
    li_closed_add = li_closed_no + li_closed_inc;
    li_out_time_add = li_out_time_no + li_out_time_inc;
    li_escalated_add = li_escalated_no + li_escalated_inc;
    // All seven totals are written, including those whose change was 0, so each column is
    // rewritten with its stored value plus the change. Any status other than -1, including the
    // insert branch, reaches the update.
    if (ll_sqlcode != (PBLong)new PBInt(-1))
      this.uf_upd_sr_sum_officer(ls_resp, ls_type, ldtm_date, ls_service_code, ls_request_code, ls_function, ls_action, li_call_add, li_refer_add, li_count_add, li_open_add, li_closed_add, li_out_time_add, li_escalated_add);
  }
}
