/*
 * Builds a one-line client label from a client key. It reads the name, surname, type id, phone and
 * company columns of that client from Clients, then looks up TName in Types when the type id is
 * neither null nor zero. It joins the type name, surname and first name with spaces, trims the
 * result and cuts it to 100 characters. Both queries go through SelectRow, which runs a single-row
 * select on proptransobj.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_search : Sybase.PowerBuilder.PBNonVisualObject
{
    [PBFunction("of_get_lynx_email_addrs", Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual Sybase.PowerBuilder.PBString of_get_lynx_email_addrs(Sybase.PowerBuilder.PBLong a_key_id)
    {
        PBLong local_key_id = PBLong.DefaultValue;
        PBLong local_type_id = PBLong.DefaultValue;
        PBLong local_sqlcode = PBLong.DefaultValue;
        PBString local_name1 = PBString.DefaultValue;
        PBString local_surname = PBString.DefaultValue;
        PBString ls_a_h = PBString.DefaultValue;
        PBString ls_b_h = PBString.DefaultValue;
        PBString ls_mob = PBString.DefaultValue;
        PBString ls_ret = PBString.DefaultValue;
        PBString ls_con = PBString.DefaultValue;
        PBString ls_typedesc = PBString.DefaultValue;
        PBString ls_e_addr = PBString.DefaultValue;

        local_key_id = a_key_id;

        {
            // SELECT Name1, Surname, title, PhoneAH, PhoneBH, PhoneMobile, CompanyName  
            // INTO :local_name1, :local_surname, :local_type_id, :ls_a_h, :ls_b_h , :ls_mob, :ls_con
            // FROM Clients 
            // WHERE Client = :local_key_id;
            {
                // The SQL text is split where the key value is bound between the parts. The output
                // and type arrays must follow the select's column order, because the results are
                // read back by position below.
                IPBValue[] clientRow = SelectRow(
                    new string[]
                    {
                        "select Name1,Surname,title,PhoneAH,PhoneBH,PhoneMobile,CompanyName     " +
                        "from Clients    " +
                        "where Client = ",
                        "    "
                    }
                    , new IPBValue[] { local_key_id }
                    , new IPBValue[] { local_name1, local_surname, local_type_id, ls_a_h, ls_b_h, ls_mob, ls_con }
                    , new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }
                );
                local_name1 = (PBString)clientRow[0];
                local_surname = (PBString)clientRow[1];
                local_type_id = (PBLong)clientRow[2];
                ls_a_h = (PBString)clientRow[3];
                ls_b_h = (PBString)clientRow[4];
                ls_mob = (PBString)clientRow[5];
                ls_con = (PBString)clientRow[6];
            }
        }
        local_sqlcode = proptransobj.SQLCode;
        // In PowerBuilder a null operand makes a whole string concatenation null, so each field is
        // turned into an empty string first.
        if (PBSystemFunctions.IsNull(local_name1)) { local_name1 = (PBString)(""); }
        if (PBSystemFunctions.IsNull(local_surname)) { local_surname = (PBString)(""); }
        if (PBSystemFunctions.IsNull(ls_con)) { ls_con = (PBString)(""); }
        if (PBSystemFunctions.IsNull(ls_a_h)) { ls_a_h = (PBString)(""); }
        if (PBSystemFunctions.IsNull(ls_b_h)) { ls_b_h = (PBString)(""); }
        if (PBSystemFunctions.IsNull(ls_mob)) { ls_mob = (PBString)(""); }
        if (PBSystemFunctions.IsNull(ls_typedesc)) { ls_typedesc = (PBString)(""); }
        // lookup lynx typedesc in Types table.
        if (!(PBSystemFunctions.IsNull(local_type_id) | (PBLong)(local_type_id) == (PBLong)(new PBInt(0))))
        {
            {
                // When the type id is null or 0, this lookup is skipped and ls_typedesc stays
                // empty, so the label starts with the surname.
                IPBValue[] typeRow = SelectRow(
                    new string[]
                    {
                        "select TName     " +
                        "from Types    " +
                        "where Type = ",
                        " "
                    }
                    , new IPBValue[] { local_type_id }
                    , new IPBValue[] { ls_typedesc }
                    , new PBDataType[] { PBDataType.String }
                );
                ls_typedesc = (PBString)typeRow[0];
            }
        }
        // TName itself can come back null, so the check is repeated after the lookup.
        if (PBSystemFunctions.IsNull(ls_typedesc)) { ls_typedesc = (PBString)(""); }
        ls_ret = new PBString("");
        // Trim only strips the ends. For example, an empty type with "Smith" and "Ann" gives "
        // Smith Ann", which becomes "Smith Ann". A type "Mr" with an empty surname keeps the inner
        // double space, "Mr  Ann".
        ls_e_addr = PBSystemFunctions.Trim(ls_typedesc + new PBString(" ") + local_surname + new PBString(" ") + local_name1);
        ls_ret += ls_e_addr;
        // The length is stored in local_sqlcode, which replaces the SQLCode read earlier.
        local_sqlcode = PBSystemFunctions.Len(ls_ret);
        if ((PBLong)(local_sqlcode) > (PBLong)(new PBInt(100)))
        {
            // Mid keeps characters 1 through 100, so a 130-character label is cut to its first
            // 100.
            ls_ret = PBSystemFunctions.Mid(ls_ret, (PBLong)(new PBInt(1)), (PBLong)(new PBInt(100)));
        }
        return ls_ret;
    }

    private IPBValue[] SelectRow(string[] sqlParts, IPBValue[] keyValues, IPBValue[] rowValues, PBDataType[] rowTypes)
    {
        // One output descriptor is made for each column being read.
        DBOutputVarInfo[] outputInfo = new DBOutputVarInfo[rowValues.Length];
        for (int column = 0; column < outputInfo.Length; column++)
        {
            outputInfo[column] = new DBOutputVarInfo(false);
        }
        // The inner statement pairs the SQL parts with the key values, and the outer one attaches
        // the output descriptors.
        DBStatement statement = new DBStatement(new DBStatement(sqlParts, keyValues), outputInfo);
        Sybase.PowerBuilder.PBSessionBase session = Sybase.PowerBuilder.Web.PBSession.CurrentSession;
        // The select runs on the current web session's object through the proptransobj
        // transaction. The same rowValues array is then returned for the caller to read by
        // position.
        PBSQL.Select(session.rtthis, statement, keyValues, rowValues, rowTypes, proptransobj);
        return rowValues;
    }
}
