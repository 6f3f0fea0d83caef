/*
 * Searches associate names for the current search string and adds one description record per
 * matched associate to the shared result list ist_search_list. It runs only when istr_property_sys
 * is "M". ib_match chooses between two patterns: the quote-stripped string used as is, or a
 * wildcard pattern built from its words. The matching cursor collects associate IDs into ll_list.
 * Each ID is then looked up in sr_new_name through the application's SQLCA. Only IDs without a
 * successful lookup there have their name and title read from NA_Associate through proptransobj
 * and turned into a record.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_search : PBNonVisualObject
{
    #region User-Defined Functions

    [PBFunction("of_get_cm_names", PBModifier.PUBLIC, PBFunctionType.FUNCTION)]
	public virtual void of_get_cm_names()
	{
		#region locals

		PBLong ll_count = PBLong.DefaultValue;
		PBLong ll_index = PBLong.DefaultValue;
		PBLong ll_row = PBLong.DefaultValue;
		PBUnboundedLongArray ll_list = new PBUnboundedLongArray();
		PBLong ll_list_count = PBLong.DefaultValue;
		PBLong ll_replace_pos = PBLong.DefaultValue;
		PBLong ll_sqlcode = PBLong.DefaultValue;
		PBString lstr_lastname = PBString.DefaultValue;
		PBString lstr_first_name = PBString.DefaultValue;
		PBString lstr_search_str = PBString.DefaultValue;
		PBString lstr_title = PBString.DefaultValue;
		PBString lstr_type = PBString.DefaultValue;
		PBString lstr_description = PBString.DefaultValue;
		PBString lstr_address = PBString.DefaultValue;
		PBString lstr_search_string_inner = PBString.DefaultValue;

		#endregion

		#region declare instances

		// A single record instance is created once and refilled for every associate ID.
		c__search_details lstr_rec = (c__search_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));

		#endregion

		#region declare SQL cursors

		// Only one of the two cursors is declared and used per call, depending on ib_match.
		DBCursor l_cn = null;

		DBCursor l_cn_name = null;

		#endregion

		#region function body

		// Any system other than "M" returns before ist_search_list is touched.
		if (istr_property_sys != "M")
			return;

		// This label becomes result_type on every record this method appends.
		lstr_type = "Property&Rating Name";

		lstr_search_string_inner = istr_search_string;

		// No wildcards are added on this path, so LIKE matches only a full "Last First" or "First
		// Last" name, ignoring case, unless the search string carries its own wildcards.
		if (ib_match == true)
		{
			//	Need to get rid of single quotation marks when searching

			ll_replace_pos = PBSystemFunctions.Pos(lstr_search_string_inner, "'", 1);

			// The first Pos starts at 1, so it removes the first quote anywhere in the string:
			// "o'brien" becomes "obrien".
			if (ll_replace_pos > 0)
				lstr_search_string_inner = PBSystemFunctions.Trim(PBSystemFunctions.Replace(lstr_search_string_inner, ll_replace_pos, 1, ""));

			// Searching from Len - 1 removes a quote only in the last two characters. For example,
			// "'smith'" becomes "smith'" (Len 6), Pos from 5 finds 6, and the result is "smith".
			ll_replace_pos = PBSystemFunctions.Pos(lstr_search_string_inner, "'", PBSystemFunctions.Len(lstr_search_string_inner) - 1);

			if (ll_replace_pos > 0)
				lstr_search_string_inner = PBSystemFunctions.Trim(PBSystemFunctions.Replace(lstr_search_string_inner, ll_replace_pos, 1, ""));

			#region SQL Operations

			// declare l_cn
			l_cn = new DBCursor("__DBVARPrefix_c8", new string[]{"   select AssociateID" +
			                   "    from NA_Associate" + 
			                   "    where (Upper (LastName + ' ' + FirstName)" + 
			                   "like Upper (",
			                   "))" +
			                   "or (Upper (FirstName + ' ' + LastName)" +
			                   "like Upper (",
			                   "))" +
			                   "   "}, new IPBValue[]{
			                   lstr_search_string_inner, 
			                   lstr_search_string_inner}, proptransobj);

			// open l_cn

			PBSQL.Open(PBSession.CurrentSession.rtthis, l_cn);

			#endregion

			ll_count = 0;
			ll_sqlcode = 0;

			// The loop ends on a nonzero SQLCODE (end of rows or an error) or once the count
			// passes il_limit. The row that lifts the count to il_limit + 1 is still stored, so
			// ll_list can hold il_limit + 1 IDs.
			while (ll_sqlcode == 0)
			{
				#region SQL Operations

				// fetch l_cn into :ll_row
				IPBValue[] lv_fetch_into = new IPBValue[] { ll_row };
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, l_cn,
					new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.NEXT),
					new PBDataType[] { PBDataType.LONG }, lv_fetch_into);
				// Fetch fills the array slot, not the local, so the value is copied back here.
				ll_row = (PBLong)lv_fetch_into[0];
				ll_sqlcode = proptransobj.SQLCode;

				#endregion

				if (ll_sqlcode == 0)
				{
					ll_count = ll_count + 1;

					if (ll_count > il_limit)
						ll_sqlcode = 1;

					ll_list[ll_list.Extend((int)ll_count)] = ll_row;
				}

			}

			#region SQL Operations

			// close l_cn

			PBSQL.Close(PBSession.CurrentSession.rtthis, l_cn);

			#endregion

		}
		else
		{
			// Spaces become % and the result is wrapped in %: "john smith" gives "%john%smith%".
			// Both words must then appear in that order within either name ordering, ignoring
			// case. Quotes are not stripped on this path.
			lstr_search_str = c__f_global_replace.f_global_replace(lstr_search_string_inner, " ", "%");

			lstr_search_str = "%" + lstr_search_str + "%";

			#region SQL Operations

			// declare l_cn_name
			l_cn_name = new DBCursor("__DBVARPrefix_c9", new string[]{"   select NA_Associate.AssociateID" +
			                   "    from NA_Associate" + 
			                   "    where (Upper (LastName + \" \" + FirstName)" + 
			                   "like upper (", 
			                   "))" +
			                   "or (Upper (FirstName + \" \" + LastName)" + 
			                   "like upper (",
			                   "))" +
			                   "   "}, new IPBValue[]{
			                   lstr_search_str, 
			                   lstr_search_str}, proptransobj);

			// open l_cn_name

			PBSQL.Open(PBSession.CurrentSession.rtthis, l_cn_name);

			#endregion

			ll_count = 0;
			ll_sqlcode = 0;

			while (ll_sqlcode == 0)
			{
				#region SQL Operations

				// fetch l_cn_name into :ll_row
				IPBValue[] lv_fetch_into = new IPBValue[] { ll_row };
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, l_cn_name,
					new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.NEXT),
					new PBDataType[] { PBDataType.LONG }, lv_fetch_into);
				ll_row = (PBLong)lv_fetch_into[0];
				ll_sqlcode = proptransobj.SQLCode;

				#endregion

				if (ll_sqlcode == 0)
				{
					ll_count = ll_count + 1;

					if (ll_count > il_limit)
						ll_sqlcode = 1;

					ll_list[ll_list.Extend((int)ll_count)] = ll_row;
				}

			}

			#region SQL Operations

			// close l_cn_name

			PBSQL.Close(PBSession.CurrentSession.rtthis, l_cn_name);

			#endregion

		}

		// With no rows fetched, UpperBound is 0, the loop is skipped and nothing is appended.
		ll_list_count = PBSystemFunctions.UpperBound(ll_list);

		ll_index = 0;

		while (ll_index < ll_list_count)
		{
			ll_index = ll_index + 1;

			ll_row = ll_list[ll_index];

			#region SQL Operations

			// select name_id into :ll_sqlcode
			IPBValue[] lv_name_into = new IPBValue[] { ll_sqlcode };
			// This lookup runs on the application's sqlca, not on proptransobj like the other
			// queries.
			PBSQL.Select(
				PBSession.CurrentSession.rtthis,
				new DBStatement(
					new DBStatement(new string[] {
						"select name_id " + 
						"    from sr_new_name" + 
						"    where name_ctr = ", 
						"    " }, new IPBValue[] { ll_row }),
					new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
				new IPBValue[] { ll_row }, lv_name_into, new PBDataType[] { PBDataType.LONG }, c__traveller.GetCurrentApplication().sqlca);
			ll_sqlcode = (PBLong)lv_name_into[0];

			// The selected name_id is discarded; only the SQLCode of the lookup is kept.
			ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;

			#endregion

			// A record is built only when the sr_new_name lookup did not succeed (no row or an
			// error). IDs that have a name_id there are skipped.
			if (ll_sqlcode != 0)
			{
				#region SQL Operations

				// select LastName, FirstName, Title
				IPBValue[] lv_associate_into = new IPBValue[] { lstr_lastname, lstr_first_name, lstr_title };
				PBSQL.Select(
					PBSession.CurrentSession.rtthis,
					new DBStatement(
						new DBStatement(new string[] {
							"select LastName,FirstName,Title " + 
							"    from NA_Associate" + 
							"    where AssociateID = ", 
							"    " }, new IPBValue[] { ll_row }),
						new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
					new IPBValue[] { ll_row }, lv_associate_into, new PBDataType[] { PBDataType.STRING, PBDataType.STRING, PBDataType.STRING }, proptransobj);
				lstr_lastname = (PBString)lv_associate_into[0];
				lstr_first_name = (PBString)lv_associate_into[1];
				lstr_title = (PBString)lv_associate_into[2];

				ll_sqlcode = proptransobj.SQLCode;

				#endregion

				// A failed associate read returns from the whole method. Remaining IDs get no
				// record, but records already appended stay in the list.
				if (ll_sqlcode != 0)
					return;

				// In PowerScript a null operand makes a concatenation null, so each null field is
				// replaced by "" before the description is built.
				if (PBSystemFunctions.IsNull(lstr_lastname))
					lstr_lastname = "";

				if (PBSystemFunctions.IsNull(lstr_first_name))
					lstr_first_name = "";

				if (PBSystemFunctions.IsNull(lstr_title))
					lstr_title = "";

				lstr_rec.key_id = PBSystemFunctions.String(ll_row);
				lstr_rec.result_type = lstr_type;

				lstr_description = "";

				lstr_address = lstr_title + " " + lstr_first_name + " " + lstr_lastname;

				// Trim removes only outer spaces: an empty title with "Ann Lee" gives " Ann Lee",
				// which trims to "Ann Lee". A missing first name leaves an inner double space, as
				// in "Dr  Lee".
				lstr_address = PBSystemFunctions.Trim(lstr_address);

				lstr_description = lstr_description + lstr_address;

				// ll_sqlcode is reused here to hold the description length.
				ll_sqlcode = PBSystemFunctions.Len(lstr_description);

				// Descriptions are capped at their first 100 characters.
				if (ll_sqlcode > 100)
				{
					lstr_description = PBSystemFunctions.Mid(lstr_description, 1, 100);
				}

				lstr_rec.description = lstr_description;

				// The new entry goes at UpperBound + 1, after anything already in search_dets,
				// including entries from other sources.
				ll_count = PBSystemFunctions.UpperBound(ist_search_list.search_dets);
				ll_count++;
				// lstr_rec is the single instance reused for every ID, so a clone is stored rather
				// than the shared instance.
				ist_search_list.search_dets[ist_search_list.search_dets.Extend((int)ll_count)] = (c__search_details)PBSystemFunctions.PBClone(lstr_rec);

			}

		}

		#endregion

	}


    #endregion
}
