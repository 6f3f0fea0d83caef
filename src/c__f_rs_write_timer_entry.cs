/*
 * Inserts one row into sr_timer_tasks from its six arguments through the application's shared
 * sqlca. It commits when the SQLCode is 0 and rolls back otherwise, then returns the SQLCode.
 * Auto-commit is switched off for the insert and set back to true on both paths.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

[PBGroupAttribute("f_rs_write_timer_entry", (PBGroupType)5, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
public class c__f_rs_write_timer_entry : PBFunction_Object
{
    [PBFunctionAttribute("f_rs_write_timer_entry", PBModifier.None, (PBFunctionType)4)]
    public static PBLong f_rs_write_timer_entry(ref PBDateTime a_dt_date, PBDateTime a_dt_time, PBLong a_req_id, PBLong a_act_id, PBString a_type, PBString a_course_code)
    {
        PBLong local_l_sqlcode = PBLong.DefaultValue;

        // Insert timer_tasks row
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);

        IntPtr local_rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
        // The SQL is split into fragments around six value slots, and both value arrays below must
        // follow this column order.
        string[] local_insert_sql = new string[]
        {
            "insert INTO sr_timer_tasks    (timer_date,   timer_time,   request_id,   action_id,   process_type,   course_code)   VALUES (",
            ",   ", ",   ", ",   ", ",   ", ",   ",
            ")"
        };
        IPBValue[] local_insert_values = new IPBValue[] { a_dt_date, a_dt_time, a_req_id, a_act_id, a_type, a_course_code };
        DBStatement local_insert_stmt = new DBStatement(local_insert_sql, local_insert_values);
        IPBValue[] local_insert_args = new IPBValue[] { a_dt_date, a_dt_time, a_req_id, a_act_id, a_type, a_course_code };
        PBSQL.Insert(local_rtthis, local_insert_stmt, local_insert_args, c__traveller.GetCurrentApplication().sqlca);

        local_l_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;

        if ((bool)(local_l_sqlcode == new PBLong(0)))
        {
            // Working fine, complete updates
            PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);

            // After a commit, the commit's own SQLCode is returned, so a failed commit is reported
            // even when the insert worked. After a rollback, the insert's code is returned. A
            // result of 0 therefore means both steps succeeded.
            local_l_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        }
        else
        {
            PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }

        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);

        return local_l_sqlcode;
    }

    public c__f_rs_write_timer_entry()
    {
    }
}
