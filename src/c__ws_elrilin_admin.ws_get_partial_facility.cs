/*
 * Searches for active facilities whose names contain a given text, optionally limited to one
 * facility type, and returns each one with its responsible officer's name. The caller's
 * credentials are checked first through f_check_login, and a failed check returns only its status
 * and message. On success, a second transaction is built from SQLCA's settings so that officer
 * names can be selected while a facility cursor stays open on SQLCA. Each fetched row fills a
 * reused detail structure, which is cloned and appended to the result. tDOTNET is stopped after
 * the cursor loop, and SQLCA is stopped at the end unless the login message mentions the database.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Common;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_elrilin_admin : PBNonVisualObject
{
    #region Functions

    /// <summary>
    /// Sets ws_status and ws_message only on a failed login. On success facility_det holds one
    /// entry per matching row in facility-name order, and it stays empty when nothing matches.
    /// </summary>
    [PBFunction("ws_get_partial_facility", PBModifier.Public)]
    public virtual c__facility_list ws_get_partial_facility(PBString user_id, PBString password, PBString facility, PBString facility_type)
    {
        PBLong ll_status = PBLong.DefaultValue;
        PBLong ll_row_cnt = PBLong.DefaultValue;
        PBLong ll_pos = PBLong.DefaultValue;
        PBLong ll_facility_id = PBLong.DefaultValue;
        PBLong ll_address_id = PBLong.DefaultValue;
        PBString lc_facility_name = PBString.DefaultValue;
        PBString lc_facility_type = PBString.DefaultValue;
        PBString lc_facility_type_desc = PBString.DefaultValue;
        PBString lc_officer_code = PBString.DefaultValue;
        PBString lc_officer_name = PBString.DefaultValue;
        PBString lc_officer_surname = PBString.DefaultValue;
        PBString lc_officer_given_names = PBString.DefaultValue;
        PBString lc_message = PBString.DefaultValue;
        PBString lc_facility_description = PBString.DefaultValue;
        PBBoolean is_validated = PBBoolean.DefaultValue;
        // Second connection, used only for the officer-name selects inside the fetch loops, so
        // those selects run apart from SQLCA, which holds the open cursor.
        PBTransaction tDOTNET = null;
        c__facility_list detach_list = (c__facility_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__facility_list));
        // Single working row that is overwritten on every fetch. It is cloned before being stored;
        // without the clone, every list entry would share one object and show the last row.
        c__facility_list_det facility_list = (c__facility_list_det)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__facility_list_det));
        c__login_result is_struct_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        DBCursor l_ds_search = null;
        DBCursor l_ds_search_all = null;

        // The cloned login result replaces the instance created above, and its validated,
        // ws_status and ws_message fields decide the rest of the method.
        is_struct_login_result = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));

        is_validated = is_struct_login_result.validated;

        ll_status = is_struct_login_result.ws_status;

        lc_message = is_struct_login_result.ws_message;
        // *** workstation must be validated ***
        if ((bool)(is_validated == new PBBoolean(false)))
        {
            // Failed login: no connection is opened on this path, and the result carries no
            // facility rows.
            detach_list.ws_status = ll_status;

            detach_list.ws_message = lc_message;
        }
        else
        {
            // DBMS, database, login and DBParm are copied from SQLCA, so tDOTNET reaches the same
            // database as a separate transaction.
            tDOTNET = (PBTransaction)CreateInstance(typeof(PBTransaction));
            tDOTNET.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
            tDOTNET.Database = c__traveller.GetCurrentApplication().sqlca.Database;
            tDOTNET.LogID = c__traveller.GetCurrentApplication().sqlca.LogID;
            tDOTNET.LogPass = c__traveller.GetCurrentApplication().sqlca.LogPass;
            tDOTNET.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;

            // tDOTNET must be connected here, before the officer lookups in either branch. It is
            // stopped after the chosen cursor has been closed.
            PBSQL.Start(PBSession.CurrentSession.rtthis, tDOTNET, (bool)c__traveller.GetCurrentApplication().FreeDBLibraries);

            // now override parms with real values
            facility = new PBString("%") + facility + new PBString("%");

            // The % wrapping above makes the LIKE match the text anywhere in the name. For
            // example, "park" becomes "%park%" and, with both sides upper-cased, matches "Oak Park
            // Hostel". A null type is made empty here, so the test below takes the all-types
            // branch.
            if ((bool)PBSystemFunctions.IsNull(facility_type))
            {
                facility_type = new PBString("");
            }

            // A non-empty type limits the search. It may be given either as a type description or
            // as the type code itself.
            if ((bool)(facility_type != new PBString("")))
            {
                PBString ls_type1;

                // *** see if it is a code_type ***

                ls_type1 = new PBString("");

                IPBValue[] type_values = new IPBValue[] { ls_type1 };

                // Looks in code group '37' for a code whose description equals facility_type,
                // ignoring case. This select runs on SQLCA.
                PBSQL.Select(PBSession.CurrentSession.rtthis,
                    new DBStatement(new DBStatement(new string[]
                    {
                        "select code_code " +
                        "    from sr_common_codes " +
                        "   where upper (code_desc)= upper (", ")   and code_type = '37' "
                    }, new IPBValue[] { facility_type }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
                    new IPBValue[] { facility_type }, type_values,
                    new PBDataType[] { PBString.DataType }, c__traveller.GetCurrentApplication().sqlca);

                // The selected value comes back through the output array, not through ls_type1.
                // Null or empty means no description matched.
                ls_type1 = (PBString)type_values[0];

                if ((bool)PBSystemFunctions.IsNull(ls_type1))
                {
                    ls_type1 = new PBString("");
                }

                // Only a found code replaces facility_type. When nothing matched, the caller's
                // text is kept and compared directly with f.facility_type below, so passing a code
                // also works.
                if ((bool)(ls_type1 != new PBString("")))
                {
                    facility_type = ls_type1;
                }

                // *** now do the select **
                l_ds_search = new DBCursor("__DBVARPrefix_c2", new string[] { "select f.facility_id,f.address_id,f.facility_name,f.facility_desc,f.responsible_code,c.code_desc" +
                "    from sr_new_facility f,sr_common_codes c" +
                "    where f.facility_type = c.code_code and c.code_type = '37' and f.active_ind = 'Y'" +
                "    and upper (f.facility_name)like upper (", ")   and f.facility_type = ", "    order by facility_name " }, new IPBValue[] { facility, facility_type }, c__traveller.GetCurrentApplication().sqlca);
                // The cursor joins each active facility to its type description in group '37',
                // ordered by name. Its columns put facility_desc before responsible_code and the
                // type description last, unlike the all-types cursor, and the fetch list below
                // follows that order.
                PBSQL.Open(PBSession.CurrentSession.rtthis, l_ds_search);

                // A fetch is always tried at least once. The loop continues while SQLCode is 0, so
                // 100 at the end of rows or -1 on an error ends it, and a row is kept only when
                // its own fetch returned 0.
                do
                {
                    IPBValue[] fetch_values = new IPBValue[] { ll_facility_id, ll_address_id, lc_facility_name, lc_facility_description, lc_officer_code, lc_facility_type_desc };

                    PBSQL.Fetch(PBSession.CurrentSession.rtthis, l_ds_search, new DBStatement(new DBOutputVarInfo[]
                    {
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false)
                    }, DBFetchDirection.Next), new PBDataType[]
                    {
                PBLong.DataType,
                PBLong.DataType,
                PBString.DataType,
                PBString.DataType,
                PBString.DataType,
                    PBString.DataType
                    }, fetch_values);

                    ll_facility_id = (PBLong)fetch_values[0];
                    ll_address_id = (PBLong)fetch_values[1];
                    lc_facility_name = (PBString)fetch_values[2];
                    lc_facility_description = (PBString)fetch_values[3];
                    lc_officer_code = (PBString)fetch_values[4];
                    lc_facility_type_desc = (PBString)fetch_values[5];

                    if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                    {
                        // ll_row_cnt starts at 0 and is shared by both branches, so the first kept
                        // row becomes entry 1.
                        ll_row_cnt++;
                        facility_list.facility_id = ll_facility_id;
                        facility_list.address_id = ll_address_id;
                        facility_list.facility_name = lc_facility_name;
                        facility_list.facility_type = lc_facility_type_desc;
                        facility_list.facility_description = lc_facility_description;
                        facility_list.officer_code = lc_officer_code;

                        // *** derive responsible officer ***
                        lc_officer_name = new PBString("");

                        // The officer lookup is skipped for a null or empty code, which leaves
                        // officer_name empty for that row.
                        if ((bool)!(PBSystemFunctions.IsNull(lc_officer_code) | lc_officer_code == new PBString("")))
                        {
                            IPBValue[] officer_values = new IPBValue[] { new PBString(""), new PBString("") };

                            // This select runs on tDOTNET rather than SQLCA. If no officer row is
                            // found, the outputs keep their empty or null values, and the name
                            // works out empty.
                            PBSQL.Select(PBSession.CurrentSession.rtthis,
                                new DBStatement(new DBStatement(new string[] { "select surname,given_names " +
                            "    from sr_responsible " +
                            "   where responsible_code = ", " " }, new IPBValue[] { lc_officer_code }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
                                new IPBValue[] { lc_officer_code }, officer_values,
                                 new PBDataType[] { PBString.DataType, PBString.DataType }, tDOTNET);

                            lc_officer_surname = (PBString)officer_values[0];
                            lc_officer_given_names = (PBString)officer_values[1];

                            if ((bool)PBSystemFunctions.IsNull(lc_officer_surname))
                            {
                                lc_officer_surname = new PBString("");
                            }

                            if ((bool)PBSystemFunctions.IsNull(lc_officer_given_names))
                            {
                                lc_officer_given_names = new PBString("");
                            }

                            // Null parts are made empty first so that the concatenation stays a
                            // string. Trim drops the joining space when a part is empty; for
                            // example, surname "Ng" with no given names gives "Ng", not "Ng ".
                            lc_officer_name = PBSystemFunctions.Trim(lc_officer_surname + new PBString(" ") + lc_officer_given_names);
                        }

                        // The clone is stored at the slot from Extend with the new row count, so
                        // the third kept row fills slot 3.
                        facility_list.officer_name = lc_officer_name;

                        ((PBArray)detach_list.facility_det)[detach_list.facility_det.Extend((int)ll_row_cnt)] = ((c__facility_list_det)PBSystemFunctions.PBClone(facility_list));
                    }

                }
                 // *** next row ***
                while ((bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)));

                // The cursor is closed after the loop, whichever SQLCode ended it.
                PBSQL.Close(PBSession.CurrentSession.rtthis, l_ds_search);
            }
            else
            {
                // *** all types ***

                l_ds_search_all = new DBCursor("__DBVARPrefix_c1", new string[] { "select f.facility_id,f.address_id,f.facility_name,c.code_desc,f.responsible_code,f.facility_desc" +
                "    from sr_new_facility f,sr_common_codes c" +
                "    where f.facility_type = c.code_code and c.code_type = '37' and f.active_ind = 'Y'" +
                "    and upper (f.facility_name)like upper (", ")   order by facility_name " }, new IPBValue[] { facility }, c__traveller.GetCurrentApplication().sqlca);
                // Same join and filters, but with no type condition. Here the type description is
                // the fourth column and facility_desc the last, matching the fetch list below.
                PBSQL.Open(PBSession.CurrentSession.rtthis, l_ds_search_all);

                // Same loop rule as the typed branch: rows are kept while SQLCode stays 0.
                do
                {
                    IPBValue[] fetch_values = new IPBValue[] { ll_facility_id, ll_address_id, lc_facility_name, lc_facility_type, lc_officer_code, lc_facility_description };

                    PBSQL.Fetch(PBSession.CurrentSession.rtthis, l_ds_search_all, new DBStatement(new DBOutputVarInfo[]
                    {
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false)
                    }, DBFetchDirection.Next), new PBDataType[]
                    {
                PBLong.DataType,
                PBLong.DataType,
                PBString.DataType,
                PBString.DataType,
                PBString.DataType,
                    PBString.DataType
                    }, fetch_values);

                    ll_facility_id = (PBLong)fetch_values[0];
                    ll_address_id = (PBLong)fetch_values[1];
                    lc_facility_name = (PBString)fetch_values[2];
                    lc_facility_type = (PBString)fetch_values[3];
                    lc_officer_code = (PBString)fetch_values[4];
                    lc_facility_description = (PBString)fetch_values[5];

                    if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                    {
                        ll_row_cnt++;
                        facility_list.facility_id = ll_facility_id;
                        facility_list.address_id = ll_address_id;
                        facility_list.facility_name = lc_facility_name;
                        facility_list.facility_type = lc_facility_type;
                        facility_list.officer_code = lc_officer_code;
                        facility_list.facility_description = lc_facility_description;

                        // *** derive responsible officer ***
                        lc_officer_name = new PBString("");

                        // Same officer-name lookup as in the typed branch, again run on tDOTNET.
                        if ((bool)!(PBSystemFunctions.IsNull(lc_officer_code) | lc_officer_code == new PBString("")))
                        {
                            IPBValue[] officer_values = new IPBValue[] { new PBString(""), new PBString("") };

                            PBSQL.Select(PBSession.CurrentSession.rtthis,
                                new DBStatement(new DBStatement(new string[] { "select surname,given_names " +
                            "    from sr_responsible " +
                            "   where responsible_code = ", " " }, new IPBValue[] { lc_officer_code }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
                                new IPBValue[] { lc_officer_code }, officer_values,
                                 new PBDataType[] { PBString.DataType, PBString.DataType }, tDOTNET);

                            lc_officer_surname = (PBString)officer_values[0];
                            lc_officer_given_names = (PBString)officer_values[1];

                            if ((bool)PBSystemFunctions.IsNull(lc_officer_surname))
                            {
                                lc_officer_surname = new PBString("");
                            }

                            if ((bool)PBSystemFunctions.IsNull(lc_officer_given_names))
                            {
                                lc_officer_given_names = new PBString("");
                            }

                            lc_officer_name = PBSystemFunctions.Trim(lc_officer_surname + new PBString(" ") + lc_officer_given_names);
                        }

                        facility_list.officer_name = lc_officer_name;

                        ((PBArray)detach_list.facility_det)[detach_list.facility_det.Extend((int)ll_row_cnt)] = ((c__facility_list_det)PBSystemFunctions.PBClone(facility_list));
                    }

                }
                 // *** next row ***
                while ((bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)));

                PBSQL.Close(PBSession.CurrentSession.rtthis, l_ds_search_all);
            }

            // This is reached only after a successful login, once whichever cursor was used has
            // been closed.
            PBSQL.Stop(PBSession.CurrentSession.rtthis, tDOTNET);
        }

        // *** test the pos ***
        ll_pos = PBSystemFunctions.Pos(lc_message, new PBString("database"));

        // Pos returns 0 when "database" does not occur in the login message, and only then is
        // SQLCA stopped. This check runs after failed logins too, so any message mentioning the
        // database skips the disconnect.
        if ((bool)(ll_pos == (PBLong)new PBInt(0)))
        {
            PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }

        // After a successful login, ws_status and ws_message are never set by this method, and
        // only facility_det carries results.
        return detach_list;
    }
    #endregion
}
