public partial class c__ws_elrilin_admin
{

    public virtual Sybase.PowerBuilder.PBString ws_change_password(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, Sybase.PowerBuilder.PBString new_password)
    {
		// Each local starts at its PowerBuilder default value, so the later branches only need to
		// assign what they change.
		Sybase.PowerBuilder.PBLong a = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong message_pos = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString ws_result = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ws_error = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString responsible_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBBoolean ws_flag = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		Sybase.PowerBuilder.PBDateTime ldt_today = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        c__login_result lstr_login_result = (c__login_result) GetCurrentSession().CreateInstance(typeof(c__login_result));
        // The login check runs before any database work; PBClone keeps a separate copy of the
        // returned result, whose validated flag and message decide the rest of the method.
        lstr_login_result = (c__login_result)  c__f_check_login.f_check_login(user_id, password).PBClone();
        ws_flag = lstr_login_result.validated;
        ws_message = lstr_login_result.ws_message;
        // A rejected login returns the login check's own message, and no password query or update
        // runs.
        if ((bool)((ws_flag == new Sybase.PowerBuilder.PBBoolean(false))))
        {
            ws_result = ws_message;
        }
        else
        {
            // The current date and time are taken once, before the update, and stored as the time
            // of the password change.
            ldt_today = Sybase.PowerBuilder.PBSystemFunctions.DateTime(Sybase.PowerBuilder.PBSystemFunctions.Today(), Sybase.PowerBuilder.PBSystemFunctions.Now());
            Sybase.PowerBuilder.IPBValue[] count_values = new Sybase.PowerBuilder.IPBValue[]{a};
            // The number of pb_user rows with this exact login id is bound into count_values and
            // copied back into a on the next line.
            Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new[]{@"select count (*)
				from pb_user
			   where login_id = ",@" "}, new Sybase.PowerBuilder.IPBValue[]{user_id}),new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{user_id}, count_values, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.PBLONG}, c__traveller.GetCurrentApplication().sqlca);
            a = (Sybase.PowerBuilder.PBLong) count_values[0];
            // Only a count above one stops the change; a count of 0 or 1 goes on to the update.
            if ((bool)(a > new Sybase.PowerBuilder.PBInt(1)))
            {
                ws_result = "Failed - more than one user for this login id";
            }
            else
            {
                // AutoCommit is turned off so that the update stays open until the explicit Commit
                // or Rollback below. The transaction object belongs to the application and is
                // shared by every statement in this class.
                c__traveller.GetCurrentApplication().sqlca.AutoCommit = new Sybase.PowerBuilder.PBBoolean(false);
                // The new password and the timestamp are bound as host variables, and the row is
                // found by the same exact login id as the count query.
                Sybase.PowerBuilder.DB.PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new[]{@"update pb_user
			 set password = ",@",date_last_changed = ",@"
		   where login_id = ",@" "}, new Sybase.PowerBuilder.IPBValue[]{new_password,ldt_today,user_id}), new Sybase.PowerBuilder.IPBValue[]{new_password,ldt_today,user_id}, c__traveller.GetCurrentApplication().sqlca);
                // SQLCode 0 means the update statement succeeded; any other code takes the
                // rollback branch.
                if ((bool)((c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0))))
                {
                    // The commit comes before the responsible-code lookup and the audit write, so
                    // the password change is kept even if either of those later steps fails.
                    Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    ws_result = "Success";
                    Sybase.PowerBuilder.IPBValue[] code_values = new Sybase.PowerBuilder.IPBValue[]{responsible_code};
                    // The sr_responsible lookup compares upper-cased user ids on both sides, so
                    // case is ignored here, unlike the exact login_id match above.
                    Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new[]{@"select responsible_code
			   from sr_responsible
			  where upper (user_id)= upper (",@")"}, new Sybase.PowerBuilder.IPBValue[]{user_id}),new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{user_id}, code_values, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.PBSTRING}, c__traveller.GetCurrentApplication().sqlca);
                    responsible_code = (Sybase.PowerBuilder.PBString) code_values[0];
                    // The audit entry records the user and the responsible code found above, using
                    // fixed category, option, field and action values. user_id is passed by
                    // reference.
                    c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new Sybase.PowerBuilder.PBString("OFFICER"), new Sybase.PowerBuilder.PBString("OFFICER OPTIONS"), new Sybase.PowerBuilder.PBString("PASSWORD"), new Sybase.PowerBuilder.PBString("M"), responsible_code, new Sybase.PowerBuilder.PBString(""), new Sybase.PowerBuilder.PBString(""));
                }
                else
                {
                    // The error text is read before Rollback, because Rollback runs another
                    // statement on the same transaction object and sets its status fields again.
                    ws_error = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                    Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    ws_result = new Sybase.PowerBuilder.PBString("Failed - ") + ws_error;
                }
            }
        }
		// ws_message always comes from the login result, whichever branch ran above. Stop is
		// called only when that message does not contain "database" (Pos returns 0).
		message_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ws_message, new Sybase.PowerBuilder.PBString("database"));
		if ((bool)((message_pos == new Sybase.PowerBuilder.PBInt(0))))
		{
			Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		return ws_result;
    }

	/// <summary>
	/// Gives a logged-in caller fixed service version numbers and the client version numbers held
	/// in the ini file.
	/// </summary>
	public virtual c__version_details ws_get_version(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password)
	{
		Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_version = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBBoolean valid_user = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		c__version_details lst_version_details = (c__version_details) GetCurrentSession().CreateInstance(typeof(c__version_details));
		c__login_result lstr_login_result = (c__login_result) GetCurrentSession().CreateInstance(typeof(c__login_result));
		lstr_login_result = (c__login_result)  c__f_check_login.f_check_login(user_id, password).PBClone();
		valid_user = lstr_login_result.validated;
		ws_status = lstr_login_result.ws_status;
		ws_message = lstr_login_result.ws_message;
		// On a failed login only the status and message are filled in, and every version field
		// keeps its default value.
		if ((bool)((valid_user == new Sybase.PowerBuilder.PBBoolean(false))))
		{
			lst_version_details.ws_status = ws_status;
			lst_version_details.ws_message = ws_message;
		}
		else
		{
			// The service's own version is fixed in code as 1.0.1. It does not come from the ini
			// file.
			lst_version_details.ws_maj_version = new Sybase.PowerBuilder.PBInt(1);
			lst_version_details.ws_min_version = new Sybase.PowerBuilder.PBInt(0);
			lst_version_details.ws_bld_version = new Sybase.PowerBuilder.PBInt(1);
			// Each client part is read from the Application section, with a default used when the
			// key is absent. For example, a missing WebClientMajorVersion gives "1", and Long
			// turns that into 1.
			ls_version =  c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("Application"), new Sybase.PowerBuilder.PBString("WebClientMajorVersion"), new Sybase.PowerBuilder.PBString("1"));
			// Long converts the ini text into a number. If the text is not a valid number, the
			// result is 0.
			lst_version_details.client_maj_version = Sybase.PowerBuilder.PBSystemFunctions.Long(ls_version);
			ls_version =  c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("Application"), new Sybase.PowerBuilder.PBString("WebClientMinorVersion"), new Sybase.PowerBuilder.PBString("0"));
			lst_version_details.client_min_version = Sybase.PowerBuilder.PBSystemFunctions.Long(ls_version);
			ls_version =  c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("Application"), new Sybase.PowerBuilder.PBString("WebClientBuildVersion"), new Sybase.PowerBuilder.PBString("0"));
			lst_version_details.client_bld_version = Sybase.PowerBuilder.PBSystemFunctions.Long(ls_version);
		}
		return lst_version_details;
	}

	/// <summary>
	/// Stores the client version numbers given by a logged-in caller in the ini file and echoes
	/// them back with the fixed service version.
	/// </summary>
	public virtual c__version_details ws_set_version(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, Sybase.PowerBuilder.PBLong major_version, Sybase.PowerBuilder.PBLong minor_version, Sybase.PowerBuilder.PBLong build_version)
	{
		Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBBoolean valid_user = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		c__version_details lst_version_details = (c__version_details) GetCurrentSession().CreateInstance(typeof(c__version_details));
		c__login_result lstr_login_result = (c__login_result) GetCurrentSession().CreateInstance(typeof(c__login_result));
		lstr_login_result = (c__login_result)  c__f_check_login.f_check_login(user_id, password).PBClone();
		valid_user = lstr_login_result.validated;
		ws_status = lstr_login_result.ws_status;
		ws_message = lstr_login_result.ws_message;
		// A failed login returns only the status and message, and the ini file is left unchanged.
		if ((bool)((valid_user == new Sybase.PowerBuilder.PBBoolean(false))))
		{
			lst_version_details.ws_status = ws_status;
			lst_version_details.ws_message = ws_message;
		}
		else
		{
			lst_version_details.ws_maj_version = new Sybase.PowerBuilder.PBInt(1);
			lst_version_details.ws_min_version = new Sybase.PowerBuilder.PBInt(0);
			lst_version_details.ws_bld_version = new Sybase.PowerBuilder.PBInt(1);
			// Each number is written as text through String. For example, major_version 2 is
			// stored as "2" under WebClientMajorVersion.
			c__f_rs_set_ini_value.f_rs_set_ini_value(new Sybase.PowerBuilder.PBString("Application"), new Sybase.PowerBuilder.PBString("WebClientMajorVersion"), Sybase.PowerBuilder.PBSystemFunctions.String(major_version));
			// The returned client version is the value passed in, not a value read back from the
			// ini file, so a write that did not take effect would not show in the result.
			lst_version_details.client_maj_version = major_version;
			c__f_rs_set_ini_value.f_rs_set_ini_value(new Sybase.PowerBuilder.PBString("Application"), new Sybase.PowerBuilder.PBString("WebClientMinorVersion"), Sybase.PowerBuilder.PBSystemFunctions.String(minor_version));
			lst_version_details.client_min_version = minor_version;
			c__f_rs_set_ini_value.f_rs_set_ini_value(new Sybase.PowerBuilder.PBString("Application"), new Sybase.PowerBuilder.PBString("WebClientBuildVersion"), Sybase.PowerBuilder.PBSystemFunctions.String(build_version));
			lst_version_details.client_bld_version = build_version;
		}
		return lst_version_details;
	}


}
