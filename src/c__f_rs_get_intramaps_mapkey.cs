/*
 * Builds a map key for a property by finding one land record linked to it through a current
 * 'PropLand' association and joining the trimmed lot, plan description and plan number with no
 * separator. An association is current when it has no end date or its end date is still in the
 * future. One overload queries through the application's shared transaction and matches the
 * property only on the association's key1. The other runs on a transaction passed in by the caller
 * and, when the key1 lookup fails, retries with the link read the other way round: property on
 * key2 and land on key1.
 */
using System;
using System.Runtime.CompilerServices;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("f_rs_get_intramaps_mapkey", PBGroupType.Function, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null)]
public class c__f_rs_get_intramaps_mapkey : PBFunction_Object
{
	/// <summary>
	/// Uses the application's transaction. On a nonzero SQL code the result keeps its unset initial
	/// value rather than an explicit empty string.
	/// </summary>
	[PBFunction("f_rs_get_intramaps_mapkey", PBModifier.Public, PBFunctionType.Function)]
	public static PBString f_rs_get_intramaps_mapkey(PBString property_no)
	{
		PBString ls_full_address = PBString.DefaultValue;
		PBString lot = PBString.DefaultValue;
		PBString plan_des = PBString.DefaultValue;
		PBString plan_no = PBString.DefaultValue;
		PBString ls_property_no = PBString.DefaultValue;

		ls_property_no = property_no;
		IPBValue[] lv_outputs = new IPBValue[] { lot, plan_des, plan_no };
		// The property number is bound into the split statement text right after "key1 =", and the
		// association's key2 is joined to the land number. TOP 1 without ORDER BY means that when
		// several current links exist, the database decides which land row is used.
		DBStatement lst_select = new DBStatement(new string[] { "select top 1 nucLand.lot,nucLand.plan_desc,nucLand.plan_no" + "     from nucLand,nucAssociation" + "    Where nucLand.land_no = nucAssociation.key2" + "    and nucAssociation.key1 = ", "    and (nucAssociation.date_ended is null or nucAssociation.date_ended > Getdate ())" + "   and nucAssociation.association_type = 'PropLand' " }, new IPBValue[] { ls_property_no });
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(lst_select, new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { ls_property_no }, lv_outputs, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
		lot = (PBString)lv_outputs[0];
		plan_des = (PBString)lv_outputs[1];
		plan_no = (PBString)lv_outputs[2];
		if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
		{
			// Each null column is blanked on its own before joining, so one missing column does
			// not spoil the joined key.
			if ((bool)(PBSystemFunctions.IsNull(lot) == new PBBoolean(true)))
			{
				lot = new PBString("");
			}
			if ((bool)(PBSystemFunctions.IsNull(plan_des) == new PBBoolean(true)))
			{
				plan_des = new PBString("");
			}
			if ((bool)(PBSystemFunctions.IsNull(plan_no) == new PBBoolean(true)))
			{
				plan_no = new PBString("");
			}
			// Each part is trimmed before joining. For example, lot " 12 ", plan description "DP"
			// and plan number "34567 " give "12DP34567".
			ls_full_address = (PBString)(PBSystemFunctions.Trim(lot) + PBSystemFunctions.Trim(plan_des) + PBSystemFunctions.Trim(plan_no));
		}
		return ls_full_address;
	}

	/// <summary>
	/// Does the same lookup on a transaction supplied by the caller. Its SQL code, not the
	/// application's, decides which branch runs.
	/// </summary>
	[PBFunction("f_rs_get_intramaps_mapkey", PBModifier.Public, PBFunctionType.Function)]
	public static PBString f_rs_get_intramaps_mapkey(PBString property_no, PBTransaction prop_tran)
	{
		PBString ls_full_address = PBString.DefaultValue;
		PBString lot = PBString.DefaultValue;
		PBString plan_des = PBString.DefaultValue;
		PBString plan_no = PBString.DefaultValue;
		PBString ls_property_no = PBString.DefaultValue;

		ls_property_no = property_no;
		IPBValue[] lv_outputs = new IPBValue[] { lot, plan_des, plan_no };
		DBStatement lst_select = new DBStatement(new string[] { "select top 1 nucLand.lot,nucLand.plan_desc,nucLand.plan_no" + "     from nucLand,nucAssociation" + "    Where nucLand.land_no = nucAssociation.key2" + "    and nucAssociation.key1 = ", "    and (nucAssociation.date_ended is null or nucAssociation.date_ended > Getdate ())" + "   and nucAssociation.association_type = 'PropLand'    " }, new IPBValue[] { ls_property_no });
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(lst_select, new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { ls_property_no }, lv_outputs, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String }, prop_tran);
		lot = (PBString)lv_outputs[0];
		plan_des = (PBString)lv_outputs[1];
		plan_no = (PBString)lv_outputs[2];
		if ((bool)(prop_tran.SQLCode == (PBLong)new PBInt(0)))
		{
			if ((bool)(PBSystemFunctions.IsNull(lot) == new PBBoolean(true)))
			{
				lot = new PBString("");
			}
			if ((bool)(PBSystemFunctions.IsNull(plan_des) == new PBBoolean(true)))
			{
				plan_des = new PBString("");
			}
			if ((bool)(PBSystemFunctions.IsNull(plan_no) == new PBBoolean(true)))
			{
				plan_no = new PBString("");
			}
			ls_full_address = (PBString)(PBSystemFunctions.Trim(lot) + PBSystemFunctions.Trim(plan_des) + PBSystemFunctions.Trim(plan_no));
		}
		else
		{
			// Fallback for links stored in the opposite direction: the property is matched on key2
			// and land_no on key1. It is reached only when the first select returns a nonzero
			// code, such as no row found.
			lv_outputs = new IPBValue[] { lot, plan_des, plan_no };
			lst_select = new DBStatement(new string[] { "select top 1 nucLand.lot,nucLand.plan_desc,nucLand.plan_no" + "     from nucLand,nucAssociation" + "    Where nucLand.land_no = nucAssociation.key1" + "    and nucAssociation.key2 = ", "    and (nucAssociation.date_ended is null or nucAssociation.date_ended > Getdate ())" + "   and nucAssociation.association_type = 'PropLand'    " }, new IPBValue[] { ls_property_no });
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(lst_select, new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { ls_property_no }, lv_outputs, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String }, prop_tran);
			lot = (PBString)lv_outputs[0];
			plan_des = (PBString)lv_outputs[1];
			plan_no = (PBString)lv_outputs[2];
			if ((bool)(prop_tran.SQLCode == (PBLong)new PBInt(0)))
			{
				if ((bool)(PBSystemFunctions.IsNull(lot) == new PBBoolean(true)))
				{
					lot = new PBString("");
				}
				if ((bool)(PBSystemFunctions.IsNull(plan_des) == new PBBoolean(true)))
				{
					plan_des = new PBString("");
				}
				if ((bool)(PBSystemFunctions.IsNull(plan_no) == new PBBoolean(true)))
				{
					plan_no = new PBString("");
				}
				ls_full_address = (PBString)(PBSystemFunctions.Trim(lot) + PBSystemFunctions.Trim(plan_des) + PBSystemFunctions.Trim(plan_no));
			}
			else
			{
				// When neither direction finds a current link, this overload returns an explicit
				// empty string.
				ls_full_address = (PBString)new PBString("");
			}
		}
		return ls_full_address;
	}

	public c__f_rs_get_intramaps_mapkey()
	{
	}
}
