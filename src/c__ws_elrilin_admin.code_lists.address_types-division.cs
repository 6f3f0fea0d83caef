/*
 * Serves four web-service calls that each return a code list read from the database: address
 * types, centres, departments and divisions. Every call follows the same path. It first checks the
 * user id and password through f_check_login. If the login fails, it returns the list with no
 * rows, carrying the login status and message. If the login succeeds, it opens a cursor on a fixed
 * query against the application's sqlca transaction, fetches rows one at a time into a reused
 * details object, and appends a clone of it to the list's array. Each call ends by stopping sqlca
 * unless the login message contains "database", so the shared connection may be closed when a call
 * returns.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_elrilin_admin : PBNonVisualObject
{
    /// <summary>
    /// Returns each address-type code and description in sr_common_codes under one fixed code type.
    /// The query has no ORDER BY, so row order is whatever the database yields. The PBFunction
    /// attribute publishes the method under the name ws_get_address_types.
    /// </summary>
    [PBFunction("ws_get_address_types", PBModifier.None, (PBFunctionType)4)]
    public virtual c__address_types_list ws_get_address_types(PBString user_id, PBString password)
    {
        PBLong login_status = PBLong.DefaultValue;
        PBLong row_count = PBLong.DefaultValue;
        PBLong db_pos = PBLong.DefaultValue;
        PBString code = PBString.DefaultValue;
        PBString description = PBString.DefaultValue;
        PBString iv_db_msg = PBString.DefaultValue;
        PBBoolean validated = PBBoolean.DefaultValue;
        // list is the return value on both paths. details is a scratch record that is overwritten
        // for every row. The login_result instance made here is replaced by the cloned check
        // result below.
        c__address_types_list list = (c__address_types_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__address_types_list));
        c__address_types_details details = (c__address_types_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__address_types_details));
        c__login_result login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        DBCursor cursor = null;
        // The login check's result is cloned, then its flag, status and message are copied into
        // locals. The message is kept in iv_db_msg because the disconnect decision at the end
        // reads it whether or not the login succeeded.
        login_result = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        validated = login_result.validated;
        login_status = login_result.ws_status;
        iv_db_msg = login_result.ws_message;
        // On a failed login no query runs, and the list returns without rows, holding the login
        // status and message so the caller can see why.
        if (validated == new PBBoolean(value: false))
        {
            list.ws_status = login_status;
            list.ws_message = iv_db_msg;
        }
        else
        {
            // The cursor is bound to the application's sqlca transaction, which is the same object
            // the end of the method may stop.
            cursor = new DBCursor("__DBVARPrefix_c1", new string[1] { "select code_code,code_desc from sr_common_codes where code_type = '36' " }, null, c__traveller.GetCurrentApplication().sqlca);
            if (cursor == null)
            {
                cursor = new DBCursor("__DBVARPrefix_c1", new string[1] { "select code_code,code_desc from sr_common_codes where code_type = '36' " }, null, c__traveller.GetCurrentApplication().sqlca);
            }
            // Open must come before the first Fetch. The matching Close runs once fetching ends.
            PBSQL.Open(PBSession.CurrentSession.rtthis, (DBDeclaration)cursor);
            do
            {
                // The output array is seeded with the current locals. Fetch writes the two columns
                // into it by position, in the select-list order code_code then code_desc. The
                // casts below then carry them back into the locals.
                IPBValue[] array = new IPBValue[2];
                array[0] = code;
                array[1] = description;
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, (DBDeclaration)cursor, new DBStatement(new DBOutputVarInfo[2]
                {
                    new DBOutputVarInfo(isBlob: false),
                    new DBOutputVarInfo(isBlob: false)
                }, (DBFetchDirection)1), new PBDataType[2]
                {
                    PBDataType.PBString,
                    PBDataType.PBString
                }, array);
                code = (PBString)array[0];
                description = (PBString)array[1];
                // SQLCode 0 means a row was fetched. Any other value, whether end of data or an
                // error, skips the append and also ends the loop, so the list keeps only the rows
                // read before that point.
                if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
                {
                    // row_count is raised before the append, so it always equals the number of
                    // rows stored. For example, the third successful fetch makes it 3 and extends
                    // the array to 3 entries.
                    row_count++;
                    // details is one object reused for every row. It is filled here and passed
                    // through PBClone before being stored, at the index that Extend returns.
                    details.address_type = code;
                    details.address_type_desc = description;
                    ((PBArray)list.address_types_det)[list.address_types_det.Extend((int)row_count)] = (c__address_types_details)PBSystemFunctions.PBClone(details);
                }
            }
            while (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0));
            // Closing after the loop releases the cursor whether fetching stopped at end of data
            // or on an error.
            PBSQL.Close(PBSession.CurrentSession.rtthis, (DBDeclaration)cursor);
        }
        // Pos gives the 1-based position of "database" in the login message, or 0 if the word is
        // absent. For example, a message without the word gives 0 and sqlca is stopped, while a
        // message with the word at any position keeps the connection. This runs after both the
        // failed and the successful path.
        db_pos = PBSystemFunctions.Pos(iv_db_msg, new PBString("database"));
        if (db_pos == new PBInt(0))
        {
            // Stop ends the sqlca transaction held by the application object, so later database
            // work through it needs a new connection.
            PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        // On success this method never sets ws_status or ws_message, so they keep the values the
        // fresh list instance starts with.
        return list;
    }

    /// <summary>
    /// Follows the same flow as ws_get_address_types, but reads centre code and name from
    /// sr_centre_type into centre_det.
    /// </summary>
    [PBFunction("ws_get_centres", PBModifier.None, (PBFunctionType)4)]
    public virtual c__centre_list ws_get_centres(PBString user_id, PBString password)
    {
        PBLong login_status = PBLong.DefaultValue;
        PBLong row_count = PBLong.DefaultValue;
        PBLong db_pos = PBLong.DefaultValue;
        PBString code = PBString.DefaultValue;
        PBString name = PBString.DefaultValue;
        PBString iv_db_msg = PBString.DefaultValue;
        PBBoolean validated = PBBoolean.DefaultValue;
        c__centre_list list = (c__centre_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__centre_list));
        c__centre_details details = (c__centre_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__centre_details));
        c__login_result login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        DBCursor cursor = null;
        login_result = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        validated = login_result.validated;
        login_status = login_result.ws_status;
        iv_db_msg = login_result.ws_message;
        // A failed login returns centre_det with nothing appended, together with the login status
        // and message.
        if (validated == new PBBoolean(value: false))
        {
            list.ws_status = login_status;
            list.ws_message = iv_db_msg;
        }
        else
        {
            // Rows are sorted by centre_name, so centre_det comes out in name order, not code
            // order.
            cursor = new DBCursor("__DBVARPrefix_c1", new string[1] { "select centre_code,centre_name from sr_centre_type order by centre_name " }, null, c__traveller.GetCurrentApplication().sqlca);
            if (cursor == null)
            {
                cursor = new DBCursor("__DBVARPrefix_c1", new string[1] { "select centre_code,centre_name from sr_centre_type order by centre_name " }, null, c__traveller.GetCurrentApplication().sqlca);
            }
            PBSQL.Open(PBSession.CurrentSession.rtthis, (DBDeclaration)cursor);
            do
            {
                // Fetch fills slot 0 with centre_code and slot 1 with centre_name by select-list
                // position. Reordering the seeded slots would swap code and name in the result.
                IPBValue[] array = new IPBValue[2];
                array[0] = code;
                array[1] = name;
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, (DBDeclaration)cursor, new DBStatement(new DBOutputVarInfo[2]
                {
                    new DBOutputVarInfo(isBlob: false),
                    new DBOutputVarInfo(isBlob: false)
                }, (DBFetchDirection)1), new PBDataType[2]
                {
                    PBDataType.PBString,
                    PBDataType.PBString
                }, array);
                code = (PBString)array[0];
                name = (PBString)array[1];
                // Only a successful fetch adds an entry. A table with N rows therefore gives N
                // entries after N+1 fetches, because the last fetch only reports that no rows
                // remain.
                if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
                {
                    row_count++;
                    details.centre_code = code;
                    details.centre_name = name;
                    ((PBArray)list.centre_det)[list.centre_det.Extend((int)row_count)] = (c__centre_details)PBSystemFunctions.PBClone(details);
                }
            }
            while (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0));
            // The cursor is closed before the disconnect check, so Stop never runs with this
            // cursor still open.
            PBSQL.Close(PBSession.CurrentSession.rtthis, (DBDeclaration)cursor);
        }
        // As in the other calls, the connection is stopped unless the login message contains
        // "database".
        db_pos = PBSystemFunctions.Pos(iv_db_msg, new PBString("database"));
        if (db_pos == new PBInt(0))
        {
            PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        return list;
    }

    /// <summary>
    /// Returns departments from sr_dep_codes with their division codes. They are ordered by
    /// division code, then department name, so entries for one division sit together.
    /// </summary>
    [PBFunction("ws_get_departments", PBModifier.None, (PBFunctionType)4)]
    public virtual c__department_list ws_get_departments(PBString user_id, PBString password)
    {
        PBLong login_status = PBLong.DefaultValue;
        PBLong row_count = PBLong.DefaultValue;
        PBLong db_pos = PBLong.DefaultValue;
        PBString div_code = PBString.DefaultValue;
        PBString dep_code = PBString.DefaultValue;
        PBString dep_name = PBString.DefaultValue;
        PBString iv_db_msg = PBString.DefaultValue;
        PBBoolean validated = PBBoolean.DefaultValue;
        c__department_list list = (c__department_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__department_list));
        c__department_details details = (c__department_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__department_details));
        c__login_result login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        DBCursor cursor = null;
        login_result = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        validated = login_result.validated;
        login_status = login_result.ws_status;
        iv_db_msg = login_result.ws_message;
        if (validated == new PBBoolean(value: false))
        {
            list.ws_status = login_status;
            list.ws_message = iv_db_msg;
        }
        else
        {
            // This query selects three columns. The output array, the output-variable info and the
            // type list in the Fetch below must each have three entries in the same order.
            cursor = new DBCursor("__DBVARPrefix_c1", new string[1] { "select div_code,dep_code,dep_name from sr_dep_codes order by div_code,dep_name " }, null, c__traveller.GetCurrentApplication().sqlca);
            if (cursor == null)
            {
                cursor = new DBCursor("__DBVARPrefix_c1", new string[1] { "select div_code,dep_code,dep_name from sr_dep_codes order by div_code,dep_name " }, null, c__traveller.GetCurrentApplication().sqlca);
            }
            PBSQL.Open(PBSession.CurrentSession.rtthis, (DBDeclaration)cursor);
            do
            {
                // The three slots follow the select order div_code, dep_code, dep_name and map to
                // division_code, department_code and department_name.
                IPBValue[] array = new IPBValue[3];
                array[0] = div_code;
                array[1] = dep_code;
                array[2] = dep_name;
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, (DBDeclaration)cursor, new DBStatement(new DBOutputVarInfo[3]
                {
                    new DBOutputVarInfo(isBlob: false),
                    new DBOutputVarInfo(isBlob: false),
                    new DBOutputVarInfo(isBlob: false)
                }, (DBFetchDirection)1), new PBDataType[3]
                {
                    PBDataType.PBString,
                    PBDataType.PBString,
                    PBDataType.PBString
                }, array);
                div_code = (PBString)array[0];
                dep_code = (PBString)array[1];
                dep_name = (PBString)array[2];
                if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
                {
                    // Example: with two divisions of two departments each, the four rows fill
                    // slots 1 to 4. The first division by div_code comes first, then the second,
                    // and each group is sorted by department name.
                    row_count++;
                    details.division_code = div_code;
                    details.department_code = dep_code;
                    details.department_name = dep_name;
                    ((PBArray)list.department_det)[list.department_det.Extend((int)row_count)] = (c__department_details)PBSystemFunctions.PBClone(details);
                }
            }
            while (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0));
            // Close runs only on the validated path, because no cursor is opened after a failed
            // login.
            PBSQL.Close(PBSession.CurrentSession.rtthis, (DBDeclaration)cursor);
        }
        // The disconnect check uses the login message, not any database result, so fetch errors do
        // not change whether Stop runs.
        db_pos = PBSystemFunctions.Pos(iv_db_msg, new PBString("database"));
        if (db_pos == new PBInt(0))
        {
            PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        return list;
    }

    /// <summary>
    /// Returns division codes and names from sr_div_codes, sorted by name. It shares the login,
    /// fetch and disconnect steps of the other three calls.
    /// </summary>
    [PBFunction("ws_get_division", PBModifier.None, (PBFunctionType)4)]
    public virtual c__division_list ws_get_division(PBString user_id, PBString password)
    {
        PBLong login_status = PBLong.DefaultValue;
        PBLong row_count = PBLong.DefaultValue;
        PBLong db_pos = PBLong.DefaultValue;
        PBString code = PBString.DefaultValue;
        PBString name = PBString.DefaultValue;
        PBString iv_db_msg = PBString.DefaultValue;
        PBBoolean validated = PBBoolean.DefaultValue;
        c__division_list list = (c__division_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__division_list));
        c__division_details details = (c__division_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__division_details));
        c__login_result login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        DBCursor cursor = null;
        login_result = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        validated = login_result.validated;
        login_status = login_result.ws_status;
        iv_db_msg = login_result.ws_message;
        // On a failed login division_det gets no entries, and only the status and message are
        // filled.
        if (validated == new PBBoolean(value: false))
        {
            list.ws_status = login_status;
            list.ws_message = iv_db_msg;
        }
        else
        {
            // The order by div_name means division_det is alphabetical by name, while
            // ws_get_departments groups its rows by div_code.
            cursor = new DBCursor("__DBVARPrefix_c1", new string[1] { "select div_code,div_name from sr_div_codes order by div_name " }, null, c__traveller.GetCurrentApplication().sqlca);
            if (cursor == null)
            {
                cursor = new DBCursor("__DBVARPrefix_c1", new string[1] { "select div_code,div_name from sr_div_codes order by div_name " }, null, c__traveller.GetCurrentApplication().sqlca);
            }
            PBSQL.Open(PBSession.CurrentSession.rtthis, (DBDeclaration)cursor);
            do
            {
                IPBValue[] array = new IPBValue[2];
                array[0] = code;
                array[1] = name;
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, (DBDeclaration)cursor, new DBStatement(new DBOutputVarInfo[2]
                {
                    new DBOutputVarInfo(isBlob: false),
                    new DBOutputVarInfo(isBlob: false)
                }, (DBFetchDirection)1), new PBDataType[2]
                {
                    PBDataType.PBString,
                    PBDataType.PBString
                }, array);
                code = (PBString)array[0];
                name = (PBString)array[1];
                // A nonzero SQLCode stops appending. An empty table therefore returns a list with
                // no entries and no set status.
                if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
                {
                    row_count++;
                    details.division_code = code;
                    details.division_name = name;
                    ((PBArray)list.division_det)[list.division_det.Extend((int)row_count)] = (c__division_details)PBSystemFunctions.PBClone(details);
                }
            }
            while (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0));
            // The cursor shares the declared name used by the other calls, so it is closed here
            // before the method returns.
            PBSQL.Close(PBSession.CurrentSession.rtthis, (DBDeclaration)cursor);
        }
        // Pos returns 0 when "database" is absent from the login message, and only then is the
        // connection stopped below.
        db_pos = PBSystemFunctions.Pos(iv_db_msg, new PBString("database"));
        if (db_pos == new PBInt(0))
        {
            PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        // The same list object is returned on both paths. Callers tell failure from success by its
        // status and message, not by a null result.
        return list;
    }
}
