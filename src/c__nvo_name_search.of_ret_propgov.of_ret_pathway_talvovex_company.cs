/*
 * Runs name searches against two name sources and appends each match to dw_comp_list. Each method
 * reads a PBClone of the search parameters and normalises every filled field. It then adds one
 * LIKE condition per field, joined with AND, and strips the final " AND ". Next it loads a
 * DataObject into dw_list, binds it to proptransobj, replaces its SELECT and retrieves. Retrieved
 * rows are added after any rows already in dw_comp_list, so results from successive calls
 * accumulate. Each method returns without querying when every input it checks is empty.
 */
using System;using System.Collections;using System.ComponentModel;using System.Data;using System.Drawing;using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
public partial class c__nvo_name_search : PBNonVisualObject
{
	/// <summary>
	/// Searches the name table for entries whose columns start with each supplied value and appends
	/// one dw_comp_list row per match. Each non-empty input adds its own condition, and all
	/// conditions are ANDed, so filling more fields narrows the result.
	/// </summary>
	[ PBFunctionAttribute(legacyName="of_ret_propgov", accessModifier= PBModifier.none, accessLevel= PBFunctionType.function)] 
	public virtual void of_ret_propgov(c__name_search a_params)
	{
		PBLong l_row = PBLong.DefaultValue;
		PBLong ll_row_count = PBLong.DefaultValue;
		PBLong ll_row = new PBLong( 0);
		PBLong ll_row_new = new PBLong( 0);
		PBLong ll_ctr = new PBLong( 0);
		PBString ls_surname = PBString.DefaultValue;
		PBString ls_email_address = new PBString( "");
		PBString ls_given_name = PBString.DefaultValue;
		PBString ls_trading_as_name = PBString.DefaultValue;
		PBString ls_initials = PBString.DefaultValue;
		PBString ls_title = PBString.DefaultValue;
		PBString ls_company_name = PBString.DefaultValue;
		PBString ls_telephone = PBString.DefaultValue;
		PBString ls_sql = PBString.DefaultValue;
		PBString ls_where = PBString.DefaultValue;
		PBString ls_sql_select = PBString.DefaultValue;
		PBString ls_w_phone = PBString.DefaultValue;
		PBString ls_m_phone = PBString.DefaultValue;
		c__name_search lstr_pvalues = (c__name_search)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__name_search));
		lstr_pvalues = (c__name_search)PBSystemFunctions.PBClone(a_params);
		
		// A text input counts as absent when it is null or empty. Otherwise WordCap gives each
		// word a leading capital ("sMITH jones" becomes "Smith Jones"), and of_fix_quotes is
		// applied before the value is placed inside a quoted SQL literal.
		if (((bool)(PBSystemFunctions.IsNull(lstr_pvalues.surname)) || (bool)(lstr_pvalues.surname == new PBString( "")))) 
		{
			ls_surname = new PBString( "");
		}
		else
		{
			ls_surname = PBSystemFunctions.WordCap(lstr_pvalues.surname);
			ls_surname = this.of_fix_quotes(ls_surname);
		} 
		
		if (((bool)(PBSystemFunctions.IsNull(lstr_pvalues.given_names)) || (bool)(lstr_pvalues.given_names == new PBString( "")))) 
		{
			ls_given_name = new PBString( "");
		}
		else
		{
			ls_given_name = PBSystemFunctions.WordCap(lstr_pvalues.given_names);
			ls_given_name = this.of_fix_quotes(ls_given_name);
		} 
		
		if (((bool)(PBSystemFunctions.IsNull(lstr_pvalues.initials)) || (bool)(lstr_pvalues.initials == new PBString( "")))) 
		{
			ls_initials = new PBString( "");
		}
		else
		{
			ls_initials = PBSystemFunctions.WordCap(lstr_pvalues.initials);
			ls_initials = this.of_fix_quotes(ls_initials);
		} 
		
		if (((bool)(PBSystemFunctions.IsNull(lstr_pvalues.pref_title)) || (bool)(lstr_pvalues.pref_title == new PBString( "")))) 
		{
			ls_title = new PBString( "");
		}
		else
		{
			ls_title = PBSystemFunctions.WordCap(lstr_pvalues.pref_title);
			ls_title = this.of_fix_quotes(ls_title);
		} 
		
		// The trading-as name is always empty in this method, so it only takes part in the
		// all-empty test below.
		ls_trading_as_name = new PBString( "");
		
		if (((bool)(PBSystemFunctions.IsNull(lstr_pvalues.company_name)) || (bool)(lstr_pvalues.company_name == new PBString( "")))) 
		{
			ls_company_name = new PBString( "");
		}
		else
		{
			ls_company_name = PBSystemFunctions.WordCap(lstr_pvalues.company_name);
			ls_company_name = this.of_fix_quotes(ls_company_name);
		} 
		
		if (((bool)(PBSystemFunctions.IsNull(lstr_pvalues.email_address)) || (bool)(lstr_pvalues.email_address == new PBString( "")))) 
		{
			ls_email_address = new PBString( "");
		}
		else
		{
			// The email address is copied as entered, with no WordCap or of_fix_quotes.
			ls_email_address = lstr_pvalues.email_address;
		} 
		
		if (((bool)(PBSystemFunctions.IsNull(lstr_pvalues.telephone)) || (bool)(lstr_pvalues.telephone == new PBString( "")))) 
		{
			ls_telephone = new PBString( "");
		}
		else
		{
			// Phone inputs keep their case and only pass through of_fix_quotes.
			ls_telephone = lstr_pvalues.telephone;
			ls_telephone = this.of_fix_quotes(ls_telephone);
		} 
		
		if (((bool)(PBSystemFunctions.IsNull(lstr_pvalues.mobile_no)) || (bool)(lstr_pvalues.mobile_no == new PBString( "")))) 
		{
			ls_m_phone = new PBString( "");
		}
		else
		{
			ls_m_phone = lstr_pvalues.mobile_no;
			ls_m_phone = this.of_fix_quotes(ls_m_phone);
		} 
		
		if (((bool)(PBSystemFunctions.IsNull(lstr_pvalues.work_phone)) || (bool)(lstr_pvalues.work_phone == new PBString( "")))) 
		{
			ls_w_phone = new PBString( "");
		}
		else
		{
			ls_w_phone = lstr_pvalues.work_phone;
			ls_w_phone = this.of_fix_quotes(ls_w_phone);
		} 
		
		// The base query ends in WHERE, so at least one condition must follow. The all-empty
		// return below guarantees this, because each input it checks adds a condition when it is
		// non-empty.
		ls_sql = new PBString( "select entity_name_address_id, ena_surname, ena_given_names, ena_title, entity_phone_number_private, ") + new PBString( " entity_phone_number_business, entity_phone_number_mobile, entity_fax_number, entity_email_address from elrilin_names WHERE ");
		ls_where = new PBString( "");
		ls_sql_select = new PBString( "");
		
		if ((bool)(ls_surname != new PBString( ""))) 
		{
			// Each condition ends in "%' AND " so the value matches as a prefix. For example,
			// surname "Smi" gives: ena_surname like 'Smi%' AND
			ls_where = ls_where + new PBString( "ena_surname like ") + new PBString( "'") + ls_surname + new PBString( "%' AND ");
		} 
		
		if ((bool)(ls_given_name != new PBString( ""))) 
		{
			ls_where = ls_where + new PBString( "ena_given_names like ") + new PBString( "'") + ls_given_name + new PBString( "%'   AND ");
		} 
		
		if ((bool)(ls_initials != new PBString( ""))) 
		{
			// Initials are matched against the start of the given names, so "J" matches "John
			// Paul".
			ls_where = ls_where + new PBString( "ena_given_names like ") + new PBString( "'") + ls_initials + new PBString( "%' AND ");
		} 
		
		if ((bool)(ls_title != new PBString( ""))) 
		{
			ls_where = ls_where + new PBString( "ena_title like ") + new PBString( "'") + ls_title + new PBString( "%' AND ");
		} 
		
		if ((bool)(ls_company_name != new PBString( ""))) 
		{
			// The company name is matched against the ena_surname column.
			ls_where = ls_where + new PBString( "ena_surname like ") + new PBString( "'") + ls_company_name + new PBString( "%' AND ");
		} 
		
		if ((bool)(ls_telephone != new PBString( ""))) 
		{
			// Spaces are removed from the stored numbers with replace before the prefix match, and
			// the value may be found in any of the four number columns. Input "0412345" matches a
			// stored mobile of "0412 345 678", but spaces typed in the input itself are kept.
			ls_where = ls_where + new PBString( "(replace(entity_phone_number_private,' ','') like ") + new PBString( "'") + ls_telephone + new PBString( "%' OR ") + "replace(entity_phone_number_business,' ','') like " + new PBString( "'") + ls_telephone + new PBString( "%' OR ") + "replace(entity_phone_number_mobile,' ','') like " + new PBString( "'") + ls_telephone + new PBString( "%' OR ") + "replace(entity_fax_number,' ','') like" + new PBString( "'") + ls_telephone + new PBString( "%') AND ");
		} 
		
		if ((bool)(ls_m_phone != new PBString( ""))) 
		{
			// The mobile and work phone inputs build the same four-column OR group as the
			// telephone input, so neither is tied to its own column. When several phone inputs are
			// given, each group must match.
			ls_where = ls_where + new PBString( "(replace(entity_phone_number_private,' ','') like ") + new PBString( "'") + ls_m_phone + new PBString( "%' OR ") + "replace(entity_phone_number_business,' ','') like " + new PBString( "'") + ls_m_phone + new PBString( "%' OR ") + "replace(entity_phone_number_mobile,' ','') like " + new PBString( "'") + ls_m_phone + new PBString( "%' OR ") + "replace(entity_fax_number,' ','') like" + new PBString( "'") + ls_m_phone + new PBString( "%') AND ");
		} 
		
		if ((bool)(ls_w_phone != new PBString( ""))) 
		{
			ls_where = ls_where + new PBString( "(replace(entity_phone_number_private,' ','') like ") + new PBString( "'") + ls_w_phone + new PBString( "%' OR ") + "replace(entity_phone_number_business,' ','') like " + new PBString( "'") + ls_w_phone + new PBString( "%' OR ") + "replace(entity_phone_number_mobile,' ','') like " + new PBString( "'") + ls_w_phone + new PBString( "%' OR ") + "replace(entity_fax_number,' ','') like" + new PBString( "'") + ls_w_phone + new PBString( "%') AND ");
		} 
		
		
		
		// Returns before touching dw_list or dw_comp_list when no checked input has a value.
		if ((bool)(ls_surname == new PBString( "") & ls_given_name == new PBString( "") & ls_initials == new PBString( "") & ls_title == new PBString( "") & ls_trading_as_name == new PBString( "") & ls_company_name == new PBString( "") & ls_telephone == new PBString( "") & ls_m_phone == new PBString( "") & ls_w_phone == new PBString( "")))
		{
			ls_sql_select = new PBString( "");
			return;
		} 
		
		
		
		// Removes the trailing " AND " left by the last condition. For "ena_surname like 'Smi%'
		// AND " (length 28), Mid(24, 5) is " AND ", and Mid(1, 23) keeps "ena_surname like
		// 'Smi%'".
		if ((bool)(PBSystemFunctions.Mid(ls_where, PBSystemFunctions.Len(ls_where) - new PBInt( 4), new PBInt( 5)) == new PBString( " AND ")))
		{
			ls_where =  PBSystemFunctions.Mid(ls_where, new PBInt( 1), PBSystemFunctions.Len(ls_where) - new PBInt( 5));
		}
		else
		{
			ls_where = ls_where;
		} 
		
		// Sorting by surname, then given names, then id gives rows that share a name a fixed
		// order.
		ls_sql_select = ls_sql + ls_where + new PBString( " ORDER BY ena_surname ASC, ena_given_names ASC, entity_name_address_id ASC");
		// Setting DataObject drops the DataWindow's transaction binding, so SetTransObject must
		// come after it. SetSQLSelect then replaces the SELECT that Retrieve runs.
		this.dw_list.DataObject = PBSystemFunctions.Lower(new PBString( "d_rs_chk_pgname_list"));
		this.dw_list.SetTransObject(this.proptransobj);
		// ll_row_count receives SetSQLSelect's status code, not a row count.
		ll_row_count = dw_list.SetSQLSelect(ls_sql_select);
		dw_list.Retrieve();
		
		if ((bool)(dw_list.RowCount() > new PBInt( 0))) 
		{
			// DataWindow rows are numbered from 1 up to RowCount.
			for(l_row = new PBInt( 1);(bool) (l_row <= dw_list.RowCount());l_row = l_row + 1)
			{
				// InsertRow(0) appends the new row after the last one.
				ll_row_new = dw_comp_list.InsertRow(new PBInt( 0));
				dw_comp_list.SetItem(ll_row_new, "surname", dw_list.GetItemString(l_row, "ena_surname"));
				dw_comp_list.SetItem(ll_row_new, "given_names", dw_list.GetItemString(l_row, "ena_given_names"));
				dw_comp_list.SetItem(ll_row_new, "title", dw_list.GetItemString(l_row, "ena_title"));
				// Initials are taken as the first character of the given names, so "John Paul"
				// gives "J".
				dw_comp_list.SetItem(ll_row_new, "initials", PBSystemFunctions.Mid(dw_list.GetItemString(l_row, "ena_given_names"), new PBInt( 1), new PBInt( 1)));
				dw_comp_list.SetItem(ll_row_new, "telephone", dw_list.GetItemString(l_row, "entity_phone_number_private"));
				dw_comp_list.SetItem(ll_row_new, "work_phone", dw_list.GetItemString(l_row, "entity_phone_number_business"));
				dw_comp_list.SetItem(ll_row_new, "mobile_phone", dw_list.GetItemString(l_row, "entity_phone_number_mobile"));
				dw_comp_list.SetItem(ll_row_new, "fax_no", dw_list.GetItemString(l_row, "entity_fax_number"));
				dw_comp_list.SetItem(ll_row_new, "email", dw_list.GetItemString(l_row, "entity_email_address"));
				// The origin name and code come from the instance fields istr_prop_sys_name and
				// istr_prop_type.
				dw_comp_list.SetItem(ll_row_new, "name_origin", this.istr_prop_sys_name);
				dw_comp_list.SetItem(ll_row_new, "name_origin_code", this.istr_prop_type);
				// name_ctr holds the source entity_name_address_id, while name_id is fixed at "0"
				// and order_no at 2.
				ll_ctr = (PBLong)dw_list.GetItemNumber(l_row, "entity_name_address_id");
				dw_comp_list.SetItem(ll_row_new, "name_ctr", ll_ctr);
				dw_comp_list.SetItem(ll_row_new, "name_id", new PBString( "0"));
				dw_comp_list.SetItem(ll_row_new, "order_no", new PBInt( 2));
			}
		} 
		
		
	}
	
	/// <summary>
	/// Searches identity records joined to their communication, company, person and title records.
	/// The query returns one row per communication record, and the loop collapses these into one
	/// dw_comp_list row per identity, filling each contact column from the first detail of the
	/// matching type.
	/// </summary>
	[ PBFunctionAttribute(legacyName="of_ret_pathway_talvovex_company", accessModifier= PBModifier.none, accessLevel= PBFunctionType.function)] 
	public virtual void of_ret_pathway_talvovex_company(c__name_search a_params)
	{
		PBLong l_row = PBLong.DefaultValue;
		PBLong ll_row_count = PBLong.DefaultValue;
		PBLong ll_row = new PBLong( 0);
		PBLong ll_row_new = new PBLong( 0);
		PBLong ll_ctr = new PBLong( 0);
		PBLong ll_org_no = new PBLong( 0);
		PBLong ll_prev_org_no = new PBLong( 0);
		PBString ls_telephone = new PBString( "");
		PBString ls_email = new PBString( "");
		PBString ls_given_name = new PBString( "");
		PBString ls_surname = new PBString( "");
		PBString ls_comm_type = new PBString( "");
		PBString ls_comm_det = new PBString( "");
		PBString ls_org_name = new PBString( "");
		PBString ls_work_phone = new PBString( "");
		PBString ls_mobile = new PBString( "");
		PBString ls_fax = new PBString( "");
		PBString ls_w_phone = new PBString( "");
		PBString ls_sql = PBString.DefaultValue;
		PBString ls_where = PBString.DefaultValue;
		PBString ls_sql_select = PBString.DefaultValue;
		PBString ls_initials = PBString.DefaultValue;
		c__name_search lstr_pvalues = (c__name_search)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__name_search));
		lstr_pvalues = (c__name_search)PBSystemFunctions.PBClone(a_params);
		
		// The person fields are fixed as empty here, so only company name, email and telephone can
		// start a search.
		ls_surname = new PBString( "");
		ls_given_name = new PBString( "");
		ls_initials = new PBString( "");
		ls_mobile = new PBString( "");
		ls_w_phone = new PBString( "");
		
		if (((bool)(PBSystemFunctions.IsNull(lstr_pvalues.company_name)) || (bool)(lstr_pvalues.company_name == new PBString( "")))) 
		{
			ls_org_name = new PBString( "");
		}
		else
		{
			ls_org_name = PBSystemFunctions.WordCap(lstr_pvalues.company_name);
			ls_org_name = this.of_fix_quotes(ls_org_name);
		} 
		
		if (((bool)(PBSystemFunctions.IsNull(lstr_pvalues.email_address)) || (bool)(lstr_pvalues.email_address == new PBString( "")))) 
		{
			ls_email = new PBString( "");
		}
		else
		{
			ls_email = lstr_pvalues.email_address;
			ls_email = this.of_fix_quotes(ls_email);
		} 
		
		if (((bool)(PBSystemFunctions.IsNull(lstr_pvalues.telephone)) || (bool)(lstr_pvalues.telephone == new PBString( "")))) 
		{
			ls_telephone = new PBString( "");
		}
		else
		{
			ls_telephone = lstr_pvalues.telephone;
			ls_telephone = this.of_fix_quotes(ls_telephone);
		} 
		
		// Outer joins keep identities that lack communication, company or person records, so
		// columns 2 to 8 may be null, and an identity with N communication records yields N rows.
		// Columns are later read by number: 1 identity key, 2 given name, 3 surname, 4 title, 5
		// comm type, 6 comm detail, 7 company name, 8 initials.
		ls_sql = new PBString( "SELECT q.tpkcnaidty, p.GIVENNAME, p.SURNAME, t.TITLE, ") + new PBString( "a.CommType, b.DESCR, c.COMPNAME, p.INITIALS ") + new PBString( " FROM CNAIDTY q left outer join cnaccom b on q.tpkcnaidty=b.tfkcnaidty ") + new PBString( "left outer join CNACPNY c on q.tpkcnaidty = c.TFKCNAIDTY ") + new PBString( "left outer join CNACOMT a on a.TPKCNACOMT=b.TFKCNACOMT ") + new PBString( "left outer join cnapers p   ON p.tfkcnaidty  =q.tpkcnaidty ") + new PBString( "left outer join CNATITL T   ON T.TPKCNATITL  =P.TFKCNATITL WHERE ");
		ls_where = new PBString( "");
		ls_sql_select = new PBString( "");
		
		if ((bool)(ls_org_name != new PBString( ""))) 
		{
			// Upper is applied to both sides, making the prefix match case-insensitive: "acme"
			// becomes "ACME%", which matches "Acme Pty".
			ls_where = ls_where + new PBString( "Upper(c.COMPNAME) like ") + new PBString( "'") + PBSystemFunctions.Upper(ls_org_name) + new PBString( "%' AND ");
		} 
		
		
		if ((bool)(ls_email != new PBString( ""))) 
		{
			// The email is a contains match (% on both sides) against the space-stripped detail of
			// any communication record, not only records of the e-mail type.
			ls_where = ls_where + new PBString( "(replace(b.DESCR,' ','') like ") + new PBString( "'%") + ls_email + new PBString( "%') AND ");
		} 
		
		
		if ((bool)(ls_telephone != new PBString( ""))) 
		{
			// This clause has no trailing " AND ". When it is the last condition, the trim step
			// below finds no " AND " and keeps the clause whole.
			ls_where = ls_where + new PBString( "(replace(b.DESCR,' ','') like ") + new PBString( "'") + ls_telephone + new PBString( "%' )");
		} 
		
		
		
		
		
		
		
		// Returns without querying when company name, email and telephone are all empty, since the
		// other checked values are always empty here.
		if ((bool)(ls_surname == new PBString( "") & ls_given_name == new PBString( "") & ls_initials == new PBString( "") & ls_org_name == new PBString( "") & ls_telephone == new PBString( "") & ls_mobile == new PBString( "") & ls_w_phone == new PBString( "") & ls_email == new PBString( "")))
		{
			return;
		} 
		
		
		// Uses the same trailing " AND " trim as the name search above.
		if ((bool)(PBSystemFunctions.Mid(ls_where, PBSystemFunctions.Len(ls_where) - new PBInt( 4), new PBInt( 5)) == new PBString( " AND ")))
		{
			ls_where =  PBSystemFunctions.Mid(ls_where, new PBInt( 1), PBSystemFunctions.Len(ls_where) - new PBInt( 5));
		}
		else
		{
			ls_where = ls_where;
		} 
		
		// Rows for one identity end up next to each other under its company name. Within an
		// identity, communication records arrive with the highest TPKCNACCOM first, so that record
		// supplies the first-seen value of each type.
		ls_sql_select = ls_sql + ls_where + new PBString( "ORDER BY c.COMPNAME asc,  Q.TPKCNAIDTY asc, B.TPKCNACCOM  desc");
		this.dw_list.DataObject = PBSystemFunctions.Lower(new PBString( "d_rs_chk_dname_list"));
		this.dw_list.SetTransObject(this.proptransobj);
		ll_row_count = dw_list.SetSQLSelect(ls_sql_select);
		dw_list.Retrieve();
		
		if ((bool)(dw_list.RowCount() > new PBInt( 0))) 
		{
			for(l_row = new PBInt( 1);(bool) (l_row <= dw_list.RowCount());l_row = l_row + 1)
			{
				// A new output row is opened only when the identity key differs from the previous
				// row's key. ll_prev_org_no starts at 0, so the first result row opens one unless
				// its key is 0.
				ll_org_no = (PBLong)dw_list.GetItemNumber(l_row, 1);
				
				if ((bool)(ll_org_no != ll_prev_org_no))
				{
					ll_row_new = dw_comp_list.InsertRow(new PBInt( 0));
					dw_comp_list.SetItem(ll_row_new, "company_name", PBSystemFunctions.Trim(dw_list.GetItemString(l_row, 7)));
					dw_comp_list.SetItem(ll_row_new, "surname", PBSystemFunctions.Trim(dw_list.GetItemString(l_row, 3)));
					dw_comp_list.SetItem(ll_row_new, "given_names", PBSystemFunctions.Trim(dw_list.GetItemString(l_row, 2)));
					dw_comp_list.SetItem(ll_row_new, "title", PBSystemFunctions.Trim(dw_list.GetItemString(l_row, 4)));
					dw_comp_list.SetItem(ll_row_new, "initials", PBSystemFunctions.Mid(PBSystemFunctions.Trim(dw_list.GetItemString(l_row, 8)), new PBInt( 1), new PBInt( 1)));
					// Resets the per-identity trackers so the new output row takes the first value
					// of each communication type.
					ls_telephone = new PBString( "");
					ls_mobile = new PBString( "");
					ls_fax = new PBString( "");
					ls_work_phone = new PBString( "");
					ls_email = new PBString( "");
				} 
				
				
				
				
				
				// The communication type is null or empty when the join found no communication
				// record, and such rows add no contact details.
				ls_comm_type = dw_list.GetItemString(l_row, 5);
				
				if ((bool)(!(PBSystemFunctions.IsNull(ls_comm_type) | ls_comm_type == new PBString( ""))))
				{
					ls_comm_det = dw_list.GetItemString(l_row, 6);
					
					// The type is matched by substring in the order Home, Business, Fax, Mobile,
					// E-mail, and the first word found decides. For example, "Business Fax" goes
					// to work_phone; types containing none of these words are ignored.
					if ((bool)(PBSystemFunctions.Pos(ls_comm_type,new PBString( "Home")) != new PBInt( 0)))
					{
						// Only the first detail of each type per identity is kept. With two Home
						// records keyed 12 and 9, key 12 arrives first and is the one kept.
						if ((bool)(ls_telephone == new PBString( "")))
						{
							ls_telephone = PBSystemFunctions.Trim(ls_comm_det);
							dw_comp_list.SetItem(ll_row_new, "telephone", ls_telephone);
						} 
						
					}
					else if ((bool)(PBSystemFunctions.Pos(ls_comm_type,new PBString( "Business")) != new PBInt( 0)))
					{
						if ((bool)(ls_work_phone == new PBString( "")))
						{
							ls_work_phone = PBSystemFunctions.Trim(ls_comm_det);
							dw_comp_list.SetItem(ll_row_new, "work_phone", ls_work_phone);
						} 
						
					}
					else if ((bool)(PBSystemFunctions.Pos(ls_comm_type,new PBString( "Fax")) != new PBInt( 0)))
					{
						if ((bool)(ls_fax == new PBString( "")))
						{
							ls_fax = PBSystemFunctions.Trim(ls_comm_det);
							dw_comp_list.SetItem(ll_row_new, "fax_no", ls_fax);
						} 
						
					}
					else if ((bool)(PBSystemFunctions.Pos(ls_comm_type,new PBString( "Mobile")) != new PBInt( 0)))
					{
						if ((bool)(ls_mobile == new PBString( "")))
						{
							ls_mobile = PBSystemFunctions.Trim(ls_comm_det);
							dw_comp_list.SetItem(ll_row_new, "mobile_phone", ls_mobile);
						} 
						
					}
					else if ((bool)(PBSystemFunctions.Pos(ls_comm_type,new PBString( "E-mail")) != new PBInt( 0)))
					{
						if ((bool)(ls_email == new PBString( "")))
						{
							ls_email = PBSystemFunctions.Trim(ls_comm_det);
							dw_comp_list.SetItem(ll_row_new, "email", ls_email);
						} 
						
					} 
					
					
				} 
				
				// These columns are set on every row of an identity's group. The key in column 1
				// equals ll_org_no, so later rows rewrite the same values; the origin here is
				// always "Pathway".
				dw_comp_list.SetItem(ll_row_new, "name_origin", "Pathway");
				dw_comp_list.SetItem(ll_row_new, "name_origin_code", this.istr_prop_type);
				ll_ctr = (PBLong)dw_list.GetItemNumber(l_row, 1);
				dw_comp_list.SetItem(ll_row_new, "name_ctr", ll_ctr);
				dw_comp_list.SetItem(ll_row_new, "name_id", new PBString( "0"));
				dw_comp_list.SetItem(ll_row_new, "order_no", new PBInt( 2));
				// Stores the key for the grouping test on the next row.
				ll_prev_org_no = ll_org_no;
			}
		} 
		
		
	}
}
