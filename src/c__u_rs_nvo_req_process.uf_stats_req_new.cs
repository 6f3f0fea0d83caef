/*
 * Folds one service request into a set of daily summary tables. Each table keeps call, referral,
 * count-only, open, closed, out-of-time and escalated totals. The request row is read once from
 * sr_requests, and its flag columns become 0/1 increments. The same increments then go to the
 * provider, service, centre, structure, client name type, locality and two officer rows, all keyed
 * on the request date, service, request and function codes. Each view follows the same read,
 * insert-if-absent, add and write-back sequence through uf_ins_ and uf_upd_ calls, with sqlca's
 * SQLCode after each read choosing the branch. The structure, name type and locality views run
 * only when their extra key can be found; the others run for every request.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using PBSession = Sybase.PowerBuilder.Web.PBSession;


////////////////////////////////////////////////////////////////////
//
// c__u_rs_nvo_req_process
//
////////////////////////////////////////////////////////////////////
public partial class c__u_rs_nvo_req_process : PBNonVisualObject {
    #region Functions
    /// <summary>
    /// Adds one newly logged request to every daily summary table. Each view reads the existing row
    /// for its key, creates the row with zero counts if the read finds nothing, adds this request's
    /// 0/1 indicators and writes the totals back. A view whose read fails is left as stored.
    /// Running it twice for the same request counts that request twice.
    /// </summary>
    [PBFunction("uf_stats_req_new", PBModifier.Public, PBFunctionType.Function)]
    virtual public void uf_stats_req_new ( PBLong a_req_id ) {
        // The locals are declared up front with default values. The counters l_call_no through
        // l_escalated_no are shared by every summary view below, and each view reloads them from
        // its read or zeroes them on its insert branch.
        PBLong l_req_id = PBLong.DefaultValue;
        // l_rowcount and the l_rowcount_ locals hold sqlca.SQLCode after a summary read, not row
        // counts. l_rowcount_serv_cent is reused for the centre, name type, locality and both
        // officer views, and l_rowcount_locality later holds an address id instead.
        PBLong l_rowcount = PBLong.DefaultValue;
        PBLong l_rowcount_serv = PBLong.DefaultValue;
        PBLong l_rowcount_cent = PBLong.DefaultValue;
        PBLong l_rowcount_serv_cent = PBLong.DefaultValue;
        PBLong l_rowcount_locality = PBLong.DefaultValue;
        PBLong l_name_id = PBLong.DefaultValue;
        PBLong l_address_id = PBLong.DefaultValue;
        PBLong l_location_id = PBLong.DefaultValue;
        PBLong l_call_no = PBLong.DefaultValue;
        PBLong l_refer_no = PBLong.DefaultValue;
        PBLong l_count_no = PBLong.DefaultValue;
        PBLong l_open_no = PBLong.DefaultValue;
        PBLong l_closed_no = PBLong.DefaultValue;
        PBLong l_out_time_no = PBLong.DefaultValue;
        PBLong l_escalated_no = PBLong.DefaultValue;
        PBLong l_one = PBLong.DefaultValue;
        // The ll_ values are the per-request increments, each 0 or 1. They are computed once from
        // the request flags and added unchanged to every view.
        PBLong ll_refer_ind = PBLong.DefaultValue;
        PBLong ll_count_only = PBLong.DefaultValue;
        PBLong ll_open_ind = PBLong.DefaultValue;
        PBLong ll_closed_ind = PBLong.DefaultValue;
        PBLong ll_out_time_ind = PBLong.DefaultValue;
        PBLong ll_escalated_ind = PBLong.DefaultValue;
        // ll_i carries the street id found for the request's address during the locality lookup.
        PBLong ll_i = PBLong.DefaultValue;
        PBString ls_service_code = PBString.DefaultValue;
        PBString ls_request_code = PBString.DefaultValue;
        PBString ls_provider_no = PBString.DefaultValue;
        PBString ls_function_code = PBString.DefaultValue;
        PBString ls_centre_code = PBString.DefaultValue;
        PBString ls_name_type = PBString.DefaultValue;
        PBString ls_locality_code = PBString.DefaultValue;
        PBString ls_postcode = PBString.DefaultValue;
        PBString ls_action_code = PBString.DefaultValue;
        PBString ls_action_desc = PBString.DefaultValue;
        PBString ls_responsible_code = PBString.DefaultValue;
        PBString ls_received_code = PBString.DefaultValue;
        PBString ls_received_by = PBString.DefaultValue;
        PBString ls_finalised_ind = PBString.DefaultValue;
        PBString ls_count_only = PBString.DefaultValue;
        PBString ls_in_time_ind = PBString.DefaultValue;
        PBString ls_escalated_ind = PBString.DefaultValue;
        PBString ls_divcode = PBString.DefaultValue;
        PBString ls_depcode = PBString.DefaultValue;
        PBDateTime ldt_req_date = PBDateTime.DefaultValue;
        // l_values is rebuilt before each read. Its elements go in as the current locals, and the
        // fetched columns are cast back out of it in select-list order, so the casts, the column
        // list and the PBDataType array must stay in step.
        IPBValue[] l_values;
        l_req_id = a_req_id;
        // A flag column counts as set only when it equals this single-letter value; any other
        // stored value takes the else branches below.
        PBString l_true = "Y";
        
        // Select details from Sr_requests 
        l_values = new IPBValue[] { ldt_req_date,ls_service_code,ls_request_code,ls_provider_no,l_address_id,
            l_name_id,ls_responsible_code,ls_received_code,ls_received_by,ls_finalised_ind,
            ls_function_code,ls_centre_code,l_location_id,ls_count_only,ls_in_time_ind,
            ls_escalated_ind,ls_divcode,ls_depcode };
        // The request id fills the gap between the two string fragments. Each fragment gap is
        // paired with the next entry of the value array, so adding a key condition means adding
        // both a fragment and a value at the same position.
        PBSQL.Select(PBSession.CurrentSession.rtthis,
            new DBStatement(new DBStatement(
                new string[] { "select request_date,service_code,request_code,provider_no,address_id," +
                "   name_id,responsible_code,received_code,received_by,finalised_ind," +
                "   function_code,centre_code,location_id,count_only,in_time_ind," +
                "   escalated_ind,div_code,dep_code  " +
                "   from sr_requests " +
                "   where request_id = " , " " },
                new IPBValue[] { l_req_id }),
            new DBOutputVarInfo[] { new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false) }),
            new IPBValue[] { l_req_id }, l_values,
            new PBDataType[]{PBDataType.PBDATETIME,PBDataType.PBSTRING,PBDataType.PBSTRING,PBDataType.PBSTRING,PBDataType.PBLONG,
            PBDataType.PBLONG,PBDataType.PBSTRING,PBDataType.PBSTRING,PBDataType.PBSTRING,PBDataType.PBSTRING,
            PBDataType.PBSTRING,PBDataType.PBSTRING,PBDataType.PBLONG,PBDataType.PBSTRING,PBDataType.PBSTRING,
            PBDataType.PBSTRING,PBDataType.PBSTRING,PBDataType.PBSTRING },
            c__traveller.GetCurrentApplication().sqlca);
        // The eighteen outputs arrive in select-list order: date, service, request and provider
        // codes, then address and name ids, responsible, received code, received by, finalised
        // flag, function and centre codes, location id, then the count-only, in-time and escalated
        // flags, then division and department codes.
        ldt_req_date = (PBDateTime)l_values[0];
        ls_service_code = (PBString)l_values[1];
        ls_request_code = (PBString)l_values[2];
        // The provider number is part of the key only for the provider view.
        ls_provider_no = (PBString)l_values[3];
        // address_id and location_id are used only by the locality lookup further down, where a
        // non-zero location id takes precedence.
        l_address_id = (PBLong)l_values[4];
        // name_id is used only to find the name type for the client view.
        l_name_id = (PBLong)l_values[5];
        // responsible_code and received_by become the officer codes of the response and input
        // officer rows at the end.
        ls_responsible_code = (PBString)l_values[6];
        ls_received_code = (PBString)l_values[7];
        ls_received_by = (PBString)l_values[8];
        ls_finalised_ind = (PBString)l_values[9];
        ls_function_code = (PBString)l_values[10];
        // The centre code keys only the centre view.
        ls_centre_code = (PBString)l_values[11];
        l_location_id = (PBLong)l_values[12];
        ls_count_only = (PBString)l_values[13];
        ls_in_time_ind = (PBString)l_values[14];
        ls_escalated_ind = (PBString)l_values[15];
        // Division and department codes key only the structure view, which is skipped when either
        // is null.
        ls_divcode = (PBString)l_values[16];
        ls_depcode = (PBString)l_values[17];
        
        // A null function code is replaced with a single space because every summary key compares
        // function_code with =, and a null would never match a stored row.
        if (PBSystemFunctions.IsNull(ls_function_code)) {
            ls_function_code = " ";
        }
        
        // l_one is the call increment, so every view that is written gains exactly one call per
        // request regardless of the flags.
        l_one = (PBLong)1;
        // Open and closed are exclusive. A finalised request adds 1 to closed and 0 to open, and
        // any other value does the reverse, so open_no plus closed_no grows by one per written
        // view.
        if (ls_finalised_ind == l_true) {
            ll_closed_ind = (PBLong)1;
            ll_open_ind = (PBLong)0;
        } else {
            ll_open_ind = (PBLong)1;
            ll_closed_ind = (PBLong)0;
        }
        
        // The out-of-time increment is the inverse of the in-time flag: only an in-time value of Y
        // gives 0, and any other value gives 1.
        if (ls_in_time_ind == l_true) {
            ll_out_time_ind = (PBLong)0;
        } else {
            ll_out_time_ind = (PBLong)1;
        }
        
        // Escalated follows its flag directly: Y adds 1, anything else adds 0.
        if (ls_escalated_ind == l_true) {
            ll_escalated_ind = (PBLong)1;
        } else {
            ll_escalated_ind = (PBLong)0;
        }
        
        // Count-only and refer are exclusive in the same way: a count-only request adds to
        // count_no, every other request to refer_no. Example: finalised N, in-time Y, escalated N
        // and count-only N give increments call 1, refer 1, count 0, open 1, closed 0, out-of-time
        // 0, escalated 0.
        if (ls_count_only == l_true) {
            ll_count_only = (PBLong)1;
            ll_refer_ind = (PBLong)0;
        } else {
            ll_count_only = (PBLong)0;
            ll_refer_ind = (PBLong)1;
        }
        
        /******************************** S E R V I C E   P R O V I D E R ************************************/
        // Select exiting rows from summary table 
        l_values = new IPBValue[] { l_call_no,l_refer_no,l_count_no,l_open_no,l_closed_no,l_out_time_no,l_escalated_no };
        // Provider totals are keyed by provider, service, request code, function code and the
        // request date as sum_date. The five bound values fill the five fragment gaps in that
        // order, and the insert and update calls take the keys in the same order.
        PBSQL.Select(PBSession.CurrentSession.rtthis,
            new DBStatement(new DBStatement(
                new string[] { "select call_no,refer_no,count_no,open_no,closed_no,out_time_no,escalated_no  " +
                "   from sr_sum_provider    WHERE (provider_no = " , ")" +
                "AND    (service_code = " , ")" +
                "AND    (request_code = " , ")" +
                "AND    (function_code = " , ")" +
                "AND    (sum_date = " , ")" },
                new IPBValue[] { ls_provider_no,ls_service_code,ls_request_code,ls_function_code,ldt_req_date }),
            new DBOutputVarInfo[] { new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),new DBOutputVarInfo(false) }),
                        new IPBValue[] { ls_provider_no,ls_service_code,ls_request_code,ls_function_code,ldt_req_date }, 
                        l_values, 
                        new PBDataType[]{PBDataType.PBLONG,PBDataType.PBLONG,PBDataType.PBLONG,PBDataType.PBLONG,PBDataType.PBLONG,
                        PBDataType.PBLONG,PBDataType.PBLONG},
                        c__traveller.GetCurrentApplication().sqlca);
        // These casts follow the column order call, refer, count, open, closed, out-of-time,
        // escalated. The update helpers take the counter arguments in that same order.
        l_call_no = (PBLong)l_values[0];
        l_refer_no = (PBLong)l_values[1];
        l_count_no = (PBLong)l_values[2];
        l_open_no = (PBLong)l_values[3];
        l_closed_no = (PBLong)l_values[4];
        l_out_time_no = (PBLong)l_values[5];
        l_escalated_no = (PBLong)l_values[6];
        
        // SQLCode 0 means a row was read and 100 that none was found, which takes the insert
        // branch. A failed select (-1) inserts nothing and skips the update, so the stored totals
        // are not overwritten.
        l_rowcount = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        
        // Only status 100 inserts. The key row is created first so that the update below has a row
        // to write to.
        if (l_rowcount == (PBLong)100) {
            
            // Selected row doesn't exist insert a new one 
            uf_ins_sr_sum_provider(ls_provider_no, ls_service_code, ls_request_code, ls_function_code, ldt_req_date);
            
            // The counters are zeroed so that the new row's totals start from this request alone,
            // not from whatever the not-found read left in the locals.
            l_call_no = (PBLong)0;
            l_refer_no = (PBLong)0;
            l_count_no = (PBLong)0;
            l_open_no = (PBLong)0;
            l_closed_no = (PBLong)0;
            l_out_time_no = (PBLong)0;
            l_escalated_no = (PBLong)0;
        }
        
        // Update stats summary table 
        // Increment calls,callers,open,escalated,out of time,closed 
        l_call_no = l_call_no + l_one;
        // Each counter gains its 0/1 increment. Example: stored totals 5, 4, 1, 3, 2, 1, 0 with
        // the increments traced above become 6, 5, 1, 4, 2, 1, 0.
        l_refer_no = l_refer_no + ll_refer_ind;
        l_count_no = l_count_no + ll_count_only;
        l_open_no = l_open_no + ll_open_ind;
        l_closed_no = l_closed_no + ll_closed_ind;
        l_out_time_no = l_out_time_no + ll_out_time_ind;
        l_escalated_no = l_escalated_no + ll_escalated_ind;
        
        // The write is skipped only for status -1. Status 0 and 100 both reach it, and so would
        // any other code sqlca returned.
        if (l_rowcount != (PBLong)(-1))
            uf_upd_sr_sum_provider(ls_provider_no, ls_service_code, ls_request_code, ls_function_code, ldt_req_date, l_call_no, l_refer_no, l_count_no, l_open_no, l_closed_no, l_out_time_no, l_escalated_no);
        
        /******************************** S E R V I C E ************************************/
        // Select exiting rows from summary table 
        l_values = new IPBValue[] { l_call_no,l_refer_no,l_count_no,l_open_no,l_closed_no,l_out_time_no,l_escalated_no };
        // Service totals drop the provider from the key, so requests with different providers but
        // the same service, request code, function code and date add to one row.
        PBSQL.Select(PBSession.CurrentSession.rtthis,
            new DBStatement(new DBStatement(
                new string[] { "select call_no,refer_no,count_no,open_no,closed_no,out_time_no,escalated_no  " +
                "   from sr_sum_service    WHERE (service_code = " , ")" +
                "AND    (request_code = " , ")" +
                "AND    (function_code = " , ")" +
                "AND    (sum_date = " , ")" },
                new IPBValue[] { ls_service_code,ls_request_code,ls_function_code,ldt_req_date }),
            new DBOutputVarInfo[] { new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),new DBOutputVarInfo(false) }),
                        new IPBValue[] { ls_service_code,ls_request_code,ls_function_code,ldt_req_date }, 
                        l_values, 
                        new PBDataType[]{PBDataType.PBLONG,PBDataType.PBLONG,PBDataType.PBLONG,PBDataType.PBLONG,PBDataType.PBLONG,
                        PBDataType.PBLONG,PBDataType.PBLONG},
                        c__traveller.GetCurrentApplication().sqlca);
        // Until these casts or the zeroing below replace them, the locals still hold the provider
        // totals.
        l_call_no = (PBLong)l_values[0];
        l_refer_no = (PBLong)l_values[1];
        l_count_no = (PBLong)l_values[2];
        l_open_no = (PBLong)l_values[3];
        l_closed_no = (PBLong)l_values[4];
        l_out_time_no = (PBLong)l_values[5];
        l_escalated_no = (PBLong)l_values[6];
        
        // As in the provider view, code 100 means a fresh row with zero counts and -1 no update.
        l_rowcount_serv = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        
        if (l_rowcount_serv == (PBLong)100) {
            
            // Selected row doesn't exist insert a new one 
            uf_ins_sr_sum_service(ls_service_code, ls_request_code, ls_function_code, ldt_req_date);
            
            // Without this reset, the new service row could start from values left over from the
            // provider view.
            l_call_no = (PBLong)0;
            l_refer_no = (PBLong)0;
            l_count_no = (PBLong)0;
            l_open_no = (PBLong)0;
            l_closed_no = (PBLong)0;
            l_out_time_no = (PBLong)0;
            l_escalated_no = (PBLong)0;
        }
        
        // Update stats summary table 
        // Increment calls,callers,open,escalated,out of time,closed 
        l_call_no = l_call_no + l_one;
        l_refer_no = l_refer_no + ll_refer_ind;
        l_count_no = l_count_no + ll_count_only;
        l_open_no = l_open_no + ll_open_ind;
        l_closed_no = l_closed_no + ll_closed_ind;
        l_out_time_no = l_out_time_no + ll_out_time_ind;
        l_escalated_no = l_escalated_no + ll_escalated_ind;
        
        // A failed service read leaves the service row as stored, but the centre and later views
        // still run, because nothing here returns early.
        if (l_rowcount_serv != (PBLong)(-1))
            uf_upd_sr_sum_service(ls_service_code, ls_request_code, ls_function_code, ldt_req_date, l_call_no, l_refer_no, l_count_no, l_open_no, l_closed_no, l_out_time_no, l_escalated_no);
        
        /******************************** C E N T R E ************************************/
        // Select exiting rows from summary table 
        l_values = new IPBValue[] { l_call_no,l_refer_no,l_count_no,l_open_no,l_closed_no,l_out_time_no,l_escalated_no };
        // Centre totals are keyed by centre code with the date second. The bound values and the
        // insert and update arguments all follow the centre, date, service, request, function
        // order, which differs from the provider and service views.
        PBSQL.Select(PBSession.CurrentSession.rtthis,
            new DBStatement(new DBStatement(
                new string[] { "select call_no,refer_no,count_no,open_no,closed_no,out_time_no,escalated_no  " +
                "   from sr_sum_centre    WHERE (centre_code = " , ")" +
                "AND    (sum_date = " , ")" +
                "AND    (service_code = " , ")" +
                "AND    (request_code = " , ")" +
                "AND    (function_code = " , ")" },
                new IPBValue[] { ls_centre_code,ldt_req_date,ls_service_code,ls_request_code,ls_function_code }),
            new DBOutputVarInfo[] { new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),new DBOutputVarInfo(false) }),
                        new IPBValue[] { ls_centre_code,ldt_req_date,ls_service_code,ls_request_code,ls_function_code }, 
                        l_values, 
                        new PBDataType[]{PBDataType.PBLONG,PBDataType.PBLONG,PBDataType.PBLONG,PBDataType.PBLONG,PBDataType.PBLONG,
                        PBDataType.PBLONG,PBDataType.PBLONG},
                        c__traveller.GetCurrentApplication().sqlca);
        l_call_no = (PBLong)l_values[0];
        l_refer_no = (PBLong)l_values[1];
        l_count_no = (PBLong)l_values[2];
        l_open_no = (PBLong)l_values[3];
        l_closed_no = (PBLong)l_values[4];
        l_out_time_no = (PBLong)l_values[5];
        l_escalated_no = (PBLong)l_values[6];
        
        // The centre status goes into l_rowcount_serv_cent, the variable later reused by the name
        // type, locality and officer views.
        l_rowcount_serv_cent = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        
        if (l_rowcount_serv_cent == (PBLong)100) {
            
            // Selected row doesn't exist insert a new one 
            uf_ins_sr_sum_centre(ls_centre_code, ldt_req_date, ls_service_code, ls_request_code, ls_function_code);
            
            // Zeroing here keeps the service totals out of a newly created centre row.
            l_call_no = (PBLong)0;
            l_refer_no = (PBLong)0;
            l_count_no = (PBLong)0;
            l_open_no = (PBLong)0;
            l_closed_no = (PBLong)0;
            l_out_time_no = (PBLong)0;
            l_escalated_no = (PBLong)0;
        }
        
        // Update stats summary table 
        // Increment calls,callers,open,escalated,out of time,closed 
        l_call_no = l_call_no + l_one;
        l_refer_no = l_refer_no + ll_refer_ind;
        l_count_no = l_count_no + ll_count_only;
        l_open_no = l_open_no + ll_open_ind;
        l_closed_no = l_closed_no + ll_closed_ind;
        l_out_time_no = l_out_time_no + ll_out_time_ind;
        l_escalated_no = l_escalated_no + ll_escalated_ind;
        
        // Status -1 from the centre read skips only this write.
        if (l_rowcount_serv_cent != (PBLong)(-1))
            uf_upd_sr_sum_centre(ls_centre_code, ldt_req_date, ls_service_code, ls_request_code, ls_function_code, l_call_no, l_refer_no, l_count_no, l_open_no, l_closed_no, l_out_time_no, l_escalated_no);
        
        /******************************** S T R U C T U R E ************************************/
        // Select exiting rows from summary table 
        l_values = new IPBValue[] { l_call_no,l_refer_no,l_count_no,l_open_no,l_closed_no,l_out_time_no,l_escalated_no };
        // The structure view is keyed by division and department codes taken from the request.
        // Null codes never match in the where clause, so the view is skipped for them.
        if (!(PBSystemFunctions.IsNull(ls_divcode) | PBSystemFunctions.IsNull(ls_depcode))) {
        // Six bound values fill the six fragment gaps: division, department, date, service,
        // request, function. The structure insert and update helpers take the same six keys in the
        // same order.
        PBSQL.Select(PBSession.CurrentSession.rtthis,
            new DBStatement(new DBStatement(
                new string[] { "select call_no,refer_no,count_no,open_no,closed_no,out_time_no,escalated_no  " +
                "   from sr_sum_structure    WHERE (div_code = " , ")" +
                "AND    (dep_code = " , ")" +
                "AND    (sum_date = " , ")" +
                "AND    (service_code = " , ")" +
                "AND    (request_code = " , ")" +
                "AND    (function_code = " , ")" },
                new IPBValue[] { ls_divcode,ls_depcode,ldt_req_date,ls_service_code,ls_request_code,ls_function_code }),
            new DBOutputVarInfo[] { new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),new DBOutputVarInfo(false) }),
                        new IPBValue[] { ls_divcode,ls_depcode,ldt_req_date,ls_service_code,ls_request_code,ls_function_code }, 
                        l_values, 
                        new PBDataType[]{PBDataType.PBLONG,PBDataType.PBLONG,PBDataType.PBLONG,PBDataType.PBLONG,PBDataType.PBLONG,
                        PBDataType.PBLONG,PBDataType.PBLONG},
                        c__traveller.GetCurrentApplication().sqlca);
        // These casts replace the centre totals still held in the locals.
        l_call_no = (PBLong)l_values[0];
        l_refer_no = (PBLong)l_values[1];
        l_count_no = (PBLong)l_values[2];
        l_open_no = (PBLong)l_values[3];
        l_closed_no = (PBLong)l_values[4];
        l_out_time_no = (PBLong)l_values[5];
        l_escalated_no = (PBLong)l_values[6];
        
        // Status 100 creates the structure row.
        l_rowcount_cent = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        
        // l_rowcount_cent carries the structure status and is set and tested only inside this
        // guarded block.
        if (l_rowcount_cent == (PBLong)100) {
            
            // Selected row doesn't exist insert a new one 
            uf_ins_sr_sum_structure(ls_divcode, ls_depcode, ldt_req_date, ls_service_code, ls_request_code, ls_function_code);
            
            // As in the other views, the new row's totals must start from zero, not from the
            // centre view's numbers.
            l_call_no = (PBLong)0;
            l_refer_no = (PBLong)0;
            l_count_no = (PBLong)0;
            l_open_no = (PBLong)0;
            l_closed_no = (PBLong)0;
            l_out_time_no = (PBLong)0;
            l_escalated_no = (PBLong)0;
        }
        
        // Update stats summary table 
        // Increment calls,callers,open,escalated,out of time,closed 
        l_call_no = l_call_no + l_one;
        l_refer_no = l_refer_no + ll_refer_ind;
        l_count_no = l_count_no + ll_count_only;
        l_open_no = l_open_no + ll_open_ind;
        l_closed_no = l_closed_no + ll_closed_ind;
        l_out_time_no = l_out_time_no + ll_out_time_ind;
        l_escalated_no = l_escalated_no + ll_escalated_ind;
        
        // The brace after this write closes the block guarded by the division and department null
        // test.
        if (l_rowcount_cent != (PBLong)(-1))
            uf_upd_sr_sum_structure(ls_divcode, ls_depcode, ldt_req_date, ls_service_code, ls_request_code, ls_function_code, l_call_no, l_refer_no, l_count_no, l_open_no, l_closed_no, l_out_time_no, l_escalated_no);
        }
        
        /******************************** N A M E  T Y P E ************************************/
        if (!(PBSystemFunctions.IsNull(l_name_id) | l_name_id == (PBLong)0)) {
            
            // Select name type 
            l_values = new IPBValue[] { ls_name_type };
            // The client view's key is the name type of the request's name record, looked up by
            // name id. This block runs only when the name id is non-null and non-zero.
            PBSQL.Select(PBSession.CurrentSession.rtthis,
                new DBStatement(new DBStatement(
                    new string[] { "select name_type  " +
                    "   from sr_name    where name_id = " , " " },
                    new IPBValue[] { l_name_id }),
                new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
                                new IPBValue[] { l_name_id }, l_values, 
                                new PBDataType[]{PBDataType.PBSTRING},
                                c__traveller.GetCurrentApplication().sqlca);
            ls_name_type = (PBString)l_values[0];
            
            // A missing name type becomes an empty string so that name_type has a non-null value
            // to compare. All requests whose name has no type therefore share one client row per
            // date and code set.
            if (PBSystemFunctions.IsNull(ls_name_type)) {
                ls_name_type = "";
            }
            // Select exiting rows from summary table 
            l_values = new IPBValue[] { l_call_no,l_refer_no,l_count_no,l_open_no,l_closed_no,l_out_time_no,l_escalated_no };
            // Client totals are keyed by name type, date, service, request and function, in that
            // bound order. The insert and update helpers follow the same order.
            PBSQL.Select(PBSession.CurrentSession.rtthis,
                new DBStatement(new DBStatement(
                    new string[] { "select call_no,refer_no,count_no,open_no,closed_no,out_time_no,escalated_no  " +
                    "   from sr_sum_client    WHERE (name_type = " , ")" +
                    "AND    (sum_date = " , ")" +
                    "AND    (service_code = " , ")" +
                    "AND    (request_code = " , ")" +
                    "AND    (function_code = " , ")" },
                    new IPBValue[] { ls_name_type,ldt_req_date,ls_service_code,ls_request_code,ls_function_code }),
                new DBOutputVarInfo[] { new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),new DBOutputVarInfo(false) }),
                            new IPBValue[] { ls_name_type,ldt_req_date,ls_service_code,ls_request_code,ls_function_code },
                            l_values,
                            new PBDataType[]{PBDataType.PBLONG,PBDataType.PBLONG,PBDataType.PBLONG,PBDataType.PBLONG,PBDataType.PBLONG,
                            PBDataType.PBLONG,PBDataType.PBLONG},
                            c__traveller.GetCurrentApplication().sqlca);
            // These casts replace whatever totals the structure or centre view left in the locals.
            l_call_no = (PBLong)l_values[0];
            l_refer_no = (PBLong)l_values[1];
            l_count_no = (PBLong)l_values[2];
            l_open_no = (PBLong)l_values[3];
            l_closed_no = (PBLong)l_values[4];
            l_out_time_no = (PBLong)l_values[5];
            l_escalated_no = (PBLong)l_values[6];
            
            // The client status overwrites the centre status in l_rowcount_serv_cent; the centre
            // status is no longer needed after the centre write.
            l_rowcount_serv_cent = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            
            if (l_rowcount_serv_cent == (PBLong)100) {
                
                // Selected row doesn't exist insert a new one 
                uf_ins_sr_sum_client(ls_name_type, ldt_req_date, ls_service_code, ls_request_code, ls_function_code);
                
                // Zeroing keeps an earlier view's totals out of a newly created client row.
                l_call_no = (PBLong)0;
                l_refer_no = (PBLong)0;
                l_count_no = (PBLong)0;
                l_open_no = (PBLong)0;
                l_closed_no = (PBLong)0;
                l_out_time_no = (PBLong)0;
                l_escalated_no = (PBLong)0;
            }
            
            // Update stats summary table 
            // Increment calls,callers,open,escalated,out of time,closed 
            l_call_no = l_call_no + l_one;
            l_refer_no = l_refer_no + ll_refer_ind;
            l_count_no = l_count_no + ll_count_only;
            l_open_no = l_open_no + ll_open_ind;
            l_closed_no = l_closed_no + ll_closed_ind;
            l_out_time_no = l_out_time_no + ll_out_time_ind;
            l_escalated_no = l_escalated_no + ll_escalated_ind;
            
            // Status -1 skips the client write. Requests without a name id never reach this block
            // and add nothing to any client row.
            if (l_rowcount_serv_cent != (PBLong)(-1))
                uf_upd_sr_sum_client(ls_name_type, ldt_req_date, ls_service_code, ls_request_code, ls_function_code, l_call_no, l_refer_no, l_count_no, l_open_no, l_closed_no, l_out_time_no, l_escalated_no);
        }
        
        /******************************** L O C A L I T Y ************************************/
        ls_locality_code.SetNull();
        // Both locality locals start null, so if any step of the lookup chain below stops early,
        // the test before the locality view fails and that view is skipped.
        ls_postcode.SetNull();
        
        // l_rowcount_locality is reused as the address id to look up, with 0 meaning no usable id
        // was found.
        l_rowcount_locality = (PBLong)0;
        ll_i = (PBLong)0;
        
        // Select address id 
        if (PBSystemFunctions.IsNull(l_location_id) | l_location_id == (PBLong)0) {
            
            // With no usable location id, a non-null, non-zero address id is used instead. If both
            // are missing, the id stays 0 and the lookup is skipped.
            if (!(PBSystemFunctions.IsNull(l_address_id) | l_address_id == (PBLong)0)) {
                l_rowcount_locality = l_address_id;
            }
        } else {
            // A non-zero location id takes precedence over the address id. Example: location 17
            // with address 42 looks up address_id 17 in sr_address; location 0 with address 42
            // looks up 42.
            l_rowcount_locality = l_location_id;
        }
        
        // The lookup chain runs from address to street id to locality code to postcode, and each
        // step is guarded on the previous result being present.
        if (l_rowcount_locality != (PBLong)0) {
            
            // Select street id 
            l_values = new IPBValue[] { ll_i };
            // The chosen id is matched against sr_address.address_id whether it came from the
            // location or the address column.
            PBSQL.Select(PBSession.CurrentSession.rtthis,
                new DBStatement(new DBStatement(
                    new string[] { "select street_id  " +
                    "   from sr_address    where address_id = " , " " },
                    new IPBValue[] { l_rowcount_locality }),
                new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
                                new IPBValue[] { l_rowcount_locality }, l_values, 
                                new PBDataType[]{PBDataType.PBLONG},
                                c__traveller.GetCurrentApplication().sqlca);
            ll_i = (PBLong)l_values[0];
            
            // A null or zero street id stops the chain with the locality code still null.
            if (!(PBSystemFunctions.IsNull(ll_i) | ll_i == (PBLong)0)) {
                // Select locality code 
                l_values = new IPBValue[] { ls_locality_code };
                PBSQL.Select(PBSession.CurrentSession.rtthis,
                    new DBStatement(new DBStatement(
                        new string[] { "select locality_code  " +
                        "   from sr_street_detail    where street_id = " , " " },
                        new IPBValue[] { ll_i }),
                    new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
                                    new IPBValue[] { ll_i }, l_values, 
                                    new PBDataType[]{PBDataType.PBSTRING},
                                    c__traveller.GetCurrentApplication().sqlca);
                ls_locality_code = (PBString)l_values[0];
                
                // The postcode is fetched only for a non-null, non-empty locality code; otherwise
                // it stays null.
                if (!(PBSystemFunctions.IsNull(ls_locality_code) | ls_locality_code == "")) {
                    // Select postcode 
                    l_values = new IPBValue[] { ls_postcode };
                    PBSQL.Select(PBSession.CurrentSession.rtthis,
                        new DBStatement(new DBStatement(
                            new string[] { "select postcode  " +
                            "   from sr_locality    where locality_code = " , " " },
                            new IPBValue[] { ls_locality_code }),
                        new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
                                        new IPBValue[] { ls_locality_code }, l_values, 
                                        new PBDataType[]{PBDataType.PBSTRING},
                                        c__traveller.GetCurrentApplication().sqlca);
                    // A locality row with no postcode gives null here, which the block below turns
                    // into an empty string.
                    ls_postcode = (PBString)l_values[0];
                }
            }
        }
        // The locality view runs only when the chain produced a non-null, non-empty locality code.
        // A missing address, street or locality each skip it.
        if (!(PBSystemFunctions.IsNull(ls_locality_code) | ls_locality_code == "")) {
            
            // The postcode is part of the summary key, and a null would never equal a stored
            // value, so it is replaced with an empty string.
            if (PBSystemFunctions.IsNull(ls_postcode)) {
                ls_postcode = "";
            }
            // Select exiting rows from summary table 
            l_values = new IPBValue[] { l_call_no,l_refer_no,l_count_no,l_open_no,l_closed_no,l_out_time_no,l_escalated_no };
            // Locality totals add the postcode as a sixth key after locality, date, service,
            // request and function, and the insert and update calls take the keys in this order.
            PBSQL.Select(PBSession.CurrentSession.rtthis,
                new DBStatement(new DBStatement(
                    new string[] { "select call_no,refer_no,count_no,open_no,closed_no,out_time_no,escalated_no  " +
                    "   from sr_sum_locality    WHERE (locality_code = " , ")" +
                    "AND    (sum_date = " , ")" +
                    "AND    (service_code = " , ")" +
                    "AND    (request_code = " , ")" +
                    "AND    (function_code = " , ")" +
                    "AND    (postcode = " , ")" },
                    new IPBValue[] { ls_locality_code,ldt_req_date,ls_service_code,ls_request_code,ls_function_code,ls_postcode }),
                new DBOutputVarInfo[] { new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),new DBOutputVarInfo(false) }),
                            new IPBValue[] { ls_locality_code,ldt_req_date,ls_service_code,ls_request_code,ls_function_code,ls_postcode },
                            l_values, 
                            new PBDataType[]{PBDataType.PBLONG,PBDataType.PBLONG,PBDataType.PBLONG,PBDataType.PBLONG,PBDataType.PBLONG,
                            PBDataType.PBLONG,PBDataType.PBLONG},
                            c__traveller.GetCurrentApplication().sqlca);
            l_call_no = (PBLong)l_values[0];
            l_refer_no = (PBLong)l_values[1];
            l_count_no = (PBLong)l_values[2];
            l_open_no = (PBLong)l_values[3];
            l_closed_no = (PBLong)l_values[4];
            l_out_time_no = (PBLong)l_values[5];
            l_escalated_no = (PBLong)l_values[6];
            
            // The locality status also goes into l_rowcount_serv_cent, replacing the client
            // status.
            l_rowcount_serv_cent = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            
            if (l_rowcount_serv_cent == (PBLong)100) {
                
                // Selected row doesn't exist insert a new one 
                uf_ins_sr_sum_locality(ls_locality_code, ldt_req_date, ls_service_code, ls_request_code, ls_function_code, ls_postcode);
                
                l_call_no = (PBLong)0;
                l_refer_no = (PBLong)0;
                l_count_no = (PBLong)0;
                l_open_no = (PBLong)0;
                l_closed_no = (PBLong)0;
                l_out_time_no = (PBLong)0;
                l_escalated_no = (PBLong)0;
            }
            
            // Update stats summary table 
            // Increment calls,callers,open,escalated,out of time,closed 
            l_call_no = l_call_no + l_one;
            l_refer_no = l_refer_no + ll_refer_ind;
            l_count_no = l_count_no + ll_count_only;
            l_open_no = l_open_no + ll_open_ind;
            l_closed_no = l_closed_no + ll_closed_ind;
            l_out_time_no = l_out_time_no + ll_out_time_ind;
            l_escalated_no = l_escalated_no + ll_escalated_ind;
            
            // Status -1 skips only this write. The officer views below run whether or not any
            // earlier view succeeded.
            if (l_rowcount_serv_cent != (PBLong)(-1))
                uf_upd_sr_sum_locality(ls_locality_code, ldt_req_date, ls_service_code, ls_request_code, ls_function_code, ls_postcode, l_call_no, l_refer_no, l_count_no, l_open_no, l_closed_no, l_out_time_no, l_escalated_no);
        }
        
        /************************************ Input ******************************************/
        ls_action_code = "I";
        ls_action_desc = "INPUT";
        
        // Select exiting rows from summary table 
        l_values = new IPBValue[] { l_call_no,l_refer_no,l_count_no,l_open_no,l_closed_no,l_out_time_no,l_escalated_no };
        // The letter code is bound to the officer_type column and the description to the
        // action_code column. uf_ins_sr_sum_officer and uf_upd_sr_sum_officer receive them in the
        // same positions, so the read, the insert and the update all address the same row.
        PBSQL.Select(PBSession.CurrentSession.rtthis,
            new DBStatement(new DBStatement(
                new string[] { "select call_no,refer_no,count_no,open_no,closed_no,out_time_no,escalated_no  " +
                "   from sr_sum_officer    WHERE (officer_code = " , ")" +
                "AND    (officer_type = " , ")" +
                "AND    (sum_date = " , ")" +
                "AND    (service_code = " , ")" +
                "AND    (request_code = " , ")" +
                "AND    (function_code = " , ")" +
                "AND    (action_code = " , ")" },
                new IPBValue[] { ls_received_by,ls_action_code,ldt_req_date,ls_service_code,ls_request_code,ls_function_code,ls_action_desc }),
            new DBOutputVarInfo[] { new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),new DBOutputVarInfo(false) }),
                        new IPBValue[] { ls_received_by,ls_action_code,ldt_req_date,ls_service_code,ls_request_code,ls_function_code,ls_action_desc }, 
                        l_values, 
                        new PBDataType[]{PBDataType.PBLONG,PBDataType.PBLONG,PBDataType.PBLONG,PBDataType.PBLONG,PBDataType.PBLONG,
                        PBDataType.PBLONG,PBDataType.PBLONG},
                        c__traveller.GetCurrentApplication().sqlca);
        l_call_no = (PBLong)l_values[0];
        l_refer_no = (PBLong)l_values[1];
        l_count_no = (PBLong)l_values[2];
        l_open_no = (PBLong)l_values[3];
        l_closed_no = (PBLong)l_values[4];
        l_out_time_no = (PBLong)l_values[5];
        l_escalated_no = (PBLong)l_values[6];
        
        // Status 100 creates the input-officer row.
        l_rowcount_serv_cent = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        
        // The insert creates a row for this officer, code and date only when the read returns 100.
        if (l_rowcount_serv_cent == (PBLong)100) {
            
            // Selected row doesn't exist insert a new one 
            uf_ins_sr_sum_officer(ls_received_by, ls_action_code, ldt_req_date, ls_service_code, ls_request_code, ls_function_code, ls_action_desc);
            
            // Zeroing keeps the locality or earlier totals out of a newly created input-officer
            // row.
            l_call_no = (PBLong)0;
            l_refer_no = (PBLong)0;
            l_count_no = (PBLong)0;
            l_open_no = (PBLong)0;
            l_closed_no = (PBLong)0;
            l_out_time_no = (PBLong)0;
            l_escalated_no = (PBLong)0;
        }
        
        // Update stats summary table 
        // Increment calls,callers,open,escalated,out of time,closed 
        l_call_no = l_call_no + l_one;
        l_refer_no = l_refer_no + ll_refer_ind;
        l_count_no = l_count_no + ll_count_only;
        l_open_no = l_open_no + ll_open_ind;
        l_closed_no = l_closed_no + ll_closed_ind;
        l_out_time_no = l_out_time_no + ll_out_time_ind;
        l_escalated_no = l_escalated_no + ll_escalated_ind;
        
        // Status -1 skips the input-officer write, but the response-officer view still runs.
        if (l_rowcount_serv_cent != (PBLong)(-1))
            uf_upd_sr_sum_officer(ls_received_by, ls_action_code, ldt_req_date, ls_service_code, ls_request_code, ls_function_code, ls_action_desc, l_call_no, l_refer_no, l_count_no, l_open_no, l_closed_no, l_out_time_no, l_escalated_no);
        
        // The response row lives in the same sr_sum_officer table. It is told apart by the code R
        // and the description RESPONSE, and it is keyed on the responsible officer instead of the
        // receiver.
        ls_action_code = "R";
        ls_action_desc = "RESPONSE";
        
        // Select exiting rows from summary table 
        l_values = new IPBValue[] { l_call_no,l_refer_no,l_count_no,l_open_no,l_closed_no,l_out_time_no,l_escalated_no };
        // If received_by and responsible_code name the same officer, the two rows still differ by
        // officer_type and action_code, so the request is counted once under each.
        PBSQL.Select(PBSession.CurrentSession.rtthis,
            new DBStatement(new DBStatement(
                new string[] { "select call_no,refer_no,count_no,open_no,closed_no,out_time_no,escalated_no  " +
                "   from sr_sum_officer    WHERE (officer_code = " , ")" +
                "AND    (officer_type = " , ")" +
                "AND    (sum_date = " , ")" +
                "AND    (service_code = " , ")" +
                "AND    (request_code = " , ")" +
                "AND    (function_code = " , ")" +
                "AND    (action_code = " , ")" },
                new IPBValue[] { ls_responsible_code,ls_action_code,ldt_req_date,ls_service_code,ls_request_code,ls_function_code,ls_action_desc }),
            new DBOutputVarInfo[] { new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),new DBOutputVarInfo(false) }),
                        new IPBValue[] { ls_responsible_code,ls_action_code,ldt_req_date,ls_service_code,ls_request_code,ls_function_code,ls_action_desc }, 
                        l_values, 
                        new PBDataType[]{PBDataType.PBLONG,PBDataType.PBLONG,PBDataType.PBLONG,PBDataType.PBLONG,PBDataType.PBLONG,
                        PBDataType.PBLONG,PBDataType.PBLONG},
                        c__traveller.GetCurrentApplication().sqlca);
        l_call_no = (PBLong)l_values[0];
        l_refer_no = (PBLong)l_values[1];
        l_count_no = (PBLong)l_values[2];
        l_open_no = (PBLong)l_values[3];
        l_closed_no = (PBLong)l_values[4];
        l_out_time_no = (PBLong)l_values[5];
        l_escalated_no = (PBLong)l_values[6];
        
        // Status 100 creates the response-officer row.
        l_rowcount_serv_cent = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        
        if (l_rowcount_serv_cent == (PBLong)100) {
            
            // Selected row doesn't exist insert a new one 
            uf_ins_sr_sum_officer(ls_responsible_code, ls_action_code, ldt_req_date, ls_service_code, ls_request_code, ls_function_code, ls_action_desc);
            
            // The reset stops the input-officer totals just written from seeding a new response
            // row.
            l_call_no = (PBLong)0;
            l_refer_no = (PBLong)0;
            l_count_no = (PBLong)0;
            l_open_no = (PBLong)0;
            l_closed_no = (PBLong)0;
            l_out_time_no = (PBLong)0;
            l_escalated_no = (PBLong)0;
        }
        
        // Update stats summary table 
        // Increment calls,callers,open,escalated,out of time,closed 
        l_call_no = l_call_no + l_one;
        // The response row gets the same increments as the input row, so one request adds one call
        // to each officer row.
        l_refer_no = l_refer_no + ll_refer_ind;
        l_count_no = l_count_no + ll_count_only;
        l_open_no = l_open_no + ll_open_ind;
        l_closed_no = l_closed_no + ll_closed_ind;
        l_out_time_no = l_out_time_no + ll_out_time_ind;
        l_escalated_no = l_escalated_no + ll_escalated_ind;
        
        // This write is the last step. The method returns nothing, so a caller cannot tell from
        // its result which views were written.
        if (l_rowcount_serv_cent != (PBLong)(-1))
            uf_upd_sr_sum_officer(ls_responsible_code, ls_action_code, ldt_req_date, ls_service_code, ls_request_code, ls_function_code, ls_action_desc, l_call_no, l_refer_no, l_count_no, l_open_no, l_closed_no, l_out_time_no, l_escalated_no);
    }
    #endregion
}


