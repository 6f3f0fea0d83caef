/*
 * Looks up the address_id of the sr_new_address row whose house number, suffix, street, type and
 * locality equal the five given strings, and returns that id or 0. The static function declares a
 * cursor with the five strings bound in order. It opens the cursor, fetches one row into a long,
 * checks sqlca.SQLCode to choose the result and closes the cursor before returning.
 */
using System.Drawing.Imaging;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[Sybase.PowerBuilder.PBGroup("f_rs_chk_addr_all", PBGroupType.FunctionGroup, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null)]
public class c__f_rs_chk_addr_all : PBFunction_Object
{
    [Sybase.PowerBuilder.PBFunction("f_rs_chk_addr_all", PBModifier.Public, PBFunctionType.StaticFunction)]
    public static PBLong f_rs_chk_addr_all(PBString astr_house, PBString astr_suffix, PBString astr_street, PBString astr_type, PBString astr_locality)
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
        // The six text fragments alternate with the five values, so the value order must follow
        // the where clause: house, suffix, street, type, locality. Every comparison is exact,
        // including case.
        DBDeclarationgetcount = new DBCursor("__DBVARPrefix_c10", new string[] { "   select address_id    from sr_new_address    where house_number = ", "    and house_no_suffix = ", "    and street_name = ", "    and type_name = ", "    and locality_name = ", " " }, new IPBValue[] { lstr_house, lstr_suffix, lstr_street, lstr_type, lstr_locality }, c__traveller.GetCurrentApplication().sqlca);

        PBSQL.Open(PBSession.CurrentSession.rtthis, DBDeclarationgetcount);
        fetchValues = new IPBValue[] { ll_id };
        // Only the first row is fetched, so if several addresses match, the rest are ignored.
        PBSQL.Fetch(PBSession.CurrentSession.rtthis, DBDeclarationgetcount, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next), (PBDataType[])new PBDataType[] { PBDataType.Long }, fetchValues);
        ll_id = (PBLong)fetchValues[0];
        // Any nonzero code makes the result 0, whether no row was found or the fetch failed, so a
        // caller cannot tell a missing address from a failed query.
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

    public c__f_rs_chk_addr_all()
    {
    }
}
