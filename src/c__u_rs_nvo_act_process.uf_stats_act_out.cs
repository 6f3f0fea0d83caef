/*
 * Adds one to the OUT_TIME_NO counter of up to three daily summary rows for a single assigned
 * action. It first reads the action's row in sr_assigned_to to get the officer code, the
 * assignment date, the action code and the outcome code. It then handles the outcome summary (only
 * when an outcome code is set), the action summary and the officer summary, in that order. For
 * each, it reads the row matching those keys plus the given service, request and function codes.
 * When that row exists, it writes it back through the matching uf_upd_ method with OUT_TIME_NO
 * raised by one. It ends by calling uf_upd_sr_assigned_to_6 with the action id and the flag "N".
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__u_rs_nvo_act_process : PBNonVisualObject {
  [PBFunction("uf_stats_act_out", PBModifier.Public, PBFunctionType.Function)]
  virtual public void uf_stats_act_out (PBLong a_act_id, PBString a_service, PBString a_request, PBString a_function, PBString a_count) {

PBLong local_act_id = new PBLong();

PBLong call_no = new PBLong();

PBString service = new PBString();

PBString request = new PBString();

PBString function = new PBString();

PBLong day_call_no = new PBLong();

PBLong day_refer_no = new PBLong();

PBLong day_count_no = new PBLong();

PBLong day_open_no = new PBLong();

PBLong day_closed_no = new PBLong();

PBLong day_out_time_no = new PBLong();

PBLong day_escalated_no = new PBLong();

PBLong new_out_time_no = new PBLong();

PBLong sql_code = new PBLong();

PBLong count = new PBLong();

PBString action = new PBString();

PBString final_action = new PBString();

PBString officer_code = new PBString();

PBString outcome_code = new PBString();

PBString external_ind = new PBString();

PBString finalised_ind = new PBString();

PBString escalated_ind = new PBString();

PBString in_time_ind = new PBString();

PBDateTime today = new PBDateTime();



// The parameters are copied into locals, and these locals are bound as SQL arguments in every
// select below.
local_act_id = a_act_id;

service = a_service;

request = a_request;

function = a_function;

// A null function code becomes a single space, so the FUNCTION_CODE comparisons have a non-null
// value; an SQL equality against NULL matches no row.
if (   PBSystemFunctions.IsNull(function)) {
function = new PBString(" ");
}

// external_ind stays "N" and is only passed to the final uf_upd_sr_assigned_to_6 call.
external_ind = new PBString("N");

IPBValue[] assigned_values = new IPBValue[] {
call_no, 
officer_code, 
today, 
action, 
outcome_code, 
finalised_ind, 
in_time_ind, 
escalated_ind};

// This singleton select fills the eight slots of assigned_values by position. The column list, the
// slot order and the PBDataType list must stay aligned.
PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
"select request_id,responsible_code,assign_date,reason_assigned,   outcome_code,finalised_ind,in_time_ind,escalated_ind     from sr_assigned_to    where action_id = ",
" "}, new IPBValue[] {
local_act_id}), new DBOutputVarInfo[] {
new DBOutputVarInfo(false),
new DBOutputVarInfo(false),
new DBOutputVarInfo(false),
new DBOutputVarInfo(false),
new DBOutputVarInfo(false),
new DBOutputVarInfo(false),
new DBOutputVarInfo(false),
new DBOutputVarInfo(false)}), new IPBValue[] {
local_act_id}, assigned_values, new PBDataType[] {
PBDataType.PBLong, 
PBDataType.PBString, 
PBDataType.PBDateTime, 
PBDataType.PBString, 
PBDataType.PBString, 
PBDataType.PBString, 
PBDataType.PBString, 
PBDataType.PBString}, c__traveller.GetCurrentApplication().sqlca);

// The locals are reloaded from the array slots the select wrote into. A column moved in the SQL
// needs the same move here and in the type list.
call_no = (PBLong)assigned_values[0];
officer_code = (PBString)assigned_values[1];
// today holds assign_date from the assignment row, not the current date. Every SUM_DATE key below
// is therefore the day the action was assigned.
today = (PBDateTime)assigned_values[2];
action = (PBString)assigned_values[3];
outcome_code = (PBString)assigned_values[4];
finalised_ind = (PBString)assigned_values[5];
in_time_ind = (PBString)assigned_values[6];
escalated_ind = (PBString)assigned_values[7];

// count is the one increment applied to OUT_TIME_NO in all three summaries.
count = new PBInt(1);

// A null or empty outcome code skips the outcome summary completely, and the code goes straight to
// the action summary.
if (   !((   PBSystemFunctions.IsNull(outcome_code) || outcome_code == new PBString(""))) ) {
IPBValue[] outcome_values = new IPBValue[] {
day_call_no, 
day_refer_no, 
day_count_no, 
day_open_no, 
day_closed_no, 
day_out_time_no, 
day_escalated_no};

// The outcome summary row is keyed by outcome code, assignment date, service, request and
// function.
PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
"select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from SR_SUM_OUTCOME    WHERE (OUTCOME_CODE = ",
")AND    (SUM_DATE = ",
")AND    (SERVICE_CODE = ",
")AND    (REQUEST_CODE = ",
")AND    (FUNCTION_CODE = ",
")"}, new IPBValue[] {
outcome_code, 
today, 
service, 
request, 
function}), new DBOutputVarInfo[] {
new DBOutputVarInfo(false),
new DBOutputVarInfo(false),
new DBOutputVarInfo(false),
new DBOutputVarInfo(false),
new DBOutputVarInfo(false),
new DBOutputVarInfo(false),
new DBOutputVarInfo(false)}), new IPBValue[] {
outcome_code, 
today, 
service, 
request, 
function}, outcome_values, new PBDataType[] {
PBDataType.PBLong, 
PBDataType.PBLong, 
PBDataType.PBLong, 
PBDataType.PBLong, 
PBDataType.PBLong, 
PBDataType.PBLong, 
PBDataType.PBLong}, c__traveller.GetCurrentApplication().sqlca);

day_call_no = (PBLong)outcome_values[0];
day_refer_no = (PBLong)outcome_values[1];
day_count_no = (PBLong)outcome_values[2];
day_open_no = (PBLong)outcome_values[3];
day_closed_no = (PBLong)outcome_values[4];
day_out_time_no = (PBLong)outcome_values[5];
day_escalated_no = (PBLong)outcome_values[6];

// SQLCode must be read straight after the select, before any other statement replaces it. Only 0
// (a row was found) leads to an update. Any other code leaves the table unchanged, and no summary
// row is created here.
sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;

if (   sql_code == new PBInt(0) ) {
// Only OUT_TIME_NO changes. For example, a stored value of 4 is written back as 5, and the other
// six counters are passed back unchanged.
new_out_time_no = day_out_time_no + count;

uf_upd_sr_sum_outcome(outcome_code, today, service, request, function, day_call_no, day_refer_no, day_count_no, day_open_no, day_closed_no, new_out_time_no, day_escalated_no);
}
}

// The same seven day_* locals are reused for each summary table and refilled from each select's
// array.
IPBValue[] action_values = new IPBValue[] {
day_call_no, 
day_refer_no, 
day_count_no, 
day_open_no, 
day_closed_no, 
day_out_time_no, 
day_escalated_no};

// The action summary row is keyed by the reason_assigned value read into action, together with the
// date, service, request and function.
PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
"select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from SR_SUM_ACTION    WHERE (ACTION_CODE = ",
")AND    (SUM_DATE = ",
")AND    (SERVICE_CODE = ",
")AND    (REQUEST_CODE = ",
")AND    (FUNCTION_CODE = ",
")"}, new IPBValue[] {
action, 
today, 
service, 
request, 
function}), new DBOutputVarInfo[] {
new DBOutputVarInfo(false),
new DBOutputVarInfo(false),
new DBOutputVarInfo(false),
new DBOutputVarInfo(false),
new DBOutputVarInfo(false),
new DBOutputVarInfo(false),
new DBOutputVarInfo(false)}), new IPBValue[] {
action, 
today, 
service, 
request, 
function}, action_values, new PBDataType[] {
PBDataType.PBLong, 
PBDataType.PBLong, 
PBDataType.PBLong, 
PBDataType.PBLong, 
PBDataType.PBLong, 
PBDataType.PBLong, 
PBDataType.PBLong}, c__traveller.GetCurrentApplication().sqlca);

day_call_no = (PBLong)action_values[0];
day_refer_no = (PBLong)action_values[1];
day_count_no = (PBLong)action_values[2];
day_open_no = (PBLong)action_values[3];
day_closed_no = (PBLong)action_values[4];
day_out_time_no = (PBLong)action_values[5];
day_escalated_no = (PBLong)action_values[6];

sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;

// The rule is the same as for the outcome summary: the row is updated only when the select found
// it.
if (   sql_code == new PBInt(0) ) {
new_out_time_no = day_out_time_no + count;

uf_upd_sr_sum_action(action, today, service, request, function, day_call_no, day_refer_no, day_count_no, day_open_no, day_closed_no, new_out_time_no, day_escalated_no);
}

// final_action is used as the OFFICER_TYPE key for the officer summary, and it is passed to
// uf_upd_sr_sum_officer as well.
final_action = new PBString("A");

IPBValue[] officer_values = new IPBValue[] {
day_call_no, 
day_refer_no, 
day_count_no, 
day_open_no, 
day_closed_no, 
day_out_time_no, 
day_escalated_no};

// The officer summary uses a narrower key than the other two. It adds the officer code, the
// officer type and the action code, so the counter is kept per officer and per action.
PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
"select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from SR_SUM_OFFICER    WHERE (OFFICER_CODE = ",
")AND    (OFFICER_TYPE = ",
")AND    (SUM_DATE = ",
")AND    (SERVICE_CODE = ",
")AND    (REQUEST_CODE = ",
")AND    (FUNCTION_CODE = ",
")AND    (ACTION_CODE = ",
")"}, new IPBValue[] {
officer_code, 
final_action, 
today, 
service, 
request, 
function, 
action}), new DBOutputVarInfo[] {
new DBOutputVarInfo(false),
new DBOutputVarInfo(false),
new DBOutputVarInfo(false),
new DBOutputVarInfo(false),
new DBOutputVarInfo(false),
new DBOutputVarInfo(false),
new DBOutputVarInfo(false)}), new IPBValue[] {
officer_code, 
final_action, 
today, 
service, 
request, 
function, 
action}, officer_values, new PBDataType[] {
PBDataType.PBLong, 
PBDataType.PBLong, 
PBDataType.PBLong, 
PBDataType.PBLong, 
PBDataType.PBLong, 
PBDataType.PBLong, 
PBDataType.PBLong}, c__traveller.GetCurrentApplication().sqlca);

day_call_no = (PBLong)officer_values[0];
day_refer_no = (PBLong)officer_values[1];
day_count_no = (PBLong)officer_values[2];
day_open_no = (PBLong)officer_values[3];
day_closed_no = (PBLong)officer_values[4];
day_out_time_no = (PBLong)officer_values[5];
day_escalated_no = (PBLong)officer_values[6];

sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;

// This third and final counter update also depends on the row already existing.
if (   sql_code == new PBInt(0) ) {
new_out_time_no = day_out_time_no + count;

uf_upd_sr_sum_officer(officer_code, final_action, today, service, request, function, action, day_call_no, day_refer_no, day_count_no, day_open_no, day_closed_no, new_out_time_no, day_escalated_no);
}

// This runs whether or not any of the summary rows were found and updated.
uf_upd_sr_assigned_to_6(local_act_id, external_ind);
  }
}
