/*
 * Replaces a request's instruction text in sr_req_inst_texts using the same steps as
 * f_rs_set_detail_text. It deletes and commits the old rows, then stores the trimmed text as
 * numbered pieces of up to 250 characters, committing each one.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroupAttribute("f_rs_set_inst_text", PBGroupType.Function, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
public class c__f_rs_set_inst_text : PBFunction_Object
{
	[PBFunctionAttribute("f_rs_set_inst_text", PBModifier.Public, PBFunctionType.Function)]
	public static PBString f_rs_set_inst_text(PBLong a_req_id, PBString a_text)
	{
		PBLong l_rc = 0;
		PBLong an_key_id = 0;
		PBInt li_len = 0;
		PBInt li_part_no = 0;
		PBInt li_pos = 0;
		PBInt li_str_len = 0;
		PBString ls_continue = "";
		PBString ls_str = "";
		PBString ls_text = "";
		PBString ls_part = "";
		PBString vs_ret = "";

		ls_text = a_text;
		an_key_id = a_req_id;

	/* set autocommit */
	c__traveller.GetCurrentApplication().sqlca.AutoCommit = false;

	/* delete first */
	    PBSQL.Delete (PBSession.CurrentSession.rtthis, new DBStatement(new string[] {"delete from sr_req_inst_texts WHERE (request_id = ", ")"}, new IPBValue[] {an_key_id}), new IPBValue[] {an_key_id}, c__traveller.GetCurrentApplication().sqlca);
	// Neither the delete's SQLCode nor the commit's is tested, and the inserts follow regardless.
	l_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;

	PBSQL.Commit (PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
	l_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
	c__traveller.GetCurrentApplication().sqlca.AutoCommit = true;

	/* then insert, if there is a text */
	ls_str = ((PBString)PBSystemFunctions.Trim (ls_text));
	li_len = ((PBInt)PBSystemFunctions.Len (ls_str));
	// When the text is null or blank, the result stays empty and the request is left with no
	// instruction rows.
	if (!(li_len < 1 | PBSystemFunctions.IsNull (ls_text))) {
		vs_ret = "";
		li_part_no = 0;
		li_pos = 1;
		ls_continue = "Y";
		while (ls_continue == "Y") {
			// Each pass takes 250 characters from li_pos, and when fewer remain the piece is cut
			// to the rest and the loop ends. For 300 characters, part 1 is 1-250. Then 251+249 =
			// 500 passes 300, so part 2 holds 300-251+1 = 50 characters.
			li_str_len = li_pos + 249;
			if (li_str_len > li_len) {
				li_str_len = li_len - li_pos + 1;
				ls_continue = "N";
			} else {
				li_str_len = 250;
			}
			
			/* get next piece */
			ls_part = ((PBString)PBSystemFunctions.Mid (ls_str, li_pos, li_str_len));
			// part_no counts up from 1 in text order, so sorting rows by part_no gives the pieces
			// in sequence.
			li_part_no = li_part_no + 1;
			li_pos = li_pos + li_str_len;
			
			/* and store it */
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = false;
		    PBSQL.Insert (PBSession.CurrentSession.rtthis, new DBStatement(new string[] {"insert INTO sr_req_inst_texts    (request_id,   part_no,   part_text)   VALUES (", ",   ", ",   ", ")"}, new IPBValue[] {an_key_id, li_part_no, ls_part}), new IPBValue[] {an_key_id, li_part_no, ls_part}, c__traveller.GetCurrentApplication().sqlca);
			l_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if (l_rc == 0) {
			    PBSQL.Commit (PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			} else {
				// A failure rolls back only the current insert, and earlier pieces were already
				// committed, so part of the text may remain stored.
				vs_ret = "Error - " + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
			    PBSQL.Rollback (PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = true;
				break;
			}
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = true;
		}
		
	}
	return vs_ret;
}

public c__f_rs_set_inst_text()
{
}
}
