/*
 * Splits off the text before the first occurrence of separator and returns it, removing that token
 * and the separator from the caller's source through the ref parameter.
 */
using Sybase.PowerBuilder;
using static Sybase.PowerBuilder.PBSystemFunctions;

public class c__f_get_token : Sybase.PowerBuilder.PBFunction_Object {
    [Sybase.PowerBuilder.PBFunction("f_get_token", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.GlobalFunction)]
    public static Sybase.PowerBuilder.PBString f_get_token(ref Sybase.PowerBuilder.PBString source, Sybase.PowerBuilder.PBString separator) {
        Sybase.PowerBuilder.PBInt l_pos = default(Sybase.PowerBuilder.PBInt);
        Sybase.PowerBuilder.PBInt l_sep_length = default(Sybase.PowerBuilder.PBInt);
        Sybase.PowerBuilder.PBString ls_token = default(Sybase.PowerBuilder.PBString);
        l_sep_length = (Sybase.PowerBuilder.PBInt) Len(separator);
        l_pos = (Sybase.PowerBuilder.PBInt) Pos(source, separator);
        // With no separator, the whole remainder is the last token and source becomes empty, so a
        // caller looping until source is empty stops.
        if (l_pos == 0) {
            ls_token = source;
            source = "";
        } else {
            // Example: source "a,,b" with ",": Pos is 2, the token is "a" and source becomes ",b".
            // The next call returns "" for the empty field.
            ls_token = Left(source, l_pos - 1);
            source = Mid(source, (l_pos + l_sep_length));
        }
        return ls_token;
    }
}
