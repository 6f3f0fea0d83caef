/*
 * Records a facility against a request and checks whether a request's entry meets its
 * required-input rules. wf_write_req_fac resolves a missing address from sr_new_facility and makes
 * sure a shared code row exists. It then links the address to the request and appends a numbered
 * facility row, committing or rolling back each insert according to the connection's SQLCode.
 * of_chk_mandatory_on_input reads a need_provider code for the current service, request and
 * function, turns it into which of address, address type and facility are required, and tests each
 * against the instance arrays. of_set_adhoc_officer looks up an officer by position in
 * ist_officer_det.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using PBSession = Sybase.PowerBuilder.Web.PBSession;

public partial class c__n_elrilin_addrequest : PBNonVisualObject
{
	/// <summary>
	/// All database work goes through the application's shared sqlca connection. AutoCommit is
	/// switched off around each write and set back to true at the end, so it is true again when the
	/// method returns normally.
	/// </summary>
	[PBFunction("wf_write_req_fac",PBModifier.None,PBFunctionType.Function)]
	public virtual void wf_write_req_fac(PBLong a_req_id, PBLong a_fac_id, PBLong a_addr_id)
	{
		var li_addr_id = PBLong.DefaultValue;
		var li_fac_id = PBLong.DefaultValue;
		var li_max_rel_no = PBLong.DefaultValue;
		var li_next_rel_no = PBLong.DefaultValue;
		var li_req_id = PBLong.DefaultValue;
		var li_ret = PBLong.DefaultValue;
		var ls_fac_descr = PBString.DefaultValue;
		var ls_oride = PBString.DefaultValue;
		var ls_oride_reason = PBString.DefaultValue;
		var ls_ride_services = PBString.DefaultValue;
		var ls_rs = PBString.DefaultValue;
		var ls_rsd = PBString.DefaultValue;
		li_req_id = a_req_id;
		li_fac_id = a_fac_id;
		li_addr_id = a_addr_id;
		// An address id of 0 means the caller supplied none, so it is read from the
		// sr_new_facility row for a_fac_id.
		if(li_addr_id == 0)
		{
			IPBValue[] lv_addr = { li_addr_id };
			PBSQL.Select(PBSession.CurrentSession.rtthis,
				new DBStatement(new DBStatement(new[] { "select address_id     from sr_new_facility    where facility_id = ", " " }, new IPBValue[] { li_fac_id }), new[] { new DBOutputVarInfo(false) }),
				new IPBValue[] { li_fac_id }, lv_addr, new[] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
			li_addr_id = (PBLong)lv_addr[0];
			li_ret = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		}
	
		// The request-address link is written only when an address id is known, either passed in
		// or found by the lookup above.
		if(li_addr_id != 0)
		{
			ls_oride = "F";
			ls_oride_reason = "";
			ls_rs = "FACILITY";
			ls_ride_services = "36";
			// Looks up the sr_common_codes row keyed by ls_rs and ls_ride_services. Any nonzero
			// SQLCode, such as no row found, leads to inserting that row with the description
			// "Facility".
			IPBValue[] lv_rsd = { ls_rsd };
			PBSQL.Select(PBSession.CurrentSession.rtthis,
				new DBStatement(new DBStatement(new[] { "select code_desc     from sr_common_codes    where code_code = ", "    and code_type = ", " " }, new IPBValue[] { ls_rs, ls_ride_services }), new[] { new DBOutputVarInfo(false) }),
				new IPBValue[] { ls_rs, ls_ride_services }, lv_rsd, new[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			ls_rsd = (PBString)lv_rsd[0];
			li_ret = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if(li_ret != 0)
			{
				ls_fac_descr = "Facility";
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
				PBSQL.Insert(PBSession.CurrentSession.rtthis,
					new DBStatement(new[] { "insert INTO sr_common_codes    (code_code,   code_type,   code_desc)   VALUES (", ",   ", ",   ", ")" }, new IPBValue[] { ls_rs, ls_ride_services, ls_fac_descr }),
					new IPBValue[] { ls_rs, ls_ride_services, ls_fac_descr }, c__traveller.GetCurrentApplication().sqlca);
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
			}
	
			// The request-address row stores ls_rs as address_type, "F" as address_class and an
			// empty description. It is committed only when the insert's SQLCode is 0 and rolled
			// back otherwise.
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
			PBSQL.Insert(PBSession.CurrentSession.rtthis,
				new DBStatement(new[] { "insert INTO sr_req_addrs    (request_id,   address_id,   address_type,   address_class,   addr_description)   VALUES (", ",   ", ",   ", ",   ", ",   ", ")" }, new IPBValue[] { li_req_id, li_addr_id, ls_rs, ls_oride, ls_oride_reason }),
				new IPBValue[] { li_req_id, li_addr_id, ls_rs, ls_oride, ls_oride_reason }, c__traveller.GetCurrentApplication().sqlca);
			if(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
			{
				PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			else
			{
				PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
	
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
		}
	
		// The facility row is written whether or not an address was found, so address_id can be 0
		// here. rel_no numbers repeated links of the same facility to the same request: a null or
		// 0 maximum gives 1, and a maximum of 3 gives 4.
		li_max_rel_no = 0;
		IPBValue[] lv_max = { li_max_rel_no };
		PBSQL.Select(PBSession.CurrentSession.rtthis,
			new DBStatement(new DBStatement(new[] { "select Max (rel_no)    from sr_req_facilities    where request_id = ", "    and facility_id = ", " " }, new IPBValue[] { li_req_id, li_fac_id }), new[] { new DBOutputVarInfo(false) }),
			new IPBValue[] { li_req_id, li_fac_id }, lv_max, new[] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
		li_max_rel_no = (PBLong)lv_max[0];
		if((PBSystemFunctions.IsNull(li_max_rel_no) | li_max_rel_no == 0))
		{
			li_next_rel_no = 1;
		}
		else
		{
			li_next_rel_no = li_max_rel_no + 1;
		}
	
		// As with the address row, the insert is committed on SQLCode 0 and rolled back otherwise
		// before AutoCommit is restored.
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
		PBSQL.Insert(PBSession.CurrentSession.rtthis,
			new DBStatement(new[] { "insert INTO sr_req_facilities    (request_id,   facility_id,   rel_no,   address_id)   VALUES (", ",   ", ",   ", ",   ", ")" }, new IPBValue[] { li_req_id, li_fac_id, li_next_rel_no, li_addr_id }),
			new IPBValue[] { li_req_id, li_fac_id, li_next_rel_no, li_addr_id }, c__traveller.GetCurrentApplication().sqlca);
		if(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
		{
			PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		else
		{
			PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
	
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
	}

	/// <summary>
	/// Returns the officer of the first ist_officer_det entry whose position_no equals position,
	/// scanning from index 1. With no match or an empty array it returns the empty string.
	/// </summary>
	[PBFunction("of_set_adhoc_officer",PBModifier.None,PBFunctionType.Function)]
	public virtual PBString of_set_adhoc_officer(PBLong position)
	{
		var li_dictionary_loop_counter = PBInt.DefaultValue;
		var ls_officer = PBString.DefaultValue;
	
		ls_officer = "";
		for(li_dictionary_loop_counter = 1; li_dictionary_loop_counter <= PBSystemFunctions.UpperBound((PBArray)ist_officer_det); li_dictionary_loop_counter += 1)
		{
			if(((c__adhoc_officer_det)((PBArray)ist_officer_det)[li_dictionary_loop_counter]).position_no == position)
			{
				ls_officer = ((c__adhoc_officer_det)((PBArray)ist_officer_det)[li_dictionary_loop_counter]).officer;
				break;
			}
		}
	
		return ls_officer;
	}

	/// <summary>
	/// Returns 0 when every required input is present. Otherwise it returns the first failure in
	/// this order: -1 for the address, -2 for the address type, -3 for the facility. The lookups
	/// are keyed on istr_service, istr_request and istr_function.
	/// </summary>
	[PBFunction("of_chk_mandatory_on_input",PBModifier.None,PBFunctionType.Function)]
	public virtual PBInt of_chk_mandatory_on_input()
	{
		var li_ret = PBInt.DefaultValue;
		var ll_index = PBLong.DefaultValue;
		var ll_new_fac_id = PBLong.DefaultValue;
		var ls_mandatory = PBString.DefaultValue;
		var ls_need_addr = PBString.DefaultValue;
		var ls_need_addr_type = PBString.DefaultValue;
		var ls_need_facility = PBString.DefaultValue;
		var ls_need_provider = PBString.DefaultValue;
		var ls_oride_ind = PBString.DefaultValue;
		var ls_addr_type_oride = PBString.DefaultValue;
		var lb_addr_type_OK = PBBoolean.DefaultValue;
		var lb_fact_OK = PBBoolean.DefaultValue;
		var lb_need_addr_OK = PBBoolean.DefaultValue;
	
		// A null, empty or single-space function skips the function lookup and leaves ls_mandatory
		// as "N", so the request-type need_provider decides.
		if(PBSystemFunctions.IsNull(istr_function) | istr_function == "" | istr_function == " ")
		{
			ls_mandatory = "N";
			ls_oride_ind = "N";
		}
		else
		{
			IPBValue[] lv_fnct = { ls_need_provider, ls_oride_ind };
			PBSQL.Select(PBSession.CurrentSession.rtthis,
				new DBStatement(new DBStatement(new[] { "select need_provider,oride_ind     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " " }, new IPBValue[] { istr_service, istr_request, istr_function }), new[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
				new IPBValue[] { istr_service, istr_request, istr_function }, lv_fnct, new[] { PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			ls_need_provider = (PBString)lv_fnct[0];
			ls_oride_ind = (PBString)lv_fnct[1];
			ls_mandatory = "N";
			// Only an oride_ind of "Y" on a found function row keeps that row's need_provider; a
			// null or empty oride_ind is treated as "N".
			if(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
			{
				if(PBSystemFunctions.IsNull(ls_oride_ind) | ls_oride_ind == "")
				{
					ls_oride_ind = "N";
				}
			
				if(ls_oride_ind == "Y")
				{
					ls_mandatory = "Y";
				}
				else
				{
					ls_mandatory = "N";
				}
			
			}
		}
	
	
		// ls_mandatory is "N" when the function lookup fails, so this fallback to the request type
		// runs then, when a function row was found with oride_ind not "Y", or when no function was
		// given.
		if(ls_mandatory == "N")
		{
			IPBValue[] lv_type = { ls_need_provider };
			PBSQL.Select(PBSession.CurrentSession.rtthis,
				new DBStatement(new DBStatement(new[] { "select need_provider     from sr_request_types    where service_code = ", "    and request_code = ", " " }, new IPBValue[] { istr_service, istr_request }), new[] { new DBOutputVarInfo(false) }),
				new IPBValue[] { istr_service, istr_request }, lv_type, new[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			ls_need_provider = (PBString)lv_type[0];
		}
	
		// Maps need_provider to the three requirements: D needs all three, Y only the address, C
		// only the address type, E only the facility, and B the address and address type. Any
		// other value, including null, leaves all three flags unset, so none equals "Y" and every
		// check below passes.
		if(ls_need_provider == "D")
		{
			ls_need_addr = "Y";
			ls_need_addr_type = "Y";
			ls_need_facility = "Y";
		}
		else
		{
			if(ls_need_provider == "Y")
			{
				ls_need_addr = "Y";
				ls_need_addr_type = "N";
				ls_need_facility = "N";
			}
			else
			{
				if(ls_need_provider == "C")
				{
					ls_need_addr = "N";
					ls_need_addr_type = "Y";
					ls_need_facility = "N";
				}
				else
				{
					if(ls_need_provider == "E")
					{
						ls_need_addr = "N";
						ls_need_addr_type = "N";
						ls_need_facility = "Y";
					}
					else
					{
						if(ls_need_provider == "B")
						{
							ls_need_addr = "Y";
							ls_need_addr_type = "Y";
							ls_need_facility = "N";
						}
					}
				}
			}
		}
	
		// The address requirement is met when istr_addr_type holds istr_def_ltype. The
		// address-type requirement below searches the same array for istr_def_atype instead.
		if(ls_need_addr == "Y")
		{
			lb_need_addr_OK = false;
			if(PBSystemFunctions.UpperBound((PBArray)istr_addr_type) > 0)
			{
				for(ll_index = 1; ll_index <= PBSystemFunctions.UpperBound((PBArray)istr_addr_type); ll_index += 1)
				{
					ls_addr_type_oride = (PBString)((PBArray)istr_addr_type)[ll_index];
					if(ls_addr_type_oride == istr_def_ltype)
					{
						lb_need_addr_OK = true;
						break;
					}
				}
			}
		}
		else
		{
			lb_need_addr_OK = true;
		}
	
		if(ls_need_addr_type == "Y")
		{
			lb_addr_type_OK = false;
			if(PBSystemFunctions.UpperBound((PBArray)istr_addr_type) > 0)
			{
				for(ll_index = 1; ll_index <= PBSystemFunctions.UpperBound((PBArray)istr_addr_type); ll_index += 1)
				{
					ls_addr_type_oride = (PBString)((PBArray)istr_addr_type)[ll_index];
					if(ls_addr_type_oride == istr_def_atype)
					{
						lb_addr_type_OK = true;
						break;
					}
				}
			}
		}
		else
		{
			lb_addr_type_OK = true;
		}
	
		// The facility requirement is met by any positive id in il_facility_id; zero or negative
		// entries do not count.
		if(ls_need_facility == "Y")
		{
			lb_fact_OK = false;
			if(PBSystemFunctions.UpperBound((PBArray)il_facility_id) > 0)
			{
				for(ll_index = 1; ll_index <= PBSystemFunctions.UpperBound((PBArray)il_facility_id); ll_index += 1)
				{
					ll_new_fac_id = (PBLong)((PBArray)il_facility_id)[ll_index];
					if(ll_new_fac_id > 0)
					{
						lb_fact_OK = true;
						break;
					}
				}
			}
		}
		else
		{
			lb_fact_OK = true;
		}
	
		if(lb_need_addr_OK  == true & lb_addr_type_OK  == true & lb_fact_OK  == true)
		{
			li_ret = 0;
		}
		else
		{
			// The checks run in this order, so when several requirements fail the address error
			// wins. For example, a missing address and a missing facility together return -1.
			if(lb_need_addr_OK  == false)
			{
				li_ret = -1;
			}
			else
			{
				if(lb_addr_type_OK  == false)
				{
					li_ret = -2;
				}
				else
				{
					li_ret = -3;
				}
			}
		}
	
		return li_ret;
	}
}
