/*
 * Two web-service methods check a caller's user id and password and, if they pass, return every
 * row of a lookup table as a list object. Each one calls f_check_login first; on failure it copies
 * only the login status and message into the result, and on success it opens a cursor on the
 * application's shared sqlca transaction. Rows are fetched one by one into local variables and
 * copied into one reused detail object, and a clone of that object is appended to the list's
 * array. After either path both methods disconnect sqlca unless the login message contains
 * "database", then return the list.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_elrilin_admin : PBNonVisualObject
{
    
    /// <summary>
    /// Returns all officer rows from sr_responsible, ordered by surname and then given names, or an
    /// empty list that carries the login failure status and message.
    /// </summary>
    [PBFunction("ws_get_officers", (PBModifier.None), ((PBFunctionType)(4)))]
    public virtual c__officers_list ws_get_officers(PBString user_id, PBString password)
    {
        // ll_index carries the ws_status from the login check. ll_counter starts at the default
        // and gives the 1-based position of each appended officer. li_pos holds the result of the
        // later search for "database".
        PBLong ll_index = PBLong.DefaultValue;
        PBLong ll_counter = PBLong.DefaultValue;
        PBLong li_pos = PBLong.DefaultValue;
        PBString responsible_code = PBString.DefaultValue;
        PBString surname = PBString.DefaultValue;
        PBString given_names = PBString.DefaultValue;
        PBString telephone = PBString.DefaultValue;
        PBString supervisor_code = PBString.DefaultValue;
        // Holds the fetched user_id column, kept apart so the user_id parameter is not overwritten
        // by row data.
        PBString user_id_db = PBString.DefaultValue;
        PBString mail_id = PBString.DefaultValue;
        PBString group_code = PBString.DefaultValue;
        PBString status_ind = PBString.DefaultValue;
        PBString other_officer = PBString.DefaultValue;
        PBString terminate_ind = PBString.DefaultValue;
        PBString fax_no = PBString.DefaultValue;
        PBString level_no = PBString.DefaultValue;
        PBString div_code = PBString.DefaultValue;
        PBString dep_code = PBString.DefaultValue;
        PBString def_printer = PBString.DefaultValue;
        PBString mobile_no = PBString.DefaultValue;
        PBString location = PBString.DefaultValue;
        PBString officer_type = PBString.DefaultValue;
        PBString computer_point = PBString.DefaultValue;
        PBString comments = PBString.DefaultValue;
        PBString profile_name = PBString.DefaultValue;
        PBString profile_password = PBString.DefaultValue;
        PBString mail_client_type = PBString.DefaultValue;
        PBString calendar_code = PBString.DefaultValue;
        PBString user_profile = PBString.DefaultValue;
        PBString security_group = PBString.DefaultValue;
        PBString case_mgr = PBString.DefaultValue;
        PBString lc_ws_message = PBString.DefaultValue;
        PBBoolean lc_validated = PBBoolean.DefaultValue;
        c__officers_list elrilin_officer_list = ((c__officers_list)(((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__officers_list))));
        c__officer_details officer_entry = ((c__officer_details)(((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__officer_details))));
        c__login_result loginStatus = ((c__login_result)(((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result))));
        DBCursor _f_get_officers_list_c1 = ((DBCursor)(null));
        // The login check runs before any query. Its validated flag, status and message decide
        // which branch runs, and the message also decides whether sqlca is stopped at the end.
        loginStatus = ((c__login_result)(PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password))));
        lc_validated = loginStatus.validated;
        ll_index = loginStatus.ws_status;
        lc_ws_message = loginStatus.ws_message;
        // On a failed login no query is run. The list gets only ws_status and ws_message, and its
        // officer array stays as created.
        if (lc_validated == new PBBoolean(false))
        {
            elrilin_officer_list.ws_status = ll_index;
            elrilin_officer_list.ws_message = lc_ws_message;
        }
        else
        {
            // The cursor binds a fixed select of 28 columns to the application's sqlca, so it uses
            // whatever connection that transaction holds.
            string __dbcur__ = "__DBVARPrefix_c1";
            string[] __dbvar__ = new string[] {
                    "select responsible_code,surname,given_names,telephone,supervisor_code,user_id,   mail_id,group_code,status_ind,other_officer,terminate_ind,fax_no,   level_no,div_code,dep_code,def_printer,mobile_no,location,officer_type,   computer_point,comments,profile_name,profile_password,mail_client_type,   calendar_code,user_profile,security_group,case_mgr    from sr_responsible order by surname,given_names "};
            _f_get_officers_list_c1 = new DBCursor(__dbcur__, __dbvar__, null, c__traveller.GetCurrentApplication().sqlca);
            if ((_f_get_officers_list_c1 == null))
            {
                string __dbcur__1 = "__DBVARPrefix_c1";
                string[] __dbvar__1 = new string[] {
                        "select responsible_code,surname,given_names,telephone,supervisor_code,user_id,   mail_id,group_code,status_ind,other_officer,terminate_ind,fax_no,   level_no,div_code,dep_code,def_printer,mobile_no,location,officer_type,   computer_point,comments,profile_name,profile_password,mail_client_type,   calendar_code,user_profile,security_group,case_mgr    from sr_responsible order by surname,given_names "};
                _f_get_officers_list_c1 = new DBCursor(__dbcur__1, __dbvar__1, null, c__traveller.GetCurrentApplication().sqlca);
            }
            // The cursor must be opened before the fetch loop and is closed after it. Both calls
            // run on the current session.
            Sybase.PowerBuilder.DB.PBSQL.Open(PBSession.CurrentSession.rtthis, _f_get_officers_list_c1);
            // Every pass rebuilds the fetch buffers, fetches one row and appends it only if
            // SQLCode is 0. The loop ends on the first nonzero SQLCode, whether that means no more
            // rows or an error. An empty table therefore ends the loop after one fetch and adds no
            // entries.
            do
            {
                int __dboutindex = 0;
                // The slot order must match the select column list exactly: responsible_code first
                // and case_mgr at position 27. Fetch fills slots by position, and all three arrays
                // here have 28 entries to match the 28 columns.
                IPBValue[] __dbio = new IPBValue[28];
                __dbio[__dboutindex++] = responsible_code;
                __dbio[__dboutindex++] = surname;
                __dbio[__dboutindex++] = given_names;
                __dbio[__dboutindex++] = telephone;
                __dbio[__dboutindex++] = supervisor_code;
                __dbio[__dboutindex++] = user_id_db;
                __dbio[__dboutindex++] = mail_id;
                __dbio[__dboutindex++] = group_code;
                __dbio[__dboutindex++] = status_ind;
                __dbio[__dboutindex++] = other_officer;
                __dbio[__dboutindex++] = terminate_ind;
                __dbio[__dboutindex++] = fax_no;
                __dbio[__dboutindex++] = level_no;
                __dbio[__dboutindex++] = div_code;
                __dbio[__dboutindex++] = dep_code;
                __dbio[__dboutindex++] = def_printer;
                __dbio[__dboutindex++] = mobile_no;
                __dbio[__dboutindex++] = location;
                __dbio[__dboutindex++] = officer_type;
                __dbio[__dboutindex++] = computer_point;
                __dbio[__dboutindex++] = comments;
                __dbio[__dboutindex++] = profile_name;
                __dbio[__dboutindex++] = profile_password;
                __dbio[__dboutindex++] = mail_client_type;
                __dbio[__dboutindex++] = calendar_code;
                __dbio[__dboutindex++] = user_profile;
                __dbio[__dboutindex++] = security_group;
                __dbio[__dboutindex++] = case_mgr;
                int __dbindex = 0;
                // One output descriptor for each of the 28 columns, all created with false.
                DBOutputVarInfo[] __dbvi = new DBOutputVarInfo[28];
                __dbvi[__dbindex++] = new DBOutputVarInfo(false);
                __dbvi[__dbindex++] = new DBOutputVarInfo(false);
                __dbvi[__dbindex++] = new DBOutputVarInfo(false);
                __dbvi[__dbindex++] = new DBOutputVarInfo(false);
                __dbvi[__dbindex++] = new DBOutputVarInfo(false);
                __dbvi[__dbindex++] = new DBOutputVarInfo(false);
                __dbvi[__dbindex++] = new DBOutputVarInfo(false);
                __dbvi[__dbindex++] = new DBOutputVarInfo(false);
                __dbvi[__dbindex++] = new DBOutputVarInfo(false);
                __dbvi[__dbindex++] = new DBOutputVarInfo(false);
                __dbvi[__dbindex++] = new DBOutputVarInfo(false);
                __dbvi[__dbindex++] = new DBOutputVarInfo(false);
                __dbvi[__dbindex++] = new DBOutputVarInfo(false);
                __dbvi[__dbindex++] = new DBOutputVarInfo(false);
                __dbvi[__dbindex++] = new DBOutputVarInfo(false);
                __dbvi[__dbindex++] = new DBOutputVarInfo(false);
                __dbvi[__dbindex++] = new DBOutputVarInfo(false);
                __dbvi[__dbindex++] = new DBOutputVarInfo(false);
                __dbvi[__dbindex++] = new DBOutputVarInfo(false);
                __dbvi[__dbindex++] = new DBOutputVarInfo(false);
                __dbvi[__dbindex++] = new DBOutputVarInfo(false);
                __dbvi[__dbindex++] = new DBOutputVarInfo(false);
                __dbvi[__dbindex++] = new DBOutputVarInfo(false);
                __dbvi[__dbindex++] = new DBOutputVarInfo(false);
                __dbvi[__dbindex++] = new DBOutputVarInfo(false);
                __dbvi[__dbindex++] = new DBOutputVarInfo(false);
                __dbvi[__dbindex++] = new DBOutputVarInfo(false);
                __dbvi[__dbindex++] = new DBOutputVarInfo(false);

                // Each statement fetches the next row in the cursor's direction.
                DBStatement __stmt = new DBStatement(__dbvi, DBFetchDirection.Next);
                // Every column is read as a String, so numeric-looking fields such as level_no
                // come back as text.
                PBDataType[] __tmptypelist = new PBDataType[28];
                __tmptypelist[0] = PBDataType.String;
                __tmptypelist[1] = PBDataType.String;
                __tmptypelist[2] = PBDataType.String;
                __tmptypelist[3] = PBDataType.String;
                __tmptypelist[4] = PBDataType.String;
                __tmptypelist[5] = PBDataType.String;
                __tmptypelist[6] = PBDataType.String;
                __tmptypelist[7] = PBDataType.String;
                __tmptypelist[8] = PBDataType.String;
                __tmptypelist[9] = PBDataType.String;
                __tmptypelist[10] = PBDataType.String;
                __tmptypelist[11] = PBDataType.String;
                __tmptypelist[12] = PBDataType.String;
                __tmptypelist[13] = PBDataType.String;
                __tmptypelist[14] = PBDataType.String;
                __tmptypelist[15] = PBDataType.String;
                __tmptypelist[16] = PBDataType.String;
                __tmptypelist[17] = PBDataType.String;
                __tmptypelist[18] = PBDataType.String;
                __tmptypelist[19] = PBDataType.String;
                __tmptypelist[20] = PBDataType.String;
                __tmptypelist[21] = PBDataType.String;
                __tmptypelist[22] = PBDataType.String;
                __tmptypelist[23] = PBDataType.String;
                __tmptypelist[24] = PBDataType.String;
                __tmptypelist[25] = PBDataType.String;
                __tmptypelist[26] = PBDataType.String;
                __tmptypelist[27] = PBDataType.String;

                // Fetch writes the row into __dbio and sets sqlca.SQLCode. The values are then
                // read back by the same positions into the named locals.
                Sybase.PowerBuilder.DB.PBSQL.Fetch(PBSession.CurrentSession.rtthis, _f_get_officers_list_c1, __stmt, __tmptypelist, __dbio);
                responsible_code = ((PBString)(__dbio[0]));
                surname = ((PBString)(__dbio[1]));
                given_names = ((PBString)(__dbio[2]));
                telephone = ((PBString)(__dbio[3]));
                supervisor_code = ((PBString)(__dbio[4]));
                user_id_db = ((PBString)(__dbio[5]));
                mail_id = ((PBString)(__dbio[6]));
                group_code = ((PBString)(__dbio[7]));
                status_ind = ((PBString)(__dbio[8]));
                other_officer = ((PBString)(__dbio[9]));
                terminate_ind = ((PBString)(__dbio[10]));
                fax_no = ((PBString)(__dbio[11]));
                level_no = ((PBString)(__dbio[12]));
                div_code = ((PBString)(__dbio[13]));
                dep_code = ((PBString)(__dbio[14]));
                def_printer = ((PBString)(__dbio[15]));
                mobile_no = ((PBString)(__dbio[16]));
                location = ((PBString)(__dbio[17]));
                officer_type = ((PBString)(__dbio[18]));
                computer_point = ((PBString)(__dbio[19]));
                comments = ((PBString)(__dbio[20]));
                profile_name = ((PBString)(__dbio[21]));
                profile_password = ((PBString)(__dbio[22]));
                mail_client_type = ((PBString)(__dbio[23]));
                calendar_code = ((PBString)(__dbio[24]));
                user_profile = ((PBString)(__dbio[25]));
                security_group = ((PBString)(__dbio[26]));
                case_mgr = ((PBString)(__dbio[27]));

                // A row is kept only when the fetch reported success. A failed or final fetch
                // still assigns the locals, but they are not appended.
                if ((c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)))
                {
                    // ll_counter becomes 1 for the first kept row and 2 for the second, so the
                    // array is extended to that size and the new last slot receives the row.
                    ll_counter++;
                    officer_entry.responsible_code = responsible_code;
                    officer_entry.surname = surname;
                    officer_entry.given_names = given_names;
                    officer_entry.telephone = telephone;
                    officer_entry.supervisor_code = supervisor_code;
                    officer_entry.user_id = user_id_db;
                    officer_entry.mail_id = mail_id;
                    officer_entry.group_code = group_code;
                    officer_entry.status_ind = status_ind;
                    officer_entry.other_officer = other_officer;
                    officer_entry.terminate_ind = terminate_ind;
                    officer_entry.fax_no = fax_no;
                    officer_entry.level_no = level_no;
                    officer_entry.div_code = div_code;
                    officer_entry.dep_code = dep_code;
                    // Several fields are renamed on the way out: def_printer goes to
                    // default_printer, and below, computer_point goes to provider_no.
                    officer_entry.default_printer = def_printer;
                    officer_entry.mobile_no = mobile_no;
                    officer_entry.location = location;
                    officer_entry.officer_type = officer_type;
                    officer_entry.provider_no = computer_point;
                    officer_entry.comments = comments;
                    officer_entry.profile_name = profile_name;
                    // profile_password is fetched from the table, but the returned entry gets
                    // PBString.DefaultValue in its place.
                    officer_entry.profile_password = PBString.DefaultValue;
                    officer_entry.mail_client_type = mail_client_type;
                    officer_entry.calendar_code = calendar_code;
                    officer_entry.user_profile = user_profile;
                    officer_entry.security_group = security_group;
                    officer_entry.case_mgr = case_mgr;
                    // officer_entry is the same instance for every row, so each array slot gets
                    // the PBClone result rather than the shared object that later rows overwrite.
                    elrilin_officer_list.elrilin_officer_details[elrilin_officer_list.elrilin_officer_details.Extend((int)ll_counter)] = ((c__officer_details)(PBSystemFunctions.PBClone(officer_entry)));
                }
            } while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)));
            // The cursor is closed only on the validated path, because only that path opened it.
            Sybase.PowerBuilder.DB.PBSQL.Close(PBSession.CurrentSession.rtthis, _f_get_officers_list_c1);
        }
        // Pos returns 0 when "database" does not occur in the login message. When the message is
        // empty because login passed with no message, this also gives 0.
        li_pos = PBSystemFunctions.Pos(lc_ws_message, new PBString("database"));
        if ((li_pos == new PBInt(0)))
        {
            // Disconnects sqlca whenever the login message lacks "database". This happens after
            // both the failed-login and the query paths.
            Sybase.PowerBuilder.DB.PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        // The caller gets either the filled officer array or the login failure fields, never both
        // set by this method.
        return elrilin_officer_list;
    }

    /// <summary>
    /// Same flow as ws_get_officers, but on sr_priority_codes: returns code and name pairs ordered
    /// by priority_name, or the login failure status and message.
    /// </summary>
    [PBFunction("ws_get_priority", (PBModifier.None), ((PBFunctionType)(4)))]
    public virtual c__priority_list ws_get_priority(PBString user_id, PBString password)
    {
        // ll_index carries the login ws_status, ll_counter numbers the appended priorities from 1,
        // and li_pos holds the search result for "database".
        PBLong ll_index = PBLong.DefaultValue;
        PBLong ll_counter = PBLong.DefaultValue;
        PBLong li_pos = PBLong.DefaultValue;
        PBString priority_code = PBString.DefaultValue;
        PBString priority_name = PBString.DefaultValue;
        PBString lc_ws_message = PBString.DefaultValue;
        PBBoolean lc_validated = PBBoolean.DefaultValue;
        // One priority_entry is created here and reused for every fetched row, and loginStatus is
        // replaced by the cloned login result below.
        c__priority_list elrilin_priority_list = ((c__priority_list)(((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__priority_list))));
        c__priority_details priority_entry = ((c__priority_details)(((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__priority_details))));
        c__login_result loginStatus = ((c__login_result)(((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result))));
        DBCursor _f_get_priority_list_c1 = ((DBCursor)(null));
        // Credentials are checked before the cursor is built. Only a true validated flag leads to
        // the query.
        loginStatus = ((c__login_result)(PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password))));
        lc_validated = loginStatus.validated;
        ll_index = loginStatus.ws_status;
        lc_ws_message = loginStatus.ws_message;
        // When validated is false, only status and message are set, and priority_det is left as
        // created.
        if (lc_validated == new PBBoolean(false))
        {
            elrilin_priority_list.ws_status = ll_index;
            elrilin_priority_list.ws_message = lc_ws_message;
        }
        else
        {
            // The select returns two columns, priority_code and then priority_name, which fix the
            // order of the fetch buffers below.
            string __dbcur__ = "__DBVARPrefix_c1";
            string[] __dbvar__ = new string[] {
                    "select priority_code,priority_name from sr_priority_codes order by priority_name "};
            _f_get_priority_list_c1 = new DBCursor(__dbcur__, __dbvar__, null, c__traveller.GetCurrentApplication().sqlca);
            if ((_f_get_priority_list_c1 == null))
            {
                string __dbcur__1 = "__DBVARPrefix_c1";
                string[] __dbvar__1 = new string[] {
                        "select priority_code,priority_name from sr_priority_codes order by priority_name "};
                _f_get_priority_list_c1 = new DBCursor(__dbcur__1, __dbvar__1, null, c__traveller.GetCurrentApplication().sqlca);
            }
            // The cursor is opened once on sqlca before the loop and closed after it, on the
            // validated path only.
            Sybase.PowerBuilder.DB.PBSQL.Open(PBSession.CurrentSession.rtthis, _f_get_priority_list_c1);
            // The loop appends each row fetched with SQLCode 0 and stops at the first nonzero
            // code, so an empty table yields an empty priority_det array.
            do
            {
                int __dboutindex = 0;
                // Slot 0 receives priority_code and slot 1 receives priority_name, matching the
                // select order. Both are typed as String below.
                IPBValue[] __dbio = new IPBValue[2];
                __dbio[__dboutindex++] = priority_code;
                __dbio[__dboutindex++] = priority_name;
                int __dbindex = 0;
                DBOutputVarInfo[] __dbvi = new DBOutputVarInfo[2];
                __dbvi[__dbindex++] = new DBOutputVarInfo(false);
                __dbvi[__dbindex++] = new DBOutputVarInfo(false);

                DBStatement __stmt = new DBStatement(__dbvi, DBFetchDirection.Next);
                PBDataType[] __tmptypelist = new PBDataType[2];
                __tmptypelist[0] = PBDataType.String;
                __tmptypelist[1] = PBDataType.String;

                // Fills both slots and sets SQLCode, then the values are read back by position.
                Sybase.PowerBuilder.DB.PBSQL.Fetch(PBSession.CurrentSession.rtthis, _f_get_priority_list_c1, __stmt, __tmptypelist, __dbio);
                priority_code = ((PBString)(__dbio[0]));
                priority_name = ((PBString)(__dbio[1]));
                if ((c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)))
                {
                    // With two kept rows, ll_counter goes 1 and then 2, and priority_det is
                    // extended to each count in turn to place the row at the end.
                    ll_counter++;
                    priority_entry.priority_code = priority_code;
                    priority_entry.priority_name = priority_name;
                    // A PBClone of the shared priority_entry is stored, so later rows assigned to
                    // priority_entry are not written into slots already filled.
                    elrilin_priority_list.priority_det[elrilin_priority_list.priority_det.Extend((int)ll_counter)] = ((c__priority_details)(PBSystemFunctions.PBClone(priority_entry)));
                }
            } while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)));
            Sybase.PowerBuilder.DB.PBSQL.Close(PBSession.CurrentSession.rtthis, _f_get_priority_list_c1);
        }
        // The same rule as the officer method: sqlca is stopped unless the login message contains
        // "database".
        li_pos = PBSystemFunctions.Pos(lc_ws_message, new PBString("database"));
        if ((li_pos == new PBInt(0)))
        {
            Sybase.PowerBuilder.DB.PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        // Returns the priority list, filled or carrying only the login failure fields.
        return elrilin_priority_list;
    }
}
