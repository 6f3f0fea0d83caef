/*
 * A PowerBuilder non-visual object with a public iu_act_process field and a test function that
 * echoes its two inputs.
 */
using Sybase.PowerBuilder;

[PBGroup("ws_elrilin_action", PBGroupType.NonVisualObject, @"c:\devt\elrilin\belnenor\elrilin_action_ws.pbl", null)]
partial class c__ws_elrilin_action : PBNonVisualObject {
	[PBVariable(VariableTypeKind.Instance, "iu_act_process", null, "ws_elrilin_action", null, null, PBModifier.Public, "")]
	public c__u_rs_nvo_act_process iu_act_process;

	/// <summary>
	/// Joins user and pass with one space, so "a" and "b" give "a b".
	/// </summary>
	[PBFunction("ws_test", PBModifier.Public, PBFunctionType.UserDefined)]
	public virtual PBString ws_test(PBString user, PBString pass) => user + new PBString(" ") + pass;
}
