/*
 * Holds a graph's title, date, status message and status code, together with two fixed tables of
 * totals: one slot per day of the month (1 to 31) and one per hour of the day (1 to 24). It
 * converts to and from a positional Any array, where the six fields sit at 1-based positions 1 to
 * 6 in declared order. It also converts to and from ansi and unicode interop structs. Those
 * conversions map the 1-based PB arrays to 0-based managed arrays and convert each totals element
 * along the way.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using System.Runtime.InteropServices;

/// <group>homescrn_graph</group>
/// <library_path>c:\devt\elrilin\belnenor\talrotec.pbl</library_path>
public class c__homescrn_graph : Sybase.PowerBuilder.PBStructure
{
	public Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;
	/// <summary>
	/// Bounds 1 to 31, matching SizeConst = 31 on the interop structs.
	/// </summary>
	[PBArray(typeof(c__hsg_totals), new int[] { 1, 31 })]
	public PBBoundedArray tot_dayofmonth = new PBBoundedArray(typeof(c__hsg_totals), new PBArray.ArrayBounds(new int[] { 1, 31 }));
	/// <summary>
	/// Bounds 1 to 24, matching SizeConst = 24 on the interop structs.
	/// </summary>
	[PBArray(typeof(c__hsg_totals), new int[] { 1, 24 })]
	public PBBoundedArray tot_hrofday = new PBBoundedArray(typeof(c__hsg_totals), new PBArray.ArrayBounds(new int[] { 1, 24 }));
	public Sybase.PowerBuilder.PBString graph_title = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString date_used = Sybase.PowerBuilder.PBString.DefaultValue;

	public override object Clone ()
	{
		c__homescrn_graph copy = (c__homescrn_graph) base.Clone ();
		copy.ws_message = this.ws_message;
		copy.ws_status = this.ws_status;
		// The arrays are cloned rather than assigned, so the copy gets its own array objects and
		// changing one graph's totals does not alter the other's.
		copy.tot_dayofmonth = (Sybase.PowerBuilder.PBBoundedArray)((PBArray)this.tot_dayofmonth).Clone();
		copy.tot_hrofday = (Sybase.PowerBuilder.PBBoundedArray)((PBArray)this.tot_hrofday).Clone();
		copy.graph_title = this.graph_title;
		copy.date_used = this.date_used;
		return copy;
	}

	public static explicit operator c__homescrn_graph (Sybase.PowerBuilder.PBAny v)
	{
		object value = v.Value;
		// Positions 3 and 4 carry the two totals tables as nested arrays; a non-array value must
		// already be a c__homescrn_graph.
		if (value is Sybase.PowerBuilder.PBUnboundedArray) {
			PBUnboundedArray ary = (PBUnboundedArray)(PBArray)v;
			c__homescrn_graph pow = new c__homescrn_graph();
			pow.ws_message = (PBString)(PBAny)((PBArray)ary)[1];
			pow.ws_status = (PBLong)(PBAny)((PBArray)ary)[2];
			pow.tot_dayofmonth = (PBBoundedArray)(PBArray)(PBAny)((PBArray)ary)[3];
			pow.tot_hrofday = (PBBoundedArray)(PBArray)(PBAny)((PBArray)ary)[4];
			pow.graph_title = (PBString)(PBAny)((PBArray)ary)[5];
			pow.date_used = (PBString)(PBAny)((PBArray)ary)[6];
			return pow;
		}
		return (c__homescrn_graph)value;
	}

	/// <summary>
	/// Builds the array in the same order the explicit cast reads it, so the two must change
	/// together.
	/// </summary>
	public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray ()
	{
		Sybase.PowerBuilder.PBUnboundedAnyArray ary = new Sybase.PowerBuilder.PBUnboundedAnyArray();
		ary.Add(new Sybase.PowerBuilder.PBAny((PBString)this.ws_message));
		ary.Add(new Sybase.PowerBuilder.PBAny((PBLong)this.ws_status));
		ary.Add(new Sybase.PowerBuilder.PBAny((PBArray)this.tot_dayofmonth));
		ary.Add(new Sybase.PowerBuilder.PBAny((PBArray)this.tot_hrofday));
		ary.Add(new Sybase.PowerBuilder.PBAny((PBString)this.graph_title));
		ary.Add(new Sybase.PowerBuilder.PBAny((PBString)this.date_used));
		return ary;
	}
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__homescrn_graph_ansi
{
	public string ws_message;
	public int ws_status;
	/// <summary>
	/// ByValArray with SizeConst embeds 31 elements inline in the native struct rather than a
	/// pointer to a separate array.
	/// </summary>
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 31)]
	public c__hsg_totals_ansi[] tot_dayofmonth;
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
	public c__hsg_totals_ansi[] tot_hrofday;
	public string graph_title;
	public string date_used;

	public static implicit operator c__homescrn_graph_ansi (c__homescrn_graph other)
	{
		c__homescrn_graph_ansi result = default(c__homescrn_graph_ansi);
		result.ws_message = (string)other.ws_message;
		result.ws_status = (int)other.ws_status;
		// The managed array is sized from the source array's length, while the loop below copies
		// 31 elements, reading PB index n + 1 into slot n, so n = 0 reads day 1.
		result.tot_dayofmonth = new c__hsg_totals_ansi[((PBArray)other.tot_dayofmonth).GetArray().LongLength];
		for (int i = 31, n = 0; n < i; n++) {
			result.tot_dayofmonth[n] = (c__hsg_totals_ansi)(c__hsg_totals)((PBArray)other.tot_dayofmonth)[n+1];
		}
		result.tot_hrofday = new c__hsg_totals_ansi[((PBArray)other.tot_hrofday).GetArray().LongLength];
		for (int i = 24, n = 0; n < i; n++) {
			result.tot_hrofday[n] = (c__hsg_totals_ansi)(c__hsg_totals)((PBArray)other.tot_hrofday)[n+1];
		}
		result.graph_title = (string)other.graph_title;
		result.date_used = (string)other.date_used;
		return result;
	}

	public static implicit operator c__homescrn_graph (c__homescrn_graph_ansi other)
	{
		c__homescrn_graph result = new c__homescrn_graph();
		result.ws_message = (PBString)other.ws_message;
		result.ws_status = (PBLong)other.ws_status;
		result.tot_dayofmonth = new PBBoundedArray(typeof(c__hsg_totals), new PBArray.ArrayBounds(new int[] { 1, 31 }));
		// Copies at most 31 elements, taking the count from the source array's bounds. A
		// 20-element array fills days 1 to 20 and leaves 21 to 31 as the new bounded array created
		// them. A null array, as in a default struct, throws here.
		for (int i = System.Math.Min(31, other.tot_dayofmonth.GetUpperBound(0) - other.tot_dayofmonth.GetLowerBound(0) + 1), n = 0; n < i; n++) {
			((PBArray)result.tot_dayofmonth)[n+1] = (c__hsg_totals)other.tot_dayofmonth[n];
		}
		result.tot_hrofday = new PBBoundedArray(typeof(c__hsg_totals), new PBArray.ArrayBounds(new int[] { 1, 24 }));
		// The same applies for hours: at most 24 elements go into indices 1 to 24, with slot 0
		// landing in hour 1.
		for (int i = System.Math.Min(24, other.tot_hrofday.GetUpperBound(0) - other.tot_hrofday.GetLowerBound(0) + 1), n = 0; n < i; n++) {
			((PBArray)result.tot_hrofday)[n+1] = (c__hsg_totals)other.tot_hrofday[n];
		}
		result.graph_title = (PBString)other.graph_title;
		result.date_used = (PBString)other.date_used;
		return result;
	}
}


/// <summary>
/// Mirrors the ansi struct field for field, with CharSet.Unicode marshalling strings as UTF-16 and
/// using the unicode totals element type.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__homescrn_graph_unicode
{
	public string ws_message;
	public int ws_status;
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 31)]
	public c__hsg_totals_unicode[] tot_dayofmonth;
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
	public c__hsg_totals_unicode[] tot_hrofday;
	public string graph_title;
	public string date_used;

	public static implicit operator c__homescrn_graph_unicode (c__homescrn_graph other)
	{
		c__homescrn_graph_unicode result = default(c__homescrn_graph_unicode);
		result.ws_message = (string)other.ws_message;
		result.ws_status = (int)other.ws_status;
		// As in the ansi conversion, source index n + 1 lands in slot n for all 31 days and then
		// all 24 hours.
		result.tot_dayofmonth = new c__hsg_totals_unicode[((PBArray)other.tot_dayofmonth).GetArray().LongLength];
		for (int i = 31, n = 0; n < i; n++) {
			result.tot_dayofmonth[n] = (c__hsg_totals_unicode)(c__hsg_totals)((PBArray)other.tot_dayofmonth)[n+1];
		}
		result.tot_hrofday = new c__hsg_totals_unicode[((PBArray)other.tot_hrofday).GetArray().LongLength];
		for (int i = 24, n = 0; n < i; n++) {
			result.tot_hrofday[n] = (c__hsg_totals_unicode)(c__hsg_totals)((PBArray)other.tot_hrofday)[n+1];
		}
		result.graph_title = (string)other.graph_title;
		result.date_used = (string)other.date_used;
		return result;
	}

	public static implicit operator c__homescrn_graph (c__homescrn_graph_unicode other)
	{
		c__homescrn_graph result = new c__homescrn_graph();
		result.ws_message = (PBString)other.ws_message;
		result.ws_status = (PBLong)other.ws_status;
		result.tot_dayofmonth = new PBBoundedArray(typeof(c__hsg_totals), new PBArray.ArrayBounds(new int[] { 1, 31 }));
		// Counts are capped at 31 and 24 from the managed arrays' bounds, so shorter arrays leave
		// the remaining PB elements as created.
		for (int i = System.Math.Min(31, other.tot_dayofmonth.GetUpperBound(0) - other.tot_dayofmonth.GetLowerBound(0) + 1), n = 0; n < i; n++) {
			((PBArray)result.tot_dayofmonth)[n+1] = (c__hsg_totals)other.tot_dayofmonth[n];
		}
		result.tot_hrofday = new PBBoundedArray(typeof(c__hsg_totals), new PBArray.ArrayBounds(new int[] { 1, 24 }));
		for (int i = System.Math.Min(24, other.tot_hrofday.GetUpperBound(0) - other.tot_hrofday.GetLowerBound(0) + 1), n = 0; n < i; n++) {
			((PBArray)result.tot_hrofday)[n+1] = (c__hsg_totals)other.tot_hrofday[n];
		}
		result.graph_title = (PBString)other.graph_title;
		result.date_used = (PBString)other.date_used;
		return result;
	}
}
