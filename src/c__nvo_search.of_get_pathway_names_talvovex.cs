/*
 * Searches contact identities by name or company and appends a summary entry for each match to
 * ist_search_list.search_dets. It runs only when istr_property_sys is "D". Phase one opens a
 * cursor on proptransobj that collects distinct identity keys into al_ids. With ib_match set,
 * names or company must equal the search string; otherwise they only need to contain its words in
 * order. Phase two looks up each key in sr_new_name through sqlca, reads contact rows only for
 * keys that lookup does not return, and appends a "Property&Rating Name" entry whose description
 * is the trimmed display name.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_search : PBNonVisualObject
{
    [PBFunction("of_get_pathway_names_talvovex", PBModifier.INHERITED, PBFunctionType.PBFUNCTION)]
    public virtual void of_get_pathway_names_talvovex()
    {
        // ll_upper holds the next free slot in ist_search_list.search_dets when an entry is
        // appended.
        PBLong ll_upper = PBLong.DefaultValue;
        PBLong ll_len = PBLong.DefaultValue;
        // ll is reused throughout as the loop status: it takes each SQLCode, and the select result
        // is also read into it, so every fetch loop sets it back to 0 before it starts.
        PBLong ll = PBLong.DefaultValue;
        // Identity keys from the search cursor, stored from index 1 upward; its upper bound later
        // drives the lookup loop.
        PBUnboundedLongArray al_ids = new PBUnboundedLongArray();
        PBLong ll_count = PBLong.DefaultValue;
        PBLong ll_total = PBLong.DefaultValue;
        PBLong ll_pos = PBLong.DefaultValue;
        // ll_name_ctr receives each fetched identity key and is later the key used for the
        // sr_new_name lookup and the contact queries.
        PBLong ll_name_ctr = PBLong.DefaultValue;
        PBString ls_resultname = PBString.DefaultValue;
        PBString ls_part1 = PBString.DefaultValue;
        PBString ls_part2 = PBString.DefaultValue;
        PBString ls_surname = PBString.DefaultValue;
        PBString ls_firstname = PBString.DefaultValue;
        PBString ls_title = PBString.DefaultValue;
        PBString ls_type = PBString.DefaultValue;
        PBString ls_descr = PBString.DefaultValue;
        // The contact fields from here down are filled from contact rows, and each is set only
        // while it is still null or empty.
        PBString ls_email = PBString.DefaultValue;
        PBString ls_addrh = PBString.DefaultValue;
        PBString ls_addrb = PBString.DefaultValue;
        PBString ls_mobile = PBString.DefaultValue;
        PBString ls_fax = PBString.DefaultValue;
        PBString ls_companyname = PBString.DefaultValue;
        PBString ls_search_string = PBString.DefaultValue;
        PBString ls_key_sai = PBString.DefaultValue;
        PBString ls_search_string2 = PBString.DefaultValue;
        PBString ls_initials = PBString.DefaultValue;
        // A single search_details instance, created through the session, is filled for every
        // identity and passed through PBClone before it is stored in the list.
        c__search_details lstr_s = (c__search_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
        DBCursor dynamic_cursor = null;
        DBCursor dynamic_cursor_1 = null;
        DBCursor dynamic_cursor_2 = null;
        DBCursor dynamic_cursor_3 = null;
        // For any property system other than "D", this returns before any query runs, so the list
        // is left unchanged.
        if ((istr_property_sys != @"D"))
        {
            return;
        }
        // Every entry appended by this method carries this result type.
        ls_resultname = @"Property&Rating Name";
        ls_part1 = Sybase.PowerBuilder.PBSystemFunctions.Trim(istr_part1);
        ls_part2 = Sybase.PowerBuilder.PBSystemFunctions.Trim(istr_part2);
        // A blank second part falls back to the first part before both get a trailing % wildcard.
        if ((ls_part2 == @""))
        {
            ls_part2 = ls_part1;
        }
        ls_part1 = (ls_part1 + @"%");
        ls_part2 = (ls_part2 + @"%");
        ls_search_string = istr_search_string;
        // fetch_args is the in/out buffer for every fetch and select: current values go in and
        // fetched values are read back from the same slots.
        IPBValue[] fetch_args;
        DBStatement fetch_stmt;
        DBStatement select_stmt;
        // ib_match picks an exact, case-insensitive comparison; otherwise the search string is
        // turned into a LIKE pattern.
        if ((ib_match == true))
        {
            // The first quote found anywhere in the string, searching from position 1, is removed
            // and the result trimmed. For 'Smith' the leading quote goes and Smith' is left.
            ll_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_search_string, @"'", (PBLong)new PBInt(1));
            if ((ll_pos > (PBLong)new PBInt(0)))
            {
                ls_search_string = Sybase.PowerBuilder.PBSystemFunctions.Trim(Sybase.PowerBuilder.PBSystemFunctions.Replace(ls_search_string, ll_pos, (PBLong)new PBInt(1), new PBString("")));
            }
            // The second search starts one character before the end, so only a quote in the last
            // two positions is found. For Smith' (length 6) it starts at 5, finds 6, and leaves
            // Smith.
            ll_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_search_string, @"'", Sybase.PowerBuilder.PBSystemFunctions.Len(ls_search_string) - (PBLong)new PBInt(1));
            if ((ll_pos > (PBLong)new PBInt(0)))
            {
                ls_search_string = Sybase.PowerBuilder.PBSystemFunctions.Trim(Sybase.PowerBuilder.PBSystemFunctions.Replace(ls_search_string, ll_pos, (PBLong)new PBInt(1), new PBString("")));
            }
            // The three bound values compare "surname given", "given surname" and company name,
            // each uppercased, so "smith john", "John Smith" or an exact company name all match.
            dynamic_cursor = new DBCursor("__DBVARPrefix_c8", new string[]{"      SELECT DISTINCT q.tpkcnaidty    FROM CNAIDTY q left outer join cnaccom b on q.tpkcnaidty = b.tfkcnaidty    left outer join CNACPNY c on Q.TPKCNAIDTY = C.TFKCNAIDTY    left outer join cnapers p ON p.tfkcnaidty = q.tpkcnaidty    left outer join CNATITL t on t.TPKCNATITL = p.TFKCNATITL    WHERE (Upper (p.SURNAME + ' ' + P.GIVENNAME)= upper (", "))or (Upper (p.GIVENNAME + ' ' + P.SURNAME)= upper (", "))or (Upper (c.COMPNAME)= upper (", "))   "}, new IPBValue[]{ls_search_string, ls_search_string, ls_search_string}, proptransobj);
            if ((dynamic_cursor is null))
            {
                dynamic_cursor = new DBCursor("__DBVARPrefix_c8", new string[]{"      SELECT DISTINCT q.tpkcnaidty    FROM CNAIDTY q left outer join cnaccom b on q.tpkcnaidty = b.tfkcnaidty    left outer join CNACPNY c on Q.TPKCNAIDTY = C.TFKCNAIDTY    left outer join cnapers p ON p.tfkcnaidty = q.tpkcnaidty    left outer join CNATITL t on t.TPKCNATITL = p.TFKCNATITL    WHERE (Upper (p.SURNAME + ' ' + P.GIVENNAME)= upper (", "))or (Upper (p.GIVENNAME + ' ' + P.SURNAME)= upper (", "))or (Upper (c.COMPNAME)= upper (", "))   "}, new IPBValue[]{ls_search_string, ls_search_string, ls_search_string}, proptransobj);
            }
            // The cursor runs on proptransobj, and each fetch is checked through that
            // transaction's SQLCode.
            PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dynamic_cursor);
            ll_total = (PBLong)new PBInt(0);
            ll = (PBLong)new PBInt(0);
            // The loop runs while SQLCode is 0. The first nonzero code, either no more rows or an
            // error, ends it.
            while ((ll == (PBLong)new PBInt(0)))
            {
                fetch_args = new IPBValue[]{ll_name_ctr};
                fetch_stmt = new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false)}, DBFetchDirection.Next);
                // Each fetch reads one long, the identity key, into fetch_args[0].
                PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dynamic_cursor, fetch_stmt, new PBDataType[]{PBDataType.Long}, fetch_args);
                ll_name_ctr = (PBLong)fetch_args[0];
                ll = proptransobj.SQLCode;
                if ((ll == (PBLong)new PBInt(0)))
                {
                    ll_total = (ll_total + (PBLong)new PBInt(1));
                    // The count check comes before the store. The row that takes ll_total past
                    // il_limit is still stored, so with il_limit = 50 at most 51 keys are kept.
                    if ((ll_total > il_limit))
                    {
                        ll = (PBLong)new PBInt(1);
                    }
                    // Extend grows al_ids to ll_total elements, and the new key goes into that
                    // last slot.
                    al_ids[al_ids.Extend((int)ll_total)] = ll_name_ctr;
                }
            }
            PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dynamic_cursor);
        }
        else
        {
            // Spaces become % and the whole is wrapped in %. So "john smith" becomes %john%smith%,
            // which matches "John A Smith" and also matches company names that contain both words
            // in that order.
            ls_search_string2 = c__f_global_replace.f_global_replace(ls_search_string, @" ", @"%");
            ls_search_string2 = (@"%" + ls_search_string2 + @"%");
            // DISTINCT keeps an identity joined to several rows from being returned, and
            // counted toward il_limit, more than once.
            dynamic_cursor_1 = new DBCursor("__DBVARPrefix_c9", new string[]{"      SELECT DISTINCT q.tpkcnaidty    FROM CNAIDTY q left outer join cnaccom b on q.tpkcnaidty = b.tfkcnaidty    left outer join CNACPNY c on Q.TPKCNAIDTY = C.TFKCNAIDTY    left outer join cnapers p ON p.tfkcnaidty = q.tpkcnaidty    left outer join CNATITL t on t.TPKCNATITL = p.TFKCNATITL    WHERE (Upper (p.SURNAME + \" \" + p.GIVENNAME)like upper (", "))Or    (Upper (p.GIVENNAME + \" \" + p.SURNAME)like upper (", "))Or    (Upper (c.COMPNAME)like upper (", "))   "}, new IPBValue[]{ls_search_string2, ls_search_string2, ls_search_string2}, proptransobj);
            if ((dynamic_cursor_1 is null))
            {
                dynamic_cursor_1 = new DBCursor("__DBVARPrefix_c9", new string[]{"      SELECT DISTINCT q.tpkcnaidty    FROM CNAIDTY q left outer join cnaccom b on q.tpkcnaidty = b.tfkcnaidty    left outer join CNACPNY c on Q.TPKCNAIDTY = C.TFKCNAIDTY    left outer join cnapers p ON p.tfkcnaidty = q.tpkcnaidty    left outer join CNATITL t on t.TPKCNATITL = p.TFKCNATITL    WHERE (Upper (p.SURNAME + \" \" + p.GIVENNAME)like upper (", "))Or    (Upper (p.GIVENNAME + \" \" + p.SURNAME)like upper (", "))Or    (Upper (c.COMPNAME)like upper (", "))   "}, new IPBValue[]{ls_search_string2, ls_search_string2, ls_search_string2}, proptransobj);
            }
            // This is the same collection loop as the exact-match branch, with the same limit
            // rule, on the LIKE cursor.
            PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dynamic_cursor_1);
            ll_total = (PBLong)new PBInt(0);
            ll = (PBLong)new PBInt(0);
            while ((ll == (PBLong)new PBInt(0)))
            {
                fetch_args = new IPBValue[]{ll_name_ctr};
                fetch_stmt = new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false)}, DBFetchDirection.Next);
                PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dynamic_cursor_1, fetch_stmt, new PBDataType[]{PBDataType.Long}, fetch_args);
                ll_name_ctr = (PBLong)fetch_args[0];
                ll = proptransobj.SQLCode;
                if ((ll == (PBLong)new PBInt(0)))
                {
                    ll_total = (ll_total + (PBLong)new PBInt(1));
                    if ((ll_total > il_limit))
                    {
                        ll = (PBLong)new PBInt(1);
                    }
                    al_ids[al_ids.Extend((int)ll_total)] = ll_name_ctr;
                }
            }
            PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dynamic_cursor_1);
        }
        // The number of keys collected. It is 0 when nothing matched, in which case no entry is
        // added.
        ll_count = Sybase.PowerBuilder.PBSystemFunctions.UpperBound(al_ids);
        ll_total = (PBLong)new PBInt(0);
        // ll_total now serves as a 1-based index into al_ids, pre-incremented so it runs from 1 to
        // ll_count.
        while ((ll_total < ll_count))
        {
            ll_total = (ll_total + (PBLong)new PBInt(1));
            ll_name_ctr = (PBLong)al_ids[ll_total];
            fetch_args = new IPBValue[]{ll};
            // Checks sr_new_name for a row whose name_ctr equals the identity key. This select
            // runs on the application's sqlca, not on proptransobj.
            select_stmt = new DBStatement(new DBStatement(new string[]{"select name_id     from sr_new_name    where name_ctr = ", "    "}, new IPBValue[]{ll_name_ctr}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, select_stmt, new IPBValue[]{ll_name_ctr}, fetch_args, new PBDataType[]{PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
            ll = (PBLong)fetch_args[0];
            // The status comes from sqlca because that is the transaction the select used.
            ll = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            // Contact details are read and an entry appended only when the select does not return
            // SQLCode 0. A key that sr_new_name already holds with no error adds nothing.
            if ((ll != (PBLong)new PBInt(0)))
            {
                // Reads the person, title, company and communication rows for one identity through
                // cnapcom, newest key first. Because each slot keeps its first value, the highest
                // TPKCNAPCOM row of each type wins.
                dynamic_cursor_2 = new DBCursor("__DBVARPrefix_c10", new string[]{"   SELECT p.SURNAME,p.GIVENNAME,t.TITLE,   a.CommType,b.DESCR,c.COMPNAME,p.INITIALS    FROM CNAIDTY q left outer join cnapcom b on q.tpkcnaidty = b.tfkcnaidty    left outer join CNACPNY c on q.tpkcnaidty = c.TFKCNAIDTY    left outer join CNACOMT a on a.TPKCNACOMT = b.TFKCNACOMT    left outer join cnapers p ON p.tfkcnaidty = q.tpkcnaidty    left outer join CNATITL T ON T.TPKCNATITL = P.TFKCNATITL    WHERE q.tpkcnaidty = ", "    ORDER BY b.TPKCNAPCOM DESC    "}, new IPBValue[]{ll_name_ctr}, proptransobj);
                if ((dynamic_cursor_2 is null))
                {
                    dynamic_cursor_2 = new DBCursor("__DBVARPrefix_c10", new string[]{"   SELECT p.SURNAME,p.GIVENNAME,t.TITLE,   a.CommType,b.DESCR,c.COMPNAME,p.INITIALS    FROM CNAIDTY q left outer join cnapcom b on q.tpkcnaidty = b.tfkcnaidty    left outer join CNACPNY c on q.tpkcnaidty = c.TFKCNAIDTY    left outer join CNACOMT a on a.TPKCNACOMT = b.TFKCNACOMT    left outer join cnapers p ON p.tfkcnaidty = q.tpkcnaidty    left outer join CNATITL T ON T.TPKCNATITL = P.TFKCNATITL    WHERE q.tpkcnaidty = ", "    ORDER BY b.TPKCNAPCOM DESC    "}, new IPBValue[]{ll_name_ctr}, proptransobj);
                }
                PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dynamic_cursor_2);
                ll = (PBLong)new PBInt(0);
                // Fetches until SQLCode leaves 0. Name, title and company are overwritten on every
                // fetch, while the contact slots only fill while empty.
                while ((ll == (PBLong)new PBInt(0)))
                {
                    fetch_args = new IPBValue[]{ls_surname,ls_firstname,ls_title,ls_type,ls_descr,ls_companyname,ls_initials};
                    fetch_stmt = new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}, DBFetchDirection.Next);
                    PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dynamic_cursor_2, fetch_stmt, new PBDataType[]{PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String}, fetch_args);
                    ls_surname = (PBString)fetch_args[0];
                    ls_firstname = (PBString)fetch_args[1];
                    ls_title = (PBString)fetch_args[2];
                    ls_type = (PBString)fetch_args[3];
                    ls_descr = (PBString)fetch_args[4];
                    ls_companyname = (PBString)fetch_args[5];
                    ls_initials = (PBString)fetch_args[6];
                    ll = proptransobj.SQLCode;
                    // Rows with a null or empty communication type are skipped for contact slots
                    // but still set the name fields.
                    if ((((ll == (PBLong)new PBInt(0)) && !((Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_type) || (ls_type == @""))))))
                    {
                        // Types are tested as substrings in the order Home, Business, Fax, Mobile,
                        // E-mail. A type containing more than one of these goes to the first one
                        // matched, and other types are ignored.
                        if ((Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_type, @"Home") != (PBLong)new PBInt(0)))
                        {
                            if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_addrh) || (ls_addrh == @"")))
                            {
                                ls_addrh = ls_descr;
                            }
                        }
                        else
                        {
                            if ((Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_type, @"Business") != (PBLong)new PBInt(0)))
                            {
                                if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_addrb) || (ls_addrb == @"")))
                                {
                                    ls_addrb = ls_descr;
                                }
                            }
                            else
                            {
                                if ((Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_type, @"Fax") != (PBLong)new PBInt(0)))
                                {
                                    if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_fax) || (ls_fax == @"")))
                                    {
                                        ls_fax = ls_descr;
                                    }
                                }
                                else
                                {
                                    if ((Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_type, @"Mobile") != (PBLong)new PBInt(0)))
                                    {
                                        if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_mobile) || (ls_mobile == @"")))
                                        {
                                            ls_mobile = ls_descr;
                                        }
                                    }
                                    else
                                    {
                                        // Unlike the branches above, the empty check for email is
                                        // in the same condition. A non-empty email slot leaves the
                                        // row unused here.
                                        if ((((Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_type, @"E-mail") != (PBLong)new PBInt(0)) && (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_email) || (ls_email == @"")))))
                                        {
                                            ls_email = ls_descr;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The cursor is closed before the company query so that both can reuse the same
                // local fields.
                PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dynamic_cursor_2);
                // A second pass reads communication rows through cnaccom, ordered by TPKCNACCOM
                // descending. It shares the same slots, so values already found in the first pass
                // take precedence.
                if ((ls_companyname != @""))
                {
                    dynamic_cursor_3 = new DBCursor("__DBVARPrefix_c11", new string[]{"   SELECT p.SURNAME,p.GIVENNAME,t.TITLE,   a.CommType,b.DESCR,c.COMPNAME,p.INITIALS    FROM CNAIDTY q left outer join cnaccom b on q.tpkcnaidty = b.tfkcnaidty    left outer join CNACPNY c on q.tpkcnaidty = c.TFKCNAIDTY    left outer join CNACOMT a on a.TPKCNACOMT = b.TFKCNACOMT    left outer join cnapers p ON p.tfkcnaidty = q.tpkcnaidty    left outer join CNATITL T ON T.TPKCNATITL = P.TFKCNATITL    WHERE q.tpkcnaidty = ", "    ORDER BY b.TPKCNACCOM DESC    "}, new IPBValue[]{ll_name_ctr}, proptransobj);
                    if ((dynamic_cursor_3 is null))
                    {
                        dynamic_cursor_3 = new DBCursor("__DBVARPrefix_c11", new string[]{"   SELECT p.SURNAME,p.GIVENNAME,t.TITLE,   a.CommType,b.DESCR,c.COMPNAME,p.INITIALS    FROM CNAIDTY q left outer join cnaccom b on q.tpkcnaidty = b.tfkcnaidty    left outer join CNACPNY c on q.tpkcnaidty = c.TFKCNAIDTY    left outer join CNACOMT a on a.TPKCNACOMT = b.TFKCNACOMT    left outer join cnapers p ON p.tfkcnaidty = q.tpkcnaidty    left outer join CNATITL T ON T.TPKCNATITL = P.TFKCNATITL    WHERE q.tpkcnaidty = ", "    ORDER BY b.TPKCNACCOM DESC    "}, new IPBValue[]{ll_name_ctr}, proptransobj);
                    }
                    PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dynamic_cursor_3);
                    ll = (PBLong)new PBInt(0);
                    // This has the same fetch and slot-filling rules as the first pass, applied to
                    // the cnaccom rows.
                    while ((ll == (PBLong)new PBInt(0)))
                    {
                        fetch_args = new IPBValue[]{ls_surname,ls_firstname,ls_title,ls_type,ls_descr,ls_companyname,ls_initials};
                        fetch_stmt = new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}, DBFetchDirection.Next);
                        PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dynamic_cursor_3, fetch_stmt, new PBDataType[]{PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String}, fetch_args);
                        ls_surname = (PBString)fetch_args[0];
                        ls_firstname = (PBString)fetch_args[1];
                        ls_title = (PBString)fetch_args[2];
                        ls_type = (PBString)fetch_args[3];
                        ls_descr = (PBString)fetch_args[4];
                        ls_companyname = (PBString)fetch_args[5];
                        ls_initials = (PBString)fetch_args[6];
                        ll = proptransobj.SQLCode;
                        if ((((ll == (PBLong)new PBInt(0)) && !((Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_type) || (ls_type == @""))))))
                        {
                            if ((Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_type, @"Home") != (PBLong)new PBInt(0)))
                            {
                                if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_addrh) || (ls_addrh == @"")))
                                {
                                    ls_addrh = ls_descr;
                                }
                            }
                            else
                            {
                                if ((Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_type, @"Business") != (PBLong)new PBInt(0)))
                                {
                                    if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_addrb) || (ls_addrb == @"")))
                                    {
                                        ls_addrb = ls_descr;
                                    }
                                }
                                else
                                {
                                    if ((Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_type, @"Fax") != (PBLong)new PBInt(0)))
                                    {
                                        if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_fax) || (ls_fax == @"")))
                                        {
                                            ls_fax = ls_descr;
                                        }
                                    }
                                    else
                                    {
                                        if ((Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_type, @"Mobile") != (PBLong)new PBInt(0)))
                                        {
                                            if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_mobile) || (ls_mobile == @"")))
                                            {
                                                ls_mobile = ls_descr;
                                            }
                                        }
                                        else
                                        {
                                            if ((((Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_type, @"E-mail") != (PBLong)new PBInt(0)) && (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_email) || (ls_email == @"")))))
                                            {
                                                ls_email = ls_descr;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dynamic_cursor_3);
                }
                // Every name and contact field is normalised the same way: null becomes "" and
                // anything else is trimmed. The concatenation and comparisons below therefore
                // never see a null.
                if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_surname)))
                {
                    ls_surname = (PBString)new PBString("");
                }
                else
                {
                    ls_surname = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_surname);
                }
                if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_firstname)))
                {
                    ls_firstname = (PBString)new PBString("");
                }
                else
                {
                    ls_firstname = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_firstname);
                }
                if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_title)))
                {
                    ls_title = (PBString)new PBString("");
                }
                else
                {
                    ls_title = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_title);
                }
                if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_addrh)))
                {
                    ls_addrh = (PBString)new PBString("");
                }
                else
                {
                    ls_addrh = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_addrh);
                }
                if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_addrb)))
                {
                    ls_addrb = (PBString)new PBString("");
                }
                else
                {
                    ls_addrb = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_addrb);
                }
                if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_mobile)))
                {
                    ls_mobile = (PBString)new PBString("");
                }
                else
                {
                    ls_mobile = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_mobile);
                }
                if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_companyname)))
                {
                    ls_companyname = (PBString)new PBString("");
                }
                else
                {
                    ls_companyname = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_companyname);
                }
                if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_fax)))
                {
                    ls_fax = (PBString)new PBString("");
                }
                else
                {
                    ls_fax = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_fax);
                }
                if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_email)))
                {
                    ls_email = (PBString)new PBString("");
                }
                else
                {
                    ls_email = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_email);
                }
                if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_initials)))
                {
                    ls_initials = (PBString)new PBString("");
                }
                else
                {
                    ls_initials = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_initials);
                }
                // The identity key is stored as text and becomes the entry's key.
                lstr_s.key_id = (PBString)Sybase.PowerBuilder.PBSystemFunctions.String(ll_name_ctr);
                lstr_s.result_type = ls_resultname;
                // The description is reset because lstr_s still holds the previous identity's
                // text.
                lstr_s.description = @"";
                // Empty parts leave extra spaces, which the outer trim removes. Title "", first
                // "Ann", surname "Lee" gives " Ann Lee", which trims to "Ann Lee".
                ls_key_sai = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_title + @" " + ls_firstname + @" " + ls_surname);
                // When title and both names are all empty, the company name is used instead, so
                // company-only identities still get a readable description.
                if (((ls_key_sai == @"") & (ls_companyname != @"")))
                {
                    ls_key_sai = ls_companyname;
                }
                lstr_s.description = lstr_s.description + ls_key_sai;
                ll_len = Sybase.PowerBuilder.PBSystemFunctions.Len(lstr_s.description);
                // The description is capped at its first 100 characters. A 130-character name
                // keeps positions 1 to 100.
                if ((ll_len > (PBLong)new PBInt(100)))
                {
                    lstr_s.description = Sybase.PowerBuilder.PBSystemFunctions.Mid(lstr_s.description, (PBLong)new PBInt(1), (PBLong)new PBInt(100));
                }
                // The new entry goes at the current upper bound plus one, so entries from earlier
                // searches already in the list are kept and this one is appended after them.
                ll_upper = Sybase.PowerBuilder.PBSystemFunctions.UpperBound(ist_search_list.search_dets);
                ll_upper = (ll_upper + (PBLong)new PBInt(1));
                ist_search_list.search_dets[ist_search_list.search_dets.Extend((int)ll_upper)] = (c__search_details)Sybase.PowerBuilder.PBSystemFunctions.PBClone(lstr_s);
            }
        }
    }
}
