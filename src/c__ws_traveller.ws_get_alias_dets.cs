/*
 * Looks up the aliases stored against one address for a caller who passes a login check, and
 * returns them in an alias detail list with a status and message. The login result decides the
 * path. A failed check copies its status and message into the list and stops. A passing check
 * connects a new transaction built from sqlca's settings, reads the caller's security group, and
 * asks a permission check whether that group may use ADDRESS/ADDRSUM5/ALIAS. When allowed, the
 * address's property number is read and ws_connect_prop_sys is called; only when it returns status
 * 0 and istr_property_sys is "P" does a cursor on proptransobj collect the matching alias rows. On
 * every path after a passed login, the transaction created here is disconnected before the list is
 * returned.
 */
#pragma warning disable RS1035
using System;
using System.Runtime;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_traveller : PBNonVisualObject
{
	/// <summary>
	/// user_id and password feed the login check, address_id locates the property, and type_txt is
	/// the alias type to filter on. The returned list always carries address_id; inside this
	/// method, ws_status and ws_message are assigned only when the login or the property system
	/// connection fails.
	/// </summary>
	[PBFunction(nameof(ws_get_alias_dets), PBModifier.Public, PBFunctionType.Public)]
	public virtual c__alias_det_list ws_get_alias_dets (PBString user_id, PBString password, PBLong address_id, PBString type_txt, PBString type_desc, PBLong type_cnt, PBString type_key, PBLong type_code)
	{
		PBLong ll_status = PBLong.DefaultValue;

		PBLong ll_ctr2 = PBLong.DefaultValue;

		PBLong ll_max = PBLong.DefaultValue;

		// Counts fetched rows and also gives the 1-based position for the next entry: with three
		// rows it goes 1, 2, 3, and the entries land at positions 1, 2 and 3 of alias_det_det
		// through Extend.
		PBLong ll_cnt = PBLong.DefaultValue;

		// Holds proptransobj.SQLCode after each fetch. The loop continues only while it is 0, so
		// 100 (no more rows) or a negative error code ends it.
		PBLong ll_sqlcode = PBLong.DefaultValue;

		PBLong ll_alias_ctr = PBLong.DefaultValue;

		// Receives security_group rather than a user name, and this is the value the permission
		// check is given.
		PBString ls_user = PBString.DefaultValue;

		PBString ls_password = PBString.DefaultValue;

		// Receives property_no and becomes the table_no filter of the alias cursor.
		PBString ls_shared = PBString.DefaultValue;

		PBString ls_current = PBString.DefaultValue;

		PBString ls_find = PBString.DefaultValue;

		PBString ls_find1 = PBString.DefaultValue;

		PBString ls_find1_up = PBString.DefaultValue;

		PBString ls_msg = PBString.DefaultValue;

		PBBoolean lb_validated = PBBoolean.DefaultValue;

		PBBoolean lb_updated = PBBoolean.DefaultValue;

		// Created only after the login passes, with DBMS, Database, ServerName and DBParm copied
		// from sqlca, then connected and disconnected within this call.
		PBTransaction lt_trans = null;

		c__alias_det_list lnv_alias_det_list = (c__alias_det_list)CreateInstance(typeof(c__alias_det_list));

		// A single details object refilled for every fetched row; each row goes into the list as
		// the PBClone of it.
		c__alias_det_details lstr_alias_det_details = (c__alias_det_details)CreateInstance(typeof(c__alias_det_details));

		c__login_result lnv_login_check_result = (c__login_result)CreateInstance(typeof(c__login_result));

		c__db_connection_result lnv_db_conn = (c__db_connection_result)CreateInstance(typeof(c__db_connection_result));

		// Bound to proptransobj, not to lt_trans, and opened and closed only inside the "P"
		// branch.
		DBCursor ldc_get = null;

		#region Action; f_check_login(String,String)
		// The cloned login result's validated flag, status and message drive the rest of the
		// method. On a failed check, the list returns with only address_id, status and message
		// filled in.
		lnv_login_check_result = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		#endregion Action; f_check_login(String,String)

		//lb_validated = lnv_login_check_result.validated
		lb_validated = lnv_login_check_result.validated;
		//ll_status = lnv_login_check_result.ws_status
		ll_status = lnv_login_check_result.ws_status;
		//ls_msg = lnv_login_check_result.ws_message
		ls_msg = lnv_login_check_result.ws_message;
		//lnv_alias_det_list.address_id = address_id
		lnv_alias_det_list.address_id = address_id;

		//IF lb_validated = False THEN
		if (lb_validated == new PBBoolean(false))
		{
			//lnv_alias_det_list.ws_status = ll_status
			lnv_alias_det_list.ws_status = ll_status;
			//lnv_alias_det_list.ws_message = ls_msg
			lnv_alias_det_list.ws_message = ls_msg;
		}
		else
		{
			//lt_trans = CREATE transaction
			lt_trans = (PBTransaction)CreateInstance(typeof(PBTransaction));

			//lt_trans.DBMS = sqlca.DBMS
			lt_trans.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;

			//lt_trans.Database = sqlca.Database
			lt_trans.Database = c__traveller.GetCurrentApplication().sqlca.Database;

			//lt_trans.ServerName = sqlca.ServerName
			lt_trans.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;

			//lt_trans.DBParm = sqlca.DBParm
			lt_trans.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;

			//CONNECT USING lt_trans;
			#region Embedded SQL Connect

			PBSQL.Start(PBSession.CurrentSession.rtthis, lt_trans, c__traveller.GetCurrentApplication().FreeDBLibraries);

			#endregion

			//SELECT security_group, responsible_code
			//INTO :ls_user, :ls_password
			//FROM sr_responsible
			//WHERE upper(user_id) = upper(:user_id);
			#region Embedded SQL Select
			{
				// After the select, the values are read back from this array's slots, so the
				// locals are assigned from it below.
				IPBValue[] userInto = new IPBValue[] { ls_user, ls_password };

				// Runs on the application's sqlca with user_id bound between the two text pieces.
				// Both sides pass through upper, so the match ignores case.
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { @"select security_group,responsible_code     from sr_responsible    where upper (user_id)= upper (", @")" }, new IPBValue[] { user_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { user_id }, userInto, new PBDataType[] { PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);

				ls_user = (PBString)userInto[0];
				ls_password = (PBString)userInto[1];
			}
			#endregion

			//lb_updated = f_rs_chk_if_able("ADDRESS","ADDRSUM5","ALIAS",ls_user)
			lb_updated = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("ADDRESS"), new PBString("ADDRSUM5"), new PBString("ALIAS"), ls_user);

			//IF lb_updated = True THEN
			if (lb_updated == new PBBoolean(true))
			{
				//SELECT property_no, address_ctr
				//INTO :ls_shared, :ll_ctr2
				//FROM sr_new_address
				//WHERE address_id = :address_id;
				#region Embedded SQL Select
				{
					// property_no feeds the cursor filter, and address_ctr is read into ll_ctr2.
					IPBValue[] addressInto = new IPBValue[] { ls_shared, ll_ctr2 };

					// Matches the exact address_id given and, like the earlier select, runs on
					// sqlca.
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { @"select property_no,address_ctr     from sr_new_address    where address_id = ", @" " }, new IPBValue[] { address_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { address_id }, addressInto, new PBDataType[] { PBDataType.String, PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);

					ls_shared = (PBString)addressInto[0];
					ll_ctr2 = (PBLong)addressInto[1];
				}
				#endregion

				//lnv_db_conn = ws_connect_prop_sys()
				lnv_db_conn = (c__db_connection_result)PBSystemFunctions.PBClone(ws_connect_prop_sys());

				//ll_max = lnv_db_conn.ws_status
				ll_max = lnv_db_conn.ws_status;

				//IF ll_max = 0 THEN
				if (ll_max == new PBInt(0))
				{
					//IF istr_property_sys = 'P' THEN
					if (istr_property_sys == new PBString("P"))
					{
						//ls_current = type_txt
						ls_current = type_txt;

						//ll_cnt = 0
						ll_cnt = new PBInt(0);

						//DECLARE cur_get CURSOR FOR
						//	SELECT nucAlias.alias_ctr,
						//			nucAlias.alias_type,
						//			nucAliasControl.description,
						//			nucAlias.alias
						//	FROM nucAlias, nucAliasControl
						//	WHERE 	nucAlias.alias_type = nucAliasControl.alias_type
						//	and (nucAliasControl.related_table = 'Pr' or nucAliasControl.related_table = 'Addr')
						//			and nucAlias.table_no = :ls_shared
						//	and nucAlias.alias_type = :ls_current
						//	;
						ldc_get = new DBCursor("__DBVARPrefix_c1", new string[] { @"   Select nucAlias.alias_ctr,nucAlias.alias_type,nucAliasControl.description,nucAlias.alias    From nucAlias,nucAliasControl    Where nucAlias.alias_type = nucAliasControl.alias_type    and (nucAliasControl.related_table = 'Pr' or nucAliasControl.related_table = 'Addr')   and nucAlias.table_no = ", @"    and nucAlias.alias_type = ", @"    " }, new IPBValue[] { ls_shared, ls_current }, proptransobj);

						//OPEN cur_get;
						PBSQL.Open(PBSession.CurrentSession.rtthis, ldc_get);

						//ll_sqlcode = 0
						ll_sqlcode = new PBInt(0);

						//DO WHILE ll_sqlcode = 0
						while (ll_sqlcode == new PBInt(0))
						{
							//FETCH cur_get INTO :ll_alias_ctr, :ls_find, :ls_find1, :ls_find1_up;
							#region Embedded SQL Fetch
							{
								// Four slots in the cursor's column order: alias_ctr, alias_type,
								// the control table's description, and alias.
								IPBValue[] fetchInto = new IPBValue[] { ll_alias_ctr, ls_find, ls_find1, ls_find1_up };

								// Each call advances one row, after which proptransobj.SQLCode
								// tells the loop whether a row came back.
								PBSQL.Fetch(PBSession.CurrentSession.rtthis, ldc_get, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String }, fetchInto);

								// Columns are mapped by position, so reordering the cursor's
								// select list means changing this block and the type array above
								// together.
								ll_alias_ctr = (PBLong)fetchInto[0];
								ls_find = (PBString)fetchInto[1];
								ls_find1 = (PBString)fetchInto[2];
								ls_find1_up = (PBString)fetchInto[3];
							}
							#endregion

							//ll_sqlcode = proptransobj.SQLCode
							ll_sqlcode = proptransobj.SQLCode;

							//IF ll_sqlcode = 0 THEN
							if (ll_sqlcode == new PBInt(0))
							{
								//lstr_alias_det_details.alias_ctr = ll_alias_ctr
								lstr_alias_det_details.alias_ctr = ll_alias_ctr;

								//lstr_alias_det_details.alias_type = ls_find
								lstr_alias_det_details.alias_type = ls_find;

								//lstr_alias_det_details.alias_desc  = ls_find1
								lstr_alias_det_details.alias_desc = ls_find1;

								//lstr_alias_det_details.alias_txt = ls_find1_up
								lstr_alias_det_details.alias_txt = ls_find1_up;

								//ll_cnt = ll_cnt + 1
								ll_cnt += new PBInt(1);

								//lnv_alias_det_list.alias_det_det[ll_cnt] = lstr_alias_det_details
								lnv_alias_det_list.alias_det_det[lnv_alias_det_list.alias_det_det.Extend((int)ll_cnt)] = (c__alias_det_details)PBSystemFunctions.PBClone(
										lstr_alias_det_details);
							}
						}

						//CLOSE cur_get;
						PBSQL.Close(PBSession.CurrentSession.rtthis, ldc_get);
					}
				}
				else 
				{
					//lnv_alias_det_list.ws_status = lnv_db_conn.ws_status
					lnv_alias_det_list.ws_status = lnv_db_conn.ws_status;

					//lnv_alias_det_list.ws_message = lnv_db_conn.ws_message
					lnv_alias_det_list.ws_message = lnv_db_conn.ws_message;
				}
			}
			//DISCONNECT USING lt_trans;
			PBSQL.Stop(PBSession.CurrentSession.rtthis, lt_trans);
		}

		// If the permission check fails, or the connection succeeds but istr_property_sys is not
		// "P", the list comes back with address_id set and no alias entries added here.
		return lnv_alias_det_list;
	}
}
