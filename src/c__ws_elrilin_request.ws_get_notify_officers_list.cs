/*
 * Builds the list of people to be notified about one request, for a web-service caller. The
 * caller's credentials are checked first; if the check fails, only the login status and message
 * are copied into the result. Otherwise a second transaction is connected with sqlca's connection
 * settings. Two cursors then add every assigned action officer and every customer name. Fixed
 * entries follow for the input officer and the request officer, each filled with a name, email and
 * mobile number. Last, a sender address is chosen: a configured value or, failing that, the
 * caller's own address.
 */
using System;
using System.Data;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__ws_elrilin_request : PBNonVisualObject
{
	/// <summary>
	/// Public web-service entry point; the same result object is returned on both the failed-login
	/// path and the success path, so callers must inspect ws_status and ws_message before reading
	/// the officer list.
	/// </summary>
	[PBFunctionAttribute("ws_get_notify_officers_list", PBModifier.Public, PBFunctionType.WebServiceFunction)]
	public virtual c__officer_notify_list ws_get_notify_officers_list(PBString user_id,PBString password,PBLong request_id,PBLong action_id)
	{
		// #Forward Declares

			PBLong idx=PBLong.DefaultValue;
			PBLong out_id_actioning=PBLong.DefaultValue;
			PBString out_id_ccd=PBString.DefaultValue;
			PBLong out_name_code=PBLong.DefaultValue;
			PBString out_code=PBString.DefaultValue;
			PBString surname=PBString.DefaultValue;
			PBString given_names=PBString.DefaultValue;
			PBString mail_id=PBString.DefaultValue;
			PBString mobile_no=PBString.DefaultValue;
			PBString officer_name=PBString.DefaultValue;
			PBString from_email=PBString.DefaultValue;
			PBString pi_from_email_type=PBString.DefaultValue;
			PBString invalid_email_address=PBString.DefaultValue;
			// Login outcome from f_check_login; only false sends control to the error branch.
			PBBoolean valid=PBBoolean.DefaultValue;
			PBTransaction ld_tran=null;

		// #openstruct

			c__officer_notify_list _officer_notify_list=(c__officer_notify_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__officer_notify_list));
			c__login_result _login_result=(c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));

		// #inlinedeclares

			DBCursor dbc_get_act_ccds1;
			DBCursor dbc_get_act_ccds2;
			IPBValue[] fetch_values;
			IPBValue[] select_values;


		//#code

		_login_result = ((c__login_result)PBSystemFunctions.PBClone((PBPowerObject)c__f_check_login.f_check_login(user_id,password)));
		// From here out_id_actioning and invalid_email_address carry the login status and message,
		// not their named meanings.
		valid	=	_login_result.validated;
		out_id_actioning	=	_login_result.ws_status;
		// On failure no database work happens and officer_notify_dets stays empty.
		if ((bool)(valid == new PBBoolean(false)))
		{
		   invalid_email_address	=	_login_result.ws_message;
		   _officer_notify_list.ws_status	=	out_id_actioning;
		   _officer_notify_list.ws_message	=	invalid_email_address;
		}
		else
		{
		   // The new transaction copies sqlca's DBMS, database, login and DBParm, so it connects
		   // to the same database as sqlca but as a separate connection; PBSQL.Start below opens
		   // it.
		   ld_tran	=	((PBTransaction)(CreateInstance(typeof(PBTransaction))));
		   ld_tran.DBMS	=	c__traveller.GetCurrentApplication().sqlca.DBMS;
		   ld_tran.Database	=	c__traveller.GetCurrentApplication().sqlca.Database;
		   ld_tran.LogID	=	c__traveller.GetCurrentApplication().sqlca.LogID;
		   ld_tran.LogPass	=	c__traveller.GetCurrentApplication().sqlca.LogPass;
		   ld_tran.DBParm	=	c__traveller.GetCurrentApplication().sqlca.DBParm;
			// #DBConnect
				PBSQL.Start(PBSession.CurrentSession.rtthis, ld_tran, (bool)c__traveller.GetCurrentApplication().FreeDBLibraries);
		
		// #DBDeclares
		
			dbc_get_act_ccds1 = new DBCursor("__DBVARPrefix_c1", new string[]{"select distinct (responsible_code)from sr_assigned_to where request_id = ", " "}, new IPBValue[]{request_id}, c__traveller.GetCurrentApplication().sqlca);
		
		// #DBOpen
			PBSQL.Open(PBSession.CurrentSession.rtthis, dbc_get_act_ccds1);
		
		// #DBFETCH
			do
			{	
				// The fetch buffer is rebuilt each pass around the current out_code so the fetched
				// value can be read back from slot 0.
				fetch_values = new IPBValue[]{out_code};
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, (DBDeclaration)dbc_get_act_ccds1, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.String}, fetch_values);
				out_code = (PBString)fetch_values[0];
			
				// A row is added only when the fetch succeeds (SQLCode 0); end of rows or an error
				// ends the loop without adding anything, since the loop continues only while
				// SQLCode stays 0.
				if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)))
					{
					idx++;
					((c__officer_notify_details)((PBArray)_officer_notify_list.officer_notify_dets)[_officer_notify_list.officer_notify_dets.Extend((int)idx)]).officer_code	=	out_code;
					((c__officer_notify_details)((PBArray)_officer_notify_list.officer_notify_dets)[_officer_notify_list.officer_notify_dets.Extend((int)idx)]).officer_type		=	new PBString("A");
					((c__officer_notify_details)((PBArray)_officer_notify_list.officer_notify_dets)[_officer_notify_list.officer_notify_dets.Extend((int)idx)]).officer_type_name	=	new PBString("Action");
					// The lookup runs on ld_tran, not sqlca, so the SQLCode tested by the loop
					// still reflects the cursor fetch rather than this select.
					select_values = new IPBValue[]{PBString.DefaultValue,PBString.DefaultValue,PBString.DefaultValue,PBString.DefaultValue};
					PBSQL.Select(PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[]{"select surname,given_names,mail_id,mobile_no     from sr_responsible    where responsible_code = "," "},new IPBValue[]{out_code}),new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}),new IPBValue[]{out_code},select_values,new PBDataType[]{PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String},ld_tran);
					surname = (PBString)select_values[0];
					given_names = (PBString)select_values[1];
					mail_id = (PBString)select_values[2];
					mobile_no = (PBString)select_values[3];
					// Null name parts become empty strings so the concatenation below cannot yield
					// null; a blank mail_id or mobile_no is passed through unchanged.
					if((bool)PBSystemFunctions.IsNull(surname))
						surname	=	new PBString("");
					if((bool)PBSystemFunctions.IsNull(given_names))
						given_names	=	new PBString("");
					// Trim drops the joining space when a part is empty: given "Ann" with a null
					// surname gives "Ann ", trimmed to "Ann"; both null gives "".
					officer_name	=	PBSystemFunctions.Trim(given_names + new PBString(" ") + surname);
					((c__officer_notify_details)((PBArray)_officer_notify_list.officer_notify_dets)[_officer_notify_list.officer_notify_dets.Extend((int)idx)]).officer_name		=	officer_name;
					((c__officer_notify_details)((PBArray)_officer_notify_list.officer_notify_dets)[_officer_notify_list.officer_notify_dets.Extend((int)idx)]).officer_email		=	mail_id;
					((c__officer_notify_details)((PBArray)_officer_notify_list.officer_notify_dets)[_officer_notify_list.officer_notify_dets.Extend((int)idx)]).officer_mobile		=	mobile_no;
					}
			}while(!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)));
		
		// #DBClose
			PBSQL.Close(PBSession.CurrentSession.rtthis, (DBDeclaration)dbc_get_act_ccds1);
		
		// #DBDeclares
		
			dbc_get_act_ccds2 = new DBCursor("__DBVARPrefix_c2", new string[]{"select name_id from sr_req_names where request_id = ", " "}, new IPBValue[]{request_id}, c__traveller.GetCurrentApplication().sqlca);
		
		// #DBOpen
			PBSQL.Open(PBSession.CurrentSession.rtthis, dbc_get_act_ccds2);
		
		// #DBFETCH
			do
			{	
				// Customer ids are fetched as Long, unlike the string responsible codes of the
				// first cursor.
				fetch_values = new IPBValue[]{out_name_code};
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, (DBDeclaration)dbc_get_act_ccds2, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long}, fetch_values);
				out_name_code = (PBLong)fetch_values[0];
			
				// Same success test as the first loop; each fetched name_id becomes one entry of
				// type D.
				if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)))
					{
						idx++;
						((c__officer_notify_details)((PBArray)_officer_notify_list.officer_notify_dets)[_officer_notify_list.officer_notify_dets.Extend((int)idx)]).officer_code	=	PBSystemFunctions.String(out_name_code);
						((c__officer_notify_details)((PBArray)_officer_notify_list.officer_notify_dets)[_officer_notify_list.officer_notify_dets.Extend((int)idx)]).officer_type		=	new PBString("D");
						((c__officer_notify_details)((PBArray)_officer_notify_list.officer_notify_dets)[_officer_notify_list.officer_notify_dets.Extend((int)idx)]).officer_type_name	=	new PBString("Customer");
						select_values = new IPBValue[]{PBString.DefaultValue,PBString.DefaultValue,PBString.DefaultValue,PBString.DefaultValue};
						// Customer details come from sr_new_name, whose address column is
						// email_address rather than mail_id; the lookup again uses ld_tran.
						PBSQL.Select(PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[]{"select surname,given_names,email_address,mobile_no     from sr_new_name    where name_id = "," "},new IPBValue[]{out_name_code}),new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}),new IPBValue[]{out_name_code},select_values,new PBDataType[]{PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String},ld_tran);
						surname = (PBString)select_values[0];
						given_names = (PBString)select_values[1];
						mail_id = (PBString)select_values[2];
						mobile_no = (PBString)select_values[3];
						if((bool)PBSystemFunctions.IsNull(surname))
							surname	=	new PBString("");
						if((bool)PBSystemFunctions.IsNull(given_names))
							given_names	=	new PBString("");
						// Same null-to-empty handling and trimming as for action officers.
						officer_name	=	PBSystemFunctions.Trim(given_names + new PBString(" ") + surname);
						((c__officer_notify_details)((PBArray)_officer_notify_list.officer_notify_dets)[_officer_notify_list.officer_notify_dets.Extend((int)idx)]).officer_name		=	officer_name;
						((c__officer_notify_details)((PBArray)_officer_notify_list.officer_notify_dets)[_officer_notify_list.officer_notify_dets.Extend((int)idx)]).officer_email		=	mail_id;
						((c__officer_notify_details)((PBArray)_officer_notify_list.officer_notify_dets)[_officer_notify_list.officer_notify_dets.Extend((int)idx)]).officer_mobile	=	mobile_no;
					}
			}while(!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)));
		
		// #DBClose
			PBSQL.Close(PBSession.CurrentSession.rtthis, (DBDeclaration)dbc_get_act_ccds2);
			// ld_tran is stopped only after both cursors are closed; every later select runs on
			// sqlca.
			PBSQL.Stop(PBSession.CurrentSession.rtthis, ld_tran);
		
		// One row of sr_requests supplies the request's responsible_code and received_by, which
		// feed the two fixed entries below.
		select_values = new IPBValue[]{out_code,out_id_ccd};
		PBSQL.Select(PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[]{"select responsible_code,received_by     from sr_requests    where request_id = "," "},new IPBValue[]{request_id}),new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false)}),new IPBValue[]{request_id},select_values,new PBDataType[]{PBDataType.String,PBDataType.String},c__traveller.GetCurrentApplication().sqlca);
		out_code = (PBString)select_values[0];
		out_id_ccd = (PBString)select_values[1];
		
		// The input entry (type I, code received_by) is always appended, even when the request row
		// or the officer lookup returns nothing.
		idx++;
		((c__officer_notify_details)((PBArray)_officer_notify_list.officer_notify_dets)[_officer_notify_list.officer_notify_dets.Extend((int)idx)]).officer_code		=	out_id_ccd;
		((c__officer_notify_details)((PBArray)_officer_notify_list.officer_notify_dets)[_officer_notify_list.officer_notify_dets.Extend((int)idx)]).officer_type		=	new PBString("I");
		((c__officer_notify_details)((PBArray)_officer_notify_list.officer_notify_dets)[_officer_notify_list.officer_notify_dets.Extend((int)idx)]).officer_type_name	=	new PBString("Input");
		select_values = new IPBValue[]{PBString.DefaultValue,PBString.DefaultValue,PBString.DefaultValue,PBString.DefaultValue};
		// Looks up received_by in sr_responsible, the same table used for action officers.
		PBSQL.Select(PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[]{"select surname,given_names,mail_id,mobile_no     from sr_responsible    where responsible_code = "," "},new IPBValue[]{out_id_ccd}),new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}),new IPBValue[]{out_id_ccd},select_values,new PBDataType[]{PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String},c__traveller.GetCurrentApplication().sqlca);
		surname = (PBString)select_values[0];
		given_names = (PBString)select_values[1];
		mail_id = (PBString)select_values[2];
		mobile_no = (PBString)select_values[3];
		// Same null-to-empty and trim rule, so officer_name is a string even when no matching
		// officer row exists.
		if((bool)PBSystemFunctions.IsNull(surname))
			surname	=	new PBString("");
		if((bool)PBSystemFunctions.IsNull(given_names))
			given_names	=	new PBString("");
		officer_name	=	PBSystemFunctions.Trim(given_names + new PBString(" ") + surname);
		((c__officer_notify_details)((PBArray)_officer_notify_list.officer_notify_dets)[_officer_notify_list.officer_notify_dets.Extend((int)idx)]).officer_name		=	officer_name;
		((c__officer_notify_details)((PBArray)_officer_notify_list.officer_notify_dets)[_officer_notify_list.officer_notify_dets.Extend((int)idx)]).officer_email		=	mail_id;
		((c__officer_notify_details)((PBArray)_officer_notify_list.officer_notify_dets)[_officer_notify_list.officer_notify_dets.Extend((int)idx)]).officer_mobile		=	mobile_no;
		
		// The request entry (type R, code responsible_code) is always appended last. It can repeat
		// a code already listed as type A, since entries are not checked for duplicates across
		// sources.
		idx++;
		((c__officer_notify_details)((PBArray)_officer_notify_list.officer_notify_dets)[_officer_notify_list.officer_notify_dets.Extend((int)idx)]).officer_code		=	out_code;
		((c__officer_notify_details)((PBArray)_officer_notify_list.officer_notify_dets)[_officer_notify_list.officer_notify_dets.Extend((int)idx)]).officer_type		=	new PBString("R");
		((c__officer_notify_details)((PBArray)_officer_notify_list.officer_notify_dets)[_officer_notify_list.officer_notify_dets.Extend((int)idx)]).officer_type_name	=	new PBString("Request");
		select_values = new IPBValue[]{PBString.DefaultValue,PBString.DefaultValue,PBString.DefaultValue,PBString.DefaultValue};
		// Same sr_responsible lookup, keyed by the request's responsible_code.
		PBSQL.Select(PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[]{"select surname,given_names,mail_id,mobile_no     from sr_responsible    where responsible_code = "," "},new IPBValue[]{out_code}),new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}),new IPBValue[]{out_code},select_values,new PBDataType[]{PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String},c__traveller.GetCurrentApplication().sqlca);
		surname = (PBString)select_values[0];
		given_names = (PBString)select_values[1];
		mail_id = (PBString)select_values[2];
		mobile_no = (PBString)select_values[3];
		if((bool)PBSystemFunctions.IsNull(surname))
			surname	=	new PBString("");
		if((bool)PBSystemFunctions.IsNull(given_names))
			given_names	=	new PBString("");
		// Name is built the same way as for every other entry.
		officer_name	=	PBSystemFunctions.Trim(given_names + new PBString(" ") + surname);
		((c__officer_notify_details)((PBArray)_officer_notify_list.officer_notify_dets)[_officer_notify_list.officer_notify_dets.Extend((int)idx)]).officer_name		=	officer_name;
		((c__officer_notify_details)((PBArray)_officer_notify_list.officer_notify_dets)[_officer_notify_list.officer_notify_dets.Extend((int)idx)]).officer_email		=	mail_id;
		((c__officer_notify_details)((PBArray)_officer_notify_list.officer_notify_dets)[_officer_notify_list.officer_notify_dets.Extend((int)idx)]).officer_mobile		=	mobile_no;
		
		
		// #INLINE
			from_email	=	c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"),new PBString("NotifyCustomerFromEmail"),new PBString(""));
		
		// GENERIC marks a sender address taken from configuration; it is changed only when that
		// value is missing.
		pi_from_email_type	=	new PBString("GENERIC");
		// A null or empty NotifyCustomerFromEmail setting both count as not configured.
		if((bool)(PBSystemFunctions.IsNull(from_email) | from_email == new PBString("")))
		{
		   select_values = new IPBValue[]{from_email};
		   // Finds the caller's own mail_id by user id, comparing both sides in upper case so
		   // letter case does not matter.
		   PBSQL.Select(PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[]{"select mail_id     from sr_responsible    where upper (user_id)= upper (", ")"},new IPBValue[]{user_id}),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),new IPBValue[]{user_id},select_values,new PBDataType[]{PBDataType.String},c__traveller.GetCurrentApplication().sqlca);
		   from_email = (PBString)select_values[0];
		   // PERSONAL tells the consumer that the sender address is the caller's own.
		   pi_from_email_type	=	new PBString("PERSONAL");
		}
		// from_email and from_email_type are set only on the success path; a failed login leaves
		// them at their defaults.
		_officer_notify_list.from_email			=	from_email;
		_officer_notify_list.from_email_type	=	pi_from_email_type;
		}
		// Both branches reach this return, so the result always carries either the login error or
		// the filled list.
		return _officer_notify_list;
	}
}
