/*
 * Holds a five-field web-service result record and converts it between PowerBuilder values and
 * plain structs for native calls. The class copies its fields in Clone, builds itself from a PBAny
 * holding either an array or an instance, and flattens into an any-array in the fixed order
 * status, message, ticket, id, system. Two sequential structs packed to 1 byte mirror that order
 * with Int32 and ANSI or wide string pointers, and implicit operators copy each field both ways.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Reflect;
using Sybase.PowerBuilder.Data;

[PBGroup("ws_result", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__ws_result:PBStructure
{
	public override object Clone()
	{
		// The base clone is cast back to this type, then every field is set explicitly so the copy
		// carries all five values.
		c__ws_result clone = (c__ws_result) base.Clone();
		clone.ws_status = this.ws_status;
		clone.ws_message = this.ws_message;
		clone.infoxpert_ticket = this.infoxpert_ticket;
		clone.name_id = this.name_id;
		clone.ws_edms_system = this.ws_edms_system;
		return clone;
	}

	public static explicit operator c__ws_result(PBAny v)
	{
		// An array payload is unpacked field by field; any other payload is assumed to already be
		// this structure.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray a = (PBUnboundedArray) v;
			c__ws_result s = new c__ws_result();
			// Positions 1 to 5 match the order ToUnboundedAnyArray appends, so the two must change
			// together.
			s.ws_status = (PBLong) (PBAny) a[1];
			s.ws_message = (PBString) (PBAny) a[2];
			s.infoxpert_ticket = (PBString) (PBAny) a[3];
			s.name_id = (PBLong) (PBAny) a[4];
			s.ws_edms_system = (PBString) (PBAny) a[5];
			return s;
		}
		return (c__ws_result) v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		// Each field is wrapped in a PBAny and appended; the resulting array has five entries.
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		a.Add(new PBAny(ws_status));
		a.Add(new PBAny(ws_message));
		a.Add(new PBAny(infoxpert_ticket));
		a.Add(new PBAny(name_id));
		a.Add(new PBAny(ws_edms_system));
		return a;
	}

	public PBLong ws_status = PBLong.DefaultValue;

	public PBString ws_message = PBString.DefaultValue;

	public PBString infoxpert_ticket = PBString.DefaultValue;

	public PBLong name_id = PBLong.DefaultValue;

	public PBString ws_edms_system = PBString.DefaultValue;

}
/// <summary>
/// Field order and Pack=1 fix the native layout, so reordering fields changes what unmanaged code
/// reads.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct c__ws_result_ansi
{
	public Int32 ws_status;

	[MarshalAs(UnmanagedType.LPStr)]
	public string ws_message;

	[MarshalAs(UnmanagedType.LPStr)]
	public string infoxpert_ticket;

	public Int32 name_id;

	[MarshalAs(UnmanagedType.LPStr)]
	public string ws_edms_system;

	public static implicit operator c__ws_result_ansi(c__ws_result other)
	{
		c__ws_result_ansi result = new c__ws_result_ansi();
		// Each PB value is unwrapped to its CLR type before it is stored for marshaling.
		result.ws_status = (Int32)(PBLong)other.ws_status;
		result.ws_message = (string)(PBString)other.ws_message;
		result.infoxpert_ticket = (string)(PBString)other.infoxpert_ticket;
		result.name_id = (Int32)(PBLong)other.name_id;
		result.ws_edms_system = (string)(PBString)other.ws_edms_system;
		return result;
	}

	public static implicit operator c__ws_result(c__ws_result_ansi other)
	{
		c__ws_result result = new c__ws_result();
		result.ws_status = (PBLong)other.ws_status;
		result.ws_message = (PBString)other.ws_message;
		result.infoxpert_ticket = (PBString)other.infoxpert_ticket;
		result.name_id = (PBLong)other.name_id;
		result.ws_edms_system = (PBString)other.ws_edms_system;
		return result;
	}
}

/// <summary>
/// Same layout as the ANSI form, but strings marshal as wide-character pointers.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode, Pack=1)]
public struct c__ws_result_unicode
{
	public Int32 ws_status;

	[MarshalAs(UnmanagedType.LPWStr)]
	public string ws_message;

	[MarshalAs(UnmanagedType.LPWStr)]
	public string infoxpert_ticket;

	public Int32 name_id;

	[MarshalAs(UnmanagedType.LPWStr)]
	public string ws_edms_system;

	public static implicit operator c__ws_result_unicode(c__ws_result other)
	{
		c__ws_result_unicode result = new c__ws_result_unicode();
		// Same per-field unwrapping as the ANSI conversion, keeping both structs interchangeable.
		result.ws_status = (Int32)(PBLong)other.ws_status;
		result.ws_message = (string)(PBString)other.ws_message;
		result.infoxpert_ticket = (string)(PBString)other.infoxpert_ticket;
		result.name_id = (Int32)(PBLong)other.name_id;
		result.ws_edms_system = (string)(PBString)other.ws_edms_system;
		return result;
	}

	public static implicit operator c__ws_result(c__ws_result_unicode other)
	{
		c__ws_result result = new c__ws_result();
		result.ws_status = (PBLong)other.ws_status;
		result.ws_message = (PBString)other.ws_message;
		result.infoxpert_ticket = (PBString)other.infoxpert_ticket;
		result.name_id = (PBLong)other.name_id;
		result.ws_edms_system = (PBString)other.ws_edms_system;
		return result;
	}
}
