/*
 * Builds a summary of the associations recorded against one address for a web-service caller. Work
 * starts only after the login check passes and the caller's security group is allowed the ADDRESS,
 * ADDRSUM4 and ASSOC function. The address's property number and address counter are then read and
 * used as key values for four grouped cursors over nucAssociation and nucAssociationControl on
 * proptransobj. Each cursor row becomes one c__assoc_sum_details entry appended to the returned
 * list, tagged by type_code 1 to 4 for end-date-filtered or future associations seen from either
 * side. Status and message are set on the result only when the login or the property connection
 * fails.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__ws_traveller : PBNonVisualObject
{
    /// <summary>
    /// address_id selects the sr_new_address row. With history_ind 'Y', the first and third cursors
    /// drop their end-date filter, so ended associations are counted too; any other value keeps
    /// only open associations or those ending after today. The returned list always carries
    /// address_id. It holds no entries when validation, the permission check, the property
    /// connection or the istr_property_sys test stops the work.
    /// </summary>
    [PBFunction("ws_get_addr_assocs", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__assoc_sum_list ws_get_addr_assocs(PBString user_id, PBString password, PBLong address_id, PBString history_ind)
    {
        PBLong v_ws_status = new PBLong();
        PBLong v_match_code = new PBLong();
        // Holds the SQLCode after each fetch. The row loops keep running only while it is 0, so
        // 100 at end of data or a negative error code ends them.
        PBLong v_assoc_cnt = new PBLong();
        // Running 1-based position of the next entry in assoc_sum_det. All four cursors share it,
        // so their entries follow one another in cursor order.
        PBLong v_sum_cnt = new PBLong();

        PBLong v_type_cnt = new PBLong();

        PBString v_ws_message = new PBString();
        PBString v_security_group = new PBString();
        PBString v_responsible = new PBString();
        PBString v_match_properties = new PBString();
        PBString v_type_txt = new PBString();

        PBString v_type_desc = new PBString();
        PBString v_form_name = new PBString();
        PBString v_key_name = new PBString();
        PBString v_type_key = new PBString();

        // Bound twice into the first and third cursors. When it is null, the trailing 'is null'
        // test is true, so the end-date filter accepts every row.
        PBDate v_today = new PBDate();

        PBBoolean v_validated = new PBBoolean();
        PBBoolean v_able = new PBBoolean();

        PBTransaction tr_sys;



        c__assoc_sum_list my_ret = (c__assoc_sum_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__assoc_sum_list));

        // One working item is reused for every fetched row. Each row overwrites all of its fields,
        // including status_ind and type_code, before it is passed through PBClone and stored.
        c__assoc_sum_details v_assoc_sum_item = (c__assoc_sum_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__assoc_sum_details));



        // The login result's validated, ws_status and ws_message drive the first branch. On
        // failure the status and message go back to the caller as they came.
        c__login_result lr = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));

        v_validated = lr.validated;
        v_ws_status = lr.ws_status;
        v_ws_message = lr.ws_message;
        my_ret.address_id = address_id;

        // A login that is not validated skips all database work, including starting tr_sys.
        if ((bool)(v_validated == new PBBoolean(false)))
        {
            my_ret.ws_status = v_ws_status;
            my_ret.ws_message = v_ws_message;
        }
        else
        {
            // A separate transaction gets the DBMS, Database, ServerName and DBParm of the
            // application's sqlca. It is started here and stopped at the end of this branch
            // whether or not the caller is permitted.
            tr_sys = (PBTransaction)base.CreateInstance(typeof(PBTransaction));
            tr_sys.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
            tr_sys.Database = c__traveller.GetCurrentApplication().sqlca.Database;
            tr_sys.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
            tr_sys.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
            PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, tr_sys, (bool)c__traveller.GetCurrentApplication().FreeDBLibraries);

            IPBValue[] mytemp_out_1 = new IPBValue[] { v_security_group, v_responsible };
            // Reads the caller's security group and responsible code through sqlca. user_id is
            // matched case-insensitively by upper-casing both sides, so 'abc' and 'ABC' find the
            // same sr_responsible row.
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                new DBStatement(
                    new DBStatement(new string[] {
                        "select security_group,responsible_code " +
                        "    from sr_responsible    where upper (user_id)= upper (",
                        ")" },
                        new IPBValue[] { user_id }),
                    new DBOutputVarInfo[] {
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false) }),
                new IPBValue[] { user_id },
                mytemp_out_1,
                new PBDataType[] { PBDataType.STRING_TYPE, PBDataType.STRING_TYPE },
                c__traveller.GetCurrentApplication().sqlca);
            // The Select writes its outputs into the temporary array, so the values must be copied
            // back into the locals afterwards. Every Select and Fetch below follows the same
            // pattern.
            v_security_group = (PBString)mytemp_out_1[0];
            v_responsible = (PBString)mytemp_out_1[1];

            // The permission is looked up for the fixed ADDRESS, ADDRSUM4 and ASSOC arguments
            // against the group just read. Only a true result lets the address and its
            // associations be read.
            v_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("ADDRESS"), new PBString("ADDRSUM4"), new PBString("ASSOC"), v_security_group);

            if ((bool)(v_able == new PBBoolean(true)))
            {
                IPBValue[] mytemp_out_2 = new IPBValue[] { v_match_properties, v_match_code };
                // property_no arrives as a string and address_ctr as a long. They become the two
                // key values that nucAssociation.key1 or key2 is compared with: property_no for
                // 'Pr' rows and address_ctr for 'Addr' rows.
                PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                    new DBStatement(
                        new DBStatement(new string[] {
                            "select property_no,address_ctr " +
                            "    from sr_new_address    where address_id = ",
                            " " },
                            new IPBValue[] { address_id }),
                        new DBOutputVarInfo[] {
                            new DBOutputVarInfo(false),
                            new DBOutputVarInfo(false) }),
                    new IPBValue[] { address_id },
                    mytemp_out_2,
                    new PBDataType[] { PBDataType.STRING_TYPE, PBDataType.LONG_TYPE },
                    c__traveller.GetCurrentApplication().sqlca);
                v_match_properties = (PBString)mytemp_out_2[0];
                v_match_code = (PBLong)mytemp_out_2[1];

                // The cursors below run on proptransobj, so ws_connect_prop_sys must report status
                // 0 first. Any other status is passed back with its message in the else branch.
                c__db_connection_result connect_result = (c__db_connection_result)PBSystemFunctions.PBClone(ws_connect_prop_sys());
                v_ws_status = connect_result.ws_status;
                if ((bool)(v_ws_status == (PBLong)new PBInt(0)))
                {  // database is connected

                    // The cursors run only when istr_property_sys is 'P'. Otherwise the result
                    // goes back with no entries and no status set here.
                    if ((bool)(istr_property_sys == new PBString("P")))
                    { /* property ? */
                        // Example: history_ind 'Y' binds null, so an association that ended last
                        // year is still counted. 'N' binds today's date and drops it. An
                        // association with date_ended null or after today stays in both cases.
                        if ((bool)(history_ind == new PBString("Y")))
                        {
                            v_today.SetNull();
                        }
                        else
                        {
                            v_today = PBSystemFunctions.Today();
                        }

                        // Reset once, before the first cursor only. The three later cursors keep
                        // counting from where the previous one stopped.
                        v_sum_cnt = (PBLong)new PBInt(0);
                        DBCursor mytemp_cur_1;
                        // First cursor: associations where the address is side 1, matched by
                        // property number on 'Pr' rows or by address counter on 'Addr' rows. Rows
                        // are grouped by type, side-1 description, side-2 table, form and key
                        // name, so Count(*) gives how many associations share each group. Results
                        // come back ordered by description. The text pieces interleave with the
                        // four bound values in order, so v_today fills both the date_ended
                        // comparison and the 'is null' test.
                        mytemp_cur_1 = new DBCursor("__DBVARPrefix_c1", new string[] {
                            "   Select nucAssociation.association_type," +
                            "nucAssociationControl.identity1_description,Count (*),nucAssociationControl.related_table2," +
                            "   nucAssociationControl.identity2_form,nucAssociationControl.identity2_keyname" +
                            "    From nucAssociation,nucAssociationControl" +
                            "    Where nucAssociation.association_type = nucAssociationControl.association_type" +
                            "    and ((nucAssociationControl.related_table1 = 'Pr' and nucAssociation.key1 = ",
                            ")or    (nucAssociationControl.related_table1 = 'Addr' and nucAssociation.key1 = ",
                            "))   and (nucAssociation.date_ended is null or nucAssociation.date_ended > ",
                            " or ",
                            " is null)   GROUP BY nucAssociationControl.related_table2,nucAssociation.association_type,nucAssociationControl.identity1_description," +
                            "   nucAssociationControl.identity2_form,nucAssociationControl.identity2_keyname" +
                            "    ORDER BY nucAssociationControl.identity1_description" +
                            "    " }, new IPBValue[] { v_match_properties, v_match_code, v_today, v_today }, proptransobj);

                        PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, mytemp_cur_1);
                        // Seeding 0 makes the while test pass once, so the first Fetch runs.
                        v_assoc_cnt = (PBLong)new PBInt(0);
                        while ((bool)(v_assoc_cnt == (PBLong)new PBInt(0)))
                        { /* rows */
                            IPBValue[] mytemp_vals_1 = new IPBValue[] {
                                v_type_txt,
                                v_type_desc,
                                v_type_cnt,
                                v_type_key,
                                v_form_name,
                                v_key_name };

                            // The six fetched columns are type, description, count, related table,
                            // form and key name. Only the count is a long.
                            PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, mytemp_cur_1,
                                new DBStatement(new DBOutputVarInfo[] {
                                    new DBOutputVarInfo(false),
                                    new DBOutputVarInfo(false),
                                    new DBOutputVarInfo(false),
                                    new DBOutputVarInfo(false),
                                    new DBOutputVarInfo(false),
                                    new DBOutputVarInfo(false) }, DBFetchDirection.Next),
                                new PBDataType[] {PBDataType.STRING_TYPE,
                                    PBDataType.STRING_TYPE,
                                    PBDataType.LONG_TYPE,
                                    PBDataType.STRING_TYPE,
                                    PBDataType.STRING_TYPE,
                                    PBDataType.STRING_TYPE},
                                mytemp_vals_1);

                            // The values are copied back even when the fetch fails, but they are
                            // used only when SQLCode is 0.
                            v_type_txt = (PBString)mytemp_vals_1[0];
                            v_type_desc = (PBString)mytemp_vals_1[1];
                            v_type_cnt = (PBLong)mytemp_vals_1[2];
                            v_type_key = (PBString)mytemp_vals_1[3];
                            v_form_name = (PBString)mytemp_vals_1[4];
                            v_key_name = (PBString)mytemp_vals_1[5];

                            // The SQLCode is read from proptransobj because the cursor was
                            // declared on it, not on sqlca.
                            v_assoc_cnt = proptransobj.SQLCode;
                            // Only a successful fetch adds an entry. On 100 or an error the loop
                            // ends, and the entries already added are kept.
                            if ((bool)(v_assoc_cnt == (PBLong)new PBInt(0)))
                            { /* ok */
                                v_assoc_sum_item.type_txt = v_type_txt;
                                v_assoc_sum_item.type_desc = v_type_desc;
                                v_assoc_sum_item.type_cnt = v_type_cnt;
                                v_assoc_sum_item.type_key = v_type_key;
                                // An empty status_ind with type_code 1 marks rows from the first
                                // cursor: the address on side 1, filtered by end date.
                                v_assoc_sum_item.status_ind = new PBString("");
                                v_assoc_sum_item.type_code = (PBLong)new PBInt(1);
                                v_assoc_sum_item.form_name = v_form_name;
                                v_assoc_sum_item.key_name = v_key_name;
                                // Example: if this cursor returns two groups, their entries land
                                // at positions 1 and 2, and the first row from the next cursor
                                // goes to 3.
                                v_sum_cnt = v_sum_cnt + (PBLong)new PBInt(1);
                                ((PBArray)my_ret.assoc_sum_det)[my_ret.assoc_sum_det.Extend((int)v_sum_cnt)] = (c__assoc_sum_details)PBSystemFunctions.PBClone(v_assoc_sum_item);
                            }
                        }
                        // Each cursor is closed before the next one is declared and opened, so at
                        // most one is open at a time.
                        PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, mytemp_cur_1);
                        DBCursor mytemp_cur_2;
                        // Second cursor: same side-1 match and grouping as the first, but it keeps
                        // only associations whose date_effective is after the server's getdate().
                        // It has no end-date test and does not use v_today, so history_ind does
                        // not affect it. The first cursor has no date_effective test, so a future
                        // association with no end date is counted by both.
                        mytemp_cur_2 = new DBCursor("__DBVARPrefix_c2", new string[] {
                            "   Select nucAssociation.association_type," +
                            "nucAssociationControl.identity1_description,Count (*),nucAssociationControl.related_table2," +
                            "   nucAssociationControl.identity2_form,nucAssociationControl.identity2_keyname" +
                            " From nucAssociation,nucAssociationControl" +
                            "    Where nucAssociation.association_type = nucAssociationControl.association_type" +
                            "    and ((nucAssociationControl.related_table1 = 'Pr' and nucAssociation.key1 = ",
                            ")or    (nucAssociationControl.related_table1 = 'Addr' and nucAssociation.key1 = ",
                            "))   and nucAssociation.date_effective > getdate ()" +
                            "   GROUP BY nucAssociationControl.related_table2,nucAssociation.association_type,nucAssociationControl.identity1_description," +
                            "   nucAssociationControl.identity2_form,nucAssociationControl.identity2_keyname" +
                            "    ORDER BY nucAssociationControl.identity1_description" +
                            "    " }, new IPBValue[] { v_match_properties, v_match_code }, proptransobj);

                        PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, mytemp_cur_2);
                        // Reset so this loop runs; the previous loop ended on a non-zero SQLCode,
                        // and without the reset the while test would fail at once.
                        v_assoc_cnt = (PBLong)new PBInt(0);

                        while ((bool)(v_assoc_cnt == (PBLong)new PBInt(0)))
                        { /* rows */
                            IPBValue[] mytemp_vals_2 = new IPBValue[] {
                                v_type_txt,
                                v_type_desc,
                                v_type_cnt,
                                v_type_key,
                                v_form_name,
                                v_key_name };

                            PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, mytemp_cur_2,
                                new DBStatement(new DBOutputVarInfo[] {
                                    new DBOutputVarInfo(false),
                                    new DBOutputVarInfo(false),
                                    new DBOutputVarInfo(false),
                                    new DBOutputVarInfo(false),
                                    new DBOutputVarInfo(false),
                                    new DBOutputVarInfo(false) }, DBFetchDirection.Next),
                                new PBDataType[] {PBDataType.STRING_TYPE,
                                    PBDataType.STRING_TYPE,
                                    PBDataType.LONG_TYPE,
                                    PBDataType.STRING_TYPE,
                                    PBDataType.STRING_TYPE,
                                    PBDataType.STRING_TYPE},
                                mytemp_vals_2);

                            v_type_txt = (PBString)mytemp_vals_2[0];
                            v_type_desc = (PBString)mytemp_vals_2[1];
                            v_type_cnt = (PBLong)mytemp_vals_2[2];
                            v_type_key = (PBString)mytemp_vals_2[3];
                            v_form_name = (PBString)mytemp_vals_2[4];
                            v_key_name = (PBString)mytemp_vals_2[5];

                            v_assoc_cnt = proptransobj.SQLCode;
                            if ((bool)(v_assoc_cnt == (PBLong)new PBInt(0)))
                            { /* ok */
                                v_assoc_sum_item.type_txt = v_type_txt;
                                v_assoc_sum_item.type_desc = v_type_desc;
                                v_assoc_sum_item.type_cnt = v_type_cnt;
                                v_assoc_sum_item.type_key = v_type_key;
                                // 'Future' with type_code 2 marks side-1 associations that are not
                                // yet in effect.
                                v_assoc_sum_item.status_ind = new PBString("Future");
                                v_assoc_sum_item.type_code = (PBLong)new PBInt(2);
                                v_assoc_sum_item.form_name = v_form_name;
                                v_assoc_sum_item.key_name = v_key_name;
                                v_sum_cnt = v_sum_cnt + (PBLong)new PBInt(1);
                                ((PBArray)my_ret.assoc_sum_det)[my_ret.assoc_sum_det.Extend((int)v_sum_cnt)] = (c__assoc_sum_details)PBSystemFunctions.PBClone(v_assoc_sum_item);
                            }
                        }
                        PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, mytemp_cur_2);
                        DBCursor mytemp_cur_3;
                        // Third cursor mirrors the first from the other side. The address must be
                        // key2 under related_table2, and the description, table, form and key name
                        // come from the opposite columns. Rows are still filtered by end date
                        // through v_today.
                        mytemp_cur_3 = new DBCursor("__DBVARPrefix_c3", new string[] {
                            "   Select nucAssociation.association_type," +
                            "nucAssociationControl.identity2_description,Count (*),nucAssociationControl.related_table1," +
                            "   nucAssociationControl.identity1_form,nucAssociationControl.identity1_keyname" +
                            "    From nucAssociation,nucAssociationControl" +
                            "    Where nucAssociation.association_type = nucAssociationControl.association_type" +
                            "    and ((nucAssociationControl.related_table2 = 'Pr' and nucAssociation.key2 = ",
                            ")or    (nucAssociationControl.related_table2 = 'Addr' and nucAssociation.key2 = ",
                            "))   and (nucAssociation.date_ended is null or nucAssociation.date_ended > ",
                            " or ",
                            " is null)   GROUP BY nucAssociationControl.related_table1,nucAssociation.association_type,nucAssociationControl.identity2_description," +
                            "   nucAssociationControl.identity1_form,nucAssociationControl.identity1_keyname" +
                            "    ORDER BY nucAssociationControl.identity2_description" +
                            "    " }, new IPBValue[] { v_match_properties, v_match_code, v_today, v_today }, proptransobj);

                        PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, mytemp_cur_3);
                        v_assoc_cnt = (PBLong)new PBInt(0);
                        while ((bool)(v_assoc_cnt == (PBLong)new PBInt(0)))
                        { /* rows */
                            IPBValue[] mytemp_vals_3 = new IPBValue[] {
                                v_type_txt,
                                v_type_desc,
                                v_type_cnt,
                                v_type_key,
                                v_form_name,
                                v_key_name };

                            PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, mytemp_cur_3,
                                new DBStatement(new DBOutputVarInfo[] {
                                    new DBOutputVarInfo(false),
                                    new DBOutputVarInfo(false),
                                    new DBOutputVarInfo(false),
                                    new DBOutputVarInfo(false),
                                    new DBOutputVarInfo(false),
                                    new DBOutputVarInfo(false) }, DBFetchDirection.Next),
                                new PBDataType[] {PBDataType.STRING_TYPE,
                                    PBDataType.STRING_TYPE,
                                    PBDataType.LONG_TYPE,
                                    PBDataType.STRING_TYPE,
                                    PBDataType.STRING_TYPE,
                                    PBDataType.STRING_TYPE},
                                mytemp_vals_3);

                            v_type_txt = (PBString)mytemp_vals_3[0];
                            v_type_desc = (PBString)mytemp_vals_3[1];
                            v_type_cnt = (PBLong)mytemp_vals_3[2];
                            v_type_key = (PBString)mytemp_vals_3[3];
                            v_form_name = (PBString)mytemp_vals_3[4];
                            v_key_name = (PBString)mytemp_vals_3[5];

                            v_assoc_cnt = proptransobj.SQLCode;
                            if ((bool)(v_assoc_cnt == (PBLong)new PBInt(0)))
                            { /* ok */
                                v_assoc_sum_item.type_txt = v_type_txt;
                                v_assoc_sum_item.type_desc = v_type_desc;
                                v_assoc_sum_item.type_cnt = v_type_cnt;
                                v_assoc_sum_item.type_key = v_type_key;
                                // An empty status_ind with type_code 3 marks end-date-filtered
                                // rows where the address is side 2.
                                v_assoc_sum_item.status_ind = new PBString("");
                                v_assoc_sum_item.type_code = (PBLong)new PBInt(3);
                                v_assoc_sum_item.form_name = v_form_name;
                                v_assoc_sum_item.key_name = v_key_name;
                                v_sum_cnt = v_sum_cnt + (PBLong)new PBInt(1);
                                ((PBArray)my_ret.assoc_sum_det)[my_ret.assoc_sum_det.Extend((int)v_sum_cnt)] = (c__assoc_sum_details)PBSystemFunctions.PBClone(v_assoc_sum_item);
                            }
                        }
                        PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, mytemp_cur_3);
                        DBCursor mytemp_cur_4;
                        // Fourth cursor mirrors the second from side 2: key2 must match the
                        // address, and only associations with date_effective after getdate() are
                        // returned.
                        mytemp_cur_4 = new DBCursor("__DBVARPrefix_c4", new string[] {
                            "   Select nucAssociation.association_type," +
                            "nucAssociationControl.identity2_description,Count (*),nucAssociationControl.related_table1," +
                            "   nucAssociationControl.identity1_form,nucAssociationControl.identity1_keyname" +
                            "    From nucAssociation,nucAssociationControl" +
                            "    Where nucAssociation.association_type = nucAssociationControl.association_type" +
                            "    and ((nucAssociationControl.related_table2 = 'Pr' and nucAssociation.key2 = ",
                            ")or    (nucAssociationControl.related_table2 = 'Addr' and nucAssociation.key2 = ",
                            "))   and nucAssociation.date_effective > getdate ()" +
                            "   GROUP BY nucAssociationControl.related_table1,nucAssociation.association_type,nucAssociationControl.identity2_description," +
                            "   nucAssociationControl.identity1_form,nucAssociationControl.identity1_keyname" +
                            "    ORDER BY nucAssociationControl.identity2_description" +
                            "    " }, new IPBValue[] { v_match_properties, v_match_code }, proptransobj);

                        PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, mytemp_cur_4);
                        v_assoc_cnt = (PBLong)new PBInt(0);
                        while ((bool)(v_assoc_cnt == (PBLong)new PBInt(0)))
                        {/* rows */
                            IPBValue[] mytemp_vals_4 = new IPBValue[] {
                                v_type_txt,
                                v_type_desc,
                                v_type_cnt,
                                v_type_key,
                                v_form_name,
                                v_key_name };

                            PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, mytemp_cur_4,
                                new DBStatement(new DBOutputVarInfo[] {
                                    new DBOutputVarInfo(false),
                                    new DBOutputVarInfo(false),
                                    new DBOutputVarInfo(false),
                                    new DBOutputVarInfo(false),
                                    new DBOutputVarInfo(false),
                                    new DBOutputVarInfo(false) }, DBFetchDirection.Next),
                                new PBDataType[] {PBDataType.STRING_TYPE,
                                    PBDataType.STRING_TYPE,
                                    PBDataType.LONG_TYPE,
                                    PBDataType.STRING_TYPE,
                                    PBDataType.STRING_TYPE,
                                    PBDataType.STRING_TYPE},
                                mytemp_vals_4);

                            v_type_txt = (PBString)mytemp_vals_4[0];
                            v_type_desc = (PBString)mytemp_vals_4[1];
                            v_type_cnt = (PBLong)mytemp_vals_4[2];
                            v_type_key = (PBString)mytemp_vals_4[3];
                            v_form_name = (PBString)mytemp_vals_4[4];
                            v_key_name = (PBString)mytemp_vals_4[5];

                            v_assoc_cnt = proptransobj.SQLCode;
                            if ((bool)(v_assoc_cnt == (PBLong)new PBInt(0)))
                            { /* ok */
                                v_assoc_sum_item.type_txt = v_type_txt;
                                v_assoc_sum_item.type_desc = v_type_desc;
                                v_assoc_sum_item.type_cnt = v_type_cnt;
                                v_assoc_sum_item.type_key = v_type_key;
                                v_assoc_sum_item.status_ind = new PBString("Future");
                                // Completes the scheme: codes 1 and 2 come from side 1 and codes 3
                                // and 4 from side 2. Odd codes are end-date filtered and even
                                // codes are future.
                                v_assoc_sum_item.type_code = (PBLong)new PBInt(4);
                                v_assoc_sum_item.form_name = v_form_name;
                                v_assoc_sum_item.key_name = v_key_name;
                                v_sum_cnt = v_sum_cnt + (PBLong)new PBInt(1);
                                ((PBArray)my_ret.assoc_sum_det)[my_ret.assoc_sum_det.Extend((int)v_sum_cnt)] = (c__assoc_sum_details)PBSystemFunctions.PBClone(v_assoc_sum_item);
                            }
                        }
                        PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, mytemp_cur_4);
                    } /* property ? */
                } // database is connected
                else
                {
                    // A failed property connection is reported through the result, using the
                    // status and message from ws_connect_prop_sys, and no cursor runs.
                    my_ret.ws_status = connect_result.ws_status;
                    my_ret.ws_message = connect_result.ws_message;
                }
            } // able
            // Stops tr_sys on every validated call, including calls refused by the permission
            // check.
            PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, tr_sys);
        } // validated
        // Returned on every path. A failed login leaves only address_id, ws_status and ws_message
        // filled in.
        return my_ret;
    }
}
