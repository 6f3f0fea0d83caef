/*
 * Closes or updates a service request by joining its stored final figures with new status values
 * and writing them back in one update. uf_close_request reads the final figures from uf_req_final,
 * sets the revised flag from a_change, and then either stamps a closed status or keeps the stored
 * one. The same request id goes to uf_stats_req_rem before the update and to uf_stats_req_new
 * after it, and that order is kept.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using IPB_Session = Sybase.PowerBuilder.IPBSession;
using PB_Session = Sybase.PowerBuilder.Web.PBSession;

[PBGroup("u_rs_nvo_req_process", PBGroupType.pbgroup_classlib, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
public partial class c__u_rs_nvo_req_process : PBNonVisualObject 
{
	[PBVariable(VariableTypeKind.pbinstance,"iu_act_process", null,"u_rs_nvo_req_process")]
	public c__u_rs_nvo_act_process iu_act_process;

	[PBFunction("uf_close_request", PBModifier.None, PBFunctionType.Function)]
	public virtual void uf_close_request (PBLong a_req_id, PBBoolean a_close, PBBoolean a_change)
	{
		PBLong  l_req_id = PBLong.DefaultValue;
		PBInt  l_taken_hrs = PBInt.DefaultValue;
		PBInt  l_over_hrs = PBInt.DefaultValue;
		PBInt  l_under_hrs = PBInt.DefaultValue;
		PBString  l_in_time = PBString.DefaultValue;
		PBString  l_status_code = PBString.DefaultValue;
		PBString  l_fin_ind = PBString.DefaultValue;
		PBString  l_rev_ind = PBString.DefaultValue;
		PBString  l_escalate = PBString.DefaultValue;
		PBDateTime  l_status_date = PBDateTime.DefaultValue;
		PBDateTime  l_status_time = PBDateTime.DefaultValue;
		PBBoolean  l_req_close = PBBoolean.DefaultValue;
		PBBoolean  l_req_change = PBBoolean.DefaultValue;
		c__st_rs_req_final  l_req_final = (c__st_rs_req_final)(object)((IPB_Session)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_final));
		l_req_id = a_req_id;
		l_req_close = a_close;
		l_req_change = a_change;
		// The in-time, escalation flag and taken, over and under hours copied next all come from
		// this structure, so it must be filled first.
		l_req_final = (c__st_rs_req_final)(object)PBSystemFunctions.PBClone((PBPowerObject)uf_req_final(l_req_id));
		l_in_time = l_req_final.s_in_time;
		l_escalate = l_req_final.s_escalate;
		l_taken_hrs = (PBInt)l_req_final.s_taken_hrs;
		l_over_hrs = (PBInt)l_req_final.s_over_hrs;
		l_under_hrs = (PBInt)l_req_final.s_under_hrs;
		uf_stats_req_rem(l_req_id);
		// The revised flag is "Y" only when a_change is true and "N" otherwise, whether or not the
		// request is closed.
		if ((bool)(l_req_change == new PBBoolean(true))){
			l_rev_ind = new PBString("Y");
		}else{
			l_rev_ind = new PBString("N");
		}
		if ((bool)(l_req_close == new PBBoolean(true))){
			l_fin_ind = new PBString("Y");
			l_status_code = new PBString("CLOSED");
			// The status date holds today's date alone, while the status time on the next line
			// joins today's date with the current time.
			l_status_date = PBSystemFunctions.DateTime((PBAny)PBSystemFunctions.Today());
			l_status_time = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());
		}else{
			// When not closing, the stored finalised flag, status code, status date and status time
			// are read back and written again unchanged.
			IPBValue[] l_into = new IPBValue[] { l_fin_ind, l_status_code, l_status_date, l_status_time };
			DBStatement l_stmt = new DBStatement(
				new DBStatement(
					new string[] { "select finalised_ind,status_code,status_date,status_time     from sr_requests    where request_id = ", " " },
					new IPBValue[] { l_req_id }),
				new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
			// The select uses the application's sqlca with the request id as its only bound value,
			// and the four results come back in l_into in column order.
			PBSQL.Select(PB_Session.CurrentSession.rtthis, l_stmt, new IPBValue[] { l_req_id }, l_into, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.DateTime, PBDataType.DateTime }, c__traveller.GetCurrentApplication().sqlca);
			l_fin_ind = (PBString)(object)l_into[0];
			l_status_code = (PBString)(object)l_into[1];
			l_status_date = (PBDateTime)(object)l_into[2];
			l_status_time = (PBDateTime)(object)l_into[3];
		}
		// Arguments go in this order: id, status code, finalised flag, revised flag, status date
		// and time, then escalation, in-time and the three hour counts.
		uf_upd_sr_requests_8(l_req_id, l_status_code, l_fin_ind, l_rev_ind, l_status_date, l_status_time, l_escalate, l_in_time, l_taken_hrs, l_over_hrs, l_under_hrs);
		uf_stats_req_new(l_req_id);
		return;
	}
}
