/*
 * Looks up one nucaddress row by its address counter through the given transaction and builds a
 * floor, unit and house prefix from it, for example "Floor 2 Unit 5A 12-14". The seventeen
 * selected columns are fetched by position into an array and copied back into locals. A failed
 * query or a property number that is null or below 1 gives an empty string. Null text fields
 * become empty strings before formatting, and each part is added only when street_no is positive.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using System;
using System.ComponentModel;
using System.Data;

[PBGroupAttribute( "f_rs_build_pro_suffix", PBGroupType.Function, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null )]
public class c__f_rs_build_pro_suffix : PBFunction_Object
{
	[PBFunctionAttribute( "f_rs_build_pro_suffix", PBModifier.Public, PBFunctionType.Function )]
	public static PBString f_rs_build_pro_suffix(PBLong a_param, PBTransaction proptransobj)
	{
		PBLong ll_sqlcode = PBLong.DefaultValue;
		PBLong ll_house_no = PBLong.DefaultValue;
		PBLong ll_address_ctr = PBLong.DefaultValue;
		PBLong ll_property_no = PBLong.DefaultValue;
		PBLong ll_unit_no = PBLong.DefaultValue;
		PBLong ll_unit_no_to = PBLong.DefaultValue;
		PBLong ll_floor_no = PBLong.DefaultValue;
		PBLong ll_floor_no_to = PBLong.DefaultValue;
		PBLong ll_house_no_to = PBLong.DefaultValue;
		PBLong ll_street_no = PBLong.DefaultValue;
		PBString ls_house_no_suffix = PBString.DefaultValue;
		PBString ls_unit_desc = PBString.DefaultValue;
		PBString ls_unit_no_suffix = PBString.DefaultValue;
		PBString ls_house_no_to_suffix = PBString.DefaultValue;
		PBString ls_unit_no_to_suffix = PBString.DefaultValue;
		PBString ls_floor_desc = PBString.DefaultValue;
		PBString ls_floor_suffix = PBString.DefaultValue;
		PBString ls_floor_to_desc = PBString.DefaultValue;
		PBString ls_floor_suffix_to = PBString.DefaultValue;
		PBString ls_result = PBString.DefaultValue;
		ll_address_ctr = a_param;
		ls_result = new PBString( "" );
		// The order of these slots must match the column order in the select list and the
		// PBDataType list passed to Select, since values are matched by position.
		IPBValue[] array = new IPBValue[]
		{
			ll_property_no,
			ll_house_no,
			ls_house_no_suffix,
			ll_house_no_to,
			ls_house_no_to_suffix,
			ls_unit_desc,
			ll_unit_no,
			ls_unit_no_suffix,
			ll_unit_no_to,
			ls_unit_no_to_suffix,
			ls_floor_desc,
			ll_floor_no,
			ls_floor_suffix,
			ls_floor_to_desc,
			ll_floor_no_to,
			ls_floor_suffix_to,
			ll_street_no
		};
		IntPtr rtThis = PBSession.CurrentSession.rtthis;
		// The two SQL fragments surround the single bound value, so the address_ctr argument ends
		// up in the where clause.
		DBStatement dBStatement = new DBStatement( new string[]
		{
			"select property_no,house_no,house_no_suffix,house_no_to,house_no_to_suffix,unit_desc,unit_no,unit_no_suffix,   unit_no_to,unit_no_to_suffix,floor_desc,floor_no,floor_suffix,floor_to_desc,floor_no_to,floor_suffix_to,street_no     from nucaddress    where address_ctr = ",
			"    "
		}, new IPBValue[]
		{
			ll_address_ctr
		} );
		// There is one output descriptor per selected column, seventeen in all.
		DBStatement input = new DBStatement( dBStatement, new DBOutputVarInfo[]
		{
			new DBOutputVarInfo( false ),
			new DBOutputVarInfo( false ),
			new DBOutputVarInfo( false ),
			new DBOutputVarInfo( false ),
			new DBOutputVarInfo( false ),
			new DBOutputVarInfo( false ),
			new DBOutputVarInfo( false ),
			new DBOutputVarInfo( false ),
			new DBOutputVarInfo( false ),
			new DBOutputVarInfo( false ),
			new DBOutputVarInfo( false ),
			new DBOutputVarInfo( false ),
			new DBOutputVarInfo( false ),
			new DBOutputVarInfo( false ),
			new DBOutputVarInfo( false ),
			new DBOutputVarInfo( false ),
			new DBOutputVarInfo( false )
		} );
		PBSQL.Select( rtThis, input, new IPBValue[]
		{
			ll_address_ctr
		}, array, new PBDataType[]
		{
			PBDataType.Long,
			PBDataType.Long,
			PBDataType.String,
			PBDataType.Long,
			PBDataType.String,
			PBDataType.String,
			PBDataType.Long,
			PBDataType.String,
			PBDataType.Long,
			PBDataType.String,
			PBDataType.String,
			PBDataType.Long,
			PBDataType.String,
			PBDataType.String,
			PBDataType.Long,
			PBDataType.String,
			PBDataType.Long
		}, proptransobj );
		// The fetched values are read back from the array by index, in the same order as the
		// select list.
		ll_property_no = (PBLong) array[0];
		ll_house_no = (PBLong) array[1];
		ls_house_no_suffix = (PBString) array[2];
		ll_house_no_to = (PBLong) array[3];
		ls_house_no_to_suffix = (PBString) array[4];
		ls_unit_desc = (PBString) array[5];
		ll_unit_no = (PBLong) array[6];
		ls_unit_no_suffix = (PBString) array[7];
		ll_unit_no_to = (PBLong) array[8];
		ls_unit_no_to_suffix = (PBString) array[9];
		ls_floor_desc = (PBString) array[10];
		ll_floor_no = (PBLong) array[11];
		ls_floor_suffix = (PBString) array[12];
		ls_floor_to_desc = (PBString) array[13];
		ll_floor_no_to = (PBLong) array[14];
		ls_floor_suffix_to = (PBString) array[15];
		ll_street_no = (PBLong) array[16];
		ll_sqlcode = proptransobj.SQLCode;
		// Any non-zero SQLCode, such as no matching row or a database error, returns the empty
		// string.
		if ((bool) (ll_sqlcode != new PBInt( 0 )))
		{
			return ls_result;
		}
		// The bitwise | evaluates both tests, and either a null property_no or a value below 1
		// returns the empty string.
		if ((bool) (PBSystemFunctions.IsNull( ll_property_no ) | ll_property_no < new PBInt( 1 )))
		{
			return ls_result;
		}
		// In PowerBuilder, concatenating a null string gives null, so each text field is changed
		// to "" before it is used in a != "" test or appended.
		if ((bool) PBSystemFunctions.IsNull( ls_floor_suffix_to ))
		{
			ls_floor_suffix_to = new PBString( "" );
		}
		if ((bool) PBSystemFunctions.IsNull( ls_floor_to_desc ))
		{
			ls_floor_to_desc = new PBString( "" );
		}
		if ((bool) PBSystemFunctions.IsNull( ls_floor_suffix ))
		{
			ls_floor_suffix = new PBString( "" );
		}
		if ((bool) PBSystemFunctions.IsNull( ls_floor_desc ))
		{
			ls_floor_desc = new PBString( "" );
		}
		if ((bool) PBSystemFunctions.IsNull( ls_unit_no_to_suffix ))
		{
			ls_unit_no_to_suffix = new PBString( "" );
		}
		if ((bool) PBSystemFunctions.IsNull( ls_unit_no_suffix ))
		{
			ls_unit_no_suffix = new PBString( "" );
		}
		if ((bool) PBSystemFunctions.IsNull( ls_unit_desc ))
		{
			ls_unit_desc = new PBString( "" );
		}
		if ((bool) PBSystemFunctions.IsNull( ls_house_no_suffix ))
		{
			ls_house_no_suffix = new PBString( "" );
		}
		if ((bool) PBSystemFunctions.IsNull( ls_house_no_to_suffix ))
		{
			ls_house_no_to_suffix = new PBString( "" );
		}
		// For example, floor_desc "Level", floor_no 3, floor_no_to 5 and empty suffixes give
		// "Level 3 to 5 ". An empty floor_desc uses "Floor" instead.
		if ((bool) (ll_street_no > new PBInt( 0 ) & ll_floor_no != new PBInt( 0 )))
		{
			if ((bool) (ls_floor_desc == new PBString( "" )))
			{
				ls_result += new PBString( "Floor" );
			}
			else
			{
				ls_result += ls_floor_desc;
			}
			// A space follows the floor part, so a unit or house number is separated from
			// it.
			ls_result = ls_result + new PBString( " " ) + PBSystemFunctions.String( ll_floor_no );
			// A non-empty floor_suffix follows the number directly, and the " to " range is built
			// whenever floor_no_to is set.
			if ((bool) (ls_floor_suffix != new PBString( "" )))
			{
				ls_result += ls_floor_suffix;
			}
			if ((bool) (ll_floor_no_to != new PBInt( 0 )))
			{
				ls_result += new PBString( " to " );
				// A floor_to_desc is followed by a space before the number, so "Floor 1 to " plus
				// "Level" and 4 becomes "Floor 1 to Level 4".
				if ((bool) (ls_floor_to_desc != new PBString( "" )))
				{
					ls_result = ls_result + ls_floor_to_desc + new PBString( " " );
				}
				ls_result += PBSystemFunctions.String( ll_floor_no_to );
				if ((bool) (ls_floor_suffix_to != new PBString( "" )))
				{
					ls_result += ls_floor_suffix_to;
				}
			}
			ls_result += new PBString( " " );
		}
		// A unit suffix alone is enough to start this part. With unit_no 0 and suffix "B", the
		// "Unit " label and the number are skipped, and only "B " is added.
		if ((bool) (ll_street_no > new PBInt( 0 ) & (ll_unit_no != new PBInt( 0 ) | ls_unit_no_suffix != new PBString( "" ))))
		{
			if ((bool) (ls_unit_desc != new PBString( "" )))
			{
				ls_result = ls_result + ls_unit_desc + new PBString( " " );
			}
			else if ((bool) (ll_unit_no > new PBInt( 0 )))
			{
				ls_result += new PBString( "Unit " );
			}
			if ((bool) (ll_unit_no > new PBInt( 0 )))
			{
				ls_result += PBSystemFunctions.String( ll_unit_no );
			}
			if ((bool) (ls_unit_no_suffix != new PBString( "" )))
			{
				ls_result += ls_unit_no_suffix;
			}
			// The hyphen appears whenever either end of the range is present. Unit 3 to 4 with no
			// suffixes gives "Unit 3-4 ".
			if ((bool) (ll_unit_no_to > new PBInt( 0 ) | ls_unit_no_to_suffix != new PBString( "" )))
			{
				ls_result += new PBString( "-" );
			}
			if ((bool) (ll_unit_no_to > new PBInt( 0 )))
			{
				ls_result += PBSystemFunctions.String( ll_unit_no_to );
			}
			if ((bool) (ls_unit_no_to_suffix != new PBString( "" )))
			{
				ls_result += ls_unit_no_to_suffix;
			}
			ls_result += new PBString( " " );
		}
		// House 12 with suffix "A" and house_no_to 14 gives "12A-14 ".
		if ((bool) (ll_street_no > new PBInt( 0 ) & ll_house_no != new PBInt( 0 )))
		{
			ls_result += PBSystemFunctions.String( ll_house_no );
			if ((bool) (ls_house_no_suffix != new PBString( "" )))
			{
				ls_result += ls_house_no_suffix;
			}
			if ((bool) (ll_house_no_to != new PBInt( 0 )))
			{
				ls_result = ls_result + new PBString( "-" ) + PBSystemFunctions.String( ll_house_no_to );
			}
			if ((bool) (ls_house_no_to_suffix != new PBString( "" )))
			{
				ls_result += ls_house_no_to_suffix;
			}
			ls_result += new PBString( " " );
		}
		// Trim removes the trailing space left by the floor, unit or house part.
		ls_result = PBSystemFunctions.Trim( ls_result );
		return ls_result;
	}
}
