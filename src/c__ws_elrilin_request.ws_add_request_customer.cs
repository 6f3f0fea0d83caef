/*
 * Links a contact name to a request for a web-service caller and reports the outcome as a status
 * and message. The caller's credentials are checked first, and a failed login returns the login's
 * status and message with no database work. A positive name_id in name_dets is checked against
 * sr_req_names so the same name is not linked twice. A zero or negative name_id creates a new
 * customer name through f_new_customer_name instead. Any name that has a positive id is then
 * inserted into sr_req_names on the application's shared sqlca transaction, and the insert is
 * committed or rolled back by hand.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Control;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_elrilin_request : PBNonVisualObject {

#region c__ws_elrilin_request.ws_add_request_customer()
	[PBFunction("ws_add_request_customer", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__ws_result ws_add_request_customer(PBString user_id, PBString password, PBLong request_id, c__name_details name_dets, PBString name_type) {
		PBLong ws_status = PBLong.DefaultValue;
		PBLong name_id = PBLong.DefaultValue;
		PBLong exist_ind = PBLong.DefaultValue;
		PBString ws_message = PBString.DefaultValue;
		PBString sqlerrtext = PBString.DefaultValue;
		PBString az_id = PBString.DefaultValue;
		PBString surname = PBString.DefaultValue;
		PBString given_names = PBString.DefaultValue;
		PBString initials = PBString.DefaultValue;
		PBString pref_title = PBString.DefaultValue;
		PBString telephone = PBString.DefaultValue;
		PBString work_phone = PBString.DefaultValue;
		PBString mobile_no = PBString.DefaultValue;
		PBString fax_no = PBString.DefaultValue;
		PBString email_address = PBString.DefaultValue;
		PBString company_name = PBString.DefaultValue;
		PBString w_ntype = PBString.DefaultValue;
		PBBoolean validated = PBBoolean.DefaultValue;
		// This result is returned on the error and success paths, but the new-customer branch
		// replaces it with the result of f_new_customer_name.
		c__ws_result ws_result = (c__ws_result)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		c__login_result login_results = (c__login_result)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__login_result));

		//************************************************************************/
		//* Function : u_ws_elrilin_request.ws_add_request_customer               */
		//* Allows the sales portal to insert a name on to a request, not same as*/
		//* as the app's customer                                                */
		//************************************************************************/
		login_results = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		validated = login_results.validated;
		ws_status = login_results.ws_status;

		// Only an explicit false stops here; the status and message are copied from the login
		// result, so the caller sees the login's own failure reason.
		if (validated == new PBBoolean(false)) {
			ws_message = login_results.ws_message;
			ws_result.ws_status = ws_status;
			ws_result.ws_message = ws_message;
			return ws_result;
		}

		// Get the user's responsible code
		{
			// The single output slot starts as az_id and is read back after the select; the user
			// id is bound into the gap between the two text fragments and compared
			// case-insensitively through upper on both sides.
			IPBValue[] _params1CS = new IPBValue[1];
			_params1CS[0] = az_id;
			nint _dbhClientCS = PBSession.CurrentSession.rtthis;
			IPBValue[] _paramReader2CS;
			IPBValue[] _paramDescriber2CS;
			string[] _stmtTxt2CS = new string[] {
				"select responsible_code " + 
				"    from sr_responsible " +
				"   where upper (user_id)= upper (",
				")"
			};
			IPBValue[] _paramBinder2CS = new IPBValue[1];
			_paramBinder2CS[0] = user_id;
			DBStatement _dbStmt2CS = new DBStatement(_stmtTxt2CS, _paramBinder2CS);
			DBOutputVarInfo[] __validValues2CS = {
			    new DBOutputVarInfo(false)};
			DBStatement _dbStmt3CS = new DBStatement(_dbStmt2CS, __validValues2CS);
			IPBValue[] _params3CS = new IPBValue[1];
			_params3CS[0] = user_id;
			_paramReader2CS = _params3CS;
			_paramDescriber2CS = _params1CS;
			PBDataType[] __validTypes3CS = new PBDataType[] { PBDataType.String };
			PBSQL.Select(_dbhClientCS, _dbStmt3CS, _paramReader2CS, _paramDescriber2CS, __validTypes3CS, c__traveller.GetCurrentApplication().sqlca);
			// az_id is used only when a new customer name is created, where it is passed as the
			// last argument to f_new_customer_name.
			az_id = (PBString)_params1CS[0];
		};

		// Get currently set contact details
		name_id = name_dets.name_id;
		// Every contact field is copied out of name_dets even though only name_id is used when
		// linking an existing name.
		surname = name_dets.surname;
		given_names = name_dets.given_names;
		initials = name_dets.initials;
		pref_title = name_dets.pref_title;
		telephone = name_dets.telephone;
		work_phone = name_dets.work_phone;
		mobile_no = name_dets.mobile_no;
		fax_no = name_dets.fax_no;
		email_address = name_dets.email_address;
		company_name = name_dets.company_name;

		// If name_id is Zero then insert a new contact, otherwise check the existing contact is not already linked
		if (name_id > new PBInt(0)) {
			// Check customer is already linked to the request 
			{
				// The statement counts rows in sr_req_names for this request and name; request_id
				// and name_id fill the two gaps in that order, and the Long result lands in
				// exist_ind.
				IPBValue[] _params5CS = new IPBValue[1];
				_params5CS[0] = exist_ind;
				nint _dbhClientCS = PBSession.CurrentSession.rtthis;
				IPBValue[] _paramReader6CS;
				IPBValue[] _paramDescriber6CS;
				string[] _stmtTxt6CS = new string[] {
					"select count (name_id) " +
					"   from sr_req_names " +
					"  where request_id = ",
					"    and name_id = ",
					" "
				};
				IPBValue[] _paramBinder6CS = new IPBValue[2];
				_paramBinder6CS[0] = request_id;
				_paramBinder6CS[1] = name_id;
				DBStatement _dbStmt6CS = new DBStatement(_stmtTxt6CS, _paramBinder6CS);
				DBOutputVarInfo[] __validValues6CS = {
				    new DBOutputVarInfo(false)};
				DBStatement _dbStmt7CS = new DBStatement(_dbStmt6CS, __validValues6CS);
				IPBValue[] _params7CS = new IPBValue[2];
				_params7CS[0] = request_id;
				_params7CS[1] = name_id;
				_paramReader6CS = _params7CS;
				_paramDescriber6CS = _params5CS;
				PBDataType[] __validTypes7CS = new PBDataType[] { PBDataType.Long };
				PBSQL.Select(_dbhClientCS, _dbStmt7CS, _paramReader6CS, _paramDescriber6CS, __validTypes7CS, c__traveller.GetCurrentApplication().sqlca);
				exist_ind = (PBLong)_params5CS[0];
			};

			// Any count above zero refuses the link; for request 42 the message reads "Error -
			// Name is already linked to request 42", and nothing is inserted.
			if (exist_ind > new PBInt(0)) {
				ws_result.ws_status = new PBInt(-1);
				ws_result.ws_message = new PBString("Error - Name is already linked to request ") + PBSystemFunctions.String(request_id);
				return ws_result;
			}
		} else {
			// No name number passed - insert as a new customer name
			ws_result = (c__ws_result)PBSystemFunctions.PBClone(c__f_new_customer_name.f_new_customer_name(name_id, surname, given_names, initials, pref_title, telephone, work_phone, mobile_no, fax_no, email_address, company_name, az_id));
			// The new customer's id is taken from ws_status; if it is not positive, the linking
			// block below is skipped and the final return passes that function's status and
			// message back unchanged.
			name_id = ws_result.ws_status;
		}

		// Both branches meet here, so name_id is either the caller's existing id that was not yet
		// linked or the id of a newly created name.
		if (name_id > new PBInt(0)) {
			// A null or empty name_type is replaced by the default wb_ntype read from
			// sr_parameters, a select with no where clause.
			if (PBSystemFunctions.IsNull(name_type) | name_type == new PBString("")) {
				// Select the default name type
				PBString _tmp1CS;
				IPBValue[] _params8CS = new IPBValue[1];
				_params8CS[0] = w_ntype;
				nint _dbhClientCS = PBSession.CurrentSession.rtthis;
				IPBValue[] _paramReader9CS;
				IPBValue[] _paramDescriber9CS;
				string[] _stmtTxt9CS = new string[] {
					"select wb_ntype " + 
					"    from sr_parameters "
				};
				IPBValue[] _paramBinder9CS = null;
				DBStatement _dbStmt9CS = new DBStatement(_stmtTxt9CS, _paramBinder9CS);
				DBOutputVarInfo[] __validValues9CS = {
				    new DBOutputVarInfo(false)};
				DBStatement _dbStmt10CS = new DBStatement(_dbStmt9CS, __validValues9CS);
				_paramReader9CS = _paramBinder9CS;
				_paramDescriber9CS = _params8CS;
				PBDataType[] __validTypes10CS = new PBDataType[] { PBDataType.String };
				PBSQL.Select(_dbhClientCS, _dbStmt10CS, _paramReader9CS, _paramDescriber9CS, __validTypes10CS, c__traveller.GetCurrentApplication().sqlca);
				w_ntype = (PBString)_params8CS[0];
				_tmp1CS = w_ntype;
				// A null default becomes an empty string, so the insert gets "" rather than null
				// for name_type.
				if (PBSystemFunctions.IsNull(_tmp1CS))
					_tmp1CS = new PBString("");
				name_type = _tmp1CS;
			}

			// Turning off AutoCommit lets the insert below be committed or rolled back explicitly
			// depending on SQLCode.
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
			{
				nint _dbhClientCS = PBSession.CurrentSession.rtthis;
				string[] _stmtTxt11CS = new string[] {
					"insert sr_req_names (request_id,name_id,name_type) " +
					"  values (",
					",",
					",",
					")"
				};
				// The three bound values fill the three gaps between the four text fragments in
				// column order: request_id, name_id, name_type.
				IPBValue[] _paramBinder11CS = new IPBValue[3];
				_paramBinder11CS[0] = request_id;
				_paramBinder11CS[1] = name_id;
				_paramBinder11CS[2] = name_type;
				DBStatement _dbStmt11CS = new DBStatement(_stmtTxt11CS, _paramBinder11CS);
				IPBValue[] _params12CS = new IPBValue[3];
				_params12CS[0] = request_id;
				_params12CS[1] = name_id;
				_params12CS[2] = name_type;
				PBSQL.Insert(_dbhClientCS, _dbStmt11CS, _params12CS, c__traveller.GetCurrentApplication().sqlca);
			};

			// SQLCode 0 means the insert succeeded; the commit makes it permanent and the result
			// is overwritten with status 0 and a success message naming the request.
			if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)) {
				PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				ws_result.ws_status = new PBInt(0);
				ws_result.ws_message = new PBString("Success -  Name is linked to request ") + PBSystemFunctions.String(request_id);
				return ws_result;
			}

			// The error text is read before the rollback, because the rollback is itself an SQL
			// call on the same transaction object and updates its status fields.
			sqlerrtext = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
			PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			ws_result.ws_status = new PBInt(-1);
			ws_result.ws_message = sqlerrtext;
		}

		// Return name_id details
		return ws_result;
	}

#endregion
}
