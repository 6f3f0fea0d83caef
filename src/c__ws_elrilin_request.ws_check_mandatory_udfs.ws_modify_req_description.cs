/*
 * Two web-service functions on the request service object, each starting with a credential check
 * through f_check_login and giving back the login's message when it fails. ws_check_mandatory_udfs
 * takes a list of user-defined field entries and looks up each entry's stored value in the request
 * or action UDF table. It stops with an error message at the first mandatory field whose value is
 * null or empty for the given save type. ws_modify_req_description reads the current detail text
 * and replaces it; on success it writes an audit entry and an event entry naming the caller's
 * responsible code. Both run their queries on the application's sqlca transaction.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

#pragma warning disable 109
[PBGroup("ws_elrilin_request", PBGroupType.Application, @"c:\devt\elrilin\belnenor\elrilin_request_ws.pbl", null)]
public partial class c__ws_elrilin_request : PBNonVisualObject {
  /// <summary>
  /// Returns a new list rather than the one passed in. On a failed login only status and message
  /// are set; otherwise it holds request_id, status 0, one placeholder entry and a message that is
  /// either the entry count or the mandatory-field error. For example, three entries all filled
  /// give the message "Found  3entries|".
  /// </summary>
  [PBFunction("ws_check_mandatory_udfs", PBModifier.None, PBFunctionType.Function)]
  public virtual global::c__request_udf_list ws_check_mandatory_udfs(PBString user_id, PBString password, PBLong request_id, global::c__request_udf_list a_data, PBString a_save_type) {
    PBLong f_array_elements = new PBLong();
    PBLong f_counter = new PBLong();
    PBUnboundedLongArray f_udf_numbers = new PBUnboundedLongArray();
    PBUnboundedLongArray f_udf_orders = new PBUnboundedLongArray();
    PBUnboundedLongArray f_field_sizes = new PBUnboundedLongArray();
    PBUnboundedLongArray f_action_ids = new PBUnboundedLongArray();
    PBUnboundedLongArray f_dependentids = new PBUnboundedLongArray();
    PBString ls_mandatory_ind = new PBString();
    PBString f_data_value = new PBString();
    PBString f_error = new PBString();
    PBUnboundedStringArray f_arr_housing_code = new PBUnboundedStringArray();
    PBUnboundedStringArray f_arr_divisor = new PBUnboundedStringArray();
    PBUnboundedStringArray f_au_udf_active_ind = new PBUnboundedStringArray();
    PBUnboundedStringArray f_au_udf_type = new PBUnboundedStringArray();
    PBUnboundedStringArray f_au_udf_levels = new PBUnboundedStringArray();
    PBUnboundedStringArray f_dep_op = new PBUnboundedStringArray();
    PBUnboundedStringArray f_dep_valueid = new PBUnboundedStringArray();
    PBUnboundedStringArray f_au_udf_names = new PBUnboundedStringArray();
    PBUnboundedStringArray f_au_udf_lk_type = new PBUnboundedStringArray();
    PBUnboundedStringArray f_au_udf_mandatory = new PBUnboundedStringArray();
    PBUnboundedStringArray f_au_udf_action_reqd = new PBUnboundedStringArray();
    PBUnboundedStringArray f_au_udf_action_comp = new PBUnboundedStringArray();
    PBUnboundedStringArray f_datavalues = new PBUnboundedStringArray();
    string[] f_sql;
    IPBValue[] f_args;
    IPBValue[] f_into;
    global::c__udf_details f_udf_rec = this.GetSession().CreateInstance<global::c__udf_details>();
    global::c__login_result ls_result = this.GetSession().CreateInstance<global::c__login_result>();
    global::c__request_udf_list rtn_data = this.GetSession().CreateInstance<global::c__request_udf_list>();
    global::c__request_udf_list temp = this.GetSession().CreateInstance<global::c__request_udf_list>();
    PBUnboundedArray temp_info = new PBUnboundedArray(typeof(global::c__udf_details));
    ls_result.AssignFrom((global::c__login_result)(c__f_check_login.f_check_login(user_id, password)).Clone());
    PBBoolean lb_resultvalidated = ls_result.validated;
    PBString ls_save_type = a_save_type;
    rtn_data.AssignFrom((global::c__request_udf_list) a_data.Clone());
    // A failed login returns at once with the login's own status and message, before any query
    // runs.
    if ((bool) (lb_resultvalidated == new PBBoolean(false))) {
      f_error = ls_result.ws_message;
      temp.ws_status = ls_result.ws_status;
      temp.ws_message = f_error;
      return (global::c__request_udf_list) temp.Clone();
    }

    // UpperBound of the copied entry array sets how many entries both loops visit. An empty array
    // gives 0, so neither loop runs and the message reads "Found  0entries|".
    f_array_elements = PBSystemFunctions.UpperBound((PBAny) (PBArray) rtn_data.udf_dets);
    // The count text has two spaces before the number and none after it. This text survives only
    // when no mandatory check fails, because a failure replaces f_error outright instead of
    // appending.
    f_error = f_error + new PBString(@"Found  ") + PBSystemFunctions.String((PBAny) f_array_elements) + new PBString(@"entries|");
    // for f_counter = 1 to f_array_elements
    for (f_counter = new PBLong(1); ((bool) ((f_counter <= f_array_elements))); f_counter = new PBLong((int) f_counter + (int) (new PBInt(1)))) {
      // Each entry is cloned into f_udf_rec and its fields are spread into parallel arrays at the
      // same index f_counter, so index i in every array describes entry i. Extend grows each array
      // to that index before it is written.
      f_udf_rec.AssignFrom((global::c__udf_details) ((global::c__udf_details) rtn_data.udf_dets[f_counter]).Clone());
      f_udf_numbers[f_udf_numbers.Extend((int) f_counter)] = f_udf_rec.udf_number;
      f_udf_orders[f_udf_orders.Extend((int) f_counter)] = f_udf_rec.udf_order;
      f_au_udf_names[f_au_udf_names.Extend((int) f_counter)] = f_udf_rec.udf_name;
      f_au_udf_type[f_au_udf_type.Extend((int) f_counter)] = f_udf_rec.udf_type;
      f_au_udf_lk_type[f_au_udf_lk_type.Extend((int) f_counter)] = f_udf_rec.udf_looktype;
      f_dependentids[f_dependentids.Extend((int) f_counter)] = f_udf_rec.udf_depends;
      f_dep_op[f_dep_op.Extend((int) f_counter)] = f_udf_rec.udf_op_code;
      f_dep_valueid[f_dep_valueid.Extend((int) f_counter)] = f_udf_rec.udf_dep_value;
      f_field_sizes[f_field_sizes.Extend((int) f_counter)] = f_udf_rec.udf_fld_size;
      f_au_udf_mandatory[f_au_udf_mandatory.Extend((int) f_counter)] = f_udf_rec.udf_mandatory_ind;
      f_au_udf_active_ind[f_au_udf_active_ind.Extend((int) f_counter)] = f_udf_rec.udf_active_ind;
      f_au_udf_action_reqd[f_au_udf_action_reqd.Extend((int) f_counter)] = f_udf_rec.udf_action_reqd;
      f_au_udf_action_comp[f_au_udf_action_comp.Extend((int) f_counter)] = f_udf_rec.udf_action_comp;
      f_action_ids[f_action_ids.Extend((int) f_counter)] = f_udf_rec.udf_action_id;
      f_datavalues[f_datavalues.Extend((int) f_counter)] = f_udf_rec.udf_data;
      f_au_udf_levels[f_au_udf_levels.Extend((int) f_counter)] = f_udf_rec.udf_level;
      f_arr_divisor[f_arr_divisor.Extend((int) f_counter)] = f_udf_rec.action_required;
      f_arr_housing_code[f_arr_housing_code.Extend((int) f_counter)] = f_udf_rec.action_required_code;
    }
    // for f_counter = 1 to  UpperBound (f_udf_numbers [ ])
    for (f_counter = new PBLong(1); ((bool) ((f_counter <= (f_array_elements)))); f_counter = new PBLong((int) f_counter + (int) (new PBInt(1)))) {
      // The second loop reads back from the parallel arrays by the same index; it uses only the
      // mandatory flag, action id, order, number, level and type.
      ls_mandatory_ind = (PBString) f_au_udf_mandatory[f_counter];
      f_data_value = new PBString(@"");
      // An action id of 0 reads the value from sr_req_udf keyed by request_id. Any other id reads
      // sr_act_udf keyed by that action id, with the level matched against act_level_ind instead
      // of udf_level.
      if ((bool) (((PBLong) f_action_ids[f_counter] == new PBLong(0)))) {
        // The SQL fragments interleave with f_args in order: each fragment is followed by the next
        // argument, and the trailing fragment closes the statement.
        f_sql = new string[] {
            @"select data_value     from sr_req_udf    where request_id = ",
            @" and    order_no = ",
            @" and    udf_no = ",
            @" and    udf_level = ",
            @" and    udf_type = ",
            @" " };
        f_args = new IPBValue[] { request_id, (PBLong) f_udf_orders[f_counter], (PBLong) f_udf_numbers[f_counter], (PBString) f_au_udf_levels[f_counter], (PBString) f_au_udf_type[f_counter] };
      }
      else {
        f_sql = new string[] {
            @"select data_value     from sr_act_udf    where action_id = ",
            @" and    order_no = ",
            @" and    udf_no = ",
            @" and    act_level_ind = ",
            @" and    udf_type = ",
            @" " };
        f_args = new IPBValue[] { (PBLong) f_action_ids[f_counter], (PBLong) f_udf_orders[f_counter], (PBLong) f_udf_numbers[f_counter], (PBString) f_au_udf_levels[f_counter], (PBString) f_au_udf_type[f_counter] };
      }
      f_into = new IPBValue[] { f_data_value };
      // The single selected column, data_value, is bound as a string into f_into and read back
      // from its first slot on the next line.
      PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(f_sql, f_args), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), f_args, f_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
      f_data_value = (PBString) f_into[0];
      // Save type "Input" checks only fields flagged "I", and "Final" checks only fields flagged
      // "Y". A null value or an empty string fails, so "Final" with flag "I" passes whatever is
      // stored. The first failure sets the error and break ends the loop, so later fields are
      // never looked up.
      if ((bool) ((a_save_type == new PBString("Input") & ls_mandatory_ind == new PBString("I") & (PBSystemFunctions.IsNull((PBAny) f_data_value) | f_data_value == new PBString(""))))) {
        f_error = new PBString("Failed Error - Mandatory Fields needs to be entered");
        break;
      } else {
        if ((bool) ((ls_save_type == new PBString(@"Final") & ls_mandatory_ind == new PBString(@"Y") & (PBSystemFunctions.IsNull((PBAny) f_data_value) | f_data_value == new PBString("")))))
        {
          f_error = new PBString("Failed Error - Mandatory Fields needs to be entered");
          break;
        }
      }
    }
    // Every Extend(1) below targets the same first element, so temp_info ends with a single
    // placeholder entry holding zeros, empty strings and active flag "N". None of the entries
    // passed in are returned.
    temp.request_id = request_id;
    ((temp_info)[temp_info.Extend((int) ((PBLong) new PBInt(1)))] as c__udf_details).udf_number = new PBLong(0);
    ((temp_info)[temp_info.Extend((int) ((PBLong) new PBInt(1)))] as c__udf_details).udf_order = new PBLong(0);
    ((temp_info)[temp_info.Extend((int) ((PBLong) new PBInt(1)))] as c__udf_details).udf_name = new PBString(@"");
    ((temp_info)[temp_info.Extend((int) ((PBLong) new PBInt(1)))] as c__udf_details).udf_type = new PBString(@"");
    ((temp_info)[temp_info.Extend((int) ((PBLong) new PBInt(1)))] as c__udf_details).udf_depends = new PBLong(0);
    ((temp_info)[temp_info.Extend((int) ((PBLong) new PBInt(1)))] as c__udf_details).udf_op_code = new PBString(@"");
    ((temp_info)[temp_info.Extend((int) ((PBLong) new PBInt(1)))] as c__udf_details).udf_dep_value = new PBString(@"");
    ((temp_info)[temp_info.Extend((int) ((PBLong) new PBInt(1)))] as c__udf_details).udf_fld_size = new PBLong(0);
    ((temp_info)[temp_info.Extend((int) ((PBLong) new PBInt(1)))] as c__udf_details).udf_mandatory_ind = new PBString(@"");
    ((temp_info)[temp_info.Extend((int) ((PBLong) new PBInt(1)))] as c__udf_details).udf_active_ind = new PBString(@"N");
    ((temp_info)[temp_info.Extend((int) ((PBLong) new PBInt(1)))] as c__udf_details).udf_action_reqd = new PBString(@"");
    ((temp_info)[temp_info.Extend((int) ((PBLong) new PBInt(1)))] as c__udf_details).udf_action_comp = new PBString(@"");
    ((temp_info)[temp_info.Extend((int) ((PBLong) new PBInt(1)))] as c__udf_details).udf_action_id = new PBLong(0);
    ((temp_info)[temp_info.Extend((int) ((PBLong) new PBInt(1)))] as c__udf_details).action_required = new PBString(@"");
    ((temp_info)[temp_info.Extend((int) ((PBLong) new PBInt(1)))] as c__udf_details).udf_data = new PBString(@"");
    ((temp_info)[temp_info.Extend((int) ((PBLong) new PBInt(1)))] as c__udf_details).udf_level = new PBString(@"");
    // Status is 0 whether or not a mandatory field failed, so the outcome is told only by
    // ws_message.
    temp.ws_status = new PBLong(0);
    temp.ws_message = f_error;
    temp.udf_dets.AssignFrom(temp_info);
    return (global::c__request_udf_list) temp.Clone();
  }

  /// <summary>
  /// Returns the login message on a failed login, "success" when the new detail text is stored, and
  /// otherwise the non-empty text returned by f_rs_set_detail_text.
  /// </summary>
  [PBFunction("ws_modify_req_description", PBModifier.None, PBFunctionType.Function)]
  public virtual PBString ws_modify_req_description(PBString user_id, PBString password, PBLong request_id, PBString comment_text) {
    PBString s_request = new PBString();
    PBString s_detail = new PBString();
    PBString ls_result = new PBString();
    PBString officer = new PBString();
    IPBValue[] ls_args;
    IPBValue[] ls_into;
    global::c__login_result loginresult = this.GetSession().CreateInstance<global::c__login_result>();
    global::c__st_event_ret ls_ret = this.GetSession().CreateInstance<global::c__st_event_ret>();
    loginresult.AssignFrom((global::c__login_result)(c__f_check_login.f_check_login(user_id, password)).Clone());
    PBBoolean h_validated = loginresult.validated;
    ls_result = loginresult.ws_message;
    if ((bool) (h_validated == new PBBoolean(false))) {
      return (PBString) ls_result.Clone();
    } else {
      ls_args = new IPBValue[] { user_id };
      ls_into = new IPBValue[] { officer };
      // Matches user_id case-insensitively by upper-casing both sides to find the caller's
      // responsible code. That code is used only as the officer on the event entry.
      PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
          @"select responsible_code     from sr_responsible    where upper (user_id)= upper (",
          @")" }, ls_args), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), ls_args, ls_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
      officer = (PBString) ls_into[0];
      PBString loc_officer = officer;
      s_request = PBSystemFunctions.String((PBAny) request_id);
      // The old detail text is read before the set call so the audit entry can record both the
      // previous and the new description.
      s_detail = c__f_rs_get_detail_text.f_rs_get_detail_text(request_id);
      ls_result = new PBString(@"");
      ls_result = c__f_rs_set_detail_text.f_rs_set_detail_text(request_id, comment_text);
      // An empty result from f_rs_set_detail_text counts as success. Only then are the audit and
      // event entries written; any other result is returned unchanged and nothing is logged.
      if ((bool) ((ls_result == new PBString(@"")))) {
        // The audit entry records table REQUEST, section DETAIL, field DESCRIPTION with action
        // "M", keyed by the request id as text, with the old text and then the new comment.
        c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString(@"REQUEST"), new PBString(@"DETAIL"), new PBString(@"DESCRIPTION"), new PBString(@"M"), (PBString) s_request.Clone(), (PBString) s_detail.Clone(), (PBString) comment_text.Clone());
        // The event entry is keyed by the request id converted to decimal, with class "R", type
        // "Changed" and the officer code looked up above.
        ls_ret.s_key_id.AssignFrom((PBDecimal) request_id);
        ls_ret.s_class = new PBString(@"R");
        ls_ret.s_type = new PBString(@"Changed");
        ls_ret.s_desc = new PBString(@"Basic Details Changed");
        ls_ret.s_officer = loc_officer;
        c__f_set_event_entry.f_set_event_entry(ls_ret);
        // The success text replaces the empty result, so callers see "success" rather than an
        // empty string.
        ls_result = new PBString(@"success");
      }
      return (PBString) ls_result.Clone();
    }
  }

}
#pragma warning restore 109
