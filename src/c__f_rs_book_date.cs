using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

/// <summary>
/// The booked (due) date and time of a request: defined nowhere in the sources, written from its two callers
/// (c__n_elrilin_addrequest of_save_request and of_update_request). The response time comes from the service
/// area's settings when the area has a row with days or hours, else from the request function's, else from the
/// request type's; f_rs_calc_resp_day then counts it on from the start time. s_method tells which one was used
/// ("A", "F" or "R"), s_found "Y" when a row was found; with none the booked time is the start time.
/// </summary>
[PBGroupAttribute("f_rs_book_date", PBGroupType.Function, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null)]
public class c__f_rs_book_date : PBFunction_Object
{
	[PBFunctionAttribute("f_rs_book_date", PBModifier.Public, PBFunctionType.Function)]
	public static c__st_rs_book_dt f_rs_book_date(PBString a_service, PBString a_request, PBString a_function, PBString a_area, PBDateTime a_start)
	{
		c__st_rs_book_dt lstr_book = (c__st_rs_book_dt)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_book_dt));
		IPBValue[] lv_out = null;
		PBString ls_method = new PBString("");
		if (!Blank(a_area) && !Blank(a_function))
		{
			lv_out = Select(new string[] { "select norm_days,norm_hrs,inc_sat,inc_sun,inc_hols,inc_shols,cal_code,weekend_ind     from sr_service_area    where service_code = ", "    and request_code = ", "    and function_code = ", "    and area_code = ", " " },
				new IPBValue[] { a_service, a_request, a_function, a_area });
			if (lv_out != null && (Number(lv_out[0]) != 0 || Number(lv_out[1]) != 0)) ls_method = new PBString("A");
			else lv_out = null;
		}
		if (lv_out == null && !Blank(a_function))
		{
			lv_out = Select(new string[] { "select normal_response,normal_hours,include_sat,include_sun,include_hols,include_shols,cal_code,weekend_ind     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " " },
				new IPBValue[] { a_service, a_request, a_function });
			if (lv_out != null) ls_method = new PBString("F");
		}
		if (lv_out == null)
		{
			lv_out = Select(new string[] { "select normal_response,normal_hours,include_sat,include_sun,include_hols,include_shols,cal_code,weekend_ind     from sr_request_types    where service_code = ", "    and request_code = ", " " },
				new IPBValue[] { a_service, a_request });
			if (lv_out != null) ls_method = new PBString("R");
		}
		PBInt li_days = new PBInt(lv_out == null ? 0 : Number(lv_out[0]));
		PBInt li_hrs = new PBInt(lv_out == null ? 0 : Number(lv_out[1]));
		lstr_book.s_inc_sat = lv_out == null ? new PBString("") : Text(lv_out[2]);
		lstr_book.s_inc_sun = lv_out == null ? new PBString("") : Text(lv_out[3]);
		lstr_book.s_inc_hols = lv_out == null ? new PBString("") : Text(lv_out[4]);
		lstr_book.s_inc_shols = lv_out == null ? new PBString("") : Text(lv_out[5]);
		lstr_book.s_cal_code = lv_out == null ? new PBString("") : Text(lv_out[6]);
		lstr_book.s_weekend = lv_out == null ? new PBString("") : Text(lv_out[7]);
		lstr_book.s_method = ls_method;
		lstr_book.s_found = new PBString(lv_out == null ? "N" : "Y");
		lstr_book.s_resp_days = new PBLong((int)li_days);
		lstr_book.s_resp_hrs = new PBLong((int)li_hrs);
		lstr_book.s_resp_mins = new PBLong(0);
		lstr_book.s_return = new PBString("");
		lstr_book.s_prompt_for_time = new PBString("");
		lstr_book.s_assign_dt = a_start;
		lstr_book.s_book_dt = lv_out == null ? a_start
			: c__f_rs_calc_resp_day.f_rs_calc_resp_day(a_start, li_days, li_hrs, lstr_book.s_inc_sat, lstr_book.s_inc_sun, lstr_book.s_inc_hols, lstr_book.s_inc_shols, lstr_book.s_cal_code, lstr_book.s_weekend);
		return lstr_book;
	}

	/// <summary>A single-row select on the application's transaction; null when no row was found.</summary>
	static IPBValue[] Select(string[] sql, IPBValue[] inputs)
	{
		IPBValue[] outputs = new IPBValue[] { PBInt.DefaultValue, PBInt.DefaultValue, PBString.DefaultValue, PBString.DefaultValue, PBString.DefaultValue, PBString.DefaultValue, PBString.DefaultValue, PBString.DefaultValue };
		DBOutputVarInfo[] info = new DBOutputVarInfo[outputs.Length];
		for (int i = 0; i < info.Length; i++) info[i] = new DBOutputVarInfo(false);
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(sql, inputs), info), inputs, outputs,
			new PBDataType[] { PBDataType.Int, PBDataType.Int, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String },
			c__traveller.GetCurrentApplication().sqlca);
		return c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0) ? outputs : null;
	}

	static bool Blank(PBString s) => (bool)PBSystemFunctions.IsNull((PBAny)s) || s.Value.Trim() == "";
	static int Number(IPBValue v) => v is PBValue p ? (int)p.ToDecimalSafe() : 0;
	static PBString Text(IPBValue v) => (bool)PBSystemFunctions.IsNull(v) ? new PBString("") : (PBString)v;
}
