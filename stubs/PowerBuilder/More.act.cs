// Runtime stand-in (see README): members the action web service and its process objects call
// (c__ws_elrilin_action, c__u_rs_nvo_act_process, c__u_rs_nvo_req_process).
namespace Sybase.PowerBuilder
{
	public sealed partial class PBBoolean
	{
		/// <summary>The 4GL's <c>&lt;&gt;</c> on two strings, called by name; a null operand makes the
		/// comparison null, which a condition takes as false (as the <c>!=</c> operator does).</summary>
		public static bool op_inequality(PBString a, PBString b) => a != b;
	}
}
