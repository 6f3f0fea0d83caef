/*
 * Searches customer names: when istr_property_sys is "X", it collects customer ids from
 * vn_view_elrilin_customers whose "surname first_name" or "first_name surname" matches the search
 * text. The match is exact when ib_match is set and a LIKE pattern otherwise. Each id is then
 * looked up in sr_new_name through the application's sqlca, and only ids with no row there have
 * their name details read through proptransobj. Those become c__search_details entries of type
 * "MagiQ Name", appended after whatever ist_search_list.search_dets already holds.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_search : PBNonVisualObject {
	/// <summary>
	/// Reads its inputs from the instance fields istr_property_sys, istr_search_string, ib_match
	/// and il_limit, returns nothing, and reports only by appending to ist_search_list.search_dets.
	/// </summary>
	[PBFunction("of_get_magiq_names", PBModifier.Public, PBFunctionType.Function)]
	public virtual void of_get_magiq_names() {
		PBLong il_count = PBLong.DefaultValue;
		PBLong sqlcode = PBLong.DefaultValue;
		PBLong il_customer_id = PBLong.DefaultValue;
		PBUnboundedLongArray ila_customer_id = new PBUnboundedLongArray();
		PBLong row_count = PBLong.DefaultValue;
		PBLong il_name_npfx_ctr = PBLong.DefaultValue;
		PBLong il_pos = PBLong.DefaultValue;
		PBLong ll_len = PBLong.DefaultValue;
		PBString is_desc = PBString.DefaultValue;
		PBString ls_surname = PBString.DefaultValue;
		PBString ls_first_name = PBString.DefaultValue;
		PBString ls_title = PBString.DefaultValue;
		PBString ls_work_phone = PBString.DefaultValue;
		PBString ls_phone = PBString.DefaultValue;
		PBString ls_email = PBString.DefaultValue;
		PBString ls_part1 = PBString.DefaultValue;
		PBString ls_part2 = PBString.DefaultValue;
		PBString ls_work_phone1 = PBString.DefaultValue;
		PBString ls_step1 = PBString.DefaultValue;
		PBString ls_description = PBString.DefaultValue;
		PBString ls_search_string = PBString.DefaultValue;
		IPBValue[] lva_fetch_values = null;
		IPBValue[] lva_name_values = null;
		IPBValue[] lva_customer_values = null;
		c__search_details lo_search_info = (c__search_details) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
		Sybase.PowerBuilder.DB.DBCursor c_elrilin_search = null;
		Sybase.PowerBuilder.DB.DBCursor c_elrilin_search_conds = null;
		// Any value other than "X" returns before any query runs, leaving the search list
		// untouched.
		if(this.istr_property_sys != new PBString("X")) {
			return;
		}
		is_desc = new PBString("MagiQ Name");
		ls_part1 = PBSystemFunctions.Trim(this.istr_part1);
		ls_part2 = PBSystemFunctions.Trim(this.istr_part2);
		if((PBBoolean) (ls_part2 == new PBString(""))) {
			ls_part2 = ls_part1;
		}
		ls_part1 = ls_part1 + new PBString("%");
		ls_part2 = ls_part2 + new PBString("%");
		ls_search_string = this.istr_search_string;
		if((PBBoolean) (this.ib_match == new PBBoolean(true))) {
			// Strips one quote at each end for an exact match, e.g. "'Smith'": the first Pos finds
			// 1, leaving "Smith'"; Len is then 6, so the search starts at 5, finds 6 and leaves
			// "Smith".
			il_pos = PBSystemFunctions.Pos(ls_search_string, new PBString("'"), new PBInt(1));
			if((PBBoolean) (il_pos > new PBInt(0))) {
				ls_search_string = PBSystemFunctions.Trim(PBSystemFunctions.Replace(ls_search_string, il_pos, new PBInt(1), new PBString("")));
			}
			// Starting at Len-1 means only a quote in the last two characters is found here.
			il_pos = PBSystemFunctions.Pos(ls_search_string, new PBString("'"), PBSystemFunctions.Len(ls_search_string) - new PBInt(1));
			if((PBBoolean) (il_pos > new PBInt(0))) {
				ls_search_string = PBSystemFunctions.Trim(PBSystemFunctions.Replace(ls_search_string, il_pos, new PBInt(1), new PBString("")));
			}
			// Compares both name orders case-insensitively through Upper, with the search string
			// bound once for each order; DISTINCT keeps each customer id once.
			c_elrilin_search = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c8", new string[] {
						"   select distinct customer_id    from vn_view_elrilin_customers    where (Upper (concat (surname,' ',first_name))= upper (", 
			"))Or    (Upper (concat (first_name,' ',surname))= upper (", 
			"))   order by surname,first_name    "}
			, new IPBValue[] {ls_search_string, ls_search_string}, proptransobj);
			if(c_elrilin_search == null) {
				c_elrilin_search = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c8", new string[] {
						"   select distinct customer_id    from vn_view_elrilin_customers    where (Upper (concat (surname,' ',first_name))= upper (", 
				"))Or    (Upper (concat (first_name,' ',surname))= upper (", 
				"))   order by surname,first_name    "}
				, new IPBValue[] {ls_search_string, ls_search_string}, proptransobj);
			}
			Sybase.PowerBuilder.DB.PBSQL.Open(PBSession.CurrentSession.rtthis, c_elrilin_search);
			il_count = new PBInt(0);
			sqlcode = new PBInt(0);
			// Runs until SQLCode is non-zero at end of rows or on error, or until it is forced to
			// 1 at the limit. The row that passes the limit is still stored, so with il_limit 20
			// the 21st fetch sets sqlcode to 1 and 21 ids are kept.
			while((PBBoolean) (sqlcode == new PBInt(0))) {
				lva_fetch_values = new IPBValue[] {il_customer_id};
				Sybase.PowerBuilder.DB.PBSQL.Fetch(PBSession.CurrentSession.rtthis, c_elrilin_search, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.NextRow), new PBDataType[] {PBDataType.Long}, lva_fetch_values);
				il_customer_id = (PBLong) lva_fetch_values[0];
				sqlcode = proptransobj.SQLCode;
				if((PBBoolean) (sqlcode == new PBInt(0))) {
					il_count = il_count + new PBInt(1);
					if((PBBoolean) (il_count > this.il_limit)) {
						sqlcode = new PBInt(1);
					}
					((PBArray) ila_customer_id)[ila_customer_id.Extend((int) il_count)] = (object) il_customer_id;
				}
			}
			Sybase.PowerBuilder.DB.PBSQL.Close(PBSession.CurrentSession.rtthis, c_elrilin_search);
		}
		else {
			// Partial mode: f_global_replace is given a space and "%", and the result is wrapped
			// in "%" so the LIKE matches anywhere, e.g. "smith" becomes "%smith%".
			ls_search_string = c__f_global_replace.f_global_replace(ls_search_string, new PBString(" "), new PBString("%"));
			ls_search_string = new PBString("%") + ls_search_string + new PBString("%");
			c_elrilin_search_conds = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c9", new string[] {
						"   select customer_id    from vn_view_elrilin_customers    where (Upper (concat (surname,' ',first_name))like upper (", 
			"))Or    (Upper (concat (first_name,' ',surname))like upper (", 
			"))   order by surname,first_name    "}
			, new IPBValue[] {ls_search_string, ls_search_string}, proptransobj);
			if(c_elrilin_search_conds == null) {
				c_elrilin_search_conds = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c9", new string[] {
						"   select customer_id    from vn_view_elrilin_customers    where (Upper (concat (surname,' ',first_name))like upper (", 
				"))Or    (Upper (concat (first_name,' ',surname))like upper (", 
				"))   order by surname,first_name    "}
				, new IPBValue[] {ls_search_string, ls_search_string}, proptransobj);
			}
			Sybase.PowerBuilder.DB.PBSQL.Open(PBSession.CurrentSession.rtthis, c_elrilin_search_conds);
			il_count = new PBInt(0);
			sqlcode = new PBInt(0);
			// Same limit rule as the exact-match loop: up to il_limit + 1 ids are collected.
			while((PBBoolean) (sqlcode == new PBInt(0))) {
				lva_fetch_values = new IPBValue[] {il_customer_id};
				Sybase.PowerBuilder.DB.PBSQL.Fetch(PBSession.CurrentSession.rtthis, c_elrilin_search_conds, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.NextRow), new PBDataType[] {PBDataType.Long}, lva_fetch_values);
				il_customer_id = (PBLong) lva_fetch_values[0];
				sqlcode = proptransobj.SQLCode;
				if((PBBoolean) (sqlcode == new PBInt(0))) {
					il_count = il_count + new PBInt(1);
					if((PBBoolean) (il_count > this.il_limit)) {
						sqlcode = new PBInt(1);
					}
					((PBArray) ila_customer_id)[ila_customer_id.Extend((int) il_count)] = (object) il_customer_id;
				}
			}
			Sybase.PowerBuilder.DB.PBSQL.Close(PBSession.CurrentSession.rtthis, c_elrilin_search_conds);
		}
		// il_customer_id is reused here as the number of ids collected, and in the loop row_count
		// holds the current customer id, not a count.
		il_customer_id = PBSystemFunctions.UpperBound((PBAny) ila_customer_id);
		il_count = new PBInt(0);
		while((PBBoolean) (il_count < il_customer_id)) {
			il_count = il_count + new PBInt(1);
			row_count = (PBLong) ((PBArray) ila_customer_id)[il_count];
			lva_name_values = new IPBValue[] {sqlcode};
			// This lookup uses the application's sqlca, not proptransobj. The fetched name_id
			// lands in sqlcode but is overwritten at once, so only SQLCode decides the branch.
			Sybase.PowerBuilder.DB.PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select name_id     from sr_new_name    where name_ctr = ", "    "}
			, new IPBValue[] {row_count}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {row_count}, lva_name_values, new PBDataType[] {PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
			sqlcode = (PBLong) lva_name_values[0];
			sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// A non-zero code, meaning no sr_new_name row or an error, lets the customer through;
			// customers that already have a row with this name_ctr are skipped.
			if((PBBoolean) (sqlcode != new PBInt(0))) {
				lva_customer_values = new IPBValue[] {ls_surname, ls_first_name, ls_title, ls_work_phone, ls_phone, ls_work_phone1, ls_email};
				// Columns map by position, so phone goes to ls_work_phone, work_phone to ls_phone
				// and mobile_phone to ls_work_phone1.
				Sybase.PowerBuilder.DB.PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select surname,first_name,title,phone,work_phone,mobile_phone,email     from vn_view_elrilin_customers    where customer_id = ", " "}
				, new IPBValue[] {row_count}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {row_count}, lva_customer_values, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, this.proptransobj);
				ls_surname = (PBString) lva_customer_values[0];
				ls_first_name = (PBString) lva_customer_values[1];
				ls_title = (PBString) lva_customer_values[2];
				ls_work_phone = (PBString) lva_customer_values[3];
				ls_phone = (PBString) lva_customer_values[4];
				ls_work_phone1 = (PBString) lva_customer_values[5];
				ls_email = (PBString) lva_customer_values[6];
				sqlcode = proptransobj.SQLCode;
				// A failed detail read ends the whole method: entries appended for earlier ids
				// stay in the list and the remaining ids are not processed.
				if((PBBoolean) (sqlcode != new PBInt(0))) {
					return;
				}
				// Nulls become empty strings because in PowerBuilder a null operand makes the
				// concatenation below null.
				if(PBSystemFunctions.IsNull(ls_surname)) {
					ls_surname = new PBString("");
				}
				else {
					ls_surname = PBSystemFunctions.Trim(ls_surname);
				}
				if(PBSystemFunctions.IsNull(ls_first_name)) {
					ls_first_name = new PBString("");
				}
				else {
					ls_first_name = PBSystemFunctions.Trim(ls_first_name);
				}
				if(PBSystemFunctions.IsNull(ls_title)) {
					ls_title = new PBString("");
				}
				else {
					ls_title = PBSystemFunctions.Trim(ls_title);
				}
				if(PBSystemFunctions.IsNull(ls_phone)) {
					ls_phone = new PBString("");
				}
				else {
					ls_phone = PBSystemFunctions.Trim(ls_phone);
				}
				if(PBSystemFunctions.IsNull(ls_email)) {
					ls_email = new PBString("");
				}
				else {
					ls_email = PBSystemFunctions.Trim(ls_email);
				}
				if(PBSystemFunctions.IsNull(ls_work_phone)) {
					ls_work_phone = new PBString("");
				}
				else {
					ls_work_phone = PBSystemFunctions.Trim(ls_work_phone);
				}
				if(PBSystemFunctions.IsNull(ls_work_phone1)) {
					ls_work_phone1 = new PBString("");
				}
				else {
					ls_work_phone1 = PBSystemFunctions.Trim(ls_work_phone1);
				}
				// The key is the customer id as text, so a caller can map a result back to
				// vn_view_elrilin_customers.
				lo_search_info.key_id = PBSystemFunctions.String(row_count);
				lo_search_info.result_type = is_desc;
				ls_description = new PBString("");
				// Trim removes gaps left by empty parts, e.g. title "", first "Ann", surname "Lee"
				// gives " Ann Lee", trimmed to "Ann Lee".
				ls_step1 = PBSystemFunctions.Trim(ls_title + new PBString(" ") + ls_first_name + new PBString(" ") + ls_surname);
				ls_description = ls_description + ls_step1;
				ll_len = PBSystemFunctions.Len(ls_description);
				// Descriptions longer than 100 characters are cut to their first 100, e.g. 130
				// characters become the first 100.
				if((PBBoolean) (ll_len > new PBInt(100))) {
					ls_description = PBSystemFunctions.Mid(ls_description, new PBInt(1), new PBInt(100));
				}
				lo_search_info.description = ls_description;
				// The new entry goes at UpperBound + 1, after any existing entries. It stores a
				// PBClone of lo_search_info, the single object that every iteration overwrites.
				il_name_npfx_ctr = PBSystemFunctions.UpperBound((PBAny) this.ist_search_list.search_dets);
				il_name_npfx_ctr = il_name_npfx_ctr + new PBInt(1);
				((PBArray) ist_search_list.search_dets)[ist_search_list.search_dets.Extend((int) il_name_npfx_ctr)] = (object) (c__search_details) PBSystemFunctions.PBClone(lo_search_info);
			}
		}
	}
}
