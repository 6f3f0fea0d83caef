/*
 * Builds a client search from the name, title, company and phone fields of a c__name_search and
 * runs it through dw_list. It then appends each row found to dw_comp_list in that list's column
 * layout. Each non-empty input adds one LIKE prefix condition, and the conditions are joined by
 * AND. Null or empty inputs add nothing, and when every input is empty the method returns without
 * querying.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;

public partial class c__nvo_name_search : PBNonVisualObject
{
	// ----------------------------------
	// -------- Functions ---------------
	// ----------------------------------
	[PBFunction("of_ret_lynx", PBModifier.Public, PBFunctionType.GlobalFunction)]
	public virtual void of_ret_lynx( c__name_search a_params )
	{
		PBLong ll_row = PBLong.DefaultValue;
		PBLong ll_new = PBLong.DefaultValue;
		PBLong ll_ctr = PBLong.DefaultValue;
		PBString ls_tel = PBString.DefaultValue;
		PBString ls_type = PBString.DefaultValue;
		PBString ls_sql_base = PBString.DefaultValue;
		PBString ls_sql_where = PBString.DefaultValue;
		PBString ls_login = PBString.DefaultValue;
		PBString ls_comp = PBString.DefaultValue;
		PBString ls_ph_chk = PBString.DefaultValue;
		PBString ls_mob_chk = PBString.DefaultValue;
		PBString ls_work_chk = PBString.DefaultValue;
		PBString ls_sql_select = PBString.DefaultValue;
		PBString ls_sql = PBString.DefaultValue;
		PBString ls_init = PBString.DefaultValue;
		PBString ls_prefix = PBString.DefaultValue;
		PBString ls_temp = PBString.DefaultValue;
		PBString ls_temp2 = PBString.DefaultValue;
		c__name_search lstr_params;

		lstr_params = (c__name_search)PBSystemFunctions.PBClone( a_params );
		// Each optional input follows the same pattern: null or "" becomes "". Any other value is
		// passed through of_fix_quotes before it is placed between single quotes in the SQL.
		// Name-like fields also go through WordCap first, so "smith jones" becomes "Smith Jones".
		// The phone fields further down keep their text as given.
		if ( (Boolean)( PBSystemFunctions.IsNull( lstr_params.surname ) | lstr_params.surname == new PBString("") ) )
		{
			ls_type = new PBString("");
		}
		else
		{
			ls_type = PBSystemFunctions.WordCap( lstr_params.surname );
			ls_type = of_fix_quotes( ls_type );
		}

		if ( (Boolean)( PBSystemFunctions.IsNull( lstr_params.given_names ) | lstr_params.given_names == new PBString("") ) )
		{
			ls_comp = new PBString("");
		}
		else
		{
			ls_comp = PBSystemFunctions.WordCap( lstr_params.given_names );
			ls_comp = of_fix_quotes( ls_comp );
		}

		if ( (Boolean)( PBSystemFunctions.IsNull( lstr_params.initials ) | lstr_params.initials == new PBString("") ) )
		{
			ls_init = new PBString("");
		}
		else
		{
			ls_init = PBSystemFunctions.WordCap( lstr_params.initials );
			ls_init = of_fix_quotes( ls_init );
		}

		if ( (Boolean)( PBSystemFunctions.IsNull( lstr_params.pref_title ) | lstr_params.pref_title == new PBString("") ) )
		{
			ls_prefix = new PBString("");
		}
		else
		{
			ls_prefix = PBSystemFunctions.WordCap( lstr_params.pref_title );
			ls_prefix = of_fix_quotes( ls_prefix );
		}

		// ls_login is never set to anything else, so its test in the all-empty check below always
		// holds.
		ls_login = new PBString("");
		if ( (Boolean)( PBSystemFunctions.IsNull( lstr_params.company_name ) | lstr_params.company_name == new PBString("") ) )
		{
			ls_ph_chk = new PBString("");
		}
		else
		{
			ls_ph_chk = PBSystemFunctions.WordCap( lstr_params.company_name );
			ls_ph_chk = of_fix_quotes( ls_ph_chk );
		}

		if ( (Boolean)( PBSystemFunctions.IsNull( lstr_params.telephone ) | lstr_params.telephone == new PBString("") ) )
		{
			ls_tel = new PBString("");
		}
		else
		{
			ls_tel = lstr_params.telephone;
			ls_tel = of_fix_quotes( ls_tel );
		}

		if ( (Boolean)( PBSystemFunctions.IsNull( lstr_params.mobile_no ) | lstr_params.mobile_no == new PBString("") ) )
		{
			ls_mob_chk = new PBString("");
		}
		else
		{
			ls_mob_chk = lstr_params.mobile_no;
			ls_mob_chk = of_fix_quotes( ls_mob_chk );
		}

		if ( (Boolean)( PBSystemFunctions.IsNull( lstr_params.work_phone ) | lstr_params.work_phone == new PBString("") ) )
		{
			ls_work_chk = new PBString("");
		}
		else
		{
			ls_work_chk = lstr_params.work_phone;
			ls_work_chk = of_fix_quotes( ls_work_chk );
		}

		// The base text ends with "AND " so conditions can be appended straight after it. The join
		// on types supplies tname, which fills the title column later.
		ls_sql_base = new PBString("SELECT clients.client,clients.surname,clients.name1,clients.name2,") 
						+ new PBString("types.tname,clients.phoneah,") 
						+ new PBString(" clients.phonebh,clients.phonemobile,clients.fax, ") 
						+ new PBString("clients.companyname,clients.email") 
						+ new PBString(" FROM clients, types WHERE clients.title = types.type AND ");

		ls_sql_where = new PBString("");
		ls_sql = new PBString("");

		// Every condition ends with " AND ", and the trailing % makes it a prefix match. For
		// example, surname "Smith" adds clients.surname like 'Smith%' AND .
		if ( (Boolean)( ls_type != new PBString("") ) )
        {
			ls_sql_where = ls_sql_where + new PBString("clients.surname like ") + new PBString("'") + ls_type + new PBString("%' AND ");
        }

		if ( (Boolean)( ls_comp != new PBString("") ) )
        {
			// Given names and initials are each tested against both name1 and name2. When both
			// inputs are filled, two separate grouped OR conditions are added.
			ls_sql_where = ls_sql_where + new PBString("(clients.name1 like ") + new PBString("'") + ls_comp + new PBString("%'  or clients.name2 like '") + ls_comp + new PBString("%') AND ");
        }

		if ( (Boolean)( ls_init != new PBString("") ) )
        {
			ls_sql_where = ls_sql_where + new PBString("(clients.name1 like ") + new PBString("'") + ls_init + new PBString("%' or clients.name2 like '") + ls_init + new PBString("%') AND ");
        }

		if ( (Boolean)( ls_prefix != new PBString("") ) )
        {
			// The title prefix is compared with types.type, not with the tname text that is
			// selected.
			ls_sql_where = ls_sql_where + new PBString("types.type like ") + new PBString("'") + ls_prefix + new PBString("%' AND ");
        }

		if ( (Boolean)( ls_ph_chk != new PBString("") ) )
        {
			ls_sql_where = ls_sql_where + new PBString("clients.companyname like ") + new PBString("'") + ls_ph_chk + new PBString("%' AND ");
        }

		if ( (Boolean)( ls_tel != new PBString("") ) )
        {
			// Spaces are stripped from the stored numbers before comparison, so a stored "0412 345
			// 678" matches input "0412". Each of the three phone inputs is checked against all
			// four number columns, so the column a number was saved in does not affect the match.
			ls_sql_where = ls_sql_where + new PBString("(replace(clients.phoneah,' ','') like ") + new PBString("'") + ls_tel + new PBString("%' OR ")
											+ new PBString("replace(clients.phonebh,' ','')  like ") + new PBString("'") + ls_tel + new PBString("%' OR ")
											+ new PBString("replace(clients.phonemobile,' ','')  like ") + new PBString("'") + ls_tel + new PBString("%' OR ")
											+ new PBString("replace(clients.fax,' ','') like ") + new PBString("'") + ls_tel + new PBString("%') AND ");
        }
		
		if ( (Boolean)( ls_mob_chk != new PBString("") ) )
        {
			ls_sql_where = ls_sql_where + new PBString("(replace(clients.phoneah,' ','') like ") + new PBString("'") + ls_mob_chk + new PBString("%' OR ")
											+ new PBString("replace(clients.phonebh,' ','')  like ") + new PBString("'") + ls_mob_chk + new PBString("%' OR ")
											+ new PBString("replace(clients.phonemobile,' ','')  like ") + new PBString("'") + ls_mob_chk + new PBString("%' OR ")
											+ new PBString("replace(clients.fax,' ','') like ") + new PBString("'") + ls_mob_chk + new PBString("%') AND ");
        }

		if ( (Boolean)( ls_work_chk != new PBString("") ) )
        {
			ls_sql_where = ls_sql_where + new PBString("(replace(clients.phoneah,' ','') like ") + new PBString("'") + ls_work_chk + new PBString("%' OR ")
											+ new PBString("replace(clients.phonebh,' ','')  like ") + new PBString("'") + ls_work_chk + new PBString("%' OR ")
											+ new PBString("replace(clients.phonemobile,' ','')  like ") + new PBString("'") + ls_work_chk + new PBString("%' OR ")
											+ new PBString("replace(clients.fax,' ','') like ") + new PBString("'") + ls_work_chk + new PBString("%') AND ");
        }

		// Returning here leaves dw_comp_list untouched. It also means that past this point
		// ls_sql_where holds at least one condition.
		if ( (Boolean)( ls_type == new PBString("") & ls_comp == new PBString("") & ls_init == new PBString("") & ls_prefix == new PBString("")
				& ls_login == new PBString("") & ls_ph_chk == new PBString("") & ls_tel == new PBString("")  & ls_mob_chk == new PBString("")
				& ls_work_chk == new PBString("")) )
        {
			return;
        }

		// Mid is 1-based. For a text of length L, starting at L-4 and taking 5 characters yields
		// the last five. A 30-character condition ending in " AND " is cut to characters 1..25,
		// which drops the connector before ORDER BY is added.
		if ( (Boolean)( PBSystemFunctions.Mid( ls_sql_where, PBSystemFunctions.Len( ls_sql_where ) - 4, 5 ) == new PBString(" AND ") ) )
        {
			ls_sql_select = PBSystemFunctions.Mid(ls_sql_where, 1, PBSystemFunctions.Len(ls_sql_where) - 5 );
        }
		else
        {
			ls_sql_select = ls_sql_where;
        }

		// Sorting on clients.client last gives a fixed order to rows whose three names are equal.
		ls_sql = ls_sql_base + ls_sql_select + new PBString(" ORDER BY clients.surname ASC,clients.name1 ASC,clients.name2 ASC, clients.client ASC");
		// DataObject is set first because it replaces the DataWindow definition. SetTransObject
		// and SetSQLSelect must follow it, and Retrieve then uses both.
		dw_list.DataObject =PBSystemFunctions.Lower( new PBString("d_rs_chk_lname_list"));
		dw_list.SetTransObject( this.proptransobj );
		dw_list.SetSQLSelect( ls_sql );
		dw_list.Retrieve();
		if ( (Boolean)( dw_list.RowCount() > 0 ) )
		{
			// InsertRow(0) appends at the end of dw_comp_list, and its existing rows are not
			// removed here. Repeated calls therefore accumulate results.
			ll_row = new PBLong(1);
			for (;(Boolean)( ll_row <= dw_list.RowCount() );ll_row += 1)
			{
				ll_new = dw_comp_list.InsertRow( 0 );
				dw_comp_list.SetItem( ll_new,  new PBString("surname") , dw_list.GetItemString( ll_row, new PBString("surname" ) ));
				ls_temp = dw_list.GetItemString ( ll_row, new PBString("name1" )) ;
				// Nulls are replaced with "" because concatenating a null in PowerBuilder gives
				// null. For example, name1 "Ann" and a null name2 give "Ann " before Trim and
				// "Ann" after.
				if ( (Boolean)( PBSystemFunctions.IsNull( ls_temp ) ) )
				{
					ls_temp =  new PBString("");
				}

				ls_temp2 = dw_list.GetItemString ( ll_row, new PBString("name2" )) ;
				if ( (Boolean)( PBSystemFunctions.IsNull( ls_temp2 ) ) )
				{
					ls_temp2 =  new PBString("");
				}

				dw_comp_list.SetItem( ll_new,  new PBString("given_names"), PBSystemFunctions.Trim( ls_temp  + new PBString(" ") + ls_temp2 ));
				dw_comp_list.SetItem( ll_new,  new PBString("title")  , dw_list.GetItemString( ll_row, new PBString("tname" ) ));
				// Initials come only from the first character of name1. name2 is not used for
				// them.
				dw_comp_list.SetItem( ll_new,  new PBString("initials")  , PBSystemFunctions.Mid(dw_list.GetItemString( ll_row, new PBString("name1" ) ), 1, 1));
				dw_comp_list.SetItem( ll_new, new PBString("telephone"), dw_list.GetItemString( ll_row, new PBString("phoneah")));
				dw_comp_list.SetItem( ll_new,  new PBString("work_phone"), dw_list.GetItemString( ll_row, new PBString("phonebh")));
				dw_comp_list.SetItem( ll_new,  new PBString("mobile_phone"), dw_list.GetItemString( ll_row, new PBString("phonemobile")));
				dw_comp_list.SetItem( ll_new,  new PBString("fax_no") , dw_list.GetItemString( ll_row, new PBString("fax" )));
				dw_comp_list.SetItem( ll_new,  new PBString("email")  , dw_list.GetItemString( ll_row, new PBString("email")));
				dw_comp_list.SetItem( ll_new,  new PBString("company_name") , dw_list.GetItemString( ll_row, new PBString("companyname" )));
				// The origin columns come from the instance values istr_prop_sys_name and
				// istr_prop_type. The client number goes to name_ctr, while name_id is fixed at
				// "0" and order_no at 2 for every row added here.
				dw_comp_list.SetItem( ll_new, new PBString("name_origin"), istr_prop_sys_name );
				dw_comp_list.SetItem( ll_new, new PBString("name_origin_code"), istr_prop_type );
				ll_ctr = (PBLong)dw_list.GetItemNumber( ll_row, new PBString("client"));
				dw_comp_list.SetItem( ll_new, new PBString("name_ctr"), ll_ctr );
				dw_comp_list.SetItem( ll_new, new PBString("name_id"), new PBString("0"));
				dw_comp_list.SetItem( ll_new, new PBString("order_no"),new PBInt(2));
			}
		}
	}

}
