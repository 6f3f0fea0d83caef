/*
 * Reports whether something went out later than it was due. Each date-time argument is split into
 * a date part and a time part, and a missing time is filled in from Today(). Dates are compared
 * first, and times only break a tie. No state is kept between calls.
 */
using Sybase.PowerBuilder;

[PBGroup("u_rs_nvo_act_process", PBGroupType.Interface, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null)]
public partial class c__u_rs_nvo_act_process : PBNonVisualObject {
    [PBFunction("uf_chk_if_over", PBModifier.Public, PBFunctionType.Return)]
    public virtual PBBoolean uf_chk_if_over(PBDateTime a_due_date, PBDateTime a_due_time, PBDateTime a_out_date, PBDateTime a_out_time) {
        var this_date_txt = PBString.DefaultValue;
        var due_date = PBDate.DefaultValue;
        var out_date = PBDate.DefaultValue;
        var today_time = PBDateTime.DefaultValue;
        var due_time = PBTime.DefaultValue;
        var out_time = PBTime.DefaultValue;
        var pbLocalReturnVal0 = PBBoolean.DefaultValue;
        this_date_txt = PBSystemFunctions.@String(PBSystemFunctions.Today(), new PBString("dd/mm/yyyy"));
        PBSystemFunctions.@Date(this_date_txt);
        // today_time is reused as a scratch variable, so each argument passes through the same
        // DateTime holder before its part is extracted.
        today_time = a_due_date;
        due_date = PBSystemFunctions.@Date(today_time);
        today_time = a_due_time;
        due_time = PBSystemFunctions.@Time(today_time);
        if ((bool) PBSystemFunctions.IsNull(due_time)) {
            due_time = PBSystemFunctions.@Time(PBSystemFunctions.Today());
        }
        today_time = a_out_date;
        out_date = PBSystemFunctions.@Date(today_time);
        today_time = a_out_time;
        out_time = PBSystemFunctions.@Time(today_time);
        if ((bool) PBSystemFunctions.IsNull(out_time)) {
            out_time = PBSystemFunctions.@Time(PBSystemFunctions.Today());
        }
        // For example, 12 May against a due date of 11 May is over at any time; 10 May 14:30
        // against 10 May 14:00 is over, while equal times give false.
        if ((bool) (out_date > due_date)) {
            pbLocalReturnVal0 = new PBBoolean(true);
        } else {
            if ((bool) (out_date == due_date)) {
                if ((bool) (out_time > due_time)) {
                    pbLocalReturnVal0 = new PBBoolean(true);
                } else {
                    pbLocalReturnVal0 = new PBBoolean(false);
                }
            } else {
                pbLocalReturnVal0 = new PBBoolean(false);
            }
        }
        return pbLocalReturnVal0;
    }
}
