/*
 * Turns every "&" in the given text into the entity "&amp;" by passing the text, the search string
 * and its replacement to c__f_global_replace.f_global_replace, then returns whatever that call
 * produces.
 */
using Sybase.PowerBuilder;

public class c__f_replace_amp : PBFunction_Object
    {

        /// <summary>
        /// The attribute registers this as a public static PowerBuilder function named
        /// f_replace_amp.
        /// </summary>
        [PBFunctionAttribute("f_replace_amp", PBModifier.Public, PBFunctionType.Static)]
        public static PBString f_replace_amp(PBString a_string)
        {

            // Purpose: Replaces all occurrences of "&" to "&amp;"

            PBString ls_src_string;
            PBString ls_src;
            PBString ls_add;
            PBString ls_return;

            ls_src_string = a_string ;
            ls_src = "&";
            ls_add = "&amp;";

            // call f_global_replace
            ls_return = c__f_global_replace.f_global_replace(ls_src_string, ls_src, ls_add);

            return ls_return;

        }

    }
