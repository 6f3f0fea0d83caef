/*
 * Replaces the text stored under one txt_id in sr_suspend_txt. The old parts are deleted, then the
 * trimmed text is inserted as parts of up to 250 characters, numbered from 1. AutoCommit stays off
 * from the delete until the final commit or a rollback, and each exit path turns it back on.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Interop;
using Sybase.PowerBuilder.DB;



	[PBGroup("f_rs_set_sus_act_text", PBGroupType.Function, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl")]
	public class c__f_rs_set_sus_act_text : PBFunction_Object
	{
		[PBFunction("f_rs_set_sus_act_text", PBModifier.PublicAccess, PBFunctionType.Function)]
		public static void f_rs_set_sus_act_text(PBLong a_txt_id, PBString a_text)
		{
			#region --- Locals and protected variables
			PBLong li_i=PBLong.DefaultValue;
			PBLong L_data1=PBLong.DefaultValue;
			PBInt li_chunk_no = PBInt.DefaultValue;
			PBInt li_i1=PBInt.DefaultValue;
			PBInt li_i2=PBInt.DefaultValue;
			PBInt li_len=PBInt.DefaultValue;
			PBString ls_chunk=PBString.DefaultValue;
			PBString ls_done=PBString.DefaultValue;
			PBString ls_text=PBString.DefaultValue;
			PBString ls_text_trunc=PBString.DefaultValue;
			#endregion

			IntPtr _rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;

			ls_text = a_text;
			L_data1=a_txt_id;
			
			// The delete and the new parts are committed together, so a failed insert leaves
			// the old text in place.
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = false;
			
			IPBValue[] l_delete_values = new IPBValue[] { L_data1 };
			PBSQL.Delete(_rtthis,
				new DBStatement(new string[] { "delete from sr_suspend_txt WHERE (txt_id = ", ")" }, l_delete_values),
				l_delete_values, c__traveller.GetCurrentApplication().sqlca);
			li_i = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			
			ls_text_trunc = PBSystemFunctions.Trim(ls_text);
			li_len = (PBInt)PBSystemFunctions.Len(ls_text_trunc);
			
			// Null or blank text commits the delete alone, so the txt_id ends up with no stored
			// parts.
			if(li_len < 1 || PBSystemFunctions.IsNull(ls_text)) {
				PBSQL.Commit(_rtthis,c__traveller.GetCurrentApplication().sqlca);
				li_i = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = true;
				return;
			}
			
			li_chunk_no = 0;
			li_i1 = 1;
			
			ls_done = "Y";
			
			while(ls_done == "Y") {
				// The chunk ends at li_i1 + 249. Once that end passes the length, li_i2 takes the
				// rest of the text and the loop ends. For 260 characters this gives parts of 250
				// and 10, starting at 1 and 251.
				li_i2 = li_i1 + 249;	
				if(li_i2 > li_len) {
					li_i2 = (li_len - li_i1)+1;
					ls_done = "N";
				} else {
					li_i2 = 250;
				}
				ls_chunk = PBSystemFunctions.Mid(ls_text_trunc,li_i1,li_i2);
				
				li_chunk_no = li_chunk_no + 1;
				li_i1 = li_i1 + li_i2;
				
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = false;

				// Each insert uses the same txt_id and the next part_no, so part_no gives the
				// order in which the parts join back into the text.
				IPBValue[] l_insert_values = new IPBValue[] { L_data1, li_chunk_no, ls_chunk };
				PBSQL.Insert(_rtthis,
					new DBStatement(new string[] { "insert INTO sr_suspend_txt    (txt_id,   part_no,   part_text)   VALUES (", ",   ", ",   ", ")" }, l_insert_values),
					l_insert_values, c__traveller.GetCurrentApplication().sqlca);

				li_i = c__traveller.GetCurrentApplication().sqlca.SQLCode;

				// A failed part rolls back the delete and all parts written so far.
				if(li_i < 0) {
					PBSQL.Rollback(_rtthis,c__traveller.GetCurrentApplication().sqlca);
					c__traveller.GetCurrentApplication().sqlca.AutoCommit = true;
					return;
				}
				
			}

			// This is reached only when no insert returned a negative SQLCode, and it saves the
			// delete and all parts together.
			PBSQL.Commit(_rtthis,c__traveller.GetCurrentApplication().sqlca);

			li_i = c__traveller.GetCurrentApplication().sqlca.SQLCode;

			c__traveller.GetCurrentApplication().sqlca.AutoCommit = true;
		}
	}

