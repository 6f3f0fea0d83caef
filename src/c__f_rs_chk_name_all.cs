/// <summary>
/// Looks up a name_id in sr_new_name whose ten name and contact columns all equal the given values,
/// returning the first match or 0. A cursor is declared with the ten values bound in order, opened,
/// fetched once into a holder array and closed. Because every condition is a plain equality, a
/// value that differs in any single column gives no match. Under standard SQL, a null argument or a
/// null column value never satisfies "=", so it gives no match either.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("f_rs_chk_name_all", Sybase.PowerBuilder.PBGroupType.Object, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
public class c__f_rs_chk_name_all : Sybase.PowerBuilder.PBFunction_Object
{
    [Sybase.PowerBuilder.PBFunctionAttribute("f_rs_chk_name_all", Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Defined)]
    public static Sybase.PowerBuilder.PBLong f_rs_chk_name_all(Sybase.PowerBuilder.PBString a_surname, Sybase.PowerBuilder.PBString a_given, Sybase.PowerBuilder.PBString a_initials, Sybase.PowerBuilder.PBString a_title, Sybase.PowerBuilder.PBString a_phone, Sybase.PowerBuilder.PBString a_work, Sybase.PowerBuilder.PBString a_mobile, Sybase.PowerBuilder.PBString a_fax, Sybase.PowerBuilder.PBString a_email, Sybase.PowerBuilder.PBString a_company)
    {
        Sybase.PowerBuilder.PBLong li_name_id_chk = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.DB.DBCursor c1 = null;
        // The result starts at 0 and is placed in the fetch holder, so 0 is what the caller gets
        // unless the fetch writes a name_id over it.
        li_name_id_chk = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
        {
            string __sql_name_cursor_var = @"__DBVARPrefix_c1";
            Sybase.PowerBuilder.IPBValue[] __sql_name_var;
            string[] __sql_stmt_var;
            __sql_stmt_var = new string[11];
            // The eleven fragments surround ten bound values, so the argument order in the value
            // array must follow the column order here, from surname through company_name.
            __sql_stmt_var[0] = @"   select name_id    from sr_new_name    where surname = ";
            __sql_stmt_var[1] = @" and    given_names = ";
            __sql_stmt_var[2] = @" and    initials = ";
            __sql_stmt_var[3] = @" and    pref_title = ";
            __sql_stmt_var[4] = @" and    telephone = ";
            __sql_stmt_var[5] = @" and    work_phone = ";
            __sql_stmt_var[6] = @" and    mobile_no = ";
            __sql_stmt_var[7] = @" and    fax_no = ";
            __sql_stmt_var[8] = @" and    email_address = ";
            __sql_stmt_var[9] = @" and    company_name = ";
            __sql_stmt_var[10] = @" ";
            __sql_name_var = new Sybase.PowerBuilder.IPBValue[10];
            __sql_name_var[0] = a_surname;
            __sql_name_var[1] = a_given;
            __sql_name_var[2] = a_initials;
            __sql_name_var[3] = a_title;
            __sql_name_var[4] = a_phone;
            __sql_name_var[5] = a_work;
            __sql_name_var[6] = a_mobile;
            __sql_name_var[7] = a_fax;
            __sql_name_var[8] = a_email;
            __sql_name_var[9] = a_company;
            // The cursor is bound to the application's shared sqlca transaction and to the name
            // under which the runtime declares it.
            c1 = new Sybase.PowerBuilder.DB.DBCursor(__sql_name_cursor_var, __sql_stmt_var, __sql_name_var, c__traveller.GetCurrentApplication().sqlca);
        }
        if ((object)c1 == null)
        {
            Sybase.PowerBuilder.IPBValue[] __sql_name_var;
            string[] __sql_stmt_var;
            string __sql_name_cursor_var = @"__DBVARPrefix_c1";
            __sql_stmt_var = new string[11];
            __sql_stmt_var[0] = @"   select name_id    from sr_new_name    where surname = ";
            __sql_stmt_var[1] = @" and    given_names = ";
            __sql_stmt_var[2] = @" and    initials = ";
            __sql_stmt_var[3] = @" and    pref_title = ";
            __sql_stmt_var[4] = @" and    telephone = ";
            __sql_stmt_var[5] = @" and    work_phone = ";
            __sql_stmt_var[6] = @" and    mobile_no = ";
            __sql_stmt_var[7] = @" and    fax_no = ";
            __sql_stmt_var[8] = @" and    email_address = ";
            __sql_stmt_var[9] = @" and    company_name = ";
            __sql_stmt_var[10] = @" ";
            __sql_name_var = new Sybase.PowerBuilder.IPBValue[10];
            __sql_name_var[0] = a_surname;
            __sql_name_var[1] = a_given;
            __sql_name_var[2] = a_initials;
            __sql_name_var[3] = a_title;
            __sql_name_var[4] = a_phone;
            __sql_name_var[5] = a_work;
            __sql_name_var[6] = a_mobile;
            __sql_name_var[7] = a_fax;
            __sql_name_var[8] = a_email;
            __sql_name_var[9] = a_company;
            c1 = new Sybase.PowerBuilder.DB.DBCursor(__sql_name_cursor_var, __sql_stmt_var, __sql_name_var, c__traveller.GetCurrentApplication().sqlca);
        }
        // The cursor must be opened before the fetch and is closed after it; only one fetch
        // happens, so at most one row is read.
        Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c1);
        Sybase.PowerBuilder.IPBValue[] ph_li_name_id_chk;
        ph_li_name_id_chk = new Sybase.PowerBuilder.IPBValue[1];
        ph_li_name_id_chk[0] = li_name_id_chk;
        {
            nint __sql_handle_var;
            __sql_handle_var = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
            {
                Sybase.PowerBuilder.DB.DBCursor __sql_cur_var;
                __sql_cur_var = c1;
                {
                    Sybase.PowerBuilder.DB.DBStatement __sql_stmt;
                    Sybase.PowerBuilder.DB.DBOutputVarInfo[] __sql_into_name_var;
                    __sql_into_name_var = new Sybase.PowerBuilder.DB.DBOutputVarInfo[1];
                    __sql_into_name_var[0] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
                    // A single Next fetch with one Long output reads the first row the database
                    // returns; with no order by, which row comes first among several matches is
                    // not fixed by this query.
                    __sql_stmt = new Sybase.PowerBuilder.DB.DBStatement(__sql_into_name_var, Sybase.PowerBuilder.DB.DBFetchDirection.Next);
                    Sybase.PowerBuilder.IPBValue[] __sql_use_var = ph_li_name_id_chk;
                    Sybase.PowerBuilder.PBDataType[] __sql_type_var;
                    __sql_type_var = new Sybase.PowerBuilder.PBDataType[1];
                    __sql_type_var[0] = Sybase.PowerBuilder.PBDataType.Long;
                    Sybase.PowerBuilder.DB.PBSQL.Fetch(__sql_handle_var, (Sybase.PowerBuilder.DB.DBDeclaration)__sql_cur_var, __sql_stmt, __sql_type_var, __sql_use_var);
                }
            }
            // The fetched value is taken from the holder slot, not from the local, because the
            // fetch writes into the array.
            li_name_id_chk = (Sybase.PowerBuilder.PBLong)ph_li_name_id_chk[0];
        }
        // Closing the cursor releases it before returning; the fetch result has already been
        // copied, so closing does not affect the returned value.
        Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (Sybase.PowerBuilder.DB.DBDeclaration)c1);
        return li_name_id_chk;
    }


    public c__f_rs_chk_name_all()
    {
    }

}
