/*
 * Both methods turn one numeric key into a single display name of the form title, given names,
 * surname, each reading one row from a different names table. They build an embedded SELECT, bind
 * the key as its one input, and run it through PBSQL.Select on the current session using the
 * proptransobj transaction object. The selected columns come back in argList0, whose slot order
 * must match the column order in the SQL text. Null columns become empty strings, the name parts
 * are joined with single spaces, the outer ends are trimmed, and the result is cut to 100
 * characters. The two methods share no state apart from proptransobj and the session.
 */
using System;
using System.Data;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_search : Sybase.PowerBuilder.PBNonVisualObject {
    /// <summary>
    /// Returns a display name "title given-names surname" for the Elrilin_Names row keyed by
    /// a_key_id, trimmed and at most 100 characters. The phone, fax and email columns are fetched
    /// and null-checked but not used in the result.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("of_get_propgov_phone_no", Sybase.PowerBuilder.PBModifier.None, (Sybase.PowerBuilder.PBFunctionType)4)]
    public virtual Sybase.PowerBuilder.PBString of_get_propgov_phone_no(Sybase.PowerBuilder.PBLong a_key_id) {
        // Every local starts at its type's DefaultValue. argList0 is loaded from these values
        // before the select, and the select writes its outputs back into argList0.
        Sybase.PowerBuilder.PBLong ll_key_id;
        ll_key_id = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_len;
        ll_len = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBString ls_result;
        ls_result = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_surname;
        ls_surname = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_given_names;
        ls_given_names = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_title;
        ls_title = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_phone_private;
        ls_phone_private = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_phone_business;
        ls_phone_business = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_phone_mobile;
        ls_phone_mobile = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_fax;
        ls_fax = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_extra;
        ls_extra = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_email;
        ls_email = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_name;
        ls_name = Sybase.PowerBuilder.PBString.DefaultValue;
        // The parameter is copied into a local, and that local is the value bound into the
        // statement below.
        ll_key_id = a_key_id;
        // There are eight output slots, in SELECT column order: surname, given names, title, three
        // phone numbers, fax, email. Adding or reordering a column means changing this array,
        // outputVarInfos0, outputValueTypes0 and the casts after the select together.
        Sybase.PowerBuilder.IPBValue[] argList0;
        argList0 = new Sybase.PowerBuilder.IPBValue[8];
        argList0[0] = ls_surname;
        argList0[1] = ls_given_names;
        argList0[2] = ls_title;
        argList0[3] = ls_phone_private;
        argList0[4] = ls_phone_business;
        argList0[5] = ls_phone_mobile;
        argList0[6] = ls_fax;
        argList0[7] = ls_email;
        nint hTrans0;
        // Handle of the current web session, passed as the first argument to PBSQL.Select.
        hTrans0 = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
        string[] statement0;
        // The SQL text is split into two fragments, and the bound key is placed between them. The
        // second fragment is only whitespace, so the key is the last token of the WHERE clause.
        statement0 = new string[] {
"select ENA_Surname,ENA_Given_Names,ENA_Title,Entity_Phone_Number_Private," +
"Entity_Phone_Number_Business," + (
"   Entity_Phone_Number_Mobile,Entity_Fax_Number,Entity_Email_Address     f" +
"rom Elrilin_Names    where Entity_Name_Address_Id = "),
"    "};
        // The same key is supplied twice: once here to build the statement, and once in
        // inputValues1 for the call to Select.
        Sybase.PowerBuilder.IPBValue[] inputValues0;
        inputValues0 = new Sybase.PowerBuilder.IPBValue[] {
ll_key_id};
        Sybase.PowerBuilder.DB.DBStatement dbStmt0;
        dbStmt0 = new Sybase.PowerBuilder.DB.DBStatement(statement0,
        inputValues0);
        Sybase.PowerBuilder.DB.DBOutputVarInfo[] outputVarInfos0;
        outputVarInfos0 = new Sybase.PowerBuilder.DB.DBOutputVarInfo[8] {
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)};
        // Wraps the base statement together with one DBOutputVarInfo for each selected column. The
        // count must equal the number of columns and the length of argList0.
        Sybase.PowerBuilder.DB.DBStatement dbStmt1;
        dbStmt1 = new Sybase.PowerBuilder.DB.DBStatement(dbStmt0,
        outputVarInfos0);
        Sybase.PowerBuilder.IPBValue[] inputValues1;
        inputValues1 = new Sybase.PowerBuilder.IPBValue[] {
ll_key_id};
        Sybase.PowerBuilder.IPBValue[] outputValues0;
        outputValues0 = argList0;
        Sybase.PowerBuilder.PBDataType[] outputValueTypes0;
        // All eight columns are read as STRING, including the phone and fax numbers.
        outputValueTypes0 = new Sybase.PowerBuilder.PBDataType[8] {
Sybase.PowerBuilder.PBDataType.STRING,
Sybase.PowerBuilder.PBDataType.STRING,
Sybase.PowerBuilder.PBDataType.STRING,
Sybase.PowerBuilder.PBDataType.STRING,
Sybase.PowerBuilder.PBDataType.STRING,
Sybase.PowerBuilder.PBDataType.STRING,
Sybase.PowerBuilder.PBDataType.STRING,
Sybase.PowerBuilder.PBDataType.STRING};
        // The row values are written into outputValues0, which is the same array as argList0. The
        // status is recorded on proptransobj.
        Sybase.PowerBuilder.DB.PBSQL.Select(hTrans0, dbStmt1, inputValues1,
        outputValues0, outputValueTypes0, proptransobj);
        // The values are read back by casting each slot, because the select fills the array and
        // not the separate locals.
        ls_surname = (Sybase.PowerBuilder.PBString) (object) argList0[0];
        ls_given_names = (Sybase.PowerBuilder.PBString) (object) argList0[1];
        ls_title = (Sybase.PowerBuilder.PBString) (object) argList0[2];
        ls_phone_private = (Sybase.PowerBuilder.PBString) (object) argList0[3];
        ls_phone_business = (Sybase.PowerBuilder.PBString) (object) argList0[4];
        ls_phone_mobile = (Sybase.PowerBuilder.PBString) (object) argList0[5];
        ls_fax = (Sybase.PowerBuilder.PBString) (object) argList0[6];
        ls_email = (Sybase.PowerBuilder.PBString) (object) argList0[7];
        // ll_len holds the SQLCode only for a moment. The length assignment below overwrites it
        // before anything tests it, so the returned name does not show whether a row was found.
        ll_len = proptransobj.SQLCode;
        // A null surname becomes "" so the concatenation below is not null. A non-null surname has
        // its spaces trimmed from both ends.
        if ((bool) Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)
        (Sybase.PowerBuilder.PBAny) ls_surname)) {
            ls_surname = new Sybase.PowerBuilder.PBString("");
        }
        else {
            ls_surname = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_surname);
        }
        if ((bool) Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)
        (Sybase.PowerBuilder.PBAny) ls_given_names)) {
            ls_given_names = new Sybase.PowerBuilder.PBString("");
        }
        else {
            ls_given_names = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_given_names);
        }
        // The phone, fax and email values only get the null-to-"" replacement. They are not
        // trimmed.
        if ((bool) Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)
        (Sybase.PowerBuilder.PBAny) ls_phone_private)) {
            ls_phone_private = new Sybase.PowerBuilder.PBString("");
        }
        if ((bool) Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)
        (Sybase.PowerBuilder.PBAny) ls_phone_business)) {
            ls_phone_business = new Sybase.PowerBuilder.PBString("");
        }
        if ((bool) Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)
        (Sybase.PowerBuilder.PBAny) ls_phone_mobile)) {
            ls_phone_mobile = new Sybase.PowerBuilder.PBString("");
        }
        // ls_extra is not part of the SELECT, so this check only sees its default value.
        if ((bool) Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)
        (Sybase.PowerBuilder.PBAny) ls_extra)) {
            ls_extra = new Sybase.PowerBuilder.PBString("");
        }
        if ((bool) Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)
        (Sybase.PowerBuilder.PBAny) ls_fax)) {
            ls_fax = new Sybase.PowerBuilder.PBString("");
        }
        if ((bool) Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)
        (Sybase.PowerBuilder.PBAny) ls_email)) {
            ls_email = new Sybase.PowerBuilder.PBString("");
        }
        // The title is not trimmed here, unlike the names. Only the outer Trim below removes its
        // leading spaces.
        if ((bool) Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)
        (Sybase.PowerBuilder.PBAny) ls_title)) {
            ls_title = new Sybase.PowerBuilder.PBString("");
        }
        ls_result = new Sybase.PowerBuilder.PBString("");
        // The outer Trim removes a blank title or a blank surname at the ends. Example: title "",
        // given "John", surname "Smith" gives " John Smith", which becomes "John Smith". An empty
        // middle part is not collapsed: "Mr", "", "Smith" gives "Mr  Smith" with two spaces.
        ls_name = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_title + new Sybase.PowerBuilder.PBString(" ") +
        ls_given_names + new Sybase.PowerBuilder.PBString(" ") + ls_surname);
        ls_result = ls_result + ls_name;
        // Len now reuses ll_len, replacing the SQLCode stored in it earlier.
        ll_len = Sybase.PowerBuilder.PBSystemFunctions.Len(ls_result);
        // Mid is 1-based, so (1, 100) keeps the first 100 characters. A 130-character name is cut
        // to its first 100, and anything of 100 or fewer is returned as is.
        if ((bool) (ll_len > (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(100))) {
            ls_result = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_result,
            (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(1),
            (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(100));
        }
        return ls_result;
    }

    /// <summary>
    /// Returns a display name for the ev_name row whose name_num equals a_key_id. The middle name
    /// is folded into the given name, the placeholder titles "Company" and "Unknown" are dropped,
    /// and the result is trimmed and at most 100 characters long.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("of_get_authority_phone_no", Sybase.PowerBuilder.PBModifier.None, (Sybase.PowerBuilder.PBFunctionType)4)]
    public virtual Sybase.PowerBuilder.PBString of_get_authority_phone_no(Sybase.PowerBuilder.PBLong a_key_id) {
        Sybase.PowerBuilder.PBLong ll_key_id;
        ll_key_id = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_len;
        ll_len = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBString ls_result;
        ls_result = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_surname;
        ls_surname = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_given_name;
        ls_given_name = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_title;
        ls_title = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_phone_home;
        ls_phone_home = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_phone_business;
        ls_phone_business = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_phone_mobile;
        ls_phone_mobile = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_fax;
        ls_fax = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_extra;
        ls_extra = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_email;
        ls_email = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_name;
        ls_name = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_middle_name;
        ls_middle_name = Sybase.PowerBuilder.PBString.DefaultValue;
        // This method follows the same select pattern as the method above, with nine columns. The
        // extra one is middle_name, in the third slot.
        ll_key_id = a_key_id;
        Sybase.PowerBuilder.IPBValue[] argList0;
        // Slot order is surname, given_name, middle_name, title, home, business and mobile phone,
        // fax, email. It must match the SELECT list below.
        argList0 = new Sybase.PowerBuilder.IPBValue[9];
        argList0[0] = ls_surname;
        argList0[1] = ls_given_name;
        argList0[2] = ls_middle_name;
        argList0[3] = ls_title;
        argList0[4] = ls_phone_home;
        argList0[5] = ls_phone_business;
        argList0[6] = ls_phone_mobile;
        argList0[7] = ls_fax;
        argList0[8] = ls_email;
        nint hTrans0;
        hTrans0 = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
        string[] statement0;
        // The key is bound as the value of name_num, after the first fragment and before the
        // whitespace-only second one.
        statement0 = new string[] {
"select surname,given_name,middle_name,title,home_1_phn,bus_phn,mobile_phn" +
",bus_fax,email_adr     from ev_name    where name_num = ",
"    "};
        Sybase.PowerBuilder.IPBValue[] inputValues0;
        inputValues0 = new Sybase.PowerBuilder.IPBValue[] {
ll_key_id};
        Sybase.PowerBuilder.DB.DBStatement dbStmt0;
        dbStmt0 = new Sybase.PowerBuilder.DB.DBStatement(statement0,
        inputValues0);
        Sybase.PowerBuilder.DB.DBOutputVarInfo[] outputVarInfos0;
        outputVarInfos0 = new Sybase.PowerBuilder.DB.DBOutputVarInfo[9] {
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)};
        Sybase.PowerBuilder.DB.DBStatement dbStmt1;
        dbStmt1 = new Sybase.PowerBuilder.DB.DBStatement(dbStmt0,
        outputVarInfos0);
        Sybase.PowerBuilder.IPBValue[] inputValues1;
        inputValues1 = new Sybase.PowerBuilder.IPBValue[] {
ll_key_id};
        Sybase.PowerBuilder.IPBValue[] outputValues0;
        outputValues0 = argList0;
        Sybase.PowerBuilder.PBDataType[] outputValueTypes0;
        outputValueTypes0 = new Sybase.PowerBuilder.PBDataType[9] {
Sybase.PowerBuilder.PBDataType.STRING,
Sybase.PowerBuilder.PBDataType.STRING,
Sybase.PowerBuilder.PBDataType.STRING,
Sybase.PowerBuilder.PBDataType.STRING,
Sybase.PowerBuilder.PBDataType.STRING,
Sybase.PowerBuilder.PBDataType.STRING,
Sybase.PowerBuilder.PBDataType.STRING,
Sybase.PowerBuilder.PBDataType.STRING,
Sybase.PowerBuilder.PBDataType.STRING};
        // The outputs are written into argList0 through outputValues0. The status is recorded on
        // proptransobj.
        Sybase.PowerBuilder.DB.PBSQL.Select(hTrans0, dbStmt1, inputValues1,
        outputValues0, outputValueTypes0, proptransobj);
        ls_surname = (Sybase.PowerBuilder.PBString) (object) argList0[0];
        ls_given_name = (Sybase.PowerBuilder.PBString) (object) argList0[1];
        ls_middle_name = (Sybase.PowerBuilder.PBString) (object) argList0[2];
        ls_title = (Sybase.PowerBuilder.PBString) (object) argList0[3];
        ls_phone_home = (Sybase.PowerBuilder.PBString) (object) argList0[4];
        ls_phone_business = (Sybase.PowerBuilder.PBString) (object) argList0[5];
        ls_phone_mobile = (Sybase.PowerBuilder.PBString) (object) argList0[6];
        ls_fax = (Sybase.PowerBuilder.PBString) (object) argList0[7];
        ls_email = (Sybase.PowerBuilder.PBString) (object) argList0[8];
        // As in the method above, this SQLCode is overwritten by the length before any test.
        ll_len = proptransobj.SQLCode;
        if ((bool) Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)
        (Sybase.PowerBuilder.PBAny) ls_surname)) {
            ls_surname = new Sybase.PowerBuilder.PBString("");
        }
        else {
            ls_surname = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_surname);
        }
        if ((bool) Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)
        (Sybase.PowerBuilder.PBAny) ls_given_name)) {
            ls_given_name = new Sybase.PowerBuilder.PBString("");
        }
        else {
            ls_given_name = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_given_name);
        }
        // The middle name is trimmed before the emptiness check below, so a middle name made only
        // of spaces is treated as absent.
        if ((bool) Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)
        (Sybase.PowerBuilder.PBAny) ls_middle_name)) {
            ls_middle_name = new Sybase.PowerBuilder.PBString("");
        }
        else {
            ls_middle_name = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_middle_name);
        }
        // A non-empty middle name is appended to the given name with one space. Example: "Ann" and
        // "Marie" become "Ann Marie". With an empty given name the result starts with a space,
        // which the outer Trim removes when there is no title.
        if ((bool) (ls_middle_name != new Sybase.PowerBuilder.PBString(""))) {
            ls_given_name = ls_given_name + new Sybase.PowerBuilder.PBString(" ") + ls_middle_name;
        }
        // The phone, fax and email values are only null-replaced. The resulting name never uses
        // them.
        if ((bool) Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)
        (Sybase.PowerBuilder.PBAny) ls_phone_home)) {
            ls_phone_home = new Sybase.PowerBuilder.PBString("");
        }
        if ((bool) Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)
        (Sybase.PowerBuilder.PBAny) ls_phone_business)) {
            ls_phone_business = new Sybase.PowerBuilder.PBString("");
        }
        if ((bool) Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)
        (Sybase.PowerBuilder.PBAny) ls_phone_mobile)) {
            ls_phone_mobile = new Sybase.PowerBuilder.PBString("");
        }
        if ((bool) Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)
        (Sybase.PowerBuilder.PBAny) ls_extra)) {
            ls_extra = new Sybase.PowerBuilder.PBString("");
        }
        if ((bool) Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)
        (Sybase.PowerBuilder.PBAny) ls_fax)) {
            ls_fax = new Sybase.PowerBuilder.PBString("");
        }
        if ((bool) Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)
        (Sybase.PowerBuilder.PBAny) ls_email)) {
            ls_email = new Sybase.PowerBuilder.PBString("");
        }
        // Unlike the method above, this one trims the title, so a padded value such as " Company "
        // still matches the placeholder check that follows.
        if ((bool) Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)
        (Sybase.PowerBuilder.PBAny) ls_title)) {
            ls_title = new Sybase.PowerBuilder.PBString("");
        }
        else {
            ls_title = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_title);
        }
        // The literal titles "Company" and "Unknown" are cleared so they do not show up as a
        // prefix. Example: title "Unknown", given "Ann Marie", surname "Lee" returns "Ann Marie
        // Lee".
        if ((bool) (ls_title == new Sybase.PowerBuilder.PBString("Company") | ls_title ==
        new Sybase.PowerBuilder.PBString("Unknown"))) {
            ls_title = new Sybase.PowerBuilder.PBString("");
        }
        ls_result = new Sybase.PowerBuilder.PBString("");
        // The title is joined to the given and middle names and the surname. A cleared title
        // leaves a leading space, which Trim removes.
        ls_name = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_title + new Sybase.PowerBuilder.PBString(" ") +
        ls_given_name + new Sybase.PowerBuilder.PBString(" ") + ls_surname);
        ls_result = ls_result + ls_name;
        ll_len = Sybase.PowerBuilder.PBSystemFunctions.Len(ls_result);
        // The same 100-character cap as the method above applies. Mid(result, 1, 100) keeps the
        // first 100 characters.
        if ((bool) (ll_len > (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(100))) {
            ls_result = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_result,
            (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(1),
            (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(100));
        }
        return ls_result;
    }
}
