/*
 * Returns true when the string is null or is empty once leading and trailing spaces are trimmed,
 * so blank input counts as missing.
 */
using Sybase.PowerBuilder;
using static Sybase.PowerBuilder.PBSystemFunctions;

public class c__f_isnullstring : Sybase.PowerBuilder.PBFunction_Object {
    [Sybase.PowerBuilder.PBFunction("f_isnullstring", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.GlobalFunction)]
    public static Sybase.PowerBuilder.PBBoolean f_isnullstring(Sybase.PowerBuilder.PBString a_string) {
        return IsNull(a_string) | (Trim(a_string) == "");
    }
}
