/*
 * Answers a web-service request for a user's request in-tray: it checks the caller's login, loads
 * a saved filter by number, turns the filter into a dynamic SQL query over sr_requests, and
 * returns each matching request as an in-tray entry. After the login check it reads site settings
 * and the user's responsible code, decodes the filter's parameter string into param_array, and
 * resolves the "*rstew*" markers. It may also expand a shared filter into a list of officers. It
 * builds one WHERE clause, runs it through a dynamic cursor on the application's sqlca, and fills
 * in each row's display names through a second transaction, sqlsa, that the method opens itself.
 * of_escape_sql doubles single quotes in every free-text value placed inside a quoted SQL literal.
 */
using System;
using System.ComponentModel;

using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_elrilin_request : PBNonVisualObject
{
    #region Methods
    /// <summary>
    /// Returns a c__action_intray_list. On a failed login it holds only ws_status and ws_message.
    /// Otherwise action_intray_det holds one c__action_intray_details per fetched row, in
    /// descending request_id order. If the filter row cannot be read (sqlca.SQLCode not 0), no
    /// query runs and the list comes back with no entries. data_group is optional: null or empty
    /// means no data-group restriction. filter_no is bound into the sr_filters lookup as it is.
    /// </summary>
    [PBFunctionAttribute("ws_get_request_intray", default(PBModifier), PBFunctionType.PBPublic)]
    public virtual c__action_intray_list ws_get_request_intray(PBString user_id, PBString password, PBString data_group, PBString filter_no)
    {
        PBLong l_ws_status = PBLong.DefaultValue;
        PBLong l_centre_no = PBLong.DefaultValue;
        // Has two roles: first the request id taken from the filter (0 means no id filter), then,
        // inside the fetch loop, the id of the current row.
        PBLong l_request_id = PBLong.DefaultValue;
        // Counts group officers while they are fetched, then serves as the loop index over
        // l_group_officers, and finally holds each row's count of assigned actions.
        PBLong l_count = PBLong.DefaultValue;
        // Number of entries appended so far; each new entry goes to position l_total, so entries
        // fill positions 1, 2, 3 and so on.
        PBLong l_total = PBLong.DefaultValue;
        // Position of the first "and" in the assembled WHERE text, used to strip it.
        PBLong l_pos = PBLong.DefaultValue;
        // SQLCode of the last cursor fetch, captured right after the fetch. The per-row lookups
        // run on sqlsa, not sqlca, so they cannot change the value that ends the loop.
        PBLong l_ret = PBLong.DefaultValue;
        PBLong l_location_id = PBLong.DefaultValue;
        PBString l_ws_message = PBString.DefaultValue;
        PBString l_filter_data = PBString.DefaultValue;
        // Receives the decoded filter fields, read by 1-based position. Positions 6, 9, 16, 22 and
        // 23 are not read here.
        PBUnboundedStringArray param_array = new PBUnboundedStringArray();
        PBString l_user_resp_code = PBString.DefaultValue;
        PBString l_level_no = PBString.DefaultValue;
        PBString l_computer_point = PBString.DefaultValue;
        PBString l_div_code = PBString.DefaultValue;
        PBString l_dep_code = PBString.DefaultValue;
        PBString l_responsible_code = PBString.DefaultValue;
        PBString l_finalised_sel = PBString.DefaultValue;
        PBString l_time_sel = PBString.DefaultValue;
        PBString l_priority = PBString.DefaultValue;
        PBString l_provider_no = PBString.DefaultValue;
        PBString l_provider_notified = PBString.DefaultValue;
        PBString l_user_name = PBString.DefaultValue;
        PBString l_language_code = PBString.DefaultValue;
        PBString l_status = PBString.DefaultValue;
        PBString l_service_code = PBString.DefaultValue;
        PBString l_request_code = PBString.DefaultValue;
        PBString l_function_code = PBString.DefaultValue;
        PBString l_date_group = PBString.DefaultValue;
        PBString l_date_type = PBString.DefaultValue;
        PBString l_filter_share = PBString.DefaultValue;
        // Officer codes of the filter's group, filled only for a shared "R" filter whose
        // responsible code is "*rstew*".
        PBUnboundedStringArray l_group_officers = new PBUnboundedStringArray();
        PBString l_group_officer = PBString.DefaultValue;
        PBString l_group_code = PBString.DefaultValue;
        // Accumulates conditions, each of the form " and (...)". The first "and" is cut off just
        // before " WHERE " is put in front.
        PBString l_where_clause = PBString.DefaultValue;
        // Full statement text: the fixed column list and joins, then any data_group join, then the
        // WHERE clause and ORDER BY.
        PBString l_select_clause = PBString.DefaultValue;
        PBString l_officer_list = PBString.DefaultValue;
        PBString l_in_time = PBString.DefaultValue;
        PBString l_escalated = PBString.DefaultValue;
        PBString l_finalised = PBString.DefaultValue;
        PBString l_dbms_type = PBString.DefaultValue;
        PBString l_system_type = PBString.DefaultValue;
        PBString l_entity = PBString.DefaultValue;
        PBString l_customer_surname = PBString.DefaultValue;
        PBString l_customer_given_name = PBString.DefaultValue;
        PBString l_row_service_code = PBString.DefaultValue;
        PBString l_provider_ack = PBString.DefaultValue;
        PBString l_officer_surname = PBString.DefaultValue;
        PBString l_officer_given_name = PBString.DefaultValue;
        PBString l_row_div_code = PBString.DefaultValue;
        PBString l_user_id = PBString.DefaultValue;
        PBString l_location_house_no = PBString.DefaultValue;
        PBString l_location_street_name = PBString.DefaultValue;
        PBString l_location_street_type = PBString.DefaultValue;
        PBString l_location_locality_name = PBString.DefaultValue;
        PBString l_status_code = PBString.DefaultValue;
        PBString l_request_description = PBString.DefaultValue;
        PBString l_location_house_suffix = PBString.DefaultValue;
        PBString l_facility_name = PBString.DefaultValue;
        PBString l_centre_name = PBString.DefaultValue;
        PBString l_centre_code = PBString.DefaultValue;
        PBString l_count_only = PBString.DefaultValue;
        PBString l_refer_no = PBString.DefaultValue;
        PBString l_officer_code = PBString.DefaultValue;
        PBString l_received_by = PBString.DefaultValue;
        PBString l_date_field = PBString.DefaultValue;
        PBDate l_from_date = PBDate.DefaultValue;
        PBDate l_to_date = PBDate.DefaultValue;
        PBDateTime l_due_date = PBDateTime.DefaultValue;
        PBDateTime l_due_time = PBDateTime.DefaultValue;
        PBDateTime l_date_notified = PBDateTime.DefaultValue;
        PBDateTime l_request_date = PBDateTime.DefaultValue;
        PBDateTime l_request_time = PBDateTime.DefaultValue;
        PBDateTime l_status_date = PBDateTime.DefaultValue;
        PBDateTime l_status_time = PBDateTime.DefaultValue;
        PBBoolean l_validated = PBBoolean.DefaultValue;
        // Second transaction, used only for the per-row name lookups, the facility lookup and the
        // action count. It is created after the login check, so the early return needs no
        // disconnect.
        PBTransaction sqlsa = null;

        // Result object returned on every path.
        c__action_intray_list ret_intray_list = (c__action_intray_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__action_intray_list));
        // Single buffer refilled for every fetched row; a clone of it is what goes into the result
        // array.
        c__action_intray_details l_intray_list = (c__action_intray_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__action_intray_details));
        // This instance is replaced by the clone of f_check_login's result.
        c__login_result login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        // Cursor over the group's officers in sr_serv_offs.
        DBCursor curs = null;
        // Dynamic cursor for the main in-tray query.
        DBCursor curs_1 = null;
        // Holds the output variables for each embedded SELECT or FETCH. It is rebuilt before every
        // statement, and the values are read back by index afterwards.
        IPBValue[] l_outputs;

        // f_check_login supplies validated, ws_status and ws_message; these are the only fields
        // used here.
        login_result = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        l_validated = login_result.validated;
        l_ws_status = login_result.ws_status;
        l_ws_message = login_result.ws_message;

        // An unvalidated caller gets the login status and message back with no entries, and no
        // database work is done.
        if ( l_validated == new PBBoolean(false) )
        {
            ret_intray_list.ws_status = l_ws_status;
            ret_intray_list.ws_message = l_ws_message;
            return ret_intray_list;
        }

        // Copies four connection settings (DBMS, Database, ServerName, DBParm) from the
        // application's sqlca, then connects. The transaction is disconnected by PBSQL.Stop at the
        // end.
        sqlsa = (PBTransaction)base.CreateInstance(typeof(PBTransaction));
        sqlsa.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
        sqlsa.Database = c__traveller.GetCurrentApplication().sqlca.Database;
        sqlsa.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
        sqlsa.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
        PBSQL.Start(PBSession.CurrentSession.rtthis, sqlsa, c__traveller.GetCurrentApplication().FreeDBLibraries);

        // l_dbms_type selects the date syntax later: "O" produces TO_DATE expressions, and any
        // other value produces quoted yyyy-mm-dd literals.
        l_outputs = new IPBValue[] { l_dbms_type };
        PBSQL.Select( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(
           new DBStatement(new string[] { 
              "select dbms_type     from sr_parameters "}, (IPBValue[])null), new DBOutputVarInfo[] {
              new DBOutputVarInfo(false)}), (IPBValue[])null, l_outputs, new PBDataType[] {
              PBDataType.PBStringDataType}, c__traveller.GetCurrentApplication().sqlca);
        l_dbms_type = (PBString)l_outputs[0];

        // Looks up the caller's row case-insensitively on user_id. responsible_code stands in for
        // every "*rstew*" marker and is used in the action count. level_no and computer_point
        // decide where the provider filter comes from.
        l_outputs = new IPBValue[] { l_user_resp_code, l_level_no, l_computer_point };
        PBSQL.Select( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(
           new DBStatement(new string[] { 
              "select responsible_code,level_no,computer_point     from sr_responsible    where upper (user_id)= upper (",
              ")"}, new IPBValue[] {
              user_id}), new DBOutputVarInfo[] {
              new DBOutputVarInfo(false),
              new DBOutputVarInfo(false),
              new DBOutputVarInfo(false)}), new IPBValue[] {
              user_id}, l_outputs, new PBDataType[] {
              PBDataType.PBStringDataType,
              PBDataType.PBStringDataType,
              PBDataType.PBStringDataType}, c__traveller.GetCurrentApplication().sqlca);
        l_user_resp_code = (PBString)l_outputs[0];
        l_level_no = (PBString)l_outputs[1];
        l_computer_point = (PBString)l_outputs[2];

        // The system type picks the sr_site_setup row that supplies the entity word.
        l_outputs = new IPBValue[] { l_system_type };
        PBSQL.Select( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(
           new DBStatement(new string[] { 
              "select ini_data     from sr_elrilin_ini    where upper (ini_group)= 'APPLICATION'    and upper (ini_name)= 'SYSTEMTYPE' "}, (IPBValue[])null), new DBOutputVarInfo[] {
              new DBOutputVarInfo(false)}), (IPBValue[])null, l_outputs, new PBDataType[] {
              PBDataType.PBStringDataType}, c__traveller.GetCurrentApplication().sqlca);
        l_system_type = (PBString)l_outputs[0];

        // Falls back to system type "S" when no SYSTEMTYPE setting exists or it is blank.
        if ( PBSystemFunctions.IsNull(l_system_type) | l_system_type == new PBString("") )
        {
            l_system_type = new PBString("S");
        }

        // The entity name forms one of the date-type keywords. With the default "REQUEST", the
        // keyword is "REQUEST TYPE", which filters on date_notified.
        l_outputs = new IPBValue[] { l_entity };
        PBSQL.Select( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(
           new DBStatement(new string[] { 
              "select t_entity     from sr_site_setup    where system_code = ",
              " "}, new IPBValue[] {
              l_system_type}), new DBOutputVarInfo[] {
              new DBOutputVarInfo(false)}), new IPBValue[] {
              l_system_type}, l_outputs, new PBDataType[] {
              PBDataType.PBStringDataType}, c__traveller.GetCurrentApplication().sqlca);
        l_entity = (PBString)l_outputs[0];

        // Without a configured entity, the keyword becomes "REQUEST TYPE".
        if ( PBSystemFunctions.IsNull(l_entity) | l_entity == new PBString("") )
        {
            l_entity = new PBString("REQUEST");
        }

        // Reads the stored filter: its encoded parameter string, its sharing type ("R" triggers
        // group expansion), and the group used for that expansion.
        l_outputs = new IPBValue[] { l_filter_data, l_filter_share, l_group_code };
        PBSQL.Select( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(
           new DBStatement(new string[] { 
              "select filter_data,filter_share,group_code     from sr_filters    where filter_no = ",
              " "}, new IPBValue[] {
              filter_no}), new DBOutputVarInfo[] {
              new DBOutputVarInfo(false),
              new DBOutputVarInfo(false),
              new DBOutputVarInfo(false)}), new IPBValue[] {
              filter_no}, l_outputs, new PBDataType[] {
              PBDataType.PBStringDataType,
              PBDataType.PBStringDataType,
              PBDataType.PBStringDataType}, c__traveller.GetCurrentApplication().sqlca);
        l_filter_data = (PBString)l_outputs[0];
        l_filter_share = (PBString)l_outputs[1];
        l_group_code = (PBString)l_outputs[2];

        // Everything from here to the final disconnect of sqlsa only runs when the filter row was
        // found. Otherwise the result stays empty.
        if ( c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0) )
        {
            // Splits the stored string into param_array. Each field below is read from a fixed
            // position, so the positions must match the layout the filter was saved with.
            c__f_decode_parameter_string.f_decode_parameter_string(ref param_array, l_filter_data);
            // Division and department codes become equality conditions on sr_requests.div_code and
            // dep_code when not empty.
            l_div_code = (PBString)param_array[1];
            l_dep_code = (PBString)param_array[2];
            l_responsible_code = (PBString)param_array[3];
            // "*rstew*" in a filter stands for the calling user's own responsible code, looked up
            // from sr_responsible. A shared filter of type "R" keeps the marker for the group
            // expansion below.
            if ( l_responsible_code == new PBString("*rstew*") & !( l_filter_share == new PBString("R")) )
            {
                l_responsible_code = l_user_resp_code;
            }
            // Finalised selection: "Y" or "N" filters finalised_ind; any other value leaves it
            // unfiltered.
            l_finalised_sel = (PBString)param_array[4];
            // Time selection: "I" means in time, "O" means not in time, and "E" means escalated.
            l_time_sel = (PBString)param_array[5];
            l_centre_no = PBSystemFunctions.Long((PBString)param_array[7]);
            l_priority = (PBString)param_array[8];
            // These dates are passed by reference to f_get_dates below, which may replace them
            // according to the date group.
            l_from_date = PBSystemFunctions.Date((PBString)param_array[10]);
            l_to_date = PBSystemFunctions.Date((PBString)param_array[11]);
            // A level "8" user always gets their own computer_point as the provider filter,
            // whatever the saved filter holds.
            if ( l_level_no == new PBString("8") )
            {
                l_provider_no = l_computer_point;
            }
            else
            {
                l_provider_no = (PBString)param_array[12];
            }
            l_provider_notified = (PBString)param_array[13];
            l_user_name = (PBString)param_array[14];
            // The user-name field accepts the same "*rstew*" marker as the responsible code.
            if ( l_user_name == new PBString("*rstew*") )
            {
                l_user_name = l_user_resp_code;
            }
            // A request id of 0 (or null, set to 0 further down) adds no id condition.
            l_request_id = PBSystemFunctions.Long((PBString)param_array[15]);
            l_language_code = (PBString)param_array[17];
            l_status = (PBString)param_array[18];
            l_service_code = (PBString)param_array[19];
            l_request_code = (PBString)param_array[20];
            l_function_code = (PBString)param_array[21];
            l_date_group = (PBString)param_array[24];
            l_date_type = (PBString)param_array[25];
            l_received_by = (PBString)param_array[26];

            // Shared "R" filters with the "*rstew*" marker select requests of every officer in the
            // filter's group, not of one person.
            if ( l_filter_share == new PBString("R") )
            {
                if ( l_responsible_code == new PBString("*rstew*") )
                {
                    // Reads every officer_code in the filter's group_code from sr_serv_offs.
                    curs = new DBCursor("__DBVARPrefix_c1", 
                     new string[] { 
                        "select officer_code from sr_serv_offs where group_code = ",
                        " "}, new IPBValue[] {
                        l_group_code}, c__traveller.GetCurrentApplication().sqlca);
                    PBSQL.Open( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, curs);
                    // Fetches until SQLCode is no longer 0. The row from the final, unsuccessful
                    // fetch is not appended, because of the check inside the loop.
                    do
                    {
                        l_outputs = new IPBValue[] { l_group_officer };
                        PBSQL.Fetch( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, curs, new DBStatement(new DBOutputVarInfo[] {
                           new DBOutputVarInfo(false)}, DBFetchDirection.PBDBFORTHEFIRSTROWIFNEEDED), new PBDataType[] {
                           PBDataType.PBStringDataType}, l_outputs);
                        l_group_officer = (PBString)l_outputs[0];

                        if ( c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0) )
                        {
                            l_count++;
                            // Grows l_group_officers so position l_count exists and stores the
                            // officer there. Starting from 0, the first officer lands at position
                            // 1.
                            l_group_officers[l_group_officers.Extend((int)l_count)] = l_group_officer;
                        }

                    }
                    while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)));
                    // The cursor is closed before l_responsible_code is changed.
                    PBSQL.Close( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, curs);

                    // "*group*" tells the WHERE builder to use an IN list of the fetched officers
                    // instead of a single code.
                    l_responsible_code = new PBString("*group*");
                }
            }
            else
            {
                // For a non-shared filter, a real responsible code (not null, empty, "******" or
                // "*rstew*") also becomes l_user_name.
                if ( !( PBSystemFunctions.IsNull(l_responsible_code) | l_responsible_code == new PBString("") | l_responsible_code == new PBString("******") | l_responsible_code == new PBString("*rstew*")) )
                {
                    l_user_name = l_responsible_code;
                }
            }

            // f_get_dates may fill l_from_date and l_to_date from l_date_group. A group of "N"
            // means no date condition.
            c__f_get_dates.f_get_dates(l_date_group, ref l_from_date, ref l_to_date);
            // If either bound is still null or the 1900-01-01 sentinel, the date group is forced
            // to "N", so no date condition is added rather than a partial range.
            if ( l_date_group != new PBString("N") )
            {
                if ( PBSystemFunctions.IsNull(l_from_date) | l_from_date == PBSystemFunctions.Date(new PBString("1900-01-01")) )
                {
                    l_date_group = new PBString("N");
                }
                if ( PBSystemFunctions.IsNull(l_to_date) | l_to_date == PBSystemFunctions.Date(new PBString("1900-01-01")) )
                {
                    l_date_group = new PBString("N");
                }
            }

            // Reset here; the real starting condition is assigned further down, before any
            // condition is appended.
            l_where_clause = new PBString("");

            // Only one of in-time or escalated is set for a given selection. For example, "E" sets
            // l_escalated to "Y" and produces only an escalated_ind condition.
            if ( l_time_sel == new PBString("I") )
            {
                l_in_time = new PBString("Y");
            }
            else if ( l_time_sel == new PBString("O") )
            {
                l_in_time = new PBString("N");
            }
            else if ( l_time_sel == new PBString("E") )
            {
                l_escalated = new PBString("Y");
            }
            else
            {
                l_in_time = new PBString("");
                l_escalated = new PBString("");
            }

            // Converts the finalised selection into the value compared with finalised_ind; an
            // empty string skips the condition.
            if ( l_finalised_sel == new PBString("Y") )
            {
                l_finalised = new PBString("Y");
            }
            else if ( l_finalised_sel == new PBString("N") )
            {
                l_finalised = new PBString("N");
            }
            else
            {
                l_finalised = new PBString("");
            }

            // "******" or null means any responsible officer, so the responsible condition is
            // dropped.
            if ( PBSystemFunctions.IsNull(l_responsible_code) | l_responsible_code == new PBString("******") )
            {
                l_responsible_code = new PBString("");
            }
            else if ( l_responsible_code == new PBString("*group*") & PBSystemFunctions.UpperBound(l_group_officers) > new PBInt(0) )
            {
                // Builds a comma-separated, quoted list. For officers ABC and O'NEIL it yields
                // 'ABC','O''NEIL', with the quote inside the name doubled by of_escape_sql.
                l_count = new PBInt(1);
                for ( ; l_count <= PBSystemFunctions.UpperBound(l_group_officers); l_count++)
                {
                    l_group_officer = (PBString)l_group_officers[l_count];

                    // The first officer has no leading comma; each later one is appended after
                    // ",".
                    if ( l_count == new PBInt(1) )
                    {
                        l_officer_list = new PBString("'") + of_escape_sql(l_group_officer) + new PBString("'");
                    }
                    else
                    {
                        l_officer_list += new PBString(",'") + of_escape_sql(l_group_officer) + new PBString("'");
                    }
                }
            }

            // Nulls become empty strings here so each later test against "" has a definite value
            // and simply skips the condition.
            if ( PBSystemFunctions.IsNull(l_language_code) )
            {
                l_language_code = new PBString("");
            }

            if ( PBSystemFunctions.IsNull(l_status) )
            {
                l_status = new PBString("");
            }

            if ( PBSystemFunctions.IsNull(l_service_code) )
            {
                l_service_code = new PBString("");
            }

            if ( PBSystemFunctions.IsNull(l_request_code) )
            {
                l_request_code = new PBString("");
            }

            if ( PBSystemFunctions.IsNull(l_function_code) )
            {
                l_function_code = new PBString("");
            }

            if ( PBSystemFunctions.IsNull(l_priority) )
            {
                l_priority = new PBString("");
            }

            if ( PBSystemFunctions.IsNull(l_div_code) )
            {
                l_div_code = new PBString("");
            }

            if ( PBSystemFunctions.IsNull(l_dep_code) )
            {
                l_dep_code = new PBString("");
            }

            if ( PBSystemFunctions.IsNull(l_provider_no) )
            {
                l_provider_no = new PBString("");
            }

            if ( PBSystemFunctions.IsNull(l_provider_notified) )
            {
                l_provider_notified = new PBString("");
            }

            // A "*rstew*" marker in received_by also resolves to the caller's own responsible
            // code.
            if ( PBSystemFunctions.IsNull(l_received_by) )
            {
                l_received_by = new PBString("");
            }
            else
            {
                if ( l_received_by == new PBString("*rstew*") )
                {
                    l_received_by = l_user_resp_code;
                }
            }

            // When a received_by value is present, it replaces the officer-group condition: both
            // the group list and the "*group*" marker are cleared.
            if ( !( PBSystemFunctions.IsNull(l_received_by) | l_received_by == new PBString("")) & l_responsible_code == new PBString("*group*") )
            {
                l_officer_list = new PBString("");
                l_responsible_code = new PBString("");
            }

            // A null centre number becomes 0.
            if ( PBSystemFunctions.IsNull(l_centre_no) )
            {
                l_centre_no = new PBInt(0);
            }

            // 0 is the "no request id" value tested before the request_id condition is added.
            if ( PBSystemFunctions.IsNull(l_request_id) )
            {
                l_request_id = new PBInt(0);
            }

            // This first condition always exists. It keeps the left-joined sr_req_det_texts rows
            // limited to part 1, or to requests with no text at all. It also means the clause is
            // never empty, so the leading-"and" trim below always has an "and" to remove.
            l_where_clause = new PBString(" and (sr_req_det_texts.part_no = 1 or sr_req_det_texts.part_no is null) ");
            // Each non-empty filter value adds one " and (...)" condition. Free-text values go
            // through of_escape_sql, so a quote inside a value stays inside the SQL literal.
            if ( l_service_code != new PBString("") )
            {
                l_where_clause += new PBString(" and (sr_requests.service_code ='") + of_escape_sql(l_service_code) + new PBString("')");
            }
            if ( l_request_code != new PBString("") )
            {
                l_where_clause += new PBString(" and (sr_requests.request_code = '") + of_escape_sql(l_request_code) + new PBString("')");
            }
            if ( l_function_code != new PBString("") )
            {
                l_where_clause += new PBString(" and (sr_requests.function_code = '") + of_escape_sql(l_function_code) + new PBString("')");
            }
            if ( l_provider_no != new PBString("") )
            {
                l_where_clause += new PBString(" and (sr_requests.provider_no = '") + of_escape_sql(l_provider_no) + new PBString("')");
            }
            if ( l_provider_notified != new PBString("") )
            {
                l_where_clause += new PBString(" and (sr_requests.provider_notified = '") + of_escape_sql(l_provider_notified) + new PBString("')");
            }
            if ( l_status != new PBString("") )
            {
                l_where_clause += new PBString(" and (sr_requests.status_code = '") + of_escape_sql(l_status) + new PBString("')");
            }
            // An empty responsible code adds no officer condition at all.
            if ( l_responsible_code != new PBString("") )
            {
                if ( l_responsible_code == new PBString("*group*") )
                {
                    // The officer list is already quoted and escaped item by item, so it is placed
                    // in the IN list as it is.
                    l_where_clause += new PBString(" and (sr_requests.responsible_code in ( ") + l_officer_list + new PBString("))");
                }
                else
                {
                    l_where_clause += new PBString(" and (sr_requests.responsible_code = '") + of_escape_sql(l_responsible_code) + new PBString("')");
                }
            }
            if ( l_priority != new PBString("") )
            {
                l_where_clause += new PBString(" and (sr_requests.priority = '") + of_escape_sql(l_priority) + new PBString("')");
            }
            if ( l_div_code != new PBString("") )
            {
                l_where_clause += new PBString(" and (sr_requests.div_code = '") + of_escape_sql(l_div_code) + new PBString("')");
            }
            if ( l_dep_code != new PBString("") )
            {
                l_where_clause += new PBString(" and (sr_requests.dep_code ='") + of_escape_sql(l_dep_code) + new PBString("')");
            }
            // l_in_time, l_escalated and l_finalised only ever hold "Y", "N" or "" from the
            // mappings above, so they are inserted without escaping.
            if ( l_in_time != new PBString("") )
            {
                l_where_clause += new PBString(" and (sr_requests.in_time_ind='") + l_in_time + new PBString("')");
            }
            if ( l_escalated != new PBString("") )
            {
                l_where_clause += new PBString(" and (sr_requests.escalated_ind ='") + l_escalated + new PBString("')");
            }
            if ( l_finalised != new PBString("") )
            {
                l_where_clause += new PBString(" and (sr_requests.finalised_ind ='") + l_finalised + new PBString("')");
            }
            // A date group of "N" adds no date range.
            if ( l_date_group != new PBString("N") )
            {
                // For "O", each bound is the date's default string form followed by " 00:00:00",
                // parsed on the server with TO_DATE and the mask DD-MM-YYYY HH24:MI:SS.
                if ( l_dbms_type == new PBString("O") )
                {
                    // The date type picks the column, compared case-insensitively: INPUT uses
                    // request_date, DUE uses booked_date, STAGE uses status_date, and the entity
                    // followed by " TYPE" uses date_notified. Any other value adds no date
                    // condition even though the group is set.
                    l_date_field = PBSystemFunctions.Upper(l_date_type);
                    if ( l_date_field == new PBString("INPUT") )
                    {
                        // Both bounds are inclusive (>= and <=) and both are taken at 00:00:00 of
                        // their day.
                        l_where_clause += new PBString(" and (sr_requests.request_date >= TO_DATE('") + PBSystemFunctions.String(l_from_date) + new PBString(" 00:00:00',") + new PBString("'DD-MM-YYYY HH24:MI:SS'))");
                        l_where_clause += new PBString(" and (sr_requests.request_date <= TO_DATE ('") + PBSystemFunctions.String(l_to_date) + new PBString(" 00:00:00',") + new PBString("'DD-MM-YYYY HH24:MI:SS'))");
                    }
                    else if ( l_date_field == new PBString("DUE") )
                    {
                        l_where_clause += new PBString(" and (sr_requests.booked_date >= TO_DATE('") + PBSystemFunctions.String(l_from_date) + new PBString(" 00:00:00',") + new PBString("'DD-MM-YYYY HH24:MI:SS'))");
                        l_where_clause += new PBString(" and (sr_requests.booked_date <= TO_DATE ('") + PBSystemFunctions.String(l_to_date) + new PBString(" 00:00:00',") + new PBString("'DD-MM-YYYY HH24:MI:SS'))");
                    }
                    else if ( l_date_field == new PBString("STAGE") )
                    {
                        l_where_clause += new PBString(" and (sr_requests.status_date >= TO_DATE('") + PBSystemFunctions.String(l_from_date) + new PBString(" 00:00:00',") + new PBString("'DD-MM-YYYY HH24:MI:SS'))");
                        l_where_clause += new PBString(" and (sr_requests.status_date <= TO_DATE ('") + PBSystemFunctions.String(l_to_date) + new PBString(" 00:00:00',") + new PBString("'DD-MM-YYYY HH24:MI:SS'))");
                    }
                    else if ( l_date_field == PBSystemFunctions.Upper(l_entity) + new PBString(" TYPE") )
                    {
                        // The date_notified branch matches the entity keyword read from
                        // sr_site_setup, for example "REQUEST TYPE".
                        l_where_clause += new PBString(" and (sr_requests.date_notified >= TO_DATE('") + PBSystemFunctions.String(l_from_date) + new PBString(" 00:00:00',") + new PBString("'DD-MM-YYYY HH24:MI:SS'))");
                        l_where_clause += new PBString(" and (sr_requests.date_notified <= TO_DATE ('") + PBSystemFunctions.String(l_to_date) + new PBString(" 00:00:00',") + new PBString("'DD-MM-YYYY HH24:MI:SS'))");
                    }
                }
                else
                {
                    // Same column choice as in the TO_DATE branch, but the dates are written as
                    // quoted yyyy-mm-dd literals.
                    l_date_field = PBSystemFunctions.Upper(l_date_type);
                    if ( l_date_field == new PBString("INPUT") )
                    {
                        // The bounds are written as dates only, with no time part, and both
                        // comparisons are inclusive.
                        l_where_clause += new PBString(" and (sr_requests.request_date >= '") + PBSystemFunctions.String(l_from_date, new PBString("yyyy-mm-dd")) + new PBString("')");
                        l_where_clause += new PBString(" and (sr_requests.request_date <= '") + PBSystemFunctions.String(l_to_date, new PBString("yyyy-mm-dd")) + new PBString("')");
                    }
                    else if ( l_date_field == new PBString("DUE") )
                    {
                        l_where_clause += new PBString(" and (sr_requests.booked_date >= '") + PBSystemFunctions.String(l_from_date, new PBString("yyyy-mm-dd")) + new PBString("')");
                        l_where_clause += new PBString(" and (sr_requests.booked_date <= '") + PBSystemFunctions.String(l_to_date, new PBString("yyyy-mm-dd")) + new PBString("')");
                    }
                    else if ( l_date_field == new PBString("STAGE") )
                    {
                        l_where_clause += new PBString(" and (sr_requests.status_date >= '") + PBSystemFunctions.String(l_from_date, new PBString("yyyy-mm-dd")) + new PBString("')");
                        l_where_clause += new PBString(" and (sr_requests.status_date <= '") + PBSystemFunctions.String(l_to_date, new PBString("yyyy-mm-dd")) + new PBString("')");
                    }
                    else if ( l_date_field == PBSystemFunctions.Upper(l_entity) + new PBString(" TYPE") )
                    {
                        l_where_clause += new PBString(" and (sr_requests.date_notified >= '") + PBSystemFunctions.String(l_from_date, new PBString("yyyy-mm-dd")) + new PBString("')");
                        l_where_clause += new PBString(" and (sr_requests.date_notified <= '") + PBSystemFunctions.String(l_to_date, new PBString("yyyy-mm-dd")) + new PBString("')");
                    }
                }
            }
            // received_by has already been resolved from "*rstew*" and may have replaced the group
            // condition above.
            if ( l_received_by != new PBString("") )
            {
                l_where_clause += new PBString(" and (sr_requests.received_by ='") + of_escape_sql(l_received_by) + new PBString("')");
            }
            // The id is a number, so it is written without quotes.
            if ( l_request_id != new PBInt(0) )
            {
                l_where_clause += new PBString(" and (sr_requests.request_id = ") + PBSystemFunctions.String(l_request_id) + new PBString(")");
            }
            // The language condition applies to the inner-joined sr_req_ufields.
            if ( l_language_code != new PBString("") )
            {
                l_where_clause += new PBString(" and (sr_req_ufields.language_code ='") + of_escape_sql(l_language_code) + new PBString("')");
            }
            // The 36 selected columns must stay in the same order as the l_outputs array and the
            // PBDataType list in the fetch, because values are matched by position. sr_req_ufields
            // and sr_responsible are inner joins, so requests without a ufields row or a matching
            // responsible officer are not returned. The other tables are left joins, so their
            // columns may come back null.
            l_select_clause = new PBString(" SELECT sr_requests.request_id, ")
                + new PBString(" sr_requests.request_date, ")
                + new PBString(" sr_requests.request_time,  ")
                + new PBString(" sr_requests.priority_code,  ")
                + new PBString(" sr_requests.service_code,  ")
                + new PBString(" sr_request_types.request_name,  ")
                + new PBString(" sr_request_fncts.function_name,  ")
                + new PBString(" sr_requests.provider_no,  ")
                + new PBString(" sr_requests.provider_notified,  ")
                + new PBString(" sr_requests.date_notified,  ")
                + new PBString(" sr_requests.booked_date,  ")
                + new PBString(" sr_requests.booked_time,  ")
                + new PBString(" sr_requests.status_code,  ")
                + new PBString(" sr_requests.status_date,  ")
                + new PBString(" sr_requests.status_time,  ")
                + new PBString(" sr_requests.centre_code,  ")
                + new PBString(" sr_requests.finalised_ind,  ")
                + new PBString(" sr_requests.count_only,  ")
                + new PBString(" sr_requests.in_time_ind,  ")
                + new PBString(" sr_requests.escalated_ind,  ")
                + new PBString(" sr_requests.div_code,  ")
                + new PBString(" sr_requests.location_id,  ")
                + new PBString(" sr_requests.refer_no,  ")
                + new PBString(" sr_requests.responsible_code, ")
                + new PBString(" sr_dep_codes.dep_name,  ")
                + new PBString(" sr_responsible.surname,  ")
                + new PBString(" sr_responsible.given_names,  ")
                + new PBString(" sr_new_name.surname,  ")
                + new PBString(" sr_new_name.given_names,  ")
                + new PBString(" sr_new_address.house_number, ")
                + new PBString(" sr_new_address.house_no_suffix ,")
                + new PBString(" sr_new_address.street_name, ")
                + new PBString(" sr_new_address.type_name,")
                + new PBString(" sr_new_address.locality_name, ")
                + new PBString(" sr_responsible.user_id,  ")
                + new PBString(" sr_req_det_texts.part_text  ")
                + new PBString(" FROM sr_requests left outer join sr_request_types  ")
                + new PBString(" on sr_requests.service_code = sr_request_types.service_code  ")
                + new PBString(" and sr_requests.request_code = sr_request_types.request_code  ")
                + new PBString(" left outer join sr_request_fncts  ")
                + new PBString(" on sr_requests.service_code = sr_request_fncts.service_code  ")
                + new PBString(" and sr_requests.request_code = sr_request_fncts.request_code  ")
                + new PBString(" and sr_requests.function_code = sr_request_fncts.function_code  ")
                + new PBString(" left outer join sr_new_name  ")
                + new PBString(" on sr_requests.name_id = sr_new_name.name_id  ")
                + new PBString(" left outer join sr_new_address  ")
                + new PBString(" on sr_requests.location_id = sr_new_address.address_id  ")
                + new PBString(" left outer join sr_dep_codes  ")
                + new PBString(" on sr_requests.div_code = sr_dep_codes.div_code  ")
                + new PBString(" and sr_requests.dep_code = sr_dep_codes.dep_code  ")
                + new PBString(" left outer join sr_req_det_texts  ")
                + new PBString(" on sr_requests.request_id = sr_req_det_texts.request_id  ")
                + new PBString(" inner join sr_req_ufields  ")
                + new PBString(" on sr_requests.request_id = sr_req_ufields.request_id  ")
                + new PBString(" inner join sr_responsible  ")
                + new PBString(" on sr_requests.responsible_code = sr_responsible.responsible_code ");
            // A non-empty data_group adds an inner join to sr_data_service on service and request
            // code. This limits the result to requests whose type belongs to that data group.
            if ( !( PBSystemFunctions.IsNull(data_group) | data_group == new PBString("")) )
            {
                l_select_clause += new PBString(" inner join sr_data_service on sr_requests.service_code = sr_data_service.service_code ") + new PBString(" and sr_requests.request_code = sr_data_service.request_code");
                // The data-group condition goes in front of the existing conditions. It also
                // starts with " and (", so the trim below still removes exactly one leading "and".
                l_where_clause = new PBString(" and (sr_data_service.data_group= '") + of_escape_sql(data_group) + new PBString("') ") + l_where_clause;
            }

            // Turns the " and (...) and (...)" chain into a real WHERE clause.
            if ( !( PBSystemFunctions.IsNull(l_where_clause) | l_where_clause == new PBString("")) )
            {
                // Finds the first "and". In " and (x) and (y)" it is at position 2, so Mid from
                // position 5 leaves " (x) and (y)", and the prefix gives " WHERE  (x) and (y)".
                l_pos = PBSystemFunctions.Pos(l_where_clause, new PBString("and"), new PBInt(1));
                if ( l_pos > new PBInt(0) )
                {
                    l_where_clause = PBSystemFunctions.Mid(l_where_clause, l_pos + new PBInt(3));
                }
                l_where_clause = new PBString(" WHERE ") + l_where_clause;
            }
            l_select_clause += l_where_clause;
            // Highest request_id first.
            l_select_clause += new PBString(" ORDER BY sr_requests.request_id desc");


            // The cursor is declared on the application's sqlsa staging area, not on the local
            // sqlsa transaction.
            curs_1 = new DBCursor("__DBVARPrefix_my_cursor", c__traveller.GetCurrentApplication().sqlsa);
            // Prepares the assembled text in the application's sqlsa against sqlca, so the main
            // query runs on sqlca.
            PBSQL.Prepare( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, l_select_clause.Value, c__traveller.GetCurrentApplication().sqlca);

            // Opens the prepared statement with no bind values; every filter value is already
            // written into the SQL text.
            PBSQL.OpenDynamically3( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, curs_1, new DBStatement("__DBVARPrefix_my_cursor"), (IPBValue[])null);
            // The loop runs until a fetch returns a non-zero SQLCode. Only successful fetches add
            // an entry, so an empty result gives an empty list.
            do
            {
                // Several filter variables are reused here as row buffers: l_request_code and
                // l_function_code receive the request and function names, l_dep_code the
                // department name, and l_officer_code the responsible code. The WHERE clause is
                // already built, so the filter values are no longer needed.
                l_outputs = new IPBValue[] {
                   l_request_id,
                   l_request_date,
                   l_request_time,
                   l_priority,
                   l_row_service_code,
                   l_request_code,
                   l_function_code,
                   l_provider_no,
                   l_provider_ack,
                   l_date_notified,
                   l_due_date,
                   l_due_time,
                   l_status_code,
                   l_status_date,
                   l_status_time,
                   l_centre_code,
                   l_finalised,
                   l_count_only,
                   l_in_time,
                   l_escalated,
                   l_row_div_code,
                   l_location_id,
                   l_refer_no,
                   l_officer_code,
                   l_dep_code,
                   l_officer_surname,
                   l_officer_given_name,
                   l_customer_surname,
                   l_customer_given_name,
                   l_location_house_no,
                   l_location_house_suffix,
                   l_location_street_name,
                   l_location_street_type,
                   l_location_locality_name,
                   l_user_id,
                   l_request_description};
                // One output descriptor and one data type per selected column. These lists must
                // stay the same length and order as the column list.
                PBSQL.Fetch( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, curs_1, new DBStatement(new DBOutputVarInfo[] {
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
                   new DBOutputVarInfo(false),
                   new DBOutputVarInfo(false)}, DBFetchDirection.PBDBFORTHEFIRSTROWIFNEEDED), new PBDataType[] {
                   PBDataType.PBLongDataType,
                   PBDataType.PBDateTimeDataType,
                   PBDataType.PBDateTimeDataType,
                   PBDataType.PBStringDataType,
                   PBDataType.PBStringDataType,
                   PBDataType.PBStringDataType,
                   PBDataType.PBStringDataType,
                   PBDataType.PBStringDataType,
                   PBDataType.PBStringDataType,
                   PBDataType.PBDateTimeDataType,
                   PBDataType.PBDateTimeDataType,
                   PBDataType.PBDateTimeDataType,
                   PBDataType.PBStringDataType,
                   PBDataType.PBDateTimeDataType,
                   PBDataType.PBDateTimeDataType,
                   PBDataType.PBStringDataType,
                   PBDataType.PBStringDataType,
                   PBDataType.PBStringDataType,
                   PBDataType.PBStringDataType,
                   PBDataType.PBStringDataType,
                   PBDataType.PBStringDataType,
                   PBDataType.PBLongDataType,
                   PBDataType.PBStringDataType,
                   PBDataType.PBStringDataType,
                   PBDataType.PBStringDataType,
                   PBDataType.PBStringDataType,
                   PBDataType.PBStringDataType,
                   PBDataType.PBStringDataType,
                   PBDataType.PBStringDataType,
                   PBDataType.PBStringDataType,
                   PBDataType.PBStringDataType,
                   PBDataType.PBStringDataType,
                   PBDataType.PBStringDataType,
                   PBDataType.PBStringDataType,
                   PBDataType.PBStringDataType,
                   PBDataType.PBStringDataType}, l_outputs);

                // Values are read back by index because the fetch fills the l_outputs array, not
                // the original variables.
                l_request_id = (PBLong)l_outputs[0];
                l_request_date = (PBDateTime)l_outputs[1];
                l_request_time = (PBDateTime)l_outputs[2];
                l_priority = (PBString)l_outputs[3];
                l_row_service_code = (PBString)l_outputs[4];
                l_request_code = (PBString)l_outputs[5];
                l_function_code = (PBString)l_outputs[6];
                l_provider_no = (PBString)l_outputs[7];
                l_provider_ack = (PBString)l_outputs[8];
                l_date_notified = (PBDateTime)l_outputs[9];
                l_due_date = (PBDateTime)l_outputs[10];
                l_due_time = (PBDateTime)l_outputs[11];
                l_status_code = (PBString)l_outputs[12];
                l_status_date = (PBDateTime)l_outputs[13];
                l_status_time = (PBDateTime)l_outputs[14];
                l_centre_code = (PBString)l_outputs[15];
                l_finalised = (PBString)l_outputs[16];
                l_count_only = (PBString)l_outputs[17];
                l_in_time = (PBString)l_outputs[18];
                l_escalated = (PBString)l_outputs[19];
                l_row_div_code = (PBString)l_outputs[20];
                l_location_id = (PBLong)l_outputs[21];
                l_refer_no = (PBString)l_outputs[22];
                l_officer_code = (PBString)l_outputs[23];
                l_dep_code = (PBString)l_outputs[24];
                l_officer_surname = (PBString)l_outputs[25];
                l_officer_given_name = (PBString)l_outputs[26];
                l_customer_surname = (PBString)l_outputs[27];
                l_customer_given_name = (PBString)l_outputs[28];
                l_location_house_no = (PBString)l_outputs[29];
                l_location_house_suffix = (PBString)l_outputs[30];
                l_location_street_name = (PBString)l_outputs[31];
                l_location_street_type = (PBString)l_outputs[32];
                l_location_locality_name = (PBString)l_outputs[33];
                l_user_id = (PBString)l_outputs[34];
                l_request_description = (PBString)l_outputs[35];
                // Captured before any lookup, so it reflects only this fetch.
                l_ret = c__traveller.GetCurrentApplication().sqlca.SQLCode;

                // Only successful fetches are copied into the buffer and appended.
                if ( l_ret == new PBInt(0) )
                {
                    l_intray_list.request_id = l_request_id;
                    l_intray_list.request_date = l_request_date;
                    l_intray_list.request_time = l_request_time;
                    l_intray_list.priority = l_priority;
                    // The service name is looked up separately through sqlsa. A missing name
                    // becomes "" instead of null. l_service_code now holds the name, not the code.
                    l_outputs = new IPBValue[] { l_service_code };
                    PBSQL.Select( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(
                       new DBStatement(new string[] { 
                          "select service_name     from sr_service_types    where service_code = ",
                          " "}, new IPBValue[] {
                          l_row_service_code}), new DBOutputVarInfo[] {
                          new DBOutputVarInfo(false)}), new IPBValue[] {
                          l_row_service_code}, l_outputs, new PBDataType[] {
                          PBDataType.PBStringDataType}, sqlsa);
                    // Null results from these lookups become empty strings before they are stored
                    // in the entry.
                    l_service_code = (PBString)l_outputs[0];
                    if ( PBSystemFunctions.IsNull(l_service_code) )
                    {
                        l_service_code = new PBString("");
                    }
                    l_intray_list.service_name = l_service_code;
                    l_intray_list.request_name = l_request_code;
                    l_intray_list.function_name = l_function_code;
                    l_intray_list.provider = l_provider_no;
                    l_intray_list.provider_notified = l_provider_ack;
                    l_intray_list.date_notified = l_date_notified;
                    l_intray_list.due_date = l_due_date;
                    l_intray_list.due_time = l_due_time;
                    // l_status is reused to hold the status name; the code itself goes to
                    // status_code.
                    l_outputs = new IPBValue[] { l_status };
                    PBSQL.Select( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(
                       new DBStatement(new string[] { 
                          "select status_name     from sr_status_types    where status_code = ",
                          " "}, new IPBValue[] {
                          l_status_code}), new DBOutputVarInfo[] {
                          new DBOutputVarInfo(false)}), new IPBValue[] {
                          l_status_code}, l_outputs, new PBDataType[] {
                          PBDataType.PBStringDataType}, sqlsa);
                    l_status = (PBString)l_outputs[0];
                    if ( PBSystemFunctions.IsNull(l_status) )
                    {
                        l_status = new PBString("");
                    }
                    l_intray_list.status = l_status;
                    l_intray_list.status_code = l_status_code;
                    l_intray_list.status_date = l_status_date;
                    l_intray_list.status_time = l_status_time;
                    // Looks up the centre name by the row's centre_code.
                    l_outputs = new IPBValue[] { l_centre_name };
                    PBSQL.Select( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(
                       new DBStatement(new string[] { 
                          "select centre_name     from sr_centre_type    where centre_code = ",
                          " "}, new IPBValue[] {
                          l_centre_code}), new DBOutputVarInfo[] {
                          new DBOutputVarInfo(false)}), new IPBValue[] {
                          l_centre_code}, l_outputs, new PBDataType[] {
                          PBDataType.PBStringDataType}, sqlsa);
                    l_centre_name = (PBString)l_outputs[0];
                    if ( PBSystemFunctions.IsNull(l_centre_name) )
                    {
                        l_centre_name = new PBString("");
                    }
                    l_intray_list.centre_name = l_centre_name;
                    l_intray_list.finalised_ind = l_finalised;
                    l_intray_list.count_only = l_count_only;
                    l_intray_list.in_time_ind = l_in_time;
                    l_intray_list.escalated_ind = l_escalated;
                    // l_div_code is reused for the division name, looked up by the row's own
                    // division code.
                    l_outputs = new IPBValue[] { l_div_code };
                    PBSQL.Select( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(
                       new DBStatement(new string[] { 
                          "select div_name     from sr_div_codes    where div_code = ",
                          " "}, new IPBValue[] {
                          l_row_div_code}), new DBOutputVarInfo[] {
                          new DBOutputVarInfo(false)}), new IPBValue[] {
                          l_row_div_code}, l_outputs, new PBDataType[] {
                          PBDataType.PBStringDataType}, sqlsa);
                    l_div_code = (PBString)l_outputs[0];
                    if ( PBSystemFunctions.IsNull(l_div_code) )
                    {
                        l_div_code = new PBString("");
                    }
                    l_intray_list.division = l_div_code;
                    l_intray_list.refer_no = l_refer_no;
                    l_intray_list.officer_code = l_officer_code;
                    l_intray_list.department_name = l_dep_code;
                    l_intray_list.officer_surname = l_officer_surname;
                    l_intray_list.officer_given_name = l_officer_given_name;
                    l_intray_list.customer_surname = l_customer_surname;
                    l_intray_list.customer_given_name = l_customer_given_name;
                    l_intray_list.location_house_no = l_location_house_no;
                    l_intray_list.location_house_suffix = l_location_house_suffix;
                    l_intray_list.location_street_name = l_location_street_name;
                    l_intray_list.location_street_type = l_location_street_type;
                    l_intray_list.location_locality_name = l_location_locality_name;
                    l_intray_list.request_description = l_request_description;
                    // f_get_facility runs on the same sqlsa transaction as the other per-row
                    // lookups.
                    l_facility_name = c__f_get_facility.f_get_facility(l_request_id, sqlsa);
                    l_intray_list.facility_name = l_facility_name;
                    // Counts actions on this request that are assigned to the calling user's
                    // responsible code. Any count above 0 sets with_action to "Y", otherwise "N".
                    // l_group_officer is reused to hold the flag.
                    l_outputs = new IPBValue[] { l_count };
                    PBSQL.Select( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(
                       new DBStatement(new string[] { 
                          "select count (action_id)    from sr_assigned_to    where responsible_code = ",
                          "    and request_id = ",
                          " "}, new IPBValue[] {
                          l_user_resp_code,
                          l_request_id}), new DBOutputVarInfo[] {
                          new DBOutputVarInfo(false)}), new IPBValue[] {
                          l_user_resp_code,
                          l_request_id}, l_outputs, new PBDataType[] {
                          PBDataType.PBLongDataType}, sqlsa);
                    l_count = (PBLong)l_outputs[0];
                    if ( l_count > new PBInt(0) )
                    {
                        l_group_officer = new PBString("Y");
                    }
                    else
                    {
                        l_group_officer = new PBString("N");
                    }
                    l_intray_list.with_action = l_group_officer;

                    // With two successful rows, l_total goes 1, 2 and the entries occupy positions
                    // 1 and 2.
                    l_total++;
                    // Stores a clone of the reused buffer, because the next row overwrites
                    // l_intray_list.
                    ret_intray_list.action_intray_det[ret_intray_list.action_intray_det.Extend((int)l_total)] = (c__action_intray_details)PBSystemFunctions.PBClone(l_intray_list);
                }

            }
            while (!(l_ret != new PBInt(0)));
            // The cursor is closed after the loop ends.
            PBSQL.Close( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, curs_1);
        }
        // Disconnects the local transaction on every path that reached its connect, whether or not
        // the filter was found.
        PBSQL.Stop(PBSession.CurrentSession.rtthis, sqlsa);

        // ws_status and ws_message are not set on this path.
        return ret_intray_list;
    }

    /// <summary>
    /// Doubles every single quote so a value can be placed between quotes in SQL text. For example,
    /// O'NEIL becomes O''NEIL, and a value with no quotes comes back with the same text.
    /// </summary>
    private static PBString of_escape_sql(PBString value)
    {
        // A C# null reference comes back as it is.
        if ( (object)value == null )
        {
            return value;
        }
        // A PowerBuilder null value is returned as it is. Callers skip empty and null values
        // before they get here.
        if ( PBSystemFunctions.IsNull(value) )
        {
            return value;
        }
        // The replacement works on the underlying .NET string and wraps the result in a new
        // PBString.
        return new PBString(value.Value.Replace("'", "''"));
    }
    #endregion

}
