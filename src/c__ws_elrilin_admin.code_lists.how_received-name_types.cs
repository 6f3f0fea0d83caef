/*
 * Three web-service calls each return a lookup list read from one database table: how-received
 * codes, localities with postcodes, and name types. Each call first passes the user id and
 * password to f_check_login. If that result is not validated, its status and message are copied
 * onto the returned list and no query runs. Otherwise a cursor on the application's shared sqlca
 * transaction is opened, and rows are fetched one at a time and appended to the list's detail
 * array until SQLCode stops being zero. Finally the login message decides whether PBSQL.Stop is
 * called on that same transaction before the list is returned.
 */
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__ws_elrilin_admin : Sybase.PowerBuilder.PBNonVisualObject
{
	/// <summary>
	/// Returns only rows whose active_ind is 'Y', ordered by received_name. On a successful login
	/// the list's ws_status and ws_message are never assigned, so they keep whatever CreateInstance
	/// gave them.
	/// </summary>
	[Sybase.PowerBuilder.PBFunction("ws_get_how_received", PBModifier.Public, PBFunctionType.PublicFunction)]
	public virtual c__how_received_list ws_get_how_received (PBString user_id, PBString password)
	{
		c__how_received_list how_received_list_obj;
		c__how_received_details how_received_details_obj;
		c__login_result ls_login_result;
		PBString ls_received_code = PBString.DefaultValue;
		PBString ls_received_name = PBString.DefaultValue;
		PBString ls_check_database;
		PBLong ll_ws_status;
		PBLong ll_rec_ctr = PBLong.DefaultValue;
		PBLong ll_pos_start;
		PBBoolean lb_validated;
		DBCursor cur_my_sqlca1;

		how_received_list_obj = (c__how_received_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__how_received_list));
		how_received_details_obj = (c__how_received_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__how_received_details));
		ls_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		cur_my_sqlca1 = null;
		// The validated flag, ws_status and ws_message of this result drive everything below.
		// ws_message is kept as ls_check_database for the substring test near the end.
		ls_login_result = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login (user_id, password));

		lb_validated = ls_login_result.validated;
		ll_ws_status = ls_login_result.ws_status;
		ls_check_database = ls_login_result.ws_message;

		// On a failed login the list carries only the status and message from the login check and
		// has no detail entries.
		if ((lb_validated == new PBBoolean(false)))
		{
			how_received_list_obj.ws_status = ll_ws_status;
			how_received_list_obj.ws_message = ls_check_database;
		}
		else
		{
			cur_my_sqlca1 = new DBCursor("__DBVARPrefix_c1", new string[] {"select received_code,received_name from sr_how_received where active_ind = '" +
"Y" +
"' order by received_name "}, (IPBValue[])(null), c__traveller.GetCurrentApplication().sqlca);
			if (cur_my_sqlca1 == null)
			{
				cur_my_sqlca1 = new DBCursor("__DBVARPrefix_c1", new string[] {"select received_code,received_name from sr_how_received where active_ind = '" +
"Y" +
"' order by received_name "}, (IPBValue[])(null), c__traveller.GetCurrentApplication().sqlca);
			}
			// The cursor runs on the shared sqlca, so every later SQLCode test reads that
			// transaction's result. The fetch must stay the last database call before each test.
			Sybase.PowerBuilder.DB.PBSQL.Open(PBSession.CurrentSession.rtthis, cur_my_sqlca1);
			do
			{
				// The output array is seeded with the previous row's values and read back after
				// Fetch, which fills it in select order: code, then name.
				IPBValue[] res = new IPBValue[2];
				res[0] = (ls_received_code);
				res[1] = (ls_received_name);
				Sybase.PowerBuilder.DB.PBSQL.Fetch(PBSession.CurrentSession.rtthis, cur_my_sqlca1, new DBStatement(new DBOutputVarInfo[] {
new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Forward), new PBDataType[] {
PBDataType.PBStringType, PBDataType.PBStringType}, res);
				ls_received_code= (PBString)res[0];
				ls_received_name= (PBString)res[1];
				// SQLCode 0 means a row was fetched. Any other value, for example 100 when rows
				// run out, skips the append and, through the same test in the while clause, ends
				// the loop. An empty result therefore gives a list with no entries.
				if ((c__traveller.GetCurrentApplication().sqlca.SQLCode == (new PBLong((int)0))))
				{
					// The counter is incremented before use, so the first row passes 1 to Extend,
					// the second 2, and so on. The element index is whatever Extend returns.
					ll_rec_ctr++;
					how_received_details_obj.how_received_code = ls_received_code;
					how_received_details_obj.how_received_name = ls_received_name;
					
					// One details object is reused for every row and overwritten on each pass.
					// What is stored is the value PBClone returns for it.
					how_received_list_obj.how_received_det[how_received_list_obj.how_received_det.Extend((int)ll_rec_ctr)] = ((c__how_received_details)PBSystemFunctions.PBClone(how_received_details_obj));
					
				}
			} while ((c__traveller.GetCurrentApplication().sqlca.SQLCode == (new PBLong((int)0))));
			Sybase.PowerBuilder.DB.PBSQL.Close(PBSession.CurrentSession.rtthis, cur_my_sqlca1);
		}
	
		// Pos gives the 1-based position of "database" in the login message, or 0 when it is
		// absent. If it is absent, as in a message like "Invalid password", Stop is called on
		// sqlca; if the word appears, Stop is skipped. The test runs on both the failed and
		// successful login paths.
		ll_pos_start = (PBSystemFunctions.Pos( ls_check_database, new PBString("database")) ); 
	
		if ((ll_pos_start == (new PBLong((int)0))))
		{
			Sybase.PowerBuilder.DB.PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		return how_received_list_obj;
	}

	/// <summary>
	/// Follows the same login, fetch and Stop sequence as ws_get_how_received. It reads every
	/// sr_locality row with no filter, ordered by locality_name, and copies three columns including
	/// postcode.
	/// </summary>
	[Sybase.PowerBuilder.PBFunction("ws_get_localities", PBModifier.Public, PBFunctionType.PublicFunction)]
	public virtual c__locality_list ws_get_localities (PBString user_id, PBString password)
	{
		c__locality_list locality_list_obj;
		c__locality_details locality_details_obj;
		c__login_result ls_login_result;
		PBString ls_locality_code = PBString.DefaultValue;
		PBString ls_locality_name = PBString.DefaultValue;
		PBString ls_postcode = PBString.DefaultValue;
		PBString ls_check_database;
		PBLong ll_ws_status;
		PBLong ll_rec_ctr = PBLong.DefaultValue;
		PBLong ll_pos_start;
		PBBoolean lb_validated;
		DBCursor cur_my_sqlca1;

		locality_list_obj = (c__locality_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__locality_list));
		locality_details_obj = (c__locality_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__locality_details));
		ls_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		cur_my_sqlca1 = null;
		ls_login_result = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login (user_id, password));

		lb_validated = ls_login_result.validated;
		ll_ws_status = ls_login_result.ws_status;
		ls_check_database = ls_login_result.ws_message;

		if ((lb_validated == new PBBoolean(false)))
		{
			locality_list_obj.ws_status = ll_ws_status;
			locality_list_obj.ws_message = ls_check_database;
		}
		else
		{
			cur_my_sqlca1 = new DBCursor("__DBVARPrefix_c1", new string[] {"select locality_code,locality_name,postcode from sr_locality order by locality_name "}, (IPBValue[])(null), c__traveller.GetCurrentApplication().sqlca);
			if (cur_my_sqlca1 == null)
			{
				cur_my_sqlca1 = new DBCursor("__DBVARPrefix_c1", new string[] {"select locality_code,locality_name,postcode from sr_locality order by locality_name "}, (IPBValue[])(null), c__traveller.GetCurrentApplication().sqlca);
			}
			Sybase.PowerBuilder.DB.PBSQL.Open(PBSession.CurrentSession.rtthis, cur_my_sqlca1);
			do
			{
				// The three slots match the select order: locality_code, locality_name, postcode.
				IPBValue[] res = new IPBValue[3];
				res[0] = (ls_locality_code);
				res[1] = (ls_locality_name);
				res[2] = (ls_postcode);
				Sybase.PowerBuilder.DB.PBSQL.Fetch(PBSession.CurrentSession.rtthis, cur_my_sqlca1, new DBStatement(new DBOutputVarInfo[] {
new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Forward), new PBDataType[] {
PBDataType.PBStringType, PBDataType.PBStringType, PBDataType.PBStringType}, res);
				ls_locality_code= (PBString)res[0];
				ls_locality_name= (PBString)res[1];
				ls_postcode= (PBString)res[2];
				if ((c__traveller.GetCurrentApplication().sqlca.SQLCode == (new PBLong((int)0))))
				{
					ll_rec_ctr++;
					locality_details_obj.locality_code = ls_locality_code;
					locality_details_obj.locality_name = ls_locality_name;
					locality_details_obj.postcode = ls_postcode;
					// ll_rec_ctr counts only rows fetched with SQLCode 0, so after three rows
					// Extend has been called with 1, 2 and 3.
					locality_list_obj.locality_det[locality_list_obj.locality_det.Extend((int)ll_rec_ctr)] = ((c__locality_details)PBSystemFunctions.PBClone(locality_details_obj));
				}
			} while ((c__traveller.GetCurrentApplication().sqlca.SQLCode == (new PBLong((int)0))));
			Sybase.PowerBuilder.DB.PBSQL.Close(PBSession.CurrentSession.rtthis, cur_my_sqlca1);
		}
	
		// This is the same substring test as in ws_get_how_received: Stop runs on sqlca only when
		// the login message lacks "database".
		ll_pos_start = (PBSystemFunctions.Pos( ls_check_database, new PBString("database")) );
		if ((ll_pos_start == (new PBLong((int)0))))
		{
			Sybase.PowerBuilder.DB.PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		return locality_list_obj;
	}

	/// <summary>
	/// Reads every sr_name_type row ordered by type_desc. The type_desc column is stored in the
	/// details field name_type_desc, while name_type and input_add keep their column names.
	/// </summary>
	[Sybase.PowerBuilder.PBFunction("ws_get_name_types", PBModifier.Public, PBFunctionType.PublicFunction)]
	public virtual c__name_types_list ws_get_name_types (PBString user_id, PBString password)
	{
		c__name_types_list name_types_list_obj;
		c__name_types_details name_types_details_obj;
		c__login_result ls_login_result;
		PBString ls_name_type = PBString.DefaultValue;
		PBString ls_type_desc = PBString.DefaultValue;
		PBString ls_input_add = PBString.DefaultValue;
		PBString ls_check_database;
		PBLong ll_ws_status;
		PBLong ll_rec_ctr = PBLong.DefaultValue;
		PBLong ll_pos_start;
		PBBoolean lb_validated;
		DBCursor cur_my_sqlca1;

		name_types_list_obj = (c__name_types_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__name_types_list));
		name_types_details_obj = (c__name_types_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__name_types_details));
		ls_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		cur_my_sqlca1 = null;
		ls_login_result = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login (user_id, password));

		lb_validated = ls_login_result.validated;
		ll_ws_status = ls_login_result.ws_status;
		ls_check_database = ls_login_result.ws_message;

		if ((lb_validated == new PBBoolean(false)))
		{
			name_types_list_obj.ws_status = ll_ws_status;
			name_types_list_obj.ws_message = ls_check_database;
		}
		else
		{
			cur_my_sqlca1 = new DBCursor("__DBVARPrefix_c1", new string[] {"select name_type,type_desc,input_add from sr_name_type order by type_desc "}, (IPBValue[])(null), c__traveller.GetCurrentApplication().sqlca);
			if (cur_my_sqlca1 == null)
			{
				cur_my_sqlca1 = new DBCursor("__DBVARPrefix_c1", new string[] {"select name_type,type_desc,input_add from sr_name_type order by type_desc "}, (IPBValue[])(null), c__traveller.GetCurrentApplication().sqlca);
			}
			Sybase.PowerBuilder.DB.PBSQL.Open(PBSession.CurrentSession.rtthis, cur_my_sqlca1);
			do
			{
				IPBValue[] res = new IPBValue[3];
				res[0] = (ls_name_type);
				res[1] = (ls_type_desc);
				res[2] = (ls_input_add);
				// Fetch fills res in select order, so res[2] receives input_add. Reordering the
				// select columns without changing these indices would put values in the wrong
				// fields.
				Sybase.PowerBuilder.DB.PBSQL.Fetch(PBSession.CurrentSession.rtthis, cur_my_sqlca1, new DBStatement(new DBOutputVarInfo[] {
new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Forward), new PBDataType[] {
PBDataType.PBStringType, PBDataType.PBStringType, PBDataType.PBStringType}, res);
				ls_name_type= (PBString)res[0];
				ls_type_desc= (PBString)res[1];
				ls_input_add= (PBString)res[2];
				if ((c__traveller.GetCurrentApplication().sqlca.SQLCode == (new PBLong((int)0))))
				{
					ll_rec_ctr++;
					name_types_details_obj.name_type = ls_name_type;
					name_types_details_obj.name_type_desc = ls_type_desc;
					name_types_details_obj.input_add = ls_input_add;
					// Rows are appended in fetch order, so the array keeps the type_desc ordering
					// from the query.
					name_types_list_obj.name_types_det[name_types_list_obj.name_types_det.Extend((int)ll_rec_ctr)] = ((c__name_types_details)PBSystemFunctions.PBClone(name_types_details_obj));
				}
			} while ((c__traveller.GetCurrentApplication().sqlca.SQLCode == (new PBLong((int)0))));
			Sybase.PowerBuilder.DB.PBSQL.Close(PBSession.CurrentSession.rtthis, cur_my_sqlca1);
		}
	
		ll_pos_start = (PBSystemFunctions.Pos( ls_check_database, new PBString("database")) );
	
		// On the success path this Stop runs after the cursor has already been closed.
		if ((ll_pos_start == (new PBLong((int)0))))
		{
			Sybase.PowerBuilder.DB.PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		// The list is returned on both paths: with the status and message from a failed login, or
		// with the fetched name types.
		return name_types_list_obj;
	}
}
