/*
 * Saves one new service request under the id passed in. It first settles the request's settings: a
 * function-level row in sr_request_fncts is used when its override flag is "Y", otherwise the
 * request-type row from sr_request_types. It then resolves the customer-notify flags, the service
 * area and provider for the address, the booking and due dates, the responsible officer and that
 * officer's division and department. It inserts the sr_requests and sr_req_ufields rows in one
 * transaction and commits or rolls back according to ib_db_save. After a commit it may email the
 * responsible officer, always raises the general "I" notification, and, unless the request is
 * count-only, builds the action profile and may notify the insurance officer. Results are reported
 * through the instance fields errormessage, error_status, ib_db_save, istr_resp_officer,
 * istr_count_only and the sms/email fields.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__n_elrilin_addrequest : PBNonVisualObject
{
    /// <summary>
    /// Registered as a private PowerBuilder event. It reads its inputs from instance fields such as
    /// istr_service, istr_request, istr_function, due_date, date_time and the address ids, and it
    /// writes its results back to instance fields.
    /// </summary>
    [PBFunctionAttribute("of_save_request", PBModifier.Private, PBFunctionType.Event)]
    private void of_save_request(PBLong a_req_id)
    {
        PBLong ll_count = PBLong.DefaultValue;
        PBLong req_id = PBLong.DefaultValue;
        PBLong taken_hrs = PBLong.DefaultValue;
        PBLong over_hrs = PBLong.DefaultValue;
        PBLong under_hrs = PBLong.DefaultValue;
        PBLong loc_id = PBLong.DefaultValue;
        PBInt li_loop = PBInt.DefaultValue;
        PBInt num_x = PBInt.DefaultValue;
        PBString need_function = PBString.DefaultValue;
        PBString ls_service = PBString.DefaultValue;
        PBString ls_request = PBString.DefaultValue;
        PBString s_area = PBString.DefaultValue;
        PBString s_subarea = PBString.DefaultValue;
        PBString priority = PBString.DefaultValue;
        PBString provider_no = PBString.DefaultValue;
        PBString need_provider = PBString.DefaultValue;
        PBString ls_resp_off = PBString.DefaultValue;
        PBString mail_notify = PBString.DefaultValue;
        PBString street_code = PBString.DefaultValue;
        PBString request_event = PBString.DefaultValue;
        PBString num_txt = PBString.DefaultValue;
        PBString oride_ind = PBString.DefaultValue;
        PBString status_code = PBString.DefaultValue;
        PBString type_code = PBString.DefaultValue;
        PBString locality_code = PBString.DefaultValue;
        PBString booked_ind = PBString.DefaultValue;
        PBString divison = PBString.DefaultValue;
        PBString department = PBString.DefaultValue;
        PBString ls_notify = PBString.DefaultValue;
        PBString count_only = PBString.DefaultValue;
        PBString in_time_ind = PBString.DefaultValue;
        PBString no_ind = PBString.DefaultValue;
        PBString ls_null = PBString.DefaultValue;
        PBString prof_ind = PBString.DefaultValue;
        PBString fnct_ind = PBString.DefaultValue;
        PBString refer_no = PBString.DefaultValue;
        PBString ls_finalised_ind = PBString.DefaultValue;
        PBString ls_title = PBString.DefaultValue;
        PBString oi_email_ind = PBString.DefaultValue;
        PBString oi_sms_ind = PBString.DefaultValue;
        PBString notify_cust_ind = PBString.DefaultValue;
        PBDateTime ldt_req_sta_dt = PBDateTime.DefaultValue;
        PBDateTime ldt_prov_sta_dt = PBDateTime.DefaultValue;
        PBDateTime ldt_book_date = PBDateTime.DefaultValue;
        PBDateTime s_book_dt = PBDateTime.DefaultValue;
        PBDateTime ldt_status_dt = PBDateTime.DefaultValue;
        PBDateTime ldt_status_time = PBDateTime.DefaultValue;
        PBDateTime ldt_notified = PBDateTime.DefaultValue;
        PBDate d_temp = PBDate.DefaultValue;
        PBTime t_temp = PBTime.DefaultValue;
        PBBoolean prof = PBBoolean.DefaultValue;
        PBBoolean is_due = PBBoolean.DefaultValue;
        c__u_rs_nvo_req_process lu_rs_nvo_req_process = null;
        // The structure instances are created through the current session. Each one is later
        // filled, or replaced by a clone of a helper function's returned structure.
        c__st_rs_book_dt lstr_booking_dt = (c__st_rs_book_dt)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_book_dt));
        c__st_rs_area_prov lstr_area_prov = (c__st_rs_area_prov)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_area_prov));
        c__st_rs_action lstr_action = (c__st_rs_action)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_action));
        c__st_rs_gen_notify_ret gen_notify = (c__st_rs_gen_notify_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_gen_notify_ret));
        c__st_rs_req_mail lstr_mail = (c__st_rs_req_mail)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_mail));
        c__st_rs_notify_ret notify_ret = (c__st_rs_notify_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_notify_ret));


        req_id = a_req_id;

        // A null, empty or single-space function code skips the function-level lookup altogether.
        // Both flags then stay "N", which sends the code to the request-type lookup and to the
        // notify lookup with an empty function code.
        if ((bool)(PBSystemFunctions.IsNull(istr_function) | istr_function == new PBString("") | istr_function == new PBString(" ")))
        {
            oride_ind = new PBString("N");
            fnct_ind = new PBString("N");
        }
        else
        {
            IPBValue[] fnctOutputs = { count_only, prof_ind, ls_resp_off, mail_notify, priority, ls_notify, oride_ind };
            DBStatement fnctStatement = new DBStatement(
                new DBStatement(
                    new string[] { "select count_only,profile_ind,responsible_code,mail_notify,priority_code,notify_officer,oride_ind     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " " },
                    new IPBValue[] { istr_service, istr_request, istr_function }),
                new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
            // PBSQL.Select writes the selected columns into fnctOutputs in the order of the select
            // list. The values are then copied back into the named locals.
            PBSQL.Select(PBSession.CurrentSession.rtthis, fnctStatement, new IPBValue[] { istr_service, istr_request, istr_function }, fnctOutputs, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            count_only = (PBString)fnctOutputs[0];
            prof_ind = (PBString)fnctOutputs[1];
            ls_resp_off = (PBString)fnctOutputs[2];
            mail_notify = (PBString)fnctOutputs[3];
            priority = (PBString)fnctOutputs[4];
            ls_notify = (PBString)fnctOutputs[5];
            oride_ind = (PBString)fnctOutputs[6];
            // A found row (SQLCode 0) sets fnct_ind from its flag; no row gives "N". A blank
            // override flag counts as "N".
            // When the row's oride_ind is not "Y", the function row's values are replaced by the
            // request-type row further down.
            if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
            {
                if ((bool)(PBSystemFunctions.IsNull(oride_ind) | oride_ind == new PBString("")))
                {
                    oride_ind = new PBString("N");
                }
                // Only an exact "Y" keeps the function row's settings. Any other override value,
                // such as "N" or "X", sets fnct_ind to "N".
                if ((bool)(oride_ind == new PBString("Y")))
                {
                    fnct_ind = new PBString("Y");
                }
                else
                {
                    fnct_ind = new PBString("N");
                }
            }
            else
            {
                fnct_ind = new PBString("N");
            }
        }
        oi_email_ind = new PBString("");
        oi_sms_ind = new PBString("");
        notify_cust_ind = new PBString("");
        // When the override flag is "Y", the customer-notify flags are looked up under this
        // function code. Otherwise they are looked up under the row stored with an empty function
        // code. In both branches a null or empty flag becomes "N".
        if ((bool)(oride_ind == new PBString("Y")))
        {
            IPBValue[] notifyOutputs = { oi_email_ind, oi_sms_ind };
            DBStatement notifyStatement = new DBStatement(
                new DBStatement(
                    new string[] { "select oi_email_ind,oi_sms_ind     from sr_notify_cust    where service_code = ", "    and request_code = ", "    and function_code = ", " " },
                    new IPBValue[] { istr_service, istr_request, istr_function }),
                new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
            PBSQL.Select(PBSession.CurrentSession.rtthis, notifyStatement, new IPBValue[] { istr_service, istr_request, istr_function }, notifyOutputs, new PBDataType[] { PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            oi_email_ind = (PBString)notifyOutputs[0];
            oi_sms_ind = (PBString)notifyOutputs[1];
            if ((bool)(PBSystemFunctions.IsNull(oi_email_ind) | oi_email_ind == new PBString("")))
            {
                oi_email_ind = new PBString("N");
            }
            if ((bool)(PBSystemFunctions.IsNull(oi_sms_ind) | oi_sms_ind == new PBString("")))
            {
                oi_sms_ind = new PBString("N");
            }
        }
        else
        {
            IPBValue[] notifyOutputs = { oi_email_ind, oi_sms_ind };
            DBStatement notifyStatement = new DBStatement(
                new DBStatement(
                    new string[] { "select oi_email_ind,oi_sms_ind     from sr_notify_cust    where service_code = ", "    and request_code = ", "    and function_code = '' " },
                    new IPBValue[] { istr_service, istr_request }),
                new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
            PBSQL.Select(PBSession.CurrentSession.rtthis, notifyStatement, new IPBValue[] { istr_service, istr_request }, notifyOutputs, new PBDataType[] { PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            oi_email_ind = (PBString)notifyOutputs[0];
            oi_sms_ind = (PBString)notifyOutputs[1];
            if ((bool)(PBSystemFunctions.IsNull(oi_email_ind) | oi_email_ind == new PBString("")))
            {
                oi_email_ind = new PBString("N");
            }
            if ((bool)(PBSystemFunctions.IsNull(oi_sms_ind) | oi_sms_ind == new PBString("")))
            {
                oi_sms_ind = new PBString("N");
            }
        }
        // Customer notification is on if either channel is on. For example, oi_email_ind "N" and
        // oi_sms_ind "Y" give notify_cust_ind "Y", and this value goes into the notify_cust_ind
        // column of the insert.
        if ((bool)(oi_email_ind == new PBString("Y") | oi_sms_ind == new PBString("Y")))
        {
            notify_cust_ind = new PBString("Y");
        }
        else
        {
            notify_cust_ind = new PBString("N");
        }


        // The type select returns no override column, so oride_ind keeps the value it was given
        // above.
        if ((bool)(fnct_ind == new PBString("N")))
        {
            IPBValue[] typeOutputs = { count_only, prof_ind, ls_resp_off, mail_notify, priority, ls_notify };
            DBStatement typeStatement = new DBStatement(
                new DBStatement(
                    new string[] { "select count_only,profile_ind,responsible_code,mail_notify,priority_code,notify_officer     from sr_request_types    where service_code = ", "    and request_code = ", " " },
                    new IPBValue[] { istr_service, istr_request }),
                new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
            PBSQL.Select(PBSession.CurrentSession.rtthis, typeStatement, new IPBValue[] { istr_service, istr_request }, typeOutputs, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            count_only = (PBString)typeOutputs[0];
            prof_ind = (PBString)typeOutputs[1];
            ls_resp_off = (PBString)typeOutputs[2];
            mail_notify = (PBString)typeOutputs[3];
            priority = (PBString)typeOutputs[4];
            ls_notify = (PBString)typeOutputs[5];
        }



        // A non-empty istr_priority supplied by the caller replaces the priority read from the
        // table rows.
        if ((bool)(istr_priority != new PBString("")))
        {
            priority = istr_priority;
        }
        // istr_resp_officer starts as the table's responsible code. It is later passed through
        // of_set_responsible, which can change it by area, subarea and provider. ls_resp_off keeps
        // the table value and is the officer used by the mail_notify email further down.
        istr_resp_officer = ls_resp_off;

        t_temp = PBSystemFunctions.Now();
        d_temp = PBSystemFunctions.Today();
        ldt_req_sta_dt = PBSystemFunctions.DateTime(d_temp);
        ldt_prov_sta_dt = PBSystemFunctions.DateTime(d_temp, t_temp);
        // The request date is taken from date_time's date at midnight. The provider start is the
        // same date with the current clock time. These two values replace the ones computed from
        // Today and Now just above.
        ldt_req_sta_dt = PBSystemFunctions.DateTime(PBSystemFunctions.Date(date_time), PBSystemFunctions.Time(new PBString("00:00:00")));
        ldt_prov_sta_dt = PBSystemFunctions.DateTime(PBSystemFunctions.Date(date_time), PBSystemFunctions.Now());
        // The address fields are set to null first, so any field the lookup does not fill reaches
        // f_rs_serv_area as null rather than as an empty string.
        num_x.SetNull();
        street_code.SetNull();
        type_code.SetNull();
        locality_code.SetNull();
        // A non-zero location id takes precedence over the address id when the street details are
        // looked up. The insert still stores both ids in their own columns.
        if ((bool)(il_req_location_id != (PBLong)new PBInt(0)))
        {
            loc_id = il_req_location_id;
        }
        else
        {
            loc_id = il_req_address_id;
        }
        IPBValue[] addressOutputs = { num_txt, street_code, type_code, locality_code };
        DBStatement addressStatement = new DBStatement(
            new DBStatement(
                new string[] { "select a.house_number,s.street_code,st.type_code,l.locality_code     from sr_new_address a,sr_street_detail d,sr_unique_street s,sr_street_type st,sr_locality l    where a.street_id = d.street_id and    d.street_code = s.street_code and    d.type_code = st.type_code and    d.locality_code = l.locality_code and    a.address_id = ", " " },
                new IPBValue[] { loc_id }),
            new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
        PBSQL.Select(PBSession.CurrentSession.rtthis, addressStatement, new IPBValue[] { loc_id }, addressOutputs, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
        num_txt = (PBString)addressOutputs[0];
        street_code = (PBString)addressOutputs[1];
        type_code = (PBString)addressOutputs[2];
        locality_code = (PBString)addressOutputs[3];
        // Only a numeric house number is passed on. For example, "12" becomes 12, while "12A" or
        // an empty value leaves num_x null.
        if ((bool)PBSystemFunctions.IsNumber(num_txt))
        {
            num_x = (PBInt)PBSystemFunctions.Long(num_txt);
        }
        else
        {
            num_x.SetNull();
        }
        // f_rs_serv_area works out the area, subarea and provider from the house number, street,
        // type, locality and the service, request and function codes. The returned structure is
        // cloned before its fields are read.
        lstr_area_prov = (c__st_rs_area_prov)PBSystemFunctions.PBClone(c__f_rs_serv_area.f_rs_serv_area((PBLong)num_x, street_code, type_code, locality_code, istr_service, istr_request, istr_function));
        s_area = lstr_area_prov.s_area;
        s_subarea = lstr_area_prov.s_subarea;
        provider_no = lstr_area_prov.s_provider;
        // If the area lookup gives no provider, the site default provider from sr_parameters is
        // used.
        if ((bool)(PBSystemFunctions.IsNull(provider_no) | provider_no == new PBString("")))
        {
            IPBValue[] providerOutputs = { provider_no };
            DBStatement providerStatement = new DBStatement(
                new DBStatement(new string[] { "select default_prov     from sr_parameters " }, (IPBValue[])null),
                new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
            PBSQL.Select(PBSession.CurrentSession.rtthis, providerStatement, (IPBValue[])null, providerOutputs, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            provider_no = (PBString)providerOutputs[0];
        }
        // Null area, subarea and notify-officer values become empty strings before they are passed
        // to the booking, responsibility and insert steps.
        if ((bool)PBSystemFunctions.IsNull(s_area))
        {
            s_area = new PBString("");
        }
        if ((bool)PBSystemFunctions.IsNull(s_subarea))
        {
            s_subarea = new PBString("");
        }
        if ((bool)PBSystemFunctions.IsNull(ls_notify))
        {
            ls_notify = new PBString("");
        }
        IPBValue[] needOutputs = { need_provider, need_function, priority };
        DBStatement needStatement = new DBStatement(
            new DBStatement(
                new string[] { "select need_provider,need_function,priority_code     from sr_request_types    where service_code = ", "    and request_code = ", " " },
                new IPBValue[] { ls_service, ls_request }),
            new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
        PBSQL.Select(PBSession.CurrentSession.rtthis, needStatement, new IPBValue[] { ls_service, ls_request }, needOutputs, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
        need_provider = (PBString)needOutputs[0];
        need_function = (PBString)needOutputs[1];
        priority = (PBString)needOutputs[2];
        // The default booking comes from f_rs_book_date, which is given the service, request,
        // function, area and the provider start time. ldt_book_date keeps only its date at
        // midnight, and s_book_dt keeps its full date and time. These fill the booked_date and
        // booked_time columns.
        lstr_booking_dt = (c__st_rs_book_dt)PBSystemFunctions.PBClone(c__f_rs_book_date.f_rs_book_date(istr_service, istr_request, istr_function, s_area, ldt_prov_sta_dt));
        d_temp = PBSystemFunctions.Date(lstr_booking_dt.s_book_dt);
        t_temp = PBSystemFunctions.Time(lstr_booking_dt.s_book_dt);
        ldt_book_date = PBSystemFunctions.DateTime(d_temp);
        s_book_dt = PBSystemFunctions.DateTime(d_temp, t_temp);
        is_due = new PBBoolean(false);
        // booked_ind comes from f_rs_chk_book_ind for this service, request and function. It is
        // stored in the booked_ind column and decides whether a supplied due date overrides the
        // booking.
        booked_ind = c__f_rs_chk_book_ind.f_rs_chk_book_ind(istr_service, istr_request, istr_function);
        d_temp = PBSystemFunctions.Date(due_date);
        t_temp = PBSystemFunctions.Time(due_date);
        // A supplied due date can replace the computed booking. If istr_prop_sys is "S", a due
        // date after today sets is_due and books on the due date and time; for example, a due date
        // three days ahead gives DaysAfter = 3. A due date of today gives 0 and keeps the computed
        // booking. If booked_ind is "Y" and the due date is neither null nor 1900-01-01, the
        // booking is set to the due date at 17:00.
        if ((bool)((istr_prop_sys == new PBString("S") | booked_ind == new PBString("Y")) & PBSystemFunctions.IsDate(PBSystemFunctions.String(d_temp)) & PBSystemFunctions.IsTime(PBSystemFunctions.String(t_temp))))
        {
            if ((bool)(istr_prop_sys == new PBString("S")))
            {
                if ((bool)(PBSystemFunctions.DaysAfter(PBSystemFunctions.Today(), d_temp) > (PBLong)new PBInt(0)))
                {
                    is_due = new PBBoolean(true);
                    ldt_book_date = PBSystemFunctions.DateTime(d_temp);
                    s_book_dt = PBSystemFunctions.DateTime(d_temp, t_temp);
                }
            }
            else if ((bool)!(PBSystemFunctions.IsNull(d_temp) | PBSystemFunctions.String(d_temp, new PBString("yyyy-mm-dd")) == new PBString("1900-01-01")) && (bool)(booked_ind == new PBString("Y")))
            {
                t_temp = PBSystemFunctions.Time(new PBString("17:00:00"));
                ldt_book_date = PBSystemFunctions.DateTime(d_temp);
                s_book_dt = PBSystemFunctions.DateTime(d_temp, t_temp);
            }
        }
        else if (!(bool)(PBSystemFunctions.IsNull(due_date) | PBSystemFunctions.Year(PBSystemFunctions.Date(due_date)) == new PBInt(1900) | PBSystemFunctions.Year(PBSystemFunctions.Date(due_date)) == new PBInt(1)))
        {
            ldt_book_date = PBSystemFunctions.DateTime(d_temp);
            s_book_dt = PBSystemFunctions.DateTime(d_temp, PBSystemFunctions.Now());
        }


        // The responsible officer is settled before division and department are read, because
        // those come from the sr_responsible row of the final officer code.
        istr_resp_officer = of_set_responsible(istr_resp_officer, istr_service, istr_request, istr_function, s_area, s_subarea, provider_no);

        IPBValue[] respOutputs = { divison, department };
        DBStatement respStatement = new DBStatement(
            new DBStatement(
                new string[] { "select div_code,dep_code     from sr_responsible    where responsible_code = ", " " },
                new IPBValue[] { istr_resp_officer }),
            new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
        PBSQL.Select(PBSession.CurrentSession.rtthis, respStatement, new IPBValue[] { istr_resp_officer }, respOutputs, new PBDataType[] { PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
        divison = (PBString)respOutputs[0];
        department = (PBString)respOutputs[1];

        // Profile rows at position 10 with action format "B" are counted for this service, request
        // and function. Any match sets prof, which is later passed to the action structure as its
        // work-order flag.
        IPBValue[] countOutputs = { ll_count };
        DBStatement countStatement = new DBStatement(
            new DBStatement(
                new string[] { "select Count (*)    from sr_req_profile    Where service_code = ", " and request_code = ", " and function_code = ", "    and position_no = 10 and action_format = 'B' " },
                new IPBValue[] { istr_service, istr_request, istr_function }),
            new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
        PBSQL.Select(PBSession.CurrentSession.rtthis, countStatement, new IPBValue[] { istr_service, istr_request, istr_function }, countOutputs, new PBDataType[] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
        ll_count = (PBLong)countOutputs[0];
        if ((bool)(ll_count > (PBLong)new PBInt(0)))
        {
            prof = new PBBoolean(true);
        }
        else
        {
            prof = new PBBoolean(false);
        }


        ldt_status_dt = ldt_req_sta_dt;
        ldt_status_time = ldt_prov_sta_dt;
        // A non-empty case_type becomes the request event, otherwise "GENERAL" is used. This value
        // is stored as language_code in sr_req_ufields.
        if ((bool)!(PBSystemFunctions.IsNull(case_type) | case_type == new PBString("")))
        {
            request_event = case_type;
        }
        else
        {
            request_event = new PBString("GENERAL");
        }
        // The new request starts open and in time. Its hour counters are zero, and the notified
        // fields are null.
        in_time_ind = new PBString("Y");
        no_ind = new PBString("N");
        status_code = new PBString("OPEN");
        taken_hrs = (PBLong)new PBInt(0);
        over_hrs = (PBLong)new PBInt(0);
        under_hrs = (PBLong)new PBInt(0);
        ls_null.SetNull();
        ldt_notified.SetNull();


        // The reference is cut to its first 30 characters before it is stored as refer_no.
        refer_no = PBSystemFunctions.Left(reference, (PBLong)new PBInt(30));


        // The count-only flag is normalised in a fixed order. A caller flag count_only_ind of "Y"
        // forces "Y". A table value of "S" becomes "N", and null becomes "N". For example, a table
        // value "S" with count_only_ind "N" ends as "N", while the same "S" with count_only_ind
        // "Y" ends as "Y".
        if ((bool)(count_only_ind == new PBString("Y")))
        {
            count_only = new PBString("Y");
        }
        if ((bool)(count_only == new PBString("S")))
        {
            count_only = new PBString("N");
        }
        if ((bool)PBSystemFunctions.IsNull(count_only))
        {
            count_only = new PBString("N");
        }
        istr_count_only = count_only;
        // A count-only request is saved already finalised with status COMPLETED. Any other request
        // stays OPEN with finalised_ind "N".
        if ((bool)(count_only == new PBString("Y")))
        {
            ls_finalised_ind = new PBString("Y");
            status_code = new PBString("COMPLETED");
        }
        else
        {
            ls_finalised_ind = no_ind;
        }



        // With AutoCommit off, the sr_requests and sr_req_ufields inserts stay pending until the
        // Commit or Rollback below.
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
        // The value list must stay aligned with the column list. Some columns take literal zeros
        // written into the SQL text, so the value array has fewer entries than there are columns.
        // ls_null and no_ind fill several null and "N" columns.
        DBStatement insertStatement = new DBStatement(
            new string[] { "insert INTO sr_requests (request_id,request_date,request_time,service_code,request_code,provider_no,   booked_date,booked_time,status_code,status_date,address_id,name_id,collect_extras,   week_ending,comments,weeks_to_collect,responsible_code,priority_code,received_code,   acknowledge_code,received_by,from_code,member_code,member_notified,finalised_ind,   serial_no,provider_notified,date_notified,function_code,centre_code,area_code,subarea_code,   location_id,count_only,in_time_ind,escalated_ind,status_time,officer_notified,refer_no,   booked_ind,div_code,dep_code,taken_hrs,over_hrs,under_hrs,est_length,est_width,   sec_cont_ind,notify_officer,notify_off_ind,notify_cust_ind)   VALUES (",
                ",", ",", ",", ",", ",", ",   ",
                ",", ",", ",", ",", ",", ",   0,",
                ",", ",0,", ",", ",", ",", ",   ",
                ",", ",", ",", ",   ",
                ",", ",", ",", ",   ",
                ",", ",", ",", ",   ",
                ",", ",", ",", ",", ",   ",
                ",", ",", ",", ",", ",   ",
                ",", ",", ",0,0,   ",
                ",", ",", ",", ")" },
            new IPBValue[] { req_id, ldt_req_sta_dt, ldt_prov_sta_dt, istr_service, istr_request, provider_no, ldt_book_date, s_book_dt, status_code, ldt_status_dt, il_req_address_id, il_req_name_id, ldt_req_sta_dt, ls_null, istr_resp_officer, priority, istr_received_via, ls_null, istr_inp_officer, ls_null, ls_null, no_ind, ls_finalised_ind, ls_null, no_ind, ldt_notified, istr_function, istr_centre, s_area, s_subarea, il_req_location_id, count_only, in_time_ind, no_ind, ldt_status_time, no_ind, refer_no, booked_ind, divison, department, taken_hrs, over_hrs, under_hrs, no_ind, ls_notify, no_ind, notify_cust_ind });
        PBSQL.Insert(PBSession.CurrentSession.rtthis, insertStatement, new IPBValue[] { req_id, ldt_req_sta_dt, ldt_prov_sta_dt, istr_service, istr_request, provider_no, ldt_book_date, s_book_dt, status_code, ldt_status_dt, il_req_address_id, il_req_name_id, ldt_req_sta_dt, ls_null, istr_resp_officer, priority, istr_received_via, ls_null, istr_inp_officer, ls_null, ls_null, no_ind, ls_finalised_ind, ls_null, no_ind, ldt_notified, istr_function, istr_centre, s_area, s_subarea, il_req_location_id, count_only, in_time_ind, no_ind, ldt_status_time, no_ind, refer_no, booked_ind, divison, department, taken_hrs, over_hrs, under_hrs, no_ind, ls_notify, no_ind, notify_cust_ind }, c__traveller.GetCurrentApplication().sqlca);
        // If the main insert fails, ib_db_save is set false and errormessage gets the database
        // error text followed by a comma-separated dump of the inserted values. The method then
        // returns before the commit or rollback step and before any notification.
        if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)))
        {
            ib_db_save = new PBBoolean(false);
            need_function = new PBString("\r\n") + PBSystemFunctions.String(req_id) + new PBString(",") + PBSystemFunctions.String(ldt_req_sta_dt) + new PBString(",") + PBSystemFunctions.String(ldt_prov_sta_dt) + new PBString(",") + istr_service + new PBString(",") + istr_request + new PBString(",") + provider_no + new PBString(",") + PBSystemFunctions.String(ldt_book_date) + new PBString(",\r\n")
                + PBSystemFunctions.String(s_book_dt) + new PBString(",") + status_code + new PBString(",") + PBSystemFunctions.String(ldt_status_dt) + new PBString(",") + PBSystemFunctions.String(il_req_address_id) + new PBString(",") + PBSystemFunctions.String(il_req_name_id) + new PBString(",") + istr_resp_officer + new PBString(",\r\n")
                + priority + new PBString(",") + istr_received_via + new PBString(",") + istr_inp_officer + new PBString(",") + istr_function + istr_centre + new PBString(",") + s_area + new PBString(",") + s_subarea + new PBString(",") + PBSystemFunctions.String(il_req_location_id) + new PBString(",\r\n")
                + PBSystemFunctions.String(ldt_status_time) + new PBString(",") + refer_no + new PBString(",") + booked_ind + new PBString(",") + divison + new PBString(",") + department + new PBString(",") + PBSystemFunctions.String(taken_hrs) + new PBString(",") + PBSystemFunctions.String(over_hrs) + new PBString(",") + PBSystemFunctions.String(under_hrs) + new PBString(",") + ls_notify;
            errormessage = new PBString("Insert into sr_requests failed: ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText + need_function;
            return;
        }

        // Description and instructions text are saved only when they are not empty, through
        // of_set_detail_text and of_set_inst_text.
        if ((bool)(description != new PBString("")))
        {
            of_set_detail_text(req_id, description);
        }

        if ((bool)(instructions != new PBString("")))
        {
            of_set_inst_text(req_id, instructions);
        }
        // The ufields row ties the request id to its event. A failure here only clears ib_db_save,
        // and the rollback below then discards the sr_requests insert as well.
        DBStatement ufieldsStatement = new DBStatement(new string[] { "insert INTO sr_req_ufields (request_id,language_code)   VALUES (", ",", ")" }, new IPBValue[] { req_id, request_event });
        PBSQL.Insert(PBSession.CurrentSession.rtthis, ufieldsStatement, new IPBValue[] { req_id, request_event }, c__traveller.GetCurrentApplication().sqlca);
        if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)))
        {
            ib_db_save = new PBBoolean(false);
        }


        // The transaction is committed only while ib_db_save is still true, and error_status
        // becomes 0. Otherwise it is rolled back, error_status becomes -1, and the method returns
        // without sending any notification.
        if ((bool)(ib_db_save == new PBBoolean(true)))
        {
            PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            error_status = new PBInt(0);
        }
        else
        {
            PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            error_status = new PBInt(-1);
            return;
        }


        // The responsible officer is emailed only for mail_notify "Y", "F" or "M". The mail_notify
        // value is also passed to the body builder. Each email sent here is logged through
        // f_rs_write_notify_entry as officer type "R" with log type "F".
        if ((bool)(mail_notify == new PBString("Y") | mail_notify == new PBString("F") | mail_notify == new PBString("M")))
        {
            IPBValue[] titleOutputs = { ls_title };
            DBStatement titleStatement = new DBStatement(
                new DBStatement(new string[] { "select t_entity     from sr_site_setup    where system_code = 'S' " }, (IPBValue[])null),
                new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
            PBSQL.Select(PBSession.CurrentSession.rtthis, titleStatement, (IPBValue[])null, titleOutputs, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            ls_title = (PBString)titleOutputs[0];
            // A null or empty site entity title falls back to "Request", and it is used in the
            // text "You are responsible for this ...".
            if ((bool)(PBSystemFunctions.IsNull(ls_title) | ls_title == new PBString("")))
            {
                ls_title = new PBString("Request");
            }
            lstr_mail.s_officer_id = ls_resp_off;
            lstr_mail.s_req_id = req_id;
            lstr_mail.s_message = c__f_rs_build_email_body.f_rs_build_email_body(req_id, (PBLong)new PBInt(0), new PBString("You are responsible for this ") + ls_title, new PBString(""), mail_notify);
            lstr_mail.s_reason = new PBString("You are responsible for this ") + ls_title;
            c__f_rs_send_mail.f_rs_send_mail(lstr_mail);
            notify_ret.s_request_id = req_id;
            notify_ret.s_action_id = (PBLong)new PBInt(0);
            notify_ret.s_officer_code = ls_resp_off;
            notify_ret.s_officer_type = new PBString("R");
            notify_ret.s_log_type = new PBString("F");
            notify_ret.s_comments = new PBString("You are responsible for this ") + ls_title;
            notify_ret.s_auto_ind = new PBString("N");
            notify_ret.s_class = new PBString("R");
            c__f_rs_write_notify_entry.f_rs_write_notify_entry(ref notify_ret);
        }
        // The general notification runs for every request that reaches this point, count-only
        // included. It uses event "I" and the input officer. Its results are copied into the
        // instance fields that record whether an SMS or email was sent and what message was used.
        gen_notify.s_req_id = req_id;
        gen_notify.s_act_id = (PBLong)new PBInt(0);
        gen_notify.s_name_id = (PBLong)new PBInt(0);
        gen_notify.s_event = new PBString("I");
        gen_notify.s_event_officer = istr_inp_officer;
        gen_notify = (c__st_rs_gen_notify_ret)PBSystemFunctions.PBClone(c__f_rs_gen_notify.f_rs_gen_notify(gen_notify));
        ib_sms_sent = gen_notify.s_sms_sent;
        ib_email_sent = gen_notify.s_email_sent;
        istr_sms_msg = gen_notify.s_sms_msg;
        istr_email_msg = gen_notify.s_email_msg;
        // Actions and the officer profile are built only for requests that are not count-only.
        if ((bool)(count_only != new PBString("Y")))
        {
            lstr_action.s_request_id = req_id;
            lstr_action.s_assign_date = ldt_req_sta_dt;
            lstr_action.s_assign_time = ldt_prov_sta_dt;
            lstr_action.s_service_code = istr_service;
            lstr_action.s_request_code = istr_request;
            lstr_action.s_area = s_area;
            lstr_action.s_subarea = s_subarea;
            lstr_action.s_provider = provider_no;
            lstr_action.s_officer = istr_resp_officer;
            lstr_action.s_function = istr_function;
            lstr_action.s_length.AssignFrom(new PBDecimal(0));
            lstr_action.s_width.AssignFrom(new PBDecimal(0));
            lstr_action.s_workorder = prof;
            lstr_action.s_notify_from = rec_by;
            // The action gets a due date and time only when the due date replaced the booking in
            // the "S" case. Otherwise both are set to null.
            if ((bool)(is_due == new PBBoolean(true)))
            {
                lstr_action.s_due_date = ldt_book_date;
                lstr_action.s_due_time = s_book_dt;
            }
            else
            {
                lstr_action.s_due_date.SetNull();
                lstr_action.s_due_time.SetNull();
            }
            // lu_rs_nvo_req_process is a local that starts as null, so a new processor instance is
            // created on each call that reaches this point.
            if (!(bool)PBSystemFunctions.IsValid(lu_rs_nvo_req_process))
            {
                lu_rs_nvo_req_process = (c__u_rs_nvo_req_process)CreateInstance(typeof(c__u_rs_nvo_req_process));
            }
            // The loop copies each ad hoc officer entry, from index 1 up to the upper bound, into
            // the processor's position and officer arrays at the same index. Extend grows each
            // array as needed. An empty ist_officer_det array copies nothing.
            for (li_loop = new PBInt(1); (bool)(li_loop <= (PBInt)PBSystemFunctions.UpperBound((PBArray)ist_officer_det)); li_loop += new PBInt(1))
            {
                ((PBArray)lu_rs_nvo_req_process.ii_adhoc_pos)[((PBUnboundedArray)lu_rs_nvo_req_process.ii_adhoc_pos).Extend((int)(PBLong)li_loop)] = (PBInt)((c__adhoc_officer_det)((PBArray)ist_officer_det)[(PBLong)li_loop]).position_no;
                ((PBArray)lu_rs_nvo_req_process.istr_adhoc_officer)[((PBUnboundedArray)lu_rs_nvo_req_process.istr_adhoc_officer).Extend((int)(PBLong)li_loop)] = ((c__adhoc_officer_det)((PBArray)ist_officer_det)[(PBLong)li_loop]).officer;
            }
            // uf_req_profile builds the request's actions from the filled structure and the ad hoc
            // officer arrays. Its return value is stored in count_only.
            count_only = lu_rs_nvo_req_process.uf_req_profile(lstr_action);
            // The insurance officer is notified only when the notify flag is "Y" and an officer
            // code is set. The notice is mailed as officer type "B" and logged with log type "G",
            // with rec_by as the sender.
            if ((bool)(istr_notify_ins_officer == new PBString("Y") & istr_ins_officer != new PBString("")))
            {
                lstr_mail.s_officer_id = istr_ins_officer;
                lstr_mail.s_req_id = req_id;
                lstr_mail.s_act_id = (PBLong)new PBInt(0);
                lstr_mail.s_officer_type = new PBString("B");
                lstr_mail.s_message = c__f_rs_build_email_body.f_rs_build_email_body(req_id, (PBLong)new PBInt(0), new PBString("Being Insurance Officer... you have been notified of this request as there could be a potential claim."), new PBString(""), new PBString("Y"));
                lstr_mail.s_reason = new PBString("- Insurance Officer");
                c__f_rs_send_mail.f_rs_send_mail(lstr_mail);
                notify_ret.s_request_id = req_id;
                notify_ret.s_action_id = (PBLong)new PBInt(0);
                notify_ret.s_officer_code = istr_ins_officer;
                notify_ret.s_officer_type = new PBString("B");
                notify_ret.s_log_type = new PBString("G");
                notify_ret.s_comments = new PBString("Being Insurance Officer, you have been notified of this request as there could be a potential claim");
                notify_ret.s_auto_ind = new PBString("N");
                notify_ret.s_class = new PBString("R");
                notify_ret.s_sender_code = rec_by;
                c__f_rs_write_notify_entry.f_rs_write_notify_entry(ref notify_ret);
            }
        }
    }
}
