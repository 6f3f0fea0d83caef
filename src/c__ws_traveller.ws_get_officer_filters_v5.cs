/*
 * Builds the list of filters that an officer's screen offers, after checking the caller's login. A
 * failed login returns only a status and message. A passed login returns a fixed set of
 * home-screen entries, then the user's saved filters from sr_filters. The user's responsible code
 * selects their group codes. Those codes decide whether a static cursor or a dynamically prepared
 * query reads the saved filters. All database work runs on the application's shared sqlca
 * transaction, and each loop reads its SQLCode after every fetch.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

using System;



    [PBGroupAttribute(@"ws_traveller", PBGroupType.Function, @"c:\devt\elrilin\belnenor\traveller.pbl")]
    public partial class c__ws_traveller : PBNonVisualObject
    {
        /// <summary>
        /// Returns a c__filter_list whose filter_det array lists the fixed entries first (slots 1
        /// to 5 or 1 to 6), then one slot per saved filter row in query order. When the login
        /// fails, filter_det stays empty and only ws_status and ws_message are set.
        /// </summary>
        [PBFunctionAttribute(@"ws_get_officer_filters_v5", PBModifier.None, PBFunctionType.Function)]
        public virtual c__filter_list ws_get_officer_filters_v5(PBString user_id, PBString password, PBString filter_type)
        {
            /* Variable Declaration */
            PBUnboundedStringArray ls_groups = new PBUnboundedStringArray();
            // li_rows counts fetched group codes and starts at the PowerBuilder long default of
            // zero, so the first stored group lands at index 1. It is reused later as the loop
            // index over ls_groups.
            PBLong li_rows = PBLong.DefaultValue;
            PBLong li_number_filters = PBLong.DefaultValue;
            PBLong li_loop = PBLong.DefaultValue;
            PBLong li_filter_no = PBLong.DefaultValue;
            PBLong li_status = PBLong.DefaultValue;
            PBLong li_officer_filters = PBLong.DefaultValue;
            PBString ls_groupstring = PBString.DefaultValue;
            PBString ls_filter_type = PBString.DefaultValue;
            PBString ls_filter_share = PBString.DefaultValue;
            PBString ls_filter_name = PBString.DefaultValue;
            PBString ls_filter_group = PBString.DefaultValue;
            PBString ls_sql = PBString.DefaultValue;
            PBString ls_responsible_code = PBString.DefaultValue;
            PBString ls_message = PBString.DefaultValue;
            PBString ls_filter_data = PBString.DefaultValue;
            PBString ls_filter_details = PBString.DefaultValue;
            PBBoolean ib_filter_apply = PBBoolean.DefaultValue;
            IPBValue[] lv_select_into;
            IPBValue[] lv_fetch_group;
            IPBValue[] lv_fetch_filter;
            IPBValue[] lv_fetch_dynamic;
            // A single scratch filter record that is refilled for every fetched row. It is stored
            // by clone, so it never aliases an array slot.
            c__filter_details st_filter_details = (c__filter_details)PBSession.CurrentSession.CreateInstance(typeof(c__filter_details)); 
            c__filter_list st_filter_list = (c__filter_list)PBSession.CurrentSession.CreateInstance(typeof(c__filter_list)); 
            c__login_result st_login_note = (c__login_result)PBSession.CurrentSession.CreateInstance(typeof(c__login_result)); 
            DBCursor declare_c1 = null;
            DBCursor declare_c2 = null;
            DBCursor declare_my_cursor = null;
            // The login result is cloned so that the local copy does not share state with whatever
            // f_check_login returned.
            st_login_note = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
            ib_filter_apply = st_login_note.validated;
            li_status = st_login_note.ws_status;
            ls_message = st_login_note.ws_message;
            // Only an explicit false from validated short-circuits. In that case the login status
            // and message pass through unchanged, and no query runs.
            if (((PBBoolean)(ib_filter_apply == new PBBoolean(false))))
            {
                st_filter_list.ws_status = li_status;
                st_filter_list.ws_message = ls_message;
            }
            else
            {
                lv_select_into = new IPBValue[] { ls_responsible_code};
                // Looks up the caller's responsible code with a case-insensitive match on user_id.
                // If no row matches, ls_responsible_code keeps its default, and the group cursor
                // below then finds nothing for it.
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select responsible_code     from sr_responsible    where upper (user_id)= upper (", ")" }, (new IPBValue[] { user_id})), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), (new IPBValue[] { user_id}), lv_select_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                ls_responsible_code = (PBString)lv_select_into[0];
                // ACTION screens get six fixed entries because they add ESCALATED. Every other
                // filter_type gets five.
                if (((PBBoolean)(filter_type == new PBString(@"ACTION"))))
                {
                    li_officer_filters = (PBLong)new PBInt(6);
                }
                else
                {
                    li_officer_filters = (PBLong)new PBInt(5);
                }
                // Fills slots 1 to li_officer_filters with placeholder entries that have filter_no
                // 0 and type HOMESCREEN. Extend grows filter_det so that the indexed slot exists
                // before its fields are written.
                li_loop = (PBLong)new PBInt(1);
                for (; ((PBBoolean)(li_loop <= li_officer_filters)); li_loop += (PBLong)1)
                {
                    ((c__filter_details)(((PBArray)(st_filter_list.filter_det))[st_filter_list.filter_det.Extend(li_loop)])).filter_no = (PBLong)new PBInt(0);
                    ((c__filter_details)(((PBArray)(st_filter_list.filter_det))[st_filter_list.filter_det.Extend(li_loop)])).filter_type = new PBString(@"HOMESCREEN");
                    // The name depends on both the position and filter_type. Positions 3 to 5
                    // shift by one for ACTION, so that ESCALATED can sit at 3. For example, ACTION
                    // yields MY UNFINISHED, OVER DUE, ESCALATED, DUE TODAY, DUE 1-5 DAYS, DUE 6+
                    // DAYS. Other types yield the first two, then DUE TODAY, DUE 1-5 DAYS, DUE 6+
                    // DAYS.
                    switch (li_loop.Value)
                    {
                        case 1:
                            ((c__filter_details)(((PBArray)(st_filter_list.filter_det))[st_filter_list.filter_det.Extend(li_loop)])).filter_name = new PBString(@"MY UNFINISHED");
                            break;
                        case 2:
                            ((c__filter_details)(((PBArray)(st_filter_list.filter_det))[st_filter_list.filter_det.Extend(li_loop)])).filter_name = new PBString(@"OVER DUE");
                            break;
                        case 3:
                            if (((PBBoolean)(filter_type == new PBString(@"ACTION"))))
                            {
                                ((c__filter_details)(((PBArray)(st_filter_list.filter_det))[st_filter_list.filter_det.Extend(li_loop)])).filter_name = new PBString(@"ESCALATED");
                            }
                            else
                            {
                                ((c__filter_details)(((PBArray)(st_filter_list.filter_det))[st_filter_list.filter_det.Extend(li_loop)])).filter_name = new PBString(@"DUE TODAY");
                            }
                            break;
                        case 4:
                            if (((PBBoolean)(filter_type == new PBString(@"ACTION"))))
                            {
                                ((c__filter_details)(((PBArray)(st_filter_list.filter_det))[st_filter_list.filter_det.Extend(li_loop)])).filter_name = new PBString(@"DUE TODAY");
                            }
                            else
                            {
                                ((c__filter_details)(((PBArray)(st_filter_list.filter_det))[st_filter_list.filter_det.Extend(li_loop)])).filter_name = new PBString(@"DUE 1-5 DAYS");
                            }
                            break;
                        case 5:
                            if (((PBBoolean)(filter_type == new PBString(@"ACTION"))))
                            {
                                ((c__filter_details)(((PBArray)(st_filter_list.filter_det))[st_filter_list.filter_det.Extend(li_loop)])).filter_name = new PBString(@"DUE 1-5 DAYS");
                            }
                            else
                            {
                                ((c__filter_details)(((PBArray)(st_filter_list.filter_det))[st_filter_list.filter_det.Extend(li_loop)])).filter_name = new PBString(@"DUE 6+ DAYS");
                            }
                            break;
                        // Case 6 is only reached for ACTION, since other types stop the loop at 5.
                        case 6:
                            ((c__filter_details)(((PBArray)(st_filter_list.filter_det))[st_filter_list.filter_det.Extend(li_loop)])).filter_name = new PBString(@"DUE 6+ DAYS");
                            break;
                    }
                }
                // Reads every group code linked to the responsible code through sr_serv_offs, with
                // the code passed as a bound value.
                declare_c1 = new DBCursor(@"__DBVARPrefix_c1", new string[] { "   select group_code from sr_serv_offs where officer_code = ", " " }, (new IPBValue[] { ls_responsible_code}), c__traveller.GetCurrentApplication().sqlca);
                if (declare_c1 == null) declare_c1 = new DBCursor(@"__DBVARPrefix_c1", new string[] { "   select group_code from sr_serv_offs where officer_code = ", " " }, (new IPBValue[] { ls_responsible_code}), c__traveller.GetCurrentApplication().sqlca);
                PBSQL.Open(PBSession.CurrentSession.rtthis, declare_c1);
                // The loop repeats while SQLCode is 0. Any nonzero code, whether end of rows or an
                // error, ends it after the current pass. A row is stored only when its own fetch
                // returned 0, so the final failed fetch adds nothing.
                do
                {
                    lv_fetch_group = new IPBValue[] { ls_groupstring};
                    PBSQL.Fetch(PBSession.CurrentSession.rtthis, (DBDeclaration)declare_c1, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.String }, lv_fetch_group);
                    ls_groupstring = (PBString)lv_fetch_group[0];
                    if (((PBBoolean)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))))
                    {
                        li_rows++;
                        ((PBArray)(ls_groups))[((PBUnboundedArray)(ls_groups)).Extend(li_rows)] = ls_groupstring;
                    }
                } while (((PBBoolean)(!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)))));
                // The cursor is closed before the next cursor opens on the same sqlca.
                PBSQL.Close(PBSession.CurrentSession.rtthis, (DBDeclaration)declare_c1);
                // Joins the group codes into a SQL list of quoted literals for the dynamic IN
                // clause below.
                if (((PBBoolean)(PBSystemFunctions.UpperBound(ls_groups) > (PBLong)new PBInt(0))))
                {
                    li_rows = (PBLong)new PBInt(1);
                    for (; ((PBBoolean)(li_rows <= PBSystemFunctions.UpperBound(ls_groups))); li_rows += (PBLong)1)
                    {
                        if (((PBBoolean)(li_rows == (PBLong)new PBInt(1))))
                        {
                            // The first code is written without a leading comma. Embedded single
                            // quotes are doubled, and a null code becomes an empty literal. For
                            // example, the codes X and O'Y become 'X', 'O''Y'.
                            ls_groupstring = new PBString("'") + new PBString((((PBString)((PBArray)(ls_groups))[li_rows]).Value ?? "").Replace("'", "''")) + new PBString("'");
                        }
                        else
                        {
                            ls_groupstring += new PBString(", '") + new PBString((((PBString)((PBArray)(ls_groups))[li_rows]).Value ?? "").Replace("'", "''")) + new PBString("'");
                        }
                    }
                }
                else
                {
                    // An empty string marks "no groups" and steers the code to the static query.
                    ls_groupstring = new PBString(@"");
                }
                // Saved filters are appended after the fixed entries. The counter starts at 5 or
                // 6, so the first saved filter goes into slot 6 or 7.
                li_number_filters = li_officer_filters;
                // Without group codes, the query cannot build a valid IN list, so a static cursor
                // with bound user_id and filter_type is used instead.
                if (((PBBoolean)(ls_groupstring == new PBString(@""))))
                {
                    // Selects the caller's private filters (share P) plus every E or G shared
                    // filter of the requested type, sorted by filter_name descending. group_code
                    // is not read here, so the scratch record's group_code stays at its default.
                    declare_c2 = new DBCursor(@"__DBVARPrefix_c2", new string[] { "   select filter_no,filter_type,filter_share,filter_name,filter_data    from sr_filters    where ((user_id = ", " and filter_share = 'P')or    (filter_share in ('E','G')))and    filter_type = ", " order by filter_name desc " }, (new IPBValue[] { user_id, filter_type}), c__traveller.GetCurrentApplication().sqlca);
                    if (declare_c2 == null) declare_c2 = new DBCursor(@"__DBVARPrefix_c2", new string[] { "   select filter_no,filter_type,filter_share,filter_name,filter_data    from sr_filters    where ((user_id = ", " and filter_share = 'P')or    (filter_share in ('E','G')))and    filter_type = ", " order by filter_name desc " }, (new IPBValue[] { user_id, filter_type}), c__traveller.GetCurrentApplication().sqlca);
                    PBSQL.Open(PBSession.CurrentSession.rtthis, declare_c2);
                    do
                    {
                        lv_fetch_filter = new IPBValue[] { li_filter_no, ls_filter_type, ls_filter_share, ls_filter_name, ls_filter_data};
                        PBSQL.Fetch(PBSession.CurrentSession.rtthis, (DBDeclaration)declare_c2, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, lv_fetch_filter);
                        li_filter_no = (PBLong)lv_fetch_filter[0];
                        ls_filter_type = (PBString)lv_fetch_filter[1];
                        ls_filter_share = (PBString)lv_fetch_filter[2];
                        ls_filter_name = (PBString)lv_fetch_filter[3];
                        ls_filter_data = (PBString)lv_fetch_filter[4];
                        // Each successfully fetched row advances the slot index and is copied into
                        // the scratch record. The clone then stores an independent copy, so
                        // refilling the scratch record for the next row leaves earlier slots
                        // unchanged.
                        if (((PBBoolean)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))))
                        {
                            li_number_filters++;
                            st_filter_details.filter_no = li_filter_no;
                            st_filter_details.filter_type = ls_filter_type;
                            st_filter_details.filter_share = ls_filter_share;
                            st_filter_details.filter_name = ls_filter_name;
                            st_filter_details.filter_data = ls_filter_data;
                            ((PBArray)(st_filter_list.filter_det))[st_filter_list.filter_det.Extend(li_number_filters)] = (c__filter_details)PBSystemFunctions.PBClone(st_filter_details);
                        }
                    } while (((PBBoolean)(!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)))));
                    // Closing c2 ends this branch. Control then falls through to the return.
                    PBSQL.Close(PBSession.CurrentSession.rtthis, (DBDeclaration)declare_c2);
                }
                else
                {
                    // The query adds one more condition to the static one: filters whose
                    // group_code is in the caller's groups. It also returns group_code and sorts
                    // by filter_name ascending. The group list is spliced into the text, while
                    // user_id and filter_type stay as ? placeholders bound on open.
                    ls_sql = new PBString("SELECT filter_no, filter_type, filter_share, filter_name, group_code, filter_data ") + new PBString(" FROM sr_filters WHERE ((user_id = ?") + new PBString(" and filter_share = 'P')") + new PBString(" OR (filter_share in ('E','G')) OR (group_code in (") + ls_groupstring + new PBString(")))") + new PBString(" AND filter_type = ?") + new PBString(" ORDER BY filter_name");
                    declare_my_cursor = new DBCursor(@"__DBVARPrefix_my_cursor", c__traveller.GetCurrentApplication().sqlsa);
                    // The text must be prepared into sqlsa before the dynamic cursor opens. The
                    // cursor takes its statement from that same sqlsa.
                    PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, c__traveller.GetCurrentApplication().sqlca);
                    if (declare_my_cursor == null) declare_my_cursor = new DBCursor(@"__DBVARPrefix_my_cursor", c__traveller.GetCurrentApplication().sqlsa);
                    // Supplies user_id and filter_type for the two ? markers, in the order they
                    // appear in the text.
                    PBSQL.OpenDynamically3(PBSession.CurrentSession.rtthis, declare_my_cursor, new DBStatement(@"__DBVARPrefix_my_cursor"), (new IPBValue[] { user_id, filter_type}));
                    do
                    {
                        lv_fetch_dynamic = new IPBValue[] { li_filter_no, ls_filter_type, ls_filter_share, ls_filter_name, ls_filter_group, ls_filter_data};
                        PBSQL.Fetch(PBSession.CurrentSession.rtthis, (DBDeclaration)declare_my_cursor, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, lv_fetch_dynamic);
                        li_filter_no = (PBLong)lv_fetch_dynamic[0];
                        ls_filter_type = (PBString)lv_fetch_dynamic[1];
                        ls_filter_share = (PBString)lv_fetch_dynamic[2];
                        ls_filter_name = (PBString)lv_fetch_dynamic[3];
                        ls_filter_group = (PBString)lv_fetch_dynamic[4];
                        ls_filter_data = (PBString)lv_fetch_dynamic[5];
                        // The same append-and-clone step as the static branch. The difference is
                        // that group_code is filled from the fetched column.
                        if (((PBBoolean)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))))
                        {
                            li_number_filters++;
                            st_filter_details.filter_no = li_filter_no;
                            st_filter_details.filter_type = ls_filter_type;
                            st_filter_details.filter_share = ls_filter_share;
                            st_filter_details.filter_name = ls_filter_name;
                            st_filter_details.group_code = ls_filter_group;
                            st_filter_details.filter_data = ls_filter_data;
                            ((PBArray)(st_filter_list.filter_det))[st_filter_list.filter_det.Extend(li_number_filters)] = (c__filter_details)PBSystemFunctions.PBClone(st_filter_details);
                        }
                    } while (((PBBoolean)(!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)))));
                    // Closes the dynamic cursor once its fetch loop has ended on the first nonzero
                    // SQLCode.
                    PBSQL.Close(PBSession.CurrentSession.rtthis, (DBDeclaration)declare_my_cursor);
                }
            }
            // Every path reaches this single return, whether the login failed or the filters were
            // loaded.
            return st_filter_list;
        }
    }

