/*
 * Builds the data for a home-screen graph for one user and one date, after checking the user's
 * login. A failed login copies the login status and message into the result and runs no queries. A
 * successful login looks up the user's responsible_code and builds two tables of counts, zeroed
 * first: one row per day of the graph date's month and one row per hour of the graph date itself.
 * Twelve grouped queries follow, run one after another, each filling one count column for one
 * table. The shared locals dd, hh and i_ind are reused by every fetch, so the order of the steps
 * matters.
 */
using System;
using Sybase.PowerBuilder;
using Web = Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__ws_traveller : PBNonVisualObject
{
	/// <summary>
	/// Returns a c__homescrn_graph whose tot_dayofmonth and tot_hrofday elements each hold six
	/// counts and a yaxis_date label. The login result from c__f_check_login.f_check_login is
	/// cloned into lr, and its validated flag chooses the branch. On success, each query's rows are
	/// (bucket, count) pairs; the bucket number is used directly as the array index. Days or hours
	/// with no rows keep the zero set by the fill loops. The success branch does not assign
	/// ws_status or ws_message on results.
	/// </summary>
	[PBFunctionAttribute("ws_get_homescrn_graph", PBModifier.None, PBFunctionType.Function)]
	public virtual c__homescrn_graph ws_get_homescrn_graph(PBString user_id, PBString password, PBDateTime graph_date)
	{
		//****
		// Line 13 
		PBLong i_ind = PBLong.DefaultValue;

		//****
		// Line 14 
		PBLong mm = PBLong.DefaultValue;

		//****
		// Line 15 
		PBLong dd = PBLong.DefaultValue;

		//****
		// Line 16 
		PBLong yy = PBLong.DefaultValue;

		//****
		// Line 17 
		PBLong hh = PBLong.DefaultValue;

		//****
		// Line 18 
		PBLong idx = PBLong.DefaultValue;

		//****
		// Line 19 
		PBLong dim = PBLong.DefaultValue;

		//****
		// Line 20 
		PBLong totalcnt = PBLong.DefaultValue;

		//****
		// Line 23 
		PBString sresponsecode = PBString.DefaultValue;
		// Holds the login message from lr; the success branch never changes it, and it is searched
		// for "database" at the very end.
		PBString smessage = PBString.DefaultValue;

		//****
		// Line 26 
		PBDateTime datefrom = PBDateTime.DefaultValue;

		//****
		// Line 27 
		PBDateTime dateto = PBDateTime.DefaultValue;

		//****
		// Line 28 
		PBDateTime dto = PBDateTime.DefaultValue;

		//****
		// Line 29 
		PBDateTime dfrom = PBDateTime.DefaultValue;

		//****
		// Line 30 
		PBBoolean is_validated = PBBoolean.DefaultValue;

		//****
		// Line 32 
		c__homescrn_graph results = (c__homescrn_graph)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__homescrn_graph));

		//****
		// Line 35 
		c__login_result lr = (c__login_result)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__login_result));

		// One cursor per query, six day-level and six hour-level. Each is created, opened, read to
		// the end and closed before the next one is created, so only one is open at a time.
		DBCursor act_rcvd_day_cursor = null;
		DBCursor act_due_day_cursor = null;
		DBCursor act_comp_day_cursor = null;
		DBCursor req_rcvd_day_cursor = null;
		DBCursor req_due_day_cursor = null;
		DBCursor req_comp_day_cursor = null;
		DBCursor act_rcvd_hour_cursor = null;
		DBCursor act_due_hour_cursor = null;
		DBCursor act_comp_hour_cursor = null;
		DBCursor req_rcvd_hour_cursor = null;
		DBCursor req_due_hour_cursor = null;
		DBCursor req_comp_hour_cursor = null;

		//****
		// Line 38 
		lr = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));

		//****
		// Line 40 
		is_validated = lr.validated;
		// i_ind first holds the login status, which only the failure branch copies into results.
		// After that, every fetch loop reuses i_ind for the count column, so the status is gone
		// once the queries start.
		i_ind = lr.ws_status;
		// The message is kept for the failure branch and for the "database" check at the end of
		// the method.
		smessage = lr.ws_message;

		//****
		// Line 41 
		if (is_validated == new PBBoolean(false))
		{
			//****
			// Line 42 
			results.ws_status = i_ind;

			//****
			// Line 43 
			results.ws_message = smessage;
		}
		else
		{
			//****
			// Line 48 
			Sybase.PowerBuilder.IPBValue[] resp_code_values = new Sybase.PowerBuilder.IPBValue[] { sresponsecode };
			// Finds the user's responsible_code, comparing Upper(user_id) on both sides so the
			// match ignores case. The two string pieces are joined around the one bound value,
			// user_id. The result is written into resp_code_values[0], not into sresponsecode
			// itself, which is why the next line reads it back. Every later query filters on this
			// code.
			Sybase.PowerBuilder.DB.PBSQL.Select((Web.PBSession.CurrentSession.rtthis), new DBStatement(new DBStatement(new String[] { "select responsible_code     from sr_responsible    WHERE Upper (user_id)= Upper ("
, ")" }, new Sybase.PowerBuilder.IPBValue[] { user_id }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[] { user_id }, resp_code_values, new Sybase.PowerBuilder.PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			// Copies the selected code out of the output array that PBSQL.Select filled.
			sresponsecode = (PBString)resp_code_values[0];

			//****
			// Line 56 
			mm = PBSystemFunctions.Month(PBSystemFunctions.Date(graph_date));
			// yy and mm build the month range and the labels of the day table.
			yy = PBSystemFunctions.Year(PBSystemFunctions.Date(graph_date));
			// dd is the day of graph_date. It is used only while building the hour table's labels,
			// before the first day cursor overwrites it.
			dd = PBSystemFunctions.Day(PBSystemFunctions.Date(graph_date));
			// month, date (1st), 00:00:00 time 
			datefrom = PBSystemFunctions.DateTime(PBSystemFunctions.Date((PBSystemFunctions.String(yy) + "/" + PBSystemFunctions.String(mm)) + "/01"), PBSystemFunctions.Time("00:00:00"));
			// days in Month array... 
			if ((mm == 1) | (mm == 3) | (mm == 5) | (mm == 7) | (mm == 8) | (mm == 10) | (mm == 12))
			{
				// January, March, May, July, August, October and December have 31 days. dim sets
				// the last day used in dateto.
				dim = 31;
			}
			else if ((mm == 4) | (mm == 6) | (mm == 9) | (mm == 11))
			{
				// April, June, September and November have 30 days.
				dim = 30;
			}
			else if ((mm == 2))
			{
				// February has 28 days unless the year is a leap year.
				dim = 28;
				// DateTime.IsLeapYear uses the Gregorian rule: yy 2000 gives 29 and yy 1900 gives
				// 28. It throws ArgumentOutOfRangeException for a year outside 1 to 9999.
				if (DateTime.IsLeapYear((int)yy))
				{
					dim = 29;
				}
			}
			// Closes the month range on its last day at 23:59:59, so the queries can use an
			// inclusive <= bound. Example: graph_date 2014-03-15 10:30 gives datefrom 2014/3/1
			// 00:00:00 and dateto 2014/3/31 23:59:59. For February, dim is 29 in leap years, else 28.
			dateto = PBSystemFunctions.DateTime(PBSystemFunctions.Date((((PBSystemFunctions.String(yy) + "/") + PBSystemFunctions.String(mm)) + "/") + PBSystemFunctions.String(dim)), PBSystemFunctions.Time("23:59:59"));
			// create tables of zeroed counts 
			// empty tot_dayofmoth (contains counts for each day of passed month ) 
			// fill tot_dayofmonth for whole month... 
			// order matters so loop through array 
			for (idx = 1; idx <= PBSystemFunctions.UpperBound((PBAny)results.tot_dayofmonth); idx++)
			{
				((c__hsg_totals)((PBArray)results.tot_dayofmonth)[idx]).act_rcvd_cnt = 0;
				((c__hsg_totals)((PBArray)results.tot_dayofmonth)[idx]).act_due_cnt = 0;
				((c__hsg_totals)((PBArray)results.tot_dayofmonth)[idx]).act_comp_cnt = 0;
				((c__hsg_totals)((PBArray)results.tot_dayofmonth)[idx]).req_rcvd_cnt = 0;
				((c__hsg_totals)((PBArray)results.tot_dayofmonth)[idx]).req_due_cnt = 0;
				((c__hsg_totals)((PBArray)results.tot_dayofmonth)[idx]).req_comp_cnt = 0;
				((c__hsg_totals)((PBArray)results.tot_dayofmonth)[idx]).yaxis_date = PBSystemFunctions.DateTime(PBSystemFunctions.Date((((PBSystemFunctions.String(yy) + "/") + PBSystemFunctions.String(mm)) + "/") + PBSystemFunctions.String(idx)), PBSystemFunctions.Time("00:00:00"));
			}
			// 20131213 empty tot_hrofday (contains counts for each hour of the passed date) 
			// fill tot_hrofday... 
			// counters are by hh so use dd - 00:00:00 
			// order matters so loop through array 
			for (idx = 1; idx <= PBSystemFunctions.UpperBound((PBAny)results.tot_hrofday); idx++)
			{
				((c__hsg_totals)((PBArray)results.tot_hrofday)[idx]).act_rcvd_cnt = 0;
				((c__hsg_totals)((PBArray)results.tot_hrofday)[idx]).act_due_cnt = 0;
				((c__hsg_totals)((PBArray)results.tot_hrofday)[idx]).act_comp_cnt = 0;
				((c__hsg_totals)((PBArray)results.tot_hrofday)[idx]).req_rcvd_cnt = 0;
				((c__hsg_totals)((PBArray)results.tot_hrofday)[idx]).req_due_cnt = 0;
				((c__hsg_totals)((PBArray)results.tot_hrofday)[idx]).req_comp_cnt = 0;
				((c__hsg_totals)((PBArray)results.tot_hrofday)[idx]).yaxis_date = PBSystemFunctions.DateTime(PBSystemFunctions.Date((((PBSystemFunctions.String(yy) + "/") + PBSystemFunctions.String(mm)) + "/") + PBSystemFunctions.String(dd)), PBSystemFunctions.Time(PBSystemFunctions.String((idx - 1), "00") + ":00:00"));
			}
			// get act's received counts 
			// for each day(dd) set act_received count 
			{
				// Counts assignments per day for this responsible_code. Rows are filtered on
				// assign_time between datefrom and dateto and grouped by Day(assign_date). The
				// four string pieces are joined around the three bound values, in the order
				// sresponsecode, datefrom, dateto. For example, a fetched row (5, 12) sets
				// tot_dayofmonth[5].act_rcvd_cnt to 12.
				act_rcvd_day_cursor = new DBCursor("__DBVARPrefix_c1", new String[] { "   select Day (assign_date),count (*)   from sr_assigned_to    where responsible_code = "
, " and assign_time >= ", " and assign_time <= ", "    group by DAY (assign_date)" }, new Sybase.PowerBuilder.IPBValue[] { sresponsecode, datefrom, dateto }, c__traveller.GetCurrentApplication().sqlca);
				if ( act_rcvd_day_cursor == null )
				{
						act_rcvd_day_cursor = new DBCursor("__DBVARPrefix_c1", new String[] { "   select Day (assign_date),count (*)   from sr_assigned_to    where responsible_code = "
, " and assign_time >= ", " and assign_time <= ", "    group by DAY (assign_date)" }, new Sybase.PowerBuilder.IPBValue[] { sresponsecode, datefrom, dateto }, c__traveller.GetCurrentApplication().sqlca);
				}
				// Opening the cursor runs the query with the bound values. The fetch loop below
				// reads its rows one at a time.
				PBSQL.Open(Web.PBSession.CurrentSession.rtthis, act_rcvd_day_cursor);
				// The loop fetches first and tests afterwards, so it always runs at least once. It
				// stops at the first fetch whose sqlca.SQLCode is not 0, which covers both the end
				// of the rows and an error.
				do
				{
					// The array is seeded with the current dd and i_ind as the two slots that
					// Fetch fills with the row's day number and count.
					Sybase.PowerBuilder.IPBValue[] act_rcvd_day_values = new Sybase.PowerBuilder.IPBValue[] { dd, i_ind };
					// Reads the next row as two Long values into the slots of act_rcvd_day_values.
					PBSQL.Fetch(Web.PBSession.CurrentSession.rtthis, act_rcvd_day_cursor, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.Long }, act_rcvd_day_values);
					// From here dd holds the fetched day number, not the day of graph_date. The
					// hour table's labels were already built from the original dd, so those fill
					// loops must stay ahead of this cursor.
					dd = (PBLong)(act_rcvd_day_values[0]);
					// i_ind now holds the row's count. It is written into the table only when the
					// fetch succeeded, so the final failing fetch writes nothing.
					i_ind = (PBLong)(act_rcvd_day_values[1]);

					//****
					// Line 99 
					if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
					{
						//****
						// Line 100 
						((c__hsg_totals)((PBArray)results.tot_dayofmonth)[dd]).act_rcvd_cnt = i_ind;
					}

				}
				while ( !(c__traveller.GetCurrentApplication().sqlca.SQLCode != 0) );
			}
			// Closes the cursor after its rows are read, before the next day query is created.
			PBSQL.Close(Web.PBSession.CurrentSession.rtthis, act_rcvd_day_cursor);
			{
				// Counts assignments per day of booked_time within the month range and stores them
				// in act_due_cnt. The same booked_time column is used both to filter and to group.
				act_due_day_cursor = new DBCursor("__DBVARPrefix_c2", new String[] { "   select Day (booked_time),count (*)   from sr_assigned_to    where responsible_code = "
, " and booked_time >= ", " and booked_time <= ", "    group by DAY (booked_time)" }, new Sybase.PowerBuilder.IPBValue[] { sresponsecode, datefrom, dateto }, c__traveller.GetCurrentApplication().sqlca);
				if ( act_due_day_cursor == null )
				{
						act_due_day_cursor = new DBCursor("__DBVARPrefix_c2", new String[] { "   select Day (booked_time),count (*)   from sr_assigned_to    where responsible_code = "
, " and booked_time >= ", " and booked_time <= ", "    group by DAY (booked_time)" }, new Sybase.PowerBuilder.IPBValue[] { sresponsecode, datefrom, dateto }, c__traveller.GetCurrentApplication().sqlca);
				}
				// Runs the booked_time day query with sresponsecode, datefrom and dateto bound.
				PBSQL.Open(Web.PBSession.CurrentSession.rtthis, act_due_day_cursor);
				// Uses the same fetch-then-test loop: it ends on the first nonzero SQLCode.
				do
				{
					Sybase.PowerBuilder.IPBValue[] act_due_day_values = new Sybase.PowerBuilder.IPBValue[] { dd, i_ind };
					// Each row gives a day number and a count, read as two Long values.
					PBSQL.Fetch(Web.PBSession.CurrentSession.rtthis, act_due_day_cursor, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.Long }, act_due_day_values);
					// Overwrites dd again. The day number indexes tot_dayofmonth directly, so day
					// 1 goes to element 1.
					dd = (PBLong)(act_due_day_values[0]);
					i_ind = (PBLong)(act_due_day_values[1]);

					//****
					// Line 107 
					if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
					{
						//****
						// Line 108 
						((c__hsg_totals)((PBArray)results.tot_dayofmonth)[dd]).act_due_cnt = i_ind;
					}

				}
				while ( !(c__traveller.GetCurrentApplication().sqlca.SQLCode != 0) );
			}
			// Closes the booked_time day cursor.
			PBSQL.Close(Web.PBSession.CurrentSession.rtthis, act_due_day_cursor);
			{
				// Counts assignments per day of outcome_time into act_comp_cnt. Unlike the hourly
				// completion query, this one has no finalised_ind condition, so every row with an
				// outcome_time in the month is counted.
				act_comp_day_cursor = new DBCursor("__DBVARPrefix_c3", new String[] { "   select Day (outcome_time),count (*)   from sr_assigned_to    where responsible_code = "
, " and outcome_time >= ", " and outcome_time <= ", "    group by DAY (outcome_time)" }, new Sybase.PowerBuilder.IPBValue[] { sresponsecode, datefrom, dateto }, c__traveller.GetCurrentApplication().sqlca);
				if ( act_comp_day_cursor == null )
				{
						act_comp_day_cursor = new DBCursor("__DBVARPrefix_c3", new String[] { "   select Day (outcome_time),count (*)   from sr_assigned_to    where responsible_code = "
, " and outcome_time >= ", " and outcome_time <= ", "    group by DAY (outcome_time)" }, new Sybase.PowerBuilder.IPBValue[] { sresponsecode, datefrom, dateto }, c__traveller.GetCurrentApplication().sqlca);
				}
				// Runs the outcome_time day query.
				PBSQL.Open(Web.PBSession.CurrentSession.rtthis, act_comp_day_cursor);
				do
				{
					Sybase.PowerBuilder.IPBValue[] act_comp_day_values = new Sybase.PowerBuilder.IPBValue[] { dd, i_ind };
					// Reads the day number and count of each outcome row.
					PBSQL.Fetch(Web.PBSession.CurrentSession.rtthis, act_comp_day_cursor, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.Long }, act_comp_day_values);
					// The fetched day selects the tot_dayofmonth element whose act_comp_cnt is
					// set.
					dd = (PBLong)(act_comp_day_values[0]);
					i_ind = (PBLong)(act_comp_day_values[1]);

					//****
					// Line 115 
					if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
					{
						//****
						// Line 116 
						((c__hsg_totals)((PBArray)results.tot_dayofmonth)[dd]).act_comp_cnt = i_ind;
					}

				}
				while ( !(c__traveller.GetCurrentApplication().sqlca.SQLCode != 0) );
			}
			// Closes the outcome_time day cursor.
			PBSQL.Close(Web.PBSession.CurrentSession.rtthis, act_comp_day_cursor);
			{
				// Switches to sr_requests: counts requests filtered on request_time within the
				// month and grouped by Day(request_date), storing them in req_rcvd_cnt.
				req_rcvd_day_cursor = new DBCursor("__DBVARPrefix_c4", new String[] { "   select Day (request_date),count (*)   from sr_requests    where responsible_code = "
, " and request_time >= ", " and request_time <= ", "    group by DAY (request_date)" }, new Sybase.PowerBuilder.IPBValue[] { sresponsecode, datefrom, dateto }, c__traveller.GetCurrentApplication().sqlca);
				if ( req_rcvd_day_cursor == null )
				{
						req_rcvd_day_cursor = new DBCursor("__DBVARPrefix_c4", new String[] { "   select Day (request_date),count (*)   from sr_requests    where responsible_code = "
, " and request_time >= ", " and request_time <= ", "    group by DAY (request_date)" }, new Sybase.PowerBuilder.IPBValue[] { sresponsecode, datefrom, dateto }, c__traveller.GetCurrentApplication().sqlca);
				}
				// Runs the request day query with the same three bound values.
				PBSQL.Open(Web.PBSession.CurrentSession.rtthis, req_rcvd_day_cursor);
				do
				{
					Sybase.PowerBuilder.IPBValue[] req_rcvd_day_values = new Sybase.PowerBuilder.IPBValue[] { dd, i_ind };
					// Reads the day number and request count of each row.
					PBSQL.Fetch(Web.PBSession.CurrentSession.rtthis, req_rcvd_day_cursor, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.Long }, req_rcvd_day_values);
					// The fetched day selects the element whose req_rcvd_cnt is set.
					dd = (PBLong)(req_rcvd_day_values[0]);
					i_ind = (PBLong)(req_rcvd_day_values[1]);

					//****
					// Line 123 
					if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
					{
						//****
						// Line 124 
						((c__hsg_totals)((PBArray)results.tot_dayofmonth)[dd]).req_rcvd_cnt = i_ind;
					}

				}
				while ( !(c__traveller.GetCurrentApplication().sqlca.SQLCode != 0) );
			}
			// Closes the request day cursor.
			PBSQL.Close(Web.PBSession.CurrentSession.rtthis, req_rcvd_day_cursor);
			{
				// Counts requests per day of booked_time within the month into req_due_cnt.
				req_due_day_cursor = new DBCursor("__DBVARPrefix_c5", new String[] { "   select Day (booked_time),count (*)   from sr_requests    where responsible_code = "
, " and booked_time >= ", " and booked_time <= ", "    group by DAY (booked_time)" }, new Sybase.PowerBuilder.IPBValue[] { sresponsecode, datefrom, dateto }, c__traveller.GetCurrentApplication().sqlca);
				if ( req_due_day_cursor == null )
				{
						req_due_day_cursor = new DBCursor("__DBVARPrefix_c5", new String[] { "   select Day (booked_time),count (*)   from sr_requests    where responsible_code = "
, " and booked_time >= ", " and booked_time <= ", "    group by DAY (booked_time)" }, new Sybase.PowerBuilder.IPBValue[] { sresponsecode, datefrom, dateto }, c__traveller.GetCurrentApplication().sqlca);
				}
				// Runs the request booked_time day query.
				PBSQL.Open(Web.PBSession.CurrentSession.rtthis, req_due_day_cursor);
				do
				{
					Sybase.PowerBuilder.IPBValue[] req_due_day_values = new Sybase.PowerBuilder.IPBValue[] { dd, i_ind };
					// Reads the day number and count of each row.
					PBSQL.Fetch(Web.PBSession.CurrentSession.rtthis, req_due_day_cursor, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.Long }, req_due_day_values);
					dd = (PBLong)(req_due_day_values[0]);
					i_ind = (PBLong)(req_due_day_values[1]);

					//****
					// Line 131 
					if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
					{
						//****
						// Line 132 
						((c__hsg_totals)((PBArray)results.tot_dayofmonth)[dd]).req_due_cnt = i_ind;
					}

				}
				while ( !(c__traveller.GetCurrentApplication().sqlca.SQLCode != 0) );
			}
			// Closes the request booked_time day cursor.
			PBSQL.Close(Web.PBSession.CurrentSession.rtthis, req_due_day_cursor);
			{
				// Counts requests per day of status_time within the month into req_comp_cnt. As
				// with the assignment day query, finalised_ind is not checked at the day level.
				req_comp_day_cursor = new DBCursor("__DBVARPrefix_c6", new String[] { "   select Day (status_time),count (*)   from sr_requests    where responsible_code = "
, " and status_time >= ", " and status_time <= ", "    group by DAY (status_time)" }, new Sybase.PowerBuilder.IPBValue[] { sresponsecode, datefrom, dateto }, c__traveller.GetCurrentApplication().sqlca);
				if ( req_comp_day_cursor == null )
				{
						req_comp_day_cursor = new DBCursor("__DBVARPrefix_c6", new String[] { "   select Day (status_time),count (*)   from sr_requests    where responsible_code = "
, " and status_time >= ", " and status_time <= ", "    group by DAY (status_time)" }, new Sybase.PowerBuilder.IPBValue[] { sresponsecode, datefrom, dateto }, c__traveller.GetCurrentApplication().sqlca);
				}
				// Runs the status_time day query.
				PBSQL.Open(Web.PBSession.CurrentSession.rtthis, req_comp_day_cursor);
				do
				{
					Sybase.PowerBuilder.IPBValue[] req_comp_day_values = new Sybase.PowerBuilder.IPBValue[] { dd, i_ind };
					// Reads the day number and count of each status row.
					PBSQL.Fetch(Web.PBSession.CurrentSession.rtthis, req_comp_day_cursor, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.Long }, req_comp_day_values);
					dd = (PBLong)(req_comp_day_values[0]);
					i_ind = (PBLong)(req_comp_day_values[1]);

					//****
					// Line 139 
					if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
					{
						//****
						// Line 140 
						((c__hsg_totals)((PBArray)results.tot_dayofmonth)[dd]).req_comp_cnt = i_ind;
					}

				}
				while ( !(c__traveller.GetCurrentApplication().sqlca.SQLCode != 0) );
			}
			// The last day cursor is closed here, and every tot_dayofmonth column has been filled.
			PBSQL.Close(Web.PBSession.CurrentSession.rtthis, req_comp_day_cursor);
			// Starts the hour range at midnight of graph_date, dropping its time of day. A
			// graph_date at 10:30 still yields a range covering the whole day.
			dfrom = PBSystemFunctions.DateTime(PBSystemFunctions.Date(graph_date), PBSystemFunctions.Time("00:00:00"));
			// Ends the range at 23:59:59 on the same date, so the queries can use an inclusive <=
			// bound, as the month range does.
			dto = PBSystemFunctions.DateTime(PBSystemFunctions.Date(graph_date), PBSystemFunctions.Time("23:59:59"));

			//****
			// Line 144 
			{
				// Counts assignments per hour of assign_time within graph_date's day. DATEPART(hh,
				// ...) gives an hour from 0 to 23. The hour table's labels were built as idx - 1
				// with the pattern "00", so element 1 is labelled 00:00:00 and element 24 is
				// labelled 23:00:00.
				act_rcvd_hour_cursor = new DBCursor("__DBVARPrefix_c11", new String[] { "   select DATEPART (hh,assign_time),COUNT (*)   from sr_assigned_to    where responsible_code = "
, " and assign_time >= ", " and assign_time <= ", "    group by DATEPART (hh,assign_time)" }, new Sybase.PowerBuilder.IPBValue[] { sresponsecode, dfrom, dto }, c__traveller.GetCurrentApplication().sqlca);
				if ( act_rcvd_hour_cursor == null )
				{
						act_rcvd_hour_cursor = new DBCursor("__DBVARPrefix_c11", new String[] { "   select DATEPART (hh,assign_time),COUNT (*)   from sr_assigned_to    where responsible_code = "
, " and assign_time >= ", " and assign_time <= ", "    group by DATEPART (hh,assign_time)" }, new Sybase.PowerBuilder.IPBValue[] { sresponsecode, dfrom, dto }, c__traveller.GetCurrentApplication().sqlca);
				}
				// Runs the hourly assignment query with sresponsecode, dfrom and dto bound.
				PBSQL.Open(Web.PBSession.CurrentSession.rtthis, act_rcvd_hour_cursor);
				// Uses the same fetch-then-test loop, ending on the first nonzero SQLCode.
				do
				{
					Sybase.PowerBuilder.IPBValue[] act_rcvd_hour_values = new Sybase.PowerBuilder.IPBValue[] { hh, i_ind };
					// Reads the hour and count of each row into act_rcvd_hour_values.
					PBSQL.Fetch(Web.PBSession.CurrentSession.rtthis, act_rcvd_hour_cursor, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.Long }, act_rcvd_hour_values);
					// hh is the zero-based hour from the query. It is shifted by one before
					// indexing because the array starts at 1.
					hh = (PBLong)(act_rcvd_hour_values[0]);
					// i_ind is the count for that hour. Hours with no rows keep the zero from the
					// fill loop.
					i_ind = (PBLong)(act_rcvd_hour_values[1]);

					//****
					// Line 156 
					if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
					{
						//****
						// Line 158 
						hh++;

						//****
						// Line 160 
						((c__hsg_totals)((PBArray)results.tot_hrofday)[hh]).act_rcvd_cnt = i_ind;
					}

				}
				while ( !(c__traveller.GetCurrentApplication().sqlca.SQLCode != 0) );
			}
			// Closes the hourly assignment cursor.
			PBSQL.Close(Web.PBSession.CurrentSession.rtthis, act_rcvd_hour_cursor);
			{
				// Counts assignments per hour of booked_time on graph_date into act_due_cnt.
				act_due_hour_cursor = new DBCursor("__DBVARPrefix_c12", new String[] { "   select DATEPART (hh,booked_time),COUNT (*)   from sr_assigned_to    where responsible_code = "
, " and booked_time >= ", " and booked_time <= ", "    group by DATEPART (hh,booked_time)" }, new Sybase.PowerBuilder.IPBValue[] { sresponsecode, dfrom, dto }, c__traveller.GetCurrentApplication().sqlca);
				if ( act_due_hour_cursor == null )
				{
						act_due_hour_cursor = new DBCursor("__DBVARPrefix_c12", new String[] { "   select DATEPART (hh,booked_time),COUNT (*)   from sr_assigned_to    where responsible_code = "
, " and booked_time >= ", " and booked_time <= ", "    group by DATEPART (hh,booked_time)" }, new Sybase.PowerBuilder.IPBValue[] { sresponsecode, dfrom, dto }, c__traveller.GetCurrentApplication().sqlca);
				}
				// Runs the hourly booked_time query.
				PBSQL.Open(Web.PBSession.CurrentSession.rtthis, act_due_hour_cursor);
				do
				{
					Sybase.PowerBuilder.IPBValue[] act_due_hour_values = new Sybase.PowerBuilder.IPBValue[] { hh, i_ind };
					// Reads the hour and count of each row.
					PBSQL.Fetch(Web.PBSession.CurrentSession.rtthis, act_due_hour_cursor, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.Long }, act_due_hour_values);
					// The hour is incremented before use, so an hour of 9 lands in element 10,
					// labelled 09:00:00.
					hh = (PBLong)(act_due_hour_values[0]);
					i_ind = (PBLong)(act_due_hour_values[1]);

					//****
					// Line 166 
					if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
					{
						//****
						// Line 168 
						hh++;

						//****
						// Line 170 
						((c__hsg_totals)((PBArray)results.tot_hrofday)[hh]).act_due_cnt = i_ind;
					}

				}
				while ( !(c__traveller.GetCurrentApplication().sqlca.SQLCode != 0) );
			}
			// Closes the hourly booked_time cursor.
			PBSQL.Close(Web.PBSession.CurrentSession.rtthis, act_due_hour_cursor);
			{
				// Counts assignments per hour of outcome_time on graph_date into act_comp_cnt,
				// keeping only rows with finalised_ind = 'Y'. The day-level outcome query has no
				// such condition, so summing the hourly counts for a day can differ from that
				// day's count.
				act_comp_hour_cursor = new DBCursor("__DBVARPrefix_c13", new String[] { "   select DATEPART (hh,outcome_time),COUNT (*)   from sr_assigned_to    where responsible_code = "
, " and outcome_time >= ", " and outcome_time <= ", " and finalised_ind = 'Y'    group by DATEPART (hh,outcome_time)" }, new Sybase.PowerBuilder.IPBValue[] { sresponsecode, dfrom, dto }, c__traveller.GetCurrentApplication().sqlca);
				if ( act_comp_hour_cursor == null )
				{
						act_comp_hour_cursor = new DBCursor("__DBVARPrefix_c13", new String[] { "   select DATEPART (hh,outcome_time),COUNT (*)   from sr_assigned_to    where responsible_code = "
, " and outcome_time >= ", " and outcome_time <= ", " and finalised_ind = 'Y'    group by DATEPART (hh,outcome_time)" }, new Sybase.PowerBuilder.IPBValue[] { sresponsecode, dfrom, dto }, c__traveller.GetCurrentApplication().sqlca);
				}
				// Runs the hourly outcome query.
				PBSQL.Open(Web.PBSession.CurrentSession.rtthis, act_comp_hour_cursor);
				do
				{
					Sybase.PowerBuilder.IPBValue[] act_comp_hour_values = new Sybase.PowerBuilder.IPBValue[] { hh, i_ind };
					// Reads the hour and count of each finalised row.
					PBSQL.Fetch(Web.PBSession.CurrentSession.rtthis, act_comp_hour_cursor, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.Long }, act_comp_hour_values);
					hh = (PBLong)(act_comp_hour_values[0]);
					i_ind = (PBLong)(act_comp_hour_values[1]);

					//****
					// Line 177 
					if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
					{
						//****
						// Line 178 
						hh++;

						//****
						// Line 179 
						((c__hsg_totals)((PBArray)results.tot_hrofday)[hh]).act_comp_cnt = i_ind;
					}

				}
				while ( !(c__traveller.GetCurrentApplication().sqlca.SQLCode != 0) );
			}
			// Closes the hourly outcome cursor.
			PBSQL.Close(Web.PBSession.CurrentSession.rtthis, act_comp_hour_cursor);
			{
				// Counts requests per hour of request_time on graph_date into req_rcvd_cnt.
				req_rcvd_hour_cursor = new DBCursor("__DBVARPrefix_c14", new String[] { "   select DATEPART (hh,request_time),COUNT (*)   from sr_requests    where responsible_code = "
, " and request_time >= ", " and request_time <= ", "    group by DATEPART (hh,request_time)" }, new Sybase.PowerBuilder.IPBValue[] { sresponsecode, dfrom, dto }, c__traveller.GetCurrentApplication().sqlca);
				if ( req_rcvd_hour_cursor == null )
				{
						req_rcvd_hour_cursor = new DBCursor("__DBVARPrefix_c14", new String[] { "   select DATEPART (hh,request_time),COUNT (*)   from sr_requests    where responsible_code = "
, " and request_time >= ", " and request_time <= ", "    group by DATEPART (hh,request_time)" }, new Sybase.PowerBuilder.IPBValue[] { sresponsecode, dfrom, dto }, c__traveller.GetCurrentApplication().sqlca);
				}
				// Runs the hourly request query.
				PBSQL.Open(Web.PBSession.CurrentSession.rtthis, req_rcvd_hour_cursor);
				do
				{
					Sybase.PowerBuilder.IPBValue[] req_rcvd_hour_values = new Sybase.PowerBuilder.IPBValue[] { hh, i_ind };
					// Reads the hour and count of each request row.
					PBSQL.Fetch(Web.PBSession.CurrentSession.rtthis, req_rcvd_hour_cursor, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.Long }, req_rcvd_hour_values);
					// The zero-based hour is shifted to a one-based index below. For example, hour
					// 14 is stored in element 15, labelled 14:00:00.
					hh = (PBLong)(req_rcvd_hour_values[0]);
					i_ind = (PBLong)(req_rcvd_hour_values[1]);

					//****
					// Line 185 
					if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
					{
						//****
						// Line 187 
						hh++;

						//****
						// Line 189 
						((c__hsg_totals)((PBArray)results.tot_hrofday)[hh]).req_rcvd_cnt = i_ind;
					}

				}
				while ( !(c__traveller.GetCurrentApplication().sqlca.SQLCode != 0) );
			}
			// Closes the hourly request cursor.
			PBSQL.Close(Web.PBSession.CurrentSession.rtthis, req_rcvd_hour_cursor);
			{
				// Counts requests per hour of booked_time on graph_date into req_due_cnt.
				req_due_hour_cursor = new DBCursor("__DBVARPrefix_c15", new String[] { "   select DATEPART (hh,booked_time),COUNT (*)   from sr_requests    where responsible_code = "
, " and booked_time >= ", " and booked_time <= ", "    group by DATEPART (hh,booked_time)" }, new Sybase.PowerBuilder.IPBValue[] { sresponsecode, dfrom, dto }, c__traveller.GetCurrentApplication().sqlca);
				if ( req_due_hour_cursor == null )
				{
						req_due_hour_cursor = new DBCursor("__DBVARPrefix_c15", new String[] { "   select DATEPART (hh,booked_time),COUNT (*)   from sr_requests    where responsible_code = "
, " and booked_time >= ", " and booked_time <= ", "    group by DATEPART (hh,booked_time)" }, new Sybase.PowerBuilder.IPBValue[] { sresponsecode, dfrom, dto }, c__traveller.GetCurrentApplication().sqlca);
				}
				// Runs the hourly request booked_time query.
				PBSQL.Open(Web.PBSession.CurrentSession.rtthis, req_due_hour_cursor);
				do
				{
					Sybase.PowerBuilder.IPBValue[] req_due_hour_values = new Sybase.PowerBuilder.IPBValue[] { hh, i_ind };
					// Reads the hour and count of each row.
					PBSQL.Fetch(Web.PBSession.CurrentSession.rtthis, req_due_hour_cursor, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.Long }, req_due_hour_values);
					hh = (PBLong)(req_due_hour_values[0]);
					i_ind = (PBLong)(req_due_hour_values[1]);

					//****
					// Line 195 
					if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
					{
						//****
						// Line 197 
						hh++;

						//****
						// Line 199 
						((c__hsg_totals)((PBArray)results.tot_hrofday)[hh]).req_due_cnt = i_ind;
					}

				}
				while ( !(c__traveller.GetCurrentApplication().sqlca.SQLCode != 0) );
			}
			// Closes the hourly request booked_time cursor.
			PBSQL.Close(Web.PBSession.CurrentSession.rtthis, req_due_hour_cursor);
			{
				// Counts requests per hour of status_time on graph_date into req_comp_cnt, keeping
				// only rows with finalised_ind = 'Y'.
				req_comp_hour_cursor = new DBCursor("__DBVARPrefix_c16", new String[] { "   select DATEPART (hh,status_time),COUNT (*)   from sr_requests    where responsible_code = "
, " and status_time >= ", " and status_time <= ", " and finalised_ind = 'Y'    group by DATEPART (hh,status_time)" }, new Sybase.PowerBuilder.IPBValue[] { sresponsecode, dfrom, dto }, c__traveller.GetCurrentApplication().sqlca);
				if ( req_comp_hour_cursor == null )
				{
						req_comp_hour_cursor = new DBCursor("__DBVARPrefix_c16", new String[] { "   select DATEPART (hh,status_time),COUNT (*)   from sr_requests    where responsible_code = "
, " and status_time >= ", " and status_time <= ", " and finalised_ind = 'Y'    group by DATEPART (hh,status_time)" }, new Sybase.PowerBuilder.IPBValue[] { sresponsecode, dfrom, dto }, c__traveller.GetCurrentApplication().sqlca);
				}
				// Runs the hourly status query, the last of the twelve.
				PBSQL.Open(Web.PBSession.CurrentSession.rtthis, req_comp_hour_cursor);
				do
				{
					Sybase.PowerBuilder.IPBValue[] req_comp_hour_values = new Sybase.PowerBuilder.IPBValue[] { hh, i_ind };
					// Reads the hour and count of each finalised request row.
					PBSQL.Fetch(Web.PBSession.CurrentSession.rtthis, req_comp_hour_cursor, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.Long }, req_comp_hour_values);
					hh = (PBLong)(req_comp_hour_values[0]);
					i_ind = (PBLong)(req_comp_hour_values[1]);

					//****
					// Line 205 
					if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
					{
						//****
						// Line 207 
						hh++;

						//****
						// Line 209 
						((c__hsg_totals)((PBArray)results.tot_hrofday)[hh]).req_comp_cnt = i_ind;
					}

				}
				while ( !(c__traveller.GetCurrentApplication().sqlca.SQLCode != 0) );
			}
			// Closes the last cursor. The hour table is complete, and results is returned below.
			PBSQL.Close(Web.PBSession.CurrentSession.rtthis, req_comp_hour_cursor);
		}
		// Runs on both branches. totalcnt is reused to hold the position of "database" in the
		// login message. Pos returns 0 when the text is not found.
		totalcnt = PBSystemFunctions.Pos(smessage, "database");
		// A message without "database" gives 0 and leads to the call below. A message containing
		// it skips that call.
		if (totalcnt == 0)
		{
			// Calls PBSQL.Stop on the application's shared sqlca transaction object.
			PBSQL.Stop(Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}

		//****
		// Line 217 
		return results;

	}
}
