/*
 * Looks up the name for a street-type code in the sr_street_type table through the application's
 * sqlca transaction and returns it trimmed. When the select does not end with SQLCode 0, the code
 * itself is returned instead, so callers always get a displayable string.
 */
#region Imports

using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

#endregion

[PBGroupAttribute("f_rs_get_str_type", PBGroupType.Function, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null)]
public class c__f_rs_get_str_type : PBFunction_Object
{

    // Function definitions

    [PBFunctionAttribute("f_rs_get_str_type", PBModifier.None, PBFunctionType.Global)]
    public static PBString f_rs_get_str_type( PBString a_type)
    {
        PBLong ll_rc = PBLong.DefaultValue;
        PBString ls_type_code = PBString.DefaultValue;
        PBString rs_ret_type = PBString.DefaultValue;
        PBString ls_type_name = PBString.DefaultValue;
        rs_ret_type = new PBString("");
        ls_type_code = a_type;
        // A null code becomes the empty string before the query is built, so a null input is
        // looked up as "" and, if no row matches, comes back as "".
        if (((bool) (PBSystemFunctions.IsNull((PBAny) (ls_type_code)))))
        {
            ls_type_code = new PBString("");
        }
        IPBValue[] __pbsql_args_0 = new IPBValue[] {ls_type_name};
        IntPtr __pbsql_rtthis_0 = PBSession.CurrentSession.rtthis;
        DBStatement __pbsql_stat_0 = new DBStatement(new string[]{"select type_name " +
        "    from sr_street_type " +
        "   WHERE type_code = ",
        " "}, new IPBValue[]{ls_type_code});
        __pbsql_stat_0 = new DBStatement(__pbsql_stat_0, new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
        IPBValue[] __pbsql_ins_0 = new IPBValue[]{ls_type_code};
        // The output array is the same array created with ls_type_name, so the fetched column is
        // read back from slot 0 after the select rather than from the local variable.
        IPBValue[] __pbsql_outs_0 = __pbsql_args_0;
        PBDataType[] __pbsql_types_0 = new PBDataType[]{PBDataType.PBString};
        PBSQL.Select(__pbsql_rtthis_0, 
                     __pbsql_stat_0, __pbsql_ins_0, 
                     __pbsql_outs_0, __pbsql_types_0, 
                     c__traveller.GetCurrentApplication().sqlca);
        ls_type_name = (PBString) __pbsql_args_0[0];
        ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // SQLCode 0 means a row was fetched. Any other value, such as not found or a database
        // error, takes the fallback branch. For example, a stored name "Street  " is returned as
        // "Street".
        if (((bool) (ll_rc == new PBLong(0))))
        {
            rs_ret_type = PBSystemFunctions.Trim(ls_type_name);
        }
        else
        {
            // The fallback returns the possibly blanked input code, so an unknown code is shown as
            // entered.
            rs_ret_type = ls_type_code;
        }
        return rs_ret_type;
    }

    // User-defined constructor
    public c__f_rs_get_str_type() {}
}
