/*
 * Builds the list of user-defined field descriptions for a service, request and function code
 * combination and returns it as a c__request_udf_list. It first checks the credentials through
 * c__f_check_login and returns early if they fail. It then reads active sr_serv_udf rows through
 * up to three cursors, one each for service, request and function level, choosing them by the
 * access type. Those reads are repeated once per entry of an action list to collect activity-level
 * fields. Every fetched row is appended at one shared running index across a set of parallel
 * arrays, stored activity values are filled in from sr_act_udf, and the arrays are then folded
 * into c__udf_details elements.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_elrilin_request: PBNonVisualObject {
  /// <summary>
  /// Web-service entry point. Given a user and password, a service, request and function code, and
  /// an access type, it returns the field definitions that apply. The access type decides which
  /// sr_serv_udf levels are read. "S" reads service only, "R" request only and "F" function only.
  /// "B" reads service plus request, "C" reads request plus function, and "A" (also used when the
  /// value is null or empty) reads all three. Any other letter matches no branch, so the result is
  /// the "No Defined Fields" placeholder with status -1.
  /// </summary>
  [PBFunction("ws_get_srf_udfs", PBModifier.Public, PBFunctionType.Function)]
  public virtual c__request_udf_list ws_get_srf_udfs(PBString user_id,
  PBString password,
  PBString s_code,
  PBString r_code,
  PBString f_code,
  PBString access_type) {
    
    // ll_count1 is the running row count shared by all six fetch loops, and it is also the index
    // each fetched row is written at. ll_count2 is reused as the loop index by every later loop.
    PBLong ll_count1 = PBLong.DefaultValue;
    PBLong ll_rc = PBLong.DefaultValue;
    PBLong ll_fld_len = PBLong.DefaultValue;
    PBLong ll_count2 = PBLong.DefaultValue;
    // The arrays from here down are parallel, indexed 1..ll_count1, and every fetch loop extends
    // each of them at the same index. When a new field attribute is added, every fetch loop must
    // set it, or the final assembly reads positions that hold no value for that row.
    PBUnboundedLongArray ll_order = new PBUnboundedLongArray();
    PBUnboundedLongArray ll_udf = new PBUnboundedLongArray();
    PBUnboundedLongArray ll_spare = new PBUnboundedLongArray();
    PBUnboundedLongArray ll_depends = new PBUnboundedLongArray();
    PBUnboundedLongArray ll_act_list = new PBUnboundedLongArray();
    PBUnboundedLongArray ll_act_id = new PBUnboundedLongArray();
    PBLong ll_ws_status = PBLong.DefaultValue;
    PBUnboundedLongArray ll_fld_size = new PBUnboundedLongArray();
    PBInt li_udf_no = PBInt.DefaultValue;
    PBInt li_udf_ord = PBInt.DefaultValue;
    PBInt li_dependson = PBInt.DefaultValue;
    PBString ls_act_error = PBString.DefaultValue;
    PBString ls_access = PBString.DefaultValue;
    PBString ls_s_key1 = PBString.DefaultValue;
    PBString ls_s_key2 = PBString.DefaultValue;
    PBString ls_s_key3 = PBString.DefaultValue;
    PBString ls_dis = PBString.DefaultValue;
    PBString ls_count_ind = PBString.DefaultValue;
    PBString ls_act_reqd = PBString.DefaultValue;
    PBString ls_udf_name = PBString.DefaultValue;
    PBString ls_udf_type = PBString.DefaultValue;
    PBString ls_mandatory = PBString.DefaultValue;
    PBString ls_data_value = PBString.DefaultValue;
    PBString ls_opcd = PBString.DefaultValue;
    PBString ls_oper = PBString.DefaultValue;
    PBString ls_looktype = PBString.DefaultValue;
    PBString ls_udf_reqd = PBString.DefaultValue;
    PBString ls_udf_comp = PBString.DefaultValue;
    // ls_code_desc, ls_req_nos and ll_act_list are read by the same position ll_count2 in the
    // activity loops, so they must stay aligned entry for entry.
    PBUnboundedStringArray ls_code_desc = new PBUnboundedStringArray();
    PBUnboundedStringArray ls_act_code = new PBUnboundedStringArray();
    PBUnboundedStringArray ls_mandatory_list = new PBUnboundedStringArray();
    PBUnboundedStringArray ls_type_list = new PBUnboundedStringArray();
    PBUnboundedStringArray ls_name_list = new PBUnboundedStringArray();
    PBUnboundedStringArray ls_udf_data = new PBUnboundedStringArray();
    PBUnboundedStringArray ls_level = new PBUnboundedStringArray();
    PBUnboundedStringArray ls_spare = new PBUnboundedStringArray();
    PBUnboundedStringArray ls_act_reqd_list = new PBUnboundedStringArray();
    PBUnboundedStringArray ls_opcd_list = new PBUnboundedStringArray();
    PBUnboundedStringArray ls_oper_list = new PBUnboundedStringArray();
    PBUnboundedStringArray ls_req_nos = new PBUnboundedStringArray();
    PBUnboundedStringArray ls_looktype_list = new PBUnboundedStringArray();
    PBUnboundedStringArray ls_depend = new PBUnboundedStringArray();
    PBUnboundedStringArray ls_active = new PBUnboundedStringArray();
    PBUnboundedStringArray ls_udf_reqd_list = new PBUnboundedStringArray();
    PBString ls_act_type = PBString.DefaultValue;
    PBUnboundedStringArray ls_udf_comp_list = new PBUnboundedStringArray();
    // lb_req_active records whether the function row's oride_ind was "Y"; it decides whether the
    // function code is passed as the third key when code descriptions are looked up.
    PBBoolean lb_service = PBBoolean.DefaultValue;
    PBBoolean lb_req_active = PBBoolean.DefaultValue;
    // lb_force_act is cleared by every activity-level row and is tested before the stored-value
    // lookup pass.
    PBBoolean lb_force_act = PBBoolean.DefaultValue;
    // Structures come from the current PowerBuilder session's CreateInstance, so they are built
    // the same way as other session objects. lst_objects is the value returned on every path.
    c__st_rs_code_ret lst_code = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
    c__login_result lst_login1 = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
    c__request_udf_list lst_objects = (c__request_udf_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_udf_list));
    // Typed unbounded array of c__udf_details; its elements are created on demand when an index is
    // extended and then filled field by field.
    PBUnboundedArray lst_udfs = new PBUnboundedArray(typeof( c__udf_details));
    DBCursor cursor1 = null;
    DBCursor cursor2 = null;
    DBCursor cursor3 = null;
    DBCursor cursor4 = null;
    DBCursor cursor5 = null;
    DBCursor cursor6 = null;
    // Embedded SQL passes host variables through these IPBValue arrays; after each Select or Fetch
    // the results are read back out of the array by position.
    IPBValue[] lv_select;
    IPBValue[] lv_fetch;
  
    // The login result is cloned, so later reads of lst_login1 see a private copy of what
    // f_check_login returned.
    lst_login1 = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
    lb_service = lst_login1.validated;
    ll_ws_status = lst_login1.ws_status;
    // Null key codes are turned into empty strings so that the SQL binds below compare against ""
    // rather than null, which would match no row.
    ls_s_key1 = s_code;
    if ((bool)PBSystemFunctions.IsNull(ls_s_key1)) {
      ls_s_key1 = new PBString("");
    }
    
    ls_s_key2 = r_code;
    if ((bool)PBSystemFunctions.IsNull(ls_s_key2)) {
      ls_s_key2 = new PBString("");
    }
    
    ls_s_key3 = f_code;
    if ((bool)PBSystemFunctions.IsNull(ls_s_key3)) {
      ls_s_key3 = new PBString("");
    }
    
    // Missing access type defaults to "A", the widest choice, which loads fields at every level.
    ls_access = access_type;
    if ((bool)(PBSystemFunctions.IsNull(ls_access) | ls_access == new PBString(""))) {
      ls_access = new PBString("A");
    }
    
    // Failed login returns at once, before any database work, carrying the login status and
    // message in the result.
    if ((bool)(lb_service == new PBBoolean(false))) {
      ls_act_error = lst_login1.ws_message;
      lst_objects.ws_status = ll_ws_status;
      lst_objects.ws_message = ls_act_error;
      return lst_objects;
    } 
    
    // With no function code, only the request type's count_ind is read, and no override is active.
    // With a function code, the function row supplies both oride_ind and count_ind.
    if ((bool)(PBSystemFunctions.IsNull(ls_s_key3) | ls_s_key3 == new PBString(""))) {
      lb_req_active = new PBBoolean(false);
      lv_select = new IPBValue[] { ls_count_ind };
      // Reads count_ind from sr_request_types by service and request code; SQLCA.SQLCode is not
      // tested here, so a missing row just leaves whatever the host variable holds.
      PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select count_ind     from sr_request_types    Where service_code = ", "    and request_code = ", " "}, new IPBValue[] {ls_s_key1, ls_s_key2}), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] {ls_s_key1, ls_s_key2}, lv_select, new PBDataType[] {PBDataType.@String}, c__traveller.GetCurrentApplication().sqlca);
      ls_count_ind = (PBString)lv_select[0];
    } else {
      // Two host variables are bound in column order: oride_ind goes into ls_act_reqd and
      // count_ind into ls_count_ind.
      lv_select = new IPBValue[] { ls_act_reqd, ls_count_ind };
      PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select oride_ind,count_ind     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " "}, new IPBValue[] {ls_s_key1, ls_s_key2, ls_s_key3}), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] {ls_s_key1, ls_s_key2, ls_s_key3}, lv_select, new PBDataType[] {PBDataType.@String, PBDataType.@String}, c__traveller.GetCurrentApplication().sqlca);
      ls_act_reqd = (PBString)lv_select[0];
      ls_count_ind = (PBString)lv_select[1];
      ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
      // A null override indicator counts as "N", so only an explicit "Y" turns lb_req_active on.
      if ((bool)PBSystemFunctions.IsNull(ls_act_reqd)) {
        ls_act_reqd = new PBString("N");
      }
      
      if ((bool)(ls_act_reqd == new PBString("Y"))) {
        lb_req_active = new PBBoolean(true);
      } else {
        lb_req_active = new PBBoolean(false);
      }
      
    }
    
    // count_ind is normalised to "N" when null or empty, whichever query supplied it.
    if ((bool)(PBSystemFunctions.IsNull(ls_count_ind) | ls_count_ind == new PBString(""))) {
      ls_count_ind = new PBString("N");
    }
    
    // Dash run used, repeated three times, as the display data for separator fields of type "C".
    ls_dis = new PBString("--------------------------------------------------");
    // Service-level block: selected by "A", "S" or "B". It reads rows whose request and function
    // codes are both '*ALL*'.
    if ((bool)(ls_access == new PBString("A") | ls_access == new PBString("S") | ls_access == new PBString("B"))) {
      // Cursor over active, non-activity (act_level_ind 'N') field definitions shared by the whole
      // service, in ascending order_no, which fixes the order these rows get in the output.
      cursor1 = new DBCursor("__DBVARPrefix_c1", new string[] {"   select udf_no,order_no,udf_name,udf_type,mandatory_ind,depend_on,op_code,   udf_value,look_type,field_size    from sr_serv_udf    where service_code = ", "    and request_code = '*ALL*'    and function_code = '*ALL*'    and active_ind = 'Y'    and act_level_ind = 'N'    order by order_no asc "}, new IPBValue[] { ls_s_key1 }, c__traveller.GetCurrentApplication().sqlca);
      if (cursor1 == null) {
        cursor1 = new DBCursor("__DBVARPrefix_c1", new string[] {"   select udf_no,order_no,udf_name,udf_type,mandatory_ind,depend_on,op_code,   udf_value,look_type,field_size    from sr_serv_udf    where service_code = ", "    and request_code = '*ALL*'    and function_code = '*ALL*'    and active_ind = 'Y'    and act_level_ind = 'N'    order by order_no asc "}, new IPBValue[] { ls_s_key1 }, c__traveller.GetCurrentApplication().sqlca);
      }
      
      // ll_rc is forced to 0 after opening so the fetch loop runs at least once. The loop stops on
      // the first non-zero SQLCode, 100 at end of rows or negative on an error, and a row is
      // stored only when the fetch returned 0.
      PBSQL.Open(PBSession.CurrentSession.rtthis, cursor1);
      ll_rc = new PBLong(0);
      while ((bool)(ll_rc == new PBLong(0))) {
        // Host variable order must match the ten selected columns: udf_value is fetched into
        // ls_oper, and field_size is fetched as a long into ll_fld_len.
        lv_fetch = new IPBValue[] { li_udf_no, li_udf_ord, ls_udf_name, ls_udf_type, ls_mandatory, li_dependson, ls_opcd, ls_oper, ls_looktype, ll_fld_len };
        PBSQL.Fetch(PBSession.CurrentSession.rtthis, cursor1, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] {PBDataType.@Int, PBDataType.@Int, PBDataType.@String, PBDataType.@String, PBDataType.@String, PBDataType.@Int, PBDataType.@String, PBDataType.@String, PBDataType.@String, PBDataType.@Long}, lv_fetch);
        li_udf_no = (PBInt)lv_fetch[0];
        li_udf_ord = (PBInt)lv_fetch[1];
        ls_udf_name = (PBString)lv_fetch[2];
        ls_udf_type = (PBString)lv_fetch[3];
        ls_mandatory = (PBString)lv_fetch[4];
        li_dependson = (PBInt)lv_fetch[5];
        ls_opcd = (PBString)lv_fetch[6];
        ls_oper = (PBString)lv_fetch[7];
        ls_looktype = (PBString)lv_fetch[8];
        ll_fld_len = (PBLong)lv_fetch[9];
        // SQLCode is captured right after the fetch; it both gates storing the row and ends the
        // while loop.
        ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        if ((bool)(ll_rc == new PBLong(0))) {
          ll_count1++;
          // Extend makes position ll_count1 exist before the assignment. Because ll_count1 keeps
          // growing across loops, service rows come first, then request rows, then function rows.
          ll_udf[ll_udf.Extend((int)ll_count1)] = (PBLong)li_udf_no;
          ll_order[ll_order.Extend((int)ll_count1)] = (PBLong)li_udf_ord;
          ls_type_list[ls_type_list.Extend((int)ll_count1)] = ls_udf_type;
          ls_looktype_list[ls_looktype_list.Extend((int)ll_count1)] = ls_looktype;
          ll_fld_size[ll_fld_size.Extend((int)ll_count1)] = ll_fld_len;
          // Defaults for a plain, non-activity row: spare flags "N" and 0, action id 0, empty
          // action required/completed codes, and act_reqd "N" so the stored-value pass skips it.
          ls_spare[ls_spare.Extend((int)ll_count1)] = new PBString("N");
          // Level tag "S" marks a service-wide field. The request loop writes "R", the function
          // loop "F", and the tag is later bound as act_level_ind when stored values are looked
          // up.
          ls_level[ls_level.Extend((int)ll_count1)] = new PBString("S");
          ll_spare[ll_spare.Extend((int)ll_count1)] = new PBLong(0);
          ll_act_id[ll_act_id.Extend((int)ll_count1)] = new PBLong(0);
          ls_udf_reqd_list[ls_udf_reqd_list.Extend((int)ll_count1)] = new PBString("");
          ls_udf_comp_list[ls_udf_comp_list.Extend((int)ll_count1)] = new PBString("");
          ls_act_code[ls_act_code.Extend((int)ll_count1)] = new PBString("");
          ls_act_reqd_list[ls_act_reqd_list.Extend((int)ll_count1)] = new PBString("N");
          // A null depend_on is treated as 0, meaning the field depends on nothing.
          if ((bool)PBSystemFunctions.IsNull(li_dependson)) {
            li_dependson = new PBInt(0);
          }
          
          ll_depends[ll_depends.Extend((int)ll_count1)] = (PBLong)li_dependson;
          // Fields that depend on nothing start active ("Y") and dependent fields start inactive
          // ("N"). For example, depend_on 5 gives udf_depends 5 and an active flag of "N".
          if ((bool)(li_dependson == new PBInt(0))) {
            ls_depend[ls_depend.Extend((int)ll_count1)] = new PBString("Y");
          } else {
            ls_depend[ls_depend.Extend((int)ll_count1)] = new PBString("N");
          }
          
          // Separator type "C" shows its name bare with a dash line as data. Heading type "E", for
          // example named "Notes", shows data "    ********Notes********    ". Both have their
          // active flag overwritten to "N".
          if ((bool)(ls_udf_type == new PBString("C"))) {
            ls_name_list[ls_name_list.Extend((int)ll_count1)] = ls_udf_name;
            ls_udf_data[ls_udf_data.Extend((int)ll_count1)] = ls_dis + ls_dis + ls_dis;
            ls_depend[ls_depend.Extend((int)ll_count1)] = new PBString("N");
          } else if ((bool)(ls_udf_type == new PBString("E"))) {
            ls_name_list[ls_name_list.Extend((int)ll_count1)] = ls_udf_name;
            ls_udf_data[ls_udf_data.Extend((int)ll_count1)] = new PBString("    ********") + ls_udf_name + new PBString("********    ");
            ls_depend[ls_depend.Extend((int)ll_count1)] = new PBString("N");
          } else {
            ls_name_list[ls_name_list.Extend((int)ll_count1)] = ls_udf_name + new PBString(":      ");
            ls_udf_data[ls_udf_data.Extend((int)ll_count1)] = new PBString("");
          }
          
          // An empty or null mandatory indicator becomes "N", so the client always receives a
          // value.
          if ((bool)(PBSystemFunctions.IsNull(ls_mandatory) | ls_mandatory == new PBString(""))) {
            ls_mandatory = new PBString("N");
          }
          
          ls_mandatory_list[ls_mandatory_list.Extend((int)ll_count1)] = ls_mandatory;
          ls_opcd_list[ls_opcd_list.Extend((int)ll_count1)] = ls_opcd;
          ls_oper_list[ls_oper_list.Extend((int)ll_count1)] = ls_oper;
          // Non-activity rows carry no action description; activity rows put the code description
          // here instead.
          ls_active[ls_active.Extend((int)ll_count1)] = new PBString("");
        } 
        
      }
      
      // Each cursor is closed right after its loop, so the next block can open its own cursor on
      // the same SQLCA.
      PBSQL.Close(PBSession.CurrentSession.rtthis, cursor1);
    } 
    
    // Request-level block: selected by "A", "R", "B" or "C". It reads rows for the given request
    // code with function code '*ALL*'.
    if ((bool)(ls_access == new PBString("A") | ls_access == new PBString("R") | ls_access == new PBString("B") | ls_access == new PBString("C"))) {
      // Same columns and filters as the service cursor, but keyed by both service and request
      // code.
      cursor2 = new DBCursor("__DBVARPrefix_c2", new string[] {"   select udf_no,order_no,udf_name,udf_type,mandatory_ind,depend_on,op_code,   udf_value,look_type,field_size    from sr_serv_udf    where service_code = ", "    and request_code = ", "    and function_code = '*ALL*'    and active_ind = 'Y'    and act_level_ind = 'N'    order by order_no asc "}, new IPBValue[] { ls_s_key1, ls_s_key2 }, c__traveller.GetCurrentApplication().sqlca);
      if (cursor2 == null) {
        cursor2 = new DBCursor("__DBVARPrefix_c2", new string[] {"   select udf_no,order_no,udf_name,udf_type,mandatory_ind,depend_on,op_code,   udf_value,look_type,field_size    from sr_serv_udf    where service_code = ", "    and request_code = ", "    and function_code = '*ALL*'    and active_ind = 'Y'    and act_level_ind = 'N'    order by order_no asc "}, new IPBValue[] { ls_s_key1, ls_s_key2 }, c__traveller.GetCurrentApplication().sqlca);
      }
      
      PBSQL.Open(PBSession.CurrentSession.rtthis, cursor2);
      ll_rc = new PBLong(0);
      while ((bool)(ll_rc == new PBLong(0))) {
        lv_fetch = new IPBValue[] { li_udf_no, li_udf_ord, ls_udf_name, ls_udf_type, ls_mandatory, li_dependson, ls_opcd, ls_oper, ls_looktype, ll_fld_len };
        PBSQL.Fetch(PBSession.CurrentSession.rtthis, cursor2, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] {PBDataType.@Int, PBDataType.@Int, PBDataType.@String, PBDataType.@String, PBDataType.@String, PBDataType.@Int, PBDataType.@String, PBDataType.@String, PBDataType.@String, PBDataType.@Long}, lv_fetch);
        li_udf_no = (PBInt)lv_fetch[0];
        li_udf_ord = (PBInt)lv_fetch[1];
        ls_udf_name = (PBString)lv_fetch[2];
        ls_udf_type = (PBString)lv_fetch[3];
        ls_mandatory = (PBString)lv_fetch[4];
        li_dependson = (PBInt)lv_fetch[5];
        ls_opcd = (PBString)lv_fetch[6];
        ls_oper = (PBString)lv_fetch[7];
        ls_looktype = (PBString)lv_fetch[8];
        ll_fld_len = (PBLong)lv_fetch[9];
        ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        if ((bool)(ll_rc == new PBLong(0))) {
          ll_count1++;
          ll_udf[ll_udf.Extend((int)ll_count1)] = (PBLong)li_udf_no;
          ll_order[ll_order.Extend((int)ll_count1)] = (PBLong)li_udf_ord;
          ls_type_list[ls_type_list.Extend((int)ll_count1)] = ls_udf_type;
          ls_looktype_list[ls_looktype_list.Extend((int)ll_count1)] = ls_looktype;
          ll_fld_size[ll_fld_size.Extend((int)ll_count1)] = ll_fld_len;
          ls_spare[ls_spare.Extend((int)ll_count1)] = new PBString("N");
          // Request-level rows are tagged "R"; apart from this tag and the cursor, this loop
          // stores rows exactly like the service loop.
          ls_level[ls_level.Extend((int)ll_count1)] = new PBString("R");
          ll_spare[ll_spare.Extend((int)ll_count1)] = new PBLong(0);
          ll_act_id[ll_act_id.Extend((int)ll_count1)] = new PBLong(0);
          ls_udf_reqd_list[ls_udf_reqd_list.Extend((int)ll_count1)] = new PBString("");
          ls_udf_comp_list[ls_udf_comp_list.Extend((int)ll_count1)] = new PBString("");
          ls_act_code[ls_act_code.Extend((int)ll_count1)] = new PBString("");
          ls_act_reqd_list[ls_act_reqd_list.Extend((int)ll_count1)] = new PBString("N");
          if ((bool)PBSystemFunctions.IsNull(li_dependson)) {
            li_dependson = new PBInt(0);
          }
          
          ll_depends[ll_depends.Extend((int)ll_count1)] = (PBLong)li_dependson;
          if ((bool)(li_dependson == new PBInt(0))) {
            ls_depend[ls_depend.Extend((int)ll_count1)] = new PBString("Y");
          } else {
            ls_depend[ls_depend.Extend((int)ll_count1)] = new PBString("N");
          }
          
          if ((bool)(ls_udf_type == new PBString("C"))) {
            ls_name_list[ls_name_list.Extend((int)ll_count1)] = ls_udf_name;
            ls_udf_data[ls_udf_data.Extend((int)ll_count1)] = ls_dis + ls_dis + ls_dis;
            ls_depend[ls_depend.Extend((int)ll_count1)] = new PBString("N");
          } else if ((bool)(ls_udf_type == new PBString("E"))) {
            ls_name_list[ls_name_list.Extend((int)ll_count1)] = ls_udf_name;
            ls_udf_data[ls_udf_data.Extend((int)ll_count1)] = new PBString("    ********") + ls_udf_name + new PBString("********    ");
            ls_depend[ls_depend.Extend((int)ll_count1)] = new PBString("N");
          } else {
            ls_name_list[ls_name_list.Extend((int)ll_count1)] = ls_udf_name + new PBString(":      ");
            ls_udf_data[ls_udf_data.Extend((int)ll_count1)] = new PBString("");
          }
          
          if ((bool)(ls_act_type == new PBString("E") & ls_udf_name == new PBString("Attendees"))) {
            ls_depend[ls_depend.Extend((int)ll_count1)] = new PBString("N");
          } 
          
          if ((bool)(ls_act_type == new PBString("E") & ls_udf_name == new PBString("Transport"))) {
            ls_depend[ls_depend.Extend((int)ll_count1)] = new PBString("N");
          } 
          
          // The mandatory default is applied after the depend and display logic; its order
          // relative to those steps has no effect, since they do not read it.
          if ((bool)(PBSystemFunctions.IsNull(ls_mandatory) | ls_mandatory == new PBString(""))) {
            ls_mandatory = new PBString("N");
          }
          
          ls_mandatory_list[ls_mandatory_list.Extend((int)ll_count1)] = ls_mandatory;
          ls_opcd_list[ls_opcd_list.Extend((int)ll_count1)] = ls_opcd;
          ls_oper_list[ls_oper_list.Extend((int)ll_count1)] = ls_oper;
          ls_active[ls_active.Extend((int)ll_count1)] = new PBString("");
        } 
        
      }
      
      // Request cursor closed; the row count carries on into the function block.
      PBSQL.Close(PBSession.CurrentSession.rtthis, cursor2);
    } 
    
    // Function-level block: selected by "A", "F" or "C". It needs all three keys, so with an empty
    // function code it matches only rows stored with an empty function code.
    if ((bool)(ls_access == new PBString("A") | ls_access == new PBString("F") | ls_access == new PBString("C"))) {
      // Cursor over field definitions specific to this service, request and function, again
      // non-activity rows in order_no order.
      cursor3 = new DBCursor("__DBVARPrefix_c3", new string[] {"   select udf_no,order_no,udf_name,udf_type,mandatory_ind,depend_on,op_code,   udf_value,look_type,field_size    from sr_serv_udf    where service_code = ", "    and request_code = ", "    and function_code = ", "    and active_ind = 'Y'    and act_level_ind = 'N'    order by order_no asc "}, new IPBValue[] { ls_s_key1, ls_s_key2, ls_s_key3 }, c__traveller.GetCurrentApplication().sqlca);
      if (cursor3 == null) {
        cursor3 = new DBCursor("__DBVARPrefix_c3", new string[] {"   select udf_no,order_no,udf_name,udf_type,mandatory_ind,depend_on,op_code,   udf_value,look_type,field_size    from sr_serv_udf    where service_code = ", "    and request_code = ", "    and function_code = ", "    and active_ind = 'Y'    and act_level_ind = 'N'    order by order_no asc "}, new IPBValue[] { ls_s_key1, ls_s_key2, ls_s_key3 }, c__traveller.GetCurrentApplication().sqlca);
      }
      
      PBSQL.Open(PBSession.CurrentSession.rtthis, cursor3);
      ll_rc = new PBLong(0);
      while ((bool)(ll_rc == new PBLong(0))) {
        lv_fetch = new IPBValue[] { li_udf_no, li_udf_ord, ls_udf_name, ls_udf_type, ls_mandatory, li_dependson, ls_opcd, ls_oper, ls_looktype, ll_fld_len };
        PBSQL.Fetch(PBSession.CurrentSession.rtthis, cursor3, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] {PBDataType.@Int, PBDataType.@Int, PBDataType.@String, PBDataType.@String, PBDataType.@String, PBDataType.@Int, PBDataType.@String, PBDataType.@String, PBDataType.@String, PBDataType.@Long}, lv_fetch);
        li_udf_no = (PBInt)lv_fetch[0];
        li_udf_ord = (PBInt)lv_fetch[1];
        ls_udf_name = (PBString)lv_fetch[2];
        ls_udf_type = (PBString)lv_fetch[3];
        ls_mandatory = (PBString)lv_fetch[4];
        li_dependson = (PBInt)lv_fetch[5];
        ls_opcd = (PBString)lv_fetch[6];
        ls_oper = (PBString)lv_fetch[7];
        ls_looktype = (PBString)lv_fetch[8];
        ll_fld_len = (PBLong)lv_fetch[9];
        ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        if ((bool)(ll_rc == new PBLong(0))) {
          ll_count1++;
          ll_udf[ll_udf.Extend((int)ll_count1)] = (PBLong)li_udf_no;
          ll_order[ll_order.Extend((int)ll_count1)] = (PBLong)li_udf_ord;
          ls_type_list[ls_type_list.Extend((int)ll_count1)] = ls_udf_type;
          ls_looktype_list[ls_looktype_list.Extend((int)ll_count1)] = ls_looktype;
          ll_fld_size[ll_fld_size.Extend((int)ll_count1)] = ll_fld_len;
          ls_spare[ls_spare.Extend((int)ll_count1)] = new PBString("N");
          // Function-level rows are tagged "F".
          ls_level[ls_level.Extend((int)ll_count1)] = new PBString("F");
          ll_spare[ll_spare.Extend((int)ll_count1)] = new PBLong(0);
          ll_act_id[ll_act_id.Extend((int)ll_count1)] = new PBLong(0);
          ls_udf_reqd_list[ls_udf_reqd_list.Extend((int)ll_count1)] = new PBString("");
          ls_udf_comp_list[ls_udf_comp_list.Extend((int)ll_count1)] = new PBString("");
          ls_act_code[ls_act_code.Extend((int)ll_count1)] = new PBString("");
          ls_act_reqd_list[ls_act_reqd_list.Extend((int)ll_count1)] = new PBString("N");
          if ((bool)PBSystemFunctions.IsNull(li_dependson)) {
            li_dependson = new PBInt(0);
          }
          
          ll_depends[ll_depends.Extend((int)ll_count1)] = (PBLong)li_dependson;
          if ((bool)(li_dependson == new PBInt(0))) {
            ls_depend[ls_depend.Extend((int)ll_count1)] = new PBString("Y");
          } else {
            ls_depend[ls_depend.Extend((int)ll_count1)] = new PBString("N");
          }
          
          if ((bool)(ls_udf_type == new PBString("C"))) {
            ls_name_list[ls_name_list.Extend((int)ll_count1)] = ls_udf_name;
            ls_udf_data[ls_udf_data.Extend((int)ll_count1)] = ls_dis + ls_dis + ls_dis;
            ls_depend[ls_depend.Extend((int)ll_count1)] = new PBString("N");
          } else if ((bool)(ls_udf_type == new PBString("E"))) {
            ls_name_list[ls_name_list.Extend((int)ll_count1)] = ls_udf_name;
            ls_udf_data[ls_udf_data.Extend((int)ll_count1)] = new PBString("    ********") + ls_udf_name + new PBString("********    ");
            ls_depend[ls_depend.Extend((int)ll_count1)] = new PBString("N");
          } else {
            ls_name_list[ls_name_list.Extend((int)ll_count1)] = ls_udf_name + new PBString(":      ");
            ls_udf_data[ls_udf_data.Extend((int)ll_count1)] = new PBString("");
          }
          
          if ((bool)(ls_act_type == new PBString("E") & ls_udf_name == new PBString("Attendees"))) {
            ls_depend[ls_depend.Extend((int)ll_count1)] = new PBString("N");
          } 
          
          if ((bool)(ls_act_type == new PBString("E") & ls_udf_name == new PBString("Transport"))) {
            ls_depend[ls_depend.Extend((int)ll_count1)] = new PBString("N");
          } 
          
          if ((bool)(PBSystemFunctions.IsNull(ls_mandatory) | ls_mandatory == new PBString(""))) {
            ls_mandatory = new PBString("N");
          }
          
          ls_mandatory_list[ls_mandatory_list.Extend((int)ll_count1)] = ls_mandatory;
          ls_opcd_list[ls_opcd_list.Extend((int)ll_count1)] = ls_opcd;
          ls_oper_list[ls_oper_list.Extend((int)ll_count1)] = ls_oper;
          ls_active[ls_active.Extend((int)ll_count1)] = new PBString("");
        } 
        
      }
      
      // After this close, ll_count1 holds the total number of non-activity fields collected.
      PBSQL.Close(PBSession.CurrentSession.rtthis, cursor3);
    } 
    
    // Looks up one description per entry of ls_req_nos. ls_code_desc is filled at the same
    // positions, so the activity loops can pair entry k of ll_act_list with description k and code
    // k.
    if ((bool)(PBSystemFunctions.UpperBound(ls_req_nos) > new PBLong(0))) {
      for (ll_count2 = new PBLong(1); (bool)(ll_count2 <= PBSystemFunctions.UpperBound(ls_req_nos)); ll_count2 += new PBLong(1)) {
        // Lookup parameters for c__f_rs_get_code_desc: code number 32, with the service and
        // request codes as keys one and two and the entry's own code as key four.
        lst_code.s_code_no = new PBInt(32);
        lst_code.s_key1 = ls_s_key1;
        lst_code.s_key2 = ls_s_key2;
        lst_code.s_key2 = ls_s_key2;
        // The function code is passed as key three only when the function row's override indicator
        // was "Y"; otherwise key three is empty.
        if ((bool)(lb_req_active == new PBBoolean(true))) {
          lst_code.s_key3 = ls_s_key3;
        } else {
          lst_code.s_key3 = new PBString("");
        }
        
        lst_code.s_key4 = (PBString)ls_req_nos[ll_count2];
        ls_code_desc[ls_code_desc.Extend((int)ll_count2)] = c__f_rs_get_code_desc.f_rs_get_code_desc(lst_code);
      }
      
    } 
    
    // Activity-level pass: for each entry of ll_act_list, the service, request and function
    // queries are repeated with act_level_ind 'Y', using the same access-type rules. Each cursor
    // is reopened per entry, so two entries and three matching service rows add six rows.
    for (ll_count2 = new PBLong(1); (bool)(ll_count2 <= PBSystemFunctions.UpperBound(ll_act_list)); ll_count2 += new PBLong(1)) {
      if ((bool)(ls_access == new PBString("A") | ls_access == new PBString("S") | ls_access == new PBString("B"))) {
        // Adds act_reqd_code and act_comp_code to the selected columns, so twelve host variables
        // are bound instead of ten.
        cursor4 = new DBCursor("__DBVARPrefix_c7", new string[] {"   select udf_no,order_no,udf_name,udf_type,mandatory_ind,depend_on,op_code,   udf_value,look_type,field_size,act_reqd_code,act_comp_code    from sr_serv_udf    where service_code = ", "    and request_code = '*ALL*'    and function_code = '*ALL*'    and active_ind = 'Y'    and act_level_ind = 'Y'    order by order_no asc "}, new IPBValue[] { ls_s_key1 }, c__traveller.GetCurrentApplication().sqlca);
        if (cursor4 == null) {
          cursor4 = new DBCursor("__DBVARPrefix_c7", new string[] {"   select udf_no,order_no,udf_name,udf_type,mandatory_ind,depend_on,op_code,   udf_value,look_type,field_size,act_reqd_code,act_comp_code    from sr_serv_udf    where service_code = ", "    and request_code = '*ALL*'    and function_code = '*ALL*'    and active_ind = 'Y'    and act_level_ind = 'Y'    order by order_no asc "}, new IPBValue[] { ls_s_key1 }, c__traveller.GetCurrentApplication().sqlca);
        }
        
        // ll_rc is reset to 0 for every cursor, because the previous loop left it non-zero when it
        // ended.
        PBSQL.Open(PBSession.CurrentSession.rtthis, cursor4);
        ll_rc = new PBLong(0);
        while ((bool)(ll_rc == new PBLong(0))) {
          lv_fetch = new IPBValue[] { li_udf_no, li_udf_ord, ls_udf_name, ls_udf_type, ls_mandatory, li_dependson, ls_opcd, ls_oper, ls_looktype, ll_fld_len, ls_udf_reqd, ls_udf_comp };
          PBSQL.Fetch(PBSession.CurrentSession.rtthis, cursor4, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] {PBDataType.@Int, PBDataType.@Int, PBDataType.@String, PBDataType.@String, PBDataType.@String, PBDataType.@Int, PBDataType.@String, PBDataType.@String, PBDataType.@String, PBDataType.@Long, PBDataType.@String, PBDataType.@String}, lv_fetch);
          li_udf_no = (PBInt)lv_fetch[0];
          li_udf_ord = (PBInt)lv_fetch[1];
          ls_udf_name = (PBString)lv_fetch[2];
          ls_udf_type = (PBString)lv_fetch[3];
          ls_mandatory = (PBString)lv_fetch[4];
          li_dependson = (PBInt)lv_fetch[5];
          ls_opcd = (PBString)lv_fetch[6];
          ls_oper = (PBString)lv_fetch[7];
          ls_looktype = (PBString)lv_fetch[8];
          ll_fld_len = (PBLong)lv_fetch[9];
          // The two extra columns land in ls_udf_reqd and ls_udf_comp, and nulls are turned into
          // empty strings before they are stored.
          ls_udf_reqd = (PBString)lv_fetch[10];
          ls_udf_comp = (PBString)lv_fetch[11];
          ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
          if ((bool)(ll_rc == new PBLong(0))) {
            ll_count1++;
            ll_udf[ll_udf.Extend((int)ll_count1)] = (PBLong)li_udf_no;
            ll_order[ll_order.Extend((int)ll_count1)] = (PBLong)li_udf_ord;
            ls_type_list[ls_type_list.Extend((int)ll_count1)] = ls_udf_type;
            ls_looktype_list[ls_looktype_list.Extend((int)ll_count1)] = ls_looktype;
            ll_fld_size[ll_fld_size.Extend((int)ll_count1)] = ll_fld_len;
            ls_spare[ls_spare.Extend((int)ll_count1)] = new PBString("N");
            // Service-level activity rows use the same "S" tag as non-activity service rows; they
            // are told apart by act_reqd "Y" and a non-zero action id.
            ls_level[ls_level.Extend((int)ll_count1)] = new PBString("S");
            ll_spare[ll_spare.Extend((int)ll_count1)] = new PBLong(0);
            // Marking the row "Y" is what makes the later sr_act_udf lookup consider it.
            ls_act_reqd_list[ls_act_reqd_list.Extend((int)ll_count1)] = new PBString("Y");
            // Every row from this cursor pass gets the action id of the current ll_act_list entry,
            // which later keys the stored-value lookup.
            ll_act_id[ll_act_id.Extend((int)ll_count1)] = (PBLong)ll_act_list[ll_count2];
            if ((bool)PBSystemFunctions.IsNull(li_dependson)) {
              li_dependson = new PBInt(0);
            }
            
            ll_depends[ll_depends.Extend((int)ll_count1)] = (PBLong)li_dependson;
            if ((bool)(li_dependson == new PBInt(0))) {
              ls_depend[ls_depend.Extend((int)ll_count1)] = new PBString("Y");
            } else {
              ls_depend[ls_depend.Extend((int)ll_count1)] = new PBString("N");
            }
            
            // Null action-required and action-completed codes are stored as empty strings so the
            // output fields are never null for these rows.
            if ((bool)PBSystemFunctions.IsNull(ls_udf_reqd)) {
              ls_udf_reqd = new PBString("");
            }
            
            ls_udf_reqd_list[ls_udf_reqd_list.Extend((int)ll_count1)] = ls_udf_reqd;
            if ((bool)PBSystemFunctions.IsNull(ls_udf_comp)) {
              ls_udf_comp = new PBString("");
            }
            
            ls_udf_comp_list[ls_udf_comp_list.Extend((int)ll_count1)] = ls_udf_comp;
            if ((bool)(ls_udf_type == new PBString("C"))) {
              ls_name_list[ls_name_list.Extend((int)ll_count1)] = ls_udf_name;
              ls_udf_data[ls_udf_data.Extend((int)ll_count1)] = ls_dis + ls_dis + ls_dis;
              ls_depend[ls_depend.Extend((int)ll_count1)] = new PBString("N");
            } else if ((bool)(ls_udf_type == new PBString("E"))) {
              ls_name_list[ls_name_list.Extend((int)ll_count1)] = ls_udf_name;
              ls_udf_data[ls_udf_data.Extend((int)ll_count1)] = new PBString("    ********") + ls_udf_name + new PBString("********    ");
              ls_depend[ls_depend.Extend((int)ll_count1)] = new PBString("N");
            } else {
              ls_name_list[ls_name_list.Extend((int)ll_count1)] = ls_udf_name + new PBString(":      ");
              ls_udf_data[ls_udf_data.Extend((int)ll_count1)] = new PBString("");
            }
            
            if ((bool)(PBSystemFunctions.IsNull(ls_mandatory) | ls_mandatory == new PBString(""))) {
              ls_mandatory = new PBString("N");
            }
            
            ls_mandatory_list[ls_mandatory_list.Extend((int)ll_count1)] = ls_mandatory;
            ls_opcd_list[ls_opcd_list.Extend((int)ll_count1)] = ls_opcd;
            ls_oper_list[ls_oper_list.Extend((int)ll_count1)] = ls_oper;
            // Any activity row clears lb_force_act, which lets the stored-value pass run.
            lb_force_act = new PBBoolean(false);
            // The description and code at position ll_count2 are attached, so they must exist at
            // that index, which the description lookup above fills at the same positions.
            ls_active[ls_active.Extend((int)ll_count1)] = (PBString)ls_code_desc[ll_count2];
            ls_act_code[ls_act_code.Extend((int)ll_count1)] = (PBString)ls_req_nos[ll_count2];
          } 
          
        }
        
        // Closes the service-level activity cursor before the request-level one is opened for the
        // same action.
        PBSQL.Close(PBSession.CurrentSession.rtthis, cursor4);
      } 
      
      // Request-level activity block, with the same access letters as the non-activity request
      // block.
      if ((bool)(ls_access == new PBString("A") | ls_access == new PBString("R") | ls_access == new PBString("B") | ls_access == new PBString("C"))) {
        cursor5 = new DBCursor("__DBVARPrefix_c8", new string[] {"   select udf_no,order_no,udf_name,udf_type,mandatory_ind,depend_on,op_code,   udf_value,look_type,field_size,act_reqd_code,act_comp_code    from sr_serv_udf    where service_code = ", "    and request_code = ", "    and function_code = '*ALL*'    and active_ind = 'Y'    and act_level_ind = 'Y'    order by order_no asc "}, new IPBValue[] { ls_s_key1, ls_s_key2 }, c__traveller.GetCurrentApplication().sqlca);
        if (cursor5 == null) {
          cursor5 = new DBCursor("__DBVARPrefix_c8", new string[] {"   select udf_no,order_no,udf_name,udf_type,mandatory_ind,depend_on,op_code,   udf_value,look_type,field_size,act_reqd_code,act_comp_code    from sr_serv_udf    where service_code = ", "    and request_code = ", "    and function_code = '*ALL*'    and active_ind = 'Y'    and act_level_ind = 'Y'    order by order_no asc "}, new IPBValue[] { ls_s_key1, ls_s_key2 }, c__traveller.GetCurrentApplication().sqlca);
        }
        
        PBSQL.Open(PBSession.CurrentSession.rtthis, cursor5);
        ll_rc = new PBLong(0);
        while ((bool)(ll_rc == new PBLong(0))) {
          lv_fetch = new IPBValue[] { li_udf_no, li_udf_ord, ls_udf_name, ls_udf_type, ls_mandatory, li_dependson, ls_opcd, ls_oper, ls_looktype, ll_fld_len, ls_udf_reqd, ls_udf_comp };
          PBSQL.Fetch(PBSession.CurrentSession.rtthis, cursor5, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] {PBDataType.@Int, PBDataType.@Int, PBDataType.@String, PBDataType.@String, PBDataType.@String, PBDataType.@Int, PBDataType.@String, PBDataType.@String, PBDataType.@String, PBDataType.@Long, PBDataType.@String, PBDataType.@String}, lv_fetch);
          li_udf_no = (PBInt)lv_fetch[0];
          li_udf_ord = (PBInt)lv_fetch[1];
          ls_udf_name = (PBString)lv_fetch[2];
          ls_udf_type = (PBString)lv_fetch[3];
          ls_mandatory = (PBString)lv_fetch[4];
          li_dependson = (PBInt)lv_fetch[5];
          ls_opcd = (PBString)lv_fetch[6];
          ls_oper = (PBString)lv_fetch[7];
          ls_looktype = (PBString)lv_fetch[8];
          ll_fld_len = (PBLong)lv_fetch[9];
          ls_udf_reqd = (PBString)lv_fetch[10];
          ls_udf_comp = (PBString)lv_fetch[11];
          ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
          if ((bool)(ll_rc == new PBLong(0))) {
            ll_count1++;
            ll_udf[ll_udf.Extend((int)ll_count1)] = (PBLong)li_udf_no;
            ll_order[ll_order.Extend((int)ll_count1)] = (PBLong)li_udf_ord;
            ls_type_list[ls_type_list.Extend((int)ll_count1)] = ls_udf_type;
            ls_looktype_list[ls_looktype_list.Extend((int)ll_count1)] = ls_looktype;
            ll_fld_size[ll_fld_size.Extend((int)ll_count1)] = ll_fld_len;
            ls_spare[ls_spare.Extend((int)ll_count1)] = new PBString("N");
            // Request-level activity rows are tagged "R".
            ls_level[ls_level.Extend((int)ll_count1)] = new PBString("R");
            ll_spare[ll_spare.Extend((int)ll_count1)] = new PBLong(0);
            ls_act_reqd_list[ls_act_reqd_list.Extend((int)ll_count1)] = new PBString("Y");
            // The action id again comes from the outer loop's current ll_act_list entry.
            ll_act_id[ll_act_id.Extend((int)ll_count1)] = (PBLong)ll_act_list[ll_count2];
            if ((bool)PBSystemFunctions.IsNull(li_dependson)) {
              li_dependson = new PBInt(0);
            }
            
            ll_depends[ll_depends.Extend((int)ll_count1)] = (PBLong)li_dependson;
            if ((bool)(li_dependson == new PBInt(0))) {
              ls_depend[ls_depend.Extend((int)ll_count1)] = new PBString("Y");
            } else {
              ls_depend[ls_depend.Extend((int)ll_count1)] = new PBString("N");
            }
            
            if ((bool)PBSystemFunctions.IsNull(ls_udf_reqd)) {
              ls_udf_reqd = new PBString("");
            }
            
            ls_udf_reqd_list[ls_udf_reqd_list.Extend((int)ll_count1)] = ls_udf_reqd;
            if ((bool)PBSystemFunctions.IsNull(ls_udf_comp)) {
              ls_udf_comp = new PBString("");
            }
            
            ls_udf_comp_list[ls_udf_comp_list.Extend((int)ll_count1)] = ls_udf_comp;
            if ((bool)(ls_udf_type == new PBString("C"))) {
              ls_name_list[ls_name_list.Extend((int)ll_count1)] = ls_udf_name;
              ls_udf_data[ls_udf_data.Extend((int)ll_count1)] = ls_dis + ls_dis + ls_dis;
              ls_depend[ls_depend.Extend((int)ll_count1)] = new PBString("N");
            } else if ((bool)(ls_udf_type == new PBString("E"))) {
              ls_name_list[ls_name_list.Extend((int)ll_count1)] = ls_udf_name;
              ls_udf_data[ls_udf_data.Extend((int)ll_count1)] = new PBString("    ********") + ls_udf_name + new PBString("********    ");
              ls_depend[ls_depend.Extend((int)ll_count1)] = new PBString("N");
            } else {
              ls_name_list[ls_name_list.Extend((int)ll_count1)] = ls_udf_name + new PBString(":      ");
              ls_udf_data[ls_udf_data.Extend((int)ll_count1)] = new PBString("");
            }
            
            if ((bool)(PBSystemFunctions.IsNull(ls_mandatory) | ls_mandatory == new PBString(""))) {
              ls_mandatory = new PBString("N");
            }
            
            ls_mandatory_list[ls_mandatory_list.Extend((int)ll_count1)] = ls_mandatory;
            ls_opcd_list[ls_opcd_list.Extend((int)ll_count1)] = ls_opcd;
            ls_oper_list[ls_oper_list.Extend((int)ll_count1)] = ls_oper;
            lb_force_act = new PBBoolean(false);
            ls_active[ls_active.Extend((int)ll_count1)] = (PBString)ls_code_desc[ll_count2];
            ls_act_code[ls_act_code.Extend((int)ll_count1)] = (PBString)ls_req_nos[ll_count2];
          } 
          
        }
        
        // Request-level activity cursor closed for this action.
        PBSQL.Close(PBSession.CurrentSession.rtthis, cursor5);
      } 
      
      // Function-level activity block, with the same access letters as the non-activity function
      // block and all three keys bound.
      if ((bool)(ls_access == new PBString("A") | ls_access == new PBString("F") | ls_access == new PBString("C"))) {
        cursor6 = new DBCursor("__DBVARPrefix_c9", new string[] {"   select udf_no,order_no,udf_name,udf_type,mandatory_ind,depend_on,op_code,   udf_value,look_type,field_size,act_reqd_code,act_comp_code    from sr_serv_udf    where service_code = ", "    and request_code = ", "    and function_code = ", "    and active_ind = 'Y'    and act_level_ind = 'Y'    order by order_no asc "}, new IPBValue[] { ls_s_key1, ls_s_key2, ls_s_key3 }, c__traveller.GetCurrentApplication().sqlca);
        if (cursor6 == null) {
          cursor6 = new DBCursor("__DBVARPrefix_c9", new string[] {"   select udf_no,order_no,udf_name,udf_type,mandatory_ind,depend_on,op_code,   udf_value,look_type,field_size,act_reqd_code,act_comp_code    from sr_serv_udf    where service_code = ", "    and request_code = ", "    and function_code = ", "    and active_ind = 'Y'    and act_level_ind = 'Y'    order by order_no asc "}, new IPBValue[] { ls_s_key1, ls_s_key2, ls_s_key3 }, c__traveller.GetCurrentApplication().sqlca);
        }
        
        PBSQL.Open(PBSession.CurrentSession.rtthis, cursor6);
        ll_rc = new PBLong(0);
        while ((bool)(ll_rc == new PBLong(0))) {
          lv_fetch = new IPBValue[] { li_udf_no, li_udf_ord, ls_udf_name, ls_udf_type, ls_mandatory, li_dependson, ls_opcd, ls_oper, ls_looktype, ll_fld_len, ls_udf_reqd, ls_udf_comp };
          PBSQL.Fetch(PBSession.CurrentSession.rtthis, cursor6, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] {PBDataType.@Int, PBDataType.@Int, PBDataType.@String, PBDataType.@String, PBDataType.@String, PBDataType.@Int, PBDataType.@String, PBDataType.@String, PBDataType.@String, PBDataType.@Long, PBDataType.@String, PBDataType.@String}, lv_fetch);
          li_udf_no = (PBInt)lv_fetch[0];
          li_udf_ord = (PBInt)lv_fetch[1];
          ls_udf_name = (PBString)lv_fetch[2];
          ls_udf_type = (PBString)lv_fetch[3];
          ls_mandatory = (PBString)lv_fetch[4];
          li_dependson = (PBInt)lv_fetch[5];
          ls_opcd = (PBString)lv_fetch[6];
          ls_oper = (PBString)lv_fetch[7];
          ls_looktype = (PBString)lv_fetch[8];
          ll_fld_len = (PBLong)lv_fetch[9];
          ls_udf_reqd = (PBString)lv_fetch[10];
          ls_udf_comp = (PBString)lv_fetch[11];
          ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
          if ((bool)(ll_rc == new PBLong(0))) {
            ll_count1++;
            ll_udf[ll_udf.Extend((int)ll_count1)] = (PBLong)li_udf_no;
            ll_order[ll_order.Extend((int)ll_count1)] = (PBLong)li_udf_ord;
            ls_type_list[ls_type_list.Extend((int)ll_count1)] = ls_udf_type;
            ls_looktype_list[ls_looktype_list.Extend((int)ll_count1)] = ls_looktype;
            ll_fld_size[ll_fld_size.Extend((int)ll_count1)] = ll_fld_len;
            ls_spare[ls_spare.Extend((int)ll_count1)] = new PBString("N");
            // Function-level activity rows are tagged "F".
            ls_level[ls_level.Extend((int)ll_count1)] = new PBString("F");
            ll_spare[ll_spare.Extend((int)ll_count1)] = new PBLong(0);
            ls_act_reqd_list[ls_act_reqd_list.Extend((int)ll_count1)] = new PBString("Y");
            ll_act_id[ll_act_id.Extend((int)ll_count1)] = (PBLong)ll_act_list[ll_count2];
            if ((bool)PBSystemFunctions.IsNull(li_dependson)) {
              li_dependson = new PBInt(0);
            }
            
            ll_depends[ll_depends.Extend((int)ll_count1)] = (PBLong)li_dependson;
            if ((bool)(li_dependson == new PBInt(0))) {
              ls_depend[ls_depend.Extend((int)ll_count1)] = new PBString("Y");
            } else {
              ls_depend[ls_depend.Extend((int)ll_count1)] = new PBString("N");
            }
            
            if ((bool)PBSystemFunctions.IsNull(ls_udf_reqd)) {
              ls_udf_reqd = new PBString("");
            }
            
            ls_udf_reqd_list[ls_udf_reqd_list.Extend((int)ll_count1)] = ls_udf_reqd;
            if ((bool)PBSystemFunctions.IsNull(ls_udf_comp)) {
              ls_udf_comp = new PBString("");
            }
            
            ls_udf_comp_list[ls_udf_comp_list.Extend((int)ll_count1)] = ls_udf_comp;
            if ((bool)(ls_udf_type == new PBString("C"))) {
              ls_name_list[ls_name_list.Extend((int)ll_count1)] = ls_udf_name;
              ls_udf_data[ls_udf_data.Extend((int)ll_count1)] = ls_dis + ls_dis + ls_dis;
              ls_depend[ls_depend.Extend((int)ll_count1)] = new PBString("N");
            } else if ((bool)(ls_udf_type == new PBString("E"))) {
              ls_name_list[ls_name_list.Extend((int)ll_count1)] = ls_udf_name;
              ls_udf_data[ls_udf_data.Extend((int)ll_count1)] = new PBString("    ********") + ls_udf_name + new PBString("********    ");
              ls_depend[ls_depend.Extend((int)ll_count1)] = new PBString("N");
            } else {
              ls_name_list[ls_name_list.Extend((int)ll_count1)] = ls_udf_name + new PBString(":      ");
              ls_udf_data[ls_udf_data.Extend((int)ll_count1)] = new PBString("");
            }
            
            if ((bool)(PBSystemFunctions.IsNull(ls_mandatory) | ls_mandatory == new PBString(""))) {
              ls_mandatory = new PBString("N");
            }
            
            ls_mandatory_list[ls_mandatory_list.Extend((int)ll_count1)] = ls_mandatory;
            ls_opcd_list[ls_opcd_list.Extend((int)ll_count1)] = ls_opcd;
            ls_oper_list[ls_oper_list.Extend((int)ll_count1)] = ls_oper;
            // As in the other activity loops, the flag is cleared and the action description and
            // code are attached at the outer index.
            lb_force_act = new PBBoolean(false);
            ls_active[ls_active.Extend((int)ll_count1)] = (PBString)ls_code_desc[ll_count2];
            ls_act_code[ls_act_code.Extend((int)ll_count1)] = (PBString)ls_req_nos[ll_count2];
          } 
          
        }
        
        // Function-level activity cursor closed; the outer loop then moves to the next action
        // entry.
        PBSQL.Close(PBSession.CurrentSession.rtthis, cursor6);
      } 
      
    }
    
    // Stored-value pass, run when lb_force_act is false. It walks every collected row,
    // 1..ll_count1.
    if ((bool)(lb_force_act == new PBBoolean(false))) {
      for (ll_count2 = new PBLong(1); (bool)(ll_count2 <= ll_count1); ll_count2 += new PBLong(1)) {
        // Only rows with empty display data and act_reqd "Y" are looked up, so separators,
        // headings and all non-activity rows keep their built display text.
        if ((bool)((PBString)ls_udf_data[ll_count2] == new PBString("") & (PBString)ls_act_reqd_list[ll_count2] == new PBString("Y"))) {
          lv_select = new IPBValue[] { ls_data_value };
          // Singleton select from sr_act_udf keyed by the row's action id, order number, field
          // number, level tag and field type, all read from the parallel arrays at the same index.
          PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select data_value     from sr_act_udf    where action_id = ", " and    order_no = ", " and    udf_no = ", " and    act_level_ind = ", " and    udf_type = ", " "}, new IPBValue[] {(PBLong)ll_act_id[ll_count2], (PBLong)ll_order[ll_count2], (PBLong)ll_udf[ll_count2], (PBString)ls_level[ll_count2], (PBString)ls_type_list[ll_count2]}), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] {(PBLong)ll_act_id[ll_count2], (PBLong)ll_order[ll_count2], (PBLong)ll_udf[ll_count2], (PBString)ls_level[ll_count2], (PBString)ls_type_list[ll_count2]}, lv_select, new PBDataType[] {PBDataType.@String}, c__traveller.GetCurrentApplication().sqlca);
          ls_data_value = (PBString)lv_select[0];
          // When the select fails or finds no row (SQLCode not 0), the row keeps its empty data. A
          // null stored value also becomes empty.
          if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0))) {
            if ((bool)(PBSystemFunctions.IsNull(ls_data_value) == new PBBoolean(true))) {
              ls_data_value = new PBString("");
            }
            
            // The stored value replaces the row's empty display data at the same index.
            ls_udf_data[ls_udf_data.Extend((int)ll_count2)] = ls_data_value;
          } 
          
        } 
        
      }
      
    } 
    
    // Folds the parallel arrays into one c__udf_details per row, in collection order. Note that
    // the label comes from ls_name_list (with its colon suffix), and that udf_active_ind comes
    // from the depend flag array ls_depend.
    for (ll_count2 = new PBLong(1); (bool)(ll_count2 <= ll_count1); ll_count2 += new PBLong(1)) {
      ((c__udf_details)lst_udfs[lst_udfs.Extend((int)ll_count2)]).udf_number = (PBLong)ll_udf[ll_count2];
      ((c__udf_details)lst_udfs[lst_udfs.Extend((int)ll_count2)]).udf_order = (PBLong)ll_order[ll_count2];
      ((c__udf_details)lst_udfs[lst_udfs.Extend((int)ll_count2)]).udf_name = (PBString)ls_name_list[ll_count2];
      ((c__udf_details)lst_udfs[lst_udfs.Extend((int)ll_count2)]).udf_type = (PBString)ls_type_list[ll_count2];
      ((c__udf_details)lst_udfs[lst_udfs.Extend((int)ll_count2)]).udf_depends = (PBLong)ll_depends[ll_count2];
      ((c__udf_details)lst_udfs[lst_udfs.Extend((int)ll_count2)]).udf_op_code = (PBString)ls_opcd_list[ll_count2];
      ((c__udf_details)lst_udfs[lst_udfs.Extend((int)ll_count2)]).udf_dep_value = (PBString)ls_oper_list[ll_count2];
      ((c__udf_details)lst_udfs[lst_udfs.Extend((int)ll_count2)]).udf_looktype = (PBString)ls_looktype_list[ll_count2];
      ((c__udf_details)lst_udfs[lst_udfs.Extend((int)ll_count2)]).udf_fld_size = (PBLong)ll_fld_size[ll_count2];
      ((c__udf_details)lst_udfs[lst_udfs.Extend((int)ll_count2)]).udf_mandatory_ind = (PBString)ls_mandatory_list[ll_count2];
      ((c__udf_details)lst_udfs[lst_udfs.Extend((int)ll_count2)]).udf_active_ind = (PBString)ls_depend[ll_count2];
      ((c__udf_details)lst_udfs[lst_udfs.Extend((int)ll_count2)]).udf_action_reqd = (PBString)ls_udf_reqd_list[ll_count2];
      ((c__udf_details)lst_udfs[lst_udfs.Extend((int)ll_count2)]).udf_action_comp = (PBString)ls_udf_comp_list[ll_count2];
      ((c__udf_details)lst_udfs[lst_udfs.Extend((int)ll_count2)]).udf_action_id = (PBLong)ll_act_id[ll_count2];
      ((c__udf_details)lst_udfs[lst_udfs.Extend((int)ll_count2)]).action_required = (PBString)ls_active[ll_count2];
      ((c__udf_details)lst_udfs[lst_udfs.Extend((int)ll_count2)]).udf_data = (PBString)ls_udf_data[ll_count2];
      ((c__udf_details)lst_udfs[lst_udfs.Extend((int)ll_count2)]).udf_level = (PBString)ls_level[ll_count2];
      ((c__udf_details)lst_udfs[lst_udfs.Extend((int)ll_count2)]).action_required_code = (PBString)ls_act_code[ll_count2];
    }
    
    // request_id is reported as 0 on every path that reaches this point.
    lst_objects.request_id = new PBLong(0);
    // With no rows at all, one placeholder element is created so the returned array is not empty.
    // Its numbers are 0, its strings are empty and its active flag is "N"; status -1 and "No
    // Defined Fields" tell the caller nothing matched.
    if ((bool)(ll_count1 == new PBLong(0))) {
      ((c__udf_details)lst_udfs[lst_udfs.Extend(1)]).udf_number = new PBLong(0);
      ((c__udf_details)lst_udfs[lst_udfs.Extend(1)]).udf_order = new PBLong(0);
      ((c__udf_details)lst_udfs[lst_udfs.Extend(1)]).udf_name = new PBString("");
      ((c__udf_details)lst_udfs[lst_udfs.Extend(1)]).udf_type = new PBString("");
      ((c__udf_details)lst_udfs[lst_udfs.Extend(1)]).udf_depends = new PBLong(0);
      ((c__udf_details)lst_udfs[lst_udfs.Extend(1)]).udf_op_code = new PBString("");
      ((c__udf_details)lst_udfs[lst_udfs.Extend(1)]).udf_dep_value = new PBString("");
      ((c__udf_details)lst_udfs[lst_udfs.Extend(1)]).udf_fld_size = new PBLong(0);
      ((c__udf_details)lst_udfs[lst_udfs.Extend(1)]).udf_mandatory_ind = new PBString("");
      ((c__udf_details)lst_udfs[lst_udfs.Extend(1)]).udf_active_ind = new PBString("N");
      ((c__udf_details)lst_udfs[lst_udfs.Extend(1)]).udf_action_reqd = new PBString("");
      ((c__udf_details)lst_udfs[lst_udfs.Extend(1)]).udf_action_comp = new PBString("");
      ((c__udf_details)lst_udfs[lst_udfs.Extend(1)]).udf_action_id = new PBLong(0);
      ((c__udf_details)lst_udfs[lst_udfs.Extend(1)]).action_required = new PBString("");
      ((c__udf_details)lst_udfs[lst_udfs.Extend(1)]).udf_data = new PBString("");
      ((c__udf_details)lst_udfs[lst_udfs.Extend(1)]).udf_level = new PBString("");
      // Only this empty case sets ws_status and ws_message here; when rows were found, lst_objects
      // keeps whatever status values it was created with.
      lst_objects.ws_status = new PBLong(-1);
      lst_objects.ws_message = new PBString("No Defined Fields");
    } 
    
    ((PBArray)lst_objects.udf_dets).AssignFrom((PBArray)lst_udfs);
    // The collected array has been copied into lst_objects.udf_dets by AssignFrom just above, so
    // the result carries the full field list.
    return lst_objects;
  }
}
