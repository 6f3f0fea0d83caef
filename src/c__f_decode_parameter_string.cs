/// <summary>
/// Splits a "|"-separated string into its parts and replaces the contents of the caller's array
/// with them, keeping the input order.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("f_decode_parameter_string", (Sybase.PowerBuilder.PBGroupType)5, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", (string)null)]
public class c__f_decode_parameter_string : Sybase.PowerBuilder.PBFunction_Object {
    [Sybase.PowerBuilder.PBFunctionAttribute("f_decode_parameter_string", Sybase.PowerBuilder.PBModifier.None, (Sybase.PowerBuilder.PBFunctionType)4)]
    public static void f_decode_parameter_string([Sybase.PowerBuilder.PBArrayAttribute(typeof(Sybase.PowerBuilder.PBString))] ref Sybase.PowerBuilder.PBUnboundedStringArray a_strarray, Sybase.PowerBuilder.PBString a_string) {
        Sybase.PowerBuilder.PBInt li_count = Sybase.PowerBuilder.PBInt.DefaultValue;
        Sybase.PowerBuilder.PBString ls_remaining = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_token = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBUnboundedStringArray ls_tokens = new Sybase.PowerBuilder.PBUnboundedStringArray();
        // f_get_token takes ls_remaining by ref, so the loop works on this copy and relies on each
        // call to shorten it until it is empty.
        ls_remaining = a_string;
        // A do-while always runs at least once, so even an empty input string yields an array with
        // one element.
        do {
            ls_token = c__f_get_token.f_get_token(ref ls_remaining, new Sybase.PowerBuilder.PBString("|"));
            li_count++;
            ((Sybase.PowerBuilder.PBArray)ls_tokens)[((Sybase.PowerBuilder.PBUnboundedArray)ls_tokens).Extend((int)(Sybase.PowerBuilder.PBLong)li_count)] = (object)ls_token;
        } while ((bool)(ls_remaining != new Sybase.PowerBuilder.PBString("")));
        ((Sybase.PowerBuilder.PBArray)a_strarray).AssignFrom((Sybase.PowerBuilder.PBArray)ls_tokens);
    }
    public c__f_decode_parameter_string() {
    }
}
