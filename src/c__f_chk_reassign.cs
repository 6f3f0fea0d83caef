/*
 * Looks up the active reassignment row for a request and action and, if the calling officer may
 * act on it, returns the officer code that should become responsible. The row's reassign type
 * decides permission: "A" lets any officer through, and "P" lets through only the old responsible
 * officer. The row's reassign code picks the source of the new responsible code: the row itself,
 * the request's received_by, or the action's assigned responsible. A failed first lookup or a
 * refused officer yields an empty string, and a null result is also turned into one. All three
 * queries run on the application's shared sqlca transaction.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroupAttribute("f_chk_reassign", PBGroupType.Function, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
public class c__f_chk_reassign : PBFunction_Object
{
	[PBFunctionAttribute("f_chk_reassign", PBModifier.Unknown, PBFunctionType.Function)]
	public static PBString f_chk_reassign(PBLong request_id, PBLong action_id, PBString officer_code)
	{
		PBLong arrived_action = PBLong.DefaultValue;
		PBLong action_assigned = PBLong.DefaultValue;
		PBString responsible_code = PBString.DefaultValue;
		PBString reassign_type = PBString.DefaultValue;
		PBString reassign_code = PBString.DefaultValue;
		PBString old_responsible = PBString.DefaultValue;
		PBString new_responsible = PBString.DefaultValue;
		PBBoolean officer_permit = PBBoolean.DefaultValue;
				
		// Starting from an empty string means every early return gives "" rather than null.
		responsible_code = new PBString("");
		
		// SELECT  reassign_type  ,   reassign_code  ,   old_responsible  ,   new_responsible   
		// INTO  :reassign_type  ,   :reassign_code  ,   :old_responsible  ,   :new_responsible    
		// FROM  sr_new_reassign  
		// WHERE request_id = :request_id 
		// AND action_id = :action_id 
		// AND active_ind = 'Y' ;
		IPBValue[] reassign_values = new IPBValue[]{reassign_type,
			reassign_code,
			old_responsible,
			new_responsible};
		// The fetched columns are written into reassign_values, so the locals must be read back
		// from that array afterwards.
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select reassign_type,reassign_code,old_responsible,new_responsible     from sr_new_reassign    where request_id = ",
			"    and action_id = ",
			"    and active_ind = 'Y' "}, new IPBValue[]{request_id,action_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false),
			new DBOutputVarInfo(false),
			new DBOutputVarInfo(false),
			new DBOutputVarInfo(false)}), new IPBValue[]{request_id,
			action_id}, reassign_values, new PBDataType[]{PBDataType.PBSTRING,
			PBDataType.PBSTRING,
			PBDataType.PBSTRING,
			PBDataType.PBSTRING}, c__traveller.GetCurrentApplication().sqlca);
		reassign_type = (PBString)reassign_values[0];
		reassign_code = (PBString)reassign_values[1];
		old_responsible = (PBString)reassign_values[2];
		new_responsible = (PBString)reassign_values[3];
		
		// Any nonzero SQLCode, such as 100 when no active row matches, stops here with "".
		if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(0))) 
		{
			return responsible_code;
		}
				
		officer_permit = new PBBoolean(false);
		
		if ((bool)(reassign_type == new PBString("A"))) 
		{
			officer_permit = new PBBoolean(true);
		}
		
		// Any type other than "A" or "P" leaves the permission false.
		if ((bool)(reassign_type == new PBString("P") & officer_code == old_responsible)) 
		{
			officer_permit = new PBBoolean(true);
		}
		
		if ((bool)(officer_permit == new PBBoolean(false))) 
		{
			return responsible_code;
		}
		
		
		// If reassign_code is none of "O", "I" or "P", responsible_code stays "".
		if ((bool)(reassign_code == new PBString("O"))) 
		{
			responsible_code = new_responsible;
		}
		
		if ((bool)(reassign_code == new PBString("I"))) 
		{

			// SELECT  received_by   
			// INTO  :new_responsible   
			// FROM  sr_requests  
			// WHERE request_id = :arrived_action ;
			arrived_action = request_id;
			// arrived_action only carries request_id as the bind value, so the lookup is keyed on
			// the same request.
			IPBValue[] received_values = new IPBValue[]{new_responsible};
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select received_by     from sr_requests    where request_id = ",
			" "}, new IPBValue[]{arrived_action}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{arrived_action}, received_values, new PBDataType[]{PBDataType.PBSTRING}, c__traveller.GetCurrentApplication().sqlca);
			new_responsible = (PBString)received_values[0];
			responsible_code = new_responsible;
		}
		if ((bool)(reassign_code == new PBString("P"))) 
		{

			// SELECT  responsible_code   
			// INTO  :new_responsible   
			// FROM  sr_assigned_to  
			// WHERE action_id = :action_assigned  ;
			action_assigned = action_id;
			// This lookup is keyed on the action, not the request.
			IPBValue[] assigned_values = new IPBValue[]{new_responsible};
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select responsible_code     from sr_assigned_to    where action_id = ",
			" "}, new IPBValue[]{action_assigned}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{action_assigned}, assigned_values, new PBDataType[]{PBDataType.PBSTRING}, c__traveller.GetCurrentApplication().sqlca);
			new_responsible = (PBString)assigned_values[0];
			responsible_code = new_responsible;
		}
		// A null column from the reassignment row or from either lookup is returned as "", so
		// callers need only test for an empty string.
		if ((bool)PBSystemFunctions.IsNull(responsible_code)) 
		{
			responsible_code = new PBString("");
		}
		return responsible_code;
	}

	public c__f_chk_reassign() : base()
	{
	}
}
