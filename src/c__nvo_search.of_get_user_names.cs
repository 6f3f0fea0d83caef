/*
 * Looks up people in sr_responsible whose given name and surname, in either order, match
 * istr_search_string, and appends one "Officer" entry per match to ist_search_list.search_dets.
 * With ib_match set, the comparison is an exact case-insensitive equality after a wrapping pair of
 * apostrophes is stripped; otherwise it is a LIKE pattern built from the words of the search text.
 * A first cursor pass collects responsible_code values into a local array, stopping once il_limit
 * is passed. A second pass selects each person's row and builds the entry's description from the
 * names. All SQL runs on the application's sqlca transaction, and its SQLCode drives every loop
 * and the early exit.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("nvo_search", PBGroupType.PB_NVO, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
public partial class c__nvo_search : PBNonVisualObject
{
	[PBFunction("of_get_user_names", PBModifier.PB_UNDEFINED, PBFunctionType.PB_FUNCTION)]
	public virtual void of_get_user_names ()
	{
		PBLong li_ret = PBLong.DefaultValue;
		PBLong li_count = PBLong.DefaultValue;
		PBLong li_ubnds = PBLong.DefaultValue;
		PBLong li_idx = PBLong.DefaultValue;
		PBLong ll_len = PBLong.DefaultValue;
		PBString lc_res_type = PBString.DefaultValue;
		PBString lc_description = PBString.DefaultValue;
		PBString lc_part1 = PBString.DefaultValue;
		PBString lc_part2 = PBString.DefaultValue;
		PBString ls_sql = PBString.DefaultValue;
		PBString ls_null = PBString.DefaultValue;
		PBString ls_name = PBString.DefaultValue;
		PBString ls_search_ele = PBString.DefaultValue;
		PBUnboundedStringArray lstr_final = new PBUnboundedStringArray();
		PBString ls_search = PBString.DefaultValue;
		PBString ls_upper_surname = PBString.DefaultValue;
		PBString ls_given_name = PBString.DefaultValue;
		PBString ls_phone = PBString.DefaultValue;
		PBString ls_mobile = PBString.DefaultValue;
		PBString ls_term = PBString.DefaultValue;
		PBString ls_userid = PBString.DefaultValue;
		// One instance is created here and refilled for every result in the second pass.
		c__search_details lst_search_dets = (c__search_details)(((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details)));
		DBCursor ldc_search = null;
		DBCursor name_cursor = null;
		IPBValue[] lv_fetch;
		IPBValue[] lv_select;
		lc_res_type = new PBString(@"Officer");
		lc_part1 = PBSystemFunctions.Upper(PBSystemFunctions.Trim(istr_part1));
		lc_part2 = PBSystemFunctions.Upper(PBSystemFunctions.Trim(istr_part2));
		// An empty second part falls back to the first, and each part then gets a trailing % so it
		// works as a prefix pattern.
		if ((lc_part2) == (new PBString(@"")))
		{
			lc_part2 = lc_part1;
		}
		lc_part1 = lc_part1 + new PBString(@"%");
		lc_part2 = lc_part2 + new PBString(@"%");
		ls_search = istr_search_string;
		if ((ib_match) == (new PBBoolean(true)))
		{
			// The first apostrophe is removed, then the search resumes only from the second-last
			// character, so 'John Smith' (12 chars) becomes John Smith' (11) and then John Smith.
			li_count = PBSystemFunctions.Pos(ls_search, new PBString(@"'"), (PBLong)new PBInt(1));
			if ((li_count) > ((PBLong)new PBInt(0)))
			{
				ls_search = PBSystemFunctions.Replace(ls_search, li_count, (PBLong)new PBInt(1), new PBString(@""));
			}
			li_count = PBSystemFunctions.Pos(ls_search, new PBString(@"'"), PBSystemFunctions.Len(ls_search) - (PBLong)new PBInt(1));
			if ((li_count) > ((PBLong)new PBInt(0)))
			{
				ls_search = PBSystemFunctions.Replace(ls_search, li_count, (PBLong)new PBInt(1), new PBString(@""));
			}
			// Both sides go through upper, so the match ignores case and accepts either "given
			// surname" or "surname given".
			ldc_search = new DBCursor(@"__DBVARPrefix_c10", new string[] {@"   select responsible_code    from sr_responsible    where (upper (given_names + ' ' + surname)= upper (", @"))   OR (upper (surname + ' ' + given_names)= upper (", @"))" }, new IPBValue[] {ls_search, ls_search }, c__traveller.GetCurrentApplication().sqlca);
			PBSQL.Open(PBSession.CurrentSession.rtthis, ldc_search);
			li_idx = (PBLong)new PBInt(0);
			li_ret = (PBLong)new PBInt(0);
			// Fetching continues while SQLCode is 0; the end of the result set or an error gives a
			// nonzero code and ends the loop.
			while ((li_ret) == ((PBLong)new PBInt(0)))
			{
				lv_fetch = new IPBValue[] {ls_name };
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, (DBDeclaration)ldc_search, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false) }, DBFetchDirection.FETCH_NEXT), new PBDataType[] {PBDataType.CHAR }, lv_fetch);
				ls_name = (PBString)lv_fetch[0];
				li_ret = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if ((li_ret) == ((PBLong)new PBInt(0)))
				{
					li_idx = li_idx + (PBLong)new PBInt(1);
					// Once the count passes il_limit, li_ret becomes 1 so the loop ends, but the
					// row that passed the limit is still stored below.
					if ((li_idx) > (il_limit))
					{
						li_ret = (PBLong)new PBInt(1);
					}
					lstr_final[lstr_final.Extend((int)li_idx)] = ls_name;
				}
			}
			PBSQL.Close(PBSession.CurrentSession.rtthis, (DBDeclaration)ldc_search);
		}
		else
		{
			// Every space becomes a wildcard and the text is wrapped in %, so "ann smi" becomes
			// "%ann%smi%" and matches a stored ANN SMITH.
			ls_search = c__f_global_replace.f_global_replace(ls_search, new PBString(@" "), new PBString(@"%"));
			ls_search = new PBString(@"%") + ls_search + new PBString(@"%");
			name_cursor = new DBCursor(@"__DBVARPrefix_c9", new string[] {@"select responsible_code    from sr_responsible    where upper (sr_responsible.given_names + ' ' + sr_responsible.surname)like upper (", @")   or upper (sr_responsible.surname + ' ' + sr_responsible.given_names)like upper (", @")" }, new IPBValue[] {ls_search, ls_search }, c__traveller.GetCurrentApplication().sqlca);
			PBSQL.Open(PBSession.CurrentSession.rtthis, name_cursor);
			li_idx = (PBLong)new PBInt(0);
			li_ret = (PBLong)new PBInt(0);
			while ((li_ret) == ((PBLong)new PBInt(0)))
			{
				lv_fetch = new IPBValue[] {ls_name };
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, (DBDeclaration)name_cursor, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false) }, DBFetchDirection.FETCH_NEXT), new PBDataType[] {PBDataType.CHAR }, lv_fetch);
				ls_name = (PBString)lv_fetch[0];
				li_ret = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if ((li_ret) == ((PBLong)new PBInt(0)))
				{
					li_idx = li_idx + (PBLong)new PBInt(1);
					if ((li_idx) > (il_limit))
					{
						li_ret = (PBLong)new PBInt(1);
					}
					lstr_final[lstr_final.Extend((int)li_idx)] = ls_name;
				}
			}
			PBSQL.Close(PBSession.CurrentSession.rtthis, (DBDeclaration)name_cursor);
		}
		// The second pass walks the collected codes from index 1 up to the array's upper bound.
		li_count = PBSystemFunctions.UpperBound((PBAny)lstr_final);
		li_idx = (PBLong)new PBInt(0);
		while ((li_idx) < (li_count))
		{
			li_idx = li_idx + (PBLong)new PBInt(1);
			ls_name = lstr_final[li_idx];
			lv_select = new IPBValue[] {ls_upper_surname, ls_given_name, ls_phone, ls_mobile, ls_term, ls_userid };
			// This is a singleton select by code whose six outputs come back in lv_select and are
			// copied out below.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {@"select surname,given_names,telephone,mobile_no,terminate_ind,user_id     from sr_responsible    where responsible_code = ", @" " }, new IPBValue[] {ls_name }), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] {ls_name }, lv_select, new PBDataType[] {PBDataType.CHAR, PBDataType.CHAR, PBDataType.CHAR, PBDataType.CHAR, PBDataType.CHAR, PBDataType.CHAR }, c__traveller.GetCurrentApplication().sqlca);
			ls_upper_surname = (PBString)lv_select[0];
			ls_given_name = (PBString)lv_select[1];
			ls_phone = (PBString)lv_select[2];
			ls_mobile = (PBString)lv_select[3];
			ls_term = (PBString)lv_select[4];
			ls_userid = (PBString)lv_select[5];
			li_ret = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// Any nonzero SQLCode, including no row found, leaves the method at once, and entries
			// already appended for earlier codes stay in ist_search_list.
			if ((li_ret) != ((PBLong)new PBInt(0)))
			{
				return;
			}
			// Null columns become empty strings, since joining a null string in PowerBuilder
			// yields null and would blank the description.
			if ((PBSystemFunctions.IsNull((PBAny)ls_upper_surname)))
			{
				ls_upper_surname = new PBString(@"");
			}
			if ((PBSystemFunctions.IsNull((PBAny)ls_given_name)))
			{
				ls_given_name = new PBString(@"");
			}
			if ((PBSystemFunctions.IsNull((PBAny)ls_phone)))
			{
				ls_phone = new PBString(@"");
			}
			if ((PBSystemFunctions.IsNull((PBAny)ls_mobile)))
			{
				ls_mobile = new PBString(@"");
			}
			lst_search_dets.key_id = ls_name;
			lst_search_dets.result_type = lc_res_type;
			ls_search_ele = new PBString(@"");
			// Given name and surname are joined by a space and trimmed, so a missing given name
			// leaves just the surname, and the result is cut to 100 characters.
			ls_upper_surname = PBSystemFunctions.Trim(ls_given_name + new PBString(@" ") + ls_upper_surname);
			ls_search_ele = ls_search_ele + ls_upper_surname;
			li_ret = PBSystemFunctions.Len(ls_search_ele);
			if ((li_ret) > ((PBLong)new PBInt(100)))
			{
				ls_search_ele = PBSystemFunctions.Mid(ls_search_ele, (PBLong)new PBInt(1), (PBLong)new PBInt(100));
			}
			lst_search_dets.description = ls_search_ele;
			// The list grows at its upper bound plus one, and the PBClone of lst_search_dets is
			// stored there because the same instance is refilled on the next pass.
			li_ubnds = PBSystemFunctions.UpperBound((PBAny)ist_search_list.search_dets);
			li_ubnds = li_ubnds + (PBLong)new PBInt(1);
			ist_search_list.search_dets[ist_search_list.search_dets.Extend((int)li_ubnds)] = (c__search_details)PBSystemFunctions.PBClone(lst_search_dets);
		}
		return;
	}

}
