/*
 * Describes one facility row in a list: ids for the facility and its address, a name, a type, an
 * officer code and name, and a description. The class flattens these seven fields into an
 * any-array and rebuilds them from one by 1-based position. Two fixed-layout structs, one ANSI and
 * one Unicode, mirror the same fields for native calls, with implicit conversions in both
 * directions.
 */
using Sybase.PowerBuilder;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

[PBGroup("facility_list_det", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__facility_list_det : PBStructure
{
	/// <summary>
	/// Both ids come first here, so address_id is at position 2 in this type's any-array. In the
	/// full details structure it is at position 6, so positions are not shared between the two
	/// types.
	/// </summary>
	public PBLong facility_id = PBLong.DefaultValue;
	public PBLong address_id = PBLong.DefaultValue;
	public PBString facility_name = PBString.DefaultValue;
	public PBString facility_type = PBString.DefaultValue;
	public PBString officer_code = PBString.DefaultValue;
	public PBString officer_name = PBString.DefaultValue;
	public PBString facility_description = PBString.DefaultValue;


	#region Constructor
	public c__facility_list_det() : base()
	{
	}

	#endregion

	/// <summary>
	/// Takes base.Clone, casts it back to this type, and assigns all seven fields from this
	/// instance onto it.
	/// </summary>
	public override Object Clone()
	{
		c__facility_list_det locobj = (c__facility_list_det) base.Clone();
		locobj.facility_id = this.facility_id;
		locobj.address_id = this.address_id;
		locobj.facility_name = this.facility_name;
		locobj.facility_type = this.facility_type;
		locobj.officer_code = this.officer_code;
		locobj.officer_name = this.officer_name;
		locobj.facility_description = this.facility_description;
		return locobj;
	}

	/// <summary>
	/// An any whose payload is an unbounded array is read by position, from 1 (facility_id) through
	/// 7 (facility_description). Any other payload is cast directly and must already be a
	/// c__facility_list_det.
	/// </summary>
	public static explicit operator c__facility_list_det (PBAny val)
	{
		if (val.Value is PBUnboundedArray)
		{
			c__facility_list_det locobj = new c__facility_list_det();
			locobj.facility_id = (PBLong) (PBAny) ((PBUnboundedArray) val)[1];
			locobj.address_id = (PBLong) (PBAny) ((PBUnboundedArray) val)[2];
			locobj.facility_name = (PBString) (PBAny) ((PBUnboundedArray) val)[3];
			locobj.facility_type = (PBString) (PBAny) ((PBUnboundedArray) val)[4];
			locobj.officer_code = (PBString) (PBAny) ((PBUnboundedArray) val)[5];
			locobj.officer_name = (PBString) (PBAny) ((PBUnboundedArray) val)[6];
			locobj.facility_description = (PBString) (PBAny) ((PBUnboundedArray) val)[7];
			return locobj;
		}

		return (c__facility_list_det) val.Value;
	}

	/// <summary>
	/// Adds the fields in the same order the conversion above reads them, giving seven elements.
	/// Changing the order in only one of the two methods shifts every later field.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray buffer = new PBUnboundedAnyArray();
		buffer.Add(new PBAny(this.facility_id));
		buffer.Add(new PBAny(this.address_id));
		buffer.Add(new PBAny(this.facility_name));
		buffer.Add(new PBAny(this.facility_type));
		buffer.Add(new PBAny(this.officer_code));
		buffer.Add(new PBAny(this.officer_name));
		buffer.Add(new PBAny(this.facility_description));
		return buffer;
	}

}

/// <summary>
/// Sequential layout with Pack = 1 puts the two Int32 ids first with no padding, followed by five
/// strings marshaled as ANSI.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
public struct c__facility_list_det_ansi
{
	public Int32 facility_id;
	public Int32 address_id;
	public String facility_name;
	public String facility_type;
	public String officer_code;
	public String officer_name;
	public String facility_description;
	public static implicit operator c__facility_list_det_ansi (c__facility_list_det other)
	{
		c__facility_list_det_ansi outValue = new c__facility_list_det_ansi();
		outValue.facility_id = other.facility_id;
		outValue.address_id = other.address_id;
		outValue.facility_name = other.facility_name;
		outValue.facility_type = other.facility_type;
		outValue.officer_code = other.officer_code;
		outValue.officer_name = other.officer_name;
		outValue.facility_description = other.facility_description;
		return outValue;
	}
	
	public static implicit operator c__facility_list_det(c__facility_list_det_ansi other)
	{
		c__facility_list_det outValue = new c__facility_list_det();
		outValue.facility_id = other.facility_id;
		outValue.address_id = other.address_id;
		outValue.facility_name = other.facility_name;
		outValue.facility_type = other.facility_type;
		outValue.officer_code = other.officer_code;
		outValue.officer_name = other.officer_name;
		outValue.facility_description = other.facility_description;
		return outValue;
	}
}

/// <summary>
/// Has the same seven fields in the same order as the ANSI struct, with strings marshaled as UTF-16
/// through CharSet.Unicode.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__facility_list_det_unicode
{
	public Int32 facility_id;
	public Int32 address_id;
	public String facility_name;
	public String facility_type;
	public String officer_code;
	public String officer_name;
	public String facility_description;
	public static implicit operator c__facility_list_det_unicode (c__facility_list_det other)
	{
		c__facility_list_det_unicode outValue = new c__facility_list_det_unicode();
		outValue.facility_id = other.facility_id;
		outValue.address_id = other.address_id;
		outValue.facility_name = other.facility_name;
		outValue.facility_type = other.facility_type;
		outValue.officer_code = other.officer_code;
		outValue.officer_name = other.officer_name;
		outValue.facility_description = other.facility_description;
		return outValue;
	}
	
	public static implicit operator c__facility_list_det(c__facility_list_det_unicode other)
	{
		c__facility_list_det outValue = new c__facility_list_det();
		outValue.facility_id = other.facility_id;
		outValue.address_id = other.address_id;
		outValue.facility_name = other.facility_name;
		outValue.facility_type = other.facility_type;
		outValue.officer_code = other.officer_code;
		outValue.officer_name = other.officer_name;
		outValue.facility_description = other.facility_description;
		return outValue;
	}
}
