/*
 * Subtracts one request's counts from the daily statistics tables keyed by provider, by service,
 * by centre, by division and department, by client name type, by locality and by officer. The
 * request row is read from sr_requests, and its flags become seven deltas of 0 or -1. The same
 * cycle then runs once per summary table: select the counters, insert a zeroed row when none
 * exists, add the deltas, and write the totals back. After each select, the SQLCode of the
 * application's sqlca picks the path. The client and locality summaries first need chained
 * lookups, and they are skipped when those lookups give no key.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
using System;

public partial class c__u_rs_nvo_req_process : PBNonVisualObject
{
	/// <summary>
	/// Removes one withdrawn request from every daily summary table. Each table is read, its row is
	/// created at zero if missing, and the request's deltas are added and written back. A table
	/// whose read fails is left as stored. Running this twice for the same request subtracts it
	/// twice, because nothing here checks whether it was already removed.
	/// </summary>
	[PBFunction("uf_stats_req_rem", PBModifier.Public, PBFunctionType.Event)]
	public virtual void uf_stats_req_rem(PBLong a_req_id)
	{
		// The array is rebuilt before every query. Its slots follow the order of the selected
		// columns, and the Select call fills them with the fetched values.
		IPBValue[] @params;
		string[] sql;
		// Holds the SQLCode of the most recent summary select. Each block reads it before its
		// uf_ins_ call, so that a code from the insert cannot change whether the update runs.
		PBLong ll_sqlcode = PBLong.DefaultValue;
		PBLong ll_request_id = PBLong.DefaultValue;
		// Name and address identifiers from the request. A null or 0 value in either one turns off
		// the client lookup or the locality lookup that depends on it.
		PBLong ll_name_id = PBLong.DefaultValue;
		PBLong ll_address_id = PBLong.DefaultValue;
		PBLong ll_location_id = PBLong.DefaultValue;
		PBLong ll_call_no = PBLong.DefaultValue;
		// Scratch totals shared by every block. Each block overwrites all seven before passing
		// them to its uf_upd_ call, so no value carries over between tables.
		PBLong ll_refer_no = PBLong.DefaultValue;
		PBLong ll_count_no = PBLong.DefaultValue;
		PBLong ll_open_no = PBLong.DefaultValue;
		PBLong ll_closed_no = PBLong.DefaultValue;
		PBLong ll_escalated_no = PBLong.DefaultValue;
		PBLong ll_out_time_no = PBLong.DefaultValue;
		// Per-request deltas, each either 0 or -1. They are set once from the request flags and
		// added unchanged to every summary row.
		PBLong ll_r_call_no = PBLong.DefaultValue;
		PBLong ll_r_refer_no = PBLong.DefaultValue;
		PBLong ll_r_count_no = PBLong.DefaultValue;
		PBLong ll_r_open_no = PBLong.DefaultValue;
		PBLong ll_r_closed_no = PBLong.DefaultValue;
		PBLong ll_r_out_time_no = PBLong.DefaultValue;
		PBLong ll_r_escalated_no = PBLong.DefaultValue;
		PBLong ll_provider_call_no = PBLong.DefaultValue;
		PBLong ll_provider_refer_no = PBLong.DefaultValue;
		PBLong ll_provider_count_no = PBLong.DefaultValue;
		PBLong ll_provider_open_no = PBLong.DefaultValue;
		PBLong ll_provider_closed_no = PBLong.DefaultValue;
		PBLong ll_provider_out_time_no = PBLong.DefaultValue;
		PBLong ll_provider_escalated_no = PBLong.DefaultValue;
		PBLong ll_service_call_no = PBLong.DefaultValue;
		PBLong ll_service_refer_no = PBLong.DefaultValue;
		PBLong ll_service_count_no = PBLong.DefaultValue;
		PBLong ll_service_open_no = PBLong.DefaultValue;
		PBLong ll_service_closed_no = PBLong.DefaultValue;
		PBLong ll_service_out_time_no = PBLong.DefaultValue;
		PBLong ll_service_escalated_no = PBLong.DefaultValue;
		PBLong ll_centre_call_no = PBLong.DefaultValue;
		PBLong ll_centre_refer_no = PBLong.DefaultValue;
		PBLong ll_centre_count_no = PBLong.DefaultValue;
		PBLong ll_centre_open_no = PBLong.DefaultValue;
		PBLong ll_centre_closed_no = PBLong.DefaultValue;
		PBLong ll_centre_out_time_no = PBLong.DefaultValue;
		PBLong ll_centre_escalated_no = PBLong.DefaultValue;
		PBLong ll_structure_call_no = PBLong.DefaultValue;
		PBLong ll_structure_refer_no = PBLong.DefaultValue;
		PBLong ll_structure_count_no = PBLong.DefaultValue;
		PBLong ll_structure_open_no = PBLong.DefaultValue;
		PBLong ll_structure_closed_no = PBLong.DefaultValue;
		PBLong ll_structure_out_time_no = PBLong.DefaultValue;
		PBLong ll_structure_escalated_no = PBLong.DefaultValue;
		PBLong ll_client_call_no = PBLong.DefaultValue;
		PBLong ll_client_refer_no = PBLong.DefaultValue;
		PBLong ll_client_count_no = PBLong.DefaultValue;
		PBLong ll_client_open_no = PBLong.DefaultValue;
		PBLong ll_client_closed_no = PBLong.DefaultValue;
		PBLong ll_client_out_time_no = PBLong.DefaultValue;
		PBLong ll_client_escalated_no = PBLong.DefaultValue;
		// Holds the key used to look up sr_address. It is set from location_id, or from address_id
		// as a fallback, and stays 0 when neither is usable.
		PBLong ll_street_id = PBLong.DefaultValue;
		PBLong ll_loc_call_no = PBLong.DefaultValue;
		PBLong ll_loc_refer_no = PBLong.DefaultValue;
		PBLong ll_loc_count_no = PBLong.DefaultValue;
		PBLong ll_loc_open_no = PBLong.DefaultValue;
		PBLong ll_loc_closed_no = PBLong.DefaultValue;
		PBLong ll_loc_out_time_no = PBLong.DefaultValue;
		PBLong ll_loc_escalated_no = PBLong.DefaultValue;
		PBLong ll_officer_call_no = PBLong.DefaultValue;
		PBLong ll_officer_refer_no = PBLong.DefaultValue;
		PBLong ll_officer_count_no = PBLong.DefaultValue;
		PBLong ll_officer_open_no = PBLong.DefaultValue;
		PBLong ll_officer_closed_no = PBLong.DefaultValue;
		PBLong ll_officer_out_time_no = PBLong.DefaultValue;
		PBLong ll_officer_escalated_no = PBLong.DefaultValue;
		PBString ls_service_code = PBString.DefaultValue;
		PBString ls_request_code = PBString.DefaultValue;
		PBString ls_finalised = PBString.DefaultValue;
		PBString ls_provider_no = PBString.DefaultValue;
		PBString ls_count_only = PBString.DefaultValue;
		PBString ls_in_time = PBString.DefaultValue;
		PBString ls_escalated = PBString.DefaultValue;
		PBString ls_responsible_code = PBString.DefaultValue;
		PBString ls_received_code = PBString.DefaultValue;
		PBString ls_received_by = PBString.DefaultValue;
		PBString ls_div_code = PBString.DefaultValue;
		PBString ls_dep_code = PBString.DefaultValue;
		PBString ls_function_code = PBString.DefaultValue;
		PBString ls_centre_code = PBString.DefaultValue;
		// Officer type and action code pair for the officer summary. The code sets them to
		// "I"/"INPUT" for the receiving officer and then to "R"/"RESPONSE" for the responsible
		// officer.
		PBString ls_officer_type = PBString.DefaultValue;
		PBString ls_name_type = PBString.DefaultValue;
		PBString ls_locality_code = PBString.DefaultValue;
		PBString ls_postcode = PBString.DefaultValue;
		PBString ls_sr_sum_officer = PBString.DefaultValue;
		PBDateTime ld_request_date = PBDateTime.DefaultValue;
		// The request id is the only input to the first select. Every other key used below comes
		// from the row it returns.
		ll_request_id = a_req_id;
		// There are 18 output slots, matching the 18 columns of the select and the 18 entries of
		// the PBDataType array. Adding a column means changing all three in the same order.
		@params = new IPBValue[18];
		@params[0] = ld_request_date;
		@params[1] = ls_service_code;
		@params[2] = ls_request_code;
		@params[3] = ls_provider_no;
		@params[4] = ll_address_id;
		@params[5] = ll_name_id;
		@params[6] = ls_responsible_code;
		@params[7] = ls_received_code;
		@params[8] = ls_received_by;
		@params[9] = ls_finalised;
		@params[10] = ls_function_code;
		@params[11] = ls_centre_code;
		@params[12] = ll_location_id;
		@params[13] = ls_count_only;
		@params[14] = ls_in_time;
		@params[15] = ls_escalated;
		@params[16] = ls_div_code;
		@params[17] = ls_dep_code;
		// The statement is built from text fragments with input values placed between them. Here
		// the request id goes between the two pieces, and the later queries follow the same rule
		// of one more fragment than inputs.
		sql = new string[] {"select request_date,service_code,request_code,provider_no,address_id, " + "  name_id,responsible_code,received_code,received_by,finalised_ind,  " + " function_code,centre_code,location_id,count_only,in_time_ind,  " + " escalated_ind,div_code,dep_code     from sr_requests    where request_id = ", " "};
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(sql, new IPBValue[] {ll_request_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ll_request_id}, @params, new PBDataType[] {PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		// The fetched values are copied back out of the array by position. A slot that is cast to
		// the wrong PB type would fail at this point.
		ld_request_date = (PBDateTime)@params[0];
		ls_service_code = (PBString)@params[1];
		ls_request_code = (PBString)@params[2];
		ls_provider_no = (PBString)@params[3];
		ll_address_id = (PBLong)@params[4];
		ll_name_id = (PBLong)@params[5];
		ls_responsible_code = (PBString)@params[6];
		ls_received_code = (PBString)@params[7];
		ls_received_by = (PBString)@params[8];
		ls_finalised = (PBString)@params[9];
		ls_function_code = (PBString)@params[10];
		ls_centre_code = (PBString)@params[11];
		ll_location_id = (PBLong)@params[12];
		ls_count_only = (PBString)@params[13];
		ls_in_time = (PBString)@params[14];
		ls_escalated = (PBString)@params[15];
		ls_div_code = (PBString)@params[16];
		ls_dep_code = (PBString)@params[17];
		// A null function code is replaced with a single space. Every summary key includes
		// function_code, and a null would never match with "=". The space is also the value that
		// the uf_ins_ calls store.
		if ((bool)PBSystemFunctions.IsNull((PBAny)ls_function_code))
		{
			ls_function_code = " ";
		}
		// The call counter always drops by one. Each request counts as one call whatever its other
		// flags are.
		ll_r_call_no = (PBLong)new PBInt(-1);
		// A request counts as either open or closed, never both. Exactly one of the two deltas is
		// -1. For example, finalised "Y" gives closed -1 and open 0.
		if ((bool)(ls_finalised == "Y"))
		{
			ll_r_closed_no = (PBLong)new PBInt(-1);
			ll_r_open_no = (PBLong)new PBInt(0);
		}
		else
		{
			ll_r_open_no = (PBLong)new PBInt(-1);
			ll_r_closed_no = (PBLong)new PBInt(0);
		}
		// The out-of-time counter drops only when the in-time flag is not "Y". For example,
		// in_time "N" gives -1 and in_time "Y" gives 0.
		if ((bool)(ls_in_time == "Y"))
		{
			ll_r_out_time_no = (PBLong)new PBInt(0);
		}
		else
		{
			ll_r_out_time_no = (PBLong)new PBInt(-1);
		}
		// Only a request flagged escalated "Y" reduces the escalated counter.
		if ((bool)(ls_escalated == "Y"))
		{
			ll_r_escalated_no = (PBLong)new PBInt(-1);
		}
		else
		{
			ll_r_escalated_no = (PBLong)new PBInt(0);
		}
		// Count-only requests reduce count_no, and all others reduce refer_no. For example,
		// count_only "N" with finalised "Y", in_time "N" and escalated "N" gives call -1, refer
		// -1, count 0, open 0, closed -1, out_time -1, escalated 0.
		if ((bool)(ls_count_only == "Y"))
		{
			ll_r_count_no = (PBLong)new PBInt(-1);
			ll_r_refer_no = (PBLong)new PBInt(0);
		}
		else
		{
			ll_r_count_no = (PBLong)new PBInt(0);
			ll_r_refer_no = (PBLong)new PBInt(-1);
		}
		// Provider summary. The initial slot values are only placeholders, because the select
		// writes the stored counters over them.
		@params = new IPBValue[7];
		@params[0] = ll_provider_call_no;
		@params[1] = ll_provider_refer_no;
		@params[2] = ll_provider_count_no;
		@params[3] = ll_provider_open_no;
		@params[4] = ll_provider_closed_no;
		@params[5] = ll_provider_out_time_no;
		@params[6] = ll_provider_escalated_no;
		// The provider row is keyed by provider, service, request and function code plus the
		// request date as sum_date. The same five values, in the same order, are passed to the
		// insert and the update below.
		sql = new string[] {"select call_no,refer_no,count_no,open_no,closed_no,out_time_no,escalated_no     from sr_sum_provider    WHERE (provider_no = ", ")AND    (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")AND    (sum_date = ", ")"};
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(sql, new IPBValue[] {ls_provider_no, ls_service_code, ls_request_code, ls_function_code, ld_request_date}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ls_provider_no, ls_service_code, ls_request_code, ls_function_code, ld_request_date}, @params, new PBDataType[] {PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
		ll_provider_call_no = (PBLong)@params[0];
		ll_provider_refer_no = (PBLong)@params[1];
		ll_provider_count_no = (PBLong)@params[2];
		ll_provider_open_no = (PBLong)@params[3];
		ll_provider_closed_no = (PBLong)@params[4];
		ll_provider_out_time_no = (PBLong)@params[5];
		ll_provider_escalated_no = (PBLong)@params[6];
		// Not found (100) means "row missing": a zeroed row is inserted and the counters restart
		// at 0. A database error (-1) inserts nothing and skips the update, so the stored totals
		// are not overwritten.
		ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		// When no row exists, the insert creates it with zeroed counters, and the local copies are
		// reset to 0 to match. The update then stores the bare deltas, so a new row can end with
		// call_no of -1.
		if ((bool)(ll_sqlcode == (PBLong)new PBInt(100)))
		{
			uf_ins_sr_sum_provider(ls_provider_no, ls_service_code, ls_request_code, ls_function_code, ld_request_date);
			ll_provider_call_no = (PBLong)new PBInt(0);
			ll_provider_refer_no = (PBLong)new PBInt(0);
			ll_provider_count_no = (PBLong)new PBInt(0);
			ll_provider_open_no = (PBLong)new PBInt(0);
			ll_provider_closed_no = (PBLong)new PBInt(0);
			ll_provider_out_time_no = (PBLong)new PBInt(0);
			ll_provider_escalated_no = (PBLong)new PBInt(0);
		}
		// Each stored counter is added to its delta. For example, a row with call_no 5 and
		// closed_no 3 on a finalised request becomes 4 and 2.
		ll_call_no = ll_provider_call_no + ll_r_call_no;
		ll_refer_no = ll_provider_refer_no + ll_r_refer_no;
		ll_count_no = ll_provider_count_no + ll_r_count_no;
		ll_open_no = ll_provider_open_no + ll_r_open_no;
		ll_closed_no = ll_provider_closed_no + ll_r_closed_no;
		ll_out_time_no = ll_provider_out_time_no + ll_r_out_time_no;
		ll_escalated_no = ll_provider_escalated_no + ll_r_escalated_no;
		// Only a code of -1 skips the update. A found row (0) and a freshly inserted row (100) are
		// both written.
		if ((bool)(ll_sqlcode != (PBLong)new PBInt(-1)))
			uf_upd_sr_sum_provider(ls_provider_no, ls_service_code, ls_request_code, ls_function_code, ld_request_date, ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_time_no, ll_escalated_no);
		// Service summary. It runs the same read, insert, add and update cycle, keyed without the
		// provider number.
		@params = new IPBValue[7];
		@params[0] = ll_service_call_no;
		@params[1] = ll_service_refer_no;
		@params[2] = ll_service_count_no;
		@params[3] = ll_service_open_no;
		@params[4] = ll_service_closed_no;
		@params[5] = ll_service_out_time_no;
		@params[6] = ll_service_escalated_no;
		// Key order here is service, request, function code and date. The uf_ins_ and uf_upd_
		// calls take the arguments in this same order.
		sql = new string[] {"select call_no,refer_no,count_no,open_no,closed_no,out_time_no,escalated_no     from sr_sum_service    WHERE (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")AND    (sum_date = ", ")"};
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(sql, new IPBValue[] {ls_service_code, ls_request_code, ls_function_code, ld_request_date}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ls_service_code, ls_request_code, ls_function_code, ld_request_date}, @params, new PBDataType[] {PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
		ll_service_call_no = (PBLong)@params[0];
		ll_service_refer_no = (PBLong)@params[1];
		ll_service_count_no = (PBLong)@params[2];
		ll_service_open_no = (PBLong)@params[3];
		ll_service_closed_no = (PBLong)@params[4];
		ll_service_out_time_no = (PBLong)@params[5];
		ll_service_escalated_no = (PBLong)@params[6];
		// The code is read right after this select and before uf_ins_sr_sum_service runs, so the
		// insert's own result cannot affect the update check.
		ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		if ((bool)(ll_sqlcode == (PBLong)new PBInt(100)))
		{
			uf_ins_sr_sum_service(ls_service_code, ls_request_code, ls_function_code, ld_request_date);
			ll_service_call_no = (PBLong)new PBInt(0);
			ll_service_refer_no = (PBLong)new PBInt(0);
			ll_service_count_no = (PBLong)new PBInt(0);
			ll_service_open_no = (PBLong)new PBInt(0);
			ll_service_closed_no = (PBLong)new PBInt(0);
			ll_service_out_time_no = (PBLong)new PBInt(0);
			ll_service_escalated_no = (PBLong)new PBInt(0);
		}
		// The deltas are added to the service row's counters in the same way as for the provider
		// row.
		ll_call_no = ll_service_call_no + ll_r_call_no;
		ll_refer_no = ll_service_refer_no + ll_r_refer_no;
		ll_count_no = ll_service_count_no + ll_r_count_no;
		ll_open_no = ll_service_open_no + ll_r_open_no;
		ll_closed_no = ll_service_closed_no + ll_r_closed_no;
		ll_out_time_no = ll_service_out_time_no + ll_r_out_time_no;
		ll_escalated_no = ll_service_escalated_no + ll_r_escalated_no;
		if ((bool)(ll_sqlcode != (PBLong)new PBInt(-1)))
			uf_upd_sr_sum_service(ls_service_code, ls_request_code, ls_function_code, ld_request_date, ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_time_no, ll_escalated_no);
		// Centre summary, keyed by centre code, date, service, request and function code.
		@params = new IPBValue[7];
		@params[0] = ll_centre_call_no;
		@params[1] = ll_centre_refer_no;
		@params[2] = ll_centre_count_no;
		@params[3] = ll_centre_open_no;
		@params[4] = ll_centre_closed_no;
		@params[5] = ll_centre_out_time_no;
		@params[6] = ll_centre_escalated_no;
		// This key puts sum_date second, and the insert and update calls pass the date in that
		// second position as well.
		sql = new string[] {"select call_no,refer_no,count_no,open_no,closed_no,out_time_no,escalated_no     from sr_sum_centre    WHERE (centre_code = ", ")AND    (sum_date = ", ")AND    (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")"};
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(sql, new IPBValue[] {ls_centre_code, ld_request_date, ls_service_code, ls_request_code, ls_function_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ls_centre_code, ld_request_date, ls_service_code, ls_request_code, ls_function_code}, @params, new PBDataType[] {PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
		ll_centre_call_no = (PBLong)@params[0];
		ll_centre_refer_no = (PBLong)@params[1];
		ll_centre_count_no = (PBLong)@params[2];
		ll_centre_open_no = (PBLong)@params[3];
		ll_centre_closed_no = (PBLong)@params[4];
		ll_centre_out_time_no = (PBLong)@params[5];
		ll_centre_escalated_no = (PBLong)@params[6];
		// The captured code drives both the insert on 100 and the skip on -1 for the centre row.
		ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		if ((bool)(ll_sqlcode == (PBLong)new PBInt(100)))
		{
			uf_ins_sr_sum_centre(ls_centre_code, ld_request_date, ls_service_code, ls_request_code, ls_function_code);
			ll_centre_call_no = (PBLong)new PBInt(0);
			ll_centre_refer_no = (PBLong)new PBInt(0);
			ll_centre_count_no = (PBLong)new PBInt(0);
			ll_centre_open_no = (PBLong)new PBInt(0);
			ll_centre_closed_no = (PBLong)new PBInt(0);
			ll_centre_out_time_no = (PBLong)new PBInt(0);
			ll_centre_escalated_no = (PBLong)new PBInt(0);
		}
		// Centre totals are the stored values, or 0 after an insert, plus the shared deltas.
		ll_call_no = ll_centre_call_no + ll_r_call_no;
		ll_refer_no = ll_centre_refer_no + ll_r_refer_no;
		ll_count_no = ll_centre_count_no + ll_r_count_no;
		ll_open_no = ll_centre_open_no + ll_r_open_no;
		ll_closed_no = ll_centre_closed_no + ll_r_closed_no;
		ll_out_time_no = ll_centre_out_time_no + ll_r_out_time_no;
		ll_escalated_no = ll_centre_escalated_no + ll_r_escalated_no;
		if ((bool)(ll_sqlcode != (PBLong)new PBInt(-1)))
			uf_upd_sr_sum_centre(ls_centre_code, ld_request_date, ls_service_code, ls_request_code, ls_function_code, ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_time_no, ll_escalated_no);
		// The division and department summary is updated only when both codes are present. A null
		// key would make the "=" lookup miss, so a new row would be inserted each time.
		if (!(bool)(PBSystemFunctions.IsNull((PBAny)ls_div_code) | PBSystemFunctions.IsNull((PBAny)ls_dep_code)))
		{
			// Division and department summary. It is keyed by both codes, then date, service,
			// request and function code.
			@params = new IPBValue[7];
			@params[0] = ll_structure_call_no;
			@params[1] = ll_structure_refer_no;
			@params[2] = ll_structure_count_no;
			@params[3] = ll_structure_open_no;
			@params[4] = ll_structure_closed_no;
			@params[5] = ll_structure_out_time_no;
			@params[6] = ll_structure_escalated_no;
			// The key has six parts. Every one of them must equal the stored key for the existing
			// row to be found, or a second row is inserted.
			sql = new string[] {"select call_no,refer_no,count_no,open_no,closed_no,out_time_no,escalated_no     from sr_sum_structure    WHERE (div_code = ", ")AND    (dep_code = ", ")AND    (sum_date = ", ")AND    (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")"};
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(sql, new IPBValue[] {ls_div_code, ls_dep_code, ld_request_date, ls_service_code, ls_request_code, ls_function_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ls_div_code, ls_dep_code, ld_request_date, ls_service_code, ls_request_code, ls_function_code}, @params, new PBDataType[] {PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
			ll_structure_call_no = (PBLong)@params[0];
			ll_structure_refer_no = (PBLong)@params[1];
			ll_structure_count_no = (PBLong)@params[2];
			ll_structure_open_no = (PBLong)@params[3];
			ll_structure_closed_no = (PBLong)@params[4];
			ll_structure_out_time_no = (PBLong)@params[5];
			ll_structure_escalated_no = (PBLong)@params[6];
			// The code is read for this table alone. The value left from the centre block is
			// replaced before any decision is made.
			ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if ((bool)(ll_sqlcode == (PBLong)new PBInt(100)))
			{
				uf_ins_sr_sum_structure(ls_div_code, ls_dep_code, ld_request_date, ls_service_code, ls_request_code, ls_function_code);
				ll_structure_call_no = (PBLong)new PBInt(0);
				ll_structure_refer_no = (PBLong)new PBInt(0);
				ll_structure_count_no = (PBLong)new PBInt(0);
				ll_structure_open_no = (PBLong)new PBInt(0);
				ll_structure_closed_no = (PBLong)new PBInt(0);
				ll_structure_out_time_no = (PBLong)new PBInt(0);
				ll_structure_escalated_no = (PBLong)new PBInt(0);
			}
			// Structure totals are worked out the same way as the other tables, then written back
			// unless the select returned -1.
			ll_call_no = ll_structure_call_no + ll_r_call_no;
			ll_refer_no = ll_structure_refer_no + ll_r_refer_no;
			ll_count_no = ll_structure_count_no + ll_r_count_no;
			ll_open_no = ll_structure_open_no + ll_r_open_no;
			ll_closed_no = ll_structure_closed_no + ll_r_closed_no;
			ll_out_time_no = ll_structure_out_time_no + ll_r_out_time_no;
			ll_escalated_no = ll_structure_escalated_no + ll_r_escalated_no;
			if ((bool)(ll_sqlcode != (PBLong)new PBInt(-1)))
				uf_upd_sr_sum_structure(ls_div_code, ls_dep_code, ld_request_date, ls_service_code, ls_request_code, ls_function_code, ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_time_no, ll_escalated_no);
		}
		// The client summary needs a name type. A null or zero name_id skips the name lookup and
		// the whole client block.
		if (!(bool)((PBSystemFunctions.IsNull((PBAny)ll_name_id) | ll_name_id == (PBLong)new PBInt(0))))
		{
			// The name type is read from sr_name. Its SQLCode is not kept, and only the fetched
			// value is tested.
			@params = new IPBValue[] {ls_name_type};
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select name_type     from sr_name    where name_id = ", " "}, new IPBValue[] {ll_name_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {ll_name_id}, @params, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			ls_name_type = (PBString)@params[0];
			// A null name type becomes an empty string, so the client row is found or inserted
			// under "" rather than under a null key.
			if ((bool)PBSystemFunctions.IsNull((PBAny)ls_name_type))
			{
				ls_name_type = (PBString)"";
			}
			// Client summary, keyed by name type, date, service, request and function code.
			@params = new IPBValue[7];
			@params[0] = ll_client_call_no;
			@params[1] = ll_client_refer_no;
			@params[2] = ll_client_count_no;
			@params[3] = ll_client_open_no;
			@params[4] = ll_client_closed_no;
			@params[5] = ll_client_out_time_no;
			@params[6] = ll_client_escalated_no;
			// Because a missing name type became "", every request whose name has no type shares
			// one client row per day and code set.
			sql = new string[] {"select call_no,refer_no,count_no,open_no,closed_no,out_time_no,escalated_no     from sr_sum_client    WHERE (name_type = ", ")AND    (sum_date = ", ")AND    (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")"};
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(sql, new IPBValue[] {ls_name_type, ld_request_date, ls_service_code, ls_request_code, ls_function_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ls_name_type, ld_request_date, ls_service_code, ls_request_code, ls_function_code}, @params, new PBDataType[] {PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
			ll_client_call_no = (PBLong)@params[0];
			ll_client_refer_no = (PBLong)@params[1];
			ll_client_count_no = (PBLong)@params[2];
			ll_client_open_no = (PBLong)@params[3];
			ll_client_closed_no = (PBLong)@params[4];
			ll_client_out_time_no = (PBLong)@params[5];
			ll_client_escalated_no = (PBLong)@params[6];
			// The code is taken from the client summary select, not from the name lookup before
			// it.
			ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if ((bool)(ll_sqlcode == (PBLong)new PBInt(100)))
			{
				uf_ins_sr_sum_client(ls_name_type, ld_request_date, ls_service_code, ls_request_code, ls_function_code);
				ll_client_call_no = (PBLong)new PBInt(0);
				ll_client_refer_no = (PBLong)new PBInt(0);
				ll_client_count_no = (PBLong)new PBInt(0);
				ll_client_open_no = (PBLong)new PBInt(0);
				ll_client_closed_no = (PBLong)new PBInt(0);
				ll_client_out_time_no = (PBLong)new PBInt(0);
				ll_client_escalated_no = (PBLong)new PBInt(0);
			}
			// Client totals are the stored counters, or zeros after an insert, plus the shared
			// deltas.
			ll_call_no = ll_client_call_no + ll_r_call_no;
			ll_refer_no = ll_client_refer_no + ll_r_refer_no;
			ll_count_no = ll_client_count_no + ll_r_count_no;
			ll_open_no = ll_client_open_no + ll_r_open_no;
			ll_closed_no = ll_client_closed_no + ll_r_closed_no;
			ll_out_time_no = ll_client_out_time_no + ll_r_out_time_no;
			ll_escalated_no = ll_client_escalated_no + ll_r_escalated_no;
			if ((bool)(ll_sqlcode != (PBLong)new PBInt(-1)))
				uf_upd_sr_sum_client(ls_name_type, ld_request_date, ls_service_code, ls_request_code, ls_function_code, ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_time_no, ll_escalated_no);
		}
		// The locality key and postcode start as null and the street key as 0. The test before the
		// locality summary then fails unless the lookup chain below sets them.
		ls_locality_code.SetNull();
		ls_postcode.SetNull();
		ll_street_id = (PBLong)new PBInt(0);
		// ll_loc_call_no first holds the street id fetched from sr_address. The locality summary
		// select later overwrites it with the stored call_no.
		ll_loc_call_no = (PBLong)new PBInt(0);
		// location_id is preferred. address_id is used only when location_id is null or 0, and
		// when both are unusable ll_street_id stays 0 and no lookup runs.
		if ((bool)(PBSystemFunctions.IsNull((PBAny)ll_location_id) | ll_location_id == (PBLong)new PBInt(0)))
		{
			if (!(bool)(PBSystemFunctions.IsNull((PBAny)ll_address_id) | ll_address_id == (PBLong)new PBInt(0)))
			{
				ll_street_id = ll_address_id;
			}
		}
		else
		{
			// A usable location_id wins even if address_id is also set.
			ll_street_id = ll_location_id;
		}
		// Both the location and the address value are looked up in sr_address through its
		// address_id column.
		if ((bool)(ll_street_id != (PBLong)new PBInt(0)))
		{
			@params = new IPBValue[] {ll_loc_call_no};
			// This fetches sr_address.street_id into ll_loc_call_no. A null or 0 result ends the
			// chain here.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select street_id     from sr_address    where address_id = ", " "}, new IPBValue[] {ll_street_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {ll_street_id}, @params, new PBDataType[] {PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
			ll_loc_call_no = (PBLong)@params[0];
			// Only a real street id leads on to the street detail lookup.
			if (!(bool)(PBSystemFunctions.IsNull((PBAny)ll_loc_call_no) | ll_loc_call_no == (PBLong)new PBInt(0)))
			{
				@params = new IPBValue[] {ls_locality_code};
				// The street's locality code is read from sr_street_detail. A null or empty result
				// leaves the postcode null and stops the chain.
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select locality_code     from sr_street_detail    where street_id = ", " "}, new IPBValue[] {ll_loc_call_no}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {ll_loc_call_no}, @params, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				ls_locality_code = (PBString)@params[0];
				// The postcode is looked up only for a non-empty locality code.
				if (!(bool)(PBSystemFunctions.IsNull((PBAny)ls_locality_code) | ls_locality_code == (PBString)""))
				{
					@params = new IPBValue[] {ls_postcode};
					// The postcode can still come back null here. That case is turned into ""
					// before the summary lookup.
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select postcode     from sr_locality    where locality_code = ", " "}, new IPBValue[] {ls_locality_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {ls_locality_code}, @params, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
					ls_postcode = (PBString)@params[0];
				}
			}
		}
		// The locality summary runs only when the chain produced a non-empty locality code. Any
		// break earlier in the chain leaves the code null from the reset above.
		if (!(bool)(PBSystemFunctions.IsNull((PBAny)ls_locality_code) | ls_locality_code == (PBString)""))
		{
			// A null postcode is replaced with "" because postcode is part of the locality key and
			// is matched with "=".
			if ((bool)PBSystemFunctions.IsNull((PBAny)ls_postcode))
			{
				ls_postcode = (PBString)"";
			}
			// Locality summary. The initial ll_loc_call_no still holds the street id, but the
			// select overwrites every slot.
			@params = new IPBValue[7];
			@params[0] = ll_loc_call_no;
			@params[1] = ll_loc_refer_no;
			@params[2] = ll_loc_count_no;
			@params[3] = ll_loc_open_no;
			@params[4] = ll_loc_closed_no;
			@params[5] = ll_loc_out_time_no;
			@params[6] = ll_loc_escalated_no;
			// The key has six parts, ending with postcode. Two postcodes in the same locality
			// therefore keep separate rows.
			sql = new string[] {"select call_no,refer_no,count_no,open_no,closed_no,out_time_no,escalated_no     from sr_sum_locality    WHERE (locality_code = ", ")AND    (sum_date = ", ")AND    (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")AND    (postcode = ", ")"};
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(sql, new IPBValue[] {ls_locality_code, ld_request_date, ls_service_code, ls_request_code, ls_function_code, ls_postcode}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ls_locality_code, ld_request_date, ls_service_code, ls_request_code, ls_function_code, ls_postcode}, @params, new PBDataType[] {PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
			ll_loc_call_no = (PBLong)@params[0];
			ll_loc_refer_no = (PBLong)@params[1];
			ll_loc_count_no = (PBLong)@params[2];
			ll_loc_open_no = (PBLong)@params[3];
			ll_loc_closed_no = (PBLong)@params[4];
			ll_loc_out_time_no = (PBLong)@params[5];
			ll_loc_escalated_no = (PBLong)@params[6];
			// The code is captured from the locality summary select itself, not from any lookup in
			// the chain.
			ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if ((bool)(ll_sqlcode == (PBLong)new PBInt(100)))
			{
				uf_ins_sr_sum_locality(ls_locality_code, ld_request_date, ls_service_code, ls_request_code, ls_function_code, ls_postcode);
				ll_loc_call_no = (PBLong)new PBInt(0);
				ll_loc_refer_no = (PBLong)new PBInt(0);
				ll_loc_count_no = (PBLong)new PBInt(0);
				ll_loc_open_no = (PBLong)new PBInt(0);
				ll_loc_closed_no = (PBLong)new PBInt(0);
				ll_loc_out_time_no = (PBLong)new PBInt(0);
				ll_loc_escalated_no = (PBLong)new PBInt(0);
			}
			// Locality totals are the stored counters plus the deltas. This block ends the
			// conditional summaries, and both officer passes below always run.
			ll_call_no = ll_loc_call_no + ll_r_call_no;
			ll_refer_no = ll_loc_refer_no + ll_r_refer_no;
			ll_count_no = ll_loc_count_no + ll_r_count_no;
			ll_open_no = ll_loc_open_no + ll_r_open_no;
			ll_closed_no = ll_loc_closed_no + ll_r_closed_no;
			ll_out_time_no = ll_loc_out_time_no + ll_r_out_time_no;
			ll_escalated_no = ll_loc_escalated_no + ll_r_escalated_no;
			if ((bool)(ll_sqlcode != (PBLong)new PBInt(-1)))
				uf_upd_sr_sum_locality(ls_locality_code, ld_request_date, ls_service_code, ls_request_code, ls_function_code, ls_postcode, ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_time_no, ll_escalated_no);
		}
		// First officer pass. It is keyed by the officer who received the request, with type "I"
		// and action "INPUT".
		ls_officer_type = "I";
		ls_sr_sum_officer = "INPUT";
		@params = new IPBValue[7];
		@params[0] = ll_officer_call_no;
		@params[1] = ll_officer_refer_no;
		@params[2] = ll_officer_count_no;
		@params[3] = ll_officer_open_no;
		@params[4] = ll_officer_closed_no;
		@params[5] = ll_officer_out_time_no;
		@params[6] = ll_officer_escalated_no;
		// The officer key has seven parts: officer code, type, date, service, request, function
		// code and action code.
		sql = new string[] {"select call_no,refer_no,count_no,open_no,closed_no,out_time_no,escalated_no     from sr_sum_officer    WHERE (officer_code = ", ")AND    (officer_type = ", ")AND    (sum_date = ", ")AND    (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")AND    (action_code = ", ")"};
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(sql, new IPBValue[] {ls_received_by, ls_officer_type, ld_request_date, ls_service_code, ls_request_code, ls_function_code, ls_sr_sum_officer}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ls_received_by, ls_officer_type, ld_request_date, ls_service_code, ls_request_code, ls_function_code, ls_sr_sum_officer}, @params, new PBDataType[] {PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
		ll_officer_call_no = (PBLong)@params[0];
		ll_officer_refer_no = (PBLong)@params[1];
		ll_officer_count_no = (PBLong)@params[2];
		ll_officer_open_no = (PBLong)@params[3];
		ll_officer_closed_no = (PBLong)@params[4];
		ll_officer_out_time_no = (PBLong)@params[5];
		ll_officer_escalated_no = (PBLong)@params[6];
		ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		// A missing row for the receiving officer is inserted with the same seven key values and
		// then counted from zero.
		if ((bool)(ll_sqlcode == (PBLong)new PBInt(100)))
		{
			uf_ins_sr_sum_officer(ls_received_by, ls_officer_type, ld_request_date, ls_service_code, ls_request_code, ls_function_code, ls_sr_sum_officer);
			ll_officer_call_no = (PBLong)new PBInt(0);
			ll_officer_refer_no = (PBLong)new PBInt(0);
			ll_officer_count_no = (PBLong)new PBInt(0);
			ll_officer_open_no = (PBLong)new PBInt(0);
			ll_officer_closed_no = (PBLong)new PBInt(0);
			ll_officer_out_time_no = (PBLong)new PBInt(0);
			ll_officer_escalated_no = (PBLong)new PBInt(0);
		}
		// The receiving officer's totals are worked out from this pass's counters alone.
		ll_call_no = ll_officer_call_no + ll_r_call_no;
		ll_refer_no = ll_officer_refer_no + ll_r_refer_no;
		ll_count_no = ll_officer_count_no + ll_r_count_no;
		ll_open_no = ll_officer_open_no + ll_r_open_no;
		ll_closed_no = ll_officer_closed_no + ll_r_closed_no;
		ll_out_time_no = ll_officer_out_time_no + ll_r_out_time_no;
		ll_escalated_no = ll_officer_escalated_no + ll_r_escalated_no;
		if ((bool)(ll_sqlcode != (PBLong)new PBInt(-1)))
			uf_upd_sr_sum_officer(ls_received_by, ls_officer_type, ld_request_date, ls_service_code, ls_request_code, ls_function_code, ls_sr_sum_officer, ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_time_no, ll_escalated_no);
		// Second officer pass. It uses the responsible officer with type "R" and action
		// "RESPONSE", so the same request reduces two officer rows.
		ls_officer_type = "R";
		ls_sr_sum_officer = "RESPONSE";
		@params = new IPBValue[7];
		// The slots start with the first pass's values, but the select below replaces them, or the
		// insert path zeroes them, before any total is worked out.
		@params[0] = ll_officer_call_no;
		@params[1] = ll_officer_refer_no;
		@params[2] = ll_officer_count_no;
		@params[3] = ll_officer_open_no;
		@params[4] = ll_officer_closed_no;
		@params[5] = ll_officer_out_time_no;
		@params[6] = ll_officer_escalated_no;
		// The query text matches the first pass. Only the officer code, type and action values
		// bound into it differ.
		sql = new string[] {"select call_no,refer_no,count_no,open_no,closed_no,out_time_no,escalated_no     from sr_sum_officer    WHERE (officer_code = ", ")AND    (officer_type = ", ")AND    (sum_date = ", ")AND    (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")AND    (action_code = ", ")"};
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(sql, new IPBValue[] {ls_responsible_code, ls_officer_type, ld_request_date, ls_service_code, ls_request_code, ls_function_code, ls_sr_sum_officer}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ls_responsible_code, ls_officer_type, ld_request_date, ls_service_code, ls_request_code, ls_function_code, ls_sr_sum_officer}, @params, new PBDataType[] {PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
		ll_officer_call_no = (PBLong)@params[0];
		ll_officer_refer_no = (PBLong)@params[1];
		ll_officer_count_no = (PBLong)@params[2];
		ll_officer_open_no = (PBLong)@params[3];
		ll_officer_closed_no = (PBLong)@params[4];
		ll_officer_out_time_no = (PBLong)@params[5];
		ll_officer_escalated_no = (PBLong)@params[6];
		// This code reflects only the responsible-officer select, so this pass's insert and update
		// decisions do not depend on the first pass.
		ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		if ((bool)(ll_sqlcode == (PBLong)new PBInt(100)))
		{
			uf_ins_sr_sum_officer(ls_responsible_code, ls_officer_type, ld_request_date, ls_service_code, ls_request_code, ls_function_code, ls_sr_sum_officer);
			ll_officer_call_no = (PBLong)new PBInt(0);
			ll_officer_refer_no = (PBLong)new PBInt(0);
			ll_officer_count_no = (PBLong)new PBInt(0);
			ll_officer_open_no = (PBLong)new PBInt(0);
			ll_officer_closed_no = (PBLong)new PBInt(0);
			ll_officer_out_time_no = (PBLong)new PBInt(0);
			ll_officer_escalated_no = (PBLong)new PBInt(0);
		}
		// The responsible officer's totals are worked out by the same arithmetic as every other
		// table.
		ll_call_no = ll_officer_call_no + ll_r_call_no;
		ll_refer_no = ll_officer_refer_no + ll_r_refer_no;
		ll_count_no = ll_officer_count_no + ll_r_count_no;
		ll_open_no = ll_officer_open_no + ll_r_open_no;
		ll_closed_no = ll_officer_closed_no + ll_r_closed_no;
		ll_out_time_no = ll_officer_out_time_no + ll_r_out_time_no;
		ll_escalated_no = ll_officer_escalated_no + ll_r_escalated_no;
		// This is the last write. The method returns nothing and reports no failures from any of
		// its selects, inserts or updates.
		if ((bool)(ll_sqlcode != (PBLong)new PBInt(-1)))
			uf_upd_sr_sum_officer(ls_responsible_code, ls_officer_type, ld_request_date, ls_service_code, ls_request_code, ls_function_code, ls_sr_sum_officer, ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_time_no, ll_escalated_no);
	}
}
