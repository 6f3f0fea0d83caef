/*
 * Answers a booking-availability request. It first checks the caller's login. It then resolves an
 * address to street, type and locality codes and finds the serving area, subarea and provider. It
 * settles on a daily booking maximum and calendar settings, falling back from the service area to
 * the request function, the request type and then the service type. It then walks ten consecutive
 * booking dates from the start date, counting non-cancelled bookings and checking suspensions and
 * stopped bookings for each date. Each single-row database read goes through of_sql_select, and
 * the result is a booking list with one entry per date plus the resolved address, area, provider
 * and response text.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__ws_elrilin_request : PBNonVisualObject
{
	#region Instance variables
	#endregion

	#region Events

	#endregion

	#region Object Lifetime Methods

	#endregion

	#region Operator Methods

	#endregion

	#region Methods

	/// <summary>
	/// Supplies the session runtime handle that every PBSQL call in this class passes as its first
	/// argument.
	/// </summary>
	private static IntPtr of_runtime_handle()
	{
		return Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
	}

	/// <summary>
	/// Builds one output descriptor per returned column; Select and Fetch need this array sized to
	/// the number of values they write, for example 3 for the suspension fetch below.
	/// </summary>
	private static DBOutputVarInfo[] of_output_info(int count)
	{
		DBOutputVarInfo[] l_info = new DBOutputVarInfo[count];
		for (int l_idx = 0; l_idx < count; l_idx++)  {
			l_info[l_idx] = new DBOutputVarInfo(false);
		}
		return l_info;
	}

	/// <summary>
	/// Runs a single-row select whose SQL fragments are joined with the input values placed between
	/// them, so a query with two inputs supplies three fragments and a query with no inputs
	/// supplies one fragment and passes null. Results are written into the outputs array in the
	/// order given by output_types, which is why every caller copies values back out of that array
	/// after the call.
	/// </summary>
	private static void of_sql_select(string[] sql_parts, IPBValue[] inputs, IPBValue[] outputs, params PBDataType[] output_types)
	{
		// The inner statement binds the fragments to the inputs; the outer one adds output
		// descriptors matching outputs.Length.
		DBStatement l_statement = new DBStatement(new DBStatement(sql_parts, inputs), of_output_info(outputs.Length));
		// The select runs on the application's sqlca, so found or not-found can be read from its
		// SQLCode afterward, as the stop-booking check does.
		PBSQL.Select(of_runtime_handle(), l_statement, inputs, outputs, output_types, c__traveller.GetCurrentApplication().sqlca);
	}

	// ws_get_booking_details saved in c:\devt\elrilin\belnenor\elrilin_request_ws.pbl

	[PBFunction("ws_get_booking_details")]
	public virtual c__booking_list ws_get_booking_details(PBString user_id, PBString password, PBString service_code, PBString request_code, PBString function_code, PBLong address_id, PBString house_number, PBString house_suffix, PBString street_name, PBString street_type, PBString locality_name, PBDateTime start_datetime)
	{
		PBLong l_max_count = PBLong.DefaultValue;
		PBLong l_book_ind = PBLong.DefaultValue;
		PBLong l_cntr = PBLong.DefaultValue;
		PBLong l_booked_count = PBLong.DefaultValue;
		PBLong l_fetch_status = PBLong.DefaultValue;
		PBLong l_available_count = PBLong.DefaultValue;
		PBInt l_house_nbr = PBInt.DefaultValue;
		PBInt l_normal_hours = PBInt.DefaultValue;
		PBInt l_normal_days = PBInt.DefaultValue;
		PBString l_ws_message = PBString.DefaultValue;
		PBString l_service_code = PBString.DefaultValue;
		PBString l_address = PBString.DefaultValue;
		PBString l_house_number = PBString.DefaultValue;
		PBString l_house_suffix = PBString.DefaultValue;
		PBString l_street_name = PBString.DefaultValue;
		PBString l_street_type = PBString.DefaultValue;
		PBString l_locality_name = PBString.DefaultValue;
		PBString l_street_code = PBString.DefaultValue;
		PBString l_type_code = PBString.DefaultValue;
		PBString l_locality_code = PBString.DefaultValue;
		PBString l_area_code = PBString.DefaultValue;
		PBString l_subarea_code = PBString.DefaultValue;
		PBString l_prov_no = PBString.DefaultValue;
		PBString l_prov_name = PBString.DefaultValue;
		PBString l_funct_code = PBString.DefaultValue;
		PBString l_over_rule = PBString.DefaultValue;
		PBString l_cal_code = PBString.DefaultValue;
		PBString l_include_sat = PBString.DefaultValue;
		PBString l_include_sun = PBString.DefaultValue;
		PBString l_include_hols = PBString.DefaultValue;
		PBString l_include_shols = PBString.DefaultValue;
		PBString l_calendar_name = PBString.DefaultValue;
		PBString l_request_code = PBString.DefaultValue;
		PBString l_susp_funct = PBString.DefaultValue;
		PBString l_comment = PBString.DefaultValue;
		PBString l_service_stopped_ind = PBString.DefaultValue;
		PBString l_suspended_ind = PBString.DefaultValue;
		PBString l_reason = PBString.DefaultValue;
		PBString l_response_desc = PBString.DefaultValue;
		PBString l_normal_resp = PBString.DefaultValue;
		PBString l_nweek_ending_date = PBString.DefaultValue;
		PBString l_area_name = PBString.DefaultValue;
		PBString l_subarea_name = PBString.DefaultValue;
		PBBoolean l_validated = PBBoolean.DefaultValue;
		PBBoolean l_suspend_all = PBBoolean.DefaultValue;
		PBDateTime start_datetime_today = PBDateTime.DefaultValue;
		PBDateTime book_date_time = PBDateTime.DefaultValue;
		PBDate l_booking_date = PBDate.DefaultValue;
		c__login_result l_connect = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		c__booking_list l_request_detail = (c__booking_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__booking_list));
		c__st_rs_area_prov st_rs_area_prov = (c__st_rs_area_prov)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_area_prov));
		DBCursor ds_suspended = null;
		// The login result is cloned, and a false validated flag ends the request at once with
		// status -1 and the login's message, before any lookups run.
		l_connect = (c__login_result)(PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password)));
		l_validated = l_connect.validated;
		l_ws_message = l_connect.ws_message;
		if (l_validated == new PBBoolean(false))  {
			l_request_detail.ws_status = new PBLong(-1);
			l_request_detail.ws_message = l_ws_message;
			return l_request_detail;
		}
		// Today's date at midnight, used below as the lower limit for the booking start.
		start_datetime_today = PBSystemFunctions.DateTime(PBSystemFunctions.Today());
		// The resulting description is returned unchanged as service_request_function at the end.
		l_service_code = c__f_rs_get_srf_desc.f_rs_get_srf_desc(service_code, request_code, function_code);
		// A positive address id takes all five address parts from the stored address row and
		// ignores the address arguments; zero or a negative id uses the arguments as given.
		if (address_id > new PBLong(0))  {
			IPBValue[] l_address_values = new IPBValue[] { l_house_number, l_house_suffix, l_street_name, l_street_type, l_locality_name };
			of_sql_select(
				new string[] { "select house_number,house_no_suffix,street_name,type_name,locality_name     from sr_new_address    where address_id = ", " " },
				new IPBValue[] { address_id },
				l_address_values,
				PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String);
			l_house_number = (PBString)l_address_values[0];
			l_house_suffix = (PBString)l_address_values[1];
			l_street_name = (PBString)l_address_values[2];
			l_street_type = (PBString)l_address_values[3];
			l_locality_name = (PBString)l_address_values[4];
		} else {
			l_house_number = house_number;
			l_house_suffix = house_suffix;
			l_street_name = street_name;
			l_street_type = street_type;
			l_locality_name = locality_name;
		}
		// if the optional address strings are null, re-assign them now
		if (PBSystemFunctions.IsNull(l_house_number))
			l_house_number = new PBString("");
		if (PBSystemFunctions.IsNull(l_house_suffix))
			l_house_suffix = new PBString("");
		if (PBSystemFunctions.IsNull(l_street_name))
			l_street_name = new PBString("");
		if (PBSystemFunctions.IsNull(l_street_type))
			l_street_type = new PBString("");
		if (PBSystemFunctions.IsNull(l_locality_name))
			l_locality_name = new PBString("");
		// The numeric house number is taken before a non-empty suffix replaces the house-number
		// text. The area lookup therefore gets the number, while the address string built below
		// shows the suffix text in its place.
		l_house_nbr = PBSystemFunctions.Integer(l_house_number);
		if (l_house_suffix != new PBString(""))  {
			l_house_number = l_house_suffix;
		}
		// if no address has been supplied alert the elrilin user to supply the missing element
		if (address_id == new PBLong(0) & l_house_number == new PBString("") & l_street_name == new PBString("") & l_street_type == new PBString("") & l_locality_name == new PBString(""))  {
			// This error fires only when no address id was given and every part is empty; a
			// positive id whose stored row has empty parts passes on.
			l_request_detail.ws_status = new PBLong(-1);
			l_request_detail.ws_message = new PBString("Error - Booking can only be made if an address is provided");
			return l_request_detail;
		}
		// build the address string
		l_address = PBSystemFunctions.Trim(l_house_number + new PBString(" ") + l_street_name + new PBString(" ") + l_street_type + new PBString(" ") + l_locality_name);
		// get the various codes that represent the street, street type and locality
		IPBValue[] l_street_values = new IPBValue[] { l_street_code };
		// The street, type and locality codes are each found by case-insensitive name match. These
		// three codes plus the house number feed the service-area lookup below.
		of_sql_select(
			new string[] { "select street_code     from sr_unique_street    where upper (street_name)= upper (", ")" },
			new IPBValue[] { l_street_name },
			l_street_values,
			PBDataType.String);
		l_street_code = (PBString)l_street_values[0];
		IPBValue[] l_type_values = new IPBValue[] { l_type_code };
		of_sql_select(
			new string[] { "select type_code     from sr_street_type    where upper (type_name)= upper (", ")" },
			new IPBValue[] { l_street_type },
			l_type_values,
			PBDataType.String);
		l_type_code = (PBString)l_type_values[0];
		IPBValue[] l_locality_values = new IPBValue[] { l_locality_code };
		of_sql_select(
			new string[] { "select locality_code     from sr_locality    where upper (locality_name)= upper (", ")" },
			new IPBValue[] { l_locality_name },
			l_locality_values,
			PBDataType.String);
		l_locality_code = (PBString)l_locality_values[0];
		// get the area, subarea and provider serving this address
		st_rs_area_prov = (c__st_rs_area_prov)(PBSystemFunctions.PBClone(c__f_rs_serv_area.f_rs_serv_area((PBLong)l_house_nbr, l_street_code, l_type_code, l_locality_code, service_code, request_code, function_code)));
		// Area, subarea and provider come from the cloned result of the service-area function,
		// which also receives the service, request and function codes.
		l_area_code = st_rs_area_prov.s_area;
		l_subarea_code = st_rs_area_prov.s_subarea;
		l_prov_no = st_rs_area_prov.s_provider;
		// if an area code was found then describe it
		if (!(PBSystemFunctions.IsNull(l_area_code) | l_area_code == new PBString("")))  {
			// get area name
			IPBValue[] l_area_values = new IPBValue[] { l_area_name };
			// The area name is fetched only when an area code exists. The subarea name is fetched
			// only when both codes exist, because that table is keyed by both. Otherwise the names
			// keep their defaults and are returned as they are.
			of_sql_select(
				new string[] { "select area_name     from sr_area_types    where area_code = ", " " },
				new IPBValue[] { l_area_code },
				l_area_values,
				PBDataType.String);
			l_area_name = (PBString)l_area_values[0];
			// if a subarea code was found then describe it
			if (!(PBSystemFunctions.IsNull(l_subarea_code) | l_subarea_code == new PBString("")))  {
				// get subarea name
				IPBValue[] l_subarea_values = new IPBValue[] { l_subarea_name };
				of_sql_select(
					new string[] { "select subarea_name     from sr_sarea_types    where area_code = ", "    and subarea_code = ", " " },
					new IPBValue[] { l_area_code, l_subarea_code },
					l_subarea_values,
					PBDataType.String);
				l_subarea_name = (PBString)l_subarea_values[0];
			}
		}
		// if no provider was found use the default provider
		if (PBSystemFunctions.IsNull(l_prov_no) | l_prov_no == new PBString("") | l_prov_no == new PBString(" "))  {
			// get default provider
			IPBValue[] l_default_values = new IPBValue[] { l_prov_no };
			// A provider that is null, empty or a single space falls back to the default in the
			// parameters table. The provider name is then looked up for whichever number resulted.
			of_sql_select(
				new string[] { "select default_prov     from sr_parameters " },
				null,
				l_default_values,
				PBDataType.String);
			l_prov_no = (PBString)l_default_values[0];
		}
		// get provider name
		IPBValue[] l_provider_values = new IPBValue[] { l_prov_name };
		of_sql_select(
			new string[] { "select provider_name     from sr_providers    where provider_no = ", " " },
			new IPBValue[] { l_prov_no },
			l_provider_values,
			PBDataType.String);
		l_prov_name = (PBString)l_provider_values[0];
		// An absent function code becomes "*ALL*" for the area-settings lookup and for suspension
		// matching. The function-level fallback below still tests the raw function_code.
		if (PBSystemFunctions.IsNull(function_code) | function_code == new PBString(""))  {
			l_funct_code = new PBString("*ALL*");
		} else {
			l_funct_code = function_code;
		}
		IPBValue[] l_area_settings = new IPBValue[] { l_max_count, l_cal_code, l_include_sat, l_include_sun, l_include_hols, l_include_shols, l_normal_days, l_normal_hours };
		// First level of the maximum cascade: the area row, keyed by service, request, function
		// and area code, supplies the maximum, calendar code, weekend and holiday flags, and
		// normal days and hours.
		of_sql_select(
			new string[] { "select max_no,cal_code,inc_sat,inc_sun,inc_hols,inc_shols,norm_days,norm_hrs     from sr_service_area    where service_code = ", "    and request_code = ", "    and function_code = ", "    and area_code = ", " " },
			new IPBValue[] { service_code, request_code, l_funct_code, l_area_code },
			l_area_settings,
			PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Int, PBDataType.Int);
		l_max_count = (PBLong)l_area_settings[0];
		l_cal_code = (PBString)l_area_settings[1];
		l_include_sat = (PBString)l_area_settings[2];
		l_include_sun = (PBString)l_area_settings[3];
		l_include_hols = (PBString)l_area_settings[4];
		l_include_shols = (PBString)l_area_settings[5];
		l_normal_days = (PBInt)l_area_settings[6];
		l_normal_hours = (PBInt)l_area_settings[7];
		// Defaults to "N", so the maximum is replaced by the function's value only when its row
		// carries "Y".
		l_over_rule = new PBString("N");
		// if no maximum was set for the area then use the request function's settings
		if (l_max_count == new PBLong(0) & !(PBSystemFunctions.IsNull(function_code) | function_code == new PBString("")))  {
			// The calendar and response fields are cleared before the function-level select, so
			// the area's values are not carried into this level's output array.
			l_cal_code = new PBString("");
			l_include_sat = new PBString("");
			l_include_sun = new PBString("");
			l_include_hols = new PBString("");
			l_include_shols = new PBString("");
			l_normal_days = new PBInt(0);
			l_normal_hours = new PBInt(0);
			IPBValue[] l_fnct_settings = new IPBValue[] { l_book_ind, l_over_rule, l_cal_code, l_include_sat, l_include_sun, l_include_hols, l_include_shols, l_normal_days, l_normal_hours };
			of_sql_select(
				new string[] { "select max_no,oride_ind,cal_code,include_sat,include_sun,include_hols,include_shols,normal_response,normal_hours     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " " },
				new IPBValue[] { service_code, request_code, function_code },
				l_fnct_settings,
				PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Int, PBDataType.Int);
			l_book_ind = (PBLong)l_fnct_settings[0];
			l_over_rule = (PBString)l_fnct_settings[1];
			l_cal_code = (PBString)l_fnct_settings[2];
			l_include_sat = (PBString)l_fnct_settings[3];
			l_include_sun = (PBString)l_fnct_settings[4];
			l_include_hols = (PBString)l_fnct_settings[5];
			l_include_shols = (PBString)l_fnct_settings[6];
			l_normal_days = (PBInt)l_fnct_settings[7];
			l_normal_hours = (PBInt)l_fnct_settings[8];
			// Only an override flag of "Y" adopts the function's maximum. Otherwise the maximum
			// stays 0 and falls through to the request type, although the function's calendar
			// fields have already replaced the area's.
			if (l_over_rule == new PBString("Y"))  {
				l_max_count = l_book_ind;
			}
		}
		// if still no maximum then use the request type's settings
		if (l_max_count == new PBLong(0))  {
			// The same clearing happens before the request-type level, so the calendar and
			// response fields returned are those of the last level that read them.
			l_cal_code = new PBString("");
			l_include_sat = new PBString("");
			l_include_sun = new PBString("");
			l_include_hols = new PBString("");
			l_include_shols = new PBString("");
			l_normal_days = new PBInt(0);
			l_normal_hours = new PBInt(0);
			IPBValue[] l_type_settings = new IPBValue[] { l_max_count, l_cal_code, l_include_sat, l_include_sun, l_include_hols, l_include_shols, l_normal_days, l_normal_hours };
			of_sql_select(
				new string[] { "select max_no,cal_code,include_sat,include_sun,include_hols,include_shols,normal_response,normal_hours     from sr_request_types    where service_code = ", "    and request_code = ", " " },
				new IPBValue[] { service_code, request_code },
				l_type_settings,
				PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Int, PBDataType.Int);
			l_max_count = (PBLong)l_type_settings[0];
			l_cal_code = (PBString)l_type_settings[1];
			l_include_sat = (PBString)l_type_settings[2];
			l_include_sun = (PBString)l_type_settings[3];
			l_include_hols = (PBString)l_type_settings[4];
			l_include_shols = (PBString)l_type_settings[5];
			l_normal_days = (PBInt)l_type_settings[6];
			l_normal_hours = (PBInt)l_type_settings[7];
		}
		// if still no maximum then use the service type's maximum
		if (l_max_count == new PBLong(0))  {
			// The service-type level supplies only a maximum. The calendar code is cleared here,
			// but the weekend, holiday, day and hour values from the earlier levels are kept.
			l_cal_code = new PBString("");
			IPBValue[] l_service_settings = new IPBValue[] { l_max_count };
			of_sql_select(
				new string[] { "select max_no     from sr_service_types    where service_code = ", " " },
				new IPBValue[] { service_code },
				l_service_settings,
				PBDataType.Long);
			l_max_count = (PBLong)l_service_settings[0];
		}
		// generate response description
		if (l_normal_days == new PBInt(0) & l_normal_hours != new PBInt(0))  {
			// Hours are described only when days are zero; for example, 0 days and 4 hours gives
			// "In 4 hours ". Each description ends with a trailing space.
			l_response_desc = new PBString("In ") + PBSystemFunctions.String(l_normal_hours) + new PBString(" hours ");
		} else if (l_normal_resp == new PBString("Y"))  {
			IPBValue[] l_weekend_values = new IPBValue[] { l_nweek_ending_date };
			of_sql_select(
				new string[] { "select next_weekend     from sr_parameters " },
				null,
				l_weekend_values,
				PBDataType.String);
			l_nweek_ending_date = (PBString)l_weekend_values[0];
			l_response_desc = new PBString("Week ending ") + l_nweek_ending_date + new PBString(" ");
		} else if (l_normal_days != new PBInt(0))  {
			// A single day reads "In 1 day ", and any other nonzero count reads like "In 3 days ".
			if (l_normal_days == new PBInt(1))  {
				l_response_desc = new PBString("In ") + PBSystemFunctions.String(l_normal_days) + new PBString(" day ");
			} else {
				l_response_desc = new PBString("In ") + PBSystemFunctions.String(l_normal_days) + new PBString(" days ");
			}
		} else if (!(PBSystemFunctions.IsNull(l_cal_code) | l_cal_code == new PBString("")))  {
			// describe the calendar ie Mon - Friday @ 8:00 - 17:00
			IPBValue[] l_calendar_values = new IPBValue[] { l_calendar_name };
			// This branch is reached when days and hours are both zero and a calendar code is
			// present. If no branch applies, the response text stays at its default.
			of_sql_select(
				new string[] { "select cal_name     from sr_calendars    where cal_code = ", " " },
				new IPBValue[] { l_cal_code },
				l_calendar_values,
				PBDataType.String);
			l_calendar_name = (PBString)l_calendar_values[0];
			l_response_desc = new PBString("By calendar ") + l_calendar_name + new PBString(" ");
		}
		// if the start date is earlier than today
		// default start date to today
		if (PBSystemFunctions.Date(start_datetime) < PBSystemFunctions.Date(start_datetime_today))  {
			// A start earlier than today moves to today. Date drops the time part, so booking
			// dates are worked from midnight of the chosen day.
			start_datetime = start_datetime_today;
		}
		// set date part for booking start
		l_booking_date = PBSystemFunctions.Date(start_datetime);
		// pass full datetimestamp to calc_resp_day
		book_date_time = PBSystemFunctions.DateTime(l_booking_date);
		// Ten consecutive candidate dates are produced. The first pass passes 0, so the
		// response-day function works from the start date itself; later passes pass 1, so each
		// date is derived from the previous result.
		for (l_cntr = new PBLong(1); l_cntr <= new PBLong(10); l_cntr += new PBLong(1))  {
			// The per-day flags are reset so a suspension or stop found on one date does not carry
			// to the next.
			l_suspend_all = new PBBoolean(false);
			l_suspended_ind = new PBString("");
			l_reason = new PBString("");
			if (l_cntr == new PBLong(1))  {
				book_date_time = c__f_rs_calc_resp_day.f_rs_calc_resp_day(book_date_time, new PBInt(0), new PBInt(0), l_include_sat, l_include_sun, l_include_hols, l_include_shols, new PBString(""), new PBString(""));
			} else {
				book_date_time = c__f_rs_calc_resp_day.f_rs_calc_resp_day(book_date_time, new PBInt(1), new PBInt(0), l_include_sat, l_include_sun, l_include_hols, l_include_shols, new PBString(""), new PBString(""));
			}
			l_booking_date = PBSystemFunctions.Date(book_date_time);
			IPBValue[] l_count_values = new IPBValue[] { l_booked_count };
			// Counts non-cancelled bookings on this date for the service and request. A null area
			// code or provider number matches every row through its "is null" alternative; for
			// example, a null area counts bookings across all areas.
			of_sql_select(
				new string[] { "select count (*)    from sr_requests    where booked_date = ", "    and service_code = ", "    and request_code = ", "    and (area_code = ", " or ", " is null)   and (provider_no = ", " or ", " is null)   and (status_code <> 'CANCELLED')" },
				new IPBValue[] { l_booking_date, service_code, request_code, l_area_code, l_area_code, l_prov_no, l_prov_no },
				l_count_values,
				PBDataType.Long);
			l_booked_count = (PBLong)l_count_values[0];
			// CHECK IF SERVICE SUSPENDED
			ds_suspended = new DBCursor(
				"__DBVARPrefix_c7",
				new string[] { "   select request_code,function_code,comments    from sr_service_susp    where service_code = ", "    and from_date <= ", "    and to_date >= ", " " },
				new IPBValue[] { service_code, l_booking_date, l_booking_date },
				c__traveller.GetCurrentApplication().sqlca);
			// The cursor is opened and closed once per date, because its from/to bounds are bound
			// to that date.
			PBSQL.Open(of_runtime_handle(), ds_suspended);
			// sqlcode init
			l_fetch_status = new PBLong(0);
			// The loop ends when a fetch returns a nonzero SQLCode, meaning no more rows or an
			// error, or when a matching suspension forces the status to 1.
			while (l_fetch_status == new PBLong(0))  {
				IPBValue[] l_susp_values = new IPBValue[] { l_request_code, l_susp_funct, l_comment };
				PBSQL.Fetch(
					of_runtime_handle(),
					ds_suspended,
					new DBStatement(of_output_info(3), DBFetchDirection.Next),
					new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String },
					l_susp_values);
				l_request_code = (PBString)l_susp_values[0];
				l_susp_funct = (PBString)l_susp_values[1];
				l_comment = (PBString)l_susp_values[2];
				l_fetch_status = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if (l_fetch_status != new PBLong(0))  {
					break;
				}
				// A suspension row matches when both its request and its function match, each either
				// by exact code or by "ALL"; the first match ends the loop by setting the status to 1,
				// so the reason shown is from whichever matching row the cursor returns first.
				if ((l_request_code == new PBString("ALL") | request_code == l_request_code) & (l_susp_funct == new PBString("ALL") | l_funct_code == l_susp_funct))  {
					l_suspended_ind = new PBString("Suspended");
					l_reason = l_comment;
					l_suspend_all = new PBBoolean(true);
					l_fetch_status = new PBLong(1);
					// A suspended date reports zero availability, and the availability block below
					// is skipped for it.
					l_available_count = new PBLong(0);
				}
			}
			PBSQL.Close(of_runtime_handle(), ds_suspended);
			// CHECK IF SERVICE HAS BEEN STOPPED
			IPBValue[] l_stop_values = new IPBValue[] { l_service_stopped_ind };
			of_sql_select(
				new string[] { "select service_code     from sr_stop_booking    where service_code = ", "    and request_code = ", "    and book_date = ", " " },
				new IPBValue[] { service_code, request_code, l_booking_date },
				l_stop_values,
				PBDataType.String);
			l_service_stopped_ind = (PBString)l_stop_values[0];
			// A found row (SQLCode 0) labels the date "Stopped" and clears any suspension reason.
			// The label is the only effect: availability is still computed below unless the date
			// is also suspended.
			if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0))  {
				l_suspended_ind = new PBString("Stopped");
				l_reason = new PBString("");
			}
			// For example, a maximum of 5 with 3 booked gives 2 available, with 5 or more booked
			// gives 0, and a maximum below 1 gives 999999.
			if (l_suspend_all == new PBBoolean(false))  {
				// booking not restricted by suspension
				if (l_max_count < new PBLong(1))  {
					// max 0 means virtually unlimited
					l_available_count = new PBLong(999999);
				} else if (l_booked_count < l_max_count)  {
					// fewer booked than total allowed at this location
					l_available_count = l_max_count - l_booked_count;
				} else {
					// all available are booked
					l_available_count = new PBLong(0);
				}
			}
			((c__booking_details)((PBArray)l_request_detail.booking_dets)[l_request_detail.booking_dets.Extend((int)l_cntr)]).booking_date = l_booking_date;
			((c__booking_details)((PBArray)l_request_detail.booking_dets)[l_request_detail.booking_dets.Extend((int)l_cntr)]).available_count = l_available_count;
			((c__booking_details)((PBArray)l_request_detail.booking_dets)[l_request_detail.booking_dets.Extend((int)l_cntr)]).booked_count = l_booked_count;
			((c__booking_details)((PBArray)l_request_detail.booking_dets)[l_request_detail.booking_dets.Extend((int)l_cntr)]).service_stopped = l_suspended_ind;
			((c__booking_details)((PBArray)l_request_detail.booking_dets)[l_request_detail.booking_dets.Extend((int)l_cntr)]).reason = l_reason;
		}
		// Each date was written into booking_dets at index l_cntr, so entries 1 to 10 follow date
		// order. The header fields describe the settings from the cascade level finally reached.
		l_request_detail.service_request_function = l_service_code;
		l_request_detail.address = l_address;
		l_request_detail.max_count = l_max_count;
		l_request_detail.response = l_response_desc;
		l_request_detail.include_saturday = l_include_sat;
		l_request_detail.include_sunday = l_include_sun;
		l_request_detail.include_holidays = l_include_hols;
		l_request_detail.include_sholidays = l_include_shols;
		l_request_detail.area = l_area_name;
		l_request_detail.sub_area = l_subarea_name;
		l_request_detail.provider = l_prov_name;
		return l_request_detail;
	}
	#endregion


}
