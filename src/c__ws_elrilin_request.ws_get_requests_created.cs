/*
 * Builds the list of service requests that the signed-in officer recorded today, for a web service
 * call. The user's credentials are checked first, and a failed login returns the list carrying
 * only its status and message. Otherwise the officer's responsible code is looked up and a cursor
 * walks today's requests received by that code. For each row, code columns are turned into
 * service, request and function names, a street address and a customer name by lookups on a second
 * transaction. Each resolved row is appended to the returned list.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;



	public partial class c__ws_elrilin_request: PBNonVisualObject
	{
		[PBFunctionAttribute("ws_get_requests_created", PBModifier.Default, PBFunctionType.Function)]
		public virtual c__requests_created_list ws_get_requests_created (PBString user_id, PBString password) {
			PBLong ws_status = PBLong.DefaultValue;
			// Counts fetched rows and gives the array size used when appending. It starts at the
			// PBLong default and is incremented before each append, so the first row is stored
			// with a count of 1.
			PBLong req_count = PBLong.DefaultValue;
			PBLong request_id = PBLong.DefaultValue;
			PBLong name_id = PBLong.DefaultValue;
			PBLong address_id = PBLong.DefaultValue;
			PBString service_code = PBString.DefaultValue;
			PBString request_code = PBString.DefaultValue;
			PBString function_code = PBString.DefaultValue;
			PBString reponse_code = PBString.DefaultValue;
			PBString count_only = PBString.DefaultValue;
			PBString service_name = PBString.DefaultValue;
			PBString request_name = PBString.DefaultValue;
			PBString function_name = PBString.DefaultValue;
			PBString location_address = PBString.DefaultValue;
			PBString ws_message = PBString.DefaultValue;
			PBString request_date = PBString.DefaultValue;
			PBString house_number = PBString.DefaultValue;
			PBString house_no_suffix = PBString.DefaultValue;
			PBString street_name = PBString.DefaultValue;
			PBString type_name = PBString.DefaultValue;
			PBString locality_name = PBString.DefaultValue;
			PBString surname = PBString.DefaultValue;
			PBString given_names = PBString.DefaultValue;
			PBString pref_title = PBString.DefaultValue;
			PBString customer_name = PBString.DefaultValue;
			PBBoolean validated = PBBoolean.DefaultValue;
			PBTransaction ws_db = default(PBTransaction);
			// The list is what gets returned on every path. The details object is one shared
			// buffer, refilled for each row and then cloned into the list.
			c__requests_created_list requests_created_list = (c__requests_created_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__requests_created_list));
			c__requests_created_details requests_created_details = (c__requests_created_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__requests_created_details));
			c__login_result login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
			DBCursor csr_officer_sr = null;

			// The login result is cloned, and its validated flag, status and message are copied
			// into locals. On failure the status and message are passed back unchanged.
			login_result = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
			validated = login_result.validated;
			ws_status = login_result.ws_status;
			ws_message = login_result.ws_message;
			if( validated == false )
			{
				requests_created_list.ws_status = ws_status;
				requests_created_list.ws_message = ws_message;
			}
			else
			{
				// Opens a second transaction with the same DBMS, database, login and DBParm as the
				// application's sqlca. The per-row lookups run on it, so they never write
				// sqlca.SQLCode, which the fetch loop below tests to decide when to stop.
				ws_db = (PBTransaction)CreateInstance(typeof(PBTransaction));
				ws_db.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
				ws_db.Database = c__traveller.GetCurrentApplication().sqlca.Database;
				ws_db.LogID = c__traveller.GetCurrentApplication().sqlca.LogID;
				ws_db.LogPass = c__traveller.GetCurrentApplication().sqlca.LogPass;
				ws_db.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
				PBSQL.Start(PBSession.CurrentSession.rtthis, ws_db, c__traveller.GetCurrentApplication().FreeDBLibraries);
				IPBValue[] officer_values = new IPBValue[] {reponse_code};
				PBSQL.Select
				(
					PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select responsible_code     from sr_responsible    where upper (user_id)= upper (", ")"}, new IPBValue[] {user_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}) 
					,new IPBValue[] {user_id}, officer_values, new PBDataType[] {PBDataType.cString}
					, c__traveller.GetCurrentApplication().sqlca
				);
				reponse_code = (PBString)officer_values[0];

				// Any nonzero SQLCode, whether no matching officer or a database error, reports
				// the same not-found message. The list then holds no rows.
				if( c__traveller.GetCurrentApplication().sqlca.SQLCode != 0 )
				{
					ws_status = -1;
					ws_message = "Error - Officer not found";
					requests_created_list.ws_status = ws_status;
					requests_created_list.ws_message = ws_message;
				}
				else
				{
					// Formats today as day, abbreviated month and four-digit year. This is meant
					// to equal the first 11 characters of the SQL Server style-13 conversion of
					// request_date, so only requests dated today match, whatever their time of
					// day.
					request_date = PBSystemFunctions.String(PBSystemFunctions.Today(), "dd mmm yyyy");
					// The cursor runs on sqlca and selects today's requests whose received_by
					// equals the officer's responsible code.
					csr_officer_sr = new DBCursor(@"__DBVARPrefix_c1", new string[] {"select request_id,service_code,request_code,function_code,name_id,location_id,count_only    from sr_requests where received_by = ", " and convert (varchar (11),request_date,13)= ", " "}, new IPBValue[] {reponse_code, request_date}, c__traveller.GetCurrentApplication().sqlca);
					if( null == csr_officer_sr )
						csr_officer_sr = new DBCursor(@"__DBVARPrefix_c1", new string[] {"select request_id,service_code,request_code,function_code,name_id,location_id,count_only    from sr_requests where received_by = ", " and convert (varchar (11),request_date,13)= ", " "}, new IPBValue[] {reponse_code, request_date}, c__traveller.GetCurrentApplication().sqlca);
					PBSQL.Open(PBSession.CurrentSession.rtthis, csr_officer_sr);
					// The loop body runs once before any test. The loop exits on the first nonzero
					// sqlca.SQLCode from a fetch, which is 100 at the end of the rows or negative
					// on an error. A row is used only when its fetch returned 0.
					do
					{
						IPBValue[] fetch_values = new IPBValue[] {request_id, service_code, request_code, function_code, name_id, address_id, count_only};
						PBSQL.Fetch(PBSession.CurrentSession.rtthis, csr_officer_sr, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new []{PBDataType.cLong, PBDataType.cString, PBDataType.cString, PBDataType.cString, PBDataType.cLong, PBDataType.cLong, PBDataType.cString}
							,fetch_values);
						request_id = (PBLong)fetch_values[0];
						service_code = (PBString)fetch_values[1];
						request_code = (PBString)fetch_values[2];
						function_code = (PBString)fetch_values[3];
						name_id = (PBLong)fetch_values[4];
						address_id = (PBLong)fetch_values[5];
						count_only = (PBString)fetch_values[6];
						if( c__traveller.GetCurrentApplication().sqlca.SQLCode == 0 )
						{
							req_count++;
							// Clears the names and address for each row, so a lookup that is
							// skipped cannot carry a value over from the previous request.
							service_name = "";
							request_name = "";
							function_name = "";
							customer_name = "";
							location_address = "";
							requests_created_details.request_id = request_id;
							// A null count_only is sent back as an empty string.
							if( PBSystemFunctions.IsNull(count_only) )
							{
								count_only = "";
							}

							IPBValue[] service_values = new IPBValue[] {service_name};
							PBSQL.Select
							(
								PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select service_name     from sr_service_types    where service_code = ", " "}, new IPBValue[] {service_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}) 
								,new IPBValue[] {service_code}, service_values, new PBDataType[] {PBDataType.cString}
								, ws_db
							);
							service_name = (PBString)service_values[0];

							IPBValue[] request_values = new IPBValue[] {request_name};
							PBSQL.Select
							(
								PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select request_name     from sr_request_types    where service_code = ", "    and request_code = ", " "}, new IPBValue[] {service_code, request_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}) 
								,new IPBValue[] {service_code, request_code}, request_values, new PBDataType[] {PBDataType.cString}
								, ws_db
							);
							request_name = (PBString)request_values[0];
							// The function name is looked up only when a non-empty function code
							// exists. Otherwise it stays empty from the reset above.
							if( !PBSystemFunctions.IsNull(function_code) && function_code != "" )
							{
								IPBValue[] function_values = new IPBValue[] {function_name};
								PBSQL.Select
								(
									PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select function_name     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " "}, new IPBValue[] {service_code, request_code, function_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}) 
									,new IPBValue[] {service_code, request_code, function_code}, function_values, new PBDataType[] {PBDataType.cString}
									, ws_db
								);
								function_name = (PBString)function_values[0];
							}
							requests_created_details.service_name = service_name;
							requests_created_details.request_name = request_name;
							requests_created_details.function_name = function_name;
							requests_created_details.count_only = count_only;
							location_address = "";
							// Address lookup happens only for a non-null, nonzero address_id. A
							// zero or null id leaves location_address empty.
							if( !(PBSystemFunctions.IsNull(address_id) | address_id == 0) )
							{
								IPBValue[] address_values = new IPBValue[] {house_number, house_no_suffix, street_name, type_name, locality_name};
								PBSQL.Select
								(
									PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select house_number,house_no_suffix,street_name,type_name,locality_name     from sr_new_address    where address_id = ", " "}, new IPBValue[] {address_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}) 
									,new IPBValue[] {address_id}, address_values, new PBDataType[] {PBDataType.cString, PBDataType.cString, PBDataType.cString, PBDataType.cString, PBDataType.cString}
									, ws_db
								);
								house_number = (PBString)address_values[0];
								house_no_suffix = (PBString)address_values[1];
								street_name = (PBString)address_values[2];
								type_name = (PBString)address_values[3];
								locality_name = (PBString)address_values[4];
								// Each null column becomes an empty string before the pieces are
								// joined. In PowerBuilder, concatenating a null makes the whole
								// result null.
								if( PBSystemFunctions.IsNull(house_number) )
								{
									house_number = "";
								}
								if( PBSystemFunctions.IsNull(house_no_suffix) )
								{
									house_no_suffix = "";
								}
								if( PBSystemFunctions.IsNull(street_name) )
								{
									street_name = "";
								}
								if( PBSystemFunctions.IsNull(type_name) )
								{
									type_name = "";
								}
								if( PBSystemFunctions.IsNull(locality_name) )
								{
									locality_name = "";
								}
								// A non-empty suffix that differs from house_number, ignoring
								// case, takes the place of the number. For example, number "12"
								// with suffix "12A" gives "12A", while suffix "12" leaves "12" as
								// it is.
								if( !(PBSystemFunctions.IsNull(house_no_suffix) | house_no_suffix == "" | PBSystemFunctions.Upper(house_number) == PBSystemFunctions.Upper(house_no_suffix)) )
								{
									house_number = house_no_suffix;
								}
								// The address is built only when the select found a row, for
								// example "12A" + " " + street + " " + type + " " + locality. The
								// pieces are separated by single spaces, and empty parts still
								// leave their spaces.
								if( ws_db.SQLCode == 0 )
								{
									location_address = (house_number + " " + street_name + " " + type_name + " " + locality_name);
								}
							}
							requests_created_details.location_address = location_address;

							customer_name = "";
							// The customer lookup follows the same pattern as the address lookup:
							// it is skipped for a null or zero name_id, and null columns are
							// blanked.
							if( !(PBSystemFunctions.IsNull(name_id) | name_id == 0) )
							{
								IPBValue[] name_values = new IPBValue[] {surname, given_names, pref_title};
								PBSQL.Select
								(
									PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select surname,given_names,pref_title     from sr_new_name    where name_id = ", " "}, new IPBValue[] {name_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}) 
									,new IPBValue[] {name_id}, name_values, new PBDataType[] {PBDataType.cString, PBDataType.cString, PBDataType.cString}
									, ws_db
								);
								surname = (PBString)name_values[0];
								given_names = (PBString)name_values[1];
								pref_title = (PBString)name_values[2];
								if( PBSystemFunctions.IsNull(surname) )
								{
									surname = "";
								}
								if( PBSystemFunctions.IsNull(given_names) )
								{
									given_names = "";
								}
								if( PBSystemFunctions.IsNull(pref_title) )
								{
									pref_title = "";
								}
								if( ws_db.SQLCode == 0 )
								{
									// Joins the name in title, given names, surname order, and
									// only when the name row was found.
									customer_name = (pref_title + " " + given_names + " " + surname);
								}
							}
							requests_created_details.customer_name = customer_name;
							((PBArray)requests_created_list.requests_created_dets)[requests_created_list.requests_created_dets.Extend((int)req_count)] = (c__requests_created_details)PBSystemFunctions.PBClone(requests_created_details);
						}
					} while(!(c__traveller.GetCurrentApplication().sqlca.SQLCode != 0));
					// The cursor is closed once the loop ends, whether on end of data or on an
					// error.
					PBSQL.Close(PBSession.CurrentSession.rtthis, csr_officer_sr);
				}
				PBSQL.Stop(PBSession.CurrentSession.rtthis, ws_db);
			}

			// On success the list holds one cloned details entry per fetched row. Its status and
			// message fields are set only on the failed-login and officer-not-found paths.
			return requests_created_list;
		}
	}

