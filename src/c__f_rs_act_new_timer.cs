/*
 * Creates the timer entries for one action on a request and hands each one to
 * f_rs_write_timer_entry. These are a due-time entry, up to five escalation entries and an
 * optional early entry. It first reads an override indicator from sr_request_fncts, which decides
 * whether the caller's function code or a blank placeholder keys the lookup of timing rules in
 * sr_actn_reqd_code. The seventeen values from that row become five escalation levels, whose day
 * and hour offsets add up in order over the active levels and are applied to the due date and
 * time. If under-offsets are set, a last entry is written that many days and hours before the due
 * point. All database work goes through the application's sqlca.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

/// <summary>
/// PowerBuilder Type Name: f_rs_act_new_timer
/// PowerBuilder Object Type: 5 (Function)
/// Library: c:\devt\elrilin\belnenor\elrilin_ws_common.pbl
/// </summary>
[PBGroup("f_rs_act_new_timer", PBGroupType.Function, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null)]
public class c__f_rs_act_new_timer : PBFunction_Object
{
  /// <summary>
  /// Takes the action and request ids that tag every timer entry, and the due date and due time;
  /// when offsets are applied, only the date part of the first and the time part of the second are
  /// used. The assign, service, request and function codes key the rule lookup. a_dbms_type set to
  /// "O" picks a single-space placeholder for a blank function code instead of an empty string. It
  /// returns nothing: its effects are the timer rows written and, when a rule is missing, a message
  /// box.
  /// </summary>
  [PBFunction("f_rs_act_new_timer", PBModifier.Public, PBFunctionType.kGlobalFunction)]
  public static void f_rs_act_new_timer(PBLong a_act_id, PBLong a_req_id, PBDateTime a_due_date, PBDateTime a_due_time, PBString a_assigned, PBString a_service, PBString a_request, PBString a_function, PBString a_dbms_type)
  {
    PBLong pbl_act_id = PBLong.DefaultValue;
    PBLong pbl_req_id = PBLong.DefaultValue;
    PBLong pbl_rc = PBLong.DefaultValue;
    PBInt pbl_if_over_days = PBInt.DefaultValue;
    PBInt pbl_if_over_hrs = PBInt.DefaultValue;
    PBInt pbl_if_under_days = PBInt.DefaultValue;
    PBInt pbl_if_under_hrs = PBInt.DefaultValue;
    PBInt pbl_esc_over_days = PBInt.DefaultValue;
    PBInt pbl_esc_over_hrs = PBInt.DefaultValue;
    PBInt pbl_esc2_over_days = PBInt.DefaultValue;
    PBInt pbl_esc2_over_hrs = PBInt.DefaultValue;
    PBInt pbl_esc3_over_days = PBInt.DefaultValue;
    PBInt pbl_esc3_over_hrs = PBInt.DefaultValue;
    PBInt pbl_esc4_over_days = PBInt.DefaultValue;
    PBInt pbl_esc4_over_hrs = PBInt.DefaultValue;
    // Running totals of the offsets of the active escalation levels seen so far. They start at the
    // default value and only grow inside the loop, so each level's timer is measured from the due
    // point, not from the previous level's timer.
    PBInt pbl_tot_ovr_days = PBInt.DefaultValue;
    PBInt pbl_tot_ovr_hrs = PBInt.DefaultValue;
    PBInt pbl_z = PBInt.DefaultValue;
    PBString pbl_esc_ind = PBString.DefaultValue;
    PBString pbl_esc2_ind = PBString.DefaultValue;
    PBString pbl_esc3_ind = PBString.DefaultValue;
    PBString pbl_esc4_ind = PBString.DefaultValue;
    PBString pbl_esc5_ind = PBString.DefaultValue;
    PBString pbl_esc_type = PBString.DefaultValue;
    PBString pbl_assigns = PBString.DefaultValue;
    PBString pbl_service = PBString.DefaultValue;
    PBString pbl_request = PBString.DefaultValue;
    PBString pbl_function = PBString.DefaultValue;
    PBString pbl_over_ind = PBString.DefaultValue;
    PBDateTime pbl_due_date = PBDateTime.DefaultValue;
    PBDateTime pbl_due_time = PBDateTime.DefaultValue;
    PBDateTime pbl_due_datetime = PBDateTime.DefaultValue;
    PBDateTime pbl_exp_datetime = PBDateTime.DefaultValue;
    PBDate pbl_ddate = PBDate.DefaultValue;
    PBDate pbl_ddays = PBDate.DefaultValue;
    PBTime pbl_dtime = PBTime.DefaultValue;
    PBTime pbl_dseconds = PBTime.DefaultValue;
    PBBoolean pb_exit = PBBoolean.DefaultValue;
    // Holds the five escalation levels, filled at positions 1 to 5 in order below and then walked
    // by the loop, which starts at index 1.
    PBUnboundedArray esc_act = new PBUnboundedArray(typeof(c__s_actionreq_esc));
    pbl_act_id = a_act_id;
    pbl_req_id = a_req_id;
    pbl_due_date = a_due_date;
    pbl_due_time = a_due_time;
    pbl_assigns = a_assigned;
    pbl_service = a_service;
    pbl_request = a_request;
    pbl_function = a_function;
    // A null, empty or single-space function code skips the override lookup and sets pb_exit,
    // which later keeps the caller's function code as the rule key.
    if (PBSystemFunctions.IsNull((PBAny) pbl_function) | pbl_function == new PBString("") | pbl_function == new PBString(" "))
    {
      pb_exit = new PBBoolean(true);
    }
    else
    {
      // Preset to "N" before it is bound as the only output of the override select.
      pbl_over_ind = new PBString("N");
      IPBValue[] ast_param_list_h0 = new IPBValue[1];
      ast_param_list_h0[0] = pbl_over_ind;
      // Each select is given the current session's runtime handle and the application's sqlca.
      nint rt_context = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
      // The SQL text is held as fragments, and the three input values go between them in order:
      // service, request, function.
      string[] lst_sql1 = new string[4];
      lst_sql1[0] = "select oride_ind     from sr_request_fncts    where service_code = ";
      lst_sql1[1] = "    and request_code = ";
      lst_sql1[2] = "    and function_code = ";
      lst_sql1[3] = " ";
      string[] strings = lst_sql1;
      IPBValue[] ipbValueArray1 = new IPBValue[3];
      ipbValueArray1[0] = pbl_service;
      ipbValueArray1[1] = pbl_request;
      ipbValueArray1[2] = pbl_function;
      DBStatement dbst1 = new DBStatement(strings, ipbValueArray1);
      DBOutputVarInfo[] ast_var_info_h2 = new DBOutputVarInfo[1];
      ast_var_info_h2[0] = new DBOutputVarInfo(false);
      DBStatement dbst2 = new DBStatement(dbst1, ast_var_info_h2);
      IPBValue[] ipbValueArray2 = new IPBValue[3];
      ipbValueArray2[0] = pbl_service;
      ipbValueArray2[1] = pbl_request;
      ipbValueArray2[2] = pbl_function;
      IPBValue[] ipbValueArray3 = ipbValueArray2;
      IPBValue[] ipbValueArray4 = ast_param_list_h0;
      PBDataType[] type_hints = new PBDataType[1];
      type_hints[0] = PBDataType.String;
      // Runs the override select; the indicator comes back through ast_param_list_h0 and is read
      // out on the next line.
      PBSQL.Select(rt_context, dbst2, ipbValueArray3, ipbValueArray4, type_hints, c__traveller.GetCurrentApplication().sqlca);
      pbl_over_ind = (PBString) ast_param_list_h0[0];
      pbl_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
      // A null or empty indicator counts as "N", so only an explicit "Y" sets pb_exit.
      if (PBSystemFunctions.IsNull((PBAny) pbl_over_ind) | pbl_over_ind == new PBString(""))
        pbl_over_ind = new PBString("N");
      if (pbl_over_ind == new PBString("Y"))
        pb_exit = new PBBoolean(true);
    }
    // Chooses the function code that keys the rule lookup. When pb_exit is set (blank input or
    // override "Y"), it is the caller's code. Otherwise it is a placeholder, a single space when
    // a_dbms_type is "O" and an empty string for any other value, so that without an override the
    // lookup matches rows stored with a blank function code.
    if (pb_exit == new PBBoolean(true))
    {
      pbl_function = a_function;
    }
    else if (a_dbms_type == new PBString("O"))
    {
      pbl_function = new PBString(" ");
    }
    else
    {
      pbl_function = new PBString("");
    }
    // Output slots, bound by position to the seventeen selected columns. The day and hour names
    // lag the columns by one level: pbl_esc_over_* receive esc2_over_*, pbl_esc2_over_* receive
    // esc3_over_*, and so on up to pbl_esc4_over_* from esc5_over_*. Each pbl_escN_ind takes
    // escN_esc_ind, and pbl_esc_ind takes escalation_ind.
    IPBValue[] ast_param_list_h1 = new IPBValue[17];
    ast_param_list_h1[0] = pbl_if_over_days;
    ast_param_list_h1[1] = pbl_if_over_hrs;
    ast_param_list_h1[2] = pbl_if_under_days;
    ast_param_list_h1[3] = pbl_if_under_hrs;
    ast_param_list_h1[4] = pbl_esc_ind;
    ast_param_list_h1[5] = pbl_esc_over_days;
    ast_param_list_h1[6] = pbl_esc_over_hrs;
    ast_param_list_h1[7] = pbl_esc2_ind;
    ast_param_list_h1[8] = pbl_esc2_over_days;
    ast_param_list_h1[9] = pbl_esc2_over_hrs;
    ast_param_list_h1[10] = pbl_esc3_ind;
    ast_param_list_h1[11] = pbl_esc3_over_days;
    ast_param_list_h1[12] = pbl_esc3_over_hrs;
    ast_param_list_h1[13] = pbl_esc4_ind;
    ast_param_list_h1[14] = pbl_esc4_over_days;
    ast_param_list_h1[15] = pbl_esc4_over_hrs;
    ast_param_list_h1[16] = pbl_esc5_ind;
    nint rt_context1 = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
    string[] lst_sql2 = new string[5];
    // Keyed by service, request, the chosen function code and assign code. The column order here
    // must match the slot order and the type hints below.
    lst_sql2[0] = "select if_over_days,if_over_hrs,if_under_days,if_under_hrs,escalation_ind,esc2_over_days,esc2_over_hrs,   esc2_esc_ind,esc3_over_days,esc3_over_hrs,esc3_esc_ind,esc4_over_days,esc4_over_hrs,esc4_esc_ind,   esc5_over_days,esc5_over_hrs,esc5_esc_ind     from sr_actn_reqd_code    where service_code = ";
    lst_sql2[1] = "    and request_code = ";
    lst_sql2[2] = "    and function_code = ";
    lst_sql2[3] = "    and assign_code = ";
    lst_sql2[4] = " ";
    string[] strings1 = lst_sql2;
    IPBValue[] ipbValueArray5 = new IPBValue[4];
    ipbValueArray5[0] = pbl_service;
    ipbValueArray5[1] = pbl_request;
    ipbValueArray5[2] = pbl_function;
    ipbValueArray5[3] = pbl_assigns;
    DBStatement dbstatement1 = new DBStatement(strings1, ipbValueArray5);
    DBOutputVarInfo[] dboutputVarInfoArray1 = new DBOutputVarInfo[17];
    dboutputVarInfoArray1[0] = new DBOutputVarInfo(false);
    dboutputVarInfoArray1[1] = new DBOutputVarInfo(false);
    dboutputVarInfoArray1[2] = new DBOutputVarInfo(false);
    dboutputVarInfoArray1[3] = new DBOutputVarInfo(false);
    dboutputVarInfoArray1[4] = new DBOutputVarInfo(false);
    dboutputVarInfoArray1[5] = new DBOutputVarInfo(false);
    dboutputVarInfoArray1[6] = new DBOutputVarInfo(false);
    dboutputVarInfoArray1[7] = new DBOutputVarInfo(false);
    dboutputVarInfoArray1[8] = new DBOutputVarInfo(false);
    dboutputVarInfoArray1[9] = new DBOutputVarInfo(false);
    dboutputVarInfoArray1[10] = new DBOutputVarInfo(false);
    dboutputVarInfoArray1[11] = new DBOutputVarInfo(false);
    dboutputVarInfoArray1[12] = new DBOutputVarInfo(false);
    dboutputVarInfoArray1[13] = new DBOutputVarInfo(false);
    dboutputVarInfoArray1[14] = new DBOutputVarInfo(false);
    dboutputVarInfoArray1[15] = new DBOutputVarInfo(false);
    dboutputVarInfoArray1[16] = new DBOutputVarInfo(false);
    DBStatement dbstatement2 = new DBStatement(dbstatement1, dboutputVarInfoArray1);
    IPBValue[] ipbValueArray6 = new IPBValue[4];
    ipbValueArray6[0] = pbl_service;
    ipbValueArray6[1] = pbl_request;
    ipbValueArray6[2] = pbl_function;
    ipbValueArray6[3] = pbl_assigns;
    IPBValue[] ipbValueArray7 = ipbValueArray6;
    IPBValue[] ipbValueArray8 = ast_param_list_h1;
    // One type hint per output column in the same order: offsets are Int and indicators are
    // String. Changing the select list means changing the SQL, slots, output info and hints
    // together.
    PBDataType[] type_hints1 = new PBDataType[17];
    type_hints1[0] = PBDataType.Int;
    type_hints1[1] = PBDataType.Int;
    type_hints1[2] = PBDataType.Int;
    type_hints1[3] = PBDataType.Int;
    type_hints1[4] = PBDataType.String;
    type_hints1[5] = PBDataType.Int;
    type_hints1[6] = PBDataType.Int;
    type_hints1[7] = PBDataType.String;
    type_hints1[8] = PBDataType.Int;
    type_hints1[9] = PBDataType.Int;
    type_hints1[10] = PBDataType.String;
    type_hints1[11] = PBDataType.Int;
    type_hints1[12] = PBDataType.Int;
    type_hints1[13] = PBDataType.String;
    type_hints1[14] = PBDataType.Int;
    type_hints1[15] = PBDataType.Int;
    type_hints1[16] = PBDataType.String;
    // Fills ast_param_list_h1; the values reach the named locals only through the copies that
    // follow.
    PBSQL.Select(rt_context1, dbstatement2, ipbValueArray7, ipbValueArray8, type_hints1, c__traveller.GetCurrentApplication().sqlca);
    pbl_if_over_days = (PBInt) ast_param_list_h1[0];
    pbl_if_over_hrs = (PBInt) ast_param_list_h1[1];
    pbl_if_under_days = (PBInt) ast_param_list_h1[2];
    pbl_if_under_hrs = (PBInt) ast_param_list_h1[3];
    pbl_esc_ind = (PBString) ast_param_list_h1[4];
    pbl_esc_over_days = (PBInt) ast_param_list_h1[5];
    pbl_esc_over_hrs = (PBInt) ast_param_list_h1[6];
    pbl_esc2_ind = (PBString) ast_param_list_h1[7];
    pbl_esc2_over_days = (PBInt) ast_param_list_h1[8];
    pbl_esc2_over_hrs = (PBInt) ast_param_list_h1[9];
    pbl_esc3_ind = (PBString) ast_param_list_h1[10];
    pbl_esc3_over_days = (PBInt) ast_param_list_h1[11];
    pbl_esc3_over_hrs = (PBInt) ast_param_list_h1[12];
    pbl_esc4_ind = (PBString) ast_param_list_h1[13];
    pbl_esc4_over_days = (PBInt) ast_param_list_h1[14];
    pbl_esc4_over_hrs = (PBInt) ast_param_list_h1[15];
    pbl_esc5_ind = (PBString) ast_param_list_h1[16];
    pbl_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
    // A non-zero SQLCode leads to a second select with the same statement text and the same four
    // keys, and its results replace the first set.
    if (pbl_rc != new PBInt(0))
    {
      IPBValue[] ast_param_list_h2 = new IPBValue[17];
      ast_param_list_h2[0] = pbl_if_over_days;
      ast_param_list_h2[1] = pbl_if_over_hrs;
      ast_param_list_h2[2] = pbl_if_under_days;
      ast_param_list_h2[3] = pbl_if_under_hrs;
      ast_param_list_h2[4] = pbl_esc_ind;
      ast_param_list_h2[5] = pbl_esc_over_days;
      ast_param_list_h2[6] = pbl_esc_over_hrs;
      ast_param_list_h2[7] = pbl_esc2_ind;
      ast_param_list_h2[8] = pbl_esc2_over_days;
      ast_param_list_h2[9] = pbl_esc2_over_hrs;
      ast_param_list_h2[10] = pbl_esc3_ind;
      ast_param_list_h2[11] = pbl_esc3_over_days;
      ast_param_list_h2[12] = pbl_esc3_over_hrs;
      ast_param_list_h2[13] = pbl_esc4_ind;
      ast_param_list_h2[14] = pbl_esc4_over_days;
      ast_param_list_h2[15] = pbl_esc4_over_hrs;
      ast_param_list_h2[16] = pbl_esc5_ind;
      nint rt_context2 = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
      string[] lst_sql3 = new string[5];
      lst_sql3[0] = "select if_over_days,if_over_hrs,if_under_days,if_under_hrs,escalation_ind,esc2_over_days,esc2_over_hrs,   esc2_esc_ind,esc3_over_days,esc3_over_hrs,esc3_esc_ind,esc4_over_days,esc4_over_hrs,esc4_esc_ind,   esc5_over_days,esc5_over_hrs,esc5_esc_ind     from sr_actn_reqd_code    where service_code = ";
      lst_sql3[1] = "    and request_code = ";
      lst_sql3[2] = "    and function_code = ";
      lst_sql3[3] = "    and assign_code = ";
      lst_sql3[4] = " ";
      string[] strings2 = lst_sql3;
      IPBValue[] ipbValueArray9 = new IPBValue[4];
      ipbValueArray9[0] = pbl_service;
      ipbValueArray9[1] = pbl_request;
      ipbValueArray9[2] = pbl_function;
      ipbValueArray9[3] = pbl_assigns;
      DBStatement dbstatement3 = new DBStatement(strings2, ipbValueArray9);
      DBOutputVarInfo[] dboutputVarInfoArray2 = new DBOutputVarInfo[17];
      dboutputVarInfoArray2[0] = new DBOutputVarInfo(false);
      dboutputVarInfoArray2[1] = new DBOutputVarInfo(false);
      dboutputVarInfoArray2[2] = new DBOutputVarInfo(false);
      dboutputVarInfoArray2[3] = new DBOutputVarInfo(false);
      dboutputVarInfoArray2[4] = new DBOutputVarInfo(false);
      dboutputVarInfoArray2[5] = new DBOutputVarInfo(false);
      dboutputVarInfoArray2[6] = new DBOutputVarInfo(false);
      dboutputVarInfoArray2[7] = new DBOutputVarInfo(false);
      dboutputVarInfoArray2[8] = new DBOutputVarInfo(false);
      dboutputVarInfoArray2[9] = new DBOutputVarInfo(false);
      dboutputVarInfoArray2[10] = new DBOutputVarInfo(false);
      dboutputVarInfoArray2[11] = new DBOutputVarInfo(false);
      dboutputVarInfoArray2[12] = new DBOutputVarInfo(false);
      dboutputVarInfoArray2[13] = new DBOutputVarInfo(false);
      dboutputVarInfoArray2[14] = new DBOutputVarInfo(false);
      dboutputVarInfoArray2[15] = new DBOutputVarInfo(false);
      dboutputVarInfoArray2[16] = new DBOutputVarInfo(false);
      DBStatement dbstatement4 = new DBStatement(dbstatement3, dboutputVarInfoArray2);
      IPBValue[] ipbValueArray10 = new IPBValue[4];
      ipbValueArray10[0] = pbl_service;
      ipbValueArray10[1] = pbl_request;
      ipbValueArray10[2] = pbl_function;
      ipbValueArray10[3] = pbl_assigns;
      IPBValue[] ipbValueArray11 = ipbValueArray10;
      IPBValue[] ipbValueArray12 = ast_param_list_h2;
      PBDataType[] type_hints2 = new PBDataType[17];
      type_hints2[0] = PBDataType.Int;
      type_hints2[1] = PBDataType.Int;
      type_hints2[2] = PBDataType.Int;
      type_hints2[3] = PBDataType.Int;
      type_hints2[4] = PBDataType.String;
      type_hints2[5] = PBDataType.Int;
      type_hints2[6] = PBDataType.Int;
      type_hints2[7] = PBDataType.String;
      type_hints2[8] = PBDataType.Int;
      type_hints2[9] = PBDataType.Int;
      type_hints2[10] = PBDataType.String;
      type_hints2[11] = PBDataType.Int;
      type_hints2[12] = PBDataType.Int;
      type_hints2[13] = PBDataType.String;
      type_hints2[14] = PBDataType.Int;
      type_hints2[15] = PBDataType.Int;
      type_hints2[16] = PBDataType.String;
      PBSQL.Select(rt_context2, dbstatement4, ipbValueArray11, ipbValueArray12, type_hints2, c__traveller.GetCurrentApplication().sqlca);
      pbl_if_over_days = (PBInt) ast_param_list_h2[0];
      pbl_if_over_hrs = (PBInt) ast_param_list_h2[1];
      pbl_if_under_days = (PBInt) ast_param_list_h2[2];
      pbl_if_under_hrs = (PBInt) ast_param_list_h2[3];
      pbl_esc_ind = (PBString) ast_param_list_h2[4];
      pbl_esc_over_days = (PBInt) ast_param_list_h2[5];
      pbl_esc_over_hrs = (PBInt) ast_param_list_h2[6];
      pbl_esc2_ind = (PBString) ast_param_list_h2[7];
      pbl_esc2_over_days = (PBInt) ast_param_list_h2[8];
      pbl_esc2_over_hrs = (PBInt) ast_param_list_h2[9];
      pbl_esc3_ind = (PBString) ast_param_list_h2[10];
      pbl_esc3_over_days = (PBInt) ast_param_list_h2[11];
      pbl_esc3_over_hrs = (PBInt) ast_param_list_h2[12];
      pbl_esc4_ind = (PBString) ast_param_list_h2[13];
      pbl_esc4_over_days = (PBInt) ast_param_list_h2[14];
      pbl_esc4_over_hrs = (PBInt) ast_param_list_h2[15];
      pbl_esc5_ind = (PBString) ast_param_list_h2[16];
      pbl_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
      // If the second select also fails, the user is shown the four keys in a message. The
      // function still carries on and writes timers with whatever values the slots then hold.
      if (pbl_rc != new PBInt(0))
        Sybase.PowerBuilder.PBSystemFunctions.MessageBox(new PBString("System Setup Problem!"), new PBString("Action required missing for ") + pbl_service + new PBString("/") + pbl_request + new PBString("/") + pbl_function + new PBString("/") + pbl_assigns + new PBString(" Call your system administrator!"), new PBIconValue(PBIcon.Information));
    }
    // The due entry pairs a_due_date and a_due_time as two separate datetimes, is typed "T" and
    // has no offset applied.
    pbl_due_datetime = pbl_due_date;
    pbl_exp_datetime = pbl_due_time;
    pbl_esc_type = new PBString("T");
    // pbl_due_datetime is passed by ref, but it is assigned again before every later write, so any
    // change made by the writer does not carry over.
    c__f_rs_write_timer_entry.f_rs_write_timer_entry(ref pbl_due_datetime, pbl_exp_datetime, pbl_req_id, pbl_act_id, pbl_esc_type, new PBString(""));
    // For each level, null offsets become 0 and a null or empty indicator becomes "N", which the
    // loop treats as inactive.
    if (PBSystemFunctions.IsNull((PBAny) pbl_if_over_days))
      pbl_if_over_days = new PBInt(0);
    if (PBSystemFunctions.IsNull((PBAny) pbl_if_over_hrs))
      pbl_if_over_hrs = new PBInt(0);
    if (PBSystemFunctions.IsNull((PBAny) pbl_esc_ind) | pbl_esc_ind == new PBString(""))
      pbl_esc_ind = new PBString("N");
    // Level 1 takes the if_over_* offsets and escalation_ind and is tagged esc_type "O". Levels 2
    // to 5 follow with types "2" to "5".
    c__s_actionreq_esc s_actionreqEsc1 = (c__s_actionreq_esc) ((PBArray) esc_act)[esc_act.Extend((int) new PBInt(1))];
    s_actionreqEsc1.over_days = pbl_if_over_days;
    s_actionreqEsc1.over_hrs = pbl_if_over_hrs;
    s_actionreqEsc1.esc_ind = pbl_esc_ind;
    s_actionreqEsc1.esc_type = new PBString("O");
    if (PBSystemFunctions.IsNull((PBAny) pbl_esc_over_days))
      pbl_esc_over_days = new PBInt(0);
    if (PBSystemFunctions.IsNull((PBAny) pbl_esc_over_hrs))
      pbl_esc_over_hrs = new PBInt(0);
    if (PBSystemFunctions.IsNull((PBAny) pbl_esc2_ind) | pbl_esc2_ind == new PBString(""))
      pbl_esc2_ind = new PBString("N");
    // Level 2 takes the esc2_over_* columns, held in pbl_esc_over_*, with esc2_esc_ind.
    c__s_actionreq_esc s_actionreqEsc2 = (c__s_actionreq_esc) ((PBArray) esc_act)[esc_act.Extend((int) new PBInt(2))];
    s_actionreqEsc2.over_days = pbl_esc_over_days;
    s_actionreqEsc2.over_hrs = pbl_esc_over_hrs;
    s_actionreqEsc2.esc_ind = pbl_esc2_ind;
    s_actionreqEsc2.esc_type = new PBString("2");
    if (PBSystemFunctions.IsNull((PBAny) pbl_esc2_over_days))
      pbl_esc2_over_days = new PBInt(0);
    if (PBSystemFunctions.IsNull((PBAny) pbl_esc2_over_hrs))
      pbl_esc2_over_hrs = new PBInt(0);
    if (PBSystemFunctions.IsNull((PBAny) pbl_esc3_ind) | pbl_esc3_ind == new PBString(""))
      pbl_esc3_ind = new PBString("N");
    // Level 3 takes the esc3_over_* columns, held in pbl_esc2_over_*, with esc3_esc_ind.
    c__s_actionreq_esc s_actionreqEsc3 = (c__s_actionreq_esc) ((PBArray) esc_act)[esc_act.Extend((int) new PBInt(3))];
    s_actionreqEsc3.over_days = pbl_esc2_over_days;
    s_actionreqEsc3.over_hrs = pbl_esc2_over_hrs;
    s_actionreqEsc3.esc_ind = pbl_esc3_ind;
    s_actionreqEsc3.esc_type = new PBString("3");
    if (PBSystemFunctions.IsNull((PBAny) pbl_esc3_over_days))
      pbl_esc3_over_days = new PBInt(0);
    if (PBSystemFunctions.IsNull((PBAny) pbl_esc3_over_hrs))
      pbl_esc3_over_hrs = new PBInt(0);
    if (PBSystemFunctions.IsNull((PBAny) pbl_esc4_ind) | pbl_esc4_ind == new PBString(""))
      pbl_esc4_ind = new PBString("N");
    // Level 4 takes the esc4_over_* columns, held in pbl_esc3_over_*, with esc4_esc_ind.
    c__s_actionreq_esc s_actionreqEsc4 = (c__s_actionreq_esc) ((PBArray) esc_act)[esc_act.Extend((int) new PBInt(4))];
    s_actionreqEsc4.over_days = pbl_esc3_over_days;
    s_actionreqEsc4.over_hrs = pbl_esc3_over_hrs;
    s_actionreqEsc4.esc_ind = pbl_esc4_ind;
    s_actionreqEsc4.esc_type = new PBString("4");
    if (PBSystemFunctions.IsNull((PBAny) pbl_esc4_over_days))
      pbl_esc4_over_days = new PBInt(0);
    if (PBSystemFunctions.IsNull((PBAny) pbl_esc4_over_hrs))
      pbl_esc4_over_hrs = new PBInt(0);
    if (PBSystemFunctions.IsNull((PBAny) pbl_esc5_ind) | pbl_esc5_ind == new PBString(""))
      pbl_esc5_ind = new PBString("N");
    // Level 5 takes the esc5_over_* columns, held in pbl_esc4_over_*, with esc5_esc_ind.
    c__s_actionreq_esc s_actionreqEsc5 = (c__s_actionreq_esc) ((PBArray) esc_act)[esc_act.Extend((int) new PBInt(5))];
    s_actionreqEsc5.over_days = pbl_esc4_over_days;
    s_actionreqEsc5.over_hrs = pbl_esc4_over_hrs;
    s_actionreqEsc5.esc_ind = pbl_esc5_ind;
    s_actionreqEsc5.esc_type = new PBString("5");
    pbl_z = new PBInt(1);
    // Walks the levels in order. A level whose indicator is "N" writes nothing and adds nothing to
    // the totals, so later levels are offset only by the active ones. Any other indicator value,
    // not only "Y", counts as active.
    for (; pbl_z <= (PBInt) PBSystemFunctions.UpperBound((PBAny) esc_act); ++pbl_z)
    {
      if (!(((c__s_actionreq_esc) ((PBArray) esc_act)[(PBLong) pbl_z]).esc_ind == new PBString("N")))
      {
        // Offsets add up across levels. Example: level 1 at 0 days 4 hours and level 2 at 1 day 2
        // hours, both active, put level 2's timer 1 day 6 hours after the due point.
        pbl_tot_ovr_days += ((c__s_actionreq_esc) ((PBArray) esc_act)[(PBLong) pbl_z]).over_days;
        pbl_tot_ovr_hrs += ((c__s_actionreq_esc) ((PBArray) esc_act)[(PBLong) pbl_z]).over_hrs;
        // Hours above 24 are folded into days so that the hour addition below needs at most one
        // wrap; exactly 24 is left alone and is wrapped there. Example: 30 hours gives Int(1.25) =
        // 1 extra day and 30 - 24 = 6 hours.
        if (pbl_tot_ovr_hrs > (PBLong) new PBInt(24))
        {
          PBInt pbl_hrs = PBSystemFunctions.Int((PBDouble) pbl_tot_ovr_hrs / (PBDouble) new PBInt(24));
          PBInt pbl_hours = (PBInt) (pbl_tot_ovr_hrs - (PBLong) pbl_hrs * (PBLong) new PBInt(24));
          // If the remainder comes out negative, one day is taken back and the hours are worked
          // out again, keeping them at zero or above.
          if (pbl_hours < (PBLong) new PBInt(0))
          {
            --pbl_hrs;
            pbl_hours = (PBInt) (pbl_tot_ovr_hrs - (PBLong) pbl_hrs * (PBLong) new PBInt(24));
          }
          pbl_tot_ovr_days += pbl_hrs;
          pbl_tot_ovr_hrs = pbl_hours;
        }
        // Each level starts again from the original due time, not from the previous level's
        // result.
        pbl_dseconds = PBSystemFunctions.Time((PBAny) pbl_due_time);
        PBInt pbl_wrap_days = new PBInt(0);
        if (pbl_tot_ovr_hrs == new PBInt(0))
        {
          pbl_dtime = pbl_dseconds;
        }
        else
        {
          PBInt pbl_hh = PBSystemFunctions.Hour(pbl_dseconds);
          PBInt pbl_mm = PBSystemFunctions.Minute(pbl_dseconds);
          PBInt pbl_ss = PBSystemFunctions.Second(pbl_dseconds);
          // Minutes and seconds are kept and only the hour moves. Example: due at 22:15:00 with 3
          // total hours gives hh 25, which wraps to 01:15:00 plus one day.
          pbl_hh += pbl_tot_ovr_hrs;
          // The wrap adds a day to this level only; the running offsets stay as they are for the
          // later levels.
          if (pbl_hh > (PBLong) new PBInt(23))
          {
            pbl_wrap_days = new PBInt(1);
            pbl_hh = (PBInt) (pbl_hh - (PBLong) new PBInt(24));
          }
          pbl_dtime = PBSystemFunctions.Time(pbl_hh, pbl_mm, pbl_ss);
        }
        // The date moves by the running days plus any wrap, and RelativeDate is skipped when that
        // sum is 0.
        pbl_ddate = PBSystemFunctions.Date((PBAny) pbl_due_date);
        if ((PBInt) (pbl_tot_ovr_days + pbl_wrap_days) == new PBInt(0))
        {
          pbl_ddays = pbl_ddate;
        }
        else
        {
          pbl_ddays = PBSystemFunctions.RelativeDate(pbl_ddate, (PBInt) (pbl_tot_ovr_days + pbl_wrap_days));
        }
        // The due value is the shifted date at midnight, and the expiry value joins that date with
        // the shifted time. Both go to the writer with this level's esc_type.
        pbl_due_datetime = PBSystemFunctions.DateTime((PBAny) pbl_ddays);
        pbl_exp_datetime = PBSystemFunctions.DateTime(pbl_ddays, pbl_dtime);
        pbl_esc_type = ((c__s_actionreq_esc) ((PBArray) esc_act)[(PBLong) pbl_z]).esc_type;
        c__f_rs_write_timer_entry.f_rs_write_timer_entry(ref pbl_due_datetime, pbl_exp_datetime, pbl_req_id, pbl_act_id, pbl_esc_type, new PBString(""));
      }
    }
    // The early entry is written only when at least one under-offset is non-null and non-zero;
    // otherwise the function ends here.
    if ((PBSystemFunctions.IsNull((PBAny) pbl_if_under_days) | pbl_if_under_days == new PBInt(0)) & (PBSystemFunctions.IsNull((PBAny) pbl_if_under_hrs) | pbl_if_under_hrs == new PBInt(0)))
      return;
    pbl_ddate = PBSystemFunctions.Date((PBAny) pbl_due_date);
    if (PBSystemFunctions.IsNull((PBAny) pbl_if_under_days) | pbl_if_under_days == new PBInt(0))
    {
      pbl_ddays = pbl_ddate;
    }
    else
    {
      // Moves the date back by if_under_days; a null or 0 value leaves it as the due date.
      pbl_ddays = PBSystemFunctions.RelativeDate(pbl_ddate, -pbl_if_under_days);
    }
    pbl_dseconds = PBSystemFunctions.Time((PBAny) pbl_due_time);
    if (PBSystemFunctions.IsNull((PBAny) pbl_if_under_hrs) | pbl_if_under_hrs == new PBInt(0))
    {
      pbl_dtime = pbl_dseconds;
    }
    else
    {
      PBInt pbl_hh = PBSystemFunctions.Hour(pbl_dseconds);
      PBInt pbl_mm = PBSystemFunctions.Minute(pbl_dseconds);
      PBInt pbl_ss = PBSystemFunctions.Second(pbl_dseconds);
      // Takes the under-hours off the due hour, and a negative result borrows one day. Example:
      // due at 03:30:00 with 5 under-hours gives -2, which becomes 22:30:00 on the day before.
      PBInt pbl_hours = (PBInt) (pbl_hh - pbl_if_under_hrs);
      if (pbl_hours < (PBLong) new PBInt(0))
      {
        pbl_hours += new PBInt(24);
        pbl_ddays = PBSystemFunctions.RelativeDate(pbl_ddays, new PBInt(-1));
      }
      // The time is rebuilt from an "h:m:s" string, while the escalation path passes three numbers
      // to Time.
      pbl_dtime = PBSystemFunctions.Time(PBSystemFunctions.String((PBAny) pbl_hours) + new PBString(":") + PBSystemFunctions.String((PBAny) pbl_mm) + new PBString(":") + PBSystemFunctions.String((PBAny) pbl_ss));
    }
    pbl_due_datetime = PBSystemFunctions.DateTime((PBAny) pbl_ddays);
    pbl_exp_datetime = PBSystemFunctions.DateTime(pbl_ddays, pbl_dtime);
    // Tagged "U" and written with the same request and action ids, after all the escalation
    // entries.
    pbl_esc_type = new PBString("U");
    c__f_rs_write_timer_entry.f_rs_write_timer_entry(ref pbl_due_datetime, pbl_exp_datetime, pbl_req_id, pbl_act_id, pbl_esc_type, new PBString(""));
  }
}
