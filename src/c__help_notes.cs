/*
 * Holds help text, a help URL, a status message and a status code, and converts them between a PB
 * structure, a positional Any array and two interop structs. The explicit cast from an Any and
 * ToUnboundedAnyArray both use the order help_text, help_url, ws_message, ws_status at 1-based
 * positions 1 to 4, so a field added to one must be added to the other at the same position. The
 * ansi and unicode structs differ only in how their strings are marshalled, and each converts to
 * and from the class field by field.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using System.Runtime.InteropServices;

/// <group>help_notes</group>
/// <library_path>c:\devt\elrilin\belnenor\talrotec.pbl</library_path>
public class c__help_notes : Sybase.PowerBuilder.PBStructure
{
	public Sybase.PowerBuilder.PBString help_text = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString help_url = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;

	/// <summary>
	/// The fields are reassigned after base.Clone so the copy carries this instance's four values.
	/// </summary>
	public override object Clone ()
	{
		c__help_notes copy = (c__help_notes) base.Clone ();
		copy.help_text = this.help_text;
		copy.help_url = this.help_url;
		copy.ws_message = this.ws_message;
		copy.ws_status = this.ws_status;
		return copy;
	}

	public static explicit operator c__help_notes (Sybase.PowerBuilder.PBAny v)
	{
		object value = v.Value;
		// A packed Any array is unpacked by position; any other value must already be a
		// c__help_notes, or the final cast throws InvalidCastException.
		if (value is Sybase.PowerBuilder.PBUnboundedArray) {
			PBUnboundedArray ary = (PBUnboundedArray)(PBArray)v;
			c__help_notes pow = new c__help_notes();
			pow.help_text = (PBString)(PBAny)((PBArray)ary)[1];
			pow.help_url = (PBString)(PBAny)((PBArray)ary)[2];
			pow.ws_message = (PBString)(PBAny)((PBArray)ary)[3];
			pow.ws_status = (PBLong)(PBAny)((PBArray)ary)[4];
			return pow;
		}
		return (c__help_notes)value;
	}

	public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray ()
	{
		Sybase.PowerBuilder.PBUnboundedAnyArray ary = new Sybase.PowerBuilder.PBUnboundedAnyArray();
		ary.Add(new Sybase.PowerBuilder.PBAny((PBString)this.help_text));
		ary.Add(new Sybase.PowerBuilder.PBAny((PBString)this.help_url));
		ary.Add(new Sybase.PowerBuilder.PBAny((PBString)this.ws_message));
		ary.Add(new Sybase.PowerBuilder.PBAny((PBLong)this.ws_status));
		return ary;
	}
}

/// <summary>
/// Sequential layout with Pack = 1 places the fields in declared order with no padding, so
/// reordering them changes the native layout; strings use the default ANSI marshalling.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__help_notes_ansi
{
	public string help_text;
	public string help_url;
	public string ws_message;
	public int ws_status;

	public static implicit operator c__help_notes_ansi (c__help_notes other)
	{
		return new c__help_notes_ansi {
			help_text = (string)other.help_text,
			help_url = (string)other.help_url,
			ws_message = (string)other.ws_message,
			ws_status = (int)other.ws_status
		};
	}

	public static implicit operator c__help_notes (c__help_notes_ansi other)
	{
		c__help_notes pow = new c__help_notes();
		pow.help_text = (PBString)other.help_text;
		pow.help_url = (PBString)other.help_url;
		pow.ws_message = (PBString)other.ws_message;
		pow.ws_status = (PBLong)other.ws_status;
		return pow;
	}
}


/// <summary>
/// Same layout as the ansi struct, but CharSet.Unicode marshals the strings as UTF-16.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__help_notes_unicode
{
	public string help_text;
	public string help_url;
	public string ws_message;
	public int ws_status;

	public static implicit operator c__help_notes_unicode (c__help_notes other)
	{
		return new c__help_notes_unicode {
			help_text = (string)other.help_text,
			help_url = (string)other.help_url,
			ws_message = (string)other.ws_message,
			ws_status = (int)other.ws_status
		};
	}

	public static implicit operator c__help_notes (c__help_notes_unicode other)
	{
		c__help_notes gc__help_notes = new c__help_notes();
		gc__help_notes.help_text = (PBString)other.help_text;
		gc__help_notes.help_url = (PBString)other.help_url;
		gc__help_notes.ws_message = (PBString)other.ws_message;
		gc__help_notes.ws_status = (PBLong)other.ws_status;
		return gc__help_notes;
	}
}
