/*
 * Concatenates the instruction text parts stored for one request id into a single string. It reads
 * them through a cursor ordered by part number on the application's shared transaction object.
 * Rows are fetched one at a time until SQLCode turns nonzero, and the cursor is closed before the
 * text is returned.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public class c__f_get_req_instruction : Sybase.PowerBuilder.PBFunction_Object {
    [Sybase.PowerBuilder.PBFunction("f_get_req_instruction", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.GlobalFunction)]
    public static Sybase.PowerBuilder.PBString f_get_req_instruction(Sybase.PowerBuilder.PBLong request_id) {
        Sybase.PowerBuilder.PBString _return = default(Sybase.PowerBuilder.PBString);
        Sybase.PowerBuilder.PBString lpt_src_text = default(Sybase.PowerBuilder.PBString);
        Sybase.PowerBuilder.PBLong lpt_sql_code = default(Sybase.PowerBuilder.PBLong);
        DBCursor instruction_cursor = null;

        // Starts empty, so a request with no text rows returns an empty string rather than null.
        _return = "";
        // request_id is bound into the gap between the two SQL fragments. Ordering by part_no puts
        // the text parts in sequence before they are joined.
        instruction_cursor = new DBCursor("__DBVARPrefix_c1", new string[]{"   select part_text    from sr_req_inst_texts    where request_id = ", "    order by request_id,part_no asc "}, new Sybase.PowerBuilder.IPBValue[]{request_id}, c__traveller.GetCurrentApplication().sqlca);
        if (instruction_cursor == null) {
            instruction_cursor = new DBCursor("__DBVARPrefix_c1", new string[]{"   select part_text    from sr_req_inst_texts    where request_id = ", "    order by request_id,part_no asc "}, new Sybase.PowerBuilder.IPBValue[]{request_id}, c__traveller.GetCurrentApplication().sqlca);
        }
        PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, instruction_cursor);
        // lpt_sql_code starts at its default of zero, so the loop runs at least once. It ends on
        // the first fetch that leaves any nonzero SQLCode, whether that is the end of the rows or
        // an error.
        while (lpt_sql_code == 0) {
            Sybase.PowerBuilder.IPBValue[] instruction_values = null;
            instruction_values = new Sybase.PowerBuilder.IPBValue[]{lpt_src_text};
            PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, instruction_cursor, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false)}, DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.STRING}, instruction_values);
            lpt_src_text = (Sybase.PowerBuilder.PBString) instruction_values[0];
            instruction_values = null;
            lpt_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            // Checked before appending, so the value left by a past-the-end or failed fetch is not
            // added to the result a second time.
            if (lpt_sql_code != 0) {
                break;
            }
            // A null part becomes empty, so one null row cannot make the whole concatenation null.
            if (PBSystemFunctions.IsNull(lpt_src_text)) {
                lpt_src_text = "";
            }
            _return += lpt_src_text;
        }
        PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, instruction_cursor);
        return _return;
    }
}
