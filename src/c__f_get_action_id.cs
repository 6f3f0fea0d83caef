/// <summary>
/// Hands out sequential ids from the next_action_id counter in sr_parameters, using the
/// application's shared sqlca transaction. It locks the counter, reads it, returns the value read
/// and writes that value plus one. A single commit ends the work and releases the lock, and only
/// then is AutoCommit switched back on. A missing counter or one below 1 is treated as 1, so the
/// first id handed out is never below 1.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("f_get_action_id", (Sybase.PowerBuilder.PBGroupType)5, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", (string)null)]
public class c__f_get_action_id : Sybase.PowerBuilder.PBFunction_Object {
    [Sybase.PowerBuilder.PBFunctionAttribute("f_get_action_id", Sybase.PowerBuilder.PBModifier.None, (Sybase.PowerBuilder.PBFunctionType)4)]
    public static Sybase.PowerBuilder.PBLong f_get_action_id() {
        Sybase.PowerBuilder.PBLong ll_action_id = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_next_id = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.IPBValue[] select_outputs = new Sybase.PowerBuilder.IPBValue[1];
        select_outputs[0] = ll_next_id;
        // AutoCommit is turned off so the lock, the read and the update are committed explicitly below. It is
        // then turned back on for other users of the shared transaction object.
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new Sybase.PowerBuilder.PBBoolean(false);
        // Rewriting the counter with its own value holds a write lock on it until the commit, so
        // concurrent calls read it one at a time.
        string[] lock_sql = new string[1];
        // The statement has no WHERE clause, so it touches every row of sr_parameters.
        lock_sql[0] = "update sr_parameters    SET next_action_id = next_action_id ";
        Sybase.PowerBuilder.DB.DBStatement lock_statement = new Sybase.PowerBuilder.DB.DBStatement(lock_sql, (Sybase.PowerBuilder.IPBValue[])null);
        Sybase.PowerBuilder.DB.PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lock_statement, (Sybase.PowerBuilder.IPBValue[])null, c__traveller.GetCurrentApplication().sqlca);
        System.IntPtr select_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
        string[] select_sql = new string[1];
        select_sql[0] = "select next_action_id     from sr_parameters ";
        Sybase.PowerBuilder.DB.DBStatement select_base = new Sybase.PowerBuilder.DB.DBStatement(select_sql, (Sybase.PowerBuilder.IPBValue[])null);
        Sybase.PowerBuilder.DB.DBOutputVarInfo[] output_info = new Sybase.PowerBuilder.DB.DBOutputVarInfo[1];
        output_info[0] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        Sybase.PowerBuilder.DB.DBStatement select_statement = new Sybase.PowerBuilder.DB.DBStatement(select_base, output_info);
        Sybase.PowerBuilder.IPBValue[] select_targets = select_outputs;
        Sybase.PowerBuilder.PBDataType[] output_types = new Sybase.PowerBuilder.PBDataType[1];
        output_types[0] = Sybase.PowerBuilder.PBDataType.Long;
        Sybase.PowerBuilder.DB.PBSQL.Select(select_handle, select_statement, (Sybase.PowerBuilder.IPBValue[])null, select_targets, output_types, c__traveller.GetCurrentApplication().sqlca);
        ll_next_id = (Sybase.PowerBuilder.PBLong)(object)select_outputs[0];
        // A null or non-positive counter is reset: a stored 0 makes this call return 1 and write
        // 2.
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ll_next_id) | ll_next_id < (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1))) {
            ll_next_id = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
        }
        ll_action_id = ll_next_id;
        // Example: a stored 57 is returned as the action id, and 58 is written back for the next
        // caller.
        ll_next_id += (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
        System.IntPtr update_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
        string[] update_sql = new string[2];
        // The two SQL pieces surround one bound parameter, so the statement becomes "SET
        // next_action_id = " followed by the new counter value.
        update_sql[0] = "update sr_parameters    SET next_action_id = ";
        update_sql[1] = " ";
        string[] update_parts = update_sql;
        Sybase.PowerBuilder.IPBValue[] update_params = new Sybase.PowerBuilder.IPBValue[1];
        update_params[0] = ll_next_id;
        Sybase.PowerBuilder.DB.DBStatement update_statement = new Sybase.PowerBuilder.DB.DBStatement(update_parts, update_params);
        Sybase.PowerBuilder.IPBValue[] update_values = new Sybase.PowerBuilder.IPBValue[1];
        update_values[0] = ll_next_id;
        // The read and the update are separate statements; the lock taken before the read keeps two
        // concurrent calls from receiving the same id.
        Sybase.PowerBuilder.DB.PBSQL.Update(update_handle, update_statement, update_values, c__traveller.GetCurrentApplication().sqlca);
        // The commit makes the new counter visible and releases the lock taken by the first
        // update.
        Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new Sybase.PowerBuilder.PBBoolean(true);
        return ll_action_id;
    }
    public c__f_get_action_id() {
    }
}
