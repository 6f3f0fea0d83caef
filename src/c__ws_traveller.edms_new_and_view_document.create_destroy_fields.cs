[Sybase.PowerBuilder.PBGroupAttribute("ws_traveller", Sybase.PowerBuilder.PBGroupType.UserObject, @"c:\devt\elrilin\belnenor\traveller.pbl", null)]
public partial class c__ws_traveller : Sybase.PowerBuilder.PBNonVisualObject
{
    /// <summary>
    /// Checks the caller's credentials with f_check_login, and on success links a base64 document
    /// to a request through the document-management system named in the ini file. When login fails,
    /// the result carries the status and message from the login check. Either way, the SQLCA
    /// connection may be dropped before returning.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("ws_edms_link_new_document", Sybase.PowerBuilder.PBModifier.None, (Sybase.PowerBuilder.PBFunctionType)(4))]
    public virtual c__ws_result ws_edms_link_new_document(
                        Sybase.PowerBuilder.PBString user_id
            ,
                        Sybase.PowerBuilder.PBString password
            ,
                        Sybase.PowerBuilder.PBLong request_id
            ,
                        Sybase.PowerBuilder.PBString base64_document
            ,
                        Sybase.PowerBuilder.PBString file_name)
    {
        Sybase.PowerBuilder.PBLong l_status = Sybase.PowerBuilder.PBLong.DefaultValue;
Sybase.PowerBuilder.PBLong l_pos = Sybase.PowerBuilder.PBLong.DefaultValue;
Sybase.PowerBuilder.PBString l_message = Sybase.PowerBuilder.PBString.DefaultValue;
Sybase.PowerBuilder.PBString l_system = Sybase.PowerBuilder.PBString.DefaultValue;
Sybase.PowerBuilder.PBString l_doc_mgmt_in_use = Sybase.PowerBuilder.PBString.DefaultValue;
Sybase.PowerBuilder.PBBoolean l_validated = Sybase.PowerBuilder.PBBoolean.DefaultValue;

        // The result is created before any branch runs, so each path returns an object. In the
        // InfoXpert branch it comes back with its default status and message.
        c__ws_result lstr_results = (c__ws_result)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__ws_result));
        c__login_result lstr_login_results
 = (c__login_result)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__login_result));
        // This stays null unless the TrimContext6 branch runs, so no TRIM object is built for
        // other systems.
        c__nvo_trim lnv_trim = null;
        
        // The validated flag, status and message are all read from the login result. The later
        // database check also tests this login message, even when login succeeded.
        lstr_login_results
 = (c__login_result)(Sybase.PowerBuilder.PBSystemFunctions.PBClone(
            c__f_check_login.f_check_login(user_id, password))
);
        
        l_validated = lstr_login_results
.validated;
        l_status = lstr_login_results
.ws_status;
        l_message = lstr_login_results
.ws_message;
        
        if(l_validated == new Sybase.PowerBuilder.PBBoolean(false))
        {
            // The login check's own status and message are passed straight back, and no
            // document-management call is made.
            lstr_results.ws_status = l_status;
            lstr_results.ws_message = l_message;
        }
        else
        {
            c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new
             Sybase.PowerBuilder.PBString("InUse"), new Sybase.PowerBuilder.PBString("N"));
            // The default "None" matches no case, so when the System key is missing the default
            // branch reports that integration is not enabled.
            l_system = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString(
                "DocMgmt"), new Sybase.PowerBuilder.PBString("System"), new Sybase.PowerBuilder.PBString(
                "None"));
            switch(l_system
.Value)
            {
                case "InfoXpert":
                    break;
                case "TrimContext6":
                    // The TRIM object is created and its result taken through PBClone. That
                    // object's status and message replace everything in the result prepared above.
                    lnv_trim = (c__nvo_trim)this.CreateInstance(typeof(c__nvo_trim));
                    lstr_results = (c__ws_result)Sybase.PowerBuilder.PBSystemFunctions.PBClone(lnv_trim.of_link_new_document(
                        user_id, request_id, base64_document, file_name));
                    break;
                default:
                    lstr_results.ws_message = new Sybase.PowerBuilder.PBString(
                        "Integration not enabled");
                    // The status -1 marks a system name with no matching case, including the
                    // "None" default.
                    lstr_results.ws_status = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(-1);
                    break;
            }
        }
        
        // Pos returns 0 when "database" does not occur in the login message. For "Login OK" it is
        // 0, so SQLCA is disconnected. For a message that contains "database", the connection is
        // left alone.
        l_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(l_message, new Sybase.PowerBuilder.PBString(
            "database"));
        if(l_pos == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))
        {
            Sybase.PowerBuilder.DB.PBSQL.Stop(
Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis
,
(
            global::c__traveller.GetCurrentApplication().sqlca));
        }
        
        // This is the object prepared above, or the TRIM or default-branch result, depending on
        // the path taken.
        return lstr_results;
    }

    /// <summary>
    /// Follows the same login, ini lookup and SQLCA disconnect steps as ws_edms_link_new_document.
    /// It returns a c__trim_view built by the TRIM object's of_view_document for the given document
    /// and request.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("ws_edms_view_document", Sybase.PowerBuilder.PBModifier.None, (Sybase.PowerBuilder.PBFunctionType)(4))]
    public virtual c__trim_view ws_edms_view_document(
                        Sybase.PowerBuilder.PBString user_id
            ,
                        Sybase.PowerBuilder.PBString password
            ,
                        Sybase.PowerBuilder.PBString document_id
            ,
                        Sybase.PowerBuilder.PBString request_id)
    {
        Sybase.PowerBuilder.PBLong l_status = Sybase.PowerBuilder.PBLong.DefaultValue;
Sybase.PowerBuilder.PBLong l_pos = Sybase.PowerBuilder.PBLong.DefaultValue;
Sybase.PowerBuilder.PBString l_message = Sybase.PowerBuilder.PBString.DefaultValue;
Sybase.PowerBuilder.PBString l_system = Sybase.PowerBuilder.PBString.DefaultValue;
Sybase.PowerBuilder.PBString l_doc_mgmt_in_use = Sybase.PowerBuilder.PBString.DefaultValue;
Sybase.PowerBuilder.PBBoolean l_validated = Sybase.PowerBuilder.PBBoolean.DefaultValue;

        // This default c__trim_view is returned as it is for the InfoXpert system. For failed
        // logins and the default branch, only its status and message are set.
        c__trim_view lstr_results = (c__trim_view)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__trim_view));
        c__login_result lstr_login_results
 = (c__login_result)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__login_result));
        c__nvo_trim lnv_trim = null;
        
        lstr_login_results
 = (c__login_result)(Sybase.PowerBuilder.PBSystemFunctions.PBClone(
            c__f_check_login.f_check_login(user_id, password))
);
        
        l_validated = lstr_login_results
.validated;
        l_status = lstr_login_results
.ws_status;
        l_message = lstr_login_results
.ws_message;
        
        // A failed login copies the login status and message into the view result, so callers read
        // errors the same way as with the link call.
        if(l_validated == new Sybase.PowerBuilder.PBBoolean(false))
        {
            lstr_results.ws_status = l_status;
            lstr_results.ws_message = l_message;
        }
        else
        {
            c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new
             Sybase.PowerBuilder.PBString("InUse"), new Sybase.PowerBuilder.PBString("N"));
            l_system = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString(
                "DocMgmt"), new Sybase.PowerBuilder.PBString("System"), new Sybase.PowerBuilder.PBString(
                "None"));
            switch(l_system
.Value)
            {
                case "InfoXpert":
                    break;
                case "TrimContext6":
                    lnv_trim = (c__nvo_trim)this.CreateInstance(typeof(c__nvo_trim));
                    // request_id arrives as a string here and is passed to the TRIM object as a
                    // long through Long. For example, "42" becomes 42.
                    lstr_results = (c__trim_view)Sybase.PowerBuilder.PBSystemFunctions.PBClone(lnv_trim.of_view_document(
                        user_id, document_id, Sybase.PowerBuilder.PBSystemFunctions.Long((Sybase.PowerBuilder.PBAny)request_id)));
                    break;
                default:
                    lstr_results.ws_message = new Sybase.PowerBuilder.PBString(
                        "Integration not enabled");
                    lstr_results.ws_status = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(-1);
                    break;
            }
        }
        
        // The same rule as in the link call applies here. SQLCA is disconnected unless the login
        // message contains "database".
        l_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(l_message, new Sybase.PowerBuilder.PBString(
            "database"));
        if(l_pos == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))
        {
            Sybase.PowerBuilder.DB.PBSQL.Stop(
Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis
,
(
            global::c__traveller.GetCurrentApplication().sqlca));
        }
        
        return lstr_results;
    }

    /// <summary>
    /// The base object is created before the constructor event fires, so constructor scripts run on
    /// a fully set-up object.
    /// </summary>
    [Sybase.PowerBuilder.PBEventAttribute("create")]
    public override void create()
    {
        base.create();
        this.TriggerEvent(new Sybase.PowerBuilder.PBString("constructor"));
    }

    [Sybase.PowerBuilder.PBEventAttribute("destroy")]
    public override void destroy()
    {
        // The destructor event runs before proptransobj is stopped, so destructor scripts can
        // still use that transaction. base.destroy comes last.
        this.TriggerEvent(new Sybase.PowerBuilder.PBString("destructor"));
        // The property transaction that ws_connect_prop_sys or of_setup_propsys_connection
        // connected during the call is disconnected here.
        if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsValid(proptransobj))
        {
            Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, proptransobj);
        }
        base.destroy();
    }

    [Sybase.PowerBuilder.PBVariableAttribute((Sybase.PowerBuilder.VariableTypeKind)(2), "istr_property_sys", null, "ws_traveller", null, null, Sybase.PowerBuilder.PBModifier.None, "")]
    public Sybase.PowerBuilder.PBString istr_property_sys = Sybase.PowerBuilder.PBString.DefaultValue;

    [Sybase.PowerBuilder.PBVariableAttribute((Sybase.PowerBuilder.VariableTypeKind)(2), "istr_part1", null, "ws_traveller", null, null, Sybase.PowerBuilder.PBModifier.None, "")]
    public Sybase.PowerBuilder.PBString istr_part1 = Sybase.PowerBuilder.PBString.DefaultValue;

    [Sybase.PowerBuilder.PBVariableAttribute((Sybase.PowerBuilder.VariableTypeKind)(2), "istr_part2", null, "ws_traveller", null, null, Sybase.PowerBuilder.PBModifier.None, "")]
    public Sybase.PowerBuilder.PBString istr_part2 = Sybase.PowerBuilder.PBString.DefaultValue;

    /// <summary>
    /// _init runs from the constructor, so every instance, including one built by the Any
    /// conversion below, is initialised before use.
    /// </summary>
    public c__ws_traveller() : base()
    {
        this._init();
    }

    /// <summary>
    /// Converts a PowerBuilder Any into this type. An unbounded Any array is unpacked into a new
    /// instance through FromUnboundedAnyArray. Any other value is cast directly.
    /// </summary>
    public static explicit operator c__ws_traveller(Sybase.PowerBuilder.PBAny v)
    {
        Sybase.PowerBuilder.PBUnboundedAnyArray array;
        if((array = v.Value as Sybase.PowerBuilder.PBUnboundedAnyArray) != null)
        {
            Sybase.PowerBuilder.PBUnboundedAnyArray udsargs = (Sybase.PowerBuilder.PBUnboundedAnyArray)v.Value;
            c__ws_traveller retobj = new c__ws_traveller();
            // The new instance is returned only when FromUnboundedAnyArray reports a count above
            // 0. A result of 0 or less gives null.
            return (retobj.FromUnboundedAnyArray(udsargs) > 0) ? retobj : null;
        }
        // A null Value gives null. A Value of any other type makes the C# cast throw
        // InvalidCastException.
        return (c__ws_traveller)v.Value;
    }
}
