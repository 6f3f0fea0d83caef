/*
 * Finds the active functions for a service and request given by name, and returns their names in a
 * service structure. It first sets up the transaction if no connection is marked yet. It then
 * looks up the service code from the service name, and the request code from that service code and
 * the request name. Finally it opens a cursor over the matching active rows in function-name order
 * and appends each name to the structure's service_name array. If setup fails or either lookup
 * sets a non-zero SQLCode, the structure is returned without any names added.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__n_elrilin_addrequest : PBNonVisualObject
{
	[PBFunction("functionlist", PBModifier.Public, PBFunctionType.PBORFunction)]
	public virtual c__st_rs_service functionlist(PBString service, PBString request)
	{
		// The fetch loop below runs only while this is 0, and each fetch copies SQLCode into it,
		// so it acts as the fetch status rather than a null value.
		PBLong ll_null = PBLong.DefaultValue;
		PBInt li_count = PBInt.DefaultValue;
		PBInt li_result = PBInt.DefaultValue;
		PBString ls_function_name = PBString.DefaultValue;
		PBString ls_service_code = PBString.DefaultValue;
		PBString ls_request_code = PBString.DefaultValue;

		c__st_rs_service lst_rs_service = (c__st_rs_service)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_service));
		DBCursor cursor_1 = null;

		// Setup runs once; both flags are then set true so later calls skip it, and a non-zero
		// setup result returns at once.
		if (!ib_db_connection) // No database connection
		{
			li_result = of_setup_transaction();

			if (li_result != new PBInt(0))
			{
				return lst_rs_service;
			}

			ib_db_connection = new PBBoolean(true);
			ib_db_save = new PBBoolean(true);
		}
		{
			IPBValue[] _into_1 = new IPBValue[]
			{
				ls_service_code
			};

			// The service name is bound as the single input, and the one string column is read
			// into _into_1.
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, 
							new DBStatement(new DBStatement(new string[]
							{
								"select service_code     from sr_service_types    where service_name = ", 
								" "
							}, 
							new IPBValue[]
							{
								service
							}
					), 
                    new DBOutputVarInfo[]
                    {
						new DBOutputVarInfo(false)
                    }
					), 
                new IPBValue[]
				{
					service 
				}, 
				_into_1,
				new PBDataType[]
				{
					PBDataType.PBOR_STRING
				},
				c__traveller.GetCurrentApplication().sqlca
			);

			ls_service_code = (PBString)_into_1[0];
		}

		// A non-zero SQLCode covers both no matching row and a database error, so the second
		// lookup never runs without a service code.
		if (c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(0))
		{
			return lst_rs_service;
		}
		{
			IPBValue[] _into_2 = new IPBValue[]
			{
				ls_request_code
			};

			// Both the service code found above and the request name are bound, in the order of
			// the two placeholders.
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, 
							new DBStatement(new DBStatement(new string[]
							{
								"select request_code     from sr_request_types    where service_code = ", 
								" and    request_name = ", 
								" "
							}, 
							new IPBValue[]
							{
								ls_service_code, 
								request
							}
					), 
                    new DBOutputVarInfo[]
                    {
						new DBOutputVarInfo(false)
                    }
					), 
                new IPBValue[]
				{
					ls_service_code, 
					request
				}, 
				_into_2,
				new PBDataType[]
				{
					PBDataType.PBOR_STRING
				},
				c__traveller.GetCurrentApplication().sqlca
			);

			ls_request_code = (PBString)_into_2[0];
		}

		if (c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(0))
		{ 
			return lst_rs_service;
		}
		
		cursor_1 = new DBCursor("__DBVARPrefix_c1", new string[]
		{
			"   select function_name    from sr_request_fncts    where active_ind = 'Y' and    service_code = ", 
			" and    request_code = ", 
			"    order by function_name " }, 
			new IPBValue[]
			{
				ls_service_code, 
				ls_request_code
			}, c__traveller.GetCurrentApplication().sqlca );
		if (cursor_1 == null)
		{
			cursor_1 = new DBCursor("__DBVARPrefix_c1", new string[]
			{
				"   select function_name    from sr_request_fncts    where active_ind = 'Y' and    service_code = ", 
				" and    request_code = ", 
				"    order by function_name " }, 
				new IPBValue[]
				{
					ls_service_code, 
					ls_request_code
				}, c__traveller.GetCurrentApplication().sqlca );
		}

		PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cursor_1);
		li_count = new PBInt(0);

		// Each pass fetches the next row; when a fetch sets a non-zero SQLCode, such as at the end
		// of the rows, the loop breaks before storing anything.
		while(ll_null == new PBLong(0))
		{
			{
				IPBValue[] _into_3 = new IPBValue[]
				{
					ls_function_name
				};

				PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, 
					(DBDeclaration)cursor_1, 
					new DBStatement(new DBOutputVarInfo[]
					{
						new DBOutputVarInfo(false)
					}, DBFetchDirection.Next
					), 
					new PBDataType[]
					{
						PBDataType.PBOR_STRING
					},  
                    _into_3);

				ls_function_name = (PBString)_into_3[0];
			}

			ll_null = c__traveller.GetCurrentApplication().sqlca.SQLCode;

			if (ll_null != new PBLong(0))
			{
				break;
			}

			// li_count is the 1-based position of the new name; for example, on the third row
			// Extend grows the array to 3 and the name goes in the last slot.
			li_count = (PBInt)((PBLong)li_count + new PBLong(1));
			
			((PBArray)lst_rs_service.service_name)[((PBUnboundedArray)lst_rs_service.service_name).Extend((int)(PBLong)li_count)] = ls_function_name;

		}

		// The cursor is closed on every path that opened it, including when no rows were fetched.
		PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (DBDeclaration)cursor_1);

		return lst_rs_service;
	}

}
