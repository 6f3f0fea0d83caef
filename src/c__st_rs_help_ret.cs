/*
 * A two-string PowerBuilder structure holding help text and a document name. It converts from a
 * PBAny, either a two-slot positional array or a wrapped instance, flattens back to an array in
 * the same order, and clones. Slot 1 is the help text and slot 2 is the document name in both
 * directions.
 */
using Sybase.PowerBuilder;

[PBGroup("st_rs_help_ret", PBGroupType.Structure, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
public class c__st_rs_help_ret : PBStructure
{
	public PBString s_help_text = PBString.DefaultValue;
	
	public PBString s_doc_name = PBString.DefaultValue;

	/// <summary>
	/// A positional array is read from slots 1 and 2; any other value is cast directly to this
	/// class.
	/// </summary>
	public static explicit operator c__st_rs_help_ret(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
			return new c__st_rs_help_ret()
			{
				s_help_text = (PBString)(PBAny)a[1],
				s_doc_name = (PBString)(PBAny)a[2],
			};
		}
		else
		{
			return (c__st_rs_help_ret)v.Value;
		}
	}

	/// <summary>
	/// The base clone is taken first, then both strings are assigned from this instance.
	/// </summary>
	public override object Clone()
	{
		c__st_rs_help_ret values = (c__st_rs_help_ret)base.Clone();
		values.s_help_text = this.s_help_text;
		values.s_doc_name = this.s_doc_name;
		return values;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray array = new PBUnboundedAnyArray();
		array.Add(new PBAny(this.s_help_text));
		array.Add(new PBAny(this.s_doc_name));
		return array;
	}
}
