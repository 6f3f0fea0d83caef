/*
 * Runs a permission-filtered search for a text string and returns the object's search list.
 * of_start_search first looks up the caller's security group, data group and linked provider with
 * embedded SQL on the application's sqlca. It then sets one instance flag per search category from
 * f_rs_chk_if_able. After classifying the string as numeric or not and counting its parts through
 * of_split_find, it calls each of_get_* helper whose conditions hold, choosing several of them by
 * the single-letter value in istr_property_sys. The helpers take no arguments except
 * of_get_rap_animals, so they rely on the instance fields this method sets first.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_search: Sybase.PowerBuilder.PBNonVisualObject {
	[Sybase.PowerBuilder.PBFunction("of_start_search", Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.AutoCall)]
	public virtual c__search_list of_start_search(Sybase.PowerBuilder.PBString a_search_string, Sybase.PowerBuilder.PBString a_user_id, Sybase.PowerBuilder.PBInt a_search_limit) {
		// Despite its name, ll_limit only ever holds sqlca.SQLCode values in this method.
		Sybase.PowerBuilder.PBLong ll_limit = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_dataset = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_limitlim = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString ls_responsible_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_security_group = Sybase.PowerBuilder.PBString.DefaultValue;
		// ls_computer receives the responsible_code column of the first query, not a computer
		// value, and is the key for the computer_point lookup further down.
		Sybase.PowerBuilder.PBString ls_computer = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_provname = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_prov = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBBoolean lb_email_yn = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		// This fresh instance is replaced by the clone of of_connect_prop_sys() before it is read.
		c__db_connection_result lstr_prop_connect = (c__db_connection_result) ((Sybase.PowerBuilder.IPBSession) Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result));
		
		// Stored in an instance field because the of_get_* helpers read the search text from there
		// rather than from a parameter.
		istr_search_string = a_search_string;
		ls_responsible_code = a_user_id;
		il_limit = (Sybase.PowerBuilder.PBLong)a_search_limit;
		// The ini lookup passes "100" as its third argument, and the result is converted with
		// Long() so it can stand in for a zero limit.
		ll_limitlim = (Sybase.PowerBuilder.PBLong)Sybase.PowerBuilder.PBSystemFunctions.Long(c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("Application"), new Sybase.PowerBuilder.PBString("SearchLimit"), new Sybase.PowerBuilder.PBString("100")));
		// Only 0 picks up the ini value and only values above 1000 are clamped, so 0 with
		// SearchLimit=250 gives 250, 5000 gives 1000, and 50 or any negative value is kept as
		// given.
		if ((bool)(il_limit == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
			il_limit = ll_limitlim;
		}
		else {
			if ((bool)(il_limit > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1000))) {
				il_limit = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1000);
			}
		}
		// The into array is seeded with the current local values. Select writes the fetched
		// columns into its slots in column order, and they are copied back out after the call.
		Sybase.PowerBuilder.IPBValue[] lv_resp_into = new Sybase.PowerBuilder.IPBValue[2];
		lv_resp_into[0] = ls_security_group;
		lv_resp_into[1] = ls_computer;
		nint lp_resp_ctx = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
		string[] ls_resp_sql = new string[2];
		// The SQL text is split into two pieces around its one argument. user_id is compared in
		// upper case on both sides, so the lookup ignores the letter case of a_user_id.
		ls_resp_sql[0] = "select security_group,responsible_code " + 
		"    from sr_responsible" + 
		"    where upper (user_id)= upper (";
		ls_resp_sql[1] = ")";
		Sybase.PowerBuilder.IPBValue[] lv_resp_args = new Sybase.PowerBuilder.IPBValue[1];
		lv_resp_args[0] = ls_responsible_code;
		// The statement is built from the SQL pieces and argument, then wrapped again with one
		// DBOutputVarInfo per selected column. The count must match lv_resp_into and
		// le_resp_types, which is two here.
		Sybase.PowerBuilder.DB.DBStatement lst_resp_stmt = new Sybase.PowerBuilder.DB.DBStatement(ls_resp_sql, lv_resp_args);
		Sybase.PowerBuilder.DB.DBOutputVarInfo[] lst_resp_out = new Sybase.PowerBuilder.DB.DBOutputVarInfo[2];
		lst_resp_out[0] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
		lst_resp_out[1] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
		lst_resp_stmt = new Sybase.PowerBuilder.DB.DBStatement(lst_resp_stmt, lst_resp_out);
		Sybase.PowerBuilder.IPBValue[] lv_resp_input = new Sybase.PowerBuilder.IPBValue[1];
		lv_resp_input[0] = ls_responsible_code;
		Sybase.PowerBuilder.PBDataType[] le_resp_types = new Sybase.PowerBuilder.PBDataType[2];
		le_resp_types[0] = Sybase.PowerBuilder.PBDataType.String;
		le_resp_types[1] = Sybase.PowerBuilder.PBDataType.String;
		Sybase.PowerBuilder.DB.PBSQL.Select(lp_resp_ctx, lst_resp_stmt, lv_resp_input, lv_resp_into, le_resp_types, c__traveller.GetCurrentApplication().sqlca);
		// Slot 0 holds security_group and slot 1 holds responsible_code, in the order of the
		// select list.
		ls_security_group = (Sybase.PowerBuilder.PBString) lv_resp_into[0];
		ls_computer = (Sybase.PowerBuilder.PBString) lv_resp_into[1];
		Sybase.PowerBuilder.IPBValue[] lv_grp_into = new Sybase.PowerBuilder.IPBValue[1];
		// Seeding with istr_data_group means this instance field is read back from the slot after
		// the select.
		lv_grp_into[0] = istr_data_group;
		nint lp_grp_ctx = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
		string[] ls_grp_sql = new string[2];
		ls_grp_sql[0] = "select gen_code" + 
		"     from sr_sys_funct_data" + 
		"    where security_group = ";
		// Only the data-group row for the SECURITY system code and DATAGRP function of the
		// caller's security group is read.
		ls_grp_sql[1] = "    and sys_code = \'SECURITY\'    and function_code = \'DATAGRP\' ";
		Sybase.PowerBuilder.IPBValue[] lv_grp_args = new Sybase.PowerBuilder.IPBValue[1];
		lv_grp_args[0] = ls_security_group;
		Sybase.PowerBuilder.DB.DBStatement lst_grp_stmt = new Sybase.PowerBuilder.DB.DBStatement(ls_grp_sql, lv_grp_args);
		Sybase.PowerBuilder.DB.DBOutputVarInfo[] lst_grp_out = new Sybase.PowerBuilder.DB.DBOutputVarInfo[1];
		lst_grp_out[0] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
		lst_grp_stmt = new Sybase.PowerBuilder.DB.DBStatement(lst_grp_stmt, lst_grp_out);
		Sybase.PowerBuilder.IPBValue[] lv_grp_input = new Sybase.PowerBuilder.IPBValue[1];
		lv_grp_input[0] = ls_security_group;
		Sybase.PowerBuilder.PBDataType[] le_grp_types = new Sybase.PowerBuilder.PBDataType[1];
		le_grp_types[0] = Sybase.PowerBuilder.PBDataType.String;
		Sybase.PowerBuilder.DB.PBSQL.Select(lp_grp_ctx, lst_grp_stmt, lv_grp_input, lv_grp_into, le_grp_types, c__traveller.GetCurrentApplication().sqlca);
		istr_data_group = (Sybase.PowerBuilder.PBString) lv_grp_into[0];
		// Null is turned into an empty string so that the equality test below behaves the same for
		// a missing row value and an empty one.
		if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(istr_data_group)) {
			istr_data_group = new Sybase.PowerBuilder.PBString("");
		}
		if ((bool)(istr_data_group == new Sybase.PowerBuilder.PBString(""))) {
			// ib_all_data is only ever set to true here. For a non-empty data group it keeps
			// whatever value it already had.
			ib_all_data = new Sybase.PowerBuilder.PBBoolean(true);
		}
		// The connection result is cloned, and only its ws_status is kept in il_prop_connect.
		lstr_prop_connect = (c__db_connection_result) Sybase.PowerBuilder.PBSystemFunctions.PBClone(of_connect_prop_sys());
		il_prop_connect = lstr_prop_connect.ws_status;
		// Each flag below comes from f_rs_chk_if_able with "ENQUIRY", a second code, a third code
		// and the caller's security group. Later steps only run the matching search when its flag
		// is true.
		ib_req_id = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("ENQUIRY"), new Sybase.PowerBuilder.PBString("ICONSRCH"), new Sybase.PowerBuilder.PBString("REQUEST"), ls_security_group);
		ib_act_id = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("ENQUIRY"), new Sybase.PowerBuilder.PBString("ICONSRCH"), new Sybase.PowerBuilder.PBString("ACTION"), ls_security_group);
		ib_name_id = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("ENQUIRY"), new Sybase.PowerBuilder.PBString("ICONSRCH"), new Sybase.PowerBuilder.PBString("CLIENT"), ls_security_group);
		ib_addr_id = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("ENQUIRY"), new Sybase.PowerBuilder.PBString("KEYSRCH"), new Sybase.PowerBuilder.PBString("ADDRID"), ls_security_group);
		ib_fac_id = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("ENQUIRY"), new Sybase.PowerBuilder.PBString("KEYSRCH"), new Sybase.PowerBuilder.PBString("FACID"), ls_security_group);
		ib_phone_no = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("ENQUIRY"), new Sybase.PowerBuilder.PBString("KEYSRH2"), new Sybase.PowerBuilder.PBString("PHONE"), ls_security_group);
		ib_ref_no = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("ENQUIRY"), new Sybase.PowerBuilder.PBString("ICONSRCH"), new Sybase.PowerBuilder.PBString("REF"), ls_security_group);
		ib_prop_no = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("ENQUIRY"), new Sybase.PowerBuilder.PBString("ICONSRCH"), new Sybase.PowerBuilder.PBString("PROPERTY"), ls_security_group);
		ib_fac_no = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("ENQUIRY"), new Sybase.PowerBuilder.PBString("KEYSRCH"), new Sybase.PowerBuilder.PBString("FACNO"), ls_security_group);
		ib_bin_no = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("ENQUIRY"), new Sybase.PowerBuilder.PBString("KEYSRCH"), new Sybase.PowerBuilder.PBString("BINNO"), ls_security_group);
		ib_cust_name = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("ENQUIRY"), new Sybase.PowerBuilder.PBString("KEYSRCH"), new Sybase.PowerBuilder.PBString("CUSTNAM"), ls_security_group);
		ib_user_name = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("ENQUIRY"), new Sybase.PowerBuilder.PBString("KEYSRCH"), new Sybase.PowerBuilder.PBString("USRNAM"), ls_security_group);
		ib_prov_name = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("ENQUIRY"), new Sybase.PowerBuilder.PBString("KEYSRCH"), new Sybase.PowerBuilder.PBString("PROVNAM"), ls_security_group);
		ib_addr_name = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("ENQUIRY"), new Sybase.PowerBuilder.PBString("KEYSRCH"), new Sybase.PowerBuilder.PBString("ADRNAM"), ls_security_group);
		ib_rap_name = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("ENQUIRY"), new Sybase.PowerBuilder.PBString("QUICK"), new Sybase.PowerBuilder.PBString("RAPNAM"), ls_security_group);
		ib_rap_addr = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("ENQUIRY"), new Sybase.PowerBuilder.PBString("QUICK"), new Sybase.PowerBuilder.PBString("RAPADR"), ls_security_group);
		ib_udf = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("ENQUIRY"), new Sybase.PowerBuilder.PBString("KEYSRH4"), new Sybase.PowerBuilder.PBString("UDF"), ls_security_group);
		// PowerBuilder IsNumber decides the numeric flag, so "12345" sets ib_num_ind true and "12
		// Main" sets it false.
		if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNumber(istr_search_string)) {
			ib_num_ind = new Sybase.PowerBuilder.PBBoolean(true);
		}
		else {
			ib_num_ind = new Sybase.PowerBuilder.PBBoolean(false);
		}
		// of_split_find must run before the part fields below are read, because ll_dataset is
		// derived from the highest non-empty istr_part field.
		of_split_find();
		// Example: if istr_part1 and istr_part2 are filled but istr_part3 and istr_part4 are
		// empty, ll_dataset is 2. If only the first part is filled, it is 1.
		if ((bool)(istr_part4 != new Sybase.PowerBuilder.PBString(""))) {
			ll_dataset = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(4);
		}
		else {
			if ((bool)(istr_part3 != new Sybase.PowerBuilder.PBString(""))) {
				ll_dataset = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(3);
			}
			else {
				if ((bool)(istr_part2 != new Sybase.PowerBuilder.PBString(""))) {
					ll_dataset = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(2);
				}
				else {
					ll_dataset = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
				}
			}
		}
		// Reset on every call so that a provider found by an earlier search does not carry over.
		ib_provider_ind = new Sybase.PowerBuilder.PBBoolean(false);
		Sybase.PowerBuilder.IPBValue[] lv_point_into = new Sybase.PowerBuilder.IPBValue[1];
		lv_point_into[0] = istr_provider;
		nint lp_point_ctx = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
		string[] ls_point_sql = new string[2];
		ls_point_sql[0] = "select computer_point" + 
		"     from sr_responsible" + 
		"    where responsible_code = ";
		ls_point_sql[1] = " ";
		Sybase.PowerBuilder.IPBValue[] lv_point_args = new Sybase.PowerBuilder.IPBValue[1];
		// The responsible_code fetched earlier, held in ls_computer, selects the caller's
		// computer_point into istr_provider.
		lv_point_args[0] = ls_computer;
		Sybase.PowerBuilder.DB.DBStatement lst_point_stmt = new Sybase.PowerBuilder.DB.DBStatement(ls_point_sql, lv_point_args);
		Sybase.PowerBuilder.DB.DBOutputVarInfo[] lst_point_out = new Sybase.PowerBuilder.DB.DBOutputVarInfo[1];
		lst_point_out[0] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
		lst_point_stmt = new Sybase.PowerBuilder.DB.DBStatement(lst_point_stmt, lst_point_out);
		Sybase.PowerBuilder.IPBValue[] lv_point_input = new Sybase.PowerBuilder.IPBValue[1];
		lv_point_input[0] = ls_computer;
		Sybase.PowerBuilder.PBDataType[] le_point_types = new Sybase.PowerBuilder.PBDataType[1];
		le_point_types[0] = Sybase.PowerBuilder.PBDataType.String;
		Sybase.PowerBuilder.DB.PBSQL.Select(lp_point_ctx, lst_point_stmt, lv_point_input, lv_point_into, le_point_types, c__traveller.GetCurrentApplication().sqlca);
		istr_provider = (Sybase.PowerBuilder.PBString) lv_point_into[0];
		ll_limit = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		// A null or empty computer_point is normalised to "" and skips the provider check, leaving
		// ib_provider_ind false.
		if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(istr_provider) | (istr_provider == new Sybase.PowerBuilder.PBString("")))) {
			istr_provider = new Sybase.PowerBuilder.PBString("");
		}
		else {
			Sybase.PowerBuilder.IPBValue[] lv_prov_into = new Sybase.PowerBuilder.IPBValue[1];
			lv_prov_into[0] = ls_provname;
			nint lp_prov_ctx = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
			string[] ls_prov_sql = new string[2];
			// This is an existence check: the selected provider_no is not used afterwards, and
			// only the resulting SQLCode matters.
			ls_prov_sql[0] = "select provider_no" + 
			"     from sr_providers" + 
			"    where provider_no = ";
			ls_prov_sql[1] = " ";
			Sybase.PowerBuilder.IPBValue[] lv_prov_args = new Sybase.PowerBuilder.IPBValue[1];
			lv_prov_args[0] = istr_provider;
			Sybase.PowerBuilder.DB.DBStatement lst_prov_stmt = new Sybase.PowerBuilder.DB.DBStatement(ls_prov_sql, lv_prov_args);
			Sybase.PowerBuilder.DB.DBOutputVarInfo[] lst_prov_out = new Sybase.PowerBuilder.DB.DBOutputVarInfo[1];
			lst_prov_out[0] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			lst_prov_stmt = new Sybase.PowerBuilder.DB.DBStatement(lst_prov_stmt, lst_prov_out);
			Sybase.PowerBuilder.IPBValue[] lv_prov_input = new Sybase.PowerBuilder.IPBValue[1];
			lv_prov_input[0] = istr_provider;
			Sybase.PowerBuilder.PBDataType[] le_prov_types = new Sybase.PowerBuilder.PBDataType[1];
			le_prov_types[0] = Sybase.PowerBuilder.PBDataType.String;
			Sybase.PowerBuilder.DB.PBSQL.Select(lp_prov_ctx, lst_prov_stmt, lv_prov_input, lv_prov_into, le_prov_types, c__traveller.GetCurrentApplication().sqlca);
			ls_provname = (Sybase.PowerBuilder.PBString) lv_prov_into[0];
			ll_limit = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// SQLCode 0 means a matching sr_providers row was fetched. Example: computer_point
			// "A1" with an "A1" row sets ib_provider_ind true, and no row leaves it false.
			if ((bool)(ll_limit == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
				ib_provider_ind = new Sybase.PowerBuilder.PBBoolean(true);
			}
		}
		// Both UDF lookups run whenever the flag is true, whatever the part count or numeric flag.
		if ((bool)(ib_udf == new Sybase.PowerBuilder.PBBoolean(true))) {
			of_get_req_udf_data();
			of_get_act_udf_data();
		}
		// The six ID and phone searches each need a numeric search string, their own permission
		// flag and exactly one part.
		if ((bool)((ib_num_ind == new Sybase.PowerBuilder.PBBoolean(true)) & (ib_req_id == new Sybase.PowerBuilder.PBBoolean(true)) & (ll_dataset == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1)))) {
			of_get_req_ids();
		}
		if ((bool)((ib_num_ind == new Sybase.PowerBuilder.PBBoolean(true)) & (ib_act_id == new Sybase.PowerBuilder.PBBoolean(true)) & (ll_dataset == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1)))) {
			of_get_act_ids();
		}
		if ((bool)((ib_num_ind == new Sybase.PowerBuilder.PBBoolean(true)) & (ib_name_id == new Sybase.PowerBuilder.PBBoolean(true)) & (ll_dataset == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1)))) {
			of_get_name_ids();
		}
		if ((bool)((ib_num_ind == new Sybase.PowerBuilder.PBBoolean(true)) & (ib_addr_id == new Sybase.PowerBuilder.PBBoolean(true)) & (ll_dataset == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1)))) {
			of_get_addr_ids();
		}
		if ((bool)((ib_num_ind == new Sybase.PowerBuilder.PBBoolean(true)) & (ib_fac_id == new Sybase.PowerBuilder.PBBoolean(true)) & (ll_dataset == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1)))) {
			of_get_fac_ids();
		}
		if ((bool)((ib_num_ind == new Sybase.PowerBuilder.PBBoolean(true)) & (ib_phone_no == new Sybase.PowerBuilder.PBBoolean(true)) & (ll_dataset == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1)))) {
			of_get_phone_nos();
		}
		// The e-mail search is tried only for a single-part string that f_chk_email_addr accepts.
		if ((bool)(ll_dataset == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1))) {
			lb_email_yn = c__f_chk_email_addr.f_chk_email_addr(istr_search_string);
			if ((bool)(lb_email_yn == new Sybase.PowerBuilder.PBBoolean(true))) {
				of_get_email_addrs();
			}
		}
		// ib_numb1 and the four date flags are not set in this method, so this company-name search
		// depends on their values when the method is called.
		if ((bool)(((ib_numb1 == new Sybase.PowerBuilder.PBBoolean(false)) & (ib_cust_name == new Sybase.PowerBuilder.PBBoolean(true)) & (ib_date1 == new Sybase.PowerBuilder.PBBoolean(false))) & (ib_date2 == new Sybase.PowerBuilder.PBBoolean(false)) & (ib_date3 == new Sybase.PowerBuilder.PBBoolean(false)) & (ib_date4 == new Sybase.PowerBuilder.PBBoolean(false)))) {
			of_get_company_names();
		}
		if ((bool)((ib_ref_no == new Sybase.PowerBuilder.PBBoolean(true)) & (ll_dataset == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1)))) {
			of_get_ref_nos();
		}
		if ((bool)((ib_prop_no == new Sybase.PowerBuilder.PBBoolean(true)) & (ll_dataset == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1)))) {
			of_get_prop_no();
		}
		// Facility names are searched for any part count, while facility numbers are searched only
		// when ll_dataset is 1.
		if ((bool)(ib_fac_no == new Sybase.PowerBuilder.PBBoolean(true))) {
			if ((bool)(ll_dataset == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1))) {
				of_get_fac_nos();
			}
			of_get_fac_names();
		}
		if ((bool)((ib_bin_no == new Sybase.PowerBuilder.PBBoolean(true)) & (ll_dataset == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1)))) {
			of_get_bin_nos();
		}
		// ib_work_no is not assigned in this method, unlike the other permission flags used here.
		if ((bool)((ib_work_no == new Sybase.PowerBuilder.PBBoolean(true)) & (ll_dataset == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1)))) {
			of_get_work_nos();
		}
		// The name searches below are skipped only when the string is a single numeric part.
		// Example: "4521" skips them, while a two-part numeric string still runs them.
		if ((bool)(ib_cust_name == new Sybase.PowerBuilder.PBBoolean(true)) && !(bool)((ib_num_ind == new Sybase.PowerBuilder.PBBoolean(true)) & (ll_dataset == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1)))) {
			of_get_cust_names();
		}
		if ((bool)(ib_user_name == new Sybase.PowerBuilder.PBBoolean(true)) && !(bool)((ib_num_ind == new Sybase.PowerBuilder.PBBoolean(true)) & (ll_dataset == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1)))) {
			of_get_user_names();
		}
		if ((bool)(ib_prov_name == new Sybase.PowerBuilder.PBBoolean(true)) && !(bool)((ib_num_ind == new Sybase.PowerBuilder.PBBoolean(true)) & (ll_dataset == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1)))) {
			of_get_prov_names();
		}
		// This branch adds a limit of at most two parts, so three- and four-part strings never
		// reach these name searches.
		if ((bool)(ib_rap_name == new Sybase.PowerBuilder.PBBoolean(true)) && !(bool)((ib_num_ind == new Sybase.PowerBuilder.PBBoolean(true)) & (ll_dataset == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1))) && !(bool)(ll_dataset > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(2))) {
			ls_prov = istr_property_sys;
			// The name helper is chosen by the single-letter istr_property_sys value. Any letter
			// not listed runs no name search.
			if ((bool)(ls_prov == new Sybase.PowerBuilder.PBString("M"))) {
				of_get_cm_names();
			}
			else {
				if ((bool)(ls_prov == new Sybase.PowerBuilder.PBString("P"))) {
					of_get_rap_names();
				}
				else {
					if ((bool)(ls_prov == new Sybase.PowerBuilder.PBString("F"))) {
						of_get_fuj_names();
					}
					else {
						if ((bool)(ls_prov == new Sybase.PowerBuilder.PBString("L"))) {
							of_get_lynx_names();
						}
						else {
							if ((bool)(ls_prov == new Sybase.PowerBuilder.PBString("B"))) {
								of_get_pathway_names();
							}
							else {
								if ((bool)(ls_prov == new Sybase.PowerBuilder.PBString("D"))) {
									of_get_pathway_names_talvovex();
								}
								else {
									if ((bool)(ls_prov == new Sybase.PowerBuilder.PBString("G"))) {
										of_get_propgov_names();
									}
									else {
										// "V" and "W" share one name helper, whereas the address
										// dispatch below calls a separate helper for each.
										if ((bool)((ls_prov == new Sybase.PowerBuilder.PBString("V")) | (ls_prov == new Sybase.PowerBuilder.PBString("W")))) {
											of_get_authority_names();
										}
										else {
											if ((bool)(ls_prov == new Sybase.PowerBuilder.PBString("X"))) {
												of_get_magiq_names();
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		// The company search is skipped when any date flag is set, or when ib_numb1 is true and
		// il_part_cnt is 1. After that it runs only for property system "P".
		if ((bool)((((ib_rap_name == new Sybase.PowerBuilder.PBBoolean(true)) & (ib_date1 == new Sybase.PowerBuilder.PBBoolean(false))) & (ib_date2 == new Sybase.PowerBuilder.PBBoolean(false))) & (ib_date3 == new Sybase.PowerBuilder.PBBoolean(false)) & (ib_date4 == new Sybase.PowerBuilder.PBBoolean(false))) && !(bool)((ib_numb1 == new Sybase.PowerBuilder.PBBoolean(true)) & (il_part_cnt == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1)))) {
			ls_prov = istr_property_sys;
			if ((bool)(ls_prov == new Sybase.PowerBuilder.PBString("P"))) {
				of_get_rap_company();
			}
		}
		if ((bool)(ib_addr_name == new Sybase.PowerBuilder.PBBoolean(true)) && !(bool)((ib_num_ind == new Sybase.PowerBuilder.PBBoolean(true)) & (ll_dataset == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1)))) {
			of_get_addr_names();
		}
		// Address searches follow the same skip-on-single-numeric-part rule as the name searches,
		// but have no limit on the part count.
		if ((bool)(ib_rap_addr == new Sybase.PowerBuilder.PBBoolean(true)) && !(bool)((ib_num_ind == new Sybase.PowerBuilder.PBBoolean(true)) & (ll_dataset == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1)))) {
			ls_prov = istr_property_sys;
			if ((bool)(ls_prov == new Sybase.PowerBuilder.PBString("M"))) {
				of_get_cm_addrs();
			}
			else {
				if ((bool)(ls_prov == new Sybase.PowerBuilder.PBString("P"))) {
					of_get_rap_addrs();
				}
				else {
					if ((bool)(ls_prov == new Sybase.PowerBuilder.PBString("F"))) {
						of_get_fuj_addrs();
					}
					else {
						if ((bool)(ls_prov == new Sybase.PowerBuilder.PBString("L"))) {
							of_get_lynx_addrs();
						}
						else {
							// "B" and "D" share one address helper, although they call different
							// name helpers above.
							if ((bool)((ls_prov == new Sybase.PowerBuilder.PBString("B")) | (ls_prov == new Sybase.PowerBuilder.PBString("D")))) {
								of_get_pathway_addrs();
							}
							else {
								if ((bool)(ls_prov == new Sybase.PowerBuilder.PBString("G"))) {
									of_get_propgov_addrs();
								}
								else {
									if ((bool)(ls_prov == new Sybase.PowerBuilder.PBString("V"))) {
										of_get_authority_addrs();
									}
									else {
										if ((bool)(ls_prov == new Sybase.PowerBuilder.PBString("W"))) {
											of_get_authority_addrs_ass();
										}
										else {
											if ((bool)(ls_prov == new Sybase.PowerBuilder.PBString("X"))) {
												of_get_magiq_addrs();
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		// Runs for property system "P" with a single part. It passes the full search string, not
		// the individual parts.
		if ((bool)(istr_property_sys == new Sybase.PowerBuilder.PBString("P")) && (bool)(ll_dataset == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1))) {
			of_get_rap_animals(istr_search_string);
		}
		// The Stop call runs on proptransobj, not sqlca, before the list is returned.
		Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, proptransobj);
		// Returns the instance field ist_search_list. Nothing in this method clears or replaces
		// it.
		return ist_search_list;
	}
}
