/*
 * Counts database rows tied to a property number (associations, attributes and aliases), each
 * through an embedded Count(*) select. Each public counter passes its SQL as text fragments, with
 * host variables between them, to the private of_select_count. That method runs the select on the
 * object's proptransobj transaction in the current session. The association counter runs four such
 * selects and adds up the results; the attribute and alias counters run one select each.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using System;
/// <summary>
/// Elrilin
///      LOCATION         :     /TRAVELLER/WS_TRAVELLER.SRU
///      PBL                      :     /ELRILIN/BELNENOR/TRAVELLER.PBL
/// </summary>
public partial class c__ws_traveller : PBNonVisualObject
{
    /// <summary>
    /// Adds four counts, two for each side of an association (key1 with related_table1, then key2
    /// with related_table2). For each side, one select counts associations whose key matches the
    /// property number for 'Pr' or address_ctr for 'Addr' and that pass the date_ended test; the
    /// other counts those whose date_effective is later than the server's getdate().
    /// </summary>
    [PBFunctionAttribute("of_get_addr_assoc_cnt", PBModifier.None, PBFunctionType.Public)]
    public virtual PBLong of_get_addr_assoc_cnt(PBLong address_id, PBLong address_ctr, PBString property_no)
    {
        PBLong liicnt = PBLong.DefaultValue;
        PBLong liicnt_tot = PBLong.DefaultValue;
        PBLong licounter = PBLong.DefaultValue;
        PBString lsPronumb = PBString.DefaultValue;
        PBDate ldtnull = PBDate.DefaultValue;
        PBSystemFunctions.String(
            address_id);
        licounter = address_ctr;
        lsPronumb = property_no;  /*  Set the first property number to the number of the property */
        ldtnull.SetNull();  /*  Set null date */
        liicnt_tot = 0;
        // The null date fills both date placeholders, so the test reads: date_ended is null, or
        // date_ended is greater than the null date, or the null date is null.
        liicnt = of_select_count(liicnt, new string[] {
            "select Count (*)    from nucAssociation,nucAssociationControl    Where nucAssociation.association_type = nucAssociationControl.association_type    and ((nucAssociationControl.related_table1 = 'Pr' and nucAssociation.key1 = ",
            ")or    (nucAssociationControl.related_table1 = 'Addr' and nucAssociation.key1 = ",
            "))   and (nucAssociation.date_ended is null or nucAssociation.date_ended > ",
            " or ",
            " is null)    " },
            lsPronumb, licounter, ldtnull, ldtnull);
        liicnt_tot += liicnt;
        // The reset matters because of_select_count returns its first argument when no row is
        // fetched. Say the first select gave 3 and the second fetched nothing: without the reset,
        // 3 would be added to the total a second time.
        liicnt = 0;
        liicnt = of_select_count(liicnt, new string[] {
            "select Count (*)    from nucAssociation,nucAssociationControl    Where nucAssociation.association_type = nucAssociationControl.association_type    and ((nucAssociationControl.related_table1 = 'Pr' and nucAssociation.key1 = ",
            ")or    (nucAssociationControl.related_table1 = 'Addr' and nucAssociation.key1 = ",
            "))   and nucAssociation.date_effective > getdate ()    " },
            lsPronumb, licounter);
        liicnt_tot += liicnt;
        liicnt = 0;
        liicnt = of_select_count(liicnt, new string[] {
            "select Count (*)    from nucAssociation,nucAssociationControl    Where nucAssociation.association_type = nucAssociationControl.association_type    and ((nucAssociationControl.related_table2 = 'Pr' and nucAssociation.key2 = ",
            ")or    (nucAssociationControl.related_table2 = 'Addr' and nucAssociation.key2 = ",
            "))   and (nucAssociation.date_ended is null or nucAssociation.date_ended > ",
            " or ",
            " is null)    " },
            lsPronumb, licounter, ldtnull, ldtnull);
        liicnt_tot += liicnt;
        liicnt = 0;
        liicnt = of_select_count(liicnt, new string[] {
            "select Count (*)    from nucAssociation,nucAssociationControl    Where nucAssociation.association_type = nucAssociationControl.association_type    and ((nucAssociationControl.related_table2 = 'Pr' and nucAssociation.key2 = ",
            ")or    (nucAssociationControl.related_table2 = 'Addr' and nucAssociation.key2 = ",
            "))   and nucAssociation.date_effective > getdate ()    " },
            lsPronumb, licounter);
        liicnt_tot += liicnt;
        return liicnt_tot;
    }

    [PBFunctionAttribute("of_get_attrib_cnt", PBModifier.None, PBFunctionType.Public)]
    public virtual PBLong of_get_attrib_cnt(PBString property_no)
    {
        PBLong liicnt = PBLong.DefaultValue;
        PBString lspronum = PBString.DefaultValue;
        PBString lsaddr = PBString.DefaultValue;
        PBString lsfin = PBString.DefaultValue;
        PBString lsprof = PBString.DefaultValue;
        lspronum = property_no;
        // These three codes are bound in order to the three status placeholders, so only
        // attributes with status C, F or P are counted.
        lsaddr = new PBString("C"); lsfin = new PBString("F"); lsprof = new PBString("P");
        // The select is not grouped, so it yields a single overall count.
        liicnt = of_select_count(liicnt, new string[] {
            "select Count (*)    from nucAttribute,nucAttributeControl    Where nucAttribute.attribute_type = nucAttributeControl.attribute_type    and (nucAttributeControl.related_table = 'Pr' or nucAttributeControl.related_table = 'Addr')   and nucAttribute.table_no = ",
            "    and (nucAttribute.status = ",
            " or nucAttribute.status = ",
            " or nucAttribute.status = ",
            ")    " },
            lspronum, lsaddr, lsfin, lsprof);
        // If nothing was fetched, this still holds the default value that liicnt started with.
        return liicnt;
    }

    /// <summary>
    /// Counts aliases held against the property number for property or address alias types.
    /// </summary>
    [PBFunctionAttribute("of_get_alias_cnt", PBModifier.None, PBFunctionType.Public)]
    public virtual PBLong of_get_alias_cnt(PBString property_no)
    {
        PBLong liicnt = PBLong.DefaultValue;
        PBString lspronum = PBString.DefaultValue;
        lspronum = property_no;
        // The property number is bound as table_no. Unlike the attribute count, no status or date
        // condition applies.
        liicnt = of_select_count(liicnt, new string[] {
            "select Count (*)    from nucAlias,nucAliasControl    Where nucAlias.alias_type = nucAliasControl.alias_type    and (nucAliasControl.related_table = 'Pr' or nucAliasControl.related_table = 'Addr')   and nucAlias.table_no = ",
            "    " },
            lspronum);
        return liicnt;
    }

    /// <summary>
    /// Runs an embedded count select with the given host variables and returns the fetched value;
    /// the current value is kept when nothing is fetched.
    /// </summary>
    private PBLong of_select_count(PBLong current, string[] sqlparts, params IPBValue[] args)
    {
        // Seeding the result slot with current is what makes the caller's value survive a select
        // that fetches no row.
        IPBValue[] results = new IPBValue[] { current };
        PBSessionBase session = Sybase.PowerBuilder.Web.PBSession.CurrentSession;
        // The inner statement combines the SQL fragments with the host variables. The outer one
        // declares a single output variable, matching the single Count(*) column.
        DBStatement statement = new DBStatement(new DBStatement(sqlparts, args), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
        // The select receives a copy of the argument array, not args itself. The one Long type
        // matches the one result slot, and the call runs on the current session's rtthis using
        // this object's transaction.
        PBSQL.Select(session.rtthis, statement, (IPBValue[])args.Clone(), results, new PBDataType[] { PBDataType.Long }, this.proptransobj);
        // Whatever the select left in the slot, either the fetched count or the seeded value, is
        // returned as a PBLong.
        return (PBLong)results[0];
    }

}
