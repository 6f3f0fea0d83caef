/*
 * Builds the home-screen totals for a web-service user. It checks the credentials through
 * f_check_login and, when they fail, returns only the login status and message. When they pass, it
 * looks up the user's responsible_code and runs a fixed series of single-value count queries on
 * the application transaction. Each count goes into its own field of the returned structure;
 * activity counts are also added to overall_act_tot and request counts to overall_req_tot. Each
 * query seeds its output array with ll_tot and reads the count back from that array, and the login
 * message then decides whether PBSQL.Stop is called before returning.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__ws_traveller : PBNonVisualObject {
	/// <summary>
	/// Creates a new c__homescrn_totals on every call. user_id is matched case-insensitively
	/// against sr_responsible, while password is only passed to f_check_login.
	/// </summary>
	[PBFunction("ws_get_homescrn_totals", PBModifier.Public, PBFunctionType.PBDefinedScriptFunction)]
	public virtual c__homescrn_totals ws_get_homescrn_totals(PBString user_id, PBString password){

		//<local variable>
		PBLong ll_man_resp_code = PBLong.DefaultValue; // ll_man_resp_code
		// Reused for every count: it seeds each output array and then receives the result, so
		// between queries it holds the previous count.
		PBLong ll_tot = PBLong.DefaultValue; // ll_tot
		// Holds the position of "database" in the login message, or 0 when that word is absent.
		PBLong ll_bm_length = PBLong.DefaultValue; // ll_bm_length
		// Holds the login message. None of the count queries overwrite it, so the final check
		// looks only at what f_check_login returned.
		PBString lstr_array = PBString.DefaultValue; // lstr_array
		// String responsible code bound into every per-user count. It is distinct from
		// ll_man_resp_code, which holds the numeric login status.
		PBString ls_man_resp_code = PBString.DefaultValue; // ls_man_resp_code
		// Reset to today at 00:00:00 before the date-based queries, so the date filters compare
		// against midnight of the current day as seen by the host running this code.
		PBDateTime ldt_date = PBDateTime.DefaultValue; // ldt_date
		PBBoolean lb_validated = PBBoolean.DefaultValue; // lb_validated
		//</local variable>


		c__homescrn_totals lstruc_homescrn_totals = (c__homescrn_totals) (PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__homescrn_totals)));
		c__login_result lstruc_login_result = (c__login_result) (PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__login_result)));
		// The cloned login result replaces the instance created on the line above, so the later
		// reads come from the clone.
		lstruc_login_result = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login ( user_id, password ));
		lb_validated = lstruc_login_result.validated;
		ll_man_resp_code = lstruc_login_result.ws_status;
		lstr_array = lstruc_login_result.ws_message;
		// On failed validation the numeric totals are left as the new structure holds them, and
		// only the status and message are copied across.
		if ( lb_validated == new PBBoolean(false) ) {
			lstruc_homescrn_totals.ws_status = ll_man_resp_code;
			lstruc_homescrn_totals.ws_message = lstr_array;
		} else {
			
			IPBValue[] resp_code_values = new IPBValue[] {ls_man_resp_code};
			// Upper on both sides makes the lookup case-insensitive, so "abc" matches a stored
			// "ABC".
			PBSQL.Select(PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[] {"select responsible_code     from sr_responsible    WHERE Upper (user_id)= Upper (",")"},new IPBValue[] {user_id}),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),new IPBValue[] {user_id},resp_code_values,new PBDataType[] { PBDataType.String }  , c__traveller.GetCurrentApplication().sqlca);
			// The select writes its result into resp_code_values, so the value has to be read back
			// from the array; the local ls_man_resp_code does not change until this line.
			ls_man_resp_code = (PBString)resp_code_values[0];
			IPBValue[] unfin_act_values = new IPBValue[] {ll_tot};
			// Open activities are rows in sr_assigned_to for this responsible code with
			// finalised_ind 'N'.
			PBSQL.Select(PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[] {"select count (*)    from sr_assigned_to    where responsible_code = "," and finalised_ind = 'N' "},new IPBValue[] {ls_man_resp_code}),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),new IPBValue[] {ls_man_resp_code},unfin_act_values,new PBDataType[] { PBDataType.Long }  , c__traveller.GetCurrentApplication().sqlca);
			ll_tot = (PBLong)unfin_act_values[0];
			lstruc_homescrn_totals.unfin_act_tot = ll_tot;
			// overall_act_tot is a plain sum of the category counts. An activity that fits several
			// categories, such as an open overdue one that is also counted as unfinished, adds to
			// it once per category.
			lstruc_homescrn_totals.overall_act_tot += ll_tot;

			IPBValue[] overdue_act_values = new IPBValue[] {ll_tot};
			// GetDate() is evaluated by the database server, so the overdue test uses the server's
			// clock, unlike the date filters that use ldt_date.
			PBSQL.Select(PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[] {"select count (*)    from sr_assigned_to    where responsible_code = "," and finalised_ind = 'N' and in_time_ind = 'N' and booked_time <= GetDate ()"},new IPBValue[] {ls_man_resp_code}),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),new IPBValue[] {ls_man_resp_code},overdue_act_values,new PBDataType[] { PBDataType.Long }  , c__traveller.GetCurrentApplication().sqlca);
			ll_tot = (PBLong)overdue_act_values[0];
			lstruc_homescrn_totals.overdue_act_tot = ll_tot;
			lstruc_homescrn_totals.overall_act_tot += ll_tot;

			IPBValue[] esc_act_values = new IPBValue[] {ll_tot};
			PBSQL.Select(PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[] {"select count (*)    from sr_assigned_to    where responsible_code = "," and finalised_ind = 'N' and escalated_ind = 'Y' "},new IPBValue[] {ls_man_resp_code}),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),new IPBValue[] {ls_man_resp_code},esc_act_values,new PBDataType[] { PBDataType.Long }  , c__traveller.GetCurrentApplication().sqlca);
			ll_tot = (PBLong)esc_act_values[0];
			lstruc_homescrn_totals.esc_act_tot = ll_tot;
			lstruc_homescrn_totals.overall_act_tot += ll_tot;
			// Midnight today. A booked_date equal to this value matches only rows whose stored
			// time is exactly 00:00:00.
			ldt_date = PBSystemFunctions.DateTime( PBSystemFunctions.Today(), PBSystemFunctions.Time (new PBString("00:00:00")));
			
			IPBValue[] due_today_act_values = new IPBValue[] {ll_tot};
			PBSQL.Select(PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[] {"select count (*)    from sr_assigned_to    where responsible_code = "," and finalised_ind = 'N' and booked_date = "," "},new IPBValue[] {ls_man_resp_code,ldt_date}),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),new IPBValue[] {ls_man_resp_code,ldt_date},due_today_act_values,new PBDataType[] { PBDataType.Long }  , c__traveller.GetCurrentApplication().sqlca);
			ll_tot = (PBLong)due_today_act_values[0];
			lstruc_homescrn_totals.due_today_act_tot = ll_tot;
			lstruc_homescrn_totals.overall_act_tot += ll_tot;
			ldt_date = PBSystemFunctions.DateTime( PBSystemFunctions.Today(), PBSystemFunctions.Time (new PBString("00:00:00")));
			
			IPBValue[] due_1_5_act_values = new IPBValue[] {ll_tot};
			// Both ends are offsets from midnight. If today is the 10th, the range runs from the
			// 11th 00:00:00 through the 15th 00:00:00 inclusive, so a booking at 09:00 on the 15th
			// falls into neither this bucket nor the six-plus one.
			PBSQL.Select(PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[] {"select count (*)    from sr_assigned_to    where responsible_code = "," and finalised_ind = 'N' and    booked_date >= Dateadd (day,1,",")and    booked_date <= DateAdd (DAY,5,",")"},new IPBValue[] {ls_man_resp_code,ldt_date,ldt_date}),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),new IPBValue[] {ls_man_resp_code,ldt_date,ldt_date},due_1_5_act_values,new PBDataType[] { PBDataType.Long }  , c__traveller.GetCurrentApplication().sqlca);
			ll_tot = (PBLong)due_1_5_act_values[0];
			lstruc_homescrn_totals.due_1_5_act_tot = ll_tot;
			lstruc_homescrn_totals.overall_act_tot += ll_tot;
			ldt_date = PBSystemFunctions.DateTime( PBSystemFunctions.Today(), PBSystemFunctions.Time (new PBString("00:00:00")));
			
			IPBValue[] due_6_plus_act_values = new IPBValue[] {ll_tot};
			// Counts open activities whose booked_date is at or after midnight six days ahead. If today
			// is the 10th, that means from 16th 00:00:00 on.
			PBSQL.Select(PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[] {"select count (*)    from sr_assigned_to    where responsible_code = "," and finalised_ind = 'N' and    booked_date >= Dateadd (day,6,",")"},new IPBValue[] {ls_man_resp_code,ldt_date}),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),new IPBValue[] {ls_man_resp_code,ldt_date},due_6_plus_act_values,new PBDataType[] { PBDataType.Long }  , c__traveller.GetCurrentApplication().sqlca);
			ll_tot = (PBLong)due_6_plus_act_values[0];
			lstruc_homescrn_totals.due_6_plus_act_tot = ll_tot;
			lstruc_homescrn_totals.overall_act_tot += ll_tot;
			ldt_date = PBSystemFunctions.DateTime( PBSystemFunctions.Today(), PBSystemFunctions.Time (new PBString("00:00:00")));
			
			IPBValue[] fin_act_values = new IPBValue[] {ll_tot};
			// Finished activities are those with finalised_ind 'Y' and an outcome_date equal to
			// midnight today.
			PBSQL.Select(PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[] {"select count (*)    from sr_assigned_to    where responsible_code = "," and finalised_ind = 'Y' and outcome_date = "," "},new IPBValue[] {ls_man_resp_code,ldt_date}),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),new IPBValue[] {ls_man_resp_code,ldt_date},fin_act_values,new PBDataType[] { PBDataType.Long }  , c__traveller.GetCurrentApplication().sqlca);
			ll_tot = (PBLong)fin_act_values[0];
			lstruc_homescrn_totals.fin_act_tot = ll_tot;
			lstruc_homescrn_totals.overall_act_tot += ll_tot;
			ldt_date = PBSystemFunctions.DateTime( PBSystemFunctions.Today(), PBSystemFunctions.Time (new PBString("00:00:00")));
			
			IPBValue[] created_act_values = new IPBValue[] {ll_tot};
			// The created-today count covers only still-open activities whose assign_date equals
			// midnight today.
			PBSQL.Select(PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[] {"select count (*)    from sr_assigned_to    where responsible_code = "," and finalised_ind = 'N' and assign_date = "," "},new IPBValue[] {ls_man_resp_code,ldt_date}),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),new IPBValue[] {ls_man_resp_code,ldt_date},created_act_values,new PBDataType[] { PBDataType.Long }  , c__traveller.GetCurrentApplication().sqlca);
			ll_tot = (PBLong)created_act_values[0];
			lstruc_homescrn_totals.created_act_tot = ll_tot;
			lstruc_homescrn_totals.overall_act_tot += ll_tot;
			
			IPBValue[] unfin_req_values = new IPBValue[] {ll_tot};
			// From here the same categories are counted against sr_requests and summed into
			// overall_req_tot instead.
			PBSQL.Select(PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[] {"select count (*)    from sr_requests    where responsible_code = "," and finalised_ind = 'N' "},new IPBValue[] {ls_man_resp_code}),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),new IPBValue[] {ls_man_resp_code},unfin_req_values,new PBDataType[] { PBDataType.Long }  , c__traveller.GetCurrentApplication().sqlca);
			ll_tot = (PBLong)unfin_req_values[0];
			lstruc_homescrn_totals.unfin_req_tot = ll_tot;
			lstruc_homescrn_totals.overall_req_tot += ll_tot;
			
			IPBValue[] overdue_req_values = new IPBValue[] {ll_tot};
			// Overdue requests use the same test as activities, including the server-side
			// GetDate().
			PBSQL.Select(PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[] {"select count (*)    from sr_requests    where responsible_code = "," and finalised_ind = 'N' and in_time_ind = 'N' and booked_time <= GetDate ()"},new IPBValue[] {ls_man_resp_code}),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),new IPBValue[] {ls_man_resp_code},overdue_req_values,new PBDataType[] { PBDataType.Long }  , c__traveller.GetCurrentApplication().sqlca);
			ll_tot = (PBLong)overdue_req_values[0];
			lstruc_homescrn_totals.overdue_req_tot = ll_tot;
			lstruc_homescrn_totals.overall_req_tot += ll_tot;
			ldt_date = PBSystemFunctions.DateTime( PBSystemFunctions.Today(), PBSystemFunctions.Time (new PBString("00:00:00")));
			
			IPBValue[] due_today_req_values = new IPBValue[] {ll_tot};
			PBSQL.Select(PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[] {"select count (*)    from sr_requests    where responsible_code = "," and finalised_ind = 'N' and booked_date = "," "},new IPBValue[] {ls_man_resp_code,ldt_date}),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),new IPBValue[] {ls_man_resp_code,ldt_date},due_today_req_values,new PBDataType[] { PBDataType.Long }  , c__traveller.GetCurrentApplication().sqlca);
			ll_tot = (PBLong)due_today_req_values[0];
			lstruc_homescrn_totals.due_today_req_tot = ll_tot;
			lstruc_homescrn_totals.overall_req_tot += ll_tot;
			ldt_date = PBSystemFunctions.DateTime( PBSystemFunctions.Today(), PBSystemFunctions.Time (new PBString("00:00:00")));
			
			IPBValue[] due_1_5_req_values = new IPBValue[] {ll_tot};
			PBSQL.Select(PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[] {"select count (*)    from sr_requests    where responsible_code = "," and finalised_ind = 'N' and    booked_date >= Dateadd (day,1,",")and    booked_date <= DateAdd (DAY,5,",")"},new IPBValue[] {ls_man_resp_code,ldt_date,ldt_date}),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),new IPBValue[] {ls_man_resp_code,ldt_date,ldt_date},due_1_5_req_values,new PBDataType[] { PBDataType.Long }  , c__traveller.GetCurrentApplication().sqlca);
			ll_tot = (PBLong)due_1_5_req_values[0];
			lstruc_homescrn_totals.due_1_5_req_tot = ll_tot;
			lstruc_homescrn_totals.overall_req_tot += ll_tot;
			ldt_date = PBSystemFunctions.DateTime( PBSystemFunctions.Today(), PBSystemFunctions.Time (new PBString("00:00:00")));
			
			IPBValue[] due_6_plus_req_values = new IPBValue[] {ll_tot};
			PBSQL.Select(PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[] {"select count (*)    from sr_requests    where responsible_code = "," and finalised_ind = 'N' and    booked_date >= Dateadd (day,6,",")"},new IPBValue[] {ls_man_resp_code,ldt_date}),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),new IPBValue[] {ls_man_resp_code,ldt_date},due_6_plus_req_values,new PBDataType[] { PBDataType.Long }  , c__traveller.GetCurrentApplication().sqlca);
			ll_tot = (PBLong)due_6_plus_req_values[0];
			lstruc_homescrn_totals.due_6_plus_req_tot = ll_tot;
			lstruc_homescrn_totals.overall_req_tot += ll_tot;
			ldt_date = PBSystemFunctions.DateTime( PBSystemFunctions.Today(), PBSystemFunctions.Time (new PBString("00:00:00")));
			
			IPBValue[] fin_req_values = new IPBValue[] {ll_tot};
			// Requests use status_date for the finished-today count, where activities used
			// outcome_date.
			PBSQL.Select(PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[] {"select count (*)    from sr_requests    where responsible_code = "," and finalised_ind = 'Y' and status_date = "," "},new IPBValue[] {ls_man_resp_code,ldt_date}),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),new IPBValue[] {ls_man_resp_code,ldt_date},fin_req_values,new PBDataType[] { PBDataType.Long }  , c__traveller.GetCurrentApplication().sqlca);
			ll_tot = (PBLong)fin_req_values[0];
			lstruc_homescrn_totals.fin_req_tot = ll_tot;
			lstruc_homescrn_totals.overall_req_tot += ll_tot;
			ldt_date = PBSystemFunctions.DateTime( PBSystemFunctions.Today(), PBSystemFunctions.Time (new PBString("00:00:00")));
			
			IPBValue[] created_req_values = new IPBValue[] {ll_tot};
			// Unlike the activity version, this count has no finalised_ind filter, so requests
			// created today are counted whether they are open or finished.
			PBSQL.Select(PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[] {"select count (*)    from sr_requests    where responsible_code = "," and request_date = "," "},new IPBValue[] {ls_man_resp_code,ldt_date}),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),new IPBValue[] {ls_man_resp_code,ldt_date},created_req_values,new PBDataType[] { PBDataType.Long }  , c__traveller.GetCurrentApplication().sqlca);
			ll_tot = (PBLong)created_req_values[0];
			lstruc_homescrn_totals.created_req_tot = ll_tot;
			lstruc_homescrn_totals.overall_req_tot += ll_tot;
			
			IPBValue[] all_unalloc_req_values = new IPBValue[] {ll_tot};
			// Counts every row in sr_web_input for all users. It binds no parameters and, like the
			// next count, is not added to overall_req_tot.
			PBSQL.Select(PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[] {"select count (*)    from sr_web_input "},(IPBValue[])null),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),null,all_unalloc_req_values,new PBDataType[] { PBDataType.Long }  , c__traveller.GetCurrentApplication().sqlca);
			ll_tot = (PBLong)all_unalloc_req_values[0];
			lstruc_homescrn_totals.all_unalloc_req_tot = ll_tot;
			
			IPBValue[] my_unalloc_req_values = new IPBValue[] {ll_tot};
			// Counts the same table, limited to this responsible code.
			PBSQL.Select(PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[] {"select count (*)    from sr_web_input    where responsible_code = "," "},new IPBValue[] {ls_man_resp_code}),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),new IPBValue[] {ls_man_resp_code},my_unalloc_req_values,new PBDataType[] { PBDataType.Long }  , c__traveller.GetCurrentApplication().sqlca);
			ll_tot = (PBLong)my_unalloc_req_values[0];
			lstruc_homescrn_totals.my_unalloc_req_tot = ll_tot;
		}
		// Runs after both branches. Pos returns 0 when "database" does not occur in the login
		// message.
		ll_bm_length = PBSystemFunctions.Pos(lstr_array,new PBString("database"));
		if ( ll_bm_length == new PBLong(0) ) {
			// PBSQL.Stop on the application transaction runs only when the message lacks
			// "database"; when the word is present, the method returns without this call.
			PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		return lstruc_homescrn_totals;
	}

}
