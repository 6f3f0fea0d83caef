/*
 * Picks a start screen from the action id and builds the link file path from the first entry of
 * l_s_crm_param, falling back to c:\. It replaces any existing file at that path with a four-line
 * [ElrilinCRM] section and returns the path.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;

/// <summary>
/// Global function that writes a ElrilinLink.mrt file holding the request id, the action id and the
/// start screen, then returns the file's path.
/// </summary>
[PBGroup("f_rs_create_elrilin_link", PBGroupType.Function, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl")]
public class c__f_rs_create_elrilin_link : PBFunction_Object
{
    [PBFunction("f_rs_create_elrilin_link", PBModifier.Public, PBFunctionType.GlobalFunction)]
    public static PBString f_rs_create_elrilin_link(PBString a_param, PBLong a_req_id, PBLong a_act_id)
    {
        PBLong ln_request_id = PBLong.DefaultValue;
        PBLong ln_action_id = PBLong.DefaultValue;
        PBInt ln_fileid = PBInt.DefaultValue;
        PBUnboundedStringArray l_s_crm_param = new PBUnboundedStringArray();
        PBString ls_start = PBString.DefaultValue;
        PBString ls_file = PBString.DefaultValue;
        PBString ls_filename = PBString.DefaultValue;
        PBString ls_temp = PBString.DefaultValue;
        PBString ls_filename_in = PBString.DefaultValue;
        PBString ls_summary_ind = PBString.DefaultValue;

        // Extract the params
        ln_request_id = a_req_id;
        ln_action_id = a_act_id;

        // Set Start Screen Command
        if((bool)(ln_action_id == (PBLong)new PBInt(0) | ls_summary_ind == new PBString("Y")))
        {
            ls_start = new PBString("ReqSummary");
        }
        else
        {
            ls_start = new PBString("ActSummary");
        }

        // Set file path
        if((bool)((PBString)((PBArray)l_s_crm_param)[(PBLong)new PBInt(1)] != new PBString("")))
        {
            ls_file = (PBString)((PBArray)l_s_crm_param)[(PBLong)new PBInt(1)] + new PBString("\\");
        }
        else
        {
            ls_file = new PBString("c:\\");
        }

        // Create File
        ls_temp = new PBString("ElrilinLink.mrt");
        ls_file = ls_file + ls_temp;

        // Create file
        ls_filename = ls_file;
        ls_filename_in = ls_filename;

        // The old file is deleted first because the open below appends, so only the new lines end
        // up in the file.
        if((bool)(Sybase.PowerBuilder.PBSystemFunctions.FileExists(ls_filename_in) == new PBBoolean(true)))
        {
            Sybase.PowerBuilder.PBSystemFunctions.FileDelete(ls_filename_in);
        }

        // Line mode appends each FileWrite as its own line.
        ln_fileid = Sybase.PowerBuilder.PBSystemFunctions.FileOpen(ls_filename_in, new PBFileModeValue(PBFileMode.LineMode), new PBFileAccessValue(PBFileAccess.Write), new PBFileLockValue(PBFileLock.LockWrite), new PBWriteModeValue(PBWriteMode.Append));

        // Write details
        Sybase.PowerBuilder.PBSystemFunctions.FileWrite(ln_fileid, new PBString("[ElrilinCRM]"));
        // Example: request 123 and action 0 write "RequestID=123", "ActionID=0" and
        // "Start=ReqSummary".
        Sybase.PowerBuilder.PBSystemFunctions.FileWrite(ln_fileid, new PBString("RequestID=") + Sybase.PowerBuilder.PBSystemFunctions.String(ln_request_id));
        Sybase.PowerBuilder.PBSystemFunctions.FileWrite(ln_fileid, new PBString("ActionID=") + Sybase.PowerBuilder.PBSystemFunctions.String(ln_action_id));
        Sybase.PowerBuilder.PBSystemFunctions.FileWrite(ln_fileid, new PBString("Start=") + ls_start);

        // Close file
        Sybase.PowerBuilder.PBSystemFunctions.FileClose(ln_fileid);

        // Set RTN
        
        return ls_filename_in;
    }
    
}
