/*
 * For one key and class, reads the active UDF numbers of that class from sr_gen_udf into an array
 * through a cursor. For each number it looks up the order and type, then inserts a sr_data_udf row
 * for the key with an empty data value. Every statement runs on the application's shared sqlca
 * transaction, and its SQLCode after each call decides whether loops continue. Each insert is
 * committed on its own, with AutoCommit switched off around it and back on afterwards. If no
 * active UDF exists, nothing is inserted.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("f_rs_create_udfs", PBGroupType.Function_Object, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl")]
public class c__f_rs_create_udfs : PBFunction_Object
{
    [PBFunction("f_rs_create_udfs")]
    public static void f_rs_create_udfs(PBLong a_key_id, PBString a_class)
    {
        PBLong ll_count = PBLong.DefaultValue;
        PBLong ll_rows = PBLong.DefaultValue;
        PBLong li_sts = PBLong.DefaultValue;
        PBLong ll_keys = PBLong.DefaultValue;
        // Grows one slot at a time through Extend as rows are fetched, so filled indices run from
        // 1 to the fetch count.
        PBUnboundedLongArray la_keys = new PBUnboundedLongArray();
        PBLong ll_order = PBLong.DefaultValue;
        PBLong ll_udf = PBLong.DefaultValue;
        PBString ls_active = PBString.DefaultValue;
        PBString ls_udf_data = PBString.DefaultValue;
        PBString ls_udf_type = PBString.DefaultValue;
        PBString ls_class = PBString.DefaultValue;
        DBCursor c1 = null;
        ll_keys = a_key_id;
        ls_class = a_class;
        // This empty string becomes the data_value of every inserted row.
        ls_udf_data = new PBString("");
        // Only definitions whose active_ind equals "Y" are fetched by the cursor.
        ls_active = new PBString("Y");
        ll_count = new PBInt(0);
        // The statement text is split into fragments, with ls_active and ls_class bound between
        // them in that order.
        c1 = new DBCursor("__DBVARPrefix_c1", new string[]{
"   select udf_no " +
"   from sr_gen_udf " +
"   where active_ind = ", "   and class_code = ", " "
}, new IPBValue[]{
ls_active, ls_class
}, c__traveller.GetCurrentApplication().sqlca);
        if (c1 == null)
        {
            c1 = new DBCursor("__DBVARPrefix_c1", new string[]{
"   select udf_no " +
"   from sr_gen_udf " +
"   where active_ind = ", "   and class_code = ", " "
}, new IPBValue[]{
ls_active, ls_class
}, c__traveller.GetCurrentApplication().sqlca);
        }
        PBSQL.Open(PBSession.CurrentSession.rtthis, c1);
            li_sts = new PBInt(0);
            // The loop ends on the first nonzero SQLCode, so end of data and a fetch error both
            // stop it the same way.
            while(li_sts == new PBInt(0))
            {
                IPBValue[] la_fetch = new IPBValue[]{
ll_udf
};
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, c1, new DBStatement(new DBOutputVarInfo[]{
new DBOutputVarInfo(false)
}, DBFetchDirection.NextAny), new PBDataType[]{
PBDataType.Long
}, la_fetch);
                // Fetch writes into the la_fetch array, so the value is copied back from there
                // rather than read from ll_udf itself.
                ll_udf = (PBLong) la_fetch[0];
                li_sts = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                if(li_sts == new PBInt(0))
                {
                    ll_count += new PBInt(1);
                    // Extend sizes the array to the running count, e.g. the third successful fetch
                    // makes ll_count 3 and stores the number at index 3.
                    la_keys[la_keys.Extend((int) ll_count)] = ll_udf;
                }
            }
            PBSQL.Close(PBSession.CurrentSession.rtthis, c1);
            // Because indices run from 1 with no gaps, the upper bound equals the number of
            // collected UDF numbers.
            ll_rows = PBSystemFunctions.UpperBound(la_keys);
            if(ll_rows < new PBInt(1))
            {
                return;
            }
            ll_count = new PBInt(0);
            // The counter is reset and then incremented before each use, so indices run from 1 to
            // ll_rows.
            while(ll_count < ll_rows)
            {
                ll_count += new PBInt(1);
                ll_udf = (PBLong) la_keys[ll_count];
                IPBValue[] la_into = new IPBValue[]{
ll_order, ls_udf_type
};
                // The cursor above collects only active UDF numbers of this class; here their
                // order and type are read, and a number whose read fails is skipped.
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{
"select order_no,udf_type " +
"    from sr_gen_udf " +
"    where class_code = ", "    and udf_no = ", " "
}, new IPBValue[]{
ls_class, ll_udf
}), new DBOutputVarInfo[]{
new DBOutputVarInfo(false), new DBOutputVarInfo(false)
}), new IPBValue[]{
ls_class, ll_udf
}, la_into, new PBDataType[]{
PBDataType.Long, PBDataType.String
}, c__traveller.GetCurrentApplication().sqlca);
                ll_order = (PBLong) la_into[0];
                ls_udf_type = (PBString) la_into[1];
                // A missing definition skips the insert; the status after the commit is overwritten
                // without being checked, so a failed insert does not stop the loop.
                li_sts = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                if(li_sts != new PBInt(0))
                {
                    continue;
                }
                // With AutoCommit off, the Commit below ends each insert explicitly, and
                // AutoCommit is restored to true after each row.
                c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
                PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[]{
"insert INTO sr_data_udf " +
"    (key_id,   order_no,   class_code,   udf_no,   udf_type,   data_value) " +
"   VALUES (", ",   ", ",   ", ",   ", ",   ", ",   ", ")"
}, new IPBValue[]{
ll_keys, ll_order, ls_class, ll_udf, ls_udf_type, ls_udf_data
}), new IPBValue[]{
ll_keys, ll_order, ls_class, ll_udf, ls_udf_type, ls_udf_data
}, c__traveller.GetCurrentApplication().sqlca);
                PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                li_sts = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
            }
    }
}
