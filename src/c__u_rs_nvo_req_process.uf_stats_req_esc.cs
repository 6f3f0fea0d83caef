/*
 * Records one escalation of a service request in the daily summary tables. uf_stats_req_esc reads
 * the request row, then handles each breakdown in turn: provider, service, centre, division and
 * department, client name type, locality, and the input and response officers. For each one it
 * reads the seven counters of the matching summary row through uf_select_sums and, when that read
 * succeeds, passes them to a matching update method with the escalated count raised by one. Every
 * read goes through uf_select_into against the application's sqlca transaction. The request is
 * then passed to uf_upd_sr_requests_6 with the flag "Y".
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
	//based on PowerBuilder class u_rs_nvo_req_process

    public partial class c__u_rs_nvo_req_process : PBNonVisualObject
	{

//------------------------------------------------------------------------------------------------------

		[PBFunction("uf_stats_req_esc", PBModifier.Public, PBFunctionType.Function)]
        public virtual void uf_stats_req_esc ( PBLong a_req_id) 
		{
/* Declarations from PowerBuilder source code */
PBLong ll_sqlcode=PBLong.DefaultValue;PBLong ll_request_id=PBLong.DefaultValue;PBLong ll_name_id=PBLong.DefaultValue;PBLong ll_address_id=PBLong.DefaultValue;PBLong ll_location_id=PBLong.DefaultValue;PBLong ll_search_address_id=PBLong.DefaultValue;PBLong ll_current_no=PBLong.DefaultValue;PBLong ll_call_no=PBLong.DefaultValue;PBLong ll_refer_no=PBLong.DefaultValue;PBLong ll_count_no=PBLong.DefaultValue;PBLong ll_open_no=PBLong.DefaultValue;PBLong ll_closed_no=PBLong.DefaultValue;PBLong ll_out_of_time_no=PBLong.DefaultValue;PBLong ll_escalated_no=PBLong.DefaultValue;PBLong ll_return=PBLong.DefaultValue;PBLong ll_street_id=PBLong.DefaultValue;
PBString ls_provider_no=PBString.DefaultValue;PBString ls_service_code=PBString.DefaultValue;PBString ls_request_code=PBString.DefaultValue;PBString ls_responsible_code=PBString.DefaultValue;PBString ls_action_code=PBString.DefaultValue;PBString ls_received_code=PBString.DefaultValue;PBString ls_received_by=PBString.DefaultValue;PBString ls_finalised_ind=PBString.DefaultValue;PBString ls_function_code=PBString.DefaultValue;PBString ls_offence_code=PBString.DefaultValue;PBString ls_centre_code=PBString.DefaultValue;PBString ls_count_only=PBString.DefaultValue;PBString ls_in_time_ind=PBString.DefaultValue;PBString ls_escalated=PBString.DefaultValue;PBString postcode=PBString.DefaultValue;PBString ls_division_code=PBString.DefaultValue;PBString ls_department_code=PBString.DefaultValue;PBString ls_request_flag=PBString.DefaultValue;PBString ls_name_type=PBString.DefaultValue;PBString ls_new_locality_code=PBString.DefaultValue;PBDateTime ldtm_request_date=PBDateTime.DefaultValue;
 
ll_request_id = a_req_id;
// This flag is only used by the final call to uf_upd_sr_requests_6.
ls_request_flag = new PBString("Y");
//
// Load call, referral, count, open, closed, etc. for each level breakdown

//get the necessary 'other' fields from the request row
IPBValue[] la_request = uf_select_into(
	new string[] { "select request_date,service_code,request_code,provider_no,address_id,   name_id,responsible_code,received_code,received_by,finalised_ind,   function_code,centre_code,location_id,count_only,in_time_ind,   escalated_ind,div_code,dep_code     from sr_requests    where request_id = ", " " },
	new IPBValue[] { ll_request_id },
	new IPBValue[] { ldtm_request_date, ls_service_code, ls_request_code, ls_provider_no, ll_address_id, ll_name_id, ls_responsible_code, ls_received_code, ls_received_by, ls_finalised_ind, ls_function_code, ls_centre_code, ll_location_id, ls_count_only, ls_in_time_ind, ls_escalated, ls_division_code, ls_department_code },
	new PBDataType[] { PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String });
// The select fills the output array in place, and each element is cast back by position. The order
// here must match both the column list and the type array above, which hold eighteen entries at
// indexes 0 to 17.
ldtm_request_date = (PBDateTime)(object)la_request[0];
ls_service_code = (PBString)(object)la_request[1];
ls_request_code = (PBString)(object)la_request[2];
ls_provider_no = (PBString)(object)la_request[3];
ll_address_id = (PBLong)(object)la_request[4];
ll_name_id = (PBLong)(object)la_request[5];
ls_responsible_code = (PBString)(object)la_request[6];
ls_received_code = (PBString)(object)la_request[7];
ls_received_by = (PBString)(object)la_request[8];
ls_finalised_ind = (PBString)(object)la_request[9];
ls_function_code = (PBString)(object)la_request[10];
ls_centre_code = (PBString)(object)la_request[11];
ll_location_id = (PBLong)(object)la_request[12];
ls_count_only = (PBString)(object)la_request[13];
ls_in_time_ind = (PBString)(object)la_request[14];
ls_escalated = (PBString)(object)la_request[15];
ls_division_code = (PBString)(object)la_request[16];
ls_department_code = (PBString)(object)la_request[17];

//#1
if ((bool)PBSystemFunctions.IsNull((PBAny)ls_function_code))
	{
	// A null function code is replaced by a single space so that a value can be bound in the
	// function_code equality that every summary read and update below uses.
	ls_function_code = new PBString(" ");
	}
// The increment added to the escalated count of each summary row; it is one on every call.
ll_return = (PBLong)new PBInt(1);

//#2   
//Update by elrilin [1], provider_no, escalated_ind and request_Code
ll_sqlcode = uf_select_sums(
	new string[] { "select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from sr_sum_provider    WHERE (provider_no = ", ")AND    (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")AND    (sum_date = ", ")" },
	new IPBValue[] { ls_provider_no, ls_service_code, ls_request_code, ls_function_code, ldtm_request_date },
	ref ll_call_no, ref ll_refer_no, ref ll_count_no, ref ll_open_no, ref ll_closed_no, ref ll_out_of_time_no, ref ll_escalated_no);

// The SQL fragments and the argument values alternate: six fragments wrap five values, so the
// predicate reads provider, service, request, function code and date. The update runs only when
// SQLCode is 0, so when no summary row is read, nothing is changed at this level.
if ((bool)(ll_sqlcode == (PBLong)new PBInt(0)))
	{
	// For example, a stored ESCALATED_NO of 4 is passed on as 5, and the other six counters are
	// passed back as read.
	ll_current_no = ll_escalated_no + ll_return;
	// The key values come first in the same order as the read, followed by the seven counters.
	uf_upd_sr_sum_provider(ls_provider_no, ls_service_code, ls_request_code, ls_function_code, ldtm_request_date, ll_call_no, ll_refer_no,ll_count_no, ll_open_no, ll_closed_no, ll_out_of_time_no, ll_current_no);
	}
//[2] end
//[3]
//Update by elrilin [3], service_code, escalated_ind and request_Code
ll_sqlcode = uf_select_sums(
	new string[] { "select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from sr_sum_service    WHERE (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")AND    (sum_date = ", ")" },
	new IPBValue[] { ls_service_code, ls_request_code, ls_function_code, ldtm_request_date },
	ref ll_call_no, ref ll_refer_no, ref ll_count_no, ref ll_open_no, ref ll_closed_no, ref ll_out_of_time_no, ref ll_escalated_no);

// The service level drops the provider from the key. The counter variables are reused from block
// to block, and each update uses what the read just before it returned.
if ((bool)(ll_sqlcode == (PBLong)new PBInt(0)))
	{
	ll_current_no = ll_escalated_no + ll_return;
	uf_upd_sr_sum_service(ls_service_code, ls_request_code, ls_function_code, ldtm_request_date, ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_of_time_no, ll_current_no);
	}
//[3] end
//[4]
//Update by elrilin [5], centre_code, escalated_ind and request_Code
ll_sqlcode = uf_select_sums(
	new string[] { "select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from sr_sum_centre    WHERE (centre_code = ", ")AND    (sum_date = ", ")AND    (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")" },
	new IPBValue[] { ls_centre_code, ldtm_request_date, ls_service_code, ls_request_code, ls_function_code },
	ref ll_call_no, ref ll_refer_no, ref ll_count_no, ref ll_open_no, ref ll_closed_no, ref ll_out_of_time_no, ref ll_escalated_no);

// The centre row is keyed by centre, date, service, request and function code, in the same order
// that the update call uses.
if ((bool)(ll_sqlcode == (PBLong)new PBInt(0)))
	{
	ll_current_no = ll_escalated_no + ll_return;
	uf_upd_sr_sum_centre(ls_centre_code, ldtm_request_date, ls_service_code, ls_request_code, ls_function_code, ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_of_time_no, ll_current_no);
	}
//[4] end
//[5]
//Update by elrilin [9], division, department, escalated_ind and request_Code
ll_sqlcode = uf_select_sums(
	new string[] { "select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from sr_sum_structure    WHERE (div_code = ", ")AND    (dep_code = ", ")AND    (sum_date = ", ")AND    (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")" },
	new IPBValue[] { ls_division_code, ls_department_code, ldtm_request_date, ls_service_code, ls_request_code, ls_function_code },
	ref ll_call_no, ref ll_refer_no, ref ll_count_no, ref ll_open_no, ref ll_closed_no, ref ll_out_of_time_no, ref ll_escalated_no);

// The division and department pair keys this row, together with the date, service, request and
// function code.
if ((bool)(ll_sqlcode == (PBLong)new PBInt(0)))
	{
	ll_current_no = ll_escalated_no + ll_return;
	uf_upd_sr_sum_structure(ls_division_code, ls_department_code, ldtm_request_date, ls_service_code, ls_request_code, ls_function_code, ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_of_time_no, ll_current_no);
	}
//[5] end
	
//[6]
if (!(bool)(PBSystemFunctions.IsNull((PBAny)ll_name_id) | ll_name_id == (PBLong)new PBInt(0)))
	{
		// The client breakdown runs only when name_id is neither null nor zero. The name type of
		// that name is read from sr_name.
		IPBValue[] la_name = uf_select_into(
			new string[] { "select name_type     from sr_name    where name_id = ", " " },
			new IPBValue[] { ll_name_id },
			new IPBValue[] { ls_name_type },
			new PBDataType[] { PBDataType.String });
		ls_name_type = (PBString)(object)la_name[0];
		// A null name type becomes an empty string so that the sr_sum_client key has a value to
		// compare.
		if ((bool)PBSystemFunctions.IsNull((PBAny)ls_name_type))
			{
			ls_name_type = new PBString("");
			}
	
//[6.2]
//Update by elrilin [10], name_type, escalated_ind and request_Code
	ll_sqlcode = uf_select_sums(
		new string[] { "select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from sr_sum_client    WHERE (name_type = ", ")AND    (sum_date = ", ")AND    (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")" },
		new IPBValue[] { ls_name_type, ldtm_request_date, ls_service_code, ls_request_code, ls_function_code },
		ref ll_call_no, ref ll_refer_no, ref ll_count_no, ref ll_open_no, ref ll_closed_no, ref ll_out_of_time_no, ref ll_escalated_no);

	// As in the blocks above, the client row is updated only when its read returns SQLCode 0.
	if ((bool)(ll_sqlcode == (PBLong)new PBInt(0)))
		{
		ll_current_no = ll_escalated_no + ll_return;
		uf_upd_sr_sum_client(ls_name_type, ldtm_request_date, ls_service_code, ls_request_code, ls_function_code, ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_of_time_no, ll_current_no);
		}
//[6.2] end
	}
//[6]
ls_new_locality_code.SetNull();
// The locality and postcode both start as null. If any lookup below is skipped, the locality guard
// after the lookups then skips the locality summary as well.
postcode.SetNull();

//get full location details
ll_search_address_id = (PBLong)new PBInt(0);
// A street id of zero means that no street was found.
ll_street_id = (PBLong)new PBInt(0);

// location_id takes precedence, and address_id is used only when location_id is null or 0. For
// example, location 0 with address 57 searches 57, and location 12 with address 57 searches 12. If
// both are null or 0, the search id stays 0.
if ((bool)(PBSystemFunctions.IsNull((PBAny)ll_location_id) | ll_location_id == (PBLong)new PBInt(0)))
	{
	if (!(bool)(PBSystemFunctions.IsNull((PBAny)ll_address_id) | ll_address_id == (PBLong)new PBInt(0)))
		{
		ll_search_address_id = ll_address_id;
		}
	}
else
	{
	ll_search_address_id = ll_location_id;
	}
// A zero search id means there is no address to resolve, so the whole chain from address to
// postcode is skipped.
if (!(bool)(ll_search_address_id == (PBLong)new PBInt(0)))
	{
	// The chain runs from address to street, street to locality, and locality to postcode. Each
	// step runs only when the step before it gave a value that is not null and not zero or empty.
	IPBValue[] la_street = uf_select_into(
		new string[] { "select street_id     from sr_address    where address_id = ", " " },
		new IPBValue[] { ll_search_address_id },
		new IPBValue[] { ll_street_id },
		new PBDataType[] { PBDataType.Long });
	ll_street_id = (PBLong)(object)la_street[0];
	if (!(bool)(PBSystemFunctions.IsNull((PBAny)ll_street_id) | ll_street_id == (PBLong)new PBInt(0)))
		{
	//[7.2]	
		IPBValue[] la_locality = uf_select_into(
			new string[] { "select locality_code     from sr_street_detail    where street_id = ", " " },
			new IPBValue[] { ll_street_id },
			new IPBValue[] { ls_new_locality_code },
			new PBDataType[] { PBDataType.String });
		// The street's locality code decides whether a postcode is looked up and whether the
		// locality summary is updated.
		ls_new_locality_code = (PBString)(object)la_locality[0];
			
		////[7.3]			
		if (!(bool)(PBSystemFunctions.IsNull((PBAny)ls_new_locality_code) | ls_new_locality_code == new PBString("")))
			{
			// The postcode is fetched only for a locality code that is not empty.
			IPBValue[] la_postcode = uf_select_into(
				new string[] { "select postcode     from sr_locality    where locality_code = ", " " },
				new IPBValue[] { ls_new_locality_code },
				new IPBValue[] { postcode },
				new PBDataType[] { PBDataType.String });
			postcode = (PBString)(object)la_postcode[0];
			}
//[7.3] end
		}
//[7.2] end
	}
//[7] end
if (!(bool)(PBSystemFunctions.IsNull((PBAny)ls_new_locality_code) | ls_new_locality_code == new PBString("")))
	{
	// The locality summary runs only when a locality code was found. The postcode is part of that
	// summary's key, so a null postcode is replaced by an empty string.
	if ((bool)PBSystemFunctions.IsNull((PBAny)postcode))
		{
		postcode = new PBString("");
		}
	//[7.4]	
//Update by elrilin [5], locality_code, escalated_ind and request_Code
	ll_sqlcode = uf_select_sums(
		new string[] { "select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from sr_sum_locality    WHERE (locality_code = ", ")AND    (sum_date = ", ")AND    (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")AND    (postcode = ", ")" },
		new IPBValue[] { ls_new_locality_code, ldtm_request_date, ls_service_code, ls_request_code, ls_function_code, postcode },
		ref ll_call_no, ref ll_refer_no, ref ll_count_no, ref ll_open_no, ref ll_closed_no, ref ll_out_of_time_no, ref ll_escalated_no);

	// The locality row is keyed by six values, ending with the postcode, and is updated only on
	// SQLCode 0.
	if ((bool)(ll_sqlcode == (PBLong)new PBInt(0)))
		{
		ll_current_no = ll_escalated_no + ll_return;
		uf_upd_sr_sum_locality(ls_new_locality_code, ldtm_request_date, ls_service_code, ls_request_code, ls_function_code, postcode, ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_of_time_no, ll_current_no);
		}
//[7.4] end
	}
// The officer who received the request is counted under officer type "I" with action "INPUT".
ls_offence_code = new PBString("I");
ls_action_code = new PBString("INPUT");
//[8]
//Update by elrilin [6], officer_code and escalated_ind and request_Code
ll_sqlcode = uf_select_sums(
	new string[] { "select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from sr_sum_officer    WHERE (officer_code = ", ")AND    (officer_type = ", ")AND    (sum_date = ", ")AND    (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")AND    (action_code = ", ")" },
	new IPBValue[] { ls_received_by, ls_offence_code, ldtm_request_date, ls_service_code, ls_request_code, ls_function_code, ls_action_code },
	ref ll_call_no, ref ll_refer_no, ref ll_count_no, ref ll_open_no, ref ll_closed_no, ref ll_out_of_time_no, ref ll_escalated_no);

// The received_by officer's row is updated with the escalated count raised by one when its read
// succeeds.
if ((bool)(ll_sqlcode == (PBLong)new PBInt(0)))
	{
	ll_current_no = ll_escalated_no + ll_return;
	uf_upd_sr_sum_officer(ls_received_by, ls_offence_code, ldtm_request_date, ls_service_code, ls_request_code, ls_function_code, ls_action_code, ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_of_time_no, ll_current_no);
	}
//[8] end
//[9]
ls_offence_code = new PBString("R");
// The responsible officer is counted in the same sr_sum_officer table under type "R" and action
// "RESPONSE". One request can therefore change two rows of that table, even when both codes name
// the same officer.
ls_action_code = new PBString("RESPONSE");
//[9.2]
//Update by elrilin [7], officer_code and escalated_ind and request_Code
ll_sqlcode = uf_select_sums(
	new string[] { "select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from sr_sum_officer    WHERE (officer_code = ", ")AND    (officer_type = ", ")AND    (sum_date = ", ")AND    (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")AND    (action_code = ", ")" },
	new IPBValue[] { ls_responsible_code, ls_offence_code, ldtm_request_date, ls_service_code, ls_request_code, ls_function_code, ls_action_code },
	ref ll_call_no, ref ll_refer_no, ref ll_count_no, ref ll_open_no, ref ll_closed_no, ref ll_out_of_time_no, ref ll_escalated_no);

// The response row is read and updated separately from the input row, so each row gets its own
// increment of one.
if ((bool)(ll_sqlcode == (PBLong)new PBInt(0)))
	{
	ll_current_no = ll_escalated_no + ll_return;
	uf_upd_sr_sum_officer(ls_responsible_code, ls_offence_code, ldtm_request_date, ls_service_code, ls_request_code, ls_function_code, ls_action_code, ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_of_time_no, ll_current_no);
	}
//[9.2] end
//[9] end
//[10]
uf_upd_sr_requests_6(ll_request_id, ls_request_flag);
//[10] end
		}

//------------------------------------------------------------------------------------------------------

		private IPBValue[] uf_select_into(string[] as_sql, IPBValue[] aa_args, IPBValue[] aa_into, PBDataType[] at_types)
		{
// The runtime handle of the current session is required by PBSQL.Select.
IntPtr ll_rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
// One output descriptor is created for each target value, so the length of aa_into sets how many
// columns the select is expected to fill.
DBOutputVarInfo[] lo_info = new DBOutputVarInfo[aa_into.Length];
for (int li_i = 0; li_i < lo_info.Length; li_i++)
	{
	lo_info[li_i] = new DBOutputVarInfo(false);
	}
// The inner statement holds the SQL fragments with its own copy of the bound values, and the outer
// statement adds the output descriptors.
DBStatement lo_statement = new DBStatement(new DBStatement(as_sql, (IPBValue[])aa_args.Clone()), lo_info);
// The results are written into aa_into according to at_types. Afterwards, sqlca holds the SQLCode
// that uf_select_sums reports.
PBSQL.Select(ll_rtthis, lo_statement, aa_args, aa_into, at_types, c__traveller.GetCurrentApplication().sqlca);
// The same array that was passed in is returned, so callers can pass a new array literal and cast
// its elements by position.
return aa_into;
		}

		/// <summary>
		/// Each ref parameter both seeds the output slot and receives the value that was read.
		/// </summary>
		private PBLong uf_select_sums(string[] as_sql, IPBValue[] aa_args, ref PBLong al_call_no, ref PBLong al_refer_no, ref PBLong al_count_no, ref PBLong al_open_no, ref PBLong al_closed_no, ref PBLong al_out_of_time_no, ref PBLong al_escalated_no)
		{
// The current counter values are placed in an array so that the select can overwrite them by
// position.
IPBValue[] la_into = new IPBValue[] { al_call_no, al_refer_no, al_count_no, al_open_no, al_closed_no, al_out_of_time_no, al_escalated_no };
// All seven columns are read as Long, so every caller's SQL must list CALL_NO through ESCALATED_NO
// in exactly this order.
uf_select_into(as_sql, aa_args, la_into, new PBDataType[] { PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long });
// The values are unpacked by position back into the ref parameters.
al_call_no = (PBLong)(object)la_into[0];
al_refer_no = (PBLong)(object)la_into[1];
al_count_no = (PBLong)(object)la_into[2];
al_open_no = (PBLong)(object)la_into[3];
al_closed_no = (PBLong)(object)la_into[4];
al_out_of_time_no = (PBLong)(object)la_into[5];
al_escalated_no = (PBLong)(object)la_into[6];
// The SQLCode of this select is returned and callers treat 0 as a successful read. It is read at
// once because sqlca is shared by every statement.
return c__traveller.GetCurrentApplication().sqlca.SQLCode;
		}
	}
