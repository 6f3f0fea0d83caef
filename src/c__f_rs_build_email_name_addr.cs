/// <summary>
/// Builds three plain-text blocks for a request's email from database rows, each returned as one
/// string with CRLF line breaks: a UDF Details block, an Events block and a Customer Details block.
/// All three functions are static and run their SQL through the current application's sqlca
/// transaction. Each cursor is opened, fetched until SQLCode turns nonzero, and closed, filling
/// 1-based PowerBuilder arrays that later loops read back slot by slot. f_rs_build_email_event
/// reads field definitions and their saved values for the request and then for its assigned
/// actions. The four-argument f_rs_build_email_name_addr feeds the request's ids into the
/// d_rs_email_events DataStore, and the one-argument overload lists names, addresses and
/// facilities. None of the three calls another function in this class, so they can be called in any
/// order.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("f_rs_build_email_name_addr", (Sybase.PowerBuilder.PBGroupType)5, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", (string)null)]
public class c__f_rs_build_email_name_addr : Sybase.PowerBuilder.PBFunction_Object
{
	/// <summary>
	/// Shared column type descriptors passed to each Fetch and Select below, telling the runtime
	/// how to convert each fetched column. IntType is used for udf_no and order_no, LongType for
	/// ids, rel_no and counts, and StringType for text columns. The position of each entry must
	/// match the position of its column in the select list.
	/// </summary>
	private static readonly Sybase.PowerBuilder.PBDataType IntType = Sybase.PowerBuilder.PBDataType.Int;
	private static readonly Sybase.PowerBuilder.PBDataType LongType = Sybase.PowerBuilder.PBDataType.Long;
	private static readonly Sybase.PowerBuilder.PBDataType StringType = Sybase.PowerBuilder.PBDataType.String;
	/// <summary>
	/// Fetch direction passed to every cursor Fetch in this class. Each loop reads its cursor once,
	/// one row per Fetch, from open until the first nonzero status, and then closes it.
	/// </summary>
	private const Sybase.PowerBuilder.DB.DBFetchDirection FetchDirection = (Sybase.PowerBuilder.DB.DBFetchDirection)1;

	/// <summary>
	/// Returns the UDF Details block for one request. The first pass lists active field definitions
	/// from sr_serv_udf at service ('S'), request ('R') and function ('F') scope, reads each one's
	/// saved value from sr_req_udf, and prints name and value. The second pass reads every
	/// sr_act_udf row for each action assigned to the request, looks up each row's name in
	/// sr_serv_udf at the scope given by its act_level_ind, and prints it tagged with the action
	/// id. Entries whose name or value ends up empty are left out in both passes.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("f_rs_build_email_event", Sybase.PowerBuilder.PBModifier.None, (Sybase.PowerBuilder.PBFunctionType)4)]
	public static Sybase.PowerBuilder.PBString f_rs_build_email_event(Sybase.PowerBuilder.PBLong a_request_id, Sybase.PowerBuilder.PBString a_service, Sybase.PowerBuilder.PBString a_request, Sybase.PowerBuilder.PBString a_function)
	{
		Sybase.PowerBuilder.PBLong requestId = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong sqlCode = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong index = Sybase.PowerBuilder.PBLong.DefaultValue;
		// udfCount is the running slot number for the parallel arrays. It is shared by the three
		// definition cursors in the first pass, then reset to 0 and reused by the action pass.
		Sybase.PowerBuilder.PBLong udfCount = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong actionId = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBUnboundedLongArray actionIds = new Sybase.PowerBuilder.PBUnboundedLongArray();
		Sybase.PowerBuilder.PBUnboundedLongArray emptyNumbers = new Sybase.PowerBuilder.PBUnboundedLongArray();
		Sybase.PowerBuilder.PBUnboundedLongArray udfActionIds = new Sybase.PowerBuilder.PBUnboundedLongArray();
		Sybase.PowerBuilder.PBInt udfNo = Sybase.PowerBuilder.PBInt.DefaultValue;
		// udfNos, orderNos, udfTypes, udfLevels, udfNames and udfValues are parallel arrays: slot
		// n of each describes the same field. All of them are written together under the same
		// udfCount so they stay aligned, and later loops read them by one shared index.
		Sybase.PowerBuilder.PBUnboundedIntArray udfNos = new Sybase.PowerBuilder.PBUnboundedIntArray();
		Sybase.PowerBuilder.PBUnboundedIntArray orderNos = new Sybase.PowerBuilder.PBUnboundedIntArray();
		Sybase.PowerBuilder.PBInt orderNo = Sybase.PowerBuilder.PBInt.DefaultValue;
		Sybase.PowerBuilder.PBString service = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString request = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString function = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString udfName = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString udfType = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBUnboundedStringArray udfTypes = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBUnboundedStringArray udfLevels = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBUnboundedStringArray udfNames = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBUnboundedStringArray udfValues = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBString actLevel = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString dataValue = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString result = Sybase.PowerBuilder.PBString.DefaultValue;
		// newLine is the CRLF put between output lines; separator is the rule printed above and
		// below the block heading.
		Sybase.PowerBuilder.PBString newLine = new Sybase.PowerBuilder.PBString("\r\n");
		Sybase.PowerBuilder.PBString separator = new Sybase.PowerBuilder.PBString("=================================================================");
		Sybase.PowerBuilder.DB.DBCursor serviceCursor = null;
		Sybase.PowerBuilder.DB.DBCursor requestCursor = null;
		Sybase.PowerBuilder.DB.DBCursor functionCursor = null;
		Sybase.PowerBuilder.PBUnboundedStringArray emptyStrings = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.DB.DBCursor assignedCursor = null;
		Sybase.PowerBuilder.DB.DBCursor actionUdfCursor = null;
		// The arguments are copied to locals, which are then passed as the bind values of every
		// query below.
		service = a_service;
		request = a_request;
		function = a_function;
		requestId = a_request_id;
		// Service-scope definitions: rows for the bound service code whose request and function
		// codes are both '*ALL*', that are active, have act_level_ind 'N' and a udf_type other
		// than 'C' or 'E', read in ascending order_no. The one bind value is placed between the
		// two SQL fragments.
		serviceCursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c7", new string[2]
		{
			"   select udf_no,order_no,udf_name,udf_type    from sr_serv_udf    where service_code = ",
			"    and request_code = '*ALL*'    and function_code = '*ALL*'    and active_ind = 'Y'    and act_level_ind = 'N'    and udf_type not in ('C','E')   order by order_no asc "
		}, new Sybase.PowerBuilder.IPBValue[1] { service }, c__traveller.GetCurrentApplication().sqlca);
		Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, serviceCursor);
		// sqlCode is set to 0 so the loop runs its first Fetch. After each Fetch it takes
		// sqlca.SQLCode, and the loop ends on the first nonzero status, whether that is end of
		// rows or an error. A row is stored only when its own Fetch returned 0, so the last Fetch,
		// which ends the loop, adds nothing.
		sqlCode = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
		while ((bool)(sqlCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
		{
			// Fetch writes the four columns back into this array in select-list order. The next
			// lines copy them into the typed locals, and the array is rebuilt from those locals
			// before each Fetch.
			Sybase.PowerBuilder.IPBValue[] outputs = new Sybase.PowerBuilder.IPBValue[4]
			{
				udfNo,
				orderNo,
				udfName,
				udfType
			};
			Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (Sybase.PowerBuilder.DB.DBDeclaration)serviceCursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[4]
			{
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
			}, FetchDirection), new Sybase.PowerBuilder.PBDataType[4]
			{
				IntType,
				IntType,
				StringType,
				StringType
			}, outputs);
			udfNo = (Sybase.PowerBuilder.PBInt)outputs[0];
			orderNo = (Sybase.PowerBuilder.PBInt)outputs[1];
			udfName = (Sybase.PowerBuilder.PBString)outputs[2];
			udfType = (Sybase.PowerBuilder.PBString)outputs[3];
			sqlCode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if ((bool)(sqlCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
			{
				// Slots keep counting across the three scope loops. Example: 2 service rows, 1
				// request row and 1 function row give slots 1 and 2 with level 'S', slot 3 with
				// 'R' and slot 4 with 'F'. The label gets a trailing colon. The value starts as
				// the empty string, which the lookup loop below reads as not yet filled.
				udfCount += (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
				((Sybase.PowerBuilder.PBArray)udfNos)[((Sybase.PowerBuilder.PBUnboundedArray)udfNos).Extend((int)udfCount)] = (object)udfNo;
				((Sybase.PowerBuilder.PBArray)orderNos)[((Sybase.PowerBuilder.PBUnboundedArray)orderNos).Extend((int)udfCount)] = (object)orderNo;
				((Sybase.PowerBuilder.PBArray)udfTypes)[((Sybase.PowerBuilder.PBUnboundedArray)udfTypes).Extend((int)udfCount)] = (object)udfType;
				((Sybase.PowerBuilder.PBArray)udfLevels)[((Sybase.PowerBuilder.PBUnboundedArray)udfLevels).Extend((int)udfCount)] = (object)new Sybase.PowerBuilder.PBString("S");
				((Sybase.PowerBuilder.PBArray)udfNames)[((Sybase.PowerBuilder.PBUnboundedArray)udfNames).Extend((int)udfCount)] = (object)(udfName + new Sybase.PowerBuilder.PBString(":"));
				((Sybase.PowerBuilder.PBArray)udfValues)[((Sybase.PowerBuilder.PBUnboundedArray)udfValues).Extend((int)udfCount)] = (object)new Sybase.PowerBuilder.PBString("");
			}
		}
		// Each cursor is closed before the next one is declared and opened on the same sqlca.
		Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (Sybase.PowerBuilder.DB.DBDeclaration)serviceCursor);
		// Request-scope definitions use the same filter, but bind both service and request codes
		// and keep only function_code '*ALL*'. Their slots get level 'R'.
		requestCursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c8", new string[3]
		{
			"   select udf_no,order_no,udf_name,udf_type    from sr_serv_udf    where service_code = ",
			"    and request_code = ",
			"    and function_code = '*ALL*'    and active_ind = 'Y'    and act_level_ind = 'N'    and udf_type not in ('C','E')   order by order_no asc "
		}, new Sybase.PowerBuilder.IPBValue[2]
		{
			service,
			request
		}, c__traveller.GetCurrentApplication().sqlca);
		Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, requestCursor);
		// Reset because sqlCode still holds the nonzero status that ended the previous loop;
		// without it this loop would not run at all.
		sqlCode = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
		while ((bool)(sqlCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
		{
			Sybase.PowerBuilder.IPBValue[] outputs = new Sybase.PowerBuilder.IPBValue[4]
			{
				udfNo,
				orderNo,
				udfName,
				udfType
			};
			Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (Sybase.PowerBuilder.DB.DBDeclaration)requestCursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[4]
			{
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
			}, FetchDirection), new Sybase.PowerBuilder.PBDataType[4]
			{
				IntType,
				IntType,
				StringType,
				StringType
			}, outputs);
			udfNo = (Sybase.PowerBuilder.PBInt)outputs[0];
			orderNo = (Sybase.PowerBuilder.PBInt)outputs[1];
			udfName = (Sybase.PowerBuilder.PBString)outputs[2];
			udfType = (Sybase.PowerBuilder.PBString)outputs[3];
			sqlCode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if ((bool)(sqlCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
			{
				udfCount += (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
				((Sybase.PowerBuilder.PBArray)udfNos)[((Sybase.PowerBuilder.PBUnboundedArray)udfNos).Extend((int)udfCount)] = (object)udfNo;
				((Sybase.PowerBuilder.PBArray)orderNos)[((Sybase.PowerBuilder.PBUnboundedArray)orderNos).Extend((int)udfCount)] = (object)orderNo;
				((Sybase.PowerBuilder.PBArray)udfTypes)[((Sybase.PowerBuilder.PBUnboundedArray)udfTypes).Extend((int)udfCount)] = (object)udfType;
				((Sybase.PowerBuilder.PBArray)udfLevels)[((Sybase.PowerBuilder.PBUnboundedArray)udfLevels).Extend((int)udfCount)] = (object)new Sybase.PowerBuilder.PBString("R");
				((Sybase.PowerBuilder.PBArray)udfNames)[((Sybase.PowerBuilder.PBUnboundedArray)udfNames).Extend((int)udfCount)] = (object)(udfName + new Sybase.PowerBuilder.PBString(":"));
				((Sybase.PowerBuilder.PBArray)udfValues)[((Sybase.PowerBuilder.PBUnboundedArray)udfValues).Extend((int)udfCount)] = (object)new Sybase.PowerBuilder.PBString("");
			}
		}
		Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (Sybase.PowerBuilder.DB.DBDeclaration)requestCursor);
		// Function-scope definitions must match all three bound codes exactly. Their slots get
		// level 'F', after every service and request slot.
		functionCursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c9", new string[4]
		{
			"   select udf_no,order_no,udf_name,udf_type    from sr_serv_udf    where service_code = ",
			"    and request_code = ",
			"    and function_code = ",
			"    and active_ind = 'Y'    and act_level_ind = 'N'    and udf_type not in ('C','E')   order by order_no asc "
		}, new Sybase.PowerBuilder.IPBValue[3]
		{
			service,
			request,
			function
		}, c__traveller.GetCurrentApplication().sqlca);
		Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, functionCursor);
		// Reset for the same reason as before the request-scope loop.
		sqlCode = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
		while ((bool)(sqlCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
		{
			Sybase.PowerBuilder.IPBValue[] outputs = new Sybase.PowerBuilder.IPBValue[4]
			{
				udfNo,
				orderNo,
				udfName,
				udfType
			};
			Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (Sybase.PowerBuilder.DB.DBDeclaration)functionCursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[4]
			{
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
			}, FetchDirection), new Sybase.PowerBuilder.PBDataType[4]
			{
				IntType,
				IntType,
				StringType,
				StringType
			}, outputs);
			udfNo = (Sybase.PowerBuilder.PBInt)outputs[0];
			orderNo = (Sybase.PowerBuilder.PBInt)outputs[1];
			udfName = (Sybase.PowerBuilder.PBString)outputs[2];
			udfType = (Sybase.PowerBuilder.PBString)outputs[3];
			sqlCode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if ((bool)(sqlCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
			{
				udfCount += (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
				((Sybase.PowerBuilder.PBArray)udfNos)[((Sybase.PowerBuilder.PBUnboundedArray)udfNos).Extend((int)udfCount)] = (object)udfNo;
				((Sybase.PowerBuilder.PBArray)orderNos)[((Sybase.PowerBuilder.PBUnboundedArray)orderNos).Extend((int)udfCount)] = (object)orderNo;
				((Sybase.PowerBuilder.PBArray)udfTypes)[((Sybase.PowerBuilder.PBUnboundedArray)udfTypes).Extend((int)udfCount)] = (object)udfType;
				((Sybase.PowerBuilder.PBArray)udfLevels)[((Sybase.PowerBuilder.PBUnboundedArray)udfLevels).Extend((int)udfCount)] = (object)new Sybase.PowerBuilder.PBString("F");
				((Sybase.PowerBuilder.PBArray)udfNames)[((Sybase.PowerBuilder.PBUnboundedArray)udfNames).Extend((int)udfCount)] = (object)(udfName + new Sybase.PowerBuilder.PBString(":"));
				((Sybase.PowerBuilder.PBArray)udfValues)[((Sybase.PowerBuilder.PBUnboundedArray)udfValues).Extend((int)udfCount)] = (object)new Sybase.PowerBuilder.PBString("");
			}
		}
		Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (Sybase.PowerBuilder.DB.DBDeclaration)functionCursor);
		// Looks up the saved value of each definition in sr_req_udf by request id, order_no,
		// udf_no, the scope letter as udf_level and udf_type. Every slot still holds the empty
		// string at this point, so one Select runs per slot. A value is stored only when the
		// Select returns SQLCode 0, with a null value turned into the empty string. Any other
		// status, such as no matching row, leaves the slot empty, and the print loop then skips
		// it.
		for (index = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1); (bool)(index <= udfCount); index += (Sybase.PowerBuilder.PBLong)1)
		{
			if ((bool)((Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)udfValues)[index] == new Sybase.PowerBuilder.PBString("")))
			{
				Sybase.PowerBuilder.IPBValue[] outputs = new Sybase.PowerBuilder.IPBValue[1] { dataValue };
				// The five key values are given twice, once inside the statement built from the
				// SQL fragments and once as the bind list passed to Select. A change to the key
				// must be made in both lists, in the same order.
				Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[6]
				{
					"select data_value     from sr_req_udf    where request_id = ",
					" and    order_no = ",
					" and    udf_no = ",
					" and    udf_level = ",
					" and    udf_type = ",
					" "
				}, new Sybase.PowerBuilder.IPBValue[5]
				{
					requestId,
					(Sybase.PowerBuilder.IPBValue)(Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBArray)orderNos)[((Sybase.PowerBuilder.PBUnboundedArray)orderNos).Extend((int)index)],
					(Sybase.PowerBuilder.IPBValue)(Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBArray)udfNos)[((Sybase.PowerBuilder.PBUnboundedArray)udfNos).Extend((int)index)],
					(Sybase.PowerBuilder.IPBValue)(Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)udfLevels)[((Sybase.PowerBuilder.PBUnboundedArray)udfLevels).Extend((int)index)],
					(Sybase.PowerBuilder.IPBValue)(Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)udfTypes)[((Sybase.PowerBuilder.PBUnboundedArray)udfTypes).Extend((int)index)]
				}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[1]
				{
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
				}), new Sybase.PowerBuilder.IPBValue[5]
				{
					requestId,
					(Sybase.PowerBuilder.IPBValue)(Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBArray)orderNos)[((Sybase.PowerBuilder.PBUnboundedArray)orderNos).Extend((int)index)],
					(Sybase.PowerBuilder.IPBValue)(Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBArray)udfNos)[((Sybase.PowerBuilder.PBUnboundedArray)udfNos).Extend((int)index)],
					(Sybase.PowerBuilder.IPBValue)(Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)udfLevels)[((Sybase.PowerBuilder.PBUnboundedArray)udfLevels).Extend((int)index)],
					(Sybase.PowerBuilder.IPBValue)(Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)udfTypes)[((Sybase.PowerBuilder.PBUnboundedArray)udfTypes).Extend((int)index)]
				}, outputs, new Sybase.PowerBuilder.PBDataType[1] { StringType }, c__traveller.GetCurrentApplication().sqlca);
				dataValue = (Sybase.PowerBuilder.PBString)outputs[0];
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
				{
					if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)dataValue) == new Sybase.PowerBuilder.PBBoolean(true)))
					{
						dataValue = new Sybase.PowerBuilder.PBString("");
					}
					((Sybase.PowerBuilder.PBArray)udfValues)[((Sybase.PowerBuilder.PBUnboundedArray)udfValues).Extend((int)index)] = (object)dataValue;
				}
			}
		}
		// The heading is the separator, 'UDF Details' and the separator, each on its own line.
		// Each row after it begins with a CRLF, so the block does not end with one.
		result += separator + newLine + new Sybase.PowerBuilder.PBString("UDF Details") + newLine + separator;
		// UpperBound of udfValues equals udfCount here, because all six arrays are extended
		// together. Each line is the stored label, which already ends in a colon, followed
		// directly by the value with no space: a label 'Colour' and value 'Red' give 'Colour:Red'.
		// Nulls are treated as empty, and a line is written only when both label and value are
		// non-empty.
		for (index = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1); (bool)(index <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBArray)udfValues)); index += (Sybase.PowerBuilder.PBLong)1)
		{
			dataValue = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)udfValues)[index];
			udfName = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)udfNames)[index];
			if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)dataValue))
			{
				dataValue = new Sybase.PowerBuilder.PBString("");
			}
			if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)udfName))
			{
				udfName = new Sybase.PowerBuilder.PBString("");
			}
			if ((bool)(udfName != new Sybase.PowerBuilder.PBString("") & dataValue != new Sybase.PowerBuilder.PBString("")))
			{
				result += newLine + udfName + dataValue;
			}
		}
		// index now counts the action ids read from sr_assigned_to. It starts from 0 so that the
		// first id goes into slot 1.
		index = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
		// Every action assigned to the request is read into actionIds in fetch order. The query
		// has no ORDER BY, so that order is whatever the database returns.
		assignedCursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c10", new string[2]
		{
			"   select action_id from sr_assigned_to where request_id = ",
			" "
		}, new Sybase.PowerBuilder.IPBValue[1] { requestId }, c__traveller.GetCurrentApplication().sqlca);
		Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, assignedCursor);
		sqlCode = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
		while ((bool)(sqlCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
		{
			Sybase.PowerBuilder.IPBValue[] outputs = new Sybase.PowerBuilder.IPBValue[1] { actionId };
			Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (Sybase.PowerBuilder.DB.DBDeclaration)assignedCursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[1]
			{
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
			}, FetchDirection), new Sybase.PowerBuilder.PBDataType[1] { LongType }, outputs);
			actionId = (Sybase.PowerBuilder.PBLong)outputs[0];
			sqlCode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if ((bool)(sqlCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
			{
				index += (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
				((Sybase.PowerBuilder.PBArray)actionIds)[((Sybase.PowerBuilder.PBUnboundedArray)actionIds).Extend((int)index)] = (object)actionId;
			}
		}
		Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (Sybase.PowerBuilder.DB.DBDeclaration)assignedCursor);
		// The first pass is finished, so udfCount goes back to 0 and the arrays below are reset by
		// assigning empty arrays to them. The action pass then fills them from slot 1 again, and
		// UpperBound of udfValues counts only action rows.
		udfCount = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
		((Sybase.PowerBuilder.PBArray)udfValues).AssignFrom((Sybase.PowerBuilder.PBArray)emptyStrings);
		((Sybase.PowerBuilder.PBArray)udfTypes).AssignFrom((Sybase.PowerBuilder.PBArray)emptyStrings);
		((Sybase.PowerBuilder.PBArray)udfLevels).AssignFrom((Sybase.PowerBuilder.PBArray)emptyStrings);
		((Sybase.PowerBuilder.PBArray)udfNos).AssignFrom((Sybase.PowerBuilder.PBArray)emptyNumbers);
		((Sybase.PowerBuilder.PBArray)orderNos).AssignFrom((Sybase.PowerBuilder.PBArray)emptyNumbers);
		// For each action id, every sr_act_udf row for that action is appended, with no filter on
		// type or active flag. One udfCount runs across all actions, and udfActionIds records
		// which action each slot came from. Example: action 7 with 2 rows and action 9 with 1 row
		// give slots 1 and 2 tagged 7 and slot 3 tagged 9. The cursor is declared again for each
		// action and closed at the end of that action's loop.
		for (index = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1); (bool)(index <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBArray)actionIds)); index += (Sybase.PowerBuilder.PBLong)1)
		{
			actionId = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)actionIds)[index];
			actionUdfCursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c11", new string[2]
			{
				"   select data_value,udf_type,udf_no,order_no,act_level_ind    from sr_act_udf where action_id = ",
				" "
			}, new Sybase.PowerBuilder.IPBValue[1] { actionId }, c__traveller.GetCurrentApplication().sqlca);
			Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, actionUdfCursor);
			// Reset for each action, because the previous action's loop ended on a nonzero status.
			sqlCode = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
			while ((bool)(sqlCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
			{
				// data_value is fetched here together with the key columns. act_level_ind goes
				// into actLevel, which later chooses the scope used for the name lookup.
				Sybase.PowerBuilder.IPBValue[] outputs = new Sybase.PowerBuilder.IPBValue[5]
				{
					dataValue,
					udfType,
					udfNo,
					orderNo,
					actLevel
				};
				Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (Sybase.PowerBuilder.DB.DBDeclaration)actionUdfCursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[5]
				{
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
				}, FetchDirection), new Sybase.PowerBuilder.PBDataType[5]
				{
					StringType,
					StringType,
					IntType,
					IntType,
					StringType
				}, outputs);
				dataValue = (Sybase.PowerBuilder.PBString)outputs[0];
				udfType = (Sybase.PowerBuilder.PBString)outputs[1];
				udfNo = (Sybase.PowerBuilder.PBInt)outputs[2];
				orderNo = (Sybase.PowerBuilder.PBInt)outputs[3];
				actLevel = (Sybase.PowerBuilder.PBString)outputs[4];
				sqlCode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if ((bool)(sqlCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
				{
					udfCount += (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
					((Sybase.PowerBuilder.PBArray)udfValues)[((Sybase.PowerBuilder.PBUnboundedArray)udfValues).Extend((int)udfCount)] = (object)dataValue;
					((Sybase.PowerBuilder.PBArray)udfTypes)[((Sybase.PowerBuilder.PBUnboundedArray)udfTypes).Extend((int)udfCount)] = (object)udfType;
					((Sybase.PowerBuilder.PBArray)udfLevels)[((Sybase.PowerBuilder.PBUnboundedArray)udfLevels).Extend((int)udfCount)] = (object)actLevel;
					((Sybase.PowerBuilder.PBArray)udfNos)[((Sybase.PowerBuilder.PBUnboundedArray)udfNos).Extend((int)udfCount)] = (object)udfNo;
					((Sybase.PowerBuilder.PBArray)orderNos)[((Sybase.PowerBuilder.PBUnboundedArray)orderNos).Extend((int)udfCount)] = (object)orderNo;
					((Sybase.PowerBuilder.PBArray)udfActionIds)[((Sybase.PowerBuilder.PBUnboundedArray)udfActionIds).Extend((int)udfCount)] = (object)actionId;
				}
			}
			Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (Sybase.PowerBuilder.DB.DBDeclaration)actionUdfCursor);
		}
		// Prints the action-level values. No name is fetched with the row, so each slot runs one
		// Select on sr_serv_udf matching udf_no, order_no and udf_type, plus the scope codes its
		// level calls for. 'S' binds the service with '*ALL*' for request and function, 'R' binds
		// service and request with '*ALL*' for function, and 'F' binds all three codes.
		for (index = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1); (bool)(index <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBArray)udfValues)); index += (Sybase.PowerBuilder.PBLong)1)
		{
			dataValue = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)udfValues)[index];
			actLevel = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)udfLevels)[index];
			udfNo = (Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBArray)udfNos)[index];
			orderNo = (Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBArray)orderNos)[index];
			udfType = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)udfTypes)[index];
			actionId = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)udfActionIds)[index];
			if ((bool)(actLevel == new Sybase.PowerBuilder.PBString("S")))
			{
				Sybase.PowerBuilder.IPBValue[] outputs = new Sybase.PowerBuilder.IPBValue[1] { udfName };
				Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[5]
				{
					"select udf_name     from sr_serv_udf    where service_code = ",
					"    and request_code = '*ALL*'    and function_code = '*ALL*'    and udf_no = ",
					"    and order_no = ",
					"    and udf_type = ",
					" "
				}, new Sybase.PowerBuilder.IPBValue[4]
				{
					service,
					udfNo,
					orderNo,
					udfType
				}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[1]
				{
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
				}), new Sybase.PowerBuilder.IPBValue[4]
				{
					service,
					udfNo,
					orderNo,
					udfType
				}, outputs, new Sybase.PowerBuilder.PBDataType[1] { StringType }, c__traveller.GetCurrentApplication().sqlca);
				udfName = (Sybase.PowerBuilder.PBString)outputs[0];
			}
			else if ((bool)(actLevel == new Sybase.PowerBuilder.PBString("R")))
			{
				Sybase.PowerBuilder.IPBValue[] outputs = new Sybase.PowerBuilder.IPBValue[1] { udfName };
				Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[6]
				{
					"select udf_name     from sr_serv_udf    where service_code = ",
					"    and request_code = ",
					"    and function_code = '*ALL*'    and udf_no = ",
					"    and order_no = ",
					"    and udf_type = ",
					" "
				}, new Sybase.PowerBuilder.IPBValue[5]
				{
					service,
					request,
					udfNo,
					orderNo,
					udfType
				}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[1]
				{
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
				}), new Sybase.PowerBuilder.IPBValue[5]
				{
					service,
					request,
					udfNo,
					orderNo,
					udfType
				}, outputs, new Sybase.PowerBuilder.PBDataType[1] { StringType }, c__traveller.GetCurrentApplication().sqlca);
				udfName = (Sybase.PowerBuilder.PBString)outputs[0];
			}
			else if ((bool)(actLevel == new Sybase.PowerBuilder.PBString("F")))
			{
				Sybase.PowerBuilder.IPBValue[] outputs = new Sybase.PowerBuilder.IPBValue[1] { udfName };
				Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[7]
				{
					"select udf_name     from sr_serv_udf    where service_code = ",
					"    and request_code = ",
					"    and function_code = ",
					"    and udf_no = ",
					"    and order_no = ",
					"    and udf_type = ",
					" "
				}, new Sybase.PowerBuilder.IPBValue[6]
				{
					service,
					request,
					function,
					udfNo,
					orderNo,
					udfType
				}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[1]
				{
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
				}), new Sybase.PowerBuilder.IPBValue[6]
				{
					service,
					request,
					function,
					udfNo,
					orderNo,
					udfType
				}, outputs, new Sybase.PowerBuilder.PBDataType[1] { StringType }, c__traveller.GetCurrentApplication().sqlca);
				udfName = (Sybase.PowerBuilder.PBString)outputs[0];
			}
			// A status other than 0 from the name lookup, such as no matching definition, clears
			// the name, so the entry is skipped by the check below.
			if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
			{
				udfName = new Sybase.PowerBuilder.PBString("");
			}
			// A null data value or null name is treated as empty, so it drops out at the next
			// check instead of being appended.
			if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)dataValue))
			{
				dataValue = new Sybase.PowerBuilder.PBString("");
			}
			if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)udfName))
			{
				udfName = new Sybase.PowerBuilder.PBString("");
			}
			// The line is name, colon and space, value, then the action id in brackets: name
			// 'Colour', value 'Red' and action 7 give 'Colour: Red (Action: 7)'. Unlike the first
			// pass, the colon is added here, because the name read back from sr_serv_udf has no
			// colon added to it.
			if ((bool)(udfName != new Sybase.PowerBuilder.PBString("") & dataValue != new Sybase.PowerBuilder.PBString("")))
			{
				result += newLine + udfName + new Sybase.PowerBuilder.PBString(": ") + dataValue + new Sybase.PowerBuilder.PBString(" (Action: ") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)actionId) + new Sybase.PowerBuilder.PBString(")");
			}
		}
		// When nothing qualifies in either pass, the result is the heading alone.
		return result;
	}

	/// <summary>
	/// Returns the Events block for a request. It gathers the request id plus every action, name
	/// and address id linked to it into one array and passes that array as the only retrieval
	/// argument of a d_rs_email_events DataStore. Then it prints date, type, officer and
	/// description for each row it keeps. When a_email_type is 'Y', at most three rows are printed.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("f_rs_build_email_name_addr", Sybase.PowerBuilder.PBModifier.None, (Sybase.PowerBuilder.PBFunctionType)4)]
	public static Sybase.PowerBuilder.PBString f_rs_build_email_name_addr(Sybase.PowerBuilder.PBLong a_request_id, Sybase.PowerBuilder.PBString a_email_type, Sybase.PowerBuilder.PBLong a_id, Sybase.PowerBuilder.PBString a_id_type)
	{
		Sybase.PowerBuilder.PBDataStore events = null;
		Sybase.PowerBuilder.PBLong idCount = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong requestId = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBUnboundedLongArray ids = new Sybase.PowerBuilder.PBUnboundedLongArray();
		Sybase.PowerBuilder.PBLong sqlCode = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong rowCount = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong row = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong fetchedId = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString emailType = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString result = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString eventType = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString responsibleCode = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString eventDesc = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString officerName = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString newLine = new Sybase.PowerBuilder.PBString("\r\n");
		Sybase.PowerBuilder.PBString separator = new Sybase.PowerBuilder.PBString("=================================================================");
		Sybase.PowerBuilder.PBDateTime eventDateTime = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		Sybase.PowerBuilder.DB.DBCursor actionCursor = null;
		Sybase.PowerBuilder.DB.DBCursor nameCursor = null;
		Sybase.PowerBuilder.DB.DBCursor addressCursor = null;
		// idCount starts at 1 because slot 1 holds the request id itself, and each id fetched
		// below goes after it. Example: two actions, one name and no addresses give four ids: the
		// request id, both action ids, then the name id.
		idCount = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
		emailType = a_email_type;
		requestId = a_request_id;
		((Sybase.PowerBuilder.PBArray)ids)[((Sybase.PowerBuilder.PBUnboundedArray)ids).Extend((int)idCount)] = (object)requestId;
		// Action ids from sr_assigned_to come first after the request id, in the order the
		// database returns them.
		actionCursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[2]
		{
			"   select action_id    from sr_assigned_to where request_id = ",
			" "
		}, new Sybase.PowerBuilder.IPBValue[1] { requestId }, c__traveller.GetCurrentApplication().sqlca);
		Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, actionCursor);
		// sqlCode is set to 0 so the loop runs its first Fetch, and it stops on the first nonzero
		// status. fetchedId is shared by all three cursors, and each value is copied into ids only
		// when its Fetch returned 0.
		sqlCode = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
		while ((bool)(sqlCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
		{
			Sybase.PowerBuilder.IPBValue[] outputs = new Sybase.PowerBuilder.IPBValue[1] { fetchedId };
			Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (Sybase.PowerBuilder.DB.DBDeclaration)actionCursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[1]
			{
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
			}, FetchDirection), new Sybase.PowerBuilder.PBDataType[1] { LongType }, outputs);
			fetchedId = (Sybase.PowerBuilder.PBLong)outputs[0];
			sqlCode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if ((bool)(sqlCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
			{
				idCount += (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
				((Sybase.PowerBuilder.PBArray)ids)[((Sybase.PowerBuilder.PBUnboundedArray)ids).Extend((int)idCount)] = (object)fetchedId;
			}
		}
		Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (Sybase.PowerBuilder.DB.DBDeclaration)actionCursor);
		// Name ids from sr_req_names are added to the same array after the action ids; idCount
		// keeps running rather than restarting.
		nameCursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c2", new string[2]
		{
			"   select name_id    from sr_req_names where request_id = ",
			" "
		}, new Sybase.PowerBuilder.IPBValue[1] { requestId }, c__traveller.GetCurrentApplication().sqlca);
		Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, nameCursor);
		// Reset because sqlCode still holds the status that ended the action loop.
		sqlCode = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
		while ((bool)(sqlCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
		{
			Sybase.PowerBuilder.IPBValue[] outputs = new Sybase.PowerBuilder.IPBValue[1] { fetchedId };
			Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (Sybase.PowerBuilder.DB.DBDeclaration)nameCursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[1]
			{
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
			}, FetchDirection), new Sybase.PowerBuilder.PBDataType[1] { LongType }, outputs);
			fetchedId = (Sybase.PowerBuilder.PBLong)outputs[0];
			sqlCode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if ((bool)(sqlCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
			{
				idCount += (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
				((Sybase.PowerBuilder.PBArray)ids)[((Sybase.PowerBuilder.PBUnboundedArray)ids).Extend((int)idCount)] = (object)fetchedId;
			}
		}
		Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (Sybase.PowerBuilder.DB.DBDeclaration)nameCursor);
		// Address ids from sr_req_addrs are added last, so ids ends up ordered as request,
		// actions, names, addresses.
		addressCursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c3", new string[2]
		{
			"   select address_id    from sr_req_addrs where request_id = ",
			" "
		}, new Sybase.PowerBuilder.IPBValue[1] { requestId }, c__traveller.GetCurrentApplication().sqlca);
		Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, addressCursor);
		// Reset because sqlCode still holds the status that ended the name loop.
		sqlCode = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
		while ((bool)(sqlCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
		{
			Sybase.PowerBuilder.IPBValue[] outputs = new Sybase.PowerBuilder.IPBValue[1] { fetchedId };
			Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (Sybase.PowerBuilder.DB.DBDeclaration)addressCursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[1]
			{
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
			}, FetchDirection), new Sybase.PowerBuilder.PBDataType[1] { LongType }, outputs);
			fetchedId = (Sybase.PowerBuilder.PBLong)outputs[0];
			sqlCode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if ((bool)(sqlCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
			{
				idCount += (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
				((Sybase.PowerBuilder.PBArray)ids)[((Sybase.PowerBuilder.PBUnboundedArray)ids).Extend((int)idCount)] = (object)fetchedId;
			}
		}
		Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (Sybase.PowerBuilder.DB.DBDeclaration)addressCursor);
		// The DataStore is created in the current session, given its DataObject and bound to sqlca
		// in that order. The DataObject must be set before SetTransObject and Retrieve, because
		// both work on the loaded definition.
		events = (Sybase.PowerBuilder.PBDataStore)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).CreateInstance(typeof(Sybase.PowerBuilder.PBDataStore));
		events.DataObject = new Sybase.PowerBuilder.PBString("d_rs_email_events");
		events.SetTransObject(c__traveller.GetCurrentApplication().sqlca);
		// The whole ids array is passed as the one retrieval argument, and no further arguments
		// follow. Rows are printed in the order Retrieve returns them.
		events.Retrieve((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBArray)ids, new Sybase.PowerBuilder.PBAny[0]);
		// Unlike the UDF block, this heading begins with a CRLF, then the separator, 'Events' and
		// the separator on their own lines.
		result += newLine + separator + newLine + new Sybase.PowerBuilder.PBString("Events") + newLine + separator;
		// Email type 'Y' caps the output at the first rows: with 5 rows rowCount becomes 3, and
		// with 2 rows it stays 2. Any other email type prints every retrieved row.
		if ((bool)(emailType == new Sybase.PowerBuilder.PBString("Y")))
		{
			rowCount = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(3);
			if ((bool)(rowCount > events.RowCount()))
			{
				rowCount = events.RowCount();
			}
		}
		else
		{
			rowCount = events.RowCount();
		}
		// Each field is read from the current row through the DataStore's Object property by
		// column name, then cast to the type the output needs.
		for (row = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1); (bool)(row <= rowCount); row += (Sybase.PowerBuilder.PBLong)1)
		{
			eventDateTime = (Sybase.PowerBuilder.PBDateTime)((Sybase.PowerBuilder.PBExtObject)events.Object)[new Sybase.PowerBuilder.PBString("event_datetime"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[1] { row }), Sybase.PowerBuilder.PBBoolean.True];
			eventType = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)events.Object)[new Sybase.PowerBuilder.PBString("event_type"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[1] { row }), Sybase.PowerBuilder.PBBoolean.True];
			responsibleCode = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)events.Object)[new Sybase.PowerBuilder.PBString("responsible_code"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[1] { row }), Sybase.PowerBuilder.PBBoolean.True];
			eventDesc = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)events.Object)[new Sybase.PowerBuilder.PBString("event_desc"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[1] { row }), Sybase.PowerBuilder.PBBoolean.True];
			// The responsible code is turned into a display name by f_rs_get_officer_name before
			// it is printed.
			officerName = c__f_rs_get_officer_name.f_rs_get_officer_name(responsibleCode);
			// Each event adds two lines. The first holds the date, type and officer, separated by
			// single spaces. The second holds the description, followed by an extra CRLF that
			// leaves a blank line before the next event. The date uses the mask 'dd/mm/yyyy  hh:mm
			// AM/PM', which has two spaces between date and time.
			result += newLine + new Sybase.PowerBuilder.PBString("Event Date: ") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)eventDateTime, new Sybase.PowerBuilder.PBString("dd/mm/yyyy  hh:mm AM/PM"));
			result += new Sybase.PowerBuilder.PBString(" ") + new Sybase.PowerBuilder.PBString("Event Type: ") + eventType;
			result += new Sybase.PowerBuilder.PBString(" ") + new Sybase.PowerBuilder.PBString("Event Officer: ") + officerName;
			result += newLine + new Sybase.PowerBuilder.PBString("Event Description: ") + eventDesc + newLine;
		}
		// When the DataStore returns no rows, the result is the heading alone.
		return result;
	}

	/// <summary>
	/// Builds the "Customer Details" section for a request: each name, then the addresses linked to
	/// that name. After these come the location address, the facilities with their addresses, and
	/// other addresses.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("f_rs_build_email_name_addr", Sybase.PowerBuilder.PBModifier.None, (Sybase.PowerBuilder.PBFunctionType)4)]
	public static Sybase.PowerBuilder.PBString f_rs_build_email_name_addr(Sybase.PowerBuilder.PBLong a_request_id)
	{
		Sybase.PowerBuilder.PBLong index = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong requestId = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong sqlCode = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong id = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString result = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString newLine = new Sybase.PowerBuilder.PBString("\r\n");
		Sybase.PowerBuilder.PBString divider = new Sybase.PowerBuilder.PBString("------------------------------------------------");
		Sybase.PowerBuilder.PBLong linkCount = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong inner = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong addressId = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong linkedCount = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Slot numbers are shared within three groups: nameIds, nameTypes and nameLines;
		// addressIds, addressTypes, addressLines and addressShown; and facilityIds, facilityRelNos
		// and facilityLines. Each group is filled by one cursor loop and one build loop using the
		// same index.
		Sybase.PowerBuilder.PBUnboundedLongArray nameIds = new Sybase.PowerBuilder.PBUnboundedLongArray();
		Sybase.PowerBuilder.PBUnboundedLongArray addressIds = new Sybase.PowerBuilder.PBUnboundedLongArray();
		Sybase.PowerBuilder.PBUnboundedLongArray facilityIds = new Sybase.PowerBuilder.PBUnboundedLongArray();
		Sybase.PowerBuilder.PBLong upper = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong relNo = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBUnboundedStringArray nameTypes = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBUnboundedStringArray addressTypes = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBUnboundedStringArray facilityRelNos = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBUnboundedStringArray nameLines = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBUnboundedStringArray facilityLines = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBString typeCode = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString typeDesc = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString companyName = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString propertyNo = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBUnboundedStringArray addressLines = new Sybase.PowerBuilder.PBUnboundedStringArray();
		// addressShown holds 'N' or 'Y' for each address slot. It starts at 'N' and becomes 'Y'
		// when the address is written under a name or a facility, which keeps it out of the final
		// Other Address/es list.
		Sybase.PowerBuilder.PBUnboundedStringArray addressShown = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBString facilityName = Sybase.PowerBuilder.PBString.DefaultValue;
		// linkIds, linkLines, linkKinds and linkTypes record in print order each facility, with
		// kind 'F' and its rel_no as type, and each address printed under it, with kind 'A' and
		// its address type. linkCount is their shared slot counter.
		Sybase.PowerBuilder.PBUnboundedStringArray linkIds = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBUnboundedStringArray linkLines = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBUnboundedStringArray linkKinds = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBUnboundedStringArray linkTypes = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBString locationType = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString paramNameType = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString paramAddressType = Sybase.PowerBuilder.PBString.DefaultValue;
		// One code-request structure is reused for every description lookup, with s_code_no and
		// s_key1 overwritten before each call.
		c__st_rs_code_ret codeRequest = (c__st_rs_code_ret)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
		Sybase.PowerBuilder.DB.DBCursor nameCursor = null;
		Sybase.PowerBuilder.DB.DBCursor addressCursor = null;
		Sybase.PowerBuilder.DB.DBCursor facilityCursor = null;
		// Reads wb_ntype, wb_atype and wb_ltype from sr_parameters in one Select with no bind
		// values. The third value, kept in locationType, decides which request addresses count as
		// the location and stay out of the name and facility sections.
		Sybase.PowerBuilder.IPBValue[] parameters = new Sybase.PowerBuilder.IPBValue[3]
		{
			paramNameType,
			paramAddressType,
			locationType
		};
		Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[1]
		{
			"select wb_ntype,wb_atype,wb_ltype     from sr_parameters "
		}, (Sybase.PowerBuilder.IPBValue[])null), new Sybase.PowerBuilder.DB.DBOutputVarInfo[3]
		{
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
		}), (Sybase.PowerBuilder.IPBValue[])null, parameters, new Sybase.PowerBuilder.PBDataType[3]
		{
			StringType,
			StringType,
			StringType
		}, c__traveller.GetCurrentApplication().sqlca);
		paramNameType = (Sybase.PowerBuilder.PBString)parameters[0];
		paramAddressType = (Sybase.PowerBuilder.PBString)parameters[1];
		locationType = (Sybase.PowerBuilder.PBString)parameters[2];
		requestId = a_request_id;
		// Every name linked to the request is read with its type into nameIds and nameTypes. index
		// is reset to 0 so the first row lands in slot 1.
		nameCursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c8", new string[2]
		{
			"   select name_id,name_type    from sr_req_names    where request_id = ",
			" "
		}, new Sybase.PowerBuilder.IPBValue[1] { requestId }, c__traveller.GetCurrentApplication().sqlca);
		Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, nameCursor);
		sqlCode = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
		index = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
		while ((bool)(sqlCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
		{
			Sybase.PowerBuilder.IPBValue[] outputs = new Sybase.PowerBuilder.IPBValue[2]
			{
				id,
				typeCode
			};
			Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (Sybase.PowerBuilder.DB.DBDeclaration)nameCursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[2]
			{
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
			}, FetchDirection), new Sybase.PowerBuilder.PBDataType[2]
			{
				LongType,
				StringType
			}, outputs);
			id = (Sybase.PowerBuilder.PBLong)outputs[0];
			typeCode = (Sybase.PowerBuilder.PBString)outputs[1];
			sqlCode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if ((bool)(sqlCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
			{
				index += (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
				((Sybase.PowerBuilder.PBArray)nameIds)[((Sybase.PowerBuilder.PBUnboundedArray)nameIds).Extend((int)index)] = (object)id;
				((Sybase.PowerBuilder.PBArray)nameTypes)[((Sybase.PowerBuilder.PBUnboundedArray)nameTypes).Extend((int)index)] = (object)typeCode;
			}
		}
		Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (Sybase.PowerBuilder.DB.DBDeclaration)nameCursor);
		// upper is read once, because no slots are added to nameIds inside this loop.
		upper = Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBArray)nameIds);
		// Builds each name line: the text from f_rs_get_req_name for this name and request, a
		// space, then 'Company ' and the company name from sr_new_name when that is non-empty.
		// Example: name text N with company C gives 'N Company C'. With a null or empty company it
		// gives 'N ' with a trailing space. The type description is looked up with s_code_no 18
		// and the name type as key.
		for (index = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1); (bool)(index <= upper); index += (Sybase.PowerBuilder.PBLong)1)
		{
			id = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)nameIds)[index];
			typeCode = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)nameTypes)[index];
			codeRequest.s_code_no = new Sybase.PowerBuilder.PBInt(18);
			codeRequest.s_key1 = typeCode;
			typeDesc = c__f_rs_get_code_desc.f_rs_get_code_desc(codeRequest);
			Sybase.PowerBuilder.IPBValue[] outputs = new Sybase.PowerBuilder.IPBValue[1] { companyName };
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[2]
			{
				"select company_name     from sr_new_name    Where name_id = ",
				" "
			}, new Sybase.PowerBuilder.IPBValue[1] { id }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[1]
			{
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
			}), new Sybase.PowerBuilder.IPBValue[1] { id }, outputs, new Sybase.PowerBuilder.PBDataType[1] { StringType }, c__traveller.GetCurrentApplication().sqlca);
			companyName = (Sybase.PowerBuilder.PBString)outputs[0];
			if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)companyName))
			{
				companyName = new Sybase.PowerBuilder.PBString("");
			}
			if ((bool)(companyName != new Sybase.PowerBuilder.PBString("")))
			{
				companyName = new Sybase.PowerBuilder.PBString("Company ") + companyName;
			}
			((Sybase.PowerBuilder.PBArray)nameLines)[((Sybase.PowerBuilder.PBUnboundedArray)nameLines).Extend((int)index)] = (object)(c__f_rs_get_req_name.f_rs_get_req_name(id, requestId) + new Sybase.PowerBuilder.PBString(" ") + companyName);
		}
		// Every address linked to the request is read with its type into addressIds and
		// addressTypes, in the same way as the names.
		addressCursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c9", new string[2]
		{
			"   select address_id,address_type    from sr_req_addrs    where request_id = ",
			" "
		}, new Sybase.PowerBuilder.IPBValue[1] { requestId }, c__traveller.GetCurrentApplication().sqlca);
		Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, addressCursor);
		sqlCode = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
		// index is reset to 0 so the first address lands in slot 1.
		index = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
		while ((bool)(sqlCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
		{
			Sybase.PowerBuilder.IPBValue[] outputs = new Sybase.PowerBuilder.IPBValue[2]
			{
				id,
				typeCode
			};
			Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (Sybase.PowerBuilder.DB.DBDeclaration)addressCursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[2]
			{
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
			}, FetchDirection), new Sybase.PowerBuilder.PBDataType[2]
			{
				LongType,
				StringType
			}, outputs);
			id = (Sybase.PowerBuilder.PBLong)outputs[0];
			typeCode = (Sybase.PowerBuilder.PBString)outputs[1];
			sqlCode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if ((bool)(sqlCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
			{
				index += (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
				((Sybase.PowerBuilder.PBArray)addressIds)[((Sybase.PowerBuilder.PBUnboundedArray)addressIds).Extend((int)index)] = (object)id;
				((Sybase.PowerBuilder.PBArray)addressTypes)[((Sybase.PowerBuilder.PBUnboundedArray)addressTypes).Extend((int)index)] = (object)typeCode;
			}
		}
		Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (Sybase.PowerBuilder.DB.DBDeclaration)addressCursor);
		upper = Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBArray)addressIds);
		// Builds each address line from f_rs_get_addr_det, plus ' (Prop. No: P)' when
		// sr_new_address has a non-empty property number P for it. Example: details text D and
		// property number 12 give 'D (Prop. No: 12)'. Each address then starts as 'N', not yet
		// shown.
		for (index = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1); (bool)(index <= upper); index += (Sybase.PowerBuilder.PBLong)1)
		{
			id = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)addressIds)[index];
			typeCode = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)addressTypes)[index];
			codeRequest.s_code_no = new Sybase.PowerBuilder.PBInt(36);
			codeRequest.s_key1 = typeCode;
			typeDesc = c__f_rs_get_code_desc.f_rs_get_code_desc(codeRequest);
			Sybase.PowerBuilder.IPBValue[] outputs = new Sybase.PowerBuilder.IPBValue[1] { propertyNo };
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[2]
			{
				"select property_no     from sr_new_address    where address_id = ",
				" "
			}, new Sybase.PowerBuilder.IPBValue[1] { id }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[1]
			{
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
			}), new Sybase.PowerBuilder.IPBValue[1] { id }, outputs, new Sybase.PowerBuilder.PBDataType[1] { StringType }, c__traveller.GetCurrentApplication().sqlca);
			propertyNo = (Sybase.PowerBuilder.PBString)outputs[0];
			if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)propertyNo))
			{
				propertyNo = new Sybase.PowerBuilder.PBString("");
			}
			if ((bool)(propertyNo != new Sybase.PowerBuilder.PBString("")))
			{
				propertyNo = new Sybase.PowerBuilder.PBString(" (Prop. No: ") + propertyNo + new Sybase.PowerBuilder.PBString(")");
			}
			((Sybase.PowerBuilder.PBArray)addressLines)[((Sybase.PowerBuilder.PBUnboundedArray)addressLines).Extend((int)index)] = (object)(c__f_rs_get_addr_det.f_rs_get_addr_det(id) + propertyNo);
			((Sybase.PowerBuilder.PBArray)addressShown)[((Sybase.PowerBuilder.PBUnboundedArray)addressShown).Extend((int)index)] = (object)new Sybase.PowerBuilder.PBString("N");
		}
		// Facilities linked to the request are read with their rel_no. rel_no is stored as a
		// string in facilityRelNos, and the link arrays later record that string as the facility's
		// type.
		facilityCursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c10", new string[2]
		{
			"   select facility_id,rel_no    from sr_req_facilities    where request_id = ",
			" "
		}, new Sybase.PowerBuilder.IPBValue[1] { requestId }, c__traveller.GetCurrentApplication().sqlca);
		Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, facilityCursor);
		sqlCode = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
		index = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
		while ((bool)(sqlCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
		{
			Sybase.PowerBuilder.IPBValue[] outputs = new Sybase.PowerBuilder.IPBValue[2]
			{
				id,
				relNo
			};
			Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (Sybase.PowerBuilder.DB.DBDeclaration)facilityCursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[2]
			{
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
			}, FetchDirection), new Sybase.PowerBuilder.PBDataType[2]
			{
				LongType,
				LongType
			}, outputs);
			id = (Sybase.PowerBuilder.PBLong)outputs[0];
			relNo = (Sybase.PowerBuilder.PBLong)outputs[1];
			sqlCode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if ((bool)(sqlCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
			{
				index += (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
				((Sybase.PowerBuilder.PBArray)facilityIds)[((Sybase.PowerBuilder.PBUnboundedArray)facilityIds).Extend((int)index)] = (object)id;
				((Sybase.PowerBuilder.PBArray)facilityRelNos)[((Sybase.PowerBuilder.PBUnboundedArray)facilityRelNos).Extend((int)index)] = (object)Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)relNo);
			}
		}
		Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (Sybase.PowerBuilder.DB.DBDeclaration)facilityCursor);
		upper = Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBArray)facilityIds);
		// For each facility, reads facility_type and facility_name from sr_new_facility, looks up
		// the type description with s_code_no 37, and builds 'name  (description)' with two spaces
		// before the bracket. Example: name F and description T give 'F  (T)'. The rel_no string
		// is converted back into relNo here.
		for (index = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1); (bool)(index <= upper); index += (Sybase.PowerBuilder.PBLong)1)
		{
			id = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)facilityIds)[index];
			typeDesc = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)facilityRelNos)[index];
			relNo = Sybase.PowerBuilder.PBSystemFunctions.Long((Sybase.PowerBuilder.PBAny)typeDesc);
			Sybase.PowerBuilder.IPBValue[] outputs = new Sybase.PowerBuilder.IPBValue[2]
			{
				typeCode,
				facilityName
			};
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[2]
			{
				"select facility_type,facility_name     from sr_new_facility    where facility_id = ",
				" "
			}, new Sybase.PowerBuilder.IPBValue[1] { id }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[2]
			{
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
			}), new Sybase.PowerBuilder.IPBValue[1] { id }, outputs, new Sybase.PowerBuilder.PBDataType[2]
			{
				StringType,
				StringType
			}, c__traveller.GetCurrentApplication().sqlca);
			typeCode = (Sybase.PowerBuilder.PBString)outputs[0];
			facilityName = (Sybase.PowerBuilder.PBString)outputs[1];
			codeRequest.s_code_no = new Sybase.PowerBuilder.PBInt(37);
			codeRequest.s_key1 = typeCode;
			typeDesc = c__f_rs_get_code_desc.f_rs_get_code_desc(codeRequest);
			((Sybase.PowerBuilder.PBArray)facilityLines)[((Sybase.PowerBuilder.PBUnboundedArray)facilityLines).Extend((int)index)] = (object)(facilityName + new Sybase.PowerBuilder.PBString("  (") + typeDesc + new Sybase.PowerBuilder.PBString(")"));
		}
		// The output starts with 'Customer Details' and a dashed divider, with no CRLF before it.
		result += new Sybase.PowerBuilder.PBString("Customer Details") + newLine + divider;
		upper = Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBArray)nameIds);
		// Each name line is followed by the request addresses linked to that name in
		// sr_name_addrs. One count query runs for each name and address pair, so 2 names and 3
		// addresses cost 6 queries. An address is written when the count is above 0 and its type
		// is neither locationType nor 'FACILITY', and it is then marked 'Y'. An address linked to
		// two names is written under both.
		for (index = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1); (bool)(index <= upper); index += (Sybase.PowerBuilder.PBLong)1)
		{
			result += newLine + (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)nameLines)[index];
			for (inner = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1); (bool)(inner <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBArray)addressIds)); inner += (Sybase.PowerBuilder.PBLong)1)
			{
				addressId = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)addressIds)[inner];
				Sybase.PowerBuilder.IPBValue[] outputs = new Sybase.PowerBuilder.IPBValue[1] { linkedCount };
				Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[3]
				{
					"select count (address_id)    from sr_name_addrs    where name_id = ",
					" and    address_id = ",
					" "
				}, new Sybase.PowerBuilder.IPBValue[2]
				{
					(Sybase.PowerBuilder.IPBValue)(Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)nameIds)[((Sybase.PowerBuilder.PBUnboundedArray)nameIds).Extend((int)index)],
					(Sybase.PowerBuilder.IPBValue)(Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)addressIds)[((Sybase.PowerBuilder.PBUnboundedArray)addressIds).Extend((int)inner)]
				}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[1]
				{
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
				}), new Sybase.PowerBuilder.IPBValue[2]
				{
					(Sybase.PowerBuilder.IPBValue)(Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)nameIds)[((Sybase.PowerBuilder.PBUnboundedArray)nameIds).Extend((int)index)],
					(Sybase.PowerBuilder.IPBValue)(Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)addressIds)[((Sybase.PowerBuilder.PBUnboundedArray)addressIds).Extend((int)inner)]
				}, outputs, new Sybase.PowerBuilder.PBDataType[1] { LongType }, c__traveller.GetCurrentApplication().sqlca);
				linkedCount = (Sybase.PowerBuilder.PBLong)outputs[0];
				if ((bool)(linkedCount > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0) & (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)addressTypes)[inner] != locationType & (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)addressTypes)[inner] != new Sybase.PowerBuilder.PBString("FACILITY")))
				{
					((Sybase.PowerBuilder.PBArray)addressShown)[((Sybase.PowerBuilder.PBUnboundedArray)addressShown).Extend((int)inner)] = (object)new Sybase.PowerBuilder.PBString("Y");
					// Each address written here has a CRLF before and after it, so consecutive
					// addresses are separated by a blank line.
					result += newLine + (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)addressLines)[inner] + newLine;
				}
			}
		}
		upper = Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBArray)addressIds);
		// Location section: each address whose type equals locationType and is not marked 'Y' gets
		// its own 'Location Details' heading and line. The name section never marks a
		// location-type address, so each one reaches this check still 'N', and two such addresses
		// produce two headings.
		for (index = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1); (bool)(index <= upper); index += (Sybase.PowerBuilder.PBLong)1)
		{
			if ((bool)((Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)addressShown)[index] != new Sybase.PowerBuilder.PBString("Y") & (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)addressTypes)[index] == locationType))
			{
				result += newLine + divider + newLine + new Sybase.PowerBuilder.PBString("Location Details") + newLine + divider;
				result += newLine + (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)addressLines)[index];
			}
		}
		upper = Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBArray)facilityIds);
		// Facility section: each facility gets its own heading and line, followed by any request
		// address that the lookup below ties to it. Each facility is also recorded in the link
		// arrays with kind 'F'.
		for (index = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1); (bool)(index <= upper); index += (Sybase.PowerBuilder.PBLong)1)
		{
			linkCount += (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
			((Sybase.PowerBuilder.PBArray)linkIds)[((Sybase.PowerBuilder.PBUnboundedArray)linkIds).Extend((int)linkCount)] = (object)Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)facilityIds)[index]);
			((Sybase.PowerBuilder.PBArray)linkLines)[((Sybase.PowerBuilder.PBUnboundedArray)linkLines).Extend((int)linkCount)] = (object)(Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)facilityLines)[index];
			((Sybase.PowerBuilder.PBArray)linkKinds)[((Sybase.PowerBuilder.PBUnboundedArray)linkKinds).Extend((int)linkCount)] = (object)new Sybase.PowerBuilder.PBString("F");
			((Sybase.PowerBuilder.PBArray)linkTypes)[((Sybase.PowerBuilder.PBUnboundedArray)linkTypes).Extend((int)linkCount)] = (object)(Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)facilityRelNos)[index];
			result += newLine + divider + newLine + new Sybase.PowerBuilder.PBString("Facility") + newLine + divider + newLine;
			result += (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)facilityLines)[index] + newLine;
			Sybase.PowerBuilder.IPBValue[] outputs = new Sybase.PowerBuilder.IPBValue[1] { addressId };
			// The facility's own address_id is looked up. A matching non-location request address
			// is marked as shown, recorded in the link arrays and written under the facility.
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[2]
			{
				"select address_id     from sr_new_facility    where facility_id = ",
				" "
			}, new Sybase.PowerBuilder.IPBValue[1] { (Sybase.PowerBuilder.IPBValue)(Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)facilityIds)[((Sybase.PowerBuilder.PBUnboundedArray)facilityIds).Extend((int)index)] }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[1]
			{
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
			}), new Sybase.PowerBuilder.IPBValue[1] { (Sybase.PowerBuilder.IPBValue)(Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)facilityIds)[((Sybase.PowerBuilder.PBUnboundedArray)facilityIds).Extend((int)index)] }, outputs, new Sybase.PowerBuilder.PBDataType[1] { LongType }, c__traveller.GetCurrentApplication().sqlca);
			addressId = (Sybase.PowerBuilder.PBLong)outputs[0];
			// All request addresses are scanned, so every matching slot is written, whether or not
			// it was already written under a name. 'FACILITY'-type addresses, which the name
			// section never writes, can appear here.
			for (inner = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1); (bool)(inner <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBArray)addressIds)); inner += (Sybase.PowerBuilder.PBLong)1)
			{
				if ((bool)((Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)addressIds)[inner] == addressId & (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)addressTypes)[inner] != locationType))
				{
					((Sybase.PowerBuilder.PBArray)addressShown)[((Sybase.PowerBuilder.PBUnboundedArray)addressShown).Extend((int)inner)] = (object)new Sybase.PowerBuilder.PBString("Y");
					linkCount += (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
					((Sybase.PowerBuilder.PBArray)linkIds)[((Sybase.PowerBuilder.PBUnboundedArray)linkIds).Extend((int)linkCount)] = (object)Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)addressIds)[inner]);
					((Sybase.PowerBuilder.PBArray)linkLines)[((Sybase.PowerBuilder.PBUnboundedArray)linkLines).Extend((int)linkCount)] = (object)(Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)addressLines)[inner];
					((Sybase.PowerBuilder.PBArray)linkKinds)[((Sybase.PowerBuilder.PBUnboundedArray)linkKinds).Extend((int)linkCount)] = (object)new Sybase.PowerBuilder.PBString("A");
					((Sybase.PowerBuilder.PBArray)linkTypes)[((Sybase.PowerBuilder.PBUnboundedArray)linkTypes).Extend((int)linkCount)] = (object)(Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)addressTypes)[inner];
					// Addresses under a facility follow its line directly, each ending in a CRLF,
					// with no blank line between them.
					result += (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)addressLines)[inner] + newLine;
				}
			}
		}
		upper = Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBArray)addressIds);
		// Only addresses still marked 'N' reach this list, and location-type addresses are
		// excluded because they were listed in the location section.
		for (index = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1); (bool)(index <= upper); index += (Sybase.PowerBuilder.PBLong)1)
		{
			// Any other address not yet shown is listed here, each under its own heading.
			// Addresses already shown under their facility above are not repeated.
			if ((bool)((Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)addressShown)[index] != new Sybase.PowerBuilder.PBString("Y") & (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)addressTypes)[index] != locationType))
			{
				result += newLine + divider + new Sybase.PowerBuilder.PBString("Other Address/es") + newLine + divider;
				result += newLine + (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)addressLines)[index];
			}
		}
		// Apart from the heading, which is always present, each section appears only when it has
		// entries, so a request with no names, addresses or facilities returns just the heading
		// and divider.
		return result;
	}
}
