/*
 * Decides whether one operation is allowed by looking up a pair of codes, a function group and an
 * operation, in a structure of indicator flags passed in by the caller. Each function group maps
 * its operation codes, in order, onto the flags avail, add, modify, delete, then other1 to other5.
 * The operation is allowed only when the flag picked for it holds "Y". No state is shared across
 * calls, and the caller's structure is not changed, because the method works on a clone of it.
 */
using Sybase.PowerBuilder;

[PBGroup("f_rs_chk_traveller","c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl")]
public partial class c__f_rs_chk_traveller: PBFunction_Object
{
	/// <summary>
	/// Returns true only for a known group and operation pair whose flag is "Y". Any other group,
	/// any operation not listed under its group, or any other flag value gives false. For example,
	/// s_funct "VIEW" with s_op "NAME" reads s_modify_ind, and "Y" there gives true.
	/// </summary>
	[PBFunction("f_rs_chk_traveller")]
	public static PBBoolean f_rs_chk_traveller (c__st_rs_set_ret  a_param)
	{
		PBString s_sys=PBString.DefaultValue;
		PBString s_funct=PBString.DefaultValue;
		PBString s_op=PBString.DefaultValue;
		PBString s_avail_ind=PBString.DefaultValue;
		PBString s_add_ind=PBString.DefaultValue;
		PBString s_modify_ind=PBString.DefaultValue;
		PBString s_delete_ind=PBString.DefaultValue;
		PBString s_other1_ind=PBString.DefaultValue;
		PBString s_other2_ind=PBString.DefaultValue;
		PBString s_other3_ind=PBString.DefaultValue;
		PBString s_other4_ind=PBString.DefaultValue;
		PBString s_other5_ind=PBString.DefaultValue;
		PBBoolean accessOK=PBBoolean.DefaultValue;

		// The instance made here is replaced at once by the clone on the next line, so every field
		// below is read from that copy of a_param.
		c__st_rs_set_ret l_param=(c__st_rs_set_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_set_ret));
		l_param=(c__st_rs_set_ret)PBSystemFunctions.PBClone( a_param);
		// Each flag and both codes are copied into locals so the lookup below can compare them
		// without touching the structure again.
		s_avail_ind=l_param.s_avail_ind;
		s_add_ind=l_param.s_add_ind;
		s_modify_ind=l_param.s_modify_ind;
		s_delete_ind=l_param.s_delete_ind;
		s_other1_ind=l_param.s_other1_ind;
		s_other2_ind=l_param.s_other2_ind;
		s_other3_ind=l_param.s_other3_ind;
		s_other4_ind=l_param.s_other4_ind;
		s_other5_ind=l_param.s_other5_ind;
		s_sys=l_param.s_sys;
		s_funct=l_param.s_funct;
		s_op=l_param.s_op;
		// False is the default. It is what the method returns when no block below matches s_funct,
		// or when the block matches but s_op is not one of its codes.
		accessOK=new PBBoolean(false);
		
		// Each group block is a separate if rather than an else-if chain. Because s_funct can
		// equal only one of the literals, at most one block runs. Within a block, the else-if
		// chain picks at most one operation code.
		if (s_funct == new PBString("ALLOW")) {
			if (s_op == new PBString("ACT")) {
				if (s_avail_ind == new PBString("Y")) { accessOK=new PBBoolean(true); } else { accessOK=new PBBoolean(false); }
			} else if (s_op == new PBString("REQ")) {
				if (s_add_ind == new PBString("Y")) { accessOK=new PBBoolean(true); } else { accessOK=new PBBoolean(false); }
			} else if (s_op == new PBString("SEARCH")) {
				if (s_modify_ind == new PBString("Y")) { accessOK=new PBBoolean(true); } else { accessOK=new PBBoolean(false); }
			} else if (s_op == new PBString("CPWD")) {
				if (s_delete_ind == new PBString("Y")) { accessOK=new PBBoolean(true); } else { accessOK=new PBBoolean(false); }
			} else if (s_op == new PBString("SETTINGS")) {
				if (s_other1_ind == new PBString("Y")) { accessOK=new PBBoolean(true); } else { accessOK=new PBBoolean(false); }
			}
		}
		// VIEW uses the same slot order as ALLOW, and it shares the codes "ACT" and "REQ" with it.
		// The result still depends on s_funct: "ACT" reads s_avail_ind under either group, but
		// "NAME" counts only under VIEW.
		if (s_funct == new PBString("VIEW")) {
			if (s_op == new PBString("ACT")) {
				if (s_avail_ind == new PBString("Y")) { accessOK=new PBBoolean(true); } else { accessOK=new PBBoolean(false); }
			} else if (s_op == new PBString("REQ")) {
				if (s_add_ind == new PBString("Y")) { accessOK=new PBBoolean(true); } else { accessOK=new PBBoolean(false); }
			} else if (s_op == new PBString("NAME")) {
				if (s_modify_ind == new PBString("Y")) { accessOK=new PBBoolean(true); } else { accessOK=new PBBoolean(false); }
			} else if (s_op == new PBString("ADDR")) {
				if (s_delete_ind == new PBString("Y")) { accessOK=new PBBoolean(true); } else { accessOK=new PBBoolean(false); }
			} else if (s_op == new PBString("PROP")) {
				if (s_other1_ind == new PBString("Y")) { accessOK=new PBBoolean(true); } else { accessOK=new PBBoolean(false); }
			}
		}
		// MAINT is the only group that uses all nine flags. Its ninth code, "EXCLUDE", reads
		// s_other5_ind. For example, s_op "RACT" is the sixth code, so it reads s_other2_ind.
		if (s_funct == new PBString("MAINT")) {
			if (s_op == new PBString("ATT")) {
				if (s_avail_ind == new PBString("Y")) { accessOK=new PBBoolean(true); } else { accessOK=new PBBoolean(false); }
			} else if (s_op == new PBString("COMM")) {
				if (s_add_ind == new PBString("Y")) { accessOK=new PBBoolean(true); } else { accessOK=new PBBoolean(false); }
			} else if (s_op == new PBString("NREQ")) {
				if (s_modify_ind == new PBString("Y")) { accessOK=new PBBoolean(true); } else { accessOK=new PBBoolean(false); }
			} else if (s_op == new PBString("NACT")) {
				if (s_delete_ind == new PBString("Y")) { accessOK=new PBBoolean(true); } else { accessOK=new PBBoolean(false); }
			} else if (s_op == new PBString("CACT")) {
				if (s_other1_ind == new PBString("Y")) { accessOK=new PBBoolean(true); } else { accessOK=new PBBoolean(false); }
			} else if (s_op == new PBString("RACT")) {
				if (s_other2_ind == new PBString("Y")) { accessOK=new PBBoolean(true); } else { accessOK=new PBBoolean(false); }
			} else if (s_op == new PBString("UDF")) {
				if (s_other3_ind == new PBString("Y")) { accessOK=new PBBoolean(true); } else { accessOK=new PBBoolean(false); }
			} else if (s_op == new PBString("PRIORITY")) {
				if (s_other4_ind == new PBString("Y")) { accessOK=new PBBoolean(true); } else { accessOK=new PBBoolean(false); }
			} else if (s_op == new PBString("EXCLUDE")) {
				if (s_other5_ind == new PBString("Y")) { accessOK=new PBBoolean(true); } else { accessOK=new PBBoolean(false); }
			}
		}
		// MAINT2 has eight codes, so s_other5_ind is never consulted for this group. "REQACT" is
		// the last code and reads s_other4_ind.
		if (s_funct == new PBString("MAINT2")) {
			if (s_op == new PBString("DESC")) {
				if (s_avail_ind == new PBString("Y")) { accessOK=new PBBoolean(true); } else { accessOK=new PBBoolean(false); }
			} else if (s_op == new PBString("RECAT")) {
				if (s_add_ind == new PBString("Y")) { accessOK=new PBBoolean(true); } else { accessOK=new PBBoolean(false); }
			} else if (s_op == new PBString("REQOPEN")) {
				if (s_modify_ind == new PBString("Y")) { accessOK=new PBBoolean(true); } else { accessOK=new PBBoolean(false); }
			} else if (s_op == new PBString("REQDEL")) {
				if (s_delete_ind == new PBString("Y")) { accessOK=new PBBoolean(true); } else { accessOK=new PBBoolean(false); }
			} else if (s_op == new PBString("ACTOPEN")) {
				if (s_other1_ind == new PBString("Y")) { accessOK=new PBBoolean(true); } else { accessOK=new PBBoolean(false); }
			} else if (s_op == new PBString("ACTDEL")) {
				if (s_other2_ind == new PBString("Y")) { accessOK=new PBBoolean(true); } else { accessOK=new PBBoolean(false); }
			} else if (s_op == new PBString("NMATCH")) {
				if (s_other3_ind == new PBString("Y")) { accessOK=new PBBoolean(true); } else { accessOK=new PBBoolean(false); }
			} else if (s_op == new PBString("REQACT")) {
				if (s_other4_ind == new PBString("Y")) { accessOK=new PBBoolean(true); } else { accessOK=new PBBoolean(false); }
			}
		}
		// MAINT3 also stops at s_other4_ind. "EXCLUDEPR" is a code of its own and does not match
		// MAINT's "EXCLUDE".
		if (s_funct == new PBString("MAINT3")) {
			if (s_op == new PBString("AUDIT")) {
				if (s_avail_ind == new PBString("Y")) { accessOK=new PBBoolean(true); } else { accessOK=new PBBoolean(false); }
			} else if (s_op == new PBString("MCOMM")) {
				if (s_add_ind == new PBString("Y")) { accessOK=new PBBoolean(true); } else { accessOK=new PBBoolean(false); }
			} else if (s_op == new PBString("MATT")) {
				if (s_modify_ind == new PBString("Y")) { accessOK=new PBBoolean(true); } else { accessOK=new PBBoolean(false); }
			} else if (s_op == new PBString("DCOMM")) {
				if (s_delete_ind == new PBString("Y")) { accessOK=new PBBoolean(true); } else { accessOK=new PBBoolean(false); }
			} else if (s_op == new PBString("DATT")) {
				if (s_other1_ind == new PBString("Y")) { accessOK=new PBBoolean(true); } else { accessOK=new PBBoolean(false); }
			} else if (s_op == new PBString("MUDF")) {
				if (s_other2_ind == new PBString("Y")) { accessOK=new PBBoolean(true); } else { accessOK=new PBBoolean(false); }
			} else if (s_op == new PBString("EXCLUDEPR")) {
				if (s_other3_ind == new PBString("Y")) { accessOK=new PBBoolean(true); } else { accessOK=new PBBoolean(false); }
			} else if (s_op == new PBString("REFNO")) {
				if (s_other4_ind == new PBString("Y")) { accessOK=new PBBoolean(true); } else { accessOK=new PBBoolean(false); }
			}
		}
		// MAINT4 follows the same positional mapping, from "NOTIFICATION" on s_avail_ind through
		// "SHOWREQTYPE" on s_other4_ind.
		if (s_funct == new PBString("MAINT4")) {
			if (s_op == new PBString("NOTIFICATION")) {
				if (s_avail_ind == new PBString("Y")) { accessOK=new PBBoolean(true); } else { accessOK=new PBBoolean(false); }
			} else if (s_op == new PBString("DOCUMENTS")) {
				if (s_add_ind == new PBString("Y")) { accessOK=new PBBoolean(true); } else { accessOK=new PBBoolean(false); }
			} else if (s_op == new PBString("CUSTDETS")) {
				if (s_modify_ind == new PBString("Y")) { accessOK=new PBBoolean(true); } else { accessOK=new PBBoolean(false); }
			} else if (s_op == new PBString("PREFCENTRE")) {
				if (s_delete_ind == new PBString("Y")) { accessOK=new PBBoolean(true); } else { accessOK=new PBBoolean(false); }
			} else if (s_op == new PBString("PREFHOW")) {
				if (s_other1_ind == new PBString("Y")) { accessOK=new PBBoolean(true); } else { accessOK=new PBBoolean(false); }
			} else if (s_op == new PBString("PREFAVAIL")) {
				if (s_other2_ind == new PBString("Y")) { accessOK=new PBBoolean(true); } else { accessOK=new PBBoolean(false); }
			} else if (s_op == new PBString("SHOWCOUNT")) {
				if (s_other3_ind == new PBString("Y")) { accessOK=new PBBoolean(true); } else { accessOK=new PBBoolean(false); }
			} else if (s_op == new PBString("SHOWREQTYPE")) {
				if (s_other4_ind == new PBString("Y")) { accessOK=new PBBoolean(true); } else { accessOK=new PBBoolean(false); }
			}
		}
		// MAINT5 lists only four codes, so only s_avail_ind through s_delete_ind can grant access
		// here. For example, "MODNAME" reads s_delete_ind.
		if (s_funct == new PBString("MAINT5")) {
			if (s_op == new PBString("ADDATTACH")) {
				if (s_avail_ind == new PBString("Y")) { accessOK=new PBBoolean(true); } else { accessOK=new PBBoolean(false); }
			} else if (s_op == new PBString("ADDCOMMENT")) {
				if (s_add_ind == new PBString("Y")) { accessOK=new PBBoolean(true); } else { accessOK=new PBBoolean(false); }
			} else if (s_op == new PBString("ADDNOTIFY")) {
				if (s_modify_ind == new PBString("Y")) { accessOK=new PBBoolean(true); } else { accessOK=new PBBoolean(false); }
			} else if (s_op == new PBString("MODNAME")) {
				if (s_delete_ind == new PBString("Y")) { accessOK=new PBBoolean(true); } else { accessOK=new PBBoolean(false); }
			}
		}
		// This holds the result of the one comparison that matched, or the false default set
		// above.
		return accessOK;
	}

	public c__f_rs_chk_traveller()
	{
	}
}
