// Runtime stand-in (see README): members the traveller web service and its search and document objects call
// (c__ws_traveller, c__nvo_search, c__nvo_name_search, c__nvo_trim, c__nvo_infoxpert, c__nvo_dataworks).
namespace Sybase.PowerBuilder
{
	public sealed partial class PBBoolean
	{
		/// <summary>A boolean compared with an integer, as the files write <c>(PBBoolean)(cond) == 1</c>: true counts
		/// as 1 and false as 0. A null boolean makes the comparison null, which a condition takes as false.</summary>
		public static bool operator ==(PBBoolean a, int b) => !N(a) && (a.v ? 1 : 0) == b;
		public static bool operator !=(PBBoolean a, int b) => !N(a) && (a.v ? 1 : 0) != b;
	}

	public partial class PBSystemFunctions
	{
		/// <summary>Sleep(seconds) called with a long (<c>Sleep((PBLong)1)</c>), which would otherwise match both the
		/// value and the int overloads. A null waits no time.</summary>
		public static void Sleep(PBLong seconds) => Sleep((PBValue)seconds);
	}

	/// <summary>The files read <c>.booleanValue</c> from a comparison, which in this stand-in is a plain bool.</summary>
	public static class PBBoolExtensions
	{
		extension(bool b)
		{
			public bool booleanValue => b;
		}

		/// <summary>A condition compared with an integer, <c>(a &amp; b) == 1</c>: true counts as 1, false as 0.</summary>
		extension(bool)
		{
			public static bool operator ==(bool a, int b) => (a ? 1 : 0) == b;
			public static bool operator !=(bool a, int b) => (a ? 1 : 0) != b;
		}
	}
}
