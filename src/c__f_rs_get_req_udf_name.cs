/*
 * Resolves the display name of a user-defined field for one request by trying up to three database
 * lookups, each more specific than the last. The first query joins sr_req_udf to sr_serv_udf on
 * order number, field number and field type and matches a service-wide definition whose request
 * and function codes are both '*ALL*'. If that sets a nonzero SQLCode on the application's sqlca,
 * a service-and-request query runs. If that also fails, a service, request and function query
 * runs. Each query writes into the same local name, and the last value read back is returned.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;


    [PBGroupAttribute("f_rs_get_req_udf_name", PBGroupType.Function, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null)]
    public class c__f_rs_get_req_udf_name : PBFunction_Object
    {
        /// <summary>
        /// All seven arguments become bind values in the queries below. The result is the name from
        /// the first lookup level whose query succeeds.
        /// </summary>
        [PBFunctionAttribute("f_rs_get_req_udf_name", PBModifier.Public, PBFunctionType.PBStatic)]
        public static PBString f_rs_get_req_udf_name(PBLong a_request_id, PBString a_service, PBString a_request, PBString a_function, PBInt a_order_no, PBInt a_udf_no, PBString a_udf_type)
        {
            PBInt wLocalOrderNo = PBInt.DefaultValue;
            PBInt wLocalUdfNo = PBInt.DefaultValue;
            PBString wUdfName = PBString.DefaultValue;
            PBString wLocalService = PBString.DefaultValue;
            PBString wLocalRequest = PBString.DefaultValue;
            PBString wLocalFunction = PBString.DefaultValue;
            PBString wLocalUdfType = PBString.DefaultValue;
            PBLong wLocalRequestId = PBLong.DefaultValue;
            // The arguments are copied into locals, and the queries bind those locals rather than
            // the arguments themselves.
            wLocalService = a_service;
            wLocalRequest = a_request;
            wLocalFunction = a_function;
            wLocalRequestId = a_request_id;
            wLocalOrderNo = a_order_no;
            wLocalUdfNo = a_udf_no;
            wLocalUdfType = a_udf_type;
            /* FIND SERVICE LEVEL UDF NAME */
            IPBValue[] udf_name_values;
            // The output array starts out holding the current name. The select fills element 0
            // with the udf_name column, and that element is read back after the call.
            udf_name_values = new IPBValue[] {wUdfName};
            // The SQL is split into fragments with one bind value between each pair, so the
            // fragment count must stay one more than the value count. Here there are six fragments
            // and five values, in the order service, order number, field number, field type,
            // request id. The same value list is passed again as the input list, so the two must
            // be changed together.
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] {
                    "select distinct sr_serv_udf.udf_name " +
                    "    from sr_req_udf,sr_serv_udf " +
                    "   where sr_req_udf.order_no = sr_serv_udf.order_no and " +
                    "   sr_req_udf.udf_no = sr_serv_udf.udf_no and " +
                    "   sr_req_udf.udf_type = sr_serv_udf.udf_type and " +
                    "   sr_req_udf.udf_level = 'S' and " +
                    "   sr_serv_udf.service_code = ",
                    " and    sr_serv_udf.request_code = '*ALL*' and " +
                    "   sr_serv_udf.function_code = '*ALL*' and " +
                    "   sr_req_udf.order_no = ",
                    " and    sr_req_udf.udf_no = ",
                    " and    sr_req_udf.udf_type = ",
                    " and    sr_req_udf.request_id = ",
                    " "}, new IPBValue[] {wLocalService
                    ,wLocalOrderNo,wLocalUdfNo,wLocalUdfType
                    ,wLocalRequestId}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {wLocalService
                    ,wLocalOrderNo,wLocalUdfNo,wLocalUdfType
                    ,wLocalRequestId}, udf_name_values, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
            wUdfName = ((PBString)(udf_name_values[0]));
            // Any nonzero SQLCode moves on to the next level. A row found at service level
            // therefore wins even when a request-level or function-level definition also exists.
            if (c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0))
            {
                /* FIND SERVICE/REQUEST LEVEL UDF NAME */
                udf_name_values = new IPBValue[] {wUdfName};
                // Request level adds the request code between service and order number, giving
                // seven fragments and six values.
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] {
                        "select distinct sr_serv_udf.udf_name " +
                        "    from sr_req_udf,sr_serv_udf " +
                        "   where sr_req_udf.order_no = sr_serv_udf.order_no and " +
                        "   sr_req_udf.udf_no = sr_serv_udf.udf_no and " +
                        "   sr_req_udf.udf_type = sr_serv_udf.udf_type and " +
                        "   sr_req_udf.udf_level = 'R' and " +
                        "   sr_serv_udf.service_code = ",
                        " and    sr_serv_udf.request_code = ",
                        " and    sr_serv_udf.function_code = '*ALL*' and " +
                        "   sr_req_udf.order_no = ",
                        " and    sr_req_udf.udf_no = ",
                        " and    sr_req_udf.udf_type = ",
                        " and    sr_req_udf.request_id = ",
                        " "}, new IPBValue[] {wLocalService
                        ,wLocalRequest,wLocalOrderNo,wLocalUdfNo
                        ,wLocalUdfType,wLocalRequestId}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {wLocalService
                        ,wLocalRequest,wLocalOrderNo,wLocalUdfNo
                        ,wLocalUdfType,wLocalRequestId}, udf_name_values, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                wUdfName = ((PBString)(udf_name_values[0]));
                if (c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0))
                {
                    /* FIND SERVICE/REQUEST/FUNCTION LEVEL UDF NAME */
                    udf_name_values = new IPBValue[] {wUdfName};
                    // Function level binds all seven values across eight fragments: service,
                    // request, function, order number, field number, field type, request id.
                    PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[] {
                            "select distinct sr_serv_udf.udf_name " +
                            "    from sr_req_udf,sr_serv_udf " +
                            "   where sr_req_udf.order_no = sr_serv_udf.order_no and " +
                            "   sr_req_udf.udf_no = sr_serv_udf.udf_no and " +
                            "   sr_req_udf.udf_type = sr_serv_udf.udf_type and " +
                            "   sr_req_udf.udf_level = 'F' and " +
                            "   sr_serv_udf.service_code = ",
                            " and    sr_serv_udf.request_code = ",
                            " and    sr_serv_udf.function_code = ",
                            " and    sr_req_udf.order_no = ",
                            " and    sr_req_udf.udf_no = ",
                            " and    sr_req_udf.udf_type = ",
                            " and    sr_req_udf.request_id = ",
                            " "}, new IPBValue[] {wLocalService
                            ,wLocalRequest,wLocalFunction,wLocalOrderNo
                            ,wLocalUdfNo,wLocalUdfType,wLocalRequestId}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {wLocalService
                            ,wLocalRequest,wLocalFunction,wLocalOrderNo
                            ,wLocalUdfNo,wLocalUdfType,wLocalRequestId}, udf_name_values, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                    // SQLCode is not checked after this last query; whatever element 0 holds after
                    // the call is returned.
                    wUdfName = ((PBString)(udf_name_values[0]));
                }
            }
            return wUdfName;
        }
    }

