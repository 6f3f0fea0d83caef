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

	public sealed partial class PBAny
	{
		/// <summary>Any + value (a late-bound property read is a plain object): text when either side holds a string,
		/// else the numeric sum, a whole number staying a long. A null on either side gives a null any.</summary>
		public static PBAny operator +(PBAny a, object b) => Arith(a, b, true);
		/// <summary>Value - any, as in <c>obj.count - 1</c>; a null on either side gives a null any.</summary>
		public static PBAny operator -(object a, PBAny b) => Arith(a, b, false);

		static PBAny Arith(object a, object b, bool add)
		{
			var x = PBValue.FromObject(a is PBAny pa ? pa.Value : a);
			var y = PBValue.FromObject(b is PBAny pb ? pb.Value : b);
			if (x.IsNullValue || y.IsNullValue) return new PBAny(null);
			if (add && (x is PBString || y is PBString)) return new PBAny(new PBString(x.ToObject()?.ToString() + y.ToObject()?.ToString()));
			decimal r = add ? ((PBValue)x).ToDecimalSafe() + ((PBValue)y).ToDecimalSafe() : ((PBValue)x).ToDecimalSafe() - ((PBValue)y).ToDecimalSafe();
			bool whole(IPBValue v) => v is PBInt || v is PBLong || v is PBUInt || v is PBULong;
			if (whole(x) && whole(y) && r >= int.MinValue && r <= int.MaxValue) return new PBAny(new PBLong((int)r));
			return new PBAny(new PBDecimal(r));
		}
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
