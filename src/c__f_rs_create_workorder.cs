/// <summary>
/// Creates a work order for one request action and passes it to the asset system named by the
/// AssetType entry of the INI file. It loads the request from sr_requests and numbers the work
/// order as the highest sr_wor_batch rel_no plus one. It builds shortened address, location,
/// customer and description text and commits one sr_wor_batch row with AutoCommit off. Code H then
/// queues a command in batch_input, Q calls p_insertrequest and writes the returned number back as
/// wko_id, and T adds an sr_wor_t1_batch row. Two audit events follow, and the result is 0, or -1
/// on the checked failures.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("f_rs_create_workorder", (Sybase.PowerBuilder.PBGroupType)5, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null)]
public class c__f_rs_create_workorder : Sybase.PowerBuilder.PBFunction_Object
{
    /// <summary>
    /// request_id and action_id key every query, the inserted rows and both audit events. The
    /// officer argument is copied into elrilin_officer, but the sr_requests select overwrites that
    /// value with received_by. action_format only affects parent_wko.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("f_rs_create_workorder", Sybase.PowerBuilder.PBModifier.None, (Sybase.PowerBuilder.PBFunctionType)4)]
    public static Sybase.PowerBuilder.PBInt f_rs_create_workorder(Sybase.PowerBuilder.PBLong request_id, Sybase.PowerBuilder.PBLong action_id, Sybase.PowerBuilder.PBString officer, Sybase.PowerBuilder.PBString action_format)
    {
		// Every local starts at its PowerBuilder default value. Those later placed in a select's
		// output array only seed that array, and the fetched values replace them.
		Sybase.PowerBuilder.PBLong request_no = 
		Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong addr_id = 
		Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong loc_id = 
		Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong rel_no = 
		Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong wko_num = 
		Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong resource_type = 
		Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong parent_wko = 
		Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong wko_filter = 
		Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong name_id = 
		Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ret_value = 
		Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString no_pending = 
		Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBLong conquest_priority = 
		Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong sub_officers = 
		Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong conquest_request_type = 
		Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong conquest_request_cat = 
		Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong conquest_received_by = 
		Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong action_no = 
		Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong wko_no = 
		Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong out_val_rqst_id = 
		Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong out_val_qry_cnt = 
		Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString request_code = 
		Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString function_code = 
		Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString action_code = 
		Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString request_no_trans = 
		Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString action_no_trans = 
		Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString elrilin_officer = 
		Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString trans_officer = 
		Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString system_code = 
		Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString address_text = 
		Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString sub_officer = 
		Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString location_text = 
		Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString trans_address_text = 
		Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString trans_location_text = 
		Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString work_desc = 
		Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString trans_cust_text = 
		Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString cust_name_text = 
		Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString conquest_assignment = 
		Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString request_desc = 
		Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString cr_status = 
		Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString person_title = 
		Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString given_names = 
		Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString surname = 
		Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString street_no = 
		Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString house_no = 
		Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString street_name = 
		Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString street_type = 
		Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString suburb = 
		Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString postcode = 
		Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString contact_type = 
		Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString receipt_code = 
		Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString priority_code = 
		Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString timing_code = 
		Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString notify_type = 
		Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString mail_address_text = 
		Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString 
		cur_conq_status_code = 
		Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString receive_method = 
		Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString assignments = 
		Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString concat_no = 
		Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBDateTime last_modified = 
		Sybase.PowerBuilder.PBDateTime.DefaultValue;
		Sybase.PowerBuilder.PBDateTime date_created = 
		Sybase.PowerBuilder.PBDateTime.DefaultValue;
		Sybase.PowerBuilder.PBDate date_effective = 
		Sybase.PowerBuilder.PBDate.DefaultValue;
		Sybase.PowerBuilder.PBDateTime date_from = 
		Sybase.PowerBuilder.PBDateTime.DefaultValue;
		Sybase.PowerBuilder.PBDateTime date_to = 
		Sybase.PowerBuilder.PBDateTime.DefaultValue;
		Sybase.PowerBuilder.PBDateTime request_time = 
		Sybase.PowerBuilder.PBDateTime.DefaultValue;
		Sybase.PowerBuilder.PBDateTime default_date_from = 
		Sybase.PowerBuilder.PBDateTime.DefaultValue;
		Sybase.PowerBuilder.PBTime default_time_from = 
		Sybase.PowerBuilder.PBTime.DefaultValue;
		Sybase.PowerBuilder.PBTransaction asset_transaction 
		= null;
		c__u_nvo_asset_trans_object asset_trans_obj = null;
		// One event structure is created through the current session and reused for both audit
		// entries at the end. Its fields are overwritten between the two f_rs_set_event_entry
		// calls.
		c__st_rs_event_ret in_audit_trail = (c__st_rs_event_ret)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_event_ret));
		resource_type.SetNull();
		name_id.SetNull();
		sub_officers = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
		// receive_method stays empty and is passed unchanged to p_insertrequest in the Q branch.
		receive_method = new Sybase.PowerBuilder.PBString("");
		// request_no and action_no are the keys used by every later query, insert, timer entry and
		// audit event.
		request_no = request_id;
		action_no = action_id;
		elrilin_officer = officer;
		action_code = action_format;
		// The Application/AssetType setting picks the target system. When the setting is missing,
		// the default "N" matches none of the cases below, so system_code becomes empty.
		system_code = 
		c__f_rs_get_ini_value.f_rs_get_ini_value(new 
		Sybase.PowerBuilder.PBString("Application"), new 
		Sybase.PowerBuilder.PBString("AssetType"), new 
		Sybase.PowerBuilder.PBString("N"));
		Sybase.PowerBuilder.PBString @switch = 
		system_code;
		// Each stored name maps to one letter; for example "Hansen" becomes "H" and "T1 Assets"
		// becomes "T". Only H, Q and T have a target-system step below. A, I, C and the empty code
		// go straight from the sr_wor_batch insert to the audit entries.
		if ((bool)(@switch == new Sybase.PowerBuilder.PBString("Hansen")) )
		{
			system_code = new Sybase.PowerBuilder.PBString("H");
		}
		else if ((bool)(@switch == new Sybase.PowerBuilder.PBString("Asset")) 
		)
		{
			system_code = new Sybase.PowerBuilder.PBString("A");
		}
		else if ((bool)(@switch == new 
		Sybase.PowerBuilder.PBString("HansenIT")) )
		{
			system_code = new Sybase.PowerBuilder.PBString("I");
		}
		else if ((bool)(@switch == new Sybase.PowerBuilder.PBString("Confirm")) 
		)
		{
			system_code = new Sybase.PowerBuilder.PBString("C");
		}
		else if ((bool)(@switch == new 
		Sybase.PowerBuilder.PBString("Conquest")) )
		{
			system_code = new Sybase.PowerBuilder.PBString("Q");
		}
		else if ((bool)(@switch == new 
		Sybase.PowerBuilder.PBString("T1 Assets")) )
		{
			system_code = new Sybase.PowerBuilder.PBString("T");
		}
		else
		{
			system_code = new Sybase.PowerBuilder.PBString("");
		}
		// parent_wko is written to the status_id column of sr_wor_batch. It is 4 only when a "B"
		// action goes to the Asset system and null for every other combination. For example,
		// action_format "B" with AssetType "Hansen" gives null.
		if ((bool)(action_format == new Sybase.PowerBuilder.PBString("B") & 
		system_code == new Sybase.PowerBuilder.PBString("A")) )
		{
			parent_wko = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(4);
		}
		else
		{
			parent_wko.SetNull();
		}
		// get request details
		Sybase.PowerBuilder.IPBValue[] array = new 
		Sybase.PowerBuilder.IPBValue[12];
		// PBSQL.Select fills this array by position, so the twelve slots must stay in the same
		// order as the twelve selected columns and the twelve data types. Slot 0 receives
		// service_code into request_code, slot 1 request_code into function_code, slot 2
		// function_code into receipt_code, and slot 10 received_code into receipt_code again.
		array[0] = (request_code);
		array[1] = (function_code);
		array[2] = (receipt_code);
		array[3] = (loc_id);
		array[4] = (name_id);
		array[5] = (elrilin_officer);
		array[6] = (addr_id);
		array[7] = (request_time);
		array[8] = (date_created);
		array[9] = (priority_code);
		array[10] = (receipt_code);
		array[11] = (cr_status);
		// Only request_no is bound into the where clause, and the row is read through the
		// application's sqlca.
		Sybase.PowerBuilder.DB.PBSQL.Select(
		global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, 
		new Sybase.PowerBuilder.DB.DBStatement(new 
		Sybase.PowerBuilder.DB.DBStatement(new string[]{ "select service_code,request_code,function_code,location_id,name_id,received_by,address_id,request_time,booked_time,   priority_code,received_code,status_code     from sr_requests    where request_id = ", " " }, 
		new Sybase.PowerBuilder.IPBValue[]{ request_no }), new 
		Sybase.PowerBuilder.DB.DBOutputVarInfo[]{ new 
		Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
		new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
		new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
		new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
		new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
		new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
		new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
		new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
		new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
		new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
		new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
		new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }),
		new Sybase.PowerBuilder.IPBValue[]{ request_no }
		, 
		array, 
		new Sybase.PowerBuilder.PBDataType[] { 
		Sybase.PowerBuilder.PBDataType.String, 
		Sybase.PowerBuilder.PBDataType.String, 
		Sybase.PowerBuilder.PBDataType.String, 
		Sybase.PowerBuilder.PBDataType.Long, 
		Sybase.PowerBuilder.PBDataType.Long, 
		Sybase.PowerBuilder.PBDataType.String, 
		Sybase.PowerBuilder.PBDataType.Long, 
		Sybase.PowerBuilder.PBDataType.DateTime, 
		Sybase.PowerBuilder.PBDataType.DateTime, 
		Sybase.PowerBuilder.PBDataType.String, 
		Sybase.PowerBuilder.PBDataType.String, 
		Sybase.PowerBuilder.PBDataType.String }
		, c__traveller.GetCurrentApplication().sqlca);
		// The fetched values are copied back out of the array by slot. After this, elrilin_officer
		// holds received_by, and receipt_code ends with the received_code value from slot 10,
		// which replaces the function_code value from slot 2.
		request_code = 
		(Sybase.PowerBuilder.PBString)array[0];
		function_code = 
		(Sybase.PowerBuilder.PBString)array[1];
		receipt_code = 
		(Sybase.PowerBuilder.PBString)array[2];
		loc_id = (Sybase.PowerBuilder.PBLong)array[3];
		name_id = (Sybase.PowerBuilder.PBLong)array[4];
		elrilin_officer = 
		(Sybase.PowerBuilder.PBString)array[5];
		addr_id = (Sybase.PowerBuilder.PBLong)array[6];
		request_time = 
		(Sybase.PowerBuilder.PBDateTime)array[7];
		date_created = 
		(Sybase.PowerBuilder.PBDateTime)array[8];
		priority_code = 
		(Sybase.PowerBuilder.PBString)array[9];
		receipt_code = 
		(Sybase.PowerBuilder.PBString)array[10];
		cr_status = 
		(Sybase.PowerBuilder.PBString)array[11];
		resource_type = rel_no;
		wko_num = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
		array = new Sybase.PowerBuilder.IPBValue[]{ wko_num }
		;
		// The max of rel_no over the whole sr_wor_batch table gives the last work order number
		// used.
		Sybase.PowerBuilder.DB.PBSQL.Select(
		global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, 
		new Sybase.PowerBuilder.DB.DBStatement(new 
		Sybase.PowerBuilder.DB.DBStatement(new string[]{ "select max (rel_no)    from sr_wor_batch " }, (Sybase.PowerBuilder.IPBValue[])null), new 
		Sybase.PowerBuilder.DB.DBOutputVarInfo[]{ new 
		Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }),
		(Sybase.PowerBuilder.IPBValue[])null, 
		array, 
		new Sybase.PowerBuilder.PBDataType[] { 
		Sybase.PowerBuilder.PBDataType.Long }
		, c__traveller.GetCurrentApplication().sqlca);
		wko_num = (Sybase.PowerBuilder.PBLong)array[0];
		// An empty table makes max return null, which is treated as 0, so numbering starts at 1.
		// For example, a highest rel_no of 41 gives this work order rel_no 42.
		if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)wko_num) )
		{
			wko_num = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
		}
		wko_num += (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
		rel_no = wko_num;
		// The request and action numbers are also kept as strings. The sr_wor_batch insert binds
		// these string forms for request_id and action_id, and request_no_trans also appears in
		// the error log and in the H command text.
		request_no_trans = 
		Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)request_no);
		action_no_trans = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)action_no);
		// date_from joins today's date with the current time, and date_created takes the same
		// value for the sr_wor_batch row. The H branch formats date_created, and the Q branch
		// passes both values to p_insertrequest.
		date_effective = 
		Sybase.PowerBuilder.PBSystemFunctions.Today();
		default_time_from = 
		Sybase.PowerBuilder.PBSystemFunctions.Now();
		date_from = 
		Sybase.PowerBuilder.PBSystemFunctions.DateTime(
		date_effective, 
		default_time_from);
		date_created = 
		date_from;
		// trans_officer is the name returned for the received_by code. It is the value written to
		// the elrilin_officer column.
		trans_officer = 
		c__f_rs_get_officer_name.f_rs_get_officer_name(elrilin_officer);
		// Get street no - limited to 100 characters  
		trans_address_text = 
		c__f_rs_get_addr_det.f_rs_get_addr_det(addr_id);
		// Mid with start 1 and length 100 keeps the first 100 characters, so a 130-character
		// street detail is cut to 100. Shorter text passes through unchanged.
		if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Len(
		trans_address_text) > (Sybase.PowerBuilder.PBLong)new 
		Sybase.PowerBuilder.PBInt(100)) )
		{
			mail_address_text = 
			Sybase.PowerBuilder.PBSystemFunctions.Mid(trans_address_text, (Sybase.PowerBuilder.PBLong)new 
			Sybase.PowerBuilder.PBInt(1), (Sybase.PowerBuilder.PBLong)new 
			Sybase.PowerBuilder.PBInt(100));
			trans_address_text = mail_address_text;
		}
		// address_text keeps the shortened street detail of the request address. It is stored as
		// its own column and also serves as the location fallback below.
		address_text = trans_address_text;
		// Get street name and concatenate with locality and postcode 
		trans_address_text = 
		c__f_rs_get_addr_desc.f_rs_get_addr_desc(request_no, addr_id);
		if ((bool)!(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)trans_address_text) |
		 trans_address_text == new Sybase.PowerBuilder.PBString("") ))
		{
			trans_location_text = 
			address_text + new Sybase.PowerBuilder.PBString(" ") + trans_address_text;
		}
		else
		{
			trans_location_text = address_text;
		}
		// Get location text 
		if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)loc_id) |
		 loc_id == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)) )
		{
			trans_location_text = 
			address_text;
		}
		else
		{
			// Get street no - limited to 100 characters  
			trans_address_text = 
			c__f_rs_get_addr_det.f_rs_get_addr_det(loc_id);
			if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Len(
			trans_address_text) > (Sybase.PowerBuilder.PBLong)new 
			Sybase.PowerBuilder.PBInt(100)) )
			{
				mail_address_text = 
				Sybase.PowerBuilder.PBSystemFunctions.Mid(trans_address_text, (Sybase.PowerBuilder.PBLong)new 
				Sybase.PowerBuilder.PBInt(1), (Sybase.PowerBuilder.PBLong)new 
				Sybase.PowerBuilder.PBInt(100));
				trans_address_text = 
				mail_address_text;
			}
			trans_location_text = 
			trans_address_text;
		}
		// Get street name and concatenate with locality and postcode  
		trans_address_text = 
		c__f_rs_get_addr_desc.f_rs_get_addr_desc(request_no, loc_id);
		if ((bool)!(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)trans_address_text) |
		 trans_address_text == new Sybase.PowerBuilder.PBString("") ))
		{
			location_text = 
			trans_location_text + new 
			Sybase.PowerBuilder.PBString(" ") + trans_address_text;
		}
		else
		{
			location_text = trans_location_text;
		}
		// Get customer name fields 
		trans_cust_text = 
		c__f_rs_get_norm_name.f_rs_get_norm_name(name_id);
		// The normalised customer name is limited to 100 characters before it becomes
		// cust_name_text.
		if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Len(
		trans_cust_text) > (Sybase.PowerBuilder.PBLong)new 
		Sybase.PowerBuilder.PBInt(100)) )
		{
			mail_address_text = 
			Sybase.PowerBuilder.PBSystemFunctions.Mid(trans_cust_text, (Sybase.PowerBuilder.PBLong)new 
			Sybase.PowerBuilder.PBInt(1), (Sybase.PowerBuilder.PBLong)new 
			Sybase.PowerBuilder.PBInt(100));
			trans_cust_text = mail_address_text;
		}
		cust_name_text = trans_cust_text;
		// Get customer details 
		trans_cust_text = 
		c__f_rs_get_detail_text.f_rs_get_detail_text(request_no);
		// The request detail text is limited to 255 characters. It becomes work_desc, stored as
		// request_desc in sr_wor_batch, and also request_desc, which the H and Q branches use.
		if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Len(
		trans_cust_text) > (Sybase.PowerBuilder.PBLong)new 
		Sybase.PowerBuilder.PBInt(255)) )
		{
			mail_address_text = 
			Sybase.PowerBuilder.PBSystemFunctions.Mid(trans_cust_text, (Sybase.PowerBuilder.PBLong)new 
			Sybase.PowerBuilder.PBInt(1), (Sybase.PowerBuilder.PBLong)new 
			Sybase.PowerBuilder.PBInt(255));
			trans_cust_text = mail_address_text;
		}
		work_desc = trans_cust_text;
		request_desc = work_desc;
		// conquest_assignment stays empty here. It fills request_doc_links in the insert and the
		// third hyphen-separated part of the H ACTION_CODE value.
		conquest_assignment = new Sybase.PowerBuilder.PBString("");
		// With AutoCommit off, the insert below is held open until the explicit Commit or
		// Rollback. Both exits from that block turn AutoCommit back on before leaving.
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = 
		new Sybase.PowerBuilder.PBBoolean(false);
		// --------------------------------------------------
		// Create the workorder transaction
		// --------------------------------------------------
		Sybase.PowerBuilder.DB.PBSQL.Insert(global::Sybase.PowerBuilder.Web
		.PBSession.CurrentSession.rtthis, new 
		Sybase.PowerBuilder.DB.DBStatement(new string[]{ 
		"insert INTO sr_wor_batch    (rel_no,   request_id,   action_id,   date_created,   elrilin_officer,   address_text,   location_text,   cust_name_text,   request_desc,   request_doc_links,   status_id)   VALUES (", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ")" }, 
		new 
		Sybase.PowerBuilder.IPBValue[]{ rel_no, request_no_trans, action_no_trans, date_created, trans_officer, address_text, location_text, cust_name_text, work_desc, conquest_assignment, parent_wko }), 
		new Sybase.PowerBuilder.IPBValue[]{ rel_no, request_no_trans, action_no_trans, date_created, trans_officer, address_text, location_text, cust_name_text, work_desc, conquest_assignment, parent_wko }
		, c__traveller.GetCurrentApplication().sqlca);
		// The eleven values bind in column order: request_id and action_id take the string forms,
		// elrilin_officer takes trans_officer, request_desc takes work_desc, request_doc_links
		// takes conquest_assignment and status_id takes parent_wko. A non-zero SQLCode is logged
		// with its error text (for example ending "Request/Relno=123/42"), rolled back and
		// reported as -1 before any target system is contacted.
		if ((bool)(c__traveller.GetCurrentApplication()
		.sqlca.SQLCode != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)) )
		{
			c__f_rs_write_error_log.f_rs_write_error_log(new 
			Sybase.PowerBuilder.PBString("Asset Work Order creation failure: ") + c__traveller.GetCurrentApplication()
			.sqlca.SQLErrText + new 
			Sybase.PowerBuilder.PBString(" Request/Relno=") + request_no_trans + new 
			Sybase.PowerBuilder.PBString("/") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)rel_no));
			Sybase.PowerBuilder.DB.PBSQL.Rollback(global::Sybase.PowerBuilder.Web
			.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = 
			new Sybase.PowerBuilder.PBBoolean(true);
			return new Sybase.PowerBuilder.PBInt(-1);
		}
		// The commit makes the sr_wor_batch row permanent before the target-system step. A later
		// -1 from the H or Q branch therefore leaves this row in place with no audit events.
		Sybase.PowerBuilder.DB.PBSQL.Commit(global::Sybase.PowerBuilder.Web
		.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = 
		new Sybase.PowerBuilder.PBBoolean(true);
		// ---- END OF TRANSACTION 
		// ---------------------------
		// Create the workorder in the target system 
		// ---------------------------
		Sybase.PowerBuilder.PBString system_code_switch = 
		system_code;
		// The A case does nothing here. For the Asset system, the only effect in this function is
		// the parent_wko value already saved in status_id.
		if ((bool)(system_code_switch == new Sybase.PowerBuilder.PBString("A")) )
		{
			// -----
			// ASSET TRANSACTIONS 
			// -----
		}
		else if ((bool)(system_code_switch == new 
		Sybase.PowerBuilder.PBString("H")) )
		{
			// ------ 
			// HANSEN TRANSACTIONS 
			// ------
			asset_transaction = 
			c__f_rs_connect_assetdb.f_rs_connect_assetdb();
			// A separate transaction returned by f_rs_connect_assetdb is connected. If the
			// connection fails, the function returns -1 at once.
			Sybase.PowerBuilder.DB.PBSQL.Start(global::Sybase.PowerBuilder.Web
			.PBSession.CurrentSession.rtthis, asset_transaction, 
			(bool)c__traveller.GetCurrentApplication()
			.FreeDBLibraries);
			if ((bool)(asset_transaction.SQLCode != (Sybase.PowerBuilder.PBLong)new 
			Sybase.PowerBuilder.PBInt(0)) )
			{
				return new Sybase.PowerBuilder.PBInt(-1);
			}
			// Null fields are replaced with empty strings before concatenation, because joining a
			// null string into the command would make the whole command null. At this point
			// trans_address_text holds the location description from f_rs_get_addr_desc.
			if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)
			conquest_assignment) | Sybase.PowerBuilder.PBSystemFunctions.Trim(
			conquest_assignment) == new 
			Sybase.PowerBuilder.PBString("")) )
			{
				conquest_assignment = new 
				Sybase.PowerBuilder.PBString("");
			}
			if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)
			request_desc) )
			{
				request_desc = new 
				Sybase.PowerBuilder.PBString("");
			}
			if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)
			trans_address_text) )
			{
				trans_address_text = new 
				Sybase.PowerBuilder.PBString("");
			}
			// The creation time is formatted with the pattern "dd mmm yyyy hh:mm:ss" for
			// DATE_TIME_REPORTED. mail_address_text is reused to hold that text.
			mail_address_text = 
			Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)date_created, new 
			Sybase.PowerBuilder.PBString("dd mmm yyyy hh:mm:ss"));
			// Ampersands separate the key=value pairs of the command, so each & inside the
			// description, address and location text becomes a space. For example, "Smith & Co"
			// becomes "Smith   Co" with three spaces.
			request_desc = 
			c__f_global_replace.f_global_replace(request_desc, new 
			Sybase.PowerBuilder.PBString("&"), new 
			Sybase.PowerBuilder.PBString(" "));
			trans_address_text = 
			c__f_global_replace.f_global_replace(trans_address_text, new 
			Sybase.PowerBuilder.PBString("&"), new 
			Sybase.PowerBuilder.PBString(" "));
			// The command built next takes the form
			// COMMAND=MAKEWO&ACTION_CODE=request-function-assignment, then DESCRIPTION, then
			// CUST_DETAILS (the f_rs_get_name result, a space and the address text), then
			// LOCATION, CUST_REQ_ID and DATE_TIME_REPORTED. With request_code "RD", function_code
			// "PH" and an empty assignment, ACTION_CODE is "RD-PH-".
			trans_location_text = 
			c__f_global_replace.f_global_replace(trans_location_text, new 
			Sybase.PowerBuilder.PBString("&"), new 
			Sybase.PowerBuilder.PBString(" "));
			// Build Command String 
			trans_cust_text = new 
			Sybase.PowerBuilder.PBString("COMMAND=MAKEWO&ACTION_CODE=") + 
			request_code + new 
			Sybase.PowerBuilder.PBString("-") + function_code + new 
			Sybase.PowerBuilder.PBString("-") + conquest_assignment + new 
			Sybase.PowerBuilder.PBString("&DESCRIPTION=") + request_desc + new 
			Sybase.PowerBuilder.PBString("&CUST_DETAILS=") + 
			c__f_rs_get_name.f_rs_get_name(name_id) + new 
			Sybase.PowerBuilder.PBString(" ") + trans_address_text + new 
			Sybase.PowerBuilder.PBString("&LOCATION=") + 
			trans_location_text + new 
			Sybase.PowerBuilder.PBString("&CUST_REQ_ID=") + request_no_trans + new 
			Sybase.PowerBuilder.PBString("&DATE_TIME_REPORTED=") + 
			mail_address_text;
			// The command is queued in batch_input on the asset connection, keyed by the action
			// id, with the source 'ELRILIN' and priority 1.
			Sybase.PowerBuilder.DB.PBSQL.Insert(global::Sybase.PowerBuilder.Web
			.PBSession.CurrentSession.rtthis, new 
			Sybase.PowerBuilder.DB.DBStatement(new string[]{ 
			"insert INTO batch_input (input_id,system,command,priority)   VALUES (", ",'ELRILIN',", ",1)" }, 
			new 
			Sybase.PowerBuilder.IPBValue[]{ action_no, trans_cust_text }), 
			new Sybase.PowerBuilder.IPBValue[]{ action_no, trans_cust_text }
			, asset_transaction);
			// Both outcomes stop the asset connection. A failed insert returns -1 and skips the
			// audit entries; a successful one continues to them.
			if ((bool)(asset_transaction.SQLCode != (Sybase.PowerBuilder.PBLong)new 
			Sybase.PowerBuilder.PBInt(0)) )
			{
				Sybase.PowerBuilder.DB.PBSQL.Rollback(global::Sybase.PowerBuilder.Web
				.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				Sybase.PowerBuilder.DB.PBSQL.Stop(global::Sybase.PowerBuilder.Web
				.PBSession.CurrentSession.rtthis, asset_transaction);
				return new Sybase.PowerBuilder.PBInt(-1);
			}
			else
			{
				Sybase.PowerBuilder.DB.PBSQL.Commit(global::Sybase.PowerBuilder.Web
				.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				Sybase.PowerBuilder.DB.PBSQL.Stop(global::Sybase.PowerBuilder.Web
				.PBSession.CurrentSession.rtthis, asset_transaction);
			}
		}
		else if ((bool)(system_code_switch == new 
		Sybase.PowerBuilder.PBString("Q")) )
		{
			// --------
			// CONQUEST TRANSACTIONS 
			// --------
			asset_trans_obj = 
			(c__u_nvo_asset_trans_object)(object)c__f_rs_connect_asset_transobj.f_rs_connect_asset_transobj();
			// The Conquest object is connected as a transaction. If the connection fails, the
			// function returns -1 without audit events.
			Sybase.PowerBuilder.DB.PBSQL.Start(global::Sybase.PowerBuilder.Web
			.PBSession.CurrentSession.rtthis, (Sybase.PowerBuilder.PBTransaction)asset_trans_obj, 
			(bool)c__traveller.GetCurrentApplication()
			.FreeDBLibraries);
			if ((bool)(asset_trans_obj.SQLCode != (Sybase.PowerBuilder.PBLong)new 
			Sybase.PowerBuilder.PBInt(0)) )
			{
				return new Sybase.PowerBuilder.PBInt(-1);
			}
			request_no_trans = 
			Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)request_no);
			sub_officers = 
			Sybase.PowerBuilder.PBSystemFunctions.Long((Sybase.PowerBuilder.PBAny)
			c__f_rs_get_ini_value.f_rs_get_ini_value(new 
			Sybase.PowerBuilder.PBString("CONQUEST"), new 
			Sybase.PowerBuilder.PBString("ASSIGNMENTS"), new 
			Sybase.PowerBuilder.PBString("")));
			// The REQUESTORTYPE setting feeds conquest_request_cat, and REQUESTCATEGORY feeds
			// conquest_request_type. Both are converted with Long and passed to p_insertrequest.
			conquest_request_cat = 
			Sybase.PowerBuilder.PBSystemFunctions.Long((Sybase.PowerBuilder.PBAny)
			c__f_rs_get_ini_value.f_rs_get_ini_value(new 
			Sybase.PowerBuilder.PBString("CONQUEST"), new 
			Sybase.PowerBuilder.PBString("REQUESTORTYPE"), new 
			Sybase.PowerBuilder.PBString("")));
			conquest_request_type = 
			Sybase.PowerBuilder.PBSystemFunctions.Long((Sybase.PowerBuilder.PBAny)
			c__f_rs_get_ini_value.f_rs_get_ini_value(new 
			Sybase.PowerBuilder.PBString("CONQUEST"), new 
			Sybase.PowerBuilder.PBString("REQUESTCATEGORY"), new 
			Sybase.PowerBuilder.PBString("")));
			sub_officer = 
			c__f_rs_get_officer_name.f_rs_get_officer_name(trans_officer);
			mail_address_text = 
			c__f_rs_get_detail_text.f_rs_get_detail_text(request_no);
			// The eight name columns land by position: pref_title in person_title, email_address
			// in notify_type, telephone in contact_type, work_phone in mail_address_text,
			// mobile_no in timing_code and fax_no in cur_conq_status_code. Of these, surname,
			// given_names and person_title go to p_insertrequest.
			array = new Sybase.PowerBuilder.IPBValue[]{ surname, given_names, person_title, notify_type, contact_type, mail_address_text, timing_code, cur_conq_status_code };
			Sybase.PowerBuilder.DB.PBSQL.Select(
			global::Sybase.PowerBuilder.Web
			.PBSession.CurrentSession.rtthis, new 
			Sybase.PowerBuilder.DB.DBStatement(new 
			Sybase.PowerBuilder.DB.DBStatement(new string[]{ 
			"select surname,given_names,pref_title,email_address,telephone,work_phone,mobile_no,fax_no     from sr_new_name    where name_id = ", " " }, 
			new 
			Sybase.PowerBuilder.IPBValue[]{ name_id }), 
			new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{ new 
			Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }),
			new Sybase.PowerBuilder.IPBValue[]{ name_id }
			, 
			array, 
			new Sybase.PowerBuilder.PBDataType[] { 
			Sybase.PowerBuilder.PBDataType.String, 
			Sybase.PowerBuilder.PBDataType.String, 
			Sybase.PowerBuilder.PBDataType.String, 
			Sybase.PowerBuilder.PBDataType.String, 
			Sybase.PowerBuilder.PBDataType.String, 
			Sybase.PowerBuilder.PBDataType.String, 
			Sybase.PowerBuilder.PBDataType.String, 
			Sybase.PowerBuilder.PBDataType.String }
			, c__traveller.GetCurrentApplication().sqlca);
			surname = (Sybase.PowerBuilder.PBString)array[0];
			given_names = (Sybase.PowerBuilder.PBString)array[1];
			person_title = (Sybase.PowerBuilder.PBString)array[2];
			notify_type = (Sybase.PowerBuilder.PBString)array[3];
			contact_type = (Sybase.PowerBuilder.PBString)array[4];
			mail_address_text = (Sybase.PowerBuilder.PBString)array[5];
			timing_code = (Sybase.PowerBuilder.PBString)array[6];
			cur_conq_status_code = (Sybase.PowerBuilder.PBString)array[7];
			// Address parts are also placed by position: house_number into house_no,
			// house_no_suffix into street_no, then street_name, type_name into street_type,
			// locality_name into suburb, and postcode.
			array = new Sybase.PowerBuilder.IPBValue[]{ house_no, street_no, street_name, street_type, suburb, postcode };
			Sybase.PowerBuilder.DB.PBSQL.Select(
			global::Sybase.PowerBuilder.Web
			.PBSession.CurrentSession.rtthis, new 
			Sybase.PowerBuilder.DB.DBStatement(new 
			Sybase.PowerBuilder.DB.DBStatement(new string[]{ 
			"select house_number,house_no_suffix,street_name,type_name,locality_name,postcode     from sr_new_address    where address_id = ", " " }, 
			new 
			Sybase.PowerBuilder.IPBValue[]{ addr_id }), 
			new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{ new 
			Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }),
			new Sybase.PowerBuilder.IPBValue[]{ addr_id }
			, 
			array, 
			new Sybase.PowerBuilder.PBDataType[] { 
			Sybase.PowerBuilder.PBDataType.String, 
			Sybase.PowerBuilder.PBDataType.String, 
			Sybase.PowerBuilder.PBDataType.String, 
			Sybase.PowerBuilder.PBDataType.String, 
			Sybase.PowerBuilder.PBDataType.String, 
			Sybase.PowerBuilder.PBDataType.String }
			, c__traveller.GetCurrentApplication().sqlca);
			house_no = (Sybase.PowerBuilder.PBString)array[0];
			street_no = (Sybase.PowerBuilder.PBString)array[1];
			street_name = (Sybase.PowerBuilder.PBString)array[2];
			street_type = (Sybase.PowerBuilder.PBString)array[3];
			suburb = (Sybase.PowerBuilder.PBString)array[4];
			postcode = (Sybase.PowerBuilder.PBString)array[5];
			// Four parts are defaulted to empty so the comparisons and concatenation below do not
			// meet nulls. suburb and postcode are used exactly as fetched.
			if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)
			house_no) )
			{
				house_no = new 
				Sybase.PowerBuilder.PBString("");
			}
			if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)
			street_no) )
			{
				street_no = new 
				Sybase.PowerBuilder.PBString("");
			}
			if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)
			street_name) )
			{
				street_name = new 
				Sybase.PowerBuilder.PBString("");
			}
			if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)
			street_type) )
			{
				street_type = new 
				Sybase.PowerBuilder.PBString("");
			}
			// concat_no picks one street value. Equal values give street_no; otherwise a non-empty
			// street_name wins, so street_no "A" with street_name "Main" gives "Main". A non-empty
			// street_no with an empty street_name matches no branch, so concat_no keeps its
			// declared default.
			if ((bool)(street_no == street_name))
			{
				concat_no = street_no;
			}
			else if ((bool)(street_no == new 
			Sybase.PowerBuilder.PBString("") & street_name != new 
			Sybase.PowerBuilder.PBString("")) )
			{
				concat_no = street_name;
			}
			else if ((bool)(street_no != new 
			Sybase.PowerBuilder.PBString("") & street_name != new 
			Sybase.PowerBuilder.PBString("") & street_no != street_name) )
			{
				concat_no = street_name;
			}
			// The parts are joined with single spaces and then trimmed, so there are no leading or
			// trailing blanks. An empty street type leaves an inner double space. For example,
			// "Main", "St" and "Northside" give "Main St Northside".
			trans_address_text = 
			Sybase.PowerBuilder.PBSystemFunctions.Trim(concat_no + new 
			Sybase.PowerBuilder.PBString(" ") + street_type + new 
			Sybase.PowerBuilder.PBString(" ") + suburb);
			// sr_conq_look_xref translates local codes: type_code 1 maps the request status, 2 the
			// priority and 3 the received code. A null result from each lookup becomes 0 before it
			// is passed to p_insertrequest.
			array = new Sybase.PowerBuilder.IPBValue[]{ ret_value };
			Sybase.PowerBuilder.DB.PBSQL.Select(
			global::Sybase.PowerBuilder.Web
			.PBSession.CurrentSession.rtthis, new 
			Sybase.PowerBuilder.DB.DBStatement(new 
			Sybase.PowerBuilder.DB.DBStatement(new string[]{ 
			"select conquest_code     from sr_conq_look_xref    where type_code = 1    and elrilin_code = ", " " }, 
			new 
			Sybase.PowerBuilder.IPBValue[]{ cr_status }), 
			new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{ new 
			Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), 
			new Sybase.PowerBuilder.IPBValue[]{ cr_status }, 
			array
			, 
			new Sybase.PowerBuilder.PBDataType[] { 
			Sybase.PowerBuilder.PBDataType.Long }
			, c__traveller.GetCurrentApplication().sqlca);
			ret_value = 
			(Sybase.PowerBuilder.PBLong)array[0];
			if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)
			ret_value) )
			{
				ret_value = (Sybase.PowerBuilder.PBLong)new 
				Sybase.PowerBuilder.PBInt(0);
			}
			array = new Sybase.PowerBuilder.IPBValue[]{ conquest_priority };
			Sybase.PowerBuilder.DB.PBSQL.Select(
			global::Sybase.PowerBuilder.Web
			.PBSession.CurrentSession.rtthis, new 
			Sybase.PowerBuilder.DB.DBStatement(new 
			Sybase.PowerBuilder.DB.DBStatement(new string[]{ 
			"select conquest_code     from sr_conq_look_xref    where type_code = 2    and elrilin_code = ", " " }, 
			new 
			Sybase.PowerBuilder.IPBValue[]{ priority_code }), 
			new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{ new 
			Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), 
			new Sybase.PowerBuilder.IPBValue[]{ priority_code }, 
			array
			, 
			new Sybase.PowerBuilder.PBDataType[] { 
			Sybase.PowerBuilder.PBDataType.Long }
			, c__traveller.GetCurrentApplication().sqlca);
			conquest_priority = 
			(Sybase.PowerBuilder.PBLong)array[0];
			if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)
			conquest_priority) )
			{
				conquest_priority = (Sybase.PowerBuilder.PBLong)new 
				Sybase.PowerBuilder.PBInt(0);
			}
			array = new Sybase.PowerBuilder.IPBValue[]{ conquest_received_by };
			Sybase.PowerBuilder.DB.PBSQL.Select(
			global::Sybase.PowerBuilder.Web
			.PBSession.CurrentSession.rtthis, new 
			Sybase.PowerBuilder.DB.DBStatement(new 
			Sybase.PowerBuilder.DB.DBStatement(new string[]{ 
			"select conquest_code     from sr_conq_look_xref    where type_code = 3    and elrilin_code = ", " " }, 
			new 
			Sybase.PowerBuilder.IPBValue[]{ receipt_code }), 
			new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{ new 
			Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), 
			new Sybase.PowerBuilder.IPBValue[]{ receipt_code }, 
			array
			, 
			new Sybase.PowerBuilder.PBDataType[] { 
			Sybase.PowerBuilder.PBDataType.Long }
			, c__traveller.GetCurrentApplication().sqlca);
			conquest_received_by = 
			(Sybase.PowerBuilder.PBLong)array[0];
			if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)
			conquest_received_by) )
			{
				conquest_received_by = (Sybase.PowerBuilder.PBLong)new 
				Sybase.PowerBuilder.PBInt(0);
			}
			// no_pending is an eleven-space buffer passed by reference. After a successful call,
			// its trimmed text is read as the work order number.
			no_pending = 
			Sybase.PowerBuilder.PBSystemFunctions.Space((Sybase.PowerBuilder.PBLong)new 
			Sybase.PowerBuilder.PBInt(11));
			// addr_id and the looked-up codes are passed as PBInt values. The call's outcome is
			// judged only by SQLCode on the same object.
			asset_trans_obj.p_insertrequest(surname, request_desc, sub_officer, house_no, (Sybase.PowerBuilder.PBInt)out_val_rqst_id, date_from, 
			(Sybase.PowerBuilder.PBInt)addr_id, request_no_trans, given_names, 
			trans_officer, trans_address_text, street_no, street_name, street_type, suburb, postcode, receive_method, 
			(Sybase.PowerBuilder.PBInt)conquest_received_by, (Sybase.PowerBuilder.PBInt)conquest_request_cat, 
			location_text, date_created, (Sybase.PowerBuilder.PBInt)conquest_request_type, 
			(Sybase.PowerBuilder.PBInt)ret_value, (Sybase.PowerBuilder.PBInt)conquest_priority, (Sybase.PowerBuilder.PBByte)out_val_qry_cnt, person_title, 
			default_date_from, ref no_pending);
			// The Conquest connection is stopped on both paths. A failed call returns -1 with no
			// audit events, and only a successful insert goes on to record the work order number.
			if ((bool)(asset_trans_obj.SQLCode != (Sybase.PowerBuilder.PBLong)new 
			Sybase.PowerBuilder.PBInt(0)) )
			{
				Sybase.PowerBuilder.DB.PBSQL.Stop(global::Sybase.PowerBuilder.Web
				.PBSession.CurrentSession.rtthis, (Sybase.PowerBuilder.PBTransaction)
				asset_trans_obj);
				return new Sybase.PowerBuilder.PBInt(-1);
			}
			else
			{
				Sybase.PowerBuilder.DB.PBSQL.Stop(global::Sybase.PowerBuilder.Web
				.PBSession.CurrentSession.rtthis, (Sybase.PowerBuilder.PBTransaction)
				asset_trans_obj);
				// Trimming removes the padding before Long converts the text. For example, a
				// buffer of "  12345    " gives wko_no 12345.
				wko_no = 
				Sybase.PowerBuilder.PBSystemFunctions.Long((Sybase.PowerBuilder.PBAny)Sybase.PowerBuilder.PBSystemFunctions.Trim(
				no_pending));
				// The count checks that a row exists for this rel_no, request and action before
				// setting its wko_id. A count of 0 skips the update.
				ret_value = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
				array = new Sybase.PowerBuilder.IPBValue[]{ ret_value };
				Sybase.PowerBuilder.DB.PBSQL.Select(
				global::Sybase.PowerBuilder.Web
				.PBSession.CurrentSession.rtthis, new 
				Sybase.PowerBuilder.DB.DBStatement(new 
				Sybase.PowerBuilder.DB.DBStatement(new string[]{ 
				"select count (*)    from sr_wor_batch    where rel_no = ", "    and request_id = ", "    and action_id = ", " " }, 
				new 
				Sybase.PowerBuilder.IPBValue[]{ rel_no, request_no, action_no }), 
				new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{ new 
				Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }),
				new Sybase.PowerBuilder.IPBValue[]{ rel_no, request_no, action_no }
				, 
				array
				, 
				new Sybase.PowerBuilder.PBDataType[] { 
				Sybase.PowerBuilder.PBDataType.Long }
				, c__traveller.GetCurrentApplication().sqlca);
				ret_value = 
				(Sybase.PowerBuilder.PBLong)array[0];
				if ((bool)(ret_value > (Sybase.PowerBuilder.PBLong)new 
				Sybase.PowerBuilder.PBInt(0)) )
				{
					// AutoCommit is turned off for the update, so the explicit Commit or Rollback
					// below decides the outcome. AutoCommit is switched back on afterwards.
					c__traveller.GetCurrentApplication().sqlca.AutoCommit = 
					new Sybase.PowerBuilder.PBBoolean(false);
					// The work order number read from the buffer is written to wko_id on the rows
					// matching all three keys.
					Sybase.PowerBuilder.DB.PBSQL.Update(global::Sybase.PowerBuilder.Web
					.PBSession.CurrentSession.rtthis, new 
					Sybase.PowerBuilder.DB.DBStatement(new string[]{ 
					"update sr_wor_batch    Set wko_id = ", "    Where rel_no = ", "    and request_id = ", "    and action_id = ", " " }, 
					new 
					Sybase.PowerBuilder.IPBValue[]{ wko_no, rel_no, request_no, action_no }), 
					new Sybase.PowerBuilder.IPBValue[]{ wko_no, rel_no, request_no, action_no }
					, c__traveller.GetCurrentApplication().sqlca);
					// A failed update is rolled back, but the function still goes on to the audit
					// entries and returns 0.
					if ((bool)(c__traveller.GetCurrentApplication()
					.sqlca.SQLCode != (Sybase.PowerBuilder.PBLong)new 
					Sybase.PowerBuilder.PBInt(0)) )
					{
						Sybase.PowerBuilder.DB.PBSQL.Rollback(global::Sybase.PowerBuilder.Web
						.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					}
					else
					{
						Sybase.PowerBuilder.DB.PBSQL.Commit(global::Sybase.PowerBuilder.Web
						.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					}
					c__traveller.GetCurrentApplication().sqlca.AutoCommit = 
					new Sybase.PowerBuilder.PBBoolean(true);
				}
			}
		}
		else if ((bool)(system_code_switch == new 
		Sybase.PowerBuilder.PBString("T")) )
		{
			// --------
			// T1 ASSET WORKORDER CREATION 
			// --------
			date_created = 
			(Sybase.PowerBuilder.PBDateTime)Sybase.PowerBuilder.PBSystemFunctions.DateTime(
			(Sybase.PowerBuilder.PBAny)Sybase.PowerBuilder.PBSystemFunctions.Today());
			// DateTime of Today has a zero time, so the timer entry runs from the start of today
			// to now, with code "E". date_created is reset to that start for the call.
			date_to = 
			Sybase.PowerBuilder.PBSystemFunctions.DateTime(
			Sybase.PowerBuilder.PBSystemFunctions.Today(), 
			Sybase.PowerBuilder.PBSystemFunctions.Now());
			c__f_rs_write_timer_entry.f_rs_write_timer_entry(ref date_created, date_to, 
			request_no, action_no, new 
			Sybase.PowerBuilder.PBString("E"), new 
			Sybase.PowerBuilder.PBString(""));
			Sybase.PowerBuilder.DB.PBSQL.Insert(global::Sybase.PowerBuilder.Web
			.PBSession.CurrentSession.rtthis, new 
			Sybase.PowerBuilder.DB.DBStatement(new string[]{ "insert into sr_wor_t1_batch (rel_no)VALUES (", ")" }, 
			new 
			Sybase.PowerBuilder.IPBValue[]{ rel_no }), 
			new Sybase.PowerBuilder.IPBValue[]{ rel_no }
			, c__traveller.GetCurrentApplication().sqlca);
			// The sr_wor_t1_batch insert is committed or rolled back according to its SQLCode.
			// f_rs_create_t1_workorder is then called in either case.
			if ((bool)(c__traveller.GetCurrentApplication()
			.sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)) )
			{
				Sybase.PowerBuilder.DB.PBSQL.Commit(global::Sybase.PowerBuilder.Web
				.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			else
			{
				Sybase.PowerBuilder.DB.PBSQL.Rollback(global::Sybase.PowerBuilder.Web
				.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			c__f_rs_create_t1_workorder.f_rs_create_t1_workorder(request_no, action_no);
		}
		// Set the event manager code for the transaction .
		if ((bool)(system_code == new Sybase.PowerBuilder.PBString("C")) )
		{
			// For Confirm no target system is called in the branches above. Instead, a timer entry
			// from the start of today to now is written with code "E", and both audit events use
			// the Trigger New Workorder wording.
			date_from = 
			Sybase.PowerBuilder.PBSystemFunctions.DateTime(
			(Sybase.PowerBuilder.PBAny)Sybase.PowerBuilder.PBSystemFunctions.Today());
			date_to = 
			Sybase.PowerBuilder.PBSystemFunctions.DateTime(Sybase.PowerBuilder.PBSystemFunctions.Today(), 
			Sybase.PowerBuilder.PBSystemFunctions.Now());
			c__f_rs_write_timer_entry.f_rs_write_timer_entry(ref date_from, date_to, 
			request_no, action_no, new 
			Sybase.PowerBuilder.PBString("E"), new 
			Sybase.PowerBuilder.PBString(""));
			// The shared structure is filled for the request (class R, key request_no) and
			// written, then refilled for the action (class A, key action_no) and written again.
			// Each call must come before the next set of assignments.
			in_audit_trail.s_key_id.AssignFrom((Sybase.PowerBuilder.PBDecimal)request_no);
			in_audit_trail.s_class = new 
			Sybase.PowerBuilder.PBString("R");
			in_audit_trail.s_type = new 
			Sybase.PowerBuilder.PBString("Trigger New Workorder");
			in_audit_trail.s_desc = new 
			Sybase.PowerBuilder.PBString("Trigger new Confirm Workorder");
			c__f_rs_set_event_entry.f_rs_set_event_entry(in_audit_trail);
			in_audit_trail.s_key_id.AssignFrom((Sybase.PowerBuilder.PBDecimal)action_no);
			in_audit_trail.s_class = new 
			Sybase.PowerBuilder.PBString("A");
			in_audit_trail.s_type = new 
			Sybase.PowerBuilder.PBString("Trigger New Workorder");
			in_audit_trail.s_desc = new 
			Sybase.PowerBuilder.PBString("Trigger new Confirm Workorder");
			c__f_rs_set_event_entry.f_rs_set_event_entry(in_audit_trail);
		}
		else
		{
			// Every other system code, including those with no target step, records the plain New
			// Workorder events, request first and then action.
			in_audit_trail.s_key_id.AssignFrom((Sybase.PowerBuilder.PBDecimal)request_no);
			in_audit_trail.s_class = new 
			Sybase.PowerBuilder.PBString("R");
			in_audit_trail.s_type = new 
			Sybase.PowerBuilder.PBString("New Workorder");
			in_audit_trail.s_desc = new 
			Sybase.PowerBuilder.PBString("Workorder created");
			c__f_rs_set_event_entry.f_rs_set_event_entry(in_audit_trail);
			in_audit_trail.s_key_id.AssignFrom((Sybase.PowerBuilder.PBDecimal)action_no);
			in_audit_trail.s_class = new 
			Sybase.PowerBuilder.PBString("A");
			in_audit_trail.s_type = new 
			Sybase.PowerBuilder.PBString("New Workorder");
			in_audit_trail.s_desc = new 
			Sybase.PowerBuilder.PBString("Workorder created");
			c__f_rs_set_event_entry.f_rs_set_event_entry(in_audit_trail);
		}
		// Return with success if you got this point of the script 
		return new Sybase.PowerBuilder.PBInt(0);
    }
}
