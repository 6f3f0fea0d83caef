/*
 * Loads two comma-separated exclusion lists from INI settings into istr_ra_desc and istr_pt_desc,
 * and builds a name-search response from names gathered in the dw_comp_list DataWindow.
 * of_stack_excludes does its work only when sr_parameters gives sys_property "P", and it splits
 * each list from right to left. of_retrieve strips spaces from the phone fields of a clone of the
 * request and keeps that clone in ist_chk_name and the istr_o_* fields. It then picks a property
 * lookup by istr_prop_type, adds linked and elrilin names, sorts by order_no and copies each row
 * into the response. The values that istr_db_error, il_prop_connect and istr_prop_type hold when
 * of_retrieve runs decide its path.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_name_search : PBNonVisualObject
{
	[PBFunction("of_stack_excludes", PBModifier.Public, PBFunctionType.Local)]
	public virtual void of_stack_excludes()
	{
		PBLong j = 0;
		PBLong k = 0;
		PBLong li_pos_1 = 0;
		PBString ls_prop_type = "";
		PBString ls_file = "";
		PBString ls_isverbose = "";
		PBString ls_value = "";
		PBString ls_temp_1 = "";
		PBString ls_temp_2 = "";
		PBString ls_temp_3 = "";
		PBString ls_temp_4 = "";
		PBString ls_nso = "";
		PBString ls_cont = "";
		PBLong li_n = 0;
		
		ls_prop_type = "Application";
		ls_isverbose = "N";
		
		IPBValue[] lv_into = new IPBValue[1];
		lv_into[0] = ls_value;
		DBStatement lstmt_select = new DBStatement(new string[] { "select sys_property " + "    from sr_parameters " }, null);
		DBOutputVarInfo[] lvi_output = new DBOutputVarInfo[1];
		lvi_output[0] = new DBOutputVarInfo(false);
		PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(lstmt_select, lvi_output), null, lv_into, 
			new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
		ls_value = (PBString)(object)lv_into[0];
		
		// Any other value returns here, and neither exclusion array is touched.
		if (ls_value != "P") return;
		
		ls_file = "RWBExcRateAnal";
		
		ls_nso = c__f_rs_get_ini_value.f_rs_get_ini_value(ls_prop_type, ls_file, ls_isverbose);
		
		// A null INI value becomes empty, so the loop below ends on its first pass and adds no
		// entries.
		if (PBSystemFunctions.IsNull(ls_nso)) ls_nso = "";
		ls_nso = PBSystemFunctions.Trim(ls_nso);
		
		li_n = 0;
		ls_cont = "Y";
		
		while (ls_cont == "Y")
		{
			k = PBSystemFunctions.Len(ls_nso);
			if (k < 1)
			{
				ls_cont = "N";
				continue;
			}
			
			// The scan runs back from the last character to the nearest comma. For "A, B ,C" the
			// first pass stores "C" and keeps "A, B", the next stores "B" and keeps "A", and the
			// last stores "A", so the array holds the items in reverse order. A trailing or
			// doubled comma stores an empty entry.
			j = k + 1;
			ls_temp_1 = "Y";
			while (ls_temp_1 == "Y")
			{
				j -= 1;
				if (j < 1)
				{
					ls_temp_1 = "N";
				}
				else
				{
					ls_temp_4 = PBSystemFunctions.Mid(ls_nso, j, (PBLong)1);
					if (ls_temp_4 == ",")
					{
						ls_temp_1 = "N";
						ls_temp_3 = PBSystemFunctions.Trim(PBSystemFunctions.Mid(ls_nso, (PBLong)1, j - 1));
					}
				}
			}
			li_pos_1 = j;
			// j reaches 0 only when no comma is left, so the whole remainder is the last item.
			// Clearing ls_temp_3 matters because it still holds the previous pass's text, and
			// without this the loop would not end.
			if (li_pos_1 == 0)
			{
				ls_temp_2 = ls_nso;
				ls_temp_3 = "";
			}
			else
			{
				ls_temp_2 = PBSystemFunctions.Trim(PBSystemFunctions.Mid(ls_nso, li_pos_1 + 1));
			}
			// li_n starts at 0 for each list, so entries fill the array from index 1.
			li_n += 1;
			((PBArray)istr_ra_desc)[((PBUnboundedArray)istr_ra_desc).Extend((int)li_n)] = ls_temp_2;
			ls_nso = PBSystemFunctions.Trim(ls_temp_3);
		}
		
		// ***************************************************************************
		// Setup propclaim stack excludes
		
		ls_file = "RWBExcPropType";
		
		// This second list is parsed the same way, into istr_pt_desc.
		ls_nso = c__f_rs_get_ini_value.f_rs_get_ini_value(ls_prop_type, ls_file, ls_isverbose);
		
		if (PBSystemFunctions.IsNull(ls_nso)) ls_nso = "";
		ls_nso = PBSystemFunctions.Trim(ls_nso);
		
		li_n = 0;
		ls_cont = "Y";
		
		while (ls_cont == "Y")
		{
			k = PBSystemFunctions.Len(ls_nso);
			if (k < 1)
			{
				ls_cont = "N";
				continue;
			}
			
			j = k + 1;
			ls_temp_1 = "Y";
			while (ls_temp_1 == "Y")
			{
				j -= 1;
				if (j < 1)
				{
					ls_temp_1 = "N";
				}
				else
				{
					ls_temp_4 = PBSystemFunctions.Mid(ls_nso, j, (PBLong)1);
					if (ls_temp_4 == ",")
					{
						ls_temp_1 = "N";
						ls_temp_3 = PBSystemFunctions.Trim(PBSystemFunctions.Mid(ls_nso, (PBLong)1, j - 1));
					}
				}
			}
			li_pos_1 = j;
			if (li_pos_1 == 0)
			{
				ls_temp_2 = ls_nso;
				ls_temp_3 = "";
			}
			else
			{
				ls_temp_2 = PBSystemFunctions.Trim(PBSystemFunctions.Mid(ls_nso, li_pos_1 + 1));
			}
			li_n += 1;
			((PBArray)istr_pt_desc)[((PBUnboundedArray)istr_pt_desc).Extend((int)li_n)] = ls_temp_2;
			ls_nso = PBSystemFunctions.Trim(ls_temp_3);
		}
	}
	
	[PBFunction("of_retrieve", PBModifier.Public, PBFunctionType.Local)]
	public virtual c__name_search_result of_retrieve(c__name_search a_name_search)
	{
		PBLong ll_start_row = 0;
		// This one instance is reused for every result row. The clone taken when each row is
		// stored keeps the array elements separate.
		c__name_search ls_temp_name_search = (c__name_search)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__name_search));
		c__name_search lstr_name_search = (c__name_search)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__name_search));
		c__name_search_result lstr_response = (c__name_search_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__name_search_result));
		
		// Determine if a property check is required
		lstr_name_search = (c__name_search)PBSystemFunctions.PBClone(a_name_search);
		
		// Spaces are taken out of the phone numbers: every search compares them with its phone
		// columns stripped of spaces.
		while (PBSystemFunctions.Pos(lstr_name_search.telephone, " ") > 0)
		{
			// Each pass removes the first remaining space, and the loop stops once Pos returns 0.
			// For example, "03 9123 4567" becomes "0391234567".
			lstr_name_search.telephone = PBSystemFunctions.Replace(lstr_name_search.telephone, PBSystemFunctions.Pos(lstr_name_search.telephone, " "), (PBLong)1, "");
		}
		while (PBSystemFunctions.Pos(lstr_name_search.mobile_no, " ") > 0)
		{
			lstr_name_search.mobile_no = PBSystemFunctions.Replace(lstr_name_search.mobile_no, PBSystemFunctions.Pos(lstr_name_search.mobile_no, " "), (PBLong)1, "");
		}
		while (PBSystemFunctions.Pos(lstr_name_search.work_phone, " ") > 0)
		{
			lstr_name_search.work_phone = PBSystemFunctions.Replace(lstr_name_search.work_phone, PBSystemFunctions.Pos(lstr_name_search.work_phone, " "), (PBLong)1, "");
		}
		
		// Keeps a separate instance-level copy that the elrilin searches and later calls read. The
		// istr_o_* fields below hold its original values.
		ist_chk_name = (c__name_search)PBSystemFunctions.PBClone(lstr_name_search);
		
		// When search_property_rating is true, no property system is queried and only the linked
		// and elrilin searches add names.
		PBBoolean lb_prop_searched = lstr_name_search.search_property_rating;
		istr_o_surname = ist_chk_name.surname;
		istr_o_given = ist_chk_name.given_names;
		istr_o_inits = ist_chk_name.initials;
		istr_o_title = ist_chk_name.pref_title;
		istr_o_company = ist_chk_name.company_name;
		istr_o_email = ist_chk_name.email_address;
		istr_o_phone = ist_chk_name.telephone;
		istr_o_mobile = ist_chk_name.mobile_no;
		istr_o_work_phone = ist_chk_name.work_phone;
		
		// Form dynamic datawindow
		dw_comp_list.DataObject = "d_rs_comp_name_list";
		dw_comp_list.SetTransObject(c__traveller.GetCurrentApplication().sqlca);
		
		// A pending database error returns status -1 before any search runs, so the response
		// carries no names.
		if (istr_db_error != "")
		{
			lstr_response.ws_message = istr_db_error;
			lstr_response.ws_status = -1;
			return lstr_response;
		}
		
		// Run the property check only if the ws has not searched
		if (lb_prop_searched == false)
		{
			// A nonzero il_prop_connect skips only the property lookup. The elrilin searches below
			// still run and return names together with the warning message.
			if (il_prop_connect == 0)
			{
				// An unmatched code calls no lookup. "D" runs two lookups, and "V" and "W" share
				// one. "P" is given ist_chk_name while the others get lstr_name_search, but both
				// hold the same values here.
				PBString ls_prop_type = istr_prop_type;
				if (ls_prop_type == "P")
				{
					of_ret_proclaim(ist_chk_name);
				}
				else if (ls_prop_type == "M")
				{
					of_ret_council_manager(lstr_name_search);
				}
				else if (ls_prop_type == "L")
				{
					of_ret_lynx(lstr_name_search);
				}
				else if (ls_prop_type == "B")
				{
					of_ret_pathway(lstr_name_search);
				}
				else if (ls_prop_type == "D")
				{
					of_ret_pathway_talvovex(lstr_name_search);
					of_ret_pathway_talvovex_company(lstr_name_search);
				}
				else if (ls_prop_type == "G")
				{
					of_ret_propgov(lstr_name_search);
				}
				else if (ls_prop_type == "V" || ls_prop_type == "W")
				{
					of_ret_authority(lstr_name_search);
				}
				else if (ls_prop_type == "X")
				{
					of_ret_magiq(lstr_name_search);
				}
			}
			else
			{
				// Only the message is set here, and ws_status is left as it was.
				lstr_response.ws_message = "Property System Names not returned, unable to connect to property database!";
			}
		}
		
		// Get UFI Names from UFI Name Table
		of_ret_linked_elrilin(ist_chk_name);
		
		// Get Elrilin Names
		of_ret_elrilin(ist_chk_name);
		
		// Sort the results in order of preference
		dw_comp_list.SetSort("order_no asc");
		// Sorting before the copy loop makes the response array follow order_no in ascending
		// order.
		dw_comp_list.Sort();
		
		// RowCount is read again on each pass. Row numbers start at 1, so each Extend grows
		// name_search_det by exactly one element.
		for (ll_start_row = 1; ll_start_row <= dw_comp_list.RowCount(); ll_start_row += 1)
		{
		    ls_temp_name_search.surname = dw_comp_list.GetItemString(ll_start_row, "surname");
		    ls_temp_name_search.given_names = dw_comp_list.GetItemString(ll_start_row, "given_names");
		    ls_temp_name_search.pref_title = dw_comp_list.GetItemString(ll_start_row, "title");
		    ls_temp_name_search.initials = dw_comp_list.GetItemString(ll_start_row, "initials");
		    ls_temp_name_search.telephone = dw_comp_list.GetItemString(ll_start_row, "telephone");
		    ls_temp_name_search.work_phone = dw_comp_list.GetItemString(ll_start_row, "work_phone");
		    ls_temp_name_search.mobile_no = dw_comp_list.GetItemString(ll_start_row, "mobile_phone");
		    ls_temp_name_search.fax_no = dw_comp_list.GetItemString(ll_start_row, "fax_no");
		    ls_temp_name_search.email_address = dw_comp_list.GetItemString(ll_start_row, "email");
		    ls_temp_name_search.company_name = dw_comp_list.GetItemString(ll_start_row, "company_name");
		    ls_temp_name_search.name_ctr.AssignFrom((PBDecimal)dw_comp_list.GetItemNumber(ll_start_row, "name_ctr"));
		    ls_temp_name_search.name_id = (PBLong)dw_comp_list.GetItemNumber(ll_start_row, "name_id");
		    ls_temp_name_search.name_origin = dw_comp_list.GetItemString(ll_start_row, "name_origin");
		    ls_temp_name_search.name_origin_code = dw_comp_list.GetItemString(ll_start_row, "name_origin_code");

		    ((PBArray)lstr_response.name_search_det)[lstr_response.name_search_det.Extend((int)ll_start_row)] = (c__name_search)PBSystemFunctions.PBClone(ls_temp_name_search);
		}
		
		// On this path the response holds the sorted names and, at most, the connection warning.
		return lstr_response;
	}
}
