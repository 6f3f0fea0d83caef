/*
 * Records a log-in in the pb_audit table. The user's responsible code and names are read from
 * sr_responsible, then one audit row is inserted and committed. It uses the same column layout as
 * the audit-entry writer, but with fixed markers and rel_no 0.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

[PBGroupAttribute("f_rs_write_log_entry", PBGroupType.FUNCTION, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl")]
public class c__f_rs_write_log_entry : PBFunction_Object
{
	[PBFunctionAttribute("f_rs_write_log_entry", PBModifier.PUBLIC, PBFunctionType.PBFUNCTION)]
	public static void f_rs_write_log_entry(PBString a_user_id)
	{
		PBLong ll_row = PBLong.DefaultValue;
		PBInt li_cnt = PBInt.DefaultValue;
		PBString ls_user_id = PBString.DefaultValue;
		PBString ls_officer = PBString.DefaultValue;
		PBString ls_loginevent = PBString.DefaultValue;
		PBString ls_entity = PBString.DefaultValue;
		PBString ls_sub_entity = PBString.DefaultValue;
		PBString ls_change_field = PBString.DefaultValue;
		PBString ls_record_key = PBString.DefaultValue;
		PBString ls_old_data = PBString.DefaultValue;
		PBString ls_new_data = PBString.DefaultValue;
		PBString ls_surname = PBString.DefaultValue;
		PBString ls_firstname = PBString.DefaultValue;
		PBDate ld_today = PBDate.DefaultValue;
		PBTime lt_now = PBTime.DefaultValue;
		PBDateTime ldt_timestamp = PBDateTime.DefaultValue;

		ls_user_id = a_user_id;
		ld_today = PBSystemFunctions.Today();
		lt_now = PBSystemFunctions.Now();
		ldt_timestamp = PBSystemFunctions.DateTime(ld_today, lt_now);
		IPBValue[] lv_into = new IPBValue[]{ls_officer, ls_surname, ls_firstname};
		// The lookup by user_id fills the officer code, surname and given names, in that order,
		// through lv_into.
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select responsible_code,surname,given_names     from sr_responsible    where user_id = ", " "}, new IPBValue[]{ls_user_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{ls_user_id}, lv_into, new PBDataType[]{PBDataType.String_Type, PBDataType.String_Type, PBDataType.String_Type}, c__traveller.GetCurrentApplication().sqlca);
		ls_officer = (PBString) lv_into[0];
		ls_surname = (PBString) lv_into[1];
		ls_firstname = (PBString) lv_into[2];
		// ll_row receives the lookup's SQLCode, but the insert below runs whatever that code is.
		ll_row = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		// rel_no is fixed at 0 here. Unlike the audit-entry writer, this code does not probe for
		// an existing row with the same timestamp and user.
		li_cnt = (PBInt) 0;
		ls_loginevent = (PBString) "log-in";
		ls_entity = ls_officer;
		ls_sub_entity = (PBString) "TRAVELLER";
		ls_change_field = (PBString) "";
		// For example, surname "A" and given names "B" give the record key "A, B".
		ls_record_key = (PBString) (ls_surname + (PBString) ", " + ls_firstname);
		ls_old_data = (PBString) "";
		ls_new_data = (PBString) "";
		// AutoCommit is turned off so that the explicit Commit ends the insert, then restored to
		// true afterwards.
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = (PBBoolean) false;
		// Values are bound by position, not by variable name. "log-in" goes into entity, the
		// officer code into sub_entity, "TRAVELLER" into change_field, an empty string into
		// operation, and the names into record_key.
		PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[]{"insert INTO pb_audit    (date_time_stamp,   rel_no,   user_id,   entity,   sub_entity,   change_field,   operation,   record_key,   old_data,   new_data)   VALUES (", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ")"}, new IPBValue[]{ldt_timestamp, li_cnt, ls_user_id, ls_loginevent, ls_entity, ls_sub_entity, ls_change_field, ls_record_key, ls_old_data, ls_new_data}), new IPBValue[]{ldt_timestamp, li_cnt, ls_user_id, ls_loginevent, ls_entity, ls_sub_entity, ls_change_field, ls_record_key, ls_old_data, ls_new_data}, c__traveller.GetCurrentApplication().sqlca);
		ll_row = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		ll_row = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = (PBBoolean) true;
	}
	public c__f_rs_write_log_entry()
	{
	}
}
