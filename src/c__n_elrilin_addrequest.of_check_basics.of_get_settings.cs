/*
 * Validates the codes on a new service request against lookup tables and loads the settings that
 * adding it uses. of_check_basics checks service, request, function, centre, received-by officer
 * and received-via in that order. Each check is a single-value select through the current
 * application's sqlca, and the first failure sets errormessage and returns false. On success it
 * copies the inputs into the istr_ fields and, if a due date is given and the request needs a
 * booking, refuses when the booking limit is reached. of_get_settings reads system defaults from
 * sr_parameters and picks the request id.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
public partial class c__n_elrilin_addrequest : PBNonVisualObject
{
	#region Auto-Generated User Function
	[PBFunction("of_check_basics", PBModifier.Private, PBFunctionType.UserFunction)]
	private PBBoolean of_check_basics()
	{
		PBString ls_needfunc = PBString.DefaultValue;
		PBString ls_oride_ind = PBString.DefaultValue;
		PBString ls_ind_option = PBString.DefaultValue;
		PBString ls_scratch = PBString.DefaultValue;
		PBBoolean lb_ret = PBBoolean.DefaultValue;
		PBBoolean lb_max = PBBoolean.DefaultValue;

		lb_ret = new PBBoolean(true);

		// Defaults to "N" so the booking-limit call still gets an override flag when no function
		// code is given; only the function lookup replaces it.
		ls_oride_ind = "N";

		//Check for missing parameters
		//1. service
		if (PBSystemFunctions.IsNull(this.servicecode) || this.servicecode == new PBString(""))
		{
			// Invalid/Missing service
			this.errormessage = new PBString("Invalid/Missing service");
			return new PBBoolean(false);
		}
		//2. request
		if (PBSystemFunctions.IsNull(this.requestcode) || this.requestcode == new PBString(""))
		{
			// Invalid/Missing request
			this.errormessage = new PBString("Invalid/Missing request");
			return new PBBoolean(false);
		}

		//Does the request relate to the service
        IPBValue[] _args__1 = new IPBValue[1];
        // The output slot is seeded with the local, and PBSQL.Select writes the fetched column
        // back into slot 0, which is read out after the call.
        _args__1[0] = ls_needfunc;
		nint _obj__1 = PBSession.CurrentSession.rtthis;
		IPBValue[] _args__4;
		IPBValue[] _args__5;
		// The SQL text fragments alternate with the values passed beside them: servicecode goes
		// after the first fragment and requestcode after the second.
		DBStatement SelectSQLVar__4 = new DBStatement(new string[]{ "select need_function     from sr_request_types    where service_code = ", "    and request_code = ", " "}, 
			new IPBValue[]{ this.servicecode, this.requestcode });
		DBOutputVarInfo[] _outputVarInfo__6 = new DBOutputVarInfo[1];
		_outputVarInfo__6[0] =  new DBOutputVarInfo(false);
		DBStatement SelectSQLVar__6 = new DBStatement(SelectSQLVar__4, _outputVarInfo__6);
		IPBValue[] SelectSQLVar__7 = new IPBValue[]{ this.servicecode, this.requestcode };
		_args__4 = SelectSQLVar__7;
		_args__5 = _args__1;
		PBDataType[] _dataType__7 = new PBDataType[1];
		_dataType__7[0] =  PBDataType.String;
		PBSQL.Select(_obj__1, SelectSQLVar__6, _args__4, _args__5, _dataType__7, c__traveller.GetCurrentApplication().sqlca);

		ls_needfunc = (PBString)_args__1[0];

		// Any nonzero SQLCode rejects the request, whether no matching row was found or the select
		// failed, so an unknown service and request pairing gives the same message as a missing
		// one.
		if (c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)(new PBInt(0)))
		{
			// Invalid/Missing request
			this.errormessage = new PBString("Invalid/Missing request");
			return new PBBoolean(false);
		}

		//Check validity of function if provided
		if (PBSystemFunctions.IsNull(this.functioncode) || PBSystemFunctions.Trim(this.functioncode) == new PBString(""))
		{
			// A blank function is accepted unless need_function for this service and request is
			// exactly "Y".
			if (ls_needfunc == new PBString("Y"))
			{
				// Invalid/Missing function
				this.errormessage = new PBString("Invalid/Missing function");
				return new PBBoolean(false);
			}
		}
		else
		{
			IPBValue[] _args__2 = new IPBValue[1];
			_args__2[0] = ls_scratch;
			nint _obj__2 = PBSession.CurrentSession.rtthis;
			IPBValue[] _args__8;
			IPBValue[] _args__9;
			DBStatement SelectSQLVar__8 = new DBStatement(new string[]{ "select oride_ind     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " "}, 
				new IPBValue[]{ this.servicecode, this.requestcode, this.functioncode });
			DBOutputVarInfo[] _outputVarInfo__10 = new DBOutputVarInfo[1];
			_outputVarInfo__10[0] =  new DBOutputVarInfo(false);
			DBStatement SelectSQLVar__10 = new DBStatement(SelectSQLVar__8, _outputVarInfo__10);
			IPBValue[] SelectSQLVar__11 = new IPBValue[]{ this.servicecode, this.requestcode, this.functioncode };
			_args__8 = SelectSQLVar__11;
			_args__9 = _args__2;
			PBDataType[] _dataType__11 = new PBDataType[1];
			_dataType__11[0] =  PBDataType.String;
			PBSQL.Select(_obj__2, SelectSQLVar__10, _args__8, _args__9, _dataType__11, c__traveller.GetCurrentApplication().sqlca);

			// The function row's oride_ind is kept for the later booking-limit call; ls_scratch
			// only mirrors it.
			ls_oride_ind = (PBString)_args__2[0];
			ls_scratch = ls_oride_ind;

			if (c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)(new PBInt(0)))
			{
				// Invalid/Missing function
				this.errormessage = new PBString("Invalid/Missing function");
				return new PBBoolean(false);
			}
		}

		//Check validity of centre
		//ALWAYS REQUIRED
		//check nulls
		if (PBSystemFunctions.IsNull(this.centrecode) || PBSystemFunctions.Trim(this.centrecode) == new PBString(""))
		{
			// Invalid/Missing centre
			this.errormessage = new PBString("Invalid/Missing centre");
			return new PBBoolean(false);
		}

		//centre exists
		IPBValue[] _args__3 = new IPBValue[1];
		// ls_scratch is reused as a throwaway output from here on. Only SQLCode matters for these
		// existence checks, and the fetched value is never read.
		_args__3[0] = ls_scratch;
		nint _obj__3 = PBSession.CurrentSession.rtthis;
		IPBValue[] _args__12;
		IPBValue[] _args__13;
		DBStatement SelectSQLVar__12 = new DBStatement(new string[]{ "select centre_code     from sr_centre_type    where centre_code = ", " "}, 
			new IPBValue[]{ this.centrecode });
		DBOutputVarInfo[] _outputVarInfo__14 = new DBOutputVarInfo[1];
		_outputVarInfo__14[0] =  new DBOutputVarInfo(false);
		DBStatement SelectSQLVar__14 = new DBStatement(SelectSQLVar__12, _outputVarInfo__14);
		IPBValue[] SelectSQLVar__15 = new IPBValue[]{ this.centrecode };
		_args__12 = SelectSQLVar__15;
		_args__13 = _args__3;
		PBDataType[] _dataType__15 = new PBDataType[1];
		_dataType__15[0] =  PBDataType.String;
		PBSQL.Select(_obj__3, SelectSQLVar__14, _args__12, _args__13, _dataType__15, c__traveller.GetCurrentApplication().sqlca);

		ls_scratch = (PBString)_args__3[0];

		// A centre code that is not in sr_centre_type fails here with the same message as a blank
		// one.
		if (c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)(new PBInt(0)))
		{
			// Invalid/Missing centre
			this.errormessage = new PBString("Invalid/Missing centre");
			return new PBBoolean(false);
		}

		//Check validity of receivedby
		if (PBSystemFunctions.IsNull(this.rec_by) || this.rec_by == new PBString(""))
		{
			// Invalid/Missing received by officer
			this.errormessage = new PBString("Invalid/Missing received by officer");
			return new PBBoolean(false);
		}

		//exists
		IPBValue[] _args__28 = new IPBValue[1];
		_args__28[0] = ls_scratch;
		nint _obj__4 = PBSession.CurrentSession.rtthis;
		IPBValue[] _args__16;
		IPBValue[] _args__17;
		DBStatement SelectSQLVar__16 = new DBStatement(new string[]{ "select responsible_code     from sr_responsible    where responsible_code = ", " "}, 
			new IPBValue[]{ this.rec_by });
		DBOutputVarInfo[] _outputVarInfo__18 = new DBOutputVarInfo[1];
		_outputVarInfo__18[0] =  new DBOutputVarInfo(false);
		DBStatement SelectSQLVar__18 = new DBStatement(SelectSQLVar__16, _outputVarInfo__18);
		IPBValue[] SelectSQLVar__19 = new IPBValue[]{ this.rec_by };
		_args__16 = SelectSQLVar__19;
		_args__17 = _args__28;
		PBDataType[] _dataType__19 = new PBDataType[1];
		_dataType__19[0] =  PBDataType.String;
		PBSQL.Select(_obj__4, SelectSQLVar__18, _args__16, _args__17, _dataType__19, c__traveller.GetCurrentApplication().sqlca);

		ls_scratch = (PBString)_args__28[0];

		// The received-by code must exist as a responsible_code in sr_responsible.
		if (c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)(new PBInt(0)))
		{
			// Invalid/Missing received by officer
			this.errormessage = new PBString("Invalid/Missing received by officer");
			return new PBBoolean(false);
		}

		//Check validity of received via
		if (PBSystemFunctions.IsNull(this.received_via) || this.received_via == new PBString(""))
		{
			// Invalid/Missing received via
			this.errormessage = new PBString("Invalid/Missing received via");
			return new PBBoolean(false);
		}

		//exists
		IPBValue[] _args__29 = new IPBValue[1];
		_args__29[0] = ls_scratch;
		nint _obj__5 = PBSession.CurrentSession.rtthis;
		IPBValue[] _args__20;
		IPBValue[] _args__21;
		DBStatement SelectSQLVar__20 = new DBStatement(new string[]{ "select received_code     from sr_how_received    where received_code = ", " "}, 
			new IPBValue[]{ this.received_via });
		DBOutputVarInfo[] _outputVarInfo__22 = new DBOutputVarInfo[1];
		_outputVarInfo__22[0] =  new DBOutputVarInfo(false);
		DBStatement SelectSQLVar__22 = new DBStatement(SelectSQLVar__20, _outputVarInfo__22);
		IPBValue[] SelectSQLVar__23 = new IPBValue[]{ this.received_via };
		_args__20 = SelectSQLVar__23;
		_args__21 = _args__29;
		PBDataType[] _dataType__23 = new PBDataType[1];
		_dataType__23[0] =  PBDataType.String;
		PBSQL.Select(_obj__5, SelectSQLVar__22, _args__20, _args__21, _dataType__23, c__traveller.GetCurrentApplication().sqlca);

		ls_scratch = (PBString)_args__29[0];

		// The received-via code must exist as a received_code in sr_how_received.
		if (c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)(new PBInt(0)))
		{
			// Invalid/Missing received via
			this.errormessage = new PBString("Invalid/Missing received via");
			return new PBBoolean(false);
		}

		//load variables
		this.istr_service = this.servicecode;
		this.istr_request = this.requestcode;
		this.istr_function = this.functioncode;
		this.istr_received_via = this.received_via;
		this.istr_priority = this.priority;
		this.istr_centre = this.centrecode;

		//check for booking limit
		PBString ls_booking = PBString.DefaultValue;
		

		// due_date is text. It is compared as a string here and converted with Date only when it
		// is passed to the limit check.
		ls_booking = this.due_date;

		// A null, empty or "1900-01-01" due date means no booking date, so the whole limit check
		// is skipped. For example, due_date "1900-01-01" falls straight through to return true.
		if (!(PBSystemFunctions.IsNull(ls_booking) || ls_booking == new PBString("") || ls_booking == new PBString("1900-01-01")))
		{
			//Check to see if this service requires a date
			//f_rs_chk_book_ind - returns requires booking indicator Y/N
			ls_ind_option = c__f_rs_chk_book_ind.f_rs_chk_book_ind(this.istr_service, this.istr_request, this.istr_function);
			// The limit is checked only when f_rs_chk_book_ind gives exactly "Y" for this service,
			// request and function.
			if (ls_ind_option == new PBString("Y"))
			{
				//Booking Required
				lb_max = c__f_rs_chk_book_max.f_rs_chk_book_max(this.servicecode, this.requestcode, new PBString(""), PBSystemFunctions.Date(ls_booking), this.functioncode, ls_oride_ind);
				if (lb_max == new PBBoolean(true))
				{
					// Service is at maximum bookings for 
					this.errormessage = new PBString("Service is at maximum bookings for ") + ls_booking;
					return new PBBoolean(false);
				}
			}
		}

		// Every failing branch has already returned false, so lb_ret is still true when control
		// gets here.
		return lb_ret;
	}
	#endregion

	#region Auto-Generated User Function
	[PBFunction("of_get_settings", PBModifier.Private, PBFunctionType.UserFunction)]
	private void of_get_settings()
	{
		//default values for variables
		IPBValue[] _args__6 = new IPBValue[4];
		// The four instance fields seed the output slots, and the select below overwrites them
		// with the sys_property, wb_ntype, wb_atype and wb_ltype columns in that order.
		_args__6[0] = this.istr_prop_sys;
		_args__6[1] = this.istr_def_ntype;
		_args__6[2] = this.istr_def_atype;
		_args__6[3] = this.istr_def_ltype;
		nint _obj__7 = PBSession.CurrentSession.rtthis;
		IPBValue[] _args__24;
		IPBValue[] _args__25;
		// The query has no WHERE clause and no input values, which is why _args__24 is null; it
		// reads sr_parameters as a single row of settings.
		DBStatement SelectSQLVar__24 = new DBStatement(new string[]{ "select sys_property,wb_ntype,wb_atype,wb_ltype     from sr_parameters "}, null);
		DBOutputVarInfo[] _outputVarInfo__26 = new DBOutputVarInfo[4];
		_outputVarInfo__26[0] =  new DBOutputVarInfo(false);
		_outputVarInfo__26[1] =  new DBOutputVarInfo(false);
		_outputVarInfo__26[2] =  new DBOutputVarInfo(false);
		_outputVarInfo__26[3] =  new DBOutputVarInfo(false);
		DBStatement SelectSQLVar__26 = new DBStatement(SelectSQLVar__24, _outputVarInfo__26);
		_args__24 = null;
		_args__25 = _args__6;
		PBDataType[] _dataType__27 = new PBDataType[4];
		_dataType__27[0] =  PBDataType.String;
		_dataType__27[1] =  PBDataType.String;
		_dataType__27[2] =  PBDataType.String;
		_dataType__27[3] =  PBDataType.String;
		PBSQL.Select(_obj__7, SelectSQLVar__26, _args__24, _args__25, _dataType__27, c__traveller.GetCurrentApplication().sqlca);
    
		// The fetched values are copied back from the output array by position, matching the
		// column order of the select.
		this.istr_prop_sys = (PBString)_args__6[0];
		this.istr_def_ntype = (PBString)_args__6[1];
		this.istr_def_atype = (PBString)_args__6[2];
		this.istr_def_ltype = (PBString)_args__6[3];

		//check for nulls
		if (PBSystemFunctions.IsNull(this.istr_def_atype))
		{
			this.istr_def_atype = new PBString("");
		}

		if (PBSystemFunctions.IsNull(this.istr_def_ltype))
		{
			this.istr_def_ltype = new PBString("");
		}

		//set officer variable
		this.istr_inp_officer = this.rec_by;

		//default the request_id
		if (this.request_id > (PBLong)(new PBInt(0)))
		{
			this.il_req_id = this.request_id;
		}
		else
		{
			this.il_req_id = c__f_rs_set_next_no.f_rs_set_next_no();
		}
	}
	#endregion
}
