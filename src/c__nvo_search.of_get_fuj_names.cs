/*
 * Builds name search results when istr_property_sys is "F". It collects name_id values from
 * ut_name whose surname or cnames start with the trimmed search terms, ignoring case, and stops
 * once the count passes il_limit. It then skips every id that a lookup in sr_new_name finds. For
 * each remaining id it reads surname and cnames and appends one search entry to
 * ist_search_list.search_dets. The inputs come from istr_property_sys, istr_part1 and istr_part2,
 * which must be set before the call, and this method only appends to the list and never clears it.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
[PBGroup("nvo_search", PBGroupType.Object, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl")]
public partial class c__nvo_search : PBNonVisualObject {
    [PBFunction(@"of_get_fuj_names", PBModifier.Empty, PBFunctionType.Function)]
    public virtual void of_get_fuj_names() {
       PBLong li_return;
       PBLong li_id;
       PBLong li_ctr = PBLong.DefaultValue;
       PBLong li_counter;
       PBLong li_end;
       // Holds the collected ids in fetch order, starting at index 1, and links the fetch phase to
       // the detail phase.
       PBUnboundedLongArray	lla_ctr = new PBUnboundedLongArray();
       PBLong ll_dataonscreen;
       PBString ls_fullname;
       PBString ls_name;
       PBString ls_description;
       PBString ls_part1;
       PBString ls_part2;
       PBString ls_surname = PBString.DefaultValue;
       PBString ls_cnames = PBString.DefaultValue;
       PBString ls_title = PBString.DefaultValue;
       PBString ls_phone_ah = PBString.DefaultValue;
       PBString ls_phone_work = PBString.DefaultValue;
       PBString ls_mobile = PBString.DefaultValue;
       c__search_details lstr_search_details;
       DBCursor load_fuj_names__DBCursor3_1__;
       DBCursor load_fuj_names__DBCursor4_1__;
       lstr_search_details = (c__search_details)(((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details)));
       // Any other value leaves the search list untouched.
       if(istr_property_sys != (new PBString("F"))) {
          return;
       }
       ls_name = new PBString("Property&Rating Name");
       ls_part1 = PBSystemFunctions.Trim(istr_part1);
       ls_part2 = PBSystemFunctions.Trim(istr_part2);
       // A single search term is copied into ls_part2, so the equality test below picks the
       // one-term query; for example, "smith" alone gives both parts the value "smith%".
       if(ls_part2 == (new PBString(""))) {
          ls_part2 = ls_part1;
       }
       // The trailing % makes each LIKE a prefix match, and both sides are upper-cased in SQL, so
       // case is ignored.
       ls_part1 = ls_part1 + (new PBString("%"));
       ls_part2 = ls_part2 + (new PBString("%"));
       // Equal terms use one condition. Different terms, such as "john" and "smith", require a row
       // to match each term, in either surname or cnames.
       if(ls_part1 == ls_part2) {
          load_fuj_names__DBCursor3_1__ = new DBCursor("__DBVARPrefix_c8", new string[]{"   select name_id    from ut_name    where (upper (surname)like upper (", ")or upper (cnames)like upper (", "))"}, new IPBValue[]{((IPBValue)(ls_part1)), ((IPBValue)(ls_part1))}, c__traveller.GetCurrentApplication().sqlca);
          PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, load_fuj_names__DBCursor3_1__);
          li_counter = (PBLong)(new PBInt(0));
          li_return = (PBLong)(new PBInt(0));
          // Fetching stops on any nonzero SQLCode, which covers both the end of the rows and a
          // database error; an error ends collection and keeps the ids already stored.
          while(li_return == (PBLong)(new PBInt(0))) {
             IPBValue[] load_fuj_names__IPBValue_5_1__ = new IPBValue[1];
             load_fuj_names__IPBValue_5_1__[0] = li_ctr;
             PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, load_fuj_names__DBCursor3_1__, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long}, load_fuj_names__IPBValue_5_1__);
             li_ctr = (PBLong)(load_fuj_names__IPBValue_5_1__[0]);
             li_return = (PBLong)c__traveller.GetCurrentApplication().sqlca.SQLCode;
             if(li_return == (PBLong)(new PBInt(0))) {
                li_counter = (PBLong)(li_counter + (PBLong)(new PBInt(1)));
                // Setting li_return to 1 ends the loop after this row, but the row is still
                // stored, so with il_limit 50 up to 51 ids are kept.
                if(li_counter > il_limit) {
                   li_return = (PBLong)(new PBInt(1));
                }
                ((PBArray)lla_ctr)[((PBUnboundedArray)lla_ctr).Extend((int)(li_counter))] = (object)(li_ctr);
             }
          }
          PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, load_fuj_names__DBCursor3_1__);
       } else {
          // This query requires both prefixes to match. The fetch loop below has the same limit
          // and stop rules as the one-term branch.
          load_fuj_names__DBCursor4_1__ = new DBCursor("__DBVARPrefix_c9", new string[]{"   select name_id    from ut_name    where ((upper (surname)like upper (", ")or upper (cnames)like upper (", "))and (upper (surname)like upper (", ")or upper (cnames)like upper (", ")))"}, new IPBValue[]{((IPBValue)(ls_part1)), ((IPBValue)(ls_part1)), ((IPBValue)(ls_part2)), ((IPBValue)(ls_part2))}, c__traveller.GetCurrentApplication().sqlca);
          PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, load_fuj_names__DBCursor4_1__);
          li_counter = (PBLong)(new PBInt(0));
          li_return = (PBLong)(new PBInt(0));
          while(li_return == (PBLong)(new PBInt(0))) {
             IPBValue[] load_fuj_names__IPBValue_21_1__ = new IPBValue[1];
             load_fuj_names__IPBValue_21_1__[0] = li_ctr;
             PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, load_fuj_names__DBCursor4_1__, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long}, load_fuj_names__IPBValue_21_1__);
             li_ctr = (PBLong)(load_fuj_names__IPBValue_21_1__[0]);
             li_return = (PBLong)c__traveller.GetCurrentApplication().sqlca.SQLCode;
             if(li_return == (PBLong)(new PBInt(0))) {
                li_counter = (PBLong)(li_counter + (PBLong)(new PBInt(1)));
                if(li_counter > il_limit) {
                   li_return = (PBLong)(new PBInt(1));
                }
                ((PBArray)lla_ctr)[((PBUnboundedArray)lla_ctr).Extend((int)(li_counter))] = (object)(li_ctr);
             }
          }
          PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, load_fuj_names__DBCursor4_1__);
       }
       // The ids are read back in fetch order from 1 to UpperBound; if nothing was fetched, the
       // loop is skipped and nothing is appended.
       li_end = PBSystemFunctions.UpperBound((PBAny)((PBArray)lla_ctr));
       li_counter = (PBLong)(new PBInt(0));
       while(li_counter < li_end) {
          li_counter = (PBLong)(li_counter + (PBLong)(new PBInt(1)));
          li_id = (PBLong)(((PBArray)lla_ctr)[li_counter]);
          IPBValue[] load_fuj_names__IPBValue_69_1__ = new IPBValue[1];
          load_fuj_names__IPBValue_69_1__[0] = li_return;
          PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select name_id     from sr_new_name    where name_ctr = ", "    "}, new IPBValue[]{((IPBValue)(li_id))}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{((IPBValue)(li_id))}, load_fuj_names__IPBValue_69_1__, new PBDataType[]{PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
          li_return = (PBLong)(load_fuj_names__IPBValue_69_1__[0]);
          // The fetched name_id is overwritten here and only the SQLCode counts. An id is
          // processed only when the lookup by name_ctr does not succeed, whether because no row
          // exists or because the query fails.
          li_return = (PBLong)c__traveller.GetCurrentApplication().sqlca.SQLCode;
          if(li_return != (PBLong)(new PBInt(0))) {
             IPBValue[] load_fuj_names__IPBValue_333_1__ = new IPBValue[5];
             load_fuj_names__IPBValue_333_1__[0] = ls_surname;
             load_fuj_names__IPBValue_333_1__[1] = ls_cnames;
             load_fuj_names__IPBValue_333_1__[2] = ls_phone_ah;
             load_fuj_names__IPBValue_333_1__[3] = ls_phone_work;
             load_fuj_names__IPBValue_333_1__[4] = ls_mobile;
             PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select surname,cnames,phone_ah,fone_work,phone_mob2     from ut_name    where name_id = ", " "}, new IPBValue[]{((IPBValue)(li_id))}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{((IPBValue)(li_id))}, load_fuj_names__IPBValue_333_1__, new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
             ls_surname = (PBString)(load_fuj_names__IPBValue_333_1__[0]);
             ls_cnames = (PBString)(load_fuj_names__IPBValue_333_1__[1]);
             ls_phone_ah = (PBString)(load_fuj_names__IPBValue_333_1__[2]);
             ls_phone_work = (PBString)(load_fuj_names__IPBValue_333_1__[3]);
             ls_mobile = (PBString)(load_fuj_names__IPBValue_333_1__[4]);
             li_return = (PBLong)c__traveller.GetCurrentApplication().sqlca.SQLCode;
             // A failed detail read returns at once, so later ids are never processed while
             // earlier appended entries remain in the list.
             if(li_return != (PBLong)(new PBInt(0))) {
                return;
             }
             // Nulls are replaced with empty strings, so the concatenation below always works on
             // text instead of null.
             if(PBSystemFunctions.IsNull((PBAny)(ls_surname))) {
                ls_surname = new PBString("");
             }
             if(PBSystemFunctions.IsNull((PBAny)(ls_cnames))) {
                ls_cnames = new PBString("");
             }
             if(PBSystemFunctions.IsNull((PBAny)(ls_phone_ah))) {
                ls_phone_ah = new PBString("");
             }
             if(PBSystemFunctions.IsNull((PBAny)(ls_phone_work))) {
                ls_phone_work = new PBString("");
             }
             if(PBSystemFunctions.IsNull((PBAny)(ls_mobile))) {
                ls_mobile = new PBString("");
             }
             // key_id is the numeric id converted to text. result_type is the fixed label set at
             // the start and is the same for every entry.
             lstr_search_details.key_id = PBSystemFunctions.String((PBAny)(li_id));
             lstr_search_details.result_type = ls_name;
             ls_description = new PBString("");
             // ls_title is never assigned in this method. Trim removes the outer spaces left when
             // the leading or trailing parts are empty.
             ls_fullname = PBSystemFunctions.Trim(ls_title + (new PBString(" ")) + ls_cnames + (new PBString(" ")) + ls_surname);
             ls_description = ls_description + ls_fullname;
             li_return = PBSystemFunctions.Len(ls_description);
             // Descriptions longer than 100 characters are cut to their first 100; for example, a
             // 130-character name keeps characters 1 to 100.
             if(li_return > (PBLong)(new PBInt(100))) {
                ls_description = PBSystemFunctions.Mid(ls_description, (PBLong)(new PBInt(1)), (PBLong)(new PBInt(100)));
             }
             lstr_search_details.description = ls_description;
             // Appending at UpperBound plus 1 adds the entry after any existing ones. A clone is
             // stored because lstr_search_details is the same instance, refilled on every pass.
             ll_dataonscreen = PBSystemFunctions.UpperBound((PBAny)((PBArray)ist_search_list.search_dets));
             ll_dataonscreen = (PBLong)(ll_dataonscreen + (PBLong)(new PBInt(1)));
             ((PBArray)ist_search_list.search_dets)[ist_search_list.search_dets.Extend((int)(ll_dataonscreen))] = (object)((c__search_details)(PBSystemFunctions.PBClone((PBPowerObject)(lstr_search_details))));
          }
       }
    }
}
