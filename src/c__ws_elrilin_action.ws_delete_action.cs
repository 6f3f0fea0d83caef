/*
 * Deletes one action of a service request for a logged-in caller and returns a status string.
 * After the login check, it reads the caller's responsible code, the request's codes and the
 * action's assignment row while that row still exists. It then switches the shared sqlca
 * connection to manual commit and deletes the action from sr_assigned_to and its related tables in
 * a fixed order. Any delete that fails rolls back the whole batch and returns "Error deleting
 * action". Only after the single commit does it write an audit entry, an event, a request comment,
 * a mail and a notification that describe the deleted action.
 */
using System;
using System.Data;
using System.Data.Common;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using DB = Sybase.PowerBuilder.DB;

public partial class c__ws_elrilin_action : PBNonVisualObject {

    [PBFunctionAttribute("ws_delete_action", PBModifier.Public, PBFunctionType.Function)]
    public virtual PBString ws_delete_action(PBString user_id, PBString password, PBLong request_id, PBLong action_id, PBString comment_text) {
        PBLong lResult = PBLong.DefaultValue;
        PBString lsMessage = PBString.DefaultValue;
        PBString lsText = PBString.DefaultValue;
        PBString lsEntity = PBString.DefaultValue;
        PBString lsServiceCode = PBString.DefaultValue;
        PBString lsRequestCode = PBString.DefaultValue;
        PBString lsFunctionCode = PBString.DefaultValue;
        PBString lsResponsible = PBString.DefaultValue;
        PBString lsReasonAssigned = PBString.DefaultValue;
        PBString lsOutcomeCode = PBString.DefaultValue;
        PBString lsResponsibleCode = PBString.DefaultValue;
        PBString lsRecordKey = PBString.DefaultValue;
        PBString lsAuditType = PBString.DefaultValue;
        PBString lsGroupName = PBString.DefaultValue;
        PBString lsAuditEntity = PBString.DefaultValue;
        PBString lsFieldName = PBString.DefaultValue;
        PBString lsReason = PBString.DefaultValue;
        PBString lsNewValue = PBString.DefaultValue;
        PBString lsDesc = PBString.DefaultValue;
        PBString lsActionDesc = PBString.DefaultValue;
        PBDate ldDate = PBDate.DefaultValue;
        PBTime ldtTime = PBTime.DefaultValue;
        PBDateTime ldAssignTime = PBDateTime.DefaultValue;
        PBDateTime ldBookedTime = PBDateTime.DefaultValue;
        PBBoolean lbValidated = PBBoolean.DefaultValue;
        c__u_rs_nvo_act_process lnvoActionProc = null;
        // These instances are filled field by field further down; lnvoLoginResult is replaced at
        // once by the clone of the login check.
        c__login_result lnvoLoginResult = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        c__st_rs_event_ret lstEventRet = (c__st_rs_event_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_event_ret));
        c__st_rs_code_ret lstCodeRet = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
        c__st_rs_notify_ret lstNotifyRet = (c__st_rs_notify_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_notify_ret));
        c__st_rs_req_mail lstMail = (c__st_rs_req_mail)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_mail));
        // A clone is kept, so reading or changing it here never touches the object that
        // f_check_login returned.
        lnvoLoginResult = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login((PBString)user_id,(PBString)password));
        lbValidated = lnvoLoginResult.validated;
        lResult = lnvoLoginResult.ws_status;
        lsMessage = lnvoLoginResult.ws_message;
        // A failed login returns the login check's own message, and nothing is read or deleted.
        if (lbValidated == false)	{
            return lsMessage;
        }
        // lsMessage is not reassigned after this line, so every path that reaches the end returns
        // "SUCCESS", whatever the later logging helpers do.
        lsMessage = (PBString)("SUCCESS");
        IPBValue[] laUserValues = new IPBValue[]{lsResponsibleCode};
        // upper() is applied to both sides, so user_id matches case-insensitively, e.g. "jsmith"
        // finds a row stored as "JSMITH". The code read here is the author of the audit entry,
        // event and comment, and the sender of the notification.
        DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DB.DBStatement(new DB.DBStatement(new string[]{ "select responsible_code     from sr_responsible    where upper (user_id)= upper (",")" }, new IPBValue[]{(PBString)user_id}), new DB.DBOutputVarInfo[]{new DB.DBOutputVarInfo(false)}),  new IPBValue[]{(PBString)user_id}, laUserValues, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca); 
        lsResponsibleCode = (PBString)laUserValues[0];
        lnvoActionProc = (c__u_rs_nvo_act_process)base.CreateInstance(typeof(c__u_rs_nvo_act_process));
        // The reason is checked after the responsible lookup but before the request is read, so a
        // missing reason writes nothing. Only null and "" are rejected; the text is not trimmed,
        // so a reason of only spaces passes.
        if ((PBSystemFunctions.IsNull((PBAny)comment_text)) | comment_text == (PBString)(""))	{
            lsMessage = (PBString)("Please provide a reason for this Delete");
            return lsMessage;
        }
        IPBValue[] laRequestValues = new IPBValue[]{lsServiceCode,lsRequestCode,lsFunctionCode};
        // The service, request and function codes become the keys of the action description lookup
        // and the arguments of uf_stats_act_rem.
        DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DB.DBStatement(new DB.DBStatement(new string[]{ "select service_code,request_code,function_code     from sr_requests    where request_id = "," " }, new IPBValue[]{(PBLong)request_id}), new DB.DBOutputVarInfo[]{new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false)}),  new IPBValue[]{(PBLong)request_id}, laRequestValues, new PBDataType[]{PBDataType.String,PBDataType.String,PBDataType.String}, c__traveller.GetCurrentApplication().sqlca); 
        lsServiceCode = (PBString)laRequestValues[0];
        lsRequestCode = (PBString)laRequestValues[1];
        lsFunctionCode = (PBString)laRequestValues[2];
        // Only the function code gets this null-to-empty step, so the lookup keys and the stats
        // call receive "" instead of null for it.
        if ((PBSystemFunctions.IsNull((PBAny)lsFunctionCode)))	{
            lsFunctionCode = (PBString)("");
        }
        IPBValue[] laAssignValues = new IPBValue[]{lsResponsible,lsReasonAssigned,lsOutcomeCode,ldAssignTime,ldBookedTime};
        DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DB.DBStatement(new DB.DBStatement(new string[]{ "select responsible_code,reason_assigned,outcome_code,assign_time,booked_time     from sr_assigned_to    where action_id = "," " }, new IPBValue[]{(PBLong)action_id}), new DB.DBOutputVarInfo[]{new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false),new DB.DBOutputVarInfo(false)}),  new IPBValue[]{(PBLong)action_id}, laAssignValues, new PBDataType[]{PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.DateTime,PBDataType.DateTime}, c__traveller.GetCurrentApplication().sqlca); 
        lsResponsible = (PBString)laAssignValues[0];
        lsReasonAssigned = (PBString)laAssignValues[1];
        lsOutcomeCode = (PBString)laAssignValues[2];
        ldAssignTime = (PBDateTime)laAssignValues[3];
        ldBookedTime = (PBDateTime)laAssignValues[4];
        // Lookup 32 with the four keys gives lsActionDesc, which later appears in brackets in the
        // mail body and mail reason.
        lstCodeRet.s_code_no = (PBInt)(32);
        lstCodeRet.s_key1 = lsServiceCode;
        lstCodeRet.s_key2 = lsRequestCode;
        lstCodeRet.s_key3 = lsFunctionCode;
        lstCodeRet.s_key4 = lsReasonAssigned;
        lsActionDesc = (PBString)(c__f_rs_get_code_desc.f_rs_get_code_desc(lstCodeRet));
        // This call runs while the assignment row still exists and before AutoCommit is turned
        // off, with the action's codes and the flag "N".
        lnvoActionProc.uf_stats_act_rem((PBLong)(action_id),((PBString)(lsServiceCode)),((PBString)(lsRequestCode)),((PBString)(lsFunctionCode)),(PBString)("N"));
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
        DB.PBSQL.Delete(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DB.DBStatement(new string[]{ "delete from sr_assigned_to WHERE action_id = "," " }, new IPBValue[]{(PBLong)action_id}),  new IPBValue[]{(PBLong)action_id}, c__traveller.GetCurrentApplication().sqlca); 
        // The first delete requires SQLCode 0, so any other code rolls back here. The later
        // deletes roll back only on -1, so a related table with no matching rows does not stop the
        // run.
        if (c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)(0))	{
            DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca); 
            return (PBString)("Error deleting action");
        }
        DB.PBSQL.Delete(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DB.DBStatement(new string[]{ "delete from sr_act_udf WHERE action_id = "," " }, new IPBValue[]{(PBLong)action_id}),  new IPBValue[]{(PBLong)action_id}, c__traveller.GetCurrentApplication().sqlca); 
        if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(-1))	{
            DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca); 
            return (PBString)("Error deleting action");
        }
        // This table is matched on both request_id and action_id; an attachment row of another
        // request with the same action_id is kept.
        DB.PBSQL.Delete(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DB.DBStatement(new string[]{ "delete from sr_new_attach WHERE request_id = ","    and action_id = "," " }, new IPBValue[]{(PBLong)request_id,(PBLong)action_id}),  new IPBValue[]{(PBLong)request_id,(PBLong)action_id}, c__traveller.GetCurrentApplication().sqlca); 
        if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(-1))	{
            DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca); 
            return (PBString)("Error deleting action");
        }
        // pb_audit stores record_key as text, so the action id is converted, e.g. 57 becomes "57".
        lsText = (PBString)(PBSystemFunctions.String((PBAny)action_id));
        lsEntity = (PBString)("ACTION");
        DB.PBSQL.Delete(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DB.DBStatement(new string[]{ "delete from pb_audit WHERE record_key = ","    and entity = "," " }, new IPBValue[]{lsText,lsEntity}), new IPBValue[]{lsText,lsEntity}, c__traveller.GetCurrentApplication().sqlca); 
        if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(-1))	{
            DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca); 
            return (PBString)("Error deleting action");
        }
        lsText = (PBString)(PBSystemFunctions.String((PBAny)action_id));
        lsEntity = (PBString)("A");
        // Comments of an action are keyed by the text form of its id with key_class "A".
        DB.PBSQL.Delete(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DB.DBStatement(new string[]{ "delete from sr_comments WHERE key_code = ","    and key_class = "," " }, new IPBValue[]{lsText,lsEntity}), new IPBValue[]{lsText,lsEntity}, c__traveller.GetCurrentApplication().sqlca); 
        if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(-1))	{
            DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca); 
            return (PBString)("Error deleting action");
        }
        lsEntity = (PBString)("A");
        // Unlike sr_comments, sr_event_det is matched on the numeric key_id, still with key_class
        // "A".
        DB.PBSQL.Delete(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DB.DBStatement(new string[]{ "delete from sr_event_det WHERE key_id = ","    and key_class = "," " }, new IPBValue[]{(PBLong)action_id,lsEntity}), new IPBValue[]{(PBLong)action_id,lsEntity}, c__traveller.GetCurrentApplication().sqlca); 
        if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(-1))	{
            DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca); 
            return (PBString)("Error deleting action");
        }
        DB.PBSQL.Delete(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DB.DBStatement(new string[]{ "delete from sr_action_text WHERE action_id = "," " }, new IPBValue[]{(PBLong)action_id}),  new IPBValue[]{(PBLong)action_id}, c__traveller.GetCurrentApplication().sqlca); 
        if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(-1))	{
            DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca); 
            return (PBString)("Error deleting action");
        }
        DB.PBSQL.Delete(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DB.DBStatement(new string[]{ "delete from sr_escalate_log WHERE request_id = ","    and action_id = "," " }, new IPBValue[]{(PBLong)request_id,(PBLong)action_id}),  new IPBValue[]{(PBLong)request_id,(PBLong)action_id}, c__traveller.GetCurrentApplication().sqlca); 
        if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(-1))	{
            DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca); 
            return (PBString)("Error deleting action");
        }
        DB.PBSQL.Delete(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DB.DBStatement(new string[]{ "delete from sr_new_reassign WHERE request_id = ","    and action_id = "," " }, new IPBValue[]{(PBLong)request_id,(PBLong)action_id}),  new IPBValue[]{(PBLong)request_id,(PBLong)action_id}, c__traveller.GetCurrentApplication().sqlca); 
        if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(-1))	{
            DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca); 
            return (PBString)("Error deleting action");
        }
        DB.PBSQL.Delete(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DB.DBStatement(new string[]{ "delete from sr_suspend_det WHERE request_id = ","    and action_id = "," " }, new IPBValue[]{(PBLong)request_id,(PBLong)action_id}),  new IPBValue[]{(PBLong)request_id,(PBLong)action_id}, c__traveller.GetCurrentApplication().sqlca); 
        if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(-1))	{
            DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca); 
            return (PBString)("Error deleting action");
        }
        lsText = (PBString)(PBSystemFunctions.String((PBAny)action_id));
        lsEntity = (PBString)("ACTION");
        // sr_request_look is keyed like pb_audit, by the action id as text and entity "ACTION".
        DB.PBSQL.Delete(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DB.DBStatement(new string[]{ "delete from sr_request_look WHERE record_key = ","    and entity = "," " }, new IPBValue[]{lsText,lsEntity}), new IPBValue[]{lsText,lsEntity}, c__traveller.GetCurrentApplication().sqlca); 
        if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(-1))	{
            DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca); 
            return (PBString)("Error deleting action");
        }
        // Rows are removed where the action is either action_id or after_action_id within the
        // request, so entries that point to this action through after_action_id go too.
        DB.PBSQL.Delete(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DB.DBStatement(new string[]{ "delete from sr_req_manual_act WHERE request_id = ","    and (after_action_id = "," or action_id = ",")" }, new IPBValue[]{(PBLong)request_id,(PBLong)action_id,(PBLong)action_id}),  new IPBValue[]{(PBLong)request_id,(PBLong)action_id,(PBLong)action_id}, c__traveller.GetCurrentApplication().sqlca); 
        // Commit is reached only after every earlier delete passed its check; a -1 on this last
        // delete rolls back all of them.
        if (c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)(-1))	{
            DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca); 
        }
        else	{
            DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca); 
            return (PBString)("Error deleting action");
        }
        // From here on, all writes run after the commit, and their outcome does not change the
        // returned "SUCCESS".
        lsRecordKey = (PBString)(PBSystemFunctions.String((PBAny)request_id));
        lsAuditType = (PBString)("D");
        lsGroupName = (PBString)("REQUEST");
        lsAuditEntity = (PBString)("ACTION");
        lsFieldName = (PBString)("Action");
        // For action_id 57 this gives "Action 57 was deleted see comment for details", which is
        // used as the audit reason, with an empty new value.
        lsDesc = (PBString)("Action ") + PBSystemFunctions.String((PBAny)action_id) + (PBString)(" was deleted see comment for details");
        lsReason = (PBString)(lsDesc);
        lsNewValue = (PBString)("");
        // lsResponsibleCode is passed by ref, so the helper can change the value that the event,
        // comment and notification use afterwards.
        c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref lsResponsibleCode,(PBString)lsGroupName,(PBString)lsAuditEntity,(PBString)lsFieldName,(PBString)lsAuditType,(PBString)lsRecordKey,(PBString)lsReason,(PBString)lsNewValue);
        // The event is stored against the request (class "R", key request_id), not the action,
        // whose own event rows with class "A" were removed above.
        lstEventRet.s_key_id.AssignFrom((PBDecimal)(request_id));
        lstEventRet.s_class = (PBString)("R");
        lstEventRet.s_type = (PBString)("Delete Action");
        // Lookup 6 keyed by the assigned officer gives the text after "was for".
        lstCodeRet.s_code_no = (PBInt)(6);
        lstCodeRet.s_key1 = lsResponsible;
        lsText = (PBString)(c__f_rs_get_code_desc.f_rs_get_code_desc(lstCodeRet));
        lsDesc = (PBString)("Action ") + PBSystemFunctions.String((PBAny)action_id) + (PBString)(" deleted was for ") + lsText + (PBString)(" to ");
        lstCodeRet.s_code_no = (PBInt)(32);
        lstCodeRet.s_key1 = lsServiceCode;
        lstCodeRet.s_key2 = lsRequestCode;
        lstCodeRet.s_key3 = lsFunctionCode;
        lstCodeRet.s_key4 = lsReasonAssigned;
        lsText = (PBString)(c__f_rs_get_code_desc.f_rs_get_code_desc(lstCodeRet));
        lsDesc += lsText;
        ldDate = (PBDate)(PBSystemFunctions.Date((PBAny)ldAssignTime));
        lsText = (PBString)(PBSystemFunctions.String((PBAny)ldDate, (PBString)("dd-mmm-yyyy")));
        lsDesc = lsDesc + (PBString)(" assigned ") + lsText;
        ldtTime = (PBTime)(PBSystemFunctions.Time((PBAny)ldAssignTime));
        lsText = (PBString)(PBSystemFunctions.String((PBAny)ldtTime, (PBString)("hh:mm AM/PM")));
        lsDesc = lsDesc + (PBString)(" @ ") + lsText;
        ldDate = (PBDate)(PBSystemFunctions.Date((PBAny)ldBookedTime));
        lsText = (PBString)(PBSystemFunctions.String((PBAny)ldDate, (PBString)("dd-mmm-yyyy")));
        lsDesc = lsDesc + (PBString)(" due ") + lsText;
        ldtTime = (PBTime)(PBSystemFunctions.Time((PBAny)ldBookedTime));
        lsText = (PBString)(PBSystemFunctions.String((PBAny)ldtTime, (PBString)("hh:mm AM/PM")));
        lsDesc = lsDesc + (PBString)(" @ ") + lsText;
        // For action 57 the text reads "Action 57 deleted was for <officer text> to <action text>
        // assigned <date> @ <time> due <date> @ <time>".
        lstEventRet.s_desc = (PBString)(lsDesc);
        lstEventRet.s_officer = (PBString)(lsResponsibleCode);
        c__f_rs_set_event_entry.f_rs_set_event_entry((c__st_rs_event_ret)lstEventRet);
        lsText = (PBString)(PBSystemFunctions.String((PBAny)request_id));
        // lsDesc is reused: the caller's reason follows a CR LF, e.g. "Action 57 delete reason
        // given was..." then the reason on the next line. This same text is the comment and the
        // mail detail.
        lsDesc = (PBString)("Action ") + PBSystemFunctions.String((PBAny)action_id) + (PBString)(" delete reason given was... \r\n") + (PBString)(comment_text);
        // The comment is filed under the request id as text with class "R", so it stays visible on
        // the request after the action is gone.
        c__f_rs_set_comment.f_rs_set_comment((PBString)(lsText),(PBString)("R"),(PBString)("Delete Action"),(PBString)(lsDesc),(PBString)(lsResponsibleCode));
        // The mail goes to the officer the action was assigned to, read from sr_assigned_to before
        // the delete.
        lstMail.s_officer_id = (PBString)(lsResponsible);
        lstMail.s_req_id = (PBLong)(request_id);
        lstMail.s_message = c__f_rs_build_email_body.f_rs_build_email_body((PBLong)(request_id),(PBLong)(0),(PBString)("Action ") + PBSystemFunctions.String((PBAny)action_id) + (PBString)(" (") + lsActionDesc + (PBString)(")") + (PBString)(" has been deleted."),lsDesc,(PBString)("Y"));
        lstMail.s_reason = (PBString)("Action_id ") + PBSystemFunctions.String((PBAny)action_id) + (PBString)(" (") + lsActionDesc + (PBString)(")") + (PBString)(" has been deleted");
        lstMail.s_officer_type = (PBString)("R");
        c__f_rs_send_mail.f_rs_send_mail((c__st_rs_req_mail)lstMail);
        lstNotifyRet.s_request_id = (PBLong)(request_id);
        // The notification is raised on the request with action id 0, because the action id no
        // longer exists in sr_assigned_to.
        lstNotifyRet.s_action_id = (PBLong)(0);
        lstNotifyRet.s_officer_code = (PBString)(lsResponsible);
        lstNotifyRet.s_officer_type = (PBString)("R");
        lstNotifyRet.s_log_type = (PBString)("N");
        lstNotifyRet.s_comments = (PBString)("Action ") + PBSystemFunctions.String((PBAny)action_id) + (PBString)(" has been deleted.");
        lstNotifyRet.s_auto_ind = (PBString)("N");
        lstNotifyRet.s_class = (PBString)("R");
        lstNotifyRet.s_sender_code = (PBString)(lsResponsibleCode);
        // lstNotifyRet is passed by ref, so the helper may fill fields of it; it is not read again
        // here.
        c__f_rs_write_notify_entry.f_rs_write_notify_entry<c__st_rs_notify_ret>(ref lstNotifyRet);
        return lsMessage;
    }
}
