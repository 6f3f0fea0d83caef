public partial class c__nvo_name_search : global::Sybase.PowerBuilder.PBNonVisualObject
{
	/// <summary>
	/// Builds a SELECT against vn_view_elrilin_customers from whichever search fields in a_params
	/// are filled, and retrieves it into dw_list. It then appends one row per result to
	/// dw_comp_list. Nothing is returned. Rows already in dw_comp_list stay, because each new row
	/// is inserted at the end.
	/// </summary>
	[Sybase.PowerBuilder.PBFunction("of_ret_magiq", global::Sybase.PowerBuilder.PBModifier.Public, global::Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual void of_ret_magiq (global::c__name_search a_params)
	{
		global::Sybase.PowerBuilder.PBLong ll_row_count = global::Sybase.PowerBuilder.PBLong.DefaultValue;
		global::Sybase.PowerBuilder.PBLong i = global::Sybase.PowerBuilder.PBLong.DefaultValue;
		global::Sybase.PowerBuilder.PBLong ll_row = global::Sybase.PowerBuilder.PBLong.DefaultValue;
		global::Sybase.PowerBuilder.PBLong ll_customer_id = global::Sybase.PowerBuilder.PBLong.DefaultValue;
		global::Sybase.PowerBuilder.PBString ls_surname = global::Sybase.PowerBuilder.PBString.DefaultValue;
		global::Sybase.PowerBuilder.PBString ls_role = global::Sybase.PowerBuilder.PBString.DefaultValue;
		global::Sybase.PowerBuilder.PBString ls_given_names = global::Sybase.PowerBuilder.PBString.DefaultValue;
		global::Sybase.PowerBuilder.PBString ls_initials = global::Sybase.PowerBuilder.PBString.DefaultValue;
		global::Sybase.PowerBuilder.PBString ls_company = global::Sybase.PowerBuilder.PBString.DefaultValue;
		global::Sybase.PowerBuilder.PBString ls_title = global::Sybase.PowerBuilder.PBString.DefaultValue;
		global::Sybase.PowerBuilder.PBString ls_email = global::Sybase.PowerBuilder.PBString.DefaultValue;
		global::Sybase.PowerBuilder.PBString ls_telephone = global::Sybase.PowerBuilder.PBString.DefaultValue;
		global::Sybase.PowerBuilder.PBString ls_empty_string = global::Sybase.PowerBuilder.PBString.DefaultValue;
		global::Sybase.PowerBuilder.PBString ls_sql = global::Sybase.PowerBuilder.PBString.DefaultValue;
		global::Sybase.PowerBuilder.PBString ls_select_sql = global::Sybase.PowerBuilder.PBString.DefaultValue;
		global::Sybase.PowerBuilder.PBString ls_clause = global::Sybase.PowerBuilder.PBString.DefaultValue;
		global::c__name_search NName_search = (global::c__name_search)((global::Sybase.PowerBuilder.IPBSession)global::Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(global::c__name_search));
		// Every field read below comes from this clone of a_params.
		NName_search = (global::c__name_search)global::Sybase.PowerBuilder.PBSystemFunctions.PBClone(a_params);
		// Each text field follows one pattern. Null or empty becomes an empty string, which later
		// means the field adds no condition. Otherwise the value goes through WordCap (e.g. 'smith
		// jones' becomes 'Smith Jones') and then of_fix_quotes, before it is placed between quotes
		// in the SQL.
		if ((global::Sybase.PowerBuilder.PBSystemFunctions.IsNull(NName_search.surname) | NName_search.surname == new global::Sybase.PowerBuilder.PBString(@"")))
		{
			ls_surname = new global::Sybase.PowerBuilder.PBString(@"");
		}
		else
		{
			ls_surname = global::Sybase.PowerBuilder.PBSystemFunctions.WordCap(NName_search.surname);
			ls_surname = of_fix_quotes(ls_surname);
		}
		if ((global::Sybase.PowerBuilder.PBSystemFunctions.IsNull(NName_search.given_names) | NName_search.given_names == new global::Sybase.PowerBuilder.PBString(@"")))
		{
			ls_given_names = new global::Sybase.PowerBuilder.PBString(@"");
		}
		else
		{
			ls_given_names = global::Sybase.PowerBuilder.PBSystemFunctions.WordCap(NName_search.given_names);
			ls_given_names = of_fix_quotes(ls_given_names);
		}
		if ((global::Sybase.PowerBuilder.PBSystemFunctions.IsNull(NName_search.initials) | NName_search.initials == new global::Sybase.PowerBuilder.PBString(@"")))
		{
			ls_initials = new global::Sybase.PowerBuilder.PBString(@"");
		}
		else
		{
			ls_initials = global::Sybase.PowerBuilder.PBSystemFunctions.WordCap(NName_search.initials);
			ls_initials = of_fix_quotes(ls_initials);
		}
		if ((global::Sybase.PowerBuilder.PBSystemFunctions.IsNull(NName_search.pref_title) | NName_search.pref_title == new global::Sybase.PowerBuilder.PBString(@"")))
		{
			ls_title = new global::Sybase.PowerBuilder.PBString(@"");
		}
		else
		{
			ls_title = global::Sybase.PowerBuilder.PBSystemFunctions.WordCap(NName_search.pref_title);
			ls_title = of_fix_quotes(ls_title);
		}
		// ls_role is fixed to empty here and not set again in this method, so it only takes part
		// in the all-empty test below.
		ls_role = new global::Sybase.PowerBuilder.PBString(@"");
		// The company name is prepared like the name fields, but the condition built from it later
		// tests the surname column.
		if ((global::Sybase.PowerBuilder.PBSystemFunctions.IsNull(NName_search.company_name) | NName_search.company_name == new global::Sybase.PowerBuilder.PBString(@"")))
		{
			ls_company = new global::Sybase.PowerBuilder.PBString(@"");
		}
		else
		{
			ls_company = global::Sybase.PowerBuilder.PBSystemFunctions.WordCap(NName_search.company_name);
			ls_company = of_fix_quotes(ls_company);
		}
		// Email and telephone skip WordCap, so their letter case is kept as given; only
		// of_fix_quotes is applied.
		if ((global::Sybase.PowerBuilder.PBSystemFunctions.IsNull(NName_search.email_address) | NName_search.email_address == new global::Sybase.PowerBuilder.PBString(@"")))
		{
			ls_email = new global::Sybase.PowerBuilder.PBString(@"");
		}
		else
		{
			ls_email = NName_search.email_address;
			ls_email = of_fix_quotes(ls_email);
		}
		if ((global::Sybase.PowerBuilder.PBSystemFunctions.IsNull(NName_search.telephone) | NName_search.telephone == new global::Sybase.PowerBuilder.PBString(@"")))
		{
			ls_telephone = new global::Sybase.PowerBuilder.PBString(@"");
		}
		else
		{
			ls_telephone = NName_search.telephone;
			ls_telephone = of_fix_quotes(ls_telephone);
		}
		// The base query ends in WHERE so the built conditions can be appended directly. If no
		// condition is built, this query is replaced below.
		ls_sql = new global::Sybase.PowerBuilder.PBString(@"select customer_id, surname, first_name,  title, phone, ") + new global::Sybase.PowerBuilder.PBString(@" work_phone, mobile_phone, name_type, name_type_detail, email from vn_view_elrilin_customers WHERE ");
		ls_clause = new global::Sybase.PowerBuilder.PBString(@"");
		ls_select_sql = new global::Sybase.PowerBuilder.PBString(@"");
		// Each filled field appends one condition ending in ' AND '. Name-style fields match as a
		// prefix, e.g. surname 'Smi' adds surname like 'Smi%' AND .
		if ((ls_surname != new global::Sybase.PowerBuilder.PBString(@"")))
		{
			ls_clause = ls_clause + new global::Sybase.PowerBuilder.PBString(@"surname like ") + new global::Sybase.PowerBuilder.PBString(@"'") + ls_surname + new global::Sybase.PowerBuilder.PBString(@"%' AND ");
		}
		if ((ls_given_names != new global::Sybase.PowerBuilder.PBString(@"")))
		{
			ls_clause = ls_clause + new global::Sybase.PowerBuilder.PBString(@"first_name like ") + new global::Sybase.PowerBuilder.PBString(@"'") + ls_given_names + new global::Sybase.PowerBuilder.PBString(@"%'   AND ");
		}
		// Initials are matched against first_name as a prefix. Initials 'J' add first_name like
		// 'J%', alongside any given-names condition on the same column.
		if ((ls_initials != new global::Sybase.PowerBuilder.PBString(@"")))
		{
			ls_clause = ls_clause + new global::Sybase.PowerBuilder.PBString(@"first_name like ") + new global::Sybase.PowerBuilder.PBString(@"'") + ls_initials + new global::Sybase.PowerBuilder.PBString(@"%' AND ");
		}
		if ((ls_title != new global::Sybase.PowerBuilder.PBString(@"")))
		{
			ls_clause = ls_clause + new global::Sybase.PowerBuilder.PBString(@"title like ") + new global::Sybase.PowerBuilder.PBString(@"'") + ls_title + new global::Sybase.PowerBuilder.PBString(@"%' AND ");
		}
		// The company text is tested against surname, so a company search 'Acme' adds surname like
		// 'Acme%' AND .
		if ((ls_company != new global::Sybase.PowerBuilder.PBString(@"")))
		{
			ls_clause = ls_clause + new global::Sybase.PowerBuilder.PBString(@"surname like ") + new global::Sybase.PowerBuilder.PBString(@"'") + ls_company + new global::Sybase.PowerBuilder.PBString(@"%'  AND ");
		}
		// Email has a wildcard on both sides, so the text matches anywhere in the stored address.
		if ((ls_email != new global::Sybase.PowerBuilder.PBString(@"")))
		{
			ls_clause = ls_clause + new global::Sybase.PowerBuilder.PBString(@"email like ") + new global::Sybase.PowerBuilder.PBString(@"'%") + ls_email + new global::Sybase.PowerBuilder.PBString(@"%' AND ");
		}
		// The three phone columns are compared with their spaces removed. They are grouped in
		// parentheses so the ORs stay separate from the surrounding ANDs. E.g. stored '09 555
		// 1234' becomes '095551234' and matches input '09555'. Only the stored values are
		// stripped; the entered value is used as given.
		if ((ls_telephone != new global::Sybase.PowerBuilder.PBString(@"")))
		{
			ls_clause = ls_clause + new global::Sybase.PowerBuilder.PBString(@"(replace(phone,' ','') like ") + new global::Sybase.PowerBuilder.PBString(@"'") + ls_telephone + new global::Sybase.PowerBuilder.PBString(@"%' OR ") + new global::Sybase.PowerBuilder.PBString(@"replace(mobile_phone,' ','') like ") + new global::Sybase.PowerBuilder.PBString(@"'") + ls_telephone + new global::Sybase.PowerBuilder.PBString(@"%' OR ") + new global::Sybase.PowerBuilder.PBString(@"replace(work_phone,' ','') like ") + new global::Sybase.PowerBuilder.PBString(@"'") + ls_telephone + new global::Sybase.PowerBuilder.PBString(@"%' ) AND ");
		}
		// When every field is empty, no condition was added and the base query would end in a bare
		// WHERE. It is therefore rebuilt without WHERE, which selects all rows of the view.
		if ((ls_surname == new global::Sybase.PowerBuilder.PBString(@"") & ls_given_names == new global::Sybase.PowerBuilder.PBString(@"") & ls_initials == new global::Sybase.PowerBuilder.PBString(@"") & ls_title == new global::Sybase.PowerBuilder.PBString(@"") & ls_role == new global::Sybase.PowerBuilder.PBString(@"") & ls_company == new global::Sybase.PowerBuilder.PBString(@"") & ls_telephone == new global::Sybase.PowerBuilder.PBString(@"") & ls_email == new global::Sybase.PowerBuilder.PBString(@"")))
		{
			ls_sql = new global::Sybase.PowerBuilder.PBString(@"select customer_id, surname, first_name,  title, phone, ") + new global::Sybase.PowerBuilder.PBString(@" work_phone, mobile_phone, name_type,  name_type_detail, email from vn_view_elrilin_customers  ");
			ls_empty_string = new global::Sybase.PowerBuilder.PBString(@"");
		}
		else if ((global::Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_clause, global::Sybase.PowerBuilder.PBSystemFunctions.Len(ls_clause) - new global::Sybase.PowerBuilder.PBInt(4), new global::Sybase.PowerBuilder.PBInt(5)) == new global::Sybase.PowerBuilder.PBString(@" AND ")))
		{
			// Strips the ' AND ' left by the last condition. Mid is 1-based. For a clause of
			// length 30, Mid(clause, 26, 5) checks characters 26 to 30, and Mid(clause, 1, 25)
			// keeps everything before them.
			ls_empty_string = global::Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_clause, new global::Sybase.PowerBuilder.PBInt(1), global::Sybase.PowerBuilder.PBSystemFunctions.Len(ls_clause) - new global::Sybase.PowerBuilder.PBInt(5));
		}
		else
		{
			// A clause that does not end in ' AND ' is used unchanged.
			ls_empty_string = ls_clause;
		}
		// The final query is the base plus the conditions. It is sorted by surname, first name and
		// then customer_id, so rows with equal names still come back in a fixed order.
		ls_select_sql = ls_sql + ls_empty_string + new global::Sybase.PowerBuilder.PBString(@" ORDER BY surname ASC, first_name ASC, customer_id ASC");
		// dw_list is bound to the d_rs_chk_xname_list data object and its transaction before its
		// SELECT is replaced. SetSQLSelect must come after setting DataObject, because assigning
		// DataObject loads a fresh definition with its own SQL.
		this.dw_list.DataObject = global::Sybase.PowerBuilder.PBSystemFunctions.Lower(new global::Sybase.PowerBuilder.PBString(@"d_rs_chk_xname_list"));
		this.dw_list.SetTransObject(this.proptransobj);
		i = this.dw_list.SetSQLSelect(ls_select_sql);
		this.dw_list.Retrieve();
		// Copies each retrieved row into dw_comp_list, starting at row 1. RowCount() is read again
		// on every loop check.
		if ((this.dw_list.RowCount() > new global::Sybase.PowerBuilder.PBInt(0)))
		{
			ll_row_count = new global::Sybase.PowerBuilder.PBInt(1);
			for (ll_row = ll_row_count; ll_row <= this.dw_list.RowCount(); ll_row = ll_row + new global::Sybase.PowerBuilder.PBInt(1))
			{
				// InsertRow(0) appends at the end and returns the new row number. Every SetItem
				// for this result row targets that number.
				i = dw_comp_list.InsertRow(new global::Sybase.PowerBuilder.PBInt(0));
				// The untrimmed first name is kept in ls_given_names because both the given_names
				// and initials columns are derived from it.
				ls_given_names = this.dw_list.GetItemString(ll_row, new global::Sybase.PowerBuilder.PBString(@"first_name"));
				this.dw_comp_list.SetItem(i, new global::Sybase.PowerBuilder.PBString(@"surname"), global::Sybase.PowerBuilder.PBSystemFunctions.Trim(this.dw_list.GetItemString(ll_row, new global::Sybase.PowerBuilder.PBString(@"surname"))));
				this.dw_comp_list.SetItem(i, new global::Sybase.PowerBuilder.PBString(@"given_names"), global::Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_given_names));
				this.dw_comp_list.SetItem(i, new global::Sybase.PowerBuilder.PBString(@"title"), global::Sybase.PowerBuilder.PBSystemFunctions.Trim(this.dw_list.GetItemString(ll_row, new global::Sybase.PowerBuilder.PBString(@"title"))));
				// company_name is filled only for rows whose name_type_detail is COMPANY in any
				// letter case, and then takes that row's trimmed surname. All other rows get an
				// empty company_name.
				if ((global::Sybase.PowerBuilder.PBSystemFunctions.Upper(this.dw_list.GetItemString(ll_row, new global::Sybase.PowerBuilder.PBString(@"name_type_detail"))) == new global::Sybase.PowerBuilder.PBString(@"COMPANY")))
				{
					ls_company = global::Sybase.PowerBuilder.PBSystemFunctions.Trim(this.dw_list.GetItemString(ll_row, new global::Sybase.PowerBuilder.PBString(@"surname")));
				}
				else
				{
					ls_company = new global::Sybase.PowerBuilder.PBString(@"");
				}
				this.dw_comp_list.SetItem(i, new global::Sybase.PowerBuilder.PBString(@"company_name"), ls_company);
				// The initials column gets the first character of the untrimmed first name, e.g.
				// 'John Paul' gives 'J'. A first name with a leading space gives a space.
				this.dw_comp_list.SetItem(i, new global::Sybase.PowerBuilder.PBString(@"initials"), global::Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_given_names, new global::Sybase.PowerBuilder.PBInt(1), new global::Sybase.PowerBuilder.PBInt(1)));
				this.dw_comp_list.SetItem(i, new global::Sybase.PowerBuilder.PBString(@"telephone"), global::Sybase.PowerBuilder.PBSystemFunctions.Trim(this.dw_list.GetItemString(ll_row, new global::Sybase.PowerBuilder.PBString(@"phone"))));
				this.dw_comp_list.SetItem(i, new global::Sybase.PowerBuilder.PBString(@"work_phone"), global::Sybase.PowerBuilder.PBSystemFunctions.Trim(this.dw_list.GetItemString(ll_row, new global::Sybase.PowerBuilder.PBString(@"work_phone"))));
				this.dw_comp_list.SetItem(i, new global::Sybase.PowerBuilder.PBString(@"mobile_phone"), global::Sybase.PowerBuilder.PBSystemFunctions.Trim(this.dw_list.GetItemString(ll_row, new global::Sybase.PowerBuilder.PBString(@"mobile_phone"))));
				// fax_no is always set empty, since the query selects no fax column.
				this.dw_comp_list.SetItem(i, new global::Sybase.PowerBuilder.PBString(@"fax_no"), new global::Sybase.PowerBuilder.PBString(@""));
				this.dw_comp_list.SetItem(i, new global::Sybase.PowerBuilder.PBString(@"email"), global::Sybase.PowerBuilder.PBSystemFunctions.Trim(this.dw_list.GetItemString(ll_row, new global::Sybase.PowerBuilder.PBString(@"email"))));
				// Each copied row is tagged with the fixed origin text 'Magiq' and with this
				// object's istr_prop_type as its origin code.
				this.dw_comp_list.SetItem(i, new global::Sybase.PowerBuilder.PBString(@"name_origin"), new global::Sybase.PowerBuilder.PBString(@"Magiq"));
				this.dw_comp_list.SetItem(i, new global::Sybase.PowerBuilder.PBString(@"name_origin_code"), this.istr_prop_type);
				// customer_id is read as a number and stored in name_ctr. name_id is then set to
				// the text '0' and order_no to 2 for every row added here.
				ll_customer_id = (global::Sybase.PowerBuilder.PBLong)this.dw_list.GetItemNumber(ll_row, new global::Sybase.PowerBuilder.PBString(@"customer_id"));
				this.dw_comp_list.SetItem(i, new global::Sybase.PowerBuilder.PBString(@"name_ctr"), ll_customer_id);
				this.dw_comp_list.SetItem(i, new global::Sybase.PowerBuilder.PBString(@"name_id"), new global::Sybase.PowerBuilder.PBString(@"0"));
				this.dw_comp_list.SetItem(i, new global::Sybase.PowerBuilder.PBString(@"order_no"), new global::Sybase.PowerBuilder.PBInt(2));
			}
		}
	}
}
