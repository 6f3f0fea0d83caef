/*
 * Two independent routines: one gathers the property and address IDs linked to the associate in
 * il_name_ctr into il_tctl, and one tests whether a text counts as a valid suffix.
 * of_stack_cm_addrs opens two cursors on proptransobj, one after the other, and appends their
 * results to one array. Property IDs are stored as they are and address IDs are stored negated.
 * of_is_valid_suffix uses no fields; it applies keyword and numeric-pattern checks to an
 * upper-cased copy of its argument.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_name_search : PBNonVisualObject {
    [PBFunction("of_stack_cm_addrs", PBModifier.PUBLIC, PBFunctionType.USEREVENT)]
    public virtual void of_stack_cm_addrs() {
        PBLong y_id = PBLong.DefaultValue;
        PBLong y_ctr = PBLong.DefaultValue;
        PBLong y_row = PBLong.DefaultValue;
        PBUnboundedLongArray y_a = new PBUnboundedLongArray();
        PBLong m_id = PBLong.DefaultValue;
        DBCursor c_p = null;
        DBCursor c_cmad = null;
        // The associate ID is bound as the only value between the SQL fragments of both cursors.
        m_id = il_name_ctr; 
        y_ctr = (PBLong) new PBInt(0); 
        c_p = new DBCursor("__DBVARPrefix_c1", new string[] { "   select NA_Association.EntityID    from NA_Association,PR_Property    Where NA_Association.AssociateID = ", "    and NA_Association.EntityID = PR_Property.PropertyID    and PR_Property.IsDefunct = 0 " }, new IPBValue[] { m_id }, proptransobj);
        if (c_p == null) {
            c_p = new DBCursor("__DBVARPrefix_c1", new string[] { "   select NA_Association.EntityID    from NA_Association,PR_Property    Where NA_Association.AssociateID = ", "    and NA_Association.EntityID = PR_Property.PropertyID    and PR_Property.IsDefunct = 0 " }, new IPBValue[] { m_id }, proptransobj);
        }
        PBSQL.Open(PBSession.CurrentSession.rtthis, c_p);
        y_row = (PBLong) new PBInt(0); 
        // PowerBuilder sets SQLCode to 0 after a successful fetch, so a nonzero code (end of rows
        // or an error) ends the loop.
        while ((bool) (y_row == (PBInt) 0)) {
            // The fetch writes into slot 0 of y_out, so the value is copied back into y_id on the
            // next line.
            IPBValue[] y_out = new IPBValue[] { y_id };
            PBSQL.Fetch(PBSession.CurrentSession.rtthis, c_p, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long }, y_out);
            y_id = (PBLong) y_out[0];
            y_row = proptransobj.SQLCode; 
            // Only successful fetches with a positive ID are stored, and the counter advances only
            // for those.
            if ((bool) (y_row == (PBInt) 0) && (bool) (y_id > (PBInt) 0)) {
                y_ctr += new PBInt(1);
                // y_ctr is a running 1-based position that is not reset between the two loops, so
                // address entries follow the property entries.
                y_a[y_a.Extend((int) (y_ctr))] = (PBLong) y_id;
            }
        }
        PBSQL.Close(PBSession.CurrentSession.rtthis, c_p);
        c_cmad = new DBCursor("__DBVARPrefix_c2", new string[] { "   select NA_AssociateAddressMap.AddressID    from NA_AssociateAddressMap    Where NA_AssociateAddressMap.AssociateID = ", " " }, new IPBValue[] { m_id }, proptransobj);
        if (c_cmad == null) {
            c_cmad = new DBCursor("__DBVARPrefix_c2", new string[] { "   select NA_AssociateAddressMap.AddressID    from NA_AssociateAddressMap    Where NA_AssociateAddressMap.AssociateID = ", " " }, new IPBValue[] { m_id }, proptransobj);
        }
        PBSQL.Open(PBSession.CurrentSession.rtthis, c_cmad);
        y_row = (PBLong) new PBInt(0); 
        while ((bool) (y_row == (PBInt) 0)) {
            IPBValue[] y_out = new IPBValue[] { y_id };
            PBSQL.Fetch(PBSession.CurrentSession.rtthis, c_cmad, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long }, y_out);
            y_id = (PBLong) y_out[0];
            y_row = proptransobj.SQLCode; 
            if ((bool) (y_row == (PBInt) 0) && (bool) (y_id > (PBInt) 0)) {
                y_ctr += new PBInt(1);
                // Address IDs are negated so they can be told apart by sign, e.g. address 42 is
                // stored as -42.
                y_a[y_a.Extend((int) (y_ctr))] = (PBLong) (new PBLong(0) - y_id);
            }
        }
        PBSQL.Close(PBSession.CurrentSession.rtthis, c_cmad);
        // il_tctl receives the whole collected array, which is empty when neither cursor returned
        // a positive ID.
        il_tctl.AssignFrom(y_a);
    }
    [PBFunction("of_is_valid_suffix", PBModifier.PUBLIC, PBFunctionType.USEREVENT)]
    public virtual PBBoolean of_is_valid_suffix(PBString suffix) {
        PBBoolean rtn = PBBoolean.DefaultValue;
        PBString y_su = PBString.DefaultValue;
        PBString y_q = PBString.DefaultValue;
        PBLong y_st = PBLong.DefaultValue;
        PBLong y_c = PBLong.DefaultValue;
        // Starts false; the keyword checks can only set it true and never reset it.
        rtn = new PBBoolean(false); 
        y_su = PBSystemFunctions.Upper(suffix); 
        // Pos returns 0 when the text is absent, so a match anywhere counts, e.g. "SHOPPING"
        // matches SHOP.
        y_st = PBSystemFunctions.Pos(y_su, (PBString) "UNIT"); 
        if ((bool) (y_st != (PBInt) 0)) {
            rtn = new PBBoolean(true); 
        }
        y_st = PBSystemFunctions.Pos(y_su, (PBString) "FLAT"); 
        if ((bool) (y_st != (PBInt) 0)) {
            rtn = new PBBoolean(true); 
        }
        y_st = PBSystemFunctions.Pos(y_su, (PBString) "LEVEL"); 
        if ((bool) (y_st != (PBInt) 0)) {
            rtn = new PBBoolean(true); 
        }
        y_st = PBSystemFunctions.Pos(y_su, (PBString) "SHOP"); 
        if ((bool) (y_st != (PBInt) 0)) {
            rtn = new PBBoolean(true); 
        }
        y_st = PBSystemFunctions.Pos(y_su, (PBString) "LOT"); 
        if ((bool) (y_st != (PBInt) 0)) {
            rtn = new PBBoolean(true); 
        }
        y_st = PBSystemFunctions.Pos(y_su, (PBString) "/"); 
        if ((bool) (y_st != (PBInt) 0)) {
            // Takes the text after the first slash, e.g. "3/12" gives "12", which is numeric, so
            // the result is true.
            y_q = PBSystemFunctions.Mid(y_su, (PBInt) (y_st + (PBInt) 1)); 
            if ((bool) PBSystemFunctions.IsNumber(y_q)) {
                rtn = new PBBoolean(true); 
                return rtn;
            }
            y_st = PBSystemFunctions.Pos(y_q, (PBString) "-"); 
            if ((bool) (y_st != (PBInt) 0)) {
                // Keeps the part before a dash, e.g. "3/12-14" gives "12-14" after the slash and
                // then "12".
                y_q = PBSystemFunctions.Left(y_q, (PBInt) (y_st - (PBInt) 1)); 
                if ((bool) PBSystemFunctions.IsNumber(y_q)) {
                    rtn = new PBBoolean(true); 
                    return rtn;
                }
            }
        }
        y_st = PBSystemFunctions.Pos(y_su, (PBString) "-"); 
        if ((bool) (y_st != (PBInt) 0)) {
            // Takes the part before the first dash of the whole text, e.g. "12-14" gives "12".
            y_q = PBSystemFunctions.Left(y_su, (PBInt) (y_st - (PBInt) 1)); 
            if ((bool) PBSystemFunctions.IsNumber(y_q)) {
                rtn = new PBBoolean(true); 
                return rtn;
            }
        }
        if ((bool) !PBSystemFunctions.IsNumber(y_su)) {
            y_c = PBSystemFunctions.Len(y_su); 
            // Drops the last character of a non-numeric text, e.g. "12A" gives "12", which is
            // accepted.
            y_q = PBSystemFunctions.Left(y_su, (PBInt) (y_c - (PBInt) 1)); 
            if ((bool) PBSystemFunctions.IsNumber(y_q)) {
                rtn = new PBBoolean(true); 
                return rtn;
            }
        }
        if ((bool) PBSystemFunctions.IsNumber(y_su)) {
            rtn = new PBBoolean(true); 
        }
        // Reached when no pattern returned early, so the result is true if a keyword matched or
        // the text is a plain number such as "7".
        return rtn;
    }
}
