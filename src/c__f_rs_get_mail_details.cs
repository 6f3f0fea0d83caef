/// <summary>
/// Looks up a mail profile name and password and returns them in a new c__st_rs_mail_details
/// instance. If the name cannot be found, it shows a stop-sign message box. The USE_LOCAL_INI flag
/// in SR_RESPONSIBLE chooses the source. When the flag is "Y", a per-user .ini file in a folder
/// named in SR_RESPONSIBLE supplies both values. Otherwise they come from SR_RESPONSIBLE's own
/// columns, with SR_PARAMETERS as the fallback when the name there is null or empty. Each embedded
/// SELECT follows the same steps: SQL fragments and bind values, output descriptors, a run against
/// the application's sqlca, and a read-back of the fetched value.
/// </summary>
[global::Sybase.PowerBuilder.PBGroupAttribute("f_rs_get_mail_details", global::Sybase.PowerBuilder.PBGroupType.PBFunction, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl")]
public class c__f_rs_get_mail_details : global::Sybase.PowerBuilder.PBFunction_Object {
  /// <summary>
  /// The details instance is returned even when no name was found. The message box shown at the end
  /// is the only signal, so callers that need a profile must test s_mail_profile_name themselves.
  /// </summary>
  [global::Sybase.PowerBuilder.PBFunctionAttribute("f_rs_get_mail_details", global::Sybase.PowerBuilder.PBModifier.None, global::Sybase.PowerBuilder.PBFunctionType.PBFunction)]
  public static  global::c__st_rs_mail_details f_rs_get_mail_details() {
    global::Sybase.PowerBuilder.PBString local_s_mail_profile_name = global::Sybase.PowerBuilder.PBString.DefaultValue;
    global::Sybase.PowerBuilder.PBString local_s_mail_profile_password = global::Sybase.PowerBuilder.PBString.DefaultValue;
    global::Sybase.PowerBuilder.PBString local_ls_use_local_ini = global::Sybase.PowerBuilder.PBString.DefaultValue;
    global::Sybase.PowerBuilder.PBString local_ls_mail_profile_location = global::Sybase.PowerBuilder.PBString.DefaultValue;
    global::Sybase.PowerBuilder.PBString local_ls_mail_ini_file_location = global::Sybase.PowerBuilder.PBString.DefaultValue;
    // The result is created through the current PowerBuilder session. Its two fields are filled
    // only after every branch below has settled on a name and a password.
    global::c__st_rs_mail_details lstr_details = (global::c__st_rs_mail_details)((global::Sybase.PowerBuilder.IPBSession)global::Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(global::c__st_rs_mail_details));
    // Every SR_RESPONSIBLE query binds this value as its USER_ID filter. On the local-ini branch
    // it is also the file name stem of the .ini path.
    global::Sybase.PowerBuilder.PBString local_ls_which_user = global::Sybase.PowerBuilder.PBString.DefaultValue;

    // The pointer shows an hourglass while the database and file lookups run.
    global::Sybase.PowerBuilder.PBSystemFunctions.SetPointer(new global::Sybase.PowerBuilder.PBPointerValue(global::Sybase.PowerBuilder.PBPointer.HourGlass));
    // The output array is seeded with the local's current value, and Select writes the fetched
    // column into element 0. The local is updated only by the explicit read-back after Select, so
    // that read-back step has to stay.
    global::Sybase.PowerBuilder.IPBValue[] OutParam_ls_use_local_ini = new global::Sybase.PowerBuilder.IPBValue[] {
		local_ls_use_local_ini};
    // The current web session's runtime handle is passed to Select for this statement.
    global::System.IntPtr nrtSession1 = global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
    // The SQL text is split around the bind value: first fragment, then local_ls_which_user, then
    // the trailing " " fragment.
    global::Sybase.PowerBuilder.DB.DBStatement CheckStmt1 = new global::Sybase.PowerBuilder.DB.DBStatement(new string[] {
			"select USE_LOCAL_INI     from SR_RESPONSIBLE    WHERE USER_ID = ",
			" "}, new global::Sybase.PowerBuilder.IPBValue[] {
		local_ls_which_user});
    // Select needs one output descriptor per selected column. This count must match the lengths of
    // Values1 and ValuesTypes1.
    global::Sybase.PowerBuilder.DB.DBOutputVarInfo[] CheckOutInfo1 = new global::Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
		new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false)};
    // InsStmt1 pairs the statement with its output descriptors, and it is what Select actually
    // runs.
    global::Sybase.PowerBuilder.DB.DBStatement InsStmt1 = new global::Sybase.PowerBuilder.DB.DBStatement(CheckStmt1, CheckOutInfo1);
    global::Sybase.PowerBuilder.IPBValue[] InValues1 = new global::Sybase.PowerBuilder.IPBValue[] {
		local_ls_which_user};
    global::Sybase.PowerBuilder.IPBValue[] Values1 = OutParam_ls_use_local_ini;
    global::Sybase.PowerBuilder.PBDataType[] ValuesTypes1 = new global::Sybase.PowerBuilder.PBDataType[] {
		global::Sybase.PowerBuilder.PBDataType.PBString};
    // The query runs on the application's sqlca transaction object, so it uses whatever connection
    // that object holds.
    global::Sybase.PowerBuilder.DB.PBSQL.Select(nrtSession1, InsStmt1, InValues1, Values1, ValuesTypes1, global::c__traveller.GetCurrentApplication().sqlca);
    local_ls_use_local_ini = ((global::Sybase.PowerBuilder.PBString)OutParam_ls_use_local_ini[0]);
    // This is an exact, case-sensitive match on "Y". Any other value, such as "N" or "y", takes
    // the database branch.
    if ((bool)(local_ls_use_local_ini == new global::Sybase.PowerBuilder.PBString("Y"))) {
      global::Sybase.PowerBuilder.IPBValue[] OutParam_ls_mail_ini_file_location = new global::Sybase.PowerBuilder.IPBValue[] {
		local_ls_mail_ini_file_location};
      global::System.IntPtr nrtSession2 = global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
      // Same pattern as the flag query. It reads the folder that holds the per-user .ini files.
      global::Sybase.PowerBuilder.DB.DBStatement CheckStmt2 = new global::Sybase.PowerBuilder.DB.DBStatement(new string[] {
			"select LOCAL_INI_FILE     from SR_RESPONSIBLE    WHERE USER_ID = ",
			" "}, new global::Sybase.PowerBuilder.IPBValue[] {
		local_ls_which_user});
      global::Sybase.PowerBuilder.DB.DBOutputVarInfo[] CheckOutInfo2 = new global::Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
		new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false)};
      global::Sybase.PowerBuilder.DB.DBStatement InsStmt2 = new global::Sybase.PowerBuilder.DB.DBStatement(CheckStmt2, CheckOutInfo2);
      global::Sybase.PowerBuilder.IPBValue[] InValues2 = new global::Sybase.PowerBuilder.IPBValue[] {
		local_ls_which_user};
      global::Sybase.PowerBuilder.IPBValue[] Values2 = OutParam_ls_mail_ini_file_location;
      global::Sybase.PowerBuilder.PBDataType[] ValuesTypes2 = new global::Sybase.PowerBuilder.PBDataType[] {
		global::Sybase.PowerBuilder.PBDataType.PBString};
      global::Sybase.PowerBuilder.DB.PBSQL.Select(nrtSession2, InsStmt2, InValues2, Values2, ValuesTypes2, global::c__traveller.GetCurrentApplication().sqlca);
      local_ls_mail_ini_file_location = ((global::Sybase.PowerBuilder.PBString)OutParam_ls_mail_ini_file_location[0]);

      local_ls_mail_profile_location = local_ls_mail_ini_file_location + new global::Sybase.PowerBuilder.PBString(@"\") + local_ls_which_user + new global::Sybase.PowerBuilder.PBString(".ini");

      // The file is read only if it exists. Both keys come from the [MailDetails] section and
      // default to "" when absent, so a missing Profile key leaves an empty name and triggers the
      // message box at the end.
      if ((bool)global::Sybase.PowerBuilder.PBSystemFunctions.FileExists(local_ls_mail_profile_location)) {
        local_s_mail_profile_name = global::Sybase.PowerBuilder.PBSystemFunctions.ProfileString(local_ls_mail_profile_location, new global::Sybase.PowerBuilder.PBString("MailDetails"), new global::Sybase.PowerBuilder.PBString("Profile"), new global::Sybase.PowerBuilder.PBString(""));
        local_s_mail_profile_password = global::Sybase.PowerBuilder.PBSystemFunctions.ProfileString(local_ls_mail_profile_location, new global::Sybase.PowerBuilder.PBString("MailDetails"), new global::Sybase.PowerBuilder.PBString("Password"), new global::Sybase.PowerBuilder.PBString(""));
      } else {
        // If the file is missing, the name is set to null, which makes the final check report the
        // error. The password keeps its initial default value, and this branch never falls back to
        // SR_PARAMETERS.
        local_s_mail_profile_name.SetNull();
      }
    } else {
      // The database branch reads PROFILE_NAME and then PROFILE_PASSWORD from the user's
      // SR_RESPONSIBLE row, in two separate selects built the same way as the flag query.
      global::Sybase.PowerBuilder.IPBValue[] OutParam_s_mail_profile_name = new global::Sybase.PowerBuilder.IPBValue[] {
		local_s_mail_profile_name};
      global::System.IntPtr nrtSession3 = global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
      global::Sybase.PowerBuilder.DB.DBStatement CheckStmt3 = new global::Sybase.PowerBuilder.DB.DBStatement(new string[] {
			"select PROFILE_NAME     from SR_RESPONSIBLE    WHERE USER_ID = ",
			" "}, new global::Sybase.PowerBuilder.IPBValue[] {
		local_ls_which_user});
      global::Sybase.PowerBuilder.DB.DBOutputVarInfo[] CheckOutInfo3 = new global::Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
		new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false)};
      global::Sybase.PowerBuilder.DB.DBStatement InsStmt3 = new global::Sybase.PowerBuilder.DB.DBStatement(CheckStmt3, CheckOutInfo3);
      global::Sybase.PowerBuilder.IPBValue[] InValues3 = new global::Sybase.PowerBuilder.IPBValue[] {
		local_ls_which_user};
      global::Sybase.PowerBuilder.IPBValue[] Values3 = OutParam_s_mail_profile_name;
      global::Sybase.PowerBuilder.PBDataType[] ValuesTypes3 = new global::Sybase.PowerBuilder.PBDataType[] {
		global::Sybase.PowerBuilder.PBDataType.PBString};
      global::Sybase.PowerBuilder.DB.PBSQL.Select(nrtSession3, InsStmt3, InValues3, Values3, ValuesTypes3, global::c__traveller.GetCurrentApplication().sqlca);
      local_s_mail_profile_name = ((global::Sybase.PowerBuilder.PBString)OutParam_s_mail_profile_name[0]);
      global::Sybase.PowerBuilder.IPBValue[] OutParam_s_mail_profile_password = new global::Sybase.PowerBuilder.IPBValue[] {
		local_s_mail_profile_password};
      global::System.IntPtr nrtSession4 = global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
      global::Sybase.PowerBuilder.DB.DBStatement CheckStmt4 = new global::Sybase.PowerBuilder.DB.DBStatement(new string[] {
			"select PROFILE_PASSWORD     from SR_RESPONSIBLE    WHERE USER_ID = ",
			" "}, new global::Sybase.PowerBuilder.IPBValue[] {
		local_ls_which_user});
      global::Sybase.PowerBuilder.DB.DBOutputVarInfo[] CheckOutInfo4 = new global::Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
		new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false)};
      global::Sybase.PowerBuilder.DB.DBStatement InsStmt4 = new global::Sybase.PowerBuilder.DB.DBStatement(CheckStmt4, CheckOutInfo4);
      global::Sybase.PowerBuilder.IPBValue[] InValues4 = new global::Sybase.PowerBuilder.IPBValue[] {
		local_ls_which_user};
      global::Sybase.PowerBuilder.IPBValue[] Values4 = OutParam_s_mail_profile_password;
      global::Sybase.PowerBuilder.PBDataType[] ValuesTypes4 = new global::Sybase.PowerBuilder.PBDataType[] {
		global::Sybase.PowerBuilder.PBDataType.PBString};
      global::Sybase.PowerBuilder.DB.PBSQL.Select(nrtSession4, InsStmt4, InValues4, Values4, ValuesTypes4, global::c__traveller.GetCurrentApplication().sqlca);
      local_s_mail_profile_password = ((global::Sybase.PowerBuilder.PBString)OutParam_s_mail_profile_password[0]);

      // The fallback test looks only at the name: null or shorter than 1 character. A row with an
      // empty name but a filled password still has both values replaced from SR_PARAMETERS.
      if ((bool)(global::Sybase.PowerBuilder.PBSystemFunctions.IsNull((global::Sybase.PowerBuilder.PBAny)local_s_mail_profile_name) | global::Sybase.PowerBuilder.PBSystemFunctions.Len(local_s_mail_profile_name) < (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(1))) {
        global::Sybase.PowerBuilder.IPBValue[] OutParam_s_mail_profile_name_2 = new global::Sybase.PowerBuilder.IPBValue[] {
		local_s_mail_profile_name};
        global::System.IntPtr nrtSession6 = global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
        // This query has no WHERE clause, and both bind arrays are null. The value comes from
        // whatever single row the select returns from SR_PARAMETERS.
        global::Sybase.PowerBuilder.DB.DBStatement CheckStmt5 = new global::Sybase.PowerBuilder.DB.DBStatement(new string[] {
			"select PROFILE_NAME     from SR_PARAMETERS "}, null);
        global::Sybase.PowerBuilder.DB.DBOutputVarInfo[] CheckOutInfo5 = new global::Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
		new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false)};
        global::Sybase.PowerBuilder.DB.DBStatement InsStmt5 = new global::Sybase.PowerBuilder.DB.DBStatement(CheckStmt5, CheckOutInfo5);
        global::Sybase.PowerBuilder.IPBValue[] InValues5 = null; global::Sybase.PowerBuilder.IPBValue[] Values5 = OutParam_s_mail_profile_name_2;
        global::Sybase.PowerBuilder.PBDataType[] ValuesTypes5 = new global::Sybase.PowerBuilder.PBDataType[] {
		global::Sybase.PowerBuilder.PBDataType.PBString};
        global::Sybase.PowerBuilder.DB.PBSQL.Select(nrtSession6, InsStmt5, InValues5, Values5, ValuesTypes5, global::c__traveller.GetCurrentApplication().sqlca);
        local_s_mail_profile_name = ((global::Sybase.PowerBuilder.PBString)OutParam_s_mail_profile_name_2[0]);

        global::Sybase.PowerBuilder.IPBValue[] OutParam_s_mail_profile_password_2 = new global::Sybase.PowerBuilder.IPBValue[] {
		local_s_mail_profile_password};
        global::System.IntPtr nrtSession8 = global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
        // The password is also taken from SR_PARAMETERS, so the name and password used together
        // always come from the same table.
        global::Sybase.PowerBuilder.DB.DBStatement CheckStmt6 = new global::Sybase.PowerBuilder.DB.DBStatement(new string[] {
			"select PROFILE_PASSWORD     from SR_PARAMETERS "}, null);
        global::Sybase.PowerBuilder.DB.DBOutputVarInfo[] CheckOutInfo6 = new global::Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
		new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false)};
        global::Sybase.PowerBuilder.DB.DBStatement InsStmt6 = new global::Sybase.PowerBuilder.DB.DBStatement(CheckStmt6, CheckOutInfo6);
        global::Sybase.PowerBuilder.IPBValue[] InValues6 = null; global::Sybase.PowerBuilder.IPBValue[] Values6 = OutParam_s_mail_profile_password_2;
        global::Sybase.PowerBuilder.PBDataType[] ValuesTypes6 = new global::Sybase.PowerBuilder.PBDataType[] {
		global::Sybase.PowerBuilder.PBDataType.PBString};
        global::Sybase.PowerBuilder.DB.PBSQL.Select(nrtSession8, InsStmt6, InValues6, Values6, ValuesTypes6, global::c__traveller.GetCurrentApplication().sqlca);
        local_s_mail_profile_password = ((global::Sybase.PowerBuilder.PBString)OutParam_s_mail_profile_password_2[0]);
      }
    }

    // Both branches meet here. The struct takes whatever name and password the chosen branch left,
    // which can be null or empty.
    lstr_details.s_mail_profile_name = local_s_mail_profile_name;
    lstr_details.s_mail_profile_password = local_s_mail_profile_password;
    // This repeats the null-or-empty test on the final name. It catches a missing .ini file, a
    // missing Profile key and an empty SR_PARAMETERS value alike, and execution continues to the
    // return afterwards.
    if ((bool)(global::Sybase.PowerBuilder.PBSystemFunctions.IsNull((global::Sybase.PowerBuilder.PBAny)lstr_details.s_mail_profile_name) | global::Sybase.PowerBuilder.PBSystemFunctions.Len(lstr_details.s_mail_profile_name) < (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(1))) {
      global::Sybase.PowerBuilder.PBSystemFunctions.MessageBox(new global::Sybase.PowerBuilder.PBString("Mail Error."), new global::Sybase.PowerBuilder.PBString(@"Unable to find a Mail Profile Name, Mail will not be sent. Please contact Support."), new global::Sybase.PowerBuilder.PBIconValue(global::Sybase.PowerBuilder.PBIcon.StopSign));
    }
    return lstr_details;
  }

  public c__f_rs_get_mail_details() {
  }
}
