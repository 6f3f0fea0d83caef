/*
 * Decides whether one operation on one function is allowed by reading a record of permission
 * indicators. The function copies the record with PBClone and reads nine Y/N indicators plus the
 * function and operation codes. It then walks a single if/else-if chain keyed on the (function,
 * operation) pair. Each branch tests exactly one indicator and returns true when it equals "Y",
 * false otherwise. A pair that no branch names falls through to the end and returns false, and the
 * result depends only on the argument.
 */
using Sybase.PowerBuilder;

/// <summary>
/// The PBGroup attribute registers this class as a PowerBuilder global function group named
/// f_rs_chk_client, tied to the library given in the path argument.
/// </summary>
[PBGroup("f_rs_chk_client", PBGroupType.FUNCTION, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null)]
public class c__f_rs_chk_client : PBFunction_Object {
    /// <summary>
    /// Returns true only when the indicator tied to a_param's s_funct/s_op pair is exactly "Y".
    /// Callers get false both for a denied pair and for a pair the chain does not know, so a false
    /// result cannot tell those two cases apart.
    /// </summary>
    [PBFunctionAttribute("f_rs_chk_client", PBModifier.DEFAULT, PBFunctionType.USER)]
    public
    static PBBoolean f_rs_chk_client(c__st_rs_set_ret a_param) {
        // Local Variables
        PBString l_sys = PBString.DefaultValue;
        // l_funct and l_op together select the branch below; the other string locals are only used
        // as the value a branch tests.
        PBString l_funct = PBString.DefaultValue;
        PBString l_op = PBString.DefaultValue;
        PBString l_avail = PBString.DefaultValue;
        PBString l_add = PBString.DefaultValue;
        PBString l_modify = PBString.DefaultValue;
        PBString l_delete = PBString.DefaultValue;
        PBString l_other1 = PBString.DefaultValue;
        PBString l_other2 = PBString.DefaultValue;
        PBString l_other3 = PBString.DefaultValue;
        PBString l_other4 = PBString.DefaultValue;
        PBString l_other5 = PBString.DefaultValue;
        // rtncode is returned only when no branch matches, because every branch returns directly.
        PBBoolean rtncode = PBBoolean.DefaultValue;

        c__st_rs_set_ret l_set_ret;
        l_set_ret = (c__st_rs_set_ret)((IPBSession)(PBSessionBase.GetCurrentSession())).CreateInstance(typeof(c__st_rs_set_ret));

        // The fields below are read from the PBClone result rather than from a_param directly, and
        // the function writes to neither object.
        l_set_ret = (c__st_rs_set_ret)PBSystemFunctions.PBClone(a_param);
        // The four named indicators and the five s_otherN_ind fields are the only inputs to the
        // decision besides s_funct and s_op, and any value other than "Y", such as "N", denies.
        l_avail = l_set_ret.s_avail_ind;
        l_add = l_set_ret.s_add_ind;
        l_modify = l_set_ret.s_modify_ind;
        l_delete = l_set_ret.s_delete_ind;
        l_other1 = l_set_ret.s_other1_ind;
        l_other2 = l_set_ret.s_other2_ind;
        l_other3 = l_set_ret.s_other3_ind;
        l_other4 = l_set_ret.s_other4_ind;
        l_other5 = l_set_ret.s_other5_ind;
        l_sys = l_set_ret.s_sys;
        // The chain compares these two codes against literal strings, so a code spelled any other
        // way reaches no branch and yields false.
        l_funct = l_set_ret.s_funct;
        l_op = l_set_ret.s_op;
        // Set explicitly to false so that the fall-through result at the end is a definite false.
        rtncode = new PBBoolean(false);

        // Branches are tried top to bottom and the first match returns. Every (funct, op) pair
        // appears in at most one branch, so order does not change any result now, but a new branch
        // that reuses an existing pair would never be reached if placed after it. & and | are the
        // non-short-circuit operators, so both sides of each test are evaluated.
        if (l_funct == new PBString("CUSTLIST") & l_op == new PBString("ICON"))
        {
            // Example: s_funct "CUSTLIST", s_op "ICON" and s_avail_ind "Y" return true, while
            // s_avail_ind "N" returns false.
            if (l_avail == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_funct == new PBString("CUSTLIST") & l_op == new PBString("ALLOW"))
        {
            // For CUSTLIST, ALLOW reads s_other1_ind, whereas the shared ALLOW branch further down
            // reads s_avail_ind for the functions it lists.
            if (l_other1 == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_funct == new PBString("CUSTLIST") & l_op == new PBString("EDIT"))
        {
            // CUSTLIST EDIT uses the modify indicator, the same one the shared EDIT branch uses
            // for CUSTDET and its group.
            if (l_modify == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_funct == new PBString("CUSTLIST") & l_op == new PBString("VIEW"))
        {
            // VIEW, EXPORT, PRINT and ADHOC take other2 through other5 in that order, so every
            // CUSTLIST indicator except add and delete is used.
            if (l_other2 == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_funct == new PBString("CUSTLIST") & l_op == new PBString("EXPORT"))
        {
            if (l_other3 == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_funct == new PBString("CUSTLIST") & l_op == new PBString("PRINT"))
        {
            if (l_other4 == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_funct == new PBString("CUSTLIST") & l_op == new PBString("ADHOC"))
        {
            if (l_other5 == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_op == new PBString("ALLOW") & 
            (l_funct == new PBString("CUSTDET") | l_funct == new PBString("NAMETYPE") | l_funct == new PBString("COMBNAME") | l_funct == new PBString("CHARGE") | l_funct == new PBString("NAMESUM1") | l_funct == new PBString("CUSTNOTE")))
        {
            // Shared ALLOW branch: one test covers six functions, NAMESUM1 included. For example,
            // s_funct "CHARGE", s_op "ALLOW" and s_avail_ind "Y" return true. Adding a function to
            // this list makes its ALLOW depend on s_avail_ind.
            if (l_avail == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_op == new PBString("EDIT") & 
            (l_funct == new PBString("CUSTDET") | l_funct == new PBString("NAMETYPE") | l_funct == new PBString("COMBNAME") | l_funct == new PBString("CHARGE") | l_funct == new PBString("CUSTNOTE")))
        {
            // The shared EDIT, NEW and DELETE branches list five functions and leave out NAMESUM1,
            // so those operations on NAMESUM1 fall through to false.
            if (l_modify == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_op == new PBString("NEW") & 
            (l_funct == new PBString("CUSTDET") | l_funct == new PBString("NAMETYPE") | l_funct == new PBString("COMBNAME") | l_funct == new PBString("CHARGE") | l_funct == new PBString("CUSTNOTE")))
        {
            // NEW is tested against the add indicator here, and DELETE is tested against the
            // delete indicator in the next branch.
            if (l_add == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_op == new PBString("DELETE") & 
            (l_funct == new PBString("CUSTDET") | l_funct == new PBString("NAMETYPE") | l_funct == new PBString("COMBNAME") | l_funct == new PBString("CHARGE") | l_funct == new PBString("CUSTNOTE")))
        {
            if (l_delete == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_funct == new PBString("COMBNAME") & l_op == new PBString("AUTO"))
        {
            // COMBNAME also matches the shared ALLOW/EDIT/NEW/DELETE branches above. AUTO, THIS
            // and MARK are its extra operations and use other1 to other3.
            if (l_other1 == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_funct == new PBString("COMBNAME") & l_op == new PBString("THIS"))
        {
            if (l_other2 == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_funct == new PBString("COMBNAME") & l_op == new PBString("MARK"))
        {
            if (l_other3 == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_funct == new PBString("NAMESUM1") & l_op == new PBString("SUMGEN"))
        {
            // NAMESUM1 maps its eight SUM operations onto add, modify, delete and other1 to other5
            // in branch order. Its avail slot is consumed by the shared ALLOW branch instead.
            if (l_add == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_funct == new PBString("NAMESUM1") & l_op == new PBString("SUMADR"))
        {
            // Example: NAMESUM1 with SUMADR needs s_modify_ind "Y"; a "Y" in s_add_ind alone does
            // not grant it.
            if (l_modify == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_funct == new PBString("NAMESUM1") & l_op == new PBString("SUMREQ"))
        {
            if (l_delete == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_funct == new PBString("NAMESUM1") & l_op == new PBString("SUMATT"))
        {
            if (l_other1 == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_funct == new PBString("NAMESUM1") & l_op == new PBString("SUMVIE"))
        {
            if (l_other2 == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_funct == new PBString("NAMESUM1") & l_op == new PBString("SUMOFF"))
        {
            if (l_other3 == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_funct == new PBString("NAMESUM1") & l_op == new PBString("SUMNOT"))
        {
            if (l_other4 == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_funct == new PBString("NAMESUM1") & l_op == new PBString("SUMAUD"))
        {
            if (l_other5 == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_funct == new PBString("NAMESUM2") & l_op == new PBString("SUMSTR"))
        {
            // NAMESUM2 has four operations, taking avail, add, modify and delete in order; none of
            // its operations reads other1 to other5.
            if (l_avail == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_funct == new PBString("NAMESUM2") & l_op == new PBString("SUMOTH"))
        {
            if (l_add == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_funct == new PBString("NAMESUM2") & l_op == new PBString("SUMEVT"))
        {
            if (l_modify == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_funct == new PBString("NAMESUM2") & l_op == new PBString("SUMDOC"))
        {
            if (l_delete == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_funct == new PBString("NAMESUM3") & l_op == new PBString("ADDGEN"))
        {
            // NAMESUM3 uses all nine indicators by position: ADDGEN avail, EDTGEN add, DELGEN
            // modify, ADDATT delete, then EDTATT through VEWDOC on other1 to other5. The slot
            // follows position, not the verb in the code.
            if (l_avail == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_funct == new PBString("NAMESUM3") & l_op == new PBString("EDTGEN"))
        {
            if (l_add == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_funct == new PBString("NAMESUM3") & l_op == new PBString("DELGEN"))
        {
            // Example: s_funct "NAMESUM3", s_op "DELGEN", s_modify_ind "Y" and s_delete_ind "N"
            // return true, because DELGEN is gated by the modify slot.
            if (l_modify == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_funct == new PBString("NAMESUM3") & l_op == new PBString("ADDATT"))
        {
            if (l_delete == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_funct == new PBString("NAMESUM3") & l_op == new PBString("EDTATT"))
        {
            if (l_other1 == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_funct == new PBString("NAMESUM3") & l_op == new PBString("DELATT"))
        {
            if (l_other2 == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_funct == new PBString("NAMESUM3") & l_op == new PBString("ADDNOT"))
        {
            if (l_other3 == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_funct == new PBString("NAMESUM3") & l_op == new PBString("UNLDOC"))
        {
            if (l_other4 == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_funct == new PBString("NAMESUM3") & l_op == new PBString("VEWDOC"))
        {
            if (l_other5 == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_funct == new PBString("NAMESUM4") & l_op == new PBString("SUMUDF"))
        {
            // NAMESUM4: SUMUDF, ADDUDF, EDTUDF and DELUDF use avail, add, modify and delete. ASSOC
            // and NEWREQ use other1 and other2, REFDOC uses other4, and ALIGN, near the end of the
            // chain, uses other3.
            if (l_avail == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_funct == new PBString("NAMESUM4") & l_op == new PBString("ADDUDF"))
        {
            if (l_add == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_funct == new PBString("NAMESUM4") & l_op == new PBString("EDTUDF"))
        {
            if (l_modify == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_funct == new PBString("NAMESUM4") & l_op == new PBString("DELUDF"))
        {
            if (l_delete == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_funct == new PBString("NAMESUM4") & l_op == new PBString("ASSOC"))
        {
            if (l_other1 == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_funct == new PBString("NAMESUM4") & l_op == new PBString("NEWREQ"))
        {
            if (l_other2 == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_funct == new PBString("NAMESUM4") & l_op == new PBString("REFDOC"))
        {
            // REFDOC skips other3, which belongs to the NAMESUM4 ALIGN branch placed after the
            // LIST branches.
            if (l_other4 == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_funct == new PBString("NAMESUM5") & l_op == new PBString("ATTRIB"))
        {
            // NAMESUM5 has nine operations laid on the nine indicators in order, from ATTRIB on
            // avail through ALIAS, MEMO and THEME to DMASS on other5.
            if (l_avail == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_funct == new PBString("NAMESUM5") & l_op == new PBString("ALIAS"))
        {
            if (l_add == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_funct == new PBString("NAMESUM5") & l_op == new PBString("MEMO"))
        {
            if (l_modify == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_funct == new PBString("NAMESUM5") & l_op == new PBString("THEME"))
        {
            if (l_delete == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_funct == new PBString("NAMESUM5") & l_op == new PBString("NOTICE"))
        {
            if (l_other1 == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_funct == new PBString("NAMESUM5") & l_op == new PBString("MASS"))
        {
            if (l_other2 == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_funct == new PBString("NAMESUM5") & l_op == new PBString("AMASS"))
        {
            if (l_other3 == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_funct == new PBString("NAMESUM5") & l_op == new PBString("EMASS"))
        {
            // Example: s_funct "NAMESUM5", s_op "EMASS" and s_other4_ind "Y" return true whatever
            // the other eight indicators hold.
            if (l_other4 == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_funct == new PBString("NAMESUM5") & l_op == new PBString("DMASS"))
        {
            if (l_other5 == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_funct == new PBString("LIST") & l_op == new PBString("ICON"))
        {
            // LIST ICON checks s_add_ind, whereas CUSTLIST ICON checks s_avail_ind, so the same
            // operation code can map to different indicators depending on the function.
            if (l_add == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_funct == new PBString("LIST") & l_op == new PBString("ALLOW"))
        {
            // LIST is not in the shared ALLOW list, so this branch alone gives it an ALLOW result,
            // again from s_avail_ind.
            if (l_avail == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }
        else if (l_funct == new PBString("NAMESUM4") & l_op == new PBString("ALIGN"))
        {
            // This pair appears nowhere else in the chain, so its position after LIST does not
            // affect the outcome.
            if (l_other3 == new PBString("Y"))
            {
                return new PBBoolean(true);
            }
            else
            {
                return new PBBoolean(false);
            }
        }

        // Reached only when no branch matched. For example, s_funct "CUSTLIST" with s_op "DELETE"
        // returns false here whatever the indicators hold, since CUSTLIST is not in the shared
        // DELETE list.
        return rtncode;
    }
}
