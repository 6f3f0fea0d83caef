/*
 * Builds plain-text email sections that describe a service request, using queries run through the
 * application's sqlca transaction. The four-argument overload collects user-defined field
 * definitions at service, request and function level, fetches each field's stored value for the
 * request, and then appends the field responses recorded against each action assigned to the
 * request. The two-argument overload gathers the action, name and address ids linked to the
 * request, passes them with marker flags to a DataStore retrieve, and formats one entry per
 * returned event row. Every cursor loop relies on sqlca.SQLCode: it keeps fetching while the code
 * is 0 and stops at the first other value.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

/// <summary>
/// Registers the class as the holder of the global function f_rs_build_email_event, which has two
/// overloads that share nothing but the transaction object.
/// </summary>
[PBGroupAttribute("f_rs_build_email_event", PBGroupType.Function, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null)]
public class c__f_rs_build_email_event : PBFunction_Object
{
    /// <summary>
    /// Returns a "UDF Details" block: a heading followed by one CRLF-prefixed line for each defined
    /// field that has a value on the request, then one line for each action-level response. It
    /// works in two phases that reuse the same parallel arrays, and the arrays are cleared between
    /// the phases.
    /// </summary>
    [PBFunctionAttribute("f_rs_build_email_event", PBModifier.Public, PBFunctionType.GlobalFunction)]
    public static PBString f_rs_build_email_event(PBLong a_request_id, PBString a_service, PBString a_request,
        PBString a_function)
    {
        PBLong iRequest_Id = PBLong.DefaultValue;

        // Holds SQLCode after each fetch. The cursor loops run while it is 0, so it must be reset
        // to 0 before each loop starts.
        PBLong res = PBLong.DefaultValue;

        // iCount is only a loop index in this overload. The differently cased ICount below counts
        // the rows stored in the parallel arrays, and the two must not be mixed up.
        PBLong iCount = PBLong.DefaultValue;

        // Shared counter for all three definition cursors. It is not reset between them, so
        // request-level and function-level rows are appended after the service-level rows.
        PBLong ICount = PBLong.DefaultValue;

        PBLong iAction_Id = PBLong.DefaultValue;

        // Holds action ids assigned to the request in the order the cursor returns them. The
        // second phase walks it to query responses for each action.
        PBUnboundedLongArray iPNAction_Id = new PBUnboundedLongArray();

        // Stays empty. It is assigned over the integer and long arrays to clear them before the
        // second phase.
        PBUnboundedLongArray iPNEmpty = new PBUnboundedLongArray();

        // Filled only in the second phase, at the same index as the response it belongs to, so
        // that each output line can name its action.
        PBUnboundedLongArray iPNUDF_Action_Id = new PBUnboundedLongArray();

        PBInt iUDF_No = PBInt.DefaultValue;

        // The arrays declared from here to sPNUDF_Data_Value are parallel: index k in each
        // describes the same field. They are indexed from 1 up to ICount.
        PBUnboundedIntArray iPNUDF_No_Client = new PBUnboundedIntArray();

        PBUnboundedIntArray iPNOrder_No_Client = new PBUnboundedIntArray();

        PBInt iOrder_No = PBInt.DefaultValue;

        PBString sServiceCode = PBString.DefaultValue;

        PBString sRequestCode = PBString.DefaultValue;

        PBString sFunctionCode = PBString.DefaultValue;

        PBString sUDF_Name = PBString.DefaultValue;

        PBString sUDF_Type = PBString.DefaultValue;

        PBUnboundedStringArray sPNUDF_Type = new PBUnboundedStringArray();

        // Holds the level letter of each row: "S", "R" or "F" in the first phase, or the stored
        // level from the action table in the second. The value selects which definition query
        // names the field.
        PBUnboundedStringArray sPNUDF_Level = new PBUnboundedStringArray();

        PBUnboundedStringArray sPNUDF_Name = new PBUnboundedStringArray();

        PBUnboundedStringArray sPNUDF_Data_Value = new PBUnboundedStringArray();

        PBString sUDF_Level = PBString.DefaultValue;

        PBString sUDF_Data_Value = PBString.DefaultValue;

        // Accumulates the returned text. Each field line is prefixed with CRLF, so the text never
        // ends in a line break.
        PBString sEmailVariables = PBString.DefaultValue;

        PBString CRLF = new PBString("\r\n");

        PBString sHeadingBorder = new PBString("=================================================================");

        DBCursor cc8_UDF_select;

        DBCursor cc9_UDF_select;

        DBCursor cc7_UDF_select;

        // An empty string array, used like iPNEmpty to clear the string arrays.
        PBUnboundedStringArray sPNEmpty = new PBUnboundedStringArray();

        DBCursor cc10_UDF_action;

        DBCursor cc11_UDF_response;

        IPBValue[] fetchValues;

        IPBValue[] selectValues;

        // f_rs_build_email_event
        //
        // Parameters
        // ==========
        // a_request_id 			long
        //
        // Returns - Text with the UDFs 

        sServiceCode = a_service;
        sRequestCode = a_request;
        sFunctionCode = a_function;
        iRequest_Id = a_request_id;
        // Service-wide definitions are rows whose request and function codes are both '*ALL*'. The
        // query keeps only active, non-action-level rows, excludes types C and E, and orders by
        // order_no, so the output follows that order within each level.
        cc8_UDF_select =
            new DBCursor("__DBVARPrefix_c7",
                new string[]
                {
                    "   select udf_no,order_no,udf_name,udf_type    from sr_serv_udf    where service_code = ",
                    "    and request_code = '*ALL*'    and function_code = '*ALL*'    and active_ind = 'Y'    and act_level_ind = 'N'    and udf_type not in ('C','E')   order by order_no asc "
                },
                new IPBValue[] { sServiceCode }, c__traveller.GetCurrentApplication().sqlca);
        // The cursor must be opened before the fetch loop and closed after it. A new cursor of the
        // same shape is built for each level.
        PBSQL.Open(PBSession.CurrentSession.rtthis, cc8_UDF_select);
        // Priming res to 0 makes the loop run at least once. The loop ends on the first non-zero
        // SQLCode, whether that means no more rows or an error.
        res = (PBLong)(int)0;
        while ((bool)(res == (PBLong)(int)0))
        {
            // The fetch writes its results into this array, so it is rebuilt from the current
            // variables on each pass and read back right after.
            fetchValues = new IPBValue[] { iUDF_No, iOrder_No, sUDF_Name, sUDF_Type };
            PBSQL.Fetch(
                PBSession.CurrentSession.rtthis, cc8_UDF_select, new DBStatement(new DBOutputVarInfo[]
                {
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false)
                }, DBFetchDirection.Next),
                new PBDataType[]
                    { PBDataType.Int, PBDataType.Int, PBDataType.String, PBDataType.String }, fetchValues);
            // The variables are copied from the array even when the fetch found no row. They are
            // stored only under the SQLCode check below.
            iUDF_No = (PBInt)fetchValues[0];
            iOrder_No = (PBInt)fetchValues[1];
            sUDF_Name = (PBString)fetchValues[2];
            sUDF_Type = (PBString)fetchValues[3];
            res = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if ((bool)(res == (PBLong)(int)0))
            {
                // ICount is incremented before it is used, so the arrays start at index 1. Writing
                // every array at the same index keeps them aligned.
                ICount++;
                iPNUDF_No_Client[iPNUDF_No_Client.Extend((int)ICount)] = iUDF_No;
                iPNOrder_No_Client[iPNOrder_No_Client.Extend((int)ICount)] = iOrder_No;
                sPNUDF_Type[sPNUDF_Type.Extend((int)ICount)] = sUDF_Type;
                // "S" is later sent as udf_level when the stored value is looked up in sr_req_udf.
                sPNUDF_Level[sPNUDF_Level.Extend((int)ICount)] = new PBString("S");
                // A colon is added to the name here, so the output line reads as the name, a colon
                // and the value, with no space between them.
                sPNUDF_Name[sPNUDF_Name.Extend((int)ICount)] = sUDF_Name + new PBString(":");
                // An empty value marks a row whose value has not been looked up yet. The lookup
                // loop below checks for exactly that.
                sPNUDF_Data_Value[sPNUDF_Data_Value.Extend((int)ICount)] = new PBString("");
            }
        }

        PBSQL.Close(PBSession.CurrentSession.rtthis, cc8_UDF_select);
        // Definitions specific to the request type match on request_code while keeping
        // function_code '*ALL*'. Their rows are tagged "R".
        cc9_UDF_select =
            new DBCursor("__DBVARPrefix_c8",
                new string[]
                {
                    "   select udf_no,order_no,udf_name,udf_type    from sr_serv_udf    where service_code = ",
                    "    and request_code = ", "    and function_code = '*ALL*'    and active_ind = 'Y'    and act_level_ind = 'N'    and udf_type not in ('C','E')   order by order_no asc "
                }, new IPBValue[] { sServiceCode, sRequestCode },
                c__traveller.GetCurrentApplication().sqlca);
        PBSQL.Open(PBSession.CurrentSession.rtthis, cc9_UDF_select);
        res = (PBLong)(int)0;
        while ((bool)(res == (PBLong)(int)0))
        {
            fetchValues = new IPBValue[] { iUDF_No, iOrder_No, sUDF_Name, sUDF_Type };
            PBSQL.Fetch(
                PBSession.CurrentSession.rtthis, cc9_UDF_select, new DBStatement(new DBOutputVarInfo[]
                {
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false)
                }, DBFetchDirection.Next),
                new PBDataType[]
                    { PBDataType.Int, PBDataType.Int, PBDataType.String, PBDataType.String }, fetchValues);
            iUDF_No = (PBInt)fetchValues[0];
            iOrder_No = (PBInt)fetchValues[1];
            sUDF_Name = (PBString)fetchValues[2];
            sUDF_Type = (PBString)fetchValues[3];
            res = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if ((bool)(res == (PBLong)(int)0))
            {
                ICount++;
                iPNUDF_No_Client[iPNUDF_No_Client.Extend((int)ICount)] = iUDF_No;
                iPNOrder_No_Client[iPNOrder_No_Client.Extend((int)ICount)] = iOrder_No;
                sPNUDF_Type[sPNUDF_Type.Extend((int)ICount)] = sUDF_Type;
                sPNUDF_Level[sPNUDF_Level.Extend((int)ICount)] = new PBString("R");
                sPNUDF_Name[sPNUDF_Name.Extend((int)ICount)] = sUDF_Name + new PBString(":");
                sPNUDF_Data_Value[sPNUDF_Data_Value.Extend((int)ICount)] = new PBString("");
            }
        }

        PBSQL.Close(PBSession.CurrentSession.rtthis, cc9_UDF_select);
        // Definitions specific to the function match on all three codes. Their rows are tagged
        // "F".
        cc7_UDF_select =
            new DBCursor("__DBVARPrefix_c9",
                new string[]
                {
                    "   select udf_no,order_no,udf_name,udf_type    from sr_serv_udf    where service_code = ",
                    "    and request_code = ", "    and function_code = ",
                    "    and active_ind = 'Y'    and act_level_ind = 'N'    and udf_type not in ('C','E')   order by order_no asc "
                }, new IPBValue[] { sServiceCode, sRequestCode, sFunctionCode },
                c__traveller.GetCurrentApplication().sqlca);
        PBSQL.Open(PBSession.CurrentSession.rtthis, cc7_UDF_select);
        res = (PBLong)(int)0;
        while ((bool)(res == (PBLong)(int)0))
        {
            fetchValues = new IPBValue[] { iUDF_No, iOrder_No, sUDF_Name, sUDF_Type };
            PBSQL.Fetch(
                PBSession.CurrentSession.rtthis, cc7_UDF_select, new DBStatement(new DBOutputVarInfo[]
                {
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false)
                }, DBFetchDirection.Next),
                new PBDataType[]
                    { PBDataType.Int, PBDataType.Int, PBDataType.String, PBDataType.String }, fetchValues);
            iUDF_No = (PBInt)fetchValues[0];
            iOrder_No = (PBInt)fetchValues[1];
            sUDF_Name = (PBString)fetchValues[2];
            sUDF_Type = (PBString)fetchValues[3];
            res = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if ((bool)(res == (PBLong)(int)0))
            {
                ICount++;
                iPNUDF_No_Client[iPNUDF_No_Client.Extend((int)ICount)] = iUDF_No;
                iPNOrder_No_Client[iPNOrder_No_Client.Extend((int)ICount)] = iOrder_No;
                sPNUDF_Type[sPNUDF_Type.Extend((int)ICount)] = sUDF_Type;
                sPNUDF_Level[sPNUDF_Level.Extend((int)ICount)] = new PBString("F");
                sPNUDF_Name[sPNUDF_Name.Extend((int)ICount)] = sUDF_Name + new PBString(":");
                sPNUDF_Data_Value[sPNUDF_Data_Value.Extend((int)ICount)] = new PBString("");
            }
        }

        PBSQL.Close(PBSession.CurrentSession.rtthis, cc7_UDF_select);
        // Walks every definition collected from the three levels, from 1 to ICount.
        for (iCount = (PBLong)(int)1; (bool)(iCount <= ICount); iCount += (PBLong)(int)1)
        {
            if ((bool)((PBString)sPNUDF_Data_Value[iCount] == new PBString("")))
            {
                selectValues = new IPBValue[] { sUDF_Data_Value };
                // A singleton select of the value the request holds for this field. It matches on
                // request id, order number, field number, level letter and type, so the same field
                // number at two levels yields two separate values.
                PBSQL.Select(PBSession.CurrentSession.rtthis,
                    new DBStatement(new DBStatement(
                            new string[]
                            {
                                "select data_value     from sr_req_udf    where request_id = ",
                                " and    order_no = ", " and    udf_no = ", " and    udf_level = ",
                                " and    udf_type = ", " "
                            }, new IPBValue[]
                            {
                                iRequest_Id, (PBInt)iPNOrder_No_Client[iCount], (PBInt)iPNUDF_No_Client[iCount],
                                (PBString)sPNUDF_Level[iCount], (PBString)sPNUDF_Type[iCount]
                            }), new DBOutputVarInfo[]
                        {
                            new DBOutputVarInfo(false)
                        }), new IPBValue[]
                    {
                        iRequest_Id, (PBInt)iPNOrder_No_Client[iCount], (PBInt)iPNUDF_No_Client[iCount],
                        (PBString)sPNUDF_Level[iCount], (PBString)sPNUDF_Type[iCount]
                    }, selectValues,
                    new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                sUDF_Data_Value = (PBString)selectValues[0];
                // The value is stored only when the select succeeds. If no row exists, the entry
                // stays empty and the field is left out of the text.
                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(int)0))
                {
                    // A null column is turned into an empty string, so it counts as "no value" in
                    // the output filter.
                    if ((bool)PBSystemFunctions.IsNull((PBAny)sUDF_Data_Value))
                    {
                        sUDF_Data_Value = new PBString("");
                    }

                    sPNUDF_Data_Value[sPNUDF_Data_Value.Extend((int)iCount)] = sUDF_Data_Value;
                }
            }
        }

        // Adds the heading as border, title and border lines. No CRLF follows the last border
        // because every entry brings its own.
        sEmailVariables += sHeadingBorder + CRLF + new PBString("UDF Details") + CRLF + sHeadingBorder;
        // Iterates up to the upper bound of the value array, which holds one entry for each
        // definition collected above.
        for (iCount = (PBLong)(int)1; (bool)(iCount <= PBSystemFunctions.UpperBound((PBAny)(PBArray)sPNUDF_Data_Value)); iCount += (PBLong)(int)1)
        {
            sUDF_Data_Value = (PBString)sPNUDF_Data_Value[iCount];
            sUDF_Name = (PBString)sPNUDF_Name[iCount];
            if ((bool)PBSystemFunctions.IsNull((PBAny)sUDF_Data_Value))
            {
                sUDF_Data_Value = new PBString("");
            }

            if ((bool)PBSystemFunctions.IsNull((PBAny)sUDF_Name))
            {
                sUDF_Name = new PBString("");
            }

            // A line is added only when both name and value are non-empty. For example, name
            // "Priority:" and value "High" append CRLF followed by "Priority:High".
            if ((bool)(sUDF_Name != new PBString("") & sUDF_Data_Value != new PBString("")))
            {
                sEmailVariables += CRLF + sUDF_Name + sUDF_Data_Value;
            }
        }

        // Resets iCount, which now counts the action ids stored below.
        iCount = (PBLong)(int)0;
        // Reads every sr_assigned_to row for the request. The query has no distinct, so ids are
        // kept as many times as rows return them.
        cc10_UDF_action =
            new DBCursor("__DBVARPrefix_c10",
                new string[]
                {
                    "   select action_id from sr_assigned_to where request_id = ", " "
                }, new IPBValue[] { iRequest_Id }, c__traveller.GetCurrentApplication().sqlca);
        PBSQL.Open(PBSession.CurrentSession.rtthis, cc10_UDF_action);
        res = (PBLong)(int)0;
        while ((bool)(res == (PBLong)(int)0))
        {
            fetchValues = new IPBValue[] { iAction_Id };
            PBSQL.Fetch(PBSession.CurrentSession.rtthis, cc10_UDF_action,
                new DBStatement(new DBOutputVarInfo[]
                    {
                        new DBOutputVarInfo(false)
                    }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long },
                fetchValues);
            iAction_Id = (PBLong)fetchValues[0];
            res = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if ((bool)(res == (PBLong)(int)0))
            {
                // The ids are stored from index 1 in the order the rows arrive.
                iCount++;
                iPNAction_Id[iPNAction_Id.Extend((int)iCount)] = iAction_Id;
            }
        }

        PBSQL.Close(PBSession.CurrentSession.rtthis, cc10_UDF_action);

        // Clears the counter and the parallel arrays so that action responses fill them from index
        // 1. The name array is not cleared, because names are queried again below and the array is
        // not read after this point.
        ICount = (PBLong)(int)0;
        sPNUDF_Data_Value.AssignFrom(sPNEmpty);
        sPNUDF_Type.AssignFrom(sPNEmpty);
        sPNUDF_Level.AssignFrom(sPNEmpty);
        iPNUDF_No_Client.AssignFrom(iPNEmpty);
        iPNOrder_No_Client.AssignFrom(iPNEmpty);
        // For each assigned action, opens a cursor over that action's recorded field responses.
        for (iCount = (PBLong)(int)1; (bool)(iCount <= PBSystemFunctions.UpperBound((PBAny)(PBArray)iPNAction_Id)); iCount += (PBLong)(int)1)
        {
            iAction_Id = (PBLong)iPNAction_Id[iCount];
            // A fresh cursor is built for each action id and closed before the next one is opened.
            cc11_UDF_response =
                new DBCursor("__DBVARPrefix_c11",
                    new string[]
                    {
                        "   select data_value,udf_type,udf_no,order_no,act_level_ind    from sr_act_udf where action_id = ", " "
                    }, new IPBValue[] { iAction_Id }, c__traveller.GetCurrentApplication().sqlca);
            PBSQL.Open(PBSession.CurrentSession.rtthis, cc11_UDF_response);
            res = (PBLong)(int)0;
            while ((bool)(res == (PBLong)(int)0))
            {
                // Each response row carries its own value, type, field number, order number and
                // level. These later select the matching definition name.
                fetchValues = new IPBValue[] { sUDF_Data_Value, sUDF_Type, iUDF_No, iOrder_No, sUDF_Level };
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, cc11_UDF_response,
                    new DBStatement(new DBOutputVarInfo[]
                    {
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false)
                    }, DBFetchDirection.Next), new PBDataType[]
                    {
                        PBDataType.String, PBDataType.String, PBDataType.Int, PBDataType.Int,
                        PBDataType.String
                    }, fetchValues);
                sUDF_Data_Value = (PBString)fetchValues[0];
                sUDF_Type = (PBString)fetchValues[1];
                iUDF_No = (PBInt)fetchValues[2];
                iOrder_No = (PBInt)fetchValues[3];
                sUDF_Level = (PBString)fetchValues[4];
                res = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                if ((bool)(res == (PBLong)(int)0))
                {
                    // ICount keeps running across all actions, so the responses of every action
                    // sit one after another in the arrays, and iPNUDF_Action_Id tells them apart.
                    ICount++;
                    sPNUDF_Data_Value[sPNUDF_Data_Value.Extend((int)ICount)] = sUDF_Data_Value;
                    sPNUDF_Type[sPNUDF_Type.Extend((int)ICount)] = sUDF_Type;
                    sPNUDF_Level[sPNUDF_Level.Extend((int)ICount)] = sUDF_Level;
                    iPNUDF_No_Client[iPNUDF_No_Client.Extend((int)ICount)] = iUDF_No;
                    iPNOrder_No_Client[iPNOrder_No_Client.Extend((int)ICount)] = iOrder_No;
                    iPNUDF_Action_Id[iPNUDF_Action_Id.Extend((int)ICount)] = iAction_Id;
                }
            }

            PBSQL.Close(PBSession.CurrentSession.rtthis, cc11_UDF_response);
        }

        // Turns each stored response into a line, looking up its field name from sr_serv_udf.
        for (iCount = (PBLong)(int)1; (bool)(iCount <= PBSystemFunctions.UpperBound((PBAny)(PBArray)sPNUDF_Data_Value)); iCount += (PBLong)(int)1)
        {
            sUDF_Data_Value = (PBString)sPNUDF_Data_Value[iCount];
            sUDF_Level = (PBString)sPNUDF_Level[iCount];
            iUDF_No = (PBInt)iPNUDF_No_Client[iCount];
            iOrder_No = (PBInt)iPNOrder_No_Client[iCount];
            sUDF_Type = (PBString)sPNUDF_Type[iCount];
            iAction_Id = (PBLong)iPNUDF_Action_Id[iCount];
            // The level letter chooses how specific the definition lookup is: "S" uses the '*ALL*'
            // request and function codes, "R" adds the request code, and "F" adds both codes. No
            // lookup is run for any other letter.
            if ((bool)(sUDF_Level == new PBString("S")))
            {
                selectValues = new IPBValue[] { sUDF_Name };
                PBSQL.Select(PBSession.CurrentSession.rtthis,
                    new DBStatement(new DBStatement(
                            new string[]
                            {
                                "select udf_name     from sr_serv_udf    where service_code = ",
                                "    and request_code = '*ALL*'    and function_code = '*ALL*'    and udf_no = ",
                                "    and order_no = ", "    and udf_type = ", " "
                            }, new IPBValue[] { sServiceCode, iUDF_No, iOrder_No, sUDF_Type }),
                        new DBOutputVarInfo[]
                        {
                            new DBOutputVarInfo(false)
                        }), new IPBValue[] { sServiceCode, iUDF_No, iOrder_No, sUDF_Type },
                    selectValues,
                    new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                // The selected name replaces sUDF_Name. Unlike the first phase, no colon is added
                // here, because the output line inserts ": " itself.
                sUDF_Name = (PBString)selectValues[0];
            }
            else if ((bool)(sUDF_Level == new PBString("R")))
            {
                selectValues = new IPBValue[] { sUDF_Name };
                PBSQL.Select(PBSession.CurrentSession.rtthis,
                    new DBStatement(new DBStatement(
                            new string[]
                            {
                                "select udf_name     from sr_serv_udf    where service_code = ",
                                "    and request_code = ",
                                "    and function_code = '*ALL*'    and udf_no = ", "    and order_no = ",
                                "    and udf_type = ", " "
                            },
                            new IPBValue[]
                            {
                                sServiceCode, sRequestCode, iUDF_No, iOrder_No, sUDF_Type
                            }), new DBOutputVarInfo[]
                        {
                            new DBOutputVarInfo(false)
                        }),
                    new IPBValue[]
                    {
                        sServiceCode, sRequestCode, iUDF_No, iOrder_No,
                        sUDF_Type
                    }, selectValues,
                    new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                sUDF_Name = (PBString)selectValues[0];
            }
            else
            {
                if ((bool)(sUDF_Level == new PBString("F")))
                {
                    selectValues = new IPBValue[] { sUDF_Name };
                    PBSQL.Select(PBSession.CurrentSession.rtthis,
                        new DBStatement(new DBStatement(
                                new string[]
                                {
                                    "select udf_name     from sr_serv_udf    where service_code = ",
                                    "    and request_code = ", "    and function_code = ", "    and udf_no = ",
                                    "    and order_no = ", "    and udf_type = ", " "
                                }, new IPBValue[]
                                {
                                    sServiceCode, sRequestCode, sFunctionCode, iUDF_No,
                                    iOrder_No, sUDF_Type
                                }), new DBOutputVarInfo[]
                            {
                                new DBOutputVarInfo(false)
                            }), new IPBValue[]
                        {
                            sServiceCode, sRequestCode, sFunctionCode, iUDF_No, iOrder_No,
                            sUDF_Type
                        }, selectValues,
                        new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                    sUDF_Name = (PBString)selectValues[0];
                }
            }

            // If the last select did not succeed, the name is cleared so that the response is
            // dropped by the filter below.
            if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)(int)0))
            {
                sUDF_Name = new PBString("");
            }

            // Null values and names become empty strings, so the filter treats them as absent
            // instead of failing on null concatenation.
            if ((bool)PBSystemFunctions.IsNull((PBAny)sUDF_Data_Value))
            {
                sUDF_Data_Value = new PBString("");
            }

            if ((bool)PBSystemFunctions.IsNull((PBAny)sUDF_Name))
            {
                sUDF_Name = new PBString("");
            }

            if ((bool)(sUDF_Name != new PBString("") & sUDF_Data_Value != new PBString("")))
            {
                // Appends a line such as "Priority: High (Action: 42)", where the action id is
                // converted with String.
                sEmailVariables += CRLF + sUDF_Name + new PBString(": ") + sUDF_Data_Value + new PBString(" (Action: ") + PBSystemFunctions.String((PBAny)iAction_Id) + new PBString(")");
            }
        }

        // The result is the heading followed by any lines from both phases. If nothing matched, it
        // is only the bordered heading.
        return sEmailVariables;
    }

    /// <summary>
    /// Builds an "Events" section for the request by retrieving event rows for the request together
    /// with its linked actions, names and addresses. If the email type is "Y", only the first three
    /// rows are listed.
    /// </summary>
    [PBFunctionAttribute("f_rs_build_email_event", PBModifier.Public, PBFunctionType.GlobalFunction)]
    public static PBString f_rs_build_email_event(PBLong a_request_id, PBString a_email_type)
    {
        // The DataStore is created at runtime and given its data object and transaction before it
        // is retrieved.
        PBDataStore dsEvents = null;

        PBLong iCount = PBLong.DefaultValue;

        PBLong iRequest_Id = PBLong.DefaultValue;

        PBLong res = PBLong.DefaultValue;

        PBLong iRowCount = PBLong.DefaultValue;

        // The 1-based row index used when reading event rows from the DataStore.
        PBLong iCount2 = PBLong.DefaultValue;

        // A shared fetch target for all three id cursors. Each loop copies it into its own array.
        PBLong iId = PBLong.DefaultValue;

        PBUnboundedLongArray iPNAction_Id = new PBUnboundedLongArray();

        PBUnboundedLongArray iPNAddress_Id = new PBUnboundedLongArray();

        PBUnboundedLongArray iPNName_Id = new PBUnboundedLongArray();

        // Each flag is empty when no ids of its kind were found. Otherwise it is "A" for actions,
        // "N" for names or "P" for addresses, and it is passed beside its id array as a retrieve
        // argument.
        PBString sReqCntAddrAct_Flag = PBString.DefaultValue;

        PBString sReqCntAddrAct_Flag_Address = PBString.DefaultValue;

        PBString sReqCntAddrAct_Flag_Name = PBString.DefaultValue;

        PBString sEmailType = PBString.DefaultValue;

        PBString sEmailEvent = PBString.DefaultValue;

        PBString sEventType = PBString.DefaultValue;

        PBString sResponsibleCode = PBString.DefaultValue;

        PBString sEventDesc = PBString.DefaultValue;

        PBString sResponsibleName = PBString.DefaultValue;

        PBString CRLF = new PBString("\r\n");

        PBString sHeadingBorder = new PBString("------------------------------------------------");

        // f_rs_build_email_event
        //
        // Function to build Text from a request to determine 
        // what events have occurred
        //
        // Parameters
        //
        // a_request_id
        // a_email_type

        PBDateTime sEventDateTime = PBDateTime.DefaultValue;

        DBCursor cc1_RA_select;

        DBCursor cc2_RA_select;

        DBCursor cc3_RA_select;

        IPBValue[] fetchValues;

        sEmailType = a_email_type;
        iRequest_Id = a_request_id;
        iCount = (PBLong)(int)0;
        // Collects the distinct action ids assigned to the request, counted from 1 in iCount.
        cc1_RA_select =
            new DBCursor("__DBVARPrefix_c1",
                new string[]
                {
                    "   select distinct (action_id)   from sr_assigned_to where request_id = ", " "
                }, new IPBValue[] { iRequest_Id }, c__traveller.GetCurrentApplication().sqlca);
        PBSQL.Open(PBSession.CurrentSession.rtthis, cc1_RA_select);
        res = (PBLong)(int)0;
        while ((bool)(res == (PBLong)(int)0))
        {
            fetchValues = new IPBValue[] { iId };
            PBSQL.Fetch(PBSession.CurrentSession.rtthis, cc1_RA_select,
                new DBStatement(new DBOutputVarInfo[]
                    {
                        new DBOutputVarInfo(false)
                    }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long },
                fetchValues);
            iId = (PBLong)fetchValues[0];
            res = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if ((bool)(res == (PBLong)(int)0))
            {
                iCount++;
                iPNAction_Id[iPNAction_Id.Extend((int)iCount)] = iId;
            }
        }

        PBSQL.Close(PBSession.CurrentSession.rtthis, cc1_RA_select);
        // When no action was found, the array gets a single 0 and the flag stays empty, so the
        // retrieve always receives at least one element.
        if ((bool)(PBSystemFunctions.UpperBound((PBAny)(PBArray)iPNAction_Id) == (PBLong)(int)0))
        {
            iPNAction_Id[iPNAction_Id.Extend(1)] = (PBLong)(int)0;
            sReqCntAddrAct_Flag = new PBString("");
        }
        else
        {
            sReqCntAddrAct_Flag = new PBString("A");
        }

        // The counter is reset before each id collection so that every array starts at index 1.
        iCount = (PBLong)(int)0;
        // Collects the distinct name ids on the request, handling the empty case as for actions.
        cc2_RA_select =
            new DBCursor("__DBVARPrefix_c2",
                new string[]
                {
                    "   select distinct (name_id)   from sr_req_names where request_id = ", " "
                }, new IPBValue[] { iRequest_Id }, c__traveller.GetCurrentApplication().sqlca);
        PBSQL.Open(PBSession.CurrentSession.rtthis, cc2_RA_select);
        res = (PBLong)(int)0;
        while ((bool)(res == (PBLong)(int)0))
        {
            fetchValues = new IPBValue[] { iId };
            PBSQL.Fetch(PBSession.CurrentSession.rtthis, cc2_RA_select,
                new DBStatement(new DBOutputVarInfo[]
                    {
                        new DBOutputVarInfo(false)
                    }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long },
                fetchValues);
            iId = (PBLong)fetchValues[0];
            res = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if ((bool)(res == (PBLong)(int)0))
            {
                iCount++;
                iPNName_Id[iPNName_Id.Extend((int)iCount)] = iId;
            }
        }

        PBSQL.Close(PBSession.CurrentSession.rtthis, cc2_RA_select);
        if ((bool)(PBSystemFunctions.UpperBound((PBAny)(PBArray)iPNName_Id) == (PBLong)(int)0))
        {
            iPNName_Id[iPNName_Id.Extend(1)] = (PBLong)(int)0;
            sReqCntAddrAct_Flag_Name = new PBString("");
        }
        else
        {
            sReqCntAddrAct_Flag_Name = new PBString("N");
        }

        iCount = (PBLong)(int)0;
        // Collects the distinct address ids on the request, with the same empty handling.
        cc3_RA_select =
            new DBCursor("__DBVARPrefix_c3",
                new string[]
                {
                    "   select distinct (address_id)   from sr_req_addrs where request_id = ", " "
                }, new IPBValue[] { iRequest_Id }, c__traveller.GetCurrentApplication().sqlca);
        PBSQL.Open(PBSession.CurrentSession.rtthis, cc3_RA_select);
        res = (PBLong)(int)0;
        while ((bool)(res == (PBLong)(int)0))
        {
            fetchValues = new IPBValue[] { iId };
            PBSQL.Fetch(PBSession.CurrentSession.rtthis, cc3_RA_select,
                new DBStatement(new DBOutputVarInfo[]
                    {
                        new DBOutputVarInfo(false)
                    }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long },
                fetchValues);
            iId = (PBLong)fetchValues[0];
            res = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if ((bool)(res == (PBLong)(int)0))
            {
                iCount++;
                iPNAddress_Id[iPNAddress_Id.Extend((int)iCount)] = iId;
            }
        }

        PBSQL.Close(PBSession.CurrentSession.rtthis, cc3_RA_select);
        if ((bool)(PBSystemFunctions.UpperBound((PBAny)(PBArray)iPNAddress_Id) ==
                   (PBLong)(int)0))
        {
            iPNAddress_Id[iPNAddress_Id.Extend(1)] = (PBLong)(int)0;
            sReqCntAddrAct_Flag_Address = new PBString("");
        }
        else
        {
            sReqCntAddrAct_Flag_Address = new PBString("P");
        }

        // Retrieve Request Details
        dsEvents = (PBDataStore)((IPBSession)PBSession.CurrentSession).CreateInstance(typeof(PBDataStore));
        // Setting DataObject and then SetTransObject must come before Retrieve. Without the
        // transaction object, the retrieve has no connection to use.
        dsEvents.DataObject = new PBString("d_rs_email_events");
        dsEvents.SetTransObject(c__traveller.GetCurrentApplication().sqlca);
        // The argument order must match the data object's retrieval arguments: request id, the
        // literal "R", then each id array followed by its flag. The returned count is replaced by
        // RowCount below.
        iRowCount = dsEvents.Retrieve((PBAny)iRequest_Id, new PBAny[]
        {
            (PBAny)new PBString("R"), (PBAny)(PBArray)iPNAction_Id, (PBAny)sReqCntAddrAct_Flag,
            (PBAny)(PBArray)iPNName_Id, (PBAny)sReqCntAddrAct_Flag_Name, (PBAny)(PBArray)iPNAddress_Id,
            (PBAny)sReqCntAddrAct_Flag_Address
        });
        // The heading is always added, even when there are no events, so the result is never
        // empty.
        sEmailEvent += CRLF + sHeadingBorder + CRLF + new PBString("Events") +
                       CRLF + sHeadingBorder + CRLF;
        iRowCount = dsEvents.RowCount();
        if ((bool)(iRowCount > (PBLong)(int)0))
        {
            // For email type "Y", only the first three rows are listed. With seven rows, for
            // example, iRowCount becomes 3 and rows 4 to 7 are skipped.
            if ((bool)(sEmailType == new PBString("Y") & iRowCount > (PBLong)(int)3))
            {
                iRowCount = (PBLong)(int)3;
            }

            iCount2 = (PBLong)(int)1;
            for (; (bool)(iCount2 <= iRowCount); iCount2 += (PBLong)(int)1)
            {
                // Reads the columns of row iCount2 through the DataStore's Object property, one
                // column per statement.
                sEventDateTime = (PBDateTime)((PBExtObject)dsEvents.Object)[new PBString("event_datetime"),
                    new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { iCount2 }),
                    PBBoolean.True];
                sEventType = (PBString)((PBExtObject)dsEvents.Object)[new PBString("event_type"),
                    new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { iCount2 }),
                    PBBoolean.True];
                sResponsibleCode = (PBString)((PBExtObject)dsEvents.Object)[new PBString("responsible_code"),
                    new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { iCount2 }),
                    PBBoolean.True];
                sEventDesc = (PBString)((PBExtObject)dsEvents.Object)[new PBString("event_desc"),
                    new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { iCount2 }),
                    PBBoolean.True];
                // The responsible code is turned into a display name by a separate function before
                // formatting.
                sResponsibleName = c__f_rs_get_officer_name.f_rs_get_officer_name(sResponsibleCode);
                // The date is written as day/month/year, then two spaces and a 12-hour time with
                // AM/PM, followed on the same line by the type and the officer name.
                sEmailEvent += new PBString("Event Date:") +
                               PBSystemFunctions.String((PBAny)sEventDateTime,
                                   new PBString("dd/mm/yyyy  hh:mm AM/PM")) +
                               new PBString(" Event Type:") + sEventType + new PBString(" Event Officer:") +
                               sResponsibleName + new PBString(" ");
                // The description goes on its own line, followed by a blank line that separates
                // this event from the next.
                sEmailEvent += CRLF + new PBString("Event Description:") + sEventDesc + CRLF + CRLF;
            }
        }

        // Returns the bordered heading followed by each formatted event, or only the heading if
        // the retrieve found no rows.
        return sEmailEvent;
    }


    public c__f_rs_build_email_event()
    {
    }
}
