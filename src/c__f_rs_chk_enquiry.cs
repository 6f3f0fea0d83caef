/*
 * Answers a yes/no permission-style question from a c__st_rs_set_ret structure. It reads the
 * structure's s_funct and s_op codes together with nine indicator fields, then walks one long
 * if/else-if chain in which each (funct, op) pair picks exactly one indicator and the result is
 * true only when that indicator equals "Y". A shared group of twelve funct codes maps ops ICON,
 * ALLOW, PRINT, DN, MERGE, EXPORT, PREVIEW and GIS onto the indicators in a fixed order, while
 * ICONSRCH, DINTRAY, QUICK, KEYSRCH, KEYSRH2, KEYSRH3 and KEYSRH4 each have their own
 * op-to-indicator table. Any pair with no branch yields false.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Sybase.PowerBuilder;

/// <summary>
/// The attribute registers the class with the PowerBuilder runtime as the standalone function
/// f_rs_chk_enquiry; the class has no state of its own and exposes only the static method below.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("f_rs_chk_enquiry", Sybase.PowerBuilder.PBGroupType.STANDALONEFUNCTION, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null)]
public class c__f_rs_chk_enquiry : PBFunction_Object {
	#region Constructor

	public c__f_rs_chk_enquiry () {
	} // End of constructor

	#endregion
	#region Global Functions
	#region FQN: [f_rs_chk_enquiry].[f_rs_chk_enquiry]
	/// <summary>
	/// Returns a PBBoolean that is true when the indicator chosen for the (s_funct, s_op) pair is
	/// exactly "Y"; any other indicator value, and any unrecognised pair, gives false. No two
	/// branches test the same pair, so at most one branch can match and the order of the branches
	/// does not change the result.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("f_rs_chk_enquiry", Sybase.PowerBuilder.PBModifier.Default, Sybase.PowerBuilder.PBFunctionType.Function)]
	public static PBBoolean f_rs_chk_enquiry(c__st_rs_set_ret a_param) {
		// :Boolean
		#region Local Variables
		PBString l_sys = PBString.DefaultValue;
		PBString l_funct = PBString.DefaultValue;
		// Holds the operation code; together with l_funct it is the key that selects which
		// indicator below decides the answer.
		PBString l_op = PBString.DefaultValue;
		// The nine indicator locals are read positionally: each branch compares one of them with
		// "Y", so the same indicator means different things depending on the funct and op in play.
		PBString l_avail = PBString.DefaultValue;
		PBString l_add = PBString.DefaultValue;
		PBString l_mod = PBString.DefaultValue;
		PBString l_del = PBString.DefaultValue;
		PBString l_other1 = PBString.DefaultValue;
		PBString l_other2 = PBString.DefaultValue;
		PBString l_other3 = PBString.DefaultValue;
		PBString l_other4 = PBString.DefaultValue;
		PBString l_other5 = PBString.DefaultValue;
		
		PBBoolean l_ret = PBBoolean.DefaultValue;
		#endregion

		c__st_rs_set_ret l_param = (c__st_rs_set_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_set_ret));
		// l_param ends up holding the value PBClone returns for a_param, and every field read
		// below comes from l_param rather than directly from a_param.
		l_param = (c__st_rs_set_ret)PBSystemFunctions.PBClone(a_param);
		
		// Indicator fields are copied in a fixed order (avail, add, modify, delete, other1 to
		// other5); the shared funct group below uses that same order for its ops ICON, ALLOW,
		// PRINT, DN, MERGE, EXPORT, PREVIEW, GIS and GOOGLE.
		l_avail = l_param.s_avail_ind;
		l_add = l_param.s_add_ind;
		l_mod = l_param.s_modify_ind;
		l_del = l_param.s_delete_ind;
		l_other1 = l_param.s_other1_ind;
		l_other2 = l_param.s_other2_ind;
		l_other3 = l_param.s_other3_ind;
		l_other4 = l_param.s_other4_ind;
		l_other5 = l_param.s_other5_ind;
		l_sys = l_param.s_sys;
		l_funct = l_param.s_funct;
		l_op = l_param.s_op;
		
		// Default answer; only the final else returns it, so an unmatched (funct, op) pair always
		// yields false.
		l_ret = new PBBoolean(false);
		
		if ((bool)(l_op == new PBString("ICON") & (l_funct == new PBString("GENERAL") | l_funct == new PBString("QBFREQ")
			 | l_funct == new PBString("QBFADD") | l_funct == new PBString("QBFCUS") | l_funct == new PBString("QBFACT")
			 | l_funct == new PBString("QBFATT") | l_funct == new PBString("QBFTEX") | l_funct == new PBString("QBFDIS")
			 | l_funct == new PBString("QBFUDF") | l_funct == new PBString("QBFWORK") | l_funct == new PBString("QBFEXTRA")
			 | l_funct == new PBString("FACILITY")))) {
			// For the shared group of twelve funct codes (GENERAL, the QBF codes and FACILITY), op
			// ICON reads s_avail_ind; for example funct QBFADD, op ICON, avail "Y" returns true,
			// while avail "N" or empty returns false.
			if ((bool)(l_avail == new PBString("Y"))) {
				return new PBBoolean(true);
			} else {
				return new PBBoolean(false);
			}
		} else if ((bool)(l_op == new PBString("ALLOW") & (l_funct == new PBString("GENERAL") | l_funct == new PBString("QBFREQ")
			| l_funct == new PBString("QBFADD") | l_funct == new PBString("QBFCUS") | l_funct == new PBString("QBFACT")
			| l_funct == new PBString("QBFATT") | l_funct == new PBString("QBFTEX") | l_funct == new PBString("QBFDIS")
			| l_funct == new PBString("QBFUDF") | l_funct == new PBString("QBFWORK") | l_funct == new PBString("QBFEXTRA")
			| l_funct == new PBString("FACILITY")))) {
			// Op ALLOW on the shared funct group is decided by s_add_ind, not by the availability
			// flag.
			if ((bool)(l_add == new PBString("Y"))) {
				return new PBBoolean(true);
			} else {
				return new PBBoolean(false);
			}
		} else if ((bool)(l_op == new PBString("PRINT") & (l_funct == new PBString("GENERAL") | l_funct == new PBString("QBFREQ")
			| l_funct == new PBString("QBFADD") | l_funct == new PBString("QBFCUS") | l_funct == new PBString("QBFACT")
			| l_funct == new PBString("QBFATT") | l_funct == new PBString("QBFTEX") | l_funct == new PBString("QBFDIS")
			| l_funct == new PBString("QBFUDF") | l_funct == new PBString("QBFWORK") | l_funct == new PBString("QBFEXTRA")
			| l_funct == new PBString("FACILITY")))) {
			// Op PRINT on the shared funct group reads s_modify_ind.
			if ((bool)(l_mod == new PBString("Y"))) {
				return new PBBoolean(true);
			} else {
				return new PBBoolean(false);
			}
		} else if ((bool)(l_op == new PBString("DN") & (l_funct == new PBString("GENERAL") | l_funct == new PBString("QBFREQ")
			| l_funct == new PBString("QBFADD") | l_funct == new PBString("QBFCUS") | l_funct == new PBString("QBFACT")
			| l_funct == new PBString("QBFATT") | l_funct == new PBString("QBFTEX") | l_funct == new PBString("QBFDIS")
			| l_funct == new PBString("QBFUDF") | l_funct == new PBString("QBFWORK") | l_funct == new PBString("QBFEXTRA")
			| l_funct == new PBString("FACILITY")))) {
			// Op DN on the shared funct group reads s_delete_ind.
			if ((bool)(l_del == new PBString("Y"))) {
				return new PBBoolean(true);
			} else {
				return new PBBoolean(false);
			}
		} else if ((bool)(l_op == new PBString("MERGE") & (l_funct == new PBString("GENERAL") | l_funct == new PBString("QBFREQ")
			| l_funct == new PBString("QBFADD") | l_funct == new PBString("QBFCUS") | l_funct == new PBString("QBFACT")
			| l_funct == new PBString("QBFATT") | l_funct == new PBString("QBFTEX") | l_funct == new PBString("QBFDIS")
			| l_funct == new PBString("QBFUDF") | l_funct == new PBString("QBFWORK") | l_funct == new PBString("QBFEXTRA")
			| l_funct == new PBString("FACILITY")))) {
			// Op MERGE on the shared funct group reads s_other1_ind, the first of the five spare
			// indicators.
			if ((bool)(l_other1 == new PBString("Y"))) {
				return new PBBoolean(true);
			} else {
				return new PBBoolean(false);
			}
		} else if ((bool)(l_op == new PBString("EXPORT") & (l_funct == new PBString("GENERAL") | l_funct == new PBString("QBFREQ")
			| l_funct == new PBString("QBFADD") | l_funct == new PBString("QBFCUS") | l_funct == new PBString("QBFACT")
			| l_funct == new PBString("QBFATT") | l_funct == new PBString("QBFTEX") | l_funct == new PBString("QBFDIS")
			| l_funct == new PBString("QBFUDF") | l_funct == new PBString("QBFWORK") | l_funct == new PBString("QBFEXTRA")
			| l_funct == new PBString("FACILITY")))) {
			// Op EXPORT on the shared funct group reads s_other2_ind.
			if ((bool)(l_other2 == new PBString("Y"))) {
				return new PBBoolean(true);
			} else {
				return new PBBoolean(false);
			}
		} else if ((bool)(l_op == new PBString("PREVIEW") & (l_funct == new PBString("GENERAL") | l_funct == new PBString("QBFREQ")
			| l_funct == new PBString("QBFADD") | l_funct == new PBString("QBFCUS") | l_funct == new PBString("QBFACT")
			| l_funct == new PBString("QBFATT") | l_funct == new PBString("QBFTEX") | l_funct == new PBString("QBFDIS")
			| l_funct == new PBString("QBFUDF") | l_funct == new PBString("QBFWORK") | l_funct == new PBString("QBFEXTRA")
			| l_funct == new PBString("FACILITY")))) {
			// Op PREVIEW on the shared funct group reads s_other3_ind.
			if ((bool)(l_other3 == new PBString("Y"))) {
				return new PBBoolean(true);
			} else {
				return new PBBoolean(false);
			}
		} else if ((bool)(l_op == new PBString("GIS") & (l_funct == new PBString("GENERAL") | l_funct == new PBString("QBFREQ")
			| l_funct == new PBString("QBFADD") | l_funct == new PBString("QBFCUS") | l_funct == new PBString("QBFACT")
			| l_funct == new PBString("QBFATT") | l_funct == new PBString("QBFTEX") | l_funct == new PBString("QBFDIS")
			| l_funct == new PBString("QBFUDF") | l_funct == new PBString("QBFWORK") | l_funct == new PBString("QBFEXTRA")
			| l_funct == new PBString("FACILITY")))) {
			// Op GIS on the shared funct group reads s_other4_ind.
			if ((bool)(l_other4 == new PBString("Y"))) {
				return new PBBoolean(true);
			} else {
				return new PBBoolean(false);
			}
		} else if ((bool)(l_op == new PBString("GOOGLE") & l_funct == new PBString("QBFEXTRA"))) {
			// GOOGLE is tested only with funct QBFEXTRA and reads s_other5_ind; GOOGLE with any
			// other funct of the shared group, such as GENERAL, matches no branch and falls
			// through to the false default.
			if ((bool)(l_other5 == new PBString("Y"))) {
				return new PBBoolean(true);
			} else {
				return new PBBoolean(false);
			}
		} else if ((bool)(l_funct == new PBString("ICONSRCH") & l_op == new PBString("ICON"))) {
			// ICONSRCH has its own table: ICON reads s_avail_ind, ACTION modify, REQUEST delete,
			// CLIENT other1, PROPERTY other2 and REF other3; no ICONSRCH op reads s_add_ind.
			if ((bool)(l_avail == new PBString("Y"))) {
				return new PBBoolean(true);
			} else {
				return new PBBoolean(false);
			}
		} else if ((bool)(l_funct == new PBString("ICONSRCH") & l_op == new PBString("ACTION"))) {
			// ICONSRCH with op ACTION is decided by s_modify_ind.
			if ((bool)(l_mod == new PBString("Y"))) {
				return new PBBoolean(true);
			} else {
				return new PBBoolean(false);
			}
		} else if ((bool)(l_funct == new PBString("ICONSRCH") & l_op == new PBString("REQUEST"))) {
			// ICONSRCH with op REQUEST is decided by s_delete_ind.
			if ((bool)(l_del == new PBString("Y"))) {
				return new PBBoolean(true);
			} else {
				return new PBBoolean(false);
			}
		} else if ((bool)(l_funct == new PBString("ICONSRCH") & l_op == new PBString("CLIENT"))) {
			// ICONSRCH with op CLIENT is decided by s_other1_ind.
			if ((bool)(l_other1 == new PBString("Y"))) {
				return new PBBoolean(true);
			} else {
				return new PBBoolean(false);
			}
		} else if ((bool)(l_funct == new PBString("ICONSRCH") & l_op == new PBString("PROPERTY"))) {
			// ICONSRCH with op PROPERTY is decided by s_other2_ind.
			if ((bool)(l_other2 == new PBString("Y"))) {
				return new PBBoolean(true);
			} else {
				return new PBBoolean(false);
			}
		} else if ((bool)(l_funct == new PBString("ICONSRCH") & l_op == new PBString("REF"))) {
			// ICONSRCH with op REF is decided by s_other3_ind.
			if ((bool)(l_other3 == new PBString("Y"))) {
				return new PBBoolean(true);
			} else {
				return new PBBoolean(false);
			}
		} else if ((bool)(l_funct == new PBString("DINTRAY") & l_op == new PBString("ALLOW"))) {
			// DINTRAY is recognised only with op ALLOW, which reads s_avail_ind rather than
			// s_add_ind as ALLOW does in the shared group.
			if ((bool)(l_avail == new PBString("Y"))) {
				return new PBBoolean(true);
			} else {
				return new PBBoolean(false);
			}
		} else if ((bool)(l_funct == new PBString("QUICK") & l_op == new PBString("ICON"))) {
			// QUICK ops are split across two places in the chain: ICON and ALLOW here, PHONE,
			// PICON, RAPNAM and RAPADR after the KEYSRCH branches; together they read avail,
			// other1, other2, other3, other4 and other5.
			if ((bool)(l_avail == new PBString("Y"))) {
				return new PBBoolean(true);
			} else {
				return new PBBoolean(false);
			}
		} else if ((bool)(l_funct == new PBString("QUICK") & l_op == new PBString("ALLOW"))) {
			// QUICK with op ALLOW reads s_other1_ind, again unlike ALLOW in the shared group.
			if ((bool)(l_other1 == new PBString("Y"))) {
				return new PBBoolean(true);
			} else {
				return new PBBoolean(false);
			}
		} else if ((bool)(l_funct == new PBString("KEYSRCH") & l_op == new PBString("ADDRID"))) {
			// KEYSRCH uses all nine indicators in field order: ADDRID avail, FACID add, FACNO
			// modify, CUSTNAM delete, USRNAM other1, PROVNAM other2, ADRNAM other3, BINNO other4,
			// WORD other5.
			if ((bool)(l_avail == new PBString("Y"))) {
				return new PBBoolean(true);
			} else {
				return new PBBoolean(false);
			}
		} else if ((bool)(l_funct == new PBString("KEYSRCH") & l_op == new PBString("FACID"))) {
			// KEYSRCH with op FACID reads s_add_ind.
			if ((bool)(l_add == new PBString("Y"))) {
				return new PBBoolean(true);
			} else {
				return new PBBoolean(false);
			}
		} else if ((bool)(l_funct == new PBString("KEYSRCH") & l_op == new PBString("FACNO"))) {
			// KEYSRCH with op FACNO reads s_modify_ind.
			if ((bool)(l_mod == new PBString("Y"))) {
				return new PBBoolean(true);
			} else {
				return new PBBoolean(false);
			}
		} else if ((bool)(l_funct == new PBString("KEYSRCH") & l_op == new PBString("CUSTNAM"))) {
			// KEYSRCH with op CUSTNAM reads s_delete_ind.
			if ((bool)(l_del == new PBString("Y"))) {
				return new PBBoolean(true);
			} else {
				return new PBBoolean(false);
			}
		} else if ((bool)(l_funct == new PBString("KEYSRCH") & l_op == new PBString("USRNAM"))) {
			// KEYSRCH with op USRNAM reads s_other1_ind.
			if ((bool)(l_other1 == new PBString("Y"))) {
				return new PBBoolean(true);
			} else {
				return new PBBoolean(false);
			}
		} else if ((bool)(l_funct == new PBString("KEYSRCH") & l_op == new PBString("PROVNAM"))) {
			// KEYSRCH with op PROVNAM reads s_other2_ind.
			if ((bool)(l_other2 == new PBString("Y"))) {
				return new PBBoolean(true);
			} else {
				return new PBBoolean(false);
			}
		} else if ((bool)(l_funct == new PBString("KEYSRCH") & l_op == new PBString("ADRNAM"))) {
			// KEYSRCH with op ADRNAM reads s_other3_ind.
			if ((bool)(l_other3 == new PBString("Y"))) {
				return new PBBoolean(true);
			} else {
				return new PBBoolean(false);
			}
		} else if ((bool)(l_funct == new PBString("KEYSRCH") & l_op == new PBString("BINNO"))) {
			// KEYSRCH with op BINNO reads s_other4_ind.
			if ((bool)(l_other4 == new PBString("Y"))) {
				return new PBBoolean(true);
			} else {
				return new PBBoolean(false);
			}
		} else if ((bool)(l_funct == new PBString("KEYSRCH") & l_op == new PBString("WORD"))) {
			// KEYSRCH with op WORD reads s_other5_ind, the last indicator.
			if ((bool)(l_other5 == new PBString("Y"))) {
				return new PBBoolean(true);
			} else {
				return new PBBoolean(false);
			}
		} else if ((bool)(l_funct == new PBString("QUICK") & l_op == new PBString("PHONE"))) {
			// Second part of the QUICK table: PHONE reads s_other2_ind.
			if ((bool)(l_other2 == new PBString("Y"))) {
				return new PBBoolean(true);
			} else {
				return new PBBoolean(false);
			}
		} else if ((bool)(l_funct == new PBString("QUICK") & l_op == new PBString("PICON"))) {
			// QUICK with op PICON reads s_other3_ind.
			if ((bool)(l_other3 == new PBString("Y"))) {
				return new PBBoolean(true);
			} else {
				return new PBBoolean(false);
			}
		} else if ((bool)(l_funct == new PBString("QUICK") & l_op == new PBString("RAPNAM"))) {
			// QUICK with op RAPNAM reads s_other4_ind.
			if ((bool)(l_other4 == new PBString("Y"))) {
				return new PBBoolean(true);
			} else {
				return new PBBoolean(false);
			}
		} else if ((bool)(l_funct == new PBString("QUICK") & l_op == new PBString("RAPADR"))) {
			// QUICK with op RAPADR reads s_other5_ind.
			if ((bool)(l_other5 == new PBString("Y"))) {
				return new PBBoolean(true);
			} else {
				return new PBBoolean(false);
			}
		} else if ((bool)(l_funct == new PBString("KEYSRH2") & l_op == new PBString("PHONE"))) {
			// KEYSRH2 maps PHONE to avail and INPUT, UNHIDE and POWER to other1, other2 and
			// other3; its add, modify and delete indicators are never read.
			if ((bool)(l_avail == new PBString("Y"))) {
				return new PBBoolean(true);
			} else {
				return new PBBoolean(false);
			}
		} else if ((bool)(l_funct == new PBString("KEYSRH2") & l_op == new PBString("INPUT"))) {
			// KEYSRH2 with op INPUT reads s_other1_ind.
			if ((bool)(l_other1 == new PBString("Y"))) {
				return new PBBoolean(true);
			} else {
				return new PBBoolean(false);
			}
		} else if ((bool)(l_funct == new PBString("KEYSRH2") & l_op == new PBString("UNHIDE"))) {
			// KEYSRH2 with op UNHIDE reads s_other2_ind.
			if ((bool)(l_other2 == new PBString("Y"))) {
				return new PBBoolean(true);
			} else {
				return new PBBoolean(false);
			}
		} else if ((bool)(l_funct == new PBString("KEYSRH2") & l_op == new PBString("POWER"))) {
			// KEYSRH2 with op POWER reads s_other3_ind.
			if ((bool)(l_other3 == new PBString("Y"))) {
				return new PBBoolean(true);
			} else {
				return new PBBoolean(false);
			}
		} else if ((bool)(l_funct == new PBString("KEYSRH3") & l_op == new PBString("ACTION"))) {
			// KEYSRH3 uses all nine indicators in field order: ACTION, NAME, ADD, FACILITY, KEY,
			// MYDATA, OFFICER, PROVIDER and REQUEST; here FACILITY is an op, whereas in the shared
			// group it is a funct code.
			if ((bool)(l_avail == new PBString("Y"))) {
				return new PBBoolean(true);
			} else {
				return new PBBoolean(false);
			}
		} else if ((bool)(l_funct == new PBString("KEYSRH3") & l_op == new PBString("NAME"))) {
			// KEYSRH3 with op NAME reads s_add_ind.
			if ((bool)(l_add == new PBString("Y"))) {
				return new PBBoolean(true);
			} else {
				return new PBBoolean(false);
			}
		} else if ((bool)(l_funct == new PBString("KEYSRH3") & l_op == new PBString("ADD"))) {
			// KEYSRH3 with op ADD reads s_modify_ind, so the op name does not match the indicator
			// it tests.
			if ((bool)(l_mod == new PBString("Y"))) {
				return new PBBoolean(true);
			} else {
				return new PBBoolean(false);
			}
		} else if ((bool)(l_funct == new PBString("KEYSRH3") & l_op == new PBString("FACILITY"))) {
			// KEYSRH3 with op FACILITY reads s_delete_ind.
			if ((bool)(l_del == new PBString("Y"))) {
				return new PBBoolean(true);
			} else {
				return new PBBoolean(false);
			}
		} else if ((bool)(l_funct == new PBString("KEYSRH3") & l_op == new PBString("KEY"))) {
			// KEYSRH3 with op KEY reads s_other1_ind.
			if ((bool)(l_other1 == new PBString("Y"))) {
				return new PBBoolean(true);
			} else {
				return new PBBoolean(false);
			}
		} else if ((bool)(l_funct == new PBString("KEYSRH3") & l_op == new PBString("MYDATA"))) {
			// KEYSRH3 with op MYDATA reads s_other2_ind.
			if ((bool)(l_other2 == new PBString("Y"))) {
				return new PBBoolean(true);
			} else {
				return new PBBoolean(false);
			}
		} else if ((bool)(l_funct == new PBString("KEYSRH3") & l_op == new PBString("OFFICER"))) {
			// KEYSRH3 with op OFFICER reads s_other3_ind.
			if ((bool)(l_other3 == new PBString("Y"))) {
				return new PBBoolean(true);
			} else {
				return new PBBoolean(false);
			}
		} else if ((bool)(l_funct == new PBString("KEYSRH3") & l_op == new PBString("PROVIDER"))) {
			// KEYSRH3 with op PROVIDER reads s_other4_ind.
			if ((bool)(l_other4 == new PBString("Y"))) {
				return new PBBoolean(true);
			} else {
				return new PBBoolean(false);
			}
		} else if ((bool)(l_funct == new PBString("KEYSRH3") & l_op == new PBString("REQUEST"))) {
			// KEYSRH3 with op REQUEST reads s_other5_ind.
			if ((bool)(l_other5 == new PBString("Y"))) {
				return new PBBoolean(true);
			} else {
				return new PBBoolean(false);
			}
		} else if ((bool)(l_funct == new PBString("KEYSRH4") & l_op == new PBString("UDF"))) {
			// KEYSRH4 has a single entry, op UDF, which reads s_other1_ind.
			if ((bool)(l_other1 == new PBString("Y"))) {
				return new PBBoolean(true);
			} else {
				return new PBBoolean(false);
			}
		} else {
			// Reached for every pair with no branch above, for example funct KEYSRH4 with op WORD,
			// or an empty funct; the result is the false set earlier.
			return l_ret;
		}
	}
	#endregion

	#endregion
} // End of c__f_rs_chk_enquiry
