/*
 * Allocates the next request id from sr_parameters.next_request_id by reading it and writing it
 * back one higher. The update only matches a row still holding the value just read, so a change by
 * another session makes it miss. Up to five attempts are made, a second apart, and the first one
 * that commits a one-row update returns the value read. After five failures the last value read is
 * offset by 90000000, reported in a message box and returned instead.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Interop;
using Sybase.PowerBuilder.DB;



	[PBGroup("f_rs_set_next_no", PBGroupType.Function, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl")]
	public class c__f_rs_set_next_no : PBFunction_Object
	{
		[PBFunction("f_rs_set_next_no", PBModifier.PublicAccess, PBFunctionType.Function)]
		public static PBLong f_rs_set_next_no()
		{
			#region --- Locals and protected variables
			PBLong l_rows_updated = PBLong.DefaultValue;
			PBLong l_sql_code = PBLong.DefaultValue;
			PBLong l_data1=PBLong.DefaultValue;
			PBLong l_new_data1=PBLong.DefaultValue;
			PBLong l_try=PBLong.DefaultValue;
			#endregion

			IntPtr _rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;

			for(l_try=1;l_try<=5;l_try++)
				{//for 
				IPBValue[] l_select_into = new IPBValue[] { l_data1 };
				PBSQL.Select(_rtthis,
					new DBStatement(new DBStatement(new string[] { "select next_request_id     from sr_parameters " }, (IPBValue[])null), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
					(IPBValue[])null, l_select_into, new PBDataType[] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
				l_data1 = (PBLong)l_select_into[0];

				l_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if(l_sql_code == 0)
					{//then
					// The caller gets the old value and the stored counter moves past it: a read
					// of 41 writes 42 and returns 41.
					l_new_data1 = l_data1 + 1;
					IPBValue[] l_update_values = new IPBValue[] { l_new_data1, l_data1 };
					PBSQL.Update(_rtthis,
						new DBStatement(new string[] { "update sr_parameters    SET next_request_id = ", "    WHERE next_request_id = ", " " }, l_update_values),
						l_update_values, c__traveller.GetCurrentApplication().sqlca);
					l_rows_updated = c__traveller.GetCurrentApplication().sqlca.SQLNRows;

					l_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
					if(l_sql_code == 0)
						{//then
						PBSQL.Commit(_rtthis,c__traveller.GetCurrentApplication().sqlca);
						}//end if
					else
						{
						PBSQL.Rollback(_rtthis,c__traveller.GetCurrentApplication().sqlca);
						}//end if
					}//end if

				// A guarded update that matched no row does not pass this check, so the loop
				// sleeps and reads again.
				if(l_sql_code == 0 &&
					l_rows_updated == 1)
					{//then
					return l_data1;
					}//end if

				PBSystemFunctions.Sleep(1);
				}//end for 

			// A last read of 41 gives 90000041 here.
			l_data1 = 90000000 + l_data1;							// Use alternate id after 5 tries

			Sybase.PowerBuilder.PBSystemFunctions.MessageBox("Elrilin CRM","Error occured: Could not allocate next request id in sequence after 5 tries!\r\n" + "Alternate request id [" + PBSystemFunctions.String(l_data1) + "] will be used.",new PBIconValue(PBIcon.Exclamation));

			return l_data1;
		}
	}

