/*
 * Finds who most recently completed a record's details. A cursor over sr_event_det selects rows
 * for the given key with key class 'A', event type 'Detail' and description 'Details Completed',
 * newest first. It is opened, fetched once and closed, and the first responsible_code is returned,
 * or an empty string when there is none.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

[PBGroupAttribute("f_rs_who_closed_act", PBGroupType.FUNCTION, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl")]
public class c__f_rs_who_closed_act : PBFunction_Object
{
	[PBFunctionAttribute("f_rs_who_closed_act", PBModifier.PUBLIC, PBFunctionType.PBFUNCTION)]
	public static PBString f_rs_who_closed_act(PBLong a_param)
	{
		PBLong ll_null = PBLong.DefaultValue;
		PBLong ll_act = PBLong.DefaultValue;
		PBString ls_who = PBString.DefaultValue;
		PBString ls_null = PBString.DefaultValue;
		PBString ls_me_code = PBString.DefaultValue;
		DBCursor cd_who = null;

		ll_act = a_param;
		ls_null = (PBString) "";
		// The key is bound between the two SQL fragments. Ordering by event_datetime descending
		// makes the single fetch below read the latest completion.
		cd_who = new DBCursor("__DBVARPrefix_c9", new string[]{"   select responsible_code    from sr_event_det    where key_id = ", "    and key_class = 'A'    and event_type = 'Detail'    and event_desc = 'Details Completed'    order by event_datetime desc "}, new IPBValue[]{ll_act}, c__traveller.GetCurrentApplication().sqlca);
		if (cd_who == null)
			cd_who = new DBCursor("__DBVARPrefix_c9", new string[]{"   select responsible_code    from sr_event_det    where key_id = ", "    and key_class = 'A'    and event_type = 'Detail'    and event_desc = 'Details Completed'    order by event_datetime desc "}, new IPBValue[]{ll_act}, c__traveller.GetCurrentApplication().sqlca);
		PBSQL.Open(PBSession.CurrentSession.rtthis, cd_who);
		IPBValue[] lv_into = new IPBValue[]{ls_who};
		// Only one Fetch is made, so only the newest matching row is read. The value arrives in
		// lv_into and is copied out on the next line.
		PBSQL.Fetch(PBSession.CurrentSession.rtthis, (DBDeclaration) cd_who, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.String_Type}, lv_into);
		ls_who = (PBString) lv_into[0];
		ll_null = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		// ll_null holds the fetch's SQLCode. Only 0, meaning a row was read, keeps the fetched
		// code; no rows or an error leaves it empty.
		if (ll_null == 0)
		{
			ls_me_code = ls_who;
		}
		else
		{
			ls_me_code = (PBString) "";
		}
		PBSQL.Close(PBSession.CurrentSession.rtthis, (DBDeclaration) cd_who);
		// A null column value and an empty string both yield the empty string, so the result is
		// never null.
		if (PBSystemFunctions.IsNull((PBAny) ls_me_code) | ls_me_code == (PBString) "")
		{
			ls_null = (PBString) "";
		}
		else
		{
			ls_null = ls_me_code;
		}
		return ls_null;
	}
	public c__f_rs_who_closed_act()
	{
	}
}
