public partial class c__nvo_search : Sybase.PowerBuilder.PBNonVisualObject {
    [Sybase.PowerBuilder.PBFunctionAttribute("of_get_req_udf_data", Sybase.PowerBuilder.PBModifier.None, (Sybase.PowerBuilder.PBFunctionType)4)]
    public virtual void of_get_req_udf_data() {
        Sybase.PowerBuilder.PBLong ll_sqlcode = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_request_id = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_fetch_request_id = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_count = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_upper = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBUnboundedLongArray ll_request_ids = new Sybase.PowerBuilder.PBUnboundedLongArray();
        Sybase.PowerBuilder.PBLong ll_order_no = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_udf_no = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_result_index = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBUnboundedIntArray li_order_nos = new Sybase.PowerBuilder.PBUnboundedIntArray();
        Sybase.PowerBuilder.PBUnboundedIntArray li_udf_nos = new Sybase.PowerBuilder.PBUnboundedIntArray();
        Sybase.PowerBuilder.PBString ls_result_type = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_finalised_ind = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_service_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_request_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_function_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_udf_name = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_refer_no = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBUnboundedStringArray ls_udf_types = new Sybase.PowerBuilder.PBUnboundedStringArray();
        Sybase.PowerBuilder.PBUnboundedStringArray ls_data_values = new Sybase.PowerBuilder.PBUnboundedStringArray();
        Sybase.PowerBuilder.PBString ls_sql = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_udf_type = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_data_value = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_part1 = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_yes_no = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_like_string = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_search_string = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBDateTime ldt_request_time = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        Sybase.PowerBuilder.PBBoolean lb_special = Sybase.PowerBuilder.PBBoolean.DefaultValue;
        Sybase.PowerBuilder.PBBoolean lb_is_date = Sybase.PowerBuilder.PBBoolean.DefaultValue;
        Sybase.PowerBuilder.PBBoolean lb_yes_no = Sybase.PowerBuilder.PBBoolean.DefaultValue;
        c__search_details lstr_search_details = (c__search_details)(object)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
        Sybase.PowerBuilder.DB.DBCursor lc_cursor = null;
        lb_special = new Sybase.PowerBuilder.PBBoolean(false);
        // Works on a copy of istr_part1 so that the date reformatting below does not change the
        // field.
        ls_part1 = istr_part1;
        // A date term is rewritten to the same dd-mmm-yyyy text form used in the LIKE pattern
        // below. lb_special and lb_is_date are both set so the date branch wins when the SQL is
        // built.
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsDate((Sybase.PowerBuilder.PBString)ls_part1) == new Sybase.PowerBuilder.PBBoolean(true))) {
            ls_part1 = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)Sybase.PowerBuilder.PBSystemFunctions.Date((Sybase.PowerBuilder.PBString)ls_part1), new Sybase.PowerBuilder.PBString("dd-mmm-yyyy"));
            lb_special = new Sybase.PowerBuilder.PBBoolean(true);
            lb_is_date = new Sybase.PowerBuilder.PBBoolean(true);
        }
        // Upper makes the test ignore case, but the term must equal the whole literal "YES%" (or
        // "NO%" below), percent sign included. Any other text, such as plain "yes", skips this
        // path and ends in the exact-match branch.
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Upper((Sybase.PowerBuilder.PBString)ls_part1) == new Sybase.PowerBuilder.PBString("YES%"))) {
            lb_yes_no = new Sybase.PowerBuilder.PBBoolean(true);
            // ls_yes_no holds the single-letter code compared against data_value, so "yes%"
            // searches for rows whose value is Y or y.
            ls_yes_no = new Sybase.PowerBuilder.PBString("Y");
            lb_special = new Sybase.PowerBuilder.PBBoolean(true);
        } else if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Upper((Sybase.PowerBuilder.PBString)ls_part1) == new Sybase.PowerBuilder.PBString("NO%"))) {
            lb_yes_no = new Sybase.PowerBuilder.PBBoolean(true);
            ls_yes_no = new Sybase.PowerBuilder.PBString("N");
            lb_special = new Sybase.PowerBuilder.PBBoolean(true);
        }
        // Each single quote is doubled before the text is pasted into the SQL literal, so a term
        // such as it's becomes it''s. Without this, the quote would end the string literal early
        // and the statement would fail.
        ls_search_string = c__f_global_replace.f_global_replace(istr_search_string, (Sybase.PowerBuilder.PBString)new Sybase.PowerBuilder.PBString("'"), (Sybase.PowerBuilder.PBString)new Sybase.PowerBuilder.PBString("''"));
        ls_like_string = ls_search_string;
        // Each space becomes a wildcard, so the words must appear in the same order but may have
        // anything between them. For example, "red car" becomes "%red%car%" with the
        // outer wildcards added just below.
        ls_like_string = c__f_global_replace.f_global_replace(ls_like_string, (Sybase.PowerBuilder.PBString)new Sybase.PowerBuilder.PBString(" "), (Sybase.PowerBuilder.PBString)new Sybase.PowerBuilder.PBString("%"));
        ls_like_string = new Sybase.PowerBuilder.PBString("%") + ls_like_string + new Sybase.PowerBuilder.PBString("%");
        // Every entry this method appends to the search list carries the result type "Request".
        ls_result_type = new Sybase.PowerBuilder.PBString("Request");
        // DISTINCT removes identical rows. A request with several matching UDFs still yields one
        // row per UDF, and so one result per UDF.
        ls_sql = new Sybase.PowerBuilder.PBString("select distinct request_id, order_no, udf_no, udf_type, data_value ") + new Sybase.PowerBuilder.PBString(" from sr_req_udf ");
        // lb_special is set to true only on the date and yes/no paths, so the branches inside this
        // block are reached only for a date or yes/no term.
        if ((bool)(lb_special == new Sybase.PowerBuilder.PBBoolean(true))) {
            // The date test comes first, so a date term always gets the date prefix match,
            // whatever lb_yes_no holds.
            if ((bool)(lb_is_date == new Sybase.PowerBuilder.PBBoolean(true))) {
                // Prefix match on the reformatted date, so values that start with the date text
                // also match, for example a value with a time after the date. Both sides are
                // upper-cased, so the month abbreviation's case does not matter.
                ls_sql = ls_sql + new Sybase.PowerBuilder.PBString(" where Upper(data_value) like '") + Sybase.PowerBuilder.PBSystemFunctions.Upper((Sybase.PowerBuilder.PBString)ls_part1) + new Sybase.PowerBuilder.PBString("%' ");
            } else if ((bool)(lb_yes_no == new Sybase.PowerBuilder.PBBoolean(true))) {
                // Exact match on the one-letter code, compared in upper case, so stored values of
                // y and Y both match.
                ls_sql = ls_sql + new Sybase.PowerBuilder.PBString(" where Upper(data_value) = '") + Sybase.PowerBuilder.PBSystemFunctions.Upper((Sybase.PowerBuilder.PBString)ls_yes_no) + new Sybase.PowerBuilder.PBString("' ");
            } else {
                ls_sql = ls_sql + new Sybase.PowerBuilder.PBString(" where Upper(data_value) like '") + ls_like_string + new Sybase.PowerBuilder.PBString("'");
            }
        } else {
            // This path is used when part1 is neither a date nor a yes/no term. It needs a whole-value match ignoring
            // case, not a substring match.
            ls_sql = ls_sql + new Sybase.PowerBuilder.PBString(" where Upper(data_value) = '") + Sybase.PowerBuilder.PBSystemFunctions.Upper((Sybase.PowerBuilder.PBString)ls_search_string) + new Sybase.PowerBuilder.PBString("' ");
        }
        // The cursor is bound to the dynamic staging area sqlsa. The statement must be prepared
        // there before the cursor is opened.
        lc_cursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_my_cursor", c__traveller.GetCurrentApplication().sqlsa);
        // Prepares the SQL text built above against the sqlca connection. This step must come
        // before OpenDynamically3, which runs whatever sqlsa holds.
        Sybase.PowerBuilder.DB.PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, c__traveller.GetCurrentApplication().sqlca);
        if ((object)lc_cursor == null) {
            lc_cursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_my_cursor", c__traveller.GetCurrentApplication().sqlsa);
        }
        // The statement has no placeholders, so no input values are passed; all search values are
        // already part of the SQL text.
        Sybase.PowerBuilder.DB.PBSQL.OpenDynamically3(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_cursor, new Sybase.PowerBuilder.DB.DBStatement("__DBVARPrefix_my_cursor"), (Sybase.PowerBuilder.IPBValue[])null);
        // Seeding ll_sqlcode with 0 makes the fetch loop run at least once. ll_count is the
        // 1-based index shared by the five parallel arrays.
        ll_sqlcode = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
        ll_count = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
        // Fetches until SQLCode turns non-zero, which ends the loop on end of data or on an error
        // alike.
        while ((bool)(ll_sqlcode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
            // The buffers are rebuilt on each pass and seeded with the previous values. Their
            // order and the types below must match the five selected columns: request_id,
            // order_no, udf_no, udf_type and data_value.
            Sybase.PowerBuilder.IPBValue[] lv_fetch_values = new Sybase.PowerBuilder.IPBValue[5];
            lv_fetch_values[0] = ll_fetch_request_id;
            lv_fetch_values[1] = ll_order_no;
            lv_fetch_values[2] = ll_udf_no;
            lv_fetch_values[3] = ls_udf_type;
            lv_fetch_values[4] = ls_data_value;
            Sybase.PowerBuilder.DB.DBOutputVarInfo[] lo_fetch_vars = new Sybase.PowerBuilder.DB.DBOutputVarInfo[5];
            lo_fetch_vars[0] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
            lo_fetch_vars[1] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
            lo_fetch_vars[2] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
            lo_fetch_vars[3] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
            lo_fetch_vars[4] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
            Sybase.PowerBuilder.DB.DBStatement lo_fetch_stmt = new Sybase.PowerBuilder.DB.DBStatement(lo_fetch_vars, (Sybase.PowerBuilder.DB.DBFetchDirection)1);
            Sybase.PowerBuilder.PBDataType[] lt_fetch_types = new Sybase.PowerBuilder.PBDataType[5];
            lt_fetch_types[0] = Sybase.PowerBuilder.PBDataType.Long;
            lt_fetch_types[1] = Sybase.PowerBuilder.PBDataType.Long;
            lt_fetch_types[2] = Sybase.PowerBuilder.PBDataType.Long;
            lt_fetch_types[3] = Sybase.PowerBuilder.PBDataType.String;
            lt_fetch_types[4] = Sybase.PowerBuilder.PBDataType.String;
            // Fetch writes the row into lv_fetch_values. The values are read back into the locals
            // right after, since the locals are not changed in place.
            Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (Sybase.PowerBuilder.DB.DBDeclaration)lc_cursor, lo_fetch_stmt, lt_fetch_types, lv_fetch_values);
            ll_fetch_request_id = (Sybase.PowerBuilder.PBLong)(object)lv_fetch_values[0];
            ll_order_no = (Sybase.PowerBuilder.PBLong)(object)lv_fetch_values[1];
            ll_udf_no = (Sybase.PowerBuilder.PBLong)(object)lv_fetch_values[2];
            ls_udf_type = (Sybase.PowerBuilder.PBString)(object)lv_fetch_values[3];
            ls_data_value = (Sybase.PowerBuilder.PBString)(object)lv_fetch_values[4];
            // SQLCode is read straight after the fetch. Only 0 means a row was returned, and any
            // other value stops the loop.
            ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if ((bool)(ll_sqlcode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
                // The row goes into the same 1-based slot of all five arrays, so index n in each
                // array describes the same fetched row. The second loop depends on this alignment.
                ll_count += (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
                ((Sybase.PowerBuilder.PBArray)ll_request_ids)[((Sybase.PowerBuilder.PBUnboundedArray)ll_request_ids).Extend((int)ll_count)] = (object)ll_fetch_request_id;
                ((Sybase.PowerBuilder.PBArray)li_order_nos)[((Sybase.PowerBuilder.PBUnboundedArray)li_order_nos).Extend((int)ll_count)] = (object)(Sybase.PowerBuilder.PBInt)ll_order_no;
                ((Sybase.PowerBuilder.PBArray)li_udf_nos)[((Sybase.PowerBuilder.PBUnboundedArray)li_udf_nos).Extend((int)ll_count)] = (object)(Sybase.PowerBuilder.PBInt)ll_udf_no;
                ((Sybase.PowerBuilder.PBArray)ls_udf_types)[((Sybase.PowerBuilder.PBUnboundedArray)ls_udf_types).Extend((int)ll_count)] = (object)ls_udf_type;
                // For UDFs of type Y, the stored codes Y and N are turned into Yes and No for
                // display. Any other value is kept as fetched.
                if ((bool)(ls_udf_type == new Sybase.PowerBuilder.PBString("Y"))) {
                    if ((bool)(ls_data_value == new Sybase.PowerBuilder.PBString("Y"))) {
                        ls_data_value = new Sybase.PowerBuilder.PBString("Yes");
                    } else if ((bool)(ls_data_value == new Sybase.PowerBuilder.PBString("N"))) {
                        ls_data_value = new Sybase.PowerBuilder.PBString("No");
                    }
                }
                ((Sybase.PowerBuilder.PBArray)ls_data_values)[((Sybase.PowerBuilder.PBUnboundedArray)ls_data_values).Extend((int)ll_count)] = (object)ls_data_value;
            }
        }
        // The cursor is closed before the per-request lookups reuse sqlca.
        Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (Sybase.PowerBuilder.DB.DBDeclaration)lc_cursor);
        // The upper bound equals the number of rows fetched, because every array grew one slot per
        // row. With no rows the bound is 0 and the loop below does not run.
        ll_upper = Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBArray)ll_request_ids);
        ll_count = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
        // ll_count is reused as the index into the parallel arrays, from 1 up to ll_upper.
        while ((bool)(ll_count < ll_upper)) {
            ll_count += (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
            ll_request_id = (Sybase.PowerBuilder.PBLong)(object)((Sybase.PowerBuilder.PBArray)ll_request_ids)[ll_count];
            Sybase.PowerBuilder.IPBValue[] lv_select_values = new Sybase.PowerBuilder.IPBValue[6];
            lv_select_values[0] = ls_finalised_ind;
            lv_select_values[1] = ls_service_code;
            lv_select_values[2] = ls_request_code;
            lv_select_values[3] = ls_function_code;
            lv_select_values[4] = ldt_request_time;
            lv_select_values[5] = ls_refer_no;
            string[] ls_select_text = new string[2];
            // The request id is passed as a bound parameter placed after "request_id = ", not
            // pasted into the text. The query expects at most one row per request.
            ls_select_text[0] = "select finalised_ind,service_code,request_code,function_code,request_time,refer_no     from sr_requests    where request_id = ";
            ls_select_text[1] = " ";
            string[] ls_select_parts = ls_select_text;
            Sybase.PowerBuilder.IPBValue[] lv_select_params = new Sybase.PowerBuilder.IPBValue[1];
            lv_select_params[0] = ll_request_id;
            Sybase.PowerBuilder.DB.DBStatement lo_select_stmt = new Sybase.PowerBuilder.DB.DBStatement(ls_select_parts, lv_select_params);
            Sybase.PowerBuilder.DB.DBOutputVarInfo[] lo_select_vars = new Sybase.PowerBuilder.DB.DBOutputVarInfo[6];
            lo_select_vars[0] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
            lo_select_vars[1] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
            lo_select_vars[2] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
            lo_select_vars[3] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
            lo_select_vars[4] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
            lo_select_vars[5] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
            Sybase.PowerBuilder.DB.DBStatement lo_select_full = new Sybase.PowerBuilder.DB.DBStatement(lo_select_stmt, lo_select_vars);
            Sybase.PowerBuilder.IPBValue[] lv_bind_values = new Sybase.PowerBuilder.IPBValue[1];
            lv_bind_values[0] = ll_request_id;
            Sybase.PowerBuilder.IPBValue[] lv_input_values = lv_bind_values;
            Sybase.PowerBuilder.IPBValue[] lv_output_values = lv_select_values;
            Sybase.PowerBuilder.PBDataType[] lt_select_types = new Sybase.PowerBuilder.PBDataType[6];
            lt_select_types[0] = Sybase.PowerBuilder.PBDataType.String;
            lt_select_types[1] = Sybase.PowerBuilder.PBDataType.String;
            lt_select_types[2] = Sybase.PowerBuilder.PBDataType.String;
            lt_select_types[3] = Sybase.PowerBuilder.PBDataType.String;
            lt_select_types[4] = Sybase.PowerBuilder.PBDataType.DateTime;
            lt_select_types[5] = Sybase.PowerBuilder.PBDataType.String;
            // A singleton select into the six output values. Types String×4, DateTime and String
            // must match the column order above.
            Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lo_select_full, lv_input_values, lv_output_values, lt_select_types, c__traveller.GetCurrentApplication().sqlca);
            ls_finalised_ind = (Sybase.PowerBuilder.PBString)(object)lv_select_values[0];
            ls_service_code = (Sybase.PowerBuilder.PBString)(object)lv_select_values[1];
            ls_request_code = (Sybase.PowerBuilder.PBString)(object)lv_select_values[2];
            ls_function_code = (Sybase.PowerBuilder.PBString)(object)lv_select_values[3];
            ldt_request_time = (Sybase.PowerBuilder.PBDateTime)(object)lv_select_values[4];
            ls_refer_no = (Sybase.PowerBuilder.PBString)(object)lv_select_values[5];
            ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            // Any non-zero SQLCode, such as no matching request or an error, ends the whole method
            // at once. Entries already added to ist_search_list stay there, and later request ids
            // are not looked up.
            if ((bool)(ll_sqlcode != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
                return;
            }
            // The request id becomes the result key, so a long such as 1234 is stored as the text
            // "1234".
            lstr_search_details.key_id = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ll_request_id);
            lstr_search_details.result_type = ls_result_type;
            // The UDF name lookup uses the request's service, request and function codes together
            // with the order number, UDF number and type from the same array slot.
            ls_udf_name = c__f_rs_get_req_udf_name.f_rs_get_req_udf_name(ll_request_id, ls_service_code, ls_request_code, ls_function_code, (Sybase.PowerBuilder.PBInt)(object)((Sybase.PowerBuilder.PBArray)li_order_nos)[ll_count], (Sybase.PowerBuilder.PBInt)(object)((Sybase.PowerBuilder.PBArray)li_udf_nos)[ll_count], (Sybase.PowerBuilder.PBString)(object)((Sybase.PowerBuilder.PBArray)ls_udf_types)[ll_count]);
            // Builds the display line from the name and the converted value. For example, a name
            // of Colour with stored value Y gives "UDF Colour = Yes".
            lstr_search_details.description = new Sybase.PowerBuilder.PBString("UDF ") + ls_udf_name + new Sybase.PowerBuilder.PBString(" = ") + (Sybase.PowerBuilder.PBString)(object)((Sybase.PowerBuilder.PBArray)ls_data_values)[ll_count];
            // Appends after the last existing entry, so results from earlier searches already in
            // ist_search_list are kept. An empty list gives index 1.
            ll_result_index = Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBArray)ist_search_list.search_dets);
            ll_result_index++;
            ((Sybase.PowerBuilder.PBArray)ist_search_list.search_dets)[ist_search_list.search_dets.Extend((int)ll_result_index)] = (object)(c__search_details)(object)Sybase.PowerBuilder.PBSystemFunctions.PBClone((Sybase.PowerBuilder.PBPowerObject)lstr_search_details);
        }
    }
}
