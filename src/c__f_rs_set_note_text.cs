/*
 * Replaces the stored text of one note in sr_new_note_text, keyed by request id, action id, note
 * code, date and time. The existing parts for that key are deleted and committed first. The
 * trimmed text is then written as numbered parts of up to 250 characters, each committed as soon
 * as it is inserted. Null or blank text stops after the delete, which leaves that note with no
 * parts.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Interop;
using Sybase.PowerBuilder.DB;



	[PBGroup("f_rs_set_note_text", PBGroupType.Function, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl")]
	public class c__f_rs_set_note_text : PBFunction_Object
	{
		[PBFunction("f_rs_set_note_text", PBModifier.PublicAccess, PBFunctionType.Function)]
		public static void f_rs_set_note_text(PBLong a_req_id, PBLong a_act_id, PBString a_code, PBDateTime a_date1, PBDateTime a_date2, PBString a_text)
		{
			#region --- Locals and protected variables
			PBLong li_i=PBLong.DefaultValue;
			PBLong L_data1=PBLong.DefaultValue;
			PBLong L_data2=PBLong.DefaultValue;
			PBInt li_chunk_no = PBInt.DefaultValue;
			PBInt li_i1=PBInt.DefaultValue;
			PBInt li_i2=PBInt.DefaultValue;
			PBInt li_len=PBInt.DefaultValue;
			PBString ls_chunk=PBString.DefaultValue;
			PBString ls_done=PBString.DefaultValue;
			PBString ls_note_code=PBString.DefaultValue;
			PBString ls_text=PBString.DefaultValue;
			PBString ls_text_trunc=PBString.DefaultValue;
			PBDateTime ldt_date1=PBDateTime.DefaultValue;
			PBDateTime ldt_date2=PBDateTime.DefaultValue;
			#endregion

			IntPtr _rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;

			L_data1=a_req_id;
			L_data2=a_act_id;
			ls_note_code=a_code;
			ldt_date1=a_date1;
			ldt_date2=a_date2;
			ls_text=a_text;
			
			// The second date argument fills note_time, so both date values belong to the key that
			// the delete and each insert use.
			IPBValue[] l_delete_values = new IPBValue[] { L_data1, L_data2, ls_note_code, ldt_date1, ldt_date2 };
			PBSQL.Delete(_rtthis,
				new DBStatement(new string[] { "delete from sr_new_note_text where request_id = ", "    and action_id = ", "    and note_code = ", "    and note_date = ", "    and note_time = ", " " }, l_delete_values),
				l_delete_values, c__traveller.GetCurrentApplication().sqlca);
			PBSQL.Commit(_rtthis,c__traveller.GetCurrentApplication().sqlca);
			
			ls_text_trunc = PBSystemFunctions.Trim(ls_text);
			li_len = (PBInt)PBSystemFunctions.Len(ls_text_trunc);
			
			if(li_len < 1 || PBSystemFunctions.IsNull(ls_text)) {
				return;
			}
			
			li_chunk_no = 0;
			li_i1 = 1;
			
			ls_done = "Y";
			
			while(ls_done == "Y") {
				// li_i1 is where the chunk starts, and li_i2 first holds its end position, so a
				// start of 1 ends at 250. If that end lies past the text, li_i2 becomes the
				// remaining length and the loop stops; otherwise it is a full 250. For 600
				// characters the parts start at 1, 251 and 501, with lengths 250, 250 and 100.
				li_i2 = li_i1 + 249;	
				if(li_i2 > li_len) {
					li_i2 = (li_len-li_i1)+1;
					ls_done = "N";
				} else {
					li_i2 = 250;
				}
				ls_chunk = PBSystemFunctions.Mid(ls_text_trunc,li_i1,li_i2);
				
				li_chunk_no = li_chunk_no + 1;
				li_i1 = li_i1 + li_i2;
				
				// AutoCommit is off only around each insert and its explicit commit, and on again
				// afterwards, so a part that fails to insert leaves the parts already committed in
				// place.
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = false;
				
				IPBValue[] l_insert_values = new IPBValue[] { L_data1, L_data2, ls_note_code, ldt_date1, ldt_date2, li_chunk_no, ls_chunk };
				PBSQL.Insert(_rtthis,
					new DBStatement(new string[] { "insert INTO sr_new_note_text    (request_id,   action_id,   note_code,   note_date,   note_time,   part_no,   part_text)   VALUES (", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ")" }, l_insert_values),
					l_insert_values, c__traveller.GetCurrentApplication().sqlca);

				li_i = c__traveller.GetCurrentApplication().sqlca.SQLCode;

				PBSQL.Commit(_rtthis,c__traveller.GetCurrentApplication().sqlca);
				
				li_i = c__traveller.GetCurrentApplication().sqlca.SQLCode;

				c__traveller.GetCurrentApplication().sqlca.AutoCommit = true;
				
			}
		}
	}

