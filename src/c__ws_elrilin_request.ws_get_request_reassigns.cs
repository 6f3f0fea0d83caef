/*
 * Returns the reassignment history of one request as a c__reassign_list, after checking the
 * caller's login and data-security group. The login is checked first through f_check_login, and on
 * failure the list carries that result's status and message. If the login passes and
 * f_chk_data_secgroup accepts the request for the user's data group, a cursor over sr_new_reassign
 * is opened, rows are fetched newest first and copied into reassign_dets, and the cursor is
 * closed. Otherwise the list gets status -1 and a security message.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Graphics;
using Sybase.PowerBuilder.Web;


public partial class  c__ws_elrilin_request : PBNonVisualObject
{


    /// <summary>
    /// Function ws_get_request_reassigns
    /// </summary>
    /// Access Modifier: public
    /// Virtual mode: virtual
    /// <param name="user_id">Type: string</param>
    /// <param name="password">Type: string</param>
    /// <param name="request_id">Type: long</param>
    /// <returns>Type: c__reassign_list</returns>
    [PBFunctionAttribute("ws_get_request_reassigns", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__reassign_list ws_get_request_reassigns(PBString user_id, PBString password, PBLong request_id) {
        // These locals hold one fetched row at a time and are overwritten on every fetch,
        // including the last fetch that finds no row.
        PBLong l_status = PBLong.DefaultValue;
        PBLong l_request_id = PBLong.DefaultValue;
        PBLong l_action_id = PBLong.DefaultValue;
        PBLong l_count = PBLong.DefaultValue;
        PBString l_message = PBString.DefaultValue;
        PBString l_change_officer = PBString.DefaultValue;
        PBString l_reassign_type = PBString.DefaultValue;
        PBString l_reassign_code = PBString.DefaultValue;
        PBString l_old_responsible = PBString.DefaultValue;
        PBString l_new_responsible = PBString.DefaultValue;
        PBString l_comments = PBString.DefaultValue;
        PBString l_active_ind = PBString.DefaultValue;
        // Date and time come back as two separate DateTime columns, and both are used for ordering
        // and copied into each detail.
        PBDateTime l_change_date = PBDateTime.DefaultValue;
        PBDateTime l_change_time = PBDateTime.DefaultValue;
        PBBoolean l_validated = PBBoolean.DefaultValue;
        c__login_result ls_reqdata = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        // The same list object is returned on every path, so its status, message or details depend
        // on which branch ran.
        c__reassign_list ls_reassigns = (c__reassign_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__reassign_list));
        DBCursor cursor1 = null;
        // The login result is cloned, so the reads below use a copy of what f_check_login
        // returned.
        ls_reqdata = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        l_validated = ls_reqdata.validated;
        l_status = ls_reqdata.ws_status;
        // A failed login returns the login's own status and message without touching the database.
        if (l_validated == (PBBoolean)false) {
            l_message = ls_reqdata.ws_message;
            ls_reassigns.ws_status = l_status;
            ls_reassigns.ws_message = l_message;
        }
        else if (c__f_chk_data_secgroup.f_chk_data_secgroup( request_id, ls_reqdata.data_group )== (PBBoolean)true) {
            {
                // The SQL is split around the bound request_id, giving WHERE request_id = value
                // followed by ORDER BY change_date DESC, change_time DESC. Two changes on the same
                // date therefore come out with the later time first.
                cursor1 = new DBCursor("__DBVARPrefix_c1", new string[]{ "   SELECT request_id,action_id,change_date,change_time,change_officer,reassign_type,reassign_code,   old_responsible,new_responsible,reassign_comments,active_ind    FROM sr_new_reassign    WHERE request_id = ",
                 "    ORDER BY change_date DESC,change_time DESC " },new IPBValue[]{ request_id},c__traveller.GetCurrentApplication().sqlca);
                if(cursor1 == null)
                {
                    cursor1 = new DBCursor("__DBVARPrefix_c1", new string[]{ "   SELECT request_id,action_id,change_date,change_time,change_officer,reassign_type,reassign_code,   old_responsible,new_responsible,reassign_comments,active_ind    FROM sr_new_reassign    WHERE request_id = ",
                     "    ORDER BY change_date DESC,change_time DESC " },new IPBValue[]{ request_id},c__traveller.GetCurrentApplication().sqlca);
                }
                // The cursor runs on the application's sqlca transaction, and the loop below
                // checks the same sqlca's SQLCode.
                PBSQL.Open(PBSession.CurrentSession.rtthis, cursor1);
            }
            // l_count is both the number of rows kept and the position of the detail being filled.
            l_count = (PBLong)new PBInt(0);
            // The do-while fetches at least once and stops on any nonzero SQLCode. That covers
            // both running out of rows and a fetch error.
            do {
                {
                    // The current locals are passed in, and Fetch writes the row's values into
                    // this array in SELECT column order. The type list must follow that same
                    // order.
                    IPBValue[] _result_=new IPBValue[]{ l_request_id,
                     l_action_id, l_change_date, l_change_time, l_change_officer, l_reassign_type, l_reassign_code, l_old_responsible, l_new_responsible,
                     l_comments, l_active_ind};
                    PBSQL.Fetch(PBSession.CurrentSession.rtthis, cursor1, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                     new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                     new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}
                    , DBFetchDirection.NEXT_ROW), new PBDataType[]{ PBDataType.Long, PBDataType.Long, PBDataType.DateTime, PBDataType.DateTime,
                     PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, _result_);
                    // Index 9 is the reassign_comments column, which is stored in the comments
                    // field.
                    l_request_id=(PBLong)_result_[0];
                    l_action_id=(PBLong)_result_[1];
                    l_change_date=(PBDateTime)_result_[2];
                    l_change_time=(PBDateTime)_result_[3];
                    l_change_officer=(PBString)_result_[4];
                    l_reassign_type=(PBString)_result_[5];
                    l_reassign_code=(PBString)_result_[6];
                    l_old_responsible=(PBString)_result_[7];
                    l_new_responsible=(PBString)_result_[8];
                    l_comments=(PBString)_result_[9];
                    l_active_ind=(PBString)_result_[10];
                    // Only a successful fetch adds a detail, so the final fetch that ends the loop
                    // leaves the list unchanged.
                    if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)) {
                        // Every assignment below targets the element at position l_count, so three
                        // fetched rows fill positions 1, 2 and 3. request_id is rewritten on each
                        // row with the same bound value.
                        l_count = l_count + 1;
                        ls_reassigns.request_id = l_request_id;
                        ((c__reassign_details)(ls_reassigns.reassign_dets[ls_reassigns.reassign_dets.Extend((int)l_count)])).action_id = l_action_id;
                        ((c__reassign_details)(ls_reassigns.reassign_dets[ls_reassigns.reassign_dets.Extend((int)l_count)])).change_date = l_change_date;
                        ((c__reassign_details)(ls_reassigns.reassign_dets[ls_reassigns.reassign_dets.Extend((int)l_count)])).change_time = l_change_time;
                        ((c__reassign_details)(ls_reassigns.reassign_dets[ls_reassigns.reassign_dets.Extend((int)l_count)])).change_date = l_change_date;
                        ((c__reassign_details)(ls_reassigns.reassign_dets[ls_reassigns.reassign_dets.Extend((int)l_count)])).change_officer = l_change_officer;
                        ((c__reassign_details)(ls_reassigns.reassign_dets[ls_reassigns.reassign_dets.Extend((int)l_count)])).reassign_type = l_reassign_type;
                        ((c__reassign_details)(ls_reassigns.reassign_dets[ls_reassigns.reassign_dets.Extend((int)l_count)])).reassign_code = l_reassign_code;
                        ((c__reassign_details)(ls_reassigns.reassign_dets[ls_reassigns.reassign_dets.Extend((int)l_count)])).old_responsible = l_old_responsible;
                        ((c__reassign_details)(ls_reassigns.reassign_dets[ls_reassigns.reassign_dets.Extend((int)l_count)])).new_responsible = l_new_responsible;
                        ((c__reassign_details)(ls_reassigns.reassign_dets[ls_reassigns.reassign_dets.Extend((int)l_count)])).comments = l_comments;
                        ((c__reassign_details)(ls_reassigns.reassign_dets[ls_reassigns.reassign_dets.Extend((int)l_count)])).active_ind = l_active_ind;
                    }
                }
            } while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)));
            // The cursor is opened only in this branch, so it is closed here after the loop.
            PBSQL.Close(PBSession.CurrentSession.rtthis, cursor1);
        }
        else {
            // A request outside the user's data group gets status -1 and this fixed message, and
            // no query runs.
            l_message = new PBString("Inadequate Data Security to view request.");
            ls_reassigns.ws_status = (PBLong)new PBInt(-1);
            ls_reassigns.ws_message = l_message;
        }
        // The cursor is closed in the data-security branch after the loop ends.
        return ls_reassigns;
    }
}
