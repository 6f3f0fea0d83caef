/*
 * Builds a short address prefix for one address row. It reads the floor, unit and house-number
 * columns of nucaddress for the given address_ctr through the proptransobj transaction. It then
 * adds a floor part, a unit part and a house-number part, in that order, each ending in a space.
 * Each part is added only when street_no is above zero. A failed or empty lookup, or a missing
 * property number, gives an empty string.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Security.Permissions;
using System.Data.OleDb;
using System.Data.SqlClient;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Json;
using Sybase.PowerBuilder.Interop;
using Sybase.PowerBuilder.Web;

[PBGroup("nvo_search", PBGroupType.NVO, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
public partial class c__nvo_search : PBNonVisualObject
{
	/// <summary>
	/// Takes an address counter and returns text such as "Floor 2 Unit 5A-7 12". For example, floor
	/// 2, unit 5 with suffix A and closing unit 7, and house 12, all on a row whose street_no is
	/// above zero, give that result after the final trim.
	/// </summary>
	[PBFunction("of_build_pro_suffix", PBModifier.Public, PBFunctionType.Function)]
	public virtual PBString of_build_pro_suffix(PBLong a_param)
	{
		#region Local Variables
		PBLong li_sqlcode            = PBLong.DefaultValue;
		PBLong li_house_no           = PBLong.DefaultValue;
		PBLong li_build_address_ctr  = PBLong.DefaultValue;
		PBLong li_property_no        = PBLong.DefaultValue;
		PBLong li_unit_no            = PBLong.DefaultValue;
		PBLong li_unit_no_no         = PBLong.DefaultValue;
		PBLong li_floor_no           = PBLong.DefaultValue;
		PBLong li_floor_no_to        = PBLong.DefaultValue;
		PBLong li_house_no_no        = PBLong.DefaultValue;
		PBLong li_street_no          = PBLong.DefaultValue;
		PBString ls_h_no_suffix         = PBString.DefaultValue;
		PBString ls_unit               = PBString.DefaultValue;
		PBString ls_unit_no_suffix     = PBString.DefaultValue;
		PBString ls_h_no_to_suffix      = PBString.DefaultValue;
		PBString ls_unit_no_to_suffix  = PBString.DefaultValue;
		PBString ls_floor_desc         = PBString.DefaultValue;
		PBString ls_floor_suffix        = PBString.DefaultValue;
		PBString ls_floor_to_desc      = PBString.DefaultValue;
		PBString ls_floor_suffix_to    = PBString.DefaultValue;
		PBString ls_build_prop_suffix   = PBString.DefaultValue;
		#endregion

		li_build_address_ctr = a_param;

		// Starts empty so that every early return below gives "" rather than null.
		ls_build_prop_suffix = new PBString("");

		// The order of these seventeen variables must match the SELECT column list and
		// outputtypes_B4A. Select writes each column back into the matching slot, and the slots
		// are read again at the assignments after the call.
		IPBValue[] @params_B4A = new IPBValue[] { li_property_no, li_house_no, ls_h_no_suffix, li_house_no_no, ls_h_no_to_suffix, ls_unit, li_unit_no, ls_unit_no_suffix, li_unit_no_no, ls_unit_no_to_suffix, ls_floor_desc, li_floor_no, ls_floor_suffix, ls_floor_to_desc, li_floor_no_to, ls_floor_suffix_to, li_street_no };
		string[] @return_B4A;
		IntPtr @context_B4A = PBSession.CurrentSession.rtthis;
		// The statement text is split into the pieces around its one bound value, the address
		// counter placed in paramvals_B4A.
		@return_B4A = new string[] { "select property_no,house_no,house_no_suffix,house_no_to,house_no_to_suffix,unit_desc,unit_no,unit_no_suffix,   unit_no_to,unit_no_to_suffix,floor_desc,floor_no,floor_suffix,floor_to_desc,floor_no_to,floor_suffix_to,street_no     from nucaddress    where address_ctr = ", "    " };
		var paramvals_B4A = new IPBValue[1];
		paramvals_B4A[0] = (PBLong)li_build_address_ctr;
		DBStatement __tmp1__ = new DBStatement(@return_B4A, paramvals_B4A);
		// There is one output descriptor per selected column; the count must stay at seventeen to
		// match the column list.
		var outputinfo_B4A = new DBOutputVarInfo[17];
		outputinfo_B4A[0] = new DBOutputVarInfo(false);
		outputinfo_B4A[1] = new DBOutputVarInfo(false);
		outputinfo_B4A[2] = new DBOutputVarInfo(false);
		outputinfo_B4A[3] = new DBOutputVarInfo(false);
		outputinfo_B4A[4] = new DBOutputVarInfo(false);
		outputinfo_B4A[5] = new DBOutputVarInfo(false);
		outputinfo_B4A[6] = new DBOutputVarInfo(false);
		outputinfo_B4A[7] = new DBOutputVarInfo(false);
		outputinfo_B4A[8] = new DBOutputVarInfo(false);
		outputinfo_B4A[9] = new DBOutputVarInfo(false);
		outputinfo_B4A[10] = new DBOutputVarInfo(false);
		outputinfo_B4A[11] = new DBOutputVarInfo(false);
		outputinfo_B4A[12] = new DBOutputVarInfo(false);
		outputinfo_B4A[13] = new DBOutputVarInfo(false);
		outputinfo_B4A[14] = new DBOutputVarInfo(false);
		outputinfo_B4A[15] = new DBOutputVarInfo(false);
		outputinfo_B4A[16] = new DBOutputVarInfo(false);
		DBStatement __tmp2__ = new DBStatement(__tmp1__, outputinfo_B4A);
		IPBValue[] __tmp3__ = new IPBValue[] { (PBLong)li_build_address_ctr };
		IPBValue[] __tmp4__ = @params_B4A;
		PBDataType[] outputtypes_B4A = new PBDataType[] { PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.Long };
		// Runs the single-row select on proptransobj. The fetched values land in __tmp4__, which
		// is the same array as @params_B4A.
		PBSQL.Select(@context_B4A, __tmp2__, __tmp3__, __tmp4__, outputtypes_B4A, proptransobj);
		li_property_no = (PBLong)@params_B4A[0];
		li_house_no = (PBLong)@params_B4A[1];
		ls_h_no_suffix = (PBString)@params_B4A[2];
		li_house_no_no = (PBLong)@params_B4A[3];
		ls_h_no_to_suffix = (PBString)@params_B4A[4];
		ls_unit = (PBString)@params_B4A[5];
		li_unit_no = (PBLong)@params_B4A[6];
		ls_unit_no_suffix = (PBString)@params_B4A[7];
		li_unit_no_no = (PBLong)@params_B4A[8];
		ls_unit_no_to_suffix = (PBString)@params_B4A[9];
		ls_floor_desc = (PBString)@params_B4A[10];
		li_floor_no = (PBLong)@params_B4A[11];
		ls_floor_suffix = (PBString)@params_B4A[12];
		ls_floor_to_desc = (PBString)@params_B4A[13];
		li_floor_no_to = (PBLong)@params_B4A[14];
		ls_floor_suffix_to = (PBString)@params_B4A[15];
		li_street_no = (PBLong)@params_B4A[16];
		// Any nonzero SQLCode returns the empty string before any field is used. Under
		// PowerBuilder this covers both a row that was not found and a database error.
		li_sqlcode = proptransobj.SQLCode;
		if ((PBBool)(li_sqlcode != 0))
		{
			return ls_build_prop_suffix;
		}
		// A row without a valid property number, either null or below 1, produces no prefix.
		if ((PBBool)(PBSystemFunctions.IsNull((PBAny)li_property_no) | li_property_no < 1))
		{
			return ls_build_prop_suffix;
		}
		// Only the string columns are turned from null into "". The `!= ""` tests and appends
		// below then work on a real value, while numeric columns are compared as read.
		if ((PBBool)PBSystemFunctions.IsNull((PBAny)ls_floor_suffix_to))
		{
			ls_floor_suffix_to = new PBString("");
		}
		if ((PBBool)PBSystemFunctions.IsNull((PBAny)ls_floor_to_desc))
		{
			ls_floor_to_desc = new PBString("");
		}
		if ((PBBool)PBSystemFunctions.IsNull((PBAny)ls_floor_suffix))
		{
			ls_floor_suffix = new PBString("");
		}
		if ((PBBool)PBSystemFunctions.IsNull((PBAny)ls_floor_desc))
		{
			ls_floor_desc = new PBString("");
		}
		if ((PBBool)PBSystemFunctions.IsNull((PBAny)ls_unit_no_to_suffix))
		{
			ls_unit_no_to_suffix = new PBString("");
		}
		if ((PBBool)PBSystemFunctions.IsNull((PBAny)ls_unit_no_suffix))
		{
			ls_unit_no_suffix = new PBString("");
		}
		if ((PBBool)PBSystemFunctions.IsNull((PBAny)ls_unit))
		{
			ls_unit = new PBString("");
		}
		if ((PBBool)PBSystemFunctions.IsNull((PBAny)ls_h_no_suffix))
		{
			ls_h_no_suffix = new PBString("");
		}
		if ((PBBool)PBSystemFunctions.IsNull((PBAny)ls_h_no_to_suffix))
		{
			ls_h_no_to_suffix = new PBString("");
		}
		// This is the floor part. Without a floor description the label "Floor" is used, so floor
		// 2 with no description or suffix gives "Floor 2 ".
		if ((PBBool)(li_street_no > 0 & li_floor_no != 0))
		{
			if ((PBBool)(ls_floor_desc == new PBString("")))
			{
				ls_build_prop_suffix += ((PBString)"Floor");
			}
			else
			{
				ls_build_prop_suffix += ls_floor_desc;
			}
			ls_build_prop_suffix += new PBString(" ") + PBSystemFunctions.String((PBAny)li_floor_no);
			if ((PBBool)(ls_floor_suffix != new PBString("")))
			{
				ls_build_prop_suffix += ls_floor_suffix;
			}
			// A nonzero closing floor number makes a range; its "to" floor description, when there
			// is one, comes before it. For example, floor 1 to 3 gives "Floor 1 to 3 ".
			if ((PBBool)(li_floor_no_to != 0))
			{
				ls_build_prop_suffix += new PBString(" to ");
				if ((PBBool)(ls_floor_to_desc != (PBString)""))
				{
					ls_build_prop_suffix = ls_build_prop_suffix + ls_floor_to_desc + new PBString(" ");
				}
				ls_build_prop_suffix += PBSystemFunctions.String((PBAny)li_floor_no_to);
				if ((PBBool)(ls_floor_suffix_to != (PBString)""))
				{
					ls_build_prop_suffix += ls_floor_suffix_to;
				}
			}
			ls_build_prop_suffix += ((PBString)" ");
		}
		// A unit part appears when there is a unit number or just a unit suffix. With unit_no 0,
		// suffix "B" and no unit description, it gives "B " without a "Unit" label, because that
		// label needs unit_no above zero.
		if ((PBBool)(li_street_no > 0 & (li_unit_no != 0 | ls_unit_no_suffix != new PBString(""))))
		{
			// A unit description such as "Shop" replaces the default "Unit" label. For example,
			// "Shop" with unit 5 gives "Shop 5".
			if ((PBBool)(ls_unit != new PBString(""))) ls_build_prop_suffix = ls_build_prop_suffix + ls_unit + new PBString(" ");
			else if ((PBBool)(li_unit_no > 0)) ls_build_prop_suffix += ((PBString)"Unit ");
			if ((PBBool)(li_unit_no > 0)) ls_build_prop_suffix += PBSystemFunctions.String((PBAny)li_unit_no);
			if ((PBBool)(ls_unit_no_suffix != new PBString(""))) ls_build_prop_suffix += ls_unit_no_suffix;
			// A dash is added when either a closing unit number or a closing unit suffix exists.
			// Unit 5, suffix "A" and closing unit 7 give "Unit 5A-7 ".
			if ((PBBool)(li_unit_no_no > 0 | ls_unit_no_to_suffix != new PBString("")))
			{
				ls_build_prop_suffix += ((PBString)"-");
			}
			if ((PBBool)(li_unit_no_no > 0)) ls_build_prop_suffix += PBSystemFunctions.String((PBAny)li_unit_no_no);
			if ((PBBool)(ls_unit_no_to_suffix != new PBString(""))) ls_build_prop_suffix += ls_unit_no_to_suffix;
			ls_build_prop_suffix += ((PBString)" ");
		}
		// This is the house-number part. House 12, suffix "A" and closing number 14 give "12A-14
		// ".
		if ((PBBool)(li_street_no > 0 & li_house_no != 0))
		{
			ls_build_prop_suffix += PBSystemFunctions.String((PBAny)li_house_no);
			if ((PBBool)(ls_h_no_suffix != new PBString(""))) ls_build_prop_suffix += ls_h_no_suffix;
			// A closing house number is joined with a dash only when it is nonzero. The closing
			// suffix on the next line is appended on its own test.
			if ((PBBool)(li_house_no_no != 0)) ls_build_prop_suffix = ls_build_prop_suffix + ((PBString)"-") + PBSystemFunctions.String((PBAny)li_house_no_no);
			if ((PBBool)(ls_h_no_to_suffix != new PBString(""))) ls_build_prop_suffix += ls_h_no_to_suffix;
			ls_build_prop_suffix += ((PBString)" ");
		}
		// This trims the trailing space left by the floor, unit and house parts, and leaves an
		// empty string when no part was added.
		ls_build_prop_suffix = PBSystemFunctions.Trim(ls_build_prop_suffix);
		// Floor, unit and house parts stay separated by single spaces, for example "Floor 2 Unit 5
		// 12".
		return ls_build_prop_suffix;
	}
}
