/*
 * Writes one row to the pb_audit table for a change: the user, entity, sub-entity, field,
 * operation, record key, and old and new values. Rows are keyed by the current date-time, the user
 * and a sequence number. A probing loop picks the first unused sequence number counting up from 0
 * for that timestamp and user. The insert is then committed explicitly with AutoCommit off.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

[PBGroupAttribute("f_rs_write_audit_entry", PBGroupType.FUNCTION, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl")]
public class c__f_rs_write_audit_entry : PBFunction_Object
{
	[PBFunctionAttribute("f_rs_write_audit_entry", PBModifier.PUBLIC, PBFunctionType.PBFUNCTION)]
	public static void f_rs_write_audit_entry(ref PBString a_officer, PBString a_entity, PBString a_sub_entity, PBString a_field, PBString a_operation, PBString a_key, PBString a_old, PBString a_new)
	{
		PBLong ll_rowcount = PBLong.DefaultValue;
		PBInt li_cnt = PBInt.DefaultValue;
		PBString ls_opertation = PBString.DefaultValue;
		PBString ls_entity = PBString.DefaultValue;
		PBString ls_sub_entity = PBString.DefaultValue;
		PBString ls_change_field = PBString.DefaultValue;
		PBString ls_user_id = PBString.DefaultValue;
		PBString ls_record_key = PBString.DefaultValue;
		PBString ls_found_entity = PBString.DefaultValue;
		PBString ls_old = PBString.DefaultValue;
		PBString ls_new = PBString.DefaultValue;
		PBString ls_tran = PBString.DefaultValue;
		PBDate ld_today = PBDate.DefaultValue;
		PBTime lt_now = PBTime.DefaultValue;
		PBDateTime ldt_timestamp = PBDateTime.DefaultValue;

		ls_user_id = a_officer;
		ls_entity = a_entity;
		ls_sub_entity = a_sub_entity;
		ls_change_field = a_field;
		ls_opertation = a_operation;
		ls_record_key = a_key;
		// Old and new values are cut to their first 1000 characters before being stored; shorter
		// values pass unchanged.
		ls_old = PBSystemFunctions.Left(a_old, (PBLong) 1000);
		ls_new = PBSystemFunctions.Left(a_new, (PBLong) 1000);
		ld_today = PBSystemFunctions.Today();
		lt_now = PBSystemFunctions.Now();
		// Several entries from the same user can share this timestamp value; rel_no, chosen below,
		// tells them apart.
		ldt_timestamp = PBSystemFunctions.DateTime(ld_today, lt_now);
		li_cnt = (PBInt) 0;
		ls_tran = (PBString) "Y";
		// For example, if rows with rel_no 0 and 1 already exist for this timestamp and user, the
		// probe finds 0, then 1, misses 2, and leaves li_cnt at 2. Any non-zero SQLCode ends the
		// loop, not only "not found".
		while (ls_tran == "Y")
		{
			IPBValue[] lv_into = new IPBValue[]{ls_found_entity};
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select entity     from pb_audit    where date_time_stamp = ", "    and rel_no = ", "    and user_id = ", " "}, new IPBValue[]{ldt_timestamp, li_cnt, ls_user_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{ldt_timestamp, li_cnt, ls_user_id}, lv_into, new PBDataType[]{PBDataType.String_Type}, c__traveller.GetCurrentApplication().sqlca);
			ls_found_entity = (PBString) lv_into[0];
			if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
			{
				li_cnt = (PBInt) (li_cnt + (PBLong) 1);
			}
			else
			{
				ls_tran = (PBString) "N";
			}
		}
		// AutoCommit is switched off on the shared application transaction object so that the
		// insert is ended by the explicit Commit. It is then switched back on.
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = (PBBoolean) false;
		// Bound values follow the column list in order, with the truncated old and new data last.
		PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[]{"insert INTO pb_audit    (date_time_stamp,   rel_no,   user_id,   entity,   sub_entity,   change_field,   operation,   record_key,   old_data,   new_data)   VALUES (", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ")"}, new IPBValue[]{ldt_timestamp, li_cnt, ls_user_id, ls_entity, ls_sub_entity, ls_change_field, ls_opertation, ls_record_key, ls_old, ls_new}), new IPBValue[]{ldt_timestamp, li_cnt, ls_user_id, ls_entity, ls_sub_entity, ls_change_field, ls_opertation, ls_record_key, ls_old, ls_new}, c__traveller.GetCurrentApplication().sqlca);
		ll_rowcount = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		// The SQLCodes of the insert and the commit are stored in ll_rowcount; the method returns
		// nothing and raises nothing from them.
		ll_rowcount = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = (PBBoolean) true;
	}
	public c__f_rs_write_audit_entry()
	{
	}
}
