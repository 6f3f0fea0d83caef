/*
 * Looks up the name of a user-defined field attached to an action by joining sr_act_udf to
 * sr_serv_udf on order number, field number and field type. It tries three act_level_ind values in
 * turn: 'S' first, then 'R', then 'F'. Each later query runs only when the application's sqlca
 * reports a nonzero SQLCode from the one before, so the first level that yields a row wins. All
 * three queries bind the same four values and fill the same single output slot. The result comes
 * back as a bare string with no status, so a caller that needs to know whether any level matched
 * must read sqlca.SQLCode afterwards.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;


[PBGroup("f_rs_get_act_udf_data", PBGroupType.Function, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
public class c__f_rs_get_act_udf_data : global::Sybase.PowerBuilder.PBFunction_Object
{
	#region true global static function

	// Return Type	: PBString
	// Function		: f_rs_get_act_udf_data
	// Arguments	: PBLong	a_action_id
	//                PBInt	a_order_no
	//                PBInt	a_udf_no
	//                PBString	a_udf_type
	//

	#region global static function (eviction boundary)

	[PBFunction("f_rs_get_act_udf_data", PBModifier.Public, PBFunctionType.GlobalStatic)]
	public static global::Sybase.PowerBuilder.PBString f_rs_get_act_udf_data(global::Sybase.PowerBuilder.PBLong a_action_id, global::Sybase.PowerBuilder.PBInt a_order_no, global::Sybase.PowerBuilder.PBInt a_udf_no, global::Sybase.PowerBuilder.PBString a_udf_type)
	{
		// Arguments
		global::Sybase.PowerBuilder.PBString   a_udf_type_local  = global::Sybase.PowerBuilder.PBString.DefaultValue;
		global::Sybase.PowerBuilder.PBInt      a_order_no_local  = global::Sybase.PowerBuilder.PBInt.DefaultValue;
		global::Sybase.PowerBuilder.PBInt      a_udf_no_local    = global::Sybase.PowerBuilder.PBInt.DefaultValue;
		global::Sybase.PowerBuilder.PBLong     a_action_id_local = global::Sybase.PowerBuilder.PBLong.DefaultValue;

		// Auto Instantiates
		global::Sybase.PowerBuilder.PBString   name = global::Sybase.PowerBuilder.PBString.DefaultValue;

		// Body
		global::Sybase.PowerBuilder.IPBValue[] name_values;
		// The arguments are copied into locals, and only the locals are bound into the queries
		// below.
		a_action_id_local = a_action_id;
		a_order_no_local = a_order_no;
		a_udf_no_local = a_udf_no;
		a_udf_type_local = a_udf_type;
		// name_values is the output buffer that Select fills. Its single element matches the one
		// selected column and the single _CHAR_ entry in the type array, so adding a column means
		// growing all three arrays together.
		name_values = new global::Sybase.PowerBuilder.IPBValue[] { name };
		// The five text fragments are joined with the four values slotted between them in order:
		// order_no, udf_no, udf_type, action_id. For example, order 3 and field 7 make the filter
		// read "order_no = 3 and udf_no = 7 and ...". The same four values are passed again as the
		// input list, and both lists must stay in this same order.
		global::Sybase.PowerBuilder.DB.PBSQL.Select(
			global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
			new DBStatement(
				new DBStatement(
					new string[] {
						"select distinct sr_serv_udf.udf_name " +
						"    from sr_act_udf,sr_serv_udf " +
						"   where sr_act_udf.order_no = sr_serv_udf.order_no and " +
						"   sr_act_udf.udf_no = sr_serv_udf.udf_no and " +
						"   sr_act_udf.udf_type = sr_serv_udf.udf_type and " +
						"   sr_act_udf.act_level_ind = 'S' and " +
						"   sr_act_udf.order_no = ",
						" and " +
						"   sr_act_udf.udf_no = ",
						" and " +
						"   sr_act_udf.udf_type = ",
						" and " +
						"   sr_act_udf.action_id = ",
						" ",
					},
					new global::Sybase.PowerBuilder.IPBValue[] { a_order_no_local, a_udf_no_local, a_udf_type_local, a_action_id_local }
				),
				new DBOutputVarInfo[] { new DBOutputVarInfo(false) }
			),
			new IPBValue[] { a_order_no_local, a_udf_no_local, a_udf_type_local, a_action_id_local },
			name_values,
			new PBDataType[] { PBDataType._CHAR_ },
			c__traveller.GetCurrentApplication().sqlca
		);
		// The fetched value is read back from the buffer slot, which is where Select places its
		// result.
		name = (global::Sybase.PowerBuilder.PBString)name_values[0];
		
		// SQLCode 0 means the 'S' query returned a row. Any other value, whether no row or an
		// error, falls through to the 'R' level.
		if(((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(0))))
		{
			// A fresh buffer is built around the current name before the retry, so the 'R' result
			// lands in a new slot.
			name_values = new global::Sybase.PowerBuilder.IPBValue[] { name };
			global::Sybase.PowerBuilder.DB.PBSQL.Select(
				global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
				new DBStatement(
					new DBStatement(
						new string[] {
							"select distinct sr_serv_udf.udf_name " +
							"    from sr_act_udf,sr_serv_udf " +
							"   where sr_act_udf.order_no = sr_serv_udf.order_no and " +
							"   sr_act_udf.udf_no = sr_serv_udf.udf_no and " +
							"   sr_act_udf.udf_type = sr_serv_udf.udf_type and " +
							"   sr_act_udf.act_level_ind = 'R' and " +
							"   sr_act_udf.order_no = ",
							" and " +
							"   sr_act_udf.udf_no = ",
							" and " +
							"   sr_act_udf.udf_type = ",
							" and " +
							"   sr_act_udf.action_id = ",
							" ",
						},
						new global::Sybase.PowerBuilder.IPBValue[] { a_order_no_local, a_udf_no_local, a_udf_type_local, a_action_id_local }
					),
					new DBOutputVarInfo[] { new DBOutputVarInfo(false) }
				),
				new IPBValue[] { a_order_no_local, a_udf_no_local, a_udf_type_local, a_action_id_local },
				name_values,
				new PBDataType[] { PBDataType._CHAR_ },
				c__traveller.GetCurrentApplication().sqlca
			);
			name = (global::Sybase.PowerBuilder.PBString)name_values[0];
			
			// Reached only when both the 'S' and 'R' queries left a nonzero SQLCode; 'F' is the
			// last level tried.
			if(((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(0))))
			{
				name_values = new global::Sybase.PowerBuilder.IPBValue[] { name };
				global::Sybase.PowerBuilder.DB.PBSQL.Select(
					global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
					new DBStatement(
						new DBStatement(
							new string[] {
								"select distinct sr_serv_udf.udf_name " +
								"    from sr_act_udf,sr_serv_udf " +
								"   where sr_act_udf.order_no = sr_serv_udf.order_no and " +
								"   sr_act_udf.udf_no = sr_serv_udf.udf_no and " +
								"   sr_act_udf.udf_type = sr_serv_udf.udf_type and " +
								"   sr_act_udf.act_level_ind = 'F' and " +
								"   sr_act_udf.order_no = ",
								" and " +
								"   sr_act_udf.udf_no = ",
								" and " +
								"   sr_act_udf.udf_type = ",
								" and " +
								"   sr_act_udf.action_id = ",
								" ",
							},
							new global::Sybase.PowerBuilder.IPBValue[] { a_order_no_local, a_udf_no_local, a_udf_type_local, a_action_id_local }
						),
						new DBOutputVarInfo[] { new DBOutputVarInfo(false) }
					),
					new IPBValue[] { a_order_no_local, a_udf_no_local, a_udf_type_local, a_action_id_local },
					name_values,
					new PBDataType[] { PBDataType._CHAR_ },
					c__traveller.GetCurrentApplication().sqlca
				);
				// No check follows this last select, so when 'F' also finds nothing the function
				// still returns name and leaves that nonzero SQLCode in sqlca.
				name = (global::Sybase.PowerBuilder.PBString)name_values[0];
			}
		}
		return name;
	}
	#endregion

	#endregion
}
