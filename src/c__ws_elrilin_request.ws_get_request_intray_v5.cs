/*
 * Builds the request intray list that ws_get_request_intray_v5 returns to a caller who passes
 * f_check_login. After login it reads the caller's responsible code, level and computer point,
 * plus site settings, then assembles a WHERE clause. The clause comes either from a built-in inbox
 * name (filter_no "0") or from a saved sr_filters row decoded into positional fields. The clause
 * text sql_filt and the argument list sql_args grow together, one argument per "?" in order, and
 * are prepared into a dynamic cursor on sqlca. Each fetched row is enriched by lookups on a second
 * transaction, mytrans, which is started before the cursor and stopped after it closes.
 */
using System;
using System.Collections.Generic;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;



public partial class c__ws_elrilin_request : PBNonVisualObject
{

///<summary>
///<para>ws_get_request_intray_v5</para>
///<para>(user_id;password;data_group;filter_no;filter_name)</para>
///</summary>
///<param name="user_id">(PBString : n_ws_elrilin_request, user_id)</param>
///<param name="password">(PBString : n_ws_elrilin_request, password)</param>
///<param name="data_group">(PBString : n_ws_elrilin_request, data_group)</param>
///<param name="filter_no">(PBString : n_ws_elrilin_request, filter_no)</param>
///<param name="filter_name">(PBString : n_ws_elrilin_request, filter_name)</param>
[PBFunction("ws_get_request_intray_v5", PBModifier.Public, PBFunctionType.PBProperty)]
public virtual c__action_intray_list ws_get_request_intray_v5(PBString user_id, PBString password, PBString data_group, PBString filter_no, PBString filter_name)
{
    // Direction passed to both Fetch calls, on the officer cursor and on the request cursor; each
    // call reads the next row.
    const DBFetchDirection fetch_next=(DBFetchDirection)1;
    PBLong ll_status=PBLong.DefaultValue;
    PBLong ll_search_no=PBLong.DefaultValue;
    PBLong search_request_id=PBLong.DefaultValue;
    PBLong tot=PBLong.DefaultValue;
    PBLong j=PBLong.DefaultValue;
    PBLong llen=PBLong.DefaultValue;
    PBLong ll_sqlcode=PBLong.DefaultValue;
    PBLong location_id=PBLong.DefaultValue;
    PBString ls_message=PBString.DefaultValue;
    PBString filt_str=PBString.DefaultValue;
    // Filled by f_decode_parameter_string from the filter_data text. Fields are read by fixed
    // 1-based position, and positions 6, 9, 16, 22 and 23 are not read here.
    PBUnboundedStringArray request_filter=new PBUnboundedStringArray();
    PBString lresponsible=PBString.DefaultValue;
    PBString ls_level_no=PBString.DefaultValue;
    PBString ls_computer_point=PBString.DefaultValue;
    PBString ls_div=PBString.DefaultValue;
    PBString ls_dep=PBString.DefaultValue;
    PBString ls_search_responsible=PBString.DefaultValue;
    PBString ls_search_finalised=PBString.DefaultValue;
    PBString ls_search_time_flag=PBString.DefaultValue;
    PBString ls_priority=PBString.DefaultValue;
    PBString ls_provider=PBString.DefaultValue;
    PBString ls_search_provider_notified=PBString.DefaultValue;
    PBString ls_search_officer=PBString.DefaultValue;
    PBString ls_search_language_code=PBString.DefaultValue;
    PBString ls_status=PBString.DefaultValue;
    PBString ls_service=PBString.DefaultValue;
    PBString ls_request_name=PBString.DefaultValue;
    PBString ls_function_name=PBString.DefaultValue;
    PBString ls_search_week_type=PBString.DefaultValue;
    PBString ls_search_date_type=PBString.DefaultValue;
    PBString ls_filter_share=PBString.DefaultValue;
    // Officer codes of a shared "R" filter's group, appended one per fetched row with tot as the
    // running count. It stays empty unless the group expansion runs.
    PBUnboundedStringArray resp_array=new PBUnboundedStringArray();
    PBString ls_item=PBString.DefaultValue;
    PBString ls_group_code=PBString.DefaultValue;
    // Accumulates WHERE conditions, each beginning with " and"; the leading one is stripped before
    // " WHERE " is put in front. Every "?" added here must have its value added to sql_args at the
    // same position.
    PBString sql_filt=PBString.DefaultValue;
    PBString ls_filt_reply=PBString.DefaultValue;
    PBString ls_responsible_list=PBString.DefaultValue;
    PBString ls_in_time_ind=PBString.DefaultValue;
    PBString ls_escalated_ind=PBString.DefaultValue;
    PBString ls_finalised_ind=PBString.DefaultValue;
    PBString ls_system_type=PBString.DefaultValue;
    PBString ls_system_code=PBString.DefaultValue;
    PBString ls_entity_type=PBString.DefaultValue;
    PBString ls_customer_surname=PBString.DefaultValue;
    PBString ls_customer_given_name=PBString.DefaultValue;
    PBString ls_service_code=PBString.DefaultValue;
    PBString ls_provider_notified=PBString.DefaultValue;
    PBString ls_officer_surname=PBString.DefaultValue;
    PBString ls_officer_given_name=PBString.DefaultValue;
    PBString ls_div_code=PBString.DefaultValue;
    PBString ls_officer_user_id=PBString.DefaultValue;
    PBString ls_house_no=PBString.DefaultValue;
    PBString ls_street_name=PBString.DefaultValue;
    PBString ls_street_type=PBString.DefaultValue;
    PBString ls_locality_name=PBString.DefaultValue;
    PBString ls_status_code=PBString.DefaultValue;
    PBString ls_request_description=PBString.DefaultValue;
    PBString ls_house_suffix=PBString.DefaultValue;
    PBString ls_facility_name=PBString.DefaultValue;
    PBString ls_centre_name=PBString.DefaultValue;
    PBString ls_centre_code=PBString.DefaultValue;
    PBString ls_count_only=PBString.DefaultValue;
    PBString ls_refer_no=PBString.DefaultValue;
    PBString ls_officer_code=PBString.DefaultValue;
    PBString ls_search_received_by=PBString.DefaultValue;
    PBString ls_today=PBString.DefaultValue;
    PBDate from_date=PBDate.DefaultValue;
    PBDate to_date=PBDate.DefaultValue;
    PBDateTime booked_date=PBDateTime.DefaultValue;
    PBDateTime booked_time=PBDateTime.DefaultValue;
    PBDateTime date_notified=PBDateTime.DefaultValue;
    PBDateTime lrequest_date=PBDateTime.DefaultValue;
    PBDateTime lrequest_time=PBDateTime.DefaultValue;
    PBDateTime status_date=PBDateTime.DefaultValue;
    PBDateTime status_time=PBDateTime.DefaultValue;
    PBBoolean validated=PBBoolean.DefaultValue;
    // Separate transaction used for the per-row lookups inside the fetch loop. Those selects go to
    // this connection while the request cursor stays open on sqlca.
    PBTransaction mytrans=null;
    var intray_details = (c__action_intray_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__action_intray_list));
    var ws_action_intray_detail = (c__action_intray_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__action_intray_details));
    var login_result_reply = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
    DBCursor cur_officers=null;
    DBCursor cur_action_requests=null;
    // Positional arguments for the dynamic cursor, matched in order to the "?" marks of sql_filt.
    // data_group is inserted at index 0 because its clause is prepended to sql_filt last.
    List<IPBValue> sql_args=new List<IPBValue>();
    // Officer codes for the "in (?,?,...)" list. They are copied into sql_args only when the
    // responsible clause is appended, so their position follows the arguments queued before that
    // clause.
    List<IPBValue> group_args=new List<IPBValue>();
    IPBValue[] select_values;
    // f_check_login decides validation. Its result is passed through PBClone and replaces the
    // instance created above, and only validated, ws_status and ws_message are read from it.
    login_result_reply=(c__login_result)PBSystemFunctions.PBClone((PBPowerObject)c__f_check_login.f_check_login(user_id,password));
    validated=login_result_reply.validated;
    ll_status=login_result_reply.ws_status;
    ls_message=login_result_reply.ws_message;
    // A failed login returns the list with only the login status and message set and no rows, and
    // no database work is done. On the success path this method does not set ws_status or
    // ws_message itself.
    if ((bool)(validated == new PBBoolean(false)))
    {
        intray_details.ws_status=ll_status;
        intray_details.ws_message=ls_message;
    }
    else
    {
        // mytrans takes DBMS, Database, ServerName and DBParm from sqlca, so it addresses the same
        // database as the main connection.
        mytrans=(PBTransaction)this.CreateInstance(typeof(PBTransaction));
        mytrans.DBMS=c__traveller.GetCurrentApplication().sqlca.DBMS;
        mytrans.Database=c__traveller.GetCurrentApplication().sqlca.Database;
        mytrans.ServerName=c__traveller.GetCurrentApplication().sqlca.ServerName;
        mytrans.DBParm=c__traveller.GetCurrentApplication().sqlca.DBParm;
        var rtthis=Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
        // Starts mytrans. It must stay open through the fetch loop, where the service, status,
        // centre, division, facility and assignment lookups use it, and it is stopped only after
        // the request cursor is closed.
        Sybase.PowerBuilder.DB.PBSQL.Start(rtthis, mytrans, (bool)c__traveller.GetCurrentApplication().FreeDBLibraries);
        select_values=new IPBValue[]{ls_system_type};
        // dbms_type chooses the date syntax later. "O" makes the date-range clauses use TO_DATE
        // with a DD-MM-YYYY HH24:MI:SS pattern; any other value uses quoted yyyy-mm-dd literals.
        PBSQL.Select(rtthis, new DBStatement(new DBStatement(new string[]{"select dbms_type     from sr_parameters "}, (IPBValue[])null), of_output_info(1)), (IPBValue[])null, select_values, new PBDataType[]{PBDataType.PBString}, c__traveller.GetCurrentApplication().sqlca);
        ls_system_type=(PBString)select_values[0];
        select_values=new IPBValue[]{lresponsible, ls_level_no, ls_computer_point};
        // Reads the caller's sr_responsible row, matched on user_id regardless of case.
        // lresponsible becomes the argument for the caller's own requests and replaces "*rstew*"
        // tokens. ls_level_no "8" later forces the provider to ls_computer_point.
        PBSQL.Select(rtthis, new DBStatement(new DBStatement(new string[]{"select responsible_code,level_no,computer_point     from sr_responsible    where upper (user_id)= upper (", ")"}, new IPBValue[]{user_id}), of_output_info(3)), new IPBValue[]{user_id}, select_values, new PBDataType[]{PBDataType.PBString, PBDataType.PBString, PBDataType.PBString}, c__traveller.GetCurrentApplication().sqlca);
        lresponsible=(PBString)select_values[0];
        ls_level_no=(PBString)select_values[1];
        ls_computer_point=(PBString)select_values[2];
        select_values=new IPBValue[]{ls_system_code};
        // The SYSTEMTYPE setting selects which sr_site_setup row is read below; a null or empty
        // value falls back to "S".
        PBSQL.Select(rtthis, new DBStatement(new DBStatement(new string[]{"select ini_data     from sr_elrilin_ini    where upper (ini_group)= 'APPLICATION'    and upper (ini_name)= 'SYSTEMTYPE' "}, (IPBValue[])null), of_output_info(1)), (IPBValue[])null, select_values, new PBDataType[]{PBDataType.PBString}, c__traveller.GetCurrentApplication().sqlca);
        ls_system_code=(PBString)select_values[0];
        if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_system_code) | (ls_system_code == new PBString(""))))
        {
            ls_system_code=new PBString("S");
        }

        select_values=new IPBValue[]{ls_entity_type};
        // t_entity names the date type that filters on date_notified. With the fallback "REQUEST",
        // a saved date type of "REQUEST TYPE" selects the date_notified range.
        PBSQL.Select(rtthis, new DBStatement(new DBStatement(new string[]{"select t_entity     from sr_site_setup    where system_code = ", " "}, new IPBValue[]{ls_system_code}), of_output_info(1)), new IPBValue[]{ls_system_code}, select_values, new PBDataType[]{PBDataType.PBString}, c__traveller.GetCurrentApplication().sqlca);
        ls_entity_type=(PBString)select_values[0];
        if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_entity_type) | (ls_entity_type == new PBString(""))))
        {
            ls_entity_type=new PBString("REQUEST");
        }

        // filter_no "0" means a built-in inbox chosen by filter_name; any other value is looked up
        // as a saved filter in sr_filters.
        if ((bool)(filter_no == new PBString("0")))
        {
            // Today's date as text in the form yyyy-mm-dd followed by " 00:00:00". It is spliced
            // directly into the date comparisons below rather than passed as an argument.
            ls_today=PBSystemFunctions.String((PBAny)PBSystemFunctions.Today(), new PBString("yyyy-mm-dd")) + new PBString(" 00:00:00");
            // Base condition for the built-in inboxes: the caller's own unfinished requests, with
            // lresponsible as the first and only argument. MY UNFINISHED and any unrecognised
            // filter_name add nothing to it.
            sql_filt=sql_filt + new PBString(" and sr_requests.responsible_code = ? and sr_requests.finalised_ind = 'N' ");
            sql_args.Add(lresponsible);
            // filter_name is upper-cased first, so "over due" and "Over Due" both reach the OVER
            // DUE case.
            switch (PBSystemFunctions.Upper(filter_name).Value)
            {
            case "MY UNFINISHED":
                break;
            case "OVER DUE":
                // Compares booked_time with the database server's GetDate(), so a request counts
                // as overdue once its booked time has passed, even if it is due later today.
                sql_filt=sql_filt + (new PBString(" and sr_requests.booked_time <= GetDate() "));
                break;
            case "DUE TODAY":
                sql_filt=sql_filt + (new PBString(" and sr_requests.booked_date = '") + ls_today) + new PBString("' ");
                break;
            case "DUE 1-5 DAYS":
                // Both bounds are inclusive, so the window runs from tomorrow to five days ahead.
                // A request booked four days from today matches; one booked six days ahead falls
                // into "DUE 6+ DAYS".
                sql_filt=sql_filt + (new PBString(" and sr_requests.booked_date >= DateAdd(day,1,'") + ls_today) + new PBString("') ");
                sql_filt=sql_filt + (new PBString(" and sr_requests.booked_date <= DateAdd(day,5,'") + ls_today) + new PBString("') ");
                break;
            case "DUE 6+ DAYS":
                // This uses "day 6 or later", so a request due exactly six days from today
                // matches "6+".
                sql_filt=sql_filt + (new PBString(" and sr_requests.booked_date >= DateAdd(day,6, '") + ls_today) + new PBString("')");
                break;
            case "COMPLETED":
                // COMPLETED replaces the base condition instead of appending to it, swapping
                // finalised_ind = 'N' for 'Y' plus a status date of today. sql_args is cleared and
                // refilled so it still holds exactly one value for the one "?".
                sql_filt=new PBString(" and sr_requests.responsible_code = ?");
                sql_filt=sql_filt + (new PBString(" and sr_requests.finalised_ind = 'Y' and sr_requests.status_date = '") + ls_today) + new PBString("' ");
                sql_args.Clear();
                sql_args.Add(lresponsible);
                break;
            case "CREATED":
                // CREATED drops the responsible condition, so it lists requests entered today
                // under any responsible code. sql_args is emptied because this clause has no "?".
                sql_filt=new PBString(" and sr_requests.request_date = '") + ls_today;
                sql_filt=sql_filt + (new PBString("' "));
                sql_args.Clear();
                break;
            }

            // Appended for every built-in inbox, including unrecognised names. It limits the
            // joined detail text to part 1 while still keeping requests that have no text rows at
            // all.
            sql_filt=sql_filt + (new PBString(" and (sr_req_det_texts.part_no = 1 or sr_req_det_texts.part_no is null)"));
        }
        else
        {
            select_values=new IPBValue[]{filt_str, ls_filter_share, ls_group_code};
            // Loads the saved filter's packed criteria, its share type and its group code. If no
            // row is found, SQLCode is not 0, nothing below runs and sql_filt stays empty. The
            // final query then has no WHERE clause unless data_group supplies one.
            PBSQL.Select(rtthis, new DBStatement(new DBStatement(new string[]{"select filter_data,filter_share,group_code     from sr_filters    where filter_no = ", " "}, new IPBValue[]{filter_no}), of_output_info(3)), new IPBValue[]{filter_no}, select_values, new PBDataType[]{PBDataType.PBString, PBDataType.PBString, PBDataType.PBString}, c__traveller.GetCurrentApplication().sqlca);
            filt_str=(PBString)select_values[0];
            ls_filter_share=(PBString)select_values[1];
            ls_group_code=(PBString)select_values[2];
            // Decoding and every criterion below depend on this check; a missing filter row skips
            // them all.
            if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0))
            {
                c__f_decode_parameter_string.f_decode_parameter_string(ref request_filter,filt_str);
                ls_div=(PBString)((PBArray)request_filter)[(PBLong)1];
                ls_dep=(PBString)((PBArray)request_filter)[(PBLong)2];
                ls_search_responsible=(PBString)((PBArray)request_filter)[(PBLong)3];
                // "*rstew*" is replaced by the caller's own responsible code, except in a shared
                // filter of type "R", which keeps it for the group expansion below.
                if ((bool)(ls_search_responsible == new PBString("*rstew*") & !(ls_filter_share == new PBString("R"))))
                {
                    ls_search_responsible=lresponsible;
                }

                ls_search_finalised=(PBString)((PBArray)request_filter)[(PBLong)4];
                ls_search_time_flag=(PBString)((PBArray)request_filter)[(PBLong)5];
                ll_search_no=PBSystemFunctions.Long((PBAny)(PBString)((PBArray)request_filter)[(PBLong)7]);
                ls_priority=(PBString)((PBArray)request_filter)[(PBLong)8];
                // Positions 10 and 11 hold the saved date range. Both are passed by ref to
                // f_get_dates below, together with the week type, before any clause reads them.
                from_date=PBSystemFunctions.Date((PBString)((PBArray)request_filter)[(PBLong)10]);
                to_date=PBSystemFunctions.Date((PBString)((PBArray)request_filter)[(PBLong)11]);
                // A level "8" caller always gets its own computer point as the provider condition,
                // whatever provider the filter stores.
                if ((bool)(ls_level_no == new PBString("8")))
                {
                    ls_provider=ls_computer_point;
                }
                else
                {
                    ls_provider=(PBString)((PBArray)request_filter)[(PBLong)12];
                }

                ls_search_provider_notified=(PBString)((PBArray)request_filter)[(PBLong)13];
                ls_search_officer=(PBString)((PBArray)request_filter)[(PBLong)14];
                // "*rstew*" in the officer field always becomes the caller's code. Unlike the
                // responsible field, there is no exception for shared filters.
                if ((bool)(ls_search_officer == new PBString("*rstew*")))
                {
                    ls_search_officer=lresponsible;
                }

                // Position 15 is a request id. When it is non-zero after the null check, it adds
                // an exact request_id condition written into the SQL as a number rather than a
                // "?".
                search_request_id=PBSystemFunctions.Long((PBAny)(PBString)((PBArray)request_filter)[(PBLong)15]);
                ls_search_language_code=(PBString)((PBArray)request_filter)[(PBLong)17];
                ls_status=(PBString)((PBArray)request_filter)[(PBLong)18];
                ls_service=(PBString)((PBArray)request_filter)[(PBLong)19];
                ls_request_name=(PBString)((PBArray)request_filter)[(PBLong)20];
                ls_function_name=(PBString)((PBArray)request_filter)[(PBLong)21];
                ls_search_week_type=(PBString)((PBArray)request_filter)[(PBLong)24];
                ls_search_date_type=(PBString)((PBArray)request_filter)[(PBLong)25];
                ls_search_received_by=(PBString)((PBArray)request_filter)[(PBLong)26];
                // Shared filters of type "R" expand "*rstew*" into every officer of the filter's
                // group.
                if ((bool)(ls_filter_share == new PBString("R")))
                {
                    // Only "*rstew*" triggers the expansion. A shared "R" filter naming a specific
                    // responsible code keeps it and filters on that one code.
                    if ((bool)(ls_search_responsible == new PBString("*rstew*")))
                    {
                        // Officer cursor over sr_serv_offs for the filter's group_code. The
                        // do-while fetches until SQLCode is no longer 0 and appends only rows read
                        // with code 0, so a group of three officers leaves tot at 3 and resp_array
                        // holding three codes.
                        cur_officers=new DBCursor("__DBVARPrefix_c1", new string[]{"select officer_code from sr_serv_offs where group_code = ", " "}, new IPBValue[]{ls_group_code}, c__traveller.GetCurrentApplication().sqlca);
                        Sybase.PowerBuilder.DB.PBSQL.Open(rtthis, cur_officers);
                        do
                        {
                            select_values=new IPBValue[]{ls_item};
                            PBSQL.Fetch(rtthis, (DBDeclaration)cur_officers, new DBStatement(of_output_info(1), fetch_next), new PBDataType[]{PBDataType.PBString}, select_values);
                            ls_item=(PBString)select_values[0];
                            if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0))
                            {
                                tot++;
                                ((PBArray)resp_array)[((PBUnboundedArray)resp_array).Extend((int)tot)]=(object)ls_item;
                            }

                        }  while((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0));
                        Sybase.PowerBuilder.DB.PBSQL.Close(rtthis, (DBDeclaration)cur_officers);
                        // Marks the responsible field so the clause builder writes an "in" list of
                        // the fetched codes. The marker is set even when the group returned no
                        // officers.
                        ls_search_responsible=new PBString("*group*");
                    }

                }
                else if ((bool)!(PBSystemFunctions.IsNull((PBAny)ls_search_responsible) | (ls_search_responsible == new PBString("")) | (ls_search_responsible == new PBString("******")) | (ls_search_responsible == new PBString("*rstew*"))))
                {
                    // For filters not shared as "R", a concrete responsible code (not null, empty,
                    // "******" or "*rstew*") is also copied into the officer field.
                    ls_search_officer=ls_search_responsible;
                }

                // f_get_dates receives both dates by ref along with the week type. If the week
                // type is not "N" and the resulting from or to date is null or 1900-01-01, it
                // becomes "N", which switches off every date-range clause below.
                c__f_get_dates.f_get_dates(ls_search_week_type, ref from_date, ref to_date);
                if ((bool)(ls_search_week_type != new PBString("N")))
                {
                    if ((bool)(PBSystemFunctions.IsNull((PBAny)from_date) | (from_date == PBSystemFunctions.Date(new PBString("1900-01-01")))))
                    {
                        ls_search_week_type=new PBString("N");
                    }

                    if ((bool)(PBSystemFunctions.IsNull((PBAny)to_date) | (to_date == PBSystemFunctions.Date(new PBString("1900-01-01")))))
                    {
                        ls_search_week_type=new PBString("N");
                    }

                }

                // Cleared here; the saved-filter clause list is rebuilt from scratch once the
                // criteria have been normalised.
                sql_filt=new PBString("");
                // Flag "I" or "O" sets only the in-time indicator, to "Y" or "N". Flag "E" sets
                // only the escalated indicator, to "Y". Any other flag blanks both indicators.
                switch (ls_search_time_flag.Value)
                {
                case "I":
                    ls_in_time_ind=new PBString("Y");
                    break;
                case "O":
                    ls_in_time_ind=new PBString("N");
                    break;
                case "E":
                    ls_escalated_ind=new PBString("Y");
                    break;
                default:
                    ls_in_time_ind=new PBString("");
                    ls_escalated_ind=new PBString("");
                    break;
                }

                // Finalised "Y" or "N" passes through as an equality test. Any other value,
                // including null, leaves the indicator blank, so both finished and unfinished
                // requests match.
                switch (ls_search_finalised.Value)
                {
                case "Y":
                    ls_finalised_ind=new PBString("Y");
                    break;
                case "N":
                    ls_finalised_ind=new PBString("N");
                    break;
                default:
                    ls_finalised_ind=new PBString("");
                    break;
                }

                // "******" and null both mean any responsible code; they become "" so no
                // responsible condition is written.
                if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_search_responsible) | (ls_search_responsible == new PBString("******"))))
                {
                    ls_search_responsible=new PBString("");
                }
                else if ((bool)((ls_search_responsible == new PBString("*group*")) & (PBSystemFunctions.UpperBound((PBAny)(PBArray)resp_array) > (PBLong)0)))
                {
                    // Writes one "?" per group officer. Three codes give ls_responsible_list
                    // "?,?,?" and put the three codes in group_args in the same order.
                    tot=(PBLong)1;
                    for (; (bool)(tot <= PBSystemFunctions.UpperBound((PBAny)(PBArray)resp_array)); tot++)
                    {
                        ls_item=(PBString)((PBArray)resp_array)[tot];
                        if ((bool)(tot == (PBLong)1))
                        {
                            ls_responsible_list=new PBString("?");
                        }
                        else
                        {
                            ls_responsible_list=ls_responsible_list + (new PBString(",?"));
                        }

                        group_args.Add(ls_item);
                    }

                }

                // These nulls are turned into "" so each later comparison with "" decides whether
                // its clause is added.
                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_search_language_code))
                {
                    ls_search_language_code=new PBString("");
                }

                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_status))
                {
                    ls_status=new PBString("");
                }

                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_service))
                {
                    ls_service=new PBString("");
                }

                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_request_name))
                {
                    ls_request_name=new PBString("");
                }

                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_function_name))
                {
                    ls_function_name=new PBString("");
                }

                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_priority))
                {
                    ls_priority=new PBString("");
                }

                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_div))
                {
                    ls_div=new PBString("");
                }

                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_dep))
                {
                    ls_dep=new PBString("");
                }

                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_provider))
                {
                    ls_provider=new PBString("");
                }

                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_search_provider_notified))
                {
                    ls_search_provider_notified=new PBString("");
                }

                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_search_received_by))
                {
                    ls_search_received_by=new PBString("");
                }
                else if ((bool)(ls_search_received_by == new PBString("*rstew*")))
                {
                    // The received-by field also accepts "*rstew*" to mean the caller's own code.
                    ls_search_received_by=lresponsible;
                }

                // A received-by value overrides a group expansion. The "in" list, its arguments
                // and the responsible condition are all dropped, so the search runs by receiving
                // officer instead.
                if ((bool)(!(PBSystemFunctions.IsNull((PBAny)ls_search_received_by) | (ls_search_received_by == new PBString(""))) & (ls_search_responsible == new PBString("*group*"))))
                {
                    ls_responsible_list=new PBString("");
                    group_args.Clear();
                    ls_search_responsible=new PBString("");
                }

                if ((bool)PBSystemFunctions.IsNull((PBAny)ll_search_no))
                {
                    ll_search_no=(PBLong)0;
                }

                if ((bool)PBSystemFunctions.IsNull((PBAny)search_request_id))
                {
                    search_request_id=(PBLong)0;
                }

                // Every saved-filter query starts with the detail-text part condition. The clauses
                // after it are appended in a fixed order, and each clause with a "?" adds its
                // value to sql_args at the same moment, which keeps positions aligned.
                sql_filt=new PBString(" and (sr_req_det_texts.part_no = 1 or sr_req_det_texts.part_no is null) ");
                // The service, request, function, provider, provider-notified and status clauses
                // are added only for non-empty values. Each binds its value through a "?".
                if ((bool)(ls_service != new PBString("")))
                {
                    sql_filt=sql_filt + new PBString(" and (sr_requests.service_code = ?)");
                    sql_args.Add(ls_service);
                }

                if ((bool)(ls_request_name != new PBString("")))
                {
                    sql_filt=sql_filt + new PBString(" and (sr_requests.request_code = ?)");
                    sql_args.Add(ls_request_name);
                }

                if ((bool)(ls_function_name != new PBString("")))
                {
                    sql_filt=sql_filt + new PBString(" and (sr_requests.function_code = ?)");
                    sql_args.Add(ls_function_name);
                }

                if ((bool)(ls_provider != new PBString("")))
                {
                    sql_filt=sql_filt + new PBString(" and (sr_requests.provider_no = ?)");
                    sql_args.Add(ls_provider);
                }

                if ((bool)(ls_search_provider_notified != new PBString("")))
                {
                    sql_filt=sql_filt + new PBString(" and (sr_requests.provider_notified = ?)");
                    sql_args.Add(ls_search_provider_notified);
                }

                if ((bool)(ls_status != new PBString("")))
                {
                    sql_filt=sql_filt + new PBString(" and (sr_requests.status_code = ?)");
                    sql_args.Add(ls_status);
                }

                // An empty responsible field leaves the responsible code unrestricted. It is empty
                // after "******", null or a received-by override.
                if ((bool)(ls_search_responsible != new PBString("")))
                {
                    // The group form writes the placeholder list built above and appends
                    // group_args after the arguments already queued, matching where its "?" marks
                    // sit in the text.
                    if ((bool)(ls_search_responsible == new PBString("*group*")))
                    {
                        sql_filt=sql_filt + (new PBString(" and (sr_requests.responsible_code in ( ") + ls_responsible_list) + new PBString("))");
                        sql_args.AddRange(group_args);
                    }
                    else
                    {
                        sql_filt=sql_filt + new PBString(" and (sr_requests.responsible_code = ?)");
                        sql_args.Add(ls_search_responsible);
                    }

                }

                if ((bool)(ls_priority != new PBString("")))
                {
                    sql_filt=sql_filt + new PBString(" and (sr_requests.priority = ?)");
                    sql_args.Add(ls_priority);
                }

                if ((bool)(ls_div != new PBString("")))
                {
                    sql_filt=sql_filt + new PBString(" and (sr_requests.div_code = ?)");
                    sql_args.Add(ls_div);
                }

                if ((bool)(ls_dep != new PBString("")))
                {
                    sql_filt=sql_filt + new PBString(" and (sr_requests.dep_code = ?)");
                    sql_args.Add(ls_dep);
                }

                // The indicator clauses write their single-letter values directly into the SQL
                // text, so they add nothing to sql_args.
                if ((bool)(ls_in_time_ind != new PBString("")))
                {
                    sql_filt=sql_filt + (new PBString(" and (sr_requests.in_time_ind='") + ls_in_time_ind) + new PBString("')");
                }

                if ((bool)(ls_escalated_ind != new PBString("")))
                {
                    sql_filt=sql_filt + (new PBString(" and (sr_requests.escalated_ind ='") + ls_escalated_ind) + new PBString("')");
                }

                if ((bool)(ls_finalised_ind != new PBString("")))
                {
                    sql_filt=sql_filt + (new PBString(" and (sr_requests.finalised_ind ='") + ls_finalised_ind) + new PBString("')");
                }

                // Date clauses are added only while the week type is not "N". Both bounds are
                // inclusive and compared at midnight, and the saved date type picks the column.
                if ((bool)(ls_search_week_type != new PBString("N")))
                {
                    // "O" from sr_parameters selects the TO_DATE form. Dates are turned into text
                    // by String with its default format and parsed with the DD-MM-YYYY HH24:MI:SS
                    // pattern.
                    if ((bool)(ls_system_type == new PBString("O")))
                    {
                        PBString ls_date_type=PBSystemFunctions.Upper(ls_search_date_type);
                        // INPUT filters request_date, DUE filters booked_date, STAGE filters
                        // status_date, and the upper-cased entity type plus " TYPE" filters
                        // date_notified. Any other date type adds no date clause even though the
                        // week type is active.
                        if ((bool)(ls_date_type == new PBString("INPUT")))
                        {
                            sql_filt=sql_filt + (new PBString(" and (sr_requests.request_date >= TO_DATE('") + PBSystemFunctions.String((PBAny)from_date)) + new PBString(" 00:00:00','DD-MM-YYYY HH24:MI:SS'))");
                            sql_filt=sql_filt + (new PBString(" and (sr_requests.request_date <= TO_DATE ('") + PBSystemFunctions.String((PBAny)to_date)) + new PBString(" 00:00:00','DD-MM-YYYY HH24:MI:SS'))");
                        }
                        else if ((bool)(ls_date_type == new PBString("DUE")))
                        {
                            sql_filt=sql_filt + (new PBString(" and (sr_requests.booked_date >= TO_DATE('") + PBSystemFunctions.String((PBAny)from_date)) + new PBString(" 00:00:00','DD-MM-YYYY HH24:MI:SS'))");
                            sql_filt=sql_filt + (new PBString(" and (sr_requests.booked_date <= TO_DATE ('") + PBSystemFunctions.String((PBAny)to_date)) + new PBString(" 00:00:00','DD-MM-YYYY HH24:MI:SS'))");
                        }
                        else if ((bool)(ls_date_type == new PBString("STAGE")))
                        {
                            sql_filt=sql_filt + (new PBString(" and (sr_requests.status_date >= TO_DATE('") + PBSystemFunctions.String((PBAny)from_date)) + new PBString(" 00:00:00','DD-MM-YYYY HH24:MI:SS'))");
                            sql_filt=sql_filt + (new PBString(" and (sr_requests.status_date <= TO_DATE ('") + PBSystemFunctions.String((PBAny)to_date)) + new PBString(" 00:00:00','DD-MM-YYYY HH24:MI:SS'))");
                        }
                        else if ((bool)(ls_date_type == PBSystemFunctions.Upper(ls_entity_type) + new PBString(" TYPE")))
                        {
                            sql_filt=sql_filt + (new PBString(" and (sr_requests.date_notified >= TO_DATE('") + PBSystemFunctions.String((PBAny)from_date)) + new PBString(" 00:00:00','DD-MM-YYYY HH24:MI:SS'))");
                            sql_filt=sql_filt + (new PBString(" and (sr_requests.date_notified <= TO_DATE ('") + PBSystemFunctions.String((PBAny)to_date)) + new PBString(" 00:00:00','DD-MM-YYYY HH24:MI:SS'))");
                        }

                    }
                    else
                    {
                        // The non-"O" form writes each bound as a quoted yyyy-mm-dd literal, with
                        // the same four date types choosing the column as above.
                        PBString ls_date_type=PBSystemFunctions.Upper(ls_search_date_type);
                        if ((bool)(ls_date_type == new PBString("INPUT")))
                        {
                            sql_filt=sql_filt + (new PBString(" and (sr_requests.request_date >= '") + PBSystemFunctions.String((PBAny)from_date, new PBString("yyyy-mm-dd"))) + new PBString("')");
                            sql_filt=sql_filt + (new PBString(" and (sr_requests.request_date <= '") + PBSystemFunctions.String((PBAny)to_date, new PBString("yyyy-mm-dd"))) + new PBString("')");
                        }
                        else if ((bool)(ls_date_type == new PBString("DUE")))
                        {
                            sql_filt=sql_filt + (new PBString(" and (sr_requests.booked_date >= '") + PBSystemFunctions.String((PBAny)from_date, new PBString("yyyy-mm-dd"))) + new PBString("')");
                            sql_filt=sql_filt + (new PBString(" and (sr_requests.booked_date <= '") + PBSystemFunctions.String((PBAny)to_date, new PBString("yyyy-mm-dd"))) + new PBString("')");
                        }
                        else if ((bool)(ls_date_type == new PBString("STAGE")))
                        {
                            sql_filt=sql_filt + (new PBString(" and (sr_requests.status_date >= '") + PBSystemFunctions.String((PBAny)from_date, new PBString("yyyy-mm-dd"))) + new PBString("')");
                            sql_filt=sql_filt + (new PBString(" and (sr_requests.status_date <= '") + PBSystemFunctions.String((PBAny)to_date, new PBString("yyyy-mm-dd"))) + new PBString("')");
                        }
                        else if ((bool)(ls_date_type == PBSystemFunctions.Upper(ls_entity_type) + new PBString(" TYPE")))
                        {
                            sql_filt=sql_filt + (new PBString(" and (sr_requests.date_notified >= '") + PBSystemFunctions.String((PBAny)from_date, new PBString("yyyy-mm-dd"))) + new PBString("')");
                            sql_filt=sql_filt + (new PBString(" and (sr_requests.date_notified <= '") + PBSystemFunctions.String((PBAny)to_date, new PBString("yyyy-mm-dd"))) + new PBString("')");
                        }

                    }

                }

                // The received-by clause comes after the date clauses, so its argument is queued
                // after any responsible or group arguments.
                if ((bool)(ls_search_received_by != new PBString("")))
                {
                    sql_filt=sql_filt + new PBString(" and (sr_requests.received_by = ?)");
                    sql_args.Add(ls_search_received_by);
                }

                // search_request_id arrives here as 0 when the filter has none; 0 means no
                // request-id condition.
                if ((bool)(search_request_id != (PBLong)0))
                {
                    sql_filt=sql_filt + (new PBString(" and (sr_requests.request_id = ") + PBSystemFunctions.String((PBAny)search_request_id)) + new PBString(")");
                }

                // The language condition tests sr_req_ufields, which the main query joins with an
                // inner join.
                if ((bool)(ls_search_language_code != new PBString("")))
                {
                    sql_filt=sql_filt + new PBString(" and (sr_req_ufields.language_code = ?)");
                    sql_args.Add(ls_search_language_code);
                }

            }

        }

        // Fixed select of 36 columns whose order must match the 36 types and target variables in
        // the fetch below. The inner joins to sr_req_ufields and sr_responsible exclude requests
        // without matching rows. The other joins are outer, so a missing type, name, address,
        // department or text row yields nulls instead.
        ls_filt_reply=new PBString(" SELECT sr_requests.request_id, ") + new PBString(" sr_requests.request_date, ") + new PBString(" sr_requests.request_time,  ") + new PBString(" sr_requests.priority_code,  ") + new PBString(" sr_requests.service_code,  ") + new PBString(" sr_request_types.request_name,  ") + new PBString(" sr_request_fncts.function_name,  ") + new PBString(" sr_requests.provider_no,  ") + new PBString(" sr_requests.provider_notified,  ") + new PBString(" sr_requests.date_notified,  ") + new PBString(" sr_requests.booked_date,  ") + new PBString(" sr_requests.booked_time,  ") + new PBString(" sr_requests.status_code,  ") + new PBString(" sr_requests.status_date,  ") + new PBString(" sr_requests.status_time,  ") + new PBString(" sr_requests.centre_code,  ") + new PBString(" sr_requests.finalised_ind,  ") + new PBString(" sr_requests.count_only,  ") + new PBString(" sr_requests.in_time_ind,  ") + new PBString(" sr_requests.escalated_ind,  ") + new PBString(" sr_requests.div_code,  ") + new PBString(" sr_requests.location_id,  ") + new PBString(" sr_requests.refer_no,  ") + new PBString(" sr_requests.responsible_code, ") + new PBString(" sr_dep_codes.dep_name,  ") + new PBString(" sr_responsible.surname,  ") + new PBString(" sr_responsible.given_names,  ") + new PBString(" sr_new_name.surname,  ") + new PBString(" sr_new_name.given_names,  ") + new PBString(" sr_new_address.house_number, ") + new PBString(" sr_new_address.house_no_suffix ,") + new PBString(" sr_new_address.street_name, ") + new PBString(" sr_new_address.type_name,") + new PBString(" sr_new_address.locality_name, ") + new PBString(" sr_responsible.user_id,  ") + new PBString(" sr_req_det_texts.part_text  ") + new PBString(" FROM sr_requests left outer join sr_request_types  ") + new PBString(" on sr_requests.service_code = sr_request_types.service_code  ") + new PBString(" and sr_requests.request_code = sr_request_types.request_code  ") + new PBString(" left outer join sr_request_fncts  ") + new PBString(" on sr_requests.service_code = sr_request_fncts.service_code  ") + new PBString(" and sr_requests.request_code = sr_request_fncts.request_code  ") + new PBString(" and sr_requests.function_code = sr_request_fncts.function_code  ") + new PBString(" left outer join sr_new_name  ") + new PBString(" on sr_requests.name_id = sr_new_name.name_id  ") + new PBString(" left outer join sr_new_address  ") + new PBString(" on sr_requests.location_id = sr_new_address.address_id  ") + new PBString(" left outer join sr_dep_codes  ") + new PBString(" on sr_requests.div_code = sr_dep_codes.div_code  ") + new PBString(" and sr_requests.dep_code = sr_dep_codes.dep_code  ") + new PBString(" left outer join sr_req_det_texts  ") + new PBString(" on sr_requests.request_id = sr_req_det_texts.request_id  ") + new PBString(" inner join sr_req_ufields  ") + new PBString(" on sr_requests.request_id = sr_req_ufields.request_id  ") + new PBString(" inner join sr_responsible  ") + new PBString(" on sr_requests.responsible_code = sr_responsible.responsible_code ");
        // A data group adds an inner join to sr_data_service. Its clause goes to the front of
        // sql_filt and its value to index 0 of sql_args, keeping argument order equal to the order
        // of "?" marks.
        if ((bool)!(PBSystemFunctions.IsNull((PBAny)data_group) | (data_group == new PBString(""))))
        {
            ls_filt_reply=ls_filt_reply + (new PBString(" inner join sr_data_service on sr_requests.service_code = sr_data_service.service_code ") + new PBString(" and sr_requests.request_code = sr_data_service.request_code"));
            sql_filt=new PBString(" and (sr_data_service.data_group= ?) ") + sql_filt;
            sql_args.Insert(0, data_group);
        }

        // Every clause begins with " and", so the first "and" that Pos finds is the leading
        // connector. For " and (x = ?) and (y = ?)", Pos returns 2, Mid from 5 leaves " (x = ?)
        // and (y = ?)", and " WHERE " goes in front. An empty sql_filt gets no WHERE at all.
        if ((bool)!(PBSystemFunctions.IsNull((PBAny)sql_filt) | (sql_filt == new PBString(""))))
        {
            llen=PBSystemFunctions.Pos(sql_filt, new PBString("and"), (PBLong)1);
            if ((bool)(llen > (PBLong)0))
            {
                sql_filt=PBSystemFunctions.Mid(sql_filt, llen + (PBLong)3);
            }

            sql_filt=new PBString(" WHERE ") + sql_filt;
        }

        ls_filt_reply=ls_filt_reply + sql_filt;
        // Newest requests come first, ordered by descending request_id.
        ls_filt_reply=ls_filt_reply + (new PBString(" ORDER BY sr_requests.request_id desc"));
        // Dynamic cursor bound to the sqlsa descriptor. Prepare compiles the assembled text
        // against sqlca, and the open binds sql_args positionally, or passes null when there are
        // no arguments.
        cur_action_requests=new DBCursor("__DBVARPrefix_my_cursor",c__traveller.GetCurrentApplication().sqlsa);
        PBSQL.Prepare(rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_filt_reply.Value, c__traveller.GetCurrentApplication().sqlca);
        PBSQL.OpenDynamically3(rtthis, cur_action_requests, new DBStatement("__DBVARPrefix_my_cursor"), sql_args.Count > 0 ? sql_args.ToArray() : (IPBValue[])null);
        // Each pass fetches one row into the 36 variables. The row is used only when SQLCode is 0,
        // and the loop ends on the first non-zero code, whether that is end of data or an error.
        do
        {
            // These variables are reused as fetch targets, so the filter values some of them held
            // earlier, such as priority, provider and status, are overwritten by row data from
            // here on.
            IPBValue[] row_values=new IPBValue[]{search_request_id, lrequest_date, lrequest_time, ls_priority, ls_service_code, ls_request_name, ls_function_name, ls_provider, ls_provider_notified, date_notified, booked_date, booked_time, ls_status_code, status_date, status_time, ls_centre_code, ls_finalised_ind, ls_count_only, ls_in_time_ind, ls_escalated_ind, ls_div_code, location_id, ls_refer_no, ls_officer_code, ls_dep, ls_officer_surname, ls_officer_given_name, ls_customer_surname, ls_customer_given_name, ls_house_no, ls_house_suffix, ls_street_name, ls_street_type, ls_locality_name, ls_officer_user_id, ls_request_description};
            PBSQL.Fetch(rtthis, (DBDeclaration)cur_action_requests, new DBStatement(of_output_info(36), fetch_next), new PBDataType[]{PBDataType.PBLong, PBDataType.PBDateTime, PBDataType.PBDateTime, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBDateTime, PBDataType.PBDateTime, PBDataType.PBDateTime, PBDataType.PBString, PBDataType.PBDateTime, PBDataType.PBDateTime, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBLong, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString}, row_values);
            // Columns are unpacked in select order. Position 24, the responsible code, lands in
            // ls_officer_code, and position 25, the department name, lands in ls_dep.
            search_request_id=(PBLong)row_values[0];
            lrequest_date=(PBDateTime)row_values[1];
            lrequest_time=(PBDateTime)row_values[2];
            ls_priority=(PBString)row_values[3];
            ls_service_code=(PBString)row_values[4];
            ls_request_name=(PBString)row_values[5];
            ls_function_name=(PBString)row_values[6];
            ls_provider=(PBString)row_values[7];
            ls_provider_notified=(PBString)row_values[8];
            date_notified=(PBDateTime)row_values[9];
            booked_date=(PBDateTime)row_values[10];
            booked_time=(PBDateTime)row_values[11];
            ls_status_code=(PBString)row_values[12];
            status_date=(PBDateTime)row_values[13];
            status_time=(PBDateTime)row_values[14];
            ls_centre_code=(PBString)row_values[15];
            ls_finalised_ind=(PBString)row_values[16];
            ls_count_only=(PBString)row_values[17];
            ls_in_time_ind=(PBString)row_values[18];
            ls_escalated_ind=(PBString)row_values[19];
            ls_div_code=(PBString)row_values[20];
            location_id=(PBLong)row_values[21];
            ls_refer_no=(PBString)row_values[22];
            ls_officer_code=(PBString)row_values[23];
            ls_dep=(PBString)row_values[24];
            ls_officer_surname=(PBString)row_values[25];
            ls_officer_given_name=(PBString)row_values[26];
            ls_customer_surname=(PBString)row_values[27];
            ls_customer_given_name=(PBString)row_values[28];
            ls_house_no=(PBString)row_values[29];
            ls_house_suffix=(PBString)row_values[30];
            ls_street_name=(PBString)row_values[31];
            ls_street_type=(PBString)row_values[32];
            ls_locality_name=(PBString)row_values[33];
            ls_officer_user_id=(PBString)row_values[34];
            ls_request_description=(PBString)row_values[35];
            // Captured right after the fetch so that the loop condition reflects this fetch and
            // not any later statement in the body.
            ll_sqlcode=c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if ((bool)(ll_sqlcode == (PBLong)0))
            {
                // Every detail field set in this block is assigned on each accepted row, so
                // nothing from the previous row carries over into those fields.
                ws_action_intray_detail.request_id= search_request_id;
                ws_action_intray_detail.request_date= lrequest_date;
                ws_action_intray_detail.request_time= lrequest_time;
                ws_action_intray_detail.priority= ls_priority;
                // Service, status, centre and division codes are turned into names by single-row
                // selects on mytrans. A null result becomes "", so none of these four names is
                // stored as null.
                select_values=new IPBValue[]{ls_service};
                PBSQL.Select(rtthis, new DBStatement(new DBStatement(new string[]{"select service_name     from sr_service_types    where service_code = ", " "}, new IPBValue[]{ls_service_code}), of_output_info(1)), new IPBValue[]{ls_service_code}, select_values, new PBDataType[]{PBDataType.PBString}, mytrans);
                ls_service=(PBString)select_values[0];
                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_service))
                {
                    ls_service=new PBString("");
                }

                ws_action_intray_detail.service_name= ls_service;
                ws_action_intray_detail.request_name= ls_request_name;
                ws_action_intray_detail.function_name= ls_function_name;
                ws_action_intray_detail.provider= ls_provider;
                ws_action_intray_detail.provider_notified= ls_provider_notified;
                ws_action_intray_detail.date_notified= date_notified;
                ws_action_intray_detail.due_date= booked_date;
                ws_action_intray_detail.due_time= booked_time;
                select_values=new IPBValue[]{ls_status};
                PBSQL.Select(rtthis, new DBStatement(new DBStatement(new string[]{"select status_name     from sr_status_types    where status_code = ", " "}, new IPBValue[]{ls_status_code}), of_output_info(1)), new IPBValue[]{ls_status_code}, select_values, new PBDataType[]{PBDataType.PBString}, mytrans);
                ls_status=(PBString)select_values[0];
                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_status))
                {
                    ls_status=new PBString("");
                }

                ws_action_intray_detail.status= ls_status;
                ws_action_intray_detail.status_code= ls_status_code;
                ws_action_intray_detail.status_date= status_date;
                ws_action_intray_detail.status_time= status_time;
                select_values=new IPBValue[]{ls_centre_name};
                PBSQL.Select(rtthis, new DBStatement(new DBStatement(new string[]{"select centre_name     from sr_centre_type    where centre_code = ", " "}, new IPBValue[]{ls_centre_code}), of_output_info(1)), new IPBValue[]{ls_centre_code}, select_values, new PBDataType[]{PBDataType.PBString}, mytrans);
                ls_centre_name=(PBString)select_values[0];
                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_centre_name))
                {
                    ls_centre_name=new PBString("");
                }

                ws_action_intray_detail.centre_name= ls_centre_name;
                ws_action_intray_detail.finalised_ind= ls_finalised_ind;
                ws_action_intray_detail.count_only= ls_count_only;
                ws_action_intray_detail.in_time_ind= ls_in_time_ind;
                ws_action_intray_detail.escalated_ind= ls_escalated_ind;
                select_values=new IPBValue[]{ls_div};
                PBSQL.Select(rtthis, new DBStatement(new DBStatement(new string[]{"select div_name     from sr_div_codes    where div_code = ", " "}, new IPBValue[]{ls_div_code}), of_output_info(1)), new IPBValue[]{ls_div_code}, select_values, new PBDataType[]{PBDataType.PBString}, mytrans);
                ls_div=(PBString)select_values[0];
                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_div))
                {
                    ls_div=new PBString("");
                }

                ws_action_intray_detail.division= ls_div;
                ws_action_intray_detail.refer_no= ls_refer_no;
                ws_action_intray_detail.officer_code= ls_officer_code;
                ws_action_intray_detail.department_name= ls_dep;
                ws_action_intray_detail.officer_surname= ls_officer_surname;
                ws_action_intray_detail.officer_given_name= ls_officer_given_name;
                ws_action_intray_detail.customer_surname= ls_customer_surname;
                ws_action_intray_detail.customer_given_name= ls_customer_given_name;
                ws_action_intray_detail.location_house_no= ls_house_no;
                ws_action_intray_detail.location_house_suffix= ls_house_suffix;
                ws_action_intray_detail.location_street_name= ls_street_name;
                ws_action_intray_detail.location_street_type= ls_street_type;
                ws_action_intray_detail.location_locality_name= ls_locality_name;
                ws_action_intray_detail.request_description= ls_request_description;
                // f_get_facility receives the request id and mytrans, and its result is stored as
                // returned.
                ls_facility_name=c__f_get_facility.f_get_facility(search_request_id,mytrans);
                ws_action_intray_detail.facility_name= ls_facility_name;
                select_values=new IPBValue[]{tot};
                // Counts sr_assigned_to rows linking the caller's responsible code to this
                // request: a count of 2 gives with_action "Y", and 0 gives "N". tot is reused here
                // after its earlier role as a counter.
                PBSQL.Select(rtthis, new DBStatement(new DBStatement(new string[]{"select count (action_id)    from sr_assigned_to    where responsible_code = ", "    and request_id = ", " "}, new IPBValue[]{lresponsible, search_request_id}), of_output_info(1)), new IPBValue[]{lresponsible, search_request_id}, select_values, new PBDataType[]{PBDataType.PBLong}, mytrans);
                tot=(PBLong)select_values[0];
                if ((bool)(tot > (PBLong)0))
                {
                    ls_item=new PBString("Y");
                }
                else
                {
                    ls_item=new PBString("N");
                }

                ws_action_intray_detail.with_action= ls_item;
                // j counts accepted rows, so the list is extended to index j once per row.
                // ws_action_intray_detail is reused for every row and is passed through PBClone
                // before being stored.
                j++;
                ((PBArray)intray_details.action_intray_det)[intray_details.action_intray_det.Extend((int)j)]=(object)(c__action_intray_details)PBSystemFunctions.PBClone((PBPowerObject)ws_action_intray_detail);
            }

        }  while((bool)(ll_sqlcode == (PBLong)0));
        // The request cursor is closed once the loop ends on a non-zero SQLCode, and only then is
        // mytrans stopped.
        Sybase.PowerBuilder.DB.PBSQL.Close(rtthis, (DBDeclaration)cur_action_requests);
        Sybase.PowerBuilder.DB.PBSQL.Stop(rtthis, mytrans);
    }

    // After a successful login the list holds one detail per accepted row, newest first, and may
    // hold none.
    return intray_details;
}

}

