/*
 * Searches a linked name table with the caller's criteria and merges each hit into the
 * dw_comp_list DataWindow. Each non-empty field of a clone of a_params is case-adjusted, passed
 * through of_fix_quotes and turned into a LIKE clause, and the clauses are joined with AND. The
 * resulting SELECT replaces dw_list2's SQL and is retrieved through the application's sqlca
 * transaction. Each retrieved row either replaces a dw_comp_list row with the same name_ctr or is
 * appended as a new row, and in both cases it is tagged as "Linked". Rows are placed with
 * InsertRow(0), which appends them after any rows dw_comp_list already holds.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Helper;
using System;
using System.ComponentModel;


public partial class c__nvo_name_search : PBNonVisualObject
{
	#region Functions
	[PBFunction(@"of_ret_linked_elrilin",PBModifier.Public,PBFunctionType.kUserFunction)]
	virtual public void of_ret_linked_elrilin(c__name_search a_params)
	{
		PBLong ll_found = PBLong.DefaultValue;

		PBLong ll_x = PBLong.DefaultValue;

		PBLong ll_name_ctr = PBLong.DefaultValue;

		PBLong ll_row = PBLong.DefaultValue;

		PBString ls_surname = PBString.DefaultValue;

		PBString ls_given = PBString.DefaultValue;

		PBString ls_comp = PBString.DefaultValue;

		PBString ls_sql_new = PBString.DefaultValue;

		PBString ls_sql_old = PBString.DefaultValue;

		PBString ls_initials = PBString.DefaultValue;

		PBString ls_title = PBString.DefaultValue;

		PBString ls_new = PBString.DefaultValue;

		PBString ls_tel = PBString.DefaultValue;

		PBString ls_mobile = PBString.DefaultValue;

		PBString ls_work_phone = PBString.DefaultValue;

		PBString ls_fax = PBString.DefaultValue;

		PBString ls_extra = PBString.DefaultValue;

		PBString ls_final_where = PBString.DefaultValue;

		c__name_search ls_detail_anc = (c__name_search)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__name_search));
		// All criteria are read from this clone of a_params. The instance created on the line
		// above is replaced here.
		ls_detail_anc = (c__name_search)PBSystemFunctions.PBClone(a_params);
		// A null or empty field counts as no criterion and becomes "", so the later checks against
		// "" decide which clauses are built. The same pattern is used for every field below.
		if (PBSystemFunctions.IsNull(ls_detail_anc.surname) == true | ls_detail_anc.surname == new PBString(""))
		{ // begin
			ls_surname = new PBString("");
		}
		else
		{ // begin
			// WordCap capitalises each word, so "smith jones" becomes "Smith Jones". On non-Oracle
			// connections the LIKE compares against this form.
			ls_surname = PBSystemFunctions.WordCap(ls_detail_anc.surname);
			ls_surname = of_fix_quotes(ls_surname);
		} // end if
		if (PBSystemFunctions.IsNull(ls_detail_anc.given_names) == true | ls_detail_anc.given_names == new PBString(""))
		{ // begin
			ls_given = new PBString("");
		}
		else
		{ // begin
			ls_given = PBSystemFunctions.WordCap(ls_detail_anc.given_names);
			ls_given = of_fix_quotes(ls_given);
		} // end if
		if (PBSystemFunctions.IsNull(ls_detail_anc.initials) == true | ls_detail_anc.initials == new PBString(""))
		{ // begin
			ls_initials = new PBString("");
		}
		else
		{ // begin
			// Initials are fully uppercased rather than word-capitalised, and they get no Oracle
			// Upper() wrapping later.
			ls_initials = PBSystemFunctions.Upper(ls_detail_anc.initials);
			ls_initials = of_fix_quotes(ls_initials);
		} // end if
		if (PBSystemFunctions.IsNull(ls_detail_anc.pref_title) == true | ls_detail_anc.pref_title == new PBString(""))
		{ // begin
			ls_title = new PBString("");
		}
		else
		{ // begin
			ls_title = PBSystemFunctions.WordCap(ls_detail_anc.pref_title);
			ls_title = of_fix_quotes(ls_title);
		} // end if
		ls_comp = new PBString("");
		if (PBSystemFunctions.IsNull(ls_detail_anc.company_name) == true | ls_detail_anc.company_name == new PBString(""))
		{ // begin
			ls_comp = new PBString("");
		}
		else
		{ // begin
			ls_comp = PBSystemFunctions.WordCap(ls_detail_anc.company_name);
			ls_comp = of_fix_quotes(ls_comp);
		} // end if
		// Email and the three phone fields keep their case as entered. They only go through
		// of_fix_quotes.
		if (PBSystemFunctions.IsNull(ls_detail_anc.email_address) == true | ls_detail_anc.email_address == new PBString(""))
		{ // begin
			ls_extra = new PBString("");
		}
		else
		{ // begin
			ls_extra = of_fix_quotes(ls_detail_anc.email_address);
		} // end if
		if (PBSystemFunctions.IsNull(ls_detail_anc.telephone) == true | ls_detail_anc.telephone == new PBString(""))
		{ // begin
			ls_tel = new PBString("");
		}
		else
		{ // begin
			ls_tel = of_fix_quotes(ls_detail_anc.telephone);
		} // end if
		if (PBSystemFunctions.IsNull(ls_detail_anc.mobile_no) == true | ls_detail_anc.mobile_no == new PBString(""))
		{ // begin
			ls_mobile = new PBString("");
		}
		else
		{ // begin
			ls_mobile = of_fix_quotes(ls_detail_anc.mobile_no);
		} // end if
		if (PBSystemFunctions.IsNull(ls_detail_anc.work_phone) == true | ls_detail_anc.work_phone == new PBString(""))
		{ // begin
			ls_work_phone = new PBString("");
		}
		else
		{ // begin
			ls_work_phone = of_fix_quotes(ls_detail_anc.work_phone);
		} // end if
		// The column list is positional: dw_list2 reads columns by position, which is why name_ctr
		// is later read back as "responsible_code". Any change to this list must keep that order.
		ls_sql_old = new PBString("SELECT  sr_new_name.name_id,sr_new_name.surname,sr_new_name.given_names,") +
		new PBString("sr_new_name.initials,sr_new_name.pref_title,sr_new_name.telephone,") +
		new PBString(" sr_new_name.work_phone,sr_new_name.mobile_no,sr_new_name.fax_no, ") +
		new PBString("sr_new_name.name_ctr,sr_new_name.email_address,sr_new_name.company_name") +
		new PBString(" FROM sr_new_name WHERE ");
		ls_final_where = new PBString("");
		ls_sql_new = new PBString("");
		// This guard is always the first condition, so rows with a zero or null NAME_CTR never
		// match. Every following clause ends in " AND ", which is trimmed off the end later.
		ls_final_where += new PBString("(\"NAME_CTR\" <> 0 and \"NAME_CTR\" is not null ) AND ");
		// //Build where
		if ( ls_surname != new PBString("") ) { // begin
			// With ib_oracle true, both the column and the value are wrapped in Upper(), which
			// makes the match case-insensitive. Otherwise the column is compared directly against
			// the WordCap value. Either way it is a prefix match: 'Smith' produces SURNAME like
			// 'Smith%'.
			if (ib_oracle == true)
			{ // begin
					ls_final_where = ls_final_where + new PBString("Upper(SURNAME) like ") +
					new PBString("Upper('") + ls_surname + new PBString("%') AND ");
			}
			else
			{ // begin
				ls_final_where = ls_final_where + new PBString("SURNAME like ") + new PBString("'") + ls_surname + new PBString("%' AND ");
			} // end if
		} // end if
		if ( ls_given != new PBString("") ) { // begin
			if (ib_oracle == true)
			{ // begin
					ls_final_where = ls_final_where + new PBString("Upper(GIVEN_NAMES) like ") +
					new PBString("Upper('") + ls_given + new PBString("%') AND ");
			}
			else
			{ // begin
					ls_final_where = ls_final_where + new PBString("GIVEN_NAMES like ") + new PBString("'") + ls_given +
					new PBString("%' AND ");
			} // end if
		} // end if
		// Initials and title have no Oracle branch and always use a plain prefix LIKE.
		if ( ls_initials != new PBString("") ) { // begin
			ls_final_where = ls_final_where + new PBString("INITIALS like ") +
			new PBString("'") + ls_initials + new PBString("%' AND ");
		} // end if
		if ( ls_title != new PBString("") ) { // begin
			ls_final_where = ls_final_where + new PBString("PREF_TITLE like ") +
			new PBString("'") + ls_title + new PBString("%' AND ");
		} // end if
		if ( ls_comp != new PBString("") ) { // begin
			if (ib_oracle == true)
			{ // begin
					ls_final_where = ls_final_where + new PBString("Upper(COMPANY_NAME) like ") +
					new PBString("Upper('") + ls_comp + new PBString("%') AND ");
			}
			else
			{ // begin
					ls_final_where = ls_final_where + new PBString("COMPANY_NAME like ") + new PBString("'") + ls_comp +
					new PBString("%' AND ");
			} // end if
		} // end if
		if ( ls_extra != new PBString("") ) { // begin
			if (ib_oracle == true)
			{ // begin
					// Email is the only field with a leading %, so it matches anywhere in the
					// address, while the other fields match only as a prefix.
					ls_final_where = ls_final_where + new PBString("Upper(EMAIL_ADDRESS) like ") +
					new PBString("Upper('%") + ls_extra + new PBString("%') AND ");
			}
			else
			{ // begin
					ls_final_where = ls_final_where + new PBString("EMAIL_ADDRESS like ") + new PBString("'%") + ls_extra +
					new PBString("%' AND ");
			} // end if
		} // end if
		if ( ls_tel != new PBString("") ) { // begin
			// Spaces are stripped from the stored numbers with replace(). The entered value is
			// then prefix-matched against any of TELEPHONE, WORK_PHONE, MOBILE_NO or FAX_NO,
			// wrapped in parentheses so the ORs stay inside one AND term.
			ls_final_where = ls_final_where + new PBString("(replace(TELEPHONE,' ','') like ") + new PBString("'") + ls_tel +
			new PBString("%' OR ") + new PBString("replace(WORK_PHONE,' ','') like ") +
			new PBString("'") + ls_tel + new PBString("%' OR ") +
			new PBString("replace(MOBILE_NO,' ','') like ") +
			new PBString("'") + ls_tel + new PBString("%' OR ") +
			new PBString("replace(FAX_NO,' ','') like ") +
			new PBString("'") + ls_tel + new PBString("%') AND ");
		} // end if
		// The mobile and work-phone inputs each add their own four-column OR group. When several
		// phone inputs are filled, a row must satisfy every group.
		if ( ls_mobile != new PBString("") ) { // begin
			ls_final_where = ls_final_where + new PBString("(replace(TELEPHONE,' ','') like ") + new PBString("'") + ls_mobile +
			new PBString("%' OR ") + new PBString("replace(WORK_PHONE,' ','') like ") +
			new PBString("'") + ls_mobile + new PBString("%' OR ") +
			new PBString("replace(MOBILE_NO,' ','') like ") +
			new PBString("'") + ls_mobile + new PBString("%' OR ") +
			new PBString("replace(FAX_NO,' ','') like ") +
			new PBString("'") + ls_mobile + new PBString("%') AND ");
		} // end if
		if ( ls_work_phone != new PBString("") ) { // begin
			ls_final_where = ls_final_where + new PBString("(replace(TELEPHONE,' ','') like ") + new PBString("'") + ls_work_phone +
			new PBString("%' OR ") + new PBString("replace(WORK_PHONE,' ','') like ") +
			new PBString("'") + ls_work_phone + new PBString("%' OR ") +
			new PBString("replace(MOBILE_NO,' ','') like ") +
			new PBString("'") + ls_work_phone + new PBString("%' OR ") +
			new PBString("replace(FAX_NO,' ','') like ") +
			new PBString("'") + ls_work_phone + new PBString("%') AND ");
		} // end if
		// If no criterion was given, the method returns before any query runs, and dw_comp_list is
		// left unchanged.
		if ( ls_surname == new PBString("") & ls_given == new PBString("") & ls_initials == new PBString("") &
			ls_title == new PBString("") & ls_comp == new PBString("") & ls_tel == new PBString("") &
			ls_extra == new PBString("") & ls_mobile == new PBString("") & ls_work_phone == new PBString("") ) { // begin
			ls_new = new PBString("");
			return;
		} // end if
		// This removes the trailing " AND ". For example, a 40-character where string gives Mid(s,
		// 36, 5), its last five characters, and if these are " AND " then Mid(s, 1, 35) keeps
		// everything before them.
		if (PBSystemFunctions.Mid(ls_final_where, PBSystemFunctions.Len(ls_final_where) - 4, (PBLong)5) ==
			new PBString(" AND "))
		{ // begin
				ls_new = PBSystemFunctions.Mid(ls_final_where, (PBLong)1, PBSystemFunctions.Len(ls_final_where) - 5);
		}
		else
		{ // begin
			ls_new = ls_final_where;
		} // end if
		// Results are ordered by surname, then given names, then name_id.
		ls_sql_new = ls_sql_old + ls_new + new PBString("ORDER BY sr_new_name.surname ASC,sr_new_name.given_names ASC,sr_new_name.name_id ASC");
		// The transaction must be set before SetSQLSelect and Retrieve so that the new SQL runs on
		// the application's sqlca connection.
		dw_list2.SetTransObject(c__traveller.GetCurrentApplication().sqlca);
		dw_list2.SetSQLSelect(ls_sql_new);
		dw_list2.Retrieve();
		if ( dw_list2.RowCount() > (PBLong)0 ) { // begin
			// dw_list2 is not changed inside the loop, so RowCount stays fixed while it runs.
			for ( ll_found = (PBLong)1; ll_found <= dw_list2.RowCount(); ll_found += 1 ) { // begin
				//Check for existence in anc
				// The select puts name_ctr where d_rs_chk_name_list has responsible_code (columns by position).
				ll_name_ctr = PBSystemFunctions.Long(dw_list2.GetItemString(ll_found, "responsible_code"));
				// The search covers every current dw_comp_list row, including rows appended by
				// earlier passes of this loop.
				ll_row = dw_comp_list.Find("name_ctr=" + PBSystemFunctions.String(ll_name_ctr), (PBLong)1, dw_comp_list.RowCount());
				// On a match, the existing row's surname, given names and title are kept, and the
				// contact and company details come from the linked row.
				if ( ll_row > (PBLong)0 ) { // begin
					ls_surname = dw_comp_list.GetItemString(ll_row, "surname");
					ls_given = dw_comp_list.GetItemString(ll_row, "given_names");
					ls_title = dw_comp_list.GetItemString(ll_row, "title");
					ls_tel = dw_list2.GetItemString(ll_found, "telephone");
					ls_work_phone = dw_list2.GetItemString(ll_found, "work_phone");
					ls_mobile = dw_list2.GetItemString(ll_found, "mobile_no");
					ls_fax = dw_list2.GetItemString(ll_found, "fax_no");
					ls_extra = dw_list2.GetItemString(ll_found, "email_address");
					ls_comp = dw_list2.GetItemString(ll_found, "company_name");
					// The matched row is deleted and re-created with InsertRow(0), so the merged
					// entry moves to the end of dw_comp_list rather than being edited in place.
					dw_comp_list.DeleteRow(ll_row);
					ll_x = dw_comp_list.InsertRow((PBLong)0);
					dw_comp_list.SetItem(ll_x, "surname", ls_surname);
					dw_comp_list.SetItem(ll_x, "given_names", ls_given);
					dw_comp_list.SetItem(ll_x, "title", ls_title);
					dw_comp_list.SetItem(ll_x, "telephone", ls_tel);
					dw_comp_list.SetItem(ll_x, "work_phone", ls_work_phone);
					// Column names differ between the two DataWindows. mobile_no maps to
					// mobile_phone, email_address to email and pref_title to title.
					dw_comp_list.SetItem(ll_x, "mobile_phone", ls_mobile);
					dw_comp_list.SetItem(ll_x, "fax_no", ls_fax);
					dw_comp_list.SetItem(ll_x, "email", ls_extra);
					dw_comp_list.SetItem(ll_x, "company_name", ls_comp);
					// Every row written by this method is marked with origin "Linked", code "*"
					// and order_no 1, whether it was merged or newly added.
					dw_comp_list.SetItem(ll_x, "name_origin", "Linked");
					dw_comp_list.SetItem(ll_x, "name_origin_code", "*");
					// name_id comes from the linked row as a number, and name_ctr is the value
					// parsed from responsible_code above.
					dw_comp_list.SetItem(ll_x, "name_id", dw_list2.GetItemNumber(ll_found, "name_id"));
					dw_comp_list.SetItem(ll_x, "name_ctr", ll_name_ctr);
					dw_comp_list.SetItem(ll_x, "order_no", 1);
				}
				else
				{ // begin
					// With no match, the row is appended and all of its fields come from dw_list2.
					ll_x = dw_comp_list.InsertRow((PBLong)0);
					dw_comp_list.SetItem(ll_x, "surname", dw_list2.GetItemString(ll_found, "surname"));
					dw_comp_list.SetItem(ll_x, "given_names", dw_list2.GetItemString(ll_found, "given_names"));
					dw_comp_list.SetItem(ll_x, "title", dw_list2.GetItemString(ll_found, "pref_title"));
					dw_comp_list.SetItem(ll_x, "telephone", dw_list2.GetItemString(ll_found, "telephone"));
					dw_comp_list.SetItem(ll_x, "work_phone", dw_list2.GetItemString(ll_found, "work_phone"));
					dw_comp_list.SetItem(ll_x, "mobile_phone", dw_list2.GetItemString(ll_found, "mobile_no"));
					dw_comp_list.SetItem(ll_x, "fax_no", dw_list2.GetItemString(ll_found, "fax_no"));
					dw_comp_list.SetItem(ll_x, "email", dw_list2.GetItemString(ll_found, "email_address"));
					dw_comp_list.SetItem(ll_x, "company_name", dw_list2.GetItemString(ll_found, "company_name"));
					dw_comp_list.SetItem(ll_x, "name_origin", "Linked");
					dw_comp_list.SetItem(ll_x, "name_origin_code", "*");
					dw_comp_list.SetItem(ll_x, "name_id", dw_list2.GetItemNumber(ll_found, "name_id"));
					// Rows added here carry the same name_ctr that later iterations search for
					// with Find.
					dw_comp_list.SetItem(ll_x, "name_ctr", ll_name_ctr);
					dw_comp_list.SetItem(ll_x, "order_no", 1);
				} // end if
			} // end for
		} // end if
	} // end function of_ret_linked_elrilin

	#endregion

} // end of c__nvo_name_search
