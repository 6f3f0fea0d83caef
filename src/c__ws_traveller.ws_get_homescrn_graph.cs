using System;
using Sybase.PowerBuilder;
using Web = Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__ws_traveller : PBNonVisualObject
{
	/// <summary>
	/// Checks the login first. On failure, only the status and message are set and no query runs.
	/// On success, the responsible code is looked up and twelve grouped counts fill a per-day table
	/// for graph_date's month and a per-hour table for graph_date's day. Counts come straight from
	/// each query's count column, and slots with no rows stay at zero.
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
		c__homescrn_graph results = (c__homescrn_graph)((IPBSession)(PBSessionBase.GetCurrentSession())).CreateInstance(typeof(c__homescrn_graph));

		//****
		// Line 35 
		c__login_result lr = (c__login_result)((IPBSession)(PBSessionBase.GetCurrentSession())).CreateInstance(typeof(c__login_result));

		DBCursor __cursor0 = null;
		DBCursor __cursor2 = null;
		DBCursor __cursor4 = null;
		DBCursor __cursor6 = null;
		DBCursor __cursor8 = null;
		DBCursor __cursor10 = null;
		DBCursor __cursor12 = null;
		DBCursor __cursor14 = null;
		DBCursor __cursor16 = null;
		DBCursor __cursor18 = null;
		DBCursor __cursor20 = null;
		DBCursor __cursor22 = null;

		//****
		// Line 38 
		lr = (c__login_result)PBSystemFunctions.PBClone(((PBPowerObject)(c__f_check_login.f_check_login(user_id, password))));

		//****
		// Line 40 
		is_validated = lr.validated;
		i_ind = lr.ws_status;
		smessage = lr.ws_message;

		//****
		// Line 41 
		if ((bool)(is_validated == new PBBoolean(false)))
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
			Sybase.PowerBuilder.IPBValue[] __PStmtParms0 = new Sybase.PowerBuilder.IPBValue[] { sresponsecode };
			// Looks up the responsible code, comparing user_id case-insensitively through Upper on
			// both sides. If no row matches, sresponsecode keeps its default value, and every
			// count query then runs against that value.
			Sybase.PowerBuilder.DB.PBSQL.Select((Web.PBSession.CurrentSession.rtthis), new DBStatement(new DBStatement(new String[] { "select responsible_code     from sr_responsible    WHERE Upper (user_id)= Upper ("
, ")" }, new Sybase.PowerBuilder.IPBValue[] { user_id }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[] { user_id }, __PStmtParms0, new Sybase.PowerBuilder.PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			// The selected value is returned through the parameter array, so it has to be copied
			// back into sresponsecode here.
			sresponsecode = (PBString)__PStmtParms0[0];

			//****
			// Line 56 
			mm = (PBLong)PBSystemFunctions.Month(PBSystemFunctions.Date(graph_date));
			yy = (PBLong)PBSystemFunctions.Year(PBSystemFunctions.Date(graph_date));
			dd = (PBLong)PBSystemFunctions.Day(PBSystemFunctions.Date(graph_date));
			// month, date (1st), 00:00:00 time 
			datefrom = PBSystemFunctions.DateTime((PBDate)(PBSystemFunctions.Date((((PBString)(PBSystemFunctions.String(yy))) + "/" + (PBString)(PBSystemFunctions.String(mm))) + "/01")), PBSystemFunctions.Time("00:00:00"));
			// days in Month array... 
			if ((bool)((mm == 1) | (mm == 3) | (mm == 5) | (mm == 7) | (mm == 8) | (mm == 10) | (mm == 12)))
			{
				dim = 31;
			}
			else if ((bool)((mm == 4) | (mm == 6) | (mm == 9) | (mm == 11)))
			{
				dim = 30;
			}
			else if ((mm == 2))
			{
				dim = 28;
				if (DateTime.IsLeapYear((int)yy))
				{
					dim = 29;
				}
			}
			// Closes the month range on its last day at 23:59:59, so the queries can use an
			// inclusive <= bound. Example: graph_date 2014-03-15 10:30 gives datefrom 2014/3/1
			// 00:00:00 and dateto 2014/3/31 23:59:59. For February, dim is 29 in leap years, else 28.
			dateto = PBSystemFunctions.DateTime((PBDate)(PBSystemFunctions.Date((((((PBString)(PBSystemFunctions.String(yy))) + "/") + (PBString)(PBSystemFunctions.String(mm))) + "/") + (PBString)(PBSystemFunctions.String(dim)))), PBSystemFunctions.Time("23:59:59"));
			// create tables of zeroed counts 
			// empty tot_dayofmoth (contains counts for each day of passed month ) 
			// fill tot_dayofmonth for whole month... 
			// order matters so loop through array 
			for (idx = 1; idx <= PBSystemFunctions.UpperBound((PBAny)(PBArray)results.tot_dayofmonth); idx++)
			{
				((c__hsg_totals)(object)((PBArray)results.tot_dayofmonth)[idx]).act_rcvd_cnt = 0;
				((c__hsg_totals)(object)((PBArray)results.tot_dayofmonth)[idx]).act_due_cnt = 0;
				((c__hsg_totals)(object)((PBArray)results.tot_dayofmonth)[idx]).act_comp_cnt = 0;
				((c__hsg_totals)(object)((PBArray)results.tot_dayofmonth)[idx]).req_rcvd_cnt = 0;
				((c__hsg_totals)(object)((PBArray)results.tot_dayofmonth)[idx]).req_due_cnt = 0;
				((c__hsg_totals)(object)((PBArray)results.tot_dayofmonth)[idx]).req_comp_cnt = 0;
				((c__hsg_totals)(object)((PBArray)results.tot_dayofmonth)[idx]).yaxis_date = PBSystemFunctions.DateTime((PBDate)(PBSystemFunctions.Date((((((PBString)(PBSystemFunctions.String(yy))) + "/") + (PBString)(PBSystemFunctions.String(mm))) + "/") + (PBString)(PBSystemFunctions.String(idx)))), PBSystemFunctions.Time("00:00:00"));
			}
			// 20131213 empty tot_hrofday (contains counts for each hour of the passed date) 
			// fill tot_hrofday... 
			// counters are by hh so use dd - 00:00:00 
			// order matters so loop through array 
			for (idx = 1; idx <= PBSystemFunctions.UpperBound((PBAny)(PBArray)results.tot_hrofday); idx++)
			{
				((c__hsg_totals)(object)((PBArray)results.tot_hrofday)[idx]).act_rcvd_cnt = 0;
				((c__hsg_totals)(object)((PBArray)results.tot_hrofday)[idx]).act_due_cnt = 0;
				((c__hsg_totals)(object)((PBArray)results.tot_hrofday)[idx]).act_comp_cnt = 0;
				((c__hsg_totals)(object)((PBArray)results.tot_hrofday)[idx]).req_rcvd_cnt = 0;
				((c__hsg_totals)(object)((PBArray)results.tot_hrofday)[idx]).req_due_cnt = 0;
				((c__hsg_totals)(object)((PBArray)results.tot_hrofday)[idx]).req_comp_cnt = 0;
				((c__hsg_totals)(object)((PBArray)results.tot_hrofday)[idx]).yaxis_date = PBSystemFunctions.DateTime((PBDate)(PBSystemFunctions.Date((((((PBString)(PBSystemFunctions.String(yy))) + "/") + (PBString)(PBSystemFunctions.String(mm))) + "/") + (PBString)(PBSystemFunctions.String(dd)))), PBSystemFunctions.Time((PBString)(PBSystemFunctions.String((idx - 1), "00")) + ":00:00"));
			}
			// get act's received counts 
			// for each day(dd) set act_received count 
			{
				// Rows are filtered on assign_time but grouped by DAY(assign_date). This relies on
				// both columns falling on the same calendar day for a row to be counted in the
				// slot of its own day.
				__cursor0 = new DBCursor("__DBVARPrefix_c1", new String[] { "   select Day (assign_date),count (*)   from sr_assigned_to    where responsible_code = "
, " and assign_time >= ", " and assign_time <= ", "    group by DAY (assign_date)" }, new Sybase.PowerBuilder.IPBValue[] { sresponsecode, datefrom, dateto }, c__traveller.GetCurrentApplication().sqlca);
				if ( (object)__cursor0 == null )
				{
						__cursor0 = new DBCursor("__DBVARPrefix_c1", new String[] { "   select Day (assign_date),count (*)   from sr_assigned_to    where responsible_code = "
, " and assign_time >= ", " and assign_time <= ", "    group by DAY (assign_date)" }, new Sybase.PowerBuilder.IPBValue[] { sresponsecode, datefrom, dateto }, c__traveller.GetCurrentApplication().sqlca);
				}
				PBSQL.Open(Web.PBSession.CurrentSession.rtthis, __cursor0);
				do
				{
					// Every fetch loop has the same shape. It fetches first and tests SQLCode
					// afterwards, so the row is used only when SQLCode is 0. SQLCode 100 (no more
					// rows) and any error both end the loop, which means an empty result leaves
					// the zeroed slots untouched.
					Sybase.PowerBuilder.IPBValue[] __PStmtParms1 = new Sybase.PowerBuilder.IPBValue[] { dd, i_ind };
					PBSQL.Fetch(Web.PBSession.CurrentSession.rtthis, (DBDeclaration)(__cursor0), new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.Long }, __PStmtParms1);
					// The day number from DAY() is used directly as the slot index in
					// tot_dayofmonth, so it must fall between 1 and the array's upper bound. dd
					// and i_ind are reused here as fetch targets, and i_ind no longer holds the
					// login status.
					dd = (PBLong)(__PStmtParms1[0]);
					i_ind = (PBLong)(__PStmtParms1[1]);

					//****
					// Line 99 
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0))
					{
						//****
						// Line 100 
						((c__hsg_totals)(object)((PBArray)results.tot_dayofmonth)[dd]).act_rcvd_cnt = i_ind;
					}

				}
				while ( !(c__traveller.GetCurrentApplication().sqlca.SQLCode != 0) );
			}
			// Each cursor is closed before the next one is declared and opened on the same
			// transaction.
			PBSQL.Close(Web.PBSession.CurrentSession.rtthis, (DBDeclaration)(__cursor0));
			{
				// Counts activities per day on booked_time, which fills act_due_cnt.
				__cursor2 = new DBCursor("__DBVARPrefix_c2", new String[] { "   select Day (booked_time),count (*)   from sr_assigned_to    where responsible_code = "
, " and booked_time >= ", " and booked_time <= ", "    group by DAY (booked_time)" }, new Sybase.PowerBuilder.IPBValue[] { sresponsecode, datefrom, dateto }, c__traveller.GetCurrentApplication().sqlca);
				if ( (object)__cursor2 == null )
				{
						__cursor2 = new DBCursor("__DBVARPrefix_c2", new String[] { "   select Day (booked_time),count (*)   from sr_assigned_to    where responsible_code = "
, " and booked_time >= ", " and booked_time <= ", "    group by DAY (booked_time)" }, new Sybase.PowerBuilder.IPBValue[] { sresponsecode, datefrom, dateto }, c__traveller.GetCurrentApplication().sqlca);
				}
				PBSQL.Open(Web.PBSession.CurrentSession.rtthis, __cursor2);
				do
				{
					Sybase.PowerBuilder.IPBValue[] __PStmtParms2 = new Sybase.PowerBuilder.IPBValue[] { dd, i_ind };
					PBSQL.Fetch(Web.PBSession.CurrentSession.rtthis, (DBDeclaration)(__cursor2), new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.Long }, __PStmtParms2);
					dd = (PBLong)(__PStmtParms2[0]);
					i_ind = (PBLong)(__PStmtParms2[1]);

					//****
					// Line 107 
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0))
					{
						//****
						// Line 108 
						((c__hsg_totals)(object)((PBArray)results.tot_dayofmonth)[dd]).act_due_cnt = i_ind;
					}

				}
				while ( !(c__traveller.GetCurrentApplication().sqlca.SQLCode != 0) );
			}
			PBSQL.Close(Web.PBSession.CurrentSession.rtthis, (DBDeclaration)(__cursor2));
			{
				// Counts activities per day on outcome_time, which fills act_comp_cnt.
				__cursor4 = new DBCursor("__DBVARPrefix_c3", new String[] { "   select Day (outcome_time),count (*)   from sr_assigned_to    where responsible_code = "
, " and outcome_time >= ", " and outcome_time <= ", "    group by DAY (outcome_time)" }, new Sybase.PowerBuilder.IPBValue[] { sresponsecode, datefrom, dateto }, c__traveller.GetCurrentApplication().sqlca);
				if ( (object)__cursor4 == null )
				{
						__cursor4 = new DBCursor("__DBVARPrefix_c3", new String[] { "   select Day (outcome_time),count (*)   from sr_assigned_to    where responsible_code = "
, " and outcome_time >= ", " and outcome_time <= ", "    group by DAY (outcome_time)" }, new Sybase.PowerBuilder.IPBValue[] { sresponsecode, datefrom, dateto }, c__traveller.GetCurrentApplication().sqlca);
				}
				PBSQL.Open(Web.PBSession.CurrentSession.rtthis, __cursor4);
				do
				{
					Sybase.PowerBuilder.IPBValue[] __PStmtParms3 = new Sybase.PowerBuilder.IPBValue[] { dd, i_ind };
					PBSQL.Fetch(Web.PBSession.CurrentSession.rtthis, (DBDeclaration)(__cursor4), new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.Long }, __PStmtParms3);
					dd = (PBLong)(__PStmtParms3[0]);
					i_ind = (PBLong)(__PStmtParms3[1]);

					//****
					// Line 115 
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0))
					{
						//****
						// Line 116 
						((c__hsg_totals)(object)((PBArray)results.tot_dayofmonth)[dd]).act_comp_cnt = i_ind;
					}

				}
				while ( !(c__traveller.GetCurrentApplication().sqlca.SQLCode != 0) );
			}
			PBSQL.Close(Web.PBSession.CurrentSession.rtthis, (DBDeclaration)(__cursor4));
			{
				// Rows are filtered on request_time but grouped by DAY(request_date), in the same
				// way as the assigned-activity query above.
				__cursor6 = new DBCursor("__DBVARPrefix_c4", new String[] { "   select Day (request_date),count (*)   from sr_requests    where responsible_code = "
, " and request_time >= ", " and request_time <= ", "    group by DAY (request_date)" }, new Sybase.PowerBuilder.IPBValue[] { sresponsecode, datefrom, dateto }, c__traveller.GetCurrentApplication().sqlca);
				if ( (object)__cursor6 == null )
				{
						__cursor6 = new DBCursor("__DBVARPrefix_c4", new String[] { "   select Day (request_date),count (*)   from sr_requests    where responsible_code = "
, " and request_time >= ", " and request_time <= ", "    group by DAY (request_date)" }, new Sybase.PowerBuilder.IPBValue[] { sresponsecode, datefrom, dateto }, c__traveller.GetCurrentApplication().sqlca);
				}
				PBSQL.Open(Web.PBSession.CurrentSession.rtthis, __cursor6);
				do
				{
					Sybase.PowerBuilder.IPBValue[] __PStmtParms4 = new Sybase.PowerBuilder.IPBValue[] { dd, i_ind };
					PBSQL.Fetch(Web.PBSession.CurrentSession.rtthis, (DBDeclaration)(__cursor6), new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.Long }, __PStmtParms4);
					dd = (PBLong)(__PStmtParms4[0]);
					i_ind = (PBLong)(__PStmtParms4[1]);

					//****
					// Line 123 
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0))
					{
						//****
						// Line 124 
						((c__hsg_totals)(object)((PBArray)results.tot_dayofmonth)[dd]).req_rcvd_cnt = i_ind;
					}

				}
				while ( !(c__traveller.GetCurrentApplication().sqlca.SQLCode != 0) );
			}
			PBSQL.Close(Web.PBSession.CurrentSession.rtthis, (DBDeclaration)(__cursor6));
			{
				// Counts requests per day on booked_time, which fills req_due_cnt.
				__cursor8 = new DBCursor("__DBVARPrefix_c5", new String[] { "   select Day (booked_time),count (*)   from sr_requests    where responsible_code = "
, " and booked_time >= ", " and booked_time <= ", "    group by DAY (booked_time)" }, new Sybase.PowerBuilder.IPBValue[] { sresponsecode, datefrom, dateto }, c__traveller.GetCurrentApplication().sqlca);
				if ( (object)__cursor8 == null )
				{
						__cursor8 = new DBCursor("__DBVARPrefix_c5", new String[] { "   select Day (booked_time),count (*)   from sr_requests    where responsible_code = "
, " and booked_time >= ", " and booked_time <= ", "    group by DAY (booked_time)" }, new Sybase.PowerBuilder.IPBValue[] { sresponsecode, datefrom, dateto }, c__traveller.GetCurrentApplication().sqlca);
				}
				PBSQL.Open(Web.PBSession.CurrentSession.rtthis, __cursor8);
				do
				{
					Sybase.PowerBuilder.IPBValue[] __PStmtParms5 = new Sybase.PowerBuilder.IPBValue[] { dd, i_ind };
					PBSQL.Fetch(Web.PBSession.CurrentSession.rtthis, (DBDeclaration)(__cursor8), new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.Long }, __PStmtParms5);
					dd = (PBLong)(__PStmtParms5[0]);
					i_ind = (PBLong)(__PStmtParms5[1]);

					//****
					// Line 131 
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0))
					{
						//****
						// Line 132 
						((c__hsg_totals)(object)((PBArray)results.tot_dayofmonth)[dd]).req_due_cnt = i_ind;
					}

				}
				while ( !(c__traveller.GetCurrentApplication().sqlca.SQLCode != 0) );
			}
			PBSQL.Close(Web.PBSession.CurrentSession.rtthis, (DBDeclaration)(__cursor8));
			{
				// Counts requests per day on status_time, which fills req_comp_cnt.
				__cursor10 = new DBCursor("__DBVARPrefix_c6", new String[] { "   select Day (status_time),count (*)   from sr_requests    where responsible_code = "
, " and status_time >= ", " and status_time <= ", "    group by DAY (status_time)" }, new Sybase.PowerBuilder.IPBValue[] { sresponsecode, datefrom, dateto }, c__traveller.GetCurrentApplication().sqlca);
				if ( (object)__cursor10 == null )
				{
						__cursor10 = new DBCursor("__DBVARPrefix_c6", new String[] { "   select Day (status_time),count (*)   from sr_requests    where responsible_code = "
, " and status_time >= ", " and status_time <= ", "    group by DAY (status_time)" }, new Sybase.PowerBuilder.IPBValue[] { sresponsecode, datefrom, dateto }, c__traveller.GetCurrentApplication().sqlca);
				}
				PBSQL.Open(Web.PBSession.CurrentSession.rtthis, __cursor10);
				do
				{
					Sybase.PowerBuilder.IPBValue[] __PStmtParms6 = new Sybase.PowerBuilder.IPBValue[] { dd, i_ind };
					PBSQL.Fetch(Web.PBSession.CurrentSession.rtthis, (DBDeclaration)(__cursor10), new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.Long }, __PStmtParms6);
					dd = (PBLong)(__PStmtParms6[0]);
					i_ind = (PBLong)(__PStmtParms6[1]);

					//****
					// Line 139 
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0))
					{
						//****
						// Line 140 
						((c__hsg_totals)(object)((PBArray)results.tot_dayofmonth)[dd]).req_comp_cnt = i_ind;
					}

				}
				while ( !(c__traveller.GetCurrentApplication().sqlca.SQLCode != 0) );
			}
			PBSQL.Close(Web.PBSession.CurrentSession.rtthis, (DBDeclaration)(__cursor10));
			// The hourly queries use graph_date's own day, from 00:00:00 to 23:59:59 inclusive,
			// rather than the month range.
			dfrom = PBSystemFunctions.DateTime(PBSystemFunctions.Date(graph_date), PBSystemFunctions.Time("00:00:00"));
			dto = PBSystemFunctions.DateTime(PBSystemFunctions.Date(graph_date), PBSystemFunctions.Time("23:59:59"));

			//****
			// Line 144 
			{
				// Counts activities per hour on assign_time, which fills act_rcvd_cnt in the hour
				// table.
				__cursor12 = new DBCursor("__DBVARPrefix_c11", new String[] { "   select DATEPART (hh,assign_time),COUNT (*)   from sr_assigned_to    where responsible_code = "
, " and assign_time >= ", " and assign_time <= ", "    group by DATEPART (hh,assign_time)" }, new Sybase.PowerBuilder.IPBValue[] { sresponsecode, dfrom, dto }, c__traveller.GetCurrentApplication().sqlca);
				if ( (object)__cursor12 == null )
				{
						__cursor12 = new DBCursor("__DBVARPrefix_c11", new String[] { "   select DATEPART (hh,assign_time),COUNT (*)   from sr_assigned_to    where responsible_code = "
, " and assign_time >= ", " and assign_time <= ", "    group by DATEPART (hh,assign_time)" }, new Sybase.PowerBuilder.IPBValue[] { sresponsecode, dfrom, dto }, c__traveller.GetCurrentApplication().sqlca);
				}
				PBSQL.Open(Web.PBSession.CurrentSession.rtthis, __cursor12);
				do
				{
					Sybase.PowerBuilder.IPBValue[] __PStmtParms7 = new Sybase.PowerBuilder.IPBValue[] { hh, i_ind };
					PBSQL.Fetch(Web.PBSession.CurrentSession.rtthis, (DBDeclaration)(__cursor12), new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.Long }, __PStmtParms7);
					// DATEPART(hh, ...) returns hours 0 to 23, but the hour table is 1-based. The
					// hh++ that follows is what puts hour 0 in slot 1 and hour 23 in slot 24. For
					// example, rows at 14:xx come back as 14 and are stored in slot 15, whose
					// yaxis_date is 14:00:00. If the increment is dropped, every count shifts one
					// hour early, and hour 0 indexes slot 0.
					hh = (PBLong)(__PStmtParms7[0]);
					i_ind = (PBLong)(__PStmtParms7[1]);

					//****
					// Line 156 
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0))
					{
						//****
						// Line 158 
						hh++;

						//****
						// Line 160 
						((c__hsg_totals)(object)((PBArray)results.tot_hrofday)[hh]).act_rcvd_cnt = i_ind;
					}

				}
				while ( !(c__traveller.GetCurrentApplication().sqlca.SQLCode != 0) );
			}
			PBSQL.Close(Web.PBSession.CurrentSession.rtthis, (DBDeclaration)(__cursor12));
			{
				// Counts activities per hour on booked_time, which fills act_due_cnt in the hour
				// table.
				__cursor14 = new DBCursor("__DBVARPrefix_c12", new String[] { "   select DATEPART (hh,booked_time),COUNT (*)   from sr_assigned_to    where responsible_code = "
, " and booked_time >= ", " and booked_time <= ", "    group by DATEPART (hh,booked_time)" }, new Sybase.PowerBuilder.IPBValue[] { sresponsecode, dfrom, dto }, c__traveller.GetCurrentApplication().sqlca);
				if ( (object)__cursor14 == null )
				{
						__cursor14 = new DBCursor("__DBVARPrefix_c12", new String[] { "   select DATEPART (hh,booked_time),COUNT (*)   from sr_assigned_to    where responsible_code = "
, " and booked_time >= ", " and booked_time <= ", "    group by DATEPART (hh,booked_time)" }, new Sybase.PowerBuilder.IPBValue[] { sresponsecode, dfrom, dto }, c__traveller.GetCurrentApplication().sqlca);
				}
				PBSQL.Open(Web.PBSession.CurrentSession.rtthis, __cursor14);
				do
				{
					Sybase.PowerBuilder.IPBValue[] __PStmtParms8 = new Sybase.PowerBuilder.IPBValue[] { hh, i_ind };
					PBSQL.Fetch(Web.PBSession.CurrentSession.rtthis, (DBDeclaration)(__cursor14), new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.Long }, __PStmtParms8);
					hh = (PBLong)(__PStmtParms8[0]);
					i_ind = (PBLong)(__PStmtParms8[1]);

					//****
					// Line 166 
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0))
					{
						//****
						// Line 168 
						hh++;

						//****
						// Line 170 
						((c__hsg_totals)(object)((PBArray)results.tot_hrofday)[hh]).act_due_cnt = i_ind;
					}

				}
				while ( !(c__traveller.GetCurrentApplication().sqlca.SQLCode != 0) );
			}
			PBSQL.Close(Web.PBSession.CurrentSession.rtthis, (DBDeclaration)(__cursor14));
			{
				// Unlike the monthly completed count for sr_assigned_to, the hourly completed
				// count only includes rows with finalised_ind = 'Y'.
				__cursor16 = new DBCursor("__DBVARPrefix_c13", new String[] { "   select DATEPART (hh,outcome_time),COUNT (*)   from sr_assigned_to    where responsible_code = "
, " and outcome_time >= ", " and outcome_time <= ", " and finalised_ind = 'Y'    group by DATEPART (hh,outcome_time)" }, new Sybase.PowerBuilder.IPBValue[] { sresponsecode, dfrom, dto }, c__traveller.GetCurrentApplication().sqlca);
				if ( (object)__cursor16 == null )
				{
						__cursor16 = new DBCursor("__DBVARPrefix_c13", new String[] { "   select DATEPART (hh,outcome_time),COUNT (*)   from sr_assigned_to    where responsible_code = "
, " and outcome_time >= ", " and outcome_time <= ", " and finalised_ind = 'Y'    group by DATEPART (hh,outcome_time)" }, new Sybase.PowerBuilder.IPBValue[] { sresponsecode, dfrom, dto }, c__traveller.GetCurrentApplication().sqlca);
				}
				PBSQL.Open(Web.PBSession.CurrentSession.rtthis, __cursor16);
				do
				{
					Sybase.PowerBuilder.IPBValue[] __PStmtParms9 = new Sybase.PowerBuilder.IPBValue[] { hh, i_ind };
					PBSQL.Fetch(Web.PBSession.CurrentSession.rtthis, (DBDeclaration)(__cursor16), new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.Long }, __PStmtParms9);
					hh = (PBLong)(__PStmtParms9[0]);
					i_ind = (PBLong)(__PStmtParms9[1]);

					//****
					// Line 177 
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0))
					{
						//****
						// Line 178 
						hh++;

						//****
						// Line 179 
						((c__hsg_totals)(object)((PBArray)results.tot_hrofday)[hh]).act_comp_cnt = i_ind;
					}

				}
				while ( !(c__traveller.GetCurrentApplication().sqlca.SQLCode != 0) );
			}
			PBSQL.Close(Web.PBSession.CurrentSession.rtthis, (DBDeclaration)(__cursor16));
			{
				// Counts requests per hour on request_time, which fills req_rcvd_cnt in the hour
				// table.
				__cursor18 = new DBCursor("__DBVARPrefix_c14", new String[] { "   select DATEPART (hh,request_time),COUNT (*)   from sr_requests    where responsible_code = "
, " and request_time >= ", " and request_time <= ", "    group by DATEPART (hh,request_time)" }, new Sybase.PowerBuilder.IPBValue[] { sresponsecode, dfrom, dto }, c__traveller.GetCurrentApplication().sqlca);
				if ( (object)__cursor18 == null )
				{
						__cursor18 = new DBCursor("__DBVARPrefix_c14", new String[] { "   select DATEPART (hh,request_time),COUNT (*)   from sr_requests    where responsible_code = "
, " and request_time >= ", " and request_time <= ", "    group by DATEPART (hh,request_time)" }, new Sybase.PowerBuilder.IPBValue[] { sresponsecode, dfrom, dto }, c__traveller.GetCurrentApplication().sqlca);
				}
				PBSQL.Open(Web.PBSession.CurrentSession.rtthis, __cursor18);
				do
				{
					Sybase.PowerBuilder.IPBValue[] __PStmtParms10 = new Sybase.PowerBuilder.IPBValue[] { hh, i_ind };
					PBSQL.Fetch(Web.PBSession.CurrentSession.rtthis, (DBDeclaration)(__cursor18), new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.Long }, __PStmtParms10);
					hh = (PBLong)(__PStmtParms10[0]);
					i_ind = (PBLong)(__PStmtParms10[1]);

					//****
					// Line 185 
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0))
					{
						//****
						// Line 187 
						hh++;

						//****
						// Line 189 
						((c__hsg_totals)(object)((PBArray)results.tot_hrofday)[hh]).req_rcvd_cnt = i_ind;
					}

				}
				while ( !(c__traveller.GetCurrentApplication().sqlca.SQLCode != 0) );
			}
			PBSQL.Close(Web.PBSession.CurrentSession.rtthis, (DBDeclaration)(__cursor18));
			{
				// Counts requests per hour on booked_time, which fills req_due_cnt in the hour
				// table.
				__cursor20 = new DBCursor("__DBVARPrefix_c15", new String[] { "   select DATEPART (hh,booked_time),COUNT (*)   from sr_requests    where responsible_code = "
, " and booked_time >= ", " and booked_time <= ", "    group by DATEPART (hh,booked_time)" }, new Sybase.PowerBuilder.IPBValue[] { sresponsecode, dfrom, dto }, c__traveller.GetCurrentApplication().sqlca);
				if ( (object)__cursor20 == null )
				{
						__cursor20 = new DBCursor("__DBVARPrefix_c15", new String[] { "   select DATEPART (hh,booked_time),COUNT (*)   from sr_requests    where responsible_code = "
, " and booked_time >= ", " and booked_time <= ", "    group by DATEPART (hh,booked_time)" }, new Sybase.PowerBuilder.IPBValue[] { sresponsecode, dfrom, dto }, c__traveller.GetCurrentApplication().sqlca);
				}
				PBSQL.Open(Web.PBSession.CurrentSession.rtthis, __cursor20);
				do
				{
					Sybase.PowerBuilder.IPBValue[] __PStmtParms11 = new Sybase.PowerBuilder.IPBValue[] { hh, i_ind };
					PBSQL.Fetch(Web.PBSession.CurrentSession.rtthis, (DBDeclaration)(__cursor20), new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.Long }, __PStmtParms11);
					hh = (PBLong)(__PStmtParms11[0]);
					i_ind = (PBLong)(__PStmtParms11[1]);

					//****
					// Line 195 
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0))
					{
						//****
						// Line 197 
						hh++;

						//****
						// Line 199 
						((c__hsg_totals)(object)((PBArray)results.tot_hrofday)[hh]).req_due_cnt = i_ind;
					}

				}
				while ( !(c__traveller.GetCurrentApplication().sqlca.SQLCode != 0) );
			}
			PBSQL.Close(Web.PBSession.CurrentSession.rtthis, (DBDeclaration)(__cursor20));
			{
				// As with activities, the hourly completed count for requests adds finalised_ind =
				// 'Y', which the monthly status_time count does not.
				__cursor22 = new DBCursor("__DBVARPrefix_c16", new String[] { "   select DATEPART (hh,status_time),COUNT (*)   from sr_requests    where responsible_code = "
, " and status_time >= ", " and status_time <= ", " and finalised_ind = 'Y'    group by DATEPART (hh,status_time)" }, new Sybase.PowerBuilder.IPBValue[] { sresponsecode, dfrom, dto }, c__traveller.GetCurrentApplication().sqlca);
				if ( (object)__cursor22 == null )
				{
						__cursor22 = new DBCursor("__DBVARPrefix_c16", new String[] { "   select DATEPART (hh,status_time),COUNT (*)   from sr_requests    where responsible_code = "
, " and status_time >= ", " and status_time <= ", " and finalised_ind = 'Y'    group by DATEPART (hh,status_time)" }, new Sybase.PowerBuilder.IPBValue[] { sresponsecode, dfrom, dto }, c__traveller.GetCurrentApplication().sqlca);
				}
				PBSQL.Open(Web.PBSession.CurrentSession.rtthis, __cursor22);
				do
				{
					Sybase.PowerBuilder.IPBValue[] __PStmtParms12 = new Sybase.PowerBuilder.IPBValue[] { hh, i_ind };
					PBSQL.Fetch(Web.PBSession.CurrentSession.rtthis, (DBDeclaration)(__cursor22), new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.Long }, __PStmtParms12);
					hh = (PBLong)(__PStmtParms12[0]);
					i_ind = (PBLong)(__PStmtParms12[1]);

					//****
					// Line 205 
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0))
					{
						//****
						// Line 207 
						hh++;

						//****
						// Line 209 
						((c__hsg_totals)(object)((PBArray)results.tot_hrofday)[hh]).req_comp_cnt = i_ind;
					}

				}
				while ( !(c__traveller.GetCurrentApplication().sqlca.SQLCode != 0) );
			}
			PBSQL.Close(Web.PBSession.CurrentSession.rtthis, (DBDeclaration)(__cursor22));
		}
		// Pos returns 0 when "database" does not occur in the login message. In that case the
		// shared transaction is disconnected with PBSQL.Stop after the queries. When the message
		// does contain "database", the connection is left as it is. This runs on both the
		// failed-login path and the success path, so the next call depends on what this one leaves
		// behind.
		totalcnt = PBSystemFunctions.Pos(smessage, "database");
		if ((bool)(totalcnt == 0))
		{
			PBSQL.Stop(Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}

		//****
		// Line 217 
		return results;

	}
}
