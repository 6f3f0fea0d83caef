/*
 * Exposes web service operations that authenticate a caller and then either delegate document
 * search, document linking or an availability check to the document-management provider named in
 * configuration, or run a property address lookup. Every operation first runs f_check_login and
 * keeps its validated flag, status and message. When validation fails, that status and message are
 * copied into a freshly created result object and no provider is called. The three document
 * operations read the DocMgmt/System setting, create the matching provider object and return its
 * result. They then stop the application transaction unless the login message contains "database".
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_traveller : Sybase.PowerBuilder.PBNonVisualObject {
	[PBFunction("ws_edms_search", PBModifier.None, (PBFunctionType)4)]
	public virtual c__document_list ws_edms_search(PBString user_id, PBString password, PBString search_param, PBString search_type) {
		
		//-------------------------------------------------------------------
		//	Function:	ws_edms_search
		//	Purpose:	Search EDMS using a provider defined in configuration table
		//	Parameters:	PBString	user_id
		//					PBString	password
		//					PBString	search_param
		//					PBString	search_type
		//	Returns:		c__document_list
		//-------------------------------------------------------------------
		
		PBLong ws_status;
		PBLong len;
		PBString ws_message;
		PBString system;
		PBBoolean ok;
		c__document_list document_list;
		c__login_result login_result;
		c__nvo_infoxpert nvo_infoxpert;
		c__nvo_trim nvo_trim;
		// Creating the result up front gives the failed-login and unknown-provider branches an
		// object to fill in, because only the provider branches replace it.
		document_list = (c__document_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__document_list));
		login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		
		// check login and validate credentials
		login_result = (c__login_result)PBSystemFunctions.PBClone(
			c__f_check_login.f_check_login(user_id, password)
		);
		
		// The login result's status and message are kept in locals so the failure branch and the
		// later disconnect test can use them after the provider call replaces the result.
		ok = login_result.validated;
		ws_status = login_result.ws_status;
		ws_message = login_result.ws_message;
		if ((bool)(ok == new PBBoolean(false))) 
		{
			// not authorised
			document_list.ws_status = ws_status;
			document_list.ws_message = ws_message;
		}
		else {
			// fetch ini file settings
			c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"),
				new PBString("InUse"),
				new PBString("N")
			);
			// The default "None" matches no branch below, so a missing setting falls through to
			// the "Integration not enabled" reply.
			system = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("System"), new PBString("None"));
			PBString __switch__ = system;
			// The comparison against the configured value uses the exact string, so "InfoXpert"
			// and "TrimContext6" must appear in configuration spelled exactly this way.
			if ((bool)(__switch__ == new PBString("InfoXpert"))) {
				// create infoxpert nvo
				nvo_infoxpert = (c__nvo_infoxpert)base.CreateInstance(typeof(c__nvo_infoxpert));
				// Only user_id and the search arguments go to the provider, and the password is
				// used solely by the login check.
				document_list = (c__document_list)PBSystemFunctions.PBClone(nvo_infoxpert.of_search(user_id, search_param, search_type));
			}
			else if ((bool)(__switch__ == new PBString("TrimContext6"))) {
				// create Trim nvo
				nvo_trim = (c__nvo_trim)base.CreateInstance(typeof(c__nvo_trim));
				document_list = (c__document_list)PBSystemFunctions.PBClone(nvo_trim.of_search(user_id, search_param, search_type));
			}
			else {
				document_list.ws_message = new PBString("Integration not enabled");
				// Status 0 with this message is returned to callers when no supported system is
				// configured.
				document_list.ws_status = (PBLong)new PBInt(0);
			}
			
		}		
		
		// disconnect
		len = PBSystemFunctions.Pos(ws_message, new PBString("database"));
		// Pos returns 0 when "database" does not occur, so the stop runs then; with a message such
		// as "database unavailable", Pos returns 1 and the stop is skipped. This tests the login
		// message, not anything set by the provider.
		if ((bool)(len == (PBLong)new PBInt(0))) 
		{
			PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		
		
		// On failed login this is the object from the first line of the method carrying the login
		// status; otherwise it is the provider's list or the not-enabled reply.
		return document_list;
	}
	
	/// <summary>
	/// Follows the same login, configuration and disconnect sequence as ws_edms_search, but asks
	/// the provider to link doc_id to request_id.
	/// </summary>
	[PBFunction("ws_edms_link_document", PBModifier.None, (PBFunctionType)4)]
	public virtual c__ws_result ws_edms_link_document(PBString user_id, PBString password, PBString request_id, PBString doc_id) {
		PBLong ws_status;
		PBLong len;
		PBString ws_message;
		PBString system;
		PBBoolean ok;
		c__ws_result ws_result;
		c__login_result login_result;
		c__nvo_infoxpert nvo_infoxpert;
		c__nvo_trim nvo_trim;
		ws_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		
		// check login and validate credentials
		login_result = (c__login_result)PBSystemFunctions.PBClone(
			c__f_check_login.f_check_login(user_id, password)
		);
		
		ok = login_result.validated;
		ws_status = login_result.ws_status;
		ws_message = login_result.ws_message;
		// A failed login leaves request_id and doc_id unused and returns the login status and
		// message unchanged.
		if ((bool)(ok == new PBBoolean(false))) 
		{
			// not authorised
			ws_result.ws_status = ws_status;
			ws_result.ws_message = ws_message;
		}
		else {
			// fetch ini file settings
			c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"),
				new PBString("InUse"),
				new PBString("N")
			);
			system = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("System"), new PBString("None"));
			PBString __switch__ = system;
			if ((bool)(__switch__ == new PBString("InfoXpert"))) {
				// create infoxpert nvo
				nvo_infoxpert = (c__nvo_infoxpert)base.CreateInstance(typeof(c__nvo_infoxpert));
				// The provider's own result, including its status and message, becomes the reply
				// in full.
				ws_result = (c__ws_result)PBSystemFunctions.PBClone(nvo_infoxpert.of_link_document(user_id, request_id, doc_id));
			}
			else if ((bool)(__switch__ == new PBString("TrimContext6"))) {
				// create Trim nvo
				nvo_trim = (c__nvo_trim)base.CreateInstance(typeof(c__nvo_trim));
				ws_result = (c__ws_result)PBSystemFunctions.PBClone(nvo_trim.of_link_document(user_id, request_id, doc_id));
			}
			else {
				ws_result.ws_message = new PBString("Integration not enabled");
				ws_result.ws_status = (PBLong)new PBInt(0);
			}
			
		}
		
		// disconnect
		len = PBSystemFunctions.Pos(ws_message, new PBString("database"));
		// The same "database" test on the login message decides whether the transaction is
		// stopped.
		if ((bool)(len == (PBLong)new PBInt(0))) 
		{
			PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		
		return ws_result;
	}
	
	/// <summary>
	/// Besides the two systems handled by search and link, this check also accepts "Dataworks", and
	/// it labels the reply with ws_edms_system.
	/// </summary>
	[PBFunction("ws_edms_available", PBModifier.None, (PBFunctionType)4)]
	public virtual c__ws_result ws_edms_available(PBString user_id, PBString password) {
		PBLong ws_status;
		PBLong len;
		PBString ws_message;
		PBString system;
		PBBoolean ok;
		c__ws_result ws_result;
		c__login_result login_result;
		c__nvo_infoxpert nvo_infoxpert;
		c__nvo_trim nvo_trim;
		c__nvo_dataworks nvo_dataworks;
		ws_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		
		// check login and validate credentials
		login_result = (c__login_result)PBSystemFunctions.PBClone(
			c__f_check_login.f_check_login(user_id, password)
		);
		
		ok = login_result.validated;
		ws_status = login_result.ws_status;
		ws_message = login_result.ws_message;
		if ((bool)(ok == new PBBoolean(false))) 
		{
			// not authorised
			ws_result.ws_status = ws_status;
			ws_result.ws_message = ws_message;
		}
		else {
			// fetch ini file settings
			c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"),
				new PBString("InUse"),
				new PBString("N")
			);
			system = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("System"), new PBString("None"));
			PBString __switch__ = system;
			if ((bool)(__switch__ == new PBString("InfoXpert"))) {
				// create infoxpert nvo
				nvo_infoxpert = (c__nvo_infoxpert)base.CreateInstance(typeof(c__nvo_infoxpert));
				ws_result = (c__ws_result)PBSystemFunctions.PBClone(nvo_infoxpert.of_chk_available(user_id));
				// The label is set after the provider call, so it overrides any value the provider
				// put in ws_edms_system.
				ws_result.ws_edms_system = new PBString("InfoXpert");
			}
			else if ((bool)(__switch__ == new PBString("TrimContext6"))) {
				// create Trim nvo
				nvo_trim = (c__nvo_trim)base.CreateInstance(typeof(c__nvo_trim));
				ws_result = (c__ws_result)PBSystemFunctions.PBClone(nvo_trim.of_chk_available());
				// The configured value is "TrimContext6", but callers receive the shorter label
				// "Trim".
				ws_result.ws_edms_system = new PBString("Trim");
			}
			else if ((bool)(__switch__ == new PBString("Dataworks"))) {
				// create dataworks nvo
				nvo_dataworks = (c__nvo_dataworks)base.CreateInstance(typeof(c__nvo_dataworks));
				// Unlike the InfoXpert check, the Trim and Dataworks checks take no user_id.
				ws_result = (c__ws_result)PBSystemFunctions.PBClone(nvo_dataworks.of_chk_available());
				ws_result.ws_edms_system = new PBString("Dataworks");
			}
			else {
				ws_result.ws_message = new PBString("Integration not enabled");
				// "None" here matches the configuration default, so callers see the same word
				// whether the setting is missing or unrecognised.
				ws_result.ws_edms_system = new PBString("None");
				ws_result.ws_status = (PBLong)new PBInt(0);
			}
			
		}
		
		// disconnect
		len = PBSystemFunctions.Pos(ws_message, new PBString("database"));
		// On a failed login ws_edms_system is never set, and the disconnect rule is the same as in
		// the other document operations.
		if ((bool)(len == (PBLong)new PBInt(0))) 
		{
			PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		
		return ws_result;
	}
	
	/// <summary>
	/// Looks up properties by street address through the name-search object. It builds an address
	/// parameter structure from the house number, street name, type and locality, and there is no
	/// configuration lookup or disconnect step here.
	/// </summary>
	[PBFunction("ws_get_property", PBModifier.None, (PBFunctionType)4)]
	public virtual c__property_list ws_get_property(PBString user_id, PBString password, PBLong address_id, PBString house_no, PBString street_name, PBString street_type, PBString locality_name) {
		PBLong ws_status;
		PBString ws_message;
		PBBoolean ok;
		c__nvo_name_search nvo_name_search;
		c__property_list property_list;
		c__st_rs_addr_help lds_stparam;
		c__login_result login_result;
		nvo_name_search = null;
		property_list = (c__property_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__property_list));
		lds_stparam = (c__st_rs_addr_help)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_addr_help));
		login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		
		// check login and validate credentials
		login_result = (c__login_result)PBSystemFunctions.PBClone(
			c__f_check_login.f_check_login(user_id, password)
		);
		
		
		ok = login_result.validated;
		ws_status = login_result.ws_status;
		ws_message = login_result.ws_message;
		// As in the other operations, a failed login returns the login status and message, and no
		// search object is created.
		if ((bool)(ok == new PBBoolean(false))) 
		{
			// not authorised
			property_list.ws_status = ws_status;
			property_list.ws_message = ws_message;
		}
		else {
			nvo_name_search = (c__nvo_name_search)base.CreateInstance(typeof(c__nvo_name_search));
			// The house number arrives as text and is converted with PowerBuilder Integer, so "12"
			// becomes 12; text that is not a valid number yields 0.
			lds_stparam.s_house_no = PBSystemFunctions.Integer((PBAny)(house_no));
			lds_stparam.s_street = street_name;
			lds_stparam.s_type = street_type;
			lds_stparam.s_locality = locality_name;
			// The search receives only the filled structure, so address_id plays no part in the
			// lookup.
			property_list = (c__property_list)PBSystemFunctions.PBClone(nvo_name_search.of_pick_prop_res(lds_stparam));
		} 
		
		// The reply is either the login-failure list built at the start or the list returned by
		// of_pick_prop_res.
		return property_list;
	}
}


