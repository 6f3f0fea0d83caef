/*
 * Two web-service methods answer a caller who passes a user id and password. Each first checks the
 * login with f_check_login. If the login fails, each returns only the login's status and message.
 * ws_get_udf_ddlb_dets lists the look_name values stored for one look_type.
 * ws_get_request_comments checks that the user's data group may see the request, then collects the
 * comments for the request and for its assigned actions. For each comment it adds the officer's
 * name and the action name, looked up through a second transaction that it starts and stops
 * itself, and it base64-encodes the comment text.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_elrilin_request: PBNonVisualObject
{

	[PBFunction("ws_get_udf_ddlb_dets", PBModifier.Public, PBFunctionType.InstanceFunction)]
	
	public virtual  c__udf_ddlb_list ws_get_udf_ddlb_dets(PBString user_id, PBString password, PBString look_type)
	{
		PBLong ll_ret=new PBLong();
		
		PBLong ll_int=new PBLong();
		
		PBLong ll_count=new PBLong();
		
		PBString ls_str=new PBString();
		
		PBString ls_look_type="";
		
		PBUnboundedStringArray ls_look_name=new PBUnboundedStringArray();
		
		PBBoolean lb_chk;
		
		c__login_result u_login_chk=(c__login_result )base.CreateInstance( typeof( c__login_result));
		
		c__udf_ddlb_list lu_udf_ddlb_list=(c__udf_ddlb_list )base.CreateInstance( typeof( c__udf_ddlb_list));
		
		DBCursor lcsr_look;
		
		IPBValue[] lv_fetch;
		// The login result is cloned, so the fields read below come from this method's own copy of
		// what f_check_login returned.
		u_login_chk=(c__login_result )PBSystemFunctions.PBClone(c__f_check_login.f_check_login((PBString)user_id, (PBString)password));
		
		lb_chk=u_login_chk.validated;
		ll_ret=u_login_chk.ws_status;
		// On a failed login the returned list keeps an empty udf_ddlb_det array and carries the
		// status and message from the login check.
		if ((lb_chk==new PBBoolean(false)))
		{
			ls_str=u_login_chk.ws_message;
			lu_udf_ddlb_list.ws_status=ll_ret;
			lu_udf_ddlb_list.ws_message=ls_str;
			
		}
		else
		{
			// look_type is bound between the two SQL fragments, so it becomes the value compared
			// with look_type in the where clause.
			lcsr_look=new DBCursor( 
			"__DBVARPrefix_c1",
			new string[]{
			"   select look_name    from sr_look_det    where look_type = ",
			"    order by look_name asc "},
			
			new IPBValue[]{
			look_type},
			c__traveller.GetCurrentApplication().sqlca); 
			if (lcsr_look==null)
			{
				lcsr_look=new DBCursor( 
				"__DBVARPrefix_c1",
				new string[]{
				"   select look_name    from sr_look_det    where look_type = ",
				"    order by look_name asc "},
				
				new IPBValue[]{
				look_type},
				c__traveller.GetCurrentApplication().sqlca); 
			}
			
			PBSQL.Open( PBSession.CurrentSession.rtthis,lcsr_look);
			
			// ll_int is seeded with 0 so the loop body runs at least once. After that it holds
			// sqlca.SQLCode from each fetch, and any non-zero code, whether end of rows or an
			// error, ends the loop.
			ll_int=0;
			while((ll_int==((PBInt)0)))
			{
				// The fetch target array is rebuilt each pass around ls_look_type, and the fetched
				// value is read back from slot 0 just after.
				lv_fetch=new IPBValue[]{
				ls_look_type};
				PBSQL.Fetch( PBSession.CurrentSession.rtthis,lcsr_look,new DBStatement(
				new DBOutputVarInfo[]{
				new DBOutputVarInfo(false)},
				DBFetchDirection.Forward), 
				new PBDataType[]{
				PBDataType.StringDataType},
				lv_fetch);
				ls_look_type=(PBString)lv_fetch[0];
				
				ll_int=c__traveller.GetCurrentApplication().sqlca.SQLCode;
				// Only a successful fetch adds a row. ll_count is the 1-based slot, so after three
				// rows the array holds slots 1 to 3 in look_name order.
				if ((ll_int==new PBInt(0)))
				{
					ll_count++;
					((PBArray)ls_look_name)[ls_look_name.Extend((int)ll_count)]=ls_look_type;
				}
				
			}
			
			// When no rows match, udf_ddlb_det is copied over as an empty array.
			PBSQL.Close( PBSession.CurrentSession.rtthis,lcsr_look);
			((PBArray)lu_udf_ddlb_list.udf_ddlb_det).AssignFrom((PBArray)ls_look_name);
			
		}
		
		return lu_udf_ddlb_list;
		
		
	}

	
	/// <summary>
	/// Returns a c__request_remarks for request_id. It carries one c__request_remark_details entry
	/// per matching comment, or only ws_status and ws_message when the login or the data-security
	/// check fails.
	/// </summary>
	[PBFunction("ws_get_request_comments", PBModifier.Public, PBFunctionType.InstanceFunction)]
	public virtual  c__request_remarks ws_get_request_comments(PBString user_id, PBString password, PBLong request_id)
	{
		PBLong ll_ret=new PBLong();
		
		PBLong ll_count=new PBLong();
		
		PBLong ll_key_id=new PBLong();
		
		PBLong ll_action_id=new PBLong();
		
		PBString ls_str=new PBString();
		
		PBString ls_request_code=new PBString();
		
		PBString ls_key_code=new PBString();
		
		PBString ls_key_type=new PBString();
		
		PBString ls_comment_txt=new PBString();
		
		PBString ls_responsible_code=new PBString();
		
		PBString ls_officer=new PBString();
		
		PBString ls_sys=new PBString("");
		
		PBString ls_senior_code=new PBString();
		
		PBString ls_supervisor_code=new PBString();
		
		PBString ls_action_name=new PBString();
		
		PBString ls_action_code=new PBString();
		
		PBString ls_key_class=new PBString();
		
		PBString ls_surname=new PBString();
		
		PBString ls_given_names=new PBString();
		
		PBBoolean lb_chk;
		
		PBDateTime ld_key_datetime=PBDateTime.DefaultValue;
		
		c__request_remarks lu_req_remark=(c__request_remarks )base.CreateInstance( typeof( c__request_remarks));
		
		c__login_result u_login_chk=(c__login_result )base.CreateInstance( typeof( c__login_result));
		
		PBTransaction lt_comm;
		
		DBCursor lcsr_comment;
		
		IPBValue[] lv_fetch;
		u_login_chk=(c__login_result )PBSystemFunctions.PBClone(c__f_check_login.f_check_login((PBString)user_id, (PBString)password));
		
		lb_chk=u_login_chk.validated;
		ll_ret=u_login_chk.ws_status;
		// The request id is turned into text because sr_comments.key_code is compared with it,
		// both in the cursor and when telling request comments from action comments.
		ls_request_code=PBSystemFunctions.String(request_id);
		if ((lb_chk==new PBBoolean(false)))
		{
			ls_str=u_login_chk.ws_message;
			lu_req_remark.ws_status=ll_ret;
			lu_req_remark.ws_message=ls_str;
		}
		else
		{ 
		   // This second transaction copies the main connection's DBMS, database, login and DBParm, so
		   // the lookups made inside the fetch loop leave the comment cursor's status untouched.
		   lt_comm=(PBTransaction)base.CreateInstance(typeof(PBTransaction));
			lt_comm.DBMS=c__traveller.GetCurrentApplication().sqlca.DBMS;
			lt_comm.Database=c__traveller.GetCurrentApplication().sqlca.Database;
			lt_comm.LogID=c__traveller.GetCurrentApplication().sqlca.LogID;
			lt_comm.LogPass=c__traveller.GetCurrentApplication().sqlca.LogPass;
			lt_comm.DBParm=c__traveller.GetCurrentApplication().sqlca.DBParm;
			// lt_comm is connected before the security check; the Stop after the if/else
			// disconnects it on both the allowed and the refused path.
			PBSQL.Start(PBSession.CurrentSession.rtthis, lt_comm, (bool)c__traveller.GetCurrentApplication().FreeDBLibraries);
		    // f_chk_data_secgroup weighs the request against the user's data_group; a false result
		    // skips all reads and returns the refusal message set below.
		    if((c__f_chk_data_secgroup.f_chk_data_secgroup(request_id,u_login_chk.data_group)==new PBBoolean(true)))
		      {
		      lu_req_remark.request_id=request_id;
		      // The system type comes from the APPLICATION section, key SYSTEMTYPE, with "S" as
		      // the default, and it selects the sr_site_setup row.
		      ls_sys=c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"),new PBString( "SYSTEMTYPE"),new PBString( "S"));
			   IPBValue[] ref_site=new IPBValue[]{
				ls_senior_code,
				ls_supervisor_code,
				ls_officer};
			PBSQL.Select( PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(
				new string[]{
				"select t_entity,t_actn,t_officer     from sr_site_setup    where system_code = ",
				" "},
				new IPBValue[]{
				ls_sys}),
				new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}), 
			   new IPBValue[]{
				ls_sys}, 
			   ref_site, 
			   new PBDataType[]{
				PBDataType.StringDataType,
				PBDataType.StringDataType,
				PBDataType.StringDataType},c__traveller.GetCurrentApplication().sqlca);
           
				// The three site values are read back from the reference array because the select
				// writes its results there, not into the original variables.
				ls_senior_code=((PBString)ref_site[0]);
				ls_supervisor_code=((PBString)ref_site[1]);
				ls_officer=((PBString)ref_site[2]);
			if ((PBSystemFunctions.IsNull(ls_senior_code)==true))
			{
				ls_senior_code=new PBString("");
			}
			
			if ((PBSystemFunctions.IsNull(ls_supervisor_code)==true))
			{
				ls_supervisor_code=new PBString("");
			}
			
			// The cursor matches two kinds of row: the request's own comments (key_code equal to
			// the request id text and key_class 'R'), and comments on its actions (key_code among
			// the request's action_ids in sr_assigned_to and key_class 'A' or 'Y'). For request 42
			// with actions 7 and 9, rows keyed '42'/R, '7'/A and '9'/Y all qualify.
			lcsr_comment=new DBCursor(
			"__DBVARPrefix_c1",new string[]{
			"   SELECT key_id,key_code,key_time,key_type,responsible_code,comment_txt,key_class    FROM sr_comments    where (key_code = ",
			" and key_class = 'R')or (key_code in (Select action_id from sr_assigned_to where request_id = ",")and key_class in ('A','Y'))"},
			
			new IPBValue[]{
			ls_request_code,
			request_id},c__traveller.GetCurrentApplication().sqlca); 
			if (lcsr_comment==null)
			{
				lcsr_comment=new DBCursor(
				"__DBVARPrefix_c1",new string[]{
				"   SELECT key_id,key_code,key_time,key_type,responsible_code,comment_txt,key_class    FROM sr_comments    where (key_code = ",
				" and key_class = 'R')or (key_code in (Select action_id from sr_assigned_to where request_id = ",")and key_class in ('A','Y'))"},
				
				new IPBValue[]{
				ls_request_code,
				request_id},c__traveller.GetCurrentApplication().sqlca); 
			}
			
			PBSQL.Open( PBSession.CurrentSession.rtthis,lcsr_comment);
			// The fetch runs before any test, so the body works only when sqlca.SQLCode is 0, and
			// the loop ends after the first non-zero code.
			do
			{
				lv_fetch=new IPBValue[]{
				ll_key_id,
				ls_key_code,
				ld_key_datetime,
				ls_key_type,
				ls_responsible_code,
				ls_comment_txt,
				ls_key_class};
				PBSQL.Fetch( PBSession.CurrentSession.rtthis,lcsr_comment,new DBStatement(
				new DBOutputVarInfo[]{
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false)},
				DBFetchDirection.Forward), 
			   	new PBDataType[]{
				PBDataType.LongDataType,
				PBDataType.StringDataType,
				PBDataType.DateTimeDataType,
				PBDataType.StringDataType,
				PBDataType.StringDataType,
				PBDataType.StringDataType,
				PBDataType.StringDataType},
				lv_fetch);
				ll_key_id=(PBLong)lv_fetch[0];
				ls_key_code=(PBString)lv_fetch[1];
				ld_key_datetime=(PBDateTime)lv_fetch[2];
				ls_key_type=(PBString)lv_fetch[3];
				ls_responsible_code=(PBString)lv_fetch[4];
				ls_comment_txt=(PBString)lv_fetch[5];
				ls_key_class=(PBString)lv_fetch[6];
				
				if ((c__traveller.GetCurrentApplication().sqlca.SQLCode==new PBInt(0)))
				{
					ll_count++;
					// A key_code other than the request's means an action comment, so its number
					// becomes action_id; for example '7' gives 7. Request comments get 0, which
					// later skips the action-name lookups.
					if ((ls_key_code!=ls_request_code))
					{
						((c__request_remark_details )((PBArray)lu_req_remark.req_remark_dets)[lu_req_remark.req_remark_dets.Extend((int)ll_count)]).action_id=PBSystemFunctions.Long(ls_key_code);
						ll_action_id=PBSystemFunctions.Long(ls_key_code);
					}
					else
					{
						((c__request_remark_details )((PBArray)lu_req_remark.req_remark_dets)[lu_req_remark.req_remark_dets.Extend((int)ll_count)]).action_id=(new PBLong( 0)).Clone();
						ll_action_id=(new PBLong( 0)).Clone();
					}
					
					((c__request_remark_details )((PBArray)lu_req_remark.req_remark_dets)[lu_req_remark.req_remark_dets.Extend((int)ll_count)]).note_id=(ll_key_id).Clone();
					((c__request_remark_details )((PBArray)lu_req_remark.req_remark_dets)[lu_req_remark.req_remark_dets.Extend((int)ll_count)]).note_class=(ls_key_class).Clone();
					((c__request_remark_details )((PBArray)lu_req_remark.req_remark_dets)[lu_req_remark.req_remark_dets.Extend((int)ll_count)]).note_type=(new PBString("Comment")).Clone();
					((c__request_remark_details )((PBArray)lu_req_remark.req_remark_dets)[lu_req_remark.req_remark_dets.Extend((int)ll_count)]).note_datetime=(ld_key_datetime).Clone();
					((c__request_remark_details )((PBArray)lu_req_remark.req_remark_dets)[lu_req_remark.req_remark_dets.Extend((int)ll_count)]).sub_type=(ls_key_type).Clone();
                    
					((c__request_remark_details )((PBArray)lu_req_remark.req_remark_dets)[lu_req_remark.req_remark_dets.Extend((int)ll_count)]).comment=c__f_encode_base64_string.f_encode_base64_string(ls_comment_txt);
					// The name variables are reset before each lookup, so a responsible_code with
					// no sr_responsible row gives empty names and not the previous comment's
					// names.
					ls_surname=new PBString("");
					ls_given_names=new PBString("");
					IPBValue[] ref_names=new IPBValue[]{
						ls_surname,
						ls_given_names};
					// The name lookups, and the action lookups further down, are selects run
					// against lt_comm, not against sqlca.
					PBSQL.Select( PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(
						new string[]{
						"select surname,given_names     from sr_responsible    where responsible_code = ",
						" "},
						new IPBValue[]{
						ls_responsible_code}),
						new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false)}), 
						new IPBValue[]{
						ls_responsible_code}, 
						ref_names, 
						new PBDataType[]{
						PBDataType.StringDataType,
						PBDataType.StringDataType},lt_comm);

				
				     ls_surname=((PBString)ref_names[0]);
				     ls_given_names=((PBString)ref_names[1]);
				     if ((PBSystemFunctions.IsNull(ls_surname)==true))
					 {
					     ls_surname=new PBString("");
					 }
					
					 if ((PBSystemFunctions.IsNull(ls_given_names)==true))
					 {
						 ls_given_names=new PBString("");
					 }
					
				    // The officer is shown as given names then surname, trimmed. Given "Ann" with
				    // an empty surname gives "Ann"; when both are empty the responsible_code
				    // itself is used.
				    ls_officer=(PBSystemFunctions.Trim(ls_given_names+new PBString(" ")+ls_surname)).Clone();
					if ((ls_officer==new PBString("")))
					{
						ls_officer=(ls_responsible_code).Clone();
					}
					
					((c__request_remark_details )((PBArray)lu_req_remark.req_remark_dets)[lu_req_remark.req_remark_dets.Extend((int)ll_count)]).officer=(ls_officer).Clone();
					// Only action comments (action_id above 0) look up reason_assigned in
					// sr_assigned_to and then map that code to a name through view_sr_actn_reqd.
					if ((ll_action_id>(new PBLong( 0))))
					{
						IPBValue[] ref_reason_assigned=new IPBValue[]{
							ls_action_code};
						PBSQL.Select( PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(
							new string[]{
							"select reason_assigned     from sr_assigned_to    where action_id = ",
							" "},
							new IPBValue[]{
							ll_action_id}),
							new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), 
							new IPBValue[]{
							ll_action_id}, 
							ref_reason_assigned, 
							new PBDataType[]{
							PBDataType.StringDataType},lt_comm);
						ls_action_code=((PBString)ref_reason_assigned[0]);
						if ((PBSystemFunctions.IsNull(ls_action_code)==true))
						{
							ls_action_code=new PBString("");
						}
						// An empty reason code leaves action_name unset on this entry.
						if ((ls_action_code!=(new PBString(""))))
						{
							 IPBValue[] ref_assign_name=new IPBValue[]{
								ls_action_name};
							PBSQL.Select( PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(
								new string[]{
								"select assign_name     from view_sr_actn_reqd    where assign_code = ",
								" "},
								new IPBValue[]{
								ls_action_code}),
								new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), 
								new IPBValue[]{
								ls_action_code}, 
								ref_assign_name, 
								new PBDataType[]{
								PBDataType.StringDataType},lt_comm);
							ls_action_name=((PBString)ref_assign_name[0]);
							if ((PBSystemFunctions.IsNull(ls_action_name)==true))
							{
								ls_action_name=new PBString("");
							}
							((c__request_remark_details )((PBArray)lu_req_remark.req_remark_dets)[lu_req_remark.req_remark_dets.Extend((int)ll_count)]).action_name=(ls_action_name).Clone();
						}
						
						
					}
					
					
				}
				
				
			} while((c__traveller.GetCurrentApplication().sqlca.SQLCode==((PBInt)0)));
			// The comment cursor is closed once the fetch loop stops, before lt_comm is
			// disconnected.
			PBSQL.Close( PBSession.CurrentSession.rtthis,lcsr_comment);
		}
		else 
		{
		 // On a refused request the response keeps the login status in ws_status but gets its own
		 // message, and req_remark_dets stays empty.
		 ls_str=new PBString("Inadequate Data Security to view request.");
		 lu_req_remark.ws_status=ll_ret;
		 lu_req_remark.ws_message=ls_str;}
		PBSQL.Stop(PBSession.CurrentSession.rtthis, lt_comm);
		
		}
		
		// All paths reach this return: a failed login, a refused data-security check, or a
		// completed comment list.
		return lu_req_remark;
		
		
	}

}
