/*
 * Two web-service operations that each check the caller's credentials with f_check_login and
 * report back through a c__ws_result. The first reads a request's customer-notify flag from
 * sr_requests and updates it only when the new value differs, committing and writing an audit
 * entry on success or rolling back otherwise. The second either updates the used count of an
 * existing sr_addr_allow row matched by its date text ("MODIFY") or inserts a new row stamped with
 * the current date and time. Both turn off AutoCommit on the application's shared sqlca before
 * writing, then commit or roll back explicitly based on SQLCode.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using PBWebSession = Sybase.PowerBuilder.Web.PBSession;

public partial class c__ws_elrilin_request : PBNonVisualObject
{
	/// <summary>
	/// Sets a request's customer-notify flag to Y or N; the result carries the login status and
	/// message only when login fails.
	/// </summary>
	[PBFunction("ws_modify_customer_notify_flag", PBModifier.PUBLIC, PBFunctionType.FUNCTION)]
	public virtual c__ws_result ws_modify_customer_notify_flag(PBString user_id, PBString password, PBLong request_id, PBString customer_notify_ind)
	{
		PBLong ws_result_status = new PBLong();
		PBString ws_result_message = new PBString();
		PBString notify_cust_ind = new PBString();
		PBBoolean validated = new PBBoolean();
		c__login_result login_result = (c__login_result) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
	
		c__ws_result ws_result = (c__ws_result) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
	
		// Works on a clone of the object f_check_login returns, not on that object itself.
		login_result = (c__login_result) PBSystemFunctions.PBClone((PBPowerObject) c__f_check_login.f_check_login(user_id, password));

		validated = login_result.validated;
		ws_result_status = login_result.ws_status;
		// On failed login the caller gets the login check's status and message unchanged, and no
		// database work is done.
		if((bool) (validated == new PBBoolean(false))) 
		{
			ws_result_message = login_result.ws_message;
		
			ws_result.ws_status = ws_result_status;
			ws_result.ws_message = ws_result_message;
		} 
		else 
		{
		
			// A null flag is treated as "N" before validation.
			if((bool) PBSystemFunctions.IsNull((PBAny) customer_notify_ind)) 
			{
				customer_notify_ind = new PBString("N");
			}
		
			// Any value other than Y or N returns status -1 straight away, before any read or
			// write.
			if(!(bool) (customer_notify_ind == new PBString("Y") | customer_notify_ind == new PBString("N"))) 
			{
				ws_result.ws_status = (PBLong) new PBInt(-1);
				ws_result.ws_message = new PBString("Error -  Please provide Y or N value");
				return ws_result;
			}
		
			// Select fills select_into, so the stored flag is read back from its first slot
			// afterwards.
			IPBValue[] select_into = new IPBValue[] { notify_cust_ind };
			DBStatement select_statement = new DBStatement(new string[] { "select notify_cust_ind     from sr_requests    where request_id = ", " " }, new IPBValue[] { request_id });
			select_statement = new DBStatement(select_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
			PBSQL.Select(PBWebSession.CurrentSession.rtthis, select_statement, new IPBValue[] { request_id }, select_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			notify_cust_ind = (PBString) select_into[0];
		
			// A null stored flag becomes an empty string so the comparison below sees a
			// difference, e.g. stored null and requested "Y" compare "" with "Y" and trigger the
			// update.
			if((bool) PBSystemFunctions.IsNull((PBAny) notify_cust_ind)) 
			{
				notify_cust_ind = new PBString("");
			}
		
			// Comparison ignores case: stored "y" with requested "Y" skips the update and the
			// audit entry.
			if((bool) (PBSystemFunctions.Upper(notify_cust_ind) != PBSystemFunctions.Upper(customer_notify_ind)))
			{
				// With AutoCommit off, the update stays pending until the commit or rollback
				// below.
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);

				// The SQL upper call stores the flag in upper case whatever case the caller sent.
				DBStatement update_statement = new DBStatement(new string[] { "update sr_requests    set notify_cust_ind = upper (", ")   where request_id = ", " " }, new IPBValue[] { customer_notify_ind, request_id });
				PBSQL.Update(PBWebSession.CurrentSession.rtthis, update_statement, new IPBValue[] { customer_notify_ind, request_id }, c__traveller.GetCurrentApplication().sqlca);



				if((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0)))
				{
					PBSQL.Commit(PBWebSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					// The audit entry records the old value as read (empty when it was null) and
					// the new value as the caller sent it.
					c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString("REQUEST"), new PBString("DETAIL"), new PBString("Cust Notify"), new PBString("M"), PBSystemFunctions.String((PBAny) request_id), notify_cust_ind, customer_notify_ind);
				}
				else
				{
					PBSQL.Rollback(PBWebSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				}
			}
		}
	
		return ws_result;
	}

	/// <summary>
	/// Records allowance use for an address: type_ind "MODIFY" updates the count on an existing
	/// row, any other value inserts a new row.
	/// </summary>
	[PBFunction("ws_update_annual_allowance", PBModifier.PUBLIC, PBFunctionType.FUNCTION)]
	public virtual c__ws_result ws_update_annual_allowance(PBString user_id, PBString password, PBLong address_id, PBString service_code, PBString request_code, PBString function_code, PBString property_no, PBString allowance_date, PBLong number_used, PBString type_ind)
	{
		PBLong ws_result_status = new PBLong();
		PBString ws_result_message = new PBString();
		PBString ls_allowance_date = new PBString();
		PBBoolean validated = new PBBoolean();
		PBDateTime ld_allowance_date = new PBDateTime();
		c__ws_result ws_result = (c__ws_result) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
	
		c__login_result login_result = (c__login_result) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
	
		login_result = (c__login_result) PBSystemFunctions.PBClone((PBPowerObject) c__f_check_login.f_check_login(user_id, password));

		validated = login_result.validated;
		ws_result_status = login_result.ws_status;
		if((bool) (validated == new PBBoolean(false))) 
		{
			ws_result_message = login_result.ws_message;
		
			ws_result.ws_status = ws_result_status;
			ws_result.ws_message = ws_result_message;
		} 
		else if((bool) (PBSystemFunctions.Upper(type_ind) == new PBString("MODIFY"))) 
		{
		
			// Proceeds only when allowance_date is non-null, non-empty and parses as a date;
			// otherwise the else branch returns status -1.
			if((bool) !(PBSystemFunctions.IsNull((PBAny) allowance_date) | allowance_date == new PBString("") | !PBSystemFunctions.IsDate(allowance_date)))
			{
				ls_allowance_date = allowance_date;
				ld_allowance_date = PBSystemFunctions.DateTime((PBAny) ls_allowance_date);

				c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);

				// Rows are matched by comparing date_used, converted to text with style 120
				// (year-month-day hours:minutes:seconds), against the caller's string as sent, so
				// the string must equal that text form to hit a row.
				DBStatement update_statement = new DBStatement(new string[] { "update sr_addr_allow    set no_used = ", "    where address_id = ", "    and service_code = ", "    and request_code = ", "    and function_code = ", "    and convert (char,date_used,120)= ", " " }, new IPBValue[] { number_used, address_id, service_code, request_code, function_code, ls_allowance_date });
				PBSQL.Update(PBWebSession.CurrentSession.rtthis, update_statement, new IPBValue[] { number_used, address_id, service_code, request_code, function_code, ls_allowance_date }, c__traveller.GetCurrentApplication().sqlca);

				if((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0)))
				{
					PBSQL.Commit(PBWebSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				}
				else
				{
					// On failure the message gets the database error text appended, and the
					// pending update is rolled back before returning.
					ws_result.ws_status = (PBLong) new PBInt(-1);
					ws_result.ws_message = new PBString("Error - Updating annual allowance: ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
	
					PBSQL.Rollback(PBWebSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
	
					return ws_result;
				}
			}
			else
			{
				ws_result.ws_status = (PBLong) new PBInt(-1);
				ws_result.ws_message = new PBString("Error - please provide an allowance date to modify");
				return ws_result;
			}
		}
		else
		{
			// Any type_ind other than MODIFY, compared after upper-casing, takes this insert path.
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);

			// The new row's date_used is the current date and time; allowance_date is not used on
			// this path.
			ld_allowance_date = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());
		
			// Null property_no and function_code are stored as empty strings.
			if((bool) PBSystemFunctions.IsNull((PBAny) property_no)) 
			{
				property_no = new PBString("");
			}
		
			if((bool) PBSystemFunctions.IsNull((PBAny) function_code)) 
			{
				function_code = new PBString("");
			}

			DBStatement insert_statement = new DBStatement(new string[] { "insert into sr_addr_allow (address_id,   service_code,   request_code,   function_code,   date_used,   property_no,   no_used)   values (", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ")" }, new IPBValue[] { address_id, service_code, request_code, function_code, ld_allowance_date, property_no, number_used });
			PBSQL.Insert(PBWebSession.CurrentSession.rtthis, insert_statement, new IPBValue[] { address_id, service_code, request_code, function_code, ld_allowance_date, property_no, number_used }, c__traveller.GetCurrentApplication().sqlca);

			if((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0)))
			{
				PBSQL.Commit(PBWebSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			else
			{
				// On failure the message gets the database error text appended, and the pending
				// insert is rolled back before returning.
				ws_result.ws_status = (PBLong) new PBInt(-1);
				ws_result.ws_message = new PBString("Error - inserting annual allowance : ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
	
				PBSQL.Rollback(PBWebSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
	
				return ws_result;
			}
		}
	
		// On success the result is returned as created, with no status or message set here.
		return ws_result;
	}

}
