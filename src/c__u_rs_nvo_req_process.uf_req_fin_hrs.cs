using Sybase.PowerBuilder;

public partial class c__u_rs_nvo_req_process : PBNonVisualObject
{

    /// <summary>
    /// Recomputes a finalised request's figures from the request's own times rather than from its
    /// assignments: time taken runs from the request time to the finish time, and the finish time
    /// against the booked (due) time gives the in-time flag and the over or under time. Like the
    /// other figures here the "hours" are working minutes from uf_time_between_dates, on the
    /// request's calendar rules (uf_get_req_dets takes the function's rules only when its override
    /// flag is "Y", the same choice the caller made for the service, request and function codes it
    /// passes). The final and escalate flags and the finish date and time are uf_req_final's.
    /// The request is in time only when the booked time is on or after the finish time; a missing
    /// time leaves the figures that need it at 0.
    /// </summary>
    [PBFunction("uf_req_fin_hrs", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__st_rs_req_final uf_req_fin_hrs(PBDateTime a_req_time, PBDateTime a_bkd_time, PBDateTime a_fin_time, PBLong a_req_id, PBString a_service_code, PBString a_request_code, PBString a_function_code)
    {
        PBLong ll_taken = 0;

        PBLong ll_over = 0;

        PBLong ll_under = 0;

        PBString ls_in_time_ind = "N";

        c__st_rs_req_final lst_final = (c__st_rs_req_final)PBSystemFunctions.PBClone(this.uf_req_final(a_req_id));

        if (!(bool)PBSystemFunctions.IsNull(a_req_time) && !(bool)PBSystemFunctions.IsNull(a_fin_time))
        {
            ll_taken = this.uf_time_between_dates(a_req_id, a_req_time, a_fin_time);
        }
        if (!(bool)PBSystemFunctions.IsNull(a_bkd_time) && !(bool)PBSystemFunctions.IsNull(a_fin_time))
        {
            if ((bool)(a_bkd_time >= a_fin_time))
            {
                ls_in_time_ind = "Y";
                ll_under = this.uf_time_between_dates(a_req_id, a_fin_time, a_bkd_time);
            }
            else
            {
                ll_over = this.uf_time_between_dates(a_req_id, a_bkd_time, a_fin_time);
            }
        }
        lst_final.s_in_time = ls_in_time_ind;
        lst_final.s_taken_hrs = ll_taken;
        lst_final.s_over_hrs = ll_over;
        lst_final.s_under_hrs = ll_under;
        return lst_final;
    }

}
