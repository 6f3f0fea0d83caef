/*
 * Removes a document's link to a request. It first runs an availability check. If that passes, it
 * builds a search string from two configuration lookups and the request id, then loads the
 * document record by its numeric id through the late-bound gobj_trim object. Each relationship of
 * type 8 whose related title contains the search string is deleted, and the record is saved after
 * every deletion. The outcome comes back as a c__ws_result, and a failed check passes its own
 * message back with status -1.
 */
using System;
using PBCommon = Sybase.PowerBuilder;
using PBDB  = Sybase.PowerBuilder.DB;
using PBWeb = Sybase.PowerBuilder.Web;
using PBInterop = Sybase.PowerBuilder.Interop;

public partial class c__nvo_trim : PBCommon.PBNonVisualObject
{
	[PBCommon.PBFunctionAttribute("of_unlink_document", PBCommon.PBModifier.Public, PBCommon.PBFunctionType.Function)]
	public virtual c__ws_result of_unlink_document(PBCommon.PBString user_id, PBCommon.PBString request_id, PBCommon.PBString doc_id){
		PBCommon.PBLong ll_doc_id = PBCommon.PBLong.DefaultValue;
		PBCommon.PBInt li_group_counter = PBCommon.PBInt.DefaultValue;
		PBCommon.PBString ls_doc_system = PBCommon.PBString.DefaultValue;
		PBCommon.PBString ls_entity = PBCommon.PBString.DefaultValue;
		PBCommon.PBString ls_srch = PBCommon.PBString.DefaultValue;
		PBCommon.PBString ls_current = PBCommon.PBString.DefaultValue;
		PBCommon.PBOleObject nvo_doc = null;
		PBCommon.PBOleObject nvo_groups = null;
		PBCommon.PBOleObject nvo_group = null;
		PBCommon.PBOleObject nvo_recrelation = null;
		// The returned object. Its status and message are set only on a matching deletion or a
		// failed availability check, so if nothing matches they are not assigned here.
		c__ws_result lws_result = (c__ws_result)((PBCommon.IPBSession)PBWeb.PBSession.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		c__ws_result lws_preview_result = (c__ws_result)((PBCommon.IPBSession)PBWeb.PBSession.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		c__f_rs_get_ini_value.f_rs_get_ini_value(new PBCommon.PBString("DocMgmt"), new PBCommon.PBString("AttributeLink"), new PBCommon.PBString("None"));
		nvo_doc = (PBCommon.PBOleObject)base.CreateInstance(typeof(PBCommon.PBOleObject));
		nvo_recrelation = (PBCommon.PBOleObject)base.CreateInstance(typeof(PBCommon.PBOleObject));
		// A clone of the availability check's result. Only status 0 lets the unlink proceed; any
		// other status takes the else branch.
		lws_preview_result = (c__ws_result)PBCommon.PBSystemFunctions.PBClone((PBCommon.PBPowerObject)this.of_chk_available());
		if ((bool)(lws_preview_result.ws_status == (PBCommon.PBLong)new PBCommon.PBInt(0))) {
		PBCommon.IPBValue[] la_doc_system = new PBCommon.IPBValue[] {ls_doc_system};
		// Reads the system type into ls_doc_system. Group and name are compared in upper case, so
		// the stored case of those columns does not matter.
		PBDB.PBSQL.Select(PBWeb.PBSession.CurrentSession.rtthis, new PBDB.DBStatement(new PBDB.DBStatement(new string[] {"select ini_data     from sr_elrilin_ini    where upper (ini_group)= 'APPLICATION'    and upper (ini_name)= 'SYSTEMTYPE' "}, null), new PBDB.DBOutputVarInfo[] {new PBDB.DBOutputVarInfo(false)}), (PBCommon.IPBValue[])null, la_doc_system, new PBCommon.PBDataType[] {PBCommon.PBDataType.PBString}, c__traveller.GetCurrentApplication().sqlca);
		ls_doc_system = (PBCommon.PBString)la_doc_system[0];
		// The site setup lookup runs only when a system type was found, either null or empty skips
		// it. The system type is bound as the query's single parameter.
		if ((bool)!(PBCommon.PBSystemFunctions.IsNull((PBCommon.PBAny)ls_doc_system) | ls_doc_system==new PBCommon.PBString(""))) {
		PBCommon.IPBValue[] la_entity = new PBCommon.IPBValue[] {ls_entity};
		PBDB.PBSQL.Select(PBWeb.PBSession.CurrentSession.rtthis, new PBDB.DBStatement(new PBDB.DBStatement(new string[] {"select t_entity     from sr_site_setup    where system_code = "," "}, new PBCommon.IPBValue[] {ls_doc_system}), new PBDB.DBOutputVarInfo[] {new PBDB.DBOutputVarInfo(false)}), new PBCommon.IPBValue[] {ls_doc_system}, la_entity, new PBCommon.PBDataType[] {PBCommon.PBDataType.PBString}, c__traveller.GetCurrentApplication().sqlca);
		ls_entity = (PBCommon.PBString)la_entity[0];
		}
		// Falls back to "Request" so the search text always has an entity word. For example, with
		// no entity and request_id "42", ls_srch becomes "Elrilin Request: 42".
		if ((bool)(PBCommon.PBSystemFunctions.IsNull((PBCommon.PBAny)ls_entity) | ls_entity==new PBCommon.PBString(""))) {
		ls_entity = new PBCommon.PBString("Request");
		}
		ls_srch = new PBCommon.PBString("Elrilin ") + ls_entity + new PBCommon.PBString(": ") + PBCommon.PBSystemFunctions.String((PBCommon.PBAny)request_id);
		ll_doc_id = PBCommon.PBSystemFunctions.Long((PBCommon.PBAny)doc_id);
		// Calls getrecord with one argument, the doc id converted to a long.
		nvo_doc = (PBCommon.PBOleObject)((PBCommon.PBPowerObject) ((PBCommon.PBExtObject)gobj_trim).__invoke_method(new PBCommon.PBString("getrecord"), new PBCommon.PBUInt((ushort)1), new PBCommon.PBUnboundedAnyArray(new PBCommon.PBAny[] {(PBCommon.PBAny)ll_doc_id}), PBCommon.PBBoolean.True));
		// The record must be both valid and non-null before any of its properties are read.
		if ((bool)(PBCommon.PBSystemFunctions.IsValid((PBCommon.PBPowerObject)nvo_doc) & !PBCommon.PBSystemFunctions.IsNull((PBCommon.PBAny)(PBCommon.PBPowerObject)nvo_doc))) {
		ls_current = (PBCommon.PBString)((PBCommon.PBExtObject)nvo_doc)[new PBCommon.PBString("number"), PBCommon.PBBoolean.True];
		nvo_groups = (PBCommon.PBOleObject)((PBCommon.PBPowerObject)((PBCommon.PBExtObject)nvo_doc)[new PBCommon.PBString("recrelationships"), PBCommon.PBBoolean.True]);
		// An empty or null relationship collection skips the loop entirely.
		if ((bool)!PBCommon.PBSystemFunctions.IsNull((PBCommon.PBAny)(PBCommon.PBPowerObject)nvo_groups) && (bool)((PBCommon.PBInt)((PBCommon.PBExtObject)nvo_groups)[new PBCommon.PBString("count"), PBCommon.PBBoolean.True] > new PBCommon.PBInt(0))) {
		// Items are indexed from zero, so a count of 3 visits indices 0, 1 and 2. The upper bound
		// is re-read from count on every pass.
		for (li_group_counter = new PBCommon.PBInt(0); (bool)(li_group_counter <= (PBCommon.PBInt)(((PBCommon.PBExtObject)nvo_groups)[new PBCommon.PBString("count"), PBCommon.PBBoolean.True] - (PBCommon.PBAny)new PBCommon.PBInt(1))); li_group_counter+=(PBCommon.PBInt)(short)1) {
		nvo_group = (PBCommon.PBOleObject)((PBCommon.PBPowerObject) ((PBCommon.PBExtObject)nvo_groups).__invoke_method(new PBCommon.PBString("item"), new PBCommon.PBUInt((ushort)1), new PBCommon.PBUnboundedAnyArray(new PBCommon.PBAny[] {(PBCommon.PBAny)li_group_counter}), PBCommon.PBBoolean.True));
		// Pos greater than 0 means the search string appears anywhere in relatedtitle, not just at
		// its start. Both the type test and the title test must hold.
		if ((bool)!PBCommon.PBSystemFunctions.IsNull((PBCommon.PBAny)(PBCommon.PBPowerObject)nvo_group) && (bool)((PBCommon.PBInt)((PBCommon.PBExtObject)nvo_group)[new PBCommon.PBString("relationtype"), PBCommon.PBBoolean.True]==new PBCommon.PBInt(8) & PBCommon.PBSystemFunctions.Pos((PBCommon.PBString)((PBCommon.PBExtObject)nvo_group)[new PBCommon.PBString("relatedtitle"), PBCommon.PBBoolean.True], ls_srch)>(PBCommon.PBLong)new PBCommon.PBInt(0)))
		 {
		((PBCommon.PBExtObject)nvo_group).__invoke_method(new PBCommon.PBString("delete"), new PBCommon.PBUInt((ushort)0), new PBCommon.PBUnboundedAnyArray(new PBCommon.PBAny[] {}), PBCommon.PBBoolean.True);
		((PBCommon.PBExtObject)nvo_doc).__invoke_method(new PBCommon.PBString("save"), new PBCommon.PBUInt((ushort)0), new PBCommon.PBUnboundedAnyArray(new PBCommon.PBAny[] {}), PBCommon.PBBoolean.True);
		// Several matching relationships are each deleted and saved, and each one sets the same
		// success status and message.
		lws_result.ws_status = (PBCommon.PBLong)new PBCommon.PBInt(0);
		lws_result.ws_message = new PBCommon.PBString("DOCUMENT UNLINKED FROM REQUEST");
		}
		}
		}
		}
		}
		else {
		// Status -1 marks that the unlink was not attempted. The message is taken from the
		// availability check.
		lws_result.ws_status = (PBCommon.PBLong)new PBCommon.PBInt(-1);
		lws_result.ws_message = lws_preview_result.ws_message;
		}
		return lws_result;
		}
}
