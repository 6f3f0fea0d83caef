/*
 * Checks the caller's login, then works out from the request setup tables whether an ad hoc
 * officer list is needed for a service, request and optional function code. If so, it reads
 * matching profile positions into the returned list. The flags the_oride_ind and the_count_only,
 * read from sr_request_fncts and sr_request_types, pick between returning an empty count-only
 * result and reading one of two cursors. The first cursor ignores function code; the second
 * matches it exactly. The result always carries ws_status and ws_message, and adhoc_count is set
 * on every path that gets past the login check.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

/// <summary>
/// powerbuilder non-visual object class
/// </summary>
public partial class c__ws_elrilin_request : PBNonVisualObject
{
  public virtual c__adhoc_officer_list ws_chk_adhoc_officer(PBString user_id, PBString password, PBString s_code, PBString r_code, PBString f_code)
  {
    // Row counter for the fetch loops; it is used as the 1-based slot that each officer is stored
    // into.
    PBLong the_array_index_1 = PBLong.DefaultValue;
    PBLong the_array_index_0 = PBLong.DefaultValue;
    PBLong position_number = PBLong.DefaultValue;
    PBLong the_status = PBLong.DefaultValue;
    // Stays at its default unless the sr_request_fncts lookup fails. It is what later separates a
    // plain empty result from the error result.
    PBLong sqlcode = PBLong.DefaultValue;
    PBString the_message = PBString.DefaultValue;
    PBString the_action_reqd = PBString.DefaultValue;
    PBString the_oride_ind = PBString.DefaultValue;
    PBString the_count_only = PBString.DefaultValue;
    PBString the_service_code = PBString.DefaultValue;
    PBString the_request_code = PBString.DefaultValue;
    PBString the_function_code = PBString.DefaultValue;
    PBString the_assign_name = PBString.DefaultValue;
    PBBoolean validated = PBBoolean.DefaultValue;
    c__adhoc_officer_list adhoc_officer_list = (c__adhoc_officer_list) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__adhoc_officer_list));
    c__adhoc_officer_det the_officer_det = (c__adhoc_officer_det) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__adhoc_officer_det));
    DBCursor the_cursor_1 = null;
    DBCursor the_cursor_2 = null;
    // Only validated, ws_status and, on failure, ws_message of the login result are used.
    c__login_result login_result = (c__login_result) PBSystemFunctions.PBClone((PBPowerObject)c__f_check_login.f_check_login(user_id, password));

    validated = login_result.validated;
    the_status = login_result.ws_status;
    the_service_code = s_code;

    // A null code is replaced with an empty string before it is bound into the SQL below. A null
    // would not compare equal in the where clauses.
    if ((bool)PBSystemFunctions.IsNull((PBAny)the_service_code))
    {
      the_service_code = new PBString("");
    }

    the_request_code = r_code;

    if ((bool)PBSystemFunctions.IsNull((PBAny)the_request_code))
    {
      the_request_code = new PBString("");
    }

    the_function_code = f_code;

    if ((bool)PBSystemFunctions.IsNull((PBAny)the_function_code))
    {
      the_function_code = new PBString("");
    }

    // On a failed login the list returns only the login status and message; adhoc_count and
    // officer_det are left as created.
    if ((bool)(validated == new PBBoolean(false)))
    {
      the_message = login_result.ws_message;
      adhoc_officer_list.ws_status = the_status;
      adhoc_officer_list.ws_message = the_message;
    }
    else
    {
      // Defaults to "N", so the sr_request_types lookup runs unless a function row explicitly sets
      // the override.
      the_action_reqd = new PBString("N");
      // A blank or single-space function code means there is no function-level setup to consult,
      // so override is forced to "N".
      if ((bool)(PBSystemFunctions.IsNull((PBAny)the_function_code) | the_function_code == new PBString("") | the_function_code == new PBString(" ")))
      {
        the_oride_ind = new PBString("N");
      }
      else
      {
        IPBValue[] argv_1 = new IPBValue[2]
        {
          the_count_only,
          the_oride_ind
        };
        
        // The text pieces go around the bound values in order: the first piece, then service code,
        // then the next piece, and so on. The trailing " " closes the statement.
        DBStatement the_statement_1 = new DBStatement(new string[4]
        {
          "select count_only,oride_ind     from sr_request_fncts    where service_code = ",
          "    and request_code = ",
          "    and function_code = ",
          " "
        }, new IPBValue[3]{ the_service_code, the_request_code, the_function_code });
        // Both output columns are written into argv_1, then copied back into the locals just
        // after.
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(the_statement_1, new DBOutputVarInfo[2]
        {
          new DBOutputVarInfo(false),
          new DBOutputVarInfo(false)
        }), new IPBValue[3]{ the_service_code, the_request_code, the_function_code }, argv_1, new PBDataType[2]{ PBDataType.STRING, PBDataType.STRING }, c__traveller.GetCurrentApplication().sqlca);
        the_count_only = (PBString) argv_1[0];
        the_oride_ind = (PBString) argv_1[1];
        
        // SQLCode 0 means a row was read. Any other code, such as not found or an error, is kept
        // in sqlcode and the flags keep their earlier values.
        if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
        {
          if ((bool)(PBSystemFunctions.IsNull((PBAny)the_oride_ind) | the_oride_ind == new PBString("")))
          {
            the_oride_ind = new PBString("N");
          }
          // For example, a function row with oride_ind "Y" sets action_reqd to "Y". That skips the
          // request-type lookup, so count_only comes from the function row and the second cursor
          // is used.
          if ((bool)(the_oride_ind == new PBString("Y")))
          {
            the_action_reqd = new PBString("Y");
          }
        }
        else
        {
          sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        }
      }
      
      // With action_reqd "N", count_only from sr_request_types overwrites any value read from
      // sr_request_fncts. This lookup's SQLCode is not checked.
      if ((bool)(the_action_reqd == new PBString("N")))
      {
        IPBValue[] argv_2 = new IPBValue[1]
        {
          the_count_only
        };
        
        DBStatement the_statement_2 = new DBStatement(new string[3]
        {
          "select count_only     from sr_request_types    where service_code = ",
          "    and request_code = ",
          " "
        }, new IPBValue[2]{ the_service_code, the_request_code });
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(the_statement_2, new DBOutputVarInfo[1]
        {
          new DBOutputVarInfo(false)
        }), new IPBValue[2]{ the_service_code, the_request_code }, argv_2, new PBDataType[1]{ PBDataType.STRING }, c__traveller.GetCurrentApplication().sqlca);
        the_count_only = (PBString) argv_2[0];
      }
      
      // A count-only request returns at once with success, an empty message, a zero count and no
      // officers.
      if ((bool)(the_count_only == new PBString("Y")))
      {
        adhoc_officer_list.ws_status = (PBLong)new PBInt(0);
        adhoc_officer_list.ws_message = new PBString("");
        adhoc_officer_list.adhoc_count = (PBLong)new PBInt(0);
        return adhoc_officer_list;
      }
      // Only an override value of exactly "N" selects the function-independent cursor; any other
      // value falls to the function-specific cursor.
      if ((bool)(the_oride_ind == new PBString("N")))
      {
        // Reads first-position rows (after_pos_no = 0) that have no function code, are not
        // fasttrack and have weekend_ind 'K'. The left join leaves assign_name null when no view
        // row matches.
        the_cursor_1 = new DBCursor("__DBVARPrefix_c1", new string[3]
        {
          "   select position_no,v.assign_name    from sr_req_profile p left outer join view_sr_actn_reqd v on p.assign_code = v.assign_code    where service_code = ",
          "    and request_code = ",
          "    and (function_code = '' or function_code = ' ' or function_code is null)   and after_pos_no = 0    and (fasttrack <> 'Y' or fasttrack is null or fasttrack = '' or fasttrack = ' ')   and weekend_ind = 'K' "
        }, new IPBValue[2]{ the_service_code, the_request_code }, c__traveller.GetCurrentApplication().sqlca);
        
        if ((object)the_cursor_1 == null)
        {
          the_cursor_1 = new DBCursor("__DBVARPrefix_c1", new string[3]
          {
            "   select position_no,v.assign_name    from sr_req_profile p left outer join view_sr_actn_reqd v on p.assign_code = v.assign_code    where service_code = ",
            "    and request_code = ",
            "    and (function_code = '' or function_code = ' ' or function_code is null)   and after_pos_no = 0    and (fasttrack <> 'Y' or fasttrack is null or fasttrack = '' or fasttrack = ' ')   and weekend_ind = 'K' "
          }, new IPBValue[2]{ the_service_code, the_request_code }, c__traveller.GetCurrentApplication().sqlca);
        }
        
        PBSQL.Open(PBSession.CurrentSession.rtthis, the_cursor_1);
        // Fetching stops on the first non-zero SQLCode, so end of data and a fetch error both just
        // end the list.
        bool stopLoop = false;
        while (!stopLoop)
        {
          IPBValue[] argv_3 = new IPBValue[2]
          {
            position_number,
            the_assign_name
          };
          PBSQL.Fetch(PBSession.CurrentSession.rtthis, (DBDeclaration) the_cursor_1, new DBStatement(new DBOutputVarInfo[2] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[2] { PBDataType.LONG, PBDataType.STRING }, argv_3);
          position_number = (PBLong) argv_3[0];
          the_assign_name = (PBString) argv_3[1];
          if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
          {
            // the_officer_det is reused for every row. The PBClone result, not the instance
            // itself, goes into the array after Extend grows it to the new index. For example, on
            // the third row the index is 3.
            the_array_index_1++;
            the_officer_det.position_no = position_number;
            the_officer_det.action_reqd = the_assign_name;
            ((PBArray)adhoc_officer_list.officer_det)[adhoc_officer_list.officer_det.Extend((int) the_array_index_1)] = (object)(c__adhoc_officer_det) PBSystemFunctions.PBClone((PBPowerObject)the_officer_det);
          }
          else
          {
            stopLoop = true;
          }
        }
        
        PBSQL.Close(PBSession.CurrentSession.rtthis, (DBDeclaration) the_cursor_1);
        // Carries the number of stored officers out of the branch for the status decision below.
        the_array_index_0 = the_array_index_1;
      }
      else
      {
        // Same filter as the first cursor, except that function_code must equal the supplied code.
        the_cursor_2 = new DBCursor("__DBVARPrefix_c2", new string[4]
        {
          "   select position_no,v.assign_name    from sr_req_profile p left outer join view_sr_actn_reqd v on p.assign_code = v.assign_code    where service_code = ",
          "    and request_code = ",
          "    and function_code = ",
          "    and after_pos_no = 0    and (fasttrack <> 'Y' or fasttrack is null or fasttrack = '' or fasttrack = ' ')   and weekend_ind = 'K' "
        }, new IPBValue[3]{ the_service_code, the_request_code, the_function_code }, c__traveller.GetCurrentApplication().sqlca);
        
        if ((object)the_cursor_2 == null)
        {
          the_cursor_2 = new DBCursor("__DBVARPrefix_c2", new string[4]
          {
            "   select position_no,v.assign_name    from sr_req_profile p left outer join view_sr_actn_reqd v on p.assign_code = v.assign_code    where service_code = ",
            "    and request_code = ",
            "    and function_code = ",
            "    and after_pos_no = 0    and (fasttrack <> 'Y' or fasttrack is null or fasttrack = '' or fasttrack = ' ')   and weekend_ind = 'K' "
          }, new IPBValue[3] { the_service_code, the_request_code, the_function_code }, c__traveller.GetCurrentApplication().sqlca);
        }
        
        PBSQL.Open(PBSession.CurrentSession.rtthis, the_cursor_2);
        bool stopLoop = false;
        while (!stopLoop)
        {
          IPBValue[] argv_4 = new IPBValue[2]
          {
            position_number,
            the_assign_name
          };
          PBSQL.Fetch(PBSession.CurrentSession.rtthis, (DBDeclaration) the_cursor_2, new DBStatement(new DBOutputVarInfo[2] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[2]
          {
            PBDataType.LONG,
            PBDataType.STRING
          }, argv_4);
          position_number = (PBLong) argv_4[0];
          the_assign_name = (PBString) argv_4[1];
          if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
          {
            the_array_index_1++;
            the_officer_det.position_no = position_number;
            the_officer_det.action_reqd = the_assign_name;
            ((PBArray)adhoc_officer_list.officer_det)[adhoc_officer_list.officer_det.Extend((int) the_array_index_1)] = (object)(c__adhoc_officer_det) PBSystemFunctions.PBClone((PBPowerObject)the_officer_det);
          }
          else
          {
            stopLoop = true;
          }
        }
        
        PBSQL.Close(PBSession.CurrentSession.rtthis, (DBDeclaration) the_cursor_2);
        the_array_index_0 = the_array_index_1;
      }
      // An empty list counts as success unless the sr_request_fncts lookup recorded a non-zero
      // SQLCode. In that case status -1 and an error message are returned.
      if ((bool)(the_array_index_0 == (PBLong)new PBInt(0)))
      {
        if ((bool)(sqlcode == (PBLong)new PBInt(0)))
        {
          adhoc_officer_list.ws_status = (PBLong)new PBInt(0);
          adhoc_officer_list.ws_message = new PBString("");
          adhoc_officer_list.adhoc_count = (PBLong)new PBInt(0);
        }
        else
        {
          adhoc_officer_list.ws_status = (PBLong)new PBInt(-1);
          adhoc_officer_list.ws_message = new PBString("Invalid SRF or database error!");
          adhoc_officer_list.adhoc_count = (PBLong)new PBInt(0);
        }
      }
      else
      {
        // Officers were found, so adhoc_count reports how many were stored.
        adhoc_officer_list.ws_status = (PBLong)new PBInt(0);
        adhoc_officer_list.ws_message = new PBString("");
        adhoc_officer_list.adhoc_count = the_array_index_0;
      }
    }
    // Reached after a failed login or a full lookup; only the count-only path returns earlier.
    return adhoc_officer_list;
  }
}
