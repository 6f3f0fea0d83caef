/*
 * Builds the display text for who an escalation was sent to. It reads the responsible officer code
 * and the free-text recipient from sr_escalate_log for one request, action, date and time. The
 * code is turned into a name through f_rs_get_officer_name, and the free-text recipient is
 * appended in parentheses.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
[Sybase.PowerBuilder.PBGroup("f_rs_get_sent_to", PBGroupType.Function, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl")]
public class c__f_rs_get_sent_to : Sybase.PowerBuilder.PBFunction_Object
{
	[Sybase.PowerBuilder.PBFunction("f_rs_get_sent_to", PBModifier.Public, PBFunctionType.Function)]
	public static Sybase.PowerBuilder.PBString f_rs_get_sent_to(Sybase.PowerBuilder.PBDecimal a_req_id, Sybase.PowerBuilder.PBDecimal a_act_id, Sybase.PowerBuilder.PBDateTime a_date_dt, Sybase.PowerBuilder.PBDateTime a_time_dt)
	{
		PBLong l_ret_value = PBLong.DefaultValue;
		PBString l_sent_to_code = PBString.DefaultValue;
		PBString l_sent_to_other = PBString.DefaultValue;
		PBString l_sent_to_officer = PBString.DefaultValue;
		PBString l_sent_to_name = PBString.DefaultValue;
		PBDateTime l_date = PBDateTime.DefaultValue;
		PBDateTime l_time = PBDateTime.DefaultValue;
		PBDecimal l_reqid = new PBDecimal(0M, 0);
		PBDecimal l_actid = new PBDecimal(0M, 0);
		l_reqid.AssignFrom( a_req_id );
		l_actid.AssignFrom( a_act_id );
		l_date = a_date_dt;
		l_time = a_time_dt;
		// PBSQL.Select writes the fetched values into the slots of this array, not into the locals
		// it was built from, so the results are read back from l_outputs after the call.
		IPBValue[] l_outputs = new IPBValue[] {
		l_sent_to_code,
		l_sent_to_other};
		PBSQL.Select(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {
		"select responsible_code,sent_to" +
		"     from sr_escalate_log" +
		"    where request_id = ",
		"    and action_id = ",
		"    and escalate_date = ",
		"    and escalate_time = ",
		" "}, new Sybase.PowerBuilder.IPBValue[] {
		l_reqid,
		l_actid,
		l_date,
		l_time}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
		new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
		new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new IPBValue[] {
		l_reqid,
		l_actid,
		l_date,
		l_time}, l_outputs, new PBDataType[] {
		PBDataType.String,
		PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		l_sent_to_code = (PBString) l_outputs[0];
		l_sent_to_other = (PBString) l_outputs[1];
		l_ret_value = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		// The officer name is looked up only for a non-null, non-empty code; otherwise
		// l_sent_to_name keeps its default and the name part is left out.
		if ( (bool) ( ! (PBSystemFunctions.IsNull( l_sent_to_code ) | l_sent_to_code == "")) )
		{
			l_sent_to_name = c__f_rs_get_officer_name.f_rs_get_officer_name(  l_sent_to_code );
		}
		// Empty or null free text adds nothing. Any other value is wrapped, for example Desk
		// becomes (Desk), and it is joined to the name with no space in between.
		if ( (bool) (PBSystemFunctions.IsNull( l_sent_to_other ) | l_sent_to_other == "") )
		{
			l_sent_to_other = new PBString("");
		}
		else
		{
			l_sent_to_other = new PBString("(") + l_sent_to_other + new PBString(")");
		}
		if ( (bool) ( ! (PBSystemFunctions.IsNull( l_sent_to_name ) | l_sent_to_name == "")) )
		{
			l_sent_to_officer = l_sent_to_name + l_sent_to_other;
		}
		else
		{
			l_sent_to_officer = l_sent_to_other;
		}
		return (l_sent_to_officer);
    }

	public c__f_rs_get_sent_to()
	{
	}
}
