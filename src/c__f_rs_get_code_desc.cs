/*
 * Turns a lookup request into display text. The caller passes a structure holding a category
 * number (s_code_no) and up to five string keys (s_key1 to s_key5), and the function returns the
 * matching name. For most categories it runs one embedded SELECT against a reference table through
 * the current application's sqlca transaction, binding the keys in the order the WHERE clause
 * lists them. A few categories differ: two join surname and given names, two read dbms_type first
 * and may blank-pad a key, five force a fixed code_type, and one maps a letter to fixed text
 * without a query. Any result that stays null, and any category with no branch, yields an empty
 * string.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
/// <summary>
/// The attribute registers the class with the PowerBuilder runtime as a function group, so the
/// static method below can be called as a global function.
/// </summary>
[PBGroup("f_rs_get_code_desc", PBGroupType.Function, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
public class c__f_rs_get_code_desc : PBFunction_Object {
	#region Methods

	#region f_rs_get_code_desc
	/// <summary>
	/// Each category branch below is a separate if rather than an else-if. Every test compares
	/// ll_code_no with a different constant, so at most one branch runs per call. Numbers with no
	/// branch, such as 8 or 45, fall straight through to the final null check and return an empty
	/// string.
	/// </summary>
	[PBFunction("f_rs_get_code_desc", PBModifier.None, PBFunctionType.GlobalFunction)]
	public static PBString f_rs_get_code_desc(c__st_rs_code_ret a_param) {
		#region Local Variables
		PBLong ll_fork_gen = PBLong.DefaultValue;
		PBLong ll_code_no = PBLong.DefaultValue;
		// This is the numeric form of key1. Only categories 19 and 43 use it, because their tables
		// are matched on a number rather than a string.
		PBLong ll_key_no = PBLong.DefaultValue;
		// ls_code holds key1, which is the main key for every category. ls_code_code holds key2,
		// which the code_type branches (34 to 37 and 44) overwrite with a fixed literal before
		// querying.
		PBString ls_code = PBString.DefaultValue;
		PBString ls_code_code = PBString.DefaultValue;
		// ls_assign_code holds key3. Categories 5, 32 and 33 bind it, and the last two may replace
		// an empty value with a single space first.
		PBString ls_assign_code = PBString.DefaultValue;
		// ls_func_code holds key4, which is bound only in categories 32 and 33.
		PBString ls_func_code = PBString.DefaultValue;
		// ls_request_code holds key5, which is used only by category 33 as the action_code value.
		PBString ls_request_code = PBString.DefaultValue;
		PBString ls_desc = PBString.DefaultValue;
		// These are the name parts read by categories 6 and 19 before they are trimmed and joined
		// into ls_desc.
		PBString ls_surname = PBString.DefaultValue;
		PBString ls_given_names = PBString.DefaultValue;
		// Categories 32 and 33 fill this from sr_parameters. A value of "O" switches on the
		// single-space substitution for an empty key3.
		PBString ls_dbms_type = PBString.DefaultValue;
		#endregion Local Variables

		c__st_rs_code_ret l_param = (c__st_rs_code_ret)(object)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
		// All keys are read from this PBClone of a_param. The method never assigns back into
		// either structure, so overrides such as the fixed code_type land in local variables only.
		l_param = (c__st_rs_code_ret)(object)PBSystemFunctions.PBClone(a_param);
		// The result starts as an explicit empty string. It is what the function returns for an
		// unmatched category, or for category 47 with an unknown letter.
		ls_desc = new PBString(@"");

		// s_code_no picks the category. It is cast to PBLong so it can be compared with the
		// integer constants in the branch tests.
		ll_code_no = (PBLong)(l_param.s_code_no);
		ls_code = l_param.s_key1;
		ls_code_code = l_param.s_key2;
		ls_assign_code = l_param.s_key3;
		ls_func_code = l_param.s_key4;
		ls_request_code = l_param.s_key5;
		// Most branches share this pattern. The output slot is seeded with ls_desc, and the
		// statement is built from SQL fragments with the keys bound between them. Select then runs
		// it on the application's sqlca, and the single Char column is read back from the slot.
		if ((bool)(ll_code_no == (PBLong)(new PBInt(1)))) {
			//Provider Name

			IPBValue[] l_exec_args = new IPBValue[1];
			l_exec_args[0] = ls_desc;
			nint l_global_vars = PBSession.CurrentSession.rtthis;
			// DBStatement takes fragments and values interleaved. Here two fragments around one
			// value give a provider_no comparison with ls_code filling the gap. A branch with n
			// keys needs n + 1 fragments, the last being a single space.
			DBStatement l_statement = new DBStatement(new string[] { "select provider_name " + "    from sr_providers" + "    where provider_no = ", " " }, new IPBValue[] { ls_code });
			// The arguments are: the statement wrapped with one output descriptor per selected
			// column, the input values again, the output slot array, one PBDataType per column,
			// and the transaction object used for the query.
			PBSQL.Select(l_global_vars, new DBStatement(l_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_code }, l_exec_args, new PBDataType[] {
					PBDataType.Char }, c__traveller.GetCurrentApplication().sqlca);
			// The slot is read back into ls_desc whether or not a row matched. A null read here is
			// turned into an empty string at the end of the method.
			ls_desc = (PBString)(object)l_exec_args[0];
		}

		if ((bool)(ll_code_no == (PBLong)(new PBInt(2)))) {
			//Area Types

			IPBValue[] l_exec_args = new IPBValue[1];
			l_exec_args[0] = ls_desc;
			nint l_global_vars = PBSession.CurrentSession.rtthis;
			// Area names are matched on area_code alone. As in most single-key branches, only key1
			// is used and key2 to key5 are ignored.
			DBStatement l_statement = new DBStatement(new string[] { "select area_name " + "    from sr_area_types" + "    where area_code = ", " " }, new IPBValue[] { ls_code });
			PBSQL.Select(l_global_vars, new DBStatement(l_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_code }, l_exec_args, new PBDataType[] {
					PBDataType.Char }, c__traveller.GetCurrentApplication().sqlca);
			ls_desc = (PBString)(object)l_exec_args[0];
		}
		if ((bool)(ll_code_no == (PBLong)(new PBInt(3)))) {
			//Service types

			IPBValue[] l_exec_args = new IPBValue[1];
			l_exec_args[0] = ls_desc;
			nint l_global_vars = PBSession.CurrentSession.rtthis;
			// This is a single-key lookup on service_code. Categories 4, 5, 32 and 33 reuse
			// service_code, filled from key1, as the first part of their composite keys.
			DBStatement l_statement = new DBStatement(new string[] { "select service_name " + "    from sr_service_types" + "    where service_code = ", " " }, new IPBValue[] { ls_code });
			PBSQL.Select(l_global_vars, new DBStatement(l_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_code }, l_exec_args, new PBDataType[] {
					PBDataType.Char }, c__traveller.GetCurrentApplication().sqlca);
			ls_desc = (PBString)(object)l_exec_args[0];
		}
		if ((bool)(ll_code_no == (PBLong)(new PBInt(4)))) {
			//Request types

			IPBValue[] l_exec_args = new IPBValue[1];
			l_exec_args[0] = ls_desc;
			nint l_global_vars = PBSession.CurrentSession.rtthis;
			// This lookup takes two keys: key1 fills the service_code gap and key2 the
			// request_code gap. Key2 is bound exactly as supplied, with no substitution for an
			// empty value.
			DBStatement l_statement = new DBStatement(new string[] { "select request_name " + "    from sr_request_types" + "    where service_code = ", "    and request_code = ", " " }, new IPBValue[] {
					ls_code, ls_code_code });
			PBSQL.Select(l_global_vars, new DBStatement(l_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] {
					ls_code, ls_code_code }, l_exec_args, new PBDataType[] { PBDataType.Char }, c__traveller.GetCurrentApplication().sqlca
			);
			ls_desc = (PBString)(object)l_exec_args[0];
		}
		if ((bool)(ll_code_no == (PBLong)(new PBInt(5)))) {
			//Function types

			IPBValue[] l_exec_args = new IPBValue[1];
			l_exec_args[0] = ls_desc;
			nint l_global_vars = PBSession.CurrentSession.rtthis;
			// Three keys fill service_code, request_code and function_code in that order, taken
			// from key1, key2 and key3.
			DBStatement l_statement = new DBStatement(new string[] { "select function_name " + "    from sr_request_fncts" + "    where service_code = ", "    and request_code = ", "    and function_code = ", " " }, new IPBValue[] {
					ls_code, ls_code_code, ls_assign_code });
			PBSQL.Select(l_global_vars, new DBStatement(l_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_code, ls_code_code,
					ls_assign_code }, l_exec_args, new PBDataType[] { PBDataType.Char }, c__traveller.GetCurrentApplication
				().sqlca);
			ls_desc = (PBString)(object)l_exec_args[0];
		}
		if ((bool)(ll_code_no == (PBLong)(new PBInt(6)))) {
			//Responsible name

			IPBValue[] l_exec_args = new IPBValue[2];
			l_exec_args[0] = ls_surname;
			l_exec_args[1] = ls_given_names;
			nint l_global_vars = PBSession.CurrentSession.rtthis;
			DBStatement l_statement = new DBStatement(new string[] { "select surname,given_names " + "    from sr_responsible" + "    where responsible_code = ", " " }, new IPBValue[] { ls_code });
			// Two selected columns need two DBOutputVarInfo entries and two PBDataType.Char
			// entries, in the same order as surname, given_names. Changing the select list means
			// changing both arrays and the two slot reads below together.
			PBSQL.Select(l_global_vars, new DBStatement(l_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { ls_code }, l_exec_args,
					new PBDataType[] { PBDataType.Char, PBDataType.Char }, c__traveller.GetCurrentApplication().sqlca);
			ls_surname = (PBString)(object)l_exec_args[0];
			ls_given_names = (PBString)(object)l_exec_args[1];
			// Null parts are replaced with empty strings before joining, because a PowerBuilder
			// string expression containing a null is itself null.
			if ((bool)(PBSystemFunctions.IsNull(ls_surname))) {
				ls_surname = new PBString(@"");
			}

			if ((bool)(PBSystemFunctions.IsNull(ls_given_names))) {
				ls_given_names = new PBString(@"");
			}

			// Each part is trimmed and the two are joined with one space. Surname "Smith  " and
			// given names " Ann" give "Smith Ann". A null surname with "Ann" gives " Ann", and two
			// nulls give a single space, not an empty string.
			ls_desc = PBSystemFunctions.Trim(ls_surname) + new PBString(@" ") + PBSystemFunctions.Trim(ls_given_names);
		}
		if ((bool)(ll_code_no == (PBLong)(new PBInt(7)))) {
			//Output format

			IPBValue[] l_exec_args = new IPBValue[1];
			l_exec_args[0] = ls_desc;
			nint l_global_vars = PBSession.CurrentSession.rtthis;
			// This is the same query as category 27: both categories return the format_name for
			// the format_code in key1.
			DBStatement l_statement = new DBStatement(new string[] { "select format_name " + "    from sr_out_format" + "    where format_code = ", " " }, new IPBValue[] { ls_code });
			PBSQL.Select(l_global_vars, new DBStatement(l_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_code }, l_exec_args, new PBDataType[] {
					PBDataType.Char }, c__traveller.GetCurrentApplication().sqlca);
			ls_desc = (PBString)(object)l_exec_args[0];
		}
		if ((bool)(ll_code_no == (PBLong)(new PBInt(9)))) {
			//Road Locations

			IPBValue[] l_exec_args = new IPBValue[1];
			l_exec_args[0] = ls_desc;
			nint l_global_vars = PBSession.CurrentSession.rtthis;
			DBStatement l_statement = new DBStatement(new string[] { "select street_name " + "    from sr_unique_street" + "    where street_code = ", " " }, new IPBValue[] { ls_code });
			PBSQL.Select(l_global_vars, new DBStatement(l_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_code }, l_exec_args, new PBDataType[] {
					PBDataType.Char }, c__traveller.GetCurrentApplication().sqlca);
			ls_desc = (PBString)(object)l_exec_args[0];
		}
		if ((bool)(ll_code_no == (PBLong)(new PBInt(10)))) {
			//Street types

			IPBValue[] l_exec_args = new IPBValue[1];
			l_exec_args[0] = ls_desc;
			nint l_global_vars = PBSession.CurrentSession.rtthis;
			// Category 25 also selects type_name by type_code, but from sr_sw_types, so the
			// category number alone decides which table is read.
			DBStatement l_statement = new DBStatement(new string[] { "select type_name " + "    from sr_street_type" + "    where type_code = ", " " }, new IPBValue[] { ls_code });
			PBSQL.Select(l_global_vars, new DBStatement(l_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_code }, l_exec_args, new PBDataType[] {
					PBDataType.Char }, c__traveller.GetCurrentApplication().sqlca);
			ls_desc = (PBString)(object)l_exec_args[0];
		}
		if ((bool)(ll_code_no == (PBLong)(new PBInt(11)))) {
			//Locality

			IPBValue[] l_exec_args = new IPBValue[1];
			l_exec_args[0] = ls_desc;
			nint l_global_vars = PBSession.CurrentSession.rtthis;
			DBStatement l_statement = new DBStatement(new string[] { "select locality_name " + "    from sr_locality" + "    where locality_code = ", " " }, new IPBValue[] { ls_code });
			PBSQL.Select(l_global_vars, new DBStatement(l_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_code }, l_exec_args, new PBDataType[] {
					PBDataType.Char }, c__traveller.GetCurrentApplication().sqlca);
			ls_desc = (PBString)(object)l_exec_args[0];
		}
		if ((bool)(ll_code_no == (PBLong)(new PBInt(12)))) {
			//Municipality

			IPBValue[] l_exec_args = new IPBValue[1];
			l_exec_args[0] = ls_desc;
			nint l_global_vars = PBSession.CurrentSession.rtthis;
			DBStatement l_statement = new DBStatement(new string[] { "select municip_name " + "    from sr_municipality" + "    where municip_code = ", " " }, new IPBValue[] { ls_code });
			PBSQL.Select(l_global_vars, new DBStatement(l_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_code }, l_exec_args, new PBDataType[] {
					PBDataType.Char }, c__traveller.GetCurrentApplication().sqlca);
			ls_desc = (PBString)(object)l_exec_args[0];
		}
		if ((bool)(ll_code_no == (PBLong)(new PBInt(13)))) {
			//Group Name

			IPBValue[] l_exec_args = new IPBValue[1];
			l_exec_args[0] = ls_desc;
			nint l_global_vars = PBSession.CurrentSession.rtthis;
			DBStatement l_statement = new DBStatement(new string[] { "select group_name " + "    from sr_area_group" + "    where group_code = ", " " }, new IPBValue[] { ls_code });
			PBSQL.Select(l_global_vars, new DBStatement(l_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_code }, l_exec_args, new PBDataType[] {
					PBDataType.Char }, c__traveller.GetCurrentApplication().sqlca);
			ls_desc = (PBString)(object)l_exec_args[0];
		}
		if ((bool)(ll_code_no == (PBLong)(new PBInt(14)))) {
			//road types

			IPBValue[] l_exec_args = new IPBValue[1];
			l_exec_args[0] = ls_desc;
			nint l_global_vars = PBSession.CurrentSession.rtthis;
			DBStatement l_statement = new DBStatement(new string[] { "select road_type_desc " + "    from sr_road_types" + "    where type_code = ", " " }, new IPBValue[] { ls_code });
			PBSQL.Select(l_global_vars, new DBStatement(l_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_code }, l_exec_args, new PBDataType[] {
					PBDataType.Char }, c__traveller.GetCurrentApplication().sqlca);
			ls_desc = (PBString)(object)l_exec_args[0];
		}
		if ((bool)(ll_code_no == (PBLong)(new PBInt(15)))) {
			//Road responsibility

			IPBValue[] l_exec_args = new IPBValue[1];
			l_exec_args[0] = ls_desc;
			nint l_global_vars = PBSession.CurrentSession.rtthis;
			DBStatement l_statement = new DBStatement(new string[] { "select road_resp_desc " + "    from sr_road_resp" + "    where resp_code = ", " " }, new IPBValue[] { ls_code });
			PBSQL.Select(l_global_vars, new DBStatement(l_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_code }, l_exec_args, new PBDataType[] {
					PBDataType.Char }, c__traveller.GetCurrentApplication().sqlca);
			ls_desc = (PBString)(object)l_exec_args[0];
		}
		if ((bool)(ll_code_no == (PBLong)(new PBInt(16)))) {
			//Division

			IPBValue[] l_exec_args = new IPBValue[1];
			l_exec_args[0] = ls_desc;
			nint l_global_vars = PBSession.CurrentSession.rtthis;
			DBStatement l_statement = new DBStatement(new string[] { "select div_name " + "    from sr_div_codes" + "    where div_code = ", " " }, new IPBValue[] { ls_code });
			PBSQL.Select(l_global_vars, new DBStatement(l_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_code }, l_exec_args, new PBDataType[] {
					PBDataType.Char }, c__traveller.GetCurrentApplication().sqlca);
			ls_desc = (PBString)(object)l_exec_args[0];
		}
		if ((bool)(ll_code_no == (PBLong)(new PBInt(17)))) {
			//Department

			IPBValue[] l_exec_args = new IPBValue[1];
			l_exec_args[0] = ls_desc;
			nint l_global_vars = PBSession.CurrentSession.rtthis;
			// Department names are looked up by division and department together: key1 fills
			// div_code and key2 fills dep_code.
			DBStatement l_statement = new DBStatement(new string[] { "select dep_name " + "    from sr_dep_codes" + "    where div_code = ", "    and dep_code = ", " " }, new IPBValue[] {
					ls_code, ls_code_code });
			PBSQL.Select(l_global_vars, new DBStatement(l_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] {
					ls_code, ls_code_code }, l_exec_args, new PBDataType[] { PBDataType.Char }, c__traveller.GetCurrentApplication().sqlca);
			ls_desc = (PBString)(object)l_exec_args[0];
		}
		if ((bool)(ll_code_no == (PBLong)(new PBInt(18)))) {
			//Name Type

			IPBValue[] l_exec_args = new IPBValue[1];
			l_exec_args[0] = ls_desc;
			nint l_global_vars = PBSession.CurrentSession.rtthis;
			DBStatement l_statement = new DBStatement(new string[] { "select type_desc " + "    from sr_name_type" + "    where name_type = ", " " }, new IPBValue[] { ls_code });
			PBSQL.Select(l_global_vars, new DBStatement(l_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_code }, l_exec_args, new PBDataType[] {
					PBDataType.Char }, c__traveller.GetCurrentApplication().sqlca);
			ls_desc = (PBString)(object)l_exec_args[0];
		}
		if ((bool)(ll_code_no == (PBLong)(new PBInt(19)))) {
			//New Name Id

			ll_key_no = PBSystemFunctions.Long(ls_code);
			IPBValue[] l_exec_args = new IPBValue[2];
			l_exec_args[0] = ls_surname;
			l_exec_args[1] = ls_given_names;
			nint l_global_vars = PBSession.CurrentSession.rtthis;
			// The shape is the same as category 6, surname and given_names, but read from
			// sr_new_name. The result is joined the same way below.
			DBStatement l_statement = new DBStatement(new string[] { "select surname,given_names " + "    from sr_new_name" + "    where name_id = ", " " }, new IPBValue[] { ll_key_no });
			PBSQL.Select(l_global_vars, new DBStatement(l_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { ll_key_no }, l_exec_args,
					new PBDataType[] { PBDataType.Char, PBDataType.Char }, c__traveller.GetCurrentApplication().sqlca);
			ls_surname = (PBString)(object)l_exec_args[0];
			ls_given_names = (PBString)(object)l_exec_args[1];
			if ((bool)(PBSystemFunctions.IsNull(ls_surname))) {
				ls_surname = new PBString(@"");
			}
			if ((bool)(PBSystemFunctions.IsNull(ls_given_names))) {
				ls_given_names = new PBString(@"");
			}
			// This is the same join as category 6: trimmed surname, one space, trimmed given
			// names.
			ls_desc = PBSystemFunctions.Trim(ls_surname) + new PBString(@" ") + PBSystemFunctions.Trim(ls_given_names);
		}
		if ((bool)(ll_code_no == (PBLong)(new PBInt(20)))) {
			//Calendar

			IPBValue[] l_exec_args = new IPBValue[1];
			l_exec_args[0] = ls_desc;
			nint l_global_vars = PBSession.CurrentSession.rtthis;
			DBStatement l_statement = new DBStatement(new string[] { "select cal_name " + "    from sr_calendars" + "    where cal_code = ", " " }, new IPBValue[] { ls_code });
			PBSQL.Select(l_global_vars, new DBStatement(l_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_code }, l_exec_args, new PBDataType[] {
					PBDataType.Char }, c__traveller.GetCurrentApplication().sqlca);
			ls_desc = (PBString)(object)l_exec_args[0];
		}
		if ((bool)(ll_code_no == (PBLong)(new PBInt(21)))) {
			//Description

			IPBValue[] l_exec_args = new IPBValue[1];
			l_exec_args[0] = ls_desc;
			nint l_global_vars = PBSession.CurrentSession.rtthis;
			// Here key1 is matched against system_type rather than against a code column.
			DBStatement l_statement = new DBStatement(new string[] { "select description " + "    from sr_syst_closure" + "    where system_type = ", " " }, new IPBValue[] { ls_code });
			PBSQL.Select(l_global_vars, new DBStatement(l_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_code }, l_exec_args, new PBDataType[] {
					PBDataType.Char }, c__traveller.GetCurrentApplication().sqlca);
			ls_desc = (PBString)(object)l_exec_args[0];
		}
		if ((bool)(ll_code_no == (PBLong)(new PBInt(22)))) {
			//Note type

			IPBValue[] l_exec_args = new IPBValue[1];
			l_exec_args[0] = ls_desc;
			nint l_global_vars = PBSession.CurrentSession.rtthis;
			DBStatement l_statement = new DBStatement(new string[] { "select note_name " + "    from sr_note_types" + "    where note_code = ", " " }, new IPBValue[] { ls_code });
			PBSQL.Select(l_global_vars, new DBStatement(l_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_code }, l_exec_args, new PBDataType[] {
					PBDataType.Char }, c__traveller.GetCurrentApplication().sqlca);
			ls_desc = (PBString)(object)l_exec_args[0];
		}
		if ((bool)(ll_code_no == (PBLong)(new PBInt(23)))) {
			//Priority

			IPBValue[] l_exec_args = new IPBValue[1];
			l_exec_args[0] = ls_desc;
			nint l_global_vars = PBSession.CurrentSession.rtthis;
			DBStatement l_statement = new DBStatement(new string[] { "select priority_name " + "    from sr_priority_codes" + "    where priority_code = ", " " }, new IPBValue[] { ls_code });
			PBSQL.Select(l_global_vars, new DBStatement(l_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_code }, l_exec_args, new PBDataType[] {
					PBDataType.Char }, c__traveller.GetCurrentApplication().sqlca);
			ls_desc = (PBString)(object)l_exec_args[0];
		}
		if ((bool)(ll_code_no == (PBLong)(new PBInt(24)))) {
			//Supplier

			IPBValue[] l_exec_args = new IPBValue[1];
			l_exec_args[0] = ls_desc;
			nint l_global_vars = PBSession.CurrentSession.rtthis;
			DBStatement l_statement = new DBStatement(new string[] { "select supp_name " + "    from sr_suppliers" + "    where supplier_code = ", " " }, new IPBValue[] { ls_code });
			PBSQL.Select(l_global_vars, new DBStatement(l_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_code }, l_exec_args, new PBDataType[] {
					PBDataType.Char }, c__traveller.GetCurrentApplication().sqlca);
			ls_desc = (PBString)(object)l_exec_args[0];
		}
		if ((bool)(ll_code_no == (PBLong)(new PBInt(25)))) {
			//Sw type

			IPBValue[] l_exec_args = new IPBValue[1];
			l_exec_args[0] = ls_desc;
			nint l_global_vars = PBSession.CurrentSession.rtthis;
			DBStatement l_statement = new DBStatement(new string[] { "select type_name " + "    from sr_sw_types" + "    where type_code = ", " " }, new IPBValue[] { ls_code });
			PBSQL.Select(l_global_vars, new DBStatement(l_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_code }, l_exec_args, new PBDataType[] {
					PBDataType.Char }, c__traveller.GetCurrentApplication().sqlca);
			ls_desc = (PBString)(object)l_exec_args[0];
		}
		if ((bool)(ll_code_no == (PBLong)(new PBInt(26)))) {
			//Data group name

			IPBValue[] l_exec_args = new IPBValue[1];
			l_exec_args[0] = ls_desc;
			nint l_global_vars = PBSession.CurrentSession.rtthis;
			// Group names also come from sr_area_group (category 13) and sr_request_group
			// (category 30). This branch reads sr_data_group by data_group.
			DBStatement l_statement = new DBStatement(new string[] { "select group_name " + "    from sr_data_group" + "    where data_group = ", " " }, new IPBValue[] { ls_code });
			PBSQL.Select(l_global_vars, new DBStatement(l_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_code }, l_exec_args, new PBDataType[] {
					PBDataType.Char }, c__traveller.GetCurrentApplication().sqlca);
			ls_desc = (PBString)(object)l_exec_args[0];
		}
		if ((bool)(ll_code_no == (PBLong)(new PBInt(27)))) {
			//Output Format

			IPBValue[] l_exec_args = new IPBValue[1];
			l_exec_args[0] = ls_desc;
			nint l_global_vars = PBSession.CurrentSession.rtthis;
			DBStatement l_statement = new DBStatement(new string[] { "select format_name " + "    from sr_out_format" + "    where format_code = ", " " }, new IPBValue[] { ls_code });
			PBSQL.Select(l_global_vars, new DBStatement(l_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_code }, l_exec_args, new PBDataType[] {
					PBDataType.Char }, c__traveller.GetCurrentApplication().sqlca);
			ls_desc = (PBString)(object)l_exec_args[0];
		}
		if ((bool)(ll_code_no == (PBLong)(new PBInt(28)))) {
			//Letter description

			IPBValue[] l_exec_args = new IPBValue[1];
			l_exec_args[0] = ls_desc;
			nint l_global_vars = PBSession.CurrentSession.rtthis;
			DBStatement l_statement = new DBStatement(new string[] { "select letter_name " + "    from sr_std_letters" + "    where letter_code = ", " " }, new IPBValue[] { ls_code });
			PBSQL.Select(l_global_vars, new DBStatement(l_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_code }, l_exec_args, new PBDataType[] {
					PBDataType.Char }, c__traveller.GetCurrentApplication().sqlca);
			ls_desc = (PBString)(object)l_exec_args[0];
		}
		if ((bool)(ll_code_no == (PBLong)(new PBInt(29)))) {
			//Acknowledge Via

			IPBValue[] l_exec_args = new IPBValue[1];
			l_exec_args[0] = ls_desc;
			nint l_global_vars = PBSession.CurrentSession.rtthis;
			DBStatement l_statement = new DBStatement(new string[] { "select acknowledge_name " + "    from sr_acknowledge_via" + "    where acknowledge_code = ", " " }, new IPBValue[] { ls_code });
			PBSQL.Select(l_global_vars, new DBStatement(l_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_code }, l_exec_args, new PBDataType[] {
					PBDataType.Char }, c__traveller.GetCurrentApplication().sqlca);
			ls_desc = (PBString)(object)l_exec_args[0];
		}
		if ((bool)(ll_code_no == (PBLong)(new PBInt(30)))) {
			//Request Group

			IPBValue[] l_exec_args = new IPBValue[1];
			l_exec_args[0] = ls_desc;
			nint l_global_vars = PBSession.CurrentSession.rtthis;
			DBStatement l_statement = new DBStatement(new string[] { "select group_name " + "    from sr_request_group" + "    where group_code = ", " " }, new IPBValue[] { ls_code });
			PBSQL.Select(l_global_vars, new DBStatement(l_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_code }, l_exec_args, new PBDataType[] {
					PBDataType.Char }, c__traveller.GetCurrentApplication().sqlca);
			ls_desc = (PBString)(object)l_exec_args[0];
		}
		if ((bool)(ll_code_no == (PBLong)(new PBInt(31)))) {
			//Request Status

			IPBValue[] l_exec_args = new IPBValue[1];
			l_exec_args[0] = ls_desc;
			nint l_global_vars = PBSession.CurrentSession.rtthis;
			DBStatement l_statement = new DBStatement(new string[] { "select status_name " + "    from sr_status_types" + "    where status_code = ", " " }, new IPBValue[] { ls_code });
			PBSQL.Select(l_global_vars, new DBStatement(l_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_code }, l_exec_args, new PBDataType[] {
					PBDataType.Char }, c__traveller.GetCurrentApplication().sqlca);
			ls_desc = (PBString)(object)l_exec_args[0];
		}
		// Category 32 runs two queries in order. dbms_type must be read first, because it decides
		// whether key3 is changed before the second query binds it.
		if ((bool)(ll_code_no == (PBLong)(new PBInt(32)))) {
			//Assignment

			IPBValue[] l_exec_args = new IPBValue[1];
			// The output slot is seeded with ls_dbms_type, which is still at its default when this
			// branch starts.
			l_exec_args[0] = ls_dbms_type;
			nint l_global_vars = PBSession.CurrentSession.rtthis;
			// The statement has no WHERE clause and no input values, so both value arrays passed
			// to Select are null. Only dbms_type is read.
			DBStatement l_statement = new DBStatement(new string[] { "select dbms_type " + "    from sr_parameters " }, (IPBValue[])null);
			PBSQL.Select(l_global_vars, new DBStatement(l_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), (IPBValue[])null, l_exec_args, new PBDataType[] { PBDataType.Char },
					c__traveller.GetCurrentApplication().sqlca);
			ls_dbms_type = (PBString)(object)l_exec_args[0];

			// When dbms_type is "O" and key3 is empty, key3 becomes a single space, so the lookup
			// compares against " " rather than "". Any other dbms_type, or a non-empty key3,
			// leaves key3 as given. The & operator evaluates both comparisons.
			if ((bool)(ls_dbms_type == new PBString(@"O") & ls_assign_code == new PBString(@""))) {
				ls_assign_code = new PBString(@" ");
			}
			// A fresh one-slot output array is built for the second query and seeded with ls_desc,
			// so the dbms_type value read above is not what sits in the slot.
			l_exec_args = new IPBValue[1];
			l_exec_args[0] = ls_desc;
			l_global_vars = PBSession.CurrentSession.rtthis;
			// Values fill the gaps in order: key1 to service_code, key2 to request_code, key3
			// (after any blank substitution) to function_code, and key4 to assign_code.
			l_statement = new DBStatement(new string[] { "select assign_name " + "    from sr_actn_reqd_code" + "    where service_code = ", "    and request_code = ", "    and function_code = ", "    and assign_code = ", " " },
					new IPBValue[] { ls_code, ls_code_code, ls_assign_code, ls_func_code });
			PBSQL.Select(l_global_vars, new DBStatement(l_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_code, ls_code_code,
					ls_assign_code, ls_func_code }, l_exec_args, new PBDataType[] { PBDataType.Char }, c__traveller.GetCurrentApplication().sqlca);
			ls_desc = (PBString)(object)l_exec_args[0];
			ll_fork_gen = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		}
		// Category 33 repeats the dbms_type read and key3 blank substitution of category 32 before
		// its own query. No value carries over from category 32, because only one branch runs per
		// call.
		if ((bool)(ll_code_no == (PBLong)(new PBInt(33)))) {
			//Action

			IPBValue[] l_exec_args = new IPBValue[1];
			l_exec_args[0] = ls_dbms_type;
			nint l_global_vars = PBSession.CurrentSession.rtthis;
			DBStatement l_statement = new DBStatement(new string[] { "select dbms_type " + "    from sr_parameters " }, (IPBValue[])null);
			PBSQL.Select(l_global_vars, new DBStatement(l_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), (IPBValue[])null, l_exec_args, new PBDataType[] { PBDataType.Char },
					c__traveller.GetCurrentApplication().sqlca);
			ls_dbms_type = (PBString)(object)l_exec_args[0];

			if ((bool)(ls_dbms_type == new PBString(@"O") & ls_assign_code == new PBString(@""))) {
				ls_assign_code = new PBString(@" ");
			}
			l_exec_args = new IPBValue[1];
			l_exec_args[0] = ls_desc;
			l_global_vars = PBSession.CurrentSession.rtthis;
			// Five keys bind in order: key1 to service_code, key2 to request_code, key3 to
			// function_code, key4 to assign_code and key5 to action_code.
			l_statement = new DBStatement(new string[] { "select action_name " + "    from sr_actn_comp_code" + "    where service_code = ", "    and request_code = ", "    and function_code = ", "    and assign_code = ",
					"    and action_code = ", " " }, new IPBValue[] { ls_code, ls_code_code, ls_assign_code, ls_func_code,
					ls_request_code });
			PBSQL.Select(l_global_vars, new DBStatement(l_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_code, ls_code_code,
					ls_assign_code, ls_func_code, ls_request_code }, l_exec_args, new PBDataType[] { PBDataType.Char },
					c__traveller.GetCurrentApplication().sqlca);
			ls_desc = (PBString)(object)l_exec_args[0];
		}
		if ((bool)(ll_code_no == (PBLong)(new PBInt(34)))) {
			//WORK CATEGORY

			ls_code_code = new PBString(@"07");
			IPBValue[] l_exec_args = new IPBValue[1];
			l_exec_args[0] = ls_desc;
			nint l_global_vars = PBSession.CurrentSession.rtthis;
			DBStatement l_statement = new DBStatement(new string[] { "select code_desc " + "    from sr_common_codes" + "    where code_code = ", "    and code_type = ", " " }, new IPBValue[] {
					ls_code, ls_code_code });
			PBSQL.Select(l_global_vars, new DBStatement(l_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] {
					ls_code, ls_code_code }, l_exec_args, new PBDataType[] { PBDataType.Char }, c__traveller.GetCurrentApplication().sqlca);
			ls_desc = (PBString)(object)l_exec_args[0];
		}
		if ((bool)(ll_code_no == (PBLong)(new PBInt(35)))) {
			//KBA HAZARD

			ls_code_code = new PBString(@"35");
			IPBValue[] l_exec_args = new IPBValue[1];
			l_exec_args[0] = ls_desc;
			nint l_global_vars = PBSession.CurrentSession.rtthis;
			DBStatement l_statement = new DBStatement(new string[] { "select code_desc " + "    from sr_common_codes" + "    where code_code = ", "    and code_type = ", " " }, new IPBValue[] {
					ls_code, ls_code_code });
			PBSQL.Select(l_global_vars, new DBStatement(l_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] {
					ls_code, ls_code_code }, l_exec_args, new PBDataType[] { PBDataType.Char }, c__traveller.GetCurrentApplication().sqlca);
			ls_desc = (PBString)(object)l_exec_args[0];
		}
		if ((bool)(ll_code_no == (PBLong)(new PBInt(36)))) {
			//WORK PRIORITY

			ls_code_code = new PBString(@"36");
			IPBValue[] l_exec_args = new IPBValue[1];
			l_exec_args[0] = ls_desc;
			nint l_global_vars = PBSession.CurrentSession.rtthis;
			DBStatement l_statement = new DBStatement(new string[] { "select code_desc " + "    from sr_common_codes" + "    where code_code = ", "    and code_type = ", " " }, new IPBValue[] {
					ls_code, ls_code_code });
			PBSQL.Select(l_global_vars, new DBStatement(l_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] {
					ls_code, ls_code_code }, l_exec_args, new PBDataType[] { PBDataType.Char }, c__traveller.GetCurrentApplication().sqlca);
			ls_desc = (PBString)(object)l_exec_args[0];
		}
		if ((bool)(ll_code_no == (PBLong)(new PBInt(37)))) {
			//GOODS

			ls_code_code = new PBString(@"37");
			IPBValue[] l_exec_args = new IPBValue[1];
			l_exec_args[0] = ls_desc;
			nint l_global_vars = PBSession.CurrentSession.rtthis;
			DBStatement l_statement = new DBStatement(new string[] { "select code_desc " + "    from sr_common_codes" + "    where code_code = ", "    and code_type = ", " " }, new IPBValue[] {
					ls_code, ls_code_code });
			PBSQL.Select(l_global_vars, new DBStatement(l_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] {
					ls_code, ls_code_code }, l_exec_args, new PBDataType[] { PBDataType.Char }, c__traveller.GetCurrentApplication().sqlca);
			ls_desc = (PBString)(object)l_exec_args[0];
		}
		if ((bool)(ll_code_no == (PBLong)(new PBInt(38)))) {
			//Look Up List

			IPBValue[] l_exec_args = new IPBValue[1];
			l_exec_args[0] = ls_desc;
			nint l_global_vars = PBSession.CurrentSession.rtthis;
			// The branch selects the same look_type column it filters on, so a matching row
			// returns key1's value as stored rather than a separate name.
			DBStatement l_statement = new DBStatement(new string[] { "select look_type " + "    from sr_look_list" + "    where look_type = ", " " }, new IPBValue[] { ls_code });
			PBSQL.Select(l_global_vars, new DBStatement(l_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_code }, l_exec_args, new PBDataType[] {
					PBDataType.Char }, c__traveller.GetCurrentApplication().sqlca);
			ls_desc = (PBString)(object)l_exec_args[0];
		}
		if ((bool)(ll_code_no == (PBLong)(new PBInt(39)))) {
			//Look Up Details

			IPBValue[] l_exec_args = new IPBValue[1];
			l_exec_args[0] = ls_desc;
			nint l_global_vars = PBSession.CurrentSession.rtthis;
			// This branch likewise returns look_name filtered on look_name. Key1 fills look_type
			// and key2 fills look_name, so a match returns the stored look_name equal to key2.
			DBStatement l_statement = new DBStatement(new string[] { "select look_name " + "    from sr_look_det" + "    where look_type = ", "    and look_name = ", " " }, new IPBValue[] {
					ls_code, ls_code_code });
			PBSQL.Select(l_global_vars, new DBStatement(l_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] {
					ls_code, ls_code_code }, l_exec_args, new PBDataType[] { PBDataType.Char }, c__traveller.GetCurrentApplication().sqlca);
			ls_desc = (PBString)(object)l_exec_args[0];
		}
		if ((bool)(ll_code_no == (PBLong)(new PBInt(40)))) {
			//How Received

			IPBValue[] l_exec_args = new IPBValue[1];
			l_exec_args[0] = ls_desc;
			nint l_global_vars = PBSession.CurrentSession.rtthis;
			DBStatement l_statement = new DBStatement(new string[] { "select received_name " + "    from sr_how_received" + "    where received_code = ", " " }, new IPBValue[] { ls_code });
			PBSQL.Select(l_global_vars, new DBStatement(l_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_code }, l_exec_args, new PBDataType[] {
					PBDataType.Char }, c__traveller.GetCurrentApplication().sqlca);
			ls_desc = (PBString)(object)l_exec_args[0];
		}
		if ((bool)(ll_code_no == (PBLong)(new PBInt(41)))) {
			//Centre Type

			IPBValue[] l_exec_args = new IPBValue[1];
			l_exec_args[0] = ls_desc;
			nint l_global_vars = PBSession.CurrentSession.rtthis;
			DBStatement l_statement = new DBStatement(new string[] { "select centre_name " + "    from sr_centre_type" + "    where centre_code = ", " " }, new IPBValue[] { ls_code });
			PBSQL.Select(l_global_vars, new DBStatement(l_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_code }, l_exec_args, new PBDataType[] {
					PBDataType.Char }, c__traveller.GetCurrentApplication().sqlca);
			ls_desc = (PBString)(object)l_exec_args[0];
		}
		if ((bool)(ll_code_no == (PBLong)(new PBInt(42)))) {
			//Language

			IPBValue[] l_exec_args = new IPBValue[1];
			l_exec_args[0] = ls_desc;
			nint l_global_vars = PBSession.CurrentSession.rtthis;
			DBStatement l_statement = new DBStatement(new string[] { "select language_name " + "    from sr_language" + "    where language_code = ", " " }, new IPBValue[] { ls_code });
			PBSQL.Select(l_global_vars, new DBStatement(l_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_code }, l_exec_args, new PBDataType[] {
					PBDataType.Char }, c__traveller.GetCurrentApplication().sqlca);
			ls_desc = (PBString)(object)l_exec_args[0];
		}
		if ((bool)(ll_code_no == (PBLong)(new PBInt(43)))) {
			//Filter Type

			ll_key_no = PBSystemFunctions.Long(ls_code);
			IPBValue[] l_exec_args = new IPBValue[1];
			l_exec_args[0] = ls_desc;
			nint l_global_vars = PBSession.CurrentSession.rtthis;
			DBStatement l_statement = new DBStatement(new string[] { "select filter_name " + "    from sr_filters" + "    where filter_no = ", " " }, new IPBValue[] { ll_key_no });
			PBSQL.Select(l_global_vars, new DBStatement(l_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ll_key_no }, l_exec_args, new PBDataType[] {
					PBDataType.Char }, c__traveller.GetCurrentApplication().sqlca);
			ls_desc = (PBString)(object)l_exec_args[0];
		}
		if ((bool)(ll_code_no == (PBLong)(new PBInt(44)))) {
			//ASSETS

			ls_code_code = new PBString(@"44");
			IPBValue[] l_exec_args = new IPBValue[1];
			l_exec_args[0] = ls_desc;
			nint l_global_vars = PBSession.CurrentSession.rtthis;
			DBStatement l_statement = new DBStatement(new string[] { "select code_desc " + "    from sr_common_codes" + "    where code_code = ", "    and code_type = ", " " }, new IPBValue[] {
					ls_code, ls_code_code });
			PBSQL.Select(l_global_vars, new DBStatement(l_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] {
					ls_code, ls_code_code }, l_exec_args, new PBDataType[] { PBDataType.Char }, c__traveller.GetCurrentApplication().sqlca);
			ls_desc = (PBString)(object)l_exec_args[0];
		}
		if ((bool)(ll_code_no == (PBLong)(new PBInt(46)))) {
			//Village Comms

			IPBValue[] l_exec_args = new IPBValue[1];
			l_exec_args[0] = ls_desc;
			nint l_global_vars = PBSession.CurrentSession.rtthis;
			DBStatement l_statement = new DBStatement(new string[] { "select village_name " + "    from sr_village_com" + "    where village_code = ", " " }, new IPBValue[] { ls_code });
			PBSQL.Select(l_global_vars, new DBStatement(l_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_code }, l_exec_args, new PBDataType[] {
					PBDataType.Char }, c__traveller.GetCurrentApplication().sqlca);
			ls_desc = (PBString)(object)l_exec_args[0];
		}
		if ((bool)(ll_code_no == (PBLong)(new PBInt(47)))) {
			//Locking Status

			PBString ls_retcode = new PBString(@"");
			ls_retcode = PBSystemFunctions.Upper(ls_code);
			// The chain tests the letters D, A, B, E, W, X, P and I. Any other value, including an
			// empty key1, matches nothing and leaves ls_desc as the empty string set at the start.
			if ((bool)(ls_retcode == new PBString(@"D"))) {
				ls_desc = new PBString(@"Standard");
			} else if ((bool)(ls_retcode == new PBString(@"A"))) {
				ls_desc = new PBString(@"Planning Pkg");
			} else if ((bool)(ls_retcode == new PBString(@"B"))) {
				ls_desc = new PBString(@"Approved Work Order");
			} else if ((bool)(ls_retcode == new PBString(@"E"))) {
				ls_desc = new PBString(@"Web");
			} else if ((bool)(ls_retcode == new PBString(@"W"))) {
				ls_desc = new PBString(@"Work Order");
			} else if ((bool)(ls_retcode == new PBString(@"X"))) {
				ls_desc = new PBString(@"Process");
			} else if ((bool)(ls_retcode == new PBString(@"P"))) {
				ls_desc = new PBString(@"Produce Document");
			} else if ((bool)(ls_retcode == new PBString(@"I"))) {
				ls_desc = new PBString(@"With Image");
			}
		}
		// This is the final guard for every branch: a null read back from any query becomes an
		// empty string, so the returned value is never null.
		if ((bool)(PBSystemFunctions.IsNull(ls_desc))) {
			ls_desc = new PBString(@"");
		}
		return ls_desc;
	}
	#endregion f_rs_get_code_desc
	#endregion Methods
}
