/*
 * Searches the Pathway name tables for identities matching the supplied name and contact criteria,
 * and appends one summary row per matching identity to dw_comp_list. The event first turns each
 * criterion into either an empty string or a cleaned value. It then turns the non-empty values
 * into LIKE conditions and runs the combined SELECT through dw_list. Finally it walks the
 * retrieved rows, which hold one row per identity and contact entry, and folds each identity's
 * rows into one list row that holds at most one value per contact type. of_escape_quotes doubles
 * the quotes in most of the values placed into the SQL text.
 */
using System;
using Sybase.PowerBuilder;

public partial class c__nvo_name_search : PBNonVisualObject
{

	/// <summary>
	/// Expects a populated criteria structure and works on a clone of it. Nothing is returned; the
	/// only output is the rows appended to dw_comp_list.
	/// </summary>
	[PBFunction("of_ret_pathway_talvovex", PBModifier.Undefined, PBFunctionType.Event)]
	public virtual void of_ret_pathway_talvovex(c__name_search a_params)
	{
		PBLong li_row = PBLong.DefaultValue;
		PBLong li_ctr = PBLong.DefaultValue;
		PBLong li_ctr_curr = PBLong.DefaultValue;
		// Starts at the default value, so the first retrieved row opens a new group unless its key
		// equals that default.
		PBLong li_ctr_prev = PBLong.DefaultValue;
		PBString ls_surname = PBString.DefaultValue;
		PBString ls_given_names = PBString.DefaultValue;
		PBString ls_initials = PBString.DefaultValue;
		PBString ls_pref_title = PBString.DefaultValue;
		PBString ls_telephone = PBString.DefaultValue;
		PBString ls_internet = PBString.DefaultValue;
		PBString ls_mobile_no = PBString.DefaultValue;
		PBString ls_work_phone = PBString.DefaultValue;
		PBString ls_sql1 = PBString.DefaultValue;
		PBString ls_sql2 = PBString.DefaultValue;
		PBString ls_sql3 = PBString.DefaultValue;
		PBString ls_ctype_descr = PBString.DefaultValue;
		PBString ls_street_no = PBString.DefaultValue;
		PBString ls_company_name = PBString.DefaultValue;
		PBString ls_email = PBString.DefaultValue;
		PBString ls_fax = PBString.DefaultValue;
		c__name_search lstr_params = (c__name_search) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__name_search));
		lstr_params = (c__name_search) PBSystemFunctions.PBClone(a_params);
		// Null and empty criteria are both turned into "", so every later test only needs to
		// compare with "". The SQL upper-cases the name values again, so WordCap does not change
		// which rows match.
		if ((bool) (PBSystemFunctions.IsNull(lstr_params.surname) | lstr_params.surname == new PBString("")))
		{
			ls_surname = new PBString("");
		}
		else
		{
			ls_surname = PBSystemFunctions.WordCap(lstr_params.surname);
			ls_surname = this.of_fix_quotes(ls_surname);
		}
		if ((bool) (PBSystemFunctions.IsNull(lstr_params.given_names) | lstr_params.given_names == new PBString("")))
		{
			ls_given_names = new PBString("");
		}
		else
		{
			ls_given_names = PBSystemFunctions.WordCap(lstr_params.given_names);
		}
		if ((bool) (PBSystemFunctions.IsNull(lstr_params.initials) | lstr_params.initials == new PBString("")))
		{
			ls_initials = new PBString("");
		}
		else
		{
			ls_initials = PBSystemFunctions.WordCap(lstr_params.initials);
		}
		if ((bool) (PBSystemFunctions.IsNull(lstr_params.pref_title) | lstr_params.pref_title == new PBString("")))
		{
			ls_pref_title = new PBString("");
		}
		else
		{
			ls_pref_title = PBSystemFunctions.WordCap(lstr_params.pref_title);
		}
		// Street number is always empty here, so it only takes part in the all-empty test below.
		ls_street_no = new PBString("");
		if ((bool) (PBSystemFunctions.IsNull(lstr_params.company_name) | lstr_params.company_name == new PBString("")))
		{
			ls_company_name = new PBString("");
		}
		else
		{
			ls_company_name = PBSystemFunctions.WordCap(lstr_params.company_name);
			ls_company_name = this.of_fix_quotes(ls_company_name);
		}
		if ((bool) (PBSystemFunctions.IsNull(lstr_params.email_address) | lstr_params.email_address == new PBString("")))
		{
			ls_email = new PBString("");
		}
		else
		{
			ls_email = lstr_params.email_address;
		}
		if ((bool) (PBSystemFunctions.IsNull(lstr_params.telephone) | lstr_params.telephone == new PBString("")))
		{
			ls_telephone = new PBString("");
		}
		else
		{
			ls_telephone = lstr_params.telephone;
		}
		if ((bool) (PBSystemFunctions.IsNull(lstr_params.mobile_no) | lstr_params.mobile_no == new PBString("")))
		{
			ls_mobile_no = new PBString("");
		}
		else
		{
			ls_mobile_no = lstr_params.mobile_no;
		}
		if ((bool) (PBSystemFunctions.IsNull(lstr_params.work_phone) | lstr_params.work_phone == new PBString("")))
		{
			ls_work_phone = new PBString("");
		}
		else
		{
			ls_work_phone = lstr_params.work_phone;
		}
		// The loop reads the result by position, so the column order matters: 1 identity key, 2
		// given name, 3 surname, 4 title, 5 contact type, 6 contact value, 7 company name, 8
		// initials. The left joins keep identities that lack person, company or contact rows, and
		// those columns come back null.
		ls_sql3 = new PBString("SELECT q.tpkcnaidty, p.GIVENNAME, p.SURNAME, t.TITLE, ") + new PBString("a.CommType, b.DESCR, c.COMPNAME, p.INITIALS ") + new PBString(" FROM CNAIDTY q left outer join cnapcom b on q.tpkcnaidty=b.tfkcnaidty ") + new PBString("left outer join CNACPNY c on q.tpkcnaidty = c.TFKCNAIDTY ") + new PBString("left outer join CNACOMT a on a.TPKCNACOMT=b.TFKCNACOMT ") + new PBString("left outer join cnapers p   ON p.tfkcnaidty  =q.tpkcnaidty ") + new PBString("left outer join CNATITL T   ON T.TPKCNATITL  =P.TFKCNATITL WHERE ");
		ls_sql2 = new PBString("");
		ls_sql1 = new PBString("");
		// Each condition ends in " AND " so the conditions can be chained, and the last one is
		// trimmed later. Name criteria become prefix matches, e.g. given name "Jo" gives
		// Upper(p.GIVENNAME) like 'JO%'.
		if ((bool) (ls_surname != new PBString("")))
		{
			ls_sql2 = ls_sql2 + new PBString("Upper(p.SURNAME) like ") + new PBString("'") + PBSystemFunctions.Upper(ls_surname) + new PBString("%' AND ");
		}
		if ((bool) (ls_given_names != new PBString("")))
		{
			ls_sql2 = ls_sql2 + new PBString("Upper(p.GIVENNAME) like ") + new PBString("'") + PBSystemFunctions.Upper(this.of_escape_quotes(ls_given_names)) + new PBString("%' AND ");
		}
		if ((bool) (ls_initials != new PBString("")))
		{
			ls_sql2 = ls_sql2 + new PBString("Upper(p.INITIALS) like ") + new PBString("'") + PBSystemFunctions.Upper(this.of_escape_quotes(ls_initials)) + new PBString("%' AND ");
		}
		if ((bool) (ls_pref_title != new PBString("")))
		{
			ls_sql2 = ls_sql2 + new PBString("Upper(t.TITLE) like ") + new PBString("'") + PBSystemFunctions.Upper(this.of_escape_quotes(ls_pref_title)) + new PBString("%' AND ");
		}
		// Contact criteria are compared against DESCR with its spaces removed. E-mail uses a
		// contains match ('%x%'), while the phone numbers use prefix matches. All of these test
		// the same joined contact row, so two contact criteria must both match one entry, and
		// contact rows that don't match are filtered out of the result.
		if ((bool) (ls_email != new PBString("")))
		{
			ls_sql2 = ls_sql2 + new PBString("(replace(b.DESCR,' ','') like ") + new PBString("'%") + this.of_escape_quotes(ls_email) + new PBString("%') AND ");
		}
		if ((bool) (ls_telephone != new PBString("")))
		{
			ls_sql2 = ls_sql2 + new PBString("(replace(b.DESCR,' ','') like ") + new PBString("'") + this.of_escape_quotes(ls_telephone) + new PBString("%' ) AND ");
		}
		if ((bool) (ls_mobile_no != new PBString("")))
		{
			ls_sql2 = ls_sql2 + new PBString("(replace(b.DESCR,' ','') like ") + new PBString("'") + this.of_escape_quotes(ls_mobile_no) + new PBString("%' ) AND ");
		}
		if ((bool) (ls_work_phone != new PBString("")))
		{
			ls_sql2 = ls_sql2 + new PBString("(replace(b.DESCR,' ','') like ") + new PBString("'") + this.of_escape_quotes(ls_work_phone) + new PBString("%' ) AND ");
		}
		// With no person or contact criterion, the method returns before building or running any
		// query, so an unrestricted WHERE is never executed.
		if ((bool) (ls_surname == new PBString("") & ls_given_names == new PBString("") & ls_initials == new PBString("") & ls_pref_title == new PBString("") & ls_street_no == new PBString("") & ls_telephone == new PBString("") & ls_mobile_no == new PBString("") & ls_work_phone == new PBString("") & ls_email == new PBString("")))
		{
			if ((bool) (ls_company_name != new PBString("")))
			{
				return;
			}
			ls_sql1 = new PBString("");
			return;
		}
		// Mid from Len-4 for 5 characters reads the last five characters. For a 40-character
		// clause that is characters 36–40, and Mid(ls_sql2, 1, 35) keeps everything before the
		// trailing " AND ".
		if ((bool) (PBSystemFunctions.Mid(ls_sql2, PBSystemFunctions.Len(ls_sql2) - 4, 5) == new PBString(" AND ")))
		{
			ls_sql1 = PBSystemFunctions.Mid(ls_sql2, 1, PBSystemFunctions.Len(ls_sql2) - 5);
		}
		else
		{
			ls_sql1 = ls_sql2;
		}
		// Sorting by surname, then given name, then identity key keeps all rows of one identity
		// next to each other, which the grouping loop depends on. TPKCNAPCOM desc puts
		// higher-keyed contact entries first, so they fill the contact slots first.
		PBString ls_sql = ls_sql3 + ls_sql1 + new PBString("ORDER BY  p.surname asc,  p.givenname asc,  Q.TPKCNAIDTY asc, B.TPKCNAPCOM  desc");
		// The DataObject is set first, then the transaction is bound, then the SELECT is replaced,
		// and only then are the rows retrieved.
		this.dw_list.DataObject = PBSystemFunctions.Lower(new PBString("d_rs_chk_dname_list"));
		this.dw_list.SetTransObject(this.proptransobj);
		this.dw_list.SetSQLSelect(ls_sql);
		this.dw_list.Retrieve();
		if ((bool) (this.dw_list.RowCount() > 0))
		{
			li_row = 1;
			while ((bool) (li_row <= this.dw_list.RowCount()))
			{
				li_ctr_curr = (PBLong) this.dw_list.GetItemNumber(li_row, 1);
				// A new dw_comp_list row is appended whenever the identity key changes. The
				// contact holders are cleared so that the new identity's own entries fill them.
				if ((bool) (li_ctr_curr != li_ctr_prev))
				{
					li_ctr = this.dw_comp_list.InsertRow(0);
					this.dw_comp_list.SetItem(li_ctr, new PBString("company_name"), PBSystemFunctions.Trim(this.dw_list.GetItemString(li_row, 7)));
					this.dw_comp_list.SetItem(li_ctr, new PBString("surname"), PBSystemFunctions.Trim(this.dw_list.GetItemString(li_row, 3)));
					this.dw_comp_list.SetItem(li_ctr, new PBString("given_names"), PBSystemFunctions.Trim(this.dw_list.GetItemString(li_row, 2)));
					this.dw_comp_list.SetItem(li_ctr, new PBString("title"), PBSystemFunctions.Trim(this.dw_list.GetItemString(li_row, 4)));
					this.dw_comp_list.SetItem(li_ctr, new PBString("initials"), PBSystemFunctions.Trim(this.dw_list.GetItemString(li_row, 8)));
					ls_telephone = new PBString("");
					ls_fax = new PBString("");
					ls_mobile_no = new PBString("");
					ls_work_phone = new PBString("");
					ls_email = new PBString("");
				}
				// Column 5 holds the contact type and column 6 holds its value. Rows with no
				// contact type add no contact data, but they still refresh the origin fields
				// below.
				ls_ctype_descr = this.dw_list.GetItemString(li_row, 5);
				if ((bool) (!(PBSystemFunctions.IsNull(ls_ctype_descr) | ls_ctype_descr == new PBString(""))))
				{
					ls_internet = this.dw_list.GetItemString(li_row, 6);
					// The type is matched by substring in the order Home, Business, Fax, Mobile,
					// E-mail, and the first match wins. So a type such as "Business Fax" would be
					// stored as work_phone. Each slot keeps the first non-blank value it receives
					// within the identity.
					if ((bool) (PBSystemFunctions.Pos(ls_ctype_descr, new PBString("Home")) != 0))
					{
						if ((bool) (ls_telephone == new PBString("")))
						{
							ls_telephone = PBSystemFunctions.Trim(ls_internet);
							this.dw_comp_list.SetItem(li_ctr, new PBString("telephone"), ls_telephone);
						}
					}
					else if ((bool) (PBSystemFunctions.Pos(ls_ctype_descr, new PBString("Business")) != 0))
					{
						if ((bool) (ls_work_phone == new PBString("")))
						{
							ls_work_phone = PBSystemFunctions.Trim(ls_internet);
							this.dw_comp_list.SetItem(li_ctr, new PBString("work_phone"), ls_work_phone);
						}
					}
					else if ((bool) (PBSystemFunctions.Pos(ls_ctype_descr, new PBString("Fax")) != 0))
					{
						if ((bool) (ls_fax == new PBString("")))
						{
							ls_fax = PBSystemFunctions.Trim(ls_internet);
							this.dw_comp_list.SetItem(li_ctr, new PBString("fax_no"), ls_fax);
						}
					}
					else if ((bool) (PBSystemFunctions.Pos(ls_ctype_descr, new PBString("Mobile")) != 0))
					{
						if ((bool) (ls_mobile_no == new PBString("")))
						{
							ls_mobile_no = PBSystemFunctions.Trim(ls_internet);
							this.dw_comp_list.SetItem(li_ctr, new PBString("mobile_phone"), ls_mobile_no);
						}
					}
					else if ((bool) (PBSystemFunctions.Pos(ls_ctype_descr, new PBString("E-mail")) != 0))
					{
						if ((bool) (ls_email == new PBString("")))
						{
							ls_email = PBSystemFunctions.Trim(ls_internet);
							this.dw_comp_list.SetItem(li_ctr, new PBString("email"), ls_email);
						}
					}
				}
				// These fields are rewritten on every row of the group with the same values.
				// Pathway rows always get name_id "0" and order_no 2. name_ctr carries the
				// identity key.
				this.dw_comp_list.SetItem(li_ctr, new PBString("name_origin"), new PBString("Pathway"));
				this.dw_comp_list.SetItem(li_ctr, new PBString("name_origin_code"), this.istr_prop_type);
				li_ctr_curr = (PBLong) this.dw_list.GetItemNumber(li_row, 1);
				this.dw_comp_list.SetItem(li_ctr, new PBString("name_ctr"), li_ctr_curr);
				this.dw_comp_list.SetItem(li_ctr, new PBString("name_id"), new PBString("0"));
				this.dw_comp_list.SetItem(li_ctr, new PBString("order_no"), 2);
				li_ctr_prev = li_ctr_curr;
				li_row++;
			}
		}
	}

	/// <summary>
	/// Doubles each single quote so the value can sit inside a SQL string literal, e.g. O'Neil
	/// becomes O''Neil. A null value is returned unchanged.
	/// </summary>
	private PBString of_escape_quotes(PBString as_value)
	{
		if ((bool) PBSystemFunctions.IsNull(as_value))
		{
			return as_value;
		}
		return new PBString(as_value.ToString().Replace("'", "''"));
	}
}
