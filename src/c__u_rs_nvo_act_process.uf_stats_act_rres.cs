/*
 * Takes back one action's share of the daily outcome totals. It first reads the action's
 * assignment row from sr_assigned_to to get its request, assign date, outcome code and the
 * finalised, in-time and escalated flags. Each flag and the caller's count flag become a delta of
 * -1 or 0. The SR_SUM_OUTCOME row for outcome, assign date, service, request and function is then
 * read, or created through uf_ins_sr_sum_outcome when missing. Each delta is added to its total
 * and the seven results go to uf_upd_sr_sum_outcome.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__u_rs_nvo_act_process:PBNonVisualObject
{
	/// <summary>
	/// a_count picks which total the action is taken from: "Y" takes it from COUNT_NO, any other
	/// value from REFER_NO.
	/// </summary>
	[PBFunctionAttribute("uf_stats_act_rres", PBModifier.Public, PBFunctionType.UserFunction)]
	public virtual void uf_stats_act_rres(PBLong a_act_id, PBString a_service, PBString a_request, PBString a_function, PBString a_count)
	{
		PBLong ll_act;


		PBLong ll_request = PBLong.DefaultValue;
		PBLong ll_no_count = PBLong.DefaultValue;
		PBLong ll_mtrxres;
		PBLong ll_mtrxresref;
		PBLong ll_no_act = new PBLong();
		PBLong ll_no_request = new PBLong();
		PBLong ll_no_function = new PBLong();
		PBLong ll_no_count1 = new PBLong();
		PBLong ll_no_mtrxresref = new PBLong();
		PBLong ll_count_no = new PBLong();
		PBLong ll_count_no1 = new PBLong();
		PBLong ll_count_no3 = new PBLong();
		PBLong ll_count_no4 = new PBLong();
		PBLong ll_count_no5 = new PBLong();
		PBLong ll_count_no6 = new PBLong();
		PBLong ll_count_no7 = new PBLong();
		PBLong ll_count1 = new PBLong();
		PBLong ll_count2 = new PBLong();
		PBLong ll_count3 = new PBLong();
		PBLong ll_count4 = new PBLong();
		PBLong ll_no_count2 = new PBLong();
		PBLong ll_no_count3 = new PBLong();
		PBLong ll_no_count4 = new PBLong();
		PBString ls_service;
		PBString ls_request;
		PBString ls_function;
		PBString ls_respons_code = PBString.DefaultValue;
		PBString ls_assign = PBString.DefaultValue;
		PBString ls_finalised = PBString.DefaultValue;
		PBString ls_intime = PBString.DefaultValue;
		PBString ls_esc = PBString.DefaultValue;
		PBString ls_outcode = PBString.DefaultValue;
		PBString ls_count;
		PBDateTime ld_assigndt = PBDateTime.DefaultValue;
		ll_act = a_act_id;
		ls_service = a_service;
		ls_request = a_request;
		ls_function = a_function;
		// A null function code is replaced by a single blank before it is used as a key, since an
		// SQL equality test against null never matches a row.
		if (PBSystemFunctions.IsNull(ls_function))
		{
			ls_function = new PBString(" ");
		}

		ls_count = a_count;
		// The select fills this array by position, so the column list, this array and the type
		// list must stay in the same order. The values are then read back by the same index.
		IPBValue[] lv_assigned = new IPBValue[]{ll_request, ls_respons_code, ld_assigndt, ls_assign, ls_finalised, ls_intime, ls_esc, ls_outcode};
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new[]{"select request_id,responsible_code,assign_date,reason_assigned,   finalised_ind,in_time_ind,escalated_ind,outcome_code     from sr_assigned_to    where action_id = ",
		 " "}, new IPBValue[]{ll_act }), new[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{ll_act }, lv_assigned, new[]{PBDataType.Long, PBDataType.String, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		ll_request = (PBLong)lv_assigned[0];
		ls_respons_code = (PBString)lv_assigned[1];
		ld_assigndt = (PBDateTime)lv_assigned[2];
		ls_assign = (PBString)lv_assigned[3];
		ls_finalised = (PBString)lv_assigned[4];
		ls_intime = (PBString)lv_assigned[5];
		ls_esc = (PBString)lv_assigned[6];
		ls_outcode = (PBString)lv_assigned[7];
		// A null or empty outcome is filed under "NORESPONSE", so the action is still matched to a
		// summary row.
		if (PBSystemFunctions.IsNull(ls_outcode) | ls_outcode == new PBString(""))
		{
			ls_outcode = new PBString("NORESPONSE");
		}

		// Every action takes one off CALL_NO, whatever its flags.
		ll_mtrxres = new PBInt(-1);
		// The two deltas are opposites. With a_count "Y", REFER_NO gets 0 and COUNT_NO gets -1;
		// otherwise REFER_NO gets -1 and COUNT_NO gets 0.
		if (ls_count == new PBString("Y"))
		{
			ll_mtrxresref = new PBInt(-1);
			ll_no_mtrxresref = new PBInt(0);
		}
		else
		{
			ll_no_mtrxresref = new PBInt(-1);
			ll_mtrxresref = new PBInt(0);
		}

		// A finalised action is taken off CLOSED_NO, through ll_count1. An unfinished one is taken
		// off OPEN_NO, through ll_count4.
		if (ls_finalised == new PBString("Y"))
		{
			ll_count1 = new PBInt(-1);
			ll_count4 = new PBInt(0);
		}
		else
		{
			ll_count4 = new PBInt(-1);
			ll_count1 = new PBInt(0);
		}

		// Only an action not done in time lowers OUT_TIME_NO.
		if (ls_intime == new PBString("Y"))
		{
			ll_count2 = new PBInt(0);
		}
		else
		{
			ll_count2 = new PBInt(-1);
		}

		// Only an escalated action lowers ESCALATED_NO.
		if (ls_esc == new PBString("Y"))
		{
			ll_count3 = new PBInt(-1);
		}
		else
		{
			ll_count3 = new PBInt(0);
		}

		// The columns map by position: CALL_NO, REFER_NO, COUNT_NO, OPEN_NO, CLOSED_NO,
		// OUT_TIME_NO, ESCALATED_NO. ll_no_count1 is OPEN_NO and ll_no_count4 is ESCALATED_NO.
		IPBValue[] lv_sums = new IPBValue[]{ll_no_request, ll_no_function, ll_no_count, ll_no_count1, ll_no_count2, ll_no_count3, ll_no_count4};
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new[]{"select CALL_NO,   REFER_NO,   COUNT_NO,   OPEN_NO,   CLOSED_NO,   OUT_TIME_NO,   ESCALATED_NO     from SR_SUM_OUTCOME    WHERE (OUTCOME_CODE = ",
		 ")AND    (SUM_DATE = ",
		 ")AND    (SERVICE_CODE = ",
		 ")AND    (REQUEST_CODE = ",
		 ")AND    (FUNCTION_CODE = ",
		 ")"}, new IPBValue[]{ls_outcode, ld_assigndt, ls_service, ls_request, ls_function }), new[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{ls_outcode, ld_assigndt, ls_service, ls_request, ls_function }, lv_sums, new[]{PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
		ll_no_request = (PBLong)lv_sums[0];
		ll_no_function = (PBLong)lv_sums[1];
		ll_no_count = (PBLong)lv_sums[2];
		ll_no_count1 = (PBLong)lv_sums[3];
		ll_no_count2 = (PBLong)lv_sums[4];
		ll_no_count3 = (PBLong)lv_sums[5];
		ll_no_count4 = (PBLong)lv_sums[6];
		// A failed select leaves the stored totals untouched. Only 100 (no row found) is treated
		// as a missing summary row: one is inserted and all the totals start from zero.
		ll_no_act = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		if (ll_no_act != new PBInt(0) && ll_no_act != new PBInt(100))
		{
			return;
		}
		if (ll_no_act != new PBInt(0))
		{
			uf_ins_sr_sum_outcome(ls_outcode, ld_assigndt, ls_service, ls_request, ls_function);
			ll_no_request = new PBInt(0);
			ll_no_function = new PBInt(0);
			ll_no_count = new PBInt(0);
			ll_no_count1 = new PBInt(0);
			ll_no_count2 = new PBInt(0);
			ll_no_count3 = new PBInt(0);
			ll_no_count4 = new PBInt(0);
		}

		// Example: CALL_NO 5, REFER_NO 3 and COUNT_NO 2 with a_count "N" give 4, 2 and 2. For a
		// finalised action, CLOSED_NO 7 becomes 6 and OPEN_NO stays the same.
		ll_count_no = ll_no_request + ll_mtrxres;
		ll_count_no1 = ll_no_function + ll_no_mtrxresref;
		ll_count_no3 = ll_no_count + ll_mtrxresref;
		ll_count_no4 = ll_no_count1 + ll_count4;
		ll_count_no5 = ll_no_count2 + ll_count1;
		ll_count_no6 = ll_no_count3 + ll_count2;
		ll_count_no7 = ll_no_count4 + ll_count3;
		// Passes the same five key values used in the select, then the seven new totals in column
		// order.
		uf_upd_sr_sum_outcome(ls_outcode, ld_assigndt, ls_service, ls_request, ls_function, ll_count_no, ll_count_no1, ll_count_no3, ll_count_no4, ll_count_no5, ll_count_no6, ll_count_no7);
	}

}
