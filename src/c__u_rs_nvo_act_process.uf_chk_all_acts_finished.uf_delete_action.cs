/*
 * Deletes a single action, and counts the rows of one request that are not finalised, through
 * embedded SQL on the application's shared transaction object. Each query is built the same way:
 * text fragments interleaved with bound values, output slots filled by PBSQL.Select, then read
 * back out. uf_delete_action chains two lookups (action to request, then request to its four
 * codes) before handing off to three helper methods.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__u_rs_nvo_act_process : Sybase.PowerBuilder.PBNonVisualObject
{
  [PBFunctionAttribute("uf_chk_all_acts_finished", PBModifier.None, (PBFunctionType) 4)]
  public virtual PBBoolean uf_chk_all_acts_finished(PBLong a_req_id)
  {
    PBLong pbLong1 = new PBLong();
    PBBoolean pbBoolean = new PBBoolean();
    // The request id is bound twice, into the query and into the bind array, and both point to the
    // same value.
    PBLong a_val1 = a_req_id;
    // The 'Y' value is bound as the second parameter, so the query counts rows whose finalised_ind
    // is anything other than 'Y'.
    PBString pbString1 = new PBString("Y");
    // The output slot starts at 0 and receives the count, which the code reads back from this
    // array after the select.
    PBLong pbLong3 = (PBLong) new PBInt(0);
    IPBValue[] ipbValueArray1 = new IPBValue[1]
    {
      pbLong3
    };
    IntPtr rtthis_1 = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
    // The fragments interleave with the two bound values in order: fragment 0, the request id,
    // fragment 1, 'Y', then fragment 2.
    string[] SQLtext_1 = new string[3]
    {
      "select count (*)    from sr_assigned_to    where request_id = ",
      "    and finalised_ind <> ",
      " "
    };
    IPBValue[] SQLparams_1 = new IPBValue[2]{ a_val1, pbString1 };
    DBStatement SQLstmt_1 = new DBStatement((string[]) SQLtext_1, SQLparams_1);
    DBOutputVarInfo[] outvars_1 = new DBOutputVarInfo[1]
    {
      new DBOutputVarInfo(false)
    };
    DBStatement stmt_1 = new DBStatement(SQLstmt_1, outvars_1);
    IPBValue[] ipbValueArray2 = new IPBValue[2]
    {
      a_val1,
      pbString1
    };
    IPBValue[] ipBindVal_1 = ipbValueArray2;
    IPBValue[] ipbValueArray3 = ipbValueArray1;
    PBDataType[] outType_1 = new PBDataType[1]{ PBDataType.PBLong };
    PBSQL.Select(rtthis_1, stmt_1, ipBindVal_1, ipbValueArray3, outType_1, c__traveller.GetCurrentApplication().sqlca);
    pbLong1 = (PBLong) ipbValueArray1[0];
    // The result is true when at least one row is not finalised: a count of 3 gives true, and 0
    // gives false.
    if ((bool) (pbLong1 > (PBLong) new PBInt(0)))
      pbBoolean = new PBBoolean(true);
    else
      pbBoolean = new PBBoolean(false);
    return pbBoolean;
  }

  [PBFunctionAttribute("uf_delete_action", PBModifier.None, (PBFunctionType) 4)]
  public virtual void uf_delete_action(PBLong a_act_id)
  {
    PBLong pbLong1 = new PBLong();
    PBString pbString1 = new PBString();
    PBString pbString2 = new PBString();
    PBString pbString3 = new PBString();
    PBString pbString4 = new PBString();
    PBLong a_val1 = a_act_id;
    // This slot receives the request_id that owns the action, and the second query then uses it as
    // its key.
    IPBValue[] ipbValueArray1 = new IPBValue[1]
    {
      pbLong1
    };
    IntPtr rtthis_1 = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
    string[] SQLtext_1 = new string[2]
    {
      "select request_id     from sr_assigned_to    where action_id = ",
      " "
    };
    IPBValue[] SQLparams_1 = new IPBValue[1]{ a_val1 };
    DBStatement SQLstmt_1 = new DBStatement((string[]) SQLtext_1, SQLparams_1);
    DBOutputVarInfo[] outvars_1 = new DBOutputVarInfo[1]
    {
      new DBOutputVarInfo(false)
    };
    DBStatement stmt_1 = new DBStatement(SQLstmt_1, outvars_1);
    IPBValue[] ipbValueArray2 = new IPBValue[1]
    {
      a_val1
    };
    IPBValue[] ipBindVal_1 = ipbValueArray2;
    IPBValue[] ipbValueArray3 = ipbValueArray1;
    PBDataType[] outType_1 = new PBDataType[1]{ PBDataType.PBLong };
    PBSQL.Select(rtthis_1, stmt_1, ipBindVal_1, ipbValueArray3, outType_1, c__traveller.GetCurrentApplication().sqlca);
    pbLong1 = (PBLong) ipbValueArray1[0];
    // These four slots receive service_code, request_code, function_code and count_only, in that
    // column order.
    IPBValue[] ipbValueArray4 = new IPBValue[4]
    {
      pbString1,
      pbString2,
      pbString3,
      pbString4
    };
    IntPtr rtthis_2 = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
    string[] SQLtext_2 = new string[2]
    {
      "select service_code,request_code,function_code,count_only     from sr_requests    where request_id = ",
      " "
    };
    IPBValue[] SQLparams_2 = new IPBValue[1]{ pbLong1 };
    DBStatement SQLstmt_2 = new DBStatement((string[]) SQLtext_2, SQLparams_2);
    DBOutputVarInfo[] outvars_2 = new DBOutputVarInfo[4]
    {
      new DBOutputVarInfo(false),
      new DBOutputVarInfo(false),
      new DBOutputVarInfo(false),
      new DBOutputVarInfo(false)
    };
    DBStatement stmt_2 = new DBStatement(SQLstmt_2, outvars_2);
    IPBValue[] ipbValueArray5 = new IPBValue[1]
    {
      pbLong1
    };
    IPBValue[] ipBindVal_2 = ipbValueArray5;
    IPBValue[] ipbValueArray6 = ipbValueArray4;
    PBDataType[] outType_2 = new PBDataType[4]
    {
      PBDataType.PBString,
      PBDataType.PBString,
      PBDataType.PBString,
      PBDataType.PBString
    };
    PBSQL.Select(rtthis_2, stmt_2, ipBindVal_2, ipbValueArray6, outType_2, c__traveller.GetCurrentApplication().sqlca);
    // The slots are read back by position, so the order here must match the order of the select
    // list.
    pbString1 = (PBString) ipbValueArray4[0];
    pbString2 = (PBString) ipbValueArray4[1];
    pbString3 = (PBString) ipbValueArray4[2];
    pbString4 = (PBString) ipbValueArray4[3];
    // The helpers run only after both lookups have finished, always in this order and always keyed
    // by the action id. uf_stats_act_rem also receives the four codes read for the owning request.
    this.uf_del_sr_action_text(a_act_id);
    this.uf_stats_act_rem(a_act_id, pbString1, pbString2, pbString3, pbString4);
    this.uf_del_sr_assigned_to_3(a_act_id);
  }
}
