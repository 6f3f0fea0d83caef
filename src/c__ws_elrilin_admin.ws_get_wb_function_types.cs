/*
 * Builds the list of work-function types a user may see. It checks the login, finds the user's
 * security group and that group's data group, then walks the request functions joined to that data
 * group, copying each kept row plus a derived customer-notify flag into the returned list. A
 * second transaction, built from the application's sqlca settings, handles the per-row
 * notification lookup and is stopped after the cursor closes. On a failed login only the status
 * and message from the login check reach the list. The shared sqlca connection is stopped at the
 * end unless the login message contains "database".
 */
using System;
using Sybase.PowerBuilder;
using DB = Sybase.PowerBuilder.DB;



public partial class c__ws_elrilin_admin : PBNonVisualObject
{
    /// <summary>
    /// Exposed as a public PowerBuilder function. It always returns a list object: either one
    /// carrying only the failed-login status and message, or one whose function_types_det array
    /// holds a copy of each kept row.
    /// </summary>
    [PBFunction("ws_get_wb_function_types", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__function_types_list ws_get_wb_function_types(PBString user_id, PBString password, PBString role)
    {
        // Counts the rows kept by the filter inside the fetch loop, and sets the array size each
        // kept row is stored at, so the first kept row goes in slot 1, the second in slot 2, and
        // so on.
        PBLong chrCount = PBLong.DefaultValue;
        PBLong chrStatus = PBLong.DefaultValue;
        PBLong intResponseDays = PBLong.DefaultValue;
        PBLong intResponseHrs = PBLong.DefaultValue;
        PBLong intResponseMins = PBLong.DefaultValue;
        PBLong intMaxNo = PBLong.DefaultValue;
        // Holds the result of the "database" search in the login message, which decides whether
        // sqlca is stopped before returning.
        PBLong intCheckPos = PBLong.DefaultValue;
        PBString chrServiceCode = PBString.DefaultValue;
        PBString chrRequestCode = PBString.DefaultValue;
        PBString chrFunctionCode = PBString.DefaultValue;
        PBString chrFunctionName = PBString.DefaultValue;
        PBString chrCountOnly = PBString.DefaultValue;
        PBString chrPriorityCode = PBString.DefaultValue;
        PBString chrIncludeSat = PBString.DefaultValue;
        PBString chrIncludeSun = PBString.DefaultValue;
        PBString chrIncludeHolidy = PBString.DefaultValue;
        PBString chrIncludeSHoliday = PBString.DefaultValue;
        PBString chrNotifyClient = PBString.DefaultValue;
        PBString chrProviderCode = PBString.DefaultValue;
        PBString chrFunctionNote = PBString.DefaultValue;
        PBString chrResponsible = PBString.DefaultValue;
        PBString chrMailNotify = PBString.DefaultValue;
        PBString chrAssInputOfficer = PBString.DefaultValue;
        // Holds the per-row name type, which falls back to chrPrmDefaultNameType when the column
        // is null or empty.
        PBString chrNameTypeCount = PBString.DefaultValue;
        PBString chrRsCountInd = PBString.DefaultValue;
        PBString chrRsNeedProvider = PBString.DefaultValue;
        PBString chrRsNeedFunction = PBString.DefaultValue;
        PBString chrRsEscNotify = PBString.DefaultValue;
        PBString chrRsEscOfficer = PBString.DefaultValue;
        PBString chrRsActiveInd = PBString.DefaultValue;
        PBString chrRsRespFrmActions = PBString.DefaultValue;
        PBString chrRsSetInOut = PBString.DefaultValue;
        PBString chrRsSetEsc = PBString.DefaultValue;
        PBString chrRsOverride = PBString.DefaultValue;
        PBString chrRsCal = PBString.DefaultValue;
        PBString chrRsWeekendInd = PBString.DefaultValue;
        PBString chrRsAutoHelpNotes = PBString.DefaultValue;
        PBString chrPrmDefaultNameType = PBString.DefaultValue;
        PBString chrSrNotifyEmail = PBString.DefaultValue;
        PBString chrSrNotifySms = PBString.DefaultValue;
        // Set to Y when either the email or the SMS indicator for the row is Y, otherwise N.
        PBString chrBCustomerNotify = PBString.DefaultValue;
        PBString chrSrResponsible = PBString.DefaultValue;
        PBString chrSrDataGroup = PBString.DefaultValue;
        // Y or N depending on the f_rs_chk_if_able result. When Y, rows whose count_only is Y are
        // left out of the list.
        PBString chrSrIncludeTours = PBString.DefaultValue;
        PBDateTime chrOnDate = PBDateTime.DefaultValue;
        PBString chrSErrText = PBString.DefaultValue;
        PBBoolean booValidated = PBBoolean.DefaultValue;
        PBBoolean booCheckOk = PBBoolean.DefaultValue;
        // Separate transaction used only for the sr_notify_cust lookup inside the fetch loop. It
        // is created, started and stopped only on the validated path.
        PBTransaction tsbUserSecurity = null;
        // One details object is reused for every row, and a clone of it is appended, so later rows
        // do not overwrite entries already stored in the list.
        c__function_types_details objFunctionTypesDetails = (c__function_types_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance((Type)typeof(c__function_types_details));
        c__function_types_list objFunctionTypesList = (c__function_types_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance((Type)typeof(c__function_types_list));
        c__login_result objLoginResult = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance((Type)typeof(c__login_result));
        DB.DBCursor curWbFunctions = null;
        // Login check result is cloned, and its validated flag, status and message are copied into
        // locals before anything else runs.
        objLoginResult = (c__login_result)PBSystemFunctions.PBClone((PBPowerObject)c__f_check_login.f_check_login(user_id, 
            password));
        booValidated = (PBBoolean)(object)objLoginResult.validated;
        chrStatus = (PBLong)(object)objLoginResult.ws_status;
        chrSErrText = (PBString)(object)objLoginResult.ws_message;
        // A failed login skips all database work. The list then carries only the login status and
        // message, with an empty detail array.
        if ((bool)(booValidated == new PBBoolean(false)))
        {
            // ws_status and ws_message are assigned on the list only in this branch.
            objFunctionTypesList.ws_status = (PBLong)(object)chrStatus;
            objFunctionTypesList.ws_message = (PBString)(object)chrSErrText;
        }
        else
        {
            // The new transaction copies DBMS, Database, ServerName and DBParm from the
            // application's sqlca, so it connects to the same database with the same settings.
            tsbUserSecurity = (PBTransaction)base.CreateInstance((Type)typeof(PBTransaction));
            tsbUserSecurity.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
            tsbUserSecurity.Database = c__traveller.GetCurrentApplication().sqlca.Database;
            tsbUserSecurity.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
            tsbUserSecurity.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
            // Connects the cloned transaction. It must be started before the notification select
            // inside the loop, and it is stopped after the cursor is closed.
            DB.PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, tsbUserSecurity, 
                (bool)c__traveller.GetCurrentApplication().FreeDBLibraries);
            role = new PBString("");
            if ((bool)(PBSystemFunctions.IsNull((PBAny)role) | role == new PBString("")))
            {
                // The security group is read into chrSrResponsible, which is also what gets passed
                // to the f_rs_chk_if_able check further down.
                IPBValue[] securityGroupValues = new IPBValue[] {chrSrResponsible};
                // Matches user_id with upper() on both sides, so the comparison ignores case, and
                // user_id is bound as a parameter rather than pasted into the text.
                DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DB.DBStatement(
                    new DB.DBStatement(new string[] {"select security_group "+
                    "    from sr_responsible "+
                    "   where upper (user_id)= upper (", ")"}, new IPBValue[] {user_id}), 
                    new DB.DBOutputVarInfo[] {new DB.DBOutputVarInfo(false)}), 
                    new IPBValue[] {user_id}, securityGroupValues, new PBDataType[] {PBDataType.String}, 
                    c__traveller.GetCurrentApplication().sqlca);
                chrSrResponsible = (PBString)(object)securityGroupValues[0];
                // role is taken from the lookup only when the select succeeded (SQLCode 0). If no
                // row matched, role stays empty and the data group lookup below is skipped.
                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                {
                    role = (PBString)(object)chrSrResponsible;
                }
            }
            else
            {
                chrSrResponsible = (PBString)(object)role;
            }
            // The data group is looked up only when a role is known. Without one, chrSrDataGroup
            // keeps its default value and the cursor block further down does not run.
            if ((bool)!(PBSystemFunctions.IsNull((PBAny)role) | role == new PBString("")))
            {
                IPBValue[] dataGroupValues = new IPBValue[] {chrSrDataGroup};
                // Reads the wb_code stored for the role under sys_code SECURITY and function_code
                // DATAGRP, and uses it as the data group that filters the request functions.
                DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DB.DBStatement(
                    new DB.DBStatement(new string[] {"select wb_code "+
                    "    from sr_sys_funct_data "+
                    "   where security_group = ", 
                    "    and sys_code = 'SECURITY' "+
                    "   and function_code = 'DATAGRP' "}, new IPBValue[] {role}), 
                    new DB.DBOutputVarInfo[] {new DB.DBOutputVarInfo(false)}), 
                    new IPBValue[] {role}, dataGroupValues, new PBDataType[] {PBDataType.String}, 
                    c__traveller.GetCurrentApplication().sqlca);
                chrSrDataGroup = (PBString)(object)dataGroupValues[0];
            }
            // chrSrResponsible is passed here, the value the security-group lookup or the role
            // supplied, so the include-tours decision follows the user's security group.
            booCheckOk = (PBBoolean)(object)c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString(
                "MAINT"), new PBString("EXCLUDE"), chrSrResponsible);
            if ((bool)(booCheckOk == new PBBoolean(true)))
            {
                chrSrIncludeTours = new PBString("Y");
            }
            else
            {
                chrSrIncludeTours = new PBString("N");
            }
            // The default name type is read once, before the loop, and serves as the fallback for
            // every row whose name_type column is null or empty.
            IPBValue[] nameTypeValues = new IPBValue[] {chrPrmDefaultNameType};
            DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DB.DBStatement(
                new DB.DBStatement(new string[] {"select wb_ntype "+
                "    from sr_parameters "}, (IPBValue[])null), new DB.DBOutputVarInfo[] {new DB.DBOutputVarInfo(false)}), 
                (IPBValue[])null, nameTypeValues, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
            chrPrmDefaultNameType = (PBString)(object)nameTypeValues[0];
            // The cursor runs only for a non-null, non-empty data group. Otherwise the list is
            // returned with no detail entries.
            if ((bool)!(PBSystemFunctions.IsNull((PBAny)chrSrDataGroup) | chrSrDataGroup == new PBString("")))
            {
                // The cursor joins request functions to the data group's services on both
                // service_code and request_code, and orders rows by service, request and function
                // name, which is the order they are appended to the list.
                curWbFunctions = new DB.DBCursor("__DBVARPrefix_c1", new string[] {"select a.service_code,a.request_code,function_code,function_name,count_only,priority_code,"+
                    "   normal_response,normal_hours,normal_mins,include_sat,include_sun,"+
                    "   include_hols,include_shols,notify_client,acknowledge_code,function_note,"+
                    "   responsible_code,mail_notify,internal_ind,on_date,max_no,name_type,"+
                    "   count_ind,need_provider,need_function,esc_notify,esc_officer,"+
                    "   active_ind,resp_from_actns,set_in_out_ind,set_esc_ind,oride_ind,"+
                    "   cal_code,weekend_ind,auto_help_ind"+
                    "    from sr_request_fncts a,sr_data_service b"+
                    "    where data_group = ", "    and a.service_code = b.service_code"+
                    "    and a.request_code = b.request_code"+
                    " order by a.service_code,a.request_code,a.function_name "}, 
                    new IPBValue[] {chrSrDataGroup}, c__traveller.GetCurrentApplication().sqlca);
                if ((object)curWbFunctions == null) curWbFunctions = new DB.DBCursor("__DBVARPrefix_c1", new string[] {"select a.service_code,a.request_code,function_code,function_name,count_only,priority_code,"+
                    "   normal_response,normal_hours,normal_mins,include_sat,include_sun,"+
                    "   include_hols,include_shols,notify_client,acknowledge_code,function_note,"+
                    "   responsible_code,mail_notify,internal_ind,on_date,max_no,name_type,"+
                    "   count_ind,need_provider,need_function,esc_notify,esc_officer,"+
                    "   active_ind,resp_from_actns,set_in_out_ind,set_esc_ind,oride_ind,"+
                    "   cal_code,weekend_ind,auto_help_ind"+
                    "    from sr_request_fncts a,sr_data_service b"+
                    "    where data_group = ", "    and a.service_code = b.service_code"+
                    "    and a.request_code = b.request_code"+
                    " order by a.service_code,a.request_code,a.function_name "}, 
                    new IPBValue[] {chrSrDataGroup}, c__traveller.GetCurrentApplication().sqlca);
                // Opens the cursor on sqlca, the transaction it was declared against, not on
                // tsbUserSecurity.
                DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, curWbFunctions);
                // The do-while runs one fetch before testing SQLCode. It keeps looping while
                // SQLCode is 0 and ends as soon as a fetch reports anything else, such as the end
                // of the rows.
                do
                {
                    // The 35 variables here, the 35 output descriptors and the 35 data types in
                    // the Fetch call must stay in the same order as the cursor's select list. For
                    // example, index 6 is normal_response read as Long, 19 is on_date as DateTime
                    // and 20 is max_no as Long. Adding or moving a column means changing all four
                    // lists and the copy-back lines below.
                    IPBValue[] fetchValues = new IPBValue[] {chrServiceCode, chrRequestCode, chrFunctionCode, chrFunctionName, chrCountOnly, chrPriorityCode, intResponseDays, 
                        intResponseHrs, intResponseMins, chrIncludeSat, chrIncludeSun, 
                        chrIncludeHolidy, chrIncludeSHoliday, chrNotifyClient, chrProviderCode, 
                        chrFunctionNote, chrResponsible, chrMailNotify, chrAssInputOfficer, 
                        chrOnDate, intMaxNo, chrNameTypeCount, chrRsCountInd, chrRsNeedProvider, chrRsNeedFunction, chrRsEscNotify, chrRsEscOfficer, 
                        chrRsActiveInd, chrRsRespFrmActions, chrRsSetInOut, chrRsSetEsc, 
                        chrRsOverride, chrRsCal, chrRsWeekendInd, chrRsAutoHelpNotes};
                    DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (DB.DBDeclaration)curWbFunctions, 
                        new DB.DBStatement(new DB.DBOutputVarInfo[] {
                        new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), 
                            new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), 
                            new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), 
                            new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), 
                            new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), 
                            new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), 
                            new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), 
                            new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), 
                            new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false)}, 
                        DB.DBFetchDirection.Next), new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, 
                            PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.String, 
                            PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, 
                            PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.DateTime, PBDataType.Long, PBDataType.String, 
                            PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, 
                            PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, 
                            PBDataType.String}, 
                        fetchValues);
                    // Fetch writes into the array, so each value is copied back to its named local
                    // by the same index.
                    chrServiceCode = (PBString)(object)fetchValues[0];
                    chrRequestCode = (PBString)(object)fetchValues[1];
                    chrFunctionCode = (PBString)(object)fetchValues[2];
                    chrFunctionName = (PBString)(object)fetchValues[3];
                    chrCountOnly = (PBString)(object)fetchValues[4];
                    chrPriorityCode = (PBString)(object)fetchValues[5];
                    intResponseDays = (PBLong)(object)fetchValues[6];
                    intResponseHrs = (PBLong)(object)fetchValues[7];
                    intResponseMins = (PBLong)(object)fetchValues[8];
                    chrIncludeSat = (PBString)(object)fetchValues[9];
                    chrIncludeSun = (PBString)(object)fetchValues[10];
                    chrIncludeHolidy = (PBString)(object)fetchValues[11];
                    chrIncludeSHoliday = (PBString)(object)fetchValues[12];
                    chrNotifyClient = (PBString)(object)fetchValues[13];
                    chrProviderCode = (PBString)(object)fetchValues[14];
                    chrFunctionNote = (PBString)(object)fetchValues[15];
                    chrResponsible = (PBString)(object)fetchValues[16];
                    chrMailNotify = (PBString)(object)fetchValues[17];
                    chrAssInputOfficer = (PBString)(object)fetchValues[18];
                    chrOnDate = (PBDateTime)(object)fetchValues[19];
                    intMaxNo = (PBLong)(object)fetchValues[20];
                    chrNameTypeCount = (PBString)(object)fetchValues[21];
                    chrRsCountInd = (PBString)(object)fetchValues[22];
                    chrRsNeedProvider = (PBString)(object)fetchValues[23];
                    chrRsNeedFunction = (PBString)(object)fetchValues[24];
                    chrRsEscNotify = (PBString)(object)fetchValues[25];
                    chrRsEscOfficer = (PBString)(object)fetchValues[26];
                    chrRsActiveInd = (PBString)(object)fetchValues[27];
                    chrRsRespFrmActions = (PBString)(object)fetchValues[28];
                    chrRsSetInOut = (PBString)(object)fetchValues[29];
                    chrRsSetEsc = (PBString)(object)fetchValues[30];
                    chrRsOverride = (PBString)(object)fetchValues[31];
                    chrRsCal = (PBString)(object)fetchValues[32];
                    chrRsWeekendInd = (PBString)(object)fetchValues[33];
                    chrRsAutoHelpNotes = (PBString)(object)fetchValues[34];
                    // Only a successful fetch is processed. When the last fetch finds no row,
                    // SQLCode is nonzero and nothing stale is appended before the loop exits.
                    if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                    {
                        // A null count_only is turned into an empty string so the comparison below
                        // behaves as a plain "not Y".
                        if ((bool)PBSystemFunctions.IsNull((PBAny)chrCountOnly))
                        {
                            chrCountOnly = new PBString("");
                        }
                        // A row is skipped only when both include-tours is Y and count_only is Y.
                        // For example, with include-tours N every row is kept, and with
                        // include-tours Y a row with count_only "" is kept while one with "Y" is
                        // dropped.
                        if ((bool)!(chrSrIncludeTours == new PBString("Y") & chrCountOnly == new PBString("Y")))
                        {
                            // chrCount is incremented before the details are filled, so it already
                            // equals the new array size when the clone is stored below.
                            chrCount++;
                            objFunctionTypesDetails.service_code = (PBString)(object)chrServiceCode;
                            objFunctionTypesDetails.request_code = (PBString)(object)chrRequestCode;
                            objFunctionTypesDetails.function_code = (PBString)(object)chrFunctionCode;
                            objFunctionTypesDetails.function_name = (PBString)(object)chrFunctionName;
                            objFunctionTypesDetails.count_only = (PBString)(object)chrCountOnly;
                            objFunctionTypesDetails.priority = (PBString)(object)chrPriorityCode;
                            objFunctionTypesDetails.response_days = (PBLong)(object)intResponseDays;
                            objFunctionTypesDetails.response_hrs = (PBLong)(object)intResponseHrs;
                            objFunctionTypesDetails.response_mins = (PBLong)(object)intResponseMins;
                            objFunctionTypesDetails.include_sat = (PBString)(object)chrIncludeSat;
                            objFunctionTypesDetails.include_sun = (PBString)(object)chrIncludeSun;
                            objFunctionTypesDetails.include_holiday = (PBString)(object)chrIncludeHolidy;
                            objFunctionTypesDetails.include_sholiday = (PBString)(object)chrIncludeSHoliday;
                            objFunctionTypesDetails.notify_client = (PBString)(object)chrNotifyClient;
                            objFunctionTypesDetails.provider = (PBString)(object)chrProviderCode;
                            objFunctionTypesDetails.function_note = (PBString)(object)chrFunctionNote;
                            objFunctionTypesDetails.responsible_code = (PBString)(object)chrResponsible;
                            objFunctionTypesDetails.mail_notify = (PBString)(object)chrMailNotify;
                            objFunctionTypesDetails.assign_to_input_officer = (PBString)(object)chrAssInputOfficer;
                            objFunctionTypesDetails.on_date = (PBDateTime)(object)chrOnDate;
                            objFunctionTypesDetails.max_no = (PBLong)(object)intMaxNo;
                            objFunctionTypesDetails.count_ind = (PBString)(object)chrRsCountInd;
                            objFunctionTypesDetails.need_provider = (PBString)(object)chrRsNeedProvider;
                            objFunctionTypesDetails.need_function = (PBString)(object)chrRsNeedFunction;
                            objFunctionTypesDetails.esc_notify = (PBString)(object)chrRsEscNotify;
                            objFunctionTypesDetails.esc_officer = (PBString)(object)chrRsEscOfficer;
                            objFunctionTypesDetails.active_ind = (PBString)(object)chrRsActiveInd;
                            objFunctionTypesDetails.resp_from_actns = (PBString)(object)chrRsRespFrmActions;
                            objFunctionTypesDetails.set_in_out_ind = (PBString)(object)chrRsSetInOut;
                            objFunctionTypesDetails.set_esc_ind = (PBString)(object)chrRsSetEsc;
                            objFunctionTypesDetails.oride_ind = (PBString)(object)chrRsOverride;
                            objFunctionTypesDetails.cal_code = (PBString)(object)chrRsCal;
                            objFunctionTypesDetails.weekend_ind = (PBString)(object)chrRsWeekendInd;
                            objFunctionTypesDetails.function_auto_help_notes = (PBString)(object)chrRsAutoHelpNotes;
                            // A null name_type becomes an empty string first, so the next test
                            // turns both null and empty into the sr_parameters default. For
                            // example, a null column on a row gives name_type equal to wb_ntype.
                            if ((bool)PBSystemFunctions.IsNull((PBAny)chrNameTypeCount))
                            {
                                chrNameTypeCount = new PBString("");
                            }
                            if ((bool)(chrNameTypeCount == new PBString("")))
                            {
                                chrNameTypeCount = chrPrmDefaultNameType;
                            }
                            objFunctionTypesDetails.name_type = (PBString)(object)chrNameTypeCount;
                            // Reset for every row, so a row with no sr_notify_cust match cannot
                            // inherit the previous row's indicators.
                            chrSrNotifyEmail = new PBString("");
                            chrSrNotifySms = new PBString("");
                            chrBCustomerNotify = new PBString("N");
                            IPBValue[] notifyValues = new IPBValue[] {chrSrNotifyEmail, chrSrNotifySms};
                            // This lookup runs on tsbUserSecurity instead of sqlca, so it does not
                            // disturb the open cursor's transaction. It matches on service,
                            // request and function code of the current row.
                            DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DB.DBStatement(
                                new DB.DBStatement(new string[] {"select oi_email_ind,oi_sms_ind "+
                                "    from sr_notify_cust"+
                                "    where service_code = ", 
                                "    and request_code = ", 
                                "    and function_code = ", " "}, new IPBValue[] {chrServiceCode, chrRequestCode, 
                                    chrFunctionCode}), new DB.DBOutputVarInfo[] {
                                    new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false)}), 
                                new IPBValue[] {chrServiceCode, chrRequestCode, chrFunctionCode}, 
                                notifyValues, new PBDataType[] {PBDataType.String, PBDataType.String}, tsbUserSecurity);
                            chrSrNotifyEmail = (PBString)(object)notifyValues[0];
                            chrSrNotifySms = (PBString)(object)notifyValues[1];
                            // Null or empty indicators, including the case where no notification
                            // row exists, are treated as N.
                            if ((bool)(PBSystemFunctions.IsNull((PBAny)chrSrNotifyEmail) | chrSrNotifyEmail == new PBString("")))
                            {
                                chrSrNotifyEmail = new PBString("N");
                            }
                            if ((bool)(PBSystemFunctions.IsNull((PBAny)chrSrNotifySms) | chrSrNotifySms == new PBString("")))
                            {
                                chrSrNotifySms = new PBString("N");
                            }
                            // Either channel set to Y turns customer notify on. For example, email
                            // N and SMS Y gives Y, while both null gives N.
                            if ((bool)(chrSrNotifyEmail == new PBString("Y") | chrSrNotifySms == new PBString("Y")))
                            {
                                chrBCustomerNotify = new PBString("Y");
                            }
                            else
                            {
                                chrBCustomerNotify = new PBString("N");
                            }
                            objFunctionTypesDetails.customer_notify = (PBString)(object)chrBCustomerNotify;
                            ((PBArray)objFunctionTypesList.function_types_det)[objFunctionTypesList.function_types_det.Extend(
                                (int)chrCount)] = (c__function_types_details)PBSystemFunctions.PBClone((PBPowerObject)objFunctionTypesDetails);
                        }
                    }
                } while (!(bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)));
                // The cursor is closed only in the branch that opened it.
                DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (DB.DBDeclaration)curWbFunctions);
            }
            // Disconnects the transaction started for the notification lookups once all rows are
            // processed.
            DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, tsbUserSecurity);
        }
        // Pos returns 0 when "database" does not appear in the login message. On both the failed
        // and validated paths, that 0 is what lets the shared sqlca connection be stopped below.
        intCheckPos = PBSystemFunctions.Pos(chrSErrText, new PBString("database"));
        if ((bool)(intCheckPos == (PBLong)new PBInt(0)))
        {
            // sqlca is stopped whenever the message lacks "database". For example, a message of
            // "Invalid password" gives position 0 and the Stop runs, while a message containing
            // "database" leaves sqlca as it is.
            DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        // The same list object is returned on every path, whether filled with rows or carrying
        // only the login status and message.
        return objFunctionTypesList;
    }
}
