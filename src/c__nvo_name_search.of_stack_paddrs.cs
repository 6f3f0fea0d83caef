/*
 * Collects the address counters linked to the name whose key is in il_name_ctr, and puts the list
 * in il_tctl. Four cursors run one after another on the proptransobj transaction, and each is
 * closed before the next one opens. The first two gather addresses linked straight to the name,
 * one cursor for each key direction of the association. The other two gather properties linked to
 * the name, again in both directions. Each property is then mapped to its address through
 * nucaddress, and that address is appended only if it is not already listed. Every cursor keeps
 * only association rows whose type does not begin with 'Inf' and which are in effect now.
 */
using System;

[Sybase.PowerBuilder.PBGroup("nvo_name_search", Sybase.PowerBuilder.PBGroupType.NVO, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl")]
public partial class c__nvo_name_search : Sybase.PowerBuilder.PBNonVisualObject {

    /// <summary>
    /// Reads il_name_ctr and overwrites il_tctl, with no arguments and no return value. While the
    /// first two cursors run, ll_addr_ctrs and ls_title share the index ll_ctr, so entry i of one
    /// goes with entry i of the other. Addresses added later from properties get no title entry.
    /// </summary>
    [Sybase.PowerBuilder.PBFunction("of_stack_paddrs", Sybase.PowerBuilder.PBModifier.Default, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual void of_stack_paddrs() {
        Sybase.PowerBuilder.PBLong ll_select0 = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_select1 = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_ctr_more = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_name_ctr = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBUnboundedLongArray ll_addr_ctrs = new Sybase.PowerBuilder.PBUnboundedLongArray();
        Sybase.PowerBuilder.PBLong ll_ctr = Sybase.PowerBuilder.PBLong.DefaultValue;
        // Property numbers from the third and fourth cursors. Each cursor is distinct only within
        // itself, so the same property can appear here twice.
        Sybase.PowerBuilder.PBUnboundedLongArray ll_prop_nos = new Sybase.PowerBuilder.PBUnboundedLongArray();
        // One fetch target used for address keys, then property keys, then the address looked up
        // for a property.
        Sybase.PowerBuilder.PBLong ll_prop = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBString ls_description = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBUnboundedStringArray ls_title = new Sybase.PowerBuilder.PBUnboundedStringArray();
        Sybase.PowerBuilder.PBBoolean lb_found = Sybase.PowerBuilder.PBBoolean.DefaultValue;
        Sybase.PowerBuilder.DB.DBCursor c1 = null;
        Sybase.PowerBuilder.DB.DBCursor c2 = null;
        Sybase.PowerBuilder.DB.DBCursor c3 = null;
        Sybase.PowerBuilder.DB.DBCursor c4 = null;
        // The name key bound into all four cursors.
        ll_name_ctr = this.il_name_ctr;
        // Counts the rows kept and gives the next index. Starting at 0 puts the first row at index
        // 1, since PowerBuilder arrays here start at 1.
        ll_ctr = new Sybase.PowerBuilder.PBInt(0);
        // The name key is bound between the two SQL fragments and matched against key1. This finds
        // associations where the name is the first identity and the address is the second, so key2
        // is the address counter. The date test keeps rows whose start date is missing or not in
        // the future, and whose end date is missing or after now.
        c1 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[]{"   select nucAssociation.key2,nucAssociationControl.identity2_description    from nucAssociation,nucAssociationControl    where nucAssociationControl.association_type = nucAssociation.association_type    and nucAssociationControl.identity1_keyname = 'name_ctr'    and nucAssociationControl.identity2_keyname = 'address_ctr'    and nucAssociation.key1 = ", "    and nucAssociation.association_type NOT LIKE 'Inf%'    and (nucAssociation.date_effective is null or nucAssociation.date_effective <= getdate ())   and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   "}, new Sybase.PowerBuilder.IPBValue[]{ll_name_ctr}, this.proptransobj);
        if (c1 == null) c1 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[]{"   select nucAssociation.key2,nucAssociationControl.identity2_description    from nucAssociation,nucAssociationControl    where nucAssociationControl.association_type = nucAssociation.association_type    and nucAssociationControl.identity1_keyname = 'name_ctr'    and nucAssociationControl.identity2_keyname = 'address_ctr'    and nucAssociation.key1 = ", "    and nucAssociation.association_type NOT LIKE 'Inf%'    and (nucAssociation.date_effective is null or nucAssociation.date_effective <= getdate ())   and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   "}, new Sybase.PowerBuilder.IPBValue[]{ll_name_ctr}, this.proptransobj);
        // The cursor must be open before the first Fetch, and it is closed once the loop ends.
        Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c1);
        ll_select0 = new Sybase.PowerBuilder.PBInt(0);
        // ll_select0 is set to 0 just above so the loop runs at least once. Each pass fetches one
        // row.
        while (ll_select0 == new Sybase.PowerBuilder.PBInt(0)) {
            Sybase.PowerBuilder.IPBValue[] lv_values = new Sybase.PowerBuilder.IPBValue[]{ll_prop, ls_description};
            Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c1, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String}, lv_values);
            ll_prop = (Sybase.PowerBuilder.PBLong)lv_values[0];
            ls_description = (Sybase.PowerBuilder.PBString)lv_values[1];
            // A SQLCode of 0 means a row came back. Any other code, whether end of rows or an
            // error, ends the loop after this pass, and the values from that fetch are not stored.
            ll_select0 = this.proptransobj.SQLCode;
            if (ll_select0 == new Sybase.PowerBuilder.PBInt(0)) {
                // A key of zero or less is skipped without ending the loop. ll_ctr does not
                // advance for it, so the arrays have no gaps.
                if (ll_prop > new Sybase.PowerBuilder.PBInt(0)) {
                    ll_ctr = ll_ctr + new Sybase.PowerBuilder.PBInt(1);
                    // Extend with ll_ctr grows each array to ll_ctr slots and serves as the index,
                    // so the address and its description land at the same position.
                    ll_addr_ctrs[ll_addr_ctrs.Extend((int)ll_ctr)] = ll_prop;
                    ls_title[ls_title.Extend((int)ll_ctr)] = ls_description;
                }
            }
        }
        Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c1);
        // Same shape as the first cursor with the roles swapped. The name is matched against key2,
        // the address comes from key1, and its description comes from identity1_description.
        c2 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c2", new string[]{"   select nucAssociation.key1,nucAssociationControl.identity1_description    from nucAssociation,nucAssociationControl    where nucAssociationControl.association_type = nucAssociation.association_type    and nucAssociationControl.identity2_keyname = 'name_ctr'    and nucAssociationControl.identity1_keyname = 'address_ctr'    and nucAssociation.key2 = ", "    and nucAssociation.association_type NOT LIKE 'Inf%'    and (nucAssociation.date_effective is null or nucAssociation.date_effective <= getdate ())   and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   "}, new Sybase.PowerBuilder.IPBValue[]{ll_name_ctr}, this.proptransobj);
        if (c2 == null) c2 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c2", new string[]{"   select nucAssociation.key1,nucAssociationControl.identity1_description    from nucAssociation,nucAssociationControl    where nucAssociationControl.association_type = nucAssociation.association_type    and nucAssociationControl.identity2_keyname = 'name_ctr'    and nucAssociationControl.identity1_keyname = 'address_ctr'    and nucAssociation.key2 = ", "    and nucAssociation.association_type NOT LIKE 'Inf%'    and (nucAssociation.date_effective is null or nucAssociation.date_effective <= getdate ())   and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   "}, new Sybase.PowerBuilder.IPBValue[]{ll_name_ctr}, this.proptransobj);
        Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c2);
        ll_select0 = new Sybase.PowerBuilder.PBInt(0);
        while (ll_select0 == new Sybase.PowerBuilder.PBInt(0)) {
            Sybase.PowerBuilder.IPBValue[] lv_values = new Sybase.PowerBuilder.IPBValue[]{ll_prop, ls_description};
            Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c2, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String}, lv_values);
            ll_prop = (Sybase.PowerBuilder.PBLong)lv_values[0];
            ls_description = (Sybase.PowerBuilder.PBString)lv_values[1];
            ll_select0 = this.proptransobj.SQLCode;
            if (ll_select0 == new Sybase.PowerBuilder.PBInt(0)) {
                if (ll_prop > new Sybase.PowerBuilder.PBInt(0)) {
                    // ll_ctr is not reset after the first cursor, so these rows follow its rows.
                    // If the first cursor kept two rows, the first row here goes to index 3. An
                    // address linked in both directions is stored twice.
                    ll_ctr = ll_ctr + new Sybase.PowerBuilder.PBInt(1);
                    ll_addr_ctrs[ll_addr_ctrs.Extend((int)ll_ctr)] = ll_prop;
                    ls_title[ls_title.Extend((int)ll_ctr)] = ls_description;
                }
            }
        }
        Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c2);
        // Restarts the count for the property list. From here on, the size of the address list is
        // read from its upper bound instead.
        ll_ctr = new Sybase.PowerBuilder.PBInt(0);
        // Distinct property numbers where the name is the first identity and property_no the
        // second. Unlike the address cursors, no description is fetched.
        c3 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c3", new string[]{"   select distinct nucAssociation.key2    from nucAssociation,nucAssociationControl    where nucAssociationControl.association_type = nucAssociation.association_type    and nucAssociationControl.identity1_keyname = 'name_ctr'    and nucAssociationControl.identity2_keyname = 'property_no'    and nucAssociation.key1 = ", "    and nucAssociation.association_type NOT LIKE 'Inf%'    and (nucAssociation.date_effective is null or nucAssociation.date_effective <= getdate ())   and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   "}, new Sybase.PowerBuilder.IPBValue[]{ll_name_ctr}, this.proptransobj);
        if (c3 == null) c3 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c3", new string[]{"   select distinct nucAssociation.key2    from nucAssociation,nucAssociationControl    where nucAssociationControl.association_type = nucAssociation.association_type    and nucAssociationControl.identity1_keyname = 'name_ctr'    and nucAssociationControl.identity2_keyname = 'property_no'    and nucAssociation.key1 = ", "    and nucAssociation.association_type NOT LIKE 'Inf%'    and (nucAssociation.date_effective is null or nucAssociation.date_effective <= getdate ())   and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   "}, new Sybase.PowerBuilder.IPBValue[]{ll_name_ctr}, this.proptransobj);
        Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c3);
        ll_select0 = new Sybase.PowerBuilder.PBInt(0);
        while (ll_select0 == new Sybase.PowerBuilder.PBInt(0)) {
            Sybase.PowerBuilder.IPBValue[] lv_values = new Sybase.PowerBuilder.IPBValue[]{ll_prop};
            Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c3, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long}, lv_values);
            ll_prop = (Sybase.PowerBuilder.PBLong)lv_values[0];
            ll_select0 = this.proptransobj.SQLCode;
            if (ll_select0 == new Sybase.PowerBuilder.PBInt(0)) {
                if (ll_prop > new Sybase.PowerBuilder.PBInt(0)) {
                    ll_ctr = ll_ctr + new Sybase.PowerBuilder.PBInt(1);
                    ll_prop_nos[ll_prop_nos.Extend((int)ll_ctr)] = ll_prop;
                }
            }
        }
        Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c3);
        // Reverse direction of the previous cursor. Its rows are appended after that cursor's
        // rows, because ll_ctr carries on.
        c4 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c4", new string[]{"   select distinct nucAssociation.key1    from nucAssociation,nucAssociationControl    where nucAssociationControl.association_type = nucAssociation.association_type    and nucAssociationControl.identity2_keyname = 'name_ctr'    and nucAssociationControl.identity1_keyname = 'property_no'    and nucAssociation.key2 = ", "    and nucAssociation.association_type NOT LIKE 'Inf%'    and (nucAssociation.date_effective is null or nucAssociation.date_effective <= getdate ())   and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   "}, new Sybase.PowerBuilder.IPBValue[]{ll_name_ctr}, this.proptransobj);
        if (c4 == null) c4 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c4", new string[]{"   select distinct nucAssociation.key1    from nucAssociation,nucAssociationControl    where nucAssociationControl.association_type = nucAssociation.association_type    and nucAssociationControl.identity2_keyname = 'name_ctr'    and nucAssociationControl.identity1_keyname = 'property_no'    and nucAssociation.key2 = ", "    and nucAssociation.association_type NOT LIKE 'Inf%'    and (nucAssociation.date_effective is null or nucAssociation.date_effective <= getdate ())   and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   "}, new Sybase.PowerBuilder.IPBValue[]{ll_name_ctr}, this.proptransobj);
        Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c4);
        ll_select0 = new Sybase.PowerBuilder.PBInt(0);
        while (ll_select0 == new Sybase.PowerBuilder.PBInt(0)) {
            Sybase.PowerBuilder.IPBValue[] lv_values = new Sybase.PowerBuilder.IPBValue[]{ll_prop};
            Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c4, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long}, lv_values);
            ll_prop = (Sybase.PowerBuilder.PBLong)lv_values[0];
            ll_select0 = this.proptransobj.SQLCode;
            if (ll_select0 == new Sybase.PowerBuilder.PBInt(0)) {
                if (ll_prop > new Sybase.PowerBuilder.PBInt(0)) {
                    ll_ctr = ll_ctr + new Sybase.PowerBuilder.PBInt(1);
                    ll_prop_nos[ll_prop_nos.Extend((int)ll_ctr)] = ll_prop;
                }
            }
        }
        Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c4);
        // Example: the first two cursors give addresses [10, 20, 30], and the property cursors
        // give [5, 5, 7]. Property 5 maps to address 20, which is found, so nothing is added, and
        // the same happens for the second 5. Property 7 maps to 40, which is not found, so it is
        // appended at index 4, giving [10, 20, 30, 40].
        ll_ctr = new Sybase.PowerBuilder.PBInt(1);
        for (; (ll_ctr <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound(ll_prop_nos)); ll_ctr = ll_ctr + 1) {
            Sybase.PowerBuilder.IPBValue[] lv_values = new Sybase.PowerBuilder.IPBValue[]{ll_prop};
            // A single-row select of the address for this property. The index passed to Extend is
            // never above the current upper bound, so the array does not grow. The result is read
            // from lv_values on the next line. A property for which the select finds no row is
            // skipped.
            Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select address_ctr     from nucaddress    where property_no = ", " "}, new Sybase.PowerBuilder.IPBValue[]{(Sybase.PowerBuilder.PBLong)ll_prop_nos[ll_prop_nos.Extend((int)ll_ctr)]}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{(Sybase.PowerBuilder.PBLong)ll_prop_nos[ll_prop_nos.Extend((int)ll_ctr)]}, lv_values, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long}, this.proptransobj);
            ll_select0 = this.proptransobj.SQLCode;
            // Any nonzero code, including an error, skips this property. The loop then moves on to
            // the next one.
            if (ll_select0 != new Sybase.PowerBuilder.PBInt(0)) continue;
            // From here ll_prop holds an address counter, not a property number.
            ll_prop = (Sybase.PowerBuilder.PBLong)lv_values[0];
            // Must be reset for each property, or a match from an earlier property would stop this
            // address from being added.
            lb_found = new Sybase.PowerBuilder.PBBoolean(false);
            ll_select1 = new Sybase.PowerBuilder.PBInt(1);
            // Linear search that stops at the first match. With n addresses and m properties this
            // takes up to about n times m comparisons.
            for (; (ll_select1 <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound(ll_addr_ctrs)); ll_select1 = ll_select1 + 1) {
                if (ll_prop == (Sybase.PowerBuilder.PBLong)ll_addr_ctrs[ll_select1]) {
                    lb_found = new Sybase.PowerBuilder.PBBoolean(true);
                    break;
                }
            }
            if (lb_found == new Sybase.PowerBuilder.PBBoolean(false)) {
                // Appends at the current upper bound plus one rather than at ll_ctr, since ll_ctr
                // now indexes the property list. The new entry is seen by later searches, so an
                // address reached through two properties is added only once.
                ll_ctr_more = Sybase.PowerBuilder.PBSystemFunctions.UpperBound(ll_addr_ctrs) + new Sybase.PowerBuilder.PBInt(1);
                ll_addr_ctrs[ll_addr_ctrs.Extend((int)ll_ctr_more)] = ll_prop;
            }
        }
        // il_tctl receives the whole list: the direct addresses first, in cursor order, then the
        // addresses reached through properties. If no cursor or select yields a row, the list is
        // empty.
        this.il_tctl.AssignFrom(ll_addr_ctrs);
    }
}
