/*
 * Formats one address row from sr_new_address into a single line of text. One embedded select
 * fetches nine columns for the given address_id. Every string column that comes back null is
 * replaced with empty text. The pieces are then trimmed and joined with single spaces: suffix or
 * house number, street name, street type, locality and postcode, followed by the two map fields in
 * brackets when either one has text.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;


[PBGroup("f_rs_get_address", PBGroupType.Function, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
public class c__f_rs_get_address : global::Sybase.PowerBuilder.PBFunction_Object
{
	#region true global static function

	// Return Type	: PBString
	// Function		: f_rs_get_address
	// Arguments	: PBLong a_address_id
	//

	#region global static function (eviction boundary)

	[PBFunction("f_rs_get_address", PBModifier.Public, PBFunctionType.GlobalStatic)]
	public static global::Sybase.PowerBuilder.PBString f_rs_get_address(global::Sybase.PowerBuilder.PBLong a_address_id)
	{
		// Auto Instantiates
		global::Sybase.PowerBuilder.PBLong   street_id = global::Sybase.PowerBuilder.PBLong.DefaultValue;
		global::Sybase.PowerBuilder.PBString address;
		global::Sybase.PowerBuilder.PBString suffix;
		global::Sybase.PowerBuilder.PBString street_name;
		global::Sybase.PowerBuilder.PBString type_name;
		global::Sybase.PowerBuilder.PBString locality_name;
		global::Sybase.PowerBuilder.PBString house_number;
		global::Sybase.PowerBuilder.PBString postcode;
		global::Sybase.PowerBuilder.PBString melway_map;
		global::Sybase.PowerBuilder.PBString melway_ref;
		global::Sybase.PowerBuilder.PBString open_bracket;
		global::Sybase.PowerBuilder.PBString close_bracket;

		// Body
		global::Sybase.PowerBuilder.IPBValue[] address_values;
		// Every string starts as empty text, and the buffer array below is built from these
		// starting values, one slot per selected column.
		address = new global::Sybase.PowerBuilder.PBString("");
		suffix = new global::Sybase.PowerBuilder.PBString("");
		house_number = new global::Sybase.PowerBuilder.PBString("");
		street_name = new global::Sybase.PowerBuilder.PBString("");
		type_name = new global::Sybase.PowerBuilder.PBString("");
		locality_name = new global::Sybase.PowerBuilder.PBString("");
		postcode = new global::Sybase.PowerBuilder.PBString("");
		melway_map = new global::Sybase.PowerBuilder.PBString("");
		melway_ref = new global::Sybase.PowerBuilder.PBString("");
		// The slot order must match both the select list and the type array: house_number,
		// house_no_suffix, street_id, street_name, type_name, locality_name, postcode, melway_map,
		// melway_ref. street_id is the one numeric slot, typed _ULONG_.
		address_values = new global::Sybase.PowerBuilder.IPBValue[] {
			house_number,
			suffix,
			street_id,
			street_name,
			type_name,
			locality_name,
			postcode,
			melway_map,
			melway_ref,
		};
		// a_address_id is the only bound value, and it completes the where clause between the two
		// fragments.
		global::Sybase.PowerBuilder.DB.PBSQL.Select(
			global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
			new DBStatement(
				new DBStatement(
					new string[] {
						"select house_number,house_no_suffix,street_id,street_name, " +
						"  type_name,locality_name,postcode,melway_map,melway_ref " +
						"    from sr_new_address " +
						"   where address_id = ",
						" ",
					},
					new global::Sybase.PowerBuilder.IPBValue[] { a_address_id }
				),
				new DBOutputVarInfo[] {
			new DBOutputVarInfo(false),
			new DBOutputVarInfo(false),
			new DBOutputVarInfo(false),
			new DBOutputVarInfo(false),
			new DBOutputVarInfo(false),
			new DBOutputVarInfo(false),
			new DBOutputVarInfo(false),
			new DBOutputVarInfo(false),
			new DBOutputVarInfo(false),
				}
			),
			new IPBValue[] { a_address_id },
			address_values,
			new PBDataType[] {
			PBDataType._CHAR_,
			PBDataType._CHAR_,
			PBDataType._ULONG_,
			PBDataType._CHAR_,
			PBDataType._CHAR_,
			PBDataType._CHAR_,
			PBDataType._CHAR_,
			PBDataType._CHAR_,
			PBDataType._CHAR_,
			},
			c__traveller.GetCurrentApplication().sqlca
		);
		// Each slot is cast back to its own variable in the same index order as the buffer.
		house_number = (global::Sybase.PowerBuilder.PBString)address_values[0];
		suffix = (global::Sybase.PowerBuilder.PBString)address_values[1];
		street_id = (global::Sybase.PowerBuilder.PBLong)address_values[2];
		street_name = (global::Sybase.PowerBuilder.PBString)address_values[3];
		type_name = (global::Sybase.PowerBuilder.PBString)address_values[4];
		locality_name = (global::Sybase.PowerBuilder.PBString)address_values[5];
		postcode = (global::Sybase.PowerBuilder.PBString)address_values[6];
		melway_map = (global::Sybase.PowerBuilder.PBString)address_values[7];
		melway_ref = (global::Sybase.PowerBuilder.PBString)address_values[8];
		// Null columns become empty text so the emptiness tests and the concatenation below work
		// on plain values; in PowerBuilder, concatenating a null gives null for the whole string.
		if(((bool)(PBSystemFunctions.IsNull(house_number))))
		{
			house_number = new global::Sybase.PowerBuilder.PBString("");
		}
		if(((bool)(PBSystemFunctions.IsNull(suffix))))
		{
			suffix = new global::Sybase.PowerBuilder.PBString("");
		}
		if(((bool)(PBSystemFunctions.IsNull(melway_map))))
		{
			melway_map = new global::Sybase.PowerBuilder.PBString("");
		}
		if(((bool)(PBSystemFunctions.IsNull(melway_ref))))
		{
			melway_ref = new global::Sybase.PowerBuilder.PBString("");
		}
		if(((bool)(PBSystemFunctions.IsNull(street_name))))
		{
			street_name = new global::Sybase.PowerBuilder.PBString("");
		}
		if(((bool)(PBSystemFunctions.IsNull(type_name))))
		{
			type_name = new global::Sybase.PowerBuilder.PBString("");
		}
		if(((bool)(PBSystemFunctions.IsNull(locality_name))))
		{
			locality_name = new global::Sybase.PowerBuilder.PBString("");
		}
		if(((bool)(PBSystemFunctions.IsNull(postcode))))
		{
			postcode = new global::Sybase.PowerBuilder.PBString("");
		}
		// When there is no suffix, the house number takes its place as the first word. For
		// example, suffix "" with number "15" starts the line with "15".
		if(((bool)(suffix == new global::Sybase.PowerBuilder.PBString(""))))
		{
			suffix = house_number;
		}
		// Brackets appear only when at least one map field has text. With melway_map "2F" and an
		// empty melway_ref, the tail reads " (2F )", because the separating space is kept.
		if(((bool)(melway_map == new global::Sybase.PowerBuilder.PBString("") & melway_ref == new global::Sybase.PowerBuilder.PBString(""))))
		{
			open_bracket = new global::Sybase.PowerBuilder.PBString("");
			close_bracket = new global::Sybase.PowerBuilder.PBString("");
		}
		else
		{
			open_bracket = new global::Sybase.PowerBuilder.PBString(" (");
			close_bracket = new global::Sybase.PowerBuilder.PBString(")");
		}
		// get rid of blank spaces at the end of the field
		address = PBSystemFunctions.Trim(suffix) + new global::Sybase.PowerBuilder.PBString(" ") + PBSystemFunctions.Trim(street_name) + new global::Sybase.PowerBuilder.PBString(" ") + PBSystemFunctions.Trim(type_name) + new global::Sybase.PowerBuilder.PBString(" ") + PBSystemFunctions.Trim(locality_name) + new global::Sybase.PowerBuilder.PBString(" ") + PBSystemFunctions.Trim(postcode) + open_bracket + PBSystemFunctions.Trim(melway_map) + new global::Sybase.PowerBuilder.PBString(" ") + PBSystemFunctions.Trim(melway_ref) + close_bracket;

		// The parts are trimmed but the separators are not, so an empty part leaves two adjacent
		// spaces. For example, an empty locality gives "15 Main St  3000".
		return address;
	}
	#endregion

	#endregion
}
