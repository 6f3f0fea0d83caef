/*
 * Maps PowerBuilder structures to .NET so they can travel two ways: inside the PowerBuilder
 * runtime as PBAny values and positional arrays, and across native calls as sequential structs
 * holding ANSI or UTF-16 string pointers. Each PBStructure class lays its fields out in one fixed
 * order. Its PBAny cast reads that order back by 1-based position, and ToUnboundedAnyArray writes
 * it out the same way. Each native struct has a pair of implicit conversions that copy field by
 * field to and from its managed class. A struct's field order, together with Pack=1, fixes the
 * byte offsets that native code sees, so reordering fields changes the native contract.
 */
using System.Runtime.InteropServices;
using System.ComponentModel;
using Sybase.PowerBuilder;

/// <summary>
/// Managed structure of one status code and three strings. Clone, the PBAny cast and
/// ToUnboundedAnyArray must all agree on the order ws_status, ws_message, base64_string, file_name.
/// </summary>
[PBGroup("trim_view", PBGroupType.Structure, @"c:\devt\elrilin\belnenor\talrotec.pbl")]
public class c__trim_view: Sybase.PowerBuilder.PBStructure
{
	/// <summary>
	/// Lets the base class create the copy, then assigns each of the four fields onto it, so a
	/// field added to the class must also be added here or copies will carry its default value.
	/// </summary>
	public override object Clone()
	{
		c__trim_view t = (c__trim_view)base.Clone();
		t.ws_status = this.ws_status;
		t.ws_message = this.ws_message;
		t.base64_string = this.base64_string;
		t.file_name = this.file_name;
		return t;
	}
	
	/// <summary>
	/// Accepts either of two shapes: a positional array such as ToUnboundedAnyArray produces, or a
	/// PBAny that already wraps this structure.
	/// </summary>
	public static explicit operator c__trim_view(PBAny v)
	{
		// The array shape is matched by position, not by name, so element 1 must be the status,
		// and elements 2 to 4 the three strings in declaration order.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray arg = (PBUnboundedArray) v ;
			c__trim_view ret = new c__trim_view();
			// Indexes start at 1 here and line up with the Add calls in ToUnboundedAnyArray: the
			// first Add lands at arg[1], the fourth at arg[4].
			ret.ws_status = (PBLong) (PBAny) arg[1] ;
			ret.ws_message = (PBString) (PBAny) arg[2] ;
			ret.base64_string = (PBString) (PBAny) arg[3] ;
			ret.file_name = (PBString) (PBAny) arg[4] ;
			return ret;
		}
		// Any other wrapped value is cast straight to this class, so it must already be a
		// c__trim_view, or the cast fails at run time.
		return (c__trim_view) v.Value;
	}
	
	/// <summary>
	/// Wraps each field in a PBAny and appends it in declaration order, which is the order the
	/// PBAny cast above reads back.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray arg = new PBUnboundedAnyArray();
		arg.Add(new PBAny(this.ws_status));
		arg.Add(new PBAny(this.ws_message));
		arg.Add(new PBAny(this.base64_string));
		arg.Add(new PBAny(this.file_name));
		return arg;
	}
	
	/// <summary>
	/// Every field starts at the PowerBuilder type's default value, so a structure built by the
	/// parameterless constructor is usable before anything is assigned.
	/// </summary>
	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;
	public PBString base64_string = PBString.DefaultValue;
	public PBString file_name = PBString.DefaultValue;
	public c__trim_view() {}
}

/// <summary>
/// Native view of c__trim_view with ANSI strings. Sequential layout with Pack=1 adds no padding, so
/// on a 64-bit process ws_status sits at offset 0 and the three string pointers at 4, 12 and 20,
/// for 28 bytes in all. On a 32-bit process the pointers sit at 4, 8 and 12, for 16 bytes.
/// </summary>
[StructLayoutAttribute(LayoutKind.Sequential, Pack=1)]
public struct c__trim_view_ansi
{
	
	/// <summary>
	/// Marshaled as a 4-byte signed integer, which is the width PBLong takes on the native side.
	/// </summary>
	[MarshalAs(UnmanagedType.I4)]
	public int ws_status;
	
	/// <summary>
	/// Each string marshals as a pointer to a null-terminated ANSI string, so text outside the
	/// current code page may not survive the trip.
	/// </summary>
	[MarshalAs(UnmanagedType.LPStr)]
	public string ws_message;
	
	[MarshalAs(UnmanagedType.LPStr)]
	public string base64_string;
	
	[MarshalAs(UnmanagedType.LPStr)]
	public string file_name;
	
	/// <summary>
	/// Copies the managed fields into a fresh native struct. Each assignment relies on the
	/// PowerBuilder types converting to int and string.
	/// </summary>
	public static implicit operator c__trim_view_ansi(c__trim_view other)
	{
		c__trim_view_ansi ret = new c__trim_view_ansi();
		ret.ws_status = other.ws_status;
		ret.ws_message = other.ws_message;
		ret.base64_string = other.base64_string;
		ret.file_name = other.file_name;
		return ret;
	}

	/// <summary>
	/// Builds a new managed object rather than updating an existing one, so the result of a native
	/// call has to be assigned back by the caller.
	/// </summary>
	public static implicit operator c__trim_view(c__trim_view_ansi other)
	{
		c__trim_view ret = new c__trim_view();
		ret.ws_status = other.ws_status;
		ret.ws_message = other.ws_message;
		ret.base64_string = other.base64_string;
		ret.file_name = other.file_name;
		return ret;
	}
}

/// <summary>
/// Same layout as the ANSI struct, but its strings are UTF-16 pointers. CharSet.Unicode and the
/// LPWStr attributes keep the whole struct consistent for wide-character native code.
/// </summary>
[StructLayoutAttribute(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__trim_view_unicode
{
	
	[MarshalAs(UnmanagedType.I4)]
	public int ws_status;
	
	/// <summary>
	/// LPWStr marshals as a pointer to a null-terminated UTF-16 string, so no code-page conversion
	/// takes place.
	/// </summary>
	[MarshalAs(UnmanagedType.LPWStr)]
	public string ws_message;
	
	[MarshalAs(UnmanagedType.LPWStr)]
	public string base64_string;
	
	[MarshalAs(UnmanagedType.LPWStr)]
	public string file_name;
	
	/// <summary>
	/// Field-by-field copy in the same order as the ANSI conversion. It must stay in step with that
	/// conversion when fields change.
	/// </summary>
	public static implicit operator c__trim_view_unicode(c__trim_view other)
	{
		c__trim_view_unicode ret = new c__trim_view_unicode();
		ret.ws_status = other.ws_status;
		ret.ws_message = other.ws_message;
		ret.base64_string = other.base64_string;
		ret.file_name = other.file_name;
		return ret;
	}

	public static implicit operator c__trim_view(c__trim_view_unicode other)
	{
		c__trim_view ret = new c__trim_view();
		ret.ws_status = other.ws_status;
		ret.ws_message = other.ws_message;
		ret.base64_string = other.base64_string;
		ret.file_name = other.file_name;
		return ret;
	}
}


/// <summary>
/// Managed structure of a string array, a status code and a message. The array comes first in the
/// positional order used by the PBAny cast and ToUnboundedAnyArray.
/// </summary>
[PBGroup("udf_ddlb_list", PBGroupType.Structure, @"c:\devt\elrilin\belnenor\talrotec.pbl")]
public class c__udf_ddlb_list: Sybase.PowerBuilder.PBStructure
{
	/// <summary>
	/// The array field goes through its own Clone call, while the status and message are assigned
	/// directly. Any new array field needs the same treatment here.
	/// </summary>
	public override object Clone()
	{
		c__udf_ddlb_list t = (c__udf_ddlb_list)base.Clone();
		// The cast back to PBUnboundedStringArray is needed because Clone returns a general object
		// type.
		t.udf_ddlb_det = (PBUnboundedStringArray)this.udf_ddlb_det.Clone();
		t.ws_status = this.ws_status;
		t.ws_message = this.ws_message;
		return t;
	}
	
	public static explicit operator c__udf_ddlb_list(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray arg = (PBUnboundedArray) v ;
			c__udf_ddlb_list ret = new c__udf_ddlb_list();
			// The array element is unwrapped from PBAny through PBArray before it becomes a string
			// array. If element 1 holds anything but a string array, the cast fails at run time.
			ret.udf_ddlb_det = (PBUnboundedStringArray) (PBArray) (PBAny) arg[1] ;
			ret.ws_status = (PBLong) (PBAny) arg[2] ;
			ret.ws_message = (PBString) (PBAny) arg[3] ;
			return ret;
		}
		// Non-array values must already be this structure, as in the c__trim_view cast.
		return (c__udf_ddlb_list) v.Value;
	}
	
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray arg = new PBUnboundedAnyArray();
		// The array is stored through its PBArray base type, which is the same route the PBAny
		// cast above uses to read it back.
		arg.Add(new PBAny((PBArray)this.udf_ddlb_det));
		arg.Add(new PBAny(this.ws_status));
		arg.Add(new PBAny(this.ws_message));
		return arg;
	}
	
	/// <summary>
	/// Records the element type of the unbounded array as PBString, so the runtime knows what the
	/// array holds.
	/// </summary>
	[PBArrayAttribute(typeof(Sybase.PowerBuilder.PBString))]
	public PBUnboundedStringArray udf_ddlb_det = new PBUnboundedStringArray();
	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;
	public c__udf_ddlb_list() {}
}

/// <summary>
/// Native view with only the status and message. The string array has no native counterpart, so
/// native code sees a 4-byte int followed by one ANSI string pointer.
/// </summary>
[StructLayoutAttribute(LayoutKind.Sequential, Pack=1)]
public struct c__udf_ddlb_list_ansi
{
	[MarshalAs(UnmanagedType.I4)]
	public int ws_status;
	[MarshalAs(UnmanagedType.LPStr)]
	public string ws_message;
	/// <summary>
	/// Only ws_status and ws_message cross to native code, and whatever udf_ddlb_det holds is left
	/// behind.
	/// </summary>
	public static implicit operator c__udf_ddlb_list_ansi(c__udf_ddlb_list other)
	{
		c__udf_ddlb_list_ansi ret = new c__udf_ddlb_list_ansi();
		ret.ws_status = other.ws_status;
		ret.ws_message = other.ws_message;
		return ret;
	}

	/// <summary>
	/// The new managed object gets udf_ddlb_det from its field initializer, so after a round trip
	/// through native code the array is always empty, whatever it held before.
	/// </summary>
	public static implicit operator c__udf_ddlb_list(c__udf_ddlb_list_ansi other)
	{
		c__udf_ddlb_list ret = new c__udf_ddlb_list();
		ret.ws_status = other.ws_status;
		ret.ws_message = other.ws_message;
		return ret;
	}
}

/// <summary>
/// UTF-16 counterpart of the ANSI list struct with the same two fields in the same order. It drops
/// the array in the same way.
/// </summary>
[StructLayoutAttribute(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__udf_ddlb_list_unicode
{
	[MarshalAs(UnmanagedType.I4)]
	public int ws_status;
	[MarshalAs(UnmanagedType.LPWStr)]
	public string ws_message;
	public static implicit operator c__udf_ddlb_list_unicode(c__udf_ddlb_list other)
	{
		c__udf_ddlb_list_unicode ret = new c__udf_ddlb_list_unicode();
		ret.ws_status = other.ws_status;
		ret.ws_message = other.ws_message;
		return ret;
	}

	/// <summary>
	/// As with the ANSI form, the list comes back as a fresh empty array, and only the status and
	/// message carry over.
	/// </summary>
	public static implicit operator c__udf_ddlb_list(c__udf_ddlb_list_unicode other)
	{
		c__udf_ddlb_list ret = new c__udf_ddlb_list();
		ret.ws_status = other.ws_status;
		ret.ws_message = other.ws_message;
		return ret;
	}
}

/// <summary>
/// Native ANSI view of c__traveller_security: 48 string pointers and one 4-byte int, declared in
/// the order native code expects. With Pack=1 and no padding this makes 388 bytes on a 64-bit
/// process and 196 on a 32-bit one.
/// </summary>
[StructLayoutAttribute(LayoutKind.Sequential, Pack=1)]
public struct c__traveller_security_ansi
{
[MarshalAs(UnmanagedType.LPStr)]
	public string allow_action;
[MarshalAs(UnmanagedType.LPStr)]
	public string allow_request;
[MarshalAs(UnmanagedType.LPStr)]
	public string allow_search;
[MarshalAs(UnmanagedType.LPStr)]
	public string allow_cpwd;
[MarshalAs(UnmanagedType.LPStr)]
	public string view_action;
[MarshalAs(UnmanagedType.LPStr)]
	public string view_request;
[MarshalAs(UnmanagedType.LPStr)]
	public string view_name;
[MarshalAs(UnmanagedType.LPStr)]
	public string view_address;
[MarshalAs(UnmanagedType.LPStr)]
	public string view_property;
[MarshalAs(UnmanagedType.LPStr)]
	public string maint_attachment;
[MarshalAs(UnmanagedType.LPStr)]
	public string maint_comment;
[MarshalAs(UnmanagedType.LPStr)]
	public string maint_new_request;
[MarshalAs(UnmanagedType.LPStr)]
	public string maint_new_action;
[MarshalAs(UnmanagedType.LPStr)]
	public string maint_comp_action;
[MarshalAs(UnmanagedType.LPStr)]
	public string maint_reassign_action;
[MarshalAs(UnmanagedType.LPStr)]
	public string maint_udf;
	/// <summary>
	/// ws_status sits after the first 16 string pointers, not at the start. On a 64-bit process it
	/// falls at offset 128 and ws_message at 132. Moving it would shift every later field for
	/// native code.
	/// </summary>
	[MarshalAs(UnmanagedType.I4)]
	public int ws_status;
/// <summary>
/// All string fields after ws_status keep the same ANSI pointer marshaling as those before it. Only
/// the int breaks the run.
/// </summary>
[MarshalAs(UnmanagedType.LPStr)]
	public string ws_message;
[MarshalAs(UnmanagedType.LPStr)]
	public string maint_priority;
[MarshalAs(UnmanagedType.LPStr)]
	public string allow_settings;
[MarshalAs(UnmanagedType.LPStr)]
	public string maint_exclude;
[MarshalAs(UnmanagedType.LPStr)]
	public string maint_desc;
[MarshalAs(UnmanagedType.LPStr)]
	public string maint_recat;
[MarshalAs(UnmanagedType.LPStr)]
	public string maint_req_reopen;
[MarshalAs(UnmanagedType.LPStr)]
	public string maint_req_del;
[MarshalAs(UnmanagedType.LPStr)]
	public string maint_act_reopen;
[MarshalAs(UnmanagedType.LPStr)]
	public string maint_act_del;
[MarshalAs(UnmanagedType.LPStr)]
	public string maint_name_match;
[MarshalAs(UnmanagedType.LPStr)]
	public string view_comment;
[MarshalAs(UnmanagedType.LPStr)]
	public string view_attachment;
[MarshalAs(UnmanagedType.LPStr)]
	public string delete_comment;
[MarshalAs(UnmanagedType.LPStr)]
	public string delete_attachment;
[MarshalAs(UnmanagedType.LPStr)]
	public string view_audit;
[MarshalAs(UnmanagedType.LPStr)]
	public string mod_udf;
[MarshalAs(UnmanagedType.LPStr)]
	public string exclude_pr_name;
[MarshalAs(UnmanagedType.LPStr)]
	public string show_reference_no;
[MarshalAs(UnmanagedType.LPStr)]
	public string view_request_show_actions;
[MarshalAs(UnmanagedType.LPStr)]
	public string view_documents;
[MarshalAs(UnmanagedType.LPStr)]
	public string view_notifications;
[MarshalAs(UnmanagedType.LPStr)]
	public string hide_customer_details;
[MarshalAs(UnmanagedType.LPStr)]
	public string my_pref_centre;
[MarshalAs(UnmanagedType.LPStr)]
	public string my_pref_how_received;
[MarshalAs(UnmanagedType.LPStr)]
	public string my_pref_availability;
[MarshalAs(UnmanagedType.LPStr)]
	public string show_count_only;
[MarshalAs(UnmanagedType.LPStr)]
	public string show_request_type;
[MarshalAs(UnmanagedType.LPStr)]
	public string add_attach;
[MarshalAs(UnmanagedType.LPStr)]
	public string add_comment;
[MarshalAs(UnmanagedType.LPStr)]
	public string add_notification;
[MarshalAs(UnmanagedType.LPStr)]
	public string modify_name;
	/// <summary>
	/// Copies all 49 fields from the managed structure into a new native struct. Each line relies
	/// on the PowerBuilder string and long types converting to string and int.
	/// </summary>
	public static implicit operator c__traveller_security_ansi(c__traveller_security other)
	{
		c__traveller_security_ansi ret = new c__traveller_security_ansi();
		ret.allow_action = other.allow_action;
		ret.allow_request = other.allow_request;
		ret.allow_search = other.allow_search;
		ret.allow_cpwd = other.allow_cpwd;
		ret.view_action = other.view_action;
		ret.view_request = other.view_request;
		ret.view_name = other.view_name;
		ret.view_address = other.view_address;
		ret.view_property = other.view_property;
		ret.maint_attachment = other.maint_attachment;
		ret.maint_comment = other.maint_comment;
		ret.maint_new_request = other.maint_new_request;
		ret.maint_new_action = other.maint_new_action;
		ret.maint_comp_action = other.maint_comp_action;
		ret.maint_reassign_action = other.maint_reassign_action;
		ret.maint_udf = other.maint_udf;
		// The status converts from the managed long type to a plain int here, and it is the only
		// non-string field in the copy.
		ret.ws_status = other.ws_status;
		ret.ws_message = other.ws_message;
		ret.maint_priority = other.maint_priority;
		ret.allow_settings = other.allow_settings;
		ret.maint_exclude = other.maint_exclude;
		ret.maint_desc = other.maint_desc;
		ret.maint_recat = other.maint_recat;
		ret.maint_req_reopen = other.maint_req_reopen;
		ret.maint_req_del = other.maint_req_del;
		ret.maint_act_reopen = other.maint_act_reopen;
		ret.maint_act_del = other.maint_act_del;
		ret.maint_name_match = other.maint_name_match;
		ret.view_comment = other.view_comment;
		ret.view_attachment = other.view_attachment;
		ret.delete_comment = other.delete_comment;
		ret.delete_attachment = other.delete_attachment;
		ret.view_audit = other.view_audit;
		ret.mod_udf = other.mod_udf;
		ret.exclude_pr_name = other.exclude_pr_name;
		ret.show_reference_no = other.show_reference_no;
		ret.view_request_show_actions = other.view_request_show_actions;
		ret.view_documents = other.view_documents;
		ret.view_notifications = other.view_notifications;
		ret.hide_customer_details = other.hide_customer_details;
		ret.my_pref_centre = other.my_pref_centre;
		ret.my_pref_how_received = other.my_pref_how_received;
		ret.my_pref_availability = other.my_pref_availability;
		ret.show_count_only = other.show_count_only;
		ret.show_request_type = other.show_request_type;
		ret.add_attach = other.add_attach;
		ret.add_comment = other.add_comment;
		ret.add_notification = other.add_notification;
		ret.modify_name = other.modify_name;
		return ret;
	}

	/// <summary>
	/// Builds a new managed structure from the native fields. A field left out of this list would
	/// come back with whatever the managed constructor gives it, not the native value.
	/// </summary>
	public static implicit operator c__traveller_security(c__traveller_security_ansi other)
	{
		c__traveller_security ret = new c__traveller_security();
		ret.allow_action = other.allow_action;
		ret.allow_request = other.allow_request;
		ret.allow_search = other.allow_search;
		ret.allow_cpwd = other.allow_cpwd;
		ret.view_action = other.view_action;
		ret.view_request = other.view_request;
		ret.view_name = other.view_name;
		ret.view_address = other.view_address;
		ret.view_property = other.view_property;
		ret.maint_attachment = other.maint_attachment;
		ret.maint_comment = other.maint_comment;
		ret.maint_new_request = other.maint_new_request;
		ret.maint_new_action = other.maint_new_action;
		ret.maint_comp_action = other.maint_comp_action;
		ret.maint_reassign_action = other.maint_reassign_action;
		ret.maint_udf = other.maint_udf;
		ret.ws_status = other.ws_status;
		ret.ws_message = other.ws_message;
		ret.maint_priority = other.maint_priority;
		ret.allow_settings = other.allow_settings;
		ret.maint_exclude = other.maint_exclude;
		ret.maint_desc = other.maint_desc;
		ret.maint_recat = other.maint_recat;
		ret.maint_req_reopen = other.maint_req_reopen;
		ret.maint_req_del = other.maint_req_del;
		ret.maint_act_reopen = other.maint_act_reopen;
		ret.maint_act_del = other.maint_act_del;
		ret.maint_name_match = other.maint_name_match;
		ret.view_comment = other.view_comment;
		ret.view_attachment = other.view_attachment;
		ret.delete_comment = other.delete_comment;
		ret.delete_attachment = other.delete_attachment;
		ret.view_audit = other.view_audit;
		ret.mod_udf = other.mod_udf;
		ret.exclude_pr_name = other.exclude_pr_name;
		ret.show_reference_no = other.show_reference_no;
		ret.view_request_show_actions = other.view_request_show_actions;
		ret.view_documents = other.view_documents;
		ret.view_notifications = other.view_notifications;
		ret.hide_customer_details = other.hide_customer_details;
		ret.my_pref_centre = other.my_pref_centre;
		ret.my_pref_how_received = other.my_pref_how_received;
		ret.my_pref_availability = other.my_pref_availability;
		ret.show_count_only = other.show_count_only;
		ret.show_request_type = other.show_request_type;
		ret.add_attach = other.add_attach;
		ret.add_comment = other.add_comment;
		ret.add_notification = other.add_notification;
		ret.modify_name = other.modify_name;
		return ret;
	}
}

/// <summary>
/// UTF-16 twin of the ANSI security struct. It has the same 49 fields in the same order, so the
/// offsets match as long as pointer size is the same.
/// </summary>
[StructLayoutAttribute(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__traveller_security_unicode
{
[MarshalAs(UnmanagedType.LPWStr)]
	public string allow_action;
[MarshalAs(UnmanagedType.LPWStr)]
	public string allow_request;
[MarshalAs(UnmanagedType.LPWStr)]
	public string allow_search;
[MarshalAs(UnmanagedType.LPWStr)]
	public string allow_cpwd;
[MarshalAs(UnmanagedType.LPWStr)]
	public string view_action;
[MarshalAs(UnmanagedType.LPWStr)]
	public string view_request;
[MarshalAs(UnmanagedType.LPWStr)]
	public string view_name;
[MarshalAs(UnmanagedType.LPWStr)]
	public string view_address;
[MarshalAs(UnmanagedType.LPWStr)]
	public string view_property;
[MarshalAs(UnmanagedType.LPWStr)]
	public string maint_attachment;
[MarshalAs(UnmanagedType.LPWStr)]
	public string maint_comment;
[MarshalAs(UnmanagedType.LPWStr)]
	public string maint_new_request;
[MarshalAs(UnmanagedType.LPWStr)]
	public string maint_new_action;
[MarshalAs(UnmanagedType.LPWStr)]
	public string maint_comp_action;
[MarshalAs(UnmanagedType.LPWStr)]
	public string maint_reassign_action;
[MarshalAs(UnmanagedType.LPWStr)]
	public string maint_udf;
	/// <summary>
	/// The int sits at the same position as in the ANSI struct, after 16 pointers. Both structs
	/// must move together if the native layout changes.
	/// </summary>
	[MarshalAs(UnmanagedType.I4)]
	public int ws_status;
[MarshalAs(UnmanagedType.LPWStr)]
	public string ws_message;
[MarshalAs(UnmanagedType.LPWStr)]
	public string maint_priority;
[MarshalAs(UnmanagedType.LPWStr)]
	public string allow_settings;
[MarshalAs(UnmanagedType.LPWStr)]
	public string maint_exclude;
[MarshalAs(UnmanagedType.LPWStr)]
	public string maint_desc;
[MarshalAs(UnmanagedType.LPWStr)]
	public string maint_recat;
[MarshalAs(UnmanagedType.LPWStr)]
	public string maint_req_reopen;
[MarshalAs(UnmanagedType.LPWStr)]
	public string maint_req_del;
[MarshalAs(UnmanagedType.LPWStr)]
	public string maint_act_reopen;
[MarshalAs(UnmanagedType.LPWStr)]
	public string maint_act_del;
[MarshalAs(UnmanagedType.LPWStr)]
	public string maint_name_match;
[MarshalAs(UnmanagedType.LPWStr)]
	public string view_comment;
[MarshalAs(UnmanagedType.LPWStr)]
	public string view_attachment;
[MarshalAs(UnmanagedType.LPWStr)]
	public string delete_comment;
[MarshalAs(UnmanagedType.LPWStr)]
	public string delete_attachment;
[MarshalAs(UnmanagedType.LPWStr)]
	public string view_audit;
[MarshalAs(UnmanagedType.LPWStr)]
	public string mod_udf;
[MarshalAs(UnmanagedType.LPWStr)]
	public string exclude_pr_name;
[MarshalAs(UnmanagedType.LPWStr)]
	public string show_reference_no;
[MarshalAs(UnmanagedType.LPWStr)]
	public string view_request_show_actions;
[MarshalAs(UnmanagedType.LPWStr)]
	public string view_documents;
[MarshalAs(UnmanagedType.LPWStr)]
	public string view_notifications;
[MarshalAs(UnmanagedType.LPWStr)]
	public string hide_customer_details;
[MarshalAs(UnmanagedType.LPWStr)]
	public string my_pref_centre;
[MarshalAs(UnmanagedType.LPWStr)]
	public string my_pref_how_received;
[MarshalAs(UnmanagedType.LPWStr)]
	public string my_pref_availability;
[MarshalAs(UnmanagedType.LPWStr)]
	public string show_count_only;
[MarshalAs(UnmanagedType.LPWStr)]
	public string show_request_type;
[MarshalAs(UnmanagedType.LPWStr)]
	public string add_attach;
[MarshalAs(UnmanagedType.LPWStr)]
	public string add_comment;
[MarshalAs(UnmanagedType.LPWStr)]
	public string add_notification;
[MarshalAs(UnmanagedType.LPWStr)]
	public string modify_name;
	/// <summary>
	/// Same 49-field copy as the ANSI conversion. A field added to the managed structure must be
	/// added to all four conversions.
	/// </summary>
	public static implicit operator c__traveller_security_unicode(c__traveller_security other)
	{
		c__traveller_security_unicode ret = new c__traveller_security_unicode();
		ret.allow_action = other.allow_action;
		ret.allow_request = other.allow_request;
		ret.allow_search = other.allow_search;
		ret.allow_cpwd = other.allow_cpwd;
		ret.view_action = other.view_action;
		ret.view_request = other.view_request;
		ret.view_name = other.view_name;
		ret.view_address = other.view_address;
		ret.view_property = other.view_property;
		ret.maint_attachment = other.maint_attachment;
		ret.maint_comment = other.maint_comment;
		ret.maint_new_request = other.maint_new_request;
		ret.maint_new_action = other.maint_new_action;
		ret.maint_comp_action = other.maint_comp_action;
		ret.maint_reassign_action = other.maint_reassign_action;
		ret.maint_udf = other.maint_udf;
		ret.ws_status = other.ws_status;
		ret.ws_message = other.ws_message;
		ret.maint_priority = other.maint_priority;
		ret.allow_settings = other.allow_settings;
		ret.maint_exclude = other.maint_exclude;
		ret.maint_desc = other.maint_desc;
		ret.maint_recat = other.maint_recat;
		ret.maint_req_reopen = other.maint_req_reopen;
		ret.maint_req_del = other.maint_req_del;
		ret.maint_act_reopen = other.maint_act_reopen;
		ret.maint_act_del = other.maint_act_del;
		ret.maint_name_match = other.maint_name_match;
		ret.view_comment = other.view_comment;
		ret.view_attachment = other.view_attachment;
		ret.delete_comment = other.delete_comment;
		ret.delete_attachment = other.delete_attachment;
		ret.view_audit = other.view_audit;
		ret.mod_udf = other.mod_udf;
		ret.exclude_pr_name = other.exclude_pr_name;
		ret.show_reference_no = other.show_reference_no;
		ret.view_request_show_actions = other.view_request_show_actions;
		ret.view_documents = other.view_documents;
		ret.view_notifications = other.view_notifications;
		ret.hide_customer_details = other.hide_customer_details;
		ret.my_pref_centre = other.my_pref_centre;
		ret.my_pref_how_received = other.my_pref_how_received;
		ret.my_pref_availability = other.my_pref_availability;
		ret.show_count_only = other.show_count_only;
		ret.show_request_type = other.show_request_type;
		ret.add_attach = other.add_attach;
		ret.add_comment = other.add_comment;
		ret.add_notification = other.add_notification;
		ret.modify_name = other.modify_name;
		return ret;
	}

	/// <summary>
	/// Returns a new managed structure filled from the native values, mirroring the ANSI return
	/// conversion line for line.
	/// </summary>
	public static implicit operator c__traveller_security(c__traveller_security_unicode other)
	{
		c__traveller_security ret = new c__traveller_security();
		ret.allow_action = other.allow_action;
		ret.allow_request = other.allow_request;
		ret.allow_search = other.allow_search;
		ret.allow_cpwd = other.allow_cpwd;
		ret.view_action = other.view_action;
		ret.view_request = other.view_request;
		ret.view_name = other.view_name;
		ret.view_address = other.view_address;
		ret.view_property = other.view_property;
		ret.maint_attachment = other.maint_attachment;
		ret.maint_comment = other.maint_comment;
		ret.maint_new_request = other.maint_new_request;
		ret.maint_new_action = other.maint_new_action;
		ret.maint_comp_action = other.maint_comp_action;
		ret.maint_reassign_action = other.maint_reassign_action;
		ret.maint_udf = other.maint_udf;
		// The native int is assigned back to the managed status field, and it is the only numeric
		// value the conversion restores.
		ret.ws_status = other.ws_status;
		ret.ws_message = other.ws_message;
		ret.maint_priority = other.maint_priority;
		ret.allow_settings = other.allow_settings;
		ret.maint_exclude = other.maint_exclude;
		ret.maint_desc = other.maint_desc;
		ret.maint_recat = other.maint_recat;
		ret.maint_req_reopen = other.maint_req_reopen;
		ret.maint_req_del = other.maint_req_del;
		ret.maint_act_reopen = other.maint_act_reopen;
		ret.maint_act_del = other.maint_act_del;
		ret.maint_name_match = other.maint_name_match;
		ret.view_comment = other.view_comment;
		ret.view_attachment = other.view_attachment;
		ret.delete_comment = other.delete_comment;
		ret.delete_attachment = other.delete_attachment;
		ret.view_audit = other.view_audit;
		ret.mod_udf = other.mod_udf;
		ret.exclude_pr_name = other.exclude_pr_name;
		ret.show_reference_no = other.show_reference_no;
		ret.view_request_show_actions = other.view_request_show_actions;
		ret.view_documents = other.view_documents;
		ret.view_notifications = other.view_notifications;
		ret.hide_customer_details = other.hide_customer_details;
		ret.my_pref_centre = other.my_pref_centre;
		ret.my_pref_how_received = other.my_pref_how_received;
		ret.my_pref_availability = other.my_pref_availability;
		ret.show_count_only = other.show_count_only;
		ret.show_request_type = other.show_request_type;
		ret.add_attach = other.add_attach;
		ret.add_comment = other.add_comment;
		ret.add_notification = other.add_notification;
		ret.modify_name = other.modify_name;
		return ret;
	}
}
