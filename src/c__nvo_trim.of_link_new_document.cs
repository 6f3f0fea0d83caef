public partial class c__nvo_trim : Sybase.PowerBuilder.PBNonVisualObject
{
    [Sybase.PowerBuilder.PBFunctionAttribute("of_link_new_document",Sybase.PowerBuilder.PBModifier.None,(Sybase.PowerBuilder.PBFunctionType)(4))]
    public virtual c__ws_result of_link_new_document(Sybase.PowerBuilder.PBString user_id,Sybase.PowerBuilder.PBLong request_id,Sybase.PowerBuilder.PBString base64_document,Sybase.PowerBuilder.PBString file_name)
    {
        // Several locals are reused for unrelated values. li_start_pos holds, in turn: the dot
        // position in the reversed name, the trailing-backslash test on the view path, the
        // connectToNewObject return code, the numeric container link, and the saved record's uri.
        // uri holds the random suffix from Rand, not a TRIM uri. li_pos_char receives location_id
        // from sr_requests. A change to one use must check every later line that reads the same
        // variable.
        Sybase.PowerBuilder.PBLong li_start_pos = Sybase.PowerBuilder.PBLong.DefaultValue, li_pos_char = Sybase.PowerBuilder.PBLong.DefaultValue, uri = Sybase.PowerBuilder.PBLong.DefaultValue, li_num_name = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBInt file_index = Sybase.PowerBuilder.PBInt.DefaultValue, li_byte = Sybase.PowerBuilder.PBInt.DefaultValue;
        Sybase.PowerBuilder.PBString ls_filename = Sybase.PowerBuilder.PBString.DefaultValue, ls_extension = Sybase.PowerBuilder.PBString.DefaultValue, ls_base64 = Sybase.PowerBuilder.PBString.DefaultValue, ls_reversed = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_path = Sybase.PowerBuilder.PBString.DefaultValue, ls_srv = Sybase.PowerBuilder.PBString.DefaultValue, ls_rqst = Sybase.PowerBuilder.PBString.DefaultValue, ls_func = Sybase.PowerBuilder.PBString.DefaultValue, ls_ws_doc_type = Sybase.PowerBuilder.PBString.DefaultValue, ls_created = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_view_path = Sybase.PowerBuilder.PBString.DefaultValue, ls_ws_addressee = Sybase.PowerBuilder.PBString.DefaultValue, ls_document_title = Sybase.PowerBuilder.PBString.DefaultValue, ls_contact_name = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_pre1_ind = Sybase.PowerBuilder.PBString.DefaultValue, ls_oride_ind = Sybase.PowerBuilder.PBString.DefaultValue, ls_rwb_attach_save = Sybase.PowerBuilder.PBString.DefaultValue, ls_user_def_dtype = Sybase.PowerBuilder.PBString.DefaultValue, ls_edms_srf_link = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_ws_surname = Sybase.PowerBuilder.PBString.DefaultValue, ls_ws_othernames = Sybase.PowerBuilder.PBString.DefaultValue, ls_ws_prefix = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBBoolean ib_available = Sybase.PowerBuilder.PBBoolean.DefaultValue;
        Sybase.PowerBuilder.PBBlob data = Sybase.PowerBuilder.PBBlob.DefaultValue;
        // The OLE handles start as null so the finally block can tell, through IsNull, which of
        // document, create_doc and doc_classes were obtained before an exit, and disconnect only
        // those.
        Sybase.PowerBuilder.PBOleObject create_doc = null, doc_classes = null, document = null, container = null;
        Sybase.PowerBuilder.PBOleObject addressee = null;
        // traveller_rs_set carries the request, location, contact and name values into
        // f_rs_get_formatted_doc_title. It is filled only on the branch where an EDMS SRF link is
        // configured.
        c__st_rs_set_ret traveller_rs_set = (c__st_rs_set_ret)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_set_ret));
        // ls_result holds only the outcome of the connection check. result is the object every
        // path returns, and each failure path below sets its ws_status to -1 with a message.
        c__ws_result ls_result = (c__ws_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
        c__ws_result result = (c__ws_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
        Sybase.PowerBuilder.PBOLERuntimeError lerr_message = null;
        Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)(request_id));
        li_byte = new Sybase.PowerBuilder.PBInt(0);
        // call the function that tests if TRIM is able to connect
        ls_result = (c__ws_result)Sybase.PowerBuilder.PBSystemFunctions.PBClone((Sybase.PowerBuilder.PBPowerObject)(this.of_chk_available()));
        // Status 0 from of_chk_available is the only value treated as connected. Any other status
        // skips all file and TRIM work and falls to the final else, which passes the check's own
        // message back with status -1.
        if ((ls_result.ws_status == new Sybase.PowerBuilder.PBLong(0)))
        {
            // ib_connected is instance state, so it stays true on this object after the call
            // returns, whatever happens later in this method.
            this.ib_connected = new Sybase.PowerBuilder.PBBoolean(true);
            // calling the function that converts base 64 (written in PowerScript) into a string
            ls_base64 = c__f_decode_base64_string.f_decode_base64_string(base64_document);
            // this converts the string to binary data
            data.AssignFrom((Sybase.PowerBuilder.PBBlob)(Sybase.PowerBuilder.PBSystemFunctions.Blob((Sybase.PowerBuilder.PBAny)(ls_base64))));
            // Getting the filename extension from the filename sent through
            ls_reversed = Sybase.PowerBuilder.PBSystemFunctions.Reverse(file_name);
            // keep only the last segment of the filename, dropping any folder or drive part
            foreach (string ls_separator in new string[] { "\\", "/", ":" })
            {
                // Working on the reversed name makes Pos find the last separator of the original
                // name first. Example: c:\docs\a.pdf reversed is fdp.a\scod\:c; the backslash is
                // at position 6, so Mid keeps the first 5 characters, fdp.a. The later / and :
                // passes find nothing in that tail and leave it unchanged.
                Sybase.PowerBuilder.PBLong li_sep_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_reversed, new Sybase.PowerBuilder.PBString(ls_separator));
                if ((li_sep_pos > new Sybase.PowerBuilder.PBLong(0)))
                {
                    // Mid from 1 with length pos - 1 drops the separator and everything after it
                    // in reversed order, which is everything before it in the original name. A
                    // name ending in a separator gives position 1 and so an empty tail here.
                    ls_reversed = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_reversed, new Sybase.PowerBuilder.PBLong(1), (li_sep_pos - new Sybase.PowerBuilder.PBLong(1)));
                }
            }
            // this determines the position of the 1st . in the filename
            li_start_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_reversed,new Sybase.PowerBuilder.PBString("."));
            // this splits the filename and extension into their respective variables
            if ((li_start_pos > new Sybase.PowerBuilder.PBLong(0)))
            {
                // Because the name is reversed, the first dot found is the last dot of the
                // original, so only the final suffix becomes the extension. Example: a.b.pdf
                // reversed is fdp.b.a, the dot is at 4, Mid from 5 gives b.a, and reversing gives
                // the name a.b.
                ls_filename = Sybase.PowerBuilder.PBSystemFunctions.Reverse(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_reversed,(li_start_pos + new Sybase.PowerBuilder.PBLong(1))));
                // For the same example, Mid from 1 for 3 characters gives fdp, reversed to pdf.
                // When the name has no dot neither assignment runs, so ls_filename and
                // ls_extension keep their initial values and the name itself is not carried into
                // the path.
                ls_extension = Sybase.PowerBuilder.PBSystemFunctions.Reverse(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_reversed,new Sybase.PowerBuilder.PBLong(1),(li_start_pos - new Sybase.PowerBuilder.PBLong(1))));
            }
            // Seed random number
            Sybase.PowerBuilder.PBSystemFunctions.Randomize(new Sybase.PowerBuilder.PBLong(0));
            // Create random number and add it to the filename
            uri = Sybase.PowerBuilder.PBSystemFunctions.Rand(new Sybase.PowerBuilder.PBLong(10000));
            // create filename and path
            ls_path = new Sybase.PowerBuilder.PBString("c:\\") + ls_filename + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)(uri)) + new Sybase.PowerBuilder.PBString(".") + ls_extension;

            // The temporary file goes to the root of drive C on the machine running this code,
            // named from the split name, the random number and the extension. Example: name a, uri
            // 4821 and extension pdf give c:\a4821.pdf. Replace mode overwrites any file already
            // there with the same name.
            file_index = 
                Sybase.PowerBuilder.PBSystemFunctions.FileOpen(
                    ls_path
                    , new Sybase.PowerBuilder.PBFileModeValue(Sybase.PowerBuilder.PBFileMode.StreamMode)
                    , new Sybase.PowerBuilder.PBFileAccessValue(Sybase.PowerBuilder.PBFileAccess.Write)
                    , new Sybase.PowerBuilder.PBFileLockValue(Sybase.PowerBuilder.PBFileLock.LockWrite)
                    , new Sybase.PowerBuilder.PBWriteModeValue(Sybase.PowerBuilder.PBWriteMode.Replace));
            // The whole blob is written in one FileWrite call and the file is closed straight
            // away; the outcome is only checked after closing.
            li_byte = Sybase.PowerBuilder.PBSystemFunctions.FileWrite(file_index, data);
            Sybase.PowerBuilder.PBSystemFunctions.FileClose(file_index);
            // A failed FileOpen returns -1, which makes FileWrite fail as well, so a write count
            // below 1 covers both an open failure and a blob that wrote nothing. A null file
            // number is checked separately.
            if(li_byte < new Sybase.PowerBuilder.PBInt(1) || Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)(file_index)))
            {
                ib_available = new Sybase.PowerBuilder.PBBoolean(false);
            }
            else
            {
                ib_available = new Sybase.PowerBuilder.PBBoolean(true);
            }

            // Only a successful write continues to the TRIM work; otherwise the matching else near
            // the end answers with the file-not-found message.
            if (ib_available == new Sybase.PowerBuilder.PBBoolean(true))
            {
                c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("AttributeLink"), new Sybase.PowerBuilder.PBString("None"));
                c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("System"), new Sybase.PowerBuilder.PBString("None"));
                c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("TrimDefaultContainer"), new Sybase.PowerBuilder.PBString("File Folder"));
                c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("TrimDefaultContainerLocation"), new Sybase.PowerBuilder.PBString(""));
                c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("TrimDefaultContainerClassification"), new Sybase.PowerBuilder.PBString(""));
                c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("TrimSetAsAlternateContainer"), new Sybase.PowerBuilder.PBString("Y"));

                // the document is handed to TRIM through the configured view path
                ls_view_path = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("APPLICATION"), new Sybase.PowerBuilder.PBString("TRAVELLERTRIMVIEWPATH"), new Sybase.PowerBuilder.PBString(""));
                // An empty view path stops the call with status -1 before any database lookup or
                // TRIM object is created. By this point the temporary file on C has already been
                // written.
                if (ls_view_path == new Sybase.PowerBuilder.PBString(""))
                {
                    result.ws_status = new Sybase.PowerBuilder.PBLong(-1);
                    result.ws_message = new Sybase.PowerBuilder.PBString("TravellerTrimViewPath is not set. Please contact your System Administrator");
                    return result;
                }
                // Pos starts searching at the last character, so this only finds a backslash that
                // ends the view path. Example: "\\srv\share\" gives a match and the suffix is
                // added without a leading backslash. "\\srv\share" gives 0, so a backslash is
                // added first. Either way exactly one separator comes before ralririx_root.
                li_start_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_view_path, new Sybase.PowerBuilder.PBString("\\"), Sybase.PowerBuilder.PBSystemFunctions.Len(ls_view_path));
                if (li_start_pos == new Sybase.PowerBuilder.PBLong(0))
                {
                    ls_view_path += new Sybase.PowerBuilder.PBString("\\ralririx_root\\file\\session\\__webservice__\\c\\");
                }
                else
                {
                    ls_view_path += new Sybase.PowerBuilder.PBString("ralririx_root\\file\\session\\__webservice__\\c\\");
                }
                // The file handed to TRIM is named by this path rather than by the c:\ path
                // written above. The two paths share only the final name, random number and
                // extension.
                ls_path = ls_view_path + ls_filename + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)(uri)) + new Sybase.PowerBuilder.PBString(".") + ls_extension;
                // Now find the correct document type using the service request number,
                // the request code, the function code and the location id from the
                // traveller sr-requests table
                {
                    // The values in output_values are placeholders whose types must match the
                    // PBDataType list passed to Select, in the same order: three strings and one
                    // long. After Select the array is read back into the locals by index. A column
                    // added to the select therefore needs a slot, a type and a read-back at the
                    // same position.
                    Sybase.PowerBuilder.IPBValue[] output_values = new Sybase.PowerBuilder.IPBValue[] { ls_srv, ls_rqst, ls_func, li_pos_char };
                    nint session_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                    Sybase.PowerBuilder.IPBValue[] input_values = new Sybase.PowerBuilder.IPBValue[] { request_id };
                    // The string pieces surround the bound inputs, so request_id is placed between
                    // the two fragments as a bound value and is not pasted into the SQL text.
                    Sybase.PowerBuilder.DB.DBStatement statement = new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select service_code,request_code,function_code,location_id     from sr_requests    where request_id = ", " " }, input_values);
                    Sybase.PowerBuilder.DB.DBOutputVarInfo[] output_info = new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                        (new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)),
                        (new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)),
                        (new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)),
                        (new Sybase.PowerBuilder.DB.DBOutputVarInfo(false))
                    };
                    // Select runs on the application's sqlca transaction. Every lookup in this
                    // method uses that same connection together with the current web session's
                    // handle.
                    Sybase.PowerBuilder.DB.PBSQL.Select(session_handle, new Sybase.PowerBuilder.DB.DBStatement(statement, output_info), input_values, output_values, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
                    ls_srv = ((Sybase.PowerBuilder.PBString)(object)(output_values[0]));
                    ls_rqst = ((Sybase.PowerBuilder.PBString)(object)(output_values[1]));
                    ls_func = ((Sybase.PowerBuilder.PBString)(object)(output_values[2]));
                    li_pos_char = ((Sybase.PowerBuilder.PBLong)(object)(output_values[3]));
                }
                // ls_pre1_ind becomes the function code used in the document-save lookup. Without
                // a function code it is empty. With one, it is the function code only when
                // sr_request_fncts marks that service, request and function with the override flag
                // Y.
                if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)(ls_func)) || ls_func == new Sybase.PowerBuilder.PBString(""))
                {
                    ls_pre1_ind = new Sybase.PowerBuilder.PBString("");
                }
                else
                {
                    Sybase.PowerBuilder.IPBValue[] output_values = new Sybase.PowerBuilder.IPBValue[] { ls_oride_ind };
                    nint session_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                    Sybase.PowerBuilder.IPBValue[] input_values = new Sybase.PowerBuilder.IPBValue[] { ls_srv, ls_rqst, ls_func };
                    // The three inputs fill the three gaps between the string pieces in order:
                    // service code, request code, then function code.
                    Sybase.PowerBuilder.DB.DBStatement statement = new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select oride_ind     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " " },
                        input_values);
                    Sybase.PowerBuilder.DB.DBOutputVarInfo[] output_info = new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                        (new Sybase.PowerBuilder.DB.DBOutputVarInfo(false))
                    };
                    Sybase.PowerBuilder.DB.PBSQL.Select(session_handle, new Sybase.PowerBuilder.DB.DBStatement(statement, output_info), input_values, output_values, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                    ls_oride_ind = ((Sybase.PowerBuilder.PBString)(object)(output_values[0]));
                    // Any value other than an exact Y, including a lower-case y, leaves
                    // ls_pre1_ind empty. The save settings are then looked up under the empty
                    // function code rather than this one.
                    if (ls_oride_ind == new Sybase.PowerBuilder.PBString("Y"))
                    {
                        ls_pre1_ind = ls_func;
                    }
                    else
                    {
                        ls_pre1_ind = new Sybase.PowerBuilder.PBString("");
                    }
                }
                {
                    Sybase.PowerBuilder.IPBValue[] output_values = new Sybase.PowerBuilder.IPBValue[] { ls_rwb_attach_save, ls_user_def_dtype, ls_edms_srf_link };
                    nint session_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                    Sybase.PowerBuilder.IPBValue[] input_values = new Sybase.PowerBuilder.IPBValue[] { ls_srv, ls_rqst, ls_pre1_ind };
                    // function_code is bound here to ls_pre1_ind, not ls_func, so the override
                    // flag above decides which sr_request_doc_save row applies.
                    Sybase.PowerBuilder.DB.DBStatement statement = new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select rwb_attach_save,user_def_dtype,edms_srf_link     from sr_request_doc_save    where service_code = ", "    and request_code = ", "    and function_code = ", " " },
                        input_values);
                    Sybase.PowerBuilder.DB.DBOutputVarInfo[] output_info = new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                        (new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)),
                        (new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)),
                        (new Sybase.PowerBuilder.DB.DBOutputVarInfo(false))
                    };
                    // edms_srf_link read here decides below whether a record is created at all
                    // and, when numeric, which TRIM record becomes its container.
                    Sybase.PowerBuilder.DB.PBSQL.Select(session_handle, new Sybase.PowerBuilder.DB.DBStatement(statement, output_info), input_values, output_values, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                    ls_rwb_attach_save = ((Sybase.PowerBuilder.PBString)(object)(output_values[0]));
                    ls_user_def_dtype = ((Sybase.PowerBuilder.PBString)(object)(output_values[1]));
                    ls_edms_srf_link = ((Sybase.PowerBuilder.PBString)(object)(output_values[2]));
                }

                // Create document and add as an attachment where the EDMS SRF Link is set.
                if (!((Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)(ls_edms_srf_link)) || ls_edms_srf_link == new Sybase.PowerBuilder.PBString(""))))
                {
                    // Get the records doc class
                    ls_ws_doc_type = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("TrimDefaultRecordType"), new Sybase.PowerBuilder.PBString("Document"));

                    // Get the addressee loc:
                    ls_ws_addressee = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("TrimDefaultAddressee"), new Sybase.PowerBuilder.PBString(""));
                    {
                        // name_id on the request decides whether a contact name is built; the
                        // select reuses request_id as its only bound input.
                        Sybase.PowerBuilder.IPBValue[] output_values = new Sybase.PowerBuilder.IPBValue[] { li_num_name };
                        nint session_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                        Sybase.PowerBuilder.IPBValue[] input_values = new Sybase.PowerBuilder.IPBValue[] { request_id };
                        Sybase.PowerBuilder.DB.DBStatement statement = new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select name_id     from sr_requests    where request_id = ", " " },
                            input_values);
                        Sybase.PowerBuilder.DB.DBOutputVarInfo[] output_info = new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                            (new Sybase.PowerBuilder.DB.DBOutputVarInfo(false))
                        };
                        Sybase.PowerBuilder.DB.PBSQL.Select(session_handle, new Sybase.PowerBuilder.DB.DBStatement(statement, output_info), input_values, output_values, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
                        li_num_name = ((Sybase.PowerBuilder.PBLong)(object)(output_values[0]));
                    }
                    // A name_id of 0 or less skips the name lookup. ls_contact_name then keeps its
                    // initial value, which still feeds the title data and, when no default
                    // addressee is configured, the addressee.
                    if ((li_num_name > new Sybase.PowerBuilder.PBLong(0)))
                    {
                        {
                            Sybase.PowerBuilder.IPBValue[] output_values = new Sybase.PowerBuilder.IPBValue[] { ls_ws_surname, ls_ws_othernames, ls_ws_prefix };
                            nint session_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                            Sybase.PowerBuilder.IPBValue[] input_values = new Sybase.PowerBuilder.IPBValue[] { li_num_name };
                            Sybase.PowerBuilder.DB.DBStatement statement = new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select surname,given_names,pref_title     from sr_new_name    where name_id = ", " " },
                                input_values);
                            Sybase.PowerBuilder.DB.DBOutputVarInfo[] output_info = new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                                (new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)),
                                (new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)),
                                (new Sybase.PowerBuilder.DB.DBOutputVarInfo(false))
                            };
                            Sybase.PowerBuilder.DB.PBSQL.Select(session_handle, new Sybase.PowerBuilder.DB.DBStatement(statement, output_info), input_values, output_values, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                            ls_ws_surname = ((Sybase.PowerBuilder.PBString)(object)(output_values[0]));
                            ls_ws_othernames = ((Sybase.PowerBuilder.PBString)(object)(output_values[1]));
                            ls_ws_prefix = ((Sybase.PowerBuilder.PBString)(object)(output_values[2]));
                        }
                        // Null parts are replaced before joining because in PowerScript an
                        // expression containing a null gives null, which would null the whole
                        // contact name.
                        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)(ls_ws_surname)))
                        {
                            ls_ws_surname = new Sybase.PowerBuilder.PBString("");
                        }
                        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)(ls_ws_othernames)))
                        {
                            ls_ws_othernames = new Sybase.PowerBuilder.PBString("");
                        }
                        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)(ls_ws_prefix)))
                        {
                            ls_ws_prefix = new Sybase.PowerBuilder.PBString("");
                        }
                        // Trim removes only leading and trailing spaces. Example: prefix Ms, given
                        // names Jo and surname Lee give Ms Jo Lee. With no prefix the leading
                        // space is dropped, giving Jo Lee. With no given names the inner double
                        // space stays, giving Ms  Lee.
                        ls_contact_name = Sybase.PowerBuilder.PBSystemFunctions.Trim(((ls_ws_prefix + new Sybase.PowerBuilder.PBString(" ")) + ls_ws_othernames + new Sybase.PowerBuilder.PBString(" ")) + ls_ws_surname);
                    }
                    // The configured TrimDefaultAddressee wins over the request's contact. Only
                    // when it is empty does the contact name take its place, and that name may
                    // itself be empty.
                    if (ls_ws_addressee == new Sybase.PowerBuilder.PBString(""))
                    {
                        ls_ws_addressee = ls_contact_name;
                    }
                    // Get the document title
                    traveller_rs_set.s_request_id.AssignFrom((Sybase.PowerBuilder.PBDecimal)(request_id));
                    // The location id read from sr_requests is passed as the address id.
                    traveller_rs_set.s_address_id.AssignFrom((Sybase.PowerBuilder.PBDecimal)(li_pos_char));
                    // s_other2_ind receives the contact name, which is empty when the request has
                    // no positive name_id.
                    traveller_rs_set.s_other2_ind = ls_contact_name;
                    traveller_rs_set.s_service = ls_srv;
                    traveller_rs_set.s_request = ls_rqst;
                    traveller_rs_set.s_function = ls_func;
                    // The original file_name as sent, including any folder part, goes into
                    // s_other1_ind rather than the split name.
                    traveller_rs_set.s_other1_ind = file_name;
                    // The formatter receives the whole structure; an empty result triggers the
                    // fallback below.
                    ls_document_title = c__f_rs_get_formatted_doc_title.f_rs_get_formatted_doc_title(traveller_rs_set);
                    if (ls_document_title == new Sybase.PowerBuilder.PBString(""))
                    {
                        // Fallback title when the formatter returns an empty string. Example: file
                        // "a.pdf" on request 123 gives "a.pdf for Elrilin CRM Request: 123".
                        ls_document_title = file_name + new Sybase.PowerBuilder.PBString(" for Elrilin CRM Request: ") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)(request_id));
                    }
                    // getrecordtype is asked for the record type named by TrimDefaultRecordType,
                    // which defaults to Document. The returned object is later passed to
                    // newrecord.
                    doc_classes = (Sybase.PowerBuilder.PBOleObject)(Sybase.PowerBuilder.PBPowerObject)((Sybase.PowerBuilder.PBExtObject)gobj_trim).__invoke_method(new Sybase.PowerBuilder.PBString("getrecordtype"), new Sybase.PowerBuilder.PBUInt(1), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBAny[] { (Sybase.PowerBuilder.PBAny)ls_ws_doc_type }),Sybase.PowerBuilder.PBBoolean.True);
                    // Check against TRIM if the document doc type exists, if not return with error
                    if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBPowerObject)(doc_classes)))
                    {
                        // This return happens before the try, so no TRIM record or input document
                        // exists yet and the finally block does not run.
                        result.ws_status = new Sybase.PowerBuilder.PBLong(-1);
                        // The message echoes the configured record type name in brackets, so the
                        // setting to correct is visible to the caller.
                        result.ws_message = new Sybase.PowerBuilder.PBString("Error - Trim Document Save Error. Invalid Trim Default Record Type [") + ls_ws_doc_type + new Sybase.PowerBuilder.PBString("] assigned");
                        return result;
                    }

                    // The finally block runs on every exit from the TRIM calls, successful or not,
                    // and releases the OLE connections. Errors raised by the OLE server surface as
                    // PBOLERuntimeErrorE and are caught by the middle try, which turns them into
                    // status -1 with the server's description.
                    try
                    {
                        try
                        {
                            // Properties on the new record are set in this order: title and
                            // extension, author, addressee, then the document content, the
                            // optional container, and finally save. The uri is only read after
                            // save.
                            try
                            {
                                // do all the business
                                document = (Sybase.PowerBuilder.PBOleObject)(Sybase.PowerBuilder.PBPowerObject)((Sybase.PowerBuilder.PBExtObject)gobj_trim).__invoke_method(new Sybase.PowerBuilder.PBString("newrecord"), new Sybase.PowerBuilder.PBUInt(1), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBAny[] { (Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBPowerObject)doc_classes }),Sybase.PowerBuilder.PBBoolean.True);
                                ((Sybase.PowerBuilder.PBExtObject)document)[new Sybase.PowerBuilder.PBString("title")] = (Sybase.PowerBuilder.PBAny)ls_document_title;
                                ((Sybase.PowerBuilder.PBExtObject)document)[new Sybase.PowerBuilder.PBString("extension")] = (Sybase.PowerBuilder.PBAny)ls_extension;
                                // When TRIM reports no current user, a display name is built from
                                // sr_responsible for the calling user_id instead.
                                ls_created = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)gobj_trim)[new Sybase.PowerBuilder.PBString("currentuser"),Sybase.PowerBuilder.PBBoolean.True];
                                if (ls_created == new Sybase.PowerBuilder.PBString("") || Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)(ls_created)))
                                {
                                    ls_ws_surname = new Sybase.PowerBuilder.PBString("");
                                    ls_ws_othernames = new Sybase.PowerBuilder.PBString("");
                                    {
                                        Sybase.PowerBuilder.IPBValue[] output_values = new Sybase.PowerBuilder.IPBValue[] { ls_ws_surname, ls_ws_othernames };
                                        nint session_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                                        // Both sides are upper-cased, so the user id match ignores
                                        // letter case.
                                        Sybase.PowerBuilder.IPBValue[] input_values = new Sybase.PowerBuilder.IPBValue[] { user_id };
                                        Sybase.PowerBuilder.DB.DBStatement statement = new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select surname,given_names     from sr_responsible    where upper (user_id)= upper (", ")" },
                                            input_values);
                                        Sybase.PowerBuilder.DB.DBOutputVarInfo[] output_info = new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                                            (new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)),
                                            (new Sybase.PowerBuilder.DB.DBOutputVarInfo(false))
                                        };
                                        Sybase.PowerBuilder.DB.PBSQL.Select(session_handle, new Sybase.PowerBuilder.DB.DBStatement(statement, output_info), input_values, output_values, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                                        ls_ws_surname = ((Sybase.PowerBuilder.PBString)(object)(output_values[0]));
                                        ls_ws_othernames = ((Sybase.PowerBuilder.PBString)(object)(output_values[1]));
                                    }
                                    if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)(ls_ws_surname)))
                                    {
                                        ls_ws_surname = new Sybase.PowerBuilder.PBString("");
                                    }
                                    if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)(ls_ws_othernames)))
                                    {
                                        ls_ws_othernames = new Sybase.PowerBuilder.PBString("");
                                    }
                                    // Example: surname Lee and given names Jo give Lee, Jo. With
                                    // both missing, the result is only the comma and the space.
                                    ls_created = ls_ws_surname + new Sybase.PowerBuilder.PBString(", ") + ls_ws_othernames;
                                }

                                ((Sybase.PowerBuilder.PBExtObject)document)[new Sybase.PowerBuilder.PBString("authorloc")] = ((Sybase.PowerBuilder.PBExtObject)gobj_trim)[new Sybase.PowerBuilder.PBString("currentuser"),Sybase.PowerBuilder.PBBoolean.True];
                                // to add object to trim to better emulate addressee (as the property doesn't support setting an string value directly)
                                if (ls_ws_addressee != new Sybase.PowerBuilder.PBString(""))
                                {
                                    // getlocation resolves the addressee text to a TRIM location
                                    // object, and that object is what gets assigned to
                                    // addresseeloc.
                                    addressee = (Sybase.PowerBuilder.PBOleObject)(Sybase.PowerBuilder.PBPowerObject)((Sybase.PowerBuilder.PBExtObject)gobj_trim).__invoke_method(new Sybase.PowerBuilder.PBString("getlocation"), new Sybase.PowerBuilder.PBUInt(1), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBAny[] { (Sybase.PowerBuilder.PBAny)ls_ws_addressee }),Sybase.PowerBuilder.PBBoolean.True);
                                    ((Sybase.PowerBuilder.PBExtObject)document)[new Sybase.PowerBuilder.PBString("addresseeloc")] = (Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBPowerObject)addressee;
                                }
                                // create_doc is a separate OLE object created on this instance and
                                // then connected to the TRIMSDK input document class. It carries
                                // the file that becomes the record's content.
                                create_doc = (Sybase.PowerBuilder.PBOleObject)(this.CreateInstance(typeof(Sybase.PowerBuilder.PBOleObject)));
                                // connectToNewObject returns 0 on success. Any other value skips
                                // setasfile, setdocument and save, so no record is written, and
                                // the call answers -1.
                                li_start_pos = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBOmObject)create_doc).connectToNewObject(new Sybase.PowerBuilder.PBString("TRIMSDK.InputDocument"));
                                if (li_start_pos == new Sybase.PowerBuilder.PBLong(0))
                                {
                                    ((Sybase.PowerBuilder.PBExtObject)create_doc).__invoke_method(new Sybase.PowerBuilder.PBString("setasfile"),new Sybase.PowerBuilder.PBUInt(1), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBAny[] { (Sybase.PowerBuilder.PBAny)ls_path }),Sybase.PowerBuilder.PBBoolean.True);
                                    ((Sybase.PowerBuilder.PBExtObject)document).__invoke_method(new Sybase.PowerBuilder.PBString("setdocument"),new Sybase.PowerBuilder.PBUInt(4), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBAny[] { (Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBPowerObject)create_doc, (Sybase.PowerBuilder.PBAny)new Sybase.PowerBuilder.PBBoolean(false), (Sybase.PowerBuilder.PBAny)new Sybase.PowerBuilder.PBBoolean(false), (Sybase.PowerBuilder.PBAny)new Sybase.PowerBuilder.PBString("Created Via Elrilin CRM") }),Sybase.PowerBuilder.PBBoolean.True);
                                    // Only a numeric EDMS SRF link is used as a container. A
                                    // non-numeric link still lets the record be saved, just
                                    // without a container. A number that getrecord cannot resolve
                                    // to an object also leaves the container unset.
                                    if (Sybase.PowerBuilder.PBSystemFunctions.IsNumber((ls_edms_srf_link)))
                                    {
                                        li_start_pos = Sybase.PowerBuilder.PBSystemFunctions.Long((Sybase.PowerBuilder.PBAny)(ls_edms_srf_link));
                                        container = (Sybase.PowerBuilder.PBOleObject)(Sybase.PowerBuilder.PBPowerObject)((Sybase.PowerBuilder.PBExtObject)gobj_trim).__invoke_method(new Sybase.PowerBuilder.PBString("getrecord"), new Sybase.PowerBuilder.PBUInt(1), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBAny[] { (Sybase.PowerBuilder.PBAny)li_start_pos }),Sybase.PowerBuilder.PBBoolean.True);
                                        if (!(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBPowerObject)(container))))
                                        {
                                            ((Sybase.PowerBuilder.PBExtObject)document).__invoke_method(new Sybase.PowerBuilder.PBString("setcontainer"),new Sybase.PowerBuilder.PBUInt(2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBAny[] { (Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBPowerObject)container, (Sybase.PowerBuilder.PBAny)new Sybase.PowerBuilder.PBBoolean(true) }),Sybase.PowerBuilder.PBBoolean.True);
                                        }
                                    }
                                    ((Sybase.PowerBuilder.PBExtObject)document).__invoke_method(new Sybase.PowerBuilder.PBString("save"),new Sybase.PowerBuilder.PBUInt(0), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBAny[] { }),Sybase.PowerBuilder.PBBoolean.True);
                                    // li_start_pos is reused here for the uri of the saved record.
                                    // Only a positive uri leads to of_link_document, which
                                    // receives the request id and the uri as strings; its result
                                    // is the answer.
                                    li_start_pos = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBExtObject)document)[new Sybase.PowerBuilder.PBString("uri"),Sybase.PowerBuilder.PBBoolean.True];
                                    // A uri of 0 or less leaves result as it was, so the call
                                    // returns without of_link_document having run.
                                    if (li_start_pos > new Sybase.PowerBuilder.PBLong(0))
                                    {
                                        result = (c__ws_result)Sybase.PowerBuilder.PBSystemFunctions.PBClone((Sybase.PowerBuilder.PBPowerObject)(this.of_link_document(user_id,Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)(request_id)),Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)(li_start_pos)))));
                                    }
                                }
                                else
                                {
                                    // This path is taken when connectToNewObject returns non-zero.
                                    // The record object created by newrecord is not saved, and
                                    // finally still disconnects it.
                                    result.ws_status = new Sybase.PowerBuilder.PBLong(-1);
                                    result.ws_message = new Sybase.PowerBuilder.PBString("Error - Trim Document Save Error. Unable to create the Trim input document, the document was not saved");
                                }
                            }
                            catch (System.DivideByZeroException )
                            {
                                // A divide-by-zero raised inside the TRIM calls is re-raised as
                                // the PowerBuilder divide runtime error.
                                Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.DivideException);
                                throw new System.Exception();
                            }
                            catch (System.NullReferenceException )
                            {
                                // A null reference inside the TRIM calls is re-raised as the
                                // PowerBuilder unassigned-object runtime error.
                                Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.UnassignedObjectException);
                                throw new System.Exception();
                            }
                            catch (System.IndexOutOfRangeException )
                            {
                                // An index out of range inside the TRIM calls is re-raised as the
                                // matching PowerBuilder runtime error.
                                Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.IndexOutOfRangeException);
                                throw new System.Exception();
                            }
                        }
                        catch (Sybase.PowerBuilder.PBOLERuntimeErrorE vbe)
                        {
                            // vbe.E carries the OLE error details; only its Description is passed
                            // back, after the Trim Context Error prefix.
                            lerr_message = vbe.E;
                            result.ws_status = new Sybase.PowerBuilder.PBLong(-1);
                            result.ws_message = new Sybase.PowerBuilder.PBString("Error - Trim Context Error: ") + lerr_message.Description;
                        }
                    }
                    finally
                    {
                        // Disconnecting releases the connection to each OLE object. The IsNull
                        // checks skip handles that were never assigned because the exit came
                        // before them.
                        if (!(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBPowerObject)(document))))
                        {
                            ((Sybase.PowerBuilder.PBOmObject)document).disconnectObject();
                        }
                        if (!(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBPowerObject)(create_doc))))
                        {
                            ((Sybase.PowerBuilder.PBOmObject)create_doc).disconnectObject();
                        }
                        if (!(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBPowerObject)(doc_classes))))
                        {
                            ((Sybase.PowerBuilder.PBOmObject)doc_classes).disconnectObject();
                        }
                    }
                }
                else
                {
                    // send the message back
                    result.ws_status = new Sybase.PowerBuilder.PBLong(-1);
                    // This branch is reached when edms_srf_link is null or empty for the service,
                    // request and function code chosen above.
                    result.ws_message = new Sybase.PowerBuilder.PBString("There is no integration configured for this SRF, please contact Elrilin Administrator.");
                }
            }
            else
            {
                // send the message back
                result.ws_status = new Sybase.PowerBuilder.PBLong(-1);
                // This message is given whenever the temporary file write reports fewer than one
                // byte or a null file number.
                result.ws_message = new Sybase.PowerBuilder.PBString("Error - File not found. Please check the file path.");
            }
        }
        else
        {
            result.ws_status = new Sybase.PowerBuilder.PBLong(-1);
            // The connection check's own message is passed through unchanged, so callers see why
            // TRIM was unavailable.
            result.ws_message = ls_result.ws_message;
        }
        // send the message back
        return result;
    }
}
