using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

[PBGroup("f_rs_storyboard_save", PBGroupType.Function, "c:\\devt\\elrilin\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_storyboard_save : PBFunction_Object
{
//************************************************************************************
//* Function         :  f_rs_storyboard_save
//*                     
//* Object Type      :  Global Function
//*                     
//* Description      :  This function records the fact that the user has either
//*							  completed a task using storyboard or else has left
//*							  the storyboard process without saving the changes
//*							  made. The method of determining if let or saved changes.
//*
//*		Parameters :  reqid - Request id currently being processed.
//*
//************************************************************************************
	[PBFunction("f_rs_storyboard_save", PBModifier.Public, PBFunctionType.Function)]
	public static void f_rs_storyboard_save(PBLong a_request_id, PBString a_service_code, PBString a_request_code, PBString a_function_code)
	{
		PBString ls_service_code = PBString.DefaultValue;
		PBString ls_request_code = PBString.DefaultValue;
		PBString ls_function_code = PBString.DefaultValue;
		PBString ls_storybrd_save = PBString.DefaultValue;
		PBString ls_function_parm = PBString.DefaultValue;
		PBString ls_func_code = PBString.DefaultValue;
		PBString ls_blank = PBString.DefaultValue;
		PBString ls_inuse = PBString.DefaultValue;
		PBString ls_system = PBString.DefaultValue;
		PBLong ll_request_id = PBLong.DefaultValue;
		PBDateTime ld_last_on = PBDateTime.DefaultValue;
		PBDateTime ld_last_off = PBDateTime.DefaultValue;
		ls_func_code = "";
		ls_blank = " ";
		ll_request_id = a_request_id;
		ls_service_code = a_service_code;
		ls_request_code = a_request_code;
		ls_function_code = a_function_code;
		// Null codes become "" so the blank comparisons below work and the select arguments are
		// never null.
		if (PBSystemFunctions.IsNull(ls_request_code))
		{
			ls_request_code = "";
		}
		if (PBSystemFunctions.IsNull(ls_function_code))
		{
			ls_function_code = "";
		}

		//
		// Get 'DocMgmt/InUse' value from "traveller.ini" and make sure that is set to "Y"
		//
		ls_inuse = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("InUse"), new PBString("N"));
		// The default "N" means a missing setting turns the whole check off.
		if (ls_inuse != "Y")
		{
			return;
		}
		//
		// Get 'DocMgmt/System' value from "traveller.ini".
		//
		ls_system = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("System"), new PBString("None"));
		// Only these document management systems use storyboarding; any other value, including the
		// "None" default, does nothing.
		if (ls_system == "Infovision" || ls_system == "TrimContext6" || ls_system == "Dataworks" || ls_system == "Objective" || ls_system == "InfoXpert")
		{
			// A blank or single-space function code has no sr_request_fncts row to consult, so the
			// override is treated as "N".
			if (!(ls_function_code == "" || ls_function_code == " "))
			{
				ls_storybrd_save = "N";
				IPBValue[] la_into = new IPBValue[] { ls_storybrd_save };
				IPBValue[] la_args = new IPBValue[] { ls_service_code, ls_request_code, ls_function_code };
				DBStatement lst_select = new DBStatement(
					new DBStatement(new string[] { "select oride_ind     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " " }, la_args),
					new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
				// oride_ind is read into ls_storybrd_save; only "Y" makes the next lookup match
				// this exact function code instead of the blank/null fallback.
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lst_select, la_args, la_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
				ls_storybrd_save = (PBString)la_into[0];
			}
			else
			{
				ls_storybrd_save = "N";
			}

			if (ls_storybrd_save == "Y")
			{
				IPBValue[] la_into = new IPBValue[] { ls_function_parm };
				IPBValue[] la_args = new IPBValue[] { ls_service_code, ls_request_code, ls_function_code };
				DBStatement lst_select = new DBStatement(
					new DBStatement(new string[] { "select storybd_save     from sr_request_doc_save    where service_code = ", " and    request_code = ", " and    function_code = ", " " }, la_args),
					new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lst_select, la_args, la_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
				ls_function_parm = (PBString)la_into[0];
			}
			else
			{
				// No function-specific override, so match the request-level save row, stored as an
				// empty, blank or null function code.
				IPBValue[] la_into = new IPBValue[] { ls_function_parm };
				// ls_func_code is "" and ls_blank is " ", covering both ways a blank function code
				// may be stored.
				IPBValue[] la_args = new IPBValue[] { ls_service_code, ls_request_code, ls_func_code, ls_blank };
				DBStatement lst_select = new DBStatement(
					new DBStatement(new string[] { "select storybd_save     from sr_request_doc_save    where service_code = ", " and    request_code = ", " and    (function_code = ", " or function_code = ", " or function_code is null)" }, la_args),
					new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lst_select, la_args, la_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
				ls_function_parm = (PBString)la_into[0];
			}


			// SQLCode is checked only after whichever lookup ran; a missing row or failed select
			// forces "N", so no timer entry is written.
			if (c__traveller.GetCurrentApplication().sqlca.SQLCode != 0)
			{
				ls_function_parm = "N";
			}

			//		If we have found one or any which indicate that a discard action has
			//		been performed then just create a new timer record and return to the
			//		caller.
			//
			if (ls_function_parm == "Y")
			{
				// The entry spans midnight today to now, for example 00:00:00 to 14:35:10 when
				// called at 14:35:10.
				ld_last_on = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Time("00:00:00"));
				ld_last_off = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());
				// "D" marks the task as discarded; ld_last_on is passed by reference and may be
				// changed by the call.
				c__f_rs_write_timer_entry.f_rs_write_timer_entry(ref ld_last_on, ld_last_off, ll_request_id, 0, "D", "");
			}


		}
		//		Since they have not chosen to use a document management system (and therefore
		//		storyboarding) no action is required so just return.
	}

	

	public c__f_rs_storyboard_save()
	{
	}
}
