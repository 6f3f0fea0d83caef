/*
 * Builds a SQL query over NA_Associate and its linked NA_Communication rows from the fields of a
 * c__name_search, runs it through dw_list, and folds the results into rows of dw_comp_list. Each
 * non-empty criterion becomes a case-insensitive LIKE 'value%' filter, and the filters are ANDed
 * together; with no criteria the query has no WHERE clause. The outer joins return one row per
 * communication, so results are sorted by AssociateID and consecutive rows for one associate are
 * merged into a single output row. Each communication value goes to a column chosen by its type's
 * position in il_com_type_id.
 */
using Sybase.PowerBuilder;

public partial class c__nvo_name_search : PBNonVisualObject {
        
[PBFunctionAttribute("of_ret_council_manager", PBModifier.Public, PBFunctionType.UserEvent)]
public virtual void of_ret_council_manager(c__name_search a_params) {
// Despite its name, ll_null holds the AssociateID of the preceding result row, updated at the end
// of each pass; it starts at the PBLong default.
PBLong ll_null = PBLong.@DefaultValue;
PBLong ll_cnt = PBLong.@DefaultValue;
PBLong ll_res = PBLong.@DefaultValue;
PBLong ll_row = PBLong.@DefaultValue;
PBLong ll_cnt2 = PBLong.@DefaultValue;
PBLong ll_id = PBLong.@DefaultValue;
PBLong ll_name_id = PBLong.@DefaultValue;
PBInt li_typeid = PBInt.@DefaultValue;
PBInt li_tmp = PBInt.@DefaultValue;
PBString ls_surname = PBString.@DefaultValue;
PBString ls_firstname = PBString.@DefaultValue;
PBString ls_sql = PBString.@DefaultValue;
PBString ls_sqlwhere = PBString.@DefaultValue;
PBString ls_sqlwhere2 = PBString.@DefaultValue;
PBString ls_comp_name = PBString.@DefaultValue;
PBString ls_pref_title = PBString.@DefaultValue;
PBString ls_email = PBString.@DefaultValue;
PBString ls_initials = PBString.@DefaultValue;
PBString ls_tel = PBString.@DefaultValue;
PBString ls_name_id = PBString.@DefaultValue;
c__name_search lstr_params = (c__name_search)((IPBSession)PBSessionBase.@GetCurrentSession()).CreateInstance(typeof(c__name_search));

	lstr_params = (c__name_search)PBSystemFunctions.@PBClone(a_params);

	// Null and empty inputs both become "", which later means no filter on this column. Text
	// values are WordCap'd and then passed through of_fix_quotes before being spliced into a SQL
	// literal.
	if ( ((bool)(PBSystemFunctions.@IsNull(lstr_params.@surname) | lstr_params.@surname == new PBString("")))) {
		ls_surname = new PBString("");
	}
	else {
		ls_surname = PBSystemFunctions.@WordCap(lstr_params.@surname);
		ls_surname = this.@of_fix_quotes(ls_surname);
	}
	if ( ((bool)(PBSystemFunctions.@IsNull(lstr_params.@given_names) | lstr_params.@given_names == new PBString("")))) {
		ls_firstname = new PBString("");
	}
	else {
		ls_firstname = PBSystemFunctions.@WordCap(lstr_params.@given_names);
		ls_firstname = this.@of_fix_quotes(ls_firstname);
	}
	if ( ((bool)(PBSystemFunctions.@IsNull(lstr_params.@initials) | lstr_params.@initials == new PBString("")))) {
		ls_initials = new PBString("");
	}
	else {
		ls_initials = PBSystemFunctions.@WordCap(lstr_params.@initials);
		ls_initials = this.@of_fix_quotes(ls_initials);
	}
	if ( ((bool)(PBSystemFunctions.@IsNull(lstr_params.@pref_title) | lstr_params.@pref_title == new PBString("")))) {
		ls_pref_title = new PBString("");
	}
	else {
		ls_pref_title = PBSystemFunctions.@WordCap(lstr_params.@pref_title);
		ls_pref_title = this.@of_fix_quotes(ls_pref_title);
	}
	// ls_name_id always stays empty here, so it never keeps the "no criteria" test below from
	// passing.
	ls_name_id = new PBString("");
	if ( ((bool)(PBSystemFunctions.@IsNull(lstr_params.@company_name) | lstr_params.@company_name == new PBString("")))) {
		ls_comp_name = new PBString("");
	}
	else {
		ls_comp_name = PBSystemFunctions.@WordCap(lstr_params.@company_name);
		ls_comp_name = this.@of_fix_quotes(ls_comp_name);
	}
	if ( ((bool)(PBSystemFunctions.@IsNull(lstr_params.@email_address) | lstr_params.@email_address == new PBString("")))) {
		ls_email = new PBString("");
	}
	else {
		// Email and telephone skip WordCap but still go through of_fix_quotes.
		ls_email = lstr_params.@email_address;
		ls_email = this.@of_fix_quotes(ls_email);
	}
	if ( ((bool)(PBSystemFunctions.@IsNull(lstr_params.@telephone) | lstr_params.@telephone == new PBString("")))) {
		ls_tel = new PBString("");
	}
	else {
		ls_tel = lstr_params.@telephone;
		ls_tel = this.@of_fix_quotes(ls_tel);
	}
	// The outer joins keep associates that have no communications; for them CommunicationTypeID
	// and Value come back null.
	ls_sql = new PBString("SELECT NA_Associate.AssociateID, NA_Associate.FirstName, NA_Associate.LastName, NA_Associate.Title, ") + 
		new PBString("NA_Associate.CompanyName, NA_Communication.CommunicationTypeID, NA_Communication.Value ") + 
		new PBString(" FROM NA_Associate LEFT OUTER JOIN NA_AssociateCommunicationMap ON NA_Associate.AssociateID = NA_AssociateCommunicationMap.AssociateID ") + 
		new PBString(" LEFT OUTER JOIN NA_Communication ON NA_AssociateCommunicationMap.CommunicationID = NA_Communication.CommunicationID WHERE ");
	ls_sqlwhere = new PBString("");
	ls_sqlwhere2 = new PBString("");

	// Each filter ends in " AND " so the next one can follow, and the trailing one is trimmed
	// later. Both sides are upper-cased, so the match is a case-insensitive prefix match: surname
	// "smith" becomes "Smith" and then Upper(NA_Associate.LastName) like 'SMITH%'.
	if ( ((bool)(ls_surname != new PBString("")))) {
		ls_sqlwhere = ls_sqlwhere + new PBString("Upper(NA_Associate.LastName) like ") + new PBString("'") + PBSystemFunctions.@Upper(ls_surname) + new PBString("%' AND ");
	}

	if ( ((bool)(ls_firstname != new PBString("")))) {
		ls_sqlwhere = ls_sqlwhere + new PBString("Upper(NA_Associate.FirstName) like ") + new PBString("'") + PBSystemFunctions.@Upper(ls_firstname) + new PBString("%' AND ");
	}

	// Initials are matched against the start of FirstName. When both given names and initials are
	// set, FirstName must begin with both.
	if ( ((bool)(ls_initials != new PBString("")))) {
		ls_sqlwhere = ls_sqlwhere + new PBString("Upper(NA_Associate.FirstName) like ") + new PBString("'") + PBSystemFunctions.@Upper(ls_initials) + new PBString("%' AND ");
	}

	if ( ((bool)(ls_pref_title != new PBString("")))) {
		ls_sqlwhere = ls_sqlwhere + new PBString("Upper(NA_Associate.Title) like ") + new PBString("'") + PBSystemFunctions.@Upper(ls_pref_title) + new PBString("%' AND ");
	}

	if ( ((bool)(ls_comp_name != new PBString("")))) {
		ls_sqlwhere = ls_sqlwhere + new PBString("Upper(NA_Associate.CompanyName) like ") + new PBString("'") + PBSystemFunctions.@Upper(ls_comp_name) + new PBString("%' AND ");
	}

	if ( ((bool)(ls_email != new PBString("")))) {
		// The email filter uses a subquery, so an associate matches if any of their communication
		// values starts with the email. All of that associate's communication rows are still
		// returned.
		ls_sqlwhere = ls_sqlwhere + new PBString("NA_Associate.AssociateID IN (SELECT m.AssociateID FROM NA_AssociateCommunicationMap m INNER JOIN NA_Communication c ON m.CommunicationID = c.CommunicationID WHERE Upper(c.Value) like ") + new PBString("'") + PBSystemFunctions.@Upper(ls_email) + new PBString("%') AND ");
	}

	if ( ((bool)(ls_tel != new PBString("")))) {
		// Unlike the email filter, the telephone filter acts on each joined row. A row is kept
		// only if its value, with spaces removed, starts with ls_tel and its type is listed in
		// istr_com_type_id, which is spliced verbatim into IN (...). This is the only clause
		// without a trailing " AND ".
		ls_sqlwhere = ls_sqlwhere + new PBString("(replace(NA_Communication.Value,' ','') like ") + new PBString("'") + ls_tel + new PBString("%' AND NA_Communication.CommunicationTypeID IN (") + istr_com_type_id + new PBString("))");
	}

	// When every criterion is empty, the query is rebuilt without WHERE, so all associates are
	// returned.
	if ( ((bool)(ls_surname == new PBString("") & ls_firstname == new PBString("") & ls_initials == new PBString("") & ls_pref_title == new PBString("") & ls_name_id == new PBString("") & ls_comp_name == new PBString("") & ls_email == new PBString("") & ls_tel == new PBString("")))) {
		ls_sql = new PBString("SELECT NA_Associate.AssociateID, NA_Associate.FirstName, NA_Associate.LastName, NA_Associate.Title, ") + 
			new PBString("NA_Associate.CompanyName, NA_Communication.CommunicationTypeID, NA_Communication.Value ") + 
			new PBString(" FROM NA_Associate LEFT OUTER JOIN NA_AssociateCommunicationMap ON NA_Associate.AssociateID = NA_AssociateCommunicationMap.AssociateID ") + 
			new PBString(" LEFT OUTER JOIN NA_Communication ON NA_AssociateCommunicationMap.CommunicationID = NA_Communication.CommunicationID");
		ls_sqlwhere2 = new PBString("");
	}
	else if ( ((bool)(PBSystemFunctions.@Mid(ls_sqlwhere, PBSystemFunctions.@Len(ls_sqlwhere) - (PBLong)new PBInt(4), (PBLong)new PBInt(5)) == new PBString(" AND ")))) {
		ls_sqlwhere2 = PBSystemFunctions.@Mid(ls_sqlwhere, (PBLong)new PBInt(1), PBSystemFunctions.@Len(ls_sqlwhere) - (PBLong)new PBInt(5));
	}
	else {
		ls_sqlwhere2 = ls_sqlwhere;
	}

	// Sorting by AssociateID first keeps all rows of one associate next to each other, which the
	// merge loop below depends on.
	ls_sql = ls_sql + ls_sqlwhere2 + new PBString(" ORDER BY NA_Associate.AssociateID ASC,NA_Associate.LastName ASC, NA_Associate.FirstName ASC");
	// Changing DataObject drops the transaction binding, so SetTransObject must follow it and must
	// come before SetSQLSelect and Retrieve.
	this.@dw_list.@DataObject = PBSystemFunctions.@Lower(new PBString("d_rs_chk_cm_name_list"));
	this.@dw_list.@SetTransObject(this.@proptransobj);
	ll_res = (PBLong)this.@dw_list.@SetSQLSelect(ls_sql);
	this.@dw_list.@Retrieve();
	if ( ((bool)(this.@dw_list.@RowCount() > (PBLong)new PBInt(0)))) {
		ll_cnt = (PBLong)new PBInt(1);
		for (; ((bool)(ll_cnt <= this.@dw_list.@RowCount())); ll_cnt = ll_cnt + (PBLong)1) {
			ll_id = (PBLong)this.@dw_list.@GetItemNumber(ll_cnt, new PBString("associateid"));
			// A new dw_comp_list row is added only when the AssociateID differs from the preceding
			// result row's ID. Later rows for the same associate reuse ll_row and only fill in
			// more columns.
			if ( ((bool)(ll_id != ll_null))) {
				// InsertRow(0) appends at the end, so the found associates accumulate after any
				// rows already in dw_comp_list.
				ll_row = this.@dw_comp_list.@InsertRow((PBLong)new PBInt(0));
				this.@dw_comp_list.@SetItem(ll_row, new PBString("surname"), this.@dw_list.@GetItemString(ll_cnt, new PBString("lastname")));
				this.@dw_comp_list.@SetItem(ll_row, new PBString("given_names"), this.@dw_list.@GetItemString(ll_cnt, new PBString("firstname")));
				this.@dw_comp_list.@SetItem(ll_row, new PBString("title"), this.@dw_list.@GetItemString(ll_cnt, new PBString("title")));
				this.@dw_comp_list.@SetItem(ll_row, new PBString("initials"), PBSystemFunctions.@Mid(this.@dw_list.@GetItemString(ll_cnt, new PBString("firstname")), (PBLong)new PBInt(1), (PBLong)new PBInt(1)));
			}
			li_tmp = (PBInt)this.@dw_list.@GetItemNumber(ll_cnt, new PBString("communicationtypeid"));
			// Rows with no communication, meaning a null or 0 type, skip the column mapping.
			if ( ((bool)!(PBSystemFunctions.@IsNull(li_tmp) | li_tmp == new PBInt(0))) ) {
				ll_cnt2 = (PBLong)new PBInt(1);
				// A linear search finds the type's position in il_com_type_id, and after the break
				// ll_cnt2 holds that position. For example, with il_com_type_id {7, 3, 9}, type 3
				// stops the loop at 2.
				for (; ((bool)(ll_cnt2 <= PBSystemFunctions.@UpperBound(this.@il_com_type_id))); ll_cnt2 = ll_cnt2 + (PBLong)1) {
					li_typeid = (PBInt)(PBLong)(object)((PBArray)this.@il_com_type_id)[ll_cnt2];
					if ( ((bool)(li_typeid == li_tmp))) {
						break;
					}
				}
				// Positions 1 to 5 select telephone, work_phone, mobile_phone, fax_no and email.
				// If an associate has two values of the same type, the later row overwrites the
				// earlier one.
				if ( ((bool)(ll_cnt2 == (PBLong)new PBInt(1)))) {
					this.@dw_comp_list.@SetItem(ll_row, new PBString("telephone"), this.@dw_list.@GetItemString(ll_cnt, new PBString("value")));
				}
				else if ( ((bool)(ll_cnt2 == (PBLong)new PBInt(2)))) {
					this.@dw_comp_list.@SetItem(ll_row, new PBString("work_phone"), this.@dw_list.@GetItemString(ll_cnt, new PBString("value")));
				}
				else if ( ((bool)(ll_cnt2 == (PBLong)new PBInt(3)))) {
					this.@dw_comp_list.@SetItem(ll_row, new PBString("mobile_phone"), this.@dw_list.@GetItemString(ll_cnt, new PBString("value")));
				}
				else if ( ((bool)(ll_cnt2 == (PBLong)new PBInt(4)))) {
					this.@dw_comp_list.@SetItem(ll_row, new PBString("fax_no"), this.@dw_list.@GetItemString(ll_cnt, new PBString("value")));
				}
				else if ( ((bool)(ll_cnt2 == (PBLong)new PBInt(5)))) {
					this.@dw_comp_list.@SetItem(ll_row, new PBString("email"), this.@dw_list.@GetItemString(ll_cnt, new PBString("value")));
				}
			}
			// These columns are rewritten for every result row of the associate, so the values
			// from its last row stand. name_ctr carries the AssociateID, while name_id is always
			// "0" and order_no is 2.
			this.@dw_comp_list.@SetItem(ll_row, new PBString("company_name"), this.@dw_list.@GetItemString(ll_cnt, new PBString("companyname")));
			this.@dw_comp_list.@SetItem(ll_row, new PBString("name_origin"), this.@istr_prop_sys_name);
			this.@dw_comp_list.@SetItem(ll_row, new PBString("name_origin_code"), this.@istr_prop_type);
			ll_name_id = (PBLong)this.@dw_list.@GetItemNumber(ll_cnt, new PBString("associateid"));
			this.@dw_comp_list.@SetItem(ll_row, new PBString("name_ctr"), ll_name_id);
			this.@dw_comp_list.@SetItem(ll_row, new PBString("name_id"), new PBString("0"));
			this.@dw_comp_list.@SetItem(ll_row, new PBString("order_no"), (PBInt)new PBInt(2));
			// Keeps this row's ID so the next pass can tell whether a new associate has started.
			ll_null = ll_id;
		}
	}
}
}
