/*
 * Converts user option records between PowerBuilder runtime values and plain .NET values, and
 * wraps a single stored procedure call on a transaction object. The struct c__user_options_unicode
 * mirrors a c__user_options record field for field, with implicit conversions in both directions.
 * Text fields pass through string/PBString casts and numeric fields through int/PBLong casts.
 * c__u_nvo_asset_trans_object derives from PBTransaction, so p_insertrequest sends its arguments
 * to dbo.p_InsertRequest on that transaction and copies the by-reference reference id back to the
 * caller. Lifecycle overrides fire the constructor and destructor events around base creation and
 * teardown, and an explicit cast builds the object from a PBAny.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Common;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.DW;
using Sybase.PowerBuilder.Mapping;
using Sybase.PowerBuilder.Web;

/// <summary>
/// Sequential layout with Pack = 1 places fields in declaration order with no padding, and
/// CharSet.Unicode marshals the strings as UTF-16, so reordering or inserting fields changes the
/// layout seen by any native consumer.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__user_options_unicode
{
	public string double_click_open;
	public string name_format;
	public string status_format;
	public string new_mail_ind;
	public string new_if_i_add;
	public string new_if_assigned;
	/// <summary>
	/// The three filter numbers and ws_status are the only int fields; the other side holds them as
	/// PBLong, and every other field is a string paired with a PBString.
	/// </summary>
	public int new_filter_no;
	public string ass_mail_id;
	public string ass_if_i_ass;
	public int ass_filter_no;
	public string esc_mail_ind;
	public string esc_if_i_ass;
	public int esc_filter_no;
	public string grey_closed;
	public string start_window;
	public string centre_code;
	public string show_tooltips;
	public string received_code;
	public string responsible_code;
	public string surname;
	public string given_name;
	public string telephone;
	public string supervisor_code;
	public string user_id;
	public string mail_client_type;
	public string mail_id;
	public string class_code;
	public string status_ind;
	public string other_officer;
	public string terminate_ind;
	public string level_no;
	public string div_code;
	public string dep_code;
	public string provider_no;
	public string security_group;
	public string fax_no;
	public string mobile_no;
	public string ws_message;
	public int ws_status;

	/// <summary>
	/// Copies every field with an explicit cast, so a field added to the struct or to
	/// c__user_options must be added here and in the reverse operator, or it silently stays at its
	/// default.
	/// </summary>
	public static implicit operator c__user_options_unicode(c__user_options other) => new c__user_options_unicode
	{
		double_click_open = (string)other.double_click_open,
		name_format = (string)other.name_format,
		status_format = (string)other.status_format,
		new_mail_ind = (string)other.new_mail_ind,
		new_if_i_add = (string)other.new_if_i_add,
		new_if_assigned = (string)other.new_if_assigned,
		new_filter_no = (int)other.new_filter_no,
		ass_mail_id = (string)other.ass_mail_id,
		ass_if_i_ass = (string)other.ass_if_i_ass,
		ass_filter_no = (int)other.ass_filter_no,
		esc_mail_ind = (string)other.esc_mail_ind,
		esc_if_i_ass = (string)other.esc_if_i_ass,
		esc_filter_no = (int)other.esc_filter_no,
		grey_closed = (string)other.grey_closed,
		start_window = (string)other.start_window,
		centre_code = (string)other.centre_code,
		show_tooltips = (string)other.show_tooltips,
		received_code = (string)other.received_code,
		responsible_code = (string)other.responsible_code,
		surname = (string)other.surname,
		given_name = (string)other.given_name,
		telephone = (string)other.telephone,
		supervisor_code = (string)other.supervisor_code,
		user_id = (string)other.user_id,
		mail_client_type = (string)other.mail_client_type,
		mail_id = (string)other.mail_id,
		class_code = (string)other.class_code,
		status_ind = (string)other.status_ind,
		other_officer = (string)other.other_officer,
		terminate_ind = (string)other.terminate_ind,
		level_no = (string)other.level_no,
		div_code = (string)other.div_code,
		dep_code = (string)other.dep_code,
		provider_no = (string)other.provider_no,
		security_group = (string)other.security_group,
		fax_no = (string)other.fax_no,
		mobile_no = (string)other.mobile_no,
		ws_message = (string)other.ws_message,
		ws_status = (int)other.ws_status
	};

	/// <summary>
	/// Builds a fresh c__user_options and assigns each field in turn; because the operator is
	/// implicit, a plain assignment between the two types runs this copy without any visible cast.
	/// </summary>
	public static implicit operator c__user_options(c__user_options_unicode other)
	{
		var a = new c__user_options();
		a.double_click_open = (PBString)other.double_click_open;
		a.name_format = (PBString)other.name_format;
		a.status_format = (PBString)other.status_format;
		a.new_mail_ind = (PBString)other.new_mail_ind;
		a.new_if_i_add = (PBString)other.new_if_i_add;
		a.new_if_assigned = (PBString)other.new_if_assigned;
		a.new_filter_no = (PBLong)other.new_filter_no;
		a.ass_mail_id = (PBString)other.ass_mail_id;
		a.ass_if_i_ass = (PBString)other.ass_if_i_ass;
		a.ass_filter_no = (PBLong)other.ass_filter_no;
		a.esc_mail_ind = (PBString)other.esc_mail_ind;
		a.esc_if_i_ass = (PBString)other.esc_if_i_ass;
		a.esc_filter_no = (PBLong)other.esc_filter_no;
		a.grey_closed = (PBString)other.grey_closed;
		a.start_window = (PBString)other.start_window;
		a.centre_code = (PBString)other.centre_code;
		a.show_tooltips = (PBString)other.show_tooltips;
		a.received_code = (PBString)other.received_code;
		a.responsible_code = (PBString)other.responsible_code;
		a.surname = (PBString)other.surname;
		a.given_name = (PBString)other.given_name;
		a.telephone = (PBString)other.telephone;
		a.supervisor_code = (PBString)other.supervisor_code;
		a.user_id = (PBString)other.user_id;
		a.mail_client_type = (PBString)other.mail_client_type;
		a.mail_id = (PBString)other.mail_id;
		a.class_code = (PBString)other.class_code;
		a.status_ind = (PBString)other.status_ind;
		a.other_officer = (PBString)other.other_officer;
		a.terminate_ind = (PBString)other.terminate_ind;
		a.level_no = (PBString)other.level_no;
		a.div_code = (PBString)other.div_code;
		a.dep_code = (PBString)other.dep_code;
		a.provider_no = (PBString)other.provider_no;
		a.security_group = (PBString)other.security_group;
		a.fax_no = (PBString)other.fax_no;
		a.mobile_no = (PBString)other.mobile_no;
		a.ws_message = (PBString)other.ws_message;
		a.ws_status = (PBLong)other.ws_status;
		return a;
	}
}

[PBGroupAttribute("u_nvo_asset_trans_object", PBGroupType.NonVisual, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null)]
public partial class c__u_nvo_asset_trans_object : PBTransaction
{
	/// <summary>
	/// Returns the Long result of the procedure call; referenceid is the only ref argument, and on
	/// return it holds whatever the runtime wrote into its slot.
	/// </summary>
	[PBFunctionAttribute("p_insertrequest", PBModifier.Public, PBFunctionType.Function)]
	public virtual PBLong p_insertrequest(PBString lastname, PBString request, PBString receivedby, PBString email, PBInt response, PBDateTime entrydate, PBInt recmeth, PBString docref, PBString firstname, PBString address, PBString suburb, PBString postcode, PBString homephone, PBString workphone, PBString mobilephone, PBString fax, PBString account, PBInt requestortype, PBInt requestcategory, PBString location, PBDateTime daterequired, PBInt assignto, PBInt urgency, PBInt status, PBByte completed, PBString salutation, PBDateTime completiondate, ref PBString referenceid)
	{
		// Receives the procedure's Long result, filled in by RpcFuncCall.
		var returnValue = new PBObReturnArg(PBDataType.Long);
		var rtArguments = new IPBValue[]
		{
			lastname,
			request,
			receivedby,
			email,
			response,
			entrydate,
			recmeth,
			docref,
			firstname,
			address,
			suburb,
			postcode,
			homephone,
			workphone,
			mobilephone,
			fax,
			account,
			requestortype,
			requestcategory,
			location,
			daterequired,
			assignto,
			urgency,
			status,
			completed,
			salutation,
			completiondate,
			referenceid
		};
		// The current session's runtime handle, which the RPC helper needs to execute the call.
		var hSysRT = PBSession.CurrentSession.rtthis;
		// Names the stored procedure by its schema-qualified name; only the procedure name, not a
		// full SQL text, is given here.
		var sqlStmt = new DBStatement("dbo.p_InsertRequest");
		// Each prototype gives the argument name and PowerBuilder type; the first 27 are passed by
		// value and the last is rtbyref, so the runtime may write a new value back into
		// rtArguments[27].
		var protoArguments = new PBObProtoArg[]
		{
			new PBObProtoArg("lastname", "", PBDataType.String, true, PBArgCallingConvention.rtbyvaluenoaddr),
			new PBObProtoArg("request", "", PBDataType.String, true, PBArgCallingConvention.rtbyvaluenoaddr),
			new PBObProtoArg("receivedby", "", PBDataType.String, true, PBArgCallingConvention.rtbyvaluenoaddr),
			new PBObProtoArg("email", "", PBDataType.String, true, PBArgCallingConvention.rtbyvaluenoaddr),
			new PBObProtoArg("response", "", PBDataType.Int, true, PBArgCallingConvention.rtbyvaluenoaddr),
			new PBObProtoArg("entrydate", "", PBDataType.DateTime, true, PBArgCallingConvention.rtbyvaluenoaddr),
			new PBObProtoArg("recmeth", "", PBDataType.Int, true, PBArgCallingConvention.rtbyvaluenoaddr),
			new PBObProtoArg("docref", "", PBDataType.String, true, PBArgCallingConvention.rtbyvaluenoaddr),
			new PBObProtoArg("firstname", "", PBDataType.String, true, PBArgCallingConvention.rtbyvaluenoaddr),
			new PBObProtoArg("address", "", PBDataType.String, true, PBArgCallingConvention.rtbyvaluenoaddr),
			new PBObProtoArg("suburb", "", PBDataType.String, true, PBArgCallingConvention.rtbyvaluenoaddr),
			new PBObProtoArg("postcode", "", PBDataType.String, true, PBArgCallingConvention.rtbyvaluenoaddr),
			new PBObProtoArg("homephone", "", PBDataType.String, true, PBArgCallingConvention.rtbyvaluenoaddr),
			new PBObProtoArg("workphone", "", PBDataType.String, true, PBArgCallingConvention.rtbyvaluenoaddr),
			new PBObProtoArg("mobilephone", "", PBDataType.String, true, PBArgCallingConvention.rtbyvaluenoaddr),
			new PBObProtoArg("fax", "", PBDataType.String, true, PBArgCallingConvention.rtbyvaluenoaddr),
			new PBObProtoArg("account", "", PBDataType.String, true, PBArgCallingConvention.rtbyvaluenoaddr),
			new PBObProtoArg("requestortype", "", PBDataType.Int, true, PBArgCallingConvention.rtbyvaluenoaddr),
			new PBObProtoArg("requestcategory", "", PBDataType.Int, true, PBArgCallingConvention.rtbyvaluenoaddr),
			new PBObProtoArg("location", "", PBDataType.String, true, PBArgCallingConvention.rtbyvaluenoaddr),
			new PBObProtoArg("daterequired", "", PBDataType.DateTime, true, PBArgCallingConvention.rtbyvaluenoaddr),
			new PBObProtoArg("assignto", "", PBDataType.Int, true, PBArgCallingConvention.rtbyvaluenoaddr),
			new PBObProtoArg("urgency", "", PBDataType.Int, true, PBArgCallingConvention.rtbyvaluenoaddr),
			new PBObProtoArg("status", "", PBDataType.Int, true, PBArgCallingConvention.rtbyvaluenoaddr),
			new PBObProtoArg("completed", "", PBDataType.Byte, true, PBArgCallingConvention.rtbyvaluenoaddr),
			new PBObProtoArg("salutation", "", PBDataType.String, true, PBArgCallingConvention.rtbyvaluenoaddr),
			new PBObProtoArg("completiondate", "", PBDataType.DateTime, true, PBArgCallingConvention.rtbyvaluenoaddr),
			new PBObProtoArg("referenceid", "", PBDataType.String, true, PBArgCallingConvention.rtbyref)
		};
		// Passing this, a PBTransaction, makes the call run on this transaction object's
		// connection.
		PBSQL.RpcFuncCall(hSysRT, sqlStmt, rtArguments, protoArguments, returnValue, this);
		// Writing into the array does not update the C# ref parameter, so the by-reference result
		// is copied out explicitly; dropping this line would leave the caller with its original
		// referenceid.
		referenceid = (PBString)rtArguments[27];
		// Unwraps the result that RpcFuncCall stored in returnValue and casts it to the method's
		// PBLong return type.
		return (PBLong)returnValue.returnValue;
	}

	[PBEventAttribute("create")]
	public override void create()
	{
		// Base creation runs first, so constructor event handlers see a fully created transaction.
		base.create();
		this.TriggerEvent((PBString)"constructor");
	}

	[PBEventAttribute("destroy")]
	public override void destroy()
	{
		// The order is the reverse of create: the destructor event fires while the object is still
		// intact, and only then does the base tear it down.
		this.TriggerEvent((PBString)"destructor");
		base.destroy();
	}

	public c__u_nvo_asset_trans_object()
		: base()
	{
		// Runs _init after the PBTransaction base constructor has finished.
		_init();
	}

	/// <summary>
	/// When the PBAny holds an unbounded any array, a new object is created and filled from it, and
	/// null is returned if loading does not report a positive count. Any other value is cast
	/// directly: a null Value gives null and a value of another type throws InvalidCastException.
	/// </summary>
	public static explicit operator c__u_nvo_asset_trans_object(PBAny v)
	{
		if (v.Value is PBUnboundedAnyArray)
		{
			var a = (PBUnboundedAnyArray)v.Value;
			var result = new c__u_nvo_asset_trans_object();
			// FromUnboundedAnyArray counts as a success only when its result is greater than zero;
			// a result of zero or a negative result returns null instead of a partly loaded
			// object.
			bool loaded = result.FromUnboundedAnyArray(a) > 0;
			if (!loaded)
				return null;
			else
				return result;
		}
		else
			return (c__u_nvo_asset_trans_object)v.Value;
	}
}
