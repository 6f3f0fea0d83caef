/*
 * Searches the property name table for people whose full name matches the search text and appends
 * each hit as a search result, but only when the property system flag is "G". The method first
 * collects matching Entity_Name_Address_Id values into a local array. Depending on ib_match, it
 * uses either an exact match on the quote-stripped text or a wildcard LIKE pattern. It then walks
 * those ids and skips any that select a name_id from sr_new_name through the application's sqlca.
 * For each remaining id it reads the name and contact fields through proptransobj and appends a
 * c__search_details entry to ist_search_list.search_dets, so results accumulate onto whatever the
 * list already holds.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_search : Sybase.PowerBuilder.PBNonVisualObject{

	[Sybase.PowerBuilder.PBFunctionAttribute("of_get_propgov_names", Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Event)]
	public virtual void of_get_propgov_names(){

//*************************************************************
//  PROJECT				:  elrilin_ws
//
//  O B J E C T    N A M E    :  of_get_propgov_names
//
//  Description	:  get property names
//
//  Revision History		:   Version 1.0
//
//  if istr_property_sys = G then
//*************************************************************

PBLong ll_ctr = PBLong.DefaultValue,ll_max = PBLong.DefaultValue,ll_key_id = PBLong.DefaultValue,ll_rc = PBLong.DefaultValue,ll_fetched_id = PBLong.DefaultValue,ll_count = PBLong.DefaultValue,ll_pos = PBLong.DefaultValue;
// Collects the matching ids from whichever cursor runs; both branches fill it from index 1 upward,
// so the later loop can walk it up to UpperBound.
PBUnboundedLongArray ll_array = new PBUnboundedLongArray();
	
PBString ls_name_type = PBString.DefaultValue,ls_search_surname = PBString.DefaultValue,ls_search_given_names = PBString.DefaultValue,ls_return = PBString.DefaultValue,ls_surname = PBString.DefaultValue,ls_given_names = PBString.DefaultValue,ls_search_string = PBString.DefaultValue,ls_title = PBString.DefaultValue,ls_entity_phone_number_business = PBString.DefaultValue,ls_entity_phone_number_mobile = PBString.DefaultValue,ls_entity_phone_number_private = PBString.DefaultValue,ls_kcr_number = PBString.DefaultValue,ls_entity_fax_number = PBString.DefaultValue,ls_entity_email_address = PBString.DefaultValue,ls_description = PBString.DefaultValue;

// One details object is reused for every result; each entry is appended through PBClone rather
// than as this object itself.
c__search_details lst_search = (c__search_details)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
Sybase.PowerBuilder.DB.DBCursor names_cur = null;
Sybase.PowerBuilder.DB.DBCursor names_cur_anyway = null;
IntPtr rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;

// Only the "G" system is handled here; any other value returns at once and leaves the search list
// unchanged.
if(istr_property_sys != "G") {
    return;
    }

ls_name_type = "Property&Rating Name";
ls_search_surname = PBSystemFunctions.Trim(istr_part1);
ls_search_given_names = PBSystemFunctions.Trim(istr_part2);
if(ls_search_given_names == "") {
   ls_search_given_names = ls_search_surname;
   }
ls_search_surname = ls_search_surname + "%";
ls_search_given_names = ls_search_given_names + "%";


ls_return = istr_search_string;
if(ib_match== true) {
   // Removes the first single quote found anywhere in the text, then one found at or after the
   // second-last character, so quoted input 'Ann Lee' first becomes Ann Lee' (8 characters), and
   // the search from position 7 then finds and removes the trailing quote at 8.
   ll_pos = PBSystemFunctions.Pos(ls_return,"'",1);
   if(ll_pos >= 1) {
      ls_return = PBSystemFunctions.Trim(PBSystemFunctions.Replace(ls_return,ll_pos,1,""));
      }
   ll_pos = PBSystemFunctions.Pos(ls_return,"'",PBSystemFunctions.Len(ls_return) - 1);
   if(ll_pos >= 1) {
      ls_return = PBSystemFunctions.Trim(PBSystemFunctions.Replace(ls_return,ll_pos,1,""));
      }

      // Case-insensitive exact match against both name orders, so "ann lee" finds a row with
      // surname Lee and given names Ann through the second clause.
      names_cur = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c8",new string[]{"   select Entity_Name_Address_Id    from Elrilin_Names    where (Upper (ENA_Surname + ' ' + ENA_Given_Names)= upper (",
														      "))Or    (Upper (ENA_Given_Names + ' ' + ENA_Surname)= upper (",
														      "))   order by ENA_Surname,ENA_Given_Names    "
	},new Sybase.PowerBuilder.IPBValue[]{
	 	ls_return,
	 		ls_return
	},proptransobj);
	
	Sybase.PowerBuilder.DB.PBSQL.Open(rtthis,names_cur);
 
 ll_count = 0;
 ll_rc = 0;
 // Fetches until the transaction reports a nonzero SQLCode, which ends the loop after the last row
 // or on an error.
 while(ll_rc == 0) {
    Sybase.PowerBuilder.IPBValue[] lv_fetch = new Sybase.PowerBuilder.IPBValue[]{ll_fetched_id};
    Sybase.PowerBuilder.DB.PBSQL.Fetch(rtthis,(Sybase.PowerBuilder.DB.DBDeclaration)names_cur,new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)},Sybase.PowerBuilder.DB.DBFetchDirection.Next),new PBDataType[]{PBDataType.PBLong},lv_fetch);
    ll_fetched_id = (PBLong)lv_fetch[0];
    
    ll_rc = proptransobj.SQLCode;
    
    if(ll_rc == 0) {
       ll_count += 1;
       // The row that pushes the count past il_limit is still stored before the loop stops, so
       // with il_limit 10 the array ends with 11 ids.
       if(ll_count > il_limit) {
          ll_rc = 1;
          }
       ((PBArray)ll_array)[((PBUnboundedArray)ll_array).Extend((int)ll_count)] = ll_fetched_id;
     }
  }

// Closed only after the loop ends, whether by running out of rows, an error or the limit.
Sybase.PowerBuilder.DB.PBSQL.Close(rtthis,(Sybase.PowerBuilder.DB.DBDeclaration)names_cur);
} else {
   // Each space becomes a wildcard and the pattern is wrapped in wildcards, so "ann lee" becomes
   // %ann%lee%, which matches names containing these pieces in this order.
   ls_search_given_names = c__f_global_replace.f_global_replace(ls_return," ","%");
   ls_search_given_names = "%" + ls_search_given_names + "%";

      // Same two name orders as the exact query, but compared with LIKE against the wildcard
      // pattern.
      names_cur_anyway = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c9",new string[]{"   select Entity_Name_Address_Id    from Elrilin_Names    where (Upper (ENA_Surname + ' ' + ENA_Given_Names)like upper (",
						"))Or    (Upper (ENA_Given_Names + ' ' + ENA_Surname)like upper (",
						"))   order by ENA_Surname,ENA_Given_Names    "
	},new Sybase.PowerBuilder.IPBValue[]{
		ls_search_given_names,
		ls_search_given_names
},proptransobj);
   
   Sybase.PowerBuilder.DB.PBSQL.Open(rtthis, names_cur_anyway);
   
   ll_count = 0;
   ll_rc = 0;
   // Same fetch and limit rules as the exact-match loop, filling the same array from index 1.
   while(ll_rc == 0) {
	  Sybase.PowerBuilder.IPBValue[] lv_fetch = new Sybase.PowerBuilder.IPBValue[]{ll_fetched_id};
	  Sybase.PowerBuilder.DB.PBSQL.Fetch(rtthis,(Sybase.PowerBuilder.DB.DBDeclaration)names_cur_anyway,new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)},Sybase.PowerBuilder.DB.DBFetchDirection.Next),new PBDataType[]{PBDataType.PBLong},lv_fetch);
	  ll_fetched_id = (PBLong)lv_fetch[0];
   
    ll_rc = proptransobj.SQLCode;
    
    if(ll_rc == 0) {
       ll_count += 1;
       if(ll_count > il_limit) {
          ll_rc = 1;
          }
       ((PBArray)ll_array)[((PBUnboundedArray)ll_array).Extend((int)ll_count)] = ll_fetched_id;
     }
  }

Sybase.PowerBuilder.DB.PBSQL.Close(rtthis,(Sybase.PowerBuilder.DB.DBDeclaration)names_cur_anyway);
}

// Number of ids collected; zero leaves the loop below unrun and the list unchanged.
ll_max = PBSystemFunctions.UpperBound(ll_array);

ll_ctr = 0;
for(ll_ctr=1;ll_ctr<=ll_max;ll_ctr++) {
   ll_key_id = (PBLong)((PBArray)ll_array)[ll_ctr];

     // The bound variable only gives the select an output slot; the fetched name_id is overwritten
     // at once, and only the SQLCode decides what happens next.
     Sybase.PowerBuilder.IPBValue[] lv_name_id = new Sybase.PowerBuilder.IPBValue[]{ll_rc};
	 
   Sybase.PowerBuilder.DB.PBSQL.Select(rtthis,new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select name_id     from sr_new_name    where name_ctr = ",
			"    "},new Sybase.PowerBuilder.IPBValue[]{ll_key_id}),new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
			}
		), new Sybase.PowerBuilder.IPBValue[]{
			ll_key_id
		}
	, lv_name_id
	,new PBDataType[]{
			PBDataType.PBLong}
	,c__traveller.GetCurrentApplication().sqlca);
  	
   ll_rc = (PBLong)lv_name_id[0];
   ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
    // Only ids with no usable sr_new_name row, meaning any nonzero SQLCode including not found, go
    // on to become results.
    if(ll_rc != 0) {

   Sybase.PowerBuilder.IPBValue[] lv_names = new Sybase.PowerBuilder.IPBValue[]{
			ls_surname,
			ls_given_names,
			ls_title,
			ls_entity_phone_number_private,
			ls_entity_phone_number_business,
			ls_entity_phone_number_mobile,
			ls_entity_fax_number,
			ls_entity_email_address
		};

   // Reads the display and contact fields for the id through proptransobj, not through the
   // application's sqlca used for the check just above.
   Sybase.PowerBuilder.DB.PBSQL.Select(rtthis,
	new Sybase.PowerBuilder.DB.DBStatement(
		new Sybase.PowerBuilder.DB.DBStatement(new string[] {
			"select ENA_Surname,ENA_Given_Names,ENA_Title,Entity_Phone_number_Private,Entity_Phone_Number_Business,   Entity_Phone_Number_Mobile,Entity_Fax_Number,Entity_Email_Address     from Elrilin_Names    where Entity_Name_Address_Id = ",
			"    "},new Sybase.PowerBuilder.IPBValue[]{ll_key_id
		}),new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
		}
		), new Sybase.PowerBuilder.IPBValue[]{
			ll_key_id
		}
	, lv_names
	,new PBDataType[]{
			PBDataType.PBString,
			PBDataType.PBString,
			PBDataType.PBString,
			PBDataType.PBString,
			PBDataType.PBString,
			PBDataType.PBString,
			PBDataType.PBString,
			PBDataType.PBString}
	,proptransobj);

   ls_surname = (PBString)lv_names[0];
   ls_given_names = (PBString)lv_names[1];
   ls_title = (PBString)lv_names[2];
   ls_entity_phone_number_private = (PBString)lv_names[3];
   ls_entity_phone_number_business = (PBString)lv_names[4];
   ls_entity_phone_number_mobile = (PBString)lv_names[5];
   ls_entity_fax_number = (PBString)lv_names[6];
   ls_entity_email_address = (PBString)lv_names[7];

   ll_rc = proptransobj.SQLCode;
   // A failed detail read ends the whole method: entries already appended for earlier ids stay in
   // the list, and all later ids are skipped.
   if(ll_rc != 0) {
      return;
      }

   // Null columns become empty strings and the others are trimmed, so the concatenation below
   // never sees a null.
   if(PBSystemFunctions.IsNull(ls_surname)) {
      ls_surname = "";
      }
   else {
      ls_surname = PBSystemFunctions.Trim(ls_surname);
      }
   if(PBSystemFunctions.IsNull(ls_given_names)) {
      ls_given_names = "";
      }
   else {
      ls_given_names = PBSystemFunctions.Trim(ls_given_names);
      }
   if(PBSystemFunctions.IsNull(ls_title)) {
      ls_title = "";
      }
   else {
      ls_title = PBSystemFunctions.Trim(ls_title);
      }
   if(PBSystemFunctions.IsNull(ls_entity_phone_number_business)) {
      ls_entity_phone_number_business = "";
      }
   else {
      ls_entity_phone_number_business = PBSystemFunctions.Trim(ls_entity_phone_number_business);
      }
   if(PBSystemFunctions.IsNull(ls_entity_phone_number_mobile)) {
      ls_entity_phone_number_mobile = "";
      }
   else {
      ls_entity_phone_number_mobile = PBSystemFunctions.Trim(ls_entity_phone_number_mobile);
      }
   if(PBSystemFunctions.IsNull(ls_entity_phone_number_private)) {
      ls_entity_phone_number_private = "";
      }
   else {
      ls_entity_phone_number_private = PBSystemFunctions.Trim(ls_entity_phone_number_private);
      }
   if(PBSystemFunctions.IsNull(ls_kcr_number)) {
      ls_kcr_number = "";
      }
   else {
      ls_kcr_number = PBSystemFunctions.Trim(ls_kcr_number);
      }
   if(PBSystemFunctions.IsNull(ls_entity_email_address)) {
      ls_entity_email_address = "";
      }
   else {
      ls_entity_email_address = PBSystemFunctions.Trim(ls_entity_email_address);
      }
   if(PBSystemFunctions.IsNull(ls_entity_fax_number)) {
      ls_entity_fax_number = "";
      }
   else {
      ls_entity_fax_number = PBSystemFunctions.Trim(ls_entity_fax_number);
      }

   lst_search.key_id = PBSystemFunctions.String(ll_key_id);
   lst_search.result_type = ls_name_type;
   ls_description = "";
   // Title, given names and surname are joined by spaces and then trimmed, so an empty title
   // leaves no leading space: "" + " " + "Ann" + " " + "Lee" gives Ann Lee.
   ls_search_string = PBSystemFunctions.Trim(ls_title + " " + ls_given_names + " " + ls_surname);
   ls_description += ls_search_string;
   ll_pos = PBSystemFunctions.Len(ls_description);

   // Descriptions longer than 100 characters keep only their first 100.
   if(ll_pos > 100) {
      ls_description = PBSystemFunctions.Mid(ls_description,1,100);
      }
   lst_search.description = ls_description;
   // Appends at one past the current upper bound, so an empty list gets its first entry at index 1
   // and earlier results are never overwritten.
   ll_count = PBSystemFunctions.UpperBound(ist_search_list.search_dets);
   ll_count++;
   ((PBArray)ist_search_list.search_dets)[ist_search_list.search_dets.Extend((int)ll_count)] = (c__search_details)PBSystemFunctions.PBClone((Sybase.PowerBuilder.PBPowerObject)lst_search);
   }

}

}
}
