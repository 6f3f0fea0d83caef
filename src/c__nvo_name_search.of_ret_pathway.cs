using Sybase.PowerBuilder;

public partial class c__nvo_name_search : PBNonVisualObject {

	[PBFunction("of_ret_pathway", PBModifier.Public, PBFunctionType.Function)]
	public virtual void of_ret_pathway(c__name_search a_params) {
		PBLong ll_ctr = PBLong.DefaultValue;
		PBLong ll_max = PBLong.DefaultValue;
		PBLong ll_inscount = PBLong.DefaultValue;
		PBLong ll_row = PBLong.DefaultValue;
		PBLong ll_check_id = PBLong.DefaultValue;
		PBString ls_surname = PBString.DefaultValue;
		PBString ls_given_name = PBString.DefaultValue;
		PBString ls_email_dom = PBString.DefaultValue;
		PBString ls_given_init = PBString.DefaultValue;
		PBString ls_title = PBString.DefaultValue;
		PBString ls_email = PBString.DefaultValue;
		PBString ls_tel = PBString.DefaultValue;
		PBString ls_mob = PBString.DefaultValue;
		PBString ls_comp = PBString.DefaultValue;
		PBString ls_ilsmsg = PBString.DefaultValue;
		PBString ls_ilsdel = PBString.DefaultValue;
		PBString ls_is_comp = PBString.DefaultValue;
		PBString ls_mess = PBString.DefaultValue;
		PBString ls_work = PBString.DefaultValue;
		PBString ls_new = PBString.DefaultValue;
		PBString ls_new_ils = PBString.DefaultValue;
		c__name_search lnv_params;

		lnv_params = new c__name_search();
		// The work is done on a clone, so the caller's a_params object is never changed.
		lnv_params = (c__name_search)PBSystemFunctions.PBClone(a_params);
		
		//Retrieve the values and put them in the right format for the SQL Statement
		if (PBSystemFunctions.IsNull(lnv_params.surname) || lnv_params.surname == "") {
			ls_surname = "";
		} else {
			// set the first character of the word to uppercase and the rest of the word to lowercase
			ls_surname = PBSystemFunctions.WordCap(lnv_params.surname);

			// check for single quote characters. need two single quotes for SQL statement to work properly
			ls_surname = of_fix_quotes(ls_surname);
		}
		
		//Retrieve the values and put them in the right format for the SQL Statement
		if (PBSystemFunctions.IsNull(lnv_params.given_names) || lnv_params.given_names == "") {
			ls_given_name = "";
		} else {
			// set the first character of the word to uppercase and the rest of the word to lowercase
			ls_given_name = PBSystemFunctions.WordCap(lnv_params.given_names);
			ls_given_name = of_fix_quotes(ls_given_name);
		}
		
		//Retrieve the values and put them in the right format for the SQL Statement
		if (PBSystemFunctions.IsNull(lnv_params.initials) || lnv_params.initials == "") {
			ls_given_init = "";
		} else {
			// set the first character of the word to uppercase and the rest of the word to lowercase
			ls_given_init = PBSystemFunctions.WordCap(lnv_params.initials);
			ls_given_init = of_fix_quotes(ls_given_init);
		}
		
		//Retrieve the values and put them in the right format for the SQL Statement
		if (PBSystemFunctions.IsNull(lnv_params.pref_title) || lnv_params.pref_title == "") {
			ls_title = "";
		} else {
			// set the first character of the word to uppercase and the rest of the word to lowercase
			ls_title = (PBString)PBSystemFunctions.WordCap(lnv_params.pref_title);
			ls_title = of_fix_quotes(ls_title);
		}

		// initialise
		ls_email_dom = "";
		
		//Retrieve the values and put them in the right format for the SQL Statement
		if (PBSystemFunctions.IsNull(lnv_params.company_name) || lnv_params.company_name == "") {
			ls_comp = "";
		} else {
			// set the first character of the word to uppercase and the rest of the word to lowercase
			ls_comp = PBSystemFunctions.WordCap(lnv_params.company_name);
				
			// check for single quote characters. need two single quotes for SQL statement to work properly
			ls_comp = of_fix_quotes(ls_comp);
		}
		
		//Retrieve the values and put them in the right format for the SQL Statement
		if (PBSystemFunctions.IsNull(lnv_params.email_address) || lnv_params.email_address == "") {
			ls_email = "";
		} else {
			ls_email = lnv_params.email_address;
		}
		
		//Retrieve the values and put them in the right format for the SQL Statement
		if (PBSystemFunctions.IsNull(lnv_params.telephone) || lnv_params.telephone == "") {
			ls_tel = "";
		} else {
			ls_tel = of_fix_quotes(lnv_params.telephone);
		}
		
		//Retrieve the values and put them in the right format for the SQL Statement
		if (PBSystemFunctions.IsNull(lnv_params.mobile_no) || lnv_params.mobile_no == "") {
			ls_mob = "";
		} else {
			ls_mob = of_fix_quotes(lnv_params.mobile_no);
		}
		
		//Retrieve the values and put them in the right format for the SQL Statement
		if (PBSystemFunctions.IsNull(lnv_params.work_phone) || lnv_params.work_phone == "") {
			ls_work = "";
		} else {
			ls_work = of_fix_quotes(lnv_params.work_phone);
		}

		//Build the SQL Statement
		ls_mess = "select name_key, surname, given_name, title, phone_h, phone_w, phone_m, fax, email, is_company " + 
						  "from Infodbo.Names WHERE ";
		ls_new = "";
		ls_new_ils = "";
		if (ls_surname != "") {
			ls_new = ls_new + "surname like " + "'" + ls_surname + "%' AND ";
		}

		// added extra search criteria
		//  given name does not have intials or salutations in it
		if (ls_given_name != "") {
			// Each name filter is a prefix match on the WordCap'd input, so "jo" is sent as 'Jo%'
			// and matches "John" and "Jones".
			ls_new = ls_new + "given_name like " + "'" + ls_given_name + "%'   AND ";
		}

		if (ls_given_init != "") {
			// Initials are compared against the start of given_name because there is no separate
			// initials column.
			ls_new = ls_new + "(given_name like " + "'" + ls_given_init + "%') AND ";
		}

		if (ls_title != "") {
			ls_new = ls_new + "title like " + "'" + ls_title + "%' AND ";
		}

		// maintain original request
		if (ls_comp != "") {
			// Companies are stored in the surname column, so the company name is matched there and
			// limited to rows flagged IS_Company = 'T'.
			ls_new = ls_new + "surname like " + "'" + ls_comp + "%'  and IS_Company = 'T' AND ";
		}

		if (ls_tel != "") {
			// Spaces are removed from the stored numbers but not from the input, so a stored "02
			// 9555" matches input "029" but not input "02 9".
			ls_new = ls_new + "(replace(phone_h,' ','') like " + "'" + ls_tel + "%' OR " + "replace(phone_w,' ','') like " + "'" + ls_tel + "%' OR " + "replace(phone_m,' ','') like " + "'" + ls_tel + "%' OR " + "replace(fax,' ','') like" + "'" + ls_tel + "%') AND ";
		}

		if (ls_mob != "") {
			ls_new = ls_new + "(replace(phone_h,' ','') like " + "'" + ls_mob + "%' OR " + "replace(phone_w,' ','') like " + "'" + ls_mob + "%' OR " + "replace(phone_m,' ','') like " + "'" + ls_mob + "%' OR " + "replace(fax,' ','') like" + "'" + ls_mob + "%') AND ";
		}

		if (ls_work != "") {
			ls_new = ls_new + "(replace(phone_h,' ','') like " + "'" + ls_work + "%' OR " + "replace(phone_w,' ','') like " + "'" + ls_work + "%' OR " + "replace(phone_m,' ','') like " + "'" + ls_work + "%' OR " + "replace(fax,' ','') like" + "'" + ls_work + "%') AND ";
		}

		// With no criteria the WHERE clause would be empty, so nothing is queried and dw_comp_list
		// is left untouched.
		if (ls_surname == "" & ls_given_name == "" & ls_given_init == "" & ls_title == "" & ls_email_dom == "" & ls_comp == "" & ls_tel == "" & ls_work == "" & ls_mob == "") {
			ls_new_ils = "";
			return;
		} else if (PBSystemFunctions.Mid(ls_new, PBSystemFunctions.Len(ls_new) - 4, 5) == " AND ") {
			// Each clause ends in " AND ", so the last five characters are cut off. For a
			// 24-character ls_new, Mid(ls_new, 20, 5) is the tail, and the first 19 characters are
			// kept.
			ls_new = PBSystemFunctions.Mid(ls_new, 1, PBSystemFunctions.Len(ls_new) - 5);
		}

		// name_key is the last sort key, so rows with the same surname and given name still come
		// back in a fixed order.
		ls_ilsdel = (PBString)ls_mess + ls_new + " ORDER BY surname ASC,given_name ASC, name_key ASC";
		
		//Set the query
		dw_list.DataObject = (PBString)PBSystemFunctions.Lower((PBString)"d_rs_chk_bname_list");
		// The transaction is set after DataObject because assigning DataObject detaches the
		// DataWindow from its transaction. SetSQLSelect needs that transaction in place first.
		dw_list.SetTransObject(proptransobj);
		dw_list.SetSQLSelect(ls_ilsdel);

		//retrieve the data
		dw_list.Retrieve();
		if (dw_list.RowCount() > 0) {
			// The loop is 1-based, matching DataWindow row numbers.
			for (ll_ctr = 1; ll_ctr <= dw_list.RowCount(); ll_ctr = (PBLong)((double)ll_ctr + 1)) {
				// InsertRow(0) appends at the end, so these rows are added after whatever
				// dw_comp_list already holds.
				ll_inscount = dw_comp_list.InsertRow(0);
				ls_is_comp = dw_list.GetItemString(ll_ctr, "is_company");
				if (ls_is_comp == "T") {
					// For company rows the name is copied into both company_name and surname.
					// Person rows get an empty company_name.
					dw_comp_list.SetItem(ll_inscount, "company_name", dw_list.GetItemString(ll_ctr, "surname"));
					dw_comp_list.SetItem(ll_inscount, "surname", dw_list.GetItemString(ll_ctr, "surname"));
				} else {
					dw_comp_list.SetItem(ll_inscount, "company_name", "");
					dw_comp_list.SetItem(ll_inscount, "surname", dw_list.GetItemString(ll_ctr, "surname"));
				}

				dw_comp_list.SetItem(ll_inscount, "given_names", dw_list.GetItemString(ll_ctr, "given_name"));
				dw_comp_list.SetItem(ll_inscount, "title", dw_list.GetItemString(ll_ctr, "title"));
				// Initials are rebuilt from the first character of given_name. An empty given_name
				// gives an empty initial.
				dw_comp_list.SetItem(ll_inscount, "initials", PBSystemFunctions.Mid(dw_list.GetItemString(ll_ctr, "given_name"), 1, 1));
				dw_comp_list.SetItem(ll_inscount, "telephone", dw_list.GetItemString(ll_ctr, "phone_h"));
				dw_comp_list.SetItem(ll_inscount, "work_phone", dw_list.GetItemString(ll_ctr, "phone_w"));
				dw_comp_list.SetItem(ll_inscount, "mobile_phone", dw_list.GetItemString(ll_ctr, "phone_m"));
				dw_comp_list.SetItem(ll_inscount, "fax_no", dw_list.GetItemString(ll_ctr, "fax"));
				dw_comp_list.SetItem(ll_inscount, "email", dw_list.GetItemString(ll_ctr, "email"));
				dw_comp_list.SetItem(ll_inscount, "name_origin", "Pathway");
				dw_comp_list.SetItem(ll_inscount, "name_origin_code", istr_prop_type);
				ll_row = (PBLong)dw_list.GetItemNumber(ll_ctr, "name_key");
				// name_key is stored as name_ctr, while name_id is set to "0" for every row.
				dw_comp_list.SetItem(ll_inscount, "name_ctr", ll_row);
				dw_comp_list.SetItem(ll_inscount, "name_id", "0");
				// flag to enable logic in the normal sq which exists for registered users
				dw_comp_list.SetItem(ll_inscount, "order_no", 2);
			}
		}
	}
}
