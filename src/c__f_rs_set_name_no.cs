using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Interop;
using Sybase.PowerBuilder.DB;



	/// <summary>
	/// Hands out the current next_name_id and advances the stored value by one, reading again if another session moved it first.
	/// </summary>
	[PBGroup("f_rs_set_name_no", PBGroupType.Function, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl")]
	public class c__f_rs_set_name_no : PBFunction_Object
	{
		[PBFunction("f_rs_set_name_no", PBModifier.PublicAccess, PBFunctionType.Function)]
		public static PBLong f_rs_set_name_no()
		{
			#region --- Locals and protected variables
			PBLong l_rows_updated = PBLong.DefaultValue;
			PBLong l_sql_code = PBLong.DefaultValue;
			PBLong l_data1=PBLong.DefaultValue;
			PBLong l_new_name_id = PBLong.DefaultValue;
			#endregion

			IntPtr _rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;

			IPBValue[] l_select_into = new IPBValue[] { l_data1 };
			PBSQL.Select(_rtthis,
				new DBStatement(new DBStatement(new string[] { "select next_name_id     from sr_parameters " }, (IPBValue[])null), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
				(IPBValue[])null, l_select_into, new PBDataType[] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
			l_data1 = (PBLong)l_select_into[0];

			l_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;

			if(l_sql_code == 0)
				{//then
				// The update is guarded on the value just read, so if another session has already
				// moved the counter it matches no rows. SQLCode is then 100, and the number is read
				// again.
				l_new_name_id = l_data1 + 1;
				IPBValue[] l_update_values = new IPBValue[] { l_new_name_id, l_data1 };
				PBSQL.Update(_rtthis,
					new DBStatement(new string[] { "update sr_parameters    SET next_name_id = ", "    WHERE next_name_id = ", " " }, l_update_values),
					l_update_values, c__traveller.GetCurrentApplication().sqlca);
				l_rows_updated = c__traveller.GetCurrentApplication().sqlca.SQLNRows;
				l_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if(l_sql_code == 100)
					{//then
					PBSQL.Rollback(_rtthis,c__traveller.GetCurrentApplication().sqlca);
					return f_rs_set_name_no();
					}//end if
				if(l_sql_code == 0)
					{//then
					PBSQL.Commit(_rtthis,c__traveller.GetCurrentApplication().sqlca);
					}//end if
				else 
					{
					PBSQL.Rollback(_rtthis,c__traveller.GetCurrentApplication().sqlca);
					}//end if
				}//end if

			// The value read is returned even when the update or the select failed. A caller
			// cannot tell a claimed number from a failed one.
			return l_data1;
		}
	}

