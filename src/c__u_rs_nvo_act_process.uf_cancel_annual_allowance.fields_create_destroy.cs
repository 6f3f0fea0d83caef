public partial class c__u_rs_nvo_act_process : Sybase.PowerBuilder.PBNonVisualObject
{
    /// <summary>
    /// Cancels one annual allowance use for an address on the day of allowance_date. It finds the
    /// latest date_used on that day for the given service, request and function codes, then deletes
    /// that row in its own transaction. If no row is found, or the fetch fails, nothing is deleted
    /// and the result is an empty string. If the delete succeeds, it commits, writes an audit entry
    /// and returns an empty string. If the delete fails, it rolls back and returns the error text
    /// with a fixed prefix, so callers can treat any non-empty result as a failure.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("uf_cancel_annual_allowance", Sybase.PowerBuilder.PBModifier.None, (Sybase.PowerBuilder.PBFunctionType)4)]
    public virtual Sybase.PowerBuilder.PBString uf_cancel_annual_allowance(Sybase.PowerBuilder.PBLong address_id, Sybase.PowerBuilder.PBLong request_id, Sybase.PowerBuilder.PBString service_code, Sybase.PowerBuilder.PBString request_code, Sybase.PowerBuilder.PBString function_code, Sybase.PowerBuilder.PBDateTime allowance_date, Sybase.PowerBuilder.PBString user_id)
    {
        Sybase.PowerBuilder.PBString local_error = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString error = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString messages = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_return = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBDateTime le_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        Sybase.PowerBuilder.DB.DBCursor allowance_cursor = null;
        ls_return = new Sybase.PowerBuilder.PBString("");
        // Date() drops the time part, and the result is formatted as day, month and two-digit
        // year, separated by slashes. This text is the fifth cursor argument. The SQL compares it
        // with convert(char(8), date_used, 3), which uses the same dd/mm/yy layout. So the match
        // ignores the time of day and selects every use on that calendar day.
        local_error = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)Sybase.PowerBuilder.PBSystemFunctions.Date(allowance_date), new Sybase.PowerBuilder.PBString("dd/mm/yy"));
        string allowance_cursor_name = "__DBVARPrefix_c1";
        Sybase.PowerBuilder.IPBValue[] allowance_fetch_values;
        // The six fragments interleave with the five arguments in order: service_code,
        // request_code, function_code, address_id and then the day text. Changing the order of
        // either array would bind values to the wrong columns. The descending sort puts the latest
        // date_used of the day first, and that is the only row fetched.
        string[] allowance_cursor_sql = new string[] { "select date_used    from sr_addr_allow    where service_code = ", "    and request_code = ", "    and function_code = ", "    and address_id = ", "    and convert (char (8),date_used,3)= ", "    order by date_used desc " };
        Sybase.PowerBuilder.IPBValue[] allowance_cursor_args = new Sybase.PowerBuilder.IPBValue[5];
        allowance_cursor_args[0] = service_code;
        allowance_cursor_args[1] = request_code;
        allowance_cursor_args[2] = function_code;
        allowance_cursor_args[3] = address_id;
        allowance_cursor_args[4] = local_error;
        // The cursor is bound to the application's shared sqlca transaction. The later fetch,
        // delete, commit and rollback all read and change that same object's SQLCode and
        // SQLErrText.
        allowance_cursor = new Sybase.PowerBuilder.DB.DBCursor(allowance_cursor_name, allowance_cursor_sql, allowance_cursor_args, c__traveller.GetCurrentApplication().sqlca);
        // If construction returns null, the same cursor is built again from identical fragments
        // and arguments before it is opened.
        if (allowance_cursor == null)
        {
            allowance_cursor_name = "__DBVARPrefix_c1";
            allowance_cursor_sql = new string[] { "select date_used    from sr_addr_allow    where service_code = ", "    and request_code = ", "    and function_code = ", "    and address_id = ", "    and convert (char (8),date_used,3)= ", "    order by date_used desc " };
            allowance_cursor_args = new Sybase.PowerBuilder.IPBValue[5];
            allowance_cursor_args[0] = service_code;
            allowance_cursor_args[1] = request_code;
            allowance_cursor_args[2] = function_code;
            allowance_cursor_args[3] = address_id;
            allowance_cursor_args[4] = local_error;
            allowance_cursor = new Sybase.PowerBuilder.DB.DBCursor(allowance_cursor_name, allowance_cursor_sql, allowance_cursor_args, c__traveller.GetCurrentApplication().sqlca);
        }
        Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, allowance_cursor);
        // A one-slot buffer receives the single selected column. It is seeded with le_date and
        // typed as DateTime, matching date_used.
        allowance_fetch_values = new Sybase.PowerBuilder.IPBValue[1];
        allowance_fetch_values[0] = le_date;
        // A single Next fetch reads only the first row of the descending result, which is the
        // latest use on that day. Any further rows for the same day are left in place.
        Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, allowance_cursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.DateTimeType }, allowance_fetch_values);
        // The fetched value is copied back out of the buffer. After this, le_date holds the full
        // date and time used by the delete below, not just the day.
        le_date = (Sybase.PowerBuilder.PBDateTime)allowance_fetch_values[0];
        // The fetch status is saved before the close. The Close call runs against the same sqlca
        // and would replace SQLCode, so the saved value is the one tested below.
        Sybase.PowerBuilder.PBLong ll_fetch_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, allowance_cursor);
        // SQLCode is saved from the fetch before the cursor is closed. Only a zero code leads to the delete.
        // Any other code skips it, and the method returns an empty string with no error text.
        if (ll_fetch_code == (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0)))
        {
            // With AutoCommit off, the delete stays pending until the explicit Commit or Rollback
            // below. This lets a failed delete be undone. The setting is not restored before the
            // method returns, so later statements on sqlca also run without AutoCommit.
            c__traveller.GetCurrentApplication().sqlca.AutoCommit = new Sybase.PowerBuilder.PBBoolean(false);
            // The delete matches on the exact fetched date_used, including its time, rather than
            // on the day text. Only rows with that precise timestamp and the same four keys are
            // removed. The same five values are passed again as the bind list in the Delete call.
            Sybase.PowerBuilder.DB.DBStatement allowance_delete_statement = new Sybase.PowerBuilder.DB.DBStatement(new string[] { "delete from sr_addr_allow where service_code = ", "    and request_code = ", "    and function_code = ", "    and address_id = ", "    and date_used = ", " " }, new Sybase.PowerBuilder.IPBValue[]{service_code, request_code, function_code, address_id, le_date});
            Sybase.PowerBuilder.DB.PBSQL.Delete(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, allowance_delete_statement, new Sybase.PowerBuilder.IPBValue[]{service_code, request_code, function_code, address_id, le_date}, c__traveller.GetCurrentApplication().sqlca);
            // A zero SQLCode after the delete means it succeeded. Any other code, whether an error
            // or no row affected, takes the rollback branch.
            if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0)))
            {
                // The commit comes before the audit write, so the deletion is already permanent
                // even if writing the audit entry fails.
                Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                // The audit text is the address text from f_rs_get_address, then "/ Date Used: ",
                // then le_date formatted as dd-mm-yyyy hh:mm. The result has the form "<address>/
                // Date Used: dd-mm-yyyy hh:mm".
                messages = c__f_rs_get_address.f_rs_get_address(address_id) + new Sybase.PowerBuilder.PBString("/ Date Used: ") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)le_date, new Sybase.PowerBuilder.PBString("dd-mm-yyyy hh:mm"));
                // user_id is passed by reference, so the audit function can change the caller's
                // variable. The request identifier logged is the instance field il_req_id,
                // converted to a string, not the request_id parameter.
                c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new Sybase.PowerBuilder.PBString("REQUEST"), new Sybase.PowerBuilder.PBString("Annual Allowance"), new Sybase.PowerBuilder.PBString("Annual Allowance"), new Sybase.PowerBuilder.PBString("D"), Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)this.il_req_id), messages, new Sybase.PowerBuilder.PBString(""));
            }
            else
            {
                // The error text is read before Rollback. Rollback is itself a SQL operation on
                // sqlca and overwrites SQLErrText.
                error = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                // The result has the form "Error -Cancel Annual Allowance - " followed by the
                // database message. This branch is the only one that returns a non-empty string.
                ls_return = new Sybase.PowerBuilder.PBString("Error -Cancel Annual Allowance - ") + error;
            }
        }
        // The result is empty on success, and also when the fetch found no matching row for that
        // day.
        return ls_return;
    }

    /// <summary>
    /// The base creation runs first, so the object is fully set up before the constructor event is
    /// triggered.
    /// </summary>
    [Sybase.PowerBuilder.PBEventAttribute("create")]
    public override void create()
    {
        base.create();
        this.TriggerEvent(new Sybase.PowerBuilder.PBString("constructor"));
    }

    /// <summary>
    /// The destructor event is triggered while the object is still intact, and only then is the
    /// base teardown run.
    /// </summary>
    [Sybase.PowerBuilder.PBEventAttribute("destroy")]
    public override void destroy()
    {
        this.TriggerEvent(new Sybase.PowerBuilder.PBString("destructor"));
        base.destroy();
    }

    /// <summary>
    /// Like each field below, this carries a PowerBuilder variable attribute that maps the C# field
    /// to the instance variable of the same name on u_rs_nvo_act_process.
    /// </summary>
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "il_act_id", null, "u_rs_nvo_act_process", null, null, Sybase.PowerBuilder.PBModifier.DefaultAccess, "")]
    public Sybase.PowerBuilder.PBLong il_act_id = Sybase.PowerBuilder.PBLong.DefaultValue;

    /// <summary>
    /// Its string form is written as the record identifier of the audit entry when an annual
    /// allowance is cancelled.
    /// </summary>
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "il_req_id", null, "u_rs_nvo_act_process", null, null, Sybase.PowerBuilder.PBModifier.DefaultAccess, "")]
    public Sybase.PowerBuilder.PBLong il_req_id = Sybase.PowerBuilder.PBLong.DefaultValue;

    /// <summary>
    /// Bounded arrays declared with bounds {1, 7} hold seven elements, indexed from 1 through 7.
    /// The same bounds apply to il_day_tot, il_day_cnt, istr_day_desc, it_ftime and it_ttime, so
    /// loops over them must start at 1, not 0.
    /// </summary>
    [Sybase.PowerBuilder.PBArrayAttribute(typeof(Sybase.PowerBuilder.PBLong), new int[]{1, 7})]
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "il_dwork_secs", null, "u_rs_nvo_act_process", null, null, Sybase.PowerBuilder.PBModifier.DefaultAccess, "")]
    public Sybase.PowerBuilder.PBBoundedLongArray il_dwork_secs = new Sybase.PowerBuilder.PBBoundedLongArray(new Sybase.PowerBuilder.PBArray.ArrayBounds(new int[]{1, 7}));

    [Sybase.PowerBuilder.PBArrayAttribute(typeof(Sybase.PowerBuilder.PBLong), new int[]{1, 7})]
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "il_day_tot", null, "u_rs_nvo_act_process", null, null, Sybase.PowerBuilder.PBModifier.DefaultAccess, "")]
    public Sybase.PowerBuilder.PBBoundedLongArray il_day_tot = new Sybase.PowerBuilder.PBBoundedLongArray(new Sybase.PowerBuilder.PBArray.ArrayBounds(new int[]{1, 7}));

    [Sybase.PowerBuilder.PBArrayAttribute(typeof(Sybase.PowerBuilder.PBLong), new int[]{1, 7})]
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "il_day_cnt", null, "u_rs_nvo_act_process", null, null, Sybase.PowerBuilder.PBModifier.DefaultAccess, "")]
    public Sybase.PowerBuilder.PBBoundedLongArray il_day_cnt = new Sybase.PowerBuilder.PBBoundedLongArray(new Sybase.PowerBuilder.PBArray.ArrayBounds(new int[]{1, 7}));

    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "ii_pos_no", null, "u_rs_nvo_act_process", null, null, Sybase.PowerBuilder.PBModifier.DefaultAccess, "")]
    public Sybase.PowerBuilder.PBInt ii_pos_no = Sybase.PowerBuilder.PBInt.DefaultValue;

    [Sybase.PowerBuilder.PBArrayAttribute(typeof(Sybase.PowerBuilder.PBString), new int[]{1, 7})]
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "istr_day_desc", null, "u_rs_nvo_act_process", null, null, Sybase.PowerBuilder.PBModifier.DefaultAccess, "")]
    public Sybase.PowerBuilder.PBBoundedStringArray istr_day_desc = new Sybase.PowerBuilder.PBBoundedStringArray(new Sybase.PowerBuilder.PBArray.ArrayBounds(new int[]{1, 7}));

    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "istr_service", null, "u_rs_nvo_act_process", null, null, Sybase.PowerBuilder.PBModifier.DefaultAccess, "")]
    public Sybase.PowerBuilder.PBString istr_service = Sybase.PowerBuilder.PBString.DefaultValue;

    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "istr_request", null, "u_rs_nvo_act_process", null, null, Sybase.PowerBuilder.PBModifier.DefaultAccess, "")]
    public Sybase.PowerBuilder.PBString istr_request = Sybase.PowerBuilder.PBString.DefaultValue;

    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "istr_function", null, "u_rs_nvo_act_process", null, null, Sybase.PowerBuilder.PBModifier.DefaultAccess, "")]
    public Sybase.PowerBuilder.PBString istr_function = Sybase.PowerBuilder.PBString.DefaultValue;

    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "istr_cal_code", null, "u_rs_nvo_act_process", null, null, Sybase.PowerBuilder.PBModifier.DefaultAccess, "")]
    public Sybase.PowerBuilder.PBString istr_cal_code = Sybase.PowerBuilder.PBString.DefaultValue;

    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "istr_inc_sat", null, "u_rs_nvo_act_process", null, null, Sybase.PowerBuilder.PBModifier.DefaultAccess, "")]
    public Sybase.PowerBuilder.PBString istr_inc_sat = Sybase.PowerBuilder.PBString.DefaultValue;

    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "istr_inc_sun", null, "u_rs_nvo_act_process", null, null, Sybase.PowerBuilder.PBModifier.DefaultAccess, "")]
    public Sybase.PowerBuilder.PBString istr_inc_sun = Sybase.PowerBuilder.PBString.DefaultValue;

    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "istr_inc_hol", null, "u_rs_nvo_act_process", null, null, Sybase.PowerBuilder.PBModifier.DefaultAccess, "")]
    public Sybase.PowerBuilder.PBString istr_inc_hol = Sybase.PowerBuilder.PBString.DefaultValue;

    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "istr_inc_shol", null, "u_rs_nvo_act_process", null, null, Sybase.PowerBuilder.PBModifier.DefaultAccess, "")]
    public Sybase.PowerBuilder.PBString istr_inc_shol = Sybase.PowerBuilder.PBString.DefaultValue;

    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "istr_final", null, "u_rs_nvo_act_process", null, null, Sybase.PowerBuilder.PBModifier.DefaultAccess, "")]
    public Sybase.PowerBuilder.PBString istr_final = Sybase.PowerBuilder.PBString.DefaultValue;

    [Sybase.PowerBuilder.PBArrayAttribute(typeof(Sybase.PowerBuilder.PBTime), new int[]{1, 7})]
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "it_ftime", null, "u_rs_nvo_act_process", null, null, Sybase.PowerBuilder.PBModifier.DefaultAccess, "")]
    public Sybase.PowerBuilder.PBBoundedTimeArray it_ftime = new Sybase.PowerBuilder.PBBoundedTimeArray(new Sybase.PowerBuilder.PBArray.ArrayBounds(new int[]{1, 7}));

    [Sybase.PowerBuilder.PBArrayAttribute(typeof(Sybase.PowerBuilder.PBTime), new int[]{1, 7})]
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "it_ttime", null, "u_rs_nvo_act_process", null, null, Sybase.PowerBuilder.PBModifier.DefaultAccess, "")]
    public Sybase.PowerBuilder.PBBoundedTimeArray it_ttime = new Sybase.PowerBuilder.PBBoundedTimeArray(new Sybase.PowerBuilder.PBArray.ArrayBounds(new int[]{1, 7}));

    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "idt_assign", null, "u_rs_nvo_act_process", null, null, Sybase.PowerBuilder.PBModifier.DefaultAccess, "")]
    public Sybase.PowerBuilder.PBDateTime idt_assign = Sybase.PowerBuilder.PBDateTime.DefaultValue;

    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "idt_due", null, "u_rs_nvo_act_process", null, null, Sybase.PowerBuilder.PBModifier.DefaultAccess, "")]
    public Sybase.PowerBuilder.PBDateTime idt_due = Sybase.PowerBuilder.PBDateTime.DefaultValue;

    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "idt_ocome", null, "u_rs_nvo_act_process", null, null, Sybase.PowerBuilder.PBModifier.DefaultAccess, "")]
    public Sybase.PowerBuilder.PBDateTime idt_ocome = Sybase.PowerBuilder.PBDateTime.DefaultValue;

    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "gstr_dbms", null, "u_rs_nvo_act_process", null, null, Sybase.PowerBuilder.PBModifier.DefaultAccess, "")]
    public Sybase.PowerBuilder.PBString gstr_dbms = Sybase.PowerBuilder.PBString.DefaultValue;

    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "gstr_t_actn", null, "u_rs_nvo_act_process", null, null, Sybase.PowerBuilder.PBModifier.DefaultAccess, "")]
    public Sybase.PowerBuilder.PBString gstr_t_actn = Sybase.PowerBuilder.PBString.DefaultValue;

    /// <summary>
    /// _init sets up the object's runtime state when an instance is constructed in C#.
    /// </summary>
    public c__u_rs_nvo_act_process() 
    {
        this._init();
    }

    /// <summary>
    /// Converts a PowerBuilder Any into this type. An unbounded Any array is unpacked into a new
    /// instance, and any other content is cast directly.
    /// </summary>
    public static explicit operator c__u_rs_nvo_act_process(Sybase.PowerBuilder.PBAny v)
    {
        if (v.Value is Sybase.PowerBuilder.PBUnboundedAnyArray)
        {
            Sybase.PowerBuilder.PBUnboundedAnyArray anyArray = (Sybase.PowerBuilder.PBUnboundedAnyArray)v.Value;
            c__u_rs_nvo_act_process value = new c__u_rs_nvo_act_process();
            // FromUnboundedAnyArray fills the new instance from the array. A positive return means
            // success. Zero or a negative value makes the conversion return null instead of a
            // partly filled object.
            if (value.FromUnboundedAnyArray(anyArray) > 0)
            {
                return value;
            }
            else
            {
                return null;
            }
        }
        else
        {
            // A plain C# reference cast. A null Value gives null, and a value of an unrelated type
            // fails with an invalid cast exception.
            return (c__u_rs_nvo_act_process)v.Value;
        }
    }
}
