/*
 * Capitalises the start of each space-separated word. It walks the string one character at a time,
 * using a flag that every space sets and the next non-space character clears. If the very first
 * character starts a word, the rest of the string is lowercased too.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;

/// <group>f_wordcap</group>
/// <library_path>c:\devt\elrilin\belnenor\elrilin_ws_common.pbl</library_path>
public class c__f_wordcap : Sybase.PowerBuilder.PBFunction_Object
{
	/// <function_access>Public</function_access>
	/// <is_extension_function>false</is_extension_function>
	/// <function_arguments>
	///  <function_argument argument_type="Sybase.PowerBuilder.PBString" argument_name="a_string" />
	/// </function_arguments>
	/// <group>f_wordcap</group>
	/// <library_path>c:\devt\elrilin\belnenor\elrilin_ws_common.pbl</library_path>
	[PBFunctionAttribute("f_wordcap", PBModifier.None, (PBFunctionType)4)]
	public static PBString f_wordcap(PBString a_string) 
	{
		//##########################################################################################################################################################
		// f_wordcap    : Capitalizes first letter of each word
		// Arguments:
		// pbstring     a_string
		//
		// -----------------------------------------------------------
		//
		// Return:
		// pbstring		Capitalized string
		//##########################################################################################################################################################
		PBInt    l_tot, l_cnt		;
		PBBoolean l_CapitaliseNext	;
		PBString lc_result_string	;
		PBString lc_string			;
		PBString lc_letter			;
		//##########################################################################################################################################################
		lc_result_string	= a_string  						;
		// Starts true so the first non-space character counts as a word start even without a
		// preceding space.
		l_CapitaliseNext	= true								;
		l_cnt				= 0									;
		l_tot = (PBInt)PBSystemFunctions.Len(lc_result_string)	;
		// A single character is simply uppercased; an empty string skips both branches and comes
		// back unchanged.
		if ((bool)(l_tot == 1)) {
			lc_result_string = PBSystemFunctions.Upper(lc_result_string)	; 
		} else if ((bool)(l_tot > 1)) {
			while ((bool)(l_cnt <= l_tot)) {
				l_cnt = (PBInt)(l_cnt + 1)	;
				lc_letter = PBSystemFunctions.Mid(lc_result_string, l_cnt, 1)	;
				// Only the space character separates words; tabs and other characters do not set
				// the flag.
				if ((bool)(lc_letter == " ")) {
					l_CapitaliseNext = true					;
				} else if ((bool)(l_CapitaliseNext == true)) {
					l_CapitaliseNext = false				;
					if ((bool)(l_cnt == 1)) {
						// Besides uppercasing position 1, this lowercases the whole remainder, so
						// "hELLO wORLD" becomes "Hello world" before the later pass turns 'w' into
						// 'W'.
						lc_string = PBSystemFunctions.Upper(lc_letter) + PBSystemFunctions.Lower(PBSystemFunctions.Mid(lc_result_string, 2, l_tot - 1))	;
					} else if ((bool)(l_cnt == l_tot)) {
						// A word start in the last position keeps everything before it and
						// uppercases the final character, so "ab c" becomes "ab C".
						lc_string = PBSystemFunctions.Mid(lc_result_string, 1, l_tot - 1) + PBSystemFunctions.Upper(lc_letter)	;
					} else {
						// Splices the uppercased letter between the first l_cnt - 1 characters and
						// the rest; for "Hello world" at l_cnt 7 this gives "Hello " + "W" +
						// "orld".
						lc_string = PBSystemFunctions.Mid(lc_result_string, 1, l_cnt - 1) + PBSystemFunctions.Upper(lc_letter) + PBSystemFunctions.Mid(lc_result_string, l_cnt + 1, l_tot - l_cnt)	;																
					}
					lc_result_string = lc_string	;
				}
			}
		}
		return lc_result_string	;
		//##########################################################################################################################################################
		//End of wordcap
	}

}
