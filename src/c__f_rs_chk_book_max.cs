/*
 * Decides whether the booking limit for a service request on a given date has been reached. It
 * looks for a maximum at broader and broader levels and counts matching bookings only at the first
 * level that has one. The area-and-function level in sr_service_area comes first. Next comes
 * either the request type table or, when an override and a function are given, the request
 * function table. The service type table is the last level. ls_no records whether a nonzero
 * maximum has been found, and later levels are queried only while it is N.
 */
using System.ComponentModel;
using System.Data;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Action;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.Utility;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Data;
using Sybase.PowerBuilder.MultiThreading;
using Sybase.PowerBuilder.Drawing;
using Sybase.PowerBuilder.Decoration;
[PBGroup("f_rs_chk_book_max", PBGroupType.Global, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null)]
public class c__f_rs_chk_book_max : PBFunction_Object
{
	/// <summary>
	/// Returns true when the bookings on a_date have reached or passed the maximum that applies,
	/// and false otherwise.
	/// </summary>
	[PBFunction("f_rs_chk_book_max", PBModifier.Global, PBFunctionType.PBSubroutine)]
	public static PBBoolean f_rs_chk_book_max(PBString a_service, PBString a_request, PBString a_area, PBDate a_date, PBString a_function, PBString a_oride)
	{
		// ul_max and ul_count are reused at every level, and the final comparison sees whatever
		// the last lookup left in them.
		PBLong ul_max = PBLong.DefaultValue;
		PBLong ul_count = PBLong.DefaultValue;
		PBString ls_service = PBString.DefaultValue;
		PBString ls_request = PBString.DefaultValue;
        PBString ls_yes = PBString.DefaultValue;
        PBString ls_no = PBString.DefaultValue;
        PBString ls_ind = PBString.DefaultValue;
        PBString ls_area = PBString.DefaultValue;
        PBString ls_function = PBString.DefaultValue;
        PBString ls_oride = PBString.DefaultValue;
		PBDate ld_date = PBDate.DefaultValue;
		PBBoolean lb_return = PBBoolean.DefaultValue;
		IPBValue[] lv_out = null;
		
		
		//Maximum number of requests booking type (1)
		ls_service  = a_service;
		ls_request  = a_request;
		ls_function = a_function;
		ls_area     = a_area;
		ld_date     = a_date;
		ls_oride    = a_oride;
		
		// ls_yes and ls_ind are bound as the booked_ind and finalised_ind filters, so only
		// requests that are booked and not finalised are counted. ls_no starts at N and becomes Y
		// once a level supplies a nonzero maximum.
		ls_yes = "Y";
		ls_no  = "N";
		ls_ind = "N";
		// A null or empty function is replaced by the wildcard *ALL* and the override is forced to
		// N, which sends the second level to request types. With a function and override N the
		// wildcard is used as well. Any other override value keeps the given function.
		if(PBSystemFunctions.IsNull(ls_function)||(ls_function == ""))
		{
			ls_function = "*ALL*";
			ls_oride    = "N";
		}
		else
			if(ls_oride == "N")
				{
					ls_function = "*ALL*";
				}
				else
				{
					ls_function = ls_function;
				}
		//Get max number of request per area and function
		lv_out = new IPBValue[]{ul_max};
		// Binds service, request, function (possibly *ALL*) and area, in that order, to the
		// placeholders between the SQL fragments. The value comes back through lv_out.
		PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
			new DBStatement(new DBStatement(new string[]{
				"select max_no     from sr_service_area    where service_code = ",
				"    and request_code = ",
				"    and function_code = ",
				"    and area_code = ",
				" "},
				new IPBValue[]{ls_service,ls_request,ls_function,ls_area}),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),
			new IPBValue[]{ls_service,ls_request,ls_function,ls_area},lv_out,new PBDataType[]{PBDataType.PBLong},c__traveller.GetCurrentApplication().sqlca);
		ul_max = (PBLong)lv_out[0];
		
		//Check what has already been booked
		if(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
		{
			// The count runs only when the area select succeeded and gave a non-null, nonzero
			// maximum. A null or zero max_no means this level sets no limit.
			if(!(PBSystemFunctions.IsNull(ul_max) || (ul_max == new PBInt(0))))
			{
				lv_out = new IPBValue[]{ul_count};
				// Counts bookings for the same service, request and area, with function_code not
				// filtered. Both booked_date bounds bind a_date, so the range covers that single
				// date.
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
					new DBStatement(new DBStatement(new string[]{
						"select count (request_id)    from sr_requests    WHERE service_code = ",
						"    AND request_code = ",
						"    AND area_code = ",
						"    AND finalised_ind = ",
						"    AND booked_ind = ",
						"    AND booked_date >= ",
						"    AND booked_date <= ",
						" "},
						new IPBValue[]{ls_service,ls_request,ls_area,ls_ind,ls_yes,ld_date,ld_date}),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),
					new IPBValue[]{ls_service,ls_request,ls_area,ls_ind,ls_yes,ld_date,ld_date},lv_out,new PBDataType[]{PBDataType.PBLong},c__traveller.GetCurrentApplication().sqlca);
				ul_count = (PBLong)lv_out[0];
				
				// Marking the limit as found here skips every later level.
				ls_no = "Y";
			}
		}  
		
		//Do we need to check the request types module?
		if(ls_oride == "N")
		{
			// Reached only when the area level gave no limit. With override N the next limit comes
			// from the request type, keyed by service and request alone.
			if(ls_no == "N")
			{
				//Get the maximum number of requests per request type
				lv_out = new IPBValue[]{ul_max};
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
					new DBStatement(new DBStatement(new string[]{
						"select max_no     from sr_request_types    WHERE service_code = ",
						"    AND request_code = ",
						" "},
						new IPBValue[]{ls_service,ls_request}),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),
					new IPBValue[]{ls_service,ls_request},lv_out,new PBDataType[]{PBDataType.PBLong},c__traveller.GetCurrentApplication().sqlca);
				ul_max = (PBLong)lv_out[0];
				
				//Check what has been booked
				if(!(PBSystemFunctions.IsNull(ul_max) || (ul_max == new PBInt(0))))
				{
					// A nonzero request type maximum becomes the limit. The count then covers this
					// service and request on a_date across all areas and functions.
					ls_no = "Y";
					
					lv_out = new IPBValue[]{ul_count};
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
						new DBStatement(new DBStatement(new string[]{
							"select count (request_id)    from sr_requests    WHERE service_code = ",
							"    AND request_code = ",
							"    AND finalised_ind = ",
							"    AND booked_ind = ",
							"    AND booked_date >= ",
							"    AND booked_date <= ",
							" "},
							new IPBValue[]{ls_service,ls_request,ls_ind,ls_yes,ld_date,ld_date}),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),
						new IPBValue[]{ls_service,ls_request,ls_ind,ls_yes,ld_date,ld_date},lv_out,new PBDataType[]{PBDataType.PBLong},c__traveller.GetCurrentApplication().sqlca);
					ul_count = (PBLong)lv_out[0];
				}
			}
		}
		else
			if(ls_no == "N")
				{
					//Get the maximum number of requests per request function
					lv_out = new IPBValue[]{ul_max};
					// With an override other than N, the limit comes from sr_request_fncts for the
					// given function. The matching count below also filters on function_code.
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
						new DBStatement(new DBStatement(new string[]{
							"select max_no     from sr_request_fncts    WHERE service_code = ",
							"    AND request_code = ",
							"    AND function_code = ",
							" "},
							new IPBValue[]{ls_service,ls_request,ls_function}),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),
						new IPBValue[]{ls_service,ls_request,ls_function},lv_out,new PBDataType[]{PBDataType.PBLong},c__traveller.GetCurrentApplication().sqlca);
					ul_max = (PBLong)lv_out[0];
					
					//Check what has been booked
					if(!(PBSystemFunctions.IsNull(ul_max) || (ul_max == new PBInt(0))))
					{
						ls_no = "Y";
						
						lv_out = new IPBValue[]{ul_count};
						PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
							new DBStatement(new DBStatement(new string[]{
								"select count (request_id)    from sr_requests    WHERE service_code = ",
								"    AND request_code = ",
								"    AND function_code = ",
								"    AND finalised_ind = ",
								"    AND booked_ind = ",
								"    AND booked_date >= ",
								"    AND booked_date <= ",
								" "},
								new IPBValue[]{ls_service,ls_request,ls_function,ls_ind,ls_yes,ld_date,ld_date}),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),
							new IPBValue[]{ls_service,ls_request,ls_function,ls_ind,ls_yes,ld_date,ld_date},lv_out,new PBDataType[]{PBDataType.PBLong},c__traveller.GetCurrentApplication().sqlca);
						ul_count = (PBLong)lv_out[0];
					}
				}
		
		//Do we need to check the request service types module?
		if(ls_no == "N")
		{
			//Get the maximum number of requests per service type
			lv_out = new IPBValue[]{ul_max};
			// Last fallback, a per-service maximum. Its count covers every request type of the
			// service booked on a_date.
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
				new DBStatement(new DBStatement(new string[]{
					"select max_no     from sr_service_types    WHERE service_code = ",
					" "},
					new IPBValue[]{ls_service}),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),
				new IPBValue[]{ls_service},lv_out,new PBDataType[]{PBDataType.PBLong},c__traveller.GetCurrentApplication().sqlca);
			ul_max = (PBLong)lv_out[0];
			
			//Check what has been booked
			if(!(PBSystemFunctions.IsNull(ul_max) || (ul_max == new PBInt(0))))
			{
				lv_out = new IPBValue[]{ul_count};
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
					new DBStatement(new DBStatement(new string[]{
						"select count (request_id)    from sr_requests    WHERE service_code = ",
						"    AND finalised_ind = ",
						"    AND booked_ind = ",
						"    AND booked_date >= ",
						"    AND booked_date <= ",
						" "},
						new IPBValue[]{ls_service,ls_ind,ls_yes,ld_date,ld_date}),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),
					new IPBValue[]{ls_service,ls_ind,ls_yes,ld_date,ld_date},lv_out,new PBDataType[]{PBDataType.PBLong},c__traveller.GetCurrentApplication().sqlca);
				ul_count = (PBLong)lv_out[0];
			}
		}
		
		
		// When no level gave a nonzero maximum, 999999 is used as the limit in the comparison
		// below.
		if(PBSystemFunctions.IsNull(ul_max) || (ul_max == new PBInt(0)))
		{
			ul_max = new PBLong(999999);
		}
		
		// True means the limit is reached. For example, max 5 with 5 bookings gives 5 > 5, which
		// is false, so true is returned. With 3 bookings, 5 > 3 holds and false is returned.
		if(ul_max > ul_count)
		{
			lb_return = false;
		}
		else
		{
			lb_return = true;
		}
		
		return lb_return;
	}
	
	public c__f_rs_chk_book_max()
	{
	}
}
