/*
 * Replaces every occurrence of look_for in source with replace_with, scanning from left to right.
 */
using Sybase.PowerBuilder;
using static Sybase.PowerBuilder.PBSystemFunctions;

public class c__f_global_replace : Sybase.PowerBuilder.PBFunction_Object {
    [Sybase.PowerBuilder.PBFunction("f_global_replace", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.GlobalFunction)]
    public static Sybase.PowerBuilder.PBString f_global_replace(Sybase.PowerBuilder.PBString source, Sybase.PowerBuilder.PBString look_for, Sybase.PowerBuilder.PBString replace_with) {
        Sybase.PowerBuilder.PBLong pos = 1;
        Sybase.PowerBuilder.PBLong len = Len(look_for);
        pos = Pos(source, look_for, 1);
        while (pos > 0) {
            source = Replace(source, pos, len, replace_with);
            // The search resumes after the inserted text, so a replacement that contains look_for
            // is not matched again. Example: "a"→"aa" in "ab" gives "aab", then the search from 3
            // finds nothing.
            pos = Pos(source, look_for, pos + Len(replace_with));
        }
        return source;
    }
}
