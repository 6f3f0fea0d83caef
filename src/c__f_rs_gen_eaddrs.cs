

/*
 * Builds the list of e-mail addresses to route a request to, from either one name or all names
 * attached to a request. A nonzero name id is looked up directly in sr_new_name. Otherwise a
 * cursor first collects every name id linked to the request in sr_req_names, and each id is then
 * looked up in turn. Addresses that are null or empty are dropped. Both the kept addresses and the
 * collected name ids are copied into a new return structure.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroupAttribute("f_rs_gen_eaddrs", PBGroupType.Function, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null)]
public class c__f_rs_gen_eaddrs : PBFunction_Object
{
    [PBFunctionAttribute("f_rs_gen_eaddrs", PBModifier.Public, PBFunctionType.Function)]
    public static c__st_rs_code_ret f_rs_gen_eaddrs(PBLong a_req_id, PBLong a_name_id)
    {
        PBLong err_ind = PBLong.DefaultValue;
        PBLong req_id = PBLong.DefaultValue;
        PBLong name_id = PBLong.DefaultValue;
        PBLong upbnd = PBLong.DefaultValue;
        PBLong upb = PBLong.DefaultValue;
        PBUnboundedLongArray la_name_id = new PBUnboundedLongArray();
        PBLong l_name_id = PBLong.DefaultValue;
        PBLong nc = PBLong.DefaultValue;
        PBString ls_addrs = PBString.DefaultValue;
        PBUnboundedStringArray la_addrs = new PBUnboundedStringArray();
        // The return structure is created through the current session rather than with new, and is
        // filled only at the end.
        var st_rs_code_ret = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
        DBCursor u = null;
        
        //************************************************************************
        // Function: f_rs_gen_eaddrs
        //************************************************************************
        
        req_id = a_req_id;
        name_id = a_name_id;
        // A nonzero name id takes precedence, so a_req_id is ignored in this branch and s_narray
        // comes back empty.
        if ((PBLong)a_name_id != 0)
        {
            DBStatement statement;
            statement = new DBStatement(new[] { 
                "select email_address "+
                "    from sr_new_name "+
                "   where name_id = ", " "},
                new IPBValue[] { a_name_id });
            statement = new DBStatement(statement,
                new DBOutputVarInfo[] { 
                new DBOutputVarInfo(false) });
            var sqlParams1 = new IPBValue[1];
            sqlParams1[0] = (a_name_id);
            var addrParams1 = new IPBValue[1];
            addrParams1[0] = (ls_addrs);
            // The single column is written into addrParams1 and must be read back from that array
            // on the next line; ls_addrs itself is not updated by the call.
            PBSQL.Select(PBSession.CurrentSession.rtthis, statement,
                sqlParams1,
                addrParams1,
    new PBDataType[] { PBDataType.String }, 
    c__traveller.GetCurrentApplication().sqlca
            );
            ls_addrs = (PBString)(addrParams1[0]);
            // keep the address unless it is empty
            if (!(bool)(PBSystemFunctions.IsNull((PBAny)ls_addrs) | ls_addrs == new PBString("")))
            {
                la_addrs[la_addrs.Extend(1)] = (ls_addrs);
            }
        }
        else
        {
            u = new DBCursor("__DBVARPrefix_c2", new[] {
                 "   select name_id "+
                 "   from sr_req_names "+
                 "   where request_id = ", " " }, new IPBValue[] { req_id },
     c__traveller.GetCurrentApplication().sqlca);
            if ((object)u == null)
            {
                // Create Failed
                u = new DBCursor("__DBVARPrefix_c2", new[] {
                 "   select name_id "+
                 "   from sr_req_names " +
                 "   where request_id = ", " " }, new IPBValue[] { req_id },
            c__traveller.GetCurrentApplication().sqlca);
            }
            // The cursor must be opened before the fetch loop and closed after it. The whole
            // result set is buffered into la_name_id before any address lookup runs.
            PBSQL.Open(PBSession.CurrentSession.rtthis, (DBCursor)u);
            nc = 0;
            err_ind = 0;
            // The loop stops on any nonzero SQLCode, so end of rows and a fetch error both end it
            // the same way. Ids fetched before an error are kept.
            while (err_ind == 0)
            {
                DBOutputVarInfo[] attrs3 = 
                        { new DBOutputVarInfo(false) };
                var statement = new DBStatement(attrs3, DBFetchDirection.Next);
                var sqlParams3 = new IPBValue[1];
                sqlParams3[0] = (l_name_id);
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, (DBDeclaration)u, statement, new PBDataType[]{ PBDataType.Long }, sqlParams3);
                l_name_id = (PBLong)(sqlParams3[0]);
                err_ind = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                
                if (err_ind == 0)
                {
                    // nc counts only successful fetches. For example, three rows give nc values 1,
                    // 2 and 3, so the three ids land at positions 1 to 3.
                    nc += 1;
                    la_name_id[la_name_id.Extend((int)nc)] = (l_name_id);
                }
            }
            PBSQL.Close(PBSession.CurrentSession.rtthis, (DBDeclaration)u);
            upbnd = PBSystemFunctions.UpperBound((PBAny)(PBArray)la_name_id);
            // nc is reused as the read position in la_name_id, and upb counts the addresses kept
            // so far.
            nc = 0; upb = 0;
            while (nc < upbnd)
            {
                nc += 1;
                l_name_id = (PBLong)(la_name_id[nc]);
                // The output slot is reset to empty before each lookup, so the previous name's
                // address is not passed in as its starting value.
                ls_addrs = new PBString("");
                DBStatement statement;
                statement = new DBStatement(new[] { 
                    "select email_address "+
                    "    from sr_new_name "+
                    "   where name_id = ", " "},
                    new IPBValue[] { l_name_id });
                statement = new DBStatement(statement,
                    new DBOutputVarInfo[] { 
                    new DBOutputVarInfo(false) });
                var sqlParams4 = new IPBValue[1];
                sqlParams4[0] = (l_name_id);
                var addrParams4 = new IPBValue[1];
                addrParams4[0] = (ls_addrs);
                PBSQL.Select(PBSession.CurrentSession.rtthis, statement,
                    sqlParams4,
                    addrParams4,
        new PBDataType[] { PBDataType.String },
        c__traveller.GetCurrentApplication().sqlca
                );
                ls_addrs = (PBString)(addrParams4[0]);
                // filter requester ids which don't have email addresses
                if (!(bool)(PBSystemFunctions.IsNull((PBAny)ls_addrs) | ls_addrs == new PBString("")))
                {
                    // upb advances only for kept addresses. For ids 5, 7 and 9 where 7 has no
                    // address, s_array holds two entries and s_narray holds three, so their
                    // positions do not line up.
                    upb += 1;
                    la_addrs[la_addrs.Extend((int)upb)] = (ls_addrs);
                }
            }
        }
        // s_narray receives every collected id, including ids whose address was dropped.
        st_rs_code_ret.s_array.AssignFrom(la_addrs);
        st_rs_code_ret.s_narray.AssignFrom(la_name_id);
        return st_rs_code_ret;
    }
}
//*Start-of-Implementation-Comment*
//
//************************************************
//<name> f_rs_gen_eaddrs </name>
//
// <desc>
// Generate e-mail addresses for request routing
//</desc>
//
// <param name="a_req_id" type="long">
// Request ID
// </param>
//
// <param name="a_name_id" type="long">
// Name ID
// </param>
//
// <arg name="return" type="string[]" switcher="s_array">   
// List of email addresses for request routing
// </arg> 
//    
// <arg name="narray" type="long[]" switcher="s_narray">   
// List of name ids
// </arg> 
//
//**************************************************************
//<group> Request Management </group>
//*End-of-Implementation-Comment*
