/*
 * Sends one synchronous HTTP GET, POST or PUT through a COM XMLHTTP object and returns the
 * response text, or a string marked as an error. The ini section chosen by a_type ("GIS" or
 * "DOCUMENT") supplies the debug flag, the Content-Type, the error-log flag and the COM ProgID;
 * for any other type these keep their default values. A status of 300 or more shows a message box
 * and prefixes the response with "errorResult ". Listed .NET exceptions become PowerBuilder
 * runtime errors, which the outer handler turns into a fixed error string. When logging is on and
 * the result looks like an error, a timestamped entry is appended to a log file.
 */
using System;
using Sybase.PowerBuilder;
using PBWebFunctions = Sybase.PowerBuilder.PBSystemFunctions;

[PBGroupAttribute("f_rs_web_service", PBGroupType.Function, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
public class c__f_rs_web_service : PBFunction_Object
{
    [PBFunctionAttribute("f_rs_web_service", PBModifier.None, PBFunctionType.PBGlobalFunction)]
    public static PBString f_rs_web_service(PBString a_mode, PBString a_url, PBString a_args, PBString a_xml, PBString a_type)
    {
        PBLong l_longrc = PBLong.DefaultValue;
        PBLong l_status = PBLong.DefaultValue;
        PBLong l_XMLLength = PBLong.DefaultValue;
        // Despite its name, this holds the file number returned by FileOpen in the logging block
        // and is passed to FileWrite and FileClose.
        PBInt l_iRetryCount = PBInt.DefaultValue;
        PBString l_mode = PBString.DefaultValue;
        PBString l_url = PBString.DefaultValue;
        PBString l_webargs = PBString.DefaultValue;
        PBString l_XML = PBString.DefaultValue;
        PBString l_Err = PBString.DefaultValue;
        PBString l_statustext = PBString.DefaultValue;
        PBString l_webservice = PBString.DefaultValue;
        PBString l_RequestHeader = PBString.DefaultValue;
        PBString l_web_service_err = PBString.DefaultValue;
        // Built from l_Mgmt plus "Err.log"; l_Mgmt is only read for DOCUMENT, so for GIS the
        // prefix is l_Mgmt's default value.
        PBString l_PathName = PBString.DefaultValue;
        PBString l_Mgmt = PBString.DefaultValue;
        PBString l_LogError = PBString.DefaultValue;
        PBString l_XMLObject = PBString.DefaultValue;
        PBString l_DebugOn = PBString.DefaultValue;
        PBString l_type = PBString.DefaultValue;
        PBString l_DebugDetails = PBString.DefaultValue;
        // Set only for GIS, and read only in the POST branch, where it adds an empty SOAPAction
        // header.
        PBBoolean l_NTLM = new PBBoolean(false);
        PBOleObject ole_webcall = null;

        l_mode = a_mode;
        l_url = a_url;
        l_webargs = a_args;
        l_XML = a_xml;
        l_type = a_type;
        // Starts empty so the POST branch can append header lines and show them as one block in
        // its debug message.
        l_DebugDetails = new PBString("");

        if ((bool)(l_type == new PBString("GIS")))
        {
            l_NTLM = new PBBoolean(true);
            // Each GIS setting is read with a fallback value passed as the third argument; "Y" in
            // DebugOn or LogError turns on message boxes or file logging.
            l_DebugOn = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("GIS"), new PBString("DebugOn"), new PBString("N"));
            l_RequestHeader = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("GIS"), new PBString("WebRequestHeader"), new PBString("text/xml"));
            l_LogError = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("GIS"), new PBString("LogError"), new PBString("N"));
            l_XMLObject = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("GIS"), new PBString("XMLObject"), new PBString("Msxml2.XMLHTTP.4.0"));
        }
        else if ((bool)(l_type == new PBString("DOCUMENT")))
        {
            // DOCUMENT also reads System into l_Mgmt, which later becomes the prefix of the
            // error-log path.
            l_Mgmt = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("System"), new PBString("None"));
            l_DebugOn = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("DebugOn"), new PBString("N"));
            l_RequestHeader = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("WebRequestHeader"), new PBString("text/xml"));
            l_LogError = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("LogError"), new PBString("N"));
            l_XMLObject = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("XMLObject"), new PBString("Msxml2.XMLHTTP.4.0"));
        }

        // Measured once before the mode branches and used only as the Content-Length for
        // Microsoft.XMLHTTP on POST and PUT.
        l_XMLLength = PBSystemFunctions.Len(l_XML);

        try
        {
            try
            {
                // The COM wrapper is created through the current session before it is bound to a
                // ProgID.
                ole_webcall = (PBOleObject)((IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).CreateInstance(typeof(PBOleObject));

                // The ProgID comes from the XMLObject ini key, with the fallback given in the
                // calls above.
                l_longrc = (PBLong)((PBOmObject)ole_webcall).connectToNewObject(l_XMLObject);

                // A mode other than GET, POST or PUT sends nothing, so l_Err and l_status keep
                // their default values.
                if ((bool)(l_mode == new PBString("GET")))
                {
                    // Plain concatenation, so a_args must hold its own query separator and
                    // encoding: a_url ending in "svc" with a_args "?id=5" requests "...svc?id=5".
                    l_webservice = l_url + l_webargs;
                    if ((bool)(l_DebugOn == new PBString("Y")))
                    {
                        PBWebFunctions.MessageBox(new PBString("URL/ARGS"), new PBString("URL: ") + l_url + new PBString("\r\n") + new PBString("Args: ") +
                                                                                l_webargs + new PBString("\r\n") + new PBString("URL/ARGS: ") + l_url + l_webargs, new PBIconValue(PBIcon.Exclamation));
                    }

                    ((PBExtObject)ole_webcall).__invoke_method(new PBString("open"), new PBUInt(3), new PBUnboundedAnyArray(new PBAny[] { (PBAny)new PBString("GET"), (PBAny)l_webservice, (PBAny)new PBBoolean(false) }), PBBoolean.True);
                    ((PBExtObject)ole_webcall).__invoke_method(new PBString("setrequestheader"), new PBUInt(2), new PBUnboundedAnyArray(new PBAny[] { (PBAny)new PBString("Content-Type"), (PBAny)l_RequestHeader }), PBBoolean.True);

                    // The extra Connection: Close header is added only when the ProgID is exactly
                    // Microsoft.XMLHTTP.
                    if ((bool)(l_XMLObject == new PBString("Microsoft.XMLHTTP")))
                    {
                        ((PBExtObject)ole_webcall).__invoke_method(new PBString("setrequestheader"), new PBUInt(2), new PBUnboundedAnyArray(new PBAny[] { (PBAny)new PBString("Connection"), (PBAny)new PBString("Close") }), PBBoolean.True);
                    }

                    ((PBExtObject)ole_webcall).__invoke_method(new PBString("send"), new PBUInt(0), new PBUnboundedAnyArray(new PBAny[0]), PBBoolean.True);

                    // open was called with async false, so send has already blocked until the
                    // reply arrived and these properties are ready.
                    l_statustext = (PBString)((PBExtObject)ole_webcall)[new PBString("statustext"), PBBoolean.True];
                    l_status = (PBLong)((PBExtObject)ole_webcall)[new PBString("status"), PBBoolean.True];
                    l_Err = (PBString)((PBExtObject)ole_webcall)[new PBString("responsetext"), PBBoolean.True];

                    // Any status of 300 or more counts as failure: a 404 shows this box, and the
                    // function returns "errorResult " plus the body.
                    if ((bool)(l_status >= (PBLong)new PBInt(300)))
                    {
                        PBWebFunctions.MessageBox(new PBString("GET Request Failed"), new PBString(" <tns:errorResult Error>") + new PBString("Status Code: ") +
                                                    PBSystemFunctions.String((PBAny)l_status) + new PBString("\r\n") + new PBString("Response: ") + l_Err, new PBIconValue(PBIcon.Exclamation));
                        // The prefix contains "error", so with LogError "Y" the Pos test at the
                        // end always logs this failure.
                        l_Err = new PBString("errorResult ") + l_Err;
                    }
                    // Unlike POST and PUT, GET's debug box shows the response even after a
                    // failure.
                    if ((bool)(l_DebugOn == new PBString("Y")))
                    {
                        PBWebFunctions.MessageBox(new PBString("GET Response"), l_Err, new PBIconValue(PBIcon.Exclamation));
                    }
                }
                else if ((bool)(l_mode == new PBString("POST")))
                {
                    if ((bool)(l_DebugOn == new PBString("Y")))
                    {
                        PBWebFunctions.MessageBox(new PBString("URL/ARGS"), new PBString("URL: ") + l_url + new PBString("\r\n") +
                                                new PBString("XML: ") + l_XML, new PBIconValue(PBIcon.Exclamation));
                    }

                    ((PBExtObject)ole_webcall).__invoke_method(new PBString("open"), new PBUInt(3), new PBUnboundedAnyArray(new PBAny[] { (PBAny)new PBString("POST"), (PBAny)l_url, (PBAny)new PBBoolean(false) }), PBBoolean.True);

                    // Only GIS requests get the empty quoted SOAPAction header.
                    if ((bool)(l_NTLM == new PBBoolean(true)))
                    {
                        ((PBExtObject)ole_webcall).__invoke_method(new PBString("setrequestheader"), new PBUInt(2), new PBUnboundedAnyArray(new PBAny[] { (PBAny)new PBString("SOAPAction"), (PBAny)new PBString("\"\"") }), PBBoolean.True);
                        // Kept in l_DebugDetails only so the debug message below can show which
                        // headers were set.
                        l_DebugDetails = l_DebugDetails + new PBString("RequestHeader: SOAPAction: ") + new PBString("\"\"") + new PBString("\r\n");
                    }
                    ((PBExtObject)ole_webcall).__invoke_method(new PBString("setrequestheader"), new PBUInt(2), new PBUnboundedAnyArray(new PBAny[] { (PBAny)new PBString("Content-Type"), (PBAny)l_RequestHeader }), PBBoolean.True);
                    l_DebugDetails = l_DebugDetails + new PBString("RequestHeader: Content-Type: ") + l_RequestHeader;

                    // With debug on, POST shows two boxes: the first has only URL and XML, this
                    // one adds the headers.
                    if ((bool)(l_DebugOn == new PBString("Y")))
                    {
                        PBWebFunctions.MessageBox(new PBString("URL/ARGS"), new PBString("URL: ") + l_url + new PBString("\r\n") + l_DebugDetails + new PBString("\r\n") +
                                                    new PBString("XML: ") + l_XML, new PBIconValue(PBIcon.Exclamation));
                    }

                    if ((bool)(l_XMLObject == new PBString("Microsoft.XMLHTTP")))
                    {
                        ((PBExtObject)ole_webcall).__invoke_method(new PBString("setrequestheader"), new PBUInt(2), new PBUnboundedAnyArray(new PBAny[] { (PBAny)new PBString("Connection"), (PBAny)new PBString("Close") }), PBBoolean.True);
                        // Content-Length is the character count from Len and is skipped for an
                        // empty body.
                        if ((bool)(l_XMLLength > (PBLong)new PBInt(0)))
                        {
                            ((PBExtObject)ole_webcall).__invoke_method(new PBString("setrequestheader"), new PBUInt(2), new PBUnboundedAnyArray(new PBAny[] { (PBAny)new PBString("Content-Length"), (PBAny)l_XMLLength }), PBBoolean.True);
                        }
                    }

                    ((PBExtObject)ole_webcall).__invoke_method(new PBString("send"), new PBUInt(1), new PBUnboundedAnyArray(new PBAny[] { (PBAny)l_XML }), PBBoolean.True);

                    l_statustext = (PBString)((PBExtObject)ole_webcall)[new PBString("statustext"), PBBoolean.True];
                    l_status = (PBLong)((PBExtObject)ole_webcall)[new PBString("status"), PBBoolean.True];
                    l_Err = (PBString)((PBExtObject)ole_webcall)[new PBString("responsetext"), PBBoolean.True];
                    // In POST and PUT the debug response box sits in the else branch, so a failed
                    // call shows only the failure box.
                    if ((bool)(l_status >= (PBLong)new PBInt(300)))
                    {
                        PBWebFunctions.MessageBox(new PBString("POST Request Failed"), new PBString("<tns:errorResult Error>") + new PBString("Status Code: ") +
                         PBSystemFunctions.String((PBAny)l_status) + new PBString("\r\n") + new PBString("Response: ") + l_Err);
                        l_Err = new PBString("errorResult ") + l_Err;
                    }
                    else if ((bool)(l_DebugOn == new PBString("Y")))
                    {
                        PBWebFunctions.MessageBox(new PBString("POST Response"), new PBString("Response: ") + l_Err);
                    }
                }
                else if ((bool)(l_mode == new PBString("PUT")))
                {
                    // PUT follows POST except that it sends no SOAPAction header and builds no
                    // l_DebugDetails.
                    if ((bool)(l_DebugOn == new PBString("Y")))
                    {
                        PBWebFunctions.MessageBox(new PBString("URL/ARGS"), new PBString("URL: ") + l_url + new PBString("\r\n") + new PBString("XML: ") + l_XML, new PBIconValue(PBIcon.Exclamation));
                    }

                    ((PBExtObject)ole_webcall).__invoke_method(new PBString("open"), new PBUInt(3), new PBUnboundedAnyArray(new PBAny[] { (PBAny)new PBString("PUT"), (PBAny)l_url, (PBAny)new PBBoolean(false) }), PBBoolean.True);
                    ((PBExtObject)ole_webcall).__invoke_method(new PBString("setrequestheader"), new PBUInt(2), new PBUnboundedAnyArray(new PBAny[] { (PBAny)new PBString("Content-Type"), (PBAny)l_RequestHeader }), PBBoolean.True);

                    if ((bool)(l_XMLObject == new PBString("Microsoft.XMLHTTP")))
                    {
                        ((PBExtObject)ole_webcall).__invoke_method(new PBString("setrequestheader"), new PBUInt(2), new PBUnboundedAnyArray(new PBAny[] { (PBAny)new PBString("Connection"), (PBAny)new PBString("Close") }), PBBoolean.True);
                        if ((bool)(l_XMLLength > (PBLong)new PBInt(0)))
                        {
                            ((PBExtObject)ole_webcall).__invoke_method(new PBString("setrequestheader"), new PBUInt(2), new PBUnboundedAnyArray(new PBAny[] { (PBAny)new PBString("Content-Length"), (PBAny)l_XMLLength }), PBBoolean.True);
                        }
                    }

                    ((PBExtObject)ole_webcall).__invoke_method(new PBString("send"), new PBUInt(1), new PBUnboundedAnyArray(new PBAny[] { (PBAny)l_XML }), PBBoolean.True);

                    l_statustext = (PBString)((PBExtObject)ole_webcall)[new PBString("statustext"), PBBoolean.True];
                    l_status = (PBLong)((PBExtObject)ole_webcall)[new PBString("status"), PBBoolean.True];
                    l_Err = (PBString)((PBExtObject)ole_webcall)[new PBString("responsetext"), PBBoolean.True];
                    // Same threshold as GET and POST: 300 or more is treated as a failure.
                    if ((bool)(l_status >= (PBLong)new PBInt(300)))
                    {
                        PBWebFunctions.MessageBox(new PBString("PUT Request Failed"), new PBString("<tns:errorResult Error>") + new PBString("Status Code: ") +
                                                        PBSystemFunctions.String((PBAny)l_status) + new PBString("\r\n") + new PBString("Response: ") + l_Err);
                        l_Err = new PBString("errorResult ") + l_Err;
                    }
                    else if ((bool)(l_DebugOn == new PBString("Y")))
                    {
                        PBWebFunctions.MessageBox(new PBString("PUT Response"), new PBString("Response: ") + l_Err);
                    }
                }

                ((PBOmObject)ole_webcall).disconnectObject();
            }
            catch (DivideByZeroException)
            {
                // Each listed .NET exception is mapped to a PowerBuilder runtime error code;
                // exceptions of other types are not caught by these clauses.
                PBRuntimeError.Throw(RuntimeErrorCode.DivideByZero);
                throw new Exception();
            }
            catch (NullReferenceException)
            {
                PBRuntimeError.Throw(RuntimeErrorCode.NullObjectReference);
                throw new Exception();
            }
            catch (IndexOutOfRangeException)
            {
                PBRuntimeError.Throw(RuntimeErrorCode.ArrayBoundsExceeded);
                throw new Exception();
            }
        }
        catch (PBRuntimeErrorE)
        {
            // Replaces any partial response; the text contains "error", so it is logged when
            // LogError is "Y".
            l_Err = new PBString("<tns:errorResult Error Connecting to Web Service>");
        }
        // Logs when LogError is "Y" and either the status is 300 or more or "error" occurs
        // anywhere in the result; for example, a 200 reply whose body contains "error" is logged
        // too.
        if ((bool)(l_LogError == new PBString("Y")) && (bool)((l_status >= (PBLong)new PBInt(300)) | (PBSystemFunctions.Pos(l_Err, new PBString("error")) > (PBLong)new PBInt(0))))
        {
            // GET has no body, so its arguments are written to the XML field of the log entry.
            if ((bool)(l_mode == new PBString("GET")))
            {
                l_XML = l_webargs;
            }
            l_PathName = l_Mgmt + new PBString("Err.log");
            // The log is opened in line mode for writing, append and shared lock, so each entry is
            // added after earlier ones.
            l_iRetryCount = PBWebFunctions.FileOpen(l_PathName, new PBFileModeValue(PBFileMode.LineMode),
                                                            new PBFileAccessValue(PBFileAccess.Write), new PBFileLockValue(PBFileLock.Shared),
                                                            new PBWriteModeValue(PBWriteMode.Append));
            // Each entry holds the date and time, then the URL, the XML or the GET arguments, and
            // the error text, each on its own line.
            l_web_service_err = PBSystemFunctions.String((PBAny)PBSystemFunctions.Today()) + new PBString(" ") +
                                        PBSystemFunctions.String((PBAny)PBSystemFunctions.Now()) + new PBString("\r\n") +
                                        new PBString("URL: ") + l_url + new PBString("\r\n") +
                                        new PBString("XML: ") + l_XML + new PBString("\r\n") +
                                        new PBString("Error: ") + l_Err + new PBString("\r\n");
            PBWebFunctions.FileWrite(l_iRetryCount, l_web_service_err);
            PBWebFunctions.FileClose(l_iRetryCount);
        }
        // Returns the raw response on success, the "errorResult "-prefixed body when the status is
        // 300 or more, or the fixed connection error string after a runtime error.
        return l_Err;
    }
}
