/*
 * Searches the names table for people matching the object's search string and appends one result
 * entry per match to the shared search list, but only when the property system flag is "V" or "W".
 * A cursor collects matching name numbers, by either exact full-name equality or a wildcard LIKE
 * pattern, depending on ib_match, stopping once the count passes il_limit. Each collected number
 * is then checked against sr_new_name through the application's default transaction. Only numbers
 * with no row there are looked up for their name details and added as a formatted description.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using System;

public partial class c__nvo_search : PBNonVisualObject
{
  #region User Object Functions

  [PBFunctionAttribute("of_get_authority_names", PBModifier.None, PBFunctionType.Public)]
  public virtual void of_get_authority_names()
  {
    PBLong dl_cnt = PBLong.DefaultValue;
    PBLong dl_sqlcode = PBLong.DefaultValue;
    PBLong dl_numrows = PBLong.DefaultValue;
    PBUnboundedLongArray dla_key_nums = new PBUnboundedLongArray();
    PBLong dl_max_num = PBLong.DefaultValue;
    PBLong dl_key_num = PBLong.DefaultValue;
    PBString ls_name_1 = PBString.DefaultValue;
    PBString ls_lname = PBString.DefaultValue;
    PBString ls_rname = PBString.DefaultValue;
    PBString ls_name_1a = PBString.DefaultValue;
    PBString ls_title = PBString.DefaultValue;
    PBString ls_telh = PBString.DefaultValue;
    PBString ls_telb = PBString.DefaultValue;
    PBString ls_telm = PBString.DefaultValue;
    PBString ls_faxb = PBString.DefaultValue;
    PBString ls_email = PBString.DefaultValue;
    PBString ls_search = PBString.DefaultValue;
    PBString ls_temp = PBString.DefaultValue;
    PBString ls_type = PBString.DefaultValue;
    PBString ls_description = PBString.DefaultValue;
    c__search_details lstr_search_details = (c__search_details) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__search_details));
    IPBValue[] la_values;
    DBCursor nsqla_c8_names_all_cursor = null;
    DBCursor nsqla_c9_company_cursor = null;
    // Any other system flag leaves the search list untouched.
    if (((PBBoolean) (istr_property_sys != new PBString("V")) & istr_property_sys != new PBString("W")) == 1)
    {
      return;
    }
    ls_type = new PBString("Property&Rating Name");
    ls_search = istr_search_string;

    // Exact-match mode strips quote characters before comparing the whole name.
    if (((PBBoolean) (ib_match == new PBBoolean(true))) == 1)
    {
      // Removes the first apostrophe found anywhere in the string, e.g. "'Smith'" becomes
      // "Smith'", and "O'Brien" becomes "OBrien".
      dl_cnt = PBSystemFunctions.Pos(ls_search, new PBString("'"), new PBLong(1));
      if (((PBBoolean) (dl_cnt > new PBLong(0))) == 1)
      {
        ls_search = PBSystemFunctions.Trim(PBSystemFunctions.Replace(ls_search, dl_cnt, new PBLong(1), new PBString("")));
      }
      // Starting at Len-1 only finds an apostrophe in the last two characters, so "Smith'" (length
      // 6, search from 5) loses its trailing quote and becomes "Smith".
      dl_cnt = PBSystemFunctions.Pos(ls_search, new PBString("'"), PBSystemFunctions.Len(ls_search) - new PBLong(1));
      if (((PBBoolean) (dl_cnt > new PBLong(0))) == 1)
      {
        ls_search = PBSystemFunctions.Trim(PBSystemFunctions.Replace(ls_search, dl_cnt, new PBLong(1), new PBString("")));
      }
      // Matches either "surname given" or "given surname" order, case-insensitively, so "john
      // smith" and "Smith John" both hit the same row.
      nsqla_c8_names_all_cursor = new DBCursor("__DBVARPrefix_c8", new string[] {"   select name_num    from ev_name    where (Upper (surname + \" \" + given_name)= upper (", "))Or    (Upper (given_name + \" \" + surname)= upper (", "))   "}, new IPBValue[] {ls_search, ls_search}, proptransobj);
      PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, nsqla_c8_names_all_cursor);
      dl_cnt = new PBLong(0);
      dl_sqlcode = new PBLong(0);
      // The loop runs until a fetch stops returning SQLCode 0 (end of rows or error), or the limit
      // check below forces it to 1.
      while (((PBBoolean) (dl_sqlcode == new PBLong(0))) == 1)
      {
        la_values = new IPBValue[]{dl_key_num};
        PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, nsqla_c8_names_all_cursor, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.Int4DT}, la_values);
        dl_key_num = (PBLong) la_values[0];
        dl_sqlcode = proptransobj.SQLCode;
        if (((PBBoolean) (dl_sqlcode == new PBLong(0))) == 1)
        {
          dl_cnt += new PBLong(1);
          // The count is checked before the append, so the row that passes the limit is still
          // stored: with il_limit 50, the array ends with 51 keys.
          if (((PBBoolean) (dl_cnt > il_limit)) == 1)
          {
            dl_sqlcode = new PBLong(1);
          }
          // Extend grows the unbounded array to dl_cnt elements, so keys land at positions 1..n in
          // fetch order.
          dla_key_nums[dla_key_nums.Extend((int) (dl_cnt))] = dl_key_num;
        }
      }
      PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, nsqla_c8_names_all_cursor);
    }
    else
    {
      // Each space becomes a wildcard, so "john smith" turns into "%john%smith%", matching any
      // name with those parts in that order and anything in between.
      ls_temp = c__f_global_replace.f_global_replace(ls_search, new PBString(" "), new PBString("%"));
      ls_temp = new PBString("%") + ls_temp + new PBString("%");
      nsqla_c9_company_cursor = new DBCursor("__DBVARPrefix_c9", new string[] {"   select name_num    from ev_name    where (Upper (surname + ' ' + given_name)like upper (", "))Or    (Upper (given_name + ' ' + surname)like upper (", "))   order by surname,given_name    "}, new IPBValue[] {ls_temp, ls_temp}, proptransobj);
      PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, nsqla_c9_company_cursor);
      dl_cnt = new PBLong(0);
      dl_sqlcode = new PBLong(0);
      // Same fetch-and-limit loop as the exact branch, including storing one key past il_limit.
      while (((PBBoolean) (dl_sqlcode == new PBLong(0))) == 1)
      {
        la_values = new IPBValue[]{dl_key_num};
        PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, nsqla_c9_company_cursor, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.Int4DT}, la_values);
        dl_key_num = (PBLong) la_values[0];
        dl_sqlcode = proptransobj.SQLCode;
        if (((PBBoolean) (dl_sqlcode == new PBLong(0))) == 1)
        {
          dl_cnt += new PBLong(1);
          if (((PBBoolean) (dl_cnt > il_limit)) == 1)
          {
            dl_sqlcode = new PBLong(1);
          }
          dla_key_nums[dla_key_nums.Extend((int) (dl_cnt))] = dl_key_num;
        }
      }
      PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, nsqla_c9_company_cursor);
    }
    // When no rows matched, UpperBound is 0 and the detail loop below does not run.
    dl_max_num = PBSystemFunctions.UpperBound(dla_key_nums);
    dl_cnt = new PBLong(0);
    while (((PBBoolean) (dl_cnt < dl_max_num)) == 1)
    {
      dl_cnt += new PBLong(1);
      dl_key_num = dla_key_nums[dl_cnt];

      // This lookup uses the application's sqlca rather than proptransobj. Only its SQLCode is
      // used; the fetched value is not read back.
      PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                   new DBStatement(new DBStatement(new string[] {"select name_id     from sr_new_name    where name_ctr = ", "    "}, new IPBValue[]{dl_key_num}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}),
                 new IPBValue[]{dl_key_num},
                 new IPBValue[]{dl_sqlcode},
                 new PBDataType[] {PBDataType.Int4DT}, c__traveller.GetCurrentApplication().sqlca);
      dl_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
      // A nonzero code means no sr_new_name row (or a failed query) for this number, and only
      // those names are added to the results.
      if (((PBBoolean) (dl_sqlcode != new PBLong(0))) == 1)
      {
        la_values = new IPBValue[]{ls_lname, ls_rname, ls_name_1, ls_title, ls_telh, ls_telb, ls_telm, ls_faxb, ls_email};
        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                     new DBStatement(new DBStatement(new string[] {"select surname,given_name,middle_name,title,home_1_phn,bus_phn,mobile_phn,bus_fax,email_adr     from ev_name    where name_num = ", "    "}, new IPBValue[]{dl_key_num}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}),
                   new IPBValue[]{dl_key_num},
                   la_values,
                   new PBDataType[] {PBDataType.StringDT, PBDataType.StringDT, PBDataType.StringDT, PBDataType.StringDT, PBDataType.StringDT, PBDataType.StringDT, PBDataType.StringDT, PBDataType.StringDT, PBDataType.StringDT}, proptransobj);
        ls_lname = (PBString) la_values[0];
        ls_rname = (PBString) la_values[1];
        ls_name_1 = (PBString) la_values[2];
        ls_title = (PBString) la_values[3];
        ls_telh = (PBString) la_values[4];
        ls_telb = (PBString) la_values[5];
        ls_telm = (PBString) la_values[6];
        ls_faxb = (PBString) la_values[7];
        ls_email = (PBString) la_values[8];

        dl_sqlcode = proptransobj.SQLCode;
        // A failed detail lookup ends the whole method. Entries already appended stay, and the
        // remaining keys are skipped.
        if (((PBBoolean) (dl_sqlcode != new PBLong(0))) == 1)
        {
          return;
        }

        // Null columns become empty strings so the later concatenations do not yield null.
        if (((PBBoolean) PBSystemFunctions.IsNull(ls_lname)) == 1)
        {
          ls_lname = new PBString("");
        }
        else
        {
          ls_lname = PBSystemFunctions.Trim(ls_lname);
        }
        if (((PBBoolean) PBSystemFunctions.IsNull(ls_rname)) == 1)
        {
          ls_rname = new PBString("");
        }
        else
        {
          ls_rname = PBSystemFunctions.Trim(ls_rname);
        }
        if (((PBBoolean) PBSystemFunctions.IsNull(ls_name_1)) == 1)
        {
          ls_name_1 = new PBString("");
        }
        else
        {
          ls_name_1 = PBSystemFunctions.Trim(ls_name_1);
        }
        // The middle name is folded into the given name, e.g. "John" and "A" give "John A".
        if (((PBBoolean) (ls_name_1 != new PBString(""))) == 1)
        {
          ls_rname = PBSystemFunctions.Trim(ls_rname + new PBString(" ") + ls_name_1);
        }
        // The title is trimmed before its null check further down; the placeholder titles
        // "Company" and "Unknown" are dropped, and any other title is cut to its first 10
        // characters.
        ls_title = PBSystemFunctions.Trim(ls_title);
        if (((PBBoolean) ((PBBoolean) (ls_title == new PBString("Company")) | ls_title == new PBString("Unknown"))) == 1)
        {
          ls_title = new PBString("");
        }
        else
        {
          ls_title = PBSystemFunctions.Mid(ls_title, new PBLong(1), new PBLong(10));
        }

        if (((PBBoolean) PBSystemFunctions.IsNull(ls_telh)) == 1)
        {
          ls_telh = new PBString("");
        }
        else
        {
          ls_telh = PBSystemFunctions.Trim(ls_telh);
        }
        if (((PBBoolean) PBSystemFunctions.IsNull(ls_telb)) == 1)
        {
          ls_telb = new PBString("");
        }
        else
        {
          ls_telb = PBSystemFunctions.Trim(ls_telb);
        }
        if (((PBBoolean) PBSystemFunctions.IsNull(ls_telm)) == 1)
        {
          ls_telm = new PBString("");
        }
        else
        {
          ls_telm = PBSystemFunctions.Trim(ls_telm);
        }
        if (((PBBoolean) PBSystemFunctions.IsNull(ls_faxb)) == 1)
        {
          ls_faxb = new PBString("");
        }
        else
        {
          ls_faxb = PBSystemFunctions.Trim(ls_faxb);
        }
        if (((PBBoolean) PBSystemFunctions.IsNull(ls_email)) == 1)
        {
          ls_email = new PBString("");
        }
        else
        {
          ls_email = PBSystemFunctions.Trim(ls_email);
        }
        if (((PBBoolean) PBSystemFunctions.IsNull(ls_title)) == 1)
        {
          ls_title = new PBString("");
        }
        else
        {
          ls_title = PBSystemFunctions.Trim(ls_title);
        }
        // The same details instance is refilled for every match, which is why it is cloned before
        // being stored.
        lstr_search_details.key_id = PBSystemFunctions.String(dl_key_num);
        lstr_search_details.result_type = ls_type;
        ls_description = new PBString("");
        // Trim removes the spare spaces left by empty parts, e.g. title "Mr", given "John A",
        // surname "Smith" gives "Mr John A Smith", while an empty title gives "John A Smith".
        ls_name_1a = PBSystemFunctions.Trim(ls_title + new PBString(" ") + ls_rname + new PBString(" ") + ls_lname);
        ls_description += ls_name_1a;
        // The length is held in dl_sqlcode, which the next loop pass overwrites anyway.
        // Descriptions longer than 100 characters are cut to the first 100.
        dl_sqlcode = PBSystemFunctions.Len(ls_description);
        if (((PBBoolean) (dl_sqlcode > new PBLong(100))) == 1)
        {
          ls_description = PBSystemFunctions.Mid(ls_description, new PBLong(1), new PBLong(100));
        }
        lstr_search_details.description = ls_description;
        // New entries always go after the current upper bound, so results from earlier calls or
        // other searches are kept ahead of these.
        dl_numrows = PBSystemFunctions.UpperBound(ist_search_list.search_dets);
        dl_numrows += new PBLong(1);
        // Storing a clone keeps each list entry independent of the reused lstr_search_details.
        ist_search_list.search_dets[ist_search_list.search_dets.Extend((int) (dl_numrows))] = (c__search_details) PBSystemFunctions.PBClone(lstr_search_details);
      }
    }

  }
  #endregion


}
