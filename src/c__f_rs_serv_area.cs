/*
 * Works out which service area, sub-area and provider handle a request at a street address, and
 * returns them in a c__st_rs_area_prov. One static function runs a fixed chain of lookups through
 * the application's sqlca transaction. First it picks a default provider code from the override,
 * request-type and service-type tables, in that order of priority. Then it scans the street ranges
 * for the address to find a group, and tries each area of that group for an active service-area
 * row. An empty group short-circuits to the parameter-table defaults, and both cursor loops stop
 * on the shared ll_sqlcode value.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using PBSession = Sybase.PowerBuilder.Web.PBSession;

[PBGroup("f_rs_serv_area", PBGroupType.Function, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
public class c__f_rs_serv_area : PBFunction_Object
{
    /// <summary>
    /// Result types passed to every select and fetch, one per output column; each type array's
    /// order must match the column order of the statement it goes with.
    /// </summary>
    private static readonly PBDataType SqlLongType = PBDataType.Long;
    private static readonly PBDataType SqlStringType = PBDataType.String;
    /// <summary>
    /// Fetch direction handed to every cursor fetch in both row loops.
    /// </summary>
    private const DBFetchDirection FetchNext = (DBFetchDirection)1;

    // It is used to assess service area/sub-area/group for a particular service
    [PBFunction("f_rs_serv_area", PBModifier.Public, PBFunctionType.TypeFunction)]
    public static c__st_rs_area_prov f_rs_serv_area(PBLong a_house, PBString a_street, PBString a_type, PBString a_locality, PBString a_service, PBString a_request, PBString a_function)
    {
    	#region Local variables

    	// Range bounds of the current sr_street_detail row; each fetch overwrites them.
    	PBLong		 ll_odd_low
    	           = PBLong.DefaultValue;
    	PBLong		 ll_odd_high
    	           = PBLong.DefaultValue;
    	PBLong		 ll_even_low
    	           = PBLong.DefaultValue;
    	PBLong		 ll_even_high
    	           = PBLong.DefaultValue;
    	// Carries the last fetch's SQLCode across both cursor loops; each loop only runs while it
    	// is zero, so it must still be zero when each loop is reached.
    	PBLong		 ll_sqlcode
    	           = PBLong.DefaultValue;

    	PBInt		 li_house
    	           = PBInt.DefaultValue;
    	PBInt		 li_half
    	           = PBInt.DefaultValue;
    	PBInt		 li_double
    	           = PBInt.DefaultValue;
    	PBInt		 li_ll
    	           = PBInt.DefaultValue;
    	PBInt		 li_count
    	           = PBInt.DefaultValue;

    	PBString		 ls_group
    	           = PBString.DefaultValue;
    	PBString		 ls_area
    	           = PBString.DefaultValue;
    	PBString		 ls_subarea
    	           = PBString.DefaultValue;
    	PBString		 ls_provider
    	           = PBString.DefaultValue;
    	// Set to "Y" for an odd house number and kept at "N" otherwise; it chooses which pair of
    	// range bounds each street row is tested against.
    	PBString		 ls_ood_even_ind
    	           = PBString.DefaultValue;
    	PBString		 ls_function_code
    	           = PBString.DefaultValue;
    	PBString		 ls_request_code
    	           = PBString.DefaultValue;
    	PBString		 ls_street_group
    	           = PBString.DefaultValue;

    	// Areas and sub-areas of the matched group, filled 1-based in cursor order, with li_ll
    	// counting the entries.
    	PBUnboundedStringArray ls_area_list
    	 = new PBUnboundedStringArray();
    	PBUnboundedStringArray ls_subarea_list
    	 = new PBUnboundedStringArray();

    	PBString		 ls_oride_ind
    	           = PBString.DefaultValue;
    	PBString		 ls_def_req_code
    	           = PBString.DefaultValue;
    	PBString		 ls_def_provider
    	           = PBString.DefaultValue;
    	PBString		 ls_param_provider
    	           = PBString.DefaultValue;
    	PBString		 ls_max_group
    	           = PBString.DefaultValue;
    	PBString		 ls_function_used
    	           = PBString.DefaultValue;
    	PBString		 ls_acknowledge
    	           = PBString.DefaultValue;

    	// True only when an active sr_service_area row is found for one of the group's areas;
    	// copied into s_service_found before the final return.
    	PBBoolean		 lb_service_found
    	           = PBBoolean.DefaultValue;
    	// Set to true only when the override indicator is "Y"; later decides whether the function
    	// code or "*ALL*" goes into the service-area lookup.
    	PBBoolean		 lb_found
    	           = PBBoolean.DefaultValue;
    	// Result object created through the current session; each return path fills only the
    	// fields it sets.
    	c__st_rs_area_prov ppo_prov
    	 = (c__st_rs_area_prov)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_area_prov));
    	DBCursor		c_1 = null
    	, c_2 = null;

    	#endregion

        // Account for odd and even number ranges which match the 
        // street locality
        lb_service_found = new PBBoolean(false);
        ls_group = new PBString("");
        li_house = (PBInt)a_house;
        ls_ood_even_ind = new PBString("N");

        // House numbers of zero or below skip the test and are treated as even.
        if ((bool)((PBLong)li_house > new PBLong(0)))
        {
            // Halving then doubling detects odd numbers. For 7, the half 3.5 becomes a whole
            // number, 3 or 4, and doubling gives 6 or 8, never 7, so the indicator becomes "Y".
            // For 8 the half is exactly 4, doubling gives back 8, and the indicator stays "N".
            li_half = (PBInt)((PBDouble)li_house / (PBDouble)new PBInt(2));
            li_double = (PBInt)((PBLong)li_half * new PBLong(2));

            // is the street number an odd or even number
            if ((bool)(li_house != li_double))
            {
                ls_ood_even_ind = new PBString("Y");
            }
        }

        // ls_function_code actually holds the service argument, and it is the value bound to
        // service_code in every query below.
        ls_function_code = a_service;
        ls_request_code = a_request;
        ls_function_used = a_function;
        ls_def_provider = new PBString("");

        // Do not look for an oride-ind where the function code is not specified
        if (!(bool)(PBSystemFunctions.IsNull((PBAny)ls_function_used) |
            ls_function_used == new PBString("") | ls_function_used == new PBString(" ")))
        {
            // Assess if there is an override indicator for the
            // request and function
            IPBValue[] oride_out = new IPBValue[]
			{
				ls_oride_ind,
				ls_acknowledge
			};
            // The three inputs are bound in order to service_code, request_code and function_code,
            // and the select fills oride_out in column order.
            DBStatement oride_sql = new DBStatement(new string[] {
                "select oride_ind,acknowledge_code     from sr_request_fncts    where service_code = ",
                "    and request_code = ", "    and function_code = ", " " }, new IPBValue[] { ls_function_code, ls_request_code,
                ls_function_used });
            DBStatement oride_stmt = new DBStatement(oride_sql, new DBOutputVarInfo[]
			{
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false)
			});
            PBSQL.Select(PBSession.CurrentSession.rtthis, oride_stmt, new IPBValue[]
				{
					ls_function_code,
					ls_request_code,
					ls_function_used
				}, oride_out, new PBDataType[]
				{
					SqlStringType,
					SqlStringType
				}, c__traveller.GetCurrentApplication().sqlca);
            // Results are read back from the output array, not from the locals that were placed in
            // it.
            ls_oride_ind = (PBString)oride_out[0];
            ls_acknowledge = (PBString)oride_out[1];

            // if there is an override indicator for this request and function
            // then 
            if ((bool)(ls_oride_ind == new PBString("Y")))
            {
                // An override whose acknowledge code is null or empty still sets lb_found, but it
                // leaves the default provider empty for the later lookups to fill.
                lb_found = new PBBoolean(true);

                // if no acknowledge code specified then leave as is
                if (!(bool)(PBSystemFunctions.IsNull((PBAny)ls_acknowledge) | ls_acknowledge == new PBString("")))
                {
                    ls_def_provider = ls_acknowledge;
                }
            }
            else
            {
                // Any indicator other than "Y" means the service-area search will use the "*ALL*"
                // function value.
                lb_found = new PBBoolean(false);
            }
        }

        // If an acknowledge code has not been specified by looking for 
        // an override, then try for one against the request type
        ls_oride_ind = new PBString("");
        // Clearing the code before building request_out means the array starts from an empty value
        // and not from the override lookup's result.
        ls_acknowledge = new PBString("");
        IPBValue[] request_out = new IPBValue[]
		{
			ls_acknowledge
		};
        DBStatement request_sql = new DBStatement(new string[] {
            "select acknowledge_code     from sr_request_types    where service_code = ",
            "    and request_code = ", " " }, new IPBValue[]
			{
				ls_function_code,
				ls_request_code
			});
        DBStatement request_stmt = new DBStatement(request_sql, new DBOutputVarInfo[]
		{
			new DBOutputVarInfo(false)
		});
        PBSQL.Select(PBSession.CurrentSession.rtthis, request_stmt, new IPBValue[]
				{
					ls_function_code,
					ls_request_code
				}, request_out, new PBDataType[]
				{
					SqlStringType
				}, c__traveller.GetCurrentApplication().sqlca);
        ls_acknowledge = (PBString)request_out[0];
        // A request-type code is taken only when no override code was set, so the override keeps
        // priority.
        if (!(bool)(PBSystemFunctions.IsNull((PBAny)ls_acknowledge) | ls_acknowledge == new PBString("")) &&
            (bool)(ls_def_provider == new PBString("")))
        {
            ls_def_provider = ls_acknowledge;
        }

        // If an acknowledge code has not been found then ascertain if the 
        // service type provides one
        ls_oride_ind = new PBString("");
        // Cleared for the same reason before the service-type lookup builds its output array.
        ls_acknowledge = new PBString("");
        IPBValue[] service_out = new IPBValue[]
		{
			ls_acknowledge
		};
        // The service type's def_req_code column is read as a provider candidate; it has the
        // lowest priority of the three sources.
        DBStatement service_sql = new DBStatement(new string[] {
            "select def_req_code     from sr_service_types    where service_code = ", " " }, new IPBValue[]
			{
				ls_function_code
			});
        DBStatement service_stmt = new DBStatement(service_sql, new DBOutputVarInfo[]
		{
			new DBOutputVarInfo(false)
		});
        PBSQL.Select(PBSession.CurrentSession.rtthis, service_stmt, new IPBValue[]
				{
					ls_function_code
				}, service_out, new PBDataType[]
				{
					SqlStringType
				}, c__traveller.GetCurrentApplication().sqlca);
        ls_acknowledge = (PBString)service_out[0];
        // Filled only if both earlier lookups left the default provider empty.
        if (!(bool)(PBSystemFunctions.IsNull((PBAny)ls_acknowledge) | ls_acknowledge == new PBString("")) &&
            (bool)(ls_def_provider == new PBString("")))
        {
            ls_def_provider = ls_acknowledge;
        }

        // If an acknowledge code has been found then attempt to 
        // locate whether this exists
        if (!(bool)(ls_def_provider == new PBString("")))
        {
            ls_acknowledge = new PBString("");
            IPBValue[] provider_out = new IPBValue[]
			{
				ls_acknowledge
			};
            // Confirms the chosen code exists as a provider_no. A null or empty result discards
            // it, so later fallbacks use sr_parameters' default_prov instead.
            DBStatement provider_sql = new DBStatement(new string[] {
                "select provider_no     from sr_providers    where provider_no = ", " " }, new IPBValue[]
				{
					ls_def_provider
				});
            DBStatement provider_stmt = new DBStatement(provider_sql, new DBOutputVarInfo[]
			{
				new DBOutputVarInfo(false)
			});
            PBSQL.Select(PBSession.CurrentSession.rtthis, provider_stmt, new IPBValue[]
					{
						ls_def_provider
					}, provider_out, new PBDataType[]
					{
						SqlStringType
					}, c__traveller.GetCurrentApplication().sqlca);
            ls_acknowledge = (PBString)provider_out[0];
            if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_acknowledge) | ls_acknowledge == new PBString("")))
            {
                ls_def_provider = new PBString("");
            }
        }

        // For all streets that match pass on area/subarea/group relationships
        c_1 = new DBCursor("__DBVARPrefix_c1", new string[]
		{
			"   select range_odd_low,range_odd_high,range_even_low,range_even_high,group_code    from sr_street_detail    where street_code = ",
			"    and type_code = ",
			"    and locality_code = ",
			" "
		}, new IPBValue[]
		{
			a_street,
			a_type,
			a_locality
		}, c__traveller.GetCurrentApplication().sqlca);
        // The cursor yields every detail row for the given street, type and locality, and the loop
        // stops at the first row whose range covers the house.
        PBSQL.Open(PBSession.CurrentSession.rtthis, c_1);
        // A fetch that finds no more rows or fails sets ll_sqlcode to a non-zero value, and the
        // check right after the fetch leaves the loop.
        while ((bool)(ll_sqlcode == new PBLong(0)))
        {
            IPBValue[] street_out = new IPBValue[] 
			{
				ll_odd_low,
				ll_odd_high,
				ll_even_low,
				ll_even_high,
				ls_street_group
			};
            DBStatement street_fetch = new DBStatement(new DBOutputVarInfo[]
			{
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false)
			}, FetchNext);
            PBSQL.Fetch(PBSession.CurrentSession.rtthis, c_1, street_fetch, new PBDataType[]
				{
					SqlLongType,
					SqlLongType,
					SqlLongType,
					SqlLongType,
					SqlStringType
				}, street_out);
            ll_odd_low = (PBLong)street_out[0];
            ll_odd_high = (PBLong)street_out[1];
            ll_even_low = (PBLong)street_out[2];
            ll_even_high = (PBLong)street_out[3];
            ls_street_group = (PBString)street_out[4];
            // The code is captured before the range tests so the exhausted-cursor case is caught
            // before stale bounds are compared.
            ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if ((bool)(ll_sqlcode != new PBLong(0)))
            {
                break;
            }

            // 20/05/03 - Included "== 'N'" in the second if statement below
            //            Incorrect service area was being returned for an even
            //            numbered address
            if ((bool)(ls_ood_even_ind == new PBString("Y")) &&
                !(bool)((PBLong)li_house < ll_odd_low | (PBLong)li_house > ll_odd_high))
            {
                // An odd house inside the odd range, bounds inclusive, takes this row's group; for
                // example, house 15 with odd range 1 to 99 matches and the scan stops.
                ls_group = ls_street_group;
                break;
            }

            if ((bool)(ls_ood_even_ind == new PBString("N")) &&
                !(bool)((PBLong)li_house < ll_even_low | (PBLong)li_house > ll_even_high))
            {
                // An even or non-positive house is tested only against the even range; for
                // example, house 20 with even range 2 to 50 matches, but house 20 against odd
                // range 1 to 99 would not.
                ls_group = ls_street_group;
                break;
            }
        }

        // A match leaves the loop by break with ll_sqlcode still zero, which lets the group-area
        // loop below start. Running out of rows leaves the code non-zero but also leaves the group
        // empty, so that path returns early.
        PBSQL.Close(PBSession.CurrentSession.rtthis, c_1);
        // A matched row whose group_code is null counts as no match.
        if ((bool)PBSystemFunctions.IsNull((PBAny)ls_group))
        {
            ls_group = new PBString("");
        }

        // No group found so get the default service area/sub-area and
        // exit
        if ((bool)(ls_group == new PBString("")))
        {
            // sr_parameters is read with no filter, and its values give the fallback area,
            // sub-area and provider.
            IPBValue[] param_out = new IPBValue[]
			{
				ls_area,
				ls_subarea,
				ls_param_provider
			};
            DBStatement param_sql = new DBStatement(new string[] {
                "select area_code,subarea_code,default_prov     from sr_parameters " }, (IPBValue[])null);
            DBStatement param_stmt = new DBStatement(param_sql, new DBOutputVarInfo[]
			{
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false)
			});
            PBSQL.Select(PBSession.CurrentSession.rtthis, param_stmt, null, param_out, new PBDataType[]
				{
					SqlStringType,
					SqlStringType,
					SqlStringType
				}, c__traveller.GetCurrentApplication().sqlca);
            ls_area = (PBString)param_out[0];
            ls_subarea = (PBString)param_out[1];
            ls_param_provider = (PBString)param_out[2];
            ppo_prov.s_area = ls_area;
            ppo_prov.s_subarea = ls_subarea;
            // A verified default provider takes precedence over the parameter table's provider.
            // This path returns without setting s_service_found.
            if ((bool)(ls_def_provider == new PBString("")))
            {
                ppo_prov.s_provider = ls_param_provider;
            }
            else
            {
                ppo_prov.s_provider = ls_def_provider;
            }

            return ppo_prov;
        }

        c_2 = new DBCursor("__DBVARPrefix_c2", new string[]
		{
			"   select area_code,subarea_code    from sr_area_group    where group_code = ",
			" "
		}, new IPBValue[]
		{
			ls_group
		}, c__traveller.GetCurrentApplication().sqlca);
        // Every area and sub-area row linked to the matched group is buffered before any
        // service-area lookup runs.
        PBSQL.Open(PBSession.CurrentSession.rtthis, c_2);

        // Retrieve possible areas/sub areas and keep them for future
        // reference
        li_ll = new PBInt(0);
        // Entered only after a matching street row, so ll_sqlcode is zero here; a fetch past the
        // last row ends the loop.
        while ((bool)(ll_sqlcode == new PBLong(0)))
        {
            IPBValue[] group_out = new IPBValue[]
			{
				ls_area,
				ls_subarea
			};
            DBStatement group_fetch = new DBStatement(new DBOutputVarInfo[]
			{
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false)
			}, FetchNext);
            PBSQL.Fetch(PBSession.CurrentSession.rtthis, c_2, group_fetch, new PBDataType[]
				{
					SqlStringType,
					SqlStringType
				}, group_out);
            ls_area = (PBString)group_out[0];
            ls_subarea = (PBString)group_out[1];
            ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if ((bool)(ll_sqlcode != new PBLong(0)))
            {
                break;
            }
            // li_ll is the 1-based position of the entry just added, so after the loop it equals
            // the number of rows read.
            li_ll = li_ll + new PBInt(1);
            ((PBArray)ls_area_list)[((PBUnboundedArray)ls_area_list).Extend((int)(PBLong)li_ll)] = ls_area;
            ((PBArray)ls_subarea_list)[((PBUnboundedArray)ls_subarea_list).Extend((int)(PBLong)li_ll)] = ls_subarea;
        }

        PBSQL.Close(PBSession.CurrentSession.rtthis, c_2);

        // Check for the presence of a service without an area/sub area through a 
        // request/function, then request then function
        // 05/12/2002 - Changed if statement conditions from AND to OR
        if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_request_code) | ls_request_code == new PBString("")))
        {
            // A missing request code is searched as the "*ALL*" value in request_code.
            ls_def_req_code = new PBString("*ALL*");
        }
        else
        {
            ls_def_req_code = ls_request_code;
        }

        // The specific function is used only when an override indicator "Y" was found. For
        // example, a function supplied with indicator "N" still searches with "*ALL*".
        if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_function_used) | ls_function_used == new PBString("") |
            lb_found == new PBBoolean(false)))
        {
            ls_max_group = new PBString("*ALL*");
        }
        else
        {
            ls_max_group = ls_function_used;
        }

        // The row count is saved so li_ll can be reused as the 1-based index for the area search.
        li_count = li_ll;
        li_ll = new PBInt(1);
        // Areas are tried in the order the cursor returned them, and the first area with an active
        // sr_service_area row wins.
        while ((bool)(li_ll <= li_count))
        {
            ls_area = (PBString)((PBArray)ls_area_list)[(PBLong)li_ll];
            IPBValue[] area_out = new IPBValue[]
			{
				ls_provider
			};
            // Binds the service, the resolved request and function values, and the current area,
            // in that order; only rows with active_ind 'Y' can match.
            DBStatement area_sql = new DBStatement(new string[] {
                "select provider_no     from sr_service_area    Where service_code = ",
                "    and request_code = ", "    and function_code = ", "    and area_code = ",
                "    and active_ind = 'Y' " }, new IPBValue[]
			{
				ls_function_code,
				ls_def_req_code,
				ls_max_group,
				ls_area
			});
            DBStatement area_stmt = new DBStatement(area_sql, new DBOutputVarInfo[]
			{
				new DBOutputVarInfo(false)
			});
            PBSQL.Select(PBSession.CurrentSession.rtthis, area_stmt, new IPBValue[]
					{
						ls_function_code,
						ls_def_req_code,
						ls_max_group,
						ls_area
					}, area_out, new PBDataType[]
					{
						SqlStringType
					}, c__traveller.GetCurrentApplication().sqlca);
            ls_provider = (PBString)area_out[0];
            // A SQLCode of zero means a row was found. The sub-area is reported as "ALL" rather
            // than the sub-area buffered for that group row.
            if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)))
            {
                ppo_prov.s_area = ls_area;
                ppo_prov.s_provider = ls_provider;
                ppo_prov.s_subarea = new PBString("ALL");
                lb_service_found = new PBBoolean(true);
                break;
            }

            // Advances to the next buffered area when no active row matched this one.
            li_ll = li_ll + new PBInt(1);
        }

        // If an area/subarea has been found then validate the service area 
        // else default area as found previously
        if ((bool)(ls_provider == new PBString("")))
        {
            // When the provider value after the area search is empty and there is no default
            // provider either, area, sub-area and provider all come from sr_parameters, replacing
            // any area the loop set.
            if ((bool)(ls_def_provider == new PBString("")))
            {
                IPBValue[] default_out = new IPBValue[]
				{
					ls_area,
					ls_subarea,
					ls_param_provider
				};
                DBStatement default_sql = new DBStatement(new string[] {
                    "select area_code,subarea_code,default_prov     from sr_parameters " }, (IPBValue[])null);
                DBStatement default_stmt = new DBStatement(default_sql, new DBOutputVarInfo[]
				{
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false)
				});
                PBSQL.Select(PBSession.CurrentSession.rtthis, default_stmt, null, default_out,
                    new PBDataType[]
					{
						SqlStringType,
						SqlStringType,
						SqlStringType
					}, c__traveller.GetCurrentApplication().sqlca);
                ls_area = (PBString)default_out[0];
                ls_subarea = (PBString)default_out[1];
                ls_param_provider = (PBString)default_out[2];
                ppo_prov.s_area = ls_area;
                ppo_prov.s_subarea = ls_subarea;
                ppo_prov.s_provider = ls_param_provider;
            }
            else
            {
                // A default provider fills only the provider field; area and sub-area keep
                // whatever the area loop set, if anything.
                ppo_prov.s_provider = ls_def_provider;
            }
        }
        else
        {
            // A provider from sr_service_area is used as found, ahead of any default provider.
            ppo_prov.s_provider = ls_provider;
        }
        // Set on both paths that reach here, and false when no buffered area produced an active
        // row.
        ppo_prov.s_service_found = lb_service_found;
        return ppo_prov;
    }

    public c__f_rs_serv_area() { }
}
