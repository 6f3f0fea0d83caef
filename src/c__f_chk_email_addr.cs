/*
 * Accepts an email address only if it is non-null and non-empty, is at least nine characters long,
 * has an '@' that is neither first nor in the last four characters, and contains a '.'. Each
 * failed check returns false at once.
 */
using Sybase.PowerBuilder;

[PBGroup("f_chk_email_addr", PBGroupType.FUNCTION, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null)]
public class c__f_chk_email_addr : PBFunction_Object {
	[PBFunction("f_chk_email_addr", PBModifier.PRIVATE, PBFunctionType.EVENT_FUNCTION)]
	public static PBBoolean f_chk_email_addr(PBString email) {
		PBString ls_email = PBString.DefaultValue;
		PBInt li_pos = PBInt.DefaultValue;

		//*****************************************************************************
		//  Description:  Check an emnail address to see if it is acceptable
		//
		//  Returns:      TRUE = valid email address
		//                FALSE = not a valid email address
		//*****************************************************************************

		ls_email = email;

		if (PBSystemFunctions.IsNull((PBAny)(ls_email))) {
			return new PBBoolean(false);
		}

		if (ls_email == "") {
			return new PBBoolean(false);
		}

		if (PBSystemFunctions.Len(ls_email) < 9) {
			return new PBBoolean(false);
		}

		li_pos = (PBInt)PBSystemFunctions.Pos(ls_email, "@");
		if (li_pos == 0) {
			return new PBBoolean(false);
		}

		// Pos is 1-based, so for a 12-character address the '@' must sit at position 2 through 8.
		if (li_pos < 2 | li_pos > PBSystemFunctions.Len(ls_email) - 4) {
			return new PBBoolean(false);
		}

		// The dot is searched across the whole string, so a dot before the '@' also passes.
		li_pos = (PBInt)PBSystemFunctions.Pos(ls_email, ".");
		if (li_pos == 0) {
			return new PBBoolean(false);
		}

		return new PBBoolean(true);
	}
}
