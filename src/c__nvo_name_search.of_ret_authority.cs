/*
 * Searches the ev_name table for people or companies matching the criteria in a c__name_search and
 * appends each match to dw_comp_list. Each criterion that is filled in is passed through
 * of_fix_quotes, with name-like text also word-capped, and becomes a LIKE condition joined to the
 * others by AND. The trailing " AND " is trimmed, the statement is set on dw_list and retrieved
 * through proptransobj, and each retrieved row is reshaped into a new dw_comp_list row tagged with
 * istr_prop_sys_name and istr_prop_type. If every criterion is empty, no query runs and
 * dw_comp_list is left as it was.
 */
using Sybase.PowerBuilder;

public partial class c__nvo_name_search : PBNonVisualObject
{
	/// <summary>
	/// Only appends to dw_comp_list and never resets it, so rows from earlier calls stay in place.
	/// </summary>
	[PBFunction("of_ret_authority", PBModifier.Public, PBFunctionType.User)]
	public virtual void of_ret_authority(c__name_search a_params)
	{
		PBLong ll_row_num = default(PBLong);
		PBLong ll_row_pos = default(PBLong);
		PBLong ll_name_num = default(PBLong);
		PBString ls_surname = default(PBString);
		PBString ls_og_surname = default(PBString);
		PBString ls_given_names = default(PBString);
		PBString ls_work_phone = default(PBString);
		PBString ls_company_name = default(PBString);
		PBString ls_initials = default(PBString);
		PBString ls_pref_title = default(PBString);
		PBString ls_sex = default(PBString);
		PBString ls_telephone = default(PBString);
		PBString ls_sele_sql = default(PBString);
		PBString ls_where_clause = default(PBString);
		PBString ls_sql = default(PBString);
		c__name_search lstr_params = default(c__name_search);
		// Set the Given Name, Surname and Home Phone as variables.
		lstr_params = new c__name_search();
		// All criteria are read from this copy of a_params, not from a_params itself.
		lstr_params = (c__name_search)PBSystemFunctions.PBClone(a_params);
		// Null and empty count alike as "no criterion". WordCap capitalises each word, so "mary
		// ann" becomes "Mary Ann". The result of of_fix_quotes is what ends up inside the SQL
		// quotes.
		if(PBSystemFunctions.IsNull(lstr_params.surname).BooleanValue
		| lstr_params.surname == new PBString("")
		)
		{
			ls_surname = new PBString("");
		}
		else
		{
			ls_surname = PBSystemFunctions.WordCap(lstr_params.surname);
			ls_surname =  of_fix_quotes( ls_surname);
		}
		if(PBSystemFunctions.IsNull(lstr_params.given_names).BooleanValue
		| lstr_params.given_names == new PBString("")
		)
		{
			ls_given_names = new PBString("");
		}
		else
		{
			ls_given_names = PBSystemFunctions.WordCap(lstr_params.given_names);
			ls_given_names =  of_fix_quotes( ls_given_names);
		}
		if(PBSystemFunctions.IsNull(lstr_params.initials).BooleanValue
		| lstr_params.initials == new PBString("")
		)
		{
			ls_initials = new PBString("");
		}
		else
		{
			ls_initials = PBSystemFunctions.WordCap(lstr_params.initials);
			ls_initials =  of_fix_quotes( ls_initials);
		}
		if(PBSystemFunctions.IsNull(lstr_params.pref_title).BooleanValue
		| lstr_params.pref_title == new PBString("")
		)
		{
			ls_pref_title = new PBString("");
		}
		else
		{
			ls_pref_title = PBSystemFunctions.WordCap(lstr_params.pref_title);
			ls_pref_title =  of_fix_quotes( ls_pref_title);
		}
		// ls_sex is assigned again from mobile_no further down, whatever its value here.
		ls_sex = new PBString("");
		if(PBSystemFunctions.IsNull(lstr_params.company_name).BooleanValue
		| lstr_params.company_name == new PBString("")
		)
		{
			ls_company_name = new PBString("");
		}
		else
		{
			ls_company_name = PBSystemFunctions.WordCap(lstr_params.company_name);
			ls_company_name =  of_fix_quotes( ls_company_name);
		}
		// The email address is kept in ls_work_phone and is not word-capped, so its case is
		// preserved.
		if(PBSystemFunctions.IsNull(lstr_params.email_address).BooleanValue
		| lstr_params.email_address == new PBString("")
		)
		{
			ls_work_phone = new PBString("");
		}
		else
		{
			ls_work_phone = lstr_params.email_address;
			ls_work_phone =  of_fix_quotes( ls_work_phone);
		}
		if(PBSystemFunctions.IsNull(lstr_params.telephone).BooleanValue
		| lstr_params.telephone == new PBString("")
		)
		{
			ls_telephone = new PBString("");
		}
		else
		{
			ls_telephone = lstr_params.telephone;
			ls_telephone =  of_fix_quotes( ls_telephone);
		}
		// mobile_no is carried in ls_sex and work_phone in ls_og_surname. Both become phone
		// conditions below.
		if(PBSystemFunctions.IsNull(lstr_params.mobile_no).BooleanValue
		| lstr_params.mobile_no == new PBString("")
		)
		{
			ls_sex = new PBString("");
		}
		else
		{
			ls_sex = lstr_params.mobile_no;
			ls_sex =  of_fix_quotes( ls_sex);
		}
		if(PBSystemFunctions.IsNull(lstr_params.work_phone).BooleanValue
		| lstr_params.work_phone == new PBString("")
		)
		{
			ls_og_surname = new PBString("");
		}
		else
		{
			ls_og_surname = lstr_params.work_phone;
			ls_og_surname =  of_fix_quotes( ls_og_surname);
		}
		
		// These columns must match the names read back from dw_list in the copy loop.
		ls_sele_sql = new PBString("select name_num, surname, given_name, middle_name,  title, home_1_phn, ") +
		new PBString(" mobile_phn, bus_phn, bus_fax, email_adr from ev_name WHERE ");
		
		ls_where_clause = new PBString("");
		ls_sql = new PBString("");
		

		// Construct a WHERE clause in accordance with the foregoing criteria.
		if(ls_surname != new PBString(""))
		{
			ls_where_clause = ls_where_clause + 
				new PBString("surname like ") + new PBString("'") + ls_surname + new PBString("%' AND ");
		}
		if(ls_given_names != new PBString(""))
		{
			ls_where_clause = ls_where_clause + 
				new PBString("given_name like ") + new PBString("'") + ls_given_names + new PBString("%'   AND ");
		}
		// Initials are also matched as a prefix of given_name, the same column as given names.
		if(ls_initials != new PBString(""))
		{
			ls_where_clause = ls_where_clause + 
				new PBString("given_name like ") + new PBString("'") + ls_initials + new PBString("%' AND ");
		}
		if(ls_pref_title != new PBString(""))
		{
			ls_where_clause = ls_where_clause + 
				new PBString("title like ") + new PBString("'") + ls_pref_title + new PBString("%' AND ");
		}
		// The company name is matched against the surname column, which the copy loop also treats
		// as the company name for "Company" rows.
		if(ls_company_name != new PBString(""))
		{
			ls_where_clause = ls_where_clause + 
				new PBString("surname like ") + new PBString("'") + ls_company_name + new PBString("%'  AND ");
		}
		if(ls_work_phone != new PBString(""))
		{
			// The email is the only criterion matched anywhere in the column, as '%text%', rather
			// than as a prefix.
			ls_where_clause = ls_where_clause + 
				new PBString("email_adr like ") + new PBString("'%") + ls_work_phone + new PBString("%' AND ");
		}
		// Spaces are removed from the stored numbers but not from the input. Stored "02 9555 1234"
		// becomes "0295551234", so input "029555" matches by prefix. The number is tried against
		// all four phone columns, ORed inside parentheses.
		if(ls_telephone != new PBString(""))
		{
			ls_where_clause = ls_where_clause + 
				new PBString("(replace(home_1_phn,' ','') like ") + new PBString("'") + ls_telephone + new PBString("%' OR ") +
				new PBString("replace(mobile_phn,' ','') like ") + new PBString("'") + ls_telephone + new PBString("%' OR ") +
				new PBString("replace(bus_phn,' ','') like ") + new PBString("'") + ls_telephone + new PBString("%' OR ") +
				new PBString("replace(bus_fax,' ','') like") + new PBString("'") + ls_telephone + new PBString("%') AND ");
		}
		// Same four-column phone test as above, applied to the mobile number.
		if(ls_sex != new PBString(""))
		{
			ls_where_clause = ls_where_clause + 
				new PBString("(replace(home_1_phn,' ','') like ") + new PBString("'") + ls_sex + new PBString("%' OR ") +
				new PBString("replace(mobile_phn,' ','') like ") + new PBString("'") + ls_sex + new PBString("%' OR ") +
				new PBString("replace(bus_phn,' ','') like ") + new PBString("'") + ls_sex + new PBString("%' OR ") +
				new PBString("replace(bus_fax,' ','') like") + new PBString("'") + ls_sex + new PBString("%') AND ");
		}
		// Same four-column phone test again, applied to the work phone.
		if(ls_og_surname != new PBString(""))
		{
			ls_where_clause = ls_where_clause +
				new PBString("(replace(home_1_phn,' ','') like ") + new PBString("'") + ls_og_surname + new PBString("%' OR ") +
				new PBString("replace(mobile_phn,' ','') like ") + new PBString("'") + ls_og_surname + new PBString("%' OR ") +
				new PBString("replace(bus_phn,' ','') like ") + new PBString("'") + ls_og_surname + new PBString("%' OR ") +
				new PBString("replace(bus_fax,' ','') like") + new PBString("'") + ls_og_surname + new PBString("%') AND ");
		}
		// With no criteria at all, nothing is retrieved and no rows are added.
		if((ls_surname == new PBString("") & ls_given_names == new PBString("") & ls_initials == new PBString("")
		& ls_pref_title == new PBString("") & ls_company_name == new PBString("")
		& ls_telephone 		== new PBString("") & ls_work_phone == new PBString("")
		& ls_sex 				== new PBString("") & ls_og_surname == new PBString("")
		))
		{
			ls_sql = new PBString("");
		}
		else
		{
			// Checks the last five characters. For "surname like 'Smi%' AND " (length 24), Mid
			// from 20 for 5 is " AND ", so the first 19 characters are kept.
			if(PBSystemFunctions.Mid(ls_where_clause, PBSystemFunctions.Len(ls_where_clause) - new PBInt(4), new PBInt(5)) == new PBString(" AND ")
			)
			{
				ls_sql = PBSystemFunctions.Mid(ls_where_clause, new PBInt(1), PBSystemFunctions.Len(ls_where_clause) - new PBInt(5));
			}
			else
			{
				ls_sql = ls_where_clause;
			}
			// Ending the sort on name_num gives a fixed order when surname and given name are the
			// same.
			ls_sele_sql = ls_sele_sql + ls_sql + new PBString(" ORDER BY surname ASC, given_name ASC, name_num ASC");
		
			// Format the datawindow from the criteria given and go get the
			// result set.
		
			this.dw_list.DataObject = PBSystemFunctions.Lower(new PBString("d_rs_chk_aname_list"));
			this.dw_list.SetTransObject(this.proptransobj);
			this.dw_list.SetSQLSelect(ls_sele_sql);
			this.dw_list.Retrieve();
		
			if(this.dw_list.RowCount() > new PBInt(0))
			{
				ll_row_pos = new PBInt(1);
				for(; ll_row_pos <= this.dw_list.RowCount(); ll_row_pos += new PBInt(1))
				{
					// InsertRow(0) appends at the end and returns the new row's number.
					ll_row_num = this.dw_comp_list.InsertRow(new PBInt(0));
					// ls_surname and ls_telephone are reused here to hold given_name and
					// middle_name.
					ls_surname = this.dw_list.GetItemString(ll_row_pos, new PBString("given_name"));
					ls_telephone = this.dw_list.GetItemString(ll_row_pos, new PBString("middle_name"));
					if(!(PBSystemFunctions.IsNull(ls_telephone).BooleanValue | ls_telephone == new PBString("")))
					{
						// Given and middle names are joined with one space and cut to 35
						// characters, so "John" and "Paul" give "John Paul".
						ls_surname = PBSystemFunctions.Mid(PBSystemFunctions.Trim(ls_surname) + new PBString(" ") + PBSystemFunctions.Trim(ls_telephone), new PBInt(1), new PBInt(35));
					}
					this.dw_comp_list.SetItem(ll_row_num, new PBString("surname"), PBSystemFunctions.Trim(this.dw_list.GetItemString(ll_row_pos, new PBString("surname"))));
					this.dw_comp_list.SetItem(ll_row_num, new PBString("given_names"), PBSystemFunctions.Trim(ls_surname));
					ls_pref_title = PBSystemFunctions.Trim(this.dw_list.GetItemString(ll_row_pos, new PBString("title")));
					ls_company_name = new PBString("");
					// A "Company" title moves the surname into company_name. Both "Company" and
					// "Unknown" leave the title blank.
					if(ls_pref_title == new PBString("Company") | ls_pref_title == new PBString("Unknown"))
					{
						if(ls_pref_title == new PBString("Company"))
						{
							ls_company_name = PBSystemFunctions.Trim(this.dw_list.GetItemString(ll_row_pos, new PBString("surname")));
						}
						ls_pref_title = new PBString("");
					}
					this.dw_comp_list.SetItem(ll_row_num, new PBString("title"), ls_pref_title);
					this.dw_comp_list.SetItem(ll_row_num, new PBString("company_name"), ls_company_name);
					// The initial is the first character of the joined given names.
					this.dw_comp_list.SetItem(ll_row_num, new PBString("initials"), PBSystemFunctions.Mid(ls_surname, new PBInt(1), new PBInt(1)));
					this.dw_comp_list.SetItem(ll_row_num, new PBString("telephone"), PBSystemFunctions.Trim(this.dw_list.GetItemString(ll_row_pos, new PBString("home_1_phn"))));
					this.dw_comp_list.SetItem(ll_row_num, new PBString("work_phone"), PBSystemFunctions.Trim(this.dw_list.GetItemString(ll_row_pos, new PBString("bus_phn"))));
					this.dw_comp_list.SetItem(ll_row_num, new PBString("mobile_phone"), PBSystemFunctions.Trim(this.dw_list.GetItemString(ll_row_pos, new PBString("mobile_phn"))));
					this.dw_comp_list.SetItem(ll_row_num, new PBString("fax_no"), PBSystemFunctions.Trim(this.dw_list.GetItemString(ll_row_pos, new PBString("bus_fax"))));
					this.dw_comp_list.SetItem(ll_row_num, new PBString("email"), PBSystemFunctions.Trim(this.dw_list.GetItemString(ll_row_pos, new PBString("email_adr"))));
					// The origin name and code come from this object's instance values and are the
					// same for every row.
					this.dw_comp_list.SetItem(ll_row_num, new PBString("name_origin"), this.istr_prop_sys_name);
					this.dw_comp_list.SetItem(ll_row_num, new PBString("name_origin_code"), this.istr_prop_type);
					// name_ctr receives name_num, while name_id is always "0" and order_no is
					// always 2.
					ll_name_num = this.dw_list.GetItemNumber(ll_row_pos, new PBString("name_num"));
					this.dw_comp_list.SetItem(ll_row_num, new PBString("name_ctr"), ll_name_num);
					this.dw_comp_list.SetItem(ll_row_num, new PBString("name_id"), new PBString("0"));
					this.dw_comp_list.SetItem(ll_row_num, new PBString("order_no"), new PBInt(2));
				}
			}
		}
	}
}
