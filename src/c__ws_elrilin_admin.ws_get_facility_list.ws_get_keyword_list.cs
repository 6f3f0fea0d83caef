/*
 * Two web-service methods check the caller's credentials with f_check_login. On failure they copy
 * the login's status and message onto the result object. On success they run a cursor query and
 * append each fetched row, as a clone of one reused detail object, to the result's array. The
 * facility method lists active facilities with their type description. The keyword method first
 * resolves the user's security group and its data group, then lists distinct keywords for that
 * data group. Both finish by stopping the transaction unless the login message contains
 * "database".
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_elrilin_admin : PBNonVisualObject {

    /// <summary>
    /// Returns a c__facility_list whose facility_det array holds one entry per active facility,
    /// ordered by name, or whose ws_status and ws_message carry the login failure instead.
    /// </summary>
    [PBFunctionAttribute("ws_get_facility_list", PBModifier.PUBLIC, PBFunctionType.INSTANCE)]
    public virtual c__facility_list ws_get_facility_list(PBString user_id, PBString password) {

      // msg_int and l_message hold the login outcome; they reach the result only on the failure
      // branch, but l_message also decides whether the database is stopped at the end.
      PBLong msg_int = PBLong.DefaultValue;
      PBLong count = PBLong.DefaultValue;
      PBLong found = PBLong.DefaultValue;
      PBLong l_facility_id = PBLong.DefaultValue;
      PBLong l_address_id = PBLong.DefaultValue;
      PBString l_facility_name = PBString.DefaultValue;
      PBString l_facility_type = PBString.DefaultValue;
      PBString l_message = PBString.DefaultValue;
      PBBoolean valid_user = PBBoolean.DefaultValue;

      c__facility_list work_facility_list = (c__facility_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__facility_list));
      // A single detail instance is refilled for every fetched row and passed through PBClone
      // before it is stored in the array.
      c__facility_list_det work_facility_list_det = (c__facility_list_det)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__facility_list_det));
      c__login_result work_login = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
      
      DBCursor u_curs_facility_list = null;
      

      // The instance created for work_login above is replaced here by a clone of the login
      // function's result.
      work_login = (c__login_result) PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
      valid_user = work_login.validated;
      msg_int = work_login.ws_status;
      l_message = work_login.ws_message;

      // A failed login skips the query entirely, so the returned list has an empty facility_det
      // array.
      if (valid_user == new PBBoolean(false)) {
        work_facility_list.ws_status = msg_int;
        work_facility_list.ws_message = l_message;
      }
      else {

        // Declare u_curs_facility_list cursor

        u_curs_facility_list = new DBCursor("__DBVARPrefix_c1", (new string[] {"select f.facility_id,f.address_id,f.facility_name,c.code_desc    from sr_new_facility f,sr_common_codes c    where f.facility_type = c.code_code and c.code_type = '37' and f.active_ind = 'Y'    order by facility_name "}), null, c__traveller.GetCurrentApplication().sqlca);
        if ((object)u_curs_facility_list == null) u_curs_facility_list = new DBCursor("__DBVARPrefix_c1", (new string[] {"select f.facility_id,f.address_id,f.facility_name,c.code_desc    from sr_new_facility f,sr_common_codes c    where f.facility_type = c.code_code and c.code_type = '37' and f.active_ind = 'Y'    order by facility_name "}), null, c__traveller.GetCurrentApplication().sqlca);

        // Open u_curs_facility_list

        PBSQL.Open(PBSession.CurrentSession.rtthis, u_curs_facility_list);

        // Iterate through the SQL Results

        do {

          // The array is rebuilt on each pass from the current locals. Fetch writes into it in
          // SELECT column order (facility_id, address_id, facility_name, code_desc), and the
          // values are read back by index below.
          IPBValue[] sql_result = new IPBValue[] {l_facility_id, l_address_id, l_facility_name, l_facility_type};

          // Fetch u_curs_facility_list

          PBSQL.Fetch(PBSession.CurrentSession.rtthis, u_curs_facility_list, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.LONG, PBDataType.LONG, PBDataType.STRING, PBDataType.STRING}, sql_result);

          // Load Results

          l_facility_id = (PBLong)sql_result[0];
          l_address_id = (PBLong)sql_result[1];
          l_facility_name = (PBString)sql_result[2];
          // l_facility_type receives c.code_desc, the description from sr_common_codes, not the
          // raw f.facility_type code.
          l_facility_type = (PBString)sql_result[3];
          // SQLCode 0 means a row was fetched. Any other code, whether end of data or an error,
          // adds nothing and ends the do-while, so an empty result set yields zero entries.
          if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0) {
            // count starts at the PBLong default and goes up before each Extend call. The first
            // row therefore asks for a bound of 1, the second for 2, and so on, and the slot
            // written is the index Extend returns.
            count++;
            work_facility_list_det.facility_id = l_facility_id;
            work_facility_list_det.address_id = l_address_id;
            work_facility_list_det.facility_name = l_facility_name;
            work_facility_list_det.facility_type = l_facility_type;
            ((PBArray)work_facility_list.facility_det)[((PBArray)work_facility_list.facility_det).Extend((int)count)] = PBSystemFunctions.PBClone(work_facility_list_det);
          }
          } while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != 0));

        // Close u_curs_facility_list

        PBSQL.Close(PBSession.CurrentSession.rtthis, u_curs_facility_list);
      }

      // Pos gives 0 when "database" does not occur in the message. The transaction is stopped in
      // that case, and left alone when the login message mentions the database.
      found = PBSystemFunctions.Pos(l_message, new PBString("database"));
      if (found == 0) {

        // StopDatabase

        PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
      }

      // After a successful login, ws_status and ws_message are not assigned here and keep whatever
      // c__facility_list holds by default.
      return work_facility_list;
    }

    /// <summary>
    /// Same login-then-cursor pattern as ws_get_facility_list, but the keyword list is limited to
    /// the caller's data group.
    /// </summary>
    [PBFunctionAttribute("ws_get_keyword_list", PBModifier.PUBLIC, PBFunctionType.INSTANCE)]
    public virtual c__keyword_list ws_get_keyword_list(PBString user_id, PBString password) {

      PBLong msg_int = PBLong.DefaultValue;
      PBLong count = PBLong.DefaultValue;
      PBLong found = PBLong.DefaultValue;
      PBString l_keyword = PBString.DefaultValue;
      PBString ls_security_group = PBString.DefaultValue;
      PBString ls_data_grp = PBString.DefaultValue;
      PBString l_message = PBString.DefaultValue;
      PBBoolean valid_user = PBBoolean.DefaultValue;
      PBBoolean lb_able = PBBoolean.DefaultValue;

      c__keyword_list work_keyword_list = (c__keyword_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__keyword_list));
      c__keyword_details work_keyword_list_det = (c__keyword_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__keyword_details));
      c__login_result work_login = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));

      DBCursor u_curs_keywords = null;


      // As in the facility method, the login result is cloned and its validated flag selects the
      // branch.
      work_login = (c__login_result) PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
      valid_user = work_login.validated;
      msg_int = work_login.ws_status;
      l_message = work_login.ws_message;

      if (valid_user == new PBBoolean(false)) {
        work_keyword_list.ws_status = msg_int;
        work_keyword_list.ws_message = l_message;
      }
      else {

        // Select the security group of the user

        IPBValue[] security_group_result = new IPBValue[] {ls_security_group};
        // user_id is bound into the statement, and both sides are wrapped in upper, so the lookup
        // in sr_responsible matches the user id regardless of case.
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement((new string[] {"select security_group     from sr_responsible    where upper (user_id)= upper (", ")"}), new IPBValue[] {user_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {user_id}, security_group_result, new PBDataType[] {PBDataType.STRING}, c__traveller.GetCurrentApplication().sqlca);
        ls_security_group = (PBString)security_group_result[0];

        // If the security group is set, select its data group

        if (!(PBSystemFunctions.IsNull(ls_security_group) | ls_security_group == new PBString(""))) {

          // This lookup runs only when the security group is neither null nor empty. Otherwise
          // ls_data_grp keeps PBString.DefaultValue, and that value is what the keyword cursor
          // then binds.
          IPBValue[] data_grp_result = new IPBValue[] {ls_data_grp};
          PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement((new string[] {"select wb_code     from sr_sys_funct_data    where security_group = ", "    and sys_code = 'SECURITY'    and function_code = 'DATAGRP' "}), new IPBValue[] {ls_security_group}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {ls_security_group}, data_grp_result, new PBDataType[] {PBDataType.STRING}, c__traveller.GetCurrentApplication().sqlca);
          ls_data_grp = (PBString)data_grp_result[0];
        }

        // The result of this permission check is assigned to lb_able.
        lb_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT"), new PBString("EXCLUDE"), ls_security_group);

        // Declare u_curs_keywords cursor

        u_curs_keywords = new DBCursor("__DBVARPrefix_c1", (new string[] {"SELECT DISTINCT k.key_word    FROM sr_keywords k left outer join sr_service_types s on k.service_code = s.service_code    left outer join sr_request_types r on k.service_code = r.service_code and k.request_code = r.request_code    left outer join sr_request_fncts f on k.service_code = f.service_code and k.request_code = f.request_code and k.function_code = f.function_code    left outer join sr_data_service d on k.service_code = d.service_code and k.request_code = d.request_code    where d.data_group = ", "    order by key_word "}), new IPBValue[] {ls_data_grp}, c__traveller.GetCurrentApplication().sqlca);
        if ((object)u_curs_keywords == null) u_curs_keywords = new DBCursor("__DBVARPrefix_c1", (new string[] {"SELECT DISTINCT k.key_word    FROM sr_keywords k left outer join sr_service_types s on k.service_code = s.service_code    left outer join sr_request_types r on k.service_code = r.service_code and k.request_code = r.request_code    left outer join sr_request_fncts f on k.service_code = f.service_code and k.request_code = f.request_code and k.function_code = f.function_code    left outer join sr_data_service d on k.service_code = d.service_code and k.request_code = d.request_code    where d.data_group = ", "    order by key_word "}), new IPBValue[] {ls_data_grp}, c__traveller.GetCurrentApplication().sqlca);

        // Open u_curs_keywords

        PBSQL.Open(PBSession.CurrentSession.rtthis, u_curs_keywords);

        // Iterate through the SQL Results

        do {

          // The cursor returns distinct keywords sorted by key_word. Because its WHERE tests
          // d.data_group, keywords with no matching sr_data_service row drop out despite the left
          // outer join.
          IPBValue[] sql_result = new IPBValue[] {l_keyword};

          // Fetch u_curs_keywords

          PBSQL.Fetch(PBSession.CurrentSession.rtthis, u_curs_keywords, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.STRING}, sql_result);

          // Load Results

          l_keyword = (PBString)sql_result[0];
          // Same termination rule as the facility loop: only SQLCode 0 appends a keyword, and any
          // non-zero code stops fetching.
          if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0) {
            count++;
            work_keyword_list_det.keyword = l_keyword;
            ((PBArray)work_keyword_list.keyword_det)[((PBArray)work_keyword_list.keyword_det).Extend((int)count)] = PBSystemFunctions.PBClone(work_keyword_list_det);
          }
          } while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != 0));

        // Close u_curs_keywords

        PBSQL.Close(PBSession.CurrentSession.rtthis, u_curs_keywords);
      }

      // Identical stop rule: the transaction is stopped unless the login message contains
      // "database".
      found = PBSystemFunctions.Pos(l_message, new PBString("database"));
      if (found == 0) {

        // StopDatabase

        PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
      }

      // On login failure the returned list carries only the login's status and message, with no
      // keyword entries.
      return work_keyword_list;
    }
}
