/*
 * Decides whether an operation on an address-related function is permitted, using a parameter
 * structure of Y/N indicator strings. The caller supplies a function code (s_funct), an operation
 * (s_op) and nine indicators. The code checks the function/operation pair against a fixed sequence
 * of rules, and each rule names exactly one indicator. It returns true only when that indicator
 * equals "Y". Every rule returns in both branches, so the first rule whose pair matches decides
 * the result, and a pair that matches no rule falls through to a false result.
 */
using Sybase.PowerBuilder;

[PBGroup("f_rs_chk_address", PBGroupType.Function, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null)]
public class c__f_rs_chk_address : PBFunction_Object
{
	/// <summary>
	/// Global function registered under the same name and returning a PBBoolean. The body reads
	/// a_param only once, to clone it; every later read goes through lstr_param.
	/// </summary>
	[PBFunction("f_rs_chk_address", PBModifier.Public, PBFunctionType.GlobalFunction)]
	public static PBBoolean f_rs_chk_address(c__st_rs_set_ret a_param)
	{
		// Working copies of the structure's fields. Each starts at its PowerBuilder default and is
		// then overwritten from the clone, except the result flag, which is set explicitly below.
		PBString lc_s_return = PBString.DefaultValue;
		PBString lc_s_fnct = PBString.DefaultValue;
		PBString lc_s_op = PBString.DefaultValue;
		PBString lc_s_avail = PBString.DefaultValue;
		PBString lc_s_add = PBString.DefaultValue;
		PBString lc_s_modify = PBString.DefaultValue;
		PBString lc_s_delete = PBString.DefaultValue;
		PBString lc_s_other1 = PBString.DefaultValue;
		PBString lc_s_other2 = PBString.DefaultValue;
		PBString lc_s_other3 = PBString.DefaultValue;
		PBString lc_s_other4 = PBString.DefaultValue;
		PBString lc_s_other5 = PBString.DefaultValue;
		PBBoolean lc_bool_return = PBBoolean.DefaultValue;
		c__st_rs_set_ret lstr_param = (c__st_rs_set_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_set_ret));

		// All indicator and code values below are taken from this clone rather than from a_param.
		lstr_param = (c__st_rs_set_ret)PBSystemFunctions.PBClone(a_param);
		// These are the nine indicators: avail, add, modify, delete and other1 to other5. The
		// indicator a rule consults depends on both the function code and the operation, so one
		// flag stands for different permissions under different functions. For example, other1
		// decides CHANGE for COMBADDR but SUMATT for ADDRSUM1.
		lc_s_avail      = lstr_param.s_avail_ind;
		lc_s_add        = lstr_param.s_add_ind;
		lc_s_modify     = lstr_param.s_modify_ind;
		lc_s_delete     = lstr_param.s_delete_ind;
		lc_s_other1     = lstr_param.s_other1_ind;
		lc_s_other2     = lstr_param.s_other2_ind;
		lc_s_other3     = lstr_param.s_other3_ind;
		lc_s_other4     = lstr_param.s_other4_ind;
		lc_s_other5     = lstr_param.s_other5_ind;
		lc_s_return     = lstr_param.s_sys;
		// The function code and the operation together select the rule. Every rule compares both
		// against literal codes, and neither value is trimmed or normalised first.
		lc_s_fnct       = lstr_param.s_funct;
		lc_s_op         = lstr_param.s_op;
		// Default result, returned only when no rule matches the pair. Nothing reassigns it later.
		lc_bool_return  = new PBBoolean(false);

		//** A L L O W
		if((bool)(lc_s_op == new PBString("ALLOW")  & (lc_s_fnct == new PBString("ADDRDET")    |
		                                               lc_s_fnct == new PBString("ADDRNOTE")   |
													   lc_s_fnct == new PBString("LOCALITY")   | 
													   lc_s_fnct == new PBString("STREETSEG")  | 
													   lc_s_fnct == new PBString("STREETTYPE") | 
													   lc_s_fnct == new PBString("UNIQUE")     | 
													   lc_s_fnct == new PBString("ROADTYPE")   | 
													   lc_s_fnct == new PBString("ROADRESP")   | 													   
													   lc_s_fnct == new PBString("COMPADDR")   | 
													   lc_s_fnct == new PBString("MUNICIP")    | 
													   lc_s_fnct == new PBString("ADDRTYPE")   | 													   
													   lc_s_fnct == new PBString("ADDRSUM1")   | 
													   lc_s_fnct == new PBString("LIST")       | 
      												   lc_s_fnct == new PBString("SUMMARY")    | 
													   lc_s_fnct == new PBString("STRNOTE"))))
		{
			// Generic ALLOW applies to the fifteen listed functions and is decided by the
			// availability flag. This list is longer than the EDIT, NEW and DELETE lists, because
			// LIST, ADDRSUM1 and SUMMARY appear only here. So SUMMARY with EDIT matches no rule
			// and ends up returning false.
			if((bool)(lc_s_avail == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				// Only the exact value "Y" grants the operation. "N" or any other value denies it.
				return new PBBoolean(false);
			}
		}
		
		
		//** E D I T
		if((bool)(lc_s_op == new PBString("EDIT")   & (lc_s_fnct == new PBString("ADDRDET")    |
		                                               lc_s_fnct == new PBString("ADDRNOTE")   |
													   lc_s_fnct == new PBString("LOCALITY")   | 
													   lc_s_fnct == new PBString("STREETSEG")  | 
													   lc_s_fnct == new PBString("STREETTYPE") | 
													   lc_s_fnct == new PBString("UNIQUE")     | 
													   lc_s_fnct == new PBString("ROADTYPE")   | 
													   lc_s_fnct == new PBString("ROADRESP")   | 														   
													   lc_s_fnct == new PBString("COMPADDR")   | 
													   lc_s_fnct == new PBString("MUNICIP")    | 
													   lc_s_fnct == new PBString("ADDRTYPE")   | 														   
													   lc_s_fnct == new PBString("STRNOTE"))))													   
		{
			// EDIT is decided by the modify flag for the same twelve record functions that NEW and
			// DELETE cover. LIST, ADDRSUM1 and SUMMARY are left out of this list.
			if((bool)(lc_s_modify == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}
		
		//** N E W
		if((bool)(lc_s_op == new PBString("NEW")   & (lc_s_fnct == new PBString("ADDRDET")    |
		                                              lc_s_fnct == new PBString("ADDRNOTE")   |
													  lc_s_fnct == new PBString("LOCALITY")   | 
													  lc_s_fnct == new PBString("STREETSEG")  | 
													  lc_s_fnct == new PBString("STREETTYPE") | 
													  lc_s_fnct == new PBString("UNIQUE")     | 
													  lc_s_fnct == new PBString("ROADTYPE")   | 
													  lc_s_fnct == new PBString("ROADRESP")   | 														   
													  lc_s_fnct == new PBString("COMPADDR")   | 
													  lc_s_fnct == new PBString("MUNICIP")    | 
													  lc_s_fnct == new PBString("ADDRTYPE")   | 														   
													  lc_s_fnct == new PBString("STRNOTE"))))													   
		{
			// NEW is decided by the add flag, not by availability. A caller with avail "Y" and add
			// "N" can open one of these functions but cannot create in it.
			if((bool)(lc_s_add == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}
		
		//** D E L E T E
		if((bool)(lc_s_op == new PBString("DELETE") & (lc_s_fnct == new PBString("ADDRDET")    |
		                                             lc_s_fnct == new PBString("ADDRNOTE")   |
												     lc_s_fnct == new PBString("LOCALITY")   | 
													 lc_s_fnct == new PBString("STREETSEG")  | 
													 lc_s_fnct == new PBString("STREETTYPE") | 
													 lc_s_fnct == new PBString("UNIQUE")     | 
													 lc_s_fnct == new PBString("ROADTYPE")   | 												
													 lc_s_fnct == new PBString("ROADRESP")   | 														   
													 lc_s_fnct == new PBString("COMPADDR")   | 
													 lc_s_fnct == new PBString("MUNICIP")    | 
													 lc_s_fnct == new PBString("ADDRTYPE")   | 													   
													 lc_s_fnct == new PBString("STRNOTE"))))
		{
			
			// DELETE is decided by the delete flag, over the same twelve functions as EDIT and
			// NEW.
			if((bool)(lc_s_delete == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}
		
		//*** COMBADDR *** ALLOW
		if((bool)(lc_s_fnct == new PBString("COMBADDR")    & lc_s_op == new PBString("ALLOW")))
		{
			// COMBADDR is not in the generic lists, so its ALLOW gets a separate rule. That rule
			// also reads the availability flag.
			if((bool)(lc_s_avail == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}
		
		//*** COMBADDR *** CHANGE
		if((bool)(lc_s_fnct == new PBString("COMBADDR")    & lc_s_op == new PBString("CHANGE")))
		{
			// CHANGE on COMBADDR reads other1. COMBADDR has no rules for EDIT, NEW or DELETE, so
			// those operations on it return false.
			if((bool)(lc_s_other1 == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}
		
		//*** COMBADDR *** ONLY
		if((bool)(lc_s_fnct == new PBString("COMBADDR")    & lc_s_op == new PBString("ONLY")))
		{
			// ONLY on COMBADDR reads other2. That completes the three COMBADDR operations: avail,
			// other1 and other2.
			if((bool)(lc_s_other2 == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}
		
		//*** LIST *** ICON
		if((bool)(lc_s_fnct == new PBString("LIST")        & lc_s_op == new PBString("ICON")))
		{
			// LIST's ALLOW was already answered by the first rule, so this rule is only reached
			// for ICON. ICON uses the add flag.
			if((bool)(lc_s_add == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}
		
		//*** ADDRSUM1 *** SUMGEN
		if((bool)(lc_s_fnct == new PBString("ADDRSUM1")    & lc_s_op == new PBString("SUMGEN")))
		{
			// ADDRSUM1's own operations map in order onto add, modify, delete and other1 to
			// other5. Its availability comes from the generic ALLOW rule. For example, ADDRSUM1
			// with SUMBTC reaches the rule that reads other3, giving true when other3 is "Y" and
			// false when it is "N".
			if((bool)(lc_s_add == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}
		
		//*** ADDRSUM1 *** SUMNAM
		if((bool)(lc_s_fnct == new PBString("ADDRSUM1")    & lc_s_op == new PBString("SUMNAM")))
		{
			// SUMNAM is the second ADDRSUM1 operation and reads the modify flag.
			if((bool)(lc_s_modify == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}
		
		//*** ADDRSUM1 *** SUMREQ
		if((bool)(lc_s_fnct == new PBString("ADDRSUM1")    & lc_s_op == new PBString("SUMREQ")))
		{
			// SUMREQ reads the delete flag, following the add, modify, delete order of the slots.
			if((bool)(lc_s_delete == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}
		
		//*** ADDRSUM1 *** SUMATT
		if((bool)(lc_s_fnct == new PBString("ADDRSUM1")    & lc_s_op == new PBString("SUMATT")))
		{
			// SUMATT begins ADDRSUM1's use of the extra indicators, reading other1.
			if((bool)(lc_s_other1 == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}
		
		//*** ADDRSUM1 *** SUMBIN
		if((bool)(lc_s_fnct == new PBString("ADDRSUM1")    & lc_s_op == new PBString("SUMBIN")))
		{
			if((bool)(lc_s_other2 == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}
		
		//*** ADDRSUM1 *** SUMBTC
		if((bool)(lc_s_fnct == new PBString("ADDRSUM1")    & lc_s_op == new PBString("SUMBTC")))
		{
			// SUMBTC reads other3. SUMBCG and SUMBCN below take other4 and other5.
			if((bool)(lc_s_other3 == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}
		
		//*** ADDRSUM1 *** SUMBCG
		if((bool)(lc_s_fnct == new PBString("ADDRSUM1")    & lc_s_op == new PBString("SUMBCG")))
		{
			if((bool)(lc_s_other4 == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}
		
		//*** ADDRSUM1 *** SUMBCN
		if((bool)(lc_s_fnct == new PBString("ADDRSUM1")    & lc_s_op == new PBString("SUMBCN")))
		{
			// SUMBCN uses the last indicator slot. Any other ADDRSUM1 operation matches no rule
			// and returns false.
			if((bool)(lc_s_other5 == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}
		
		//*** ADDRSUM2 *** SUMVIE
		if((bool)(lc_s_fnct == new PBString("ADDRSUM2")    & lc_s_op == new PBString("SUMVIE")))
		{
			// ADDRSUM2 is not in the generic ALLOW list, so it uses all nine flags for its own
			// operations. SUMVIE takes the availability slot, and the remaining eight operations
			// follow in order through add, modify, delete and other1 to other5.
			if((bool)(lc_s_avail == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}				
		
		//*** ADDRSUM2 *** SUMOFF
		if((bool)(lc_s_fnct == new PBString("ADDRSUM2")    & lc_s_op == new PBString("SUMOFF")))
		{
			// SUMOFF is the second ADDRSUM2 slot and reads the add flag.
			if((bool)(lc_s_add == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}				
		
		//*** ADDRSUM2 *** SUMNOT
		if((bool)(lc_s_fnct == new PBString("ADDRSUM2")    & lc_s_op == new PBString("SUMNOT")))
		{
			if((bool)(lc_s_modify == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}				
		
		//*** ADDRSUM2 *** SUMAUD
		if((bool)(lc_s_fnct == new PBString("ADDRSUM2")    & lc_s_op == new PBString("SUMAUD")))
		{
			// SUMAUD reads the delete flag under ADDRSUM2, although under ADDRSUM1 the delete flag
			// decides SUMREQ.
			if((bool)(lc_s_delete == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}				
		
		//*** ADDRSUM2 *** SUMSTR
		if((bool)(lc_s_fnct == new PBString("ADDRSUM2")    & lc_s_op == new PBString("SUMSTR")))
		{
			if((bool)(lc_s_other1 == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}				
		
		//*** ADDRSUM2 *** SUMEVT
		if((bool)(lc_s_fnct == new PBString("ADDRSUM2")    & lc_s_op == new PBString("SUMEVT")))
		{
			// SUMEVT reads other2, the sixth of ADDRSUM2's nine slots.
			if((bool)(lc_s_other2 == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}				
		
		//*** ADDRSUM2 *** SUMDOC
		if((bool)(lc_s_fnct == new PBString("ADDRSUM2")    & lc_s_op == new PBString("SUMDOC")))
		{
			if((bool)(lc_s_other3 == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}				
		
		//*** ADDRSUM2 *** EDTGEN
		if((bool)(lc_s_fnct == new PBString("ADDRSUM2")    & lc_s_op == new PBString("EDTGEN")))
		{
			if((bool)(lc_s_other4 == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}				
		
		//*** ADDRSUM2 *** ADDGEN
		if((bool)(lc_s_fnct == new PBString("ADDRSUM2")    & lc_s_op == new PBString("ADDGEN")))
		{
			// ADDGEN reads other5, the last of ADDRSUM2's nine slots.
			if((bool)(lc_s_other5 == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}
		
		//*** ADDRSUM3 *** DELGEN
		if((bool)(lc_s_fnct == new PBString("ADDRSUM3")    & lc_s_op == new PBString("DELGEN")))
		{
			// ADDRSUM3 repeats the nine-slot pattern, starting with DELGEN on the availability
			// flag. In this group the flag called avail therefore decides a delete-like operation,
			// not whether the function opens.
			if((bool)(lc_s_avail == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}				
		
		//*** ADDRSUM3 *** EDTATT
		if((bool)(lc_s_fnct == new PBString("ADDRSUM3")    & lc_s_op == new PBString("EDTATT")))
		{
			// EDTATT reads the add flag, and ADDATT just below reads modify. Each slot is matched
			// by position in the sequence, not by the meaning of the operation name.
			if((bool)(lc_s_add == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}				
		
		//*** ADDRSUM3 *** ADDATT
		if((bool)(lc_s_fnct == new PBString("ADDRSUM3")    & lc_s_op == new PBString("ADDATT")))
		{
			if((bool)(lc_s_modify == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}				
		
		//*** ADDRSUM3 *** DELATT
		if((bool)(lc_s_fnct == new PBString("ADDRSUM3")    & lc_s_op == new PBString("DELATT")))
		{
			// DELATT reads the delete flag, the fourth ADDRSUM3 slot.
			if((bool)(lc_s_delete == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}				
		
		//*** ADDRSUM3 *** EDTNOT
		if((bool)(lc_s_fnct == new PBString("ADDRSUM3")    & lc_s_op == new PBString("EDTNOT")))
		{
			// EDTNOT reads other1. With fnct ADDRSUM3, op EDTNOT and other1 "Y", every earlier
			// rule fails on its pair, and this rule returns true.
			if((bool)(lc_s_other1 == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}				
		
		//*** ADDRSUM3 *** ADDNOT
		if((bool)(lc_s_fnct == new PBString("ADDRSUM3")    & lc_s_op == new PBString("ADDNOT")))
		{
			if((bool)(lc_s_other2 == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}				
		
		//*** ADDRSUM3 *** DELNOT
		if((bool)(lc_s_fnct == new PBString("ADDRSUM3")    & lc_s_op == new PBString("DELNOT")))
		{
			// DELNOT reads other3. UNLDOC and VEWDOC below take other4 and other5.
			if((bool)(lc_s_other3 == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}				
		
		//*** ADDRSUM3 *** UNLDOC
		if((bool)(lc_s_fnct == new PBString("ADDRSUM3")    & lc_s_op == new PBString("UNLDOC")))
		{
			if((bool)(lc_s_other4 == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}				
		
		//*** ADDRSUM3 *** VEWDOC
		if((bool)(lc_s_fnct == new PBString("ADDRSUM3")    & lc_s_op == new PBString("VEWDOC")))
		{
			// VEWDOC uses the final ADDRSUM3 slot, other5.
			if((bool)(lc_s_other5 == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}
		
		//*** ADDRSUM4 *** SUMUDF
		if((bool)(lc_s_fnct == new PBString("ADDRSUM4")    & lc_s_op == new PBString("SUMUDF")))
		{
			// ADDRSUM4 follows the same nine-slot order: SUMUDF on avail, then ADDUDF, EDTUDF and
			// DELUDF on add, modify and delete.
			if((bool)(lc_s_avail == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}				
		
		//*** ADDRSUM4 *** ADDUDF
		if((bool)(lc_s_fnct == new PBString("ADDRSUM4")    & lc_s_op == new PBString("ADDUDF")))
		{
			if((bool)(lc_s_add == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}				
		
		//*** ADDRSUM4 *** EDTUDF
		if((bool)(lc_s_fnct == new PBString("ADDRSUM4")    & lc_s_op == new PBString("EDTUDF")))
		{
			if((bool)(lc_s_modify == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}				
		
		//*** ADDRSUM4 *** DELUDF
		if((bool)(lc_s_fnct == new PBString("ADDRSUM4")    & lc_s_op == new PBString("DELUDF")))
		{
			// DELUDF reads the delete flag. The rules after it move on to the five extra
			// indicators.
			if((bool)(lc_s_delete == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}				
		
		//*** ADDRSUM4 *** VEWFAC
		if((bool)(lc_s_fnct == new PBString("ADDRSUM4")    & lc_s_op == new PBString("VEWFAC")))
		{
			// VEWFAC, OWNER, MAP, ASSOC and PROP take other1 through other5 in that order.
			if((bool)(lc_s_other1 == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}				
		
		//*** ADDRSUM4 *** OWNER
		if((bool)(lc_s_fnct == new PBString("ADDRSUM4")    & lc_s_op == new PBString("OWNER")))
		{
			if((bool)(lc_s_other2 == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}				
		
		//*** ADDRSUM4 *** MAP
		if((bool)(lc_s_fnct == new PBString("ADDRSUM4")    & lc_s_op == new PBString("MAP")))
		{
			if((bool)(lc_s_other3 == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}				
		
		//*** ADDRSUM4 *** ASSOC
		if((bool)(lc_s_fnct == new PBString("ADDRSUM4")    & lc_s_op == new PBString("ASSOC")))
		{
			if((bool)(lc_s_other4 == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}				
		
		//*** ADDRSUM4 *** PROP
		if((bool)(lc_s_fnct == new PBString("ADDRSUM4")    & lc_s_op == new PBString("PROP")))
		{
			// PROP reads other5, completing ADDRSUM4's nine slots.
			if((bool)(lc_s_other5 == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}
		
		//*** ADDRSUM5 *** NEWREQ
		if((bool)(lc_s_fnct == new PBString("ADDRSUM5")    & lc_s_op == new PBString("NEWREQ")))
		{
			// ADDRSUM5 is the last group to use all nine slots. NEWREQ takes the availability flag
			// and ATTRIB the add flag.
			if((bool)(lc_s_avail == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}				
		
		//*** ADDRSUM5 *** ATTRIB
		if((bool)(lc_s_fnct == new PBString("ADDRSUM5")    & lc_s_op == new PBString("ATTRIB")))
		{
			if((bool)(lc_s_add == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}				
		
		//*** ADDRSUM5 *** ALIAS
		if((bool)(lc_s_fnct == new PBString("ADDRSUM5")    & lc_s_op == new PBString("ALIAS")))
		{
			// ALIAS reads modify, and MEMO below reads delete, under the same positional mapping.
			if((bool)(lc_s_modify == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}				
		
		//*** ADDRSUM5 *** MEMO
		if((bool)(lc_s_fnct == new PBString("ADDRSUM5")    & lc_s_op == new PBString("MEMO")))
		{
			if((bool)(lc_s_delete == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}				
		
		//*** ADDRSUM5 *** THEME
		if((bool)(lc_s_fnct == new PBString("ADDRSUM5")    & lc_s_op == new PBString("THEME")))
		{
			// THEME, NOTICE, OBIN, INCIDENT and REFDOC take other1 through other5.
			if((bool)(lc_s_other1 == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}				
		
		//*** ADDRSUM5 *** NOTICE
		if((bool)(lc_s_fnct == new PBString("ADDRSUM5")    & lc_s_op == new PBString("NOTICE")))
		{
			if((bool)(lc_s_other2 == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}				
		
		//*** ADDRSUM5 *** OBIN
		if((bool)(lc_s_fnct == new PBString("ADDRSUM5")    & lc_s_op == new PBString("OBIN")))
		{
			if((bool)(lc_s_other3 == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}				
		
		//*** ADDRSUM5 *** INCIDENT
		if((bool)(lc_s_fnct == new PBString("ADDRSUM5")    & lc_s_op == new PBString("INCIDENT")))
		{
			if((bool)(lc_s_other4 == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}				
		
		//*** ADDRSUM5 *** REFDOC
		if((bool)(lc_s_fnct == new PBString("ADDRSUM5")    & lc_s_op == new PBString("REFDOC")))
		{
			// REFDOC reads other5, the final slot for ADDRSUM5.
			if((bool)(lc_s_other5 == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}

		//*** ADDRSUM6 *** AALLOW
		if((bool)(lc_s_fnct == new PBString("ADDRSUM6")    & lc_s_op == new PBString("AALLOW")))
		{
			// ADDRSUM6 has only three rules: AALLOW on avail, AEDIT on modify and HWASTE on
			// other1. The add, delete and other2 to other5 flags are never consulted for it.
			if((bool)(lc_s_avail == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}				
		
		//*** ADDRSUM6 *** AEDIT
		if((bool)(lc_s_fnct == new PBString("ADDRSUM6")    & lc_s_op == new PBString("AEDIT")))
		{
			// AEDIT reads the modify flag. ADDRSUM6 has no rule reading the add flag.
			if((bool)(lc_s_modify == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}

		//*** ADDRSUM6 *** HWASTE
		if((bool)(lc_s_fnct == new PBString("ADDRSUM6")    & lc_s_op == new PBString("HWASTE")))
		{
			// HWASTE is the last rule in the sequence. Any ADDRSUM6 operation other than these
			// three falls through to the default.
			if((bool)(lc_s_other1 == new PBString("Y"))) 
			{
				return new PBBoolean(true);
			}
			else 
			{
				return new PBBoolean(false);
			}
		}				
		
		
		// Reached only when no rule matched the function/operation pair, such as an unlisted
		// function code or an operation not defined for that function. The result here is always
		// false.
		return lc_bool_return;
	}

	/// <summary>
	/// Parameterless constructor with an empty body. The behaviour is reached through the static
	/// function, so no state is prepared here.
	/// </summary>
	public c__f_rs_chk_address()
	{
	}
}
