/*
 * For an action, works out which user-defined field rules apply and inserts one blank sr_act_udf
 * row for each rule that passes. It reads the action's request, assigned reason and outcome, then
 * the request's service, request and function codes. It reads sr_request_fncts to decide whether
 * function-level rules count. A cursor over active sr_serv_udf rules fills parallel arrays. A
 * second pass keeps the rules whose reason and outcome conditions match and inserts them,
 * committing each row separately.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

[PBGroup("f_rs_create_act_udfs", PBGroupType.Function, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl")]
public class c__f_rs_create_act_udfs : PBFunction_Object
{
    [PBFunction("f_rs_create_act_udfs", PBModifier.Public, PBFunctionType.GlobalFunction)]
    public static void f_rs_create_act_udfs(PBLong a_key_id)
    {
        PBLong ln_sqlcode = PBLong.DefaultValue;
        PBLong ln_count = PBLong.DefaultValue;
        PBLong ln_max_count = PBLong.DefaultValue;
        PBLong ln_udf_no = PBLong.DefaultValue;
        // lnb_udf_no, lnb_order_no, lsb_usage, lsb_act_reqd_code, lsb_act_comp_code and
        // lsb_act_level_ind run in parallel: index n of each holds the n-th stored sr_serv_udf
        // row.
        PBUnboundedLongArray lnb_udf_no = new PBUnboundedLongArray();
        PBLong ln_order_no = PBLong.DefaultValue;
        PBLong ln_key_id = PBLong.DefaultValue;
        PBLong ln_request_id = PBLong.DefaultValue;
        PBUnboundedLongArray lnb_order_no = new PBUnboundedLongArray();
        PBString ls_act_level_ind = PBString.DefaultValue;
        PBString ls_data_value = PBString.DefaultValue;
        PBString ls_usage = PBString.DefaultValue;
        PBUnboundedStringArray lsb_act_reqd_code = new PBUnboundedStringArray();
        PBUnboundedStringArray lsb_act_comp_code = new PBUnboundedStringArray();
        PBUnboundedStringArray lsb_usage = new PBUnboundedStringArray();
        PBUnboundedStringArray lsb_act_level_ind = new PBUnboundedStringArray();
        PBString ls_act_reqd_code = PBString.DefaultValue;
        PBString ls_act_comp_code = PBString.DefaultValue;
        PBString ls_udf_type = PBString.DefaultValue;
        PBString ls_service_code = PBString.DefaultValue;
        PBString ls_request_code = PBString.DefaultValue;
        PBString ls_function_code = PBString.DefaultValue;
        PBString ls_reason_assigned = PBString.DefaultValue;
        PBString ls_outcome_code = PBString.DefaultValue;
        PBString ls_oride_ind = PBString.DefaultValue;
        DBCursor c1 = null;
        IPBValue[] lo_values;

        // initialise key id
        ln_key_id = a_key_id;


        // initialise data value
        ls_data_value = new PBString("");
        // assign active status
        ls_act_level_ind = new PBString("Y");

        // a_key_id is used as the action_id; the reason assigned and outcome code read here are
        // later compared with each rule's conditions.
        lo_values = new IPBValue[]{ln_request_id, ls_reason_assigned, ls_outcome_code};
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select request_id,reason_assigned,outcome_code     from sr_assigned_to    where action_id = ", " "}, new IPBValue[]{ln_key_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{ln_key_id}, lo_values, new PBDataType[]{PBDataType.Long, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
        
        ln_request_id = (PBLong)lo_values[0];
        ls_reason_assigned = (PBString)lo_values[1];
        ls_outcome_code = (PBString)lo_values[2];
        ln_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;

        lo_values = new IPBValue[]{ls_service_code, ls_request_code, ls_function_code};
        // The request id from the previous select is the key here; the three codes it returns
        // decide which sr_serv_udf rules the cursor matches.
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select service_code,request_code,function_code     from sr_requests    where request_id = ", " "}, new IPBValue[]{ln_request_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{ln_request_id}, lo_values, new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
        
        ls_service_code = (PBString)lo_values[0];
        ls_request_code = (PBString)lo_values[1];
        ls_function_code = (PBString)lo_values[2];
        ln_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;

        // A null or empty function code skips the override lookup and counts as override 'N'.
        if((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_function_code) | ls_function_code == new PBString("")))
        {
            ls_function_code = new PBString("");
            ls_oride_ind = new PBString("N");
        }
        else
        {
            lo_values = new IPBValue[]{ls_oride_ind};
            // Reads the override flag for this exact service, request and function; a null or
            // empty result is treated as 'N' just below.
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select oride_ind     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " "}, new IPBValue[]{ls_service_code, ls_request_code, ls_function_code}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{ls_service_code, ls_request_code, ls_function_code}, lo_values, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
            ls_oride_ind = (PBString)lo_values[0];
            ln_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;

            if((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_oride_ind) | ls_oride_ind == new PBString("")))
            {
                ls_oride_ind = new PBString("N");
            }
        }

        // With override 'N' the function code is blanked, so the cursor's function_code condition
        // matches '*ALL*' rows or rows whose code equals the blank value, and function-specific
        // rules are left out.
        if((bool)(ls_oride_ind == new PBString("N")))
        {
            ls_function_code = new PBString("");
        }
        // Initialise count
        ln_count = (PBLong)new PBInt(0);

        // create the cursor
        c1 = new DBCursor("__DBVARPrefix_c1", new string[]{"   select udf_no,act_reqd_code,act_comp_code,order_no,udf_type,service_code,request_code,function_code    from sr_serv_udf    where service_code = ", "    and (request_code = ", " or request_code = '*ALL*')   and (function_code = ", " or function_code = '*ALL*')   and act_level_ind = ", "    and active_ind = ", " "}, new IPBValue[]{ls_service_code, ls_request_code, ls_function_code, ls_act_level_ind, ls_act_level_ind}, c__traveller.GetCurrentApplication().sqlca);
        // At open, ls_act_level_ind is still 'Y', so it filters both act_level_ind and active_ind.
        // Request and function codes must match exactly or be '*ALL*'.
        PBSQL.Open(PBSession.CurrentSession.rtthis, c1);
        // Execute SQL
        
        ln_sqlcode = (PBLong)new PBInt(0);
        // Loops until a fetch leaves SQLCode nonzero, which is 100 once rows run out or negative
        // on error; only rows fetched with 0 are stored.
        while ((bool)(ln_sqlcode == (PBLong)new PBInt(0)))
        {
            lo_values = new IPBValue[]{ln_udf_no, ls_act_reqd_code, ls_act_comp_code, ln_order_no, ls_udf_type, ls_service_code, ls_request_code, ls_function_code};
            // The fetch overwrites ls_service_code, ls_request_code and ls_function_code with the
            // row's own values, and the level derivation below reads those values.
            PBSQL.Fetch(PBSession.CurrentSession.rtthis, c1, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, lo_values);
            
            ln_udf_no = (PBLong)lo_values[0];
            ls_act_reqd_code = (PBString)lo_values[1];
            ls_act_comp_code = (PBString)lo_values[2];
            ln_order_no = (PBLong)lo_values[3];
            ls_udf_type = (PBString)lo_values[4];
            ls_service_code = (PBString)lo_values[5];
            ls_request_code = (PBString)lo_values[6];
            ls_function_code = (PBString)lo_values[7];
            ln_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;

            if((bool)(ln_sqlcode == (PBLong)new PBInt(0)))
            {
                // ln_count is 1-based, and extending every array to ln_count keeps the six arrays
                // aligned on the same row.
                ln_count = ln_count + (PBLong)new PBInt(1);
                ((PBArray)lnb_udf_no)[((PBUnboundedArray)lnb_udf_no).Extend((int)ln_count)] = ln_udf_no;
                ((PBArray)lnb_order_no)[((PBUnboundedArray)lnb_order_no).Extend((int)ln_count)] = ln_order_no;
                ((PBArray)lsb_usage)[((PBUnboundedArray)lsb_usage).Extend((int)ln_count)] = ls_udf_type;

                // Null conditions are stored as "" so the later test treats them as no condition.
                if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_act_reqd_code))
                {
                    ls_act_reqd_code = new PBString("");
                }
                ((PBArray)lsb_act_reqd_code)[((PBUnboundedArray)lsb_act_reqd_code).Extend((int)ln_count)] = ls_act_reqd_code;
                if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_act_comp_code))
                {
                    ls_act_comp_code = new PBString("");
                }
                ((PBArray)lsb_act_comp_code)[((PBUnboundedArray)lsb_act_comp_code).Extend((int)ln_count)] = ls_act_comp_code;
                // Example: request '*ALL*' and function '*ALL*' gives 'S'; request 'X' with
                // function '*ALL*' gives 'R'; any specific function, even with request '*ALL*',
                // gives 'F'.
                if((bool)(ls_request_code == new PBString("*ALL*") & ls_function_code == new PBString("*ALL*")))
                {
                    ls_act_level_ind = new PBString("S");
                }
                else if((bool)(ls_function_code == new PBString("*ALL*")))
                {
                    ls_act_level_ind = new PBString("R");
                }
                else
                {
                    ls_act_level_ind = new PBString("F");
                }
                ((PBArray)lsb_act_level_ind)[((PBUnboundedArray)lsb_act_level_ind).Extend((int)ln_count)] = ls_act_level_ind;
            }
        }
        // All rows are buffered and the cursor closed before any insert runs.
        PBSQL.Close(PBSession.CurrentSession.rtthis, c1);

        // Find how many values are stored
        ln_max_count = Sybase.PowerBuilder.PBSystemFunctions.UpperBound(lnb_udf_no);
        // No matching rules means nothing is inserted.
        if((bool)(ln_max_count < (PBLong)new PBInt(1)))
        {
            return;
        }
        ln_count = (PBLong)new PBInt(0);

        // Loop round adding udfs
        while((bool)(ln_count < ln_max_count))
        {
            ln_count = ln_count + (PBLong)new PBInt(1);

            // Reads back row ln_count from each parallel array.
            ln_udf_no = (PBLong)((PBArray)lnb_udf_no)[ln_count];
            ln_order_no = (PBLong)((PBArray)lnb_order_no)[ln_count];
            ls_usage = (PBString)((PBArray)lsb_usage)[ln_count];
            ls_act_reqd_code = (PBString)((PBArray)lsb_act_reqd_code)[ln_count];
            ls_act_comp_code = (PBString)((PBArray)lsb_act_comp_code)[ln_count];

            // The test groups as (A || B) && C. A: the reason condition is empty. B: the reason
            // condition equals the assigned reason. C: the outcome condition is empty or equals
            // the outcome. An empty reason condition therefore still requires the outcome
            // condition to pass.
            if((!(bool)(ls_act_reqd_code != new PBString("")) || !(bool)(ls_act_reqd_code != ls_reason_assigned)) && (!(bool)(ls_act_comp_code != new PBString("")) || !(bool)(ls_act_comp_code != ls_outcome_code)))
            {
                // The level stored is the one derived for this rule row, not the 'Y' used to
                // filter the cursor.
                ls_act_level_ind = (PBString)((PBArray)lsb_act_level_ind)[ln_count];
                // AutoCommit is switched off so the insert is committed explicitly, one row at a
                // time, and then switched back on.
                c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
                lo_values = new IPBValue[]{ln_key_id, ln_order_no, ln_udf_no, ls_usage, ls_data_value, ls_act_level_ind};
                PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[]{"insert INTO sr_act_udf    (action_id,   order_no,   udf_no,   udf_type,   data_value,   act_level_ind)   VALUES (", ",   ", ",   ", ",   ", ",   ", ",   ", ")"}, lo_values), lo_values, c__traveller.GetCurrentApplication().sqlca);
                PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                // This SQLCode reflects the commit, not the insert.
                ln_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;

                c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
            }
        }
    }

}
