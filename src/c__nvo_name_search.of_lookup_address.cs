public partial class c__nvo_name_search : Sybase.PowerBuilder.PBNonVisualObject
{

	/// <summary>
	/// Builds the list of addresses for one name and returns it in a c__address_lookup_result. Rows
	/// come from two sources: the name master tables through sqlca, and the site's property system
	/// through proptransobj. Both kinds of row go into the datastore dw_addr_list, which is then
	/// sorted by order_no, and each row is copied into address_list. Instance fields set here
	/// (il_name_id, il_name_ctr, istr_addr_type, istr_prop_type, istr_prop_sys_name,
	/// il_prop_connect, dw_addr_list) are all set before any of the per-system of_get_* helpers are
	/// called.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("of_lookup_address", Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.PublicFunction)]
	public virtual c__address_lookup_result of_lookup_address(Sybase.PowerBuilder.PBString name_origin, Sybase.PowerBuilder.PBLong name_id, Sybase.PowerBuilder.PBLong name_ctr)
	{
		//**********************************************************************************************
		//*   of_lookup_address
		//**********************************************************************************************
		//*   description       : Lookup addresses for the name based on origin
		//*                                     and name_id & name_ctr
		//**********************************************************************************************
		Sybase.PowerBuilder.PBLong row = 0;
		Sybase.PowerBuilder.PBLong wi_loop = 0;
		Sybase.PowerBuilder.PBLong wl_address_id = default(Sybase.PowerBuilder.PBLong);
		// address_ids fetched from the name-master cursor, stored at positions 1..n in fetch
		// order.
		Sybase.PowerBuilder.PBUnboundedLongArray wa_address_list = new Sybase.PowerBuilder.PBUnboundedLongArray();
		Sybase.PowerBuilder.PBLong wl_address_ctr = default(Sybase.PowerBuilder.PBLong);
		Sybase.PowerBuilder.PBLong wl_ctr_list = default(Sybase.PowerBuilder.PBLong);
		// Receives the address_ctr of each row written to dw_addr_list, at that row's index.
		Sybase.PowerBuilder.PBUnboundedLongArray wa_pctl = new Sybase.PowerBuilder.PBUnboundedLongArray();
		Sybase.PowerBuilder.PBLong wl_tctr;
		Sybase.PowerBuilder.PBLong wl_null_ctr;
		Sybase.PowerBuilder.PBLong wl_sqlcode = default(Sybase.PowerBuilder.PBLong);
		Sybase.PowerBuilder.PBLong wi_cnt;
		Sybase.PowerBuilder.PBLong wl_property_no = default(Sybase.PowerBuilder.PBLong);
		Sybase.PowerBuilder.PBLong wl_street_no = default(Sybase.PowerBuilder.PBLong);
		Sybase.PowerBuilder.PBLong wl_house_no = default(Sybase.PowerBuilder.PBLong);
		Sybase.PowerBuilder.PBLong wl_locality_ctr = default(Sybase.PowerBuilder.PBLong);
		Sybase.PowerBuilder.PBString ls_house_number = default(Sybase.PowerBuilder.PBString);
		Sybase.PowerBuilder.PBString ls_house_no_postfix = default(Sybase.PowerBuilder.PBString);
		Sybase.PowerBuilder.PBString ls_street_name = default(Sybase.PowerBuilder.PBString);
		Sybase.PowerBuilder.PBString ls_type_name = default(Sybase.PowerBuilder.PBString);
		Sybase.PowerBuilder.PBString ls_locality_name = default(Sybase.PowerBuilder.PBString);
		Sybase.PowerBuilder.PBString ls_postcode = default(Sybase.PowerBuilder.PBString);
		Sybase.PowerBuilder.PBString ls_property_no = default(Sybase.PowerBuilder.PBString);
		Sybase.PowerBuilder.PBLong address_ctr = default(Sybase.PowerBuilder.PBLong);
		Sybase.PowerBuilder.PBString confidential = default(Sybase.PowerBuilder.PBString);
		Sybase.PowerBuilder.PBString work_native_origin = default(Sybase.PowerBuilder.PBString);
		Sybase.PowerBuilder.PBString part1 = default(Sybase.PowerBuilder.PBString);
		Sybase.PowerBuilder.PBString part2 = default(Sybase.PowerBuilder.PBString);
		Sybase.PowerBuilder.PBBoolean lb_found = default(Sybase.PowerBuilder.PBBoolean);
		// The object returned to the caller; ws_message is set only when the property database
		// connection fails.
		c__address_lookup_result lnv_result = (c__address_lookup_result)this.CreateInstance(typeof(c__address_lookup_result));
		c__db_connection_result lstr_prop = (c__db_connection_result)this.CreateInstance(typeof(c__db_connection_result));
		// One detail object reused for every row of the final copy loop; a PBClone of it is what
		// goes into address_list.
		c__address_lookup_det lstr_ad = (c__address_lookup_det)this.CreateInstance(typeof(c__address_lookup_det));
		Sybase.PowerBuilder.DB.DBCursor ads_cursor = null;

		// The status from of_connect_prop_sys is kept in il_prop_connect; only a value of 0 later
		// allows property-system addresses to be added.
		lstr_prop = (c__db_connection_result)Sybase.PowerBuilder.PBSystemFunctions.PBClone(this.of_connect_prop_sys());
		this.il_prop_connect = lstr_prop.ws_status;

		// A new datastore is created on every call, so rows from an earlier lookup are not carried
		// into this one; it uses the application's sqlca transaction.
		this.dw_addr_list = (c__nvo_datastore)this.CreateInstance(typeof(c__nvo_datastore));
		this.dw_addr_list.DataObject = new Sybase.PowerBuilder.PBString("d_rs_name_naddr_list");
		this.dw_addr_list.SetTransObject(c__traveller.GetCurrentApplication().sqlca);

		Sybase.PowerBuilder.IPBValue[] inst = { this.istr_addr_type , this.istr_prop_type };
		// Reads the site's address type (wb_atype) and property system code (sys_property) from
		// sr_parameters into the two instance strings; SQLCode is not checked after this select.
		Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select wb_atype,sys_property " + "    from sr_parameters " }, (Sybase.PowerBuilder.IPBValue[])null), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), (Sybase.PowerBuilder.IPBValue[])null, inst, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		this.istr_addr_type = (Sybase.PowerBuilder.PBString)inst[0];
		this.istr_prop_type = (Sybase.PowerBuilder.PBString)inst[1];

		// 'Set spcific vars for this app - only searching for propoerty system addresses in name master created
		// ' from this system!
		switch (this.istr_prop_type.Value)
		{
			// Maps the site's property system code to the display name in istr_prop_sys_name,
			// which becomes prop_name on rows added from that system. Code P also calls
			// of_stack_excludes and code M calls of_cm_setup, before any lookups run. B and D
			// share one name, and an unlisted code leaves istr_prop_sys_name unchanged.
			case "P":
				this.istr_prop_sys_name = "Proclaim";
				this.of_stack_excludes();
				break;
			case "M":
				this.istr_prop_sys_name = "Council Manager";
				this.of_cm_setup();
				break;
			case "L":
				this.istr_prop_sys_name = "Lynx";
				break;
			case "B":
			case "D":
				this.istr_prop_sys_name = "GEAC Pathway";
				break;
			case "G":
				this.istr_prop_sys_name = "Prop.Gov";
				break;
			case "V":
				this.istr_prop_sys_name = "Authority(Parcel)";
				break;
			case "W":
				this.istr_prop_sys_name = "Authority(Assessment)";
				break;
			case "X":
				this.istr_prop_sys_name = "Magiq";
				break;
		}

		// istr_site defaults to an empty string and is not read again in this method;
		// istr_showcustadd_only defaults to "N", and only "Y" switches to the
		// address-type-filtered cursor.
		this.istr_site = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("APPLICATION"), new Sybase.PowerBuilder.PBString("Customer"), new Sybase.PowerBuilder.PBString(""));
		this.istr_showcustadd_only = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("APPLICATION"), new Sybase.PowerBuilder.PBString("NameMatchingShowCustomerAddOnly"), new Sybase.PowerBuilder.PBString("N"));

		// "Linked" is rewritten to "*" so that this switch and every later origin test treat it as
		// the all-sources wildcard.
		if (name_origin == new Sybase.PowerBuilder.PBString("Linked"))
		{
			name_origin = new Sybase.PowerBuilder.PBString("*");
		}
		// The normalised origin is kept here because the property-system block tests it against
		// each system's code.
		work_native_origin = name_origin;

		switch (name_origin.Value)
		{
			// Name-master origin: only il_name_id is set, from the caller's name_id. il_name_ctr
			// keeps whatever value the instance already held, and the property-system block still
			// tests that value.
			case "M":
				this.il_name_id = name_id;

				break;
			// A property-system origin has no name-master id, so il_name_id is zeroed and only the
			// counter is kept. The name-master block below runs only for "M" or "*", so these
			// origins skip it. The property-system block expects "CM", not "M", for the M system.
			// Any origin not listed in this switch sets neither field.
			case "P":
			case "CM":
			case "L":
			case "B":
			case "D":
			case "G":
			case "V":
			case "W":
			case "X":

				// 'If name_origin is not linked! set up values
				this.il_name_ctr = name_ctr;
				this.il_name_id = new Sybase.PowerBuilder.PBInt(0);

				break;
			// Wildcard origin: name_id from the caller is ignored, and the name-master id is found
			// from name_ctr instead.
			case "*":

				this.il_name_ctr = name_ctr;
				this.il_name_id = new Sybase.PowerBuilder.PBInt(0);
				// The register name_id is only looked up from name_ctr when name_ctr is non-null
				// and non-zero. Otherwise il_name_id stays 0.
				if (!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(this.il_name_ctr) | this.il_name_ctr == 0))
				{
					// Copy of the counter used as the bind value for the sr_new_name select.
					wl_null_ctr = this.il_name_ctr;
					Sybase.PowerBuilder.IPBValue[] inst1 = {this.il_name_id};
					Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select name_id " + "    from sr_new_name" + "    where name_ctr = ", " "}, new Sybase.PowerBuilder.IPBValue[]{wl_null_ctr}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{wl_null_ctr}, inst1, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
					this.il_name_id = (Sybase.PowerBuilder.PBLong)inst1[0];
					wl_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
					// Not found (SQLCode 100) or an error both leave il_name_id at 0. For example,
					// name_ctr 555 with no sr_new_name row makes the cursors below query name_id =
					// 0.
					if (wl_sqlcode != 0)
					{
						this.il_name_id = new Sybase.PowerBuilder.PBInt(0);
					}
				}

				break;
		}

		// Name-master addresses are gathered only for the "M" and "*" origins.
		if (name_origin == new Sybase.PowerBuilder.PBString("M") | name_origin == new Sybase.PowerBuilder.PBString("*"))
		{
			if (this.istr_showcustadd_only == new Sybase.PowerBuilder.PBString("Y"))
			{
				// "Y" setting: distinct address_ids of this name, joined to sr_req_addrs and kept
				// only where address_type equals the site's wb_atype.
				ads_cursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c10", new string[]{"   select distinct sr_name_addrs.address_id" + "    from sr_name_addrs,sr_req_addrs" + "    where sr_name_addrs.name_id = ", "    and sr_name_addrs.address_id = sr_req_addrs.address_id" + "    and sr_req_addrs.address_type = ", " "}, new Sybase.PowerBuilder.IPBValue[]{this.il_name_id, this.istr_addr_type}, c__traveller.GetCurrentApplication().sqlca);
				if (ads_cursor == null)
				{
					ads_cursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c10", new string[]{"   select distinct sr_name_addrs.address_id" + "    from sr_name_addrs,sr_req_addrs" + "    where sr_name_addrs.name_id = ", "    and sr_name_addrs.address_id = sr_req_addrs.address_id" + "    and sr_req_addrs.address_type = ", " "}, new Sybase.PowerBuilder.IPBValue[]{this.il_name_id, this.istr_addr_type}, c__traveller.GetCurrentApplication().sqlca);
				}
				// Fetches run until SQLCode is non-zero (100 at end of rows, negative on error).
				// Each successful fetch appends one id at position wl_tctr, so three rows leave
				// wl_tctr at 3 after the fourth fetch returns 100.
				Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ads_cursor);
				wl_sqlcode = 0;
				wl_tctr = 0;
				while (wl_sqlcode == 0)
				{
					Sybase.PowerBuilder.IPBValue[] inst2 = {wl_address_id};
					Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ads_cursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long}, inst2);
					wl_address_id = (Sybase.PowerBuilder.PBLong)inst2[0];
					wl_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
					if (wl_sqlcode == 0)
					{
						wl_tctr = wl_tctr + 1;
						wa_address_list[wa_address_list.Extend((int)wl_tctr)] = wl_address_id;
					}
				}
				// The cursor is closed before the detail lookups reuse sqlca.
				Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ads_cursor);
			}
			else
			{
				// Default setting: every address_id linked to the name, with no type filter and no
				// distinct, so an id linked twice is listed twice.
				ads_cursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c9", new string[]{"   select address_id" + "    from sr_name_addrs" + "    where name_id = ", " "}, new Sybase.PowerBuilder.IPBValue[]{this.il_name_id}, c__traveller.GetCurrentApplication().sqlca);
				if (ads_cursor == null)
				{
					ads_cursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c9", new string[]{"   select address_id" + "    from sr_name_addrs" + "    where name_id = ", " "}, new Sybase.PowerBuilder.IPBValue[]{this.il_name_id}, c__traveller.GetCurrentApplication().sqlca);
				}
				// Same fetch loop as the filtered branch: it stops on the first non-zero SQLCode
				// and appends ids densely from position 1.
				Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ads_cursor);
				wl_sqlcode = 0;
				wl_tctr = 0;
				while (wl_sqlcode == 0)
				{
					Sybase.PowerBuilder.IPBValue[] inst3 = {wl_address_id};
					Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ads_cursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long}, inst3);
					wl_address_id = (Sybase.PowerBuilder.PBLong)inst3[0];
					wl_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
					if (wl_sqlcode == 0)
					{
						wl_tctr = wl_tctr + 1;
						wa_address_list[wa_address_list.Extend((int)wl_tctr)] = wl_address_id;
					}
				}
				Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ads_cursor);
			}
			// Datastore rows restart at 1. Only addresses found in sr_new_address advance row, so
			// rows stay contiguous when an id has no detail row.
			row = 0;

			// UpperBound of an empty array is 0, so the loop body never runs and no name-master
			// rows are written.
			wi_cnt = Sybase.PowerBuilder.PBSystemFunctions.UpperBound(wa_address_list);
			//end value of for loop - wi_cnt

			for (wi_loop = 1; wi_loop <= wi_cnt; wi_loop = wi_loop + 1)
			{
				wl_address_id = (Sybase.PowerBuilder.PBLong)wa_address_list[wi_loop];

				Sybase.PowerBuilder.IPBValue[] inst4 = {ls_house_number, ls_house_no_postfix, ls_street_name, ls_type_name, ls_locality_name, ls_postcode, ls_property_no, wl_address_ctr, confidential};
				// Single-row select of the address detail by address_id, including address_ctr and
				// the confidentiality flag.
				Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select house_number,house_no_suffix,street_name,type_name,locality_name,postcode,property_no,address_ctr,conf_ind " + "    from sr_new_address" + "    where address_id = ", " "}, new Sybase.PowerBuilder.IPBValue[]{wl_address_id}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{wl_address_id}, inst4, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				ls_house_number = (Sybase.PowerBuilder.PBString)inst4[0];
				ls_house_no_postfix = (Sybase.PowerBuilder.PBString)inst4[1];
				ls_street_name = (Sybase.PowerBuilder.PBString)inst4[2];
				ls_type_name = (Sybase.PowerBuilder.PBString)inst4[3];
				ls_locality_name = (Sybase.PowerBuilder.PBString)inst4[4];
				ls_postcode = (Sybase.PowerBuilder.PBString)inst4[5];
				ls_property_no = (Sybase.PowerBuilder.PBString)inst4[6];
				address_ctr = (Sybase.PowerBuilder.PBLong)inst4[7];
				confidential = (Sybase.PowerBuilder.PBString)inst4[8];

				wl_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				// When the select fails, no row is written for this address_id and row is not
				// advanced.
				if (wl_sqlcode == 0)
				{
					row = row + 1;
					this.dw_addr_list.Object[new Sybase.PowerBuilder.PBString("house_number"), new Sybase.PowerBuilder.PBUInt(1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[]{row})] = ls_house_number;
					
					this.dw_addr_list.Object[new Sybase.PowerBuilder.PBString("house_no_suffix"), new Sybase.PowerBuilder.PBUInt(1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[]{row})] = ls_house_no_postfix;
					
					this.dw_addr_list.Object[new Sybase.PowerBuilder.PBString("street_name"), new Sybase.PowerBuilder.PBUInt(1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[]{row})] = ls_street_name;
					
					this.dw_addr_list.Object[new Sybase.PowerBuilder.PBString("type_name"), new Sybase.PowerBuilder.PBUInt(1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[]{row})] = ls_type_name;
					
					this.dw_addr_list.Object[new Sybase.PowerBuilder.PBString("locality_name"), new Sybase.PowerBuilder.PBUInt(1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[]{row})] = ls_locality_name;
					
					this.dw_addr_list.Object[new Sybase.PowerBuilder.PBString("postcode"), new Sybase.PowerBuilder.PBUInt(1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[]{row})] = ls_postcode;
					
					this.dw_addr_list.Object[new Sybase.PowerBuilder.PBString("property_no"), new Sybase.PowerBuilder.PBUInt(1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[]{row})] = ls_property_no;
					
					this.dw_addr_list.Object[new Sybase.PowerBuilder.PBString("address_id"), new Sybase.PowerBuilder.PBUInt(1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[]{row})] = wl_address_id;
					
					this.dw_addr_list.Object[new Sybase.PowerBuilder.PBString("address_ctr"), new Sybase.PowerBuilder.PBUInt(1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[]{row})] = address_ctr;
					
					this.dw_addr_list.Object[new Sybase.PowerBuilder.PBString("conf_ind"), new Sybase.PowerBuilder.PBUInt(1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[]{row})] = confidential;
					
					// il_m_address_ctr is an instance array indexed by datastore row, so it lines
					// up with the name-master rows written in this call.
					wa_pctl[wa_pctl.Extend((int)row)] = address_ctr;
					this.il_m_address_ctr[this.il_m_address_ctr.Extend((int)row)] = address_ctr;

					// A non-null, non-zero address_ctr marks a name-master address linked to a
					// property record: prop_sys "*", prop_name "Linked", order_no 1. Other rows
					// get an empty prop_sys, a fixed label and order_no 3. After the sort, linked
					// rows come first, property-system rows (order_no 2) next, and unlinked rows
					// last.
					if (!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(address_ctr) | address_ctr == 0))
					{
						this.dw_addr_list.Object[new Sybase.PowerBuilder.PBString("prop_sys"), new Sybase.PowerBuilder.PBUInt(1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[]{row})] = new Sybase.PowerBuilder.PBString("*");
						
						this.dw_addr_list.Object[new Sybase.PowerBuilder.PBString("prop_name"), new Sybase.PowerBuilder.PBUInt(1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[]{row})] = new Sybase.PowerBuilder.PBString("Linked");
						
						this.dw_addr_list.Object[new Sybase.PowerBuilder.PBString("order_no"), new Sybase.PowerBuilder.PBUInt(1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[]{row})] = new Sybase.PowerBuilder.PBInt(1);
					}
					else
					{
						this.dw_addr_list.Object[new Sybase.PowerBuilder.PBString("prop_sys"), new Sybase.PowerBuilder.PBUInt(1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[]{row})] = new Sybase.PowerBuilder.PBString("");
						
						this.dw_addr_list.Object[new Sybase.PowerBuilder.PBString("prop_name"), new Sybase.PowerBuilder.PBUInt(1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[]{row})] = new Sybase.PowerBuilder.PBString("Elrilin");
						
						this.dw_addr_list.Object[new Sybase.PowerBuilder.PBString("order_no"), new Sybase.PowerBuilder.PBUInt(1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[]{row})] = new Sybase.PowerBuilder.PBInt(3);
					}
				}
			}
			// Clears the datastore's modification flags, so the values written from code are not
			// held as pending changes.
			this.dw_addr_list.ResetUpdate();
		}
		// Property-system addresses are added only when the connection status is 0; otherwise the
		// result carries only the name-master rows and a message.
		if (this.il_prop_connect == 0)
		{
			// Dispatches on the site's property system, not on the origin. Each case runs only
			// when the origin is that system's code or "*" and il_name_ctr is above 0. An "M"
			// origin therefore never adds property-system rows, and the M system needs origin
			// "CM".
			switch (this.istr_prop_type.Value)
			{
				case "P":
					if ((work_native_origin == new Sybase.PowerBuilder.PBString("P") | work_native_origin == new Sybase.PowerBuilder.PBString("*")) & this.il_name_ctr > 0)
					{
						// il_tctl is read right after of_stack_paddrs runs, and its entries are
						// the property address counters processed below.
						this.of_stack_paddrs();
						wl_tctr = 0;
						wi_cnt = Sybase.PowerBuilder.PBSystemFunctions.UpperBound(this.il_tctl);
						// wl_tctr is incremented before it is used, so the loop visits positions
						// 1..wi_cnt; with wi_cnt 0 it does nothing.
						while (wl_tctr < wi_cnt)
						{
							wl_tctr = wl_tctr + 1;
							wl_ctr_list = (Sybase.PowerBuilder.PBLong)this.il_tctl[wl_tctr];
							// Reset to 0 before each lookup; any value left below 1 makes the
							// address skip the row-building step.
							wl_property_no = new Sybase.PowerBuilder.PBInt(0);
							wl_street_no = new Sybase.PowerBuilder.PBInt(0);
							wl_house_no = new Sybase.PowerBuilder.PBInt(0);
							// A counter is used only when of_chk_if_excluded returns false and
							// of_chk_if_needed then returns true.
							lb_found = this.of_chk_if_excluded(wl_ctr_list);
							if (!(lb_found == true))
							{
								lb_found = this.of_chk_if_needed(wl_ctr_list);
								if (!(lb_found == false))
								{
									Sybase.PowerBuilder.IPBValue[] inst18 = {wl_property_no, wl_street_no, wl_house_no};
									// Looks up the property address on proptransobj, the property
									// database, not the application's sqlca.
									Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select property_no,street_no,house_no " + "    from nucaddress" + "    where address_ctr = ", "    "}, new Sybase.PowerBuilder.IPBValue[]{wl_ctr_list}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{wl_ctr_list}, inst18, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long}, proptransobj);
									wl_property_no = (Sybase.PowerBuilder.PBLong)inst18[0];
									wl_street_no = (Sybase.PowerBuilder.PBLong)inst18[1];
									wl_house_no = (Sybase.PowerBuilder.PBLong)inst18[2];
									wl_sqlcode = proptransobj.SQLCode;
									// A null property number becomes 0 so the range check rejects
									// it; otherwise its text form is what goes into the
									// property_no column.
									if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(wl_property_no))
									{
										wl_property_no = new Sybase.PowerBuilder.PBInt(0);
									}
									else
									{
										ls_property_no = Sybase.PowerBuilder.PBSystemFunctions.String(wl_property_no);
									}
									if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(wl_street_no))
									{
										wl_street_no = new Sybase.PowerBuilder.PBInt(0);
									}
									// Both numbers must be at least 1: property 120 with street 45
									// is added, while property 120 with street 0 is skipped.
									// house_no is not checked.
									if (!(wl_property_no < 1 | wl_street_no < 1))
									{
										Sybase.PowerBuilder.IPBValue[] inst19 = {ls_street_name, wl_locality_ctr};
										// Street name and locality counter come from nucstreet;
										// the locality counter then selects the locality name and
										// postcode from nuclocality.
										Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select street_name,locality_ctr " + "    from nucstreet" + "    where street_no = ", "    "}, new Sybase.PowerBuilder.IPBValue[]{wl_street_no}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{wl_street_no}, inst19, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.Long}, proptransobj);
										ls_street_name = (Sybase.PowerBuilder.PBString)inst19[0];
										wl_locality_ctr = (Sybase.PowerBuilder.PBLong)inst19[1];
										wl_sqlcode = proptransobj.SQLCode;
										Sybase.PowerBuilder.IPBValue[] inst20 = {ls_locality_name, ls_postcode};
										Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select locality_name,postcode " + "    from nuclocality" + "    where locality_ctr = ", "    "}, new Sybase.PowerBuilder.IPBValue[]{wl_locality_ctr}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{wl_locality_ctr}, inst20, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, proptransobj);
										ls_locality_name = (Sybase.PowerBuilder.PBString)inst20[0];
										ls_postcode = (Sybase.PowerBuilder.PBString)inst20[1];
										wl_sqlcode = proptransobj.SQLCode;
										ls_house_number = Sybase.PowerBuilder.PBSystemFunctions.String(wl_house_no);
										// of_divide_parts leaves its results in istr_part1 and
										// istr_part2, which are read right after. part1 is
										// word-capped; part2 is upper-cased, passed through
										// f_rs_get_str_type and then word-capped.
										this.of_divide_parts(ls_street_name);
										part1 = this.istr_part1;
										part1 = Sybase.PowerBuilder.PBSystemFunctions.WordCap(part1);
										part2 = this.istr_part2;
										part2 = c__f_rs_get_str_type.f_rs_get_str_type(Sybase.PowerBuilder.PBSystemFunctions.Upper(part2));
										part2 = Sybase.PowerBuilder.PBSystemFunctions.WordCap(part2);
										ls_locality_name = Sybase.PowerBuilder.PBSystemFunctions.WordCap(ls_locality_name);
										// The house number suffix is built separately from the
										// property counter over the property connection.
										ls_house_no_postfix = c__f_rs_build_pro_suffix.f_rs_build_pro_suffix(wl_ctr_list, proptransobj);
										// The new row goes after every row written so far, so
										// property rows follow the name-master rows until the
										// sort.
										row = this.dw_addr_list.RowCount() + 1;
										this.dw_addr_list.Object[new Sybase.PowerBuilder.PBString("house_number"), new Sybase.PowerBuilder.PBUInt(1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[]{row})] = ls_house_number;
										
										this.dw_addr_list.Object[new Sybase.PowerBuilder.PBString("house_no_suffix"), new Sybase.PowerBuilder.PBUInt(1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[]{row})] = ls_house_no_postfix;
										
										this.dw_addr_list.Object[new Sybase.PowerBuilder.PBString("street_name"), new Sybase.PowerBuilder.PBUInt(1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[]{row})] = part1;
										
										this.dw_addr_list.Object[new Sybase.PowerBuilder.PBString("type_name"), new Sybase.PowerBuilder.PBUInt(1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[]{row})] = part2;
										
										this.dw_addr_list.Object[new Sybase.PowerBuilder.PBString("locality_name"), new Sybase.PowerBuilder.PBUInt(1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[]{row})] = ls_locality_name;
										
										this.dw_addr_list.Object[new Sybase.PowerBuilder.PBString("postcode"), new Sybase.PowerBuilder.PBUInt(1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[]{row})] = ls_postcode;
										
										this.dw_addr_list.Object[new Sybase.PowerBuilder.PBString("property_no"), new Sybase.PowerBuilder.PBUInt(1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[]{row})] = ls_property_no;
										
										// address_id 0 and a null conf_ind mark the row as having
										// no name-master record. address_ctr holds the property
										// counter, prop_sys is "P" and order_no is 2, placing it
										// between linked and unlinked rows.
										this.dw_addr_list.Object[new Sybase.PowerBuilder.PBString("address_id"), new Sybase.PowerBuilder.PBUInt(1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[]{row})] = new Sybase.PowerBuilder.PBInt(0);
										
										this.dw_addr_list.Object[new Sybase.PowerBuilder.PBString("address_ctr"), new Sybase.PowerBuilder.PBUInt(1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[]{row})] = wl_ctr_list;
										
										this.dw_addr_list.Object[new Sybase.PowerBuilder.PBString("conf_ind"), new Sybase.PowerBuilder.PBUInt(1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[]{row})] = default(Sybase.PowerBuilder.PBString);
										
										this.dw_addr_list.Object[new Sybase.PowerBuilder.PBString("prop_sys"), new Sybase.PowerBuilder.PBUInt(1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[]{row})] = new Sybase.PowerBuilder.PBString("P");
										
										this.dw_addr_list.Object[new Sybase.PowerBuilder.PBString("prop_name"), new Sybase.PowerBuilder.PBUInt(1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[]{row})] = this.istr_prop_sys_name;
										
										this.dw_addr_list.Object[new Sybase.PowerBuilder.PBString("order_no"), new Sybase.PowerBuilder.PBUInt(1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[]{row})] = new Sybase.PowerBuilder.PBInt(2);
										
										// The property counter is stored at the same index as its
										// datastore row.
										wa_pctl[wa_pctl.Extend((int)row)] = wl_ctr_list;
									}
								}
							}
						}
					}

					break;
				case "M":
					// The M system's rows come from of_get_cm_addr_dets. It runs only for origin
					// "CM" or "*", never for "M", and only when il_name_ctr is above 0.
					if ((work_native_origin == new Sybase.PowerBuilder.PBString("CM") | work_native_origin == new Sybase.PowerBuilder.PBString("*")) & this.il_name_ctr > 0)
					{
						this.of_get_cm_addr_dets();
					}

					break;
				case "L":
					if ((work_native_origin == new Sybase.PowerBuilder.PBString("L") | work_native_origin == new Sybase.PowerBuilder.PBString("*")) & this.il_name_ctr > 0)
					{
						this.of_get_lynx_addr_dets();
					}

					break;
				case "B":
					if ((work_native_origin == new Sybase.PowerBuilder.PBString("B") | work_native_origin == new Sybase.PowerBuilder.PBString("*")) & this.il_name_ctr > 0)
					{
						// B and D each have their own helper (of_get_pathway_addr_dets and
						// of_get_pathway_addr_dets_talvovex), though both share one display name.
						this.of_get_pathway_addr_dets();
					}

					break;
				case "D":
					if ((work_native_origin == new Sybase.PowerBuilder.PBString("D") | work_native_origin == new Sybase.PowerBuilder.PBString("*")) & this.il_name_ctr > 0)
					{
						this.of_get_pathway_addr_dets_talvovex();
					}

					break;
				case "G":
					if ((work_native_origin == new Sybase.PowerBuilder.PBString("G") | work_native_origin == new Sybase.PowerBuilder.PBString("*")) & this.il_name_ctr > 0)
					{
						this.of_get_propgov_addr_dets();
					}

					break;
				case "V":
					if ((work_native_origin == new Sybase.PowerBuilder.PBString("V") | work_native_origin == new Sybase.PowerBuilder.PBString("*")) & this.il_name_ctr > 0)
					{
						// V and W also have separate helpers, and each runs only for its own code
						// or "*".
						this.of_get_authority_addr_dets();
					}

					break;
				case "W":
					if ((work_native_origin == new Sybase.PowerBuilder.PBString("W") | work_native_origin == new Sybase.PowerBuilder.PBString("*")) & this.il_name_ctr > 0)
					{
						this.of_get_authority_ass_addr_dets();
					}

					break;
				case "X":
					if ((work_native_origin == new Sybase.PowerBuilder.PBString("X") | work_native_origin == new Sybase.PowerBuilder.PBString("*")) & this.il_name_ctr > 0)
					{
						this.of_get_magiq_addr_dets();
					}

					break;
			}
		}
		else
		{
			// Only the message is set; any name-master rows already gathered are still returned.
			lnv_result.ws_message = new Sybase.PowerBuilder.PBString("Property System Names not returned, unable to connect to property database!");
		}

		// Clears modification flags again after the property rows, then sorts ascending on
		// order_no so the groups come out as 1, 2, 3.
		this.dw_addr_list.ResetUpdate();
		this.dw_addr_list.SetSort(new Sybase.PowerBuilder.PBString("order_no asc"));
		this.dw_addr_list.Sort();

		// Copies each sorted row into the result. The index matches the sorted row number, so
		// address_list[1] is the first row after sorting.
		wi_cnt = this.dw_addr_list.RowCount();
		for (wi_loop = 1; wi_loop <= wi_cnt; wi_loop = wi_loop + 1)
		{
			lstr_ad.house_number = this.dw_addr_list.GetItemString(wi_loop, new Sybase.PowerBuilder.PBString("house_number"));
			lstr_ad.house_suffix = this.dw_addr_list.GetItemString(wi_loop, new Sybase.PowerBuilder.PBString("house_no_suffix"));
			lstr_ad.street_name = this.dw_addr_list.GetItemString(wi_loop, new Sybase.PowerBuilder.PBString("street_name"));
			lstr_ad.street_type = this.dw_addr_list.GetItemString(wi_loop, new Sybase.PowerBuilder.PBString("type_name"));
			lstr_ad.locality = this.dw_addr_list.GetItemString(wi_loop, new Sybase.PowerBuilder.PBString("locality_name"));
			lstr_ad.postcode = this.dw_addr_list.GetItemString(wi_loop, new Sybase.PowerBuilder.PBString("postcode"));
			lstr_ad.property_no = this.dw_addr_list.GetItemString(wi_loop, new Sybase.PowerBuilder.PBString("property_no"));
			lstr_ad.confidential = this.dw_addr_list.GetItemString(wi_loop, new Sybase.PowerBuilder.PBString("conf_ind"));
			// Numeric columns are read with GetItemNumber. prop_sys becomes origin_code ("*", "P"
			// or empty from this method) and prop_name becomes origin_name.
			lstr_ad.address_ctr = (Sybase.PowerBuilder.PBLong)this.dw_addr_list.GetItemNumber(wi_loop, new Sybase.PowerBuilder.PBString("address_ctr"));
			lstr_ad.address_id = (Sybase.PowerBuilder.PBLong)this.dw_addr_list.GetItemNumber(wi_loop, new Sybase.PowerBuilder.PBString("address_id"));
			lstr_ad.origin_code = this.dw_addr_list.GetItemString(wi_loop, new Sybase.PowerBuilder.PBString("prop_sys"));
			lstr_ad.origin_name = this.dw_addr_list.GetItemString(wi_loop, new Sybase.PowerBuilder.PBString("prop_name"));
			// Extend makes room at index wi_loop; the PBClone of the reused lstr_ad is what is
			// stored there.
			lnv_result.address_list[lnv_result.address_list.Extend((int)wi_loop)] = (c__address_lookup_det)Sybase.PowerBuilder.PBSystemFunctions.PBClone(lstr_ad);
		}
		// The property transaction is stopped before returning, on both the connected and the
		// failed-connection paths.
		Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, this.proptransobj);
		return lnv_result;
	}
}
