/*
 * Builds the audit history for a request, an action or a request name as a web-service result,
 * after checking the caller's login. It first turns a_id and a_type into parallel lists of ids,
 * levels and entity names, and type "ALL" expands into every action of the request plus the
 * request itself. Each id is then read twice, once for event rows from sr_event_det and once for
 * change rows from pb_audit, and each row goes into a datastore with the person's name looked up
 * in sr_responsible. The datastore is sorted newest first and copied into the returned
 * c__audit_list.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;


public partial class c__ws_elrilin_request : PBNonVisualObject
{
    [PBFunction( "ws_get_audit_details", PBModifier.None, PBFunctionType.Function )]
    public virtual c__audit_list ws_get_audit_details( PBString user_id, PBString password, PBLong a_id, PBString a_type )
    {
		PBLong ll_status = PBLong.DefaultValue;
		PBLong ll_row = PBLong.DefaultValue;
		PBLong ll_evt_id = PBLong.DefaultValue;
		// ll_evts, ls_audit_lev and ls_entity_type are parallel arrays that share one index: the
		// id to look up, its level code ("A", "R" or "N"), and the entity name later compared with
		// upper(entity) in pb_audit.
		PBUnboundedLongArray ll_evts = new PBUnboundedLongArray();
		PBLong ll_evt_count = PBLong.DefaultValue;
		PBString ls_lev = PBString.DefaultValue;
		PBString ls_key = PBString.DefaultValue;
		PBString ls_j = PBString.DefaultValue;
		PBString ls_rl_code = PBString.DefaultValue;
		PBString ls_last_nm = PBString.DefaultValue;
		PBString ls_frst_nm = PBString.DefaultValue;
		PBString ls_desc = PBString.DefaultValue;
		PBString ls_ctype = PBString.DefaultValue;
		PBString ls_ctuple = PBString.DefaultValue;
		PBString ls_cfield = PBString.DefaultValue;
		PBString ls_ooval = PBString.DefaultValue;
		PBString ls_oldval = PBString.DefaultValue;
		PBString ls_nwval = PBString.DefaultValue;
		PBString ls_audit = PBString.DefaultValue;
		PBUnboundedStringArray ls_audit_lev = new PBUnboundedStringArray();
		PBUnboundedStringArray ls_entity_type = new PBUnboundedStringArray();
		PBBoolean lb_ok = PBBoolean.DefaultValue;
		PBDateTime ldt_stamp = PBDateTime.DefaultValue;
		// The result object is created before the login check so that a failed login can still
		// return it, carrying only the status and message.
		c__audit_list audit_list = (c__audit_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance( typeof( c__audit_list ) );
		c__login_result login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance( typeof( c__login_result ) );
		PBDataStore lds = null;
		PBTransaction transaction = null;
		DBCursor cursor = null;
		DBCursor cursor_2 = null;
		DBCursor cursor_3 = null;
	    //------------------------------------------------------------------
	    //  Description:
	    //  Starting with an action_id or request_id or name_id, search for
	    //  events in sr_event_det and audit records in pb_audit.
		//  Gather the status and other details such as who
		//  performed the actions and populate the audit list to be returned
	    //------------------------------------------------------------------
	    //  Arguments :
	    //  user_id
	    //  password
	    //  a_id  - request_id or action_id or request_name
		//  a_type  - type of id "R" = request_id,
		//	 "A" = action_id,
		//	 "N" = request name, "all" = action_id of all actions for this request_id
	    //

		login_result = (c__login_result)PBSystemFunctions.PBClone( (PBPowerObject)c__f_check_login.f_check_login( user_id, password ) );
		// login_result is a clone of what f_check_login returned, so the fields read here come
		// from that copy.
		lb_ok = login_result.validated;
		ll_status = login_result.ws_status;
		ls_desc = PBSystemFunctions.String( a_id );
		// On a failed login the method returns before any connection or datastore is created, so
		// there is nothing to stop on this path.
		if (lb_ok == new PBBoolean( false ))
		{
		    ls_desc = login_result.ws_message;
		    audit_list.ws_status = ll_status;
		    audit_list.ws_message = ls_desc;

		    return audit_list;
		}

		// A second connection is built from sqlca's settings and started here. The name lookups
		// below run on it while the cursors run on sqlca, and it is stopped just before the final
		// return.
		transaction = (PBTransaction)this.CreateInstance( typeof( PBTransaction ) );
		transaction.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
		transaction.Database = c__traveller.GetCurrentApplication().sqlca.Database;
		transaction.LogID = c__traveller.GetCurrentApplication().sqlca.LogID;
		transaction.LogPass = c__traveller.GetCurrentApplication().sqlca.LogPass;
		transaction.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
		PBSQL.Start( PBSession.CurrentSession.rtthis, transaction, (bool)c__traveller.GetCurrentApplication().FreeDBLibraries );
		lds = (PBDataStore)this.CreateInstance( typeof( PBDataStore ) );
		// The datastore only serves as a sortable buffer: rows are inserted one by one below and
		// never retrieved.
		lds.DataObject = new PBString( "d_audit_details" );
		lds.SetTransObject( c__traveller.GetCurrentApplication().sqlca );
		if ( a_type == new PBString( "A" ) ) 
		{
			ls_rl_code = new PBString( "ACTION" );
		}
		else 
		{
			if ( a_type == new PBString( "R" ) ) 
			{
				ls_rl_code = new PBString( "REQUEST" );
			}
			else 
			{
				if ( a_type == new PBString( "N" ) ) 
				{
					ls_rl_code = new PBString( "NAME" );
				}
			}
		}
		// Only "ALL" is matched without regard to case; "A", "R" and "N" must match exactly. Any
		// other value leaves the arrays empty, and the method then returns a list with no details.
		if ( PBSystemFunctions.Upper( a_type ) == new PBString( "ALL" ) ) 
		{
			// select all actions for  request id
			cursor = new DBCursor( "__DBVARPrefix_c4", new string[] { "select action_id from sr_assigned_to where request_id = ", " " }, new IPBValue[] { a_id }, c__traveller.GetCurrentApplication().sqlca );
			if (cursor == null)
			  cursor = new DBCursor( "__DBVARPrefix_c4", new string[] { "select action_id from sr_assigned_to where request_id = ", " " }, new IPBValue[] { a_id }, c__traveller.GetCurrentApplication().sqlca );
			// Each fetch below copies its value through a one-element IPBValue array and then back
			// into ll_row. That copy-back is how the fetched value reaches the local variable.
			PBSQL.Open( PBSession.CurrentSession.rtthis, cursor );
			do
			{
				IPBValue[] lv_fetch = new IPBValue[] { ll_row };
				// The loop runs while SQLCode is 0, so it ends at the first non-zero code, whether
				// that means no more rows or an error.
				PBSQL.Fetch( PBSession.CurrentSession.rtthis, cursor, new DBStatement( new DBOutputVarInfo[] { new DBOutputVarInfo( false ) }, DBFetchDirection.Next ), new PBDataType[] { PBDataType.Long }, lv_fetch ); 
				ll_row = (PBLong)lv_fetch[0];
				if ((int) c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt( 0 ))
				{
				    // Only successful fetches are appended. For example, three actions fill slots
				    // 1 to 3 with level "A" and entity "ACTION".
				    ll_evt_count = ll_evt_count + (PBLong)1;
					((PBArray)ll_evts)[ll_evts.Extend( (int) ll_evt_count )] = ll_row;
					((PBArray)ls_audit_lev)[ls_audit_lev.Extend( (int) ll_evt_count )] = new PBString( "A" );
					((PBArray)ls_entity_type)[ls_entity_type.Extend( (int) ll_evt_count )] = new PBString( "ACTION" );
            	}
			}
			while ( !((int) c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt( 0 )) );
			// The request id goes into the slot after the last action, for example slot 4 after
			// three actions, or slot 1 when the request has no actions.
			PBSQL.Close( PBSession.CurrentSession.rtthis, cursor );
			// select request id
			((PBArray)ll_evts)[ll_evts.Extend( (int)(ll_evt_count + (PBLong)new PBInt( 1 ))) ] = a_id;
			((PBArray)ls_audit_lev)[ls_audit_lev.Extend( (int)(ll_evt_count + (PBLong)new PBInt( 1 ))) ] = new PBString( "R" );
			((PBArray)ls_entity_type)[ls_entity_type.Extend( (int)(ll_evt_count + (PBLong)new PBInt( 1 ))) ] = new PBString( "REQUEST" );
		}
		else 
		{
			// For a single id, one entry is stored at index 1 with the level and entity that match
			// the type.
			if ( a_type == new PBString( "A" ) ) 
			{
				((PBArray)ll_evts)[ll_evts.Extend( (int) (PBLong)new PBInt( 1 ) )] = a_id;
				((PBArray)ls_audit_lev)[ls_audit_lev.Extend( (int) (PBLong)new PBInt( 1 ) )] = new PBString( "A" );
				((PBArray)ls_entity_type)[ls_entity_type.Extend( (int) (PBLong)new PBInt( 1 ) )] = new PBString( "ACTION" );
			}
			else 
			{
				if ( a_type == new PBString( "R" ) ) 
				{
					((PBArray)ll_evts)[ll_evts.Extend( (int) (PBLong)new PBInt( 1 ) )] = a_id;
					((PBArray)ls_audit_lev)[ls_audit_lev.Extend( (int) (PBLong)new PBInt( 1 ) )] = new PBString( "R" );
					((PBArray)ls_entity_type)[ls_entity_type.Extend( (int) (PBLong)new PBInt( 1 ) )] = new PBString( "REQUEST" );
				}
				else 
				{
					if ( a_type == new PBString( "N" ) ) 
					{
						((PBArray)ll_evts)[ll_evts.Extend( (int) (PBLong)new PBInt( 1 ) )] = a_id;
						((PBArray)ls_audit_lev)[ls_audit_lev.Extend( (int) (PBLong)new PBInt( 1 ) )] = new PBString( "N" );
						((PBArray)ls_entity_type)[ls_entity_type.Extend( (int) (PBLong)new PBInt( 1 ) )] = new PBString( "NAME" );
					}
				}
			}
		}
        //  Now go through the ids
		if ( PBSystemFunctions.UpperBound( (PBArray)ll_evts ) > (PBLong)new PBInt( 0 ) ) 
		{
			for( ll_evt_id = (PBLong)new PBInt( 1 ); ll_evt_id <= PBSystemFunctions.UpperBound( (PBArray)ll_evts ); ll_evt_id = ll_evt_id + (PBLong)1 )
			{
				// ll_row holds the id for this pass. ls_lev selects the key_class filter and is
				// also stored as each row's audit_level.
				ll_row = (PBLong)((PBArray)ll_evts)[ll_evt_id];
				ls_lev = (PBString)((PBArray)ls_audit_lev)[ll_evt_id];
				// Action-level events match key_class 'A' and also key_class 'Y'. The other levels
				// match only their own key_class.
				if ( ls_lev == new PBString( "A" ) ) 
				{
				    // The statement is assembled as text with the id inserted through String(). It
				    // then runs as a dynamic cursor: prepared on sqlsa, then opened.
				    ls_cfield = new PBString( "select event_datetime, event_type, responsible_code, event_desc from sr_event_det where " )+new PBString( "key_id = " )+PBSystemFunctions.String( ll_row )+new PBString( " and (key_class = 'Y' or key_class = '" )+ls_lev+new PBString( "')" )+new PBString( " order by event_datetime desc " );
				}
				else 
				{
				    ls_cfield = new PBString( "select event_datetime, event_type, responsible_code, event_desc from sr_event_det " )+new PBString( "where key_id = " )+PBSystemFunctions.String( ll_row )+new PBString( " and key_class = '" )+ls_lev+new PBString( "'" )+new PBString( " order by event_datetime desc " );
				}
                //	Selecting from sr_event_det...
				cursor_2 = new DBCursor( "__DBVARPrefix_my_cursor", c__traveller.GetCurrentApplication().sqlsa );
				PBSQL.Prepare( PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_cfield.Value, c__traveller.GetCurrentApplication().sqlca );
				if (cursor_2 == null)
				  cursor_2 = new DBCursor( "__DBVARPrefix_my_cursor", c__traveller.GetCurrentApplication().sqlsa );  
				// ls_rl_code is overwritten by the fourth fetched column, the responsible_code of
				// each event.
				PBSQL.OpenDynamically3( PBSession.CurrentSession.rtthis, cursor_2, new DBStatement( "__DBVARPrefix_my_cursor" ), null );
				do
				{
					IPBValue[] lv_fetch = new IPBValue[] { ldt_stamp, ls_ctype, ls_rl_code, ls_desc };
					PBSQL.Fetch( PBSession.CurrentSession.rtthis, cursor_2, new DBStatement( new DBOutputVarInfo[] { new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ) }, DBFetchDirection.Next ), new PBDataType[] { PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String }, lv_fetch ); 
					ldt_stamp = (PBDateTime)lv_fetch[0];
					ls_ctype = (PBString)lv_fetch[1];
					ls_rl_code = (PBString)lv_fetch[2];
					ls_desc = (PBString)lv_fetch[3];
					if ((int) c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt( 0 ))
					{
						// InsertRow(0) appends a row at the end and returns its row number. From
						// here on, ll_evt_count is reused as that row number.
						ll_evt_count = lds.InsertRow( new PBLong( 0 ) );
						ls_ooval = new PBString( "" );
						// A name is looked up only when the event has a responsible code.
						// Otherwise the officer stays empty.
						if ( ! (PBSystemFunctions.IsNull( (PBAny)ls_rl_code ) || ls_rl_code == new PBString( "" )) ) 
						{
		                    //
                            //  We must select the name in case it should change due to persons surname
							//	going from in middle to maiden name
							ls_last_nm = new PBString( "" );
							ls_frst_nm = new PBString( "" );
							IPBValue[] lv_names = new IPBValue[] { ls_last_nm, ls_frst_nm };
							// The surname and given names are matched on responsible_code, through
							// the second connection.
							PBSQL.Select( PBSession.CurrentSession.rtthis, new DBStatement( new DBStatement( new string[] { "select surname,given_names     from sr_responsible    where responsible_code = ", " " }, new IPBValue[] { ls_rl_code } ), new DBOutputVarInfo[] { new DBOutputVarInfo( false ), new DBOutputVarInfo( false ) } ), new IPBValue[] { ls_rl_code }, lv_names, new PBDataType[] { PBDataType.String, PBDataType.String }, transaction );
							ls_last_nm = (PBString)lv_names[0];
							ls_frst_nm = (PBString)lv_names[1];
							// Null name parts become empty, so the concatenation below never
							// yields null.
							if (PBSystemFunctions.IsNull( (PBAny)ls_last_nm ))
								ls_last_nm = new PBString( "" );
							if (PBSystemFunctions.IsNull( (PBAny)ls_frst_nm ))
								ls_frst_nm = new PBString( "" );
							// The name is written as given names, then surname. For example, given
							// "Ann" with a null surname gives Trim("Ann ") = "Ann".
							ls_ooval = PBSystemFunctions.Trim( ls_frst_nm+new PBString( " " )+ls_last_nm );
							// If both parts are empty, Trim(" ") is "", so the officer falls back
							// to the raw responsible code.
							if ( ls_ooval == new PBString( "" ) ) 
							{
								ls_ooval = ls_rl_code;
							}
						}
						((PBExtObject)lds.Object)[new PBString( "audit_date" ), new PBUInt( 1 ), new PBUnboundedLongArray( new PBLong[] { ll_evt_count } )] = (PBAny)ldt_stamp;
						((PBExtObject)lds.Object)[new PBString( "audit_field" ), new PBUInt( 1 ), new PBUnboundedLongArray( new PBLong[] { ll_evt_count } )] = (PBAny)ls_ctype;
						((PBExtObject)lds.Object)[new PBString( "audit_officer" ), new PBUInt( 1 ), new PBUnboundedLongArray( new PBLong[] { ll_evt_count } )] = (PBAny)ls_ooval;
						((PBExtObject)lds.Object)[new PBString( "audit_description" ), new PBUInt( 1 ), new PBUnboundedLongArray( new PBLong[] { ll_evt_count } )] = (PBAny)ls_desc;
						((PBExtObject)lds.Object)[new PBString( "audit_type" ), new PBUInt( 1 ), new PBUnboundedLongArray( new PBLong[] { ll_evt_count } )] = (PBAny)new PBString( "EVENTS" );
						((PBExtObject)lds.Object)[new PBString( "audit_level" ), new PBUInt( 1 ), new PBUnboundedLongArray( new PBLong[] { ll_evt_count } )] = (PBAny)ls_lev;
					}
				}
				while ( !((int) c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt( 0 )) );
				// Closing the cursor lets the next id's pass reuse the same cursor name.
				PBSQL.Close( PBSession.CurrentSession.rtthis, cursor_2 );
			}
		}
		// Second pass: change records from pb_audit for the same ids. The record key is passed as
		// a string and the entity is compared with the upper-cased entity column.
		if ( PBSystemFunctions.UpperBound( (PBArray)ll_evts ) > (PBLong)new PBInt( 0 ) ) 
		{
			for( ll_evt_id = (PBLong)new PBInt( 1 ); ll_evt_id <= PBSystemFunctions.UpperBound( (PBArray)ll_evts ); ll_evt_id = ll_evt_id + (PBLong)1 )
			{
				ls_key = PBSystemFunctions.String( (PBAny)(PBLong)((PBArray)ll_evts)[ll_evt_id] );
				ls_ctuple = (PBString)((PBArray)ls_entity_type)[ll_evt_id];
				ls_lev = (PBString)((PBArray)ls_audit_lev)[ll_evt_id];
				// Now get the audit details
				cursor_3 = new DBCursor( "__DBVARPrefix_c3", new string[] { "select date_time_stamp,user_id,change_field,old_data,new_data,operation from pb_audit where record_key = ", " and upper (entity)= ", " order by date_time_stamp desc " }, new IPBValue[] { ls_key, ls_ctuple }, c__traveller.GetCurrentApplication().sqlca );
				if (cursor_3 == null)
				  cursor_3 = new DBCursor( "__DBVARPrefix_c3", new string[] { "select date_time_stamp,user_id,change_field,old_data,new_data,operation from pb_audit where record_key = ", " and upper (entity)= ", " order by date_time_stamp desc " }, new IPBValue[] { ls_key, ls_ctuple }, c__traveller.GetCurrentApplication().sqlca );
				// Rows come back newest first, but the final order is set by the sort after both
				// passes.
				PBSQL.Open( PBSession.CurrentSession.rtthis, cursor_3 );
				// Get the data
				do
				{
					IPBValue[] lv_fetch = new IPBValue[] { ldt_stamp, ls_j, ls_cfield, ls_oldval, ls_nwval, ls_audit };
					PBSQL.Fetch( PBSession.CurrentSession.rtthis, cursor_3, new DBStatement( new DBOutputVarInfo[] { new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ) }, DBFetchDirection.Next ), new PBDataType[] { PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, lv_fetch ); 
					ldt_stamp = (PBDateTime)lv_fetch[0];
					ls_j = (PBString)lv_fetch[1];
					ls_cfield = (PBString)lv_fetch[2];
					ls_oldval = (PBString)lv_fetch[3];
					ls_nwval = (PBString)lv_fetch[4];
					ls_audit = (PBString)lv_fetch[5];
					// Only a successful fetch adds a row. The loop ends at the first non-zero
					// SQLCode.
					if ((int) c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt( 0 ))
					{
						ll_evt_count = lds.InsertRow( new PBLong( 0 ) );
						ls_ooval = new PBString( "" );
						// For audit rows the name is matched on user_id, ignoring case. Unlike
						// events, there is no fallback when the name is empty, so the officer may
						// be blank.
						if ( ! (PBSystemFunctions.IsNull( (PBAny)ls_j ) || ls_j == new PBString( "" )) ) 
						{
                            // select the name from sr_responsible
							ls_last_nm = new PBString( "" );
							ls_frst_nm = new PBString( "" );
							IPBValue[] lv_names = new IPBValue[] { ls_last_nm, ls_frst_nm };
							PBSQL.Select( PBSession.CurrentSession.rtthis, new DBStatement( new DBStatement( new string[] { "select surname,given_names     from sr_responsible    where upper (user_id)= upper (", ")" }, new IPBValue[] { ls_j } ), new DBOutputVarInfo[] { new DBOutputVarInfo( false ), new DBOutputVarInfo( false ) } ), new IPBValue[] { ls_j }, lv_names, new PBDataType[] { PBDataType.String, PBDataType.String }, transaction );
							ls_last_nm = (PBString)lv_names[0];
							ls_frst_nm = (PBString)lv_names[1];
							if (PBSystemFunctions.IsNull( (PBAny)ls_last_nm ))
								ls_last_nm = new PBString( "" );
							if (PBSystemFunctions.IsNull( (PBAny)ls_frst_nm ))
								ls_frst_nm = new PBString( "" );
							ls_ooval = PBSystemFunctions.Trim( ls_frst_nm+new PBString( " " )+ls_last_nm );
						}
						// Null operation, old and new values become empty strings so that the
						// description text stays non-null.
						if (PBSystemFunctions.IsNull( (PBAny)ls_audit ))
							ls_audit = new PBString( "" );
						if (PBSystemFunctions.IsNull( (PBAny)ls_oldval ))
							ls_oldval = new PBString( "" );
						if (PBSystemFunctions.IsNull( (PBAny)ls_nwval ))
							ls_nwval = new PBString( "" );
						ls_desc = new PBString( "" );
						// The operation code is upper-cased, so "m" and "M" both give "MODIFY: ".
						// An unknown code gives no prefix.
						if ( ls_audit != new PBString( "" ) ) 
						{
							if ( PBSystemFunctions.Upper( ls_audit ) == new PBString( "A" ) ) 
							{
							    ls_desc = new PBString( "ADD: " );
							}
							else 
							{
								if ( PBSystemFunctions.Upper( ls_audit ) == new PBString( "M" ) ) 
								{
								    ls_desc = new PBString( "MODIFY: " );
								}
								else 
								{
									if ( PBSystemFunctions.Upper( ls_audit ) == new PBString( "D" ) ) 
									{
									    ls_desc = new PBString( "DELETE: " );
									}
								}
							}
						}
						// Example: operation "m", new value "5", old value "3" gives "MODIFY: New
						// Data: 5; Old Data: 3".
						ls_desc = ls_desc+new PBString( "New Data: " )+ls_nwval+new PBString( "; " )+new PBString( "Old Data: " )+ls_oldval;
						((PBExtObject)lds.Object)[new PBString( "audit_date" ), new PBUInt( 1 ), new PBUnboundedLongArray( new PBLong[] { ll_evt_count } )] = (PBAny)ldt_stamp;
						((PBExtObject)lds.Object)[new PBString( "audit_field" ), new PBUInt( 1 ), new PBUnboundedLongArray( new PBLong[] { ll_evt_count } )] = (PBAny)ls_cfield;
						((PBExtObject)lds.Object)[new PBString( "audit_officer" ), new PBUInt( 1 ), new PBUnboundedLongArray( new PBLong[] { ll_evt_count } )] = (PBAny)ls_ooval;
						((PBExtObject)lds.Object)[new PBString( "audit_description" ), new PBUInt( 1 ), new PBUnboundedLongArray( new PBLong[] { ll_evt_count } )] = (PBAny)ls_desc;
						((PBExtObject)lds.Object)[new PBString( "audit_type" ), new PBUInt( 1 ), new PBUnboundedLongArray( new PBLong[] { ll_evt_count } )] = (PBAny)new PBString( "AUDIT" );
						((PBExtObject)lds.Object)[new PBString( "audit_level" ), new PBUInt( 1 ), new PBUnboundedLongArray( new PBLong[] { ll_evt_count } )] = (PBAny)ls_lev;
					}
				}
				while ( !((int) c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt( 0 )) );
				// The date sort below merges rows from both passes. Before it, all event rows come
				// before all audit rows.
				PBSQL.Close( PBSession.CurrentSession.rtthis, cursor_3 );
			}
		}
	    // We need to sort our audit list by date as we are dealing with multiple tables
	  	lds.SetSort( new PBString( "audit_date desc" ) );
		lds.Sort();
		// After sorting, datastore row i becomes element i of audit_dets, read with the flag that
		// reads each row's current value.
		if ( lds.RowCount() > (PBLong)new PBInt( 0 ) ) 
		{
			for( ll_row = (PBLong)new PBInt( 1 ); ll_row <= lds.RowCount(); ll_row = ll_row + (PBLong)1 )
			{
				ldt_stamp = (PBDateTime)((PBExtObject)lds.Object)[new PBString( "audit_date" ), new PBUInt( 1 ), new PBUnboundedLongArray( new PBLong[] { ll_row } ), PBBoolean.True];
				ls_cfield = (PBString)((PBExtObject)lds.Object)[new PBString( "audit_field" ), new PBUInt( 1 ), new PBUnboundedLongArray( new PBLong[] { ll_row } ), PBBoolean.True];
				ls_ooval = (PBString)((PBExtObject)lds.Object)[new PBString( "audit_officer" ), new PBUInt( 1 ), new PBUnboundedLongArray( new PBLong[] { ll_row } ), PBBoolean.True];
				ls_desc = (PBString)((PBExtObject)lds.Object)[new PBString( "audit_description" ), new PBUInt( 1 ), new PBUnboundedLongArray( new PBLong[] { ll_row } ), PBBoolean.True];
				ls_ctype = (PBString)((PBExtObject)lds.Object)[new PBString( "audit_type" ), new PBUInt( 1 ), new PBUnboundedLongArray( new PBLong[] { ll_row } ), PBBoolean.True];
				ls_lev = (PBString)((PBExtObject)lds.Object)[new PBString( "audit_level" ), new PBUInt( 1 ), new PBUnboundedLongArray( new PBLong[] { ll_row } ), PBBoolean.True];
				((c__audit_details)((PBArray)audit_list.audit_dets)[audit_list.audit_dets.Extend( (int) ll_row )]).audit_date = ldt_stamp;
				((c__audit_details)((PBArray)audit_list.audit_dets)[audit_list.audit_dets.Extend( (int) ll_row )]).audit_field = ls_cfield;
				((c__audit_details)((PBArray)audit_list.audit_dets)[audit_list.audit_dets.Extend( (int) ll_row )]).audit_officer = ls_ooval;
				((c__audit_details)((PBArray)audit_list.audit_dets)[audit_list.audit_dets.Extend( (int) ll_row )]).audit_description = ls_desc;
				((c__audit_details)((PBArray)audit_list.audit_dets)[audit_list.audit_dets.Extend( (int) ll_row )]).audit_type = ls_ctype;
				((c__audit_details)((PBArray)audit_list.audit_dets)[audit_list.audit_dets.Extend( (int) ll_row )]).audit_level = ls_lev;
			}
		}
		// The second connection is stopped only here, after all lookups that use it are done.
		PBSQL.Stop( PBSession.CurrentSession.rtthis, transaction );

		// On success, no status or message is set on audit_list here. Only audit_dets is filled.
		return audit_list;
	}
}
