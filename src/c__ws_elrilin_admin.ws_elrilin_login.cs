/*
 * Validates a web service login and returns one c__login_result that carries the outcome. The
 * credentials are checked first, and the validated flag chooses one of two paths. On failure, the
 * method keeps a per-user failed-attempt counter as text in sr_elrilin_ini and, once it reaches
 * three, deactivates the login in pb_user and then terminates the sr_responsible row. On success,
 * it builds the profile from several lookups, resets the counter and writes a log entry. Every
 * statement runs on the application's sqlca transaction, and each write is followed by a commit
 * when SQLCode is 0 and a rollback otherwise.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;


public partial class c__ws_elrilin_admin : PBNonVisualObject
{


    /// <summary>
    /// Checks the credentials with f_check_login and counts failed attempts per user in
    /// sr_elrilin_ini under the name TRAVELLERLOGINATTEMPTS. Three or more failures in a row mark the
    /// pb_user row inactive and terminate the matching sr_responsible row. A success resets the
    /// counter to 0, fills the profile and writes a log entry. The counter is stored as text in
    /// ini_data and converted to a number on each failure.
    /// </summary>
    [PBFunction("ws_elrilin_login", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__login_result ws_elrilin_login(PBString user_id, PBString password)
    {
        // lserrorcode and lsstatus hold f_check_login's ws_status and ws_message. They reach the
        // result only on the failure path, because the success path writes its own status and
        // message.
        PBLong lserrorcode = PBLong.DefaultValue;
        // lilogin is reused three ways: as the row count from the counter query, as the numeric
        // attempt count that the lockout test reads, and, on success, as the row count for the
        // reset.
        PBLong lilogin = PBLong.DefaultValue;
        PBString lsstatus = PBString.DefaultValue;
        PBString lssurname = PBString.DefaultValue;
        PBString lsresponsiblecode = PBString.DefaultValue;
        PBString lsclasscode = PBString.DefaultValue;
        PBString lssecuritygrpfrompb = PBString.DefaultValue;
        PBString lsinitials = PBString.DefaultValue;
        PBString lsdatagroup = PBString.DefaultValue;
        PBString lsstartwindow = PBString.DefaultValue;
        PBString lsinitialscreen = PBString.DefaultValue;
        PBString lsfacsvehcenter = PBString.DefaultValue;
        PBString lshowreceived = PBString.DefaultValue;
        PBString lsdivision = PBString.DefaultValue;
        PBString lsdepartment = PBString.DefaultValue;
        PBString lsinsure = PBString.DefaultValue;
        PBString lsavailableind = PBString.DefaultValue;
        PBString lsalternateofficer = PBString.DefaultValue;
        PBString lsdecodedname = PBString.DefaultValue;
        PBString lspasswordfrompb = PBString.DefaultValue;
        PBString lsusercode = PBString.DefaultValue;
        // lsattempts holds the counter in its stored text form, both as read from ini_data and as
        // written back after the increment.
        PBString lsattempts = PBString.DefaultValue;
        PBDateTime ldtavailable_from = PBDateTime.DefaultValue;
        PBDateTime ldtavailable_to = PBDateTime.DefaultValue;
        PBBoolean lbnterminated = PBBoolean.DefaultValue;
        // luservalidation is the result object that both paths fill and return. Its fields stay at
        // their defaults unless a path sets them.
        c__login_result luservalidation = (c__login_result)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__login_result));
        // lnvo_external receives the cloned check result below, and only its validated, ws_status
        // and ws_message fields are read from it.
        c__login_result lnvo_external = (c__login_result)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__login_result));
        // Works on a copy of the f_check_login result, so the fields read below belong to this
        // call only.
        lnvo_external = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.@f_check_login(user_id, password));
        // Despite its name, lbnterminated holds the validated flag: false means the credentials
        // were rejected, and the failure counting below runs.
        lbnterminated = lnvo_external.validated;
        // Copied out before the branch, because the failure path passes these two values straight
        // through to the caller.
        lserrorcode = lnvo_external.ws_status;
        lsstatus = lnvo_external.ws_message;
        // On failure the caller gets only the status and message from the check; validated keeps
        // its default value.
        if (((bool)(lbnterminated == (PBBoolean)(new PBBoolean(false)))))
        {
            {
                luservalidation.ws_status = lserrorcode;
                luservalidation.ws_message = lsstatus;
                // The select writes the fetched value into this one-slot array, which is why
                // lilogin is read back from slot 0 after the call and not from the variable
                // itself.
                IPBValue[] attempts_count_values = new IPBValue[]
                {
                    lilogin
                };
                // Every PBSQL call in this method takes the handle of the current web session,
                // fetched again before each statement.
                nint attempts_count_session_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                // Counts rows rather than selecting the value, so a user with no counter row yet
                // can be told apart from one whose counter is stored.
                string[] attempts_count_sql = new string[]
                {
                    "select count (*)    from sr_elrilin_ini    where upper (ini_group)= upper (",
                    ")   and upper (ini_name)= 'TRAVELLERLOGINATTEMPTS' "
                };
                // The SQL text is split where the bound value goes, so the two text pieces sit on
                // either side of user_id. The same value is passed again as the call inputs.
                IPBValue[] attempts_count_sql_inputs = new IPBValue[]
                {
                    user_id
                };
                // The inner statement joins the text pieces with their inputs, and the outer one
                // adds one DBOutputVarInfo per selected column, here one for the count.
                DBStatement attempts_count_statement = new DBStatement(new DBStatement(attempts_count_sql, attempts_count_sql_inputs), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
                IPBValue[] attempts_count_inputs = new IPBValue[]
                {
                    user_id
                };
                IPBValue[] attempts_count_outputs = attempts_count_values;
                // DT_LONG asks for the count as a long, which matches the PBLong cast that
                // follows.
                PBDataType[] attempts_count_types = new PBDataType[]
                {
                    PBDataType.DT_LONG
                };
                // The select runs on the application's sqlca, the same transaction that the writes
                // below commit or roll back.
                PBSQL.Select(attempts_count_session_handle, attempts_count_statement, attempts_count_inputs, attempts_count_outputs, attempts_count_types, c__traveller.GetCurrentApplication().sqlca);
                // Here lilogin is a row count, not the attempt number. 0 means no counter row
                // exists for this user, and any other count sends control to the
                // read-and-increment branch.
                lilogin = (PBLong)attempts_count_values[0];
                // No counter row yet: this is the first failure, so the row is created with 1 and
                // no read or increment is needed.
                if (((bool)(lilogin == (PBLong)(new PBInt(0)))))
                {
                    {
                        // AutoCommit is switched off on the shared sqlca. This method sets it to
                        // false in three places and never back to true, so later statements on
                        // that transaction also run without it.
                        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
                        nint attempts_insert_session_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                        // The user_id is stored as ini_group, and the counter starts as the text
                        // '1' because ini_data is written as text throughout.
                        string[] attempts_insert_sql = new string[]
                        {
                            "insert into sr_elrilin_ini (ini_group,ini_name,ini_data)   values (",
                            ",'TRAVELLERLOGINATTEMPTS','1')"
                        };
                        IPBValue[] attempts_insert_sql_inputs = new IPBValue[]
                        {
                            user_id
                        };
                        // Inserts and updates take the joined statement directly, with no output
                        // variable list, because they return no columns.
                        DBStatement attempts_insert_statement = new DBStatement(attempts_insert_sql, attempts_insert_sql_inputs);
                        IPBValue[] attempts_insert_inputs = new IPBValue[]
                        {
                            user_id
                        };
                        // If this insert fails, the next line rolls it back, but lilogin is still
                        // set to 1 afterwards, so the lockout test sees one attempt either way.
                        PBSQL.Insert(attempts_insert_session_handle, attempts_insert_statement, attempts_insert_inputs, c__traveller.GetCurrentApplication().sqlca);
                        // AutoCommit is off, so the insert has to be committed explicitly; on a
                        // SQL error it is rolled back.
                        if (((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(new PBInt(0))))) PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca); else PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                        // Set by hand because no value was read back from the table; the lockout
                        // test below relies on it.
                        lilogin = (PBLong)(new PBInt(1));
                    }
                }
                else
                {
                    {
                        // A counter row exists: read the stored text, add one and write it back.
                        // For example, a stored "2" becomes 3, is saved as "3", and leads to the
                        // lockout below.
                        IPBValue[] attempts_select_values = new IPBValue[]
                        {
                            lsattempts
                        };
                        // Same handle pattern as above. The value is fetched into the one-slot
                        // lsattempts array.
                        nint attempts_select_session_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                        // The count query compares ini_name through upper(), while this read and
                        // the update below compare it exactly. A row whose name is stored in
                        // another case is counted but not read or changed.
                        string[] attempts_select_sql = new string[]
                        {
                            "select ini_data     from sr_elrilin_ini    where upper (ini_group)= upper (",
                            ")   and ini_name = 'TRAVELLERLOGINATTEMPTS' "
                        };
                        IPBValue[] attempts_select_sql_inputs = new IPBValue[]
                        {
                            user_id
                        };
                        // A single DBOutputVarInfo, because only ini_data is selected.
                        DBStatement attempts_select_statement = new DBStatement(new DBStatement(attempts_select_sql, attempts_select_sql_inputs), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
                        IPBValue[] attempts_select_inputs = new IPBValue[]
                        {
                            user_id
                        };
                        IPBValue[] attempts_select_outputs = attempts_select_values;
                        // ini_data is fetched as a string, so the conversion to a number happens
                        // in code and not in SQL.
                        PBDataType[] attempts_select_types = new PBDataType[]
                        {
                            PBDataType.DT_STRING
                        };
                        PBSQL.Select(attempts_select_session_handle, attempts_select_statement, attempts_select_inputs, attempts_select_outputs, attempts_select_types, c__traveller.GetCurrentApplication().sqlca);
                        // lsattempts now holds the stored counter text, for example "2".
                        lsattempts = (PBString)attempts_select_values[0];
                        // Integer() converts the stored text to a number before the increment, so
                        // the column has to hold digits.
                        lilogin = (PBLong)PBSystemFunctions.Integer((PBAny)(lsattempts));
                        lilogin++;
                        // The incremented number is turned back into text for ini_data. For
                        // example, 3 becomes "3".
                        lsattempts = PBSystemFunctions.String((PBAny)(lilogin));
                        // AutoCommit is set off again before the update, as on the insert branch,
                        // so the commit or rollback on the result decides whether the new count is
                        // kept.
                        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
                        nint attempts_update_session_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                        // Three text pieces surround two bound values. The new count fills the
                        // first gap and user_id the second, so both input arrays must keep that
                        // order.
                        string[] attempts_update_sql = new string[]
                        {
                            "update sr_elrilin_ini    set ini_data = ",
                            "    where upper (ini_group)= upper (",
                            ")   and ini_name = 'TRAVELLERLOGINATTEMPTS' "
                        };
                        // The order matters: lsattempts comes first for set ini_data, and user_id
                        // second for the where clause.
                        IPBValue[] attempts_update_sql_inputs = new IPBValue[]
                        {
                            lsattempts,
                            user_id
                        };
                        // Built the same way as the insert statement, with the two bound values in
                        // the order the text pieces expect.
                        DBStatement attempts_update_statement = new DBStatement(attempts_update_sql, attempts_update_sql_inputs);
                        IPBValue[] attempts_update_inputs = new IPBValue[]
                        {
                            lsattempts,
                            user_id
                        };
                        // Two concurrent failed logins can read the same value, and each then
                        // writes the same incremented count.
                        PBSQL.Update(attempts_update_session_handle, attempts_update_statement, attempts_update_inputs, c__traveller.GetCurrentApplication().sqlca);
                        // If the update is rolled back, lilogin still holds the incremented value.
                        // The lockout test below then uses it even though the stored counter did
                        // not change.
                        if (((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(new PBInt(0))))) PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca); else PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    }
                }
                // Lockout threshold. The test is >= rather than ==, so every failure after the
                // third repeats the deactivation.
                if (((bool)(lilogin >= (PBLong)(new PBInt(3)))))
                {
                    {
                        // The login is disabled in pb_user first. The sr_responsible row is
                        // changed only if this update succeeds.
                        nint user_deactivate_session_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                        // Only active_flag changes in pb_user, to 'I'. The row is matched on
                        // login_id without regard to case.
                        string[] user_deactivate_sql = new string[]
                        {
                            "update pb_user    set active_flag = 'I'    where upper (login_id)= upper (",
                            ")"
                        };
                        IPBValue[] user_deactivate_sql_inputs = new IPBValue[]
                        {
                            user_id
                        };
                        // No output list, because this is an update.
                        DBStatement user_deactivate_statement = new DBStatement(user_deactivate_sql, user_deactivate_sql_inputs);
                        IPBValue[] user_deactivate_inputs = new IPBValue[]
                        {
                            user_id
                        };
                        // AutoCommit is still off from the counter write, so this change is kept
                        // only if the next line commits it.
                        PBSQL.Update(user_deactivate_session_handle, user_deactivate_statement, user_deactivate_inputs, c__traveller.GetCurrentApplication().sqlca);
                        if (((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(new PBInt(0)))))
                        {
                            {
                                // The pb_user change is committed on its own, so it stays in place
                                // even if the sr_responsible update that follows is rolled back.
                                PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                                // A one-slot output array that receives responsible_code, read
                                // back into lsusercode after the select.
                                IPBValue[] responsible_code_select_values = new IPBValue[]
                                {
                                    lsusercode
                                };
                                // Looks up the responsible_code for this login, because
                                // sr_responsible is updated by that code and not by user_id.
                                nint responsible_code_select_session_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                                string[] responsible_code_select_sql = new string[]
                                {
                                    "select responsible_code     from sr_responsible    where upper (user_id)= upper (",
                                    ")"
                                };
                                IPBValue[] responsible_code_select_sql_inputs = new IPBValue[]
                                {
                                    user_id
                                };
                                DBStatement responsible_code_select_statement = new DBStatement(new DBStatement(responsible_code_select_sql, responsible_code_select_sql_inputs), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
                                IPBValue[] responsible_code_select_inputs = new IPBValue[]
                                {
                                    user_id
                                };
                                IPBValue[] responsible_code_select_outputs = responsible_code_select_values;
                                PBDataType[] responsible_code_select_types = new PBDataType[]
                                {
                                    PBDataType.DT_STRING
                                };
                                // The select matches sr_responsible on user_id without regard to
                                // case, the same way the success path finds the profile row.
                                PBSQL.Select(responsible_code_select_session_handle, responsible_code_select_statement, responsible_code_select_inputs, responsible_code_select_outputs, responsible_code_select_types, c__traveller.GetCurrentApplication().sqlca);
                                // lsusercode now carries the responsible_code used as the key of
                                // the terminate update.
                                lsusercode = (PBString)responsible_code_select_values[0];
                                nint responsible_terminate_session_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                                // The row is marked terminated with terminate_ind 'Y' and
                                // status_ind 'N'. It is matched exactly on responsible_code, not
                                // through upper().
                                string[] responsible_terminate_sql = new string[]
                                {
                                    "update sr_responsible    set terminate_ind = 'Y',   status_ind = 'N'    where responsible_code = ",
                                    " "
                                };
                                IPBValue[] responsible_terminate_sql_inputs = new IPBValue[]
                                {
                                    lsusercode
                                };
                                // The single bound value is the responsible_code read above, not
                                // the login name.
                                DBStatement responsible_terminate_statement = new DBStatement(responsible_terminate_sql, responsible_terminate_sql_inputs);
                                IPBValue[] responsible_terminate_inputs = new IPBValue[]
                                {
                                    lsusercode
                                };
                                // This update is committed or rolled back on its own, separately
                                // from the pb_user commit above.
                                PBSQL.Update(responsible_terminate_session_handle, responsible_terminate_statement, responsible_terminate_inputs, c__traveller.GetCurrentApplication().sqlca);
                                if (((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(new PBInt(0))))) PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca); else PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                            }
                        }
                        else
                        {
                            // The pb_user update failed, so it is undone and the sr_responsible
                            // row is left unchanged.
                            PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                        }
                    }
                }
            }
        }
        else
        {
            {
                // Success path. One select fills ten outputs in column order. responsible_code
                // appears twice, once for lsusercode and once for lsresponsiblecode, so the order
                // of the array has to match the column list exactly.
                IPBValue[] officer_select_values = new IPBValue[]
                {
                    lsusercode,
                    lssurname,
                    lsdecodedname,
                    lsresponsiblecode,
                    lsclasscode,
                    lssecuritygrpfrompb,
                    lsavailableind,
                    ldtavailable_from,
                    ldtavailable_to,
                    lsalternateofficer
                };
                // From here on, each lookup uses the same handle, statement and output-array
                // pattern as the counter queries.
                nint officer_select_session_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                // All ten profile columns come from the one sr_responsible row whose user_id
                // matches without regard to case. given_names feeds lsdecodedname, and status_ind
                // feeds lsavailableind.
                string[] officer_select_sql = new string[]
                {
                    "select responsible_code,surname,given_names,responsible_code,class_code,security_group,status_ind,unavail_from,unavail_to,other_officer     from sr_responsible    WHERE Upper (user_id)= Upper (",
                    ")"
                };
                IPBValue[] officer_select_sql_inputs = new IPBValue[]
                {
                    user_id
                };
                // There are ten DBOutputVarInfo entries, one for each selected column. Adding or
                // removing a column means changing this list, the values array, the types array
                // and the reads below together.
                DBStatement officer_select_statement = new DBStatement(new DBStatement(officer_select_sql, officer_select_sql_inputs), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
                IPBValue[] officer_select_inputs = new IPBValue[]
                {
                    user_id
                };
                IPBValue[] officer_select_outputs = officer_select_values;
                // The types line up with the columns by position. Slots 7 and 8, unavail_from and
                // unavail_to, are datetimes, and the other eight are strings.
                PBDataType[] officer_select_types = new PBDataType[]
                {
                    PBDataType.DT_STRING,
                    PBDataType.DT_STRING,
                    PBDataType.DT_STRING,
                    PBDataType.DT_STRING,
                    PBDataType.DT_STRING,
                    PBDataType.DT_STRING,
                    PBDataType.DT_STRING,
                    PBDataType.DT_DATETIME,
                    PBDataType.DT_DATETIME,
                    PBDataType.DT_STRING
                };
                // After the select, each slot of officer_select_values holds the column at the
                // same position.
                PBSQL.Select(officer_select_session_handle, officer_select_statement, officer_select_inputs, officer_select_outputs, officer_select_types, c__traveller.GetCurrentApplication().sqlca);
                // Each slot is read back by position. Slots 0 and 3 both hold responsible_code, so
                // lsusercode and lsresponsiblecode get the same value.
                lsusercode = (PBString)officer_select_values[0];
                lssurname = (PBString)officer_select_values[1];
                lsdecodedname = (PBString)officer_select_values[2];
                lsresponsiblecode = (PBString)officer_select_values[3];
                lsclasscode = (PBString)officer_select_values[4];
                // The security group is not null-checked, unlike the text fields handled below,
                // and is used as is for the data group lookup.
                lssecuritygrpfrompb = (PBString)officer_select_values[5];
                lsavailableind = (PBString)officer_select_values[6];
                // The unavail_from and unavail_to columns land in ldtavailable_from and
                // ldtavailable_to, which are later returned as avail_from and avail_to without a
                // null check.
                ldtavailable_from = (PBDateTime)officer_select_values[7];
                ldtavailable_to = (PBDateTime)officer_select_values[8];
                lsalternateofficer = (PBString)officer_select_values[9];
                // Null text columns become empty strings so the result object never carries nulls
                // in these fields.
                if (((bool)(PBSystemFunctions.IsNull((PBAny)(lssurname)))))
                {
                    lssurname = new PBString("");
                }
                if (((bool)(PBSystemFunctions.IsNull((PBAny)(lsdecodedname)))))
                {
                    lsdecodedname = new PBString("");
                }
                if (((bool)(PBSystemFunctions.IsNull((PBAny)(lsclasscode)))))
                {
                    lsclasscode = new PBString("");
                }
                if (((bool)(PBSystemFunctions.IsNull((PBAny)(lsalternateofficer)))))
                {
                    lsalternateofficer = new PBString("");
                }
                if (((bool)(PBSystemFunctions.IsNull((PBAny)(lsavailableind)))))
                {
                    // A null status_ind is treated as "N".
                    lsavailableind = new PBString("N");
                }
                // A class code is returned only if its first character is "*". For example, "*ADM"
                // is kept and "ADM" is blanked; an empty code stays empty.
                if (!((bool)(lsclasscode == (PBString)(new PBString("")))))
                {
                    // Mid is 1-based, so start 1 and length 1 take the first character of the
                    // class code.
                    lsinitials = PBSystemFunctions.Mid(lsclasscode, (PBLong)(new PBInt(1)), (PBLong)(new PBInt(1)));
                    if (((bool)(lsinitials != (PBString)(new PBString("*")))))
                    {
                        // Blanking the code here means the result's class field is empty for any
                        // code that does not start with "*".
                        lsclasscode = new PBString("");
                    }
                }
                IPBValue[] data_group_select_values = new IPBValue[]
                {
                    lsdatagroup
                };
                nint data_group_select_session_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                // The data group is found through the user's security group in the
                // SECURITY/DATAGRP rows. A missing row leaves it empty.
                string[] data_group_select_sql = new string[]
                {
                    "select gen_code     from sr_sys_funct_data    where security_group = ",
                    "    and sys_code = 'SECURITY'    and function_code = 'DATAGRP' "
                };
                // The security group is bound as read from sr_responsible. A null value is passed
                // to the where clause unchanged.
                IPBValue[] data_group_select_sql_inputs = new IPBValue[]
                {
                    lssecuritygrpfrompb
                };
                // One output column, gen_code.
                DBStatement data_group_select_statement = new DBStatement(new DBStatement(data_group_select_sql, data_group_select_sql_inputs), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
                IPBValue[] data_group_select_inputs = new IPBValue[]
                {
                    lssecuritygrpfrompb
                };
                IPBValue[] data_group_select_outputs = data_group_select_values;
                PBDataType[] data_group_select_types = new PBDataType[]
                {
                    PBDataType.DT_STRING
                };
                PBSQL.Select(data_group_select_session_handle, data_group_select_statement, data_group_select_inputs, data_group_select_outputs, data_group_select_types, c__traveller.GetCurrentApplication().sqlca);
                // lsdatagroup receives gen_code from the matching SECURITY/DATAGRP row.
                lsdatagroup = (PBString)data_group_select_values[0];
                if (((bool)(PBSystemFunctions.IsNull((PBAny)(lsdatagroup)))))
                {
                    lsdatagroup = new PBString("");
                }
                IPBValue[] start_window_select_values = new IPBValue[]
                {
                    lsstartwindow
                };
                nint start_window_select_session_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                // Unlike the other lookups, sr_user_options is matched on user_id without upper(),
                // so the case has to match the stored value.
                string[] start_window_select_sql = new string[]
                {
                    "select start_window     from sr_user_options    where user_id = ",
                    " "
                };
                IPBValue[] start_window_select_sql_inputs = new IPBValue[]
                {
                    user_id
                };
                DBStatement start_window_select_statement = new DBStatement(new DBStatement(start_window_select_sql, start_window_select_sql_inputs), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
                IPBValue[] start_window_select_inputs = new IPBValue[]
                {
                    user_id
                };
                IPBValue[] start_window_select_outputs = start_window_select_values;
                PBDataType[] start_window_select_types = new PBDataType[]
                {
                    PBDataType.DT_STRING
                };
                // A missing sr_user_options row or a null start_window both end up as the empty
                // string after the check below.
                PBSQL.Select(start_window_select_session_handle, start_window_select_statement, start_window_select_inputs, start_window_select_outputs, start_window_select_types, c__traveller.GetCurrentApplication().sqlca);
                lsstartwindow = (PBString)start_window_select_values[0];
                // This null test compares IsNull with true explicitly. It behaves the same as the
                // bare IsNull tests above.
                if (((bool)(PBSystemFunctions.IsNull((PBAny)lsstartwindow) == new PBBoolean(true))))
                {
                    {
                        lsstartwindow = new PBString("");
                    }
                }
                // Maps the stored start window code to a screen name: A gives Action Intray, C
                // gives Request Intray and W gives New Request. Any other value, or none, falls
                // back to Action Intray.
                if (((bool)(lsstartwindow == (PBString)(new PBString("A")))))
                {
                    {
                        lsinitialscreen = new PBString("Action Intray");
                    }
                }
                else if (((bool)(lsstartwindow == (PBString)(new PBString("C")))))
                {
                    {
                        lsinitialscreen = new PBString("Request Intray");
                    }
                }
                else if (((bool)(lsstartwindow == (PBString)(new PBString("W")))))
                {
                    {
                        lsinitialscreen = new PBString("New Request");
                    }
                }
                else
                {
                    lsinitialscreen = new PBString("Action Intray");
                }
                // Returns early with status -1 before any profile fields are set or the counter is
                // reset.
                if (((bool)(PBSystemFunctions.IsNull((PBAny)(lspasswordfrompb)))))
                {
                    {
                        // The caller sees validated false with status -1, even though
                        // f_check_login accepted the credentials.
                        luservalidation.ws_message = new PBString("No password set in Elrilin");
                        luservalidation.ws_status = (PBLong)(new PBInt(-1));
                        luservalidation.validated = (PBBoolean)(new PBBoolean(false));
                        // This early return also skips the counter reset and the log entry, so the
                        // stored failed-attempt count keeps its value.
                        return luservalidation;
                    }
                }
                // A two-slot output array for centre_code and received_code, in that order.
                IPBValue[] centre_received_select_values = new IPBValue[]
                {
                    lsfacsvehcenter,
                    lshowreceived
                };
                nint centre_received_select_session_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                // The centre and how-received codes come from the same sr_user_options row as
                // start_window, and are not null-checked.
                string[] centre_received_select_sql = new string[]
                {
                    "select centre_code,received_code     from sr_user_options    where user_id = ",
                    " "
                };
                IPBValue[] centre_received_select_sql_inputs = new IPBValue[]
                {
                    user_id
                };
                DBStatement centre_received_select_statement = new DBStatement(new DBStatement(centre_received_select_sql, centre_received_select_sql_inputs), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
                IPBValue[] centre_received_select_inputs = new IPBValue[]
                {
                    user_id
                };
                IPBValue[] centre_received_select_outputs = centre_received_select_values;
                PBDataType[] centre_received_select_types = new PBDataType[]
                {
                    PBDataType.DT_STRING,
                    PBDataType.DT_STRING
                };
                // This is a second query on the same sr_user_options row as start_window, matched
                // on user_id with the exact case.
                PBSQL.Select(centre_received_select_session_handle, centre_received_select_statement, centre_received_select_inputs, centre_received_select_outputs, centre_received_select_types, c__traveller.GetCurrentApplication().sqlca);
                // Both codes are passed to the result exactly as read.
                lsfacsvehcenter = (PBString)centre_received_select_values[0];
                lshowreceived = (PBString)centre_received_select_values[1];
                // From here, the local values are copied into the result. The name fields hold the
                // null-safe versions from above, and class holds the code after the "*" rule.
                luservalidation.surname = lssurname;
                luservalidation.given_name = lsdecodedname;
                // The field is written as @class because class is a C# keyword.
                luservalidation.@class = lsclasscode;
                luservalidation.data_group = lsdatagroup;
                luservalidation.security_group = lssecuritygrpfrompb;
                // responsible_code is returned from lsresponsiblecode, slot 3 of the profile
                // select.
                luservalidation.responsible_code = lsresponsiblecode;
                luservalidation.initial_screen = lsinitialscreen;
                luservalidation.available_ind = lsavailableind;
                luservalidation.avail_from = ldtavailable_from;
                luservalidation.avail_to = ldtavailable_to;
                luservalidation.alternate_officer = lsalternateofficer;
                // The name is resolved from the alternate officer code, which may be the empty
                // string set above.
                luservalidation.alternate_officer_name = c__f_rs_get_officer_name.@f_rs_get_officer_name(lsalternateofficer);
                // centre_code and how_received_code come straight from sr_user_options.
                luservalidation.centre_code = lsfacsvehcenter;
                luservalidation.how_received_code = lshowreceived;
                // The success markers are set before the remaining lookups. Those lookups only add
                // labels and flags and cannot turn the result into a failure.
                luservalidation.ws_message = new PBString("");
                luservalidation.ws_status = (PBLong)(new PBInt(0));
                luservalidation.validated = (PBBoolean)(new PBBoolean(true));
                // A two-slot output array for t_div and t_dep.
                IPBValue[] site_labels_select_values = new IPBValue[]
                {
                    lsdivision,
                    lsdepartment
                };
                nint site_labels_select_session_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                // Site-wide labels are read from the system 'S' row in sr_site_setup and are the
                // same for every user.
                string[] site_labels_select_sql = new string[]
                {
                    "select t_div,t_dep     from sr_site_setup    where system_code = 'S' "
                };
                // This select has no bound value, so the text is a single piece and the inputs are
                // null.
                DBStatement site_labels_select_statement = new DBStatement(new DBStatement(site_labels_select_sql, (IPBValue[])null), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
                IPBValue[] site_labels_select_outputs = site_labels_select_values;
                PBDataType[] site_labels_select_types = new PBDataType[]
                {
                    PBDataType.DT_STRING,
                    PBDataType.DT_STRING
                };
                // Null inputs are passed here to match the statement, which has nothing to bind.
                PBSQL.Select(site_labels_select_session_handle, site_labels_select_statement, null, site_labels_select_outputs, site_labels_select_types, c__traveller.GetCurrentApplication().sqlca);
                lsdivision = (PBString)site_labels_select_values[0];
                lsdepartment = (PBString)site_labels_select_values[1];
                // A null or empty label falls back to the generic word, so the client always has
                // text to show.
                if (((bool)((bool)(PBSystemFunctions.IsNull((PBAny)lsdivision)) | (bool)(lsdivision == (PBString)(new PBString("")))))) lsdivision = new PBString("Division");
                if (((bool)((bool)(PBSystemFunctions.IsNull((PBAny)lsdepartment)) | (bool)(lsdepartment == (PBString)(new PBString("")))))) lsdepartment = new PBString("Department");
                // The labels are copied into div_name and dept_name only after the fallback, so
                // neither is ever null or empty.
                luservalidation.div_name = lsdivision;
                luservalidation.dept_name = lsdepartment;
                IPBValue[] insurance_select_values = new IPBValue[]
                {
                    lsinsure
                };
                nint insurance_select_session_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                // Reads sr_parameters with no filter, so the table is expected to hold a single
                // row.
                string[] insurance_select_sql = new string[]
                {
                    "select insurance_officer     from sr_parameters "
                };
                // Like the site labels query, this one has no bound value and a single text piece.
                DBStatement insurance_select_statement = new DBStatement(new DBStatement(insurance_select_sql, (IPBValue[])null), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
                IPBValue[] insurance_select_outputs = insurance_select_values;
                PBDataType[] insurance_select_types = new PBDataType[]
                {
                    PBDataType.DT_STRING
                };
                PBSQL.Select(insurance_select_session_handle, insurance_select_statement, null, insurance_select_outputs, insurance_select_types, c__traveller.GetCurrentApplication().sqlca);
                // lsinsure holds insurance_officer from sr_parameters and is used only for the Y/N
                // flag below.
                lsinsure = (PBString)insurance_select_values[0];
                // notify_insurance is "Y" when any insurance officer is configured and "N"
                // otherwise.
                if (((bool)((bool)(PBSystemFunctions.IsNull((PBAny)lsinsure)) | (bool)(lsinsure == (PBString)(new PBString(""))))))
                {
                    luservalidation.notify_insurance = new PBString("N");
                }
                else
                {
                    luservalidation.notify_insurance = new PBString("Y");
                }
                // lilogin is reused for the row count. On the success path it was never set
                // earlier, so its old value does not matter.
                IPBValue[] attempts_reset_count_values = new IPBValue[]
                {
                    lilogin
                };
                nint attempts_reset_count_session_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                // Resets the failed-attempt counter after a success, again creating the row if it
                // does not exist yet, so later failures start counting from zero.
                string[] attempts_reset_count_sql = new string[]
                {
                    "select count (*)    from sr_elrilin_ini    where upper (ini_group)= upper (",
                    ")   and upper (ini_name)= 'TRAVELLERLOGINATTEMPTS' "
                };
                IPBValue[] attempts_reset_count_sql_inputs = new IPBValue[]
                {
                    user_id
                };
                DBStatement attempts_reset_count_statement = new DBStatement(new DBStatement(attempts_reset_count_sql, attempts_reset_count_sql_inputs), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
                IPBValue[] attempts_reset_count_inputs = new IPBValue[]
                {
                    user_id
                };
                IPBValue[] attempts_reset_count_outputs = attempts_reset_count_values;
                PBDataType[] attempts_reset_count_types = new PBDataType[]
                {
                    PBDataType.DT_LONG
                };
                PBSQL.Select(attempts_reset_count_session_handle, attempts_reset_count_statement, attempts_reset_count_inputs, attempts_reset_count_outputs, attempts_reset_count_types, c__traveller.GetCurrentApplication().sqlca);
                // As on the failure path, 0 means no counter row exists yet for this user.
                lilogin = (PBLong)attempts_reset_count_values[0];
                // AutoCommit is switched off before the branch, so it covers both the insert and
                // the update below.
                c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
                // The row is created with "0" here, not "1", because this call was a success.
                if (((bool)(lilogin == (PBLong)(new PBInt(0)))))
                {
                    {
                        nint attempts_reset_insert_session_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                        string[] attempts_reset_insert_sql = new string[]
                        {
                            "insert into sr_elrilin_ini (ini_group,ini_name,ini_data)   values (",
                            ",'TRAVELLERLOGINATTEMPTS','0')"
                        };
                        IPBValue[] attempts_reset_insert_sql_inputs = new IPBValue[]
                        {
                            user_id
                        };
                        DBStatement attempts_reset_insert_statement = new DBStatement(attempts_reset_insert_sql, attempts_reset_insert_sql_inputs);
                        IPBValue[] attempts_reset_insert_inputs = new IPBValue[]
                        {
                            user_id
                        };
                        // A failed insert is rolled back on the next line, and the user then still
                        // has no counter row.
                        PBSQL.Insert(attempts_reset_insert_session_handle, attempts_reset_insert_statement, attempts_reset_insert_inputs, c__traveller.GetCurrentApplication().sqlca);
                        if (((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(new PBInt(0))))) PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca); else PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    }
                }
                else
                {
                    {
                        // The reset writes the literal '0', so only user_id is bound in this
                        // statement.
                        nint attempts_reset_update_session_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                        string[] attempts_reset_update_sql = new string[]
                        {
                            "update sr_elrilin_ini    set ini_data = '0'    where upper (ini_group)= upper (",
                            ")   and ini_name = 'TRAVELLERLOGINATTEMPTS' "
                        };
                        IPBValue[] attempts_reset_update_sql_inputs = new IPBValue[]
                        {
                            user_id
                        };
                        DBStatement attempts_reset_update_statement = new DBStatement(attempts_reset_update_sql, attempts_reset_update_sql_inputs);
                        IPBValue[] attempts_reset_update_inputs = new IPBValue[]
                        {
                            user_id
                        };
                        // As in the failure path's update, ini_name is compared exactly here.
                        PBSQL.Update(attempts_reset_update_session_handle, attempts_reset_update_statement, attempts_reset_update_inputs, c__traveller.GetCurrentApplication().sqlca);
                        // The log entry below runs whether this reset was committed or rolled
                        // back.
                        if (((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(new PBInt(0))))) PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca); else PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    }
                }
                // The log entry is written only on success, after the counter reset.
                c__f_rs_write_log_entry.@f_rs_write_log_entry(user_id);
            }
        }
        // Both paths return the same object. On failure it holds only ws_status and ws_message.
        return luservalidation;
    }
    //********************************************************************
    //  Description     : Web service login validation
    //********************************************************************
    //  Arguments       : user_id [STRING]
    //                    password [PASSWORD]
    //********************************************************************
}
