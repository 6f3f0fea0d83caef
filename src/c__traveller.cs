/*
 * Defines the data shapes and the application object for a PowerBuilder web-service application.
 * One struct mirrors c__st_sr_close_opts with a Unicode layout for native calls.
 * c__s_actionreq_esc is a four-field PowerBuilder structure with ANSI and Unicode mirrors.
 * Implicit operators copy fields between the managed and native forms. c__traveller owns the
 * global system objects: it creates them in create and releases them in destroy. It also wraps
 * three Win32 calls in PowerBuilder-typed functions, and on a system error it logs the failure and
 * halts.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

/// <summary>
/// Sequential layout with Pack=1 and CharSet.Unicode, so the string fields marshal as UTF-16
/// pointers in declaration order. Reordering fields changes the native layout.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
	public struct c__st_sr_close_opts_unicode
	{
		public string s_sys_code;
		public int s_max;
		public string s_where_code;
		public string s_who_code;
		public string s_how_code;
		public string s_priority_code;
		public string s_surname;
		public string s_given_name;
		public string s_initials;
		public string s_pref_title;
		public string s_phone_no;
		public string s_name_type;
		public string s_house_no;
		public string s_house_suffix;
		public string s_street_code;
		public string s_street_type;
		public string s_suburb_code;
		public string s_postcode;
		public string s_property_no;
		public string s_addr_desc;
		public int s_name_id;
		public int s_address_id;
		public int s_other_id;
		public int s_street_id;
		public string s_service;
		public string s_request;
		public string s_function;
		public int s_req_id;
		public string s_account_no;
		public string s_reference;
		/// <summary>
		/// Copies all 30 fields by plain assignment, so both values share the same string
		/// references. A field added to one type must be added to both operators by hand.
		/// </summary>
		public static implicit operator c__st_sr_close_opts_unicode(c__st_sr_close_opts other)
		{
			c__st_sr_close_opts_unicode n = new c__st_sr_close_opts_unicode();
			n.s_sys_code = other.s_sys_code;
			n.s_max = other.s_max;
			n.s_where_code = other.s_where_code;
			n.s_who_code = other.s_who_code;
			n.s_how_code = other.s_how_code;
			n.s_priority_code = other.s_priority_code;
			n.s_surname = other.s_surname;
			n.s_given_name = other.s_given_name;
			n.s_initials = other.s_initials;
			n.s_pref_title = other.s_pref_title;
			n.s_phone_no = other.s_phone_no;
			n.s_name_type = other.s_name_type;
			n.s_house_no = other.s_house_no;
			n.s_house_suffix = other.s_house_suffix;
			n.s_street_code = other.s_street_code;
			n.s_street_type = other.s_street_type;
			n.s_suburb_code = other.s_suburb_code;
			n.s_postcode = other.s_postcode;
			n.s_property_no = other.s_property_no;
			n.s_addr_desc = other.s_addr_desc;
			n.s_name_id = other.s_name_id;
			n.s_address_id = other.s_address_id;
			n.s_other_id = other.s_other_id;
			n.s_street_id = other.s_street_id;
			n.s_service = other.s_service;
			n.s_request = other.s_request;
			n.s_function = other.s_function;
			n.s_req_id = other.s_req_id;
			n.s_account_no = other.s_account_no;
			n.s_reference = other.s_reference;
			return n;
		}

		/// <summary>
		/// Mirror of the operator above in the opposite direction. Keep the two lists in the same
		/// order to make missing fields easy to spot.
		/// </summary>
		public static implicit operator c__st_sr_close_opts(c__st_sr_close_opts_unicode other)
		{
			c__st_sr_close_opts n = new c__st_sr_close_opts();
			n.s_sys_code = other.s_sys_code;
			n.s_max = other.s_max;
			n.s_where_code = other.s_where_code;
			n.s_who_code = other.s_who_code;
			n.s_how_code = other.s_how_code;
			n.s_priority_code = other.s_priority_code;
			n.s_surname = other.s_surname;
			n.s_given_name = other.s_given_name;
			n.s_initials = other.s_initials;
			n.s_pref_title = other.s_pref_title;
			n.s_phone_no = other.s_phone_no;
			n.s_name_type = other.s_name_type;
			n.s_house_no = other.s_house_no;
			n.s_house_suffix = other.s_house_suffix;
			n.s_street_code = other.s_street_code;
			n.s_street_type = other.s_street_type;
			n.s_suburb_code = other.s_suburb_code;
			n.s_postcode = other.s_postcode;
			n.s_property_no = other.s_property_no;
			n.s_addr_desc = other.s_addr_desc;
			n.s_name_id = other.s_name_id;
			n.s_address_id = other.s_address_id;
			n.s_other_id = other.s_other_id;
			n.s_street_id = other.s_street_id;
			n.s_service = other.s_service;
			n.s_request = other.s_request;
			n.s_function = other.s_function;
			n.s_req_id = other.s_req_id;
			n.s_account_no = other.s_account_no;
			n.s_reference = other.s_reference;
			return n;
		}

	}

/// <summary>
/// Holds four escalation values. Clone, the cast from PBAny and ToUnboundedAnyArray all rely on the
/// same field order: days, hours, indicator, type.
/// </summary>
[PBGroup("s_actionreq_esc", PBGroupType.Structure, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
	public class c__s_actionreq_esc : PBStructure
	{
		public PBInt over_days = PBInt.DefaultValue;
		public PBInt over_hrs = PBInt.DefaultValue;
		public PBString esc_ind = PBString.DefaultValue;
		public PBString esc_type = PBString.DefaultValue;


		public override object Clone()
		{
			// base.Clone creates the copy, then each field is reassigned so the clone carries this
			// instance's current values.
			c__s_actionreq_esc n = (c__s_actionreq_esc)base.Clone();
			n.over_days = over_days;
			n.over_hrs = over_hrs;
			n.esc_ind = esc_ind;
			n.esc_type = esc_type;
			return n;
		}

		/// <summary>
		/// Accepts either a packed array or a boxed structure. Array positions start at 1: [1] is
		/// over_days, [2] is over_hrs, [3] is esc_ind and [4] is esc_type. Any other boxed type
		/// fails the final cast with an InvalidCastException.
		/// </summary>
		public static explicit operator c__s_actionreq_esc(PBAny v)
		{
			if (v.Value is PBUnboundedArray)
			{
				PBUnboundedArray t1 = (PBUnboundedArray)(PBArray)v;
				c__s_actionreq_esc result = new c__s_actionreq_esc();
				result.over_days = (PBInt)(PBAny)((PBArray)t1)[1];
				result.over_hrs = (PBInt)(PBAny)((PBArray)t1)[2];
				result.esc_ind = (PBString)(PBAny)((PBArray)t1)[3];
				result.esc_type = (PBString)(PBAny)((PBArray)t1)[4];
				return result;
			}
			return (c__s_actionreq_esc)v.Value;
		}

		/// <summary>
		/// Packs the fields in the order the explicit operator reads them back. Changing the order
		/// here without changing it there swaps values on a round trip.
		/// </summary>
		public override PBUnboundedAnyArray ToUnboundedAnyArray()
		{
			PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
			arr.Add(new PBAny(over_days));
			arr.Add(new PBAny(over_hrs));
			arr.Add(new PBAny(esc_ind));
			arr.Add(new PBAny(esc_type));
			return arr;
		}

	}

/// <summary>
/// ANSI mirror for native calls. The PBInt fields narrow to short, so each occupies two bytes with
/// no padding under Pack=1.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
	public struct c__s_actionreq_esc_ansi
	{
		public short over_days;
		public short over_hrs;
		public string esc_ind;
		public string esc_type;
		public static implicit operator c__s_actionreq_esc_ansi(c__s_actionreq_esc other)
		{
			c__s_actionreq_esc_ansi n = new c__s_actionreq_esc_ansi();
			// The (short) casts narrow the PBInt values for the 16-bit native fields.
			n.over_days = (short)other.over_days;
			n.over_hrs = (short)other.over_hrs;
			n.esc_ind = other.esc_ind;
			n.esc_type = other.esc_type;
			return n;
		}

		public static implicit operator c__s_actionreq_esc(c__s_actionreq_esc_ansi other)
		{
			c__s_actionreq_esc n = new c__s_actionreq_esc();
			n.over_days = other.over_days;
			n.over_hrs = other.over_hrs;
			n.esc_ind = other.esc_ind;
			n.esc_type = other.esc_type;
			return n;
		}

	}

/// <summary>
/// Identical to the ANSI mirror except for CharSet.Unicode, which marshals both strings as wide
/// characters.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
	public struct c__s_actionreq_esc_unicode
	{
		public short over_days;
		public short over_hrs;
		public string esc_ind;
		public string esc_type;
		public static implicit operator c__s_actionreq_esc_unicode(c__s_actionreq_esc other)
		{
			c__s_actionreq_esc_unicode n = new c__s_actionreq_esc_unicode();
			n.over_days = (short)other.over_days;
			n.over_hrs = (short)other.over_hrs;
			n.esc_ind = other.esc_ind;
			n.esc_type = other.esc_type;
			return n;
		}

		public static implicit operator c__s_actionreq_esc(c__s_actionreq_esc_unicode other)
		{
			c__s_actionreq_esc n = new c__s_actionreq_esc();
			n.over_days = other.over_days;
			n.over_hrs = other.over_hrs;
			n.esc_ind = other.esc_ind;
			n.esc_type = other.esc_type;
			return n;
		}
	}

	[PBGroup("traveller", PBGroupType.Application, @"c:\devt\elrilin\belnenor\traveller.pbl", null)]
	[PBFieldInfoCollection(new object[] { "AppName", "traveller", typeof(PBString) })]
	public partial class c__traveller : PBApplication
	{
		public c__ws_traveller ws_traveller;
		// sqlca, sqlda, sqlsa, error and message stay null until create runs. destroy releases
		// them.
		[PBVariable(VariableTypeKind.Application, "sqlca", null, @"traveller", null, null, @"sqlca")]
        public PBTransaction sqlca;
		[PBVariable(VariableTypeKind.Application, "sqlda", null, @"traveller", null, null, @"sqlda")]
        public PBDynamicDescriptionArea sqlda;
		[PBVariable(VariableTypeKind.Application, "sqlsa", null, @"traveller", null, null, @"sqlsa")]
        public PBDynamicStagingArea sqlsa;
		[PBVariable(VariableTypeKind.Application, "error", null, @"traveller", null, null, @"error")]
        public PBError error;
		[PBVariable(VariableTypeKind.Application, "message", null, @"traveller", null, null, @"message")]
        public PBMessage message;
		// Set to this instance the first time GetCurrentApplication is called.
		public c__traveller traveller;
		public c__ws_elrilin_action ws_elrilin_action;
		public c__ws_elrilin_admin ws_elrilin_admin;
		public c__ws_elrilin_request ws_elrilin_request;
		public c__n_elrilin_addrequest n_elrilin_addrequest;
		public c__nvo_name_search nvo_name_search;
		public c__nvo_search nvo_search;
		public c__nvo_trim nvo_trim;
		public c__nvo_interval_attrib nvo_interval_attrib;
		public c__nvo_interval nvo_interval;
		public c__nvo_infoxpert nvo_infoxpert;
		public c__nvo_datastore nvo_datastore;
		public c__nvo_dataworks nvo_dataworks;
		public c__vl_cst_encryptor vl_cst_encryptor;
		public c__u_rs_nvo_req_process u_rs_nvo_req_process;
		public c__u_rs_nvo_act_process u_rs_nvo_act_process;
		public c__u_nvo_preset_dates u_nvo_preset_dates;
		public c__u_nvo_asset_trans_object u_nvo_asset_trans_object;
		public c__u_rs_nvo_dwsrv_output u_rs_nvo_dwsrv_output;

		// ANSI entry points, so strings and StringBuilder buffers marshal as single-byte text.
		[System.Runtime.InteropServices.DllImport("mpr", EntryPoint="WNetGetUserA", CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int __PBExternal_wnetgetuser(StringBuilder lpname, StringBuilder lpusername, ref int lpnlength);

		[System.Runtime.InteropServices.DllImport("advapi32.dll", EntryPoint="LogonUserA", CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern short __PBExternal_logonuser(string lpszusername, string lpszdomain, string lpszpassword, uint dwlogontype, uint dwlogonprovider, ref uint phtoken);

		[System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint="CloseHandle", CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
		public static extern short __PBExternal_closehandle(uint hobject);
		// Requires PBApplication.CurrentApplication to be a c__traveller. Otherwise the as cast
		// yields null and the next line throws a NullReferenceException.
		public static c__traveller GetCurrentApplication()
		{
			c__traveller c__t1 = PBApplication.CurrentApplication as c__traveller;
			if (c__t1.traveller == null)
			{
				c__t1.traveller = c__t1;
			}
			return c__t1;
		}

		// Returns the error object built in create. It is null before create runs.
		public override PBError Error
		{
			get
			{
					return this.error;
			}
		}

		public override PBMessage Message
		{
			get
			{
					return this.message;
			}
		}

		// A null PBString is passed as a null buffer. Otherwise the buffer starts at the string's
		// length and holds its text. After the call, the buffer contents and the length written by
		// the native side are copied back. For example, a caller passing 32 spaces with lpnlength
		// 32 gets back the buffer contents and whatever length the native call reports.
		[PBFunction("wnetgetuser", PBModifier.Public, PBFunctionType.External, "mpr")]
		public static PBLong wnetgetuser(ref PBString lpname, ref PBString lpusername, ref PBLong lpnlength)
		{
			try
			{
				StringBuilder t1;
				if (lpname.IsNull())
				{
					t1 = null;
				}
				else
				{
					t1 = new StringBuilder((int)lpname.Length);
					t1.Append(lpname.Value);
				}
				StringBuilder t2;
				if (lpusername.IsNull())
				{
					t2 = null;
				}
				else
				{
					t2 = new StringBuilder((int)lpusername.Length);
					t2.Append(lpusername.Value);
				}
				int t3 = (int)lpnlength;
				int ret = __PBExternal_wnetgetuser(t1, t2, ref t3);
				if (t1 != null)
				{
					lpname = (PBString)(t1.ToString());
				}
				if (t2 != null)
				{
					lpusername = (PBString)(t2.ToString());
				}
				lpnlength = (PBLong)t3;
				return (PBLong)ret;
			}
			catch (System.DllNotFoundException)
			{
					// Both catch blocks turn a missing library or entry point into a PowerBuilder
					// runtime error that names the library or entry point. The trailing default
					// return runs only if a catch block finishes without leaving the method.
					PBRuntimeError.Throw(RuntimeErrorCode.ExternalFunctionDllNotFound, new object[] {@"mpr"});
			}
			catch (System.EntryPointNotFoundException)
			{
					PBRuntimeError.Throw(RuntimeErrorCode.InvalidExternalFunctionCall, new object[] {@"WNetGetUserA;Ansi"});
			}
			return PBLong.DefaultValue;
		}

		// Converts every argument to its native type and passes phtoken by reference, so the token
		// handle written natively comes back to the caller. A short result of 0 maps to false and
		// any other value maps to true; for example, 1 gives true.
		[PBFunction("logonuser", PBModifier.Public, PBFunctionType.External, "advapi32.dll")]
		public static PBBoolean logonuser(PBString lpszusername, PBString lpszdomain, PBString lpszpassword, PBULong dwlogontype, PBULong dwlogonprovider, ref PBULong phtoken)
		{

			try
			{
				string t1 = (string)lpszusername;
				string t2 = (string)lpszdomain;
				string t3 = (string)lpszpassword;
				uint t4 = (uint)dwlogontype;
				uint t5 = (uint)dwlogonprovider;
				uint t6 = (uint)phtoken;
				short t1ret = __PBExternal_logonuser(t1, t2, t3, t4, t5, ref t6);
				// Written back even when the call fails, so callers should check the boolean
				// result before using phtoken.
				phtoken = (PBULong)t6;
				return t1ret == 0 ? (PBBoolean)false : (PBBoolean)true;
			}
			catch (System.DllNotFoundException)
			{
					PBRuntimeError.Throw(RuntimeErrorCode.ExternalFunctionDllNotFound, new object[] {@"advapi32.dll"});
			}
			catch (System.EntryPointNotFoundException)
			{
					PBRuntimeError.Throw(RuntimeErrorCode.InvalidExternalFunctionCall, new object[] {@"LogonUserA;Ansi"});
			}
			return PBBoolean.DefaultValue;
		}

		// Takes a handle such as the token from logonuser. A nonzero native result maps to true.
		[PBFunction("closehandle", PBModifier.Public, PBFunctionType.External, "kernel32.dll")]
		public static PBBoolean closehandle(PBULong hobject)
		{

			try
			{
				uint t1 = (uint)hobject;
				short t1ret = __PBExternal_closehandle(t1);
				return t1ret == 0 ? (PBBoolean)false : (PBBoolean)true;
			}
			catch (System.DllNotFoundException)
			{
					PBRuntimeError.Throw(RuntimeErrorCode.ExternalFunctionDllNotFound, new object[] {@"kernel32.dll"});
			}
			catch (System.EntryPointNotFoundException)
			{
					PBRuntimeError.Throw(RuntimeErrorCode.InvalidExternalFunctionCall, new object[] {@"CloseHandle"});
			}
			return PBBoolean.DefaultValue;
		}

		// Builds the five system objects before any script uses them.
		[PBEvent("create")]
		public override void create()
		{
			this.AppName = @"traveller";
			// CreateInstance ties each object to this application, and destroy later hands each
			// one back to the session.
			this.message = (PBMessage)this.CreateInstance(typeof(PBMessage));
			this.sqlca = (PBTransaction)this.CreateInstance(typeof(PBTransaction));
			this.sqlda = (PBDynamicDescriptionArea)this.CreateInstance(typeof(PBDynamicDescriptionArea));
			this.sqlsa = (PBDynamicStagingArea)this.CreateInstance(typeof(PBDynamicStagingArea));
			this.error = (PBError)this.CreateInstance(typeof(PBError));
		}

		[PBEvent("destroy")]
		public override void destroy()
		{
			// Releases the same five objects that create built, through the current web session.
			IPBSession s = Sybase.PowerBuilder.Web.PBSession.CurrentSession;
			s.DestroyObject(this.sqlca);
			s.DestroyObject(this.sqlda);
			s.DestroyObject(this.sqlsa);
			s.DestroyObject(this.error);
			s.DestroyObject(this.message);
		}

		// Builds one multi-line report from the error object's number, text, window or menu,
		// object, event and line. It passes the report to f_rs_write_error_log, then halts the
		// application.
		[PBEvent("systemerror")]
		public override void systemerror()
		{
			PBString lds_msg = PBString.DefaultValue;
			// CRLF and tab sequences put each labelled value on its own aligned line in the log.
			// String() turns the numeric error number and line into text.
			lds_msg = (PBString)(new PBString(" ++++++ Elrilin Traveller Application Error: ") + new PBString("\r\n     PowerBuilder error number\t: ") + PBSystemFunctions.String(new PBAny(this.error.Number)) + new PBString("\r\n     Error Message\t\t: ") + this.error.Text + new PBString("\r\n     Window/Menu in error\t: ") + this.error.WindowMenu + new PBString("\r\n     Object in error\t\t: ") + this.error.Object + new PBString("\r\n     Event in error\t\t: ") + this.error.ObjectEvent + new PBString("\r\n     Line in error\t\t: ") + PBSystemFunctions.String(new PBAny(this.error.Line)));
			c__f_rs_write_error_log.f_rs_write_error_log(lds_msg);
			// Halt(true) runs after the log write, so the report is stored before the application
			// stops.
			PBApplication.CurrentApplication.Halt(true);
		}

		// _init runs on every construction.
		public c__traveller()
		{
			_init();
		}

		// Sets the application name once per type load, before any instance is constructed.
		static c__traveller()
		{
			PBApplication.ApplicationName = "traveller";
		}

		// Static configuration shared by every session. This sets the library search list and the
		// assembly that PowerBuilder session types are resolved from.
		public static void InitSession()
		{
			// Semicolon-separated library list, searched in the order given.
			Sybase.PowerBuilder.Web.PBSession.SLibraryList = @"traveller.pbd;talrotec.pbd;elrilin_action_ws.pbd;elrilin_admin_ws.pbd;elrilin_request_ws.pbd;elrilin_ws_common.pbd";
			PBSessionBase.HasPBExtensions = false;
			PBSessionBase.MainAssembly = System.Reflection.Assembly.GetExecutingAssembly();
		}

	}
