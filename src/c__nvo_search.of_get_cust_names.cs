/*
 * Finds name records in sr_new_name that match a search string and appends a summary entry for
 * each matched id to ist_search_list.search_dets. When ib_match is set, it strips apostrophes near
 * the ends of istr_search_string and looks for a case-insensitive exact match on the full name, in
 * either order. Otherwise it turns spaces into wildcards and uses LIKE. The matching name_id
 * values are collected into a local list first, and each one is then read again for its names,
 * title, company and link counter. Each entry gets a key_id, a "Name" or "Linked Name" type and a
 * description of at most 100 characters.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_search : PBNonVisualObject {
	
	#region Functions

	#region of_get_cust_names

	/// <summary>
	/// Reads istr_part1, istr_part2, istr_search_string and ib_match from the instance, and appends
	/// to search_dets without clearing it, so entries from earlier calls remain.
	/// </summary>
	[PBFunction("of_get_cust_names")]
	public virtual void of_get_cust_names() {
		// Local Variables
		PBLong check_cust_id = PBLong.DefaultValue;
		PBLong count = PBLong.DefaultValue;
		PBLong cur_pos = PBLong.DefaultValue;
		PBLong dets = PBLong.DefaultValue;
		PBLong i = PBLong.DefaultValue;
		PBLong id = PBLong.DefaultValue;
		PBUnboundedLongArray id_list = new PBUnboundedLongArray();
		PBLong ll_pos = PBLong.DefaultValue;
		PBLong ll_rtn = PBLong.DefaultValue;
		PBLong result_type = PBLong.DefaultValue;
		PBString s_str = PBString.DefaultValue;
		PBString search_str = PBString.DefaultValue;
		PBString search_string = PBString.DefaultValue;
		PBString str = PBString.DefaultValue;
		PBString surname = PBString.DefaultValue;
		PBString company = PBString.DefaultValue;
		PBString given_names = PBString.DefaultValue;
		PBString org_name = PBString.DefaultValue;
		PBString pref_title = PBString.DefaultValue;
		PBString telephone = PBString.DefaultValue;
		PBString work_phone = PBString.DefaultValue;
		PBString mobile_no = PBString.DefaultValue;
		PBString search_string2 = PBString.DefaultValue;
		c__search_details s_detail = (c__search_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
		Sybase.PowerBuilder.DB.DBCursor search_csr = null;
		Sybase.PowerBuilder.DB.DBCursor talent_search_csr = null;

		// Statements
		org_name = new PBString("Name");
		// Both parts are trimmed and uppercased, an empty second part falls back to the first, and
		// each gets a trailing % wildcard, e.g. " smith " becomes "SMITH%".
		s_str = PBSystemFunctions.Upper(PBSystemFunctions.Trim(this.istr_part1));
		search_str = PBSystemFunctions.Upper(PBSystemFunctions.Trim(this.istr_part2));
		if ((bool)(search_str == new PBString(""))) {
			search_str = s_str;
		}
		s_str = s_str + new PBString("%");
		search_str = search_str + new PBString("%");
		search_string = this.istr_search_string;
		if ((bool)(this.ib_match == new PBBoolean(true))) {
			// Pos from position 1 finds the first apostrophe anywhere in the string, not only at
			// its start, and removes it, e.g. "'john smith'" becomes "john smith'".
			ll_pos = PBSystemFunctions.Pos(search_string, new PBString("'"), new PBInt(1));
			if ((bool)(ll_pos > new PBInt(0))) {
				search_string = PBSystemFunctions.Trim(PBSystemFunctions.Replace(search_string, ll_pos, new PBInt(1), new PBString("")));
			}
			// This search starts at Len - 1, so only an apostrophe in the last two characters is
			// removed: "john smith'" has length 11, the search starts at 10 and finds 11, leaving
			// "john smith".
			ll_pos = PBSystemFunctions.Pos(search_string, new PBString("'"), PBSystemFunctions.Len(search_string) - new PBInt(1));
			if ((bool)(ll_pos > new PBInt(0))) {
				search_string = PBSystemFunctions.Trim(PBSystemFunctions.Replace(search_string, ll_pos, new PBInt(1), new PBString("")));
			}
			PBSession pBSession10 = PBSession.CurrentSession;
			// Uppercasing both sides makes the comparison case-insensitive, and both name orders
			// are tried, so "Smith John" and "John Smith" each match the same row; search_string
			// is bound once for each order.
			search_csr = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c10", new string[] {"   select name_id    from sr_new_name    where (upper (sr_new_name.given_names + ' ' + sr_new_name.surname)= upper (", "))   OR (upper (sr_new_name.surname + ' ' + sr_new_name.given_names)= upper (", "))"}, new Sybase.PowerBuilder.IPBValue[]{search_string, search_string}, c__traveller.GetCurrentApplication().sqlca);
		if ((object)search_csr == null) {
					search_csr = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c10", new string[] {"   select name_id    from sr_new_name    where (upper (sr_new_name.given_names + ' ' + sr_new_name.surname)= upper (", "))   OR (upper (sr_new_name.surname + ' ' + sr_new_name.given_names)= upper (", "))"}, new Sybase.PowerBuilder.IPBValue[]{search_string, search_string}, c__traveller.GetCurrentApplication().sqlca);
		}
		Sybase.PowerBuilder.DB.PBSQL.Open(pBSession10.rtthis, search_csr);
			// count is the number of ids stored so far and also the index used to extend id_list.
			count = new PBInt(0);
			check_cust_id = new PBInt(0);
			// Fetching continues while SQLCode is 0; 100 at the end of the rows or a negative
			// error code ends the loop, and the ids gathered so far are kept.
			while ((bool)(check_cust_id == new PBInt(0))) {
				{
				Sybase.PowerBuilder.IPBValue[] temp_arr = new Sybase.PowerBuilder.IPBValue[]{id};
				Sybase.PowerBuilder.DB.PBSQL.Fetch(PBSession.CurrentSession.rtthis, search_csr, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{PBDataType.PBNumber}, temp_arr);
				id = (PBLong)temp_arr[0];
				}
				check_cust_id = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if ((bool)(check_cust_id == new PBInt(0))) {
					count = count + new PBInt(1);
					// Extend grows the unbounded array to count elements, and the id is stored at
					// that new last index.
					id_list[id_list.Extend((int)count)] = id;
				}
			}
		Sybase.PowerBuilder.DB.PBSQL.Close(pBSession10.rtthis, search_csr);
		} else {
			search_string2 = of_fix_quotes(search_string);
			// Spaces in search_string become % wildcards and the next line wraps the result in %,
			// so "john smith" becomes "%john%smith%", which matches any full name containing
			// "john" followed later by "smith".
			search_string2 = c__f_global_replace.f_global_replace(search_string, new PBString(" "), new PBString("%"));
			search_string2 = new PBString("%") + search_string2 + new PBString("%");
			PBSession pBSession7 = PBSession.CurrentSession;
			talent_search_csr = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c11", new string[] {"   select name_id    from sr_new_name    where (upper (sr_new_name.given_names + ' ' + sr_new_name.surname)like upper (", "))   or (upper (sr_new_name.surname + ' ' + sr_new_name.given_names)like upper (", "))"}, new Sybase.PowerBuilder.IPBValue[]{search_string2, search_string2}, c__traveller.GetCurrentApplication().sqlca);
		if ((object)talent_search_csr == null) {
					talent_search_csr = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c11", new string[] {"   select name_id    from sr_new_name    where (upper (sr_new_name.given_names + ' ' + sr_new_name.surname)like upper (", "))   or (upper (sr_new_name.surname + ' ' + sr_new_name.given_names)like upper (", "))"}, new Sybase.PowerBuilder.IPBValue[]{search_string2, search_string2}, c__traveller.GetCurrentApplication().sqlca);
		}
		Sybase.PowerBuilder.DB.PBSQL.Open(pBSession7.rtthis, talent_search_csr);
			// Same fetch loop as the exact branch, appending each fetched name_id to id_list
			// through count.
			while ((bool)(check_cust_id == new PBInt(0))) {
				{
				Sybase.PowerBuilder.IPBValue[] temp_arr = new Sybase.PowerBuilder.IPBValue[]{id};
				Sybase.PowerBuilder.DB.PBSQL.Fetch(PBSession.CurrentSession.rtthis, talent_search_csr, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{PBDataType.PBNumber}, temp_arr);
				id = (PBLong)temp_arr[0];
				}
				check_cust_id = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if ((bool)(check_cust_id == new PBInt(0))) {
					count = count + new PBInt(1);
					id_list[id_list.Extend((int)count)] = id;
				}
			}
		Sybase.PowerBuilder.DB.PBSQL.Close(pBSession7.rtthis, talent_search_csr);
		}
		// Second pass: every collected id is looked up individually by name_id to build its result
		// entry.
		dets = PBSystemFunctions.UpperBound(id_list);
		count = new PBInt(0);
		while ((bool)(count < dets)) {
			count = count + new PBInt(1);
			check_cust_id = id_list[count];
			Sybase.PowerBuilder.IPBValue[] temp_arr = new Sybase.PowerBuilder.IPBValue[]{surname,given_names,pref_title,telephone,work_phone,mobile_no,company,result_type};
			PBSession pBSession11 = PBSession.CurrentSession;
			// Reads eight columns for one row; name_ctr lands in result_type and decides the
			// entry's type label below.
			Sybase.PowerBuilder.DB.PBSQL.Select(pBSession11.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select surname,given_names,pref_title,telephone,work_phone,mobile_no,company_name,name_ctr     from sr_new_name    where name_id = ", " "}, new Sybase.PowerBuilder.IPBValue[]{check_cust_id}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{check_cust_id}, temp_arr, new Sybase.PowerBuilder.PBDataType[]{PBDataType.PBString,PBDataType.PBString,PBDataType.PBString,PBDataType.PBString,PBDataType.PBString,PBDataType.PBString,PBDataType.PBString,PBDataType.PBNumber}, c__traveller.GetCurrentApplication().sqlca);
			surname = (PBString)temp_arr[0];
			given_names = (PBString)temp_arr[1];
			pref_title = (PBString)temp_arr[2];
			telephone = (PBString)temp_arr[3];
			work_phone = (PBString)temp_arr[4];
			mobile_no = (PBString)temp_arr[5];
			company = (PBString)temp_arr[6];
			result_type = (PBLong)temp_arr[7];
			ll_rtn = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// A nonzero SQLCode ends the whole method, so the remaining ids are skipped while
			// entries already appended stay in search_dets.
			if ((bool)(ll_rtn != new PBInt(0))) {
				return;
			}
			// Null columns become empty strings because concatenating a null in PowerBuilder
			// yields null, which would blank the whole description.
			if ((bool)(PBSystemFunctions.IsNull((PBAny)surname))) {
				surname = new PBString("");
			}
			if ((bool)(PBSystemFunctions.IsNull((PBAny)given_names))) {
				given_names = new PBString("");
			}
			if ((bool)(PBSystemFunctions.IsNull((PBAny)pref_title))) {
				pref_title = new PBString("");
			}
			if ((bool)(PBSystemFunctions.IsNull((PBAny)telephone))) {
				telephone = new PBString("");
			}
			if ((bool)(PBSystemFunctions.IsNull((PBAny)work_phone))) {
				work_phone = new PBString("");
			}
			if ((bool)(PBSystemFunctions.IsNull((PBAny)mobile_no))) {
				mobile_no = new PBString("");
			}
			if ((bool)(PBSystemFunctions.IsNull((PBAny)company))) {
				company = new PBString("");
			}
			s_detail.key_id = PBSystemFunctions.String((PBAny)check_cust_id);
			// A name_ctr above zero labels the entry "Linked Name"; otherwise the "Name" label
			// held in org_name is used.
			if ((bool)(result_type > new PBInt(0))) {
				s_detail.result_type = new PBString("Linked Name");
			} else {
				s_detail.result_type = org_name;
			}
			// A non-empty company name is placed first, followed by a space, before the person's
			// name.
			if ((bool)(company != new PBString(""))) {
				str = company + new PBString(" ");
			} else {
				str = new PBString("");
			}
			// Trim removes only the outer spaces: title "Mr", given names "John", surname "Smith"
			// and company "Acme" give "Acme Mr John Smith", but empty given names leave a double
			// space inside, as in "Mr  Smith".
			s_str = PBSystemFunctions.Trim(pref_title + new PBString(" ") + given_names + new PBString(" ") + surname);
			str = str + s_str;
			cur_pos = PBSystemFunctions.Len(str);
			// Descriptions longer than 100 characters are cut to their first 100.
			if ((bool)(cur_pos > new PBInt(100))) {
				str = PBSystemFunctions.Mid(str, new PBInt(1), new PBInt(100));
			}
			s_detail.description = str;
			// The new entry goes one past the current upper bound, so it is appended after any
			// existing results.
			i = PBSystemFunctions.UpperBound(this.ist_search_list.search_dets);
			i = i + new PBInt(1);
			// A clone is stored because s_detail is one instance reused on every iteration;
			// storing it directly would let later iterations overwrite entries already in the
			// list.
			this.ist_search_list.search_dets[this.ist_search_list.search_dets.Extend((int)i)] = (c__search_details)PBSystemFunctions.PBClone((PBPowerObject)s_detail);
		}
	}
#endregion
	#endregion
}
