/// <summary>
/// Builds a one-line display name for a name_id from its sr_new_name row. The result is the trimmed
/// surname, given names and preferred title, separated by single spaces. When a telephone is
/// present, "  Phone " and the trimmed number are appended. Null columns are first replaced with a
/// single space, which trims away to nothing, so every part of the concatenation has a value.
/// </summary>
[global::Sybase.PowerBuilder.PBGroupAttribute("f_rs_get_name", global::Sybase.PowerBuilder.PBGroupType.PBFunction, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl")]
public class c__f_rs_get_name : global::Sybase.PowerBuilder.PBFunction_Object {
  /// <summary>
  /// Separators are added even when a part is blank. If all four columns are null, the result is "
  /// " (two spaces).
  /// </summary>
  [global::Sybase.PowerBuilder.PBFunctionAttribute("f_rs_get_name", global::Sybase.PowerBuilder.PBModifier.None, global::Sybase.PowerBuilder.PBFunctionType.PBFunction)]
  public static  global::Sybase.PowerBuilder.PBString f_rs_get_name(global::Sybase.PowerBuilder.PBLong a_name_id) {
    global::Sybase.PowerBuilder.PBLong local_ll_name_id = global::Sybase.PowerBuilder.PBLong.DefaultValue;
    global::Sybase.PowerBuilder.PBString local_ls_name = global::Sybase.PowerBuilder.PBString.DefaultValue;
    global::Sybase.PowerBuilder.PBString local_ls_surname = global::Sybase.PowerBuilder.PBString.DefaultValue;
    global::Sybase.PowerBuilder.PBString local_ls_given_names = global::Sybase.PowerBuilder.PBString.DefaultValue;
    global::Sybase.PowerBuilder.PBString local_ls_pref_title = global::Sybase.PowerBuilder.PBString.DefaultValue;
    global::Sybase.PowerBuilder.PBString local_ls_telephone = global::Sybase.PowerBuilder.PBString.DefaultValue;

    // These single-space values also seed the four output slots passed to Select.
    local_ls_name = new global::Sybase.PowerBuilder.PBString(" ");
    local_ls_surname = new global::Sybase.PowerBuilder.PBString(" ");
    local_ls_given_names = new global::Sybase.PowerBuilder.PBString(" ");
    local_ls_telephone = new global::Sybase.PowerBuilder.PBString(" ");
    local_ls_pref_title = new global::Sybase.PowerBuilder.PBString(" ");
    local_ll_name_id = a_name_id;

    // The four output slots follow the order of the select list. Indices 0 to 3 are read back in
    // that same order after the select, so reordering the columns means changing both places.
    global::Sybase.PowerBuilder.IPBValue[] OutParam_ls_surname_ls_given_names_ls_pref_title_ls_telephone = new global::Sybase.PowerBuilder.IPBValue[] {
		local_ls_surname,
		local_ls_given_names,
		local_ls_pref_title,
		local_ls_telephone};
    global::System.IntPtr nrtSession3 = global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
    // The name_id is the only bind value. It is placed between the SQL fragment and the trailing "
    // " fragment.
    global::Sybase.PowerBuilder.DB.DBStatement CheckStmt1 = new global::Sybase.PowerBuilder.DB.DBStatement(new string[] {
			"select surname,given_names,pref_title,telephone     from sr_new_name    WHERE name_id = ",
			" "}, new global::Sybase.PowerBuilder.IPBValue[] {
		local_ll_name_id});
    global::Sybase.PowerBuilder.DB.DBOutputVarInfo[] CheckOutInfo1 = new global::Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
		new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
		new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
		new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
		new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false)};
    global::Sybase.PowerBuilder.DB.DBStatement InsStmt1 = new global::Sybase.PowerBuilder.DB.DBStatement(CheckStmt1, CheckOutInfo1);
    global::Sybase.PowerBuilder.IPBValue[] InValues3 = new global::Sybase.PowerBuilder.IPBValue[] {
		local_ll_name_id};
    global::Sybase.PowerBuilder.IPBValue[] Values3 = OutParam_ls_surname_ls_given_names_ls_pref_title_ls_telephone;
    global::Sybase.PowerBuilder.PBDataType[] ValuesTypes3 = new global::Sybase.PowerBuilder.PBDataType[] {
		global::Sybase.PowerBuilder.PBDataType.PBString,
		global::Sybase.PowerBuilder.PBDataType.PBString,
		global::Sybase.PowerBuilder.PBDataType.PBString,
		global::Sybase.PowerBuilder.PBDataType.PBString};
    global::Sybase.PowerBuilder.DB.PBSQL.Select(nrtSession3, InsStmt1, InValues3, Values3, ValuesTypes3, global::c__traveller.GetCurrentApplication().sqlca);
    local_ls_surname = ((global::Sybase.PowerBuilder.PBString)OutParam_ls_surname_ls_given_names_ls_pref_title_ls_telephone[0]);
    local_ls_given_names = ((global::Sybase.PowerBuilder.PBString)OutParam_ls_surname_ls_given_names_ls_pref_title_ls_telephone[1]);
    local_ls_pref_title = ((global::Sybase.PowerBuilder.PBString)OutParam_ls_surname_ls_given_names_ls_pref_title_ls_telephone[2]);
    local_ls_telephone = ((global::Sybase.PowerBuilder.PBString)OutParam_ls_surname_ls_given_names_ls_pref_title_ls_telephone[3]);
    // Each column is null-checked on its own, so any mix of missing values still produces a
    // string.
    if ((bool)global::Sybase.PowerBuilder.PBSystemFunctions.IsNull((global::Sybase.PowerBuilder.PBAny)local_ls_surname)) {
      local_ls_surname = new global::Sybase.PowerBuilder.PBString(" ");
    }

    if ((bool)global::Sybase.PowerBuilder.PBSystemFunctions.IsNull((global::Sybase.PowerBuilder.PBAny)local_ls_given_names)) {
      local_ls_given_names = new global::Sybase.PowerBuilder.PBString(" ");
    }

    if ((bool)global::Sybase.PowerBuilder.PBSystemFunctions.IsNull((global::Sybase.PowerBuilder.PBAny)local_ls_pref_title)) {
      local_ls_pref_title = new global::Sybase.PowerBuilder.PBString(" ");
    }

    if ((bool)global::Sybase.PowerBuilder.PBSystemFunctions.IsNull((global::Sybase.PowerBuilder.PBAny)local_ls_telephone)) {
      local_ls_telephone = new global::Sybase.PowerBuilder.PBString(" ");
    }

    // A single space here means either a null telephone or one stored as " ", and both get the
    // short form. An empty, non-null telephone "" does not equal " ", so it takes the long form
    // and ends with "  Phone " followed by nothing.
    if ((bool)(local_ls_telephone == new global::Sybase.PowerBuilder.PBString(" "))) {

      // Example: surname "S", given names "G" and a null title give "S G ". The title becomes " ",
      // which trims to "", and that leaves the trailing separator.
      local_ls_name = (((((global::Sybase.PowerBuilder.PBSystemFunctions.Trim(local_ls_surname)) + new global::Sybase.PowerBuilder.PBString(" "))) + (global::Sybase.PowerBuilder.PBSystemFunctions.Trim(local_ls_given_names)))) + (new global::Sybase.PowerBuilder.PBString(" ")) + (global::Sybase.PowerBuilder.PBSystemFunctions.Trim(local_ls_pref_title));
    } else {

      // Example: "S", "G", "T" and "555" give "S G T  Phone 555", with two spaces before Phone.
      local_ls_name = (((((((((((((global::Sybase.PowerBuilder.PBSystemFunctions.Trim(local_ls_surname)) + new global::Sybase.PowerBuilder.PBString(" "))) + (global::Sybase.PowerBuilder.PBSystemFunctions.Trim(local_ls_given_names)))) + (new global::Sybase.PowerBuilder.PBString(" ")))) + (global::Sybase.PowerBuilder.PBSystemFunctions.Trim(local_ls_pref_title)))) + (new global::Sybase.PowerBuilder.PBString("  Phone ")))) + (global::Sybase.PowerBuilder.PBSystemFunctions.Trim(local_ls_telephone))));
    }

    return local_ls_name;
  }

  public c__f_rs_get_name() {
  }
}
