/*
 * Returns the action-required setup rows for one service and request pair as a web-service result
 * list, after checking the caller's login. The credentials go to f_check_login first. If the check
 * fails, its status and message are copied onto the list and the query is skipped. If it passes, a
 * cursor on sr_actn_reqd_code is fetched row by row into local variables, each row is copied into
 * one reused details object, and a clone of that object is appended to the list's action_reqd_det
 * array. Both paths then check the login message, may call PBSQL.Stop on the application's shared
 * sqlca transaction, and return the list.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("ws_elrilin_admin", PBGroupType.UserObject, "c:\\devt\\elrilin\\belnenor\\elrilin_admin_ws.pbl", null)]
public partial class c__ws_elrilin_admin : PBNonVisualObject
{
	/// <summary>
	/// Returns the list in every case: an empty detail array plus login status and message when the
	/// login fails, otherwise one entry per fetched row whose service_code and request_code equal
	/// the service and request arguments.
	/// </summary>
	[PBFunction("ws_get_action_required", PBModifier.DEFAULT, PBFunctionType.kUserFunction)]
	public virtual c__action_reqd_list ws_get_action_required(PBString user_id, PBString password, PBString service, PBString request, PBString func)
	{
		// Counts the rows that fetched with SQLCode 0 so far. The running value is passed to
		// Extend when each entry is appended, so it tracks how many detail entries the list holds.
		PBLong ll_count = PBLong.DefaultValue;
		PBLong ll_status = PBLong.DefaultValue;
		PBLong ll_pos = PBLong.DefaultValue;
		// This block of locals mirrors the selected columns one for one. Each fetch overwrites
		// every one of them before they are copied into lnv_details, so their starting defaults
		// only seed the fetch buffer.
		PBLong ll_if_over_days = PBLong.DefaultValue;
		PBLong ll_if_over_hrs = PBLong.DefaultValue;
		PBLong ll_if_under_days = PBLong.DefaultValue;
		PBLong ll_if_under_hrs = PBLong.DefaultValue;
		PBLong ll_esc2_over_days = PBLong.DefaultValue;
		PBLong ll_esc2_over_hrs = PBLong.DefaultValue;
		PBLong ll_esc3_over_days = PBLong.DefaultValue;
		PBLong ll_esc3_over_hrs = PBLong.DefaultValue;
		PBLong ll_esc4_over_days = PBLong.DefaultValue;
		PBLong ll_esc4_over_hrs = PBLong.DefaultValue;
		PBLong ll_esc5_over_days = PBLong.DefaultValue;
		PBLong ll_esc5_over_hrs = PBLong.DefaultValue;
		PBString ls_service = PBString.DefaultValue;
		PBString ls_request = PBString.DefaultValue;
		PBString ls_service_code = PBString.DefaultValue;
		PBString ls_request_code = PBString.DefaultValue;
		PBString ls_function_code = PBString.DefaultValue;
		PBString ls_priority_code = PBString.DefaultValue;
		PBString ls_assign_code = PBString.DefaultValue;
		PBString ls_assign_name = PBString.DefaultValue;
		PBString ls_action_format = PBString.DefaultValue;
		PBString ls_active_ind = PBString.DefaultValue;
		PBString ls_message = PBString.DefaultValue;
		PBString ls_over_act_off = PBString.DefaultValue;
		PBString ls_over_res_off = PBString.DefaultValue;
		PBString ls_over_sup_off = PBString.DefaultValue;
		PBString ls_over_inp_off = PBString.DefaultValue;
		PBString ls_over_oth_off = PBString.DefaultValue;
		PBString ls_under_act_off = PBString.DefaultValue;
		PBString ls_under_res_off = PBString.DefaultValue;
		PBString ls_under_sup_off = PBString.DefaultValue;
		PBString ls_under_inp_off = PBString.DefaultValue;
		PBString ls_under_oth_off = PBString.DefaultValue;
		PBString ls_atime_act_off = PBString.DefaultValue;
		PBString ls_atime_log = PBString.DefaultValue;
		PBString ls_atime_res_off = PBString.DefaultValue;
		PBString ls_atime_sup_off = PBString.DefaultValue;
		PBString ls_atime_inp_off = PBString.DefaultValue;
		PBString ls_atime_oth_off = PBString.DefaultValue;
		PBString ls_over_log = PBString.DefaultValue;
		PBString ls_under_log = PBString.DefaultValue;
		PBString ls_esc1_priority = PBString.DefaultValue;
		PBString ls_esc1_up_priority = PBString.DefaultValue;
		PBString ls_esc2_act_off = PBString.DefaultValue;
		PBString ls_esc2_res_off = PBString.DefaultValue;
		PBString ls_esc2_sup_off = PBString.DefaultValue;
		PBString ls_esc2_inp_off = PBString.DefaultValue;
		PBString ls_esc2_oth_off = PBString.DefaultValue;
		PBString ls_esc2_log = PBString.DefaultValue;
		PBString ls_esc2_esc_ind = PBString.DefaultValue;
		PBString ls_esc2_up_priority = PBString.DefaultValue;
		PBString ls_esc2_priority = PBString.DefaultValue;
		PBString ls_esc3_act_off = PBString.DefaultValue;
		PBString ls_esc3_res_off = PBString.DefaultValue;
		PBString ls_esc3_sup_off = PBString.DefaultValue;
		PBString ls_esc3_inp_off = PBString.DefaultValue;
		PBString ls_esc3_oth_off = PBString.DefaultValue;
		PBString ls_esc3_log = PBString.DefaultValue;
		PBString ls_esc3_esc_ind = PBString.DefaultValue;
		PBString ls_esc3_priority = PBString.DefaultValue;
		PBString ls_esc3_up_priority = PBString.DefaultValue;
		PBString ls_esc4_act_off = PBString.DefaultValue;
		PBString ls_esc4_res_off = PBString.DefaultValue;
		PBString ls_esc4_sup_off = PBString.DefaultValue;
		PBString ls_esc4_inp_off = PBString.DefaultValue;
		PBString ls_esc4_oth_off = PBString.DefaultValue;
		PBString ls_esc4_log = PBString.DefaultValue;
		PBString ls_esc4_esc_ind = PBString.DefaultValue;
		PBString ls_esc4_up_priority = PBString.DefaultValue;
		PBString ls_esc4_priority = PBString.DefaultValue;
		PBString ls_esc5_act_off = PBString.DefaultValue;
		PBString ls_esc5_res_off = PBString.DefaultValue;
		PBString ls_esc5_sup_off = PBString.DefaultValue;
		PBString ls_esc5_inp_off = PBString.DefaultValue;
		PBString ls_esc5_oth_off = PBString.DefaultValue;
		PBString ls_esc5_log = PBString.DefaultValue;
		PBString ls_esc5_esc_ind = PBString.DefaultValue;
		PBString ls_esc5_up_priority = PBString.DefaultValue;
		PBString ls_esc5_priority = PBString.DefaultValue;
		PBString ls_allow_man_ind = PBString.DefaultValue;
		PBString ls_escalation_ind = PBString.DefaultValue;
		PBBoolean lb_validated = PBBoolean.DefaultValue;
		// The object handed back to the caller. Only the failed-login branch sets its ws_status
		// and ws_message here; the success branch only fills action_reqd_det.
		c__action_reqd_list lnv_list = (c__action_reqd_list)PBSession.GetCurrentSession().CreateInstance(typeof(c__action_reqd_list));
		// One details object is shared by every row. Each row's values are written into it, and
		// PBClone of it, not the shared object itself, goes into the list.
		c__action_reqd_details lnv_details = (c__action_reqd_details)PBSession.GetCurrentSession().CreateInstance(typeof(c__action_reqd_details));
		c__login_result lnv_login = (c__login_result)PBSession.GetCurrentSession().CreateInstance(typeof(c__login_result));
		// Stays null on the failed-login path, where no cursor is built, opened or closed.
		DBCursor lc_cursor = null;
		// Passes the raw credentials to f_check_login and keeps a PBClone of its result. This
		// replaces the login instance created just above, and the next three lines read validated,
		// status and message from the clone.
		lnv_login = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		lb_validated = lnv_login.validated;
		ll_status = lnv_login.ws_status;
		ls_message = lnv_login.ws_message;
		// A failed login never touches sr_actn_reqd_code. The caller receives the status and
		// message from f_check_login unchanged, with no detail entries.
		if (lb_validated == new PBBoolean(value: false))
		{
			lnv_list.ws_status = ll_status;
			lnv_list.ws_message = ls_message;
		}
		else
		{
			// These copies are the two bind values placed into the WHERE clause below.
			ls_service = service;
			ls_request = request;
			// The three SQL fragments are joined around the two values in array order, giving
			// service_code = ls_service and request_code = ls_request. The select list names
			// esc5_log and esc5_esc_ind twice each, so the statement yields 80 columns, and that
			// is the count every fetch array below is built to match.
			lc_cursor = new DBCursor("__DBVARPrefix_c1", new string[3] { "select service_code,   request_code,   function_code,   assign_code,   assign_name,   escalation_ind,   priority_code,   action_format,   active_ind,   if_over_days,   if_over_hrs,   if_under_days,   if_under_hrs,   over_act_off,   over_res_off,   over_sup_off,   over_inp_off,   over_oth_off,   under_act_off,   under_res_off,   under_sup_off,   under_inp_off,   under_oth_off,   atime_act_off,   atime_res_off,   atime_sup_off,   atime_inp_off,   atime_oth_off,   over_log,   under_log,   atime_log,   esc1_up_priority,   esc1_priority,   esc2_act_off,   esc2_res_off,   esc2_sup_off,   esc2_inp_off,   esc2_oth_off,   esc2_log,   esc2_esc_ind,   esc2_over_days,   esc2_over_hrs,   esc2_up_priority,   esc2_priority,   esc3_act_off,   esc3_res_off,   esc3_sup_off,   esc3_inp_off,   esc3_oth_off,   esc3_log,   esc3_esc_ind,   esc3_over_days,   esc3_over_hrs,   esc3_up_priority,   esc3_priority,   esc4_act_off,   esc4_res_off,   esc4_sup_off,   esc4_inp_off,   esc4_oth_off,   esc4_log,   esc4_esc_ind,   esc4_over_days,   esc4_over_hrs,   esc4_up_priority,   esc4_priority,   esc5_act_off,   esc5_res_off,   esc5_sup_off,   esc5_inp_off,   esc5_oth_off,   esc5_log,   esc5_esc_ind,   esc5_over_days,   esc5_over_hrs,   esc5_log,   esc5_esc_ind,   esc5_up_priority,   esc5_priority,   allow_man_ind       from sr_actn_reqd_code    where service_code = ", " and    request_code = ", " " }, new IPBValue[2] { ls_service, ls_request }, c__traveller.GetCurrentApplication().sqlca);
			if (lc_cursor == null)
			{
				lc_cursor = new DBCursor("__DBVARPrefix_c1", new string[3] { "select service_code,   request_code,   function_code,   assign_code,   assign_name,   escalation_ind,   priority_code,   action_format,   active_ind,   if_over_days,   if_over_hrs,   if_under_days,   if_under_hrs,   over_act_off,   over_res_off,   over_sup_off,   over_inp_off,   over_oth_off,   under_act_off,   under_res_off,   under_sup_off,   under_inp_off,   under_oth_off,   atime_act_off,   atime_res_off,   atime_sup_off,   atime_inp_off,   atime_oth_off,   over_log,   under_log,   atime_log,   esc1_up_priority,   esc1_priority,   esc2_act_off,   esc2_res_off,   esc2_sup_off,   esc2_inp_off,   esc2_oth_off,   esc2_log,   esc2_esc_ind,   esc2_over_days,   esc2_over_hrs,   esc2_up_priority,   esc2_priority,   esc3_act_off,   esc3_res_off,   esc3_sup_off,   esc3_inp_off,   esc3_oth_off,   esc3_log,   esc3_esc_ind,   esc3_over_days,   esc3_over_hrs,   esc3_up_priority,   esc3_priority,   esc4_act_off,   esc4_res_off,   esc4_sup_off,   esc4_inp_off,   esc4_oth_off,   esc4_log,   esc4_esc_ind,   esc4_over_days,   esc4_over_hrs,   esc4_up_priority,   esc4_priority,   esc5_act_off,   esc5_res_off,   esc5_sup_off,   esc5_inp_off,   esc5_oth_off,   esc5_log,   esc5_esc_ind,   esc5_over_days,   esc5_over_hrs,   esc5_log,   esc5_esc_ind,   esc5_up_priority,   esc5_priority,   allow_man_ind       from sr_actn_reqd_code    where service_code = ", " and    request_code = ", " " }, new IPBValue[2] { ls_service, ls_request }, c__traveller.GetCurrentApplication().sqlca);
			}
			// Runs the query on the shared sqlca transaction. Later fetches and the SQLCode checks
			// all read that same transaction object.
			PBSQL.Open(PBSession.CurrentSession.rtthis, lc_cursor);
			// The loop fetches before it tests, so it makes at least one fetch even when no row
			// matches. It stops at the first fetch whose SQLCode is not 0, whether that means the
			// rows are exhausted or an error occurred. A failed fetch adds nothing to the list.
			do
			{
				// Output buffer for one fetch. Its 80 positions must stay in the same order as the
				// select columns, the DBOutputVarInfo entries and the PBDataType codes. Inserting
				// or removing a column in only one of them shifts every later value into the wrong
				// variable.
				IPBValue[] array = new IPBValue[80]
				{
					ls_service_code, ls_request_code, ls_function_code, ls_assign_code, ls_assign_name, ls_escalation_ind, ls_priority_code, ls_action_format, ls_active_ind, ll_if_over_days,
					ll_if_over_hrs, ll_if_under_days, ll_if_under_hrs, ls_over_act_off, ls_over_res_off, ls_over_sup_off, ls_over_inp_off, ls_over_oth_off, ls_under_act_off, ls_under_res_off,
					ls_under_sup_off, ls_under_inp_off, ls_under_oth_off, ls_atime_act_off, ls_atime_res_off, ls_atime_sup_off, ls_atime_inp_off, ls_atime_oth_off, ls_over_log, ls_under_log,
					ls_atime_log, ls_esc1_up_priority, ls_esc1_priority, ls_esc2_act_off, ls_esc2_res_off, ls_esc2_sup_off, ls_esc2_inp_off, ls_esc2_oth_off, ls_esc2_log, ls_esc2_esc_ind,
					ll_esc2_over_days, ll_esc2_over_hrs, ls_esc2_up_priority, ls_esc2_priority, ls_esc3_act_off, ls_esc3_res_off, ls_esc3_sup_off, ls_esc3_inp_off, ls_esc3_oth_off, ls_esc3_log,
					ls_esc3_esc_ind, ll_esc3_over_days, ll_esc3_over_hrs, ls_esc3_up_priority, ls_esc3_priority, ls_esc4_act_off, ls_esc4_res_off, ls_esc4_sup_off, ls_esc4_inp_off, ls_esc4_oth_off,
					ls_esc4_log, ls_esc4_esc_ind, ll_esc4_over_days, ll_esc4_over_hrs, ls_esc4_up_priority, ls_esc4_priority, ls_esc5_act_off, ls_esc5_res_off, ls_esc5_sup_off, ls_esc5_inp_off,
					ls_esc5_oth_off, ls_esc5_log, ls_esc5_esc_ind, ll_esc5_over_days, ll_esc5_over_hrs, ls_esc5_log, ls_esc5_esc_ind, ls_esc5_up_priority, ls_esc5_priority, ls_allow_man_ind
				};
				// Fetches the next row into the buffer. The type list marks positions 9 to 12, 40
				// and 41, 51 and 52, 62 and 63, and 73 and 74 as LONG, matching the day and hour
				// columns. Every other position is STRING, and no column is treated as a blob.
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, lc_cursor, new DBStatement(new DBOutputVarInfo[80]
				{
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false),
					new DBOutputVarInfo(isBlob: false)
				}, DBFetchDirection.Next), new PBDataType[80]
				{
					PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING,
					PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.LONG,
					PBDataType.LONG, PBDataType.LONG, PBDataType.LONG, PBDataType.STRING, PBDataType.STRING,
					PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING,
					PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING,
					PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING,
					PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING,
					PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING,
					PBDataType.LONG, PBDataType.LONG, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING,
					PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING,
					PBDataType.STRING, PBDataType.LONG, PBDataType.LONG, PBDataType.STRING, PBDataType.STRING,
					PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING,
					PBDataType.STRING, PBDataType.STRING, PBDataType.LONG, PBDataType.LONG, PBDataType.STRING,
					PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING,
					PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.LONG, PBDataType.LONG,
					PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING
				}, array);
				// Copies the fetched values back out by position. The casts rely on the type codes
				// above: a LONG slot read as PBString, or the reverse, would fail the cast.
				ls_service_code = (PBString)array[0];
				ls_request_code = (PBString)array[1];
				ls_function_code = (PBString)array[2];
				ls_assign_code = (PBString)array[3];
				ls_assign_name = (PBString)array[4];
				ls_escalation_ind = (PBString)array[5];
				ls_priority_code = (PBString)array[6];
				ls_action_format = (PBString)array[7];
				ls_active_ind = (PBString)array[8];
				ll_if_over_days = (PBLong)array[9];
				ll_if_over_hrs = (PBLong)array[10];
				ll_if_under_days = (PBLong)array[11];
				ll_if_under_hrs = (PBLong)array[12];
				ls_over_act_off = (PBString)array[13];
				ls_over_res_off = (PBString)array[14];
				ls_over_sup_off = (PBString)array[15];
				ls_over_inp_off = (PBString)array[16];
				ls_over_oth_off = (PBString)array[17];
				ls_under_act_off = (PBString)array[18];
				ls_under_res_off = (PBString)array[19];
				ls_under_sup_off = (PBString)array[20];
				ls_under_inp_off = (PBString)array[21];
				ls_under_oth_off = (PBString)array[22];
				ls_atime_act_off = (PBString)array[23];
				ls_atime_res_off = (PBString)array[24];
				ls_atime_sup_off = (PBString)array[25];
				ls_atime_inp_off = (PBString)array[26];
				ls_atime_oth_off = (PBString)array[27];
				ls_over_log = (PBString)array[28];
				ls_under_log = (PBString)array[29];
				ls_atime_log = (PBString)array[30];
				ls_esc1_up_priority = (PBString)array[31];
				ls_esc1_priority = (PBString)array[32];
				ls_esc2_act_off = (PBString)array[33];
				ls_esc2_res_off = (PBString)array[34];
				ls_esc2_sup_off = (PBString)array[35];
				ls_esc2_inp_off = (PBString)array[36];
				ls_esc2_oth_off = (PBString)array[37];
				ls_esc2_log = (PBString)array[38];
				ls_esc2_esc_ind = (PBString)array[39];
				ll_esc2_over_days = (PBLong)array[40];
				ll_esc2_over_hrs = (PBLong)array[41];
				ls_esc2_up_priority = (PBString)array[42];
				ls_esc2_priority = (PBString)array[43];
				ls_esc3_act_off = (PBString)array[44];
				ls_esc3_res_off = (PBString)array[45];
				ls_esc3_sup_off = (PBString)array[46];
				ls_esc3_inp_off = (PBString)array[47];
				ls_esc3_oth_off = (PBString)array[48];
				ls_esc3_log = (PBString)array[49];
				ls_esc3_esc_ind = (PBString)array[50];
				ll_esc3_over_days = (PBLong)array[51];
				ll_esc3_over_hrs = (PBLong)array[52];
				ls_esc3_up_priority = (PBString)array[53];
				ls_esc3_priority = (PBString)array[54];
				ls_esc4_act_off = (PBString)array[55];
				ls_esc4_res_off = (PBString)array[56];
				ls_esc4_sup_off = (PBString)array[57];
				ls_esc4_inp_off = (PBString)array[58];
				ls_esc4_oth_off = (PBString)array[59];
				ls_esc4_log = (PBString)array[60];
				ls_esc4_esc_ind = (PBString)array[61];
				ll_esc4_over_days = (PBLong)array[62];
				ll_esc4_over_hrs = (PBLong)array[63];
				ls_esc4_up_priority = (PBString)array[64];
				ls_esc4_priority = (PBString)array[65];
				ls_esc5_act_off = (PBString)array[66];
				ls_esc5_res_off = (PBString)array[67];
				ls_esc5_sup_off = (PBString)array[68];
				ls_esc5_inp_off = (PBString)array[69];
				ls_esc5_oth_off = (PBString)array[70];
				ls_esc5_log = (PBString)array[71];
				ls_esc5_esc_ind = (PBString)array[72];
				ll_esc5_over_days = (PBLong)array[73];
				ll_esc5_over_hrs = (PBLong)array[74];
				// Positions 75 and 76 repeat esc5_log and esc5_esc_ind from positions 71 and 72,
				// so the later copies are the values that end up in the locals and then in
				// lnv_details.
				ls_esc5_log = (PBString)array[75];
				ls_esc5_esc_ind = (PBString)array[76];
				ls_esc5_up_priority = (PBString)array[77];
				ls_esc5_priority = (PBString)array[78];
				ls_allow_man_ind = (PBString)array[79];
				// Only a fetch that returned a row (SQLCode 0) is counted and stored. The same
				// test, negated, ends the loop, so a nonzero code after the last row leaves the
				// list unchanged.
				if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
				{
					// Increments before appending, so the first stored row is appended with a
					// count of 1, the second with 2, and so on, in fetch order.
					ll_count++;
					// Copies every fetched column into the matching property of the shared details
					// object. Each property is assigned on every row, so no value from an earlier
					// row survives into the next entry.
					lnv_details.service_code = ls_service_code;
					lnv_details.request_code = ls_request_code;
					lnv_details.function_code = ls_function_code;
					lnv_details.assign_code = ls_assign_code;
					lnv_details.assign_name = ls_assign_name;
					lnv_details.escalation_ind = ls_escalation_ind;
					lnv_details.priority_code = ls_priority_code;
					lnv_details.action_format = ls_action_format;
					lnv_details.active_ind = ls_active_ind;
					// The day and hour thresholds are carried over as the LONG values read from
					// the fetch, with no conversion.
					lnv_details.if_over_days = ll_if_over_days;
					lnv_details.if_over_hrs = ll_if_over_hrs;
					lnv_details.if_under_days = ll_if_under_days;
					lnv_details.if_under_hrs = ll_if_under_hrs;
					lnv_details.over_act_off = ls_over_act_off;
					lnv_details.over_sup_off = ls_over_sup_off;
					lnv_details.over_res_off = ls_over_res_off;
					lnv_details.over_inp_off = ls_over_inp_off;
					lnv_details.over_oth_off = ls_over_oth_off;
					lnv_details.under_act_off = ls_under_act_off;
					lnv_details.under_res_off = ls_under_res_off;
					lnv_details.under_sup_off = ls_under_sup_off;
					lnv_details.under_inp_off = ls_under_inp_off;
					lnv_details.under_oth_off = ls_under_oth_off;
					lnv_details.atime_act_off = ls_atime_act_off;
					lnv_details.atime_res_off = ls_atime_res_off;
					lnv_details.atime_sup_off = ls_atime_sup_off;
					lnv_details.atime_inp_off = ls_atime_inp_off;
					lnv_details.atime_oth_off = ls_atime_oth_off;
					lnv_details.over_log = ls_over_log;
					lnv_details.under_log = ls_under_log;
					lnv_details.atime_log = ls_atime_log;
					lnv_details.esc1_up_priority = ls_esc1_up_priority;
					lnv_details.esc1_priority = ls_esc1_priority;
					lnv_details.esc2_act_off = ls_esc2_act_off;
					lnv_details.esc2_res_off = ls_esc2_res_off;
					lnv_details.esc2_sup_off = ls_esc2_sup_off;
					lnv_details.esc2_inp_off = ls_esc2_inp_off;
					lnv_details.esc2_oth_off = ls_esc2_oth_off;
					lnv_details.esc2_log = ls_esc2_log;
					lnv_details.esc2_esc_ind = ls_esc2_esc_ind;
					lnv_details.esc2_over_days = ll_esc2_over_days;
					lnv_details.esc2_over_hrs = ll_esc2_over_hrs;
					lnv_details.esc2_up_priority = ls_esc2_up_priority;
					lnv_details.esc2_priority = ls_esc2_priority;
					lnv_details.esc3_act_off = ls_esc3_act_off;
					lnv_details.esc3_res_off = ls_esc3_res_off;
					lnv_details.esc3_sup_off = ls_esc3_sup_off;
					lnv_details.esc3_inp_off = ls_esc3_inp_off;
					lnv_details.esc3_oth_off = ls_esc3_oth_off;
					lnv_details.esc3_log = ls_esc3_log;
					lnv_details.esc3_esc_ind = ls_esc3_esc_ind;
					lnv_details.esc3_over_days = ll_esc3_over_days;
					lnv_details.esc3_over_hrs = ll_esc3_over_hrs;
					lnv_details.esc3_up_priority = ls_esc3_up_priority;
					lnv_details.esc3_priority = ls_esc3_priority;
					lnv_details.esc4_act_off = ls_esc4_act_off;
					lnv_details.esc4_res_off = ls_esc4_res_off;
					lnv_details.esc4_sup_off = ls_esc4_sup_off;
					lnv_details.esc4_inp_off = ls_esc4_inp_off;
					lnv_details.esc4_oth_off = ls_esc4_oth_off;
					lnv_details.esc4_log = ls_esc4_log;
					lnv_details.esc4_esc_ind = ls_esc4_esc_ind;
					lnv_details.esc4_over_days = ll_esc4_over_days;
					lnv_details.esc4_over_hrs = ll_esc4_over_hrs;
					lnv_details.esc4_up_priority = ls_esc4_up_priority;
					lnv_details.esc4_priority = ls_esc4_priority;
					lnv_details.esc5_act_off = ls_esc5_act_off;
					lnv_details.esc5_res_off = ls_esc5_res_off;
					lnv_details.esc5_sup_off = ls_esc5_sup_off;
					lnv_details.esc5_inp_off = ls_esc5_inp_off;
					lnv_details.esc5_oth_off = ls_esc5_oth_off;
					lnv_details.esc5_log = ls_esc5_log;
					lnv_details.esc5_esc_ind = ls_esc5_esc_ind;
					lnv_details.esc5_over_days = ll_esc5_over_days;
					lnv_details.esc5_over_hrs = ll_esc5_over_hrs;
					lnv_details.esc5_up_priority = ls_esc5_up_priority;
					lnv_details.esc5_priority = ls_esc5_priority;
					lnv_details.allow_man_ind = ls_allow_man_ind;
					// Extend is called with the running count, and its result indexes the slot
					// written. The slot receives PBClone of lnv_details, so later rows overwriting
					// the shared object do not alter entries already stored. For example, after
					// three matching rows, ll_count is 3 and the third row's clone is written at
					// the slot Extend returns for 3.
					lnv_list.action_reqd_det[lnv_list.action_reqd_det.Extend((int)ll_count)] = PBSystemFunctions.PBClone(lnv_details);
				}
			}
			while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)));
			// Closes the cursor only on the success path, after the loop has ended on a nonzero
			// SQLCode.
			PBSQL.Close(PBSession.CurrentSession.rtthis, lc_cursor);
		}
		// Looks for the text "database" in the message returned by the login check. Pos gives 0
		// when the text is absent. For example, a message of "database unavailable" gives 1.
		ll_pos = PBSystemFunctions.Pos(ls_message, new PBString("database"));
		// The check runs after both branches, so a failed login also reaches the Stop call
		// whenever its message lacks that word.
		if (ll_pos == new PBInt(0))
		{
			// Calls PBSQL.Stop on the application-wide sqlca. Because sqlca is shared, any later
			// database work in the same session depends on its state after this call.
			PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		// The list is built afresh on each call, and nothing else keeps a reference to it.
		return lnv_list;
	}
}
