/*
 * Retrieves a stored document for a request from a record service reached through the global
 * gobj_trim OLE object, and returns it as a base64 string. of_view_document first checks service
 * availability and looks up the record by numeric id. It then asks the record to write the
 * document under a configured viewer path with a generated name, reads a file of that name from
 * the root of drive C, and encodes it. A failed availability check or a missing viewer path comes
 * back as status -1 with a message in the returned c__trim_view. The create and destroy overrides
 * fire the constructor and destructor events, and an explicit conversion rebuilds an instance from
 * a PBAny.
 */
using System;
using Sybase.PowerBuilder;

public partial class c__nvo_trim : PBNonVisualObject
{
    #region Class level variables
    /// <summary>
    /// Class level variable for il_cnt
    ///
    /// </summary>
    [PBVariableAttribute(VariableTypeKind.Instance, "il_cnt", null, "nvo_trim", null, null, PBModifier.None, "")]
    public PBLong il_cnt = PBLong.DefaultValue;
    /// <summary>
    /// Class level variable for istr_mt
    ///
    /// </summary>
    [PBArrayAttribute(typeof(PBString))]
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_mt", null, "nvo_trim", null, null, PBModifier.None, "")]
    public PBUnboundedStringArray istr_mt = new PBUnboundedStringArray();
    /// <summary>
    /// Class level variable for istr_md
    ///
    /// </summary>
    [PBArrayAttribute(typeof(PBString))]
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_md", null, "nvo_trim", null, null, PBModifier.None, "")]
    public PBUnboundedStringArray istr_md = new PBUnboundedStringArray();
    /// <summary>
    /// Class level variable for istr_header
    ///
    /// </summary>
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_header", null, "nvo_trim", null, null, PBModifier.None, "")]
    public PBString istr_header = PBString.DefaultValue;
    /// <summary>
    /// Class level variable for ib_connected
    ///
    /// </summary>
    [PBVariableAttribute(VariableTypeKind.Instance, "ib_connected", null, "nvo_trim", false, typeof(PBBoolean), PBModifier.None, "ib_connected = false")]
    public PBBoolean ib_connected = new PBBoolean(false);
    #endregion

    #region User event
    /// <summary>
    /// The of_view_document event for this nvo_trim object.
    ///
    /// </summary>
    [PBFunctionAttribute("of_view_document", PBModifier.None, PBFunctionType.EventHandler)]
    public virtual c__trim_view of_view_document(PBString user_id, PBString doc_id, PBLong request_id)
    {
        // Local variables
        PBInt li_rtn = PBInt.DefaultValue;
        PBInt li_num = PBInt.DefaultValue;
        PBLong ll_doc_id = PBLong.DefaultValue;
        PBLong ll_rand = PBLong.DefaultValue;
        PBLong ll_pos = PBLong.DefaultValue;
        PBString lstr_token = PBString.DefaultValue;
        PBString lstr_number = PBString.DefaultValue;
        PBString lstr_ext = PBString.DefaultValue;
        PBString lstr_destination = PBString.DefaultValue;
        PBString lstr_file = PBString.DefaultValue;
        PBString lstr_custom1 = PBString.DefaultValue;
        PBString lstr_base64 = PBString.DefaultValue;
        PBBoolean lb_rtn = PBBoolean.DefaultValue;
        PBBlob lblb_File = PBBlob.DefaultValue;
        PBOleObject lobj_inputs = null;
        c__ws_result lstr_ws_result = (c__ws_result)this.CreateInstance(typeof(c__ws_result));
        c__trim_view lstr_return = (c__trim_view)this.CreateInstance(typeof(c__trim_view));

        // Get token
        lstr_token = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("AttributeLink"), new PBString("None"));

        lobj_inputs = (PBOleObject)this.CreateInstance(typeof(PBOleObject));

        // Make sure service is available
        lstr_ws_result = (c__ws_result)PBSystemFunctions.PBClone(of_chk_available());
        // The status tested here is the availability result just cloned into lstr_ws_result;
        // that result's message is used only on the else branch.
        if ((PBLong)lstr_ws_result.ws_status == new PBInt(0))
        {
            // make sure we have a valid session object
            ll_doc_id = PBSystemFunctions.Long(doc_id);

            // getrecord is called with one argument, the id converted by Long. The object it
            // returns supplies the number and extension attributes and is also the target of the
            // later getdocument call.
            lobj_inputs = (PBOleObject)gobj_trim.__invoke_method(new PBString("getrecord"), new PBUInt((ushort)(1)), new PBUnboundedAnyArray(new PBAny(ll_doc_id)), PBBoolean.True);
            // The test uses a bitwise AND, so both IsValid and IsNull are evaluated and the branch
            // runs only when both checks pass.
            if (PBSystemFunctions.IsValid(lobj_inputs) & !PBSystemFunctions.IsNull(lobj_inputs))
            {
                // pickup the attributes
                lstr_number = (PBString)lobj_inputs["number", PBBoolean.True];
                lstr_ext = (PBString)lobj_inputs["extension", PBBoolean.True];

                // generate a temporary filename
                PBSystemFunctions.Randomize(new PBInt(0));
                ll_rand = PBSystemFunctions.Rand(new PBInt(10000));
                // Opening this fixed path for write in Replace mode and closing it at once leaves
                // an empty file there, created or truncated. The variable is then reused for the
                // generated name.
                lstr_file = new PBString("c:\\request_temp.jpeg");
                li_num = Sybase.PowerBuilder.PBSystemFunctions.FileOpen(lstr_file, new PBFileModeValue(PBFileMode.StreamMode), new PBFileAccessValue(PBFileAccess.Write), new PBFileLockValue(PBFileLock.LockWrite), new PBWriteModeValue(PBWriteMode.Replace));
                Sybase.PowerBuilder.PBSystemFunctions.FileClose(li_num);

                // create token
                lstr_destination = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("TRAVELLERTRIMVIEWPATH"), new PBString(""));
                // An empty viewer path stops the method here with status -1, after that empty file
                // has already been written.
                if (lstr_destination == new PBString(""))
                {
                    lstr_return.ws_status = new PBInt(-1);
                    lstr_return.ws_message = new PBString("Error -  Traveller Trim viewer path is not set");
                    return lstr_return;
                }


                // Pos starts searching at the last character, so it returns nonzero only when the
                // path already ends in a backslash. For C:\view it returns 0 and a separator is
                // added; for C:\view\ it returns the last position and none is added.
                ll_pos = PBSystemFunctions.Pos(lstr_destination, new PBString("\\"), PBSystemFunctions.Len(lstr_destination));
                if (ll_pos == new PBInt(0))
                {
                    lstr_destination = lstr_destination + new PBString("\\ralririx_root\\file\\session\\__webservice__\\c\\");
                }
                else
                {
                    lstr_destination = lstr_destination + new PBString("ralririx_root\\file\\session\\__webservice__\\c\\");
                }

                // With request 42, a random draw of 377 and extension "pdf", the name becomes
                // "elrilin_42_377.pdf"; the random part comes from Rand(10000), so it lies in
                // 1..10000.
                lstr_file = new PBString("elrilin_") + PBSystemFunctions.String(request_id) + new PBString("_") + PBSystemFunctions.String(ll_rand) + new PBString(".") + lstr_ext;
                lstr_destination = lstr_destination + lstr_file;

                // getdocument takes four arguments: the full destination path, false, a checkout
                // comment and a single space. Its result is not checked, so the file check below
                // is the only sign that anything was written.
                lobj_inputs.__invoke_method(new PBString("getdocument"), new PBUInt((ushort)(4)), new PBUnboundedAnyArray(new PBAny(lstr_destination), new PBAny(new PBBoolean(false)), new PBAny(new PBString("Checked out via SDK")), new PBAny(new PBString(" "))), PBBoolean.True);
                // file_name holds only the bare generated name, without any directory, and is set
                // even if no file is found later.
                lstr_return.file_name = lstr_file;

                // read the file
                lstr_file = new PBString("c:\\") + lstr_file;
                // The read uses the root of drive C plus the generated name, not lstr_destination,
                // so base64_string is filled only when a file with that name exists there.
                lb_rtn = Sybase.PowerBuilder.PBSystemFunctions.FileExists(lstr_file);
                if (lb_rtn == new PBBoolean(true))
                {
                    // In stream mode FileReadEx reads the whole file into the blob, and the handle
                    // is closed before encoding.
                    li_num = Sybase.PowerBuilder.PBSystemFunctions.FileOpen(lstr_file, new PBFileModeValue(PBFileMode.StreamMode));
                    li_rtn = Sybase.PowerBuilder.PBSystemFunctions.FileReadEx(li_num, ref lblb_File);
                    Sybase.PowerBuilder.PBSystemFunctions.FileClose(li_num);
                    // The converter is called with mode "E" and with the string, blob and
                    // lstr_custom1 passed by reference. Whatever it leaves in lstr_base64 becomes
                    // base64_string, and its return code is not checked.
                    li_rtn = c__f_rs_base64_converter.f_rs_base64_converter(new PBString("E"), ref lstr_base64, ref lblb_File, ref lstr_custom1);
                    lstr_return.base64_string = lstr_base64;
                }
            }
        }
        else
        {
            // When the service is unavailable, the status is forced to -1 and the availability
            // check's own message is passed through.
            lstr_return.ws_status = new PBInt(-1);
            lstr_return.ws_message = lstr_ws_result.ws_message;
        }
        // On the success path ws_status and ws_message are not assigned here, so they keep
        // whatever the newly created c__trim_view holds. The same object is returned unchanged if
        // getrecord yields no valid object.
        return lstr_return;
    }
    #endregion

    #region Constructor/destructor
    [PBEvent("create")]
    public override void create()
    {
        // The base class is created first, and only then does the constructor event fire.
        base.create();
        TriggerEvent("constructor");
    }

    [PBEvent("destroy")]
    public override void destroy()
    {
        // Teardown runs in reverse order: the destructor event fires before the base class is
        // destroyed.
        TriggerEvent("destructor");
        base.destroy();
    }
    #endregion

    #region TypeConverters
    public static explicit operator c__nvo_trim(PBAny v)
    {
        // A PBAny holding an unbounded array is treated as a flattened instance. A new object is
        // filled from it and returned only when FromUnboundedAnyArray reports a value above zero,
        // otherwise null.
        if (v.Value is PBUnboundedAnyArray)
        {
            PBUnboundedAnyArray composite = (PBUnboundedAnyArray)v.Value;
            c__nvo_trim ret = new c__nvo_trim();
            if (ret.FromUnboundedAnyArray(composite) > 0)
                return ret;
            else
                return null;
        }
        else
        {
            // Any other value is cast directly, which throws an InvalidCastException if it is a
            // non-null object of another type.
            return (c__nvo_trim)v.Value;
        }
    }
    #endregion

    public c__nvo_trim()
    {
        // _init runs on every construction, including the one made inside the conversion operator
        // above.
        _init();
    }
}
