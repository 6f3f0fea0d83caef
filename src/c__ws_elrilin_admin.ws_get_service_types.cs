/*
 * Returns the service types a caller may see after a login check. Credentials go to f_check_login,
 * then the user's security group is read from sr_responsible and mapped to a data group through
 * sr_sys_funct_data. A cursor lists the distinct services linked to that data group, ordered by
 * name. Each lookup runs only when the previous one produced a non-null, non-empty value. All
 * queries share the application's sqlca transaction, which is stopped at the end unless the login
 * message mentions "database".
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_elrilin_admin: PBNonVisualObject
{
	[PBFunction("ws_get_service_types", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__service_types_list ws_get_service_types(PBString user_id, PBString password, PBString role)
	{
		PBLong l_count = PBLong.DefaultValue;
		PBLong l_rec_cnt = PBLong.DefaultValue;
		PBLong l_pos = PBLong.DefaultValue;
		PBString l_service_code = PBString.DefaultValue;
		PBString l_service_name = PBString.DefaultValue;
		PBString l_service_note = PBString.DefaultValue;
		PBString l_active_ind = PBString.DefaultValue;
		PBString l_ws_message = PBString.DefaultValue;
		PBString l_login_role = PBString.DefaultValue;
		PBString l_data_group = PBString.DefaultValue;
		PBBoolean l_validated = PBBoolean.DefaultValue;
		c__service_types_list l_service_types = (c__service_types_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__service_types_list));
		c__service_types_details l_service_types_det = (c__service_types_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__service_types_details));
		c__login_result l_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		DBCursor c1 = null;
		// The login outcome supplies the validated flag, a status and a message; l_count holds
		// that status, not a row count.
		l_login_result = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		l_validated = l_login_result.validated;
		l_count = l_login_result.ws_status;
		l_ws_message = l_login_result.ws_message;
		// On a failed login only the status and message are copied into the result, and no query
		// runs.
		if ((bool)(l_validated == new PBBoolean(false))) 
		{
			l_service_types.ws_status = l_count;
			l_service_types.ws_message = l_ws_message;
		}
		else 
		{
			IPBValue[] l_1;
			IPBValue[] l_2;
			IPBValue[] l_3;
			role = new PBString("");
			// The role for the data-group lookup is the user's security_group, with user_id
			// matched case-insensitively, and it is taken only when the select ends with SQLCode
			// 0.
			if ((bool)(PBSystemFunctions.IsNull(role) | role == new PBString(""))) 
			{
				l_1 = new IPBValue[1];
				l_1[0] = l_login_role;
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select security_group     from sr_responsible    where upper (user_id)= upper (", ")"}, new IPBValue[]{user_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{user_id}, l_1, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				l_login_role = (PBString)(l_1[0]);
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))) 
				{
					role = l_login_role;
				}
			}
			if ((bool)!(PBSystemFunctions.IsNull(role) | role == new PBString("")))
			{
				l_2 = new IPBValue[1];
				l_2[0] = l_data_group;
				// Only the gen_code row tagged SECURITY / DATAGRP for this security group is read.
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select gen_code     from sr_sys_funct_data    where security_group = ", "    and sys_code = 'SECURITY'    and function_code = 'DATAGRP' "}, new IPBValue[]{role}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{role}, l_2, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				l_data_group = (PBString)(l_2[0]);
			}
			// With no data group the cursor is never opened and the service list stays empty.
			if ((bool)!(PBSystemFunctions.IsNull(l_data_group) | l_data_group == new PBString("")))
			{
				c1 = new DBCursor("__DBVARPrefix_c1", new string[]{"select distinct (a.service_code),a.service_name,a.service_note,a.active_ind    from sr_service_types a,sr_data_service b    where a.service_code = b.service_code    and b.data_group = ", " order by a.service_name "}, new IPBValue[]{l_data_group}, c__traveller.GetCurrentApplication().sqlca);
				if ((object)c1 == null) 
				{
					c1 = new DBCursor("__DBVARPrefix_c1", new string[]{"select distinct (a.service_code),a.service_name,a.service_note,a.active_ind    from sr_service_types a,sr_data_service b    where a.service_code = b.service_code    and b.data_group = ", " order by a.service_name "}, new IPBValue[]{l_data_group}, c__traveller.GetCurrentApplication().sqlca);
				}
				PBSQL.Open(PBSession.CurrentSession.rtthis, c1);
				// Each fetch sets SQLCode, and a row is appended only when it is 0. Any other
				// code, such as 100 at the end of rows or an error, ends the loop after that pass.
				do 
				{
					l_3 = new IPBValue[4];
					l_3[0] = l_service_code;
					l_3[1] = l_service_name;
					l_3[2] = l_service_note;
					l_3[3] = l_active_ind;
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, c1, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, l_3);
					l_service_code = (PBString)(l_3[0]);
					l_service_name = (PBString)(l_3[1]);
					l_service_note = (PBString)(l_3[2]);
					l_active_ind = (PBString)(l_3[3]);
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))) 
					{
						// l_rec_cnt counts appended rows, so with three rows the array is extended
						// to indexes 1, 2 and 3 in turn. Storing a clone lets the single reused
						// details object be overwritten for the next row.
						l_rec_cnt = l_rec_cnt + 1;
						l_service_types_det.service_code = l_service_code;
						l_service_types_det.service_name = l_service_name;
						l_service_types_det.service_note = l_service_note;
						l_service_types_det.active_ind = l_active_ind;
						((PBArray)l_service_types.service_types_det)[l_service_types.service_types_det.Extend((int)l_rec_cnt)] = (c__service_types_details)PBSystemFunctions.PBClone(l_service_types_det);
					}
				}
				while ((bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)));
				// The cursor is closed only on the data-group path, the only path that opens it.
				PBSQL.Close(PBSession.CurrentSession.rtthis, c1);
			}
		}
		// Pos returns 0 when "database" is absent from the login message. In that case the
		// transaction is stopped; when the message mentions the database it is left alone.
		l_pos = PBSystemFunctions.Pos(l_ws_message, new PBString("database"));
		if ((bool)(l_pos == new PBInt(0))) 
		{
			PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		// The list is returned on every path; after a failed login it carries only the login
		// status and message.
		return l_service_types;
	}
}
