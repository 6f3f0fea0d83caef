/*
 * Records a notification against a service request. It copies the fields of the passed notify
 * structure and inserts one row into sr_escalate_log stamped with the current date and time. It
 * then commits or rolls back according to the SQLCode. Only after a successful insert does it read
 * the site setup for the system type held in the ini settings, build a readable description from
 * several code and name lookups, and pass that description to f_set_event_entry as a "Notify"
 * event. The application's shared sqlca is switched to manual commit for the insert and set back
 * to auto-commit on both paths.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

[PBGroupAttribute("f_rs_write_notify_entry", (PBGroupType)5, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
public class c__f_rs_write_notify_entry : PBFunction_Object
{
    [PBFunctionAttribute("f_rs_write_notify_entry", PBModifier.None, (PBFunctionType)4)]
    public static void f_rs_write_notify_entry<T0>(ref T0 a_param) where T0 : c__st_rs_notify_ret
    {
        PBLong local_l_sqlcode = PBLong.DefaultValue;
        PBLong local_s_request_id = PBLong.DefaultValue;
        PBLong local_s_action_id = PBLong.DefaultValue;
        PBString local_l_description = PBString.DefaultValue;
        PBString local_s_officer_code = PBString.DefaultValue;
        PBString local_s_officer_type = PBString.DefaultValue;
        PBString local_s_log_type = PBString.DefaultValue;
        PBString local_s_comments = PBString.DefaultValue;
        PBString local_s_auto_ind = PBString.DefaultValue;
        PBString local_s_sender_code = PBString.DefaultValue;
        PBString local_s_description = PBString.DefaultValue;
        PBString local_s_class = PBString.DefaultValue;
        PBString local_s_form = PBString.DefaultValue;
        PBString local_s_agenda = PBString.DefaultValue;
        PBString local_s_type = PBString.DefaultValue;
        PBString local_s_receipient = PBString.DefaultValue;
        PBDate local_l_date = PBDate.DefaultValue;
        PBTime local_l_time = PBTime.DefaultValue;
        PBDateTime local_ldt_date = PBDateTime.DefaultValue;
        PBDateTime local_ldt_time = PBDateTime.DefaultValue;
        c__st_rs_notify_ret local_st_rs_notify_out = (c__st_rs_notify_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__st_rs_notify_ret));
        // local_vl_st_event is filled in step by step below and handed to f_set_event_entry, while
        // local_st_rs_code is reused for two code-description lookups.
        c__st_event_ret local_vl_st_event = (c__st_event_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__st_event_ret));
        c__st_rs_code_ret local_st_rs_code = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__st_rs_code_ret));

        local_st_rs_notify_out = (c__st_rs_notify_ret)PBSystemFunctions.PBClone((PBPowerObject)a_param);

        // The request and action ids stay longs here; only one of them is converted to a decimal
        // event key, chosen later by s_class.
        local_s_request_id = local_st_rs_notify_out.s_request_id;
        local_s_action_id = local_st_rs_notify_out.s_action_id;
        local_s_officer_code = local_st_rs_notify_out.s_officer_code;
        local_s_officer_type = local_st_rs_notify_out.s_officer_type;
        local_s_log_type = local_st_rs_notify_out.s_log_type;
        local_s_comments = local_st_rs_notify_out.s_comments;
        local_s_auto_ind = local_st_rs_notify_out.s_auto_ind;
        local_s_class = local_st_rs_notify_out.s_class;
        local_s_sender_code = local_st_rs_notify_out.s_sender_code;

        // Today and Now are combined two ways: ldt_date is the day at midnight and ldt_time is the
        // full timestamp. At 14:05:30 on day D, escalate_date gets D 00:00:00 and escalate_time
        // gets D 14:05:30.
        local_l_date = PBSystemFunctions.Today();
        local_l_time = PBSystemFunctions.Now();
        local_ldt_date = PBSystemFunctions.DateTime((PBAny)local_l_date);
        local_ldt_time = PBSystemFunctions.DateTime(local_l_date, local_l_time);

        // Insert escalation row
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);

        // Auto-commit was turned off just above, so the insert's outcome can be committed or
        // rolled back explicitly.
        IntPtr local_insert_rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
        // The SQL is held as fragments with a value slot in each gap. The ten values fill the ten
        // gaps in column order, so adding a column means adding a separator and a value at the
        // same position.
        string[] local_insert_sql = new string[]
        {
            "insert INTO sr_escalate_log    (request_id,   action_id,   escalate_date,   escalate_time,   responsible_code,   officer_type,   log_type,   comments,   auto_ind,   sender_code)   VALUES (",
            ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ",
            ")"
        };
        IPBValue[] local_insert_values = new IPBValue[]
        {
            local_s_request_id, local_s_action_id, local_ldt_date, local_ldt_time, local_s_officer_code,
            local_s_officer_type, local_s_log_type, local_s_comments, local_s_auto_ind, local_s_sender_code
        };
        DBStatement local_insert_stmt = new DBStatement(local_insert_sql, local_insert_values);
        // The same ten values are passed again as arguments, and this array must keep the same
        // order as the one above.
        IPBValue[] local_insert_args = new IPBValue[]
        {
            local_s_request_id, local_s_action_id, local_ldt_date, local_ldt_time, local_s_officer_code,
            local_s_officer_type, local_s_log_type, local_s_comments, local_s_auto_ind, local_s_sender_code
        };
        PBSQL.Insert(local_insert_rtthis, local_insert_stmt, local_insert_args, c__traveller.GetCurrentApplication().sqlca);

        // The shared sqlca's SQLCode right after the insert picks the branch: 0 commits and goes
        // on, and any other value rolls back.
        local_l_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;

        if ((bool)(local_l_sqlcode == (PBLong)new PBInt(0)))
        {
            // Working fine, complete updates
            PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            // Auto-commit is restored right after the commit, so the select and lookups that
            // follow run in the default mode.
            c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);

            // Get form for task
            local_s_form = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("SYSTEMTYPE"), new PBString("S"));

            // The system type read from the ini settings (defaulting to "S") keys one
            // sr_site_setup row, and its columns fill the slots in select order: t_entity to type,
            // t_actn to agenda, t_officer to recipient.
            IPBValue[] local_select_into = new IPBValue[] { local_s_type, local_s_agenda, local_s_receipient };
            IntPtr local_select_rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
            string[] local_select_sql = new string[]
            {
                "select t_entity,t_actn,t_officer     from sr_site_setup    where system_code = ",
                " "
            };
            DBStatement local_select_base = new DBStatement(local_select_sql, new IPBValue[] { local_s_form });
            DBOutputVarInfo[] local_select_outputs = new DBOutputVarInfo[]
            {
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false)
            };
            DBStatement local_select_stmt = new DBStatement(local_select_base, local_select_outputs);
            IPBValue[] local_select_args = new IPBValue[] { local_s_form };
            PBDataType[] local_select_types = new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String };
            PBSQL.Select(local_select_rtthis, local_select_stmt, local_select_args, local_select_into, local_select_types, c__traveller.GetCurrentApplication().sqlca);
            // The results are taken back from the array slots, not from the locals that were used
            // to seed the array.
            local_s_type = (PBString)local_select_into[0];
            local_s_agenda = (PBString)local_select_into[1];
            local_s_receipient = (PBString)local_select_into[2];

            // Class "A" keys the event on the action id, and any other class, including an empty
            // one, keys it on the request id.
            if ((bool)(local_s_class == new PBString("A")))
            {
                local_vl_st_event.s_key_id.AssignFrom((PBDecimal)local_s_action_id);
            }
            else
            {
                local_vl_st_event.s_key_id.AssignFrom((PBDecimal)local_s_request_id);
            }

            local_vl_st_event.s_class = local_s_class;
            local_vl_st_event.s_type = new PBString("Notify");

            // Log Entry
            local_s_description = c__f_rs_get_notify_type.f_rs_get_notify_type(local_s_log_type, local_s_type, local_s_agenda);
            // The officer type is turned into a readable name using the agenda, and that name is
            // used in both description forms below.
            local_l_description = c__f_rs_get_notify_officer.f_rs_get_notify_officer(local_s_officer_type, local_s_agenda);

            // Log type "G" drops the notify-type text and starts with a fixed phrase. Other log
            // types keep it as a prefix, giving "<type> notify sent to <officer> <recipient>".
            if ((bool)(local_s_log_type == new PBString("G")))
            {
                local_s_description = new PBString("Notification sent to ") + local_l_description + new PBString(" ") + local_s_receipient;
            }
            else
            {
                local_s_description = local_s_description + new PBString(" notify sent to ") + local_l_description + new PBString(" ") + local_s_receipient;
            }

            // Code table 6 turns both the responsible officer code and the sender code into
            // descriptions. The same struct is reused, so s_code_no is set again before the second
            // lookup. The result reads "... <officer desc> by <sender desc>".
            local_st_rs_code.s_code_no = new PBInt(6);
            local_st_rs_code.s_key1 = local_s_officer_code;
            local_l_description = c__f_rs_get_code_desc.f_rs_get_code_desc(local_st_rs_code);
            local_s_description = local_s_description + new PBString(" ") + local_l_description + new PBString(" by ");

            local_st_rs_code.s_code_no = new PBInt(6);
            local_st_rs_code.s_key1 = local_s_sender_code;
            local_l_description = c__f_rs_get_code_desc.f_rs_get_code_desc(local_st_rs_code);
            local_s_description += local_l_description;

            // Autoescalate
            if ((bool)(local_s_auto_ind == new PBString("Y")))
            {
                // Only an auto indicator of exactly "Y" adds the suffix, so "<...> by <sender
                // desc> (Auto)".
                local_s_description += new PBString(" (Auto)");
            }

            // The event's officer is the responsible officer, not the sender.
            local_vl_st_event.s_desc = local_s_description;
            local_vl_st_event.s_officer = local_s_officer_code;

            c__f_set_event_entry.f_set_event_entry(local_vl_st_event);
        }
        else
        {
            // When the insert fails, it is rolled back, auto-commit is restored and no event is
            // written. The method returns nothing either way.
            PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
        }
    }

    public c__f_rs_write_notify_entry()
    {
    }
}
