/*
 * Builds readable address text and answers a request for alias summaries of an address.
 * of_get_addr_txt runs three single-row selects on proptransobj in a chain: address, then street
 * by the address's street number, then locality by the street's locality counter. It returns "" at
 * the first failed select and otherwise joins the non-empty parts with single spaces.
 * ws_get_addr_alias checks the login, starts a local transaction copied from the application's
 * sqlca, and looks up the caller's security group and access right. It then maps the address id to
 * a property number and, when the property-system connection reports status 0 and
 * istr_property_sys is "P", adds one entry per alias type from a cursor. The SQLCode checks after
 * each select in of_get_addr_txt and after each cursor fetch must stay directly after their
 * statements, because the next statement on proptransobj replaces the code.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;

public partial class c__ws_traveller
	: Sybase.PowerBuilder.PBNonVisualObject {

	/// <summary>
	/// Returns a one-line text for address a_addr_id. Each lookup supplies the key for the next
	/// one, so the order address, street, locality cannot change. Any nonzero SQLCode ends the call
	/// with "". In PowerBuilder that is 100 for no row or a negative value for an error, so a
	/// missing street row hides the whole address instead of giving part of it.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("of_get_addr_txt", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
public virtual Sybase.PowerBuilder.PBString
	of_get_addr_txt(
		Sybase.PowerBuilder.PBLong a_addr_id
	)
	{	// Document Prototype

		// a_addr_id @ Type LONG 

		//==========================================================================================
		//Argument Declaration
		//==========================================================================================

		Sybase.PowerBuilder.PBLong	var_a_addr_id = a_addr_id;

		//==========================================================================================
		//Local Variable Declaration
		//==========================================================================================

		Sybase.PowerBuilder.PBLong	var_li_sqlcode = Sybase.PowerBuilder.PBLong.DefaultValue;

		Sybase.PowerBuilder.PBLong	var_li_address_id = Sybase.PowerBuilder.PBLong.DefaultValue;

		Sybase.PowerBuilder.PBLong	var_li_street_no = Sybase.PowerBuilder.PBLong.DefaultValue;

		Sybase.PowerBuilder.PBLong	var_li_house_no = Sybase.PowerBuilder.PBLong.DefaultValue;

		Sybase.PowerBuilder.PBLong	var_li_unit_no = Sybase.PowerBuilder.PBLong.DefaultValue;

		Sybase.PowerBuilder.PBLong	var_li_locality_ctr = Sybase.PowerBuilder.PBLong.DefaultValue;

		Sybase.PowerBuilder.PBString	var_ls_ret_addr_text = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString	var_ls_house_no_suffix = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString	var_ls_street_name = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString	var_ls_unit_desc = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString	var_ls_unit_no_suffix = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString	var_ls_locality_name = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString	var_ls_postcode = Sybase.PowerBuilder.PBString.DefaultValue;

		//==========================================================================================
		//Processing
		//==========================================================================================

		// //This script formats an address string using concatenation separate with single space

		// //The script checks the address_ctr to obtain the data

		// //Check sqlcode to ensure data are retrieved
		// //If there is difference between sqlcode, the value appended will be set blank

		var_li_address_id = var_a_addr_id;

		// Starting from "" lets every early return below hand back an empty string, and lets the
		// formatting steps always append to a string.
		var_ls_ret_addr_text = (Sybase.PowerBuilder.PBString) "";

		// The six slots are filled in the same order as the select list, and Select writes the
		// fetched columns into this array. That is why each value is cast back into its variable
		// after the call.
		Sybase.PowerBuilder.IPBValue[] addr_values = new Sybase.PowerBuilder.IPBValue[6];
		addr_values[0] = var_li_street_no;
		addr_values[1] = var_li_house_no;
		addr_values[2] = var_ls_house_no_suffix;
		addr_values[3] = var_ls_unit_desc;
		addr_values[4] = var_li_unit_no;
		addr_values[5] = var_ls_unit_no_suffix;
		
		nint addr_rt = PBSession.CurrentSession.rtthis;

		// The single bound value goes between the two text fragments, so the statement ends as
		// "where address_ctr = <a_addr_id>".
		string[] addr_sql = new string[] {
																"select street_no,house_no,house_no_suffix,unit_desc,unit_no,unit_no_suffix"+
																"     from nucAddress"+
																"    Where address_ctr = ",
																"    "};

		Sybase.PowerBuilder.IPBValue[] addr_params = new Sybase.PowerBuilder.IPBValue[] {
																var_li_address_id
																};

		Sybase.PowerBuilder.DB.DBStatement addr_stmt = new Sybase.PowerBuilder.DB.DBStatement(addr_sql, addr_params);

		// One output description per selected column, so six here to match the six columns and the
		// six result slots.
		Sybase.PowerBuilder.DB.DBOutputVarInfo[] addr_out_info = new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
																new Sybase.PowerBuilder.DB.DBOutputVarInfo(
																false),
																new Sybase.PowerBuilder.DB.DBOutputVarInfo(
																false),
																new Sybase.PowerBuilder.DB.DBOutputVarInfo(
																false),
																new Sybase.PowerBuilder.DB.DBOutputVarInfo(
																false),
																new Sybase.PowerBuilder.DB.DBOutputVarInfo(
																false),
																new Sybase.PowerBuilder.DB.DBOutputVarInfo(
																false)};

		Sybase.PowerBuilder.DB.DBStatement addr_select = new Sybase.PowerBuilder.DB.DBStatement(addr_stmt, addr_out_info);

		Sybase.PowerBuilder.IPBValue[] addr_bind = new Sybase.PowerBuilder.IPBValue[] {
																var_li_address_id
																};

		Sybase.PowerBuilder.IPBValue[] addr_bind_list = addr_bind;
		
		Sybase.PowerBuilder.IPBValue[] addr_results = addr_values;
		
		// The type list must follow the column order: street_no, house_no and unit_no as Long, and
		// house_no_suffix, unit_desc and unit_no_suffix as String. The select runs on
		// proptransobj, whose SQLCode is read right after the copy-back.
		Sybase.PowerBuilder.DB.PBSQL.Select(addr_rt, addr_select, addr_bind_list, addr_results, new Sybase.PowerBuilder.PBDataType[] {
Sybase.PowerBuilder.PBDataType.Long,
Sybase.PowerBuilder.PBDataType.Long,
Sybase.PowerBuilder.PBDataType.String,
Sybase.PowerBuilder.PBDataType.String,
Sybase.PowerBuilder.PBDataType.Long,
Sybase.PowerBuilder.PBDataType.String}, proptransobj);

		// These copies run before the SQLCode test. When no row was found, the method returns
		// before any of these values is used.
		var_li_street_no = (Sybase.PowerBuilder.PBLong) (addr_values[0]);
		var_li_house_no = (Sybase.PowerBuilder.PBLong) (addr_values[1]);
		var_ls_house_no_suffix = (Sybase.PowerBuilder.PBString) (addr_values[2]);
		var_ls_unit_desc = (Sybase.PowerBuilder.PBString) (addr_values[3]);
		var_li_unit_no = (Sybase.PowerBuilder.PBLong) (addr_values[4]);
		var_ls_unit_no_suffix = (Sybase.PowerBuilder.PBString) (addr_values[5]);

		// //condition: the primary key 'address_id' exists
		var_li_sqlcode = (Sybase.PowerBuilder.PBLong) (proptransobj.SQLCode);

		// Any nonzero code returns "". For example, 100 when no nucAddress row has this
		// address_ctr.
		if ( (bool) !((bool) ((var_li_sqlcode) == (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(0))))
		{
		    return (Sybase.PowerBuilder.PBString) (var_ls_ret_addr_text);
		}

		// The street_no read from the address row is the key here. The street row supplies the
		// street name and the locality counter for the third lookup.
		Sybase.PowerBuilder.IPBValue[] street_values = new Sybase.PowerBuilder.IPBValue[2];
		street_values[0] = var_ls_street_name;
		street_values[1] = var_li_locality_ctr;
		
		nint street_rt = PBSession.CurrentSession.rtthis;

		string[] street_sql = new string[] {
																"select street_name,locality_ctr"+
																"     from nucStreet"+
																"    Where street_no = ",
																"    "};

		Sybase.PowerBuilder.IPBValue[] street_params = new Sybase.PowerBuilder.IPBValue[] {
																var_li_street_no
																};

		Sybase.PowerBuilder.DB.DBStatement street_stmt = new Sybase.PowerBuilder.DB.DBStatement(street_sql, street_params);

		Sybase.PowerBuilder.DB.DBOutputVarInfo[] street_out_info = new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
																new Sybase.PowerBuilder.DB.DBOutputVarInfo(
																false),
																new Sybase.PowerBuilder.DB.DBOutputVarInfo(
																false)};

		Sybase.PowerBuilder.DB.DBStatement street_select = new Sybase.PowerBuilder.DB.DBStatement(street_stmt, street_out_info);

		Sybase.PowerBuilder.IPBValue[] street_bind = new Sybase.PowerBuilder.IPBValue[] {
																var_li_street_no
																};

		Sybase.PowerBuilder.IPBValue[] street_bind_list = street_bind;
		
		Sybase.PowerBuilder.IPBValue[] street_results = street_values;
		
		// Two columns come back as String then Long, again on proptransobj.
		Sybase.PowerBuilder.DB.PBSQL.Select(street_rt, street_select, street_bind_list, street_results, new Sybase.PowerBuilder.PBDataType[] {
Sybase.PowerBuilder.PBDataType.String,
Sybase.PowerBuilder.PBDataType.Long}, proptransobj);

		var_ls_street_name = (Sybase.PowerBuilder.PBString) (street_values[0]);
		var_li_locality_ctr = (Sybase.PowerBuilder.PBLong) (street_values[1]);

		var_li_sqlcode = (Sybase.PowerBuilder.PBLong) (proptransobj.SQLCode);
		// Second exit point: an address whose street_no has no nucStreet row gives "".
		if ( (bool) !((bool) ((var_li_sqlcode) == (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(0))))
		{
		    return (Sybase.PowerBuilder.PBString) (var_ls_ret_addr_text);
		}

		// The locality_ctr from the street row keys this lookup, which yields the locality name
		// and the postcode.
		Sybase.PowerBuilder.IPBValue[] locality_values = new Sybase.PowerBuilder.IPBValue[2];
		locality_values[0] = var_ls_locality_name;
		locality_values[1] = var_ls_postcode;
		
		nint locality_rt = PBSession.CurrentSession.rtthis;

		string[] locality_sql = new string[] {
																"select locality_name,postcode"+
																"     from nucLocality"+
																"    Where locality_ctr = ",
																"    "};

		Sybase.PowerBuilder.IPBValue[] locality_params = new Sybase.PowerBuilder.IPBValue[] {
																var_li_locality_ctr
																};

		Sybase.PowerBuilder.DB.DBStatement locality_stmt = new Sybase.PowerBuilder.DB.DBStatement(locality_sql, locality_params);

		Sybase.PowerBuilder.DB.DBOutputVarInfo[] locality_out_info = new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
																new Sybase.PowerBuilder.DB.DBOutputVarInfo(
																false),
																new Sybase.PowerBuilder.DB.DBOutputVarInfo(
																false)};

		Sybase.PowerBuilder.DB.DBStatement locality_select = new Sybase.PowerBuilder.DB.DBStatement(locality_stmt, locality_out_info);

		Sybase.PowerBuilder.IPBValue[] locality_bind = new Sybase.PowerBuilder.IPBValue[] {
																var_li_locality_ctr
																};

		Sybase.PowerBuilder.IPBValue[] locality_bind_list = locality_bind;
		
		Sybase.PowerBuilder.IPBValue[] locality_results = locality_values;
		
		Sybase.PowerBuilder.DB.PBSQL.Select(locality_rt, locality_select, locality_bind_list, locality_results, new Sybase.PowerBuilder.PBDataType[] {
Sybase.PowerBuilder.PBDataType.String,
Sybase.PowerBuilder.PBDataType.String}, proptransobj);

		var_ls_locality_name = (Sybase.PowerBuilder.PBString) (locality_values[0]);
		var_ls_postcode = (Sybase.PowerBuilder.PBString) (locality_values[1]);

		var_li_sqlcode = (Sybase.PowerBuilder.PBLong) (proptransobj.SQLCode);
		// Third exit point. Getting past it means all three rows were read, and the text is built
		// from the fields in a fixed order.
		if ( (bool) !((bool) ((var_li_sqlcode) == (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(0))))
		{
		    return (Sybase.PowerBuilder.PBString) (var_ls_ret_addr_text);
		}


		// //If there is no return yet, it means successful reads.
		// //The string is constructed here according to precedence of
		// //all fields after reading all the relevant data

		if ( (bool) (!(bool)((PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)(var_li_house_no))))))
		{
		    // A non-null house number starts the text. If it is null the text stays "", and the
		    // next append begins with a space that the final Trim removes.
		    var_ls_ret_addr_text = (Sybase.PowerBuilder.PBString) (PBSystemFunctions.String(
		    (Sybase.PowerBuilder.PBAny) (var_li_house_no)));
		}

		// Each optional part is appended with one leading space, and only when it is neither null
		// nor "". Empty columns therefore never leave double spaces.
		if ( (bool) !(((bool) (PBSystemFunctions.IsNull(
		(Sybase.PowerBuilder.PBAny)(var_ls_house_no_suffix)))) | ((bool) ((var_ls_house_no_suffix) == (Sybase.PowerBuilder.PBString) ""))))
		{
		    var_ls_ret_addr_text = (Sybase.PowerBuilder.PBString) (var_ls_ret_addr_text + (Sybase.PowerBuilder.PBString) " " + var_ls_house_no_suffix);
		}

		// Unit details are added only for a non-null, nonzero unit number. A unit_no of 0 also
		// drops the unit description and suffix, even when they hold text.
		if ( (bool) !(((bool) (PBSystemFunctions.IsNull(
		(Sybase.PowerBuilder.PBAny)(var_li_unit_no)))) | ((bool) ((var_li_unit_no) == (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(0)))))
		{
		    if ( (bool) !(((bool) (PBSystemFunctions.IsNull(
		    (Sybase.PowerBuilder.PBAny)(var_ls_unit_desc)))) | ((bool) ((var_ls_unit_desc) == (Sybase.PowerBuilder.PBString) ""))))
		    {
		        // The description goes before the number. For example, desc "Unit", number 4 and
		        // suffix "B" append " Unit 4 B".
		        var_ls_ret_addr_text = (Sybase.PowerBuilder.PBString) (var_ls_ret_addr_text + (Sybase.PowerBuilder.PBString) " " + var_ls_unit_desc);
		    }

		    // The unit number is appended without a further check, because it already passed the
		    // null and zero test above.
		    var_ls_ret_addr_text = (Sybase.PowerBuilder.PBString) (var_ls_ret_addr_text + (Sybase.PowerBuilder.PBString) " " + PBSystemFunctions.String(
		    (Sybase.PowerBuilder.PBAny) (var_li_unit_no)));
		    if ( (bool) !(((bool) (PBSystemFunctions.IsNull(
		    (Sybase.PowerBuilder.PBAny)(var_ls_unit_no_suffix)))) | ((bool) ((var_ls_unit_no_suffix) == (Sybase.PowerBuilder.PBString) ""))))
		    {
		        var_ls_ret_addr_text = (Sybase.PowerBuilder.PBString) (var_ls_ret_addr_text + (Sybase.PowerBuilder.PBString) " " + var_ls_unit_no_suffix);
		    }
		}

		// The street name follows the house and unit parts, then the locality name, then the
		// postcode.
		if ( (bool) !(((bool) (PBSystemFunctions.IsNull(
		(Sybase.PowerBuilder.PBAny)(var_ls_street_name)))) | ((bool) ((var_ls_street_name) == (Sybase.PowerBuilder.PBString) ""))))
		{
		    var_ls_ret_addr_text = (Sybase.PowerBuilder.PBString) (var_ls_ret_addr_text + (Sybase.PowerBuilder.PBString) " " + var_ls_street_name);
		}

		if ( (bool) !(((bool) (PBSystemFunctions.IsNull(
		(Sybase.PowerBuilder.PBAny)(var_ls_locality_name)))) | ((bool) ((var_ls_locality_name) == (Sybase.PowerBuilder.PBString) ""))))
		{
		    var_ls_ret_addr_text = (Sybase.PowerBuilder.PBString) (var_ls_ret_addr_text + (Sybase.PowerBuilder.PBString) " " + var_ls_locality_name);
		}

		if ( (bool) !(((bool) (PBSystemFunctions.IsNull(
		(Sybase.PowerBuilder.PBAny)(var_ls_postcode)))) | ((bool) ((var_ls_postcode) == (Sybase.PowerBuilder.PBString) ""))))
		{
		    // The postcode, when present, is always the last word of the text.
		    var_ls_ret_addr_text = (Sybase.PowerBuilder.PBString) (var_ls_ret_addr_text + (Sybase.PowerBuilder.PBString) " " + var_ls_postcode);
		}

		// Worked example: house_no 12, null suffix, unit_no 3 with desc "Flat" and no suffix,
		// street "Main Rd", locality "Northside" and postcode "4000" give "12 Flat 3 Main Rd
		// Northside 4000". With house_no null, the text first reads " Flat 3 ..." and Trim turns
		// it into "Flat 3 Main Rd Northside 4000".
		return (Sybase.PowerBuilder.PBString) (PBSystemFunctions.Trim(
		    (Sybase.PowerBuilder.PBString) (var_ls_ret_addr_text)));
	}
	/// <summary>
	/// Returns a c__alias_sum_list for address_id, and the result always carries that id. ws_status
	/// and ws_message are set from the login result when validation fails, or from the connection
	/// result when its status is nonzero. On the other paths they stay as the new instance holds
	/// them. The detail array is filled only when login, access right, connection status and the
	/// "P" property-system test all pass.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("ws_get_addr_alias", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
public virtual c__alias_sum_list
	ws_get_addr_alias(
		Sybase.PowerBuilder.PBString user_id,
		Sybase.PowerBuilder.PBString password,
		Sybase.PowerBuilder.PBLong address_id
	)
	{	// Document Prototype

		// user_id @ Type STRING 

		// password @ Type STRING 

		// address_id @ Type LONG 

		//==========================================================================================
		//Argument Declaration
		//==========================================================================================

		//==========================================================================================
		//Local Variable Declaration
		//==========================================================================================

		Sybase.PowerBuilder.PBLong	var_li_ws_status_temp = Sybase.PowerBuilder.PBLong.DefaultValue;

		Sybase.PowerBuilder.PBLong	var_li_ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;

		Sybase.PowerBuilder.PBLong	var_li_conn_status = Sybase.PowerBuilder.PBLong.DefaultValue;

		Sybase.PowerBuilder.PBLong	var_li_alias_sum_cnt = Sybase.PowerBuilder.PBLong.DefaultValue;

		Sybase.PowerBuilder.PBLong	var_li_type_cnt = Sybase.PowerBuilder.PBLong.DefaultValue;

		Sybase.PowerBuilder.PBLong	var_li_address_id = Sybase.PowerBuilder.PBLong.DefaultValue;

		Sybase.PowerBuilder.PBString	var_ls_ws_message = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString	var_ls_security_group = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString	var_ls_responsible_code = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString	var_ls_property_no = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString	var_ls_type_txt = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString	var_ls_type_desc = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString	var_ls_type_key = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBBoolean	var_lb_validated = Sybase.PowerBuilder.PBBoolean.DefaultValue;

		Sybase.PowerBuilder.PBBoolean	var_lb_able_to_access = Sybase.PowerBuilder.PBBoolean.DefaultValue;

		Sybase.PowerBuilder.PBTransaction	var_lt_local_trans = null;

		// The result object is created before any check, so every path, including a failed login,
		// returns this same instance.
		c__alias_sum_list	lstr_alias_sum_object = (c__alias_sum_list) ((Sybase.PowerBuilder.IPBSession) 
		    (Sybase.PowerBuilder.PBSessionBase.GetCurrentSession())).CreateInstance(
		    typeof(c__alias_sum_list));

		// One detail instance is refilled for each fetched row and stored into the result array as
		// a PBClone of it.
		c__alias_sum_details	lstr_alias_sum_detail = (c__alias_sum_details) ((Sybase.PowerBuilder.IPBSession) 
		    (Sybase.PowerBuilder.PBSessionBase.GetCurrentSession())).CreateInstance(
		    typeof(c__alias_sum_details));

		c__login_result	lstr_login_result = (c__login_result) ((Sybase.PowerBuilder.IPBSession) 
		    (Sybase.PowerBuilder.PBSessionBase.GetCurrentSession())).CreateInstance(
		    typeof(c__login_result));

		c__db_connection_result	lstr_connect_result = (c__db_connection_result) ((Sybase.PowerBuilder.IPBSession) 
		    (Sybase.PowerBuilder.PBSessionBase.GetCurrentSession())).CreateInstance(
		    typeof(c__db_connection_result));

		// ids_1 is created and opened only inside the "P" branch, and is closed only there.
		Sybase.PowerBuilder.DB.DBCursor	ids_1 = null;

		//==========================================================================================
		//Processing
		//==========================================================================================

		// //Property search w.c Aliases by address id	

		// //Calling login function 

		lstr_login_result = (c__login_result) (PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password)));
		// The login result is cloned and its validated flag, status and message are copied out.
		// The status and message are used only when validation fails.
		var_lb_validated = (Sybase.PowerBuilder.PBBoolean) (lstr_login_result.validated);
		var_li_ws_status_temp = (Sybase.PowerBuilder.PBLong) (lstr_login_result.ws_status);
		var_ls_ws_message = (Sybase.PowerBuilder.PBString) (lstr_login_result.ws_message);

		// //Assign address id to the output object
		lstr_alias_sum_object.address_id = (Sybase.PowerBuilder.PBLong) (address_id);

		// //Check if validated
		if ( (bool) ((var_lb_validated) == (Sybase.PowerBuilder.PBBoolean) (false)))
		{
		    // //Assign all to the output object
		    lstr_alias_sum_object.ws_status = (Sybase.PowerBuilder.PBLong) (var_li_ws_status_temp);
		    // On a failed login no transaction is started and no query runs, so only address_id,
		    // ws_status and ws_message are set.
		    lstr_alias_sum_object.ws_message = (Sybase.PowerBuilder.PBString) (var_ls_ws_message);
		}
		else
		{
		    // //Constructing transaction object		
		    var_lt_local_trans = (Sybase.PowerBuilder.PBTransaction) (base.CreateInstance(
		    typeof(Sybase.PowerBuilder.PBTransaction)));
		    // The local transaction copies DBMS, Database, ServerName and DBParm from the
		    // application's sqlca, and Start opens it with the application's FreeDBLibraries
		    // setting. The Stop at the end of this branch runs on every path through it. The two
		    // lookups below run on sqlca and the alias cursor runs on proptransobj.
		    var_lt_local_trans.DBMS = (Sybase.PowerBuilder.PBString) (c__traveller.GetCurrentApplication().sqlca.DBMS);
		    var_lt_local_trans.Database = (Sybase.PowerBuilder.PBString) (c__traveller.GetCurrentApplication().sqlca.Database);
		    var_lt_local_trans.ServerName = (Sybase.PowerBuilder.PBString) (c__traveller.GetCurrentApplication().sqlca.ServerName);
		    var_lt_local_trans.DBParm = (Sybase.PowerBuilder.PBString) (c__traveller.GetCurrentApplication().sqlca.DBParm);
		    Sybase.PowerBuilder.DB.PBSQL.Start(PBSession.CurrentSession.rtthis, 
		    var_lt_local_trans, (bool) c__traveller.GetCurrentApplication().FreeDBLibraries);

		    Sybase.PowerBuilder.IPBValue[] resp_values = new Sybase.PowerBuilder.IPBValue[2];
		    resp_values[0] = var_ls_security_group;
		    resp_values[1] = var_ls_responsible_code;
		    
		    nint resp_rt = PBSession.CurrentSession.rtthis;

		    // Both sides are wrapped in upper, so a user id of "jsmith" matches a row stored as
		    // "JSmith".
		    string[] resp_sql = new string[] {
																	"select security_group,responsible_code"+
																	"     from sr_responsible"+
																	"    where upper (user_id)= upper (",
																	")"};

		    Sybase.PowerBuilder.IPBValue[] resp_params = new Sybase.PowerBuilder.IPBValue[] {
																	user_id
																	};

		    Sybase.PowerBuilder.DB.DBStatement resp_stmt = new Sybase.PowerBuilder.DB.DBStatement(resp_sql, resp_params);

		    Sybase.PowerBuilder.DB.DBOutputVarInfo[] resp_out_info = new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
																	new Sybase.PowerBuilder.DB.DBOutputVarInfo(
																	false),
																	new Sybase.PowerBuilder.DB.DBOutputVarInfo(
																	false)};

		    Sybase.PowerBuilder.DB.DBStatement resp_select = new Sybase.PowerBuilder.DB.DBStatement(resp_stmt, resp_out_info);

		    Sybase.PowerBuilder.IPBValue[] resp_bind = new Sybase.PowerBuilder.IPBValue[] {
																	user_id
																	};

		    Sybase.PowerBuilder.IPBValue[] resp_bind_list = resp_bind;
		    
		    Sybase.PowerBuilder.IPBValue[] resp_results = resp_values;
		    
		    // Runs on the application's sqlca. The security group returned here goes straight into
		    // the access check, with no SQLCode test in between.
		    Sybase.PowerBuilder.DB.PBSQL.Select(resp_rt, resp_select, resp_bind_list, resp_results, new Sybase.PowerBuilder.PBDataType[] {
Sybase.PowerBuilder.PBDataType.String,
Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);

		    var_ls_security_group = (Sybase.PowerBuilder.PBString) (resp_values[0]);
		    var_ls_responsible_code = (Sybase.PowerBuilder.PBString) (resp_values[1]);

		    // Asks whether this security group may use "ALIAS" under "ADDRSUM5" in "ADDRESS". Only
		    // a true result continues. Otherwise the result holds just address_id, and the local
		    // transaction is still stopped below.
		    var_lb_able_to_access = (Sybase.PowerBuilder.PBBoolean) (c__f_rs_chk_if_able.f_rs_chk_if_able(
		    (Sybase.PowerBuilder.PBString) "ADDRESS", (Sybase.PowerBuilder.PBString) "ADDRSUM5", 
		    (Sybase.PowerBuilder.PBString) "ALIAS", var_ls_security_group));

		    if ( (bool) ((var_lb_able_to_access) == (Sybase.PowerBuilder.PBBoolean) (true)))
		    {
		        Sybase.PowerBuilder.IPBValue[] prop_values = new Sybase.PowerBuilder.IPBValue[2];
		        prop_values[0] = var_ls_property_no;
		        prop_values[1] = var_li_address_id;
		        
		        nint prop_rt = PBSession.CurrentSession.rtthis;

		        // Maps the caller's address_id to a property_no in sr_new_address. That
		        // property_no is bound into the alias cursor as nucAlias.table_no.
		        string[] prop_sql = new string[] {
																		"select property_no,address_ctr"+
																		"     from sr_new_address"+
																		"    where address_id = ",
																		" "};

		        Sybase.PowerBuilder.IPBValue[] prop_params = new Sybase.PowerBuilder.IPBValue[] {
																		address_id
																		};

		        Sybase.PowerBuilder.DB.DBStatement prop_stmt = new Sybase.PowerBuilder.DB.DBStatement(prop_sql, prop_params);

		        Sybase.PowerBuilder.DB.DBOutputVarInfo[] prop_out_info = new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
																		new Sybase.PowerBuilder.DB.DBOutputVarInfo(
																		false),
																		new Sybase.PowerBuilder.DB.DBOutputVarInfo(
																		false)};

		        Sybase.PowerBuilder.DB.DBStatement prop_select = new Sybase.PowerBuilder.DB.DBStatement(prop_stmt, prop_out_info);

		        Sybase.PowerBuilder.IPBValue[] prop_bind = new Sybase.PowerBuilder.IPBValue[] {
																		address_id
																		};

		        Sybase.PowerBuilder.IPBValue[] prop_bind_list = prop_bind;
		        
		        Sybase.PowerBuilder.IPBValue[] prop_results = prop_values;
		        
		        // Property number as String and address_ctr as Long, read through sqlca with the
		        // bound address_id.
		        Sybase.PowerBuilder.DB.PBSQL.Select(prop_rt, prop_select, prop_bind_list, prop_results, new Sybase.PowerBuilder.PBDataType[] {
Sybase.PowerBuilder.PBDataType.String,
Sybase.PowerBuilder.PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);

		        var_ls_property_no = (Sybase.PowerBuilder.PBString) (prop_values[0]);
		        var_li_address_id = (Sybase.PowerBuilder.PBLong) (prop_values[1]);

		        // //Calling connect property system
		        lstr_connect_result = (c__db_connection_result) (PBSystemFunctions.PBClone(
		            ws_connect_prop_sys()));

		        // //Check connection status
		        var_li_ws_status = (Sybase.PowerBuilder.PBLong) (lstr_connect_result.ws_status);
		        // Only status 0 from ws_connect_prop_sys leads to the alias query. Any other
		        // status is copied, with its message, into the result in the else branch. When the
		        // status is 0 but istr_property_sys is not "P", no query runs and no status is
		        // set.
		        if ( (bool) ((var_li_ws_status) == (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(0)))
		        {
		            // //Query alias for property only
		            if ( (bool) ((istr_property_sys) == (Sybase.PowerBuilder.PBString) "P"))
		            {
		                // //Initialise the detail count
		                var_li_alias_sum_cnt = (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(0);
		                // conn_status starts at 0 so the loop below makes its first fetch. After
		                // that it holds the SQLCode of each fetch.
		                var_li_conn_status = (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(0);

		                // The cursor joins nucAlias to nucAliasControl on alias_type and keeps
		                // control rows whose related_table is 'Pr' or 'Addr'. It takes table_no
		                // from property_no and returns one row per alias type and description,
		                // with its count, ordered by description. The cursor is bound to
		                // proptransobj.
		                ids_1 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[] {
																				"   Select nucAlias.alias_type,nucAliasControl.description,Count (*)" + 
																				"   From nucAlias,nucAliasControl " + 
																				"   Where nucAlias.alias_type = nucAliasControl.alias_type " + 
																				"   and (nucAliasControl.related_table = 'Pr' or nucAliasControl.related_table = 'Addr')" + 
																				"   and nucAlias.table_no = ",  
																				"    GROUP BY nucAlias.alias_type,nucAliasControl.description " + 
																				"   ORDER BY nucAliasControl.description    "}, new Sybase.PowerBuilder.IPBValue[] {
																				var_ls_property_no
																				}, proptransobj);

		                // The cursor must be opened before the first fetch and is closed after the
		                // loop.
		                Sybase.PowerBuilder.DB.PBSQL.Open(PBSession.CurrentSession.rtthis, 
						        ids_1);

		                // The loop ends at the first nonzero SQLCode: 100 after the last row, or
		                // an error code. Example: three alias types give three fetches returning
		                // 0, so the count goes 1, 2, 3. The fourth fetch returns 100 and the loop
		                // ends with three entries.
		                while ( (bool) ((var_li_conn_status) == (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(0))) // dowhile #1

		                {
		                    Sybase.PowerBuilder.IPBValue[] fetch_values = new Sybase.PowerBuilder.IPBValue[3];
		                    fetch_values[0] = var_ls_type_txt;
		                    fetch_values[1] = var_ls_type_desc;
		                    fetch_values[2] = var_li_type_cnt;
		                    
		                    nint fetch_rt = PBSession.CurrentSession.rtthis;
		                    
		                    Sybase.PowerBuilder.DB.DBCursor fetch_cursor = ids_1;

		                    Sybase.PowerBuilder.DB.DBOutputVarInfo[] fetch_out_info = new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
																				new Sybase.PowerBuilder.DB.DBOutputVarInfo(
																				false),
																				new Sybase.PowerBuilder.DB.DBOutputVarInfo(
																				false),
																				new Sybase.PowerBuilder.DB.DBOutputVarInfo(
																				false)};

		                    // Each fetch moves to the next row and fills the three slots with
		                    // alias type, description and count, typed String, String, Long.
		                    Sybase.PowerBuilder.DB.DBStatement fetch_stmt = new Sybase.PowerBuilder.DB.DBStatement(fetch_out_info, Sybase.PowerBuilder.DB.DBFetchDirection.Next);
		                    
		                    Sybase.PowerBuilder.DB.PBSQL.Fetch(fetch_rt, 
											fetch_cursor, fetch_stmt, new Sybase.PowerBuilder.PBDataType[] {
Sybase.PowerBuilder.PBDataType.String,
Sybase.PowerBuilder.PBDataType.String,
Sybase.PowerBuilder.PBDataType.Long}, 
						    fetch_values);

		                    var_ls_type_txt = (Sybase.PowerBuilder.PBString) (fetch_values[0]);
		                    var_ls_type_desc = (Sybase.PowerBuilder.PBString) (fetch_values[1]);
		                    var_li_type_cnt = (Sybase.PowerBuilder.PBLong) (fetch_values[2]);

		                    // The fetch status is read from proptransobj because the cursor was
		                    // declared on that transaction.
		                    var_li_conn_status = (Sybase.PowerBuilder.PBLong) (proptransobj.SQLCode);
		                    // A row is added only when its own fetch returned 0, so the fetch that
		                    // ends the loop adds nothing.
		                    if ( (bool) ((var_li_conn_status) == (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(0)))
		                    {
		                        // Every entry takes type, description and count from its row,
		                        // status_ind "" and type_code 1, plus whatever var_ls_type_key
		                        // holds.
		                        lstr_alias_sum_detail.type_txt = (Sybase.PowerBuilder.PBString) (var_ls_type_txt);
		                        lstr_alias_sum_detail.type_desc = (Sybase.PowerBuilder.PBString) (var_ls_type_desc);
		                        lstr_alias_sum_detail.type_cnt = (Sybase.PowerBuilder.PBLong) (var_li_type_cnt);
		                        lstr_alias_sum_detail.type_key = (Sybase.PowerBuilder.PBString) (var_ls_type_key);
		                        lstr_alias_sum_detail.status_ind = (Sybase.PowerBuilder.PBString) ("");
		                        lstr_alias_sum_detail.type_code = (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(1);
		                        // The count is raised before Extend, so the array grows to the
		                        // count and the clone lands in the slot numbered by it, counting
		                        // from 1.
		                        var_li_alias_sum_cnt = (Sybase.PowerBuilder.PBLong) ((var_li_alias_sum_cnt) + (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(1));
		                        ((Sybase.PowerBuilder.PBArray) lstr_alias_sum_object.alias_sum_det)[lstr_alias_sum_object.alias_sum_det.Extend((int) var_li_alias_sum_cnt)] =
		                            (c__alias_sum_details) 
				                        PBSystemFunctions.PBClone(lstr_alias_sum_detail);
		                    }
		                }
		                // Releases the cursor opened on proptransobj. This runs only in the "P"
		                // branch where the cursor was opened.
		                Sybase.PowerBuilder.DB.PBSQL.Close(PBSession.CurrentSession.rtthis, 
		                    ids_1);
		            }

		        } // End IF li_ws_status		
		        else
		        {
		            //Assign all to the output object
		            lstr_alias_sum_object.ws_status = (Sybase.PowerBuilder.PBLong) (
		                lstr_connect_result.ws_status);
		            // The connection's own status and message replace the defaults in the result,
		            // so the caller sees why no aliases were listed.
		            lstr_alias_sum_object.ws_message = (Sybase.PowerBuilder.PBString) (
		                lstr_connect_result.ws_message);
		        }

		    } // lb_able_to access property system addressum5
		    // Stop runs whether or not the access check and connection passed, ending the
		    // transaction that Start opened in this branch.
		    Sybase.PowerBuilder.DB.PBSQL.Stop(PBSession.CurrentSession.rtthis, var_lt_local_trans);

		} // lb_validated == true

		// The same instance created at the top is returned on every path, filled to the extent the
		// checks above allowed.
		return lstr_alias_sum_object;
	}
}
