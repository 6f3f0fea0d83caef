/*
 * Finds the address_id of an sr_new_address row that matches a house number, suffix, street, type
 * and locality, and returns 0 when none is found. It works like the exact-match lookup beside it,
 * except that street, type and locality are compared without regard to case. The five strings are
 * bound into a cursor, one row is fetched into a long, sqlca.SQLCode picks the result and the
 * cursor is closed.
 */
using System.Drawing.Imaging;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[Sybase.PowerBuilder.PBGroup("f_rs_chk_addr_used", PBGroupType.FunctionGroup, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null)]
public class c__f_rs_chk_addr_used : PBFunction_Object
{
    [Sybase.PowerBuilder.PBFunction("f_rs_chk_addr_used", PBModifier.Public, PBFunctionType.StaticFunction)]
    public static PBLong f_rs_chk_addr_used(PBString astr_house, PBString astr_suffix, PBString astr_street, PBString astr_type, PBString astr_locality)
    {
        PBLong ll_rtn = PBLong.DefaultValue;
        PBLong ll_id = PBLong.DefaultValue;
        PBString lstr_house = PBString.DefaultValue;
        PBString lstr_suffix = PBString.DefaultValue;
        PBString lstr_street = PBString.DefaultValue;
        PBString lstr_type = PBString.DefaultValue;
        PBString lstr_locality = PBString.DefaultValue;
        DBCursor DBDeclarationgetcount = null;
        IPBValue[] fetchValues;
        lstr_house = astr_house;
        lstr_suffix = astr_suffix;
        lstr_street = astr_street;
        lstr_type = astr_type;
        lstr_locality = astr_locality;
        // Upper is applied to both sides for street, type and locality, so "High St" matches "HIGH
        // ST". House number and suffix must still match exactly. The order of the fragments fixes
        // the binding order of the five values.
        DBDeclarationgetcount = new DBCursor("__DBVARPrefix_c10", new string[] { "   select address_id    from sr_new_address    where house_number = ", "    and house_no_suffix = ", "    and Upper (street_name)= Upper (", ")   and Upper (type_name)= Upper (", ")   and Upper (locality_name)= Upper (", ")" }, new IPBValue[] { lstr_house, lstr_suffix, lstr_street, lstr_type, lstr_locality }, c__traveller.GetCurrentApplication().sqlca);

        PBSQL.Open(PBSession.CurrentSession.rtthis, DBDeclarationgetcount);
        fetchValues = new IPBValue[] { ll_id };
        PBSQL.Fetch(PBSession.CurrentSession.rtthis, DBDeclarationgetcount, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next), (PBDataType[])new PBDataType[] { PBDataType.Long }, fetchValues);
        ll_id = (PBLong)fetchValues[0];
        // Only a zero code after the single fetch returns the id. Any other code, for no row or
        // for an error, yields 0.
        if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(new PBInt(0))))
        {
            ll_rtn = ll_id;
        }
        else
        {
            ll_rtn = (PBLong)(new PBInt(0));
        }

        PBSQL.Close(PBSession.CurrentSession.rtthis, DBDeclarationgetcount);
        return ll_rtn;
    }

    public c__f_rs_chk_addr_used()
    {
    }
}
