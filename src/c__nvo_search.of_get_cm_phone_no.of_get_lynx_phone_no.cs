/*
 * Builds short name strings from database rows for a given key. The first method reads a person's
 * title and names from NA_Associate. The second reads a client's names from Clients and, when that
 * row's Title column holds a non-zero number, turns the number into a type name through Types.
 * Both run their selects through the shared proptransobj field, replace NULL columns with empty
 * strings, join the parts with single spaces, trim the ends and cap the result at 100 characters.
 * Neither method depends on the other being called first.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_search : PBNonVisualObject
{
	/// <summary>
	/// Returns "Title LastName FirstName" for the NA_Associate row whose AssociateID equals
	/// a_key_id.
	/// </summary>
	[PBFunction("of_get_cm_phone_no", PBModifier.Public, PBFunctionType.Function)]
	public virtual PBString of_get_cm_phone_no(PBLong a_key_id)
	{
		PBLong long_a_key_id = a_key_id;
		PBLong local_long_bsql_cnt = PBLong.DefaultValue;
		PBString local_str_first_name = PBString.DefaultValue;
		PBString local_str_last_name = PBString.DefaultValue;
		PBString local_str_title = PBString.DefaultValue;
		PBString local_str_phone_no = PBString.DefaultValue;
		PBString local_str_company_name = PBString.DefaultValue;
		PBString local_str_cm_phone_no = PBString.DefaultValue;

		// Output holders follow the column order of the select; PBSQL.Select fills them by
		// position, so the casts after the call read them back by the same index.
		IPBValue[] local_outputs = new IPBValue[] {local_str_first_name,
local_str_last_name,
local_str_title,
local_str_company_name, };
		// The SQL is split into fragments with the key bound between them, plus one output
		// descriptor per column; the four descriptors must match the four outputs and the four
		// data types passed to Select.
		DBStatement local_statement = new DBStatement(
			new DBStatement(new string[] {
"select FirstName,LastName,Title,CompanyName     from NA_Associate    where AssociateID = ",
" ", }, new IPBValue[] {
long_a_key_id, }),
			new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
		PBSQL.Select(
			PBSession.CurrentSession.rtthis,
			local_statement,
			new IPBValue[] { long_a_key_id, },
			local_outputs,
			new PBDataType[] { PBDataType.PBStringType,
PBDataType.PBStringType,
PBDataType.PBStringType,
PBDataType.PBStringType },
			proptransobj);
		local_str_first_name = (PBString)local_outputs[0];
		local_str_last_name = (PBString)local_outputs[1];
		local_str_title = (PBString)local_outputs[2];
		local_str_company_name = (PBString)local_outputs[3];
		local_long_bsql_cnt = proptransobj.SQLCode;
		// NULL columns become empty strings so that the concatenation below works on plain text.
		if ((bool)PBSystemFunctions.IsNull((PBAny)local_str_first_name)) {

			local_str_first_name = "";
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)local_str_last_name)) {

			local_str_last_name = "";
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)local_str_title)) {

			local_str_title = "";
		}

		local_str_cm_phone_no = "";
		// Trim removes only leading and trailing spaces, so an empty middle part leaves a double
		// space. Title "Mr", last name "" and first name "Jo" give "Mr  Jo", while an empty title
		// turns " Smith Jo" into "Smith Jo".
		local_str_phone_no = PBSystemFunctions.Trim((PBString)(local_str_title + " " + local_str_last_name + " " + local_str_first_name));
		local_str_cm_phone_no += local_str_phone_no;
		// bsql_cnt is reused here to hold the length of the joined string.
		local_long_bsql_cnt = PBSystemFunctions.Len(local_str_cm_phone_no);
		// Mid is 1-based, so a 130-character result keeps characters 1 to 100, and a result of
		// exactly 100 characters is returned unchanged.
		if ((bool)(local_long_bsql_cnt > (PBLong)new PBInt(100))) {

			local_str_cm_phone_no = PBSystemFunctions.Mid((PBString)(local_str_cm_phone_no), (PBLong)(new PBInt(1)), (PBLong)(new PBInt(100)));
		}
		return local_str_cm_phone_no;
	}

	/// <summary>
	/// Returns "type first-name surname" for the Clients row whose Client equals a_key_id. The type
	/// text comes from Types, and only when the row's Title is a non-zero number.
	/// </summary>
	[PBFunction("of_get_lynx_phone_no", PBModifier.Public, PBFunctionType.Function)]
	public virtual PBString of_get_lynx_phone_no(PBLong a_key_id)
	{
		PBLong long_a_key_id = a_key_id;
		PBLong local_long_itype = PBLong.DefaultValue;
		PBLong local_long_bsql_cnt = PBLong.DefaultValue;
		PBString local_str_phone_no = PBString.DefaultValue;
		PBString local_str_sname = PBString.DefaultValue;
		PBString local_str_fname = PBString.DefaultValue;
		PBString local_str_ctype = PBString.DefaultValue;
		PBString local_str_phonea = PBString.DefaultValue;
		PBString local_str_phoneb = PBString.DefaultValue;
		PBString local_str_phonem = PBString.DefaultValue;
		PBString local_str_fax = PBString.DefaultValue;
		PBString local_str_company_name = PBString.DefaultValue;
		PBString local_str_email = PBString.DefaultValue;
		PBString local_str_lynx_phone_no = PBString.DefaultValue;

		// Title is read into a PBLong, so the third output and the third data type below are the
		// numeric ones; the order here must match the select list.
		IPBValue[] local_outputs = new IPBValue[] {local_str_sname,
local_str_fname,
local_long_itype,
local_str_phonea,
local_str_phoneb,
local_str_phonem,
local_str_fax,
local_str_email,
local_str_company_name, };
		DBStatement local_statement = new DBStatement(
			new DBStatement(new string[] {
"select Surname,Name1,Title,PhoneAH,PhoneBH,PhoneMobile,Fax,Email,CompanyName     from Clients    where Client = ",
"    ", }, new IPBValue[] {
long_a_key_id, }),
			new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
		PBSQL.Select(
			PBSession.CurrentSession.rtthis,
			local_statement,
			new IPBValue[] { long_a_key_id, },
			local_outputs,
			new PBDataType[] { PBDataType.PBStringType,
PBDataType.PBStringType,
PBDataType.PBLongType,
PBDataType.PBStringType,
PBDataType.PBStringType,
PBDataType.PBStringType,
PBDataType.PBStringType,
PBDataType.PBStringType,
PBDataType.PBStringType },
			proptransobj);
		local_str_sname = (PBString)local_outputs[0];
		local_str_fname = (PBString)local_outputs[1];
		local_long_itype = (PBLong)local_outputs[2];
		local_str_phonea = (PBString)local_outputs[3];
		local_str_phoneb = (PBString)local_outputs[4];
		local_str_phonem = (PBString)local_outputs[5];
		local_str_fax = (PBString)local_outputs[6];
		local_str_email = (PBString)local_outputs[7];
		local_str_company_name = (PBString)local_outputs[8];
		local_long_bsql_cnt = proptransobj.SQLCode;
		if ((bool)PBSystemFunctions.IsNull((PBAny)local_str_sname)) {

			local_str_sname = "";
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)local_str_fname)) {

			local_str_fname = "";
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)local_str_phonea)) {

			local_str_phonea = "";
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)local_str_phoneb)) {

			local_str_phoneb = "";
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)local_str_phonem)) {

			local_str_phonem = "";
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)local_str_company_name)) {

			local_str_company_name = "";
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)local_str_fax)) {

			local_str_fax = "";
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)local_str_email)) {

			local_str_email = "";
		}
		// A NULL or zero Title skips the lookup and leaves ctype at its declared default. A Title
		// of 3 reads TName from the Types row whose Type is 3.
		if ((bool)!(PBSystemFunctions.IsNull((PBAny)local_long_itype) | local_long_itype == (PBLong)new PBInt(0))) {
			IPBValue[] local_type_outputs = new IPBValue[] { local_str_ctype, };

			DBStatement local_type_statement = new DBStatement(
				new DBStatement(new string[] {
"select TName     from Types    where Type = ",
" ", }, new IPBValue[] {
local_long_itype, }),
				new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
			PBSQL.Select(
				PBSession.CurrentSession.rtthis,
				local_type_statement,
				new IPBValue[] { local_long_itype, },
				local_type_outputs,
				new PBDataType[] { PBDataType.PBStringType },
				proptransobj);
			// A NULL TName becomes an empty string, the same as the client fields.
			local_str_ctype = (PBString)local_type_outputs[0];
			if ((bool)PBSystemFunctions.IsNull((PBAny)local_str_ctype)) {

				local_str_ctype = "";
			}
		}

		local_str_phone_no = "";
		// Type "Dr", first name "Ann" and surname "Lee" give "Dr Ann Lee". With a NULL TName, the
		// leading space is trimmed and the result is "Ann Lee".
		local_str_lynx_phone_no = PBSystemFunctions.Trim((PBString)(local_str_ctype + " " + local_str_fname + " " + local_str_sname));
		local_str_phone_no += local_str_lynx_phone_no;
		local_long_bsql_cnt = PBSystemFunctions.Len(local_str_phone_no);
		// The result is cut to its first 100 characters, the same as in of_get_cm_phone_no.
		if ((bool)(local_long_bsql_cnt > (PBLong)new PBInt(100))) {

			local_str_phone_no = PBSystemFunctions.Mid((PBString)(local_str_phone_no), (PBLong)(new PBInt(1)), (PBLong)(new PBInt(100)));
		}
		return local_str_phone_no;
	}

}
