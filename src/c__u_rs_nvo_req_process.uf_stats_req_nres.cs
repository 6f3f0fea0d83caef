/*
 * Adds one service request to an officer's summary counters. The method reads the request from
 * sr_requests and turns its finalised, in-time, escalated and count-only flags into 0/1
 * increments. It then reads the matching sr_sum_officer row, keyed by responsible officer, request
 * date, service, request code, function code and two fixed codes. When that row is absent it is
 * created through uf_ins_sr_sum_officer and the stored counters start at zero. The increments are
 * added to the stored counters, and the totals go to uf_upd_sr_sum_officer.
 */
using Sybase.PowerBuilder;

public partial class c__u_rs_nvo_req_process : PBNonVisualObject {
    /// <summary>
    /// a_req_id is the only key of the first lookup, and the method returns nothing to its caller.
    /// </summary>
    public virtual void uf_stats_req_nres(PBLong a_req_id) {
        PBLong l_sqlcode = new PBLong();
        PBLong l_req_id = new PBLong();
        PBLong l_name_id = new PBLong();
        PBLong l_address_id = new PBLong();
        PBLong l_location_id = new PBLong();
        PBLong l_call_no = new PBLong();
        PBLong l_refer_no = new PBLong();
        PBLong l_count_no = new PBLong();
        PBLong l_open_no = new PBLong();
        PBLong l_closed_no = new PBLong();
        PBLong l_out_time_no = new PBLong();
        PBLong l_escalated_no = new PBLong();
        PBLong l_new_call_no = new PBLong();
        PBLong l_new_refer_no = new PBLong();
        PBLong l_new_count_no = new PBLong();
        PBLong l_new_open_no = new PBLong();
        PBLong l_new_closed_no = new PBLong();
        PBLong l_new_out_time_no = new PBLong();
        PBLong l_new_escalated_no = new PBLong();
        PBString l_service_code = new PBString();
        PBString l_request_code = new PBString();
        PBString l_provider_no = new PBString();
        PBString l_responsible_code = new PBString();
        PBString l_wtc_action_code = new PBString();
        PBString l_received_code = new PBString();
        PBString l_received_by = new PBString();
        PBString l_finalised_ind = new PBString();
        PBString l_function_code = new PBString();
        PBString l_action_code = new PBString();
        PBString l_in_time_ind = new PBString();
        PBString l_escalated_ind = new PBString();
        PBString l_div_code = new PBString();
        PBString l_dep_code = new PBString();
        PBString l_count_only = new PBString();
        PBString l_centre_code = new PBString();
        PBDateTime l_request_date = new PBDateTime();
        l_req_id = a_req_id;
        #region SELECT INTO
        // The SQL text is split around its single placeholder, which l_req_id fills;
        // sqlStorageArray is then read 1-based in select-list order, so adding or moving a column
        // means renumbering the eighteen assignments below.
        SELECT(c__traveller.GetCurrentApplication().sqlca, new string[] {"select request_date,service_code,request_code,provider_no,address_id, \r\n          name_id,responsible_code,received_code,received_by,finalised_ind, \r\n          function_code,centre_code,location_id,count_only,in_time_ind, \r\n          escalated_ind,div_code,dep_code  \r\n   from sr_requests \r\n  where request_id = ", " " }, new IPBValue[] { l_req_id });
        l_request_date.Value = sqlStorageArray[1].Value;
        l_service_code.Value = sqlStorageArray[2].Value;
        l_request_code.Value = sqlStorageArray[3].Value;
        l_provider_no.Value = sqlStorageArray[4].Value;
        l_address_id.Value = sqlStorageArray[5].Value;
        l_name_id.Value = sqlStorageArray[6].Value;
        l_responsible_code.Value = sqlStorageArray[7].Value;
        l_received_code.Value = sqlStorageArray[8].Value;
        l_received_by.Value = sqlStorageArray[9].Value;
        l_finalised_ind.Value = sqlStorageArray[10].Value;
        l_function_code.Value = sqlStorageArray[11].Value;
        l_centre_code.Value = sqlStorageArray[12].Value;
        l_location_id.Value = sqlStorageArray[13].Value;
        l_count_only.Value = sqlStorageArray[14].Value;
        l_in_time_ind.Value = sqlStorageArray[15].Value;
        l_escalated_ind.Value = sqlStorageArray[16].Value;
        l_div_code.Value = sqlStorageArray[17].Value;
        l_dep_code.Value = sqlStorageArray[18].Value;
        #endregion
        // A null function code becomes a single space, because a null bound into the
        // "function_code =" test of the summary lookup would never match any row.
        if (l_function_code.IsNull()) {
            l_function_code = new PBString(" ");
        }
        // Every request adds exactly one call, and the flag tests below pick increments in pairs,
        // so open plus closed and count plus refer each rise by exactly one.
        l_new_call_no.Value = new PBInt(1).Value;
        // Only the exact value "Y" counts as finalised; any other value adds to the open counter
        // instead.
        if ((l_finalised_ind == new PBString("Y"))) {
            l_new_closed_no.Value = new PBInt(1).Value;
            l_new_open_no.Value = new PBInt(0).Value;
        } else {
            l_new_open_no.Value = new PBInt(1).Value;
            l_new_closed_no.Value = new PBInt(0).Value;
        }
        // For example, a request with finalised "Y", in_time "N", escalated "N" and count_only "N"
        // adds call 1, closed 1, open 0, out_time 1, escalated 0, refer 1 and count 0.
        if ((l_in_time_ind == new PBString("Y"))) {
            l_new_out_time_no.Value = new PBInt(0).Value;
        } else {
            l_new_out_time_no.Value = new PBInt(1).Value;
        }
        if ((l_escalated_ind == new PBString("Y"))) {
            l_new_escalated_no.Value = new PBInt(1).Value;
        } else {
            l_new_escalated_no.Value = new PBInt(0).Value;
        }
        // Count-only requests add to count_no, and all other requests add to refer_no.
        if ((l_count_only == new PBString("Y"))) {
            l_new_count_no.Value = new PBInt(1).Value;
            l_new_refer_no.Value = new PBInt(0).Value;
        } else {
            l_new_count_no.Value = new PBInt(0).Value;
            l_new_refer_no.Value = new PBInt(1).Value;
        }
        // "R" is bound as officer_type and "RESPONSE" as action_code, and the same two values go
        // to the lookup, the insert and the update, so all three address one row.
        l_action_code = new PBString("R");
        l_wtc_action_code = new PBString("RESPONSE");
        #region SELECT INTO
        // The seven placeholders are bound in order: responsible code, "R", request date, service
        // code, request code, function code and "RESPONSE"; the seven counters come back in
        // sqlStorageArray slots 1 to 7.
        SELECT(c__traveller.GetCurrentApplication().sqlca, new string[] {"select call_no,refer_no,count_no,open_no,closed_no,out_time_no,escalated_no \r\n    from sr_sum_officer\r\n   WHERE (officer_code = ", ")\r\n     AND (officer_type = ", ")\r\n     AND (sum_date = ", ")\r\n     AND (service_code = ", ")\r\n     AND (request_code = ", ")\r\n     AND (function_code = ", ")\r\n     AND (action_code = ", ")" }, new IPBValue[] { l_responsible_code, l_action_code, l_request_date, l_service_code, l_request_code, l_function_code, l_wtc_action_code });
        l_call_no.Value = sqlStorageArray[1].Value;
        l_refer_no.Value = sqlStorageArray[2].Value;
        l_count_no.Value = sqlStorageArray[3].Value;
        l_open_no.Value = sqlStorageArray[4].Value;
        l_closed_no.Value = sqlStorageArray[5].Value;
        l_out_time_no.Value = sqlStorageArray[6].Value;
        l_escalated_no.Value = sqlStorageArray[7].Value;
        #endregion
        // Only "not found" (100) is treated as a missing row. A failed lookup (-1) inserts nothing
        // and skips the update, so the stored totals are not overwritten.
        l_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // After the new row is inserted, the stored counters are taken as zero, so the sums below
        // equal the increments alone.
        if ((l_sqlcode == new PBInt(100))) {
            this.uf_ins_sr_sum_officer(l_responsible_code, l_action_code, l_request_date, l_service_code, l_request_code, l_function_code, l_wtc_action_code);
            l_call_no = new PBInt(0);
            l_refer_no = new PBInt(0);
            l_count_no = new PBInt(0);
            l_open_no = new PBInt(0);
            l_closed_no = new PBInt(0);
            l_out_time_no = new PBInt(0);
            l_escalated_no = new PBInt(0);
        }
        // For example, a stored call_no of 4 and open_no of 2 with an unfinalised request give new
        // totals of 5 calls and 3 open.
        l_new_call_no = l_call_no + l_new_call_no;
        l_new_refer_no = l_refer_no + l_new_refer_no;
        l_new_count_no = l_count_no + l_new_count_no;
        l_new_open_no = l_open_no + l_new_open_no;
        l_new_closed_no = l_closed_no + l_new_closed_no;
        l_new_out_time_no = l_out_time_no + l_new_out_time_no;
        l_new_escalated_no = l_escalated_no + l_new_escalated_no;
        // The counters passed here are full totals worked out in this method, not increments, and
        // the update also receives the same seven key values used in the lookup.
        if ((l_sqlcode != new PBInt(-1)))
            this.uf_upd_sr_sum_officer(l_responsible_code, l_action_code, l_request_date, l_service_code, l_request_code, l_function_code, l_wtc_action_code, l_new_call_no, l_new_refer_no, l_new_count_no, l_new_open_no, l_new_closed_no, l_new_out_time_no, l_new_escalated_no);
    }
}
