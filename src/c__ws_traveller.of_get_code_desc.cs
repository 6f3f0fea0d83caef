/*
 * Looks up the description for a descriptor type and value pair in the nucdescriptor table using
 * the object's transaction. It returns an empty string instead of null.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__ws_traveller : PBNonVisualObject
{
	[PBFunction("of_get_code_desc", PBModifier.None, PBFunctionType.function)]
	public virtual PBString of_get_code_desc(PBString a_type, PBString a_code)
	{
		PBString lvs_description = PBString.DefaultValue;
		PBString __temp_string_0 = PBString.DefaultValue;
		PBString __temp_string_1 = PBString.DefaultValue;
		__temp_string_0 = a_type;
		__temp_string_1 = a_code;
		IPBValue[] lva_output = new IPBValue[] {lvs_description};
		// The type and code are bound in that order to the two placeholders between the SQL
		// fragments. The one string column goes into lva_output.
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string []{"select description     from nucdescriptor    where descriptor_type = ","    and descriptor_value = ","    "},new IPBValue []{__temp_string_0,__temp_string_1}),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue []{__temp_string_0,__temp_string_1}, lva_output, new PBDataType[] {PBDataType.String}, this.proptransobj);
		lvs_description = (PBString) lva_output[0];
		// A null description becomes an empty string, so callers never receive null.
		if (PBSystemFunctions.IsNull(lvs_description))
		{
			lvs_description = new PBString("");
		}
		return lvs_description;
	}
}
