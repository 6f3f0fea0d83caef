/*
 * Records one more escalation for the action assignment identified by the given id. It reads the
 * assignment row from sr_assigned_to. It then runs three select-then-update passes over the
 * outcome, action and officer summary tables, each keyed by the assignment date plus the service,
 * request and function codes. Each pass adds one to the escalated counter and passes the other six
 * counters back unchanged. Finally it hands the action id and the flag "Y" to
 * uf_upd_sr_assigned_to_5.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.Drawing;
using System.Security.Principal;
using Sybase.PowerBuilder.DB;

[PBGroup("u_rs_nvo_act_process", PBGroupType.UserObj, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null)]
 
public partial class c__u_rs_nvo_act_process : PBNonVisualObject 
{

/// <summary>
/// Builds the output-variable descriptors a DBStatement needs, one per selected column, each
/// created with false.
/// </summary>
private static DBOutputVarInfo[] NewOutputInfo(int count)
{
	DBOutputVarInfo[] info = new DBOutputVarInfo[count];
	for (int idx = 0; idx < count; idx++)
	{
		info[idx] = new DBOutputVarInfo(false);
	}
	return info;
}

/// <summary>
/// Gives the type list for the seven summary counter columns, which are all read as Long.
/// </summary>
private static PBDataType[] NewLongTypes(int count)
{
	PBDataType[] types = new PBDataType[count];
	for (int idx = 0; idx < count; idx++)
	{
		types[idx] = PBDataType.Long;
	}
	return types;
}

/// <summary>
/// The service, request and function arguments become key values in the summary-table lookups; the
/// count argument is not read by this method.
/// </summary>
[PBFunction("uf_stats_act_esc", PBModifier.Public, PBFunctionType.Subroutine)]
public virtual void uf_stats_act_esc(PBLong a_act_id, PBString a_service, PBString a_request, PBString a_function, PBString a_count)
{
PBLong v_return = PBLong.DefaultValue;
PBLong request_id = PBLong.DefaultValue;
PBLong act_id = PBLong.DefaultValue;
PBLong esc_count = PBLong.DefaultValue;
PBLong call = PBLong.DefaultValue;
PBLong refer = PBLong.DefaultValue;
PBLong count = PBLong.DefaultValue;
PBLong open = PBLong.DefaultValue;
PBLong close = PBLong.DefaultValue;
PBLong outtime = PBLong.DefaultValue;
PBLong escalate = PBLong.DefaultValue;
PBLong esc_inc = PBLong.DefaultValue;
PBString service = PBString.DefaultValue;
PBString request = PBString.DefaultValue;
PBString officer = PBString.DefaultValue;
PBString action = PBString.DefaultValue;
PBString finalised = PBString.DefaultValue;
PBString func = PBString.DefaultValue;
PBString responsible_type = PBString.DefaultValue;
PBString fin = PBString.DefaultValue;
PBString outcome = PBString.DefaultValue;
PBString in_time = PBString.DefaultValue;
PBString escalated = PBString.DefaultValue;
PBDateTime action_date = PBDateTime.DefaultValue;
act_id= a_act_id;
service= a_service;
request= a_request;
func= a_function;
// A null function code is replaced by a single space, so the FUNCTION_CODE filters below compare
// against a value rather than null.
if((bool)PBSystemFunctions.IsNull(func)) 
{
	func= new PBString(" ");
} 


// Passed to uf_upd_sr_assigned_to_5 at the end, together with the action id.
fin= new PBString("Y");

//select request
IPBValue[] assigned = new IPBValue[] { request_id, officer, action_date, action, outcome, finalised, in_time, escalated };
IntPtr session = PBSession.CurrentSession.rtthis;
DBStatement assignedSql = new DBStatement(
	new DBStatement(
		new string[] {
			"select request_id,responsible_code,assign_date,reason_assigned,   outcome_code,finalised_ind,in_time_ind,escalated_ind     from sr_assigned_to    where action_id = ",
			" " },
		new IPBValue[] { act_id }),
	NewOutputInfo(8));
PBDataType[] assignedTypes = new PBDataType[] {
	PBDataType.Long, PBDataType.String, PBDataType.DateTime, PBDataType.String,
	PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String };
// The select fills the assigned array in the column order of the query, and the lines below unpack
// it by position, so the two orders must match.
PBSQL.Select(session, assignedSql, new IPBValue[] { act_id }, assigned, assignedTypes, c__traveller.GetCurrentApplication().sqlca);
request_id= (PBLong)assigned[0];
officer= (PBString)assigned[1];
action_date= (PBDateTime)assigned[2];
action= (PBString)assigned[3];
outcome= (PBString)assigned[4];
finalised= (PBString)assigned[5];
in_time= (PBString)assigned[6];
escalated= (PBString)assigned[7];

// The step added to each ESCALATED_NO; a stored value of 4, for example, is written back as 5.
esc_inc= (PBLong)new PBInt(1);
// With no outcome code recorded, the outcome summary is skipped and only the action and officer
// summaries are updated.
if((bool)(PBSystemFunctions.IsNull(outcome) | outcome==new PBString(""))) 
{
} else 
{
	IPBValue[] outcomeSums = new IPBValue[] { call, refer, count, open, close, outtime, escalate };
	IntPtr outcomeSession = PBSession.CurrentSession.rtthis;
	DBStatement outcomeSql = new DBStatement(
		new DBStatement(
			new string[] {
				"select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from SR_SUM_OUTCOME    WHERE (OUTCOME_CODE = ",
				")AND    (SUM_DATE = ",
				")AND    (SERVICE_CODE = ",
				")AND    (REQUEST_CODE = ",
				")AND    (FUNCTION_CODE = ",
				")" },
			new IPBValue[] { outcome, action_date, service, request, func }),
		NewOutputInfo(7));
	// The outcome summary row is looked up by outcome code, assignment date, service, request and
	// function.
	PBSQL.Select(outcomeSession, outcomeSql, new IPBValue[] { outcome, action_date, service, request, func }, outcomeSums, NewLongTypes(7), c__traveller.GetCurrentApplication().sqlca);
	call= (PBLong)outcomeSums[0];
	refer= (PBLong)outcomeSums[1];
	count= (PBLong)outcomeSums[2];
	open= (PBLong)outcomeSums[3];
	close= (PBLong)outcomeSums[4];
	outtime= (PBLong)outcomeSums[5];
	escalate= (PBLong)outcomeSums[6];
	v_return= c__traveller.GetCurrentApplication().sqlca.SQLCode;
	// The update runs only when SQLCode is 0; a non-zero code, such as when no summary row matches
	// the keys, leaves that summary table untouched.
	if((bool)(v_return == (PBLong)new PBInt(0))) 
	{
		esc_count= escalate + esc_inc;
		// The six other counters are passed back exactly as read, so only the escalated count
		// changes in this row.
		uf_upd_sr_sum_outcome( outcome, action_date, service, request, func, call, refer, count, open, close, outtime, esc_count)	;
	} 
} 


// act_summary
IPBValue[] actionSums = new IPBValue[] { call, refer, count, open, close, outtime, escalate };
IntPtr actionSession = PBSession.CurrentSession.rtthis;
DBStatement actionSql = new DBStatement(
	new DBStatement(
		new string[] {
			"select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from SR_SUM_ACTION    WHERE (ACTION_CODE = ",
			")AND    (SUM_DATE = ",
			")AND    (SERVICE_CODE = ",
			")AND    (REQUEST_CODE = ",
			")AND    (FUNCTION_CODE = ",
			")" },
		new IPBValue[] { action, action_date, service, request, func }),
	NewOutputInfo(7));
// The action summary row uses the assignment's reason_assigned value as its ACTION_CODE key, and
// this pass runs whether or not the outcome pass ran.
PBSQL.Select(actionSession, actionSql, new IPBValue[] { action, action_date, service, request, func }, actionSums, NewLongTypes(7), c__traveller.GetCurrentApplication().sqlca);
call= (PBLong)actionSums[0];
refer= (PBLong)actionSums[1];
count= (PBLong)actionSums[2];
open= (PBLong)actionSums[3];
close= (PBLong)actionSums[4];
outtime= (PBLong)actionSums[5];
escalate= (PBLong)actionSums[6];
v_return= c__traveller.GetCurrentApplication().sqlca.SQLCode;
// As with the outcome pass, a row is updated only when the select returned SQLCode 0.
if((bool)(v_return == (PBLong)new PBInt(0))) 
{
	esc_count= escalate + esc_inc;
	uf_upd_sr_sum_action( action, action_date, service, request, func, call, refer, count, open, close, outtime, esc_count)	;
} 

// Used as the OFFICER_TYPE key in the officer summary lookup and is passed on to its update.
responsible_type= new PBString("A");

IPBValue[] officerSums = new IPBValue[] { call, refer, count, open, close, outtime, escalate };
IntPtr officerSession = PBSession.CurrentSession.rtthis;
DBStatement officerSql = new DBStatement(
	new DBStatement(
		new string[] {
			"select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from SR_SUM_OFFICER    WHERE (OFFICER_CODE = ",
			")AND    (OFFICER_TYPE = ",
			")AND    (SUM_DATE = ",
			")AND    (SERVICE_CODE = ",
			")AND    (REQUEST_CODE = ",
			")AND    (FUNCTION_CODE = ",
			")AND    (ACTION_CODE = ",
			")" },
		new IPBValue[] { officer, responsible_type, action_date, service, request, func, action }),
	NewOutputInfo(7));
// The officer summary is the narrowest key of the three: officer code and type, date, service,
// request, function and action code.
PBSQL.Select(officerSession, officerSql, new IPBValue[] { officer, responsible_type, action_date, service, request, func, action }, officerSums, NewLongTypes(7), c__traveller.GetCurrentApplication().sqlca);
call= (PBLong)officerSums[0];
refer= (PBLong)officerSums[1];
count= (PBLong)officerSums[2];
open= (PBLong)officerSums[3];
close= (PBLong)officerSums[4];
outtime= (PBLong)officerSums[5];
escalate= (PBLong)officerSums[6];
v_return= c__traveller.GetCurrentApplication().sqlca.SQLCode;
// The officer row is incremented only when the select set SQLCode to 0.
if((bool)(v_return == (PBLong)new PBInt(0))) 
{
	esc_count= escalate + esc_inc;
	uf_upd_sr_sum_officer( officer, responsible_type, action_date, service, request, func, action, call, refer, count, open, close, outtime, esc_count)	;
} 

// Runs after all three summary passes and does not depend on whether any of them found or updated
// a row.
uf_upd_sr_assigned_to_5( act_id, fin)	;

			
return;
}
} // end of type c__u_rs_nvo_act_process
