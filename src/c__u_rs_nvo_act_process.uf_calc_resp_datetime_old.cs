/*
 * Computes the response deadline for one position of a service request. It first reads a working
 * window for each weekday from sr_special_dates. Response settings come from sr_req_manual_act for
 * the request and position, falling back to sr_req_profile by service, request and function code,
 * and then to the same profile with an empty function code. A manual row with a stored response
 * date ends the calculation at once. Otherwise the assignment date is moved onto a working date,
 * then walked forward by whole days and/or seconds of working time, and the final date is returned
 * joined with the remaining time of day.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__u_rs_nvo_act_process : Sybase.PowerBuilder.PBNonVisualObject
{

	#region belnenor/elrilin_ws_common.pbl/u_rs_nvo_act_process

	[PBFunctionAttribute("uf_calc_resp_datetime_old", Sybase.PowerBuilder.PBModifier.Public, PBFunctionType.Function)]
	public virtual PBDateTime uf_calc_resp_datetime_old(PBLong a_act_id, PBLong a_req_id, PBDateTime a_assign_dt, PBInt a_pos_no) 
	{
		PBLong l_cnt = PBLong.DefaultValue;
		PBLong l_req_id = PBLong.DefaultValue;
		PBLong l_diff = PBLong.DefaultValue;
		PBLong l_wrk_time = PBLong.DefaultValue;
		PBLong l_sec1 = PBLong.DefaultValue;
		PBLong l_sec2 = PBLong.DefaultValue;
		PBLong l_hrs = PBLong.DefaultValue;
		PBLong l_sec = PBLong.DefaultValue;
		PBLong l_mins = PBLong.DefaultValue;
		// Working seconds per weekday, indexed 1 to 7 in the same order as lsa_days, which matches
		// DayNumber (1 = Sunday). The time-consuming loop reads it as the default capacity of a
		// day.
		PBBoundedLongArray lla_diff = new PBBoundedLongArray(new Sybase.PowerBuilder.PBArray.ArrayBounds(new int[] { 1,7 }));
		PBLong l_days = PBLong.DefaultValue;
		PBLong l_resp_hrs = PBLong.DefaultValue;
		PBLong l_resp_mins = PBLong.DefaultValue;
		PBLong l_num_mins = PBLong.DefaultValue;
		PBInt li_pos_no = PBInt.DefaultValue;
		PBInt l_i1 = PBInt.DefaultValue;
		PBString ls_str = PBString.DefaultValue;
		PBString ls_include_sat = PBString.DefaultValue;
		PBString ls_include_sun = PBString.DefaultValue;
		PBString ls_incl_hols = PBString.DefaultValue;
		PBString ls_incl_shols = PBString.DefaultValue;
		PBBoundedStringArray lsa_days = new PBBoundedStringArray(new Sybase.PowerBuilder.PBArray.ArrayBounds(new int[] { 1,7 }));
		PBString ls_cal_code = PBString.DefaultValue;
		PBString ls_service_code = PBString.DefaultValue;
		PBString ls_request_code = PBString.DefaultValue;
		PBString ls_function_code = PBString.DefaultValue;
		PBString ls_next_work_date = PBString.DefaultValue;
		PBDate ld_new_resp_date = PBDate.DefaultValue;
		PBDate ld_cal_date = PBDate.DefaultValue;
		PBDate ld_today_date = PBDate.DefaultValue;
		PBTime ld_resp_time = PBTime.DefaultValue;
		// Start and end of the working window per weekday. A weekday with no sr_special_dates row
		// keeps PBTime.DefaultValue here.
		PBBoundedTimeArray lta_day_start = new PBBoundedTimeArray(new Sybase.PowerBuilder.PBArray.ArrayBounds(new int[] { 1,7 }));
		PBBoundedTimeArray lta_day_end = new PBBoundedTimeArray(new Sybase.PowerBuilder.PBArray.ArrayBounds(new int[] { 1,7 }));
		PBTime ld_remain_time = PBTime.DefaultValue;
		PBTime ld_day_start = PBTime.DefaultValue;
		PBDateTime ld_cal_datetime = PBDateTime.DefaultValue;
		PBDateTime ld_assign_datetime = PBDateTime.DefaultValue;
		PBDateTime ld_req_resp_date = PBDateTime.DefaultValue;
		PBDateTime ld_req_resp_datetime = PBDateTime.DefaultValue;
		PBDateTime ld_from_time = PBDateTime.DefaultValue;
		PBDateTime ld_to_time = PBDateTime.DefaultValue;
		PBBoolean lb_date_ok = PBBoolean.DefaultValue;
		PBBoolean lb_get_next = PBBoolean.DefaultValue;
		PBBoolean lb_first_loop = PBBoolean.DefaultValue;
		IPBValue[] la_day_data;
		IPBValue[] la_req_data;
		IPBValue[] la_act_data;
		IPBValue[] la_prof_data;
		IPBValue[] la_cal_data;
		l_req_id = a_req_id;
		ld_assign_datetime = a_assign_dt;
		li_pos_no = a_pos_no;
		ld_today_date = PBSystemFunctions.Today();
		// Day names serve as special_name keys in sr_special_dates. The slot order must stay
		// aligned with DayNumber, since later lookups index these arrays by DayNumber of a date.
		lsa_days[1] = new PBString("Sunday");
		lsa_days[2] = new PBString("Monday");
		lsa_days[3] = new PBString("Tuesday");
		lsa_days[4] = new PBString("Wednesday");
		lsa_days[5] = new PBString("Thursday");
		lsa_days[6] = new PBString("Friday");
		lsa_days[7] = new PBString("Saturday");
		l_i1 = 0;
		while((l_i1 < 7))
		{
			l_i1 = (PBInt) (l_i1 + 1);
			ls_str = (PBString) lsa_days[(PBLong) l_i1];
			la_day_data = new IPBValue[] { ld_from_time, ld_to_time };
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
				new DBStatement(new DBStatement(new string[] { "select from_time,to_time     from sr_special_dates    where special_name = ", " " },
					new IPBValue[] { ls_str }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
				new IPBValue[] { ls_str }, la_day_data, new PBDataType[] { PBDataType.DateTime, PBDataType.DateTime },
				c__traveller.GetCurrentApplication().sqlca);
			// A row's from_time and to_time are datetimes, but only their time parts are kept
			// below.
			ld_from_time = (PBDateTime) la_day_data[0];
			ld_to_time = (PBDateTime) la_day_data[1];
			l_cnt = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if ((l_cnt == 0))
			{
				ld_resp_time = PBSystemFunctions.Time(ld_from_time);
				lta_day_start[(PBLong) l_i1] = ld_resp_time;
				l_hrs = PBSystemFunctions.Hour(ld_resp_time);
				l_mins = PBSystemFunctions.Minute(ld_resp_time);
				l_sec = PBSystemFunctions.Second(ld_resp_time);
				// Converts the start time to seconds after midnight, e.g. 08:30:00 gives 8*3600 +
				// 30*60 + 0 = 30600.
				l_sec1 = (l_hrs * 3600) + (l_mins * 60) + l_sec;
				ld_resp_time = PBSystemFunctions.Time(ld_to_time);
				lta_day_end[(PBLong) l_i1] = ld_resp_time;
				l_hrs = PBSystemFunctions.Hour(ld_resp_time);
				l_mins = PBSystemFunctions.Minute(ld_resp_time);
				l_sec = PBSystemFunctions.Second(ld_resp_time);
				l_sec2 = (l_hrs * 3600) + (l_mins * 60) + l_sec;
				// Window length in seconds, e.g. 08:30 to 17:00 gives 61200 - 30600 = 30600.
				l_diff = l_sec2 - l_sec1;
				lla_diff[(PBLong) l_i1] = l_diff;
			}
			else
			{
				// With no row for the weekday, that day offers no working time.
				lla_diff[(PBLong) l_i1] = (PBLong) 0;
			}
		}
		la_req_data = new IPBValue[] { ls_service_code, ls_request_code, ls_function_code };
		// These codes are needed only to key the profile lookups further down.
		PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
			new DBStatement(new DBStatement(new string[] { "select service_code,request_code,function_code     from sr_requests    where request_id = ", " " },
				new IPBValue[] { l_req_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
			new IPBValue[] { l_req_id }, la_req_data, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String },
			c__traveller.GetCurrentApplication().sqlca);
		ls_service_code = (PBString) la_req_data[0];
		ls_request_code = (PBString) la_req_data[1];
		ls_function_code = (PBString) la_req_data[2];
		l_cnt = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		la_act_data = new IPBValue[] { ls_cal_code, l_days, l_resp_hrs, l_resp_mins, ld_req_resp_date, ld_req_resp_datetime,
			ls_include_sat, ls_include_sun, ls_incl_hols, ls_incl_shols };
		// Per-request, per-position settings take precedence over the profile tables.
		PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
			new DBStatement(new DBStatement(new string[] { "select cal_code,response_days,response_hrs,response_mins,response_date,   response_time,include_sat,include_sun,include_hols,include_shols     from sr_req_manual_act    where request_id = ", "    and position_no = ", " " },
				new IPBValue[] { l_req_id, li_pos_no }),
				new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
					new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
			new IPBValue[] { l_req_id, li_pos_no }, la_act_data,
			new PBDataType[] { PBDataType.String, PBDataType.Double, PBDataType.Double, PBDataType.Double, PBDataType.DateTime, PBDataType.DateTime,
				PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String },
			c__traveller.GetCurrentApplication().sqlca);
		ls_cal_code = (PBString) la_act_data[0];
		l_days = (PBLong) la_act_data[1];
		l_resp_hrs = (PBLong) la_act_data[2];
		l_resp_mins = (PBLong) la_act_data[3];
		ld_req_resp_date = (PBDateTime) la_act_data[4];
		ld_req_resp_datetime = (PBDateTime) la_act_data[5];
		ls_include_sat = (PBString) la_act_data[6];
		ls_include_sun = (PBString) la_act_data[7];
		ls_incl_hols = (PBString) la_act_data[8];
		ls_incl_shols = (PBString) la_act_data[9];
		l_cnt = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		// A manual row with a response date set returns its stored response_time column unchanged,
		// skipping all calendar arithmetic.
		if (((l_cnt == 0) && (!PBSystemFunctions.IsNull(ld_req_resp_date))))
		{
			return ld_req_resp_datetime;
		}
		// Profiles are read only when no manual row exists. A manual row with a null response date
		// keeps its own days, hours, minutes, calendar and flags.
		if ((l_cnt != 0))
		{
			la_prof_data = new IPBValue[] { ls_cal_code, l_days, l_resp_hrs, l_resp_mins, ls_include_sat, ls_include_sun, ls_incl_hols, ls_incl_shols };
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
				new DBStatement(new DBStatement(new string[] { "select cal_code,response_days,response_hrs,response_mins,include_sat,   include_sun,include_hols,include_shols     from sr_req_profile    where service_code = ", "    and request_code = ", "    and function_code = ", "    and position_no = ", " " },
					new IPBValue[] { ls_service_code, ls_request_code, ls_function_code, li_pos_no }),
					new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
						new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
				new IPBValue[] { ls_service_code, ls_request_code, ls_function_code, li_pos_no }, la_prof_data,
				new PBDataType[] { PBDataType.String, PBDataType.Double, PBDataType.Double, PBDataType.Double,
					PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String },
				c__traveller.GetCurrentApplication().sqlca);
			ls_cal_code = (PBString) la_prof_data[0];
			l_days = (PBLong) la_prof_data[1];
			l_resp_hrs = (PBLong) la_prof_data[2];
			l_resp_mins = (PBLong) la_prof_data[3];
			ls_include_sat = (PBString) la_prof_data[4];
			ls_include_sun = (PBString) la_prof_data[5];
			ls_incl_hols = (PBString) la_prof_data[6];
			ls_incl_shols = (PBString) la_prof_data[7];
			l_cnt = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if ((l_cnt != 0))
			{
				// Second attempt uses an empty function code, so a profile keyed only by service
				// and request code can apply.
				ls_str = "";
				la_prof_data = new IPBValue[] { ls_cal_code, l_days, l_resp_hrs, l_resp_mins, ls_include_sat, ls_include_sun, ls_incl_hols, ls_incl_shols };
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
					new DBStatement(new DBStatement(new string[] { "select cal_code,response_days,response_hrs,response_mins,include_sat,   include_sun,include_hols,include_shols     from sr_req_profile    where service_code = ", "    and request_code = ", "    and function_code = ", "    and position_no = ", " " },
						new IPBValue[] { ls_service_code, ls_request_code, ls_str, li_pos_no }),
						new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
							new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
					new IPBValue[] { ls_service_code, ls_request_code, ls_str, li_pos_no }, la_prof_data,
					new PBDataType[] { PBDataType.String, PBDataType.Double, PBDataType.Double, PBDataType.Double,
						PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String },
					c__traveller.GetCurrentApplication().sqlca);
				ls_cal_code = (PBString) la_prof_data[0];
				l_days = (PBLong) la_prof_data[1];
				l_resp_hrs = (PBLong) la_prof_data[2];
				l_resp_mins = (PBLong) la_prof_data[3];
				ls_include_sat = (PBString) la_prof_data[4];
				ls_include_sun = (PBString) la_prof_data[5];
				ls_incl_hols = (PBString) la_prof_data[6];
				ls_incl_shols = (PBString) la_prof_data[7];
				l_cnt = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			}
		}
		// An empty calendar code makes both loops take the include-flag branches that use
		// uf_chk_date_ok.
		if (PBSystemFunctions.IsNull(ls_cal_code))
		{
			ls_cal_code = "";
		}
		// Only days and the calendar code get null defaults; hours and minutes are used as
		// fetched.
		if (PBSystemFunctions.IsNull(l_days))
		{
			l_days = 0;
		}
		// The value is in seconds, not minutes: 2 hours 30 minutes gives 7200 + 1800 = 9000.
		l_num_mins = (l_resp_hrs * 3600) + (l_resp_mins * 60);
		// With nothing to add, the deadline is the assignment moment itself.
		if (((l_days == 0) && (l_num_mins == 0)))
		{
			return ld_assign_datetime;
		}
		// Days with no time component count whole days only. Any time component sends the second
		// loop down the branch that counts days first and then consumes working seconds.
		if (((l_days != 0) && (l_num_mins == 0)))
		{
			lb_get_next = true;
		}
		else
		{
			lb_get_next = false;
		}
		ld_cal_date = PBSystemFunctions.Date(ld_assign_datetime);
		ld_remain_time = PBSystemFunctions.Time(ld_assign_datetime);
		ls_next_work_date = "Y";
		// Moves ld_cal_date and ld_remain_time onto the first working date at or after the
		// assignment date.
		while((ls_next_work_date == "Y"))
		{
			if ((ls_cal_code == ""))
			{
				lb_date_ok = uf_chk_date_ok(ld_cal_date, ls_include_sat, ls_include_sun, ls_incl_hols, ls_incl_shols);
				if ((lb_date_ok == true))
				{
					ls_next_work_date = "N";
					l_i1 = PBSystemFunctions.DayNumber(ld_cal_date);
					// On today the assignment time is kept unless it is at or before the day
					// start, which raises it to the start. Any other date begins at the day start.
					if ((ld_cal_date == ld_today_date))
					{
						ld_day_start = (PBTime) lta_day_start[(PBLong) l_i1];
						if ((ld_remain_time <= ld_day_start))
						{
							ld_remain_time = (PBTime) lta_day_start[(PBLong) l_i1];
						}
					}
					else
					{
						ld_remain_time = (PBTime) lta_day_start[(PBLong) l_i1];
					}
				}
				else
				{
					// Rejected date: try the next calendar day from its start time. The loop
					// repeats until uf_chk_date_ok accepts a date.
					ld_cal_date = PBSystemFunctions.RelativeDate(ld_cal_date, 1);
					l_i1 = PBSystemFunctions.DayNumber(ld_cal_date);
					ld_remain_time = (PBTime) lta_day_start[(PBLong) l_i1];
				}
			}
			else
			{
				// The calendar branch runs only once, because the loop flag is cleared before the
				// check. A date is working when sr_cal_dates has a row for it.
				ld_cal_datetime = PBSystemFunctions.DateTime(ld_cal_date);
				la_cal_data = new IPBValue[] { ls_str };
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
					new DBStatement(new DBStatement(new string[] { "select cal_code     from sr_cal_dates    where cal_code = ", "    and cal_date = ", " " },
						new IPBValue[] { ls_cal_code, ld_cal_datetime }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
					new IPBValue[] { ls_cal_code, ld_cal_datetime }, la_cal_data, new PBDataType[] { PBDataType.String },
					c__traveller.GetCurrentApplication().sqlca);
				ls_str = (PBString) la_cal_data[0];
				l_cnt = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				ls_next_work_date = "N";
				if ((l_cnt != 0))
				{
					// A date missing from the calendar jumps to uf_get_next_cal_date. If that
					// returns null, the assignment time is returned.
					ld_new_resp_date = uf_get_next_cal_date(ls_cal_code, ld_cal_date);
					if (PBSystemFunctions.IsNull(ld_new_resp_date))
					{
						return ld_assign_datetime;
					}
					ld_cal_date = ld_new_resp_date;
					l_i1 = PBSystemFunctions.DayNumber(ld_cal_date);
					ld_remain_time = (PBTime) lta_day_start[(PBLong) l_i1];
				}
			}
		}
		ls_next_work_date = "Y";
		lb_first_loop = true;
		// Walks forward from the working date found above until the days, and then the working
		// seconds, are used up.
		while((ls_next_work_date == "Y"))
		{
			if ((lb_get_next == true))
			{
				if ((l_days > 0))
				{
					if ((ls_cal_code == ""))
					{
						// In days-only mode the starting date is not counted. With Monday as start
						// and 2 days, and each day accepted, the walk goes Tuesday (1 left), then
						// Wednesday (0 left), so it ends on Wednesday.
						if ((lb_first_loop == true))
						{
							lb_first_loop = false;
							lb_date_ok = uf_chk_date_ok(ld_cal_date, ls_include_sat, ls_include_sun, ls_incl_hols, ls_incl_shols);
							if ((lb_date_ok == true))
							{
								ld_new_resp_date = PBSystemFunctions.RelativeDate(ld_cal_date, 1);
								ld_cal_date = ld_new_resp_date;
							}
						}
						else
						{
							ld_new_resp_date = PBSystemFunctions.RelativeDate(ld_cal_date, 1);
							ld_cal_date = ld_new_resp_date;
						}
						// Every date the walk lands on is advanced one day at a time, but only
						// accepted dates reduce the count.
						lb_date_ok = uf_chk_date_ok(ld_cal_date, ls_include_sat, ls_include_sun, ls_incl_hols, ls_incl_shols);
						if ((lb_date_ok == true))
						{
							l_days = l_days - 1;
						}
					}
					else
					{
						// With a calendar, each date from uf_get_next_cal_date counts as a day. A
						// null result stops the walk with days still left and the date unchanged.
						ld_new_resp_date = uf_get_next_cal_date(ls_cal_code, ld_cal_date);
						if (PBSystemFunctions.IsNull(ld_new_resp_date))
						{
							ls_next_work_date = "N";
						}
						else
						{
							l_days = l_days - 1;
							ld_cal_date = ld_new_resp_date;
						}
					}
				}
				else
				{
					ls_next_work_date = "N";
				}
			}
			else
			{
				if ((l_days > 0))
				{
					if ((ls_cal_code == ""))
					{
						// Unlike days-only mode, this branch counts the starting date itself. With
						// Monday and 2 days the walk ends on Tuesday.
						if ((lb_first_loop == true))
						{
							lb_first_loop = false;
							ld_new_resp_date = ld_cal_date;
						}
						else
						{
							ld_new_resp_date = PBSystemFunctions.RelativeDate(ld_cal_date, 1);
						}
						lb_date_ok = uf_chk_date_ok(ld_new_resp_date, ls_include_sat, ls_include_sun, ls_incl_hols, ls_incl_shols);
						ld_cal_date = ld_new_resp_date;
						if ((lb_date_ok == true))
						{
							l_days = l_days - 1;
						}
					}
					else
					{
						// The calendar variant also counts the current date on the first pass
						// before asking uf_get_next_cal_date.
						if ((lb_first_loop == true))
						{
							lb_first_loop = false;
							ld_new_resp_date = ld_cal_date;
						}
						else
						{
							ld_new_resp_date = uf_get_next_cal_date(ls_cal_code, ld_cal_date);
						}
						if (PBSystemFunctions.IsNull(ld_new_resp_date))
						{
							ls_next_work_date = "N";
						}
						else
						{
							l_days = l_days - 1;
							ld_cal_date = ld_new_resp_date;
						}
					}
				}
				else
				{
					// Time is consumed only after the day count has reached zero. Since
					// lb_first_loop is already false when days were counted, time then starts on
					// the date returned by uf_get_next_day.
					if ((l_num_mins > 0))
					{
						if ((lb_first_loop == true))
						{
							lb_first_loop = false;
							ld_new_resp_date = ld_cal_date;
						}
						else
						{
							ld_new_resp_date = uf_get_next_day(ld_cal_date, ls_cal_code, ls_include_sat, ls_include_sun, ls_incl_hols, ls_incl_shols);
						}
						if (PBSystemFunctions.IsNull(ld_new_resp_date))
						{
							ls_next_work_date = "N";
						}
						else
						{
							// DayNumber picks the window of the new date from the weekday arrays.
							l_i1 = PBSystemFunctions.DayNumber(ld_new_resp_date);
							ld_cal_date = ld_new_resp_date;
							// Starts by assuming the full window of that weekday is available.
							l_wrk_time = (PBLong) lla_diff[(PBLong) l_i1];
							// If the current time is not before the day's end, nothing is
							// consumed. ld_remain_time stays as it was, and the next pass compares
							// it against the following day's end.
							if ((ld_remain_time < (PBTime) lta_day_end[(PBLong) l_i1]))
							{
								// A date other than today is always worked from its start.
								if ((ld_new_resp_date != ld_today_date))
								{
									ld_remain_time = (PBTime) lta_day_start[(PBLong) l_i1];
								}
								if ((ld_remain_time < (PBTime) lta_day_start[(PBLong) l_i1]))
								{
									ld_remain_time = (PBTime) lta_day_start[(PBLong) l_i1];
								}
								// A late start on today leaves only the seconds up to the day end,
								// e.g. from 16:00 to 17:00 gives 3600.
								if ((ld_remain_time > (PBTime) lta_day_start[(PBLong) l_i1]))
								{
									l_wrk_time = PBSystemFunctions.SecondsAfter(ld_remain_time, (PBTime) lta_day_end[(PBLong) l_i1]);
								}
								// Worked example: 7200 seconds needed, today 16:00 against 09:00
								// to 17:00. Only 3600 are available, so 3600 carry over. The next
								// date resets to 09:00, its full 28800 covers the rest, and the
								// result is 10:00.
								if ((l_num_mins <= l_wrk_time))
								{
									ld_cal_date = ld_new_resp_date;
									ld_remain_time = PBSystemFunctions.RelativeTime(ld_remain_time, l_num_mins);
									ls_next_work_date = "N";
								}
								else
								{
									l_num_mins = l_num_mins - l_wrk_time;
								}
							}
						}
					}
					else
					{
						// Neither days nor seconds remain, so the current date and time are final.
						ls_next_work_date = "N";
					}
				}
			}
		}
		// Joins the final working date with the computed time of day.
		return PBSystemFunctions.DateTime(ld_cal_date, ld_remain_time);
	}
	#endregion

}
