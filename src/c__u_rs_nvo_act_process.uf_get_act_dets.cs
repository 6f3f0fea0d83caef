/*
 * Resolves the scheduling details of one activity, identified by il_act_id, into instance fields
 * that other methods of the class can read. It chains lookups: the assignment row gives the
 * request id and position, the request row gives the service, request and function codes, and
 * those codes key the lookups of the four include-day flags and the calendar code. Each setting
 * comes from the most specific source that has a row: first the manual-activity row for this
 * request and position, then the request profile, then the request type for the flags or a profile
 * row with an empty function code for the calendar. Include flags left null or empty default to
 * "N", and a null calendar code becomes an empty string.
 */
using Sybase.PowerBuilder;

using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__u_rs_nvo_act_process : Sybase.PowerBuilder.PBNonVisualObject {

	#region 'Function' section

	[PBFunctionAttribute("uf_get_act_dets", PBModifier.Public, PBFunctionType.Global)]
	public virtual void uf_get_act_dets() {
		// Every query runs on the application's shared transaction, so sqlca.SQLCode describes
		// only the most recent select; each branch below reads it straight after its call.
		PBTransaction sqlca = c__traveller.GetCurrentApplication().sqlca;
		PBSessionBase session = PBSession.CurrentSession;
		PBLong ll_rows = PBLong.DefaultValue;
		PBString ls_xref = PBString.DefaultValue;
		// ls_function_cr004 ends as "Y" only when the function has an override row whose oride_ind
		// is "Y". ls_include_cr004 decides whether the request-type lookup runs.
		PBString ls_function_cr004 = new PBString("");
		PBString ls_include_cr004 = new PBString("");

		// Get any details stored during creation of the activity
		IPBValue[] la_assigned = new IPBValue[] { il_req_id, idt_assign, idt_due, idt_ocome, ii_pos_no, istr_final };
		// Selected values come back through la_assigned and are copied into the fields in
		// select-list order, so the PBDataType array must match the columns position by position.
		PBSQL.Select(session.rtthis,
			new DBStatement(new DBStatement(new string[] { "select request_id,assign_time,booked_time,outcome_time,position_no,finalised_ind     from sr_assigned_to    where action_id = ", " " }, new IPBValue[] { il_act_id }),
				new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
			new IPBValue[] { il_act_id },
			la_assigned,
			new PBDataType[] { PBDataType.LongType, PBDataType.DateTimeType, PBDataType.DateTimeType, PBDataType.DateTimeType, PBDataType.IntType, PBDataType.StringType },
			sqlca);
		// il_req_id and ii_pos_no set here are the keys for every later lookup, so this select has
		// to run first.
		il_req_id = (PBLong)la_assigned[0];
		idt_assign = (PBDateTime)la_assigned[1];
		idt_due = (PBDateTime)la_assigned[2];
		idt_ocome = (PBDateTime)la_assigned[3];
		ii_pos_no = (PBInt)la_assigned[4];
		istr_final = (PBString)la_assigned[5];
		ll_rows = sqlca.SQLCode;
		
		// get service/request/function details
		IPBValue[] la_request = new IPBValue[] { istr_service, istr_request, istr_function };
		PBSQL.Select(session.rtthis,
			new DBStatement(new DBStatement(new string[] { "select service_code,request_code,function_code     from sr_requests    where request_id = ", " " }, new IPBValue[] { il_req_id }),
				new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
			new IPBValue[] { il_req_id },
			la_request,
			new PBDataType[] { PBDataType.StringType, PBDataType.StringType, PBDataType.StringType },
			sqlca);
		istr_service = (PBString)la_request[0];
		istr_request = (PBString)la_request[1];
		istr_function = (PBString)la_request[2];
		ll_rows = sqlca.SQLCode;
		
		// Get Included days on which request must be completed
		IPBValue[] la_include = new IPBValue[] { istr_inc_sat, istr_inc_sun, istr_inc_hol, istr_inc_shol };
		// These flags come from the manual-activity row for this request and position. The SQLCode
		// of this select alone decides whether the profile fallback below runs.
		PBSQL.Select(session.rtthis,
			new DBStatement(new DBStatement(new string[] { "select include_sat,include_sun,include_hols,include_shols     from sr_req_manual_act    where request_id = ", "    and position_no = ", " " }, new IPBValue[] { il_req_id, ii_pos_no }),
				new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
			new IPBValue[] { il_req_id, ii_pos_no },
			la_include,
			new PBDataType[] { PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType },
			sqlca);
		istr_inc_sat = (PBString)la_include[0];
		istr_inc_sun = (PBString)la_include[1];
		istr_inc_hol = (PBString)la_include[2];
		istr_inc_shol = (PBString)la_include[3];
		ll_rows = sqlca.SQLCode;
		
		// If outstanding then see if exists by function 
		if (ll_rows != new PBInt(0)) {
			// Without a function code there is nothing to look up an override for, so the profile
			// is searched at request level.
			if (PBSystemFunctions.IsNull(istr_function) | istr_function == new PBString("")) {
				ls_function_cr004 = new PBString("N");
			} else {
				IPBValue[] la_oride = new IPBValue[] { ls_function_cr004 };
				PBSQL.Select(session.rtthis,
					new DBStatement(new DBStatement(new string[] { "select oride_ind     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " " }, new IPBValue[] { istr_service, istr_request, istr_function }),
						new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
					new IPBValue[] { istr_service, istr_request, istr_function },
					la_oride,
					new PBDataType[] { PBDataType.StringType },
					sqlca);
				ls_function_cr004 = (PBString)la_oride[0];
				ll_rows = sqlca.SQLCode;
				
				// A missing override row, a failed select, or a null or empty oride_ind all count
				// as no override.
				if (ll_rows != new PBInt(0) | PBSystemFunctions.IsNull(ls_function_cr004) | ls_function_cr004 == new PBString("")) {
					ls_function_cr004 = new PBString("N");
				}
			}
			
			// Example: function "F1" with oride_ind "Y" searches sr_req_profile for function_code
			// "F1". Any other outcome searches for function_code '', the request-level profile
			// row.
			if (ls_function_cr004 == new PBString("Y")) {
				ls_xref = istr_function;
			} else {
				ls_xref = new PBString("");
			}
			
			IPBValue[] la_profile_inc = new IPBValue[] { istr_inc_sat, istr_inc_sun, istr_inc_hol, istr_inc_shol };
			PBSQL.Select(session.rtthis,
				new DBStatement(new DBStatement(new string[] { "select include_sat,include_sun,include_hols,include_shols     from sr_req_profile    where service_code = ", "    and request_code = ", "    and function_code = ", "    and position_no = ", " " }, new IPBValue[] { istr_service, istr_request, ls_xref, ii_pos_no }),
					new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
				new IPBValue[] { istr_service, istr_request, ls_xref, ii_pos_no },
				la_profile_inc,
				new PBDataType[] { PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType },
				sqlca);
			istr_inc_sat = (PBString)la_profile_inc[0];
			istr_inc_sun = (PBString)la_profile_inc[1];
			istr_inc_hol = (PBString)la_profile_inc[2];
			istr_inc_shol = (PBString)la_profile_inc[3];
			ll_rows = sqlca.SQLCode;
			
			// SQLCode 0 means the profile row supplied the flags, so no further lookup is needed.
			// Any non-zero code sends the search on to the request type.
			if (ll_rows == new PBInt(0)) {
				ls_include_cr004 = new PBString("N");
			} else {
				ls_include_cr004 = new PBString("Y");
			}
			
			if (ls_include_cr004 == new PBString("Y")) {
				IPBValue[] la_type_inc = new IPBValue[] { istr_inc_sat, istr_inc_sun, istr_inc_hol, istr_inc_shol };
				PBSQL.Select(session.rtthis,
					new DBStatement(new DBStatement(new string[] { "select include_sat,include_sun,include_hols,include_shols     from sr_request_types    where service_code = ", "    and request_code = ", " " }, new IPBValue[] { istr_service, istr_request }),
						new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
					new IPBValue[] { istr_service, istr_request },
					la_type_inc,
					new PBDataType[] { PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType },
					sqlca);
				istr_inc_sat = (PBString)la_type_inc[0];
				istr_inc_sun = (PBString)la_type_inc[1];
				istr_inc_hol = (PBString)la_type_inc[2];
				istr_inc_shol = (PBString)la_type_inc[3];
				ll_rows = sqlca.SQLCode;
				
			}
			
		}
		
		// Whichever source filled the flags, or none did, each flag leaves this method non-empty:
		// "N" unless a source gave another value.
		if (PBSystemFunctions.IsNull(istr_inc_sat) | istr_inc_sat == new PBString("")) {
			istr_inc_sat = new PBString("N");
		}
		
		if (PBSystemFunctions.IsNull(istr_inc_sun) | istr_inc_sun == new PBString("")) {
			istr_inc_sun = new PBString("N");
		}
		
		if (PBSystemFunctions.IsNull(istr_inc_hol) | istr_inc_hol == new PBString("")) {
			istr_inc_hol = new PBString("N");
		}
		
		if (PBSystemFunctions.IsNull(istr_inc_shol) | istr_inc_shol == new PBString("")) {
			istr_inc_shol = new PBString("N");
		}
		
		// The calendar code is resolved separately from the flags, starting again at the
		// manual-activity row for this request and position.
		IPBValue[] la_cal_manual = new IPBValue[] { istr_cal_code };
		PBSQL.Select(session.rtthis,
			new DBStatement(new DBStatement(new string[] { "select cal_code     from sr_req_manual_act    where request_id = ", "    and position_no = ", " " }, new IPBValue[] { il_req_id, ii_pos_no }),
				new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
			new IPBValue[] { il_req_id, ii_pos_no },
			la_cal_manual,
			new PBDataType[] { PBDataType.StringType },
			sqlca);
		istr_cal_code = (PBString)la_cal_manual[0];
		ll_rows = sqlca.SQLCode;
		
		if (ll_rows != new PBInt(0)) {
			IPBValue[] la_cal_function = new IPBValue[] { istr_cal_code };
			// Unlike the include-flag fallback, this profile lookup uses istr_function as it
			// stands rather than the override-dependent ls_xref, whether or not an override
			// exists.
			PBSQL.Select(session.rtthis,
				new DBStatement(new DBStatement(new string[] { "select cal_code     from sr_req_profile    where service_code = ", "    and request_code = ", "    and function_code = ", "    and position_no = ", " " }, new IPBValue[] { istr_service, istr_request, istr_function, ii_pos_no }),
					new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
				new IPBValue[] { istr_service, istr_request, istr_function, ii_pos_no },
				la_cal_function,
				new PBDataType[] { PBDataType.StringType },
				sqlca);
			istr_cal_code = (PBString)la_cal_function[0];
			ll_rows = sqlca.SQLCode;
			
			// if not on function level then check type level	
			if (ll_rows != new PBInt(0)) {
				// An empty function code selects the request-level profile row for this position,
				// the last calendar source tried.
				ls_xref = new PBString("");
				
				IPBValue[] la_cal_type = new IPBValue[] { istr_cal_code };
				PBSQL.Select(session.rtthis,
					new DBStatement(new DBStatement(new string[] { "select cal_code     from sr_req_profile    where service_code = ", "    and request_code = ", "    and function_code = ", "    and position_no = ", " " }, new IPBValue[] { istr_service, istr_request, ls_xref, ii_pos_no }),
						new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
					new IPBValue[] { istr_service, istr_request, ls_xref, ii_pos_no },
					la_cal_type,
					new PBDataType[] { PBDataType.StringType },
					sqlca);
				istr_cal_code = (PBString)la_cal_type[0];
				ll_rows = sqlca.SQLCode;
				
			}
			
		}
		
		// Only null is replaced; an empty calendar code from any source is kept. Callers therefore
		// always see either a code or an empty string.
		if (PBSystemFunctions.IsNull(istr_cal_code)) {
			istr_cal_code = new PBString("");
		}
		return ;
		
	}

	#endregion

}
