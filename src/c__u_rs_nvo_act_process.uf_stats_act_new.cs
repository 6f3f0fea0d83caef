/*
 * Adds one call to three daily summary tables, using a single assignment row. It first reads the
 * sr_assigned_to row for the given action id. That row's finalised, in-time and escalated flags,
 * together with the caller's count flag, become a set of 0/1 increments. The same increments are
 * then applied to the matching SR_SUM_ACTION, SR_SUM_OUTCOME and sr_sum_officer rows, which share
 * the row's date, service, request and function. Each summary goes through the same steps: read
 * the totals, insert a row through uf_ins_* if none exists, add the increments, and write back
 * through uf_upd_*, all on the application's sqlca transaction.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
using System.Data;
using Sybase.PowerBuilder.Interop;

[PBGroup("u_rs_nvo_act_process", PBGroupType.Default, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
public partial class c__u_rs_nvo_act_process: PBNonVisualObject {
/// <summary>
/// Records one call against the summaries and returns nothing. a_service, a_request and a_function
/// become part of every summary key, and a_count decides whether the call counts as a count or as a
/// refer.
/// </summary>
[PBFunction("uf_stats_act_new", PBModifier.Default, PBFunctionType.Event)]
public virtual void uf_stats_act_new(PBLong a_act_id, PBString a_service, PBString a_request, PBString a_function, PBString a_count) {
// rtn takes sqlca.SQLCode after each summary select: 0 means the row was found, 100 means there
// was none, and any other code stops that summary from being written.
PBLong rtn = PBLong.DefaultValue;
PBLong req_id = PBLong.DefaultValue;
PBLong act_id = PBLong.DefaultValue;
// The cnt_* locals hold the totals read from whichever summary table is being handled, and each
// select reloads them.
PBLong cnt_call = PBLong.DefaultValue;
PBLong cnt_refer = PBLong.DefaultValue;
PBLong cnt_count = PBLong.DefaultValue;
PBLong cnt_open = PBLong.DefaultValue;
PBLong cnt_closed = PBLong.DefaultValue;
PBLong cnt_out_time = PBLong.DefaultValue;
PBLong cnt_esc = PBLong.DefaultValue;
// The *_ind locals are the per-call increments, each 0 or 1, and the same set is added to all
// three summaries.
PBLong cnt_call_ind = PBLong.DefaultValue;
PBLong cnt_refer_ind = PBLong.DefaultValue;
PBLong cnt_open_ind = PBLong.DefaultValue;
PBLong cnt_closed_ind = PBLong.DefaultValue;
PBLong cnt_out_time_ind = PBLong.DefaultValue;
PBLong cnt_esc_ind = PBLong.DefaultValue;
PBLong cnt_count_ind = PBLong.DefaultValue;
PBString responsible_code = PBString.DefaultValue;
PBString service_code = PBString.DefaultValue;
PBString request_code = PBString.DefaultValue;
PBString function_code = PBString.DefaultValue;
PBString count_flag = PBString.DefaultValue;
PBString outcome_code = PBString.DefaultValue;
PBString finalised_ind = PBString.DefaultValue;
PBString in_time_ind = PBString.DefaultValue;
PBString reason_assigned = PBString.DefaultValue;
PBString esc_ind = PBString.DefaultValue;
PBString reason_req = PBString.DefaultValue;
PBDateTime sum_date = PBDateTime.DefaultValue;
act_id = a_act_id;
service_code = a_service;
request_code = a_request;
// A null function code is replaced by a single space below, because an SQL equality test against
// NULL never matches, so no summary row keyed on it could ever be found.
function_code = a_function;
// If Isnull(function_code) Then
if ((bool)(PBSystemFunctions.IsNull(function_code))) {
// function_code = ' '
function_code = new PBString(" ");
// End If
}
// Only 'Y' marks the call as a count; any other value counts it as a refer.
count_flag = a_count;
// SELECT request_id,   responsible_code,   assign_date,   reason_assigned,   finalised_ind,in_time_ind,escalated_ind, outcome_code  
IPBValue[] ipbvalue_PB1_1 = new IPBValue[8];
// These output slots must match, position for position, the selected columns and the PBDataType
// list; the results are read back from the same positions just after the select.
ipbvalue_PB1_1[0] = req_id;
ipbvalue_PB1_1[1] = responsible_code;
ipbvalue_PB1_1[2] = sum_date;
ipbvalue_PB1_1[3] = reason_assigned;
ipbvalue_PB1_1[4] = finalised_ind;
ipbvalue_PB1_1[5] = in_time_ind;
ipbvalue_PB1_1[6] = esc_ind;
ipbvalue_PB1_1[7] = outcome_code;
IntPtr intptr_PB2 = PBSession.CurrentSession.rtthis;
IPBValue[] ipbvalue_PB3_1, ipbvalue_PB4_1, ipbvalue_PB5_1;
// act_id is bound between the two text pieces, so the select matches only that action's assignment
// row.
DBStatement dbstatement_PB3_1 = new DBStatement(new string[] {@"select request_id,responsible_code,assign_date,reason_assigned,   finalised_ind,in_time_ind,escalated_ind,outcome_code     from sr_assigned_to    where action_id = ", @" "}, new IPBValue[] {act_id});
DBStatement sQLStatement_PB3_1_1 = new DBStatement(dbstatement_PB3_1, new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
IPBValue[] ipbvalues_PB3_1 = new IPBValue[] {act_id};
// assign_date holds only the day, so sum_date (a datetime) and the summary key carry only the day.
PBSQL.Select(intptr_PB2, sQLStatement_PB3_1_1, ipbvalues_PB3_1, ipbvalue_PB1_1, new PBDataType[] {PBDataType.Long, PBDataType.String, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
req_id = (PBLong) ipbvalue_PB1_1[0];
responsible_code = (PBString) ipbvalue_PB1_1[1];
sum_date = (PBDateTime) ipbvalue_PB1_1[2];
reason_assigned = (PBString) ipbvalue_PB1_1[3];
finalised_ind = (PBString) ipbvalue_PB1_1[4];
in_time_ind = (PBString) ipbvalue_PB1_1[5];
esc_ind = (PBString) ipbvalue_PB1_1[6];
outcome_code = (PBString) ipbvalue_PB1_1[7];
// Every call adds 1 to CALL_NO. For example, count flag 'Y', finalised 'N', in-time 'N' and
// escalated 'Y' give increments call 1, count 1, refer 0, open 1, closed 0, out-time 1 and
// escalated 1. Count and refer are exclusive, and so are open and closed; out-time is 1 unless the
// in-time flag is 'Y'.
cnt_call_ind = new PBInt(1);
	// If count_flag = 'Y' Then
if ((bool)(count_flag == new PBString("Y"))) {
		// cnt_count_ind = 1
cnt_count_ind = new PBInt(1);
		// cnt_refer_ind = 0
cnt_refer_ind = new PBInt(0);
	// Else
} else {
		// cnt_refer_ind = 1
cnt_refer_ind = new PBInt(1);
		// cnt_count_ind = 0
cnt_count_ind = new PBInt(0);
	// End If
}
	// If finalised_ind = 'Y' Then
if ((bool)(finalised_ind == new PBString("Y"))) {
		// cnt_closed_ind = 1
cnt_closed_ind = new PBInt(1);
		// cnt_open_ind = 0
cnt_open_ind = new PBInt(0);
	// Else
} else {
		// cnt_open_ind = 1
cnt_open_ind = new PBInt(1);
		// cnt_closed_ind = 0
cnt_closed_ind = new PBInt(0);
	// End If
}
	// If in_time_ind = 'Y' Then
if ((bool)(in_time_ind == new PBString("Y"))) {
		// cnt_out_time_ind = 0
cnt_out_time_ind = new PBInt(0);
	// Else
} else {
		// cnt_out_time_ind = 1
cnt_out_time_ind = new PBInt(1);
	// End If
}
	// If esc_ind = 'Y' Then
if ((bool)(esc_ind == new PBString("Y"))) {
		// cnt_esc_ind = 1
cnt_esc_ind = new PBInt(1);
	// Else
} else {
		// cnt_esc_ind = 0
cnt_esc_ind = new PBInt(0);
	// End If
}
	// The action summary is keyed on reason_assigned as ACTION_CODE, plus the date, service,
	// request and function.
	ipbvalue_PB4_1 = new IPBValue[7];
ipbvalue_PB4_1[0] = cnt_call;
ipbvalue_PB4_1[1] = cnt_refer;
ipbvalue_PB4_1[2] = cnt_count;
ipbvalue_PB4_1[3] = cnt_open;
ipbvalue_PB4_1[4] = cnt_closed;
ipbvalue_PB4_1[5] = cnt_out_time;
ipbvalue_PB4_1[6] = cnt_esc;
IntPtr intptr_PB6 = PBSession.CurrentSession.rtthis;
DBStatement dbstatement_PB4_1 = new DBStatement(new string[] {@"select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from SR_SUM_ACTION    WHERE (ACTION_CODE = ", @")AND    (SUM_DATE = ", @")AND    (SERVICE_CODE = ", @")AND    (REQUEST_CODE = ", @")AND    (FUNCTION_CODE = ", @")"}, new IPBValue[] {reason_assigned, sum_date, service_code, request_code, function_code});
DBStatement sQLStatement_PB4_1_1 = new DBStatement(dbstatement_PB4_1, new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
IPBValue[] ipbvalues_PB4_1 = new IPBValue[] {reason_assigned, sum_date, service_code, request_code, function_code};
PBSQL.Select(intptr_PB6, sQLStatement_PB4_1_1, ipbvalues_PB4_1, ipbvalue_PB4_1, new PBDataType[] {PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
// The stored totals replace the cnt_* locals, and the increments are added to them below.
cnt_call = (PBLong) ipbvalue_PB4_1[0];
cnt_refer = (PBLong) ipbvalue_PB4_1[1];
cnt_count = (PBLong) ipbvalue_PB4_1[2];
cnt_open = (PBLong) ipbvalue_PB4_1[3];
cnt_closed = (PBLong) ipbvalue_PB4_1[4];
cnt_out_time = (PBLong) ipbvalue_PB4_1[5];
cnt_esc = (PBLong) ipbvalue_PB4_1[6];
	// rtn = sqlca.sqlcode
rtn = c__traveller.GetCurrentApplication().sqlca.SQLCode;
	// if rtn = 100 then (a failed select leaves the stored row untouched)
if ((bool)(rtn == new PBInt(100))) {
		// this.uf_ins_sr_sum_action(reason_assigned,sum_date,service_code,request_code,function_code)
this.uf_ins_sr_sum_action(reason_assigned, sum_date, service_code, request_code, function_code);
		// cnt_call = 0
cnt_call = new PBInt(0);
		// cnt_refer = 0
cnt_refer = new PBInt(0);
		// cnt_count = 0
cnt_count = new PBInt(0);
		// cnt_open = 0
cnt_open = new PBInt(0);
		// cnt_closed = 0
cnt_closed = new PBInt(0);
		// cnt_out_time = 0
cnt_out_time = new PBInt(0);
		// cnt_esc = 0
cnt_esc = new PBInt(0);
	// end if
}
	// Adds this call's increments to the totals. For example, a stored CALL_NO of 5 becomes 6,
	// while after an insert the totals were reset to 0, so each becomes its increment alone.
	cnt_call = cnt_call + cnt_call_ind;
cnt_refer = cnt_refer + cnt_refer_ind;
cnt_count = cnt_count + cnt_count_ind;
cnt_open = cnt_open + cnt_open_ind;
cnt_closed = cnt_closed + cnt_closed_ind;
cnt_out_time = cnt_out_time + cnt_out_time_ind;
cnt_esc = cnt_esc + cnt_esc_ind;
// The write happens only on 0 or 100. On 100 it fills the row that uf_ins_sr_sum_action has just
// created.
if ((bool)(rtn == new PBInt(0) | rtn == new PBInt(100))) {
	this.uf_upd_sr_sum_action(reason_assigned, sum_date, service_code, request_code, function_code, cnt_call, cnt_refer, cnt_count, cnt_open, cnt_closed, cnt_out_time, cnt_esc);
}
// A null or empty outcome becomes 'NORESPONSE' so the outcome summary always has a key. This runs
// after the action summary and before the outcome summary, and only the outcome key uses it.
if ((bool)(PBSystemFunctions.IsNull(outcome_code) | outcome_code == new PBString(""))) {
		// outcome_code = 'NORESPONSE'
outcome_code = new PBString("NORESPONSE");
	// end if
}
	// The outcome summary follows the same pattern, keyed on outcome_code in place of the action
	// code. Its select overwrites the action totals still held in cnt_*.
	ipbvalue_PB5_1 = new IPBValue[7];
ipbvalue_PB5_1[0] = cnt_call;
ipbvalue_PB5_1[1] = cnt_refer;
ipbvalue_PB5_1[2] = cnt_count;
ipbvalue_PB5_1[3] = cnt_open;
ipbvalue_PB5_1[4] = cnt_closed;
ipbvalue_PB5_1[5] = cnt_out_time;
ipbvalue_PB5_1[6] = cnt_esc;
IntPtr intptr_PB7 = PBSession.CurrentSession.rtthis;
DBStatement dbstatement_PB5_1 = new DBStatement(new string[] {@"select CALL_NO,   REFER_NO,   COUNT_NO,   OPEN_NO,   CLOSED_NO,   OUT_TIME_NO,   ESCALATED_NO     from SR_SUM_OUTCOME    WHERE (OUTCOME_CODE = ", @")AND    (SUM_DATE = ", @")AND    (SERVICE_CODE = ", @")AND    (REQUEST_CODE = ", @")AND    (FUNCTION_CODE = ", @")"}, new IPBValue[] {outcome_code, sum_date, service_code, request_code, function_code});
DBStatement sQLStatement_PB5_1_1 = new DBStatement(dbstatement_PB5_1, new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
IPBValue[] ipbvalues_PB5_1 = new IPBValue[] {outcome_code, sum_date, service_code, request_code, function_code};
PBSQL.Select(intptr_PB7, sQLStatement_PB5_1_1, ipbvalues_PB5_1, ipbvalue_PB5_1, new PBDataType[] {PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
// The outcome table's own totals replace the action totals before the increments are added.
cnt_call = (PBLong) ipbvalue_PB5_1[0];
cnt_refer = (PBLong) ipbvalue_PB5_1[1];
cnt_count = (PBLong) ipbvalue_PB5_1[2];
cnt_open = (PBLong) ipbvalue_PB5_1[3];
cnt_closed = (PBLong) ipbvalue_PB5_1[4];
cnt_out_time = (PBLong) ipbvalue_PB5_1[5];
cnt_esc = (PBLong) ipbvalue_PB5_1[6];
	// rtn = sqlca.sqlcode
rtn = c__traveller.GetCurrentApplication().sqlca.SQLCode;
	// if rtn = 100 then (a failed select leaves the stored row untouched)
if ((bool)(rtn == new PBInt(100))) {
		// this.uf_ins_sr_sum_outcome(outcome_code,sum_date,service_code,request_code,function_code)
this.uf_ins_sr_sum_outcome(outcome_code, sum_date, service_code, request_code, function_code);
		// cnt_call = 0
cnt_call = new PBInt(0);
		// cnt_refer = 0
cnt_refer = new PBInt(0);
		// cnt_count = 0
cnt_count = new PBInt(0);
		// cnt_open = 0
cnt_open = new PBInt(0);
		// cnt_closed = 0
cnt_closed = new PBInt(0);
		// cnt_out_time = 0
cnt_out_time = new PBInt(0);
		// cnt_esc = 0
cnt_esc = new PBInt(0);
	// end if
}
	// The same increments are added again, since the indicators do not change between summaries.
	cnt_call = cnt_call + cnt_call_ind;
cnt_refer = cnt_refer + cnt_refer_ind;
cnt_count = cnt_count + cnt_count_ind;
cnt_open = cnt_open + cnt_open_ind;
cnt_closed = cnt_closed + cnt_closed_ind;
cnt_out_time = cnt_out_time + cnt_out_time_ind;
cnt_esc = cnt_esc + cnt_esc_ind;
// As with the action summary, the row is written only on 0 or 100; on 100 that is the row
// uf_ins_sr_sum_outcome has just inserted.
if ((bool)(rtn == new PBInt(0) | rtn == new PBInt(100))) {
	this.uf_upd_sr_sum_outcome(outcome_code, sum_date, service_code, request_code, function_code, cnt_call, cnt_refer, cnt_count, cnt_open, cnt_closed, cnt_out_time, cnt_esc);
}
// The officer summary uses a fixed officer type of 'A'.
reason_req = new PBString("A");
	// The officer summary has seven key parts: responsible_code as officer_code, the fixed type,
	// the date, service, request and function, and reason_assigned as action_code.
	ipbvalue_PB3_1 = new IPBValue[7];
ipbvalue_PB3_1[0] = cnt_call;
ipbvalue_PB3_1[1] = cnt_refer;
ipbvalue_PB3_1[2] = cnt_count;
ipbvalue_PB3_1[3] = cnt_open;
ipbvalue_PB3_1[4] = cnt_closed;
ipbvalue_PB3_1[5] = cnt_out_time;
ipbvalue_PB3_1[6] = cnt_esc;
IntPtr intptr_PB8 = PBSession.CurrentSession.rtthis;
DBStatement dbstatement_PB4_1_2 = new DBStatement(new string[] {@"select call_no,refer_no,count_no,open_no,closed_no,out_time_no,escalated_no     from sr_sum_officer    WHERE (officer_code = ", @")AND    (officer_type = ", @")AND    (sum_date = ", @")AND    (service_code = ", @")AND    (request_code = ", @")AND    (function_code = ", @")AND    (action_code = ", @")"}, new IPBValue[] {responsible_code, reason_req, sum_date, service_code, request_code, function_code, reason_assigned});
DBStatement sQLStatement_PB4_1_3 = new DBStatement(dbstatement_PB4_1_2, new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
IPBValue[] ipbvalues_PB4_1_2 = new IPBValue[] {responsible_code, reason_req, sum_date, service_code, request_code, function_code, reason_assigned};
PBSQL.Select(intptr_PB8, sQLStatement_PB4_1_3, ipbvalues_PB4_1_2, ipbvalue_PB3_1, new PBDataType[] {PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
// The officer row's totals replace the outcome totals in cnt_*.
cnt_call = (PBLong) ipbvalue_PB3_1[0];
cnt_refer = (PBLong) ipbvalue_PB3_1[1];
cnt_count = (PBLong) ipbvalue_PB3_1[2];
cnt_open = (PBLong) ipbvalue_PB3_1[3];
cnt_closed = (PBLong) ipbvalue_PB3_1[4];
cnt_out_time = (PBLong) ipbvalue_PB3_1[5];
cnt_esc = (PBLong) ipbvalue_PB3_1[6];
	// rtn = sqlca.sqlcode
rtn = c__traveller.GetCurrentApplication().sqlca.SQLCode;
	// if rtn = 100 then (a failed select leaves the stored row untouched)
if ((bool)(rtn == new PBInt(100))) {
		// this.uf_ins_sr_sum_officer(responsible_code,reason_req,sum_date,service_code,request_code,function_code,reason_assigned)
this.uf_ins_sr_sum_officer(responsible_code, reason_req, sum_date, service_code, request_code, function_code, reason_assigned);
		// cnt_call = 0
cnt_call = new PBInt(0);
		// cnt_refer = 0
cnt_refer = new PBInt(0);
		// cnt_count = 0
cnt_count = new PBInt(0);
		// cnt_open = 0
cnt_open = new PBInt(0);
		// cnt_closed = 0
cnt_closed = new PBInt(0);
		// cnt_out_time = 0
cnt_out_time = new PBInt(0);
		// cnt_esc = 0
cnt_esc = new PBInt(0);
	// end if
}
	// The increments are added a third time, so each summary row grows by the same amounts for
	// this call.
	cnt_call = cnt_call + cnt_call_ind;
cnt_refer = cnt_refer + cnt_refer_ind;
cnt_count = cnt_count + cnt_count_ind;
cnt_open = cnt_open + cnt_open_ind;
cnt_closed = cnt_closed + cnt_closed_ind;
cnt_out_time = cnt_out_time + cnt_out_time_ind;
cnt_esc = cnt_esc + cnt_esc_ind;
// The last write-back runs only on 0 or 100, like the two before it; any other SQLCode leaves
// sr_sum_officer unchanged.
if ((bool)(rtn == new PBInt(0) | rtn == new PBInt(100))) {
	this.uf_upd_sr_sum_officer(responsible_code, reason_req, sum_date, service_code, request_code, function_code, reason_assigned, cnt_call, cnt_refer, cnt_count, cnt_open, cnt_closed, cnt_out_time, cnt_esc);
}
}}

