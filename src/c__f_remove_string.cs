using Sybase.PowerBuilder;

public class c__f_remove_string : PBFunction_Object
    {
        [PBFunctionAttribute("f_remove_string", PBModifier.Public, PBFunctionType.Static)]
        public static PBBoolean f_remove_string(ref PBString astr_buf, PBString astr_character)
        {

            // Purpose: Removes all occurrences of a character in a string.

            PBInt li_start;

            // locate character in string
            li_start = PBSystemFunctions.Pos(astr_buf, astr_character);

            // The search restarts from the beginning after each removal, so pieces joined by a
            // removal that form a new match are also removed: "aabb" without "ab" gives "ab", then
            // "".
            while (li_start > 0)
            {
                // remove character in string by concatenating left side and right side of string
                astr_buf = PBSystemFunctions.Left(astr_buf, li_start - 1) + PBSystemFunctions.Right(astr_buf, PBSystemFunctions.Len(astr_buf) - (li_start + PBSystemFunctions.Len(astr_character) - 1));

                // locate character in string
                li_start = PBSystemFunctions.Pos(astr_buf, astr_character);

            }

            // Always true, even when nothing was found.
            return true;

        }
    }
