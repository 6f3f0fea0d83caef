/*
 * Looks up clients by name for the "L" property system and appends the hits to
 * ist_search_list.search_dets. With ib_match set it matches "surname given" or "given surname"
 * exactly, ignoring case; otherwise it runs a LIKE match with spaces turned into wildcards.
 * Matching Client ids are first gathered into a local array through proptransobj. Each id is then
 * checked against sr_new_name through the application's sqlca. Only ids that query does not find
 * get their details and type name read back from proptransobj and added as entries.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

[Sybase.PowerBuilder.PBGroupAttribute ("nvo_search", Sybase.PowerBuilder.PBGroupType.UserObject, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl")]
public partial class c__nvo_search:PBNonVisualObject
{
	[Sybase.PowerBuilder.PBFunctionAttribute ("of_get_lynx_names", Sybase.PowerBuilder.PBModifier.None, (Sybase.PowerBuilder.PBFunctionType)4)]
	public virtual void of_get_lynx_names ()
	{
		PBLong ll_num_rec = PBLong.DefaultValue;
		PBLong ll_sqlcode = PBLong.DefaultValue;
		PBLong ll_property_ctr = PBLong.DefaultValue;
		PBUnboundedLongArray ll_found = new PBUnboundedLongArray();
		PBLong ll_search_max = PBLong.DefaultValue;
		PBLong ll_ctr = PBLong.DefaultValue;
		PBLong ll_type = PBLong.DefaultValue;
		PBLong ll_new = PBLong.DefaultValue;
		PBLong ll_pos = PBLong.DefaultValue;
		PBString ls_search_type = PBString.DefaultValue;
		PBString ls_area1 = PBString.DefaultValue;
		PBString ls_area2 = PBString.DefaultValue;
		PBString ls_surname = PBString.DefaultValue;
		PBString ls_given = PBString.DefaultValue;
		PBString ls_typename = PBString.DefaultValue;
		PBString ls_phone_ah = PBString.DefaultValue;
		PBString ls_phone_bh = PBString.DefaultValue;
		PBString ls_phone_m = PBString.DefaultValue;
		PBString ls_title = PBString.DefaultValue;
		PBString ls_name = PBString.DefaultValue;
		PBString ls_description = PBString.DefaultValue;
		PBString ls_fax = PBString.DefaultValue;
		PBString ls_email = PBString.DefaultValue;
		PBString ls_search_string = PBString.DefaultValue;
		PBString ls_new_search_string = PBString.DefaultValue;
		// One details instance is reused for every appended row, so each append below goes through
		// PBClone rather than storing this instance.
		c__search_details lst_search_details = (c__search_details)((IPBSession)PBSessionBase.GetCurrentSession ()).CreateInstance (typeof(c__search_details));
		DBCursor lc_match = null;
		DBCursor lc_like = null;
		// Any property system other than "L" leaves ist_search_list untouched.
		if ((bool)(istr_property_sys != new PBString ("L")))
		{
			return;
		}
		// Every entry this method adds carries this result_type.
		ls_search_type = new PBString ("Property&Rating Name");
		ls_area1 = PBSystemFunctions.Trim (istr_part1);
		ls_area2 = PBSystemFunctions.Trim (istr_part2);
		if ((bool)(ls_area2 == new PBString ("")))
		{
			ls_area2 = ls_area1;
		}
		ls_area1 = ls_area1 + new PBString ("%");
		ls_area2 = ls_area2 + new PBString ("%");
		ls_search_string = istr_search_string;
		IPBValue[] lpv_fetch_match, lpv_fetch_like, lpv_name_id, lpv_client, lpv_type;
		// ib_match picks the exact-equality cursor; otherwise the wildcard LIKE cursor is used.
		if ((bool)(ib_match == new PBBoolean (true)))
		{
			// Removes the first apostrophe found, then one more searched from the second-to-last
			// character. For "'Smith John'" the first pass gives "Smith John'" (length 11), the
			// second finds position 11 and leaves "Smith John".
			ll_pos = PBSystemFunctions.Pos (ls_search_string, new PBString ("'"), (PBLong)new PBInt (1));
			if ((bool)(ll_pos > (PBLong)new PBInt (0)))
			{
				ls_search_string = PBSystemFunctions.Trim (PBSystemFunctions.Replace (ls_search_string, ll_pos, (PBLong)new PBInt (1), new PBString ("")));
			}
			ll_pos = PBSystemFunctions.Pos (ls_search_string, new PBString ("'"), PBSystemFunctions.Len (ls_search_string) - (PBLong)new PBInt (1));
			if ((bool)(ll_pos > (PBLong)new PBInt (0)))
			{
				ls_search_string = PBSystemFunctions.Trim (PBSystemFunctions.Replace (ls_search_string, ll_pos, (PBLong)new PBInt (1), new PBString ("")));
			}
			//Find possible match of surname/given name
			lc_match = new DBCursor ("__DBVARPrefix_c8", new string[]{"   select Client    from Clients    where (Upper (Surname + ' ' + Name1)= upper (", "))or (Upper (Name1 + ' ' + Surname)= upper (", "))   "}, new IPBValue[]{ls_search_string, ls_search_string}, proptransobj);
			// The cleaned string is bound twice, once for each name order, so a client matches
			// whichever way round the name was typed.
			PBSQL.Open (PBSession.CurrentSession.rtthis, lc_match);
			ll_num_rec = (PBLong)new PBInt (0);
			ll_sqlcode = (PBLong)new PBInt (0);
			// The loop runs until a fetch sets a non-zero SQLCode, such as 100 when rows run out,
			// or until the limit check below forces it to 1.
			while ((bool)(ll_sqlcode == (PBLong)new PBInt (0)))
			{
				lpv_fetch_match = new IPBValue[]{ll_property_ctr};
				PBSQL.Fetch (PBSession.CurrentSession.rtthis, lc_match, new DBStatement (new DBOutputVarInfo[]{new DBOutputVarInfo (false)}, (DBFetchDirection)1), new PBDataType[]{PBDataType.Long}, lpv_fetch_match);
				ll_property_ctr = (PBLong)lpv_fetch_match[0];
				ll_sqlcode = proptransobj.SQLCode;
				if ((bool)(ll_sqlcode == (PBLong)new PBInt (0)))
				{
					ll_num_rec = ll_num_rec + (PBLong)new PBInt (1);
					// The count is checked before storing, so the row that pushes ll_num_rec past
					// il_limit is still stored. With il_limit 5, up to 6 ids are collected.
					if ((bool)(ll_num_rec > il_limit))
					{
						ll_sqlcode = (PBLong)new PBInt (1);
					}
					((PBArray)ll_found) [ll_found.Extend ((int)ll_num_rec)] = ll_property_ctr;
				}
			}
			PBSQL.Close (PBSession.CurrentSession.rtthis, lc_match);
		}
		else
		{
			// Spaces become wildcards and the whole string is wrapped in them. "john smith"
			// becomes "%john%smith%", which matches any stored name holding both words in that
			// order.
			ls_new_search_string = c__f_global_replace.f_global_replace (ls_search_string, new PBString (" "), new PBString ("%"));
			ls_new_search_string = new PBString ("%") + ls_new_search_string + new PBString ("%");
			lc_like = new DBCursor ("__DBVARPrefix_c9", new string[]{"   select Client    from Clients    where (Upper (Surname + \" \" + Name1)like upper (", "))Or    (Upper (Name1 + \" \" + Surname)like upper (", "))   "}, new IPBValue[]{ls_new_search_string, ls_new_search_string}, proptransobj);
			PBSQL.Open (PBSession.CurrentSession.rtthis, lc_like);
			ll_num_rec = (PBLong)new PBInt (0);
			ll_sqlcode = (PBLong)new PBInt (0);
			while ((bool)(ll_sqlcode == (PBLong)new PBInt (0)))
			{
				lpv_fetch_like = new IPBValue[]{ll_property_ctr};
				PBSQL.Fetch (PBSession.CurrentSession.rtthis, lc_like, new DBStatement (new DBOutputVarInfo[]{new DBOutputVarInfo (false)}, (DBFetchDirection)1), new PBDataType[]{PBDataType.Long}, lpv_fetch_like);
				ll_property_ctr = (PBLong)lpv_fetch_like[0];
				ll_sqlcode = proptransobj.SQLCode;
				if ((bool)(ll_sqlcode == (PBLong)new PBInt (0)))
				{
					ll_num_rec = ll_num_rec + (PBLong)new PBInt (1);
					if ((bool)(ll_num_rec > il_limit))
					{
						ll_sqlcode = (PBLong)new PBInt (1);
					}
					((PBArray)ll_found) [ll_found.Extend ((int)ll_num_rec)] = ll_property_ctr;
				}
			}
			PBSQL.Close (PBSession.CurrentSession.rtthis, lc_like);
		}
		// Phase two walks the ids collected by whichever branch ran. If nothing matched,
		// UpperBound is 0 and no entries are added.
		ll_search_max = PBSystemFunctions.UpperBound ((PBAny)((PBArray)ll_found));
		ll_num_rec = (PBLong)new PBInt (0);
		while ((bool)(ll_num_rec < ll_search_max))
		{
			ll_num_rec = ll_num_rec + (PBLong)new PBInt (1);
			ll_ctr = (PBLong)((PBArray)ll_found)[ll_num_rec];
			lpv_name_id = new IPBValue[]{ll_sqlcode};
			// This query uses the application's sqlca, while every Clients and Types query uses
			// proptransobj.
			PBSQL.Select (PBSession.CurrentSession.rtthis, new DBStatement (new DBStatement (new string[]{"select name_id     from sr_new_name    where name_ctr = ", "    "}, new IPBValue[]{ll_ctr}), new DBOutputVarInfo[]{new DBOutputVarInfo (false)}), new IPBValue[]{ll_ctr}, lpv_name_id, new PBDataType[]{PBDataType.Long}, c__traveller.GetCurrentApplication ().sqlca);
			ll_sqlcode = (PBLong)lpv_name_id[0];
			// The fetched name_id is overwritten at once; only the query's status is used.
			ll_sqlcode = c__traveller.GetCurrentApplication ().sqlca.SQLCode;
			// Only ids with no row in sr_new_name, or whose lookup failed with any non-zero code,
			// go on to become search entries.
			if ((bool)(ll_sqlcode != (PBLong)new PBInt (0)))
			{
				lpv_client = new IPBValue[]{ls_surname, ls_given, ll_type, ls_phone_ah, ls_phone_bh, ls_phone_m, ls_fax, ls_email};
				// The Title column is read into ll_type as a Long and is later used as the key
				// into Types. ls_title is never filled by this query.
				PBSQL.Select (PBSession.CurrentSession.rtthis, new DBStatement (new DBStatement (new string[]{"select Surname,Name1,Title,PhoneAH,PhoneBH,PhoneMobile,Fax,Email     from Clients    where Client = ", "    "}, new IPBValue[]{ll_ctr}), new DBOutputVarInfo[]{new DBOutputVarInfo (false), new DBOutputVarInfo (false), new DBOutputVarInfo (false), new DBOutputVarInfo (false), new DBOutputVarInfo (false), new DBOutputVarInfo (false), new DBOutputVarInfo (false), new DBOutputVarInfo (false)}), new IPBValue[]{ll_ctr}, lpv_client, new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, proptransobj);
				ls_surname = (PBString)lpv_client[0];
				ls_given = (PBString)lpv_client[1];
				ll_type = (PBLong)lpv_client[2];
				ls_phone_ah = (PBString)lpv_client[3];
				ls_phone_bh = (PBString)lpv_client[4];
				ls_phone_m = (PBString)lpv_client[5];
				ls_fax = (PBString)lpv_client[6];
				ls_email = (PBString)lpv_client[7];
				ll_sqlcode = proptransobj.SQLCode;
				// A failed client read ends the whole method, so any remaining ids are not
				// processed. Entries already appended stay in the list.
				if ((bool)(ll_sqlcode != (PBLong)new PBInt (0)))
				{
					return;
				}
				// Null columns are turned into empty strings so the concatenation below cannot
				// yield a null description.
				if ((bool)PBSystemFunctions.IsNull (((PBAny)ls_surname)))
				{
					ls_surname = new PBString ("");
				}
				if ((bool)PBSystemFunctions.IsNull (((PBAny)ls_given)))
				{
					ls_given = new PBString ("");
				}
				if ((bool)PBSystemFunctions.IsNull (((PBAny)ls_phone_ah)))
				{
					ls_phone_ah = new PBString ("");
				}
				if ((bool)PBSystemFunctions.IsNull (((PBAny)ls_phone_bh)))
				{
					ls_phone_bh = new PBString ("");
				}
				if ((bool)PBSystemFunctions.IsNull (((PBAny)ls_phone_m)))
				{
					ls_phone_m = new PBString ("");
				}
				if ((bool)PBSystemFunctions.IsNull (((PBAny)ls_title)))
				{
					ls_title = new PBString ("");
				}
				if ((bool)PBSystemFunctions.IsNull (((PBAny)ls_fax)))
				{
					ls_fax = new PBString ("");
				}
				if ((bool)PBSystemFunctions.IsNull (((PBAny)ls_email)))
				{
					ls_email = new PBString ("");
				}
				ls_typename = new PBString ("");
				// The Types table is read only for a non-null, non-zero type. Otherwise
				// ls_typename stays empty, and the Trim below removes the leading space this
				// leaves.
				if ((bool)(!(PBSystemFunctions.IsNull (((PBAny)ll_type)) | ll_type == (PBLong)new PBInt (0))))
				{
					lpv_type = new IPBValue[]{ls_typename};
					PBSQL.Select (PBSession.CurrentSession.rtthis, new DBStatement (new DBStatement (new string[]{"select TName     from Types    where Type = ", " "}, new IPBValue[]{ll_type}), new DBOutputVarInfo[]{new DBOutputVarInfo (false)}), new IPBValue[]{ll_type}, lpv_type, new PBDataType[]{PBDataType.String}, proptransobj);
					ls_typename = (PBString)lpv_type[0];
					if ((bool)PBSystemFunctions.IsNull (((PBAny)ls_typename)))
					{
						ls_typename = new PBString ("");
					}
				}
				lst_search_details.key_id = PBSystemFunctions.String (((PBAny)ll_ctr));
				lst_search_details.result_type = ls_search_type;
				ls_description = new PBString ("");
				// For type "Mr", given "John" and surname "Smith" this gives "Mr John Smith". With
				// no type and no given name it trims to just "Smith".
				ls_name = PBSystemFunctions.Trim (ls_typename + new PBString (" ") + ls_given + new PBString (" ") + ls_surname);
				ls_description = ls_description + ls_name;
				ll_sqlcode = PBSystemFunctions.Len (ls_description);
				// ll_sqlcode is reused here as a length holder. Descriptions are kept to at most
				// 100 characters.
				if ((bool)(ll_sqlcode > (PBLong)new PBInt (100)))
				{
					ls_description = PBSystemFunctions.Mid (ls_description, (PBLong)new PBInt (1), (PBLong)new PBInt (100));
				}
				lst_search_details.description = ls_description;
				// Each new entry goes at UpperBound + 1, so it is appended after any entries
				// already in the list from earlier calls.
				ll_new = PBSystemFunctions.UpperBound ((PBAny)((PBArray)ist_search_list.search_dets));
				ll_new = ll_new + (PBLong)new PBInt (1);
				((PBArray)ist_search_list.search_dets) [ist_search_list.search_dets.Extend ((int)ll_new)] = (c__search_details)PBSystemFunctions.PBClone (((PBPowerObject)lst_search_details));
			}
		}
	}
}
