/*
 * Looks up the request history recorded against a street address for a web service caller, after
 * checking the caller's user id and password. A failed login returns at once with the login status
 * and message. Otherwise it opens a second database transaction and reads site and parameter
 * settings, plus ini values that set a date window and which address types count. It builds a
 * dynamic SQL filter from the non-empty address parts, then walks a cursor over the matching
 * requests, newest first. Each fetched row becomes one detail entry in the returned list, and its
 * service name is looked up on the second transaction.
 */
using System;

using Sybase.PowerBuilder;
using DB = Sybase.PowerBuilder.DB;
using Web = Sybase.PowerBuilder.Web;

public partial class c__ws_elrilin_request : PBNonVisualObject
{
    #region Methods
    #region Function address_history_list ws_get_address_history

    /// <summary>
    /// Returns a list whose address_history_dets holds one entry per matching request; on a failed
    /// login the list holds only ws_status and ws_message and has no entries.
    /// </summary>
    [PBFunctionAttribute(Name = @"ws_get_address_history", FunctionType = PBFunctionType.Function, Modifier = PBModifier.Public, ModifierSpecified = false, IsIndexingFunction = false, ReturnArrayDims = 0)]
    public virtual c__address_history_list ws_get_address_history(PBString user_id, PBString password, PBString house_no, PBString house_suffix, PBString street_name, PBString street_type, PBString locality)
    {
        // Result variable
        c__address_history_list history_list = null;

        // Declared variables
        PBLong li_count = PBLong.DefaultValue;
        PBLong li_history_period = PBLong.DefaultValue;
        PBLong li_temp = PBLong.DefaultValue;
        PBLong li_total_records = PBLong.DefaultValue;
        PBLong ll_request_id = PBLong.DefaultValue;
        PBLong ll_address_id = PBLong.DefaultValue;
        PBString ls_message = PBString.DefaultValue;
        PBString ls_entity = PBString.DefaultValue;
        PBString ls_action = PBString.DefaultValue;
        PBString ls_rows = PBString.DefaultValue;
        PBString ls_finalised_ind = PBString.DefaultValue;
        PBString ls_count_only = PBString.DefaultValue;
        PBString ls_house_number = PBString.DefaultValue;
        PBString ls_house_suffix = PBString.DefaultValue;
        PBString ls_street_name = PBString.DefaultValue;
        PBString ls_street_type = PBString.DefaultValue;
        PBString ls_locality = PBString.DefaultValue;
        PBString ls_postcode = PBString.DefaultValue;
        PBString ls_request_code = PBString.DefaultValue;
        PBString ls_function_code = PBString.DefaultValue;
        PBString ls_request_name = PBString.DefaultValue;
        PBString ls_function_name = PBString.DefaultValue;
        PBString ls_sql = PBString.DefaultValue;
        PBString ls_system_type = PBString.DefaultValue;
        PBString ls_ntype = PBString.DefaultValue;
        PBString ls_ltype = PBString.DefaultValue;
        PBString ls_atype = PBString.DefaultValue;
        PBString ls_history_only = PBString.DefaultValue;
        PBString ls_history_address = PBString.DefaultValue;
        PBString ls_service_code_10 = PBString.DefaultValue;
        PBDate ld_today = PBDate.DefaultValue;
        PBDate ld_new_date = PBDate.DefaultValue;
        PBDateTime ldt_request_date = PBDateTime.DefaultValue;
        PBDateTime ldt_due_date = PBDateTime.DefaultValue;
        PBTransaction sqlca2 = null;

        // Assignments
        history_list = ((c__address_history_list)CreateInstance(typeof(c__address_history_list)));
        // The instance created here is replaced by the clone of the login check result two lines
        // below.
        c__login_result lnv_login = ((c__login_result)CreateInstance(typeof(c__login_result)));

        DB.DBCursor c1 = null;

        // The login result is cloned, so later reads use this copy rather than the object
        // f_check_login returned.
        lnv_login = ((c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password)));

        // li_count carries the login status code; it is only read in the failure branch, where it
        // becomes the list's ws_status.
        li_count = lnv_login.ws_status;

        // An unvalidated login returns before any database work, so no transaction is connected
        // and no cursor is opened on this path.
        if (lnv_login.validated == false)
        {
            // Return Failure
            ls_message = lnv_login.ws_message;
            history_list.ws_status = li_count;
            history_list.ws_message = ls_message;
            return history_list;
        }

        // The second transaction copies the connection settings of the application transaction and
        // connects separately; the per-row service name lookup below runs on it.
        sqlca2 = ((PBTransaction)CreateInstance(typeof(PBTransaction)));
        sqlca2.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
        sqlca2.Database = c__traveller.GetCurrentApplication().sqlca.Database;
        sqlca2.LogID = c__traveller.GetCurrentApplication().sqlca.LogID;
        sqlca2.LogPass = c__traveller.GetCurrentApplication().sqlca.LogPass;
        sqlca2.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;

        // This connection must be ended by the Stop call at the end of the method; the early login
        // failure return happens before this point, so it needs no Stop.
        DB.PBSQL.Start(Web.PBSession.CurrentSession.rtthis, sqlca2, c__traveller.GetCurrentApplication().FreeDBLibraries);

        // The system type defaults to "S" when the ini entry is absent, and it is the key for the
        // sr_site_setup lookup that follows.
        ls_system_type = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString(@"APPLICATION"), new PBString(@"SYSTEMTYPE"), new PBString(@"S"));

        // Both dates start null, and the filters below test them for null to decide whether a date
        // window applies at all.
        ld_new_date.SetNull();
        ld_today.SetNull();

        IPBValue[] site_setup_values = new IPBValue[2];
        site_setup_values[0] = ls_entity;
        site_setup_values[1] = ls_action;
        // Reads the single sr_site_setup row whose system_code matches the system type, binding
        // ls_system_type as the query parameter.
        DB.PBSQL.Select(Web.PBSession.CurrentSession.rtthis, new DB.DBStatement(new DB.DBStatement(new string[] {@"select t_entity,t_actn     from sr_site_setup    where system_code = ", @" "}, new IPBValue[] {ls_system_type}), new DB.DBOutputVarInfo[] {new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false)}), new IPBValue[] {ls_system_type}, site_setup_values, new PBDataType[] {PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
        ls_entity = (PBString)site_setup_values[0];
        ls_action = (PBString)site_setup_values[1];

        IPBValue[] parameter_values = new IPBValue[3];
        parameter_values[0] = ls_ntype;
        parameter_values[1] = ls_ltype;
        parameter_values[2] = ls_atype;
        // sr_parameters is read without a WHERE clause; wb_ltype and wb_atype become the address
        // type codes used in the address type filter further down.
        DB.PBSQL.Select(Web.PBSession.CurrentSession.rtthis, new DB.DBStatement(new DB.DBStatement(new string[] {@"select wb_ntype,wb_ltype,wb_atype     from sr_parameters "}, (IPBValue[])null), new DB.DBOutputVarInfo[] {new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false)}), null, parameter_values, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
        ls_ntype = (PBString)parameter_values[0];
        ls_ltype = (PBString)parameter_values[1];
        ls_atype = (PBString)parameter_values[2];

        // HistorySearchOpenClosed gives the history period in months and defaults to "0";
        // HistoryAddrType selects which address types to match and defaults to "B".
        ls_history_only = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString(@"application"), new PBString(@"HistorySearchOpenClosed"), new PBString(@"0"));
        ls_history_address = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString(@"Application"), new PBString(@"HistoryAddrType"), new PBString(@"B"));

        // The date window applies only when the ini value is numeric and above zero; "0", a
        // negative number or text leaves both dates null.
        if ((PBSystemFunctions.IsNumber(ls_history_only) & PBSystemFunctions.Long(ls_history_only) > 0))
        {
            li_history_period = PBSystemFunctions.Long(ls_history_only);
            // A period counts as 30 days, so a value of 3 gives 90, and ld_new_date becomes today
            // minus 90 days.
            li_temp = (li_history_period * 30);
            ld_today = PBSystemFunctions.Today();
            ld_new_date = PBSystemFunctions.RelativeDate(ld_today, (PBInt)(-li_temp));
        }

        // Each address part adds a filter only when it is neither null nor empty, so a call with
        // every part empty matches requests at any address.
        if ((PBSystemFunctions.IsNull(house_no) | (house_no == @"")) == false)
        {
            // Single quotes are doubled, the SQL way of writing a quote inside a quoted literal;
            // house_no "12" adds " and (sr_new_address.house_number = '12')".
            ls_sql = ls_sql + (@" and (sr_new_address.house_number = '" + house_no.Value.Replace("'", "''") + @"')");
        }

        if ((PBSystemFunctions.IsNull(house_suffix) | (house_suffix == @"")) == false)
        {
            // The suffix is matched against house_no_suffix by exact equality, the same way as the
            // other address parts.
            ls_sql = ls_sql + (@" and (sr_new_address.house_no_suffix = '" + house_suffix.Value.Replace("'", "''") + @"')");
        }

        if ((PBSystemFunctions.IsNull(street_name) | (street_name == @"")) == false)
        {
            // The street name is compared exactly, with no wildcard or LIKE matching.
            ls_sql = ls_sql + (@" and (sr_new_address.street_name = '" + street_name.Value.Replace("'", "''") + @"')");
        }

        if ((PBSystemFunctions.IsNull(street_type) | (street_type == @"")) == false)
        {
            // The street_type argument is matched against the type_name column of sr_new_address.
            ls_sql = ls_sql + (@" and (sr_new_address.type_name = '" + street_type.Value.Replace("'", "''") + @"')");
        }

        if ((PBSystemFunctions.IsNull(locality) | (locality == @"")) == false)
        {
            // The locality argument is matched against the locality_name column.
            ls_sql = ls_sql + (@" and (sr_new_address.locality_name = '" + locality.Value.Replace("'", "''") + @"')");
        }

        // Dates are written as dd-mmm-yyyy text literals, so the database must accept that format
        // when comparing with request_date.
        if (PBSystemFunctions.IsNull(ld_new_date) == false)
        {
            ls_sql = ls_sql + (@" and (sr_requests.request_date >= '" + PBSystemFunctions.String(ld_new_date, @"dd-mmm-yyyy") + @"')");
        }

        // Together with the lower bound this makes an inclusive range from the start date to
        // today.
        if (PBSystemFunctions.IsNull(ld_today) == false)
        {
            ls_sql = ls_sql + (@" and (sr_requests.request_date <= '" + PBSystemFunctions.String(ld_today, @"dd-mmm-yyyy") + @"')");
        }

        // When no date window was set, only requests with finalised_ind 'N' are returned; with a
        // window, requests in any finalised state are included.
        if ((PBSystemFunctions.IsNull(ld_new_date) & PBSystemFunctions.IsNull(ld_today)))
        {
            ls_sql = ls_sql + (@" and (sr_requests.finalised_ind = 'N')");
        }

        // "L" matches only the wb_ltype address type, "C" only wb_atype, and "B" either of them;
        // any other setting adds no address type filter.
        if ((ls_history_address == @"L"))
        {
            ls_sql = ls_sql + (@" and (sr_req_addrs.address_type = '" + ls_ltype + @"')");
        }
        else
        {
            if ((ls_history_address == @"C"))
            {
                ls_sql = ls_sql + (@" and (sr_req_addrs.address_type = '" + ls_atype + @"')");
            }
            else
            {
                if ((ls_history_address == @"B"))
                {
                    ls_sql = ls_sql + (@" and ((sr_req_addrs.address_type = '" + ls_ltype + @"') or (sr_req_addrs.address_type ='" + ls_atype + @"'))");
                }
            }
        }

        // The full statement replaces ls_sql, and the filters built above are placed after the
        // fixed join conditions and before ORDER BY; the left outer join means function_name can
        // be null when no sr_request_fncts row matches.
        ls_sql = @" SELECT DISTINCT sr_requests.service_code," + @" sr_requests.request_code," + @" sr_requests.function_code," + @" sr_requests.request_id," + @" sr_requests.request_date," + @" sr_requests.booked_date," + @" sr_requests.finalised_ind," + @" sr_requests.count_only," + @" sr_new_address.house_number, " + @" sr_new_address.house_no_suffix, " + @" sr_new_address.street_name, " + @" sr_new_address.type_name," + @" sr_new_address.locality_name, " + @" sr_new_address.postcode, " + @" sr_request_types.request_name, " + @" sr_request_fncts.function_name, " + @" sr_req_addrs.address_id " + @" FROM sr_requests left outer join sr_request_fncts on sr_requests.service_code = sr_request_fncts.service_code " + @"  and sr_requests.request_code = sr_request_fncts.request_code " + @"  and sr_requests.function_code = sr_request_fncts.function_code," + @"	 sr_req_addrs, " + @" sr_new_address, " + @" sr_request_types " + @" WHERE  ( sr_requests.request_id = sr_req_addrs.request_id ) and " + @" ( sr_req_addrs.address_id = sr_new_address.address_id ) and " + @" ( sr_requests.service_code = sr_request_types.service_code ) and " + @" ( sr_requests.request_code = sr_request_types.request_code )  " + ls_sql + @" ORDER BY sr_requests.request_date DESC";

        // The cursor is declared against the application's dynamic staging area, and Prepare
        // compiles the statement for the application transaction, not the second one.
        c1 = new DB.DBCursor("__DBVARPrefix_c1", c__traveller.GetCurrentApplication().sqlsa);
        DB.PBSQL.Prepare(Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, c__traveller.GetCurrentApplication().sqlca);

        // c1 was assigned just above, so this branch does not run in the code shown.
        if (c1 == null)
        {
            c1 = new DB.DBCursor("__DBVARPrefix_c1", c__traveller.GetCurrentApplication().sqlsa);
        }

        // Opening the prepared cursor starts execution; rows then come back in descending
        // request_date order.
        DB.PBSQL.OpenDynamically3(Web.PBSession.CurrentSession.rtthis, c1, new DB.DBStatement(@"__DBVARPrefix_c1"), null);

        // The loop runs at least once and stops on the first fetch that sets a nonzero SQLCode on
        // the application transaction, whether end of data or an error.
        do
        {
            // The array holds the current variables, Fetch overwrites the slots in place, and the
            // values are read back afterwards; its order and the 17 type codes must match the
            // SELECT column order.
            IPBValue[] history_values = new IPBValue[17];
            history_values[0] = ls_service_code_10;
            history_values[1] = ls_request_code;
            history_values[2] = ls_function_code;
            history_values[3] = ll_request_id;
            history_values[4] = ldt_request_date;
            history_values[5] = ldt_due_date;
            history_values[6] = ls_finalised_ind;
            history_values[7] = ls_count_only;
            history_values[8] = ls_house_number;
            history_values[9] = ls_house_suffix;
            history_values[10] = ls_street_name;
            history_values[11] = ls_street_type;
            history_values[12] = ls_locality;
            history_values[13] = ls_postcode;
            history_values[14] = ls_request_name;
            history_values[15] = ls_function_name;
            history_values[16] = ll_address_id;
            DB.PBSQL.Fetch(Web.PBSession.CurrentSession.rtthis, c1, new DB.DBStatement(new DB.DBOutputVarInfo[] { new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false) }, DB.DBFetchDirection.NEXT), new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.DateTime, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long }, history_values);
            ls_service_code_10 = (PBString)history_values[0];
            ls_request_code = (PBString)history_values[1];
            ls_function_code = (PBString)history_values[2];
            ll_request_id = (PBLong)history_values[3];
            ldt_request_date = (PBDateTime)history_values[4];
            ldt_due_date = (PBDateTime)history_values[5];
            ls_finalised_ind = (PBString)history_values[6];
            ls_count_only = (PBString)history_values[7];
            ls_house_number = (PBString)history_values[8];
            ls_house_suffix = (PBString)history_values[9];
            ls_street_name = (PBString)history_values[10];
            ls_street_type = (PBString)history_values[11];
            ls_locality = (PBString)history_values[12];
            ls_postcode = (PBString)history_values[13];
            ls_request_name = (PBString)history_values[14];
            ls_function_name = (PBString)history_values[15];
            ll_address_id = (PBLong)history_values[16];

            // SQLCode 0 means a row was fetched, so li_total_records grows by one and that row
            // fills entry li_total_records of address_history_dets; the final fetch that ends the
            // loop stores nothing.
            if ((c__traveller.GetCurrentApplication().sqlca.SQLCode == 0))
            {
                /* --------------------------------------------------------
                The information has been retrieved, so package it up
                -------------------------------------------------------
                */

                li_total_records++;

                ((c__address_history_details)history_list.address_history_dets[history_list.address_history_dets.Extend((int)li_total_records)]).request_id = ll_request_id;
                ((c__address_history_details)history_list.address_history_dets[history_list.address_history_dets.Extend((int)li_total_records)]).request_date = PBSystemFunctions.Date(ldt_request_date);
                ((c__address_history_details)history_list.address_history_dets[history_list.address_history_dets.Extend((int)li_total_records)]).due_date = PBSystemFunctions.Date(ldt_due_date);
                ((c__address_history_details)history_list.address_history_dets[history_list.address_history_dets.Extend((int)li_total_records)]).count_only = ls_count_only;
                ((c__address_history_details)history_list.address_history_dets[history_list.address_history_dets.Extend((int)li_total_records)]).finalised_ind = ls_finalised_ind;
                ((c__address_history_details)history_list.address_history_dets[history_list.address_history_dets.Extend((int)li_total_records)]).function_name = ls_function_name;
                ((c__address_history_details)history_list.address_history_dets[history_list.address_history_dets.Extend((int)li_total_records)]).request_name = ls_request_name;
                ((c__address_history_details)history_list.address_history_dets[history_list.address_history_dets.Extend((int)li_total_records)]).house_number = ls_house_number;
                ((c__address_history_details)history_list.address_history_dets[history_list.address_history_dets.Extend((int)li_total_records)]).house_suffix = ls_house_suffix;
                ((c__address_history_details)history_list.address_history_dets[history_list.address_history_dets.Extend((int)li_total_records)]).street_name = ls_street_name;
                ((c__address_history_details)history_list.address_history_dets[history_list.address_history_dets.Extend((int)li_total_records)]).street_type = ls_street_type;
                ((c__address_history_details)history_list.address_history_dets[history_list.address_history_dets.Extend((int)li_total_records)]).locality_name = ls_locality;
                ((c__address_history_details)history_list.address_history_dets[history_list.address_history_dets.Extend((int)li_total_records)]).postcode = ls_postcode;

                // The service name is fetched on the second transaction, so this lookup leaves the
                // application transaction's SQLCode, which the loop condition reads, unchanged.
                IPBValue[] service_name_values = new IPBValue[1];
                service_name_values[0] = ls_rows;
                DB.PBSQL.Select(Web.PBSession.CurrentSession.rtthis, new DB.DBStatement(new DB.DBStatement(new string[] {@"select service_name     from sr_service_types    where service_code = ", @" "}, new IPBValue[] {ls_service_code_10}), new DB.DBOutputVarInfo[] {new DB.DBOutputVarInfo(false)}), new IPBValue[] {ls_service_code_10}, service_name_values, new PBDataType[] {PBDataType.String}, sqlca2);
                ls_rows = (PBString)service_name_values[0];

                // A missing or null service name is stored as an empty string.
                if (PBSystemFunctions.IsNull(ls_rows))
                {
                    ls_rows = new PBString(@"");
                }

                ((c__address_history_details)history_list.address_history_dets[history_list.address_history_dets.Extend((int)li_total_records)]).service_name = ls_rows;
            }

        } while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != 0));

        /* don't forget to close cursor when we are done                       */
        DB.PBSQL.Close(Web.PBSession.CurrentSession.rtthis, c1);

        // Disconnects the second transaction after the cursor is closed; the cursor ran on the
        // application transaction, which stays connected.
        DB.PBSQL.Stop(Web.PBSession.CurrentSession.rtthis, sqlca2);

        // Returns the list, which has no entries when no request matched.
        return history_list;
    }
    #endregion	// ws_get_address_history

    #endregion	// Methods
}
