/*
 * Works out a count indicator for a service, a request and an optional function code, with "N" as
 * the default. When a function is given, its sr_request_fncts row is read first, and if that row's
 * override flag is "Y", its count_ind is the answer. Otherwise the count_ind of the
 * sr_request_types row for the service and request is used. A null or empty result is turned into
 * "N" at the end.
 */
using System;
using System.Data;
using System.Drawing.Imaging;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[Sybase.PowerBuilder.PBGroup("f_rs_chk_book_ind", PBGroupType.FunctionGroup, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null)]
public class c__f_rs_chk_book_ind : PBFunction_Object
{
    [Sybase.PowerBuilder.PBFunction("f_rs_chk_book_ind", PBModifier.Public, PBFunctionType.StaticFunction)]
    public static PBString f_rs_chk_book_ind(PBString a_service, PBString a_request, PBString a_function)
    {
        PBString ls_service = PBString.DefaultValue;
        PBString ls_request = PBString.DefaultValue;
        PBString ls_function = PBString.DefaultValue;
        PBString lsb_ind = PBString.DefaultValue;
        PBString lso_ind = PBString.DefaultValue;
        PBString ls_rtn = PBString.DefaultValue;
        IPBValue[] selectValues;
        IPBValue[] typeValues;
        ls_service = a_service;
        ls_request = a_request;
        ls_function = a_function;
        // A null or empty function skips the function lookup and sets the override flag to "N", so
        // only the request type is consulted.
        if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_function) | ls_function == (PBString)(new PBString(""))))
        {
            lsb_ind = (PBString)(new PBString("N"));
        }
        else
        {
            selectValues = new IPBValue[] { lsb_ind, lso_ind };
            // Both columns are read in one select, with the three codes bound in order. A null
            // override flag is then treated as "N", which falls back to the request type.
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select oride_ind,count_ind     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " " }, new IPBValue[] { ls_service, ls_request, ls_function }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { ls_service, ls_request, ls_function }, selectValues, (PBDataType[])new PBDataType[] { PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            lsb_ind = (PBString)(selectValues[0]);
            lso_ind = (PBString)(selectValues[1]);
            if ((bool)PBSystemFunctions.IsNull((PBAny)lsb_ind))
            {
                lsb_ind = (PBString)(new PBString("N"));
            }
        }

        // For example, oride_ind "Y" with count_ind "X" returns "X". With oride_ind "N", the
        // function's count_ind is ignored and the request type's value is read instead.
        if ((bool)(lsb_ind == (PBString)(new PBString("Y"))))
        {
            ls_rtn = (PBString)(lso_ind);
        }
        else
        {
            typeValues = new IPBValue[] { ls_rtn };
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select count_ind     from sr_request_types    where service_code = ", "    and request_code = ", " " }, new IPBValue[] { ls_service, ls_request }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_service, ls_request }, typeValues, (PBDataType[])new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            ls_rtn = (PBString)(typeValues[0]);
        }

        // Catches a null or empty count_ind from either source, including an overriding function
        // row that has no count_ind. After this step the result is never null or empty.
        if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_rtn) | ls_rtn == (PBString)(new PBString(""))))
        {
            ls_rtn = (PBString)(new PBString("N"));
        }

        return ls_rtn;
    }

    public c__f_rs_chk_book_ind()
    {
    }
}
