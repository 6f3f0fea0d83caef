/*
 * Checks a web service request against the reference tables and reports which mandatory inputs are
 * missing. It first checks the caller's credentials. If they pass, it looks up the service,
 * request and function codes and works out whether location, customer and facility addresses are
 * required. It then reads the per-request field rules from sr_req_fields and checks the first
 * customer name and first address entry of the input against every field marked "M". The returned
 * c__request_mandatory_fields carries a Y/N flag per field, and its ws_message is either "SUCCESS"
 * or a "; "-separated list of missing items.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroupAttribute("ws_elrilin_request", PBGroupType.SubappUserObject, "c:\\devt\\elrilin\\belnenor\\elrilin_request_ws.pbl", null)]
public partial class c__ws_elrilin_request : PBNonVisualObject
{
	/// <summary>
	/// Returns the flags object on every path, including a failed login. When login fails,
	/// ws_status and ws_message come from the login check. The field-rule lookup and the flag
	/// setting after the main if/else still run, but the service, request and function variables
	/// keep their declared defaults. The validated path never assigns ws_status on ds_mand.
	/// </summary>
	[PBFunctionAttribute("ws_check_request_mandatory_fields_old", PBModifier.None, PBFunctionType.Function)]
	public virtual c__request_mandatory_fields ws_check_request_mandatory_fields_old(PBString user_id, PBString password, c__request_input web)
	{
		PBLong ll_status = PBLong.DefaultValue;
		PBLong ll_index = PBLong.DefaultValue;
		PBLong ll_count = PBLong.DefaultValue;
		PBInt li_facility_id = PBInt.DefaultValue;
		PBString ls_login_message = PBString.DefaultValue;
		// ls_work is shared scratch. It holds request_code, count_only, need_provider and
		// address_type values at different points, so each use depends on the most recent select
		// or assignment before it.
		PBString ls_work = PBString.DefaultValue;
		PBString ls_count_only = PBString.DefaultValue;
		PBString ls_override = PBString.DefaultValue;
		PBString ls_mail_notify = PBString.DefaultValue;
		PBString ls_result = PBString.DefaultValue;
		PBString ls_need_function = PBString.DefaultValue;
		PBString ls_location_type = PBString.DefaultValue;
		PBString ls_customer_type = PBString.DefaultValue;
		PBString ls_name_type = PBString.DefaultValue;
		PBString ls_service = PBString.DefaultValue;
		PBString ls_request = PBString.DefaultValue;
		PBString ls_function = PBString.DefaultValue;
		// ls_fields is filled from the 29 field_NN columns of sr_req_fields, so that slot NN holds
		// the rule for field_NN; the value "M" marks a field as mandatory.
		PBUnboundedStringArray ls_fields = new PBUnboundedStringArray();
		PBBoolean lb_validated = PBBoolean.DefaultValue;
		PBString ls_provider_override = PBString.DefaultValue;
		PBString ls_function_provider = PBString.DefaultValue;
		PBString ls_need_customer = PBString.DefaultValue;
		PBString ls_need_location = PBString.DefaultValue;
		PBString ls_need_facility = PBString.DefaultValue;
		PBString ls_address_type_code = PBString.DefaultValue;
		PBString ls_function_code = PBString.DefaultValue;
		PBString ls_mandatory = PBString.DefaultValue;
		PBBoolean lb_location_ok = PBBoolean.DefaultValue;
		PBBoolean lb_customer_ok = PBBoolean.DefaultValue;
		PBBoolean lb_facility_ok = PBBoolean.DefaultValue;
		IPBValue[] variable_array;
		// The instance created here is replaced at once by a clone of the login check result, so
		// the later reads work on a copy of what f_check_login returned.
		c__login_result ds_Login = (c__login_result)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__login_result));
		c__request_mandatory_fields ds_mand = (c__request_mandatory_fields)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__request_mandatory_fields));
		ds_Login = (c__login_result)(PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password)));
		// validated decides the main branch. The status and message are kept so that a failed
		// login can pass them straight back to the caller.
		lb_validated = ds_Login.validated;
		ll_status = ds_Login.ws_status;
		ls_login_message = ds_Login.ws_message;
		// Stays "SUCCESS" unless ls_mandatory collects at least one missing item before the end.
		ls_result = new PBString("SUCCESS");
		// A failed login skips every service, request and address check, and the only message
		// returned is the login message.
		if ( lb_validated == new PBBoolean(false) ) {
			ds_mand.ws_status = ll_status;
			ds_mand.ws_message = ls_login_message;
		}
		else {
			// Reads the configured name, customer and location address type codes from
			// sr_parameters. The customer and location codes are the values the address loops
			// below compare against.
			variable_array = new IPBValue[]{ls_name_type, ls_customer_type, ls_location_type};
			PBSQL.Select(PBSession.CurrentSession.rtthis, 
				new DBStatement(new DBStatement(new string[]{"select wb_ntype,wb_atype,wb_ltype     from sr_parameters "}, (IPBValue[])null), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), null, variable_array, new PBDataType[]{(PBDataType.String), (PBDataType.String), (PBDataType.String)}, 
				c__traveller.GetCurrentApplication().sqlca);
			ls_name_type = (PBString)(variable_array[0]);
			ls_customer_type = (PBString)(variable_array[1]);
			ls_location_type = (PBString)(variable_array[2]);
			// A null type code becomes "" so that the equality tests in the address loops compare
			// against a concrete value and do not depend on null comparison.
			if ( (bool)PBSystemFunctions.IsNull((PBAny)ls_customer_type) ) {
				ls_customer_type = new PBString("");
			}
			if ( (bool)PBSystemFunctions.IsNull((PBAny)ls_location_type) ) {
				ls_location_type = new PBString("");
			}
			ls_service = web.service_type;
			ls_request = web.request_type;
			ls_function = web.function_type;
			// ls_function_code is the function value later used as the key into sr_req_fields. It
			// starts as the supplied function, with null turned into "". It is cleared again when
			// the function row does not override the request.
			if ( (bool)PBSystemFunctions.IsNull((PBAny)ls_function) ) {
				ls_function_code = new PBString("");
			}
			else {
				ls_function_code = ls_function;
			}
			ls_mandatory = new PBString("");
			// A null or empty service adds "Service; " here. The count query below finds no row
			// for such a value and adds the same label again, so the message can contain it twice.
			if ( PBSystemFunctions.IsNull((PBAny)ls_service) | ls_service == new PBString("") ) {
				ls_mandatory += new PBString("Service; ");
			}
			variable_array = new IPBValue[]{ll_count};
			// Counts sr_service_types rows for the supplied code. A count of 0 means the service
			// code is unknown.
			PBSQL.Select(PBSession.CurrentSession.rtthis, 
				new DBStatement(new DBStatement(new string[]{"select count (service_code)    from sr_service_types    where service_code = ", " "}, new IPBValue[]{ls_service}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{ls_service}, variable_array, new PBDataType[]{(PBDataType.Long)}, 
				c__traveller.GetCurrentApplication().sqlca);
			ll_count = (PBLong)(variable_array[0]);
			if ( ll_count == (PBLong)new PBInt(0) ) {
				ls_mandatory += new PBString("Service; ");
			}
			// Mirrors the service check: a blank request adds "Request; ", and the lookup that
			// follows can add the label a second time.
			if ( PBSystemFunctions.IsNull((PBAny)ls_request) | ls_request == new PBString("") ) {
				ls_mandatory += new PBString("Request; ");
			}
			variable_array = new IPBValue[]{ls_work, ls_need_function};
			// Confirms the service and request pair exists in sr_request_types and reads
			// need_function, which says whether a function code must be supplied.
			PBSQL.Select(PBSession.CurrentSession.rtthis, 
				new DBStatement(new DBStatement(new string[]{"select request_code,need_function     from sr_request_types    where service_code = ", "    and request_code = ", " "}, new IPBValue[]{ls_service, ls_request}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{ls_service, ls_request}, variable_array, new PBDataType[]{(PBDataType.String), (PBDataType.String)}, 
				c__traveller.GetCurrentApplication().sqlca);
			ls_work = (PBString)(variable_array[0]);
			ls_need_function = (PBString)(variable_array[1]);
			// Any non-zero SQLCode, whether not found or an error, counts as a missing or invalid
			// request.
			if ( c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0) ) {
				ls_mandatory += new PBString("Request; ");
			}
			// A function is only required when the request type sets need_function to "Y". For
			// example, need_function "Y" with an empty function adds "Function; ".
			if ( (PBSystemFunctions.IsNull((PBAny)ls_function) | ls_function == new PBString("")) && ls_need_function == new PBString("Y") ) {
				ls_mandatory += new PBString("Function; ");
			}
			// When a function was supplied, it must exist in sr_request_fncts for this service and
			// request; a count of 0 adds "Function; ".
			if ( ls_function != new PBString("") ) {
				variable_array = new IPBValue[]{ll_count};
				PBSQL.Select(PBSession.CurrentSession.rtthis, 
					new DBStatement(new DBStatement(new string[]{"select count (function_code)    from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " "}, new IPBValue[]{ls_service, ls_request, ls_function}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{ls_service, ls_request, ls_function}, variable_array, new PBDataType[]{(PBDataType.Long)}, 
					c__traveller.GetCurrentApplication().sqlca);
				ll_count = (PBLong)(variable_array[0]);
				if ( ll_count == (PBLong)new PBInt(0) ) {
					ls_mandatory += new PBString("Function; ");
				}
			}
			// With a function, the override flag, count_only and mail_notify come from the
			// function row. Without one, the override is forced to "N" and the values come from
			// the request type row.
			if ( ls_function != new PBString("") ) {
				variable_array = new IPBValue[]{ls_override, ls_work, ls_mail_notify};
				PBSQL.Select(PBSession.CurrentSession.rtthis, 
					new DBStatement(new DBStatement(new string[]{"select oride_ind,count_only,mail_notify     from sr_request_fncts    Where service_code = ", "    and request_code = ", "    and function_code = ", " "}, new IPBValue[]{ls_service, ls_request, ls_function}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{ls_service, ls_request, ls_function}, variable_array, new PBDataType[]{(PBDataType.String), (PBDataType.String), (PBDataType.String)}, 
					c__traveller.GetCurrentApplication().sqlca);
				ls_override = (PBString)(variable_array[0]);
				ls_work = (PBString)(variable_array[1]);
				ls_mail_notify = (PBString)(variable_array[2]);
			}
			else {
				ls_override = new PBString("N");
				variable_array = new IPBValue[]{ls_work, ls_mail_notify};
				PBSQL.Select(PBSession.CurrentSession.rtthis, 
					new DBStatement(new DBStatement(new string[]{"select count_only,mail_notify     from sr_request_types    Where service_code = ", "    and request_code = ", " "}, new IPBValue[]{ls_service, ls_request}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{ls_service, ls_request}, variable_array, new PBDataType[]{(PBDataType.String), (PBDataType.String)}, 
					c__traveller.GetCurrentApplication().sqlca);
				ls_work = (PBString)(variable_array[0]);
				ls_mail_notify = (PBString)(variable_array[1]);
			}
			// Override "N" means the request-level settings apply. The request row's count_only
			// and mail_notify are reloaded, and ls_function_code is cleared so the field rules are
			// read from the sr_req_fields row with a blank function code.
			if ( ls_override == new PBString("N") ) {
				variable_array = new IPBValue[]{ls_count_only, ls_mail_notify};
				PBSQL.Select(PBSession.CurrentSession.rtthis, 
					new DBStatement(new DBStatement(new string[]{"select count_only,mail_notify     from sr_request_types    where service_code = ", "    and request_code = ", " "}, new IPBValue[]{ls_service, ls_request}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{ls_service, ls_request}, variable_array, new PBDataType[]{(PBDataType.String), (PBDataType.String)}, 
					c__traveller.GetCurrentApplication().sqlca);
				ls_count_only = (PBString)(variable_array[0]);
				ls_mail_notify = (PBString)(variable_array[1]);
				ls_function_code = new PBString("");
			}
			else {
				// Any override value other than "N" keeps the count_only value read from the
				// function row into ls_work.
				ls_count_only = ls_work;
			}
			// Null, empty and a single space all count as no function. In that case the provider
			// requirement always comes from the request type below.
			if ( PBSystemFunctions.IsNull((PBAny)ls_function) | ls_function == new PBString("") | ls_function == new PBString(" ") ) {
				ls_provider_override = new PBString("N");
				ls_function_provider = new PBString("N");
			}
			else {
				// Reads need_provider into ls_work and the function's oride_ind into
				// ls_provider_override. ls_function_provider is assigned only when this select
				// returns SQLCode 0.
				variable_array = new IPBValue[]{ls_work, ls_provider_override};
				PBSQL.Select(PBSession.CurrentSession.rtthis, 
					new DBStatement(new DBStatement(new string[]{"select need_provider,oride_ind     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " "}, new IPBValue[]{ls_service, ls_request, ls_function}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{ls_service, ls_request, ls_function}, variable_array, new PBDataType[]{(PBDataType.String), (PBDataType.String)}, 
					c__traveller.GetCurrentApplication().sqlca);
				ls_work = (PBString)(variable_array[0]);
				ls_provider_override = (PBString)(variable_array[1]);
				if ( c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0) ) {
					// A blank or null override is treated as "N". Only an explicit "Y" makes the
					// function's own need_provider value the one used.
					if ( PBSystemFunctions.IsNull((PBAny)ls_provider_override) | ls_provider_override == new PBString("") ) {
						ls_provider_override = new PBString("N");
					}
					if ( ls_provider_override == new PBString("Y") ) {
						ls_function_provider = new PBString("Y");
					}
					else {
						ls_function_provider = new PBString("N");
					}
				}
			}
			// When the function does not supply the provider rule, ls_work is overwritten with
			// need_provider from the request type. Otherwise ls_work keeps the function's
			// need_provider from the select above.
			if ( ls_function_provider == new PBString("N") ) {
				variable_array = new IPBValue[]{ls_work};
				PBSQL.Select(PBSession.CurrentSession.rtthis, 
					new DBStatement(new DBStatement(new string[]{"select need_provider     from sr_request_types    where service_code = ", "    and request_code = ", " "}, new IPBValue[]{ls_service, ls_request}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{ls_service, ls_request}, variable_array, new PBDataType[]{(PBDataType.String)}, 
					c__traveller.GetCurrentApplication().sqlca);
				ls_work = (PBString)(variable_array[0]);
			}
			// Maps the need_provider code to three needs. "D" needs location, customer and
			// facility. "Y" needs location only. "C" needs customer only. "E" needs facility only.
			// "B" needs location and customer. Any other code leaves all three needs unset, so
			// each address check below takes its not-required branch.
			if ( ls_work == new PBString("D") ) {
				ls_need_location = new PBString("Y");
				ls_need_customer = new PBString("Y");
				ls_need_facility = new PBString("Y");
			}
			else if ( ls_work == new PBString("Y") ) {
				ls_need_location = new PBString("Y");
				ls_need_customer = new PBString("N");
				ls_need_facility = new PBString("N");
			}
			else if ( ls_work == new PBString("C") ) {
				ls_need_location = new PBString("N");
				ls_need_customer = new PBString("Y");
				ls_need_facility = new PBString("N");
			}
			else if ( ls_work == new PBString("E") ) {
				ls_need_location = new PBString("N");
				ls_need_customer = new PBString("N");
				ls_need_facility = new PBString("Y");
			}
			else if ( ls_work == new PBString("B") ) {
				ls_need_location = new PBString("Y");
				ls_need_customer = new PBString("Y");
				ls_need_facility = new PBString("N");
			}
			// A required location address is satisfied by the first address entry whose type code
			// equals the configured location type. For example, a location type of "L" and entries
			// typed "C" then "L" stop the loop at index 2 with lb_location_ok true. An empty
			// address list leaves it false.
			if ( ls_need_location == new PBString("Y") ) {
				ds_mand.location_address = new PBString("Y");
				lb_location_ok = new PBBoolean(false);
				if ( PBSystemFunctions.UpperBound((PBAny)web.address_det) > (PBLong)new PBInt(0) ) {
					ll_index = (PBLong)new PBInt(1);
					for ( ; ll_index <= PBSystemFunctions.UpperBound((PBAny)web.address_det) ; ll_index += (PBLong)1) {
						// Arrays are 1-based and walked up to UpperBound.
						ls_address_type_code = ((c__address_details)((PBArray)web.address_det)[ll_index]).address_type_code;
						// When an entry has no type code, the code is taken from sr_common_codes
						// by a case-insensitive match of its description against the entry's
						// address_type text. The looked-up code then takes part in the comparison
						// below.
						if ( PBSystemFunctions.IsNull((PBAny)ls_address_type_code) | ls_address_type_code == new PBString("") ) {
							ls_work = ((c__address_details)((PBArray)web.address_det)[ll_index]).address_type;
							variable_array = new IPBValue[]{ls_address_type_code};
							PBSQL.Select(PBSession.CurrentSession.rtthis, 
								new DBStatement(new DBStatement(new string[]{"select code_code     from sr_common_codes    where upper (code_desc)= upper (", ")"}, new IPBValue[]{ls_work}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{ls_work}, variable_array, new PBDataType[]{(PBDataType.String)}, 
								c__traveller.GetCurrentApplication().sqlca);
							ls_address_type_code = (PBString)(variable_array[0]);
						}
						// A match ends the search with break, so later entries are not looked up.
						if ( ls_address_type_code == ls_location_type ) {
							lb_location_ok = new PBBoolean(true);
							break;
						}
					}
				}
			}
			else {
				// Not required means the flag is "N" and the check counts as passed, so it adds
				// nothing to the message.
				ds_mand.location_address = new PBString("N");
				lb_location_ok = new PBBoolean(true);
			}
			// Same search as for the location address, but matched against the configured customer
			// address type.
			if ( ls_need_customer == new PBString("Y") ) {
				ds_mand.customer_address = new PBString("Y");
				lb_customer_ok = new PBBoolean(false);
				if ( PBSystemFunctions.UpperBound((PBAny)web.address_det) > (PBLong)new PBInt(0) ) {
					ll_index = (PBLong)new PBInt(1);
					for ( ; ll_index <= PBSystemFunctions.UpperBound((PBAny)web.address_det) ; ll_index += (PBLong)1) {
						ls_address_type_code = ((c__address_details)((PBArray)web.address_det)[ll_index]).address_type_code;
						if ( PBSystemFunctions.IsNull((PBAny)ls_address_type_code) | ls_address_type_code == new PBString("") ) {
							ls_work = ((c__address_details)((PBArray)web.address_det)[ll_index]).address_type;
							variable_array = new IPBValue[]{ls_address_type_code};
							PBSQL.Select(PBSession.CurrentSession.rtthis, 
								new DBStatement(new DBStatement(new string[]{"select code_code     from sr_common_codes    where upper (code_desc)= upper (", ")"}, new IPBValue[]{ls_work}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{ls_work}, variable_array, new PBDataType[]{(PBDataType.String)}, 
								c__traveller.GetCurrentApplication().sqlca);
							ls_address_type_code = (PBString)(variable_array[0]);
						}
						if ( ls_address_type_code == ls_customer_type ) {
							lb_customer_ok = new PBBoolean(true);
							break;
						}
					}
				}
			}
			else {
				ds_mand.customer_address = new PBString("N");
				lb_customer_ok = new PBBoolean(true);
			}
			// A required facility is satisfied by any address entry with a facility_id above zero;
			// the address type plays no part here.
			if ( ls_need_facility == new PBString("Y") ) {
				ds_mand.facility = new PBString("Y");
				lb_facility_ok = new PBBoolean(false);
				if ( PBSystemFunctions.UpperBound((PBAny)web.address_det) > (PBLong)new PBInt(0) ) {
					ll_index = (PBLong)new PBInt(1);
					for ( ; ll_index <= PBSystemFunctions.UpperBound((PBAny)web.address_det) ; ll_index += (PBLong)1) {
						// The facility id is narrowed to PBInt before the comparison.
						li_facility_id = (PBInt)(((c__address_details)((PBArray)web.address_det)[ll_index]).facility_id);
						if ( (PBLong)li_facility_id > (PBLong)new PBInt(0) ) {
							lb_facility_ok = new PBBoolean(true);
							break;
						}
					}
				}
			}
			else {
				ds_mand.facility = new PBString("N");
				lb_facility_ok = new PBBoolean(true);
			}
			// Each failed check adds its own label. For example, location passing while customer
			// and facility fail adds "Customer Address; Facility; ".
			if ( !(lb_location_ok == new PBBoolean(true) & lb_customer_ok == new PBBoolean(true) & lb_facility_ok == new PBBoolean(true)) ) {
				if ( lb_location_ok == new PBBoolean(false) ) {
					ls_mandatory += new PBString("Location Address; ");
				}
				if ( lb_customer_ok == new PBBoolean(false) ) {
					ls_mandatory += new PBString("Customer Address; ");
				}
				if ( lb_facility_ok == new PBBoolean(false) ) {
					ls_mandatory += new PBString("Facility; ");
				}
			}
		}
		// The 29 output targets are slots 1 to 29 of ls_fields, extended to size first. This block
		// runs on both the validated and the failed-login paths.
		variable_array = new IPBValue[]{
			(IPBValue)(((PBArray)ls_fields)[ls_fields.Extend(1)]), (IPBValue)(((PBArray)ls_fields)[ls_fields.Extend(2)]), (IPBValue)(((PBArray)ls_fields)[ls_fields.Extend(3)]),
			(IPBValue)(((PBArray)ls_fields)[ls_fields.Extend(4)]), (IPBValue)(((PBArray)ls_fields)[ls_fields.Extend(5)]), (IPBValue)(((PBArray)ls_fields)[ls_fields.Extend(6)]),
			(IPBValue)(((PBArray)ls_fields)[ls_fields.Extend(7)]), (IPBValue)(((PBArray)ls_fields)[ls_fields.Extend(8)]), (IPBValue)(((PBArray)ls_fields)[ls_fields.Extend(9)]),
			(IPBValue)(((PBArray)ls_fields)[ls_fields.Extend(10)]), (IPBValue)(((PBArray)ls_fields)[ls_fields.Extend(11)]), (IPBValue)(((PBArray)ls_fields)[ls_fields.Extend(12)]),
			(IPBValue)(((PBArray)ls_fields)[ls_fields.Extend(13)]), (IPBValue)(((PBArray)ls_fields)[ls_fields.Extend(14)]), (IPBValue)(((PBArray)ls_fields)[ls_fields.Extend(15)]),
			(IPBValue)(((PBArray)ls_fields)[ls_fields.Extend(16)]), (IPBValue)(((PBArray)ls_fields)[ls_fields.Extend(17)]), (IPBValue)(((PBArray)ls_fields)[ls_fields.Extend(18)]),
			(IPBValue)(((PBArray)ls_fields)[ls_fields.Extend(19)]), (IPBValue)(((PBArray)ls_fields)[ls_fields.Extend(20)]), (IPBValue)(((PBArray)ls_fields)[ls_fields.Extend(21)]),
			(IPBValue)(((PBArray)ls_fields)[ls_fields.Extend(22)]), (IPBValue)(((PBArray)ls_fields)[ls_fields.Extend(23)]), (IPBValue)(((PBArray)ls_fields)[ls_fields.Extend(24)]),
			(IPBValue)(((PBArray)ls_fields)[ls_fields.Extend(25)]), (IPBValue)(((PBArray)ls_fields)[ls_fields.Extend(26)]), (IPBValue)(((PBArray)ls_fields)[ls_fields.Extend(27)]),
			(IPBValue)(((PBArray)ls_fields)[ls_fields.Extend(28)]), (IPBValue)(((PBArray)ls_fields)[ls_fields.Extend(29)])};
		// Fetches the field rules for the service, request and effective function code. Column k
		// lands in variable_array[k-1] and is copied back into ls_fields[k] below.
		// ls_function_code is blank when the request-level rules apply.
		PBSQL.Select(PBSession.CurrentSession.rtthis, 
			new DBStatement(new DBStatement(new string[]{"select field_01,field_02,field_03,field_04,field_05,field_06,field_07,   field_08,field_09,field_10,field_11,field_12,field_13,field_14,   field_15,field_16,field_17,field_18,field_19,field_20,field_21,   field_22,field_23,field_24,field_25,field_26,field_27,   field_28,field_29     from sr_req_fields    WHERE service_code = ", "    AND request_code = ", "    AND function_code = ", " "}, new IPBValue[]{ls_service, ls_request, ls_function_code}), new DBOutputVarInfo[]{
				new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
				new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
				new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{ls_service, ls_request, ls_function_code}, variable_array, new PBDataType[]{
				(PBDataType.String), (PBDataType.String), (PBDataType.String), (PBDataType.String), (PBDataType.String), (PBDataType.String), (PBDataType.String), (PBDataType.String), (PBDataType.String), (PBDataType.String),
				(PBDataType.String), (PBDataType.String), (PBDataType.String), (PBDataType.String), (PBDataType.String), (PBDataType.String), (PBDataType.String), (PBDataType.String), (PBDataType.String), (PBDataType.String),
				(PBDataType.String), (PBDataType.String), (PBDataType.String), (PBDataType.String), (PBDataType.String), (PBDataType.String), (PBDataType.String), (PBDataType.String), (PBDataType.String)}, 
			c__traveller.GetCurrentApplication().sqlca);
		((PBArray)ls_fields)[ls_fields.Extend(1)] = (PBString)(variable_array[0]);
		((PBArray)ls_fields)[ls_fields.Extend(2)] = (PBString)(variable_array[1]);
		((PBArray)ls_fields)[ls_fields.Extend(3)] = (PBString)(variable_array[2]);
		((PBArray)ls_fields)[ls_fields.Extend(4)] = (PBString)(variable_array[3]);
		((PBArray)ls_fields)[ls_fields.Extend(5)] = (PBString)(variable_array[4]);
		((PBArray)ls_fields)[ls_fields.Extend(6)] = (PBString)(variable_array[5]);
		((PBArray)ls_fields)[ls_fields.Extend(7)] = (PBString)(variable_array[6]);
		((PBArray)ls_fields)[ls_fields.Extend(8)] = (PBString)(variable_array[7]);
		((PBArray)ls_fields)[ls_fields.Extend(9)] = (PBString)(variable_array[8]);
		((PBArray)ls_fields)[ls_fields.Extend(10)] = (PBString)(variable_array[9]);
		((PBArray)ls_fields)[ls_fields.Extend(11)] = (PBString)(variable_array[10]);
		((PBArray)ls_fields)[ls_fields.Extend(12)] = (PBString)(variable_array[11]);
		((PBArray)ls_fields)[ls_fields.Extend(13)] = (PBString)(variable_array[12]);
		((PBArray)ls_fields)[ls_fields.Extend(14)] = (PBString)(variable_array[13]);
		((PBArray)ls_fields)[ls_fields.Extend(15)] = (PBString)(variable_array[14]);
		((PBArray)ls_fields)[ls_fields.Extend(16)] = (PBString)(variable_array[15]);
		((PBArray)ls_fields)[ls_fields.Extend(17)] = (PBString)(variable_array[16]);
		((PBArray)ls_fields)[ls_fields.Extend(18)] = (PBString)(variable_array[17]);
		((PBArray)ls_fields)[ls_fields.Extend(19)] = (PBString)(variable_array[18]);
		((PBArray)ls_fields)[ls_fields.Extend(20)] = (PBString)(variable_array[19]);
		((PBArray)ls_fields)[ls_fields.Extend(21)] = (PBString)(variable_array[20]);
		((PBArray)ls_fields)[ls_fields.Extend(22)] = (PBString)(variable_array[21]);
		((PBArray)ls_fields)[ls_fields.Extend(23)] = (PBString)(variable_array[22]);
		((PBArray)ls_fields)[ls_fields.Extend(24)] = (PBString)(variable_array[23]);
		((PBArray)ls_fields)[ls_fields.Extend(25)] = (PBString)(variable_array[24]);
		((PBArray)ls_fields)[ls_fields.Extend(26)] = (PBString)(variable_array[25]);
		((PBArray)ls_fields)[ls_fields.Extend(27)] = (PBString)(variable_array[26]);
		((PBArray)ls_fields)[ls_fields.Extend(28)] = (PBString)(variable_array[27]);
		((PBArray)ls_fields)[ls_fields.Extend(29)] = (PBString)(variable_array[28]);
		// Each rule is read by its field number. Slot 21 is the reference number, 28 the request
		// type (checked against web.issue_type) and 13 the request description.
		if ( PBSystemFunctions.UpperBound((PBAny)ls_fields) > (PBLong)new PBInt(0) ) {
			ls_work = (PBString)((PBArray)ls_fields)[(PBLong)new PBInt(21)];
			if ( ls_work == new PBString("M") ) {
				ds_mand.refer_no = new PBString("Y");
				if ( PBSystemFunctions.IsNull((PBAny)web.refer_no) | web.refer_no == new PBString("") ) {
					// This label ends with ";" and no trailing space, unlike the other labels.
					ls_mandatory += new PBString("Reference No;");
				}
			}
			else {
				ds_mand.refer_no = new PBString("N");
			}
			ls_work = (PBString)((PBArray)ls_fields)[(PBLong)new PBInt(28)];
			if ( ls_work == new PBString("M") ) {
				ds_mand.request_type = new PBString("Y");
				if ( PBSystemFunctions.IsNull((PBAny)web.issue_type) | web.issue_type == new PBString("") ) {
					ls_mandatory += new PBString("Request Type; ");
				}
			}
			else {
				ds_mand.request_type = new PBString("N");
			}
			ls_work = (PBString)((PBArray)ls_fields)[(PBLong)new PBInt(13)];
			if ( ls_work == new PBString("M") ) {
				ds_mand.request_description = new PBString("Y");
				if ( PBSystemFunctions.IsNull((PBAny)web.request_description) | web.request_description == new PBString("") ) {
					ls_mandatory += new PBString("Request Description; ");
				}
			}
			else {
				ds_mand.request_description = new PBString("N");
			}
			// When customer name details are present, only the first entry is checked against each
			// "M" rule: slots 1, 2, 4, 5, 6 and 22 to 26. The initials flag (slot 3) is not set on
			// this path.
			if ( PBSystemFunctions.UpperBound((PBAny)web.customer_name_det) > (PBLong)new PBInt(0) ) {
				if ( (PBString)((PBArray)ls_fields)[(PBLong)new PBInt(1)] == new PBString("M") ) {
					ds_mand.surname = new PBString("Y");
					if ( PBSystemFunctions.IsNull((PBAny)((c__customer_name_details)((PBArray)web.customer_name_det)[(PBLong)new PBInt(1)]).surname) | ((c__customer_name_details)((PBArray)web.customer_name_det)[(PBLong)new PBInt(1)]).surname == new PBString("") ) {
						ls_mandatory += new PBString("Customer Surname; ");
					}
				}
				else {
					ds_mand.surname = new PBString("N");
				}
				if ( (PBString)((PBArray)ls_fields)[(PBLong)new PBInt(2)] == new PBString("M") ) {
					ds_mand.given_name = new PBString("Y");
					if ( PBSystemFunctions.IsNull((PBAny)((c__customer_name_details)((PBArray)web.customer_name_det)[(PBLong)new PBInt(1)]).given_names) | ((c__customer_name_details)((PBArray)web.customer_name_det)[(PBLong)new PBInt(1)]).given_names == new PBString("") ) {
						ls_mandatory += new PBString("Customer Given Name; ");
					}
				}
				else {
					ds_mand.given_name = new PBString("N");
				}
				if ( (PBString)((PBArray)ls_fields)[(PBLong)new PBInt(4)] == new PBString("M") ) {
					ds_mand.pref_title = new PBString("Y");
					if ( PBSystemFunctions.IsNull((PBAny)((c__customer_name_details)((PBArray)web.customer_name_det)[(PBLong)new PBInt(1)]).pref_title) | ((c__customer_name_details)((PBArray)web.customer_name_det)[(PBLong)new PBInt(1)]).pref_title == new PBString("") ) {
						ls_mandatory += new PBString("Customer Title; ");
					}
				}
				else {
					ds_mand.pref_title = new PBString("N");
				}
				if ( (PBString)((PBArray)ls_fields)[(PBLong)new PBInt(5)] == new PBString("M") ) {
					ds_mand.telephone = new PBString("Y");
					if ( PBSystemFunctions.IsNull((PBAny)((c__customer_name_details)((PBArray)web.customer_name_det)[(PBLong)new PBInt(1)]).telephone) | ((c__customer_name_details)((PBArray)web.customer_name_det)[(PBLong)new PBInt(1)]).telephone == new PBString("") ) {
						ls_mandatory += new PBString("Telephone number; ");
					}
				}
				else {
					ds_mand.telephone = new PBString("N");
				}
				if ( (PBString)((PBArray)ls_fields)[(PBLong)new PBInt(6)] == new PBString("M") ) {
					// Slot 6 is checked against name_type only on this path. It is not among the
					// slots that trigger "Customer Name; " when no name details are supplied.
					ds_mand.name_type = new PBString("Y");
					if ( PBSystemFunctions.IsNull((PBAny)((c__customer_name_details)((PBArray)web.customer_name_det)[(PBLong)new PBInt(1)]).name_type) | ((c__customer_name_details)((PBArray)web.customer_name_det)[(PBLong)new PBInt(1)]).name_type == new PBString("") ) {
						ls_mandatory += new PBString("Customer Type; ");
					}
				}
				else {
					ds_mand.name_type = new PBString("N");
				}
				// Slots 22 to 26 cover work phone, mobile, fax, email and company. Each is checked
				// the same way: flag "Y" plus a label when the first entry's value is null or
				// empty.
				if ( (PBString)((PBArray)ls_fields)[(PBLong)new PBInt(22)] == new PBString("M") ) {
					ds_mand.work_phone = new PBString("Y");
					if ( PBSystemFunctions.IsNull((PBAny)((c__customer_name_details)((PBArray)web.customer_name_det)[(PBLong)new PBInt(1)]).work_phone) | ((c__customer_name_details)((PBArray)web.customer_name_det)[(PBLong)new PBInt(1)]).work_phone == new PBString("") ) {
						ls_mandatory += new PBString("Customer Work phone number; ");
					}
				}
				else {
					ds_mand.work_phone = new PBString("N");
				}
				if ( (PBString)((PBArray)ls_fields)[(PBLong)new PBInt(23)] == new PBString("M") ) {
					ds_mand.mobile_no = new PBString("Y");
					if ( PBSystemFunctions.IsNull((PBAny)((c__customer_name_details)((PBArray)web.customer_name_det)[(PBLong)new PBInt(1)]).mobile_no) | ((c__customer_name_details)((PBArray)web.customer_name_det)[(PBLong)new PBInt(1)]).mobile_no == new PBString("") ) {
						ls_mandatory += new PBString("Customer Mobile number; ");
					}
				}
				else {
					ds_mand.mobile_no = new PBString("N");
				}
				if ( (PBString)((PBArray)ls_fields)[(PBLong)new PBInt(24)] == new PBString("M") ) {
					ds_mand.fax = new PBString("Y");
					if ( PBSystemFunctions.IsNull((PBAny)((c__customer_name_details)((PBArray)web.customer_name_det)[(PBLong)new PBInt(1)]).fax_no) | ((c__customer_name_details)((PBArray)web.customer_name_det)[(PBLong)new PBInt(1)]).fax_no == new PBString("") ) {
						ls_mandatory += new PBString("Customer Fax number; ");
					}
				}
				else {
					ds_mand.fax = new PBString("N");
				}
				if ( (PBString)((PBArray)ls_fields)[(PBLong)new PBInt(25)] == new PBString("M") ) {
					ds_mand.email_address = new PBString("Y");
					if ( PBSystemFunctions.IsNull((PBAny)((c__customer_name_details)((PBArray)web.customer_name_det)[(PBLong)new PBInt(1)]).email_address) | ((c__customer_name_details)((PBArray)web.customer_name_det)[(PBLong)new PBInt(1)]).email_address == new PBString("") ) {
						ls_mandatory += new PBString("Customer Email; ");
					}
				}
				else {
					ds_mand.email_address = new PBString("N");
				}
				if ( (PBString)((PBArray)ls_fields)[(PBLong)new PBInt(26)] == new PBString("M") ) {
					ds_mand.company_name = new PBString("Y");
					if ( PBSystemFunctions.IsNull((PBAny)((c__customer_name_details)((PBArray)web.customer_name_det)[(PBLong)new PBInt(1)]).company_name) | ((c__customer_name_details)((PBArray)web.customer_name_det)[(PBLong)new PBInt(1)]).company_name == new PBString("") ) {
						ls_mandatory += new PBString("Customer Company; ");
					}
				}
				else {
					ds_mand.company_name = new PBString("N");
				}
			}
			else if ( ((PBString)((PBArray)ls_fields)[(PBLong)new PBInt(1)] == new PBString("M")
					| (PBString)((PBArray)ls_fields)[(PBLong)new PBInt(2)] == new PBString("M")
					| (PBString)((PBArray)ls_fields)[(PBLong)new PBInt(4)] == new PBString("M")
					| (PBString)((PBArray)ls_fields)[(PBLong)new PBInt(5)] == new PBString("M")
					| (PBString)((PBArray)ls_fields)[(PBLong)new PBInt(22)] == new PBString("M")
					| (PBString)((PBArray)ls_fields)[(PBLong)new PBInt(23)] == new PBString("M")
					| (PBString)((PBArray)ls_fields)[(PBLong)new PBInt(24)] == new PBString("M")
					| (PBString)((PBArray)ls_fields)[(PBLong)new PBInt(25)] == new PBString("M")
					| (PBString)((PBArray)ls_fields)[(PBLong)new PBInt(26)] == new PBString("M")) ) {
				// No name details were supplied but at least one listed slot is "M". The whole
				// group is reported once as "Customer Name; " rather than field by field, and the
				// flags still show which fields are mandatory.
				ls_mandatory += new PBString("Customer Name; ");
				if ( (PBString)((PBArray)ls_fields)[(PBLong)new PBInt(1)] == new PBString("M") ) {
					ds_mand.surname = new PBString("Y");
				}
				else {
					ds_mand.surname = new PBString("N");
				}
				if ( (PBString)((PBArray)ls_fields)[(PBLong)new PBInt(2)] == new PBString("M") ) {
					ds_mand.given_name = new PBString("Y");
				}
				else {
					ds_mand.given_name = new PBString("N");
				}
				// Initials (slot 3) has its flag set only here and in the all-"N" branch; it is
				// never tested against the input.
				if ( (PBString)((PBArray)ls_fields)[(PBLong)new PBInt(3)] == new PBString("M") ) {
					ds_mand.initials = new PBString("Y");
				}
				else {
					ds_mand.initials = new PBString("N");
				}
				if ( (PBString)((PBArray)ls_fields)[(PBLong)new PBInt(4)] == new PBString("M") ) {
					ds_mand.pref_title = new PBString("Y");
				}
				else {
					ds_mand.pref_title = new PBString("N");
				}
				if ( (PBString)((PBArray)ls_fields)[(PBLong)new PBInt(5)] == new PBString("M") ) {
					ds_mand.telephone = new PBString("Y");
				}
				else {
					ds_mand.telephone = new PBString("N");
				}
				if ( (PBString)((PBArray)ls_fields)[(PBLong)new PBInt(22)] == new PBString("M") ) {
					ds_mand.work_phone = new PBString("Y");
				}
				else {
					ds_mand.work_phone = new PBString("N");
				}
				if ( (PBString)((PBArray)ls_fields)[(PBLong)new PBInt(23)] == new PBString("M") ) {
					ds_mand.mobile_no = new PBString("Y");
				}
				else {
					ds_mand.mobile_no = new PBString("N");
				}
				if ( (PBString)((PBArray)ls_fields)[(PBLong)new PBInt(24)] == new PBString("M") ) {
					ds_mand.fax = new PBString("Y");
				}
				else {
					ds_mand.fax = new PBString("N");
				}
				if ( (PBString)((PBArray)ls_fields)[(PBLong)new PBInt(25)] == new PBString("M") ) {
					ds_mand.email_address = new PBString("Y");
				}
				else {
					ds_mand.email_address = new PBString("N");
				}
				if ( (PBString)((PBArray)ls_fields)[(PBLong)new PBInt(26)] == new PBString("M") ) {
					ds_mand.company_name = new PBString("Y");
				}
				else {
					ds_mand.company_name = new PBString("N");
				}
			}
			else {
				// No name details and no listed slot marked "M": every customer name flag is "N"
				// and nothing is added to the message.
				ds_mand.surname = new PBString("N");
				ds_mand.given_name = new PBString("N");
				ds_mand.initials = new PBString("N");
				ds_mand.pref_title = new PBString("N");
				ds_mand.telephone = new PBString("N");
				ds_mand.work_phone = new PBString("N");
				ds_mand.mobile_no = new PBString("N");
				ds_mand.fax = new PBString("N");
				ds_mand.email_address = new PBString("N");
				ds_mand.company_name = new PBString("N");
			}
			// Address rules apply to the first address entry only. Slots 7 to 11 cover house
			// number, suffix, street name, street type and locality, and slot 12 covers the
			// address description.
			if ( PBSystemFunctions.UpperBound((PBAny)web.address_det) > (PBLong)new PBInt(0) ) {
				if ( (PBString)((PBArray)ls_fields)[(PBLong)new PBInt(7)] == new PBString("M") ) {
					ds_mand.house_no = new PBString("Y");
					if ( PBSystemFunctions.IsNull((PBAny)((c__address_details)((PBArray)web.address_det)[(PBLong)new PBInt(1)]).house_number) | ((c__address_details)((PBArray)web.address_det)[(PBLong)new PBInt(1)]).house_number == new PBString("") ) {
						ls_mandatory += new PBString("House number; ");
					}
				}
				else {
					ds_mand.house_no = new PBString("N");
				}
				if ( (PBString)((PBArray)ls_fields)[(PBLong)new PBInt(8)] == new PBString("M") ) {
					ds_mand.house_suffix = new PBString("Y");
					if ( PBSystemFunctions.IsNull((PBAny)((c__address_details)((PBArray)web.address_det)[(PBLong)new PBInt(1)]).house_suffix) | ((c__address_details)((PBArray)web.address_det)[(PBLong)new PBInt(1)]).house_suffix == new PBString("") ) {
						ls_mandatory += new PBString("House suffix; ");
					}
				}
				else {
					ds_mand.house_suffix = new PBString("N");
				}
				if ( (PBString)((PBArray)ls_fields)[(PBLong)new PBInt(9)] == new PBString("M") ) {
					ds_mand.street_name = new PBString("Y");
					if ( PBSystemFunctions.IsNull((PBAny)((c__address_details)((PBArray)web.address_det)[(PBLong)new PBInt(1)]).street_name) | ((c__address_details)((PBArray)web.address_det)[(PBLong)new PBInt(1)]).street_name == new PBString("") ) {
						ls_mandatory += new PBString("Street name; ");
					}
				}
				else {
					ds_mand.street_name = new PBString("N");
				}
				if ( (PBString)((PBArray)ls_fields)[(PBLong)new PBInt(10)] == new PBString("M") ) {
					ds_mand.street_type = new PBString("Y");
					if ( PBSystemFunctions.IsNull((PBAny)((c__address_details)((PBArray)web.address_det)[(PBLong)new PBInt(1)]).street_type) | ((c__address_details)((PBArray)web.address_det)[(PBLong)new PBInt(1)]).street_type == new PBString("") ) {
						ls_mandatory += new PBString("Street Type; ");
					}
				}
				else {
					ds_mand.street_type = new PBString("N");
				}
				if ( (PBString)((PBArray)ls_fields)[(PBLong)new PBInt(11)] == new PBString("M") ) {
					ds_mand.locality = new PBString("Y");
					if ( PBSystemFunctions.IsNull((PBAny)((c__address_details)((PBArray)web.address_det)[(PBLong)new PBInt(1)]).locality) | ((c__address_details)((PBArray)web.address_det)[(PBLong)new PBInt(1)]).locality == new PBString("") ) {
						ls_mandatory += new PBString("Locality; ");
					}
				}
				else {
					ds_mand.locality = new PBString("N");
				}
				if ( (PBString)((PBArray)ls_fields)[(PBLong)new PBInt(12)] == new PBString("M") ) {
					// The address description flag is set only when address details are present;
					// the two branches below leave it unassigned.
					ds_mand.address_description = new PBString("Y");
					if ( PBSystemFunctions.IsNull((PBAny)((c__address_details)((PBArray)web.address_det)[(PBLong)new PBInt(1)]).address_desc) | ((c__address_details)((PBArray)web.address_det)[(PBLong)new PBInt(1)]).address_desc == new PBString("") ) {
						ls_mandatory += new PBString("Address description; ");
					}
				}
				else {
					ds_mand.address_description = new PBString("N");
				}
			}
			else if ( ((PBString)((PBArray)ls_fields)[(PBLong)new PBInt(7)] == new PBString("M")
					| (PBString)((PBArray)ls_fields)[(PBLong)new PBInt(8)] == new PBString("M")
					| (PBString)((PBArray)ls_fields)[(PBLong)new PBInt(9)] == new PBString("M")
					| (PBString)((PBArray)ls_fields)[(PBLong)new PBInt(10)] == new PBString("M")
					| (PBString)((PBArray)ls_fields)[(PBLong)new PBInt(11)] == new PBString("M")) ) {
				// No address entries but at least one of slots 7 to 11 marked "M": one "Address; "
				// label covers all of them. Slot 12 does not trigger this label.
				ls_mandatory += new PBString("Address; ");
				if ( (PBString)((PBArray)ls_fields)[(PBLong)new PBInt(7)] == new PBString("M") ) {
					ds_mand.house_no = new PBString("Y");
				}
				else {
					ds_mand.house_no = new PBString("N");
				}
				if ( (PBString)((PBArray)ls_fields)[(PBLong)new PBInt(8)] == new PBString("M") ) {
					ds_mand.house_suffix = new PBString("Y");
				}
				else {
					ds_mand.house_suffix = new PBString("N");
				}
				if ( (PBString)((PBArray)ls_fields)[(PBLong)new PBInt(9)] == new PBString("M") ) {
					ds_mand.street_name = new PBString("Y");
				}
				else {
					ds_mand.street_name = new PBString("N");
				}
				if ( (PBString)((PBArray)ls_fields)[(PBLong)new PBInt(10)] == new PBString("M") ) {
					ds_mand.street_type = new PBString("Y");
				}
				else {
					ds_mand.street_type = new PBString("N");
				}
				if ( (PBString)((PBArray)ls_fields)[(PBLong)new PBInt(11)] == new PBString("M") ) {
					ds_mand.locality = new PBString("Y");
				}
				else {
					ds_mand.locality = new PBString("N");
				}
			}
			else {
				// No address entries and none of slots 7 to 11 mandatory: all address field flags
				// are "N".
				ds_mand.house_no = new PBString("N");
				ds_mand.house_suffix = new PBString("N");
				ds_mand.street_name = new PBString("N");
				ds_mand.street_type = new PBString("N");
				ds_mand.locality = new PBString("N");
			}
			// Any collected label replaces "SUCCESS". For example, a missing reference number and
			// surname give "Reference No;Customer Surname; ".
			if ( ls_mandatory != new PBString("") ) {
				ls_result = ls_mandatory;
			}
			// Only a validated login writes the result here. After a failed login, the login
			// message set earlier stays in ws_message.
			if ( !(lb_validated == new PBBoolean(false)) ) {
				ds_mand.ws_message = ls_result;
			}
		}
		// The same ds_mand instance created at the start is returned on both paths.
		return ds_mand;
	}
}
