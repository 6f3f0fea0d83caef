/*
 * Searches the sr_new_name table for rows matching whichever name, company, email and phone
 * criteria the caller supplied, and appends each match to the dw_comp_list list. of_ret_elrilin
 * normalises every supplied value, sending each non-empty one through of_fix_quotes so its single
 * quotes are doubled before it is spliced into a SQL literal. It then builds a WHERE clause of
 * LIKE tests joined by AND. The SQL is loaded into the dw_list2 datastore and retrieved over the
 * application's sqlca transaction, and every returned row is copied column by column into
 * dw_comp_list along with fixed origin values. The ib_oracle flag switches the name, company and
 * email tests to Upper() comparisons, and istr_db_error receives the datastore's error text after
 * the retrieve.
 */
using Sybase.PowerBuilder;

public partial class c__nvo_name_search : Sybase.PowerBuilder.PBNonVisualObject 
{
	
	//##########################################################################
	//
	//     Description:
	//
	//  This object is used for searching on a name in the elrilin database.  It is used for the
	//  part of the merge names function for searching the elrilin database for the given name.
	//
	//###########################################################################

	public c__nvo_datastore dw_list2;

	/// <summary>
	/// Returns nothing; its results are the rows appended to dw_comp_list and the text left in
	/// istr_db_error. Rows already in dw_comp_list are kept, so repeated calls accumulate matches.
	/// If every criterion is null or empty it returns before touching the database.
	/// </summary>
	public virtual void of_ret_elrilin (c__name_search a_params)
	{
		// /************************************************************************************/
		//  Description:  This function does all the searching for an instance of the name search object
		// /*************************************************************************************/

		Sybase.PowerBuilder.PBLong ll_rows = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_crow = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_row_count = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Holds the return code of SetSQLSelect, not a row count; a negative value means the SQL
		// was rejected, and it is only tested after the retrieve.
		Sybase.PowerBuilder.PBLong sqlda = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString ls_surname = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_company = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_empty = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_where = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_given = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_sql = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_init = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_title = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_where_tel = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_where_email = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_where_mob = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_where_work = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_where_part = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_sel_statement = Sybase.PowerBuilder.PBString.DefaultValue;
		c__name_search lstr_params = (c__name_search)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__name_search));
		// Get the parameters passed in
		lstr_params = (c__name_search)Sybase.PowerBuilder.PBSystemFunctions.PBClone(a_params );
		
		//Make sure the first character upper case
		if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(lstr_params.surname ) | lstr_params.surname == new Sybase.PowerBuilder.PBString("" ) ) )
		{
			// Null and empty are both mapped to "", so every later test only has to compare
			// against "".
			ls_surname = new Sybase.PowerBuilder.PBString("" );
		}
		else
		{
			// WordCap capitalises the first letter of each word and lowercases the rest, so "SMITH
			// jones" becomes "Smith Jones".
			ls_surname = Sybase.PowerBuilder.PBSystemFunctions.WordCap(lstr_params.surname );
			// Quotes must be doubled before the value is concatenated into the literals below; an
			// undoubled quote in a name such as O'Brien would end the SQL literal early.
			ls_surname = of_fix_quotes(ls_surname );
			// Fix all quotes in the surname
		}
		
		//MAKE SURE THE FIRST CHARACTER UPPER CASE
		if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(lstr_params.given_names ) | lstr_params.given_names == new Sybase.PowerBuilder.PBString("" ) ) )
		{
			ls_given = new Sybase.PowerBuilder.PBString("" );
		}
		else
		{
			ls_given = Sybase.PowerBuilder.PBSystemFunctions.WordCap(lstr_params.given_names );
			ls_given = of_fix_quotes(ls_given );
		}
		
		//MAKE SURE INITIALS UPPER CASE
		if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(lstr_params.initials ) | lstr_params.initials == new Sybase.PowerBuilder.PBString("" ) ) )
		{
			ls_init = new Sybase.PowerBuilder.PBString("" );
		}
		else
		{
			// Initials are fully upper-cased rather than word-capped, so "jk" becomes "JK"; the
			// initials test below has no Upper() form even on Oracle, so this casing is what gets
			// compared.
			ls_init = Sybase.PowerBuilder.PBSystemFunctions.Upper(lstr_params.initials );
			ls_init = of_fix_quotes(ls_init );
		}
		
		//MAKE SURE THE FIRST CHARACTER UPPER CASE
		if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(lstr_params.pref_title ) | lstr_params.pref_title == new Sybase.PowerBuilder.PBString("" ) ) )
		{
			ls_title = new Sybase.PowerBuilder.PBString("" );
		}
		else
		{
			ls_title = Sybase.PowerBuilder.PBSystemFunctions.WordCap(lstr_params.pref_title );
			ls_title = of_fix_quotes(ls_title );
		}
		
		//MAKE SURE THE FIRST CHARACTER UPPER CASE
		ls_empty = new Sybase.PowerBuilder.PBString("" );
		// ls_empty is set to "" just above and never changed, so its term in the no-criteria check
		// further down is always true.
		if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(lstr_params.company_name ) | lstr_params.company_name == new Sybase.PowerBuilder.PBString("" ) ) )
		{
			ls_company = new Sybase.PowerBuilder.PBString("" );
		}
		else
		{
			ls_company = Sybase.PowerBuilder.PBSystemFunctions.WordCap(lstr_params.company_name );
			ls_company = of_fix_quotes(ls_company );
			// Fix all quotes in the company name
		}
		
		if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(lstr_params.email_address ) | lstr_params.email_address == new Sybase.PowerBuilder.PBString("" ) ) )
		{
			ls_where_email = new Sybase.PowerBuilder.PBString("" );
		}
		else
		{
			// Email and phone values keep the caller's casing and spacing; only their quotes are
			// doubled.
			ls_where_email = lstr_params.email_address;
			ls_where_email = of_fix_quotes(ls_where_email );
		}
		
		if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(lstr_params.telephone ) | lstr_params.telephone == new Sybase.PowerBuilder.PBString("" ) ) )
		{
			ls_where_tel = new Sybase.PowerBuilder.PBString("" );
		}
		else
		{
			// For a match this value needs to be given without spaces, because the phone columns
			// below are compared with their spaces removed while this value is used as entered.
			ls_where_tel = lstr_params.telephone;
			ls_where_tel = of_fix_quotes(ls_where_tel );
		}
		
		if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(lstr_params.mobile_no ) | lstr_params.mobile_no == new Sybase.PowerBuilder.PBString("" ) ) )
		{
			ls_where_mob = new Sybase.PowerBuilder.PBString("" );
		}
		else
		{
			ls_where_mob = lstr_params.mobile_no;
			ls_where_mob = of_fix_quotes(ls_where_mob );
		}
		
		if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(lstr_params.work_phone ) | lstr_params.work_phone == new Sybase.PowerBuilder.PBString("" ) ) )
		{
			ls_where_work = new Sybase.PowerBuilder.PBString("" );
		}
		else
		{
			ls_where_work = lstr_params.work_phone;
			ls_where_work = of_fix_quotes(ls_where_work );
		}
		
		
		// The column list fixes the names later read from dw_list2 in the copy loop, so any column
		// removed here must also be removed there. The text ends with "WHERE " and the built
		// condition is appended directly after it.
		ls_sel_statement = new Sybase.PowerBuilder.PBString("SELECT  sr_new_name.name_id,sr_new_name.surname,sr_new_name.given_names," ) + new Sybase.PowerBuilder.PBString("sr_new_name.initials,sr_new_name.pref_title,sr_new_name.telephone," ) + new Sybase.PowerBuilder.PBString(" sr_new_name.work_phone,sr_new_name.mobile_no,sr_new_name.fax_no, " ) + new Sybase.PowerBuilder.PBString("sr_new_name.responsible_code,sr_new_name.email_address,sr_new_name.company_name" ) + new Sybase.PowerBuilder.PBString(" FROM sr_new_name WHERE " );
		// ls_where starts with a test keeping only rows whose NAME_CTR is 0 or null. Every
		// criterion appended after it ends with " AND ", so the finished clause always carries one
		// trailing AND that has to be cut off.
		ls_where = new Sybase.PowerBuilder.PBString("" );
		ls_sql = new Sybase.PowerBuilder.PBString("" );
		
		//Make sure contact was not merged
		ls_where = ls_where + new Sybase.PowerBuilder.PBString("(NAME_CTR = 0 or NAME_CTR is null ) AND ");
	
		//Surname
		if ((bool)(ls_surname != new Sybase.PowerBuilder.PBString("" ) ) )
		{
			// On Oracle both the column and the value are wrapped in Upper(), so the match ignores
			// case. On other databases the word-capped value is compared as it is, and case
			// handling is left to the database's own comparison rules.
			if ((bool)(this.ib_oracle == new Sybase.PowerBuilder.PBBoolean(true ) ) )
			{
				// Name tests are prefix matches: "Smi" gives Upper(SURNAME) like Upper('Smi%'),
				// which matches both Smith and Smithers.
				ls_where = ls_where + new Sybase.PowerBuilder.PBString("Upper(SURNAME) like " ) + new Sybase.PowerBuilder.PBString("Upper('" ) + ls_surname + new Sybase.PowerBuilder.PBString("%') AND " );
			}
			else
			{
				ls_where = ls_where + new Sybase.PowerBuilder.PBString("SURNAME like " ) + new Sybase.PowerBuilder.PBString("'" ) + ls_surname + new Sybase.PowerBuilder.PBString("%' AND " );
			}
		}
		
		//Given names
		if ((bool)(ls_given != new Sybase.PowerBuilder.PBString("" ) ) )
		{
			if ((bool)(this.ib_oracle == new Sybase.PowerBuilder.PBBoolean(true ) ) )
			{
				ls_where = ls_where + new Sybase.PowerBuilder.PBString("Upper(GIVEN_NAMES) like " ) + new Sybase.PowerBuilder.PBString("Upper('" ) + ls_given + new Sybase.PowerBuilder.PBString("%') AND " );
			}
			else
			{
				ls_where = ls_where + new Sybase.PowerBuilder.PBString("GIVEN_NAMES like " ) + new Sybase.PowerBuilder.PBString("'" ) + ls_given + new Sybase.PowerBuilder.PBString("%' AND " );
			}
		}
		
		//Initials
		if ((bool)(ls_init != new Sybase.PowerBuilder.PBString("" ) ) )
		{
			// Initials and title use a plain LIKE on both database kinds.
			ls_where = ls_where + new Sybase.PowerBuilder.PBString("INITIALS like " ) + new Sybase.PowerBuilder.PBString("'" ) + ls_init + new Sybase.PowerBuilder.PBString("%' AND " );
		}
		
		//Title
		if ((bool)(ls_title != new Sybase.PowerBuilder.PBString("" ) ) )
		{
			ls_where = ls_where + new Sybase.PowerBuilder.PBString("PREF_TITLE like " ) + new Sybase.PowerBuilder.PBString("'" ) + ls_title + new Sybase.PowerBuilder.PBString("%' AND " );
		}
		
		//Company
		if ((bool)(ls_company != new Sybase.PowerBuilder.PBString("" ) ) )
		{
			if ((bool)(this.ib_oracle == new Sybase.PowerBuilder.PBBoolean(true ) ) )
			{
				ls_where = ls_where + new Sybase.PowerBuilder.PBString("Upper(COMPANY_NAME) like " ) + new Sybase.PowerBuilder.PBString("Upper('" ) + ls_company + new Sybase.PowerBuilder.PBString("%') AND " );
			}
			else
			{
				ls_where = ls_where + new Sybase.PowerBuilder.PBString("COMPANY_NAME like " ) + new Sybase.PowerBuilder.PBString("'" ) + ls_company + new Sybase.PowerBuilder.PBString("%' AND " );
			}
		}
		
		//Email
		if ((bool)(ls_where_email != new Sybase.PowerBuilder.PBString("" ) ) )
		{
			if ((bool)(this.ib_oracle == new Sybase.PowerBuilder.PBBoolean(true ) ) )
			{
				// Email is a substring match with % on both sides, so "example" matches any
				// address that contains it anywhere.
				ls_where = ls_where + new Sybase.PowerBuilder.PBString("Upper(EMAIL_ADDRESS) like " ) + new Sybase.PowerBuilder.PBString("Upper('%" ) + ls_where_email + new Sybase.PowerBuilder.PBString("%') AND " );
			}
			else
			{
				ls_where = ls_where + new Sybase.PowerBuilder.PBString("EMAIL_ADDRESS like " ) + new Sybase.PowerBuilder.PBString("'%" ) + ls_where_email + new Sybase.PowerBuilder.PBString("%' AND " );
			}
		}
		
		//TELEPHONE
		if ((bool)(ls_where_tel != new Sybase.PowerBuilder.PBString("" ) ) )
		{
			// The telephone value is tested against all four phone columns, each with spaces
			// removed by replace. The four tests are ORed inside parentheses so the group counts
			// as one AND term. For example, the value 0400 matches a stored "0400 123 456",
			// because that column is compared as "0400123456".
			ls_where = ls_where + new Sybase.PowerBuilder.PBString("(replace(TELEPHONE,' ','') like " ) + new Sybase.PowerBuilder.PBString("'" ) + ls_where_tel + new Sybase.PowerBuilder.PBString("%' OR " ) + new Sybase.PowerBuilder.PBString("replace(WORK_PHONE,' ','') like " ) + new Sybase.PowerBuilder.PBString("'" ) + ls_where_tel + new Sybase.PowerBuilder.PBString("%' OR " ) + new Sybase.PowerBuilder.PBString("replace(MOBILE_NO,' ','') like " ) + new Sybase.PowerBuilder.PBString("'" ) + ls_where_tel + new Sybase.PowerBuilder.PBString("%' OR " ) + new Sybase.PowerBuilder.PBString("replace(FAX_NO,' ','') like " ) + new Sybase.PowerBuilder.PBString("'" ) + ls_where_tel + new Sybase.PowerBuilder.PBString("%') AND " );
		}
		
		//MOBILE
		if ((bool)(ls_where_mob != new Sybase.PowerBuilder.PBString("" ) ) )
		{
			// Mobile and work phone values build the same four-column group as the telephone. When
			// more than one is supplied, every group must match, though each may match in a
			// different column.
			ls_where = ls_where + new Sybase.PowerBuilder.PBString("(replace(TELEPHONE,' ','') like " ) + new Sybase.PowerBuilder.PBString("'" ) + ls_where_mob + new Sybase.PowerBuilder.PBString("%' OR " ) + new Sybase.PowerBuilder.PBString("replace(WORK_PHONE,' ','') like " ) + new Sybase.PowerBuilder.PBString("'" ) + ls_where_mob + new Sybase.PowerBuilder.PBString("%' OR " ) + new Sybase.PowerBuilder.PBString("replace(MOBILE_NO,' ','') like " ) + new Sybase.PowerBuilder.PBString("'" ) + ls_where_mob + new Sybase.PowerBuilder.PBString("%' OR " ) + new Sybase.PowerBuilder.PBString("replace(FAX_NO,' ','') like " ) + new Sybase.PowerBuilder.PBString("'" ) + ls_where_mob + new Sybase.PowerBuilder.PBString("%') AND " );
		}
		
		//WORK_PHONE
		if ((bool)(ls_where_work != new Sybase.PowerBuilder.PBString("" ) ) )
		{
			ls_where = ls_where + new Sybase.PowerBuilder.PBString("(replace(TELEPHONE,' ','') like " ) + new Sybase.PowerBuilder.PBString("'" ) + ls_where_work + new Sybase.PowerBuilder.PBString("%' OR " ) + new Sybase.PowerBuilder.PBString("replace(WORK_PHONE,' ','') like " ) + new Sybase.PowerBuilder.PBString("'" ) + ls_where_work + new Sybase.PowerBuilder.PBString("%' OR " ) + new Sybase.PowerBuilder.PBString("replace(MOBILE_NO,' ','') like " ) + new Sybase.PowerBuilder.PBString("'" ) + ls_where_work + new Sybase.PowerBuilder.PBString("%' OR " ) + new Sybase.PowerBuilder.PBString("replace(FAX_NO,' ','') like " ) + new Sybase.PowerBuilder.PBString("'" ) + ls_where_work + new Sybase.PowerBuilder.PBString("%') AND " );
		}
		
		//Check if search was initiated
		if ((bool)(ls_surname == new Sybase.PowerBuilder.PBString("" ) & ls_given == new Sybase.PowerBuilder.PBString("" ) & ls_init == new Sybase.PowerBuilder.PBString("" ) & ls_title == new Sybase.PowerBuilder.PBString("" ) & ls_company == new Sybase.PowerBuilder.PBString("" ) & ls_where_tel == new Sybase.PowerBuilder.PBString("" ) & ls_where_work == new Sybase.PowerBuilder.PBString("" ) & ls_where_mob == new Sybase.PowerBuilder.PBString("" ) & ls_where_email == new Sybase.PowerBuilder.PBString("" ) & ls_empty == new Sybase.PowerBuilder.PBString("" ) ) )
		{
			// Reached only when all nine normalised criteria are empty; without this return the
			// query would select every row whose NAME_CTR is 0 or null.
			ls_where_part = new Sybase.PowerBuilder.PBString("" );
			// return immediately as no search criteria were given
			return ;
		}
		
		//Check if there is anything in the where clause at all
		if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_where, Sybase.PowerBuilder.PBSystemFunctions.Len(ls_where ) - (Sybase.PowerBuilder.PBLong )new Sybase.PowerBuilder.PBInt(4 ), (Sybase.PowerBuilder.PBLong )new Sybase.PowerBuilder.PBInt(5 ) ) == new Sybase.PowerBuilder.PBString(" AND " ) ) )
		{
			// The test above reads the five characters starting at Len - 4, which are exactly the
			// last five, and this keeps all but those five. For example, with only a surname on a
			// non-Oracle database, ls_where is "(NAME_CTR = 0 or NAME_CTR is null ) AND SURNAME
			// like 'Smith%' AND ", and the cut leaves it ending at 'Smith%'.
			ls_where_part = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_where, (Sybase.PowerBuilder.PBLong )new Sybase.PowerBuilder.PBInt(1 ), Sybase.PowerBuilder.PBSystemFunctions.Len(ls_where ) - (Sybase.PowerBuilder.PBLong )new Sybase.PowerBuilder.PBInt(5 ) );
		}
		else
		{
			// Used as built when the clause does not end with " AND ".
			ls_where_part = ls_where;
		}

		//Set SQL using datastore
		ls_sql = ls_sel_statement + ls_where_part + new Sybase.PowerBuilder.PBString("ORDER BY sr_new_name.surname ASC,sr_new_name.given_names ASC,sr_new_name.name_id ASC");
		
		// DataObject is set first because it rebinds dw_list2 to the d_rs_chk_name_list
		// definition. SetTransObject and SetSQLSelect must follow it, since changing DataObject
		// drops the earlier transaction binding and SQL.
		this.dw_list2.DataObject = new Sybase.PowerBuilder.PBString("d_rs_chk_name_list" );
		// The query runs on whatever database the application's sqlca transaction is connected to,
		// so ib_oracle has to describe that same database for the Upper() branches to be right.
		this.dw_list2.SetTransObject(c__traveller.GetCurrentApplication().sqlca );
		// SetSQLSelect replaces the definition's SELECT with ls_sql; its return code is kept in
		// sqlda and checked only after Retrieve.
		sqlda = (Sybase.PowerBuilder.PBLong)this.dw_list2.SetSQLSelect(ls_sql );
		
		//Retrieve the rows
		ll_rows = this.dw_list2.Retrieve();
		//Check the result of the syntax
		this.istr_db_error = this.dw_list2.istr_err;
		// Retrieve returns a row count, or -1 on error. The extra message, followed by the full
		// SQL, is added only when no rows came back and SetSQLSelect had also failed. An empty
		// result from valid SQL leaves just the datastore's own error text.
		if ((bool)(ll_rows < (Sybase.PowerBuilder.PBLong )new Sybase.PowerBuilder.PBInt(1 ) & sqlda < (Sybase.PowerBuilder.PBLong )new Sybase.PowerBuilder.PBInt(0 ) ) )
		{
			this.istr_db_error = this.istr_db_error + new Sybase.PowerBuilder.PBString("|No rows returned|" ) + ls_sql;
		}
		// Rows are copied only when dw_list2 holds at least one row.
		if ((bool)(this.dw_list2.RowCount() > (Sybase.PowerBuilder.PBLong )new Sybase.PowerBuilder.PBInt(0 ) ) )
		{
			// DataWindow rows are numbered from 1, so the loop starts there and runs up to
			// RowCount inclusive.
			ll_row_count = (Sybase.PowerBuilder.PBLong )new Sybase.PowerBuilder.PBInt(1 );
		    // RowCount is read again on each pass; the loop only inserts into dw_comp_list, so
		    // dw_list2's count stays the same throughout.
		    for (; (bool)(ll_row_count <= this.dw_list2.RowCount()); ll_row_count += (Sybase.PowerBuilder.PBLong )1) 
			{
				// InsertRow(0) appends after the last row, so new rows follow any already present,
				// and ll_crow is the new row's number.
				ll_crow = this.dw_comp_list.InsertRow((Sybase.PowerBuilder.PBLong )new Sybase.PowerBuilder.PBInt(0 ) );
				this.dw_comp_list.SetItem(ll_crow, new Sybase.PowerBuilder.PBString("surname" ), this.dw_list2.GetItemString(ll_row_count, new Sybase.PowerBuilder.PBString("surname" ) ) );
				this.dw_comp_list.SetItem(ll_crow, new Sybase.PowerBuilder.PBString("given_names" ), this.dw_list2.GetItemString(ll_row_count, new Sybase.PowerBuilder.PBString("given_names" ) ) );
				// Several target columns are named differently from their sources: pref_title goes
				// to title, mobile_no to mobile_phone and email_address to email.
				this.dw_comp_list.SetItem(ll_crow, new Sybase.PowerBuilder.PBString("title" ), this.dw_list2.GetItemString(ll_row_count, new Sybase.PowerBuilder.PBString("pref_title" ) ) );
				this.dw_comp_list.SetItem(ll_crow, new Sybase.PowerBuilder.PBString("initials" ), this.dw_list2.GetItemString(ll_row_count, new Sybase.PowerBuilder.PBString("initials" ) ) );
				this.dw_comp_list.SetItem(ll_crow, new Sybase.PowerBuilder.PBString("telephone" ), this.dw_list2.GetItemString(ll_row_count, new Sybase.PowerBuilder.PBString("telephone" ) ) );
				this.dw_comp_list.SetItem(ll_crow, new Sybase.PowerBuilder.PBString("work_phone" ), this.dw_list2.GetItemString(ll_row_count, new Sybase.PowerBuilder.PBString("work_phone" ) ) );
				this.dw_comp_list.SetItem(ll_crow, new Sybase.PowerBuilder.PBString("mobile_phone" ), this.dw_list2.GetItemString(ll_row_count, new Sybase.PowerBuilder.PBString("mobile_no" ) ) );
				this.dw_comp_list.SetItem(ll_crow, new Sybase.PowerBuilder.PBString("fax_no" ), this.dw_list2.GetItemString(ll_row_count, new Sybase.PowerBuilder.PBString("fax_no" ) ) );
				this.dw_comp_list.SetItem(ll_crow, new Sybase.PowerBuilder.PBString("responsible_code" ), this.dw_list2.GetItemString(ll_row_count, new Sybase.PowerBuilder.PBString("responsible_code" ) ) );
				this.dw_comp_list.SetItem(ll_crow, new Sybase.PowerBuilder.PBString("email" ), this.dw_list2.GetItemString(ll_row_count, new Sybase.PowerBuilder.PBString("email_address" ) ) );
				this.dw_comp_list.SetItem(ll_crow, new Sybase.PowerBuilder.PBString("company_name" ), this.dw_list2.GetItemString(ll_row_count, new Sybase.PowerBuilder.PBString("company_name" ) ) );
				// Every copied row gets the same fixed origin text and origin code rather than
				// values from the database.
				this.dw_comp_list.SetItem(ll_crow, new Sybase.PowerBuilder.PBString("name_origin" ), new Sybase.PowerBuilder.PBString("Elrilin" ) );
				this.dw_comp_list.SetItem(ll_crow, new Sybase.PowerBuilder.PBString("name_origin_code" ), new Sybase.PowerBuilder.PBString("M" ) );
				// name_id is the only column read with GetItemNumber; every other copied column is
				// read as a string.
				this.dw_comp_list.SetItem(ll_crow, new Sybase.PowerBuilder.PBString("name_id" ), this.dw_list2.GetItemNumber(ll_row_count, new Sybase.PowerBuilder.PBString("name_id" ) ) );
				// name_ctr is set from the string "0" rather than a number.
				this.dw_comp_list.SetItem(ll_crow, new Sybase.PowerBuilder.PBString("name_ctr" ), new Sybase.PowerBuilder.PBString("0" ) );
				// order_no is the fixed number 3 for every row this search adds.
				this.dw_comp_list.SetItem(ll_crow, new Sybase.PowerBuilder.PBString("order_no" ), new Sybase.PowerBuilder.PBInt(3 ) );
			}
		}
	}

	/// <summary>
	/// Returns a_string with every single quote doubled, so "O'Brien" becomes "O''Brien" and "a''b"
	/// becomes "a''''b". An input with no quote, including "", comes back unchanged.
	/// </summary>
	public virtual Sybase.PowerBuilder.PBString of_fix_quotes (Sybase.PowerBuilder.PBString a_string)
	{
		// /************************************************************************************/
		//  Arguments:		the string to be checked
		//  Returns:		the string with every quote doubled
		//  Description:  This function fixes any quotes in the string passed in
		// /*************************************************************************************/
		Sybase.PowerBuilder.PBString ls_new_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_first_bit = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_last_bit = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBInt li_pos = Sybase.PowerBuilder.PBInt.DefaultValue;

		// Each pass splits at the found quote, keeping that quote in the first part, and adds one
		// more quote after it. The next search starts two characters past the old position, just
		// beyond both quotes, so an added quote is never found again. Tracing "O'Brien": the quote
		// is at 2, the first part is "O'", the last part is "Brien", the result is "O''Brien", and
		// the search resumes at 4, finds nothing and ends the loop.
		ls_new_name = a_string;

		// Find the position of the quote
		li_pos = (Sybase.PowerBuilder.PBInt )Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_new_name, new Sybase.PowerBuilder.PBString("\'" ) );

		// Was there a quote
		while ((bool)((Sybase.PowerBuilder.PBLong)li_pos > (Sybase.PowerBuilder.PBLong )new Sybase.PowerBuilder.PBInt(0 ) ) )
		{
			// Yes ... then get the first bit up to and including the quote
			ls_first_bit = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_new_name, (Sybase.PowerBuilder.PBLong )new Sybase.PowerBuilder.PBInt(1 ), (Sybase.PowerBuilder.PBLong)li_pos);

			// Get the last bit after the quote
			ls_last_bit = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_new_name, (Sybase.PowerBuilder.PBLong)li_pos + (Sybase.PowerBuilder.PBLong )new Sybase.PowerBuilder.PBInt(1 ) );

			//New name is now the two bits with two quotes in between them
			ls_new_name = ls_first_bit + new Sybase.PowerBuilder.PBString("\'" ) + ls_last_bit;

			// Look for the next quote after the two just written
			li_pos = (Sybase.PowerBuilder.PBInt )Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_new_name, new Sybase.PowerBuilder.PBString("\'" ), (Sybase.PowerBuilder.PBLong)li_pos + (Sybase.PowerBuilder.PBLong )new Sybase.PowerBuilder.PBInt(2 ) );
		}

		// Return that new string
		return ls_new_name;
	}
}
