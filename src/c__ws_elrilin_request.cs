/*
 * A nonvisual PowerBuilder user object with one function that joins its two string arguments,
 * putting a single space between them.
 */
using System.Runtime.CompilerServices;
using Sybase.PowerBuilder;

[PBGroupAttribute("ws_elrilin_request", Sybase.PowerBuilder.PBGroupType.UserObject, "c:\\devt\\elrilin\\belnenor\\elrilin_request_ws.pbl", (string)null)]
public partial class c__ws_elrilin_request : global::Sybase.PowerBuilder.PBNonVisualObject
{
	[PBFunctionAttribute("ws_test", Sybase.PowerBuilder.PBModifier.None, (Sybase.PowerBuilder.PBFunctionType)4)]
	public virtual global::Sybase.PowerBuilder.PBString ws_test(global::Sybase.PowerBuilder.PBString user, global::Sybase.PowerBuilder.PBString pass)
	{
		// For user "ab" and pass "cd" this returns "ab cd".
		return user+new PBString(" ")+pass;
	}
}

#pragma warning restore 1591
