/*
 * Searches Infodbo.Names for people whose joined given name and surname match the instance search
 * string, and adds each match without an sr_new_name row to the search list as a "Property&Rating
 * Name" result. Nothing happens unless istr_property_sys is "B". With ib_match set the comparison
 * is exact and ignores case; otherwise the words become a LIKE pattern. Matching keys are first
 * gathered through a cursor on proptransobj, then each is checked against sr_new_name through the
 * application's sqlca, and the rest are read back for their name fields.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using System;

[PBGroup("nvo_search", PBGroupType.CSType, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
public partial class c__nvo_search : PBNonVisualObject 
{

	/// <summary>
	/// Reads instance state (istr_property_sys, istr_search_string, ib_match, il_limit,
	/// proptransobj) and gives its output only by appending to ist_search_list.search_dets, keeping
	/// any entries already there.
	/// </summary>
	[PBFunction("of_get_pathway_names", PBModifier.None, PBFunctionType.Event)]
	public virtual void of_get_pathway_names()
	{
		// Accessible Variables
		PBLong ll_rows = PBLong.DefaultValue;
		PBLong ll_rc = PBLong.DefaultValue;
		PBLong ll_name_ctr = PBLong.DefaultValue;
		// Name_key values collected from the cursor, in Surname, Given_Name order, before any
		// details are read.
		PBUnboundedLongArray lal_list = new PBUnboundedLongArray();
		PBLong ll_count = PBLong.DefaultValue;
		PBLong ll_index = PBLong.DefaultValue;
		PBLong ll_pos = PBLong.DefaultValue;
		PBString ls_title = PBString.DefaultValue;
		PBString ls_surname = PBString.DefaultValue;
		PBString ls_givenname = PBString.DefaultValue;
		PBString ls_ph = PBString.DefaultValue;
		PBString ls_pw = PBString.DefaultValue;
		PBString ls_pm = PBString.DefaultValue;
		PBString ls_fax = PBString.DefaultValue;
		PBString ls_email = PBString.DefaultValue;
		PBString ls_description = PBString.DefaultValue;
		PBString ls_search_string = PBString.DefaultValue;
		PBString ls_match_string = PBString.DefaultValue;
		PBString ls_middle = PBString.DefaultValue;
		// One reusable result record; each appended entry is a clone of it, so later passes do not
		// alter entries already added.
		c__search_details st_details = (c__search_details) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
		DBCursor ldbc_pathway_query = null;
		DBCursor ldbc_pathway_alt_query = null;

		// Any other property-system value skips everything and leaves the search list unchanged.
		if (Convert.ToBoolean( istr_property_sys == new PBString("B")))
		{
			ls_match_string = new PBString("Property&Rating Name");
			ls_title = PBSystemFunctions.Trim(istr_part1);
			ls_middle = PBSystemFunctions.Trim(istr_part2);
			// A blank second part is replaced by the first part.
			if (Convert.ToBoolean( ls_middle == new PBString("")))
			{
				ls_middle = ls_title;
			}
			ls_title = ls_title + new PBString("%");
			ls_middle = ls_middle + new PBString("%");
			ls_search_string = istr_search_string;
			if (Convert.ToBoolean( ib_match == new PBBoolean( true)))
			{
				// Removes the first apostrophe found anywhere, then looks for one more only from
				// the second-to-last character on. Example: "'Smith'" loses its leading quote to
				// become "Smith'", then the trailing one, giving "Smith"; "O'Brien" becomes
				// "OBrien" because the first search finds the inner apostrophe.
				ll_pos = PBSystemFunctions.Pos(ls_search_string, (PBString) "'", (PBLong) 1);
				if (Convert.ToBoolean( ll_pos > (PBLong) 0))
				{
					ls_search_string = PBSystemFunctions.Trim(PBSystemFunctions.Replace(ls_search_string, ll_pos, (PBLong) 1, new PBString("")));
				}
				ll_pos = PBSystemFunctions.Pos(ls_search_string, new PBString("'"), PBSystemFunctions.Len(ls_search_string) - (PBLong) 1);
				if (Convert.ToBoolean( ll_pos > (PBLong) 0))
				{
					ls_search_string = PBSystemFunctions.Trim(PBSystemFunctions.Replace(ls_search_string, ll_pos, (PBLong) 1, new PBString("")));
				}
				// Both placeholders get the same string, so a row matches if either "Surname
				// Given_name" or "Given_name Surname" equals it, ignoring case.
				ldbc_pathway_query = new DBCursor("__DBVARPrefix_c8", new [] {"   select Name_key    from Infodbo.Names    where (upper (Surname + ' ' + Given_name)= upper (", "))or (Upper (Given_name + ' ' + Surname)= upper (", "))   order by Surname,Given_Name    "}, new IPBValue[] {ls_search_string, ls_search_string}, proptransobj);
				PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ldbc_pathway_query);
				ll_count = (PBLong) 0;
				ll_rc = (PBLong) 0;
				// SQLCode 0 means a row was fetched; any nonzero code, such as end of rows or an
				// error, ends the loop.
				while(Convert.ToBoolean( ll_rc == (PBLong) 0))
				{
					IPBValue[] la_fetch = new IPBValue[] {ll_name_ctr};
					PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ldbc_pathway_query, new DBStatement(new DBOutputVarInfo[]{ new DBOutputVarInfo( false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.LongType}, la_fetch);
					ll_name_ctr = (PBLong) la_fetch[0];
					ll_rc = proptransobj.SQLCode;
					if (Convert.ToBoolean( ll_rc == (PBLong) 0))
					{
						ll_count = ll_count + (PBLong) 1;
						// The limit is checked after the count rises, and the row that passes it
						// is still appended before the loop stops, so with il_limit 50 the list
						// can hold 51 keys.
						if (Convert.ToBoolean( ll_count > il_limit))
						{
							ll_rc = (PBLong) 1;
						}
						// Extend grows the array to ll_count elements, so each fetched key lands
						// in the next slot.
						lal_list[lal_list.Extend( (int) ll_count)] = ll_name_ctr;
					}
				}
				// The cursor is closed before the detail lookups below run.
				PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ldbc_pathway_query);
			}
			else
			{
				// Every space becomes a wildcard and the whole is wrapped in %, so "john smith"
				// becomes "%john%smith%", matching any joined name that holds those words in that
				// order with anything between or around them.
				ls_description = c__f_global_replace.f_global_replace(ls_search_string, (PBString) " ", new PBString("%"));
				ls_description = new PBString("%") + ls_description + new PBString("%");
				ldbc_pathway_alt_query = new DBCursor("__DBVARPrefix_c9", new [] {"   select Name_key    from Infodbo.Names    where (Upper (Surname + \" \" + Given_Name)like upper (", "))or (Upper (Given_Name + \" \" + Surname)like upper (", "))   order by Surname,Given_Name    "}, new IPBValue[] {ls_description, ls_description}, proptransobj);
				PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ldbc_pathway_alt_query);
				ll_count = (PBLong) 0;
				ll_rc = (PBLong) 0;
				while(Convert.ToBoolean( ll_rc == (PBLong) 0))
				{
					IPBValue[] la_fetch = new IPBValue[] {ll_name_ctr};
					PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ldbc_pathway_alt_query, new DBStatement(new DBOutputVarInfo[]{ new DBOutputVarInfo( false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.LongType}, la_fetch);
					ll_name_ctr = (PBLong) la_fetch[0];
					ll_rc = proptransobj.SQLCode;
					if (Convert.ToBoolean( ll_rc == (PBLong) 0))
					{
						ll_count = ll_count + (PBLong) 1;
						if (Convert.ToBoolean( ll_count > il_limit))
						{
							ll_rc = (PBLong) 1;
						}
						lal_list[lal_list.Extend( (int) ll_count)] = ll_name_ctr;
					}
				}
				PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ldbc_pathway_alt_query);
			}
			// Counts the keys gathered by whichever path ran; with none, nothing is appended.
			ll_rows = PBSystemFunctions.UpperBound( lal_list);
			ll_count = (PBLong) 0;
			while(Convert.ToBoolean( ll_count < ll_rows))
			{
				ll_count = ll_count + (PBLong) 1;
				ll_name_ctr = lal_list[ll_count];
				IPBValue[] la_name_id = new IPBValue[] {ll_rc};
				// Runs on the application's sqlca rather than proptransobj; the name_id read into
				// ll_rc is overwritten at once, so only the SQLCode matters.
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new [] {"select name_id     from sr_new_name    where name_ctr = ", "    "}, new IPBValue[] {ll_name_ctr}), new DBOutputVarInfo[]{ new DBOutputVarInfo( false)}), new IPBValue[] {ll_name_ctr}, la_name_id, new PBDataType[]{PBDataType.LongType}, c__traveller.GetCurrentApplication().sqlca);
				ll_rc = (PBLong) la_name_id[0];
				ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				// A nonzero code means no sr_new_name row came back for the key (or the select
				// failed); only such keys become results, and keys with a row are skipped.
				if (Convert.ToBoolean( ll_rc != (PBLong) 0))
				{
					IPBValue[] la_names = new IPBValue[] {ls_surname, ls_givenname, ls_title, ls_ph, ls_pw, ls_pm, ls_fax, ls_email};
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new [] {"select Surname,Given_Name,Title,Phone_H,Phone_W,Phone_M,Fax,Email     from Infodbo.Names    where Name_key = ", "    "}, new IPBValue[] {ll_name_ctr}), new DBOutputVarInfo[]{ new DBOutputVarInfo( false), new DBOutputVarInfo( false), new DBOutputVarInfo( false), new DBOutputVarInfo( false), new DBOutputVarInfo( false), new DBOutputVarInfo( false), new DBOutputVarInfo( false), new DBOutputVarInfo( false)}), new IPBValue[] {ll_name_ctr}, la_names, new PBDataType[]{PBDataType.StringType,PBDataType.StringType,PBDataType.StringType,PBDataType.StringType,PBDataType.StringType,PBDataType.StringType,PBDataType.StringType,PBDataType.StringType}, proptransobj);
					ls_surname = (PBString) la_names[0];
					ls_givenname = (PBString) la_names[1];
					ls_title = (PBString) la_names[2];
					ls_ph = (PBString) la_names[3];
					ls_pw = (PBString) la_names[4];
					ls_pm = (PBString) la_names[5];
					ls_fax = (PBString) la_names[6];
					ls_email = (PBString) la_names[7];
					// A failed detail read ends the whole method, keeping results already appended
					// but dropping the remaining keys.
					ll_rc = proptransobj.SQLCode;
					if (Convert.ToBoolean( ll_rc != (PBLong) 0))
					{
						return;
					}
					// Each field is set from null to an empty string or trimmed, so the joining
					// below never meets a null.
					if (Convert.ToBoolean( PBSystemFunctions.IsNull(ls_surname)))
					{
						ls_surname = "";
					}
					else
					{
						ls_surname = PBSystemFunctions.Trim(ls_surname);
					}
					if (Convert.ToBoolean( PBSystemFunctions.IsNull(ls_givenname)))
					{
						ls_givenname = "";
					}
					else
					{
						ls_givenname = PBSystemFunctions.Trim(ls_givenname);
					}
					if (Convert.ToBoolean( PBSystemFunctions.IsNull(ls_ph)))
					{
						ls_ph = "";
					}
					else
					{
						ls_ph = PBSystemFunctions.Trim(ls_ph);
					}
					if (Convert.ToBoolean( PBSystemFunctions.IsNull(ls_pw)))
					{
						ls_pw = "";
					}
					else
					{
						ls_pw = PBSystemFunctions.Trim(ls_pw);
					}
					if (Convert.ToBoolean( PBSystemFunctions.IsNull(ls_pm)))
					{
						ls_pm = "";
					}
					else
					{
						ls_pm = PBSystemFunctions.Trim(ls_pm);
					}
					if (Convert.ToBoolean( PBSystemFunctions.IsNull(ls_fax)))
					{
						ls_fax = "";
					}
					else
					{
						ls_fax = PBSystemFunctions.Trim(ls_fax);
					}
					if (Convert.ToBoolean( PBSystemFunctions.IsNull(ls_email)))
					{
						ls_email = "";
					}
					else
					{
						ls_email = PBSystemFunctions.Trim(ls_email);
					}
					if (Convert.ToBoolean( PBSystemFunctions.IsNull(ls_title)))
					{
						ls_title = "";
					}
					else
					{
						ls_title = PBSystemFunctions.Trim(ls_title);
					}
					// The Name_key is stored as a string.
					st_details.key_id = PBSystemFunctions.String(ll_name_ctr);
					st_details.result_type = ls_match_string;
					st_details.description = new PBString("");
					// Trim removes only outer spaces: title "Mr", given "John", surname "Smith"
					// give "Mr John Smith"; with no title the result is "John Smith", but an empty
					// given name leaves two inner spaces, "Mr  Smith".
					ls_description = PBSystemFunctions.Trim(ls_title + new PBString(" ") + ls_givenname + new PBString(" ") + ls_surname);
					st_details.description = st_details.description + ls_description;
					ll_rc = PBSystemFunctions.Len(st_details.description);
					// A description over 100 characters keeps just its first 100.
					if (Convert.ToBoolean( ll_rc > (PBLong) 100))
					{
						st_details.description = PBSystemFunctions.Mid(st_details.description, (PBLong) 1, (PBLong) 100);
					}
					// Appends at UpperBound plus one, after any entries already in the list.
					ll_index = PBSystemFunctions.UpperBound( ist_search_list.search_dets);
					ll_index = ll_index + (PBLong) 1;
					ist_search_list.search_dets[ist_search_list.search_dets.Extend( (int) ll_index)] = (c__search_details) PBSystemFunctions.PBClone( st_details);
				}
			}
		}
		return;
	}
}
