/*
 * Builds a display name of at most 100 characters for one row, found by key in one of two name
 * tables through the proptransobj transaction. Each method runs a single-row SELECT INTO, copies
 * the fetched values back out of the output array, and turns null strings into empty ones. It then
 * joins the name parts with single spaces, trims the ends and cuts the result to 100 characters.
 * Phone, fax and email columns are fetched along with the name but never enter the returned
 * string.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
using System.ComponentModel;

public partial class c__nvo_search : Sybase.PowerBuilder.PBNonVisualObject {

	/// <summary>
	/// Returns title, given names and surname for the Elrilin_Names row whose
	/// Entity_Name_Address_Id equals a_key_id, or an empty string when every name part is null or
	/// blank.
	/// </summary>
	[PBFunction("of_get_propgov_email_addrs", PBModifier.Public, PBFunctionType.Function)]	
	public virtual PBString of_get_propgov_email_addrs(PBLong a_key_id) {
		PBLong l_key_id = PBLong.DefaultValue;
		PBLong db_error_int = PBLong.DefaultValue;
		PBString db_error_text = PBString.DefaultValue;
		PBString l_surname = PBString.DefaultValue;
		PBString l_given_names = PBString.DefaultValue;
		PBString l_title = PBString.DefaultValue;
		PBString l_phone = PBString.DefaultValue;
		PBString l_fax = PBString.DefaultValue;
		PBString l_emailaddr = PBString.DefaultValue;
		PBString l_mobile = PBString.DefaultValue;
		PBString l_phone_private = PBString.DefaultValue;
		PBString l_phone_business = PBString.DefaultValue;
		PBString temptext = PBString.DefaultValue;
		/************************************************************************************/
		// nvo_search.of_get_propgov_email_addrs                                            */
		/************************************************************************************/
		// Get the first 100 characters of the name (title, given names, surname) for a    */
		/* Prop or Gov entity.																*/
		/************************************************************************************/
		l_key_id = a_key_id;
		// Slots are bound by position, so their order must match the column order of the select
		// below; adding or moving a column means changing this array, the output info array and
		// the type array together.
		IPBValue[] l_select_into = new IPBValue[] {l_surname, l_given_names, l_title, l_phone_private, l_phone_business, l_mobile, l_fax, l_emailaddr};
		// The key is bound as the single parameter between the two text fragments, and all eight
		// outputs are fetched as strings.
		PBSQL.Select(PBSession.CurrentSession.rtthis,new DBStatement(new
DBStatement(new string[] {"select ENA_Surname,ENA_Given_Names,ENA_Title,Entity_Phone_Number_Private,Entity_Phone_Number_Business,   Entity_Phone_Number_Mobile,Entity_Fax_Number,Entity_Email_Address     from Elrilin_Names    where Entity_Name_Address_Id = ", "    "}, new IPBValue[]{l_key_id}),new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {l_key_id}, l_select_into, new PBDataType[]{PBDataType.PBSTRING_TYPE,
PBDataType.PBSTRING_TYPE, PBDataType.PBSTRING_TYPE, PBDataType.PBSTRING_TYPE, PBDataType.PBSTRING_TYPE, PBDataType.PBSTRING_TYPE, PBDataType.PBSTRING_TYPE, PBDataType.PBSTRING_TYPE}, proptransobj);
		// The results are read back from the array slots that the select fills rather than from
		// the locals that were placed in it.
		l_surname = (PBString)l_select_into[0];
		l_given_names = (PBString)l_select_into[1];
		l_title = (PBString)l_select_into[2];
		l_phone_private = (PBString)l_select_into[3];
		l_phone_business = (PBString)l_select_into[4];
		l_mobile = (PBString)l_select_into[5];
		l_fax = (PBString)l_select_into[6];
		l_emailaddr = (PBString)l_select_into[7];

		// SQLCode is stored here, but the same variable is reused further down for the length of
		// the name.
		db_error_int = proptransobj.SQLCode;
		// A null part would make the whole concatenation null in PowerBuilder string semantics, so
		// each part is first replaced with an empty string.
		if (l_surname.IsNull()) {
			l_surname = "";
		} else {
			l_surname = l_surname.Trim();
		}
		if (l_given_names.IsNull()) {
			l_given_names = "";
		} else {
			l_given_names = l_given_names.Trim();
		}
		// The title is not trimmed, so spaces inside or around it stay in the result except at the
		// very ends.
		if (l_title.IsNull()) {
			l_title = "";
		}
		if (l_phone.IsNull()) {
			l_phone = "";
		}
		if (l_fax.IsNull()) {
			l_fax = "";
		}
		if (l_emailaddr.IsNull()) {
			l_emailaddr = "";
		}
		if (l_mobile.IsNull()) {
			l_mobile = "";
		}
		if (l_phone_private.IsNull()) {
			l_phone_private = "";
		}
		if (l_phone_business.IsNull()) {
			l_phone_business = "";
		}
		db_error_text = "";
		// Only the outer ends are trimmed. Title "Mr", empty given names and surname "Smith" give
		// "Mr  Smith" with two inner spaces, and all three empty give "".
		temptext = (l_title + " " + l_given_names + " " + l_surname).Trim();
		db_error_text += temptext;
		db_error_int = db_error_text.Len();
		// Mid counts from 1, so Mid(1, 100) keeps the first 100 characters; a 130-character name
		// comes back as its first 100.
		if ((bool)(db_error_int > 100)) {
			db_error_text = db_error_text.Mid(1, 100);
		}
		return db_error_text;
	}
	/// <summary>
	/// Returns category, given name, middle name and surname for the ev_name row whose name_num
	/// equals a_key_id.
	/// </summary>
	[PBFunction("of_get_authority_email_addrs", PBModifier.Public, PBFunctionType.Function)]	
	public virtual PBString of_get_authority_email_addrs(PBLong a_key_id) {
		PBLong l_key_id = PBLong.DefaultValue;
		PBLong db_error_int = PBLong.DefaultValue;
		PBString db_error_text = PBString.DefaultValue;
		PBString l_surname = PBString.DefaultValue;
		PBString l_given_name = PBString.DefaultValue;
		PBString l_category = PBString.DefaultValue;
		PBString l_phone = PBString.DefaultValue;
		PBString l_fax = PBString.DefaultValue;
		PBString l_emailaddr = PBString.DefaultValue;
		PBString l_mobile = PBString.DefaultValue;
		PBString l_phone_private = PBString.DefaultValue;
		PBString l_phone_business = PBString.DefaultValue;
		PBString l_middle_name = PBString.DefaultValue;
		PBString temptext = PBString.DefaultValue;
		/************************************************************************************/
		// nvo_search.of_get_authority_email_addrs                                            */
		/************************************************************************************/
		/* Get the first 100 characters of the name (category, given and middle names,     */
		/* surname) for a P, G or U entity.													*/
		/************************************************************************************/
		l_key_id = a_key_id;
		// Nine slots in select column order; the title column is read into l_category.
		IPBValue[] l_select_into = new IPBValue[]
{l_surname, l_given_name, l_middle_name,
l_category, l_phone_private, l_phone_business, l_mobile, l_fax, l_emailaddr};
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select surname,given_name,middle_name,title,home_1_phn,bus_phn,mobile_phn,bus_fax,email_adr     from ev_name    where name_num = ", "    "}, new IPBValue[]{l_key_id}), new DBOutputVarInfo
[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)
}), new IPBValue[]
{l_key_id}, 
l_select_into, 
new PBDataType[]{PBDataType.PBSTRING_TYPE, PBDataType.PBSTRING_TYPE, PBDataType.PBSTRING_TYPE, PBDataType.PBSTRING_TYPE, PBDataType.PBSTRING_TYPE, PBDataType.PBSTRING_TYPE, PBDataType.PBSTRING_TYPE, PBDataType.PBSTRING_TYPE, PBDataType.PBSTRING_TYPE
}, 
proptransobj);
		l_surname = (PBString)l_select_into[0];
		l_given_name = (PBString)l_select_into[1];
		l_middle_name = (PBString)l_select_into[2];
		l_category = (PBString)l_select_into[3];
		l_phone_private = (PBString)l_select_into[4];
		l_phone_business = (PBString)l_select_into[5];
		l_mobile = (PBString)l_select_into[6];
		l_fax = (PBString)l_select_into[7];
		l_emailaddr = (PBString)l_select_into[8];

		db_error_int = proptransobj.SQLCode;
		if (l_surname.IsNull()) {
			l_surname = "";
		} else {
			l_surname = l_surname.Trim();
		}
		if (l_given_name.IsNull()) {
			l_given_name = "";
		} else {
			l_given_name = l_given_name.Trim();
		}
		if (l_middle_name.IsNull()) {
			l_middle_name = "";
		} else {
			l_middle_name = l_middle_name.Trim();
		}
		// With middle name "Lee", given name "Ann" becomes "Ann Lee"; an empty middle name adds
		// nothing, so there is no trailing space.
		if (l_middle_name != "") {
			/* We DO want a space between the first and middle names! */
			l_given_name += " " + l_middle_name;
		}
		if (l_phone.IsNull()) {
			l_phone = "";
		}
		if (l_fax.IsNull()) {
			l_fax = "";
		}
		if (l_emailaddr.IsNull()) {
			l_emailaddr = "";
		}
		if (l_mobile.IsNull()) {
			l_mobile = "";
		}
		if (l_phone_private.IsNull()) {
			l_phone_private = "";
		}
		if (l_phone_business.IsNull()) {
			l_phone_business = "";
		}
		// Trimming happens before the check below, so a stored value such as " Company " still
		// matches.
		if (l_category.IsNull()) {
			l_category = "";
		} else {
			l_category = l_category.Trim();
		}
		if (l_category == "Company" || l_category == "Unknown") {
			// If the category is "Company" or "Unknown" it is left out of the
			// return value.
			l_category = "";
		}
		db_error_text = "";
		// Category "Dr", given "Ann Lee" and surname "Kay" give "Dr Ann Lee Kay"; with the
		// category cleared the leading space is trimmed, giving "Ann Lee Kay".
		temptext = (l_category + " " + l_given_name + " " + l_surname).Trim();
		db_error_text += temptext;
		db_error_int = db_error_text.Len();
		// Same cut as in the other method: anything past 100 characters is dropped.
		if ((bool)(db_error_int > 100)) {
			db_error_text = db_error_text.Mid(1, 100);
		}
		return db_error_text;
	}
}
