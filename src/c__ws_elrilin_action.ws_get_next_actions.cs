/*
 * Answers a web service call asking which actions follow when a given outcome is recorded against
 * one action of a request, and what would then happen to the request. The caller's login is
 * checked first; on failure only the login status and message are returned. For any outcome other
 * than NORESPONSE, the method reads the request's service, request and function codes and the
 * current action's position. It then walks a dynamic cursor over sr_req_profile for the rows that
 * follow that position, and fills three aligned arrays on the result: next action codes, names and
 * officer descriptions. Last, it uses the completion code, the status type and a count of the
 * request's other open actions to choose a request_status message.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_elrilin_action : PBNonVisualObject
{
	[PBFunction(@"ws_get_next_actions", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__next_action_details ws_get_next_actions(PBString user_id, PBString password, PBLong request_id, PBLong action_id, PBString outcome_code, PBString resubmit_ind)
	{
		PBLong ws_status_num = PBLong.DefaultValue;
		PBLong actcount = PBLong.DefaultValue;
		PBLong action_nr = PBLong.DefaultValue;
		// Parallel one-based arrays indexed by actcount; every row the cursor keeps adds exactly
		// one entry to each of them, so position n means the same next action in every array.
		PBUnboundedLongArray action_nbrs = new PBUnboundedLongArray();
		PBLong pos_no = PBLong.DefaultValue;
		PBLong idnr = PBLong.DefaultValue;
		PBString servicecode = PBString.DefaultValue;
		PBString reqcode = PBString.DefaultValue;
		PBString functioncode = PBString.DefaultValue;
		PBString assigncode = PBString.DefaultValue;
		PBString areaofficer = PBString.DefaultValue;
		PBString truefalseind = PBString.DefaultValue;
		PBString resp_code = PBString.DefaultValue;
		PBString responsible_code = PBString.DefaultValue;
		PBString ws_message = PBString.DefaultValue;
		PBUnboundedStringArray respcodearray = new PBUnboundedStringArray();
		PBUnboundedStringArray statuscodearray = new PBUnboundedStringArray();
		PBString assigncodein = PBString.DefaultValue;
		PBString assignname = PBString.DefaultValue;
		PBUnboundedStringArray actioncodearray = new PBUnboundedStringArray();
		PBUnboundedStringArray actionnamearray = new PBUnboundedStringArray();
		PBString cap_act_name = PBString.DefaultValue;
		PBString responsible_name = PBString.DefaultValue;
		PBUnboundedStringArray nextactionofficerarray = new PBUnboundedStringArray();
		PBString surname = PBString.DefaultValue;
		PBString givennames = PBString.DefaultValue;
		PBString statuscodevar = PBString.DefaultValue;
		PBString comp_status_code = PBString.DefaultValue;
		PBString comp_truefalseind = PBString.DefaultValue;
		PBString finalisedind = PBString.DefaultValue;
		PBString status_resubmit_ind = PBString.DefaultValue;
		PBString sqlstatement = PBString.DefaultValue;
		PBString assign_code = PBString.DefaultValue;
		PBLong nrofopenactions = PBLong.DefaultValue;
		PBBoolean validated = PBBoolean.DefaultValue;
		// Second transaction, configured from sqlca, which the name lookups inside the cursor loop
		// use. The loop's exit test reads sqlca.SQLCode, so keeping those lookups off sqlca leaves
		// the last fetch's code intact.
		PBTransaction useTransaction = null;
		IPBValue[] sqlparams = null;
		IPBValue[] outputvalues = null;
		// Created before any check so that every return path, including a failed login, has an
		// object to hand back.
		c__next_action_details next_action = (c__next_action_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__next_action_details));
		c__login_result login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		DBCursor mycursor = null;

		// A clone of the login result is kept, so later reads come from this copy.
		login_result = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		validated = login_result.validated;
		ws_status_num = login_result.ws_status;

		// On a failed login only ws_status and ws_message are filled; the action arrays stay empty
		// and request_status is never set.
		if( validated == new PBBoolean( false ) ){
			ws_message = login_result.ws_message;

			next_action.ws_status = ws_status_num;
			next_action.ws_message = ws_message;
			return next_action;
		} 	
		// End Of If 


		if( PBSystemFunctions.IsNull( outcome_code ) || outcome_code == new PBString( "" ) ){
			// A null or empty outcome counts as NORESPONSE. The test below uses Upper, so a
			// lower-case "noresponse" also takes the branch that does no database work.
			outcome_code = new PBString( "NORESPONSE" );
		} 	
		// End Of If 


		if( PBSystemFunctions.Upper( outcome_code ) != new PBString( "NORESPONSE" ) ){


			// The new transaction copies only DBMS, Database, ServerName and DBParm from sqlca.
			// Anything else sqlca carries is not copied over.
			useTransaction = (PBTransaction)base.CreateInstance(typeof(PBTransaction));
			((PBTransaction)useTransaction).DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
			((PBTransaction)useTransaction).Database = c__traveller.GetCurrentApplication().sqlca.Database;
			((PBTransaction)useTransaction).ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
			((PBTransaction)useTransaction).DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;

			// Starts useTransaction for the loop lookups; it is stopped right after the cursor is
			// closed, before the final status queries, which run on sqlca.
			PBSQL.Start(PBSession.CurrentSession.rtthis, useTransaction, (bool)c__traveller.GetCurrentApplication().FreeDBLibraries);

			if( resubmit_ind == new PBString( "" ) ){
				// Only the empty string is replaced. Further down, only a value of "Y" forces the
				// resubmit wording.
				resubmit_ind = new PBString( "N" );
			} 	
			// End Of If 


			outputvalues = new IPBValue[] {servicecode
					, reqcode
					, functioncode
					};
			PBSQL.Select(PBSession.CurrentSession.rtthis, //PBSQL select
					new DBStatement( new DBStatement( new string[] {
					@"select service_code,request_code,function_code     from sr_requests    where request_id = "
					, " "
					},new IPBValue[] {request_id
					}), new DBOutputVarInfo[] {
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false)
					}),
					new IPBValue[] {request_id
					}, outputvalues, new PBDataType[]{
					PBDataType.STRING
					, PBDataType.STRING
					, PBDataType.STRING}, c__traveller.GetCurrentApplication().sqlca);
			// PBSQL.Select writes the fetched values into the outputvalues array, so each result
			// is copied back out of it by position. The array is rebuilt before every query.
			servicecode = (PBString)outputvalues[0];
			reqcode = (PBString)outputvalues[1];
			functioncode = (PBString)outputvalues[2];

			outputvalues = new IPBValue[] {pos_no
					, assign_code
					};
			// Reads the current action's profile position and its reason_assigned code. pos_no
			// becomes the after_pos_no key of the cursor, and assign_code later keys the
			// completion-code lookup.
			PBSQL.Select(PBSession.CurrentSession.rtthis, //PBSQL select
					new DBStatement( new DBStatement( new string[] {
					@"select position_no,reason_assigned     from sr_assigned_to    where request_id = "
					, @"    and action_id = "
					, " "
					},new IPBValue[] {request_id
					, action_id
					}), new DBOutputVarInfo[] {
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false)
					}),
					new IPBValue[] {request_id
					, action_id
					}, outputvalues, new PBDataType[]{
					PBDataType.LONG
					, PBDataType.STRING}, c__traveller.GetCurrentApplication().sqlca);
			pos_no = (PBLong)outputvalues[0];
			assign_code = (PBString)outputvalues[1];

			// truefalseind starts as "Y", meaning the function code takes part in matching. It
			// becomes "N" when the request has no function code or when oride_ind is "N"; a null
			// or empty oride_ind falls back to "Y".
			truefalseind = new PBString( "Y" );

			if( PBSystemFunctions.IsNull( functioncode ) || functioncode == new PBString( "" ) ){
				truefalseind = new PBString( "N" );
			}else{

				outputvalues = new IPBValue[] {truefalseind
						};
				PBSQL.Select(PBSession.CurrentSession.rtthis, //PBSQL select
						new DBStatement( new DBStatement( new string[] {
						@"select oride_ind     from sr_request_fncts    where service_code = "
						, @"    and request_code = "
						, @"    and function_code = "
						, " "
						},new IPBValue[] {servicecode
						, reqcode
						, functioncode
						}), new DBOutputVarInfo[] {
						new DBOutputVarInfo(false)
						}),
						new IPBValue[] {servicecode
						, reqcode
						, functioncode
						}, outputvalues, new PBDataType[]{
						PBDataType.STRING}, c__traveller.GetCurrentApplication().sqlca);
				truefalseind = (PBString)outputvalues[0];

				if( PBSystemFunctions.IsNull( truefalseind ) || truefalseind == new PBString( "" ) ){
					truefalseind = new PBString( "Y" );
				} 	
				// End Of If 


			} 	
			// End Of If 


			if( truefalseind == new PBString( "N" ) ){
				// With the function code turned off, it is blanked so that later lookups keyed on
				// functioncode use the empty string.
				functioncode = new PBString( "" );
			} 	
			// End Of If 


			if( truefalseind == new PBString( "N" ) ){
				// Without a function code, profile rows whose function_code is empty, one space or
				// null all match, and three parameters are bound. The other branch binds four. In
				// both, the order of sqlparams must follow the order of the ? placeholders.
				sqlstatement = new PBString( "SELECT position_no, after_pos_no_outcome, "
						) + new PBString( "assign_code, responsible_code, weekend_ind, in_id_no from sr_req_profile "
						) + new PBString( "WHERE service_code = ? "
						) + new PBString( "AND request_code = ? "
						) + new PBString( "AND (function_code = '' or function_code = ' ' or function_code is null) "
						) + new PBString( "AND after_pos_no = ?");
				sqlparams = new IPBValue[] {servicecode, reqcode, pos_no};
			}else{
				sqlstatement = new PBString( "SELECT position_no, after_pos_no_outcome, "
						) + new PBString( "assign_code, responsible_code, weekend_ind, in_id_no from sr_req_profile "
						) + new PBString( "WHERE service_code = ? "
						) + new PBString( "AND request_code = ? "
						) + new PBString( "AND function_code = ? "
						) + new PBString( "AND after_pos_no = ?");
				sqlparams = new IPBValue[] {servicecode, reqcode, functioncode, pos_no};
			} 	
			// End Of If 


			mycursor = new DBCursor("__DBVARPrefix_mycursor", c__traveller.GetCurrentApplication().sqlsa);
			#pragma warning disable 612,618
			// The statement is prepared into sqlsa, the same dynamic area the cursor was declared
			// on; the open below binds sqlparams to it.
			PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, sqlstatement.Value //PBSQL prepare
					, c__traveller.GetCurrentApplication().sqlca);
			#pragma warning restore 612,618
			if(mycursor == null){
				mycursor = new DBCursor("__DBVARPrefix_mycursor", c__traveller.GetCurrentApplication().sqlsa);
			} 	
			// End Of If 


			PBSQL.OpenDynamically3(PBSession.CurrentSession.rtthis //PBSQL open
					, mycursor, new DBStatement("__DBVARPrefix_mycursor"), sqlparams);
			// The fetch runs before the exit test, so a row is used only when SQLCode is 0. The
			// first nonzero code ends the loop, whether that is end of data or an error.
			do {
				outputvalues = new IPBValue[] {action_nr
						, statuscodevar
						, assigncode
						, resp_code
						, areaofficer
						, idnr
						};
				PBSQL.Fetch(PBSession.CurrentSession.rtthis 
						, (DBDeclaration)(DBCursor)mycursor, 
						new DBStatement( new DBOutputVarInfo[] {
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false)
						}, DBFetchDirection.NEXT), new PBDataType[]{
						PBDataType.LONG
						, PBDataType.STRING
						, PBDataType.STRING
						, PBDataType.STRING
						, PBDataType.STRING
						, PBDataType.LONG}, outputvalues);
				// The columns land in order: position_no goes to action_nr, after_pos_no_outcome
				// to statuscodevar, assign_code to assigncode, responsible_code to resp_code,
				// weekend_ind to areaofficer and in_id_no to idnr.
				action_nr = (PBLong)outputvalues[0];
				statuscodevar = (PBString)outputvalues[1];
				assigncode = (PBString)outputvalues[2];
				resp_code = (PBString)outputvalues[3];
				areaofficer = (PBString)outputvalues[4];
				idnr = (PBLong)outputvalues[5];

				if( c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt( 0 ) ){

					// A null or single-space outcome is turned into "", which the next test treats
					// as a row that applies to every outcome.
					if( PBSystemFunctions.IsNull( statuscodevar ) || statuscodevar == new PBString( " " ) ){
						statuscodevar = new PBString( "" );
					} 	
					// End Of If 


					if( statuscodevar == new PBString( "" ) || statuscodevar == outcome_code ){

						// Keeps rows with a blank outcome or one equal to outcome_code as passed
						// in. For outcome "APPROVED" and rows with outcomes "", "APPROVED" and
						// "REJECTED", the first two are kept and actcount ends at 2.
						actcount ++;
						((PBArray)action_nbrs)[((PBUnboundedArray)action_nbrs).Extend((int)actcount)] = action_nr;
						((PBArray)statuscodearray)[((PBUnboundedArray)statuscodearray).Extend((int)actcount)] = statuscodevar;
						((PBArray)actioncodearray)[((PBUnboundedArray)actioncodearray).Extend((int)actcount)] = assigncode;
						((PBArray)respcodearray)[((PBUnboundedArray)respcodearray).Extend((int)actcount)] = resp_code;

						// Looks up the display name of the row's assign code. It runs on
						// useTransaction, so sqlca.SQLCode still holds the fetch result when the
						// loop condition reads it.
						outputvalues = new IPBValue[] {assignname
								};
						PBSQL.Select(PBSession.CurrentSession.rtthis, //PBSQL select
								new DBStatement( new DBStatement( new string[] {
								@"select assign_name     from sr_actn_reqd_code    where service_code = "
								, @"    and request_code = "
								, @"    and function_code = "
								, @"    and assign_code = "
								, " "
								},new IPBValue[] {servicecode
								, reqcode
								, functioncode
								, assigncode
								}), new DBOutputVarInfo[] {
								new DBOutputVarInfo(false)
								}),
								new IPBValue[] {servicecode
								, reqcode
								, functioncode
								, assigncode
								}, outputvalues, new PBDataType[]{
								PBDataType.STRING}, useTransaction);
						assignname = (PBString)outputvalues[0];

						((PBArray)actionnamearray)[((PBUnboundedArray)actionnamearray).Extend((int)actcount)] = assignname;
						// Cleared for each kept row, so a row that matches no naming rule stores
						// "" rather than the previous row's officer.
						responsible_name = new PBString( "" );
						surname = new PBString( "" );
						givennames = new PBString( "" );

						// A named responsible officer gives "given surname", with a null part read
						// as "". For example, given "G" and surname "S" make "G S", and
						// areaofficer "C" turns this into "Area Officer (Default: G S)".
						if( !(PBSystemFunctions.IsNull( resp_code ) || resp_code == new PBString( "" )) ){

							outputvalues = new IPBValue[] {surname
									, givennames
									};
							PBSQL.Select(PBSession.CurrentSession.rtthis, //PBSQL select
									new DBStatement( new DBStatement( new string[] {
									@"select surname,given_names     from sr_responsible    where responsible_code = "
									, " "
									},new IPBValue[] {resp_code
									}), new DBOutputVarInfo[] {
									new DBOutputVarInfo(false),
									new DBOutputVarInfo(false)
									}),
									new IPBValue[] {resp_code
									}, outputvalues, new PBDataType[]{
									PBDataType.STRING
									, PBDataType.STRING}, useTransaction);
							surname = (PBString)outputvalues[0];
							givennames = (PBString)outputvalues[1];

							if( PBSystemFunctions.IsNull( surname ) ){
								surname = new PBString( "" );
							} 	
							// End Of If 


							if( PBSystemFunctions.IsNull( givennames ) ){
								givennames = new PBString( "" );
							} 	
							// End Of If 


							responsible_name = givennames + new PBString( " " ) + surname;

							if( areaofficer == new PBString( "C" ) ){

								responsible_name = new PBString( "Area Officer (Default: " ) + responsible_name + new PBString( ")" );
							} 	
							// End Of If 


						}else{

							// With no responsible code, areaofficer picks a role label. Code "N"
							// with idnr above 0 instead builds a name from another profile
							// position. Any other code, or "N" with idnr of 0 or less, leaves the
							// name "".
							PBString switchvar = areaofficer;
							if( switchvar == new PBString( "A" ) ){
								responsible_name = new PBString( "Previous Action Officer" );

							} else if( switchvar == new PBString( "I" ) ){
								responsible_name = new PBString( "Input Officer" );

							} else if( switchvar == new PBString( "R" ) ){
								responsible_name = new PBString( "Request Officer" );

							} else if( switchvar == new PBString( "C" ) ){
								responsible_name = new PBString( "Area Officer" );

							} else if( switchvar == new PBString( "F" ) ){
								responsible_name = new PBString( "Facility Officer" );

							} else if( switchvar == new PBString( "K" ) ){
								responsible_name = new PBString( "Adhoc Officer" );

							} else if( switchvar == new PBString( "N" ) && idnr > new PBInt( 0 ) ){

								// Reads the profile row at position idnr under the same service,
								// request and function codes, to find whose action or officer this
								// row refers to.
								outputvalues = new IPBValue[] {assigncodein
										, responsible_code
										};
								PBSQL.Select(PBSession.CurrentSession.rtthis, //PBSQL select
										new DBStatement( new DBStatement( new string[] {
										@"select assign_code,responsible_code     from sr_req_profile    where service_code = "
										, @"    and request_code = "
										, @"    and function_code = "
										, @"    and position_no = "
										, " "
										},new IPBValue[] {servicecode
										, reqcode
										, functioncode
										, idnr
										}), new DBOutputVarInfo[] {
										new DBOutputVarInfo(false),
										new DBOutputVarInfo(false)
										}),
										new IPBValue[] {servicecode
										, reqcode
										, functioncode
										, idnr
										}, outputvalues, new PBDataType[]{
										PBDataType.STRING
										, PBDataType.STRING}, useTransaction);
								assigncodein = (PBString)outputvalues[0];
								responsible_code = (PBString)outputvalues[1];

								// The action name is fetched only when that profile row has an
								// assign code; a null name becomes "".
								if( !(PBSystemFunctions.IsNull( assigncodein ) || assigncodein == new PBString( "" )) ){

									outputvalues = new IPBValue[] {cap_act_name
											};
									PBSQL.Select(PBSession.CurrentSession.rtthis, //PBSQL select
											new DBStatement( new DBStatement( new string[] {
											@"select assign_name     from sr_actn_reqd_code    where service_code = "
											, @"    and request_code = "
											, @"    and function_code = "
											, @"    and assign_code = "
											, " "
											},new IPBValue[] {servicecode
											, reqcode
											, functioncode
											, assigncodein
											}), new DBOutputVarInfo[] {
											new DBOutputVarInfo(false)
											}),
											new IPBValue[] {servicecode
											, reqcode
											, functioncode
											, assigncodein
											}, outputvalues, new PBDataType[]{
											PBDataType.STRING}, useTransaction);
									cap_act_name = (PBString)outputvalues[0];

									if( PBSystemFunctions.IsNull( cap_act_name ) ){
										cap_act_name = new PBString( "" );
									} 	
									// End Of If 


								} 	
								// End Of If 


								responsible_name = cap_act_name;

								// With a responsible officer on that row, the name becomes
								// "<action name> (G S, ID No:12)" for idnr 12.
								if( !(PBSystemFunctions.IsNull( responsible_code ) || responsible_code == new PBString( "" )) ){

									cap_act_name = new PBString( "" );

									outputvalues = new IPBValue[] {surname
											, givennames
											};
									PBSQL.Select(PBSession.CurrentSession.rtthis, //PBSQL select
											new DBStatement( new DBStatement( new string[] {
											@"select surname,given_names     from sr_responsible    where responsible_code = "
											, " "
											},new IPBValue[] {responsible_code
											}), new DBOutputVarInfo[] {
											new DBOutputVarInfo(false),
											new DBOutputVarInfo(false)
											}),
											new IPBValue[] {responsible_code
											}, outputvalues, new PBDataType[]{
											PBDataType.STRING
											, PBDataType.STRING}, useTransaction);
									surname = (PBString)outputvalues[0];
									givennames = (PBString)outputvalues[1];

									if( PBSystemFunctions.IsNull( surname ) ){
										surname = new PBString( "" );
									} 	
									// End Of If 


									if( PBSystemFunctions.IsNull( givennames ) ){
										givennames = new PBString( "" );
									} 	
									// End Of If 


									cap_act_name = givennames + new PBString( " " ) + surname;




									responsible_name += new PBString( " (" ) + cap_act_name + new PBString( ", ID No:" ) + PBSystemFunctions.String(idnr) + new PBString( ")" );
								}else{

									// With no responsible officer, cap_act_name and " (Officer, ID
									// No:" plus idnr and ")" are appended to the name already
									// assigned.
									responsible_name += cap_act_name + new PBString( " (Officer, ID No:" ) + PBSystemFunctions.String(idnr) + new PBString( ")" );
								} 	
								// End Of If 


							} 	
							// End Of If 


						} 	
						// End Of If 


						((PBArray)nextactionofficerarray)[((PBUnboundedArray)nextactionofficerarray).Extend((int)actcount)] = responsible_name;
					} 	
					// End Of If 


				} 	
				// End Of If 

			}while(!( c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt( 0 ) ));
			// The cursor is closed first and useTransaction stopped after it; the queries that
			// follow run on sqlca only.
			PBSQL.Close(PBSession.CurrentSession.rtthis, (DBDeclaration)(DBCursor)mycursor);
			PBSQL.Stop(PBSession.CurrentSession.rtthis, useTransaction);
			((PBArray)next_action.next_action_code).AssignFrom((PBArray)actioncodearray);
			((PBArray)next_action.next_action_name).AssignFrom((PBArray)actionnamearray);
			((PBArray)next_action.next_action_officer).AssignFrom((PBArray)nextactionofficerarray);

			// Reads the status code that this outcome gives the current action's assign code. It
			// matches on the function code when truefalseind is "Y", and on a blank, single-space
			// or null function_code otherwise.
			if( truefalseind == new PBString( "Y" ) ){

				outputvalues = new IPBValue[] {comp_status_code
						, comp_truefalseind
						};
				PBSQL.Select(PBSession.CurrentSession.rtthis, //PBSQL select
						new DBStatement( new DBStatement( new string[] {
						@"select status_code,true_false_ind     from sr_actn_comp_code    where service_code = "
						, @"    and request_code = "
						, @"    and function_code = "
						, @"    and assign_code = "
						, @"    and action_code = "
						, " "
						},new IPBValue[] {servicecode
						, reqcode
						, functioncode
						, assign_code
						, outcome_code
						}), new DBOutputVarInfo[] {
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false)
						}),
						new IPBValue[] {servicecode
						, reqcode
						, functioncode
						, assign_code
						, outcome_code
						}, outputvalues, new PBDataType[]{
						PBDataType.STRING
						, PBDataType.STRING}, c__traveller.GetCurrentApplication().sqlca);
				comp_status_code = (PBString)outputvalues[0];
				comp_truefalseind = (PBString)outputvalues[1];

			}else{

				cap_act_name = new PBString( "" );

				outputvalues = new IPBValue[] {comp_status_code
						, comp_truefalseind
						};
				PBSQL.Select(PBSession.CurrentSession.rtthis, //PBSQL select
						new DBStatement( new DBStatement( new string[] {
						@"select status_code,true_false_ind     from sr_actn_comp_code    where service_code = "
						, @"    and request_code = "
						, @"    and (function_code = '' or function_code = ' ' or function_code is null)   and assign_code = "
						, @"    and action_code = "
						, " "
						},new IPBValue[] {servicecode
						, reqcode
						, assign_code
						, outcome_code
						}), new DBOutputVarInfo[] {
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false)
						}),
						new IPBValue[] {servicecode
						, reqcode
						, assign_code
						, outcome_code
						}, outputvalues, new PBDataType[]{
						PBDataType.STRING
						, PBDataType.STRING}, c__traveller.GetCurrentApplication().sqlca);
				comp_status_code = (PBString)outputvalues[0];
				comp_truefalseind = (PBString)outputvalues[1];

			} 	
			// End Of If 


			outputvalues = new IPBValue[] {finalisedind
					, status_resubmit_ind
					};
			// The status type of that completion code tells whether the action is finalised and
			// whether it is to be resubmitted.
			PBSQL.Select(PBSession.CurrentSession.rtthis, //PBSQL select
					new DBStatement( new DBStatement( new string[] {
					@"select finalised_ind,resubmit_ind     from sr_status_types    where status_code = "
					, " "
					},new IPBValue[] {comp_status_code
					}), new DBOutputVarInfo[] {
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false)
					}),
					new IPBValue[] {comp_status_code
					}, outputvalues, new PBDataType[]{
					PBDataType.STRING
					, PBDataType.STRING}, c__traveller.GetCurrentApplication().sqlca);
			finalisedind = (PBString)outputvalues[0];
			status_resubmit_ind = (PBString)outputvalues[1];

			if( resubmit_ind == new PBString( "Y" ) ){
				// A caller-supplied "Y" overrides the status type's resubmit flag. Any other value
				// keeps the flag read from the table.
				status_resubmit_ind = new PBString( "Y" );
			} 	
			// End Of If 


			if( finalisedind != new PBString( "Y" ) ){

				// An outcome that does not finalise the action stops here; the next-action arrays
				// have already been copied to the result.
				next_action.request_status = new PBString( "Request will remain open since this action taken does not finalise the Action." );
				return next_action;
			} 	
			// End Of If 


			nrofopenactions = new PBInt( 0 );

			outputvalues = new IPBValue[] {nrofopenactions
					};
			// Counts the request's other assignments still marked finalised_ind 'N', leaving out
			// the current action, since this call is asking about finalising that one.
			PBSQL.Select(PBSession.CurrentSession.rtthis, //PBSQL select
					new DBStatement( new DBStatement( new string[] {
					@"select Count (*)    from sr_assigned_to    where request_id = "
					, @" and    action_id <> "
					, @" and    finalised_ind = 'N' "
					},new IPBValue[] {request_id
					, action_id
					}), new DBOutputVarInfo[] {
					new DBOutputVarInfo(false)
					}),
					new IPBValue[] {request_id
					, action_id
					}, outputvalues, new PBDataType[]{
					PBDataType.LONG}, c__traveller.GetCurrentApplication().sqlca);
			nrofopenactions = (PBLong)outputvalues[0];

			// Any other open action keeps the request open whether or not next actions were found.
			// Only the resubmit flag changes the wording.
			if( nrofopenactions > new PBInt( 0 ) ){

				if( status_resubmit_ind == new PBString( "Y" ) ){
					next_action.request_status = new PBString( "Request will remain open (due to other open Action) and Action is tbo resubmitted." );
				}else{
					next_action.request_status = new PBString( "Request will remain open (due to other open Action) if this action taken is chosen." );
				} 	
				// End Of If 


				return next_action;
			} 	
			// End Of If 


			if( PBSystemFunctions.UpperBound((PBArray)actioncodearray) > new PBInt( 0 ) ){

				// Reached only when the action finalises and nothing else is open. The UpperBound
				// of actioncodearray equals actcount, so one or more kept cursor rows means new
				// actions will keep the request open.
				if( status_resubmit_ind == new PBString( "Y" ) ){

					next_action.request_status = new PBString( "Request will remain open as further Action will be created. Action is to be resubmitted" );

				}else{

					next_action.request_status = new PBString( "Request will remain open as further Action will be created if this action taken is chosen." );
				} 	
				// End Of If 


			}else{

				// No next actions and no other open actions: the request would be finalised, with
				// the wording set by the resubmit flag.
				if( status_resubmit_ind == new PBString( "Y" ) ){

					next_action.request_status = new PBString( "Request will be finalised and Action to be resubmitted." );

				}else{

					next_action.request_status = new PBString( "Request will be finalised if this action taken is chosen." );
				} 	
				// End Of If 


			} 	
			// End Of If 


		}else{

			// NORESPONSE path: no database work is done, the action arrays stay empty and
			// request_status is the empty string.
			next_action.request_status = new PBString( "" );
		} 	
		// End Of If 



		return next_action;
	}

}
