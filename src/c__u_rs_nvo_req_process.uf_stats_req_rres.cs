using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;


public partial class c__u_rs_nvo_req_process : PBNonVisualObject
{
  /// <summary>
  /// Reverses one request's effect on the officer response summary for the request date. The method
  /// reads the request, derives a change of 0 or -1 per counter, makes sure the summary row exists,
  /// and stores the adjusted totals.
  /// </summary>
  [PBFunction("uf_stats_req_rres", PBModifier.Public, PBFunctionType.Subroutine)]
  public virtual void uf_stats_req_rres(PBLong a_req_id)
  {
    PBLong ll_sqlcode = PBLong.DefaultValue;
    PBLong ll_req_id = PBLong.DefaultValue;
    PBLong ll_name_id = PBLong.DefaultValue;
    PBLong ll_address_id = PBLong.DefaultValue;
    PBLong ll_location_id = PBLong.DefaultValue;
    PBLong li_call_add = PBLong.DefaultValue;
    PBLong li_refer_add = PBLong.DefaultValue;
    PBLong li_count_add = PBLong.DefaultValue;
    PBLong li_open_add = PBLong.DefaultValue;
    PBLong li_closed_add = PBLong.DefaultValue;
    PBLong li_out_time_add = PBLong.DefaultValue;
    PBLong li_escalated_add = PBLong.DefaultValue;
    PBLong li_call_no = PBLong.DefaultValue;
    PBLong li_refer_no = PBLong.DefaultValue;
    PBLong li_count_no = PBLong.DefaultValue;
    PBLong li_open_no = PBLong.DefaultValue;
    PBLong li_closed_no = PBLong.DefaultValue;
    PBLong li_out_time_no = PBLong.DefaultValue;
    PBLong li_escalated_no = PBLong.DefaultValue;
    PBLong li_call_inc = PBLong.DefaultValue;
    PBLong li_refer_inc = PBLong.DefaultValue;
    PBLong li_count_inc = PBLong.DefaultValue;
    PBLong li_open_inc = PBLong.DefaultValue;
    PBLong li_closed_inc = PBLong.DefaultValue;
    PBLong li_out_time_inc = PBLong.DefaultValue;
    PBLong li_escalated_inc = PBLong.DefaultValue;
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
    IPBValue sorfdt_req_date00 = ldtm_date;
    IPBValue sorfs_service_code00 = ls_service_code;
    IPBValue sorfs_request_code00 = ls_request_code;
    IPBValue sorfs_provider_no00 = ls_provider_no;
    IPBValue sorfl_address_id00 = ll_address_id;
    IPBValue sorfl_name_id00 = ll_name_id;
    IPBValue sorfs_responsible_code00 = ls_resp;
    IPBValue sorfs_received_code00 = ls_rec;
    IPBValue sorfs_received_by00 = ls_rec_by;
    IPBValue sorfs_finalised_ind00 = ls_finalised;
    IPBValue sorfs_function_code00 = ls_function;
    IPBValue sorfs_centre_code00 = ls_centre;
    IPBValue sorfl_location_id00 = ll_location_id;
    IPBValue sorfs_count_only_ind00 = ls_count_only;
    IPBValue sorfs_in_time_ind00 = ls_in_time;
    IPBValue sorfs_escalated_ind00 = ls_escalated;
    IPBValue sorfs_div_code00 = ls_div;
    IPBValue sorfs_dep_code00 = ls_dept;
    IPBValue[] lpbva_into;
    // The order of this array must match the column order of the select list and the data types in
    // outDataTypes0. Values are read back by position.
    lpbva_into = new IPBValue[18] { sorfdt_req_date00, sorfs_service_code00, sorfs_request_code00, sorfs_provider_no00, sorfl_address_id00, sorfl_name_id00, sorfs_responsible_code00, sorfs_received_code00, sorfs_received_by00, sorfs_finalised_ind00, sorfs_function_code00, sorfs_centre_code00, sorfl_location_id00, sorfs_count_only_ind00, sorfs_in_time_ind00, sorfs_escalated_ind00, sorfs_div_code00, sorfs_dep_code00 };
    PBSessionBase localSession1;
    string[] ls_select_syntax1 = new string[2] { "select request_date,service_code,request_code,provider_no,address_id,   name_id,responsible_code,received_code,received_by,finalised_ind,   function_code,centre_code,location_id,count_only,in_time_ind,   escalated_ind,div_code,dep_code     from sr_requests    where request_id = ", " " };
    IPBValue unixlnl_req_id00 = ll_req_id;
    IPBValue[] lpbva_using1;
    lpbva_using1 = new IPBValue[1] { unixlnl_req_id00 };
    DBStatement lunnvosqldbp_stmt1 = new DBStatement(ls_select_syntax1, lpbva_using1);
    DBOutputVarInfo outputVar0 = new DBOutputVarInfo(false);
    DBOutputVarInfo outputVar1 = new DBOutputVarInfo(false);
    DBOutputVarInfo outputVar2 = new DBOutputVarInfo(false);
    DBOutputVarInfo outputVar3 = new DBOutputVarInfo(false);
    DBOutputVarInfo outputVar4 = new DBOutputVarInfo(false);
    DBOutputVarInfo outputVar5 = new DBOutputVarInfo(false);
    DBOutputVarInfo outputVar6 = new DBOutputVarInfo(false);
    DBOutputVarInfo outputVar7 = new DBOutputVarInfo(false);
    DBOutputVarInfo outputVar8 = new DBOutputVarInfo(false);
    DBOutputVarInfo outputVar9 = new DBOutputVarInfo(false);
    DBOutputVarInfo outputVar10 = new DBOutputVarInfo(false);
    DBOutputVarInfo outputVar11 = new DBOutputVarInfo(false);
    DBOutputVarInfo outputVar12 = new DBOutputVarInfo(false);
    DBOutputVarInfo outputVar13 = new DBOutputVarInfo(false);
    DBOutputVarInfo outputVar14 = new DBOutputVarInfo(false);
    DBOutputVarInfo outputVar15 = new DBOutputVarInfo(false);
    DBOutputVarInfo outputVar16 = new DBOutputVarInfo(false);
    DBOutputVarInfo outputVar17 = new DBOutputVarInfo(false);
    DBOutputVarInfo[] outVars1 = new DBOutputVarInfo[18] { outputVar0, outputVar1, outputVar2, outputVar3, outputVar4, outputVar5, outputVar6, outputVar7, outputVar8, outputVar9, outputVar10, outputVar11, outputVar12, outputVar13, outputVar14, outputVar15, outputVar16, outputVar17 };
    DBStatement dbstatement01 = new DBStatement(lunnvosqldbp_stmt1, outVars1);
    IPBValue[] ls_using_params1 = new IPBValue[1] { unixlnl_req_id00 };
    IPBValue[] lpbva_using0 = ls_using_params1;
    IPBValue[] lpbva_into0 = lpbva_into;
    // The types line up with the selected columns. request_date is a DATE, the three id columns
    // are LONG, and the rest are STRING.
    PBDataType[] outDataTypes0 = new PBDataType[18] { PBDataType.DATE, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.LONG, PBDataType.LONG, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.LONG, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING };
    localSession1 = PBSession.CurrentSession;
    // The select reads the one sr_requests row for the given request id. Results come back into
    // the array and are copied out by index below.
    PBSQL.Select(localSession1.rtthis, dbstatement01, lpbva_using0, lpbva_into0, outDataTypes0, c__traveller.GetCurrentApplication().sqlca);
    ldtm_date = (PBDateTime)lpbva_into[0];
    ls_service_code = (PBString)lpbva_into[1];
    ls_request_code = (PBString)lpbva_into[2];
    ls_provider_no = (PBString)lpbva_into[3];
    ll_address_id = (PBLong)lpbva_into[4];
    ll_name_id = (PBLong)lpbva_into[5];
    ls_resp = (PBString)lpbva_into[6];
    ls_rec = (PBString)lpbva_into[7];
    ls_rec_by = (PBString)lpbva_into[8];
    ls_finalised = (PBString)lpbva_into[9];
    ls_function = (PBString)lpbva_into[10];
    ls_centre = (PBString)lpbva_into[11];
    ll_location_id = (PBLong)lpbva_into[12];
    ls_count_only = (PBString)lpbva_into[13];
    ls_in_time = (PBString)lpbva_into[14];
    ls_escalated = (PBString)lpbva_into[15];
    ls_div = (PBString)lpbva_into[16];
    ls_dept = (PBString)lpbva_into[17];
    // A null function code becomes a single space. The WHERE clause, the insert and the update
    // then all use the same non-null key value for function_code.
    if ((bool)PBSystemFunctions.IsNull((PBAny)ls_function))
    {
      ls_function = new PBString(" ");
    }
    // Every reversed request takes one off call_no, whatever its flags.
    li_call_inc = (PBLong)new PBInt(-1);
    // Only the exact value "Y" counts as finalised. Any other value takes the open path. Exactly
    // one of open and closed gets -1, and the other gets 0.
    if ((bool)(ls_finalised == new PBString("Y")))
    {
      li_closed_inc = (PBLong)new PBInt(-1);
      li_open_inc = (PBLong)new PBInt(0);
    }
    else
    {
      li_open_inc = (PBLong)new PBInt(-1);
      li_closed_inc = (PBLong)new PBInt(0);
    }
    // This test is inverted compared with the others. A request that was in time changes nothing,
    // and any other value reverses one out-of-time count.
    if ((bool)(ls_in_time == new PBString("Y")))
    {
      li_out_time_inc = (PBLong)new PBInt(0);
    }
    else
    {
      li_out_time_inc = (PBLong)new PBInt(-1);
    }
    // An escalated request reverses one escalated count. Any other value leaves the escalated
    // total as it is.
    if ((bool)(ls_escalated == new PBString("Y")))
    {
      li_escalated_inc = (PBLong)new PBInt(-1);
    }
    else
    {
      li_escalated_inc = (PBLong)new PBInt(0);
    }
    // Count-only requests reverse count_no, and all others reverse refer_no. Exactly one of the
    // two gets -1.
    if ((bool)(ls_count_only == new PBString("Y")))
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
    // The officer type "R" and action "RESPONSE" are fixed parts of the key. The summary row for
    // this reversal is always the responsible officer's response row.
    ls_action = new PBString("RESPONSE");
    IPBValue ssnli_call_no00 = li_call_no;
    IPBValue ssnli_refer_no00 = li_refer_no;
    IPBValue ssnli_count_no00 = li_count_no;
    IPBValue ssnli_open_no00 = li_open_no;
    IPBValue ssnli_closed_no00 = li_closed_no;
    IPBValue ssnli_out_time_no00 = li_out_time_no;
    IPBValue ssnli_escalated_no00 = li_escalated_no;
    IPBValue[] lpbva_into1;
    // The order of this array must match call_no, refer_no, count_no, open_no, closed_no,
    // out_time_no and escalated_no as listed in the select.
    lpbva_into1 = new IPBValue[7] { ssnli_call_no00, ssnli_refer_no00, ssnli_count_no00, ssnli_open_no00, ssnli_closed_no00, ssnli_out_time_no00, ssnli_escalated_no00 };
    PBSessionBase localSession2;
    // The row key is officer, type, date, service, request, function and action. The placeholders
    // are filled in the order of the seven values bound just below.
    string[] ls_select_syntax2 = new string[8] { "select call_no,refer_no,count_no,open_no,closed_no,out_time_no,escalated_no     from sr_sum_officer    WHERE (officer_code = ", ")AND    (officer_type = ", ")AND    (sum_date = ", ")AND    (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")AND    (action_code = ", ")" };
    // The responsible code of the request is used as the officer code.
    IPBValue unxls_officer_code00 = ls_resp;
    IPBValue unxls_officer_type00 = ls_type;
    IPBValue unxldt_sum_date00 = ldtm_date;
    IPBValue unxls_service_code00 = ls_service_code;
    IPBValue unxls_request_code00 = ls_request_code;
    IPBValue unxls_function_code00 = ls_function;
    IPBValue unxls_action_code00 = ls_action;
    IPBValue[] lpbva_using2;
    lpbva_using2 = new IPBValue[7] { unxls_officer_code00, unxls_officer_type00, unxldt_sum_date00, unxls_service_code00, unxls_request_code00, unxls_function_code00, unxls_action_code00 };
    DBStatement lunnvosqldbp_stmt0 = new DBStatement(ls_select_syntax2, lpbva_using2);
    DBOutputVarInfo outputVar18 = new DBOutputVarInfo(false);
    DBOutputVarInfo outputVar19 = new DBOutputVarInfo(false);
    DBOutputVarInfo outputVar20 = new DBOutputVarInfo(false);
    DBOutputVarInfo outputVar21 = new DBOutputVarInfo(false);
    DBOutputVarInfo outputVar22 = new DBOutputVarInfo(false);
    DBOutputVarInfo outputVar23 = new DBOutputVarInfo(false);
    DBOutputVarInfo outputVar24 = new DBOutputVarInfo(false);
    DBOutputVarInfo[] outVars2 = new DBOutputVarInfo[7] { outputVar18, outputVar19, outputVar20, outputVar21, outputVar22, outputVar23, outputVar24 };
    DBStatement dbstatement10 = new DBStatement(lunnvosqldbp_stmt0, outVars2);
    IPBValue[] ls_using_params2 = new IPBValue[7] { unxls_officer_code00, unxls_officer_type00, unxldt_sum_date00, unxls_service_code00, unxls_request_code00, unxls_function_code00, unxls_action_code00 };
    IPBValue[] lpbva_using3 = ls_using_params2;
    IPBValue[] lpbva_into2 = lpbva_into1;
    PBDataType[] outDataTypes1 = new PBDataType[7] { PBDataType.LONG, PBDataType.LONG, PBDataType.LONG, PBDataType.LONG, PBDataType.LONG, PBDataType.LONG, PBDataType.LONG };
    localSession2 = PBSession.CurrentSession;
    PBSQL.Select(localSession2.rtthis, dbstatement10, lpbva_using3, lpbva_into2, outDataTypes1, c__traveller.GetCurrentApplication().sqlca);
    li_call_no = (PBLong)lpbva_into1[0];
    li_refer_no = (PBLong)lpbva_into1[1];
    li_count_no = (PBLong)lpbva_into1[2];
    li_open_no = (PBLong)lpbva_into1[3];
    li_closed_no = (PBLong)lpbva_into1[4];
    li_out_time_no = (PBLong)lpbva_into1[5];
    li_escalated_no = (PBLong)lpbva_into1[6];
    // SQLCode is read straight after the summary select. It reflects only that statement, so it
    // decides whether a summary row already exists.
    ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
    // Any nonzero SQLCode takes this branch, so an error on the select is handled the same way as
    // "no row". The day's summary row is inserted under the same seven key values and the counters
    // then start from zero.
    if ((bool)(ll_sqlcode != (PBLong)new PBInt(0)))
    {
      ///* not found */
      this.uf_ins_sr_sum_officer(ls_resp, ls_type, ldtm_date, ls_service_code, ls_request_code, ls_function, ls_action);
      // After a fresh insert the base is zero, so the written totals are negative. For example, a
      // finalised request that is not in time writes call -1, closed -1 and out_time -1.
      li_call_no = (PBLong)new PBInt(0);
      li_refer_no = (PBLong)new PBInt(0);
      li_count_no = (PBLong)new PBInt(0);
      li_open_no = (PBLong)new PBInt(0);
      li_closed_no = (PBLong)new PBInt(0);
      li_out_time_no = (PBLong)new PBInt(0);
      li_escalated_no = (PBLong)new PBInt(0);
    }
    // Each new total is the stored value plus a change of 0 or -1. For example, call_no 5 with
    // change -1 gives 4, and open_no 3 with change 0 stays 3.
    li_call_add = li_call_no + li_call_inc;
    li_refer_add = li_refer_no + li_refer_inc;
    li_count_add = li_count_no + li_count_inc;
    li_open_add = li_open_no + li_open_inc;
    li_closed_add = li_closed_no + li_closed_inc;
    li_out_time_add = li_out_time_no + li_out_time_inc;
    li_escalated_add = li_escalated_no + li_escalated_inc;
    // All seven totals are written back, including those whose change was 0. The key values must
    // be the same ones used in the select and the insert.
    this.uf_upd_sr_sum_officer(ls_resp, ls_type, ldtm_date, ls_service_code, ls_request_code, ls_function, ls_action, li_call_add, li_refer_add, li_count_add, li_open_add, li_closed_add, li_out_time_add, li_escalated_add);
  }
}
