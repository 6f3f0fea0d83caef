/*
 * Links one customer name and one address to an existing service request in the database for a web
 * service call, after checking the caller's login. Control runs in a fixed order: validate the
 * login, read the default name and address types from sr_parameters, then find or create the name,
 * link it to the request, find or create the address, link it to the request, and finally link the
 * name and address to each other if no such link exists yet. Each insert is committed as soon as
 * it succeeds. Any failing step returns a c__ws_result with status -1 and an error message
 * straight away, so steps before it stay committed.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_elrilin_request : PBNonVisualObject
{
    [PBFunction("ws_add_request_customer_address", PBModifier.None, (PBFunctionType)4)]
    public virtual c__ws_result ws_add_request_customer_address(
      PBString user_id,
      PBString password,
      PBLong request_id,
      c__name_details name_dets,
      c__address_details address_dets)
    {
        // Locals hold copies of the incoming name and address fields, so lookups, defaults and
        // replacement ids can change them without touching the caller's objects.
        PBLong name_id = new PBLong();
        PBLong address_id = new PBLong();
        PBLong street_id = new PBLong();
        PBLong link_count = new PBLong();
        PBString property_no = new PBString();
        PBString gis_x_coord = new PBString();
        PBString gis_y_coord = new PBString();
        PBString address_type = new PBString();
        PBString surname = new PBString();
        PBString given_names = new PBString();
        PBString initials = new PBString();
        PBString pref_title = new PBString();
        PBString telephone = new PBString();
        PBString work_phone = new PBString();
        PBString mobile_no = new PBString();
        PBString fax_no = new PBString();
        PBString email_address = new PBString();
        PBString company_name = new PBString();
        PBString house_number = new PBString();
        PBString house_suffix = new PBString();
        PBString street_name = new PBString();
        PBString street_type = new PBString();
        PBString locality = new PBString();
        PBString postcode = new PBString();
        PBString default_name_type = new PBString();
        PBString default_address_type = new PBString();
        PBString name_type = new PBString();
        // The session creates the result object that is returned on every path, except where it is
        // replaced by the address-creation result further down.
        c__ws_result result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
        c__login_result login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        // The instance created on the line above is replaced by a clone of the login check's
        // result, so only the cloned validated, ws_status and ws_message values are used.
        login_result = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        PBBoolean validated = login_result.validated;
        PBLong login_status = login_result.ws_status;
        // A failed login returns the check's own status and message unchanged, and no database
        // work is done.
        if (validated == new PBBoolean(false))
        {
            PBString login_message = login_result.ws_message;
            result.ws_status = login_status;
            result.ws_message = login_message;
            return result;
        }
        else
        {
            // The two empty strings are placeholders. The select writes the fetched values into
            // these array slots, and they are read back by position after the call.
            IPBValue[] parameter_values = new IPBValue[2]
            {
        default_name_type,
        default_address_type
            };
            // The runtime handle of the current session is passed to every PBSQL call and is
            // fetched again before each later statement.
            nint session_handle = PBSession.CurrentSession.rtthis;
            DBStatement parameter_statement = new DBStatement(new string[1]
            {
        "select wb_ntype,wb_atype     from sr_parameters "
            }, (IPBValue[])null);
            DBOutputVarInfo[] parameter_outputs = new DBOutputVarInfo[2]
            {
        new DBOutputVarInfo(false),
        new DBOutputVarInfo(false)
            };
            DBStatement parameter_select = new DBStatement(parameter_statement, parameter_outputs);
            PBDataType[] parameter_types = new PBDataType[2]
            {
        PBDataType.String,
        PBDataType.String
            };
            // No input values are bound. wb_ntype and wb_atype fill slots 0 and 1 in select-list
            // order, matching the two String types declared above.
            PBSQL.Select(session_handle, parameter_select, (IPBValue[])null, parameter_values, parameter_types, c__traveller.GetCurrentApplication().sqlca);
            default_name_type = (PBString)parameter_values[0];
            default_address_type = (PBString)parameter_values[1];
            name_id = name_dets.name_id;
            surname = name_dets.surname;
            given_names = name_dets.given_names;
            initials = name_dets.initials;
            pref_title = name_dets.pref_title;
            telephone = name_dets.telephone;
            work_phone = name_dets.work_phone;
            mobile_no = name_dets.mobile_no;
            fax_no = name_dets.fax_no;
            email_address = name_dets.email_address;
            company_name = name_dets.company_name;
            name_type = name_dets.name_type;
            address_id = address_dets.address_id;
            street_id = address_dets.street_id;
            house_number = address_dets.house_number;
            house_suffix = address_dets.house_suffix;
            street_name = address_dets.street_name;
            street_type = address_dets.street_type;
            locality = address_dets.locality;
            postcode = address_dets.postcode;
            property_no = address_dets.property_no;
            gis_x_coord = address_dets.gis_x_coord;
            gis_y_coord = address_dets.gis_y_coord;
            address_type = address_dets.address_type;
            // A null or empty name type falls back to the wb_ntype default. For example, a
            // name_type of "" becomes the value just read from sr_parameters. The address type is
            // treated the same way on the next lines.
            if (PBSystemFunctions.IsNull((PBAny)name_type) | name_type == new PBString(""))
                name_type = default_name_type;
            if (PBSystemFunctions.IsNull((PBAny)address_type) | address_type == new PBString(""))
                address_type = default_address_type;
            // With autocommit off, each insert stays pending until the explicit Commit or Rollback
            // that follows it.
            c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
            // A name_id of 0 means the caller gave no existing name. The function first searches
            // for a stored name matching all ten contact fields, and only when that search also
            // returns 0 does it allocate a new number and insert a row.
            if (name_id == (PBLong)new PBInt(0))
            {
                name_id = c__f_rs_chk_name_all.f_rs_chk_name_all(surname, given_names, initials, pref_title, telephone, work_phone, mobile_no, fax_no, email_address, company_name);
                if (name_id == (PBLong)new PBInt(0))
                {
                    name_id = c__f_rs_set_name_no.f_rs_set_name_no();
                    session_handle = PBSession.CurrentSession.rtthis;
                    // The twelve SQL fragments wrap around the eleven values in the arrays below,
                    // so each value lands between two fragments. Adding a column needs a new
                    // fragment and a value in the same position in both arrays.
                    string[] name_sql = new string[12]
                    {
            "insert into sr_new_name (name_id,surname,given_names,initials,pref_title,telephone,work_phone,mobile_no,   fax_no,email_address,company_name)   Values (",
            ",",
            ",",
            ",",
            ",",
            ",",
            ",",
            ",",
            ",   ",
            ",",
            ",",
            ")"
                    };
                    IPBValue[] name_statement_values = new IPBValue[11]
                    {
            name_id,
            surname,
            given_names,
            initials,
            pref_title,
            telephone,
            work_phone,
            mobile_no,
            fax_no,
            email_address,
            company_name
                    };
                    DBStatement name_statement = new DBStatement(name_sql, name_statement_values);
                    // This second array is the one handed to Insert. It must keep the same order
                    // as the statement values and the column list.
                    IPBValue[] name_insert_values = new IPBValue[11]
                    {
            name_id,
            surname,
            given_names,
            initials,
            pref_title,
            telephone,
            work_phone,
            mobile_no,
            fax_no,
            email_address,
            company_name
                    };
                    PBSQL.Insert(session_handle, name_statement, name_insert_values, c__traveller.GetCurrentApplication().sqlca);
                    if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))
                    {
                        // The new name is committed before the request link is attempted, so it
                        // stays stored even if a later step fails.
                        PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    }
                    else
                    {
                        result.ws_status = (PBLong)new PBInt(-1);
                        result.ws_message = new PBString("Error - inserting new name") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                        return result;
                    }
                }
            }
            // Only a positive id is linked. A negative id from the caller skips this insert
            // without raising an error.
            if (name_id > (PBLong)new PBInt(0))
            {
                session_handle = PBSession.CurrentSession.rtthis;
                string[] request_name_sql = new string[4]
                {
          "insert into sr_req_names (request_id,name_id,name_type)   values (",
          ",",
          ",",
          ")"
                };
                IPBValue[] request_name_statement_values = new IPBValue[3]
                {
          request_id,
          name_id,
          name_type
                };
                DBStatement request_name_statement = new DBStatement(request_name_sql, request_name_statement_values);
                IPBValue[] request_name_insert_values = new IPBValue[3]
                {
          request_id,
          name_id,
          name_type
                };
                PBSQL.Insert(session_handle, request_name_statement, request_name_insert_values, c__traveller.GetCurrentApplication().sqlca);
                if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))
                {
                    PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                }
                else
                {
                    result.ws_status = (PBLong)new PBInt(-1);
                    result.ws_message = new PBString("Error - linking name to request ") + PBSystemFunctions.String((PBAny)request_id) + new PBString(" ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                    // The rollback discards the failed link insert. The name committed earlier is
                    // kept.
                    PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    return result;
                }
            }
            // Address handling mirrors the name handling. An id of 0 triggers a lookup on house
            // number, suffix, street name, street type and locality. Postcode, property number and
            // coordinates are not part of that match.
            if (address_id == (PBLong)new PBInt(0))
            {
                address_id = c__f_rs_chk_addr_all.f_rs_chk_addr_all(house_number, house_suffix, street_name, street_type, locality);
                if (address_id == (PBLong)new PBInt(0))
                {
                    // The whole result object is replaced by the clone returned from
                    // f_create_new_address. Its ws_status carries the new address id when creation
                    // succeeds and a negative value when it fails. A zero status leaves address_id
                    // at 0, which quietly skips both address links below while still ending in
                    // success.
                    result = (c__ws_result)PBSystemFunctions.PBClone(c__f_create_new_address.f_create_new_address(street_id, house_number, house_suffix, street_name, street_type, locality, postcode, property_no, new PBString(""), gis_x_coord, gis_y_coord));
                    address_id = result.ws_status;
                    if (address_id < (PBLong)new PBInt(0))
                    {
                        // The creation message is kept and the status is normalised to -1. For
                        // example, a status of -3 is returned to the caller as -1 with the
                        // original text.
                        PBString create_message = result.ws_message;
                        result.ws_status = (PBLong)new PBInt(-1);
                        result.ws_message = create_message;
                        return result;
                    }
                }
            }
            // The address link uses the same pattern as the name link: insert, commit on SQLCode
            // 0, otherwise roll back and report the request id with the database error text.
            if (address_id > (PBLong)new PBInt(0))
            {
                session_handle = PBSession.CurrentSession.rtthis;
                string[] request_address_sql = new string[4]
                {
          "insert into sr_req_addrs (request_id,address_id,address_type)   values (",
          ",",
          ",",
          ")"
                };
                IPBValue[] request_address_statement_values = new IPBValue[3]
                {
          request_id,
          address_id,
          address_type
                };
                DBStatement request_address_statement = new DBStatement(request_address_sql, request_address_statement_values);
                IPBValue[] request_address_insert_values = new IPBValue[3]
                {
          request_id,
          address_id,
          address_type
                };
                PBSQL.Insert(session_handle, request_address_statement, request_address_insert_values, c__traveller.GetCurrentApplication().sqlca);
                if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))
                {
                    PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                }
                else
                {
                    result.ws_status = (PBLong)new PBInt(-1);
                    result.ws_message = new PBString("Error - linking address to request ") + PBSystemFunctions.String((PBAny)request_id) + new PBString(" ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                    PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    return result;
                }
            }
            // The name-address pairing is only attempted when both ids are positive. It therefore
            // runs whether the name and address were supplied, found by lookup or newly created.
            if (address_id > (PBLong)new PBInt(0) & name_id > (PBLong)new PBInt(0))
            {
                // link_count starts as a PBLong placeholder. The select overwrites slot 0 of this
                // array with the count, and the value is read back from there.
                IPBValue[] count_values = new IPBValue[1]
                {
          link_count
                };
                session_handle = PBSession.CurrentSession.rtthis;
                string[] count_sql = new string[3]
                {
          "select count (address_id)    from sr_name_addrs    where address_id = ",
          "    and name_id = ",
          " "
                };
                IPBValue[] count_statement_values = new IPBValue[2]
                {
          address_id,
          name_id
                };
                // The three fragments place address_id and then name_id into the where clause, in
                // the same order as the input values bound below.
                DBStatement count_statement = new DBStatement(count_sql, count_statement_values);
                DBOutputVarInfo[] count_outputs = new DBOutputVarInfo[1]
                {
          new DBOutputVarInfo(false)
                };
                DBStatement count_select = new DBStatement(count_statement, count_outputs);
                IPBValue[] count_input_values = new IPBValue[2]
                {
          address_id,
          name_id
                };
                PBDataType[] count_types = new PBDataType[1]
                {
          PBDataType.Long
                };
                PBSQL.Select(session_handle, count_select, count_input_values, count_values, count_types, c__traveller.GetCurrentApplication().sqlca);
                link_count = (PBLong)count_values[0];
                // A pair is inserted only when no row for it exists yet, so repeated calls with
                // the same name and address add no duplicate link. A count of 1 or more skips the
                // insert entirely.
                if (link_count == (PBLong)new PBInt(0))
                {
                    session_handle = PBSession.CurrentSession.rtthis;
                    string[] name_address_sql = new string[3]
                    {
            "insert sr_name_addrs (address_id,name_id)   values (",
            ",",
            ")"
                    };
                    IPBValue[] name_address_statement_values = new IPBValue[2]
                    {
            address_id,
            name_id
                    };
                    DBStatement name_address_statement = new DBStatement(name_address_sql, name_address_statement_values);
                    IPBValue[] name_address_insert_values = new IPBValue[2]
                    {
            address_id,
            name_id
                    };
                    PBSQL.Insert(session_handle, name_address_statement, name_address_insert_values, c__traveller.GetCurrentApplication().sqlca);
                    if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))
                    {
                        PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    }
                    else
                    {
                        result.ws_status = (PBLong)new PBInt(-1);
                        result.ws_message = new PBString("Error - linking name and address") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                        // Unlike the request-link failures, this path issues no rollback before
                        // returning. The request links committed above remain.
                        return result;
                    }
                }
            }
        }
        // This point is reached both when every link was made and when steps were skipped because
        // an id was not positive. For a request_id of 42 the message reads "Success - name and
        // address linked to request 42".
        result.ws_status = (PBLong)new PBInt(0);
        result.ws_message = new PBString("Success - name and address linked to request ") + PBSystemFunctions.String((PBAny)request_id);
        return result;
    }
}
