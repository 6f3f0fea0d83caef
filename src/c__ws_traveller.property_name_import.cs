/*
 * Copies one name record, found by its counter in nucname, into sr_new_name under a newly assigned
 * id, and reports the outcome on a name details object. ws_get_p_name_dets reads the row through
 * this.proptransobj, replaces null text with empty strings, shortens some fields, and moves
 * business or company names into company_name. It then passes the object to ws_new_name.
 * ws_new_name cuts every field to fixed lengths, takes an id from f_rs_set_name_no, and inserts
 * the row through the application's sqlca with AutoCommit off. It then commits or rolls back and
 * writes name_id, ws_status and ws_message onto the same object.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Resources;
using Sybase.PowerBuilder;



public partial class c__ws_traveller : Sybase.PowerBuilder.PBNonVisualObject
{
	// functions
	[PBFunctionAttribute(AccessModifier=PBModifier.Private, FunctionType=Sybase.PowerBuilder.PBFunctionType.Instance)]
	private c__name_details ws_new_name(c__name_details a_name_details)
	{
		PBLong l_name_ctr = PBLong.DefaultValue;
		PBLong l_name_id = PBLong.DefaultValue;
		PBLong l_ws_status = PBLong.DefaultValue;
		PBString l_surname = PBString.DefaultValue;
		PBString l_given_names = PBString.DefaultValue;
		PBString l_initials = PBString.DefaultValue;
		PBString l_pref_title = PBString.DefaultValue;
		PBString l_telephone = PBString.DefaultValue;
		PBString l_work_phone = PBString.DefaultValue;
		PBString l_mobile_no = PBString.DefaultValue;
		PBString l_fax_no = PBString.DefaultValue;
		PBString l_email_address = PBString.DefaultValue;
		PBString l_company_name = PBString.DefaultValue;
		PBString l_ws_message = PBString.DefaultValue;

		// Fields are copied into locals so the truncation below leaves the caller's strings on
		// a_name_details unchanged. Only name_id, ws_status and ws_message are written back at the
		// end.
		l_surname = a_name_details.surname;

		l_given_names = a_name_details.given_names;

		l_initials = a_name_details.initials;

		l_pref_title = a_name_details.pref_title;

		l_telephone = a_name_details.telephone;

		l_work_phone = a_name_details.work_phone;

		l_mobile_no = a_name_details.mobile_no;

		l_fax_no = a_name_details.fax_no;

		l_email_address = a_name_details.email_address;

		l_company_name = a_name_details.company_name;

		l_name_ctr = (PBLong)a_name_details.name_ctr;

		// Left keeps at most the given number of leading characters. For example, a 60-character
		// surname becomes its first 50, while shorter values pass unchanged.
		l_surname = PBSystemFunctions.Left(l_surname, (PBLong)50);

		l_given_names = PBSystemFunctions.Left(l_given_names, (PBLong)35);

		l_initials = PBSystemFunctions.Left(l_initials, (PBLong)10);

		l_pref_title = PBSystemFunctions.Left(l_pref_title, (PBLong)10);

		l_telephone = PBSystemFunctions.Left(l_telephone, (PBLong)15);

		l_work_phone = PBSystemFunctions.Left(l_work_phone, (PBLong)15);

		l_mobile_no = PBSystemFunctions.Left(l_mobile_no, (PBLong)15);

		l_fax_no = PBSystemFunctions.Left(l_fax_no, (PBLong)15);

		l_email_address = PBSystemFunctions.Left(l_email_address, (PBLong)100);

		l_company_name = PBSystemFunctions.Left(l_company_name, (PBLong)100);

		// The id is taken before the insert is tried. If the insert fails, the id is dropped and
		// name_id is reported as 0.
		l_name_id = c__f_rs_set_name_no.f_rs_set_name_no();

		// With AutoCommit off, the insert stays open until the explicit Commit or Rollback below
		// ends it.
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);

		// The SQL is built by placing the twelve values between the thirteen text pieces, in the
		// same order as the column list. The values array is given twice, so adding a column needs
		// a new separator and the new value in both arrays.
		Sybase.PowerBuilder.DB.PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, 
		new Sybase.PowerBuilder.DB.DBStatement(
		new string[] {
		"insert Into sr_new_name (name_id,surname,given_names,initials,pref_title,telephone,work_phone,mobile_no,   fax_no,email_address,company_name,name_ctr)   values (", 
		",", 
		",", 
		",", 
		",", 
		",", 
		",", 
		",", 
		",   ", 
		",", 
		",", 
		",", 
		")"},
		new IPBValue[] {
		l_name_id,
		l_surname,
		l_given_names,
		l_initials,
		l_pref_title,
		l_telephone,
		l_work_phone,
		l_mobile_no,
		l_fax_no,
		l_email_address,
		l_company_name,
		l_name_ctr}), 
		new IPBValue[] {
		l_name_id,
		l_surname,
		l_given_names,
		l_initials,
		l_pref_title,
		l_telephone,
		l_work_phone,
		l_mobile_no,
		l_fax_no,
		l_email_address,
		l_company_name,
		l_name_ctr}, c__traveller.GetCurrentApplication().sqlca);
		// SQLCode 0 means the insert succeeded, and any other code takes the rollback path.
		if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0))
		{
			Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			l_ws_status = (PBLong)0;
			// The status text is this exact literal, so a caller matching on the message must use
			// the same spelling.
			l_ws_message = new PBString("Sucess");
		}
		else
		{
			// SQLErrText is read before Rollback, since Rollback sets the transaction's error
			// fields again.
			l_ws_message = new PBString("Error creating new name ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
			Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			// The id is zeroed so a caller never receives an id that has no row behind it.
			l_name_id = (PBLong)0;
			l_ws_status = (PBLong)(-1);
		}

		// The object passed in is updated in place and then returned.
		a_name_details.name_id = l_name_id;
		a_name_details.ws_status = l_ws_status;
		a_name_details.ws_message = l_ws_message;
		return a_name_details;
	}
	[PBFunctionAttribute(AccessModifier=PBModifier.Private, FunctionType=Sybase.PowerBuilder.PBFunctionType.Instance)]
	private c__name_details ws_get_p_name_dets(PBLong name_ctr)
	{
		// l_title_len is reused as the length of whichever field is being checked, not only the
		// title.
		PBLong l_title_len = PBLong.DefaultValue;
		PBLong l_ret_code = PBLong.DefaultValue;
		PBString l_surname = PBString.DefaultValue;
		PBString l_given_names = PBString.DefaultValue;
		PBString l_pref_title = PBString.DefaultValue;
		PBString l_telephone = PBString.DefaultValue;
		PBString l_work_phone = PBString.DefaultValue;
		PBString l_mobile_no = PBString.DefaultValue;
		PBString l_fax_no = PBString.DefaultValue;
		PBString l_email_address = PBString.DefaultValue;
		PBString l_name_type = PBString.DefaultValue;
		PBString l_temp_name = PBString.DefaultValue;
		PBString l_initials = PBString.DefaultValue;
		// This object is returned directly on a read error. Otherwise it is filled and handed to
		// ws_new_name.
		c__name_details lom_name_details = (c__name_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__name_details));

		// The select writes its results into this array's slots, so each local is read back from
		// the array after the call.
		IPBValue[] l_select_values = new IPBValue[] {
		l_surname,
		l_given_names,
		l_pref_title,
		l_telephone,
		l_work_phone,
		l_mobile_no,
		l_fax_no,
		l_email_address,
		l_name_type};

		// The read uses this.proptransobj while the insert uses the application's sqlca. The nine
		// output columns fill the array in order, all as strings, with name_ctr as the only bound
		// value.
		Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, 
		new Sybase.PowerBuilder.DB.DBStatement(
		new Sybase.PowerBuilder.DB.DBStatement(
		new string[] {
		"select name,given_names,title_desc,home_phone,work_phone,mobile_phone,fax_phone,email_address,name_type_desc     from nucname    where name_ctr = ", 
		"    "},
		new IPBValue[] {
		name_ctr}), 
		new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
		new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
		new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
		new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
		new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
		new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
		new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
		new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
		new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
		new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), 
		new IPBValue[] {
		name_ctr}, 
		l_select_values, 
		new PBDataType[] {
		Sybase.PowerBuilder.PBDataType.String,
		Sybase.PowerBuilder.PBDataType.String,
		Sybase.PowerBuilder.PBDataType.String,
		Sybase.PowerBuilder.PBDataType.String,
		Sybase.PowerBuilder.PBDataType.String,
		Sybase.PowerBuilder.PBDataType.String,
		Sybase.PowerBuilder.PBDataType.String,
		Sybase.PowerBuilder.PBDataType.String,
		Sybase.PowerBuilder.PBDataType.String}, this.proptransobj);
		l_surname = (PBString)l_select_values[0];
		l_given_names = (PBString)l_select_values[1];
		l_pref_title = (PBString)l_select_values[2];
		l_telephone = (PBString)l_select_values[3];
		l_work_phone = (PBString)l_select_values[4];
		l_mobile_no = (PBString)l_select_values[5];
		l_fax_no = (PBString)l_select_values[6];
		l_email_address = (PBString)l_select_values[7];
		l_name_type = (PBString)l_select_values[8];
		// SQLCode is captured and checked; when no row matches or the select fails, no record is
		// inserted and the failure is returned with ws_status -1 and name_id 0.
		l_ret_code = this.proptransobj.SQLCode;
		if(!(bool)(l_ret_code == (PBLong)0))
		{
			lom_name_details.name_id = (PBLong)0;
			lom_name_details.ws_status = (PBLong)(-1);
			lom_name_details.ws_message = new PBString("Error reading name ") + this.proptransobj.SQLErrText;
			return lom_name_details;
		}
		// Null text becomes empty here so the Trim, Len and Mid calls below work on a real value.
		if(PBSystemFunctions.IsNull(l_surname))
		{
			l_surname = new PBString("");
		}

		// The surname is saved before any cut, because it becomes the company name for business
		// types. That copy is only limited to 100 characters later, in ws_new_name.
		l_temp_name = l_surname;

		// Length is measured on the trimmed text but cut from the untrimmed one. For example, 49
		// letters followed by 3 spaces measure 49 and are not cut here, but ws_new_name's Left to
		// 50 cuts them later.
		l_title_len = PBSystemFunctions.Len(PBSystemFunctions.Trim(l_surname));
		if((bool)(l_title_len > (PBLong)50))
		{
			l_surname = (PBString)PBSystemFunctions.Mid(l_surname, (PBLong)1, (PBLong)50);
		}

		if(PBSystemFunctions.IsNull(l_given_names))
		{
			l_given_names = new PBString("");
		}

		l_title_len = PBSystemFunctions.Len(PBSystemFunctions.Trim(l_given_names));
		// The test is against 50 but the cut keeps 35. A 40-character value passes here and is cut
		// to 35 by ws_new_name, while a 60-character value is cut to 35 here.
		if((bool)(l_title_len > (PBLong)50))
		{
			l_given_names = (PBString)PBSystemFunctions.Mid(l_given_names, (PBLong)1, (PBLong)35);
		}

		l_title_len = PBSystemFunctions.Len(PBSystemFunctions.Trim(l_given_names));
		// The initial is the first character of the untrimmed given names. For example, " Ann"
		// gives a space as the initial.
		if((bool)(l_title_len > (PBLong)0))
		{
			l_initials = (PBString)PBSystemFunctions.Mid(l_given_names, (PBLong)1, (PBLong)1);
		}
		else
		{
			l_initials = new PBString("");
		}

		if(PBSystemFunctions.IsNull(l_initials))
		{
			l_initials = new PBString("");
		}

		// The title is only null-replaced here. ws_new_name limits it to 10 characters.
		if(PBSystemFunctions.IsNull(l_pref_title))
		{
			l_pref_title = new PBString("");
		}

		if(PBSystemFunctions.IsNull(l_telephone))
		{
			l_telephone = new PBString("");
		}

		// Each phone field follows the same pattern: null becomes empty, and a trimmed length over
		// 15 cuts the value to its first 15 characters.
		l_title_len = PBSystemFunctions.Len(PBSystemFunctions.Trim(l_telephone));
		if((bool)(l_title_len > (PBLong)15))
		{
			l_telephone = (PBString)PBSystemFunctions.Mid(l_telephone, (PBLong)1, (PBLong)15);
		}

		if(PBSystemFunctions.IsNull(l_work_phone))
		{
			l_work_phone = new PBString("");
		}

		l_title_len = PBSystemFunctions.Len(PBSystemFunctions.Trim(l_work_phone));
		if((bool)(l_title_len > (PBLong)15))
		{
			l_work_phone = (PBString)PBSystemFunctions.Mid(l_work_phone, (PBLong)1, (PBLong)15);
		}

		if(PBSystemFunctions.IsNull(l_mobile_no))
		{
			l_mobile_no = new PBString("");
		}

		l_title_len = PBSystemFunctions.Len(PBSystemFunctions.Trim(l_mobile_no));
		if((bool)(l_title_len > (PBLong)15))
		{
			l_mobile_no = (PBString)PBSystemFunctions.Mid(l_mobile_no, (PBLong)1, (PBLong)15);
		}

		if(PBSystemFunctions.IsNull(l_fax_no))
		{
			l_fax_no = new PBString("");
		}

		l_title_len = PBSystemFunctions.Len(PBSystemFunctions.Trim(l_fax_no));
		if((bool)(l_title_len > (PBLong)15))
		{
			l_fax_no = (PBString)PBSystemFunctions.Mid(l_fax_no, (PBLong)1, (PBLong)15);
		}

		// The name type is trimmed so a padded "BUS " still matches the test below. It is used
		// only for that test and is not copied to the result.
		if(PBSystemFunctions.IsNull(l_name_type))
		{
			l_name_type = new PBString("");
		}
		else
		{
			l_name_type = PBSystemFunctions.Trim(l_name_type);
		}

		// The email address is not shortened here. ws_new_name limits it to 100 characters.
		if(PBSystemFunctions.IsNull(l_email_address))
		{
			l_email_address = new PBString("");
		}

		// For "BUS" or "CMP", the full saved name becomes company_name and the surname is emptied.
		// For any other type, company_name is empty. For example, type "CMP" with name "Acme
		// Holdings" gives surname "" and company_name "Acme Holdings".
		if((bool)(l_name_type == new PBString("BUS") | l_name_type == new PBString("CMP")))
		{
			if(PBSystemFunctions.IsNull(l_temp_name))
			{
				l_temp_name = new PBString("");
			}

			l_surname = new PBString("");
		}
		else
		{
			l_temp_name = new PBString("");
		}

		lom_name_details.surname = l_surname;

		lom_name_details.given_names = l_given_names;

		lom_name_details.initials = l_initials;

		lom_name_details.pref_title = l_pref_title;

		lom_name_details.company_name = l_temp_name;

		lom_name_details.telephone = l_telephone;

		lom_name_details.work_phone = l_work_phone;

		lom_name_details.mobile_no = l_mobile_no;

		lom_name_details.fax_no = l_fax_no;

		lom_name_details.email_address = l_email_address;

		// AssignFrom sets the value on the object's existing name_ctr rather than replacing that
		// member.
		lom_name_details.name_ctr.AssignFrom((PBDecimal)name_ctr);

		// The insert runs only after a successful read. The returned object carries the insert's
		// name_id, ws_status and ws_message, and passes through PBClone before it is returned.
		lom_name_details = (c__name_details)PBSystemFunctions.PBClone(this.ws_new_name(lom_name_details));
		return lom_name_details;
	}
}


