/*
 * Defines PowerBuilder structure types for booking availability lists, bulk action completion and
 * centre lists. Each comes as a PBStructure class plus flat ANSI and Unicode structs for
 * marshalling. Each class converts to a PBAny by packing its fields, in declaration order, into an
 * unbounded any-array. It converts back by reading them by 1-based position, so the packing and
 * unpacking methods must list fields in the same order. Clone copies the base state and then gives
 * the copy its own clones of array fields. The flat structs carry only scalar and string fields,
 * so array members are lost on a round trip through them.
 */
using System;
using Sybase.PowerBuilder;
using System.Runtime.InteropServices;

/// <summary>
/// Sequential layout with Pack=1 marshals the fields in declaration order with no padding, and
/// CharSet.Unicode marshals the strings as UTF-16; reordering or inserting fields changes the
/// native layout.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__booking_details_unicode
{
	public DateTime booking_date;
	public int available_count;
	public int booked_count;
	public string service_stopped;
	public string reason;
	
	/// <summary>
	/// Copies the five fields one to one into a new struct; the struct is a value type, so the
	/// result is independent of later changes to the struct copy.
	/// </summary>
	public static implicit operator c__booking_details_unicode(c__booking_details other) 
	{
		c__booking_details_unicode ret_val = new c__booking_details_unicode();

		ret_val.booking_date = other.booking_date; 
		ret_val.available_count = other.available_count; 
		ret_val.booked_count = other.booked_count; 
		ret_val.service_stopped = other.service_stopped; 
		ret_val.reason = other.reason; 

		return ret_val;
	}

	/// <summary>
	/// Reverse of the conversion above, building a new c__booking_details from the struct's five
	/// fields.
	/// </summary>
	public static implicit operator c__booking_details(c__booking_details_unicode other) 
	{
		c__booking_details ret_val = new c__booking_details();

		ret_val.booking_date = other.booking_date; 
		ret_val.available_count = other.available_count; 
		ret_val.booked_count = other.booked_count; 
		ret_val.service_stopped = other.service_stopped; 
		ret_val.reason = other.reason; 

		return ret_val;
	}
	
}


/// <summary>
/// The attribute registers this class as the PowerBuilder structure named booking_list.
/// </summary>
[PBGroupAttribute("booking_list",PBGroupType.Structure,@"c:\devt\elrilin\belnenor\talrotec.pbl",null)]
public class c__booking_list:PBStructure
{
	public PBLong ws_status =  PBLong.DefaultValue;
	public PBString ws_message =  PBString.DefaultValue;
	/// <summary>
	/// Element type is c__booking_details, given both to the attribute and to the array
	/// constructor; this is the only member that the flat booking_list structs below do not carry.
	/// </summary>
	[PBArrayAttribute(typeof(c__booking_details))]
	public PBUnboundedArray booking_dets =  new PBUnboundedArray(typeof(c__booking_details));
	public PBString address =  PBString.DefaultValue;
	public PBString service_request_function =  PBString.DefaultValue;
	public PBString area =  PBString.DefaultValue;
	public PBString sub_area =  PBString.DefaultValue;
	public PBString provider =  PBString.DefaultValue;
	public PBLong max_count =  PBLong.DefaultValue;
	public PBString response =  PBString.DefaultValue;
	public PBString include_sunday =  PBString.DefaultValue;
	public PBString include_saturday =  PBString.DefaultValue;
	public PBString include_holidays =  PBString.DefaultValue;
	public PBString include_sholidays =  PBString.DefaultValue;

	/// <summary>
	/// base.Clone supplies the new instance, and each field is then reassigned from this one.
	/// </summary>
	public override object Clone()
	{
		c__booking_list clone = (c__booking_list) base.Clone();
		clone.ws_status = this.ws_status;
		clone.ws_message = this.ws_message;
		// The array is cloned rather than shared, so adding or changing elements on the copy
		// leaves the original's booking_dets untouched.
		clone.booking_dets = (PBUnboundedArray) this.booking_dets.Clone();
		clone.address = this.address;
		clone.service_request_function = this.service_request_function;
		clone.area = this.area;
		clone.sub_area = this.sub_area;
		clone.provider = this.provider;
		clone.max_count = this.max_count;
		clone.response = this.response;
		clone.include_sunday = this.include_sunday;
		clone.include_saturday = this.include_saturday;
		clone.include_holidays = this.include_holidays;
		clone.include_sholidays = this.include_sholidays;
		return clone;
	}

	/// <summary>
	/// Accepts either a packed array, as produced by ToUnboundedAnyArray, or a PBAny that already
	/// holds a c__booking_list.
	/// </summary>
	public static explicit operator c__booking_list(PBAny v)
	{
		if( v.Value is PBUnboundedArray )
		{
			PBUnboundedArray t = (PBUnboundedArray) v;
			c__booking_list ret_val = new c__booking_list();
			// Positions start at 1 and follow the Add order in ToUnboundedAnyArray; for example
			// max_count is the ninth value added, so it is read back at [9].
			ret_val.ws_status = (PBLong) (PBAny) ((PBArray) t)[1];  
			ret_val.ws_message = (PBString) (PBAny) ((PBArray) t)[2];  
			// The nested array travels as a single element, so position 3 is cast through PBArray
			// back to PBUnboundedArray rather than unpacked further.
			ret_val.booking_dets = (PBUnboundedArray) (PBArray) (PBAny) ((PBArray) t)[3];  
			ret_val.address = (PBString) (PBAny) ((PBArray) t)[4];  
			ret_val.service_request_function = (PBString) (PBAny) ((PBArray) t)[5];  
			ret_val.area = (PBString) (PBAny) ((PBArray) t)[6];  
			ret_val.sub_area = (PBString) (PBAny) ((PBArray) t)[7];  
			ret_val.provider = (PBString) (PBAny) ((PBArray) t)[8];  
			ret_val.max_count = (PBLong) (PBAny) ((PBArray) t)[9];  
			ret_val.response = (PBString) (PBAny) ((PBArray) t)[10];  
			ret_val.include_sunday = (PBString) (PBAny) ((PBArray) t)[11];  
			ret_val.include_saturday = (PBString) (PBAny) ((PBArray) t)[12];  
			ret_val.include_holidays = (PBString) (PBAny) ((PBArray) t)[13];  
			ret_val.include_sholidays = (PBString) (PBAny) ((PBArray) t)[14];  
			return ret_val;
		}
		// Any other held value is cast directly, so it must already be a c__booking_list for this
		// to succeed.
		return (c__booking_list) v.Value;
	}

	/// <summary>
	/// Produces the 14-element layout that the explicit PBAny conversion reads; a field added to
	/// the class needs a matching Add here and a matching index there.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() 
	{
		PBUnboundedAnyArray ret_val = new PBUnboundedAnyArray();
		ret_val.Add(new PBAny(this.ws_status)); 
		ret_val.Add(new PBAny(this.ws_message)); 
		// Cast to PBArray so the whole array is wrapped as one element, read back at position 3.
		ret_val.Add(new PBAny((PBArray) this.booking_dets)); 
		ret_val.Add(new PBAny(this.address)); 
		ret_val.Add(new PBAny(this.service_request_function)); 
		ret_val.Add(new PBAny(this.area)); 
		ret_val.Add(new PBAny(this.sub_area)); 
		ret_val.Add(new PBAny(this.provider)); 
		ret_val.Add(new PBAny(this.max_count)); 
		ret_val.Add(new PBAny(this.response)); 
		ret_val.Add(new PBAny(this.include_sunday)); 
		ret_val.Add(new PBAny(this.include_saturday)); 
		ret_val.Add(new PBAny(this.include_holidays)); 
		ret_val.Add(new PBAny(this.include_sholidays)); 

		return (PBUnboundedAnyArray) ret_val;		
	}
}


/// <summary>
/// Without a CharSet, the strings marshal with the default ANSI encoding; otherwise this matches
/// the Unicode struct below, and both leave out booking_dets.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__booking_list_ansi
{
	public int ws_status;
	public string ws_message;
	public string address;
	public string service_request_function;
	public string area;
	public string sub_area;
	public string provider;
	public int max_count;
	public string response;
	public string include_sunday;
	public string include_saturday;
	public string include_holidays;
	public string include_sholidays;
	
	/// <summary>
	/// Copies the 13 scalar and string fields; relies on implicit conversions from the PowerBuilder
	/// value types to int and string.
	/// </summary>
	public static implicit operator c__booking_list_ansi(c__booking_list other) 
	{
		c__booking_list_ansi ret_val = new c__booking_list_ansi();

		ret_val.ws_status = other.ws_status; 
		ret_val.ws_message = other.ws_message; 
		ret_val.address = other.address; 
		ret_val.service_request_function = other.service_request_function; 
		ret_val.area = other.area; 
		ret_val.sub_area = other.sub_area; 
		ret_val.provider = other.provider; 
		ret_val.max_count = other.max_count; 
		ret_val.response = other.response; 
		ret_val.include_sunday = other.include_sunday; 
		ret_val.include_saturday = other.include_saturday; 
		ret_val.include_holidays = other.include_holidays; 
		ret_val.include_sholidays = other.include_sholidays; 

		return ret_val;
	}

	/// <summary>
	/// booking_dets is not set here, so the result keeps the empty array from the field initializer
	/// and any booking details are not restored.
	/// </summary>
	public static implicit operator c__booking_list(c__booking_list_ansi other) 
	{
		c__booking_list ret_val = new c__booking_list();

		ret_val.ws_status = other.ws_status; 
		ret_val.ws_message = other.ws_message; 
		ret_val.address = other.address; 
		ret_val.service_request_function = other.service_request_function; 
		ret_val.area = other.area; 
		ret_val.sub_area = other.sub_area; 
		ret_val.provider = other.provider; 
		ret_val.max_count = other.max_count; 
		ret_val.response = other.response; 
		ret_val.include_sunday = other.include_sunday; 
		ret_val.include_saturday = other.include_saturday; 
		ret_val.include_holidays = other.include_holidays; 
		ret_val.include_sholidays = other.include_sholidays; 

		return ret_val;
	}
	
}


/// <summary>
/// Same fields and order as the ANSI struct, but strings marshal as UTF-16.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__booking_list_unicode
{
	public int ws_status;
	public string ws_message;
	public string address;
	public string service_request_function;
	public string area;
	public string sub_area;
	public string provider;
	public int max_count;
	public string response;
	public string include_sunday;
	public string include_saturday;
	public string include_holidays;
	public string include_sholidays;
	
	public static implicit operator c__booking_list_unicode(c__booking_list other) 
	{
		c__booking_list_unicode ret_val = new c__booking_list_unicode();

		ret_val.ws_status = other.ws_status; 
		ret_val.ws_message = other.ws_message; 
		ret_val.address = other.address; 
		ret_val.service_request_function = other.service_request_function; 
		ret_val.area = other.area; 
		ret_val.sub_area = other.sub_area; 
		ret_val.provider = other.provider; 
		ret_val.max_count = other.max_count; 
		ret_val.response = other.response; 
		ret_val.include_sunday = other.include_sunday; 
		ret_val.include_saturday = other.include_saturday; 
		ret_val.include_holidays = other.include_holidays; 
		ret_val.include_sholidays = other.include_sholidays; 

		return ret_val;
	}

	/// <summary>
	/// As with the ANSI struct, booking_dets is left as the initializer's new array.
	/// </summary>
	public static implicit operator c__booking_list(c__booking_list_unicode other) 
	{
		c__booking_list ret_val = new c__booking_list();

		ret_val.ws_status = other.ws_status; 
		ret_val.ws_message = other.ws_message; 
		ret_val.address = other.address; 
		ret_val.service_request_function = other.service_request_function; 
		ret_val.area = other.area; 
		ret_val.sub_area = other.sub_area; 
		ret_val.provider = other.provider; 
		ret_val.max_count = other.max_count; 
		ret_val.response = other.response; 
		ret_val.include_sunday = other.include_sunday; 
		ret_val.include_saturday = other.include_saturday; 
		ret_val.include_holidays = other.include_holidays; 
		ret_val.include_sholidays = other.include_sholidays; 

		return ret_val;
	}
	
}


/// <summary>
/// Registered as the PowerBuilder structure bulk_action_complete.
/// </summary>
[PBGroupAttribute("bulk_action_complete",PBGroupType.Structure,@"c:\devt\elrilin\belnenor\talrotec.pbl",null)]
public class c__bulk_action_complete:PBStructure
{
	/// <summary>
	/// Both id members are arrays of PBLong; each is cloned in Clone and packed as one array
	/// element in ToUnboundedAnyArray.
	/// </summary>
	[PBArrayAttribute(typeof(PBLong))]
	public PBUnboundedLongArray action_id =  new PBUnboundedLongArray();
	[PBArrayAttribute(typeof(PBLong))]
	public PBUnboundedLongArray request_id =  new PBUnboundedLongArray();
	public PBString completed_code =  PBString.DefaultValue;
	public PBString comments =  PBString.DefaultValue;
	public PBDateTime completed_date =  PBDateTime.DefaultValue;

	public override object Clone()
	{
		c__bulk_action_complete clone = (c__bulk_action_complete) base.Clone();
		// Each long array is cloned so the copy does not share either array object with the
		// original.
		clone.action_id = (PBUnboundedLongArray) this.action_id.Clone();
		clone.request_id = (PBUnboundedLongArray) this.request_id.Clone();
		clone.completed_code = this.completed_code;
		clone.comments = this.comments;
		clone.completed_date = this.completed_date;
		return clone;
	}

	public static explicit operator c__bulk_action_complete(PBAny v)
	{
		if( v.Value is PBUnboundedArray )
		{
			PBUnboundedArray t = (PBUnboundedArray) v;
			c__bulk_action_complete ret_val = new c__bulk_action_complete();
			// Positions 1 and 2 hold the two long arrays, matching the first two Adds in
			// ToUnboundedAnyArray; scalar fields follow at 3 to 5.
			ret_val.action_id = (PBUnboundedLongArray) (PBArray) (PBAny) ((PBArray) t)[1];  
			ret_val.request_id = (PBUnboundedLongArray) (PBArray) (PBAny) ((PBArray) t)[2];  
			ret_val.completed_code = (PBString) (PBAny) ((PBArray) t)[3];  
			ret_val.comments = (PBString) (PBAny) ((PBArray) t)[4];  
			ret_val.completed_date = (PBDateTime) (PBAny) ((PBArray) t)[5];  
			return ret_val;
		}
		// A PBAny holding the structure itself is cast directly.
		return (c__bulk_action_complete) v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray() 
	{
		PBUnboundedAnyArray ret_val = new PBUnboundedAnyArray();
		// The arrays are added first, before the scalars, so the index order in the explicit
		// conversion must keep them at positions 1 and 2.
		ret_val.Add(new PBAny((PBArray) this.action_id)); 
		ret_val.Add(new PBAny((PBArray) this.request_id)); 
		ret_val.Add(new PBAny(this.completed_code)); 
		ret_val.Add(new PBAny(this.comments)); 
		ret_val.Add(new PBAny(this.completed_date)); 

		return (PBUnboundedAnyArray) ret_val;		
	}
}


/// <summary>
/// Carries only the completion code, comments and date; both id arrays are absent from the
/// marshalled layout.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__bulk_action_complete_ansi
{
	public string completed_code;
	public string comments;
	public DateTime completed_date;
	
	public static implicit operator c__bulk_action_complete_ansi(c__bulk_action_complete other) 
	{
		c__bulk_action_complete_ansi ret_val = new c__bulk_action_complete_ansi();

		ret_val.completed_code = other.completed_code; 
		ret_val.comments = other.comments; 
		ret_val.completed_date = other.completed_date; 

		return ret_val;
	}

	/// <summary>
	/// action_id and request_id stay as the empty arrays from the field initializers.
	/// </summary>
	public static implicit operator c__bulk_action_complete(c__bulk_action_complete_ansi other) 
	{
		c__bulk_action_complete ret_val = new c__bulk_action_complete();

		ret_val.completed_code = other.completed_code; 
		ret_val.comments = other.comments; 
		ret_val.completed_date = other.completed_date; 

		return ret_val;
	}
	
}


/// <summary>
/// Unicode counterpart of the ANSI struct, with the same three fields in the same order.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__bulk_action_complete_unicode
{
	public string completed_code;
	public string comments;
	public DateTime completed_date;
	
	public static implicit operator c__bulk_action_complete_unicode(c__bulk_action_complete other) 
	{
		c__bulk_action_complete_unicode ret_val = new c__bulk_action_complete_unicode();

		ret_val.completed_code = other.completed_code; 
		ret_val.comments = other.comments; 
		ret_val.completed_date = other.completed_date; 

		return ret_val;
	}

	/// <summary>
	/// As with the ANSI struct, the id arrays are not restored.
	/// </summary>
	public static implicit operator c__bulk_action_complete(c__bulk_action_complete_unicode other) 
	{
		c__bulk_action_complete ret_val = new c__bulk_action_complete();

		ret_val.completed_code = other.completed_code; 
		ret_val.comments = other.comments; 
		ret_val.completed_date = other.completed_date; 

		return ret_val;
	}
	
}


/// <summary>
/// Registered as centre_details; used as the element type of centre_list.centre_det.
/// </summary>
[PBGroupAttribute("centre_details",PBGroupType.Structure,@"c:\devt\elrilin\belnenor\talrotec.pbl",null)]
public class c__centre_details:PBStructure
{
	public PBString centre_code =  PBString.DefaultValue;
	public PBString centre_name =  PBString.DefaultValue;

	public override object Clone()
	{
		c__centre_details clone = (c__centre_details) base.Clone();
		clone.centre_code = this.centre_code;
		clone.centre_name = this.centre_name;
		return clone;
	}

	/// <summary>
	/// Unpacks position 1 as centre_code and 2 as centre_name, the order ToUnboundedAnyArray adds
	/// them.
	/// </summary>
	public static explicit operator c__centre_details(PBAny v)
	{
		if( v.Value is PBUnboundedArray )
		{
			PBUnboundedArray t = (PBUnboundedArray) v;
			c__centre_details ret_val = new c__centre_details();
			ret_val.centre_code = (PBString) (PBAny) ((PBArray) t)[1];  
			ret_val.centre_name = (PBString) (PBAny) ((PBArray) t)[2];  
			return ret_val;
		}
		return (c__centre_details) v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray() 
	{
		PBUnboundedAnyArray ret_val = new PBUnboundedAnyArray();
		ret_val.Add(new PBAny(this.centre_code)); 
		ret_val.Add(new PBAny(this.centre_name)); 

		return (PBUnboundedAnyArray) ret_val;		
	}
}


/// <summary>
/// Both fields are strings, so the ANSI and Unicode structs differ only in how those strings are
/// encoded when marshalled.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__centre_details_ansi
{
	public string centre_code;
	public string centre_name;
	
	public static implicit operator c__centre_details_ansi(c__centre_details other) 
	{
		c__centre_details_ansi ret_val = new c__centre_details_ansi();

		ret_val.centre_code = other.centre_code; 
		ret_val.centre_name = other.centre_name; 

		return ret_val;
	}

	public static implicit operator c__centre_details(c__centre_details_ansi other) 
	{
		c__centre_details ret_val = new c__centre_details();

		ret_val.centre_code = other.centre_code; 
		ret_val.centre_name = other.centre_name; 

		return ret_val;
	}
	
}


[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__centre_details_unicode
{
	public string centre_code;
	public string centre_name;
	
	public static implicit operator c__centre_details_unicode(c__centre_details other) 
	{
		c__centre_details_unicode ret_val = new c__centre_details_unicode();

		ret_val.centre_code = other.centre_code; 
		ret_val.centre_name = other.centre_name; 

		return ret_val;
	}

	public static implicit operator c__centre_details(c__centre_details_unicode other) 
	{
		c__centre_details ret_val = new c__centre_details();

		ret_val.centre_code = other.centre_code; 
		ret_val.centre_name = other.centre_name; 

		return ret_val;
	}
	
}


/// <summary>
/// Registered as centre_list; unlike booking_list, the array comes first here and the status fields
/// follow it.
/// </summary>
[PBGroupAttribute("centre_list",PBGroupType.Structure,@"c:\devt\elrilin\belnenor\talrotec.pbl",null)]
public class c__centre_list:PBStructure
{
	[PBArrayAttribute(typeof(c__centre_details))]
	public PBUnboundedArray centre_det =  new PBUnboundedArray(typeof(c__centre_details));
	public PBLong ws_status =  PBLong.DefaultValue;
	public PBString ws_message =  PBString.DefaultValue;

	public override object Clone()
	{
		c__centre_list clone = (c__centre_list) base.Clone();
		// The element array is cloned so the copy's list of centres is separate from the
		// original's.
		clone.centre_det = (PBUnboundedArray) this.centre_det.Clone();
		clone.ws_status = this.ws_status;
		clone.ws_message = this.ws_message;
		return clone;
	}

	public static explicit operator c__centre_list(PBAny v)
	{
		if( v.Value is PBUnboundedArray )
		{
			PBUnboundedArray t = (PBUnboundedArray) v;
			c__centre_list ret_val = new c__centre_list();
			// Position 1 is the centre_det array and positions 2 and 3 are ws_status and
			// ws_message, so indices differ from booking_list even where field names match.
			ret_val.centre_det = (PBUnboundedArray) (PBArray) (PBAny) ((PBArray) t)[1];  
			ret_val.ws_status = (PBLong) (PBAny) ((PBArray) t)[2];  
			ret_val.ws_message = (PBString) (PBAny) ((PBArray) t)[3];  
			return ret_val;
		}
		// A PBAny that already holds a c__booking_list-style structure of this type is cast
		// directly.
		return (c__centre_list) v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray() 
	{
		PBUnboundedAnyArray ret_val = new PBUnboundedAnyArray();
		// Array first, matching position 1 in the explicit conversion.
		ret_val.Add(new PBAny((PBArray) this.centre_det)); 
		ret_val.Add(new PBAny(this.ws_status)); 
		ret_val.Add(new PBAny(this.ws_message)); 

		return (PBUnboundedAnyArray) ret_val;		
	}
}


/// <summary>
/// Holds only the status and message; centre_det cannot be represented in this flat layout.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__centre_list_ansi
{
	public int ws_status;
	public string ws_message;
	
	public static implicit operator c__centre_list_ansi(c__centre_list other) 
	{
		c__centre_list_ansi ret_val = new c__centre_list_ansi();

		ret_val.ws_status = other.ws_status; 
		ret_val.ws_message = other.ws_message; 

		return ret_val;
	}

	/// <summary>
	/// The result's centre_det is the empty array from the field initializer.
	/// </summary>
	public static implicit operator c__centre_list(c__centre_list_ansi other) 
	{
		c__centre_list ret_val = new c__centre_list();

		ret_val.ws_status = other.ws_status; 
		ret_val.ws_message = other.ws_message; 

		return ret_val;
	}
	
}


/// <summary>
/// Unicode counterpart with the same two fields.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__centre_list_unicode
{
	public int ws_status;
	public string ws_message;
	
	public static implicit operator c__centre_list_unicode(c__centre_list other) 
	{
		c__centre_list_unicode ret_val = new c__centre_list_unicode();

		ret_val.ws_status = other.ws_status; 
		ret_val.ws_message = other.ws_message; 

		return ret_val;
	}

	/// <summary>
	/// As with the ANSI struct, centre_det is not restored.
	/// </summary>
	public static implicit operator c__centre_list(c__centre_list_unicode other) 
	{
		c__centre_list ret_val = new c__centre_list();

		ret_val.ws_status = other.ws_status; 
		ret_val.ws_message = other.ws_message; 

		return ret_val;
	}
	
}
