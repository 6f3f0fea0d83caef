/*
 * Searches the values of user-defined fields on actions for the current search terms and appends
 * one result line per matching action to ist_search_list.search_dets. of_get_act_udf_data first
 * builds a dynamic query on sr_act_udf from istr_part1 (a date or yes/no) or from
 * istr_search_string (a LIKE pattern). It fetches every row into parallel 1-based arrays and
 * closes the cursor before any per-action lookup runs. Each action then gets an assignment lookup,
 * filtered by data group and provider according to instance flags, then a request lookup, and
 * finally a description line. Every SQL call runs through the application's sqlsa or sqlca, and
 * each step reads sqlca.SQLCode right after the call to decide whether to go on.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_search : PBNonVisualObject
{
    /// <summary>
    /// Takes no arguments and returns nothing. It reads istr_part1, istr_search_string,
    /// istr_data_group, istr_provider, ib_all_data and ib_provider_ind, and its only output is the
    /// entries it appends to ist_search_list.search_dets.
    /// </summary>
    [PBFunction("of_get_act_udf_data", PBModifier.Public, PBFunctionType.Function)]
    public virtual void of_get_act_udf_data()
    {
        PBLong pbl_rc = PBLong.DefaultValue;
        PBLong pbl_action_id = PBLong.DefaultValue;
        PBLong pbl_action_id1 = PBLong.DefaultValue;
        PBLong pbl_cntr = PBLong.DefaultValue;
        PBLong pbl_Count = PBLong.DefaultValue;
        // ll_action_id, li_udf_nos, li_order_nos, ll_ind and ll_data_val are parallel arrays:
        // index n in each describes the nth fetched row, so they must always be extended together.
        PBUnboundedLongArray ll_action_id = new PBUnboundedLongArray();

        PBLong pbl_udf_no = PBLong.DefaultValue;
        PBLong pbl_order_no = PBLong.DefaultValue;
        PBLong pbl_request_id = PBLong.DefaultValue;
        PBLong idx = PBLong.DefaultValue;
        PBUnboundedIntArray li_udf_nos = new PBUnboundedIntArray();
        PBUnboundedIntArray li_order_nos = new PBUnboundedIntArray();

        PBString ls_monitor = PBString.DefaultValue;
        PBString lsi_type = PBString.DefaultValue;
        PBString pbs_monitor = PBString.DefaultValue;
        PBString pbs_service_code = PBString.DefaultValue;
        PBString pbs_request_code = PBString.DefaultValue;
        PBString pbs_function_code = PBString.DefaultValue;
        PBString pbs_udf_name = PBString.DefaultValue;
        PBString pbs_data = PBString.DefaultValue;
        PBString pbs_data_logic = PBString.DefaultValue;
        PBString pbs_reason = PBString.DefaultValue;
        PBString pbs_resp_code = PBString.DefaultValue;
        PBString ls_polarity = PBString.DefaultValue;
        PBString sql_string = PBString.DefaultValue;
        PBString ls_part1 = PBString.DefaultValue;
        PBUnboundedStringArray ll_ind = new PBUnboundedStringArray();
        PBUnboundedStringArray ll_data_val = new PBUnboundedStringArray();
        PBString ls_yesno = PBString.DefaultValue;
        PBString ls_like_string = PBString.DefaultValue;
        PBDateTime pbd_actdate = PBDateTime.DefaultValue;
        PBBoolean lb_isdate = PBBoolean.DefaultValue;
        PBBoolean lb_YesOnly = PBBoolean.DefaultValue;
        PBBoolean lb_IsDate = PBBoolean.DefaultValue;

        c__st_rs_code_ret lstr_code = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
        // One details object is filled for every action and reused; only clones of it are stored
        // in the result list.
        c__search_details lds_search_details = (c__search_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));

        var lo_app = c__traveller.GetCurrentApplication();
        DBCursor my_cursor = null;

        lb_isdate = false;

        // The date and yes/no checks look only at istr_part1. The LIKE pattern below is built from
        // istr_search_string instead.
        ls_part1 = istr_part1;
        if (PBSystemFunctions.IsDate(ls_part1) == true)
        {
            // A date is rewritten in dd-mmm-yyyy form, so the later LIKE prefix match compares
            // against the data_value text in that same layout.
            ls_part1 = PBSystemFunctions.String(PBSystemFunctions.Date(ls_part1), new PBString("dd-mmm-yyyy"));
            lb_isdate = true;
            lb_IsDate = true;
        }

        // The compare is against the literal text including the percent sign, so only an
        // istr_part1 of "yes%" or "no%" (in any case) selects the exact Y/N match.
        if (PBSystemFunctions.Upper(ls_part1) == new PBString("YES%"))
        {
            lb_YesOnly = true;
            ls_yesno = "Y";
        }
        else if (PBSystemFunctions.Upper(ls_part1) == new PBString("NO%"))
        {
            lb_YesOnly = true;
            ls_yesno = "N";
        }

        ls_like_string = istr_search_string;
        // Spaces become wildcards, and the pattern is then wrapped in wildcards. For example, "foo
        // bar" becomes "%foo%bar%". An empty search string gives "%%".
        ls_like_string = c__f_global_replace.f_global_replace(ls_like_string, new PBString(" "), new PBString("%"));
        ls_like_string = new PBString("%") + ls_like_string + new PBString("%");

        lsi_type = "Action"; // hardcode 'action' here;

        sql_string = new PBString("select distinct action_id, order_no, udf_no, udf_type, data_value ") +
                     new PBString(" from sr_act_udf ");

        // The date filter wins over yes/no, and yes/no wins over the LIKE pattern. The exact-match
        // branch is reached only when the pattern is "%%".
        if (lb_isdate == true | lb_YesOnly == true | ls_like_string != new PBString("%%"))
        {
            if (lb_IsDate == true)
            {
                // A date is matched as a prefix of the upper-cased data_value.
                sql_string = sql_string + new PBString(" where Upper(data_value) like '") + of_sql_quote(PBSystemFunctions.Upper(ls_part1)) + new PBString("%' ");
            }
            else if (lb_YesOnly == true)
            {
                sql_string = sql_string + new PBString(" where Upper(data_value) = '") + of_sql_quote(PBSystemFunctions.Upper(ls_yesno)) + new PBString("' ");
            }
            else
            {
                sql_string = sql_string + new PBString(" where Upper(data_value) like '") + of_sql_quote(ls_like_string) + new PBString("'");
            }
        }
        else
        {
            // When the search string is empty, only an exact, case-insensitive match of the whole
            // search string is taken.
            sql_string = sql_string + new PBString(" where Upper(data_value) = '") + of_sql_quote(PBSystemFunctions.Upper(istr_search_string)) + new PBString("' ");
        }

        // The cursor is declared on sqlsa, prepared from the built text against sqlca, then
        // opened. That order must be kept.
        my_cursor = new DBCursor("__DBVARPrefix_my_cursor", lo_app.sqlsa);
        PBSQL.Prepare(of_rtthis(), lo_app.sqlsa, sql_string.Value, lo_app.sqlca);
        PBSQL.OpenDynamically3(of_rtthis(), my_cursor, new DBStatement("__DBVARPrefix_my_cursor"), null);

        pbl_rc = 0;
        pbl_cntr = 0;

        // Rows are fetched until SQLCode turns nonzero, whether from end of data or from an error.
        // A failed fetch adds nothing to the arrays.
        while (pbl_rc == 0)
        {
            // The current values go in positionally and the fetched values are read back from the
            // same slots below, so this order must match the type list and the read-back.
            IPBValue[] lv_row = new IPBValue[]
            {
                pbl_action_id1,
                pbl_udf_no,
                pbl_order_no,
                pbs_data,
                pbs_data_logic
            };
            PBSQL.Fetch(of_rtthis(), my_cursor, new DBStatement(of_output_vars(5), DBFetchDirection.Next),
                        new PBDataType[] { PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String },
                        lv_row);
            pbl_action_id1 = (PBLong)(object)lv_row[0];
            pbl_udf_no = (PBLong)(object)lv_row[1];
            pbl_order_no = (PBLong)(object)lv_row[2];
            pbs_data = (PBString)(object)lv_row[3];
            pbs_data_logic = (PBString)(object)lv_row[4];

            pbl_rc = lo_app.sqlca.SQLCode;

            if (pbl_rc == 0)
            {
                // The counter rises before Extend, so the arrays are filled from index 1.
                pbl_cntr = pbl_cntr + 1;
                ((PBArray)ll_action_id)[ll_action_id.Extend((int)pbl_cntr)] = pbl_action_id1;
                ((PBArray)li_udf_nos)[li_udf_nos.Extend((int)pbl_cntr)] = (PBInt)pbl_udf_no;
                ((PBArray)li_order_nos)[li_order_nos.Extend((int)pbl_cntr)] = (PBInt)pbl_order_no;
                ((PBArray)ll_ind)[ll_ind.Extend((int)pbl_cntr)] = pbs_data;
                // Only when the fourth fetched column is "Y" are "Y" and "N" in the fifth shown as
                // "Yes" and "No". Other values are stored unchanged.
                if (pbs_data == new PBString("Y"))
                {
                    if (pbs_data_logic == new PBString("Y"))
                    {
                        pbs_data_logic = "Yes";
                    }
                    else if (pbs_data_logic == new PBString("N"))
                    {
                        pbs_data_logic = "No";
                    }
                }

                ((PBArray)ll_data_val)[ll_data_val.Extend((int)pbl_cntr)] = pbs_data_logic;
            }
        }
        // The cursor is closed before the per-action lookups, which issue their own statements on
        // the same sqlca.
        PBSQL.Close(of_rtthis(), my_cursor);

        pbl_Count = PBSystemFunctions.UpperBound(ll_action_id);

        pbl_cntr = 0;
        // The counter is raised at the top of the loop, so a skipped action still moves on to the
        // next index.
        while (pbl_cntr < pbl_Count)
        {
            pbl_cntr = pbl_cntr + 1;

            pbl_action_id = (PBLong)((PBArray)ll_action_id)[pbl_cntr];

            // These result slots are rebuilt on every pass from the previous action's values, and
            // each lookup overwrites them.
            IPBValue[] lv_assigned = new IPBValue[]
            {
                pbs_monitor,
                pbs_reason,
                pbs_resp_code,
                pbl_request_id,
                pbd_actdate
            };
            PBDataType[] le_assigned_types = new PBDataType[]
            {
                PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.DateTime
            };

            // A data-group join is added only when not all data is allowed and a group is named.
            // ib_provider_ind independently adds the provider_no condition, which gives four query
            // forms.
            if (ib_all_data == false & istr_data_group != new PBString(""))
            {
                if (ib_provider_ind == true)
                {
                    // The SQL fragments outnumber the argument values by one, and each value sits
                    // between two neighbouring fragments. Here that is data group, provider, then
                    // action id.
                    of_select_into(new string[]
                                   {
                                       "select sr_assigned_to.finalised_ind,sr_assigned_to.reason_assigned,sr_assigned_to.responsible_code,sr_assigned_to.request_id,sr_assigned_to.assign_time     from sr_assigned_to,sr_requests,sr_data_service    where ((sr_assigned_to.request_id = sr_requests.request_id and sr_requests.service_code = sr_data_service.service_code and sr_requests.request_code = sr_data_service.request_code)   and sr_data_service.data_group = ",
                                       "    and sr_requests.provider_no = ",
                                       "    and sr_assigned_to.action_id = ",
                                       ")"
                                   },
                                   new IPBValue[] { istr_data_group, istr_provider, pbl_action_id },
                                   lv_assigned, le_assigned_types);
                }
                else
                {
                    of_select_into(new string[]
                                   {
                                       "select sr_assigned_to.finalised_ind,sr_assigned_to.reason_assigned,sr_assigned_to.responsible_code,sr_assigned_to.request_id,sr_assigned_to.assign_time     from sr_assigned_to,sr_requests,sr_data_service    where ((sr_assigned_to.request_id = sr_requests.request_id and sr_requests.service_code = sr_data_service.service_code and sr_requests.request_code = sr_data_service.request_code)   and sr_data_service.data_group = ",
                                       "    and sr_assigned_to.action_id = ",
                                       ")"
                                   },
                                   new IPBValue[] { istr_data_group, pbl_action_id },
                                   lv_assigned, le_assigned_types);
                }
            }
            else if (ib_provider_ind == true)
            {
                of_select_into(new string[]
                               {
                                   "select sr_assigned_to.finalised_ind,sr_assigned_to.reason_assigned,sr_assigned_to.responsible_code,sr_assigned_to.request_id,sr_assigned_to.assign_time     from sr_assigned_to,sr_requests    where (sr_assigned_to.request_id = sr_requests.request_id    and sr_requests.provider_no = ",
                                   "    and sr_assigned_to.action_id = ",
                                   ")"
                               },
                               new IPBValue[] { istr_provider, pbl_action_id },
                               lv_assigned, le_assigned_types);
            }
            else
            {
                // With no group or provider restriction, the assignment is read by action id
                // alone.
                of_select_into(new string[]
                               {
                                   "select finalised_ind,reason_assigned,responsible_code,request_id,assign_time     from sr_assigned_to    where action_id = ",
                                   " "
                               },
                               new IPBValue[] { pbl_action_id },
                               lv_assigned, le_assigned_types);
            }

            pbs_monitor = (PBString)(object)lv_assigned[0];
            pbs_reason = (PBString)(object)lv_assigned[1];
            pbs_resp_code = (PBString)(object)lv_assigned[2];
            pbl_request_id = (PBLong)(object)lv_assigned[3];
            pbd_actdate = (PBDateTime)(object)lv_assigned[4];
            // SQLCode is read right after the lookup. The check below depends on it coming from
            // this select and not from a later call.
            pbl_rc = lo_app.sqlca.SQLCode;

            // An assignment lookup that fails or finds no row skips only that action; actions
            // after it are still checked.
            if (pbl_rc != 0)
            {
                continue;
            }

            IPBValue[] lv_request = new IPBValue[]
            {
                pbs_service_code,
                pbs_request_code,
                pbs_function_code
            };
            // The request key comes from the assignment just read. It fetches the service, request
            // and function codes used for the override check.
            of_select_into(new string[]
                           {
                               "select service_code,request_code,function_code     from sr_requests    where request_id = ",
                               " "
                           },
                           new IPBValue[] { pbl_request_id },
                           lv_request,
                           new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String });
            pbs_service_code = (PBString)(object)lv_request[0];
            pbs_request_code = (PBString)(object)lv_request[1];
            pbs_function_code = (PBString)(object)lv_request[2];
            pbl_rc = lo_app.sqlca.SQLCode;

            // A request that cannot be read ends the whole search, not just this action, so
            // lines already added stay in the list.
            if (pbl_rc != 0)
            {
                return;
            }

            // key_id holds the action id as text, and result_type is always "Action" here.
            lds_search_details.key_id = PBSystemFunctions.String(pbl_action_id);
            lds_search_details.result_type = lsi_type;

            if (pbs_monitor == new PBString("Y"))
            {
                ls_monitor = "Yes";
            }
            else
            {
                ls_monitor = "No";
            }

            // Code table 6 is looked up with the assignment's responsible code as key1.
            lstr_code.s_code_no = 6;
            lstr_code.s_key1 = pbs_resp_code;
            c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code);

            // A null function code is normalised to an empty string.
            if (PBSystemFunctions.IsNull(pbs_function_code) | pbs_function_code == new PBString(""))
            {
                pbs_function_code = "";
            }
            else
            {
                // The indicator is preset to "N" before the lookup; null, empty or "N" then all
                // clear the function code below.
                ls_polarity = "N";

                IPBValue[] lv_polarity = new IPBValue[] { ls_polarity };
                of_select_into(new string[]
                               {
                                   "select oride_ind     from sr_request_fncts    where service_code = ",
                                   "    and request_code = ",
                                   "    and function_code = ",
                                   " "
                               },
                               new IPBValue[] { pbs_service_code, pbs_request_code, pbs_function_code },
                               lv_polarity,
                               new PBDataType[] { PBDataType.String });
                ls_polarity = (PBString)(object)lv_polarity[0];

                if (PBSystemFunctions.IsNull(ls_polarity) | ls_polarity == new PBString("") | ls_polarity == new PBString("N"))
                {
                    pbs_function_code = "";
                }
            }

            // The UDF name is resolved from the action id plus the udf number, order number and
            // indicator stored for this same array index.
            pbs_udf_name = c__f_rs_get_act_udf_data.f_rs_get_act_udf_data(pbl_action_id, (PBInt)((PBArray)li_udf_nos)[pbl_cntr],
                           (PBInt)((PBArray)li_order_nos)[pbl_cntr], (PBString)((PBArray)ll_ind)[pbl_cntr]);

            // The line reads "UDF <name> = <value>", using the value stored during the fetch,
            // including any Yes/No conversion.
            lds_search_details.description = new PBString("UDF ") + pbs_udf_name + new PBString(" = ") + (PBString)((PBArray)ll_data_val)[pbl_cntr];

            // The new entry goes one past the list's current upper bound, so results from earlier
            // calls stay in place.
            idx = PBSystemFunctions.UpperBound(ist_search_list.search_dets);
            idx++;
            ((PBArray)ist_search_list.search_dets)[ist_search_list.search_dets.Extend((int)idx)] = (c__search_details)PBSystemFunctions.PBClone(lds_search_details);
        }
    }

    /// <summary>
    /// Returns the current session's rtthis handle, which every PBSQL call here takes as its first
    /// argument.
    /// </summary>
    private static IntPtr of_rtthis()
    {
        return Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
    }

    /// <summary>
    /// Builds ai_count output-variable descriptors, each constructed with false; a count of zero
    /// gives an empty array.
    /// </summary>
    private static DBOutputVarInfo[] of_output_vars(int ai_count)
    {
        DBOutputVarInfo[] lo_vars = new DBOutputVarInfo[ai_count];
        for (int li_idx = 0; li_idx < ai_count; li_idx++)
        {
            lo_vars[li_idx] = new DBOutputVarInfo(false);
        }
        return lo_vars;
    }

    /// <summary>
    /// Runs a single-row select. The caller reads the results back out of av_into and checks
    /// sqlca.SQLCode right after this returns.
    /// </summary>
    private void of_select_into(string[] as_sql, IPBValue[] av_args, IPBValue[] av_into, PBDataType[] ae_types)
    {
        // The fragments and arguments form the inner statement, and it is wrapped with one output
        // descriptor per target slot, so av_into and ae_types must have the same length.
        DBStatement lo_statement = new DBStatement(new DBStatement(as_sql, av_args), of_output_vars(av_into.Length));
        PBSQL.Select(of_rtthis(), lo_statement, av_args, av_into, ae_types, c__traveller.GetCurrentApplication().sqlca);
    }
}
