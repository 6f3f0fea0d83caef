/*
 * Answers a web-service request for the yearly usage allowance of a service, request and function
 * code at one address. It first checks the caller's credentials with f_check_login. It then starts
 * a second transaction copied from the application's sqlca, resolves the address id (from the
 * property number when it is zero) and builds a one-line street address. When all three codes are
 * blank it returns every usage row recorded for the address. Otherwise it reads the allowance and
 * its anniversary day and month, works out the current yearly period, totals the usage since the
 * period began and lists the matching usage rows. Results go into a c__annual_allowance_details
 * object, whose history array is filled either directly or through two parallel local arrays.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

[PBGroup("ws_elrilin_request", PBGroupType.NonVisualType, "c:\\devt\\elrilin\\belnenor\\elrilin_request_ws.pbl", null)]
public partial class c__ws_elrilin_request : PBNonVisualObject
{

	/// <summary>
	/// Only show_all equal to exactly "Y" lists every matching usage row; any other value, null
	/// included, limits the list to the current period. An address_id of 0 makes the method look
	/// the address up by property_no and the three codes.
	/// </summary>
	[PBFunction("ws_get_annual_allowance", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__annual_allowance_details ws_get_annual_allowance(PBString user_id, PBString password, PBLong address_id, PBString property_no, PBString service_code, PBString request_code, PBString function_code, PBString show_all)
	{
		#region Local Variable Declarations
		PBLong li_cnt = PBLong.DefaultValue;
		PBLong ll_day = PBLong.DefaultValue;
		PBLong ll_mth = PBLong.DefaultValue;
		PBLong ll_yr = PBLong.DefaultValue;
		PBLong ll_yr2 = PBLong.DefaultValue;
		PBLong ll_used = PBLong.DefaultValue;
		PBLong ll_sqlcode = PBLong.DefaultValue;
		PBLong ll_no_used = PBLong.DefaultValue;
		PBLong ll_rec = PBLong.DefaultValue;
		PBLong ll_peroid_no_used = PBLong.DefaultValue;
		// Filled together with ldtm_used_a by the coded-query cursor, so element i of each comes
		// from the same fetched row.
		PBUnboundedLongArray ll_no_used_a = new PBUnboundedLongArray();
		PBInt li_period_allowance = PBInt.DefaultValue;
		PBInt li_period_allow_day = PBInt.DefaultValue;
		PBInt li_period_allow_mth = PBInt.DefaultValue;
		PBInt li_available = PBInt.DefaultValue;
		PBString ls_address = PBString.DefaultValue;
		PBString ls_desc = PBString.DefaultValue;
		PBString ls_sql = PBString.DefaultValue;
		PBString ls_message = PBString.DefaultValue;
		PBString ls_tmp = PBString.DefaultValue;
		PBString ls_service_code = PBString.DefaultValue;
		PBString ls_request_code = PBString.DefaultValue;
		PBString ls_function_code = PBString.DefaultValue;
		PBString ls_street_type = PBString.DefaultValue;
		PBString ls_street_name = PBString.DefaultValue;
		PBString ls_house_nbr = PBString.DefaultValue;
		PBString ls_valid = PBString.DefaultValue;
		PBString ls_locality = PBString.DefaultValue;
		PBBoolean lb_validated = PBBoolean.DefaultValue;
		PBDateTime ldtm_start = PBDateTime.DefaultValue;
		PBDateTime ldtm_end = PBDateTime.DefaultValue;
		// Stays empty when all three codes are blank, which makes the copy loop near the end do
		// nothing.
		PBUnboundedDateTimeArray ldtm_used_a = new PBUnboundedDateTimeArray();
		PBDate de_start = PBDate.DefaultValue;
		PBDate de_end = PBDate.DefaultValue;

		c__annual_allowance_details annual_allowance_details = (c__annual_allowance_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__annual_allowance_details));
		c__login_result lr_login = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		PBTransaction tc = null;
		DBCursor cur = null;
		DBCursor curx = null;
		DBCursor curm = null;

		#endregion

		#region Function body

		lr_login = (c__login_result)PBSystemFunctions.PBClone((PBPowerObject)c__f_check_login.f_check_login(user_id, password));
		lb_validated = lr_login.validated;
		ll_sqlcode = lr_login.ws_status;
		ls_message = lr_login.ws_message;

		// On a failed login the status and message from the login check are passed back unchanged,
		// and no transaction is created or database work done.
		if (lb_validated == false)
		{
			annual_allowance_details.ws_status = (PBInt)ll_sqlcode;
			annual_allowance_details.ws_message = ls_message;
			return annual_allowance_details;
		}



		// A separate transaction is built from sqlca's connection settings and started. Only the
		// all-codes-blank history cursor uses it; every other statement runs on sqlca.
		tc = (PBTransaction)CreateInstance(typeof(PBTransaction));

		#region Copy Transaction Object Properties

		tc.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
		tc.Database = c__traveller.GetCurrentApplication().sqlca.Database;
		tc.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
		tc.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
		PBSQL.Start(PBSession.CurrentSession.rtthis, tc, (bool)c__traveller.GetCurrentApplication().FreeDBLibraries);

		#endregion

		// Only the first fetched row is used and the cursor is closed right after it. When several
		// usage rows match, the address id of whichever row the database returns first wins.
		if (address_id == (PBLong)(PBInt)0)
		{

			curx = new DBCursor(
				"__DBVARPrefix_c1", 
				 new []
				 {
					"select address_id from sr_addr_allow where property_no = ",
					" and service_code = ",
					" and request_code = ",
					" and function_code = ", " "
				 }, new IPBValue[]{property_no, 
				service_code, 
				request_code, 
				function_code}, c__traveller.GetCurrentApplication().sqlca);
			if (curx == null)
			{

				curx = new DBCursor(
					"__DBVARPrefix_c1", 
					 new []
					 {
						"select address_id from sr_addr_allow where property_no = ",
						" and service_code = ",
						" and request_code = ",
						" and function_code = ", " "
					 }, new IPBValue[]{property_no, 
					service_code, 
					request_code, 
					function_code}, c__traveller.GetCurrentApplication().sqlca);
			}
		PBSQL.Open(PBSession.CurrentSession.rtthis, curx);

			IPBValue[] lv_address_id = new IPBValue[]{address_id};
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, curx, new DBStatement(new []{new DBOutputVarInfo(false)}, DBFetchDirection.Next), new []{PBDataType.Long}, lv_address_id);
			address_id = (PBLong)lv_address_id[0];
			PBSQL.Close(PBSession.CurrentSession.rtthis, curx);
		}

		// The five columns come back in this order: house number, house number suffix, street
		// name, street type name and locality.
		IPBValue[] lv_address = new IPBValue[]{ls_house_nbr, 
ls_valid, 
ls_street_name, 
ls_street_type, 
ls_locality};
		PBSQL.Select(PBSession.CurrentSession.rtthis, 
			new DBStatement(new DBStatement(
				 new []
				 {
					"select house_number,house_no_suffix,street_name,type_name,locality_name     from sr_new_address    where address_id = ",
					" "
				 }, new IPBValue[]{address_id}), new []{new DBOutputVarInfo(false), 
new DBOutputVarInfo(false), 
new DBOutputVarInfo(false), 
new DBOutputVarInfo(false), 
new DBOutputVarInfo(false)}), new IPBValue[]{address_id}, 
lv_address, 
new PBDataType[]{PBDataType.Char, 
PBDataType.Char, 
PBDataType.Char, 
PBDataType.Char, 
PBDataType.Char}, c__traveller.GetCurrentApplication().sqlca);
		ls_house_nbr = (PBString)lv_address[0];
		ls_valid = (PBString)lv_address[1];
		ls_street_name = (PBString)lv_address[2];
		ls_street_type = (PBString)lv_address[3];
		ls_locality = (PBString)lv_address[4];
		// Nulls become empty strings so the concatenation below always has a value for each part.
		if (PBSystemFunctions.IsNull(ls_house_nbr))
		{
			ls_house_nbr = "";
		}
		if (PBSystemFunctions.IsNull(ls_valid))
		{
			ls_valid = "";
		}
		if (PBSystemFunctions.IsNull(ls_street_name))
		{
			ls_street_name = "";
		}
		if (PBSystemFunctions.IsNull(ls_street_type))
		{
			ls_street_type = "";
		}
		if (PBSystemFunctions.IsNull(ls_locality))
		{
			ls_locality = "";
		}
		// A non-empty suffix replaces the house number outright rather than being appended to it.
		// For example, number "12" with suffix "A" gives an address starting with "A".
		if (ls_valid != "")
		{
			ls_house_nbr = ls_valid;
		}
		// Parts are joined with single spaces even when a part is empty, so a missing part leaves
		// two spaces in a row.
		ls_address = ls_house_nbr + " " + ls_street_name + " " + ls_street_type + " " + ls_locality;
		// These defaults are what gets reported when all codes are blank or no allowance is
		// configured: both counts come back as 0.
		li_period_allowance = (PBInt)0;
		li_available = (PBInt)0;
		// Null codes become empty strings so that the all-blank test below works and the later
		// queries get a value for each code.
		if (PBSystemFunctions.IsNull(service_code))
		{
			service_code = "";
		}
		if (PBSystemFunctions.IsNull(request_code))
		{
			request_code = "";
		}
		if (PBSystemFunctions.IsNull(function_code))
		{
			function_code = "";
		}
		if (service_code == "" && request_code == "" && function_code == "")
		{
			li_cnt = (PBLong)(PBInt)0;

			// Cursor on tc that lists every usage row of the address, regardless of codes or
			// dates.
			cur = new DBCursor(
				"__DBVARPrefix_c3", 
				 new []
				 {
					"   select date_used,no_used,service_code,request_code,function_code    from sr_addr_allow    where (address_id = ",
					")"
				 }, new IPBValue[]{address_id}, tc);
			if (cur == null)
			{

				cur = new DBCursor(
					"__DBVARPrefix_c3", 
					 new []
					 {
						"   select date_used,no_used,service_code,request_code,function_code    from sr_addr_allow    where (address_id = ",
						")"
					 }, new IPBValue[]{address_id}, tc);
			}
		PBSQL.Open(PBSession.CurrentSession.rtthis, cur);
			// Fetches until tc.SQLCode is nonzero, meaning no more rows or an error. Only
			// successful fetches (SQLCode 0) add an entry, so an empty result leaves the history
			// empty.
			do
			{
				IPBValue[] lv_history = new IPBValue[]{ldtm_start, 
ll_no_used, 
ls_service_code, 
ls_request_code, 
ls_function_code};
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, cur, new DBStatement(new []{new DBOutputVarInfo(false), 
new DBOutputVarInfo(false), 
new DBOutputVarInfo(false), 
new DBOutputVarInfo(false), 
new DBOutputVarInfo(false)}, DBFetchDirection.Next), new []{PBDataType.DateTime, 
PBDataType.Long, 
PBDataType.Char, 
PBDataType.Char, 
PBDataType.Char}, lv_history);
				ldtm_start = (PBDateTime)lv_history[0];
				ll_no_used = (PBLong)lv_history[1];
				ls_service_code = (PBString)lv_history[2];
				ls_request_code = (PBString)lv_history[3];
				ls_function_code = (PBString)lv_history[4];
				ll_sqlcode = tc.SQLCode;
				if (ll_sqlcode == (PBLong)(PBInt)0)
				{
					// li_cnt is the 1-based history index. Each assignment below writes the same
					// element li_cnt, extending the array to that size when needed.
					li_cnt += (PBLong)(PBInt)1;
					// ls_desc ends up holding the description of the last fetched row, and that
					// becomes the overall srf_description.
					ls_desc = c__f_rs_get_srf_desc.f_rs_get_srf_desc(ls_service_code, ls_request_code, ls_function_code);
					((c__annual_allowance_history)annual_allowance_details.allowance_history[annual_allowance_details.allowance_history.Extend((int)li_cnt)]).srf_description = ls_desc;
					((c__annual_allowance_history)annual_allowance_details.allowance_history[annual_allowance_details.allowance_history.Extend((int)li_cnt)]).allowance_date = PBSystemFunctions.String(ldtm_start, new PBString("dd-mmm-yyyy")).Value;
					((c__annual_allowance_history)annual_allowance_details.allowance_history[annual_allowance_details.allowance_history.Extend((int)li_cnt)]).allowance_datetime = PBSystemFunctions.String(ldtm_start, new PBString("yyyy-mm-dd hh:mm:ss")).Value;
					((c__annual_allowance_history)annual_allowance_details.allowance_history[annual_allowance_details.allowance_history.Extend((int)li_cnt)]).number_used = PBSystemFunctions.String(ll_no_used).Value;
				((c__annual_allowance_history)annual_allowance_details.allowance_history[annual_allowance_details.allowance_history.Extend((int)li_cnt)]).service_code = ls_service_code;
				((c__annual_allowance_history)annual_allowance_details.allowance_history[annual_allowance_details.allowance_history.Extend((int)li_cnt)]).request_code = ls_request_code;
				((c__annual_allowance_history)annual_allowance_details.allowance_history[annual_allowance_details.allowance_history.Extend((int)li_cnt)]).function_code = ls_function_code;
				}
			}
			while (!(tc.SQLCode != (PBLong)(PBInt)0));
			PBSQL.Close(PBSession.CurrentSession.rtthis, cur);
		}
		else
		{
			// A function code that is null, empty or a single space uses the request-type
			// allowance. Otherwise the function-level override is tried first, and the request
			// type is the fallback.
			if (PBSystemFunctions.IsNull(function_code) || function_code == "" || function_code == " ")
			{
				IPBValue[] lv_allowance = new IPBValue[]{li_period_allowance, 
li_period_allow_day, 
li_period_allow_mth};
				PBSQL.Select(PBSession.CurrentSession.rtthis, 
					new DBStatement(new DBStatement(
						 new []
						 {
							"select allow_no,allow_day,allow_mth     from sr_request_types    where service_code = ",
							"    and request_code = ",
							"    and active_ind = 'Y'    and allow_no > 0 "
						 }, new IPBValue[]{service_code, 
						request_code}), new []{new DBOutputVarInfo(false), 
new DBOutputVarInfo(false), 
new DBOutputVarInfo(false)}), new IPBValue[]{service_code, 
request_code}, 
lv_allowance, 
new PBDataType[]{PBDataType.Int, 
PBDataType.Int, 
PBDataType.Int}, c__traveller.GetCurrentApplication().sqlca);
				li_period_allowance = (PBInt)lv_allowance[0];
				li_period_allow_day = (PBInt)lv_allowance[1];
				li_period_allow_mth = (PBInt)lv_allowance[2];
				ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				// Any nonzero SQLCode, including the case where no active row with allow_no > 0
				// exists, means no allowance.
				if (ll_sqlcode != (PBLong)(PBInt)0)
				{
					li_period_allowance = (PBInt)0;
				}
			}
			else
			{
				IPBValue[] lv_allowance = new IPBValue[]{li_period_allowance, 
li_period_allow_day, 
li_period_allow_mth};
				PBSQL.Select(PBSession.CurrentSession.rtthis, 
					new DBStatement(new DBStatement(
						 new []
						 {
							"select allow_no,allow_day,allow_mth     from sr_request_fncts    where service_code = ",
							"    and request_code = ",
							"    and function_code = ",
							"    and active_ind = 'Y'    and oride_ind = 'Y'    and allow_no > 0 "
						 }, new IPBValue[]{service_code, 
						request_code, 
						function_code}), new []{new DBOutputVarInfo(false), 
new DBOutputVarInfo(false), 
new DBOutputVarInfo(false)}), new IPBValue[]{service_code, 
request_code, 
function_code}, 
lv_allowance, 
new PBDataType[]{PBDataType.Int, 
PBDataType.Int, 
PBDataType.Int}, c__traveller.GetCurrentApplication().sqlca);
				li_period_allowance = (PBInt)lv_allowance[0];
				li_period_allow_day = (PBInt)lv_allowance[1];
				li_period_allow_mth = (PBInt)lv_allowance[2];
				ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				// This is the fallback for when no active overriding function row with allow_no >
				// 0 is found.
				if (ll_sqlcode != (PBLong)(PBInt)0)
				{
					lv_allowance = new IPBValue[]{li_period_allowance, 
li_period_allow_day, 
li_period_allow_mth};
					PBSQL.Select(PBSession.CurrentSession.rtthis, 
						new DBStatement(new DBStatement(
							 new []
							 {
								"select allow_no,allow_day,allow_mth     from sr_request_types    where service_code = ",
								"    and request_code = ",
								"    and active_ind = 'Y'    and allow_no > 0 "
							 }, new IPBValue[]{service_code, 
							request_code}), new []{new DBOutputVarInfo(false), 
new DBOutputVarInfo(false), 
new DBOutputVarInfo(false)}), new IPBValue[]{service_code, 
request_code}, 
lv_allowance, 
new PBDataType[]{PBDataType.Int, 
PBDataType.Int, 
PBDataType.Int}, c__traveller.GetCurrentApplication().sqlca);
					li_period_allowance = (PBInt)lv_allowance[0];
					li_period_allow_day = (PBInt)lv_allowance[1];
					li_period_allow_mth = (PBInt)lv_allowance[2];
					ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
					if (ll_sqlcode != (PBLong)(PBInt)0)
					{
						li_period_allowance = (PBInt)0;
					}
				}
			}
			// With no allowance, the period dates, used total and available count are not
			// computed, and the availability text stays empty.
			if (li_period_allowance == (PBInt)0)
			{
				ls_tmp = (PBString)"";
			}
			else
			{
				ll_day = (PBLong)PBSystemFunctions.Day(PBSystemFunctions.Today());
				ll_mth = (PBLong)PBSystemFunctions.Month(PBSystemFunctions.Today());
				ll_yr = (PBLong)PBSystemFunctions.Year(PBSystemFunctions.Today());
				// Picks the year in which the current period started. If today falls before this
				// year's anniversary (an earlier month, or the same month before the anniversary
				// day), the period began last year. The anniversary day itself counts as the new
				// period.
				if (ll_mth < (PBLong)li_period_allow_mth)
				{
					ll_yr2 = ll_yr - (PBLong)(PBInt)1;
				}
				else if (ll_mth > (PBLong)li_period_allow_mth)
				{
					ll_yr2 = ll_yr;
				}
				else if (ll_day >= (PBLong)li_period_allow_day)
				{
					ll_yr2 = ll_yr;
				}
				else
				{
					ll_yr2 = ll_yr - (PBLong)(PBInt)1;
				}
			// The period runs from the anniversary in ll_yr2 to the same day and month a year
			// later. Example: an allowance of 4 on day 1, month 7, with today being 15 March 2024.
			// Month 3 is less than 7, so ll_yr2 = 2023, start is 1 Jul 2023, end is 1 Jul 2024,
			// and the text reads "4 max allowed for 1-7-23 to 1-7-24".
			de_start = PBSystemFunctions.Date((PBInt)ll_yr2, li_period_allow_mth, li_period_allow_day);
			ldtm_start = PBSystemFunctions.DateTime(de_start);
			ll_rec = ll_yr2 + (PBLong)(PBInt)1;
			de_end = PBSystemFunctions.Date((PBInt)(ll_yr2 + (PBLong)(PBInt)1), li_period_allow_mth, li_period_allow_day);
			ldtm_end = PBSystemFunctions.DateTime(de_end);
			// Mid from position 3 with length 2 takes the last two digits of a four-digit year.
			ls_tmp = PBSystemFunctions.String(li_period_allowance) + " max allowed for " + PBSystemFunctions.String(li_period_allow_day) + "-" + PBSystemFunctions.String(li_period_allow_mth) + "-" + PBSystemFunctions.Mid(PBSystemFunctions.String(ll_yr2), (PBLong)(PBInt)3, (PBLong)(PBInt)2) + " to " + PBSystemFunctions.String(li_period_allow_day) + "-" + PBSystemFunctions.String(li_period_allow_mth) + "-" + PBSystemFunctions.Mid(PBSystemFunctions.String(ll_yr2 + (PBLong)(PBInt)1), (PBLong)(PBInt)3, (PBLong)(PBInt)2);
				ll_peroid_no_used = (PBLong)(PBInt)0;

				IPBValue[] lv_period_used = new IPBValue[]{ll_peroid_no_used};
				// The total matches either the address id or the property number, so rows recorded
				// against the property under another address also count. Only a lower bound on
				// date_used is applied.
				PBSQL.Select(PBSession.CurrentSession.rtthis, 
					new DBStatement(new DBStatement(
						 new []
						 {
							"select Sum (no_used)    from sr_addr_allow    where (address_id = ",
							" or property_no = ",
							")   and service_code = ",
							"    and request_code = ",
							"    and function_code = ",
							"    and date_used >= ", " "
						 }, new IPBValue[]{address_id, 
						property_no, 
						service_code, 
						request_code, 
						function_code, 
						ldtm_start}), new []{new DBOutputVarInfo(false)}), new IPBValue[]{address_id, 
property_no, 
service_code, 
request_code, 
function_code, 
ldtm_start}, 
lv_period_used, 
new PBDataType[]{PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
				ll_peroid_no_used = (PBLong)lv_period_used[0];
				// Sum yields null when no rows match, which is treated as nothing used.
				if (PBSystemFunctions.IsNull(ll_peroid_no_used))
				{
					ll_peroid_no_used = (PBLong)(PBInt)0;
				}
				// Nothing clamps this value. If more than the allowance was used, the available
				// count is negative; for example, 4 allowed and 5 used gives -1 and the text "-1
				// available 4 max allowed ...".
				li_available = (PBInt)((PBLong)li_period_allowance - ll_peroid_no_used);
				ls_tmp = PBSystemFunctions.String(li_available) + " available " + ls_tmp;
			}
			// Counters are reset so the rows collected below start at index 1.
			ll_sqlcode = (PBLong)(PBInt)0;
			li_cnt = (PBLong)(PBInt)0;
			if (show_all == "Y")
			{
				// address_id is written into the SQL text. The three codes are bound to the ?
				// markers when the cursor opens, in the order service, request, function.
				ls_sql = "Select date_used, no_used from sr_addr_allow " + "where (address_id = " + PBSystemFunctions.String(address_id) + ") " + "and service_code = ? " + "and request_code = ? " + "and function_code = ? ";
			}
			else
			{
				// The period limit compares date_used against yyyy-mm-dd strings of the period
				// start and end dates.
				ls_sql = "Select date_used, no_used from sr_addr_allow " + "where (address_id = " + PBSystemFunctions.String(address_id) + ") " + "and service_code = ? " + "and request_code = ? " + "and function_code = ? " + "and date_used >= '" + PBSystemFunctions.String(ldtm_start, new PBString("yyyy-mm-dd")) + "' " + "and date_used <= '" + PBSystemFunctions.String(ldtm_end, new PBString("yyyy-mm-dd")) + "' ";
			}
			// Dynamic cursor over sqlsa. The statement must be prepared on sqlca before the cursor
			// is opened, which is why fetch status below is read from sqlca.SQLCode.
			curm = new DBCursor("__DBVARPrefix_mycursor", c__traveller.GetCurrentApplication().sqlsa);
			PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, c__traveller.GetCurrentApplication().sqlca);
			if (curm == null)
			{
				curm = new DBCursor("__DBVARPrefix_mycursor", c__traveller.GetCurrentApplication().sqlsa);
			}
		PBSQL.OpenDynamically3(PBSession.CurrentSession.rtthis, curm, new DBStatement("__DBVARPrefix_mycursor"), new IPBValue[]{service_code, 
request_code, 
function_code});
			// Fetches until sqlca.SQLCode is nonzero; only rows fetched with SQLCode 0 are kept.
			do
			{
				IPBValue[] lv_row = new IPBValue[]{ldtm_start, 
ll_used};
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, curm, new DBStatement(new []{new DBOutputVarInfo(false), 
new DBOutputVarInfo(false)}, DBFetchDirection.Next), new []{PBDataType.DateTime, 
PBDataType.Long}, lv_row);
				ldtm_start = (PBDateTime)lv_row[0];
				ll_used = (PBLong)lv_row[1];
				if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(PBInt)0)
				{
					li_cnt += (PBLong)(PBInt)1;
					// Date and count are stored at the same index in the two parallel arrays and
					// copied into the history after the branch.
					ldtm_used_a[ldtm_used_a.Extend((int)li_cnt)] = ldtm_start;
					ll_no_used_a[ll_no_used_a.Extend((int)li_cnt)] = ll_used;
				}
			}
			while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)(PBInt)0));
			PBSQL.Close(PBSession.CurrentSession.rtthis, curm);
			// One description covers all rows here, since every row shares the requested codes.
			ls_desc = c__f_rs_get_srf_desc.f_rs_get_srf_desc(service_code, request_code, function_code);
		}
		// Only the coded branch fills these arrays. In the all-blank branch this copy is skipped
		// and the history already written there is left as it is.
		if (PBSystemFunctions.UpperBound(ldtm_used_a) > (PBLong)(PBInt)0)
		{
			li_cnt = (PBLong)(PBInt)1;
			for (; li_cnt <= PBSystemFunctions.UpperBound(ldtm_used_a); li_cnt += (PBLong)(PBInt)1)
			{
				ldtm_start = (PBDateTime)ldtm_used_a[li_cnt];
				ll_used = (PBLong)ll_no_used_a[li_cnt];
				((c__annual_allowance_history)annual_allowance_details.allowance_history[annual_allowance_details.allowance_history.Extend((int)li_cnt)]).srf_description = ls_desc;
				((c__annual_allowance_history)annual_allowance_details.allowance_history[annual_allowance_details.allowance_history.Extend((int)li_cnt)]).allowance_date = PBSystemFunctions.String(ldtm_start, new PBString("dd-mmm-yyyy")).Value;
				((c__annual_allowance_history)annual_allowance_details.allowance_history[annual_allowance_details.allowance_history.Extend((int)li_cnt)]).allowance_datetime = PBSystemFunctions.String(ldtm_start, new PBString("yyyy-mm-dd hh:mm:ss")).Value;
				((c__annual_allowance_history)annual_allowance_details.allowance_history[annual_allowance_details.allowance_history.Extend((int)li_cnt)]).number_used = PBSystemFunctions.String(ll_used).Value;
			}
		}
		// In the all-blank branch available_text is empty and both counts are 0.
		annual_allowance_details.srf_description = ls_desc;
		annual_allowance_details.available_text = ls_tmp;
		annual_allowance_details.address_details = ls_address;
		annual_allowance_details.annual_allowance_count = (PBLong)li_period_allowance;
		annual_allowance_details.available_count = (PBLong)li_available;
		// The separate transaction is stopped before returning. The login-failure return happens
		// before it is created, so no stop is needed on that path.
		PBSQL.Stop(PBSession.CurrentSession.rtthis, tc);

		return annual_allowance_details;

		#endregion
	}
}
