/*
 * Two service methods share one pattern: each checks the user's credentials with f_check_login
 * first and does its real work only when the result is validated. ws_get_audit_count runs two
 * counts through the application's sqlca transaction and adds them. The first counts sr_event_det
 * rows for the key and type. The second counts pb_audit rows whose entity matches a table name
 * chosen from the type. ws_get_request_description looks up a request's description and returns it
 * base64-encoded. When login fails, it returns an error string instead.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;



public partial class c__ws_elrilin_request : PBNonVisualObject
{
	[PBFunctionAttribute("ws_get_audit_count", PBModifier.Public, PBFunctionType.Instance)]
	virtual public PBLong ws_get_audit_count(PBString user_id, PBString password, PBLong a_id, PBString a_type)
	{
		PBLong count_i = default;
		PBLong count_r = PBLong.DefaultValue;
		PBLong count_total = default;
		PBLong count_result = PBLong.DefaultValue;
		PBString ls_id = default;
		PBString l_login = default;
		PBString table_name = default;
		PBBoolean valid_b = default;
		
		
		c__audit_list _all_audit_list = (c__audit_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__audit_list));
		c__login_result l_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		
		// The cloned login result's validated flag picks the branch; its status and message are
		// used only on the failure path.
		l_login_result = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		valid_b = l_login_result.validated;
		count_i = l_login_result.ws_status;
		ls_id = PBSystemFunctions.String(a_id);
		
		if (valid_b == new PBBoolean(false))
		{
			l_login = l_login_result.ws_message;
			
			_all_audit_list.ws_status = count_i;
			_all_audit_list.ws_message = l_login;
		}
		else
		{
			// Maps the type code to the entity name matched in pb_audit; any other code leaves
			// table_name at its default value.
			if (a_type == new PBString("A"))
			{
				table_name = new PBString("ACTION");
			}
			else if (a_type == new PBString("R"))
			{
				table_name = new PBString("REQUEST");
			}
			else if (a_type == new PBString("N"))
			{
				table_name = new PBString("NAME");
			}
		
		
			// For type N the sr_event_det query is skipped, so count_r stays at its default value
			// in the sum.
			if (a_type != new PBString("N"))
			{
		
				IPBValue[] local4 = {count_r};
				DBStatement statement4 = new DBStatement(new string[]
				{
					"select count (*) " + "   from sr_event_det " + "   where key_id = ", " and key_class = ", " "
				}, new IPBValue[] {
					a_id, 
					a_type
				});
				statement4 = new DBStatement(statement4, new DBOutputVarInfo[] {
					new DBOutputVarInfo(false)
				});
				PBSQL.Select(PBSession.CurrentSession.rtthis, statement4, new IPBValue[] {
					a_id, 
					a_type
				}, local4, new PBDataType[] {
					PBDataType.Long
				}, c__traveller.GetCurrentApplication().sqlca);
		
				count_r = (PBLong)local4[0];
			}
			
			IPBValue[] local5 = {count_total};
			// record_key is matched against ls_id, the string form of a_id, while entity is
			// compared upper-cased against table_name.
			DBStatement statement5 = new DBStatement(new string[]
			{
				"select count (*) " + "   from pb_audit " + "   where record_key = ", " and upper (entity)= ", " "
			}, new IPBValue[] {
				ls_id, 
				table_name
			});
			statement5 = new DBStatement(statement5, new DBOutputVarInfo[] {
				new DBOutputVarInfo(false)
			});
			PBSQL.Select(PBSession.CurrentSession.rtthis, statement5, new IPBValue[] {
				ls_id, 
				table_name
			}, local5, new PBDataType[] {
				PBDataType.Long
			}, c__traveller.GetCurrentApplication().sqlca);
		
			count_total = (PBLong)local5[0];

			// Example: type R and id 42, with 3 matching sr_event_det rows and 2 pb_audit rows for
			// REQUEST and key 42, gives 5.
			count_result =  count_r +  count_total;
		}
		
		return count_result;
	}

	[PBFunctionAttribute("ws_get_request_description", PBModifier.Public, PBFunctionType.Instance)]
	virtual public PBString ws_get_request_description(PBString user_id, PBString password, PBLong request_id)
	{
		PBLong l_count = default;
		PBString result_s = PBString.DefaultValue;
		PBString l_description = default;
		PBString l_login = default;
		PBBoolean valid_b = default;
		
		c__login_result l_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		
		l_login_result = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		valid_b = l_login_result.validated;
		l_count = l_login_result.ws_status;
		
		if (valid_b == new PBBoolean(false))
		{
			l_login = l_login_result.ws_message;
			
			// On a failed login the caller gets the login message prefixed with "Error - ", not an
			// encoded value.
			result_s = new PBString("Error - ") +  l_login;
		}
		else
		{
			// get request description
			l_description = c__f_get_req_description.f_get_req_description(request_id);
			// A null or empty description is not encoded, so result_s keeps its default value.
			if (!(PBSystemFunctions.IsNull(l_description) |  l_description == new PBString("")))
			{
				// encode to base64
				result_s = c__f_encode_base64_string.f_encode_base64_string(l_description);
			}
		}
		
		
		return result_s;
	}
}
