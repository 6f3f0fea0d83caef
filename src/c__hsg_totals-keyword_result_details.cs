/*
 * Defines five structure types on PBStructure. Each one can clone itself, flatten its fields into
 * a PBUnboundedAnyArray, and rebuild itself from a PBAny that holds either that array or an
 * instance. Flattening and rebuilding mirror each other by position, so the Add order in
 * ToUnboundedAnyArray and the indices read in the PBAny cast must change together. Four of the
 * structures also have a pair of sequential, byte-packed value types, one marshalling strings as
 * ANSI and one as Unicode, each with implicit conversions in both directions. c__keyword_list
 * nests c__keyword_details as elements of an unbounded array.
 */
using System;
using Sybase.PowerBuilder;

/// <summary>
/// The PBGroup attribute ties this class to the structure name hsg_totals. Its fields are six
/// PBLong counters and one PBDateTime.
/// </summary>
[PBGroup("hsg_totals", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl")]
public class c__hsg_totals : PBStructure {
	/// <summary>
	/// Starts from base.Clone and then assigns every field again explicitly. A field added to the
	/// class must also be added here to be carried across the same way.
	/// </summary>
	public override object Clone() {
		c__hsg_totals temp = (c__hsg_totals)base.Clone();
		temp.act_rcvd_cnt = this.act_rcvd_cnt;
		temp.act_due_cnt = this.act_due_cnt;
		temp.act_comp_cnt = this.act_comp_cnt;
		temp.req_rcvd_cnt = this.req_rcvd_cnt;
		temp.req_due_cnt = this.req_due_cnt;
		temp.req_comp_cnt = this.req_comp_cnt;
		temp.yaxis_date = this.yaxis_date;
		return temp;
	}

	/// <summary>
	/// Accepts two shapes of PBAny: a positional array such as ToUnboundedAnyArray produces, or a
	/// boxed c__hsg_totals.
	/// </summary>
	public static explicit operator c__hsg_totals(PBAny v) {
		// The array is read from index 1 through 7 for the seven fields, so the first Add in
		// ToUnboundedAnyArray is arr[1], not arr[0].
		if (v.Value is PBUnboundedArray) {
			PBUnboundedArray arr = (PBUnboundedArray)(PBArray)v;
			c__hsg_totals temp = new c__hsg_totals();
			temp.act_rcvd_cnt = (PBLong)(PBAny)arr[1];
			temp.act_due_cnt = (PBLong)(PBAny)arr[2];
			temp.act_comp_cnt = (PBLong)(PBAny)arr[3];
			temp.req_rcvd_cnt = (PBLong)(PBAny)arr[4];
			temp.req_due_cnt = (PBLong)(PBAny)arr[5];
			temp.req_comp_cnt = (PBLong)(PBAny)arr[6];
			// yaxis_date is the seventh Add below, so it comes from arr[7]. Moving a field in only
			// one of the two methods would assign a value to the wrong field or fail its cast.
			temp.yaxis_date = (PBDateTime)(PBAny)arr[7];
			return temp;
		}
		// Without an array, the wrapped value must already be a c__hsg_totals, and that same
		// object is returned rather than a new one.
		return (c__hsg_totals)v.Value;;
	}

	/// <summary>
	/// Wraps each field in its own PBAny, in declaration order. The result always has seven
	/// elements, which the PBAny cast above reads back by position.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(act_rcvd_cnt));
		arr.Add(new PBAny(act_due_cnt));
		arr.Add(new PBAny(act_comp_cnt));
		arr.Add(new PBAny(req_rcvd_cnt));
		arr.Add(new PBAny(req_due_cnt));
		arr.Add(new PBAny(req_comp_cnt));
		arr.Add(new PBAny(yaxis_date));
		return arr;
	}

	/// <summary>
	/// Every field starts at its type's DefaultValue, so a fresh instance, like the ones the
	/// conversion operators below create, has defined values before it is filled.
	/// </summary>
	public PBLong act_rcvd_cnt  = PBLong.DefaultValue;
	public PBLong act_due_cnt  = PBLong.DefaultValue;
	public PBLong act_comp_cnt  = PBLong.DefaultValue;
	public PBLong req_rcvd_cnt  = PBLong.DefaultValue;
	public PBLong req_due_cnt  = PBLong.DefaultValue;
	public PBLong req_comp_cnt  = PBLong.DefaultValue;
	public PBDateTime yaxis_date  = PBDateTime.DefaultValue;
}

/// <summary>
/// Sequential layout with Pack=1 keeps the fields in declaration order with no padding between
/// them. Because no field is a string or char, the CharSet has no effect, and this struct lays out
/// the same as the Unicode one below.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
public struct c__hsg_totals_ansi {
	public int act_rcvd_cnt;
	public int act_due_cnt;
	public int act_comp_cnt;
	public int req_rcvd_cnt;
	public int req_due_cnt;
	public int req_comp_cnt;
	public System.DateTime yaxis_date;
	/// <summary>
	/// Copies the six counters through the library's PBLong-to-int conversion and the date through
	/// its PBDateTime-to-DateTime conversion, field for field, in the class's order.
	/// </summary>
	public static implicit operator c__hsg_totals_ansi(c__hsg_totals other) {
		c__hsg_totals_ansi temp = new c__hsg_totals_ansi();
		temp.act_rcvd_cnt = (int) other.act_rcvd_cnt;
		temp.act_due_cnt = (int) other.act_due_cnt;
		temp.act_comp_cnt = (int) other.act_comp_cnt;
		temp.req_rcvd_cnt = (int) other.req_rcvd_cnt;
		temp.req_due_cnt = (int) other.req_due_cnt;
		temp.req_comp_cnt = (int) other.req_comp_cnt;
		temp.yaxis_date = (System.DateTime) other.yaxis_date;
		return temp;
	}

	/// <summary>
	/// The reverse direction builds a new c__hsg_totals, then overwrites each default field with
	/// the converted native value.
	/// </summary>
	public static implicit operator c__hsg_totals(c__hsg_totals_ansi other) {
		c__hsg_totals temp = new c__hsg_totals();
		temp.act_rcvd_cnt = (PBLong) other.act_rcvd_cnt;
		temp.act_due_cnt = (PBLong) other.act_due_cnt;
		temp.act_comp_cnt = (PBLong) other.act_comp_cnt;
		temp.req_rcvd_cnt = (PBLong) other.req_rcvd_cnt;
		temp.req_due_cnt = (PBLong) other.req_due_cnt;
		temp.req_comp_cnt = (PBLong) other.req_comp_cnt;
		temp.yaxis_date = (PBDateTime) other.yaxis_date;
		return temp;
	}
}

/// <summary>
/// Same fields, order and conversions as c__hsg_totals_ansi; only the CharSet on the layout
/// attribute differs.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__hsg_totals_unicode {
	public int act_rcvd_cnt;
	public int act_due_cnt;
	public int act_comp_cnt;
	public int req_rcvd_cnt;
	public int req_due_cnt;
	public int req_comp_cnt;
	public System.DateTime yaxis_date;
	public static implicit operator c__hsg_totals_unicode(c__hsg_totals other) {
		c__hsg_totals_unicode temp = new c__hsg_totals_unicode();
		temp.act_rcvd_cnt = (int) other.act_rcvd_cnt;
		temp.act_due_cnt = (int) other.act_due_cnt;
		temp.act_comp_cnt = (int) other.act_comp_cnt;
		temp.req_rcvd_cnt = (int) other.req_rcvd_cnt;
		temp.req_due_cnt = (int) other.req_due_cnt;
		temp.req_comp_cnt = (int) other.req_comp_cnt;
		temp.yaxis_date = (System.DateTime) other.yaxis_date;
		return temp;
	}

	public static implicit operator c__hsg_totals(c__hsg_totals_unicode other) {
		c__hsg_totals temp = new c__hsg_totals();
		temp.act_rcvd_cnt = (PBLong) other.act_rcvd_cnt;
		temp.act_due_cnt = (PBLong) other.act_due_cnt;
		temp.act_comp_cnt = (PBLong) other.act_comp_cnt;
		temp.req_rcvd_cnt = (PBLong) other.req_rcvd_cnt;
		temp.req_due_cnt = (PBLong) other.req_due_cnt;
		temp.req_comp_cnt = (PBLong) other.req_comp_cnt;
		temp.yaxis_date = (PBDateTime) other.yaxis_date;
		return temp;
	}
}

/// <summary>
/// A status and message pair, ws_status as PBLong and ws_message as PBString.
/// </summary>
[PBGroup("initial_screen_result", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl")]
public class c__initial_screen_result : PBStructure {
	public override object Clone() {
		c__initial_screen_result temp = (c__initial_screen_result)base.Clone();
		temp.ws_status = this.ws_status;
		temp.ws_message = this.ws_message;
		return temp;
	}

	public static explicit operator c__initial_screen_result(PBAny v) {
		// For the array form, arr[1] is ws_status and arr[2] is ws_message, matching the Add order
		// in ToUnboundedAnyArray below.
		if (v.Value is PBUnboundedArray) {
			PBUnboundedArray arr = (PBUnboundedArray)(PBArray)v;
			c__initial_screen_result temp = new c__initial_screen_result();
			temp.ws_status = (PBLong)(PBAny)arr[1];
			temp.ws_message = (PBString)(PBAny)arr[2];
			return temp;
		}
		return (c__initial_screen_result)v.Value;;
	}

	/// <summary>
	/// Produces a two-element array in the order ws_status, ws_message; the cast above depends on
	/// that order.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(ws_status));
		arr.Add(new PBAny(ws_message));
		return arr;
	}

	public PBLong ws_status  = PBLong.DefaultValue;
	public PBString ws_message  = PBString.DefaultValue;
}

/// <summary>
/// CharSet matters here because ws_message is a string: the marshaller passes it as single-byte
/// ANSI characters for this struct.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
public struct c__initial_screen_result_ansi {
	public int ws_status;
	public string ws_message;
	/// <summary>
	/// ws_status goes through the library's int conversion and ws_message through its string
	/// conversion.
	/// </summary>
	public static implicit operator c__initial_screen_result_ansi(c__initial_screen_result other) {
		c__initial_screen_result_ansi temp = new c__initial_screen_result_ansi();
		temp.ws_status = (int) other.ws_status;
		temp.ws_message = (string) other.ws_message;
		return temp;
	}

	public static implicit operator c__initial_screen_result(c__initial_screen_result_ansi other) {
		c__initial_screen_result temp = new c__initial_screen_result();
		temp.ws_status = (PBLong) other.ws_status;
		temp.ws_message = (PBString) other.ws_message;
		return temp;
	}
}

/// <summary>
/// Identical to the ANSI struct, except that ws_message is marshalled as UTF-16.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__initial_screen_result_unicode {
	public int ws_status;
	public string ws_message;
	public static implicit operator c__initial_screen_result_unicode(c__initial_screen_result other) {
		c__initial_screen_result_unicode temp = new c__initial_screen_result_unicode();
		temp.ws_status = (int) other.ws_status;
		temp.ws_message = (string) other.ws_message;
		return temp;
	}

	public static implicit operator c__initial_screen_result(c__initial_screen_result_unicode other) {
		c__initial_screen_result temp = new c__initial_screen_result();
		temp.ws_status = (PBLong) other.ws_status;
		temp.ws_message = (PBString) other.ws_message;
		return temp;
	}
}

/// <summary>
/// Holds a single PBString, keyword; it is also the element type of c__keyword_list.keyword_det.
/// </summary>
[PBGroup("keyword_details", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl")]
public class c__keyword_details : PBStructure {
	public override object Clone() {
		c__keyword_details temp = (c__keyword_details)base.Clone();
		temp.keyword = this.keyword;
		return temp;
	}

	public static explicit operator c__keyword_details(PBAny v) {
		// With only one field, the array form needs only arr[1].
		if (v.Value is PBUnboundedArray) {
			PBUnboundedArray arr = (PBUnboundedArray)(PBArray)v;
			c__keyword_details temp = new c__keyword_details();
			temp.keyword = (PBString)(PBAny)arr[1];
			return temp;
		}
		return (c__keyword_details)v.Value;;
	}

	/// <summary>
	/// Always returns a one-element array.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(keyword));
		return arr;
	}

	public PBString keyword  = PBString.DefaultValue;
}

/// <summary>
/// The single string field is marshalled as ANSI here and as UTF-16 in the Unicode struct below.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
public struct c__keyword_details_ansi {
	public string keyword;
	public static implicit operator c__keyword_details_ansi(c__keyword_details other) {
		c__keyword_details_ansi temp = new c__keyword_details_ansi();
		temp.keyword = (string) other.keyword;
		return temp;
	}

	public static implicit operator c__keyword_details(c__keyword_details_ansi other) {
		c__keyword_details temp = new c__keyword_details();
		temp.keyword = (PBString) other.keyword;
		return temp;
	}
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__keyword_details_unicode {
	public string keyword;
	public static implicit operator c__keyword_details_unicode(c__keyword_details other) {
		c__keyword_details_unicode temp = new c__keyword_details_unicode();
		temp.keyword = (string) other.keyword;
		return temp;
	}

	public static implicit operator c__keyword_details(c__keyword_details_unicode other) {
		c__keyword_details temp = new c__keyword_details();
		temp.keyword = (PBString) other.keyword;
		return temp;
	}
}

/// <summary>
/// Combines an unbounded array of c__keyword_details with a message and a status.
/// </summary>
[PBGroup("keyword_list", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl")]
public class c__keyword_list : PBStructure {
	public override object Clone() {
		c__keyword_list temp = (c__keyword_list)base.Clone();
		// The array is not assigned like the other fields. It is cast to PBArray so its own Clone
		// can be called, then cast back to PBUnboundedArray, so the clone gets the result of that
		// Clone instead of the original's array reference.
		temp.keyword_det = (PBUnboundedArray) ((PBArray) this.keyword_det).Clone();
		temp.ws_message = this.ws_message;
		temp.ws_status = this.ws_status;
		return temp;
	}

	public static explicit operator c__keyword_list(PBAny v) {
		if (v.Value is PBUnboundedArray) {
			PBUnboundedArray arr = (PBUnboundedArray)(PBArray)v;
			c__keyword_list temp = new c__keyword_list();
			// arr[1] holds the whole nested array wrapped in a PBAny, so it is unwrapped through
			// PBArray into PBUnboundedArray rather than read as a scalar.
			temp.keyword_det = (PBUnboundedArray)(PBArray)(PBAny)arr[1];
			temp.ws_message = (PBString)(PBAny)arr[2];
			temp.ws_status = (PBLong)(PBAny)arr[3];
			return temp;
		}
		return (c__keyword_list)v.Value;;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		// The nested array goes in as one element, so the result always has three elements
		// whatever the keyword count. For example, five keywords give arr[1] as the five-element
		// array, arr[2] as ws_message and arr[3] as ws_status.
		arr.Add(new PBAny((PBArray)keyword_det));
		arr.Add(new PBAny(ws_message));
		arr.Add(new PBAny(ws_status));
		return arr;
	}

	/// <summary>
	/// The attribute and the constructor argument both name c__keyword_details as the element type,
	/// and the array starts empty.
	/// </summary>
	[PBArray(typeof(c__keyword_details))]
	public PBUnboundedArray keyword_det = new PBUnboundedArray(typeof(c__keyword_details));
	public PBString ws_message  = PBString.DefaultValue;
	public PBLong ws_status  = PBLong.DefaultValue;
}

/// <summary>
/// Only ws_message and ws_status have native fields here; keyword_det has no counterpart.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
public struct c__keyword_list_ansi {
	public string ws_message;
	public int ws_status;
	public static implicit operator c__keyword_list_ansi(c__keyword_list other) {
		c__keyword_list_ansi temp = new c__keyword_list_ansi();
		temp.ws_message = (string) other.ws_message;
		temp.ws_status = (int) other.ws_status;
		return temp;
	}

	/// <summary>
	/// Because keyword_det is not carried, the result holds the empty array from the field
	/// initializer, whatever the original c__keyword_list contained.
	/// </summary>
	public static implicit operator c__keyword_list(c__keyword_list_ansi other) {
		c__keyword_list temp = new c__keyword_list();
		temp.ws_message = (PBString) other.ws_message;
		temp.ws_status = (PBLong) other.ws_status;
		return temp;
	}
}

/// <summary>
/// Same two fields and conversions as c__keyword_list_ansi, with ws_message marshalled as UTF-16.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__keyword_list_unicode {
	public string ws_message;
	public int ws_status;
	public static implicit operator c__keyword_list_unicode(c__keyword_list other) {
		c__keyword_list_unicode temp = new c__keyword_list_unicode();
		temp.ws_message = (string) other.ws_message;
		temp.ws_status = (int) other.ws_status;
		return temp;
	}

	public static implicit operator c__keyword_list(c__keyword_list_unicode other) {
		c__keyword_list temp = new c__keyword_list();
		temp.ws_message = (PBString) other.ws_message;
		temp.ws_status = (PBLong) other.ws_status;
		return temp;
	}
}

/// <summary>
/// Nineteen PBString fields, all starting at PBString.DefaultValue.
/// </summary>
[PBGroup("keyword_result_details", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl")]
public class c__keyword_result_details : PBStructure {
	/// <summary>
	/// Each of the nineteen fields is reassigned after base.Clone, in declaration order.
	/// </summary>
	public override object Clone() {
		c__keyword_result_details temp = (c__keyword_result_details)base.Clone();
		temp.keyword = this.keyword;
		temp.service_code = this.service_code;
		temp.request_code = this.request_code;
		temp.function_code = this.function_code;
		temp.service_name = this.service_name;
		temp.request_name = this.request_name;
		temp.function_name = this.function_name;
		temp.help_text = this.help_text;
		temp.request_need_func = this.request_need_func;
		temp.request_priority = this.request_priority;
		temp.function_priority = this.function_priority;
		temp.service_auto_help = this.service_auto_help;
		temp.request_auto_help = this.request_auto_help;
		temp.function_auto_help = this.function_auto_help;
		temp.request_name_type = this.request_name_type;
		temp.function_name_type = this.function_name_type;
		temp.request_count_ind = this.request_count_ind;
		temp.function_count_ind = this.function_count_ind;
		temp.customer_notify = this.customer_notify;
		return temp;
	}

	public static explicit operator c__keyword_result_details(PBAny v) {
		// Every index from 1 through 19 is cast to PBString, so each slot of the array must hold a
		// string. For example, customer_notify is the nineteenth Add below and is read from
		// arr[19].
		if (v.Value is PBUnboundedArray) {
			PBUnboundedArray arr = (PBUnboundedArray)(PBArray)v;
			c__keyword_result_details temp = new c__keyword_result_details();
			temp.keyword = (PBString)(PBAny)arr[1];
			temp.service_code = (PBString)(PBAny)arr[2];
			temp.request_code = (PBString)(PBAny)arr[3];
			temp.function_code = (PBString)(PBAny)arr[4];
			temp.service_name = (PBString)(PBAny)arr[5];
			temp.request_name = (PBString)(PBAny)arr[6];
			temp.function_name = (PBString)(PBAny)arr[7];
			temp.help_text = (PBString)(PBAny)arr[8];
			temp.request_need_func = (PBString)(PBAny)arr[9];
			temp.request_priority = (PBString)(PBAny)arr[10];
			temp.function_priority = (PBString)(PBAny)arr[11];
			temp.service_auto_help = (PBString)(PBAny)arr[12];
			temp.request_auto_help = (PBString)(PBAny)arr[13];
			temp.function_auto_help = (PBString)(PBAny)arr[14];
			temp.request_name_type = (PBString)(PBAny)arr[15];
			temp.function_name_type = (PBString)(PBAny)arr[16];
			temp.request_count_ind = (PBString)(PBAny)arr[17];
			temp.function_count_ind = (PBString)(PBAny)arr[18];
			temp.customer_notify = (PBString)(PBAny)arr[19];
			return temp;
		}
		return (c__keyword_result_details)v.Value;;
	}

	/// <summary>
	/// Emits the nineteen fields in declaration order, the same order the PBAny cast reads them by
	/// index.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(keyword));
		arr.Add(new PBAny(service_code));
		arr.Add(new PBAny(request_code));
		arr.Add(new PBAny(function_code));
		arr.Add(new PBAny(service_name));
		arr.Add(new PBAny(request_name));
		arr.Add(new PBAny(function_name));
		arr.Add(new PBAny(help_text));
		arr.Add(new PBAny(request_need_func));
		arr.Add(new PBAny(request_priority));
		arr.Add(new PBAny(function_priority));
		arr.Add(new PBAny(service_auto_help));
		arr.Add(new PBAny(request_auto_help));
		arr.Add(new PBAny(function_auto_help));
		arr.Add(new PBAny(request_name_type));
		arr.Add(new PBAny(function_name_type));
		arr.Add(new PBAny(request_count_ind));
		arr.Add(new PBAny(function_count_ind));
		arr.Add(new PBAny(customer_notify));
		return arr;
	}

	public PBString keyword  = PBString.DefaultValue;
	public PBString service_code  = PBString.DefaultValue;
	public PBString request_code  = PBString.DefaultValue;
	public PBString function_code  = PBString.DefaultValue;
	public PBString service_name  = PBString.DefaultValue;
	public PBString request_name  = PBString.DefaultValue;
	public PBString function_name  = PBString.DefaultValue;
	public PBString help_text  = PBString.DefaultValue;
	public PBString request_need_func  = PBString.DefaultValue;
	public PBString request_priority  = PBString.DefaultValue;
	public PBString function_priority  = PBString.DefaultValue;
	public PBString service_auto_help  = PBString.DefaultValue;
	public PBString request_auto_help  = PBString.DefaultValue;
	public PBString function_auto_help  = PBString.DefaultValue;
	public PBString request_name_type  = PBString.DefaultValue;
	public PBString function_name_type  = PBString.DefaultValue;
	public PBString request_count_ind  = PBString.DefaultValue;
	public PBString function_count_ind  = PBString.DefaultValue;
	public PBString customer_notify  = PBString.DefaultValue;
}
