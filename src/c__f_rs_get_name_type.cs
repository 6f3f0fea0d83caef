/// <summary>
/// Returns the description stored for a name-type code, selecting type_desc from sr_name_type where
/// name_type equals a_param. The value is returned exactly as fetched.
/// </summary>
[global::Sybase.PowerBuilder.PBGroupAttribute("f_rs_get_name_type", global::Sybase.PowerBuilder.PBGroupType.PBFunction, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl")]
public class c__f_rs_get_name_type : global::Sybase.PowerBuilder.PBFunction_Object {
  [global::Sybase.PowerBuilder.PBFunctionAttribute("f_rs_get_name_type", global::Sybase.PowerBuilder.PBModifier.None, global::Sybase.PowerBuilder.PBFunctionType.PBFunction)]
  public static  global::Sybase.PowerBuilder.PBString f_rs_get_name_type(global::Sybase.PowerBuilder.PBString a_param) {
    global::Sybase.PowerBuilder.PBString local_ls_type_name = global::Sybase.PowerBuilder.PBString.DefaultValue;
    global::Sybase.PowerBuilder.PBString local_ls_type = global::Sybase.PowerBuilder.PBString.DefaultValue;

    local_ls_type = a_param;

    // The result starts as "", and that value also seeds the single output slot given to Select.
    local_ls_type_name = new global::Sybase.PowerBuilder.PBString("");

    global::Sybase.PowerBuilder.IPBValue[] OutParam_ls_type_name = new global::Sybase.PowerBuilder.IPBValue[] {
		local_ls_type_name};
    global::System.IntPtr nrtSession3 = global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
    // The code is bound as the only value, between the SQL fragment and the trailing " " fragment.
    // It is compared to name_type by the database's own equality rules.
    global::Sybase.PowerBuilder.DB.DBStatement CheckStmt1 = new global::Sybase.PowerBuilder.DB.DBStatement(new string[] {
			"select type_desc     from sr_name_type    where name_type = ",
			" "}, new global::Sybase.PowerBuilder.IPBValue[] {
		local_ls_type});
    global::Sybase.PowerBuilder.DB.DBOutputVarInfo[] CheckOutInfo1 = new global::Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
		new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false)};
    global::Sybase.PowerBuilder.DB.DBStatement InsStmt1 = new global::Sybase.PowerBuilder.DB.DBStatement(CheckStmt1, CheckOutInfo1);
    global::Sybase.PowerBuilder.IPBValue[] InValues3 = new global::Sybase.PowerBuilder.IPBValue[] {
		local_ls_type};
    global::Sybase.PowerBuilder.IPBValue[] Values3 = OutParam_ls_type_name;
    global::Sybase.PowerBuilder.PBDataType[] ValuesTypes3 = new global::Sybase.PowerBuilder.PBDataType[] {
		global::Sybase.PowerBuilder.PBDataType.PBString};
    global::Sybase.PowerBuilder.DB.PBSQL.Select(nrtSession3, InsStmt1, InValues3, Values3, ValuesTypes3, global::c__traveller.GetCurrentApplication().sqlca);
    // The fetched type_desc is read back from slot 0 and returned without any null or empty
    // handling.
    local_ls_type_name = ((global::Sybase.PowerBuilder.PBString)OutParam_ls_type_name[0]);

    return local_ls_type_name;
  }

  public c__f_rs_get_name_type() {
  }
}
