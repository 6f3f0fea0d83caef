/*
 * Exposes three web-service calls on a request: linking a facility, and removing an address or a
 * name. Each call first checks the user id and password through f_check_login and, if validation
 * fails, returns that login status and message unchanged. When validated, each call turns off
 * autocommit on the application's shared sqlca transaction, runs one insert or delete, and commits
 * only when SQLCode is 0. After committing, the two delete calls read the removed item's
 * descriptive fields and write an audit entry. Database errors come back as status -1 with the
 * database error text.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_elrilin_request : PBNonVisualObject
{
	#region Methods

	#region User-Defined Methods

	/// <summary>
	/// Links a facility to a request by inserting a row whose rel_no is one more than the highest
	/// rel_no already stored for that facility and request pair.
	/// </summary>
	[PBFunction("ws_add_request_facility", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__ws_result ws_add_request_facility(PBString user_id, PBString password, PBLong request_id, PBLong facility_id)
	{
		PBLong ll_maxrel_no = PBLong.DefaultValue;
		PBLong ll_rel_no = PBLong.DefaultValue;
		c__ws_result ws_result_obj = null;
		PBString ls_ws_message = PBString.DefaultValue;
		c__login_result login_result_obj = null;
		PBBoolean lb_validated = PBBoolean.DefaultValue;

		ws_result_obj = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		login_result_obj = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		login_result_obj = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		lb_validated = login_result_obj.validated;
		// ll_rel_no holds the login status only for the failure branch; the success branch
		// overwrites it with the computed relation number.
		ll_rel_no = login_result_obj.ws_status;
		if (lb_validated == false)
		{
			ls_ws_message = login_result_obj.ws_message;
			ws_result_obj.ws_status = ll_rel_no;
			ws_result_obj.ws_message = ls_ws_message;
		}
		else
		{
			// Seeds the output buffer with 0 before the select fills it.
			ll_maxrel_no = 0;
			IPBValue[] lv_maxrel = new IPBValue[] { ll_maxrel_no };
			// The string fragments alternate with the bound values, giving "where facility_id =
			// <facility_id> and request_id = <request_id>"; the single DBOutputVarInfo matches the
			// single max column.
			DBStatement lst_select = new DBStatement(new DBStatement(new string[] { "select max (rel_no)    from sr_req_facilities    where facility_id = ", "    and request_id = ", " " }, new IPBValue[] { facility_id, request_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
			PBSQL.Select(PBSession.CurrentSession.rtthis, lst_select, new IPBValue[] { facility_id, request_id }, lv_maxrel, new PBDataType[] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
			// The select writes its result into the buffer array, so the value is read back from
			// there, not from ll_maxrel_no.
			ll_maxrel_no = (PBLong)lv_maxrel[0];
			// max() over no matching rows yields NULL, so an empty pair starts at 1; if the
			// current maximum is 3, the new row gets 4. A stored maximum of 0 is also treated as
			// empty and gives 1.
			if ((PBSystemFunctions.IsNull(ll_maxrel_no) || ll_maxrel_no == 0))
			{
				ll_rel_no = 1;
			}
			else
			{
				ll_rel_no = ll_maxrel_no + 1;
			}
			// With autocommit off, the insert stays pending until the explicit commit below.
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = false;
			PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "insert into sr_req_facilities (request_id,facility_id,rel_no)   values (", ",", ",", ")" }, new IPBValue[] { request_id, facility_id, ll_rel_no }), new IPBValue[] { request_id, facility_id, ll_rel_no }, c__traveller.GetCurrentApplication().sqlca);
			if ((c__traveller.GetCurrentApplication().sqlca.SQLCode == 0))
			{
				PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				ws_result_obj.ws_status = 0;
				ws_result_obj.ws_message = "Success - Facility linked to request " + PBSystemFunctions.String(request_id);
			}
			else
			{
				// Unlike the delete calls, this message is prefixed with "Error - " before the
				// database text.
				ws_result_obj.ws_status = -1;
				ws_result_obj.ws_message = "Error - " + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
			}
		}
		// The same result object is returned on every path, carrying either the login failure,
		// success, or the database error.
		return ws_result_obj;
	}

	/// <summary>
	/// Removes the link between an address and a request from sr_req_addrs and records the removed
	/// address text in the audit trail.
	/// </summary>
	[PBFunction("ws_delete_request_address", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__ws_result ws_delete_request_address(PBString user_id, PBString password, PBLong address_id, PBLong request_id)
	{
		c__ws_result ws_result_obj = null;
		PBBoolean lb_validated = PBBoolean.DefaultValue;
		PBLong ll_status = PBLong.DefaultValue;
		c__login_result login_result_obj = null;
		PBString ls_original_address = PBString.DefaultValue;
		PBString ls_generic_addr = PBString.DefaultValue;
		PBString ls_ids = PBString.DefaultValue;
		PBString ls_request_id = PBString.DefaultValue;
		PBString ls_house_number = PBString.DefaultValue;
		PBString ls_house_no_sfx = PBString.DefaultValue;
		PBString ls_street_name = PBString.DefaultValue;
		PBString ls_type_name = PBString.DefaultValue;
		PBString ls_locality_name = PBString.DefaultValue;
		PBString ls_request_no = PBString.DefaultValue;

		ws_result_obj = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		login_result_obj = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		login_result_obj = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		lb_validated = login_result_obj.validated;
		ll_status = login_result_obj.ws_status;
		if (lb_validated == false)
		{
			// On login failure, ls_original_address only carries the login message into the
			// result.
			ls_original_address = login_result_obj.ws_message;
			ll_status = login_result_obj.ws_status;
			ws_result_obj.ws_message = ls_original_address;
			ws_result_obj.ws_status = ll_status;
		}
		else
		{
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = false;
			// Both request_id and address_id are bound into the where clause, so only the link for
			// this one pair is deleted.
			PBSQL.Delete(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "delete from sr_req_addrs where request_id = ", "    and address_id = ", " " }, new IPBValue[] { request_id, address_id }), new IPBValue[] { request_id, address_id }, c__traveller.GetCurrentApplication().sqlca);
			if ((c__traveller.GetCurrentApplication().sqlca.SQLCode == 0))
			{
				// The commit comes before the address lookup and audit write, so the status is
				// already 0 and the deletion stands whatever those later steps do.
				PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				ws_result_obj.ws_status = 0;
				ws_result_obj.ws_message = "Success - address deleted from request " + PBSystemFunctions.String(request_id);
				// Five string slots receive the selected columns in order: house number, suffix,
				// street, type and locality.
				IPBValue[] lv_address = new IPBValue[] { ls_house_number, ls_house_no_sfx, ls_street_name, ls_type_name, ls_locality_name };
				// The address is read from sr_new_address by address_id alone, after its link to
				// the request has been removed.
				DBStatement lst_select = new DBStatement(new DBStatement(new string[] { "select house_number,house_no_suffix,street_name,type_name,locality_name     from sr_new_address    where address_id = ", " " }, new IPBValue[] { address_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
				PBSQL.Select(PBSession.CurrentSession.rtthis, lst_select, new IPBValue[] { address_id }, lv_address, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
				ls_house_number = (PBString)lv_address[0];
				ls_house_no_sfx = (PBString)lv_address[1];
				ls_street_name = (PBString)lv_address[2];
				ls_type_name = (PBString)lv_address[3];
				ls_locality_name = (PBString)lv_address[4];
				// Each null part is replaced with an empty string so that every piece joined below
				// has text.
				if (PBSystemFunctions.IsNull(ls_house_number))
				{
					ls_house_number = "";
				}
				if (PBSystemFunctions.IsNull(ls_house_no_sfx))
				{
					ls_house_no_sfx = "";
				}
				if (PBSystemFunctions.IsNull(ls_street_name))
				{
					ls_street_name = "";
				}
				if (PBSystemFunctions.IsNull(ls_type_name))
				{
					ls_type_name = "";
				}
				if (PBSystemFunctions.IsNull(ls_locality_name))
				{
					ls_locality_name = "";
				}
				// A non-empty suffix that differs from the house number replaces it. For example,
				// house number "12" with suffix "12A" gives "12A MAIN ST TOWN".
				if ((ls_house_number != ls_house_no_sfx & ls_house_no_sfx != ""))
				{
					ls_house_number = ls_house_no_sfx;
				}
				// Trim strips only the outer spaces. An empty house number gives " MAIN ST TOWN",
				// which becomes "MAIN ST TOWN". An empty street name leaves a double space inside.
				ls_generic_addr = PBSystemFunctions.Trim(ls_house_number + " " + ls_street_name + " " + ls_type_name + " " + ls_locality_name);
				ls_request_id = "REQUEST";
				ls_ids = "ADDRESS";
				ls_request_no = PBSystemFunctions.String(request_id);
				// user_id is passed by reference. The request number is sent as text, along with
				// the composed address and an empty final argument.
				c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, ls_request_id, ls_ids, "ADDRESS", "D", ls_request_no, ls_generic_addr, "");
			}
			else
			{
				// The failed delete is rolled back, and the raw SQLErrText is returned without a
				// prefix.
				ws_result_obj.ws_status = -1;
				ws_result_obj.ws_message = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
				PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
		}
		return ws_result_obj;
	}

	/// <summary>
	/// Mirrors the address deletion for sr_req_names: it deletes the name link, commits, reads the
	/// name from sr_new_name and audits it.
	/// </summary>
	[PBFunction("ws_delete_request_name", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__ws_result ws_delete_request_name(PBString user_id, PBString password, PBLong name_id, PBLong request_id)
	{
		c__ws_result ws_result_obj = null;
		PBBoolean lb_validated = PBBoolean.DefaultValue;
		PBLong ll_status = PBLong.DefaultValue;
		c__login_result login_result_obj = null;
		PBString ls_original_name = PBString.DefaultValue;
		PBString ls_generic_name = PBString.DefaultValue;
		PBString ls_ids = PBString.DefaultValue;
		PBString ls_request_id = PBString.DefaultValue;
		PBString ls_request_no = PBString.DefaultValue;
		PBString ls_surname = PBString.DefaultValue;
		PBString ls_given_names = PBString.DefaultValue;

		ws_result_obj = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		login_result_obj = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		login_result_obj = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		lb_validated = login_result_obj.validated;
		ll_status = login_result_obj.ws_status;
		if (lb_validated == false)
		{
			ls_original_name = login_result_obj.ws_message;
			ll_status = login_result_obj.ws_status;
			ws_result_obj.ws_message = ls_original_name;
			ws_result_obj.ws_status = ll_status;
		}
		else
		{
			// Autocommit is off so the delete can be committed or rolled back as a unit below.
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = false;
			PBSQL.Delete(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "delete from sr_req_names where request_id = ", "    and name_id = ", " " }, new IPBValue[] { request_id, name_id }), new IPBValue[] { request_id, name_id }, c__traveller.GetCurrentApplication().sqlca);
			if ((c__traveller.GetCurrentApplication().sqlca.SQLCode == 0))
			{
				PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				ws_result_obj.ws_status = 0;
				ws_result_obj.ws_message = "Success - Name deleted from request " + PBSystemFunctions.String(request_id);
				IPBValue[] lv_name = new IPBValue[] { ls_surname, ls_given_names };
				// The name is looked up by name_id after the link row is removed. The two outputs
				// are surname and given names, in that order.
				DBStatement lst_select = new DBStatement(new DBStatement(new string[] { "select surname,given_names     from sr_new_name    where name_id = ", " " }, new IPBValue[] { name_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
				PBSQL.Select(PBSession.CurrentSession.rtthis, lst_select, new IPBValue[] { name_id }, lv_name, new PBDataType[] { PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
				ls_surname = (PBString)lv_name[0];
				ls_given_names = (PBString)lv_name[1];
				// Null parts become empty strings before the name is joined.
				if (PBSystemFunctions.IsNull(ls_surname))
				{
					ls_surname = "";
				}
				if (PBSystemFunctions.IsNull(ls_given_names))
				{
					ls_given_names = "";
				}
				// Given names come before the surname: "ANNE" and "SMITH" give "ANNE SMITH". A
				// surname alone trims to "SMITH".
				ls_generic_name = PBSystemFunctions.Trim(ls_given_names + " " + ls_surname);
				ls_request_id = "REQUEST";
				ls_ids = "CUSTOMER NAME";
				ls_request_no = PBSystemFunctions.String(request_id);
				// Uses the "CUSTOMER NAME" and "NAME" labels where the address audit used
				// "ADDRESS".
				c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, ls_request_id, ls_ids, "NAME", "D", ls_request_no, ls_generic_name, "");
			}
			else
			{
				// The error path mirrors the address deletion: status -1, the database text, then
				// a rollback.
				ws_result_obj.ws_status = -1;
				ws_result_obj.ws_message = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
				PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
		}
		return ws_result_obj;
	}

	#endregion

	#endregion
}
