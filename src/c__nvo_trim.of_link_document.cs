/*
 * Links a document record, identified by a numeric id, to a container record that carries a
 * request id in a user defined field, on a records server reached through the OLE object
 * gobj_trim. of_link_document reads DocMgmt ini settings and uses of_select_string to look up the
 * system type, the container service name and the requesting officer. It drives every OLE step
 * through of_ole_invoke, of_ole_get and of_ole_item. It finds or builds the container, checks
 * whether the document is already inside it, then attaches or contains the document, saves it and
 * logs an event. The outcome comes back as a c__ws_result with ws_status 0 or -1 and a message.
 */
using Sybase.PowerBuilder;
using System;
using Sybase.PowerBuilder.DB;


public partial class c__nvo_trim : PBNonVisualObject
{
	#region " Functions "
		/// <summary>
		/// Returns ws_status 0 with a success message when the link is made or the document is
		/// already inside the container. It returns -1 when the server is unavailable, the default
		/// container cannot be built, the user field is missing or not format 0, or any OLE call
		/// raises a runtime error.
		/// </summary>
		[PBFunction("of_link_document", PBModifier.PUBLIC, PBFunctionType.FUNCTION)]
		public virtual c__ws_result of_link_document( PBString user_id, PBString request_id, PBString doc_id )
		{
			PBInt li_rc = PBInt.DefaultValue;
			PBLong ll_docnum = PBLong.DefaultValue, ll_rc = PBLong.DefaultValue, ll_containernum = PBLong.DefaultValue, ll_count = PBLong.DefaultValue, ll_j = PBLong.DefaultValue, ll_docid = PBLong.DefaultValue;
			PBBoolean lb_docname = PBBoolean.DefaultValue, lb_usedefaultcontainer = PBBoolean.DefaultValue, lb_docexists = PBBoolean.DefaultValue;
			PBString ls_fieldvalue = PBString.DefaultValue, ls_userfieldvalue = PBString.DefaultValue, ls_userfielddef = PBString.DefaultValue, ls_title = PBString.DefaultValue, ls_errmsg = PBString.DefaultValue;
			PBString ls_alternatecontainer = PBString.DefaultValue, ls_requestid = PBString.DefaultValue, ls_trimdefaultcontainerloc = PBString.DefaultValue, ls_containerspec = PBString.DefaultValue, ls_attlink = PBString.DefaultValue, ls_esystem = PBString.DefaultValue;
			PBString ls_trimtyperec = PBString.DefaultValue, ls_contnumber = PBString.DefaultValue, ls_containerservice = PBString.DefaultValue, ls_trimversion = PBString.DefaultValue, ls_officer = PBString.DefaultValue;
			PBString ls_trimv8inuse = PBString.DefaultValue, ls_containerex = PBString.DefaultValue;
			PBOleObject lole_safedocument = null, lole_userdefinedfield = null, lole_container = null, lole_objecttype = null, lole_objectsearch1 = null, lole_entities = null, lole_documents = null, lole_table = null, lole_documents2 = null;
			PBOLERuntimeError lole_E = null;
			// Event record filled near the end and logged only when a new link was made.
			c__st_rs_event_ret lst_event = (c__st_rs_event_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_event_ret));
			c__ws_result lstr_availresult = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
			c__ws_result lstr_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
			
			
			// The numeric document id is what each contained record's uri is compared with, so a
			// document already in the container is not linked twice.
			ll_docnum = PBSystemFunctions.Long( doc_id );
			ls_requestid = request_id;
			li_rc = 0;
			// When no connection is flagged, of_chk_available decides whether to go on. When a
			// connection is flagged, the status is forced to 0 without a check.
			if(ib_connected == false)
			{
				lstr_availresult = (c__ws_result)PBSystemFunctions.PBClone( of_chk_available() );
			}
			else
			{
				lstr_availresult.ws_status = 0;
			}
			
			// Any nonzero availability status skips all OLE work and returns -1 with the
			// availability message.
			if (lstr_availresult.ws_status == 0)
			{
				// AttributeLink names the user defined field that holds the request id, and every
				// search and field write below uses it.
				ls_attlink = c__f_rs_get_ini_value.f_rs_get_ini_value( "DocMgmt", "AttributeLink", "None" );
				ls_esystem = c__f_rs_get_ini_value.f_rs_get_ini_value( "DocMgmt", "System", "None" );
				// The defaults apply when a key is absent: a "File Folder" record type for new
				// containers, and no location or classification.
				ls_containerspec = c__f_rs_get_ini_value.f_rs_get_ini_value( "DocMgmt", "TrimDefaultContainer", "File Folder" );
				ls_trimdefaultcontainerloc = c__f_rs_get_ini_value.f_rs_get_ini_value( "DocMgmt", "TrimDefaultContainerLocation", "" );
				ls_trimtyperec = c__f_rs_get_ini_value.f_rs_get_ini_value( "DocMgmt", "TrimDefaultContainerClassification", "" );
				// With the default "Y", documents are always linked by relationship. Only "N",
				// together with a matching document title, makes the container the document's own
				// container.
				ls_alternatecontainer = c__f_rs_get_ini_value.f_rs_get_ini_value( "DocMgmt", "TrimSetAsAlternateContainer", "Y" );
				// "Y" switches the contents search to a query string instead of the
				// contained-within clause.
				ls_trimv8inuse = c__f_rs_get_ini_value.f_rs_get_ini_value( "DocMgmt", "TrimV8InUse", "N" );
				
				// Get the container service name for the system type
				ls_trimversion = of_select_string( new string[] { "select ini_data " +
"    from sr_elrilin_ini" +
"    where upper (ini_group)= 'APPLICATION'" +
"    and upper (ini_name)= 'SYSTEMTYPE' " }, null, ls_trimversion );
				// The container service lookup is keyed on the system type, so it is skipped when
				// that value is null or empty.
				if(!(PBSystemFunctions.IsNull( ls_trimversion ) || ls_trimversion == ""))
				{
					// The query parts are joined with the system type value bound between them,
					// and the single result column is read as a string.
					ls_containerservice = of_select_string( new string[] { "select t_entity " +
"    from sr_site_setup" +
"    where system_code = ", " " }, new IPBValue[] { ls_trimversion }, ls_containerservice );
				}
				// The fallback "Request" appears in the container title and in the success and
				// event messages.
				if(PBSystemFunctions.IsNull( ls_containerservice ) || ls_containerservice == "")
				{
					ls_containerservice = "Request";
				}
				try {
					// For a new container the title is the fixed prefix, then the service name, a
					// colon and the request id. For example, service "Request" and id 1234 end in
					// "Request: 1234".
					ls_title = "Elrilin " + ls_containerservice + ": " + PBSystemFunctions.String( request_id );
					lole_userdefinedfield = (PBOleObject)(PBPowerObject)of_ole_invoke( gobj_trim, "getfielddefinition", (PBAny)ls_attlink );
					lole_objectsearch1 = (PBOleObject)(PBPowerObject)of_ole_invoke( gobj_trim, "newrecordsearch" );
					// The first search matches records whose user field equals the request id, and
					// these are the candidate containers.
					of_ole_invoke( lole_objectsearch1, "adduserfieldclause", (PBAny)(PBPowerObject)lole_userdefinedfield, (PBAny)PBSystemFunctions.String( request_id ) );
					lb_usedefaultcontainer = false;
					// lb_usedefaultcontainer starts false and becomes true only when no candidate
					// exists or the first candidate holds no records.
					lole_documents = (PBOleObject)(PBPowerObject)of_ole_invoke( lole_objectsearch1, "getrecords" );
					ll_count = (PBLong)of_ole_get( lole_documents, "count" );
					if(ll_count > 0)
					{
						of_ole_invoke( lole_documents, "start" );
						// Only the first match (index 0) is used as the container, and any other
						// matches are ignored.
						lole_container = (PBOleObject)(PBPowerObject)of_ole_item( lole_documents, new PBLong(0) );
						if((PBSystemFunctions.IsValid( lole_container ) | !PBSystemFunctions.IsNull( lole_container )))
						{
							// Container already exists so search for the records it holds
							lole_objectsearch1 = (PBOleObject)(PBPowerObject)of_ole_invoke( gobj_trim, "newrecordsearch" );
							// This builds a second search over the records held inside that
							// container, in one of two query styles chosen by TrimV8InUse.
							if(ls_trimv8inuse == "Y")
							{
								// The query reads containerEx:[default:<container number>], with
								// the number taken from the container record.
								ls_containerex = (PBString)((PBAny)new PBString("containerEx:[default:") + of_ole_get( lole_container, "number" ) + (PBAny)new PBString("]"));
								of_ole_invoke( lole_objectsearch1, "querystring", (PBAny)ls_containerex );
							}
							else
							{
								of_ole_invoke( lole_objectsearch1, "addcontainedwithinaltclause", (PBAny)(PBPowerObject)lole_container, (PBAny)new PBBoolean(true) );
							}
							lole_documents2 = (PBOleObject)(PBPowerObject)of_ole_invoke( lole_objectsearch1, "getrecords" );
							ll_count = (PBLong)of_ole_get( lole_documents2, "count" );
							// A matched container that holds nothing counts as no container, so a
							// fresh default container is built below rather than reused.
							if(ll_count > 0)
							{
								lb_usedefaultcontainer = false;
							}
							else
							{
								lb_usedefaultcontainer = true;
							}
						}
					}
					else
					{
						lb_usedefaultcontainer = true;
					}
					
					// On this path a new container record is created in memory. It is not saved
					// until the verify step further down.
					if(lb_usedefaultcontainer == true)
					{
						// Creates a container for the request eg. file folder, to attach the document to
						lole_objecttype = (PBOleObject)(PBPowerObject)of_ole_invoke( gobj_trim, "getrecordtype", (PBAny)ls_containerspec );
						if(!PBSystemFunctions.IsNull( lole_objecttype ))
						{
							// Container is Trim with record type defined by container spec
							lole_container = (PBOleObject)(PBPowerObject)of_ole_invoke( gobj_trim, "newrecord", (PBAny)(PBPowerObject)lole_objecttype );
							lole_container[new PBString("title")] = (PBAny)ls_title;
							if(ls_trimtyperec != "")
							{
								// The classification is set only when
								// TrimDefaultContainerClassification is not empty.
								lole_container[new PBString("classification")] = of_ole_invoke( gobj_trim, "getclassification", (PBAny)ls_trimtyperec );
							}
							if(ls_trimdefaultcontainerloc != "")
							{
								// The location record named by TrimDefaultContainerLocation
								// becomes the new container's own container.
								lole_entities = (PBOleObject)(PBPowerObject)of_ole_invoke( gobj_trim, "getrecord", (PBAny)ls_trimdefaultcontainerloc );
								// Add any entity to statndard container
								of_ole_invoke( lole_container, "setcontainer", (PBAny)(PBPowerObject)lole_entities, (PBAny)new PBBoolean(true) );
							}
							// A brand-new container cannot already hold the document.
							lb_docexists = false;
						}
						else
						{
							// Without the record type nothing can be created, so the method
							// returns -1 here. The handles released below are released again by
							// the finally block.
							lstr_result.ws_status = -1;
							lstr_result.ws_message = "Error - Trim Document Link Error. " +
								"Unable to locate the default container - '" + ls_containerspec + "'." + "\r\n\r\n" +
								"Either the TrimDefaultContainer elrilin setting is incorrect or " + 
								"the security settings on the record type\r\n" +
								"associated with the TrimDefaultContainer prevent you from creating a new container for this request id." + "\r\n" +
								"This document link will be aborted as the container for the request cannot be created!";
								
							if((PBSystemFunctions.IsValid( lole_objectsearch1 ) & !PBSystemFunctions.IsNull( lole_objectsearch1 )))
							{
								lole_objectsearch1.disconnectObject();
							}
							if((PBSystemFunctions.IsValid( lole_container ) & !PBSystemFunctions.IsNull( lole_container )))
							{
								lole_container.disconnectObject();
							}
							if((PBSystemFunctions.IsValid( lole_userdefinedfield ) & !PBSystemFunctions.IsNull( lole_userdefinedfield )))
							{
								lole_userdefinedfield.disconnectObject();
							}
							if((PBSystemFunctions.IsValid( lole_safedocument ) & !PBSystemFunctions.IsNull( lole_safedocument )))
							{
								lole_safedocument.disconnectObject();
							}
							return lstr_result;
						}
					}
					else
					{
						// On the reuse path the first match is read again and its contents are
						// searched again, this time to look for the document itself.
						ll_count = 0;
						lb_docexists = false;
						of_ole_invoke( lole_documents, "start" );
						lole_container = (PBOleObject)(PBPowerObject)of_ole_item( lole_documents, new PBLong(0) );
						if((PBSystemFunctions.IsValid( lole_container ) | !PBSystemFunctions.IsNull( lole_container )))
						{
							lole_objectsearch1 = (PBOleObject)(PBPowerObject)of_ole_invoke( gobj_trim, "newrecordsearch" );
							if(ls_trimv8inuse == "Y")
							{
								ls_containerex = (PBString)((PBAny)new PBString("containerEx:[default:") + of_ole_get( lole_container, "number" ) + (PBAny)new PBString("]"));
								of_ole_invoke( lole_objectsearch1, "querystring", (PBAny)ls_containerex );
							}
							else
							{
								of_ole_invoke( lole_objectsearch1, "addcontainedwithinaltclause", (PBAny)(PBPowerObject)lole_container, (PBAny)new PBBoolean(true) );
							}
							lole_documents2 = (PBOleObject)(PBPowerObject)of_ole_invoke( lole_objectsearch1, "getrecords" );
							ll_count = (PBLong)of_ole_get( lole_documents2, "count" );
							if(ll_count > 0)
							{
								of_ole_invoke( lole_documents2, "start" );
								// Items are indexed from 0 to count minus 1. For example, a count
								// of 3 visits items 0, 1 and 2.
								for(ll_j=0; ll_j <= ll_count - 1; ll_j++)
								{
									lole_table = (PBOleObject)(PBPowerObject)of_ole_item( lole_documents2, ll_j );
									if((PBSystemFunctions.IsValid( lole_table ) & !PBSystemFunctions.IsNull( lole_table )))
									{
										ll_docid = (PBLong)of_ole_get( lole_table, "uri" );
										// One matching uri is enough to mark the document as
										// present, and the loop keeps running without changing
										// that result.
										if(ll_docnum == ll_docid)
										{
											lb_docexists = true;
										}
									}
								}
							}
						}
					}
					// Linking and saving happen only when the document is not already in the
					// container.
					if(lb_docexists == false)
					{
						// The container's uri is kept here because the non-attachment path below
						// re-fetches the container by this number before setting it as the
						// document's container; a new container's uri is read again once saved.
						ll_containernum = (PBLong)of_ole_get( lole_container, "uri" );
						// The document record is fetched by the numeric id, and its title decides
						// how it is linked.
						lole_safedocument = (PBOleObject)(PBPowerObject)of_ole_invoke( gobj_trim, "getrecord", (PBAny)ll_docnum );
						ls_title = (PBString)of_ole_get( lole_safedocument, "title" );
						lb_docname = true;
						// A title containing "Elrilin CRM" sets the container as the document's own
						// container instead of attaching a relationship, but only when
						// TrimSetAsAlternateContainer is "N".
						if(PBSystemFunctions.Pos( ls_title, "Elrilin CRM" ) > 0 && ls_alternatecontainer == "N")
						{
							lb_docname = false;
						}
						// Check whether the user defined field exists.
						lole_userdefinedfield = (PBOleObject)(PBPowerObject)of_ole_invoke( gobj_trim, "getfielddefinition", (PBAny)ls_attlink );
						// A null field definition means the AttributeLink field does not exist,
						// which leads to the -1 return below.
						if(!PBSystemFunctions.IsNull( lole_userdefinedfield ))
						{
							ls_userfielddef = (PBString)of_ole_get( lole_userdefinedfield, "name" );
							ll_rc = (PBLong)of_ole_get( lole_userdefinedfield, "format" );
							ls_contnumber = (PBString)of_ole_get( lole_safedocument, "number" );
							// Only format 0 is accepted. Any other format returns -1 before
							// anything is saved.
							if(ll_rc == 0)
							{
								ls_userfieldvalue = (PBString)of_ole_invoke( lole_container, "getuserfield", (PBAny)(PBPowerObject)lole_userdefinedfield );
							}
							else
							{
								// Push out a message saying cannot use a request id in this field.
								lstr_result.ws_status = -1;
								lstr_result.ws_message = "Erro - Trim Document Link. The request id can only be placed in a string field.\r\n" +
									"Please check your Trim user defined field definitions.";
								if((PBSystemFunctions.IsValid( lole_objectsearch1 ) & !PBSystemFunctions.IsNull( lole_objectsearch1 )))
								{
									lole_objectsearch1.disconnectObject();
								}
								if((PBSystemFunctions.IsValid( lole_container ) & !PBSystemFunctions.IsNull( lole_container )))
								{
									lole_container.disconnectObject();
								}
								if((PBSystemFunctions.IsValid( lole_userdefinedfield ) & !PBSystemFunctions.IsNull( lole_userdefinedfield )))
								{
									lole_userdefinedfield.disconnectObject();
								}
								if((PBSystemFunctions.IsValid( lole_safedocument ) & !PBSystemFunctions.IsNull( lole_safedocument )))
								{
									lole_safedocument.disconnectObject();
								}
								return lstr_result;
								
							}
							// The request id is written only when the container's field is empty,
							// so a value already stored is never overwritten.
							if(ls_userfieldvalue == "")
							{
								ls_fieldvalue = ls_requestid;
								// If the field is empty, store the request id in the container, and save it.
								of_ole_invoke( lole_container, "setuserfield", (PBAny)(PBPowerObject)lole_userdefinedfield, (PBAny)ls_fieldvalue );
							}
							// Only a newly built container is verified and saved. A failed verify
							// shows a message box and processing goes on without saving the
							// container.
							if(lb_usedefaultcontainer == true)
							{
								if((PBBoolean)of_ole_invoke( lole_container, "verify" ) == true)
								{
									of_ole_invoke( lole_container, "save" );
									ll_containernum = (PBLong)of_ole_get( lole_container, "uri" );
								}
								else
								{
									Sybase.PowerBuilder.PBSystemFunctions.MessageBox( new PBString("Trim Document Link"),
										(PBString)((PBAny)new PBString("Validation Error: ") + of_ole_get( lole_container, "errormessage" )), new PBIconValue(PBIcon.Exclamation) );
								}
							}
							// By default the document and container are joined by a relationship,
							// and the container itself is left unchanged.
							if(lb_docname == true)
							{
								// Link with the container
								of_ole_invoke( lole_safedocument, "attachrelationship", (PBAny)(PBPowerObject)lole_container, (PBAny)new PBInt(8) );
							}
							else
							{
								// Set the container as the document's container
								lole_container = (PBOleObject)(PBPowerObject)of_ole_invoke( gobj_trim, "getrecord", (PBAny)ll_containernum );
								// The container is fetched again by the uri saved earlier before
								// it is set as the document's container.
								of_ole_invoke( lole_safedocument, "setcontainer", (PBAny)(PBPowerObject)lole_container, (PBAny)new PBBoolean(true) );
							}
							// Saving the document stores either the new relationship or the new
							// container setting.
							of_ole_invoke( lole_safedocument, "save" );
						}
						else
						{
							// Push out a message saying no such field
							lstr_result.ws_status = -1; // Fail
							// Returns -1 when the named user field cannot be found.
							lstr_result.ws_message = "Error -Trim Document Link. Unable to locate specified user defined field.\r\n" +
								"Please check your Trim user defined field definitions";
							return lstr_result;
						}
					}
					// The OLE handles are released in the same order as on the error returns, and
					// the finally block repeats the same checks afterwards.
					if((PBSystemFunctions.IsValid( lole_objectsearch1 ) & !PBSystemFunctions.IsNull( lole_objectsearch1 )))
					{
						lole_objectsearch1.disconnectObject();
					}
					if((PBSystemFunctions.IsValid( lole_container ) & !PBSystemFunctions.IsNull( lole_container )))
					{
						lole_container.disconnectObject();
					}
					if((PBSystemFunctions.IsValid( lole_userdefinedfield ) & !PBSystemFunctions.IsNull( lole_userdefinedfield )))
					{
						lole_userdefinedfield.disconnectObject();
					}
					if((PBSystemFunctions.IsValid( lole_safedocument ) & !PBSystemFunctions.IsNull( lole_safedocument )))
					{
						lole_safedocument.disconnectObject();
					}
					// li_rc is set to 0 at the start and is not changed afterwards, so the success
					// message is set whenever control reaches this point.
					if(li_rc == 0)
					{
						lstr_result.ws_status = 0; // Ok
						lstr_result.ws_message = "Success - Trim Document Registration. Linked Document " + ls_contnumber + " to " + ls_containerservice + " " + request_id;
					}
					// An event is logged only for a new link. When the document was already in the
					// container, the method returns success without logging.
					if(li_rc == 0 && lb_docexists == false)
					{
						// Log event for register document against container
						ls_officer = of_select_string( new string[] { "select responsible_code " +
"    from sr_responsible" +
"    where upper (user_id)= upper (", ")" }, new IPBValue[] { user_id }, ls_officer );
						// The request id is turned into a number to key the event, and the officer
						// code comes from the user id lookup above.
						lst_event.s_key_id.AssignFrom((PBDecimal)PBSystemFunctions.Long( request_id ));
						lst_event.s_class = "R";
						lst_event.s_type = "Document";
						lst_event.s_desc = "Linked Document " + ls_contnumber + " to " + ls_containerservice + " " + request_id;
						lst_event.s_officer = ls_officer;
						c__f_rs_set_event_entry.f_rs_set_event_entry( lst_event );
					}
				} catch(PBOLERuntimeErrorE lnv_err) {
					// Any OLE runtime error inside the try lands here.
					lole_E = lnv_err.E;
					if((PBSystemFunctions.IsValid( lole_container ) == true))
					{
						// The server error text is included for the container and for the document
						// when their handles are valid, followed by the OLE description and the
						// runtime message.
						ls_errmsg = (PBString)((PBAny)new PBString("Trim Container Error:") + of_ole_get( lole_container, "errormessage" ));
					}
					if((PBSystemFunctions.IsValid( lole_safedocument ) == true))
					{
						ls_errmsg = (PBString)((PBAny)ls_errmsg + (PBAny)new PBString("\r\nTrim Document Error:") + of_ole_get( lole_safedocument, "errormessage" ));
					}
					ls_errmsg = ls_errmsg + "\r\nOLE-Error:" + lole_E.Description +
						"\r\nPowerbuilder error:" + lole_E.GetMessage();
					lstr_result.ws_status = -1; // Fail
					lstr_result.ws_message = "Error - Trim Document Link Error " + ls_errmsg +
						"\r\nUnable to create link between request and Trim document specified! Contact your system administrator.";
					return lstr_result;
					
				} finally {
					// This runs after every return inside the try, so each handle still valid at
					// that point is disconnected.
					if((PBSystemFunctions.IsValid( lole_objectsearch1 ) & !PBSystemFunctions.IsNull( lole_objectsearch1 )))
					{
						lole_objectsearch1.disconnectObject();
					}
					if((PBSystemFunctions.IsValid( lole_container ) & !PBSystemFunctions.IsNull( lole_container )))
					{
						lole_container.disconnectObject();
					}
					if((PBSystemFunctions.IsValid( lole_userdefinedfield ) & !PBSystemFunctions.IsNull( lole_userdefinedfield )))
					{
						lole_userdefinedfield.disconnectObject();
					}
					if((PBSystemFunctions.IsValid( lole_safedocument ) & !PBSystemFunctions.IsNull( lole_safedocument )))
					{
						lole_safedocument.disconnectObject();
					}
				}
			}
			else
			{
				// The availability message is passed through unchanged so the caller sees why the
				// server was not reached.
				lstr_result.ws_status = -1; // Fail
				lstr_result.ws_message = lstr_availresult.ws_message;
			}
			return lstr_result;
		}
		
		/// <summary>
		/// The method name is passed with the number of arguments and the arguments themselves,
		/// using late binding. Calls with no arguments pass a count of 0.
		/// </summary>
		private PBAny of_ole_invoke( PBOleObject aole_object, string as_method, params PBAny[] aa_args )
		{
			return aole_object.__invoke_method(new PBString(as_method), new PBUInt((ushort)aa_args.Length), new PBUnboundedAnyArray(aa_args), PBBoolean.True);
		}
		
		private PBAny of_ole_get( PBOleObject aole_object, string as_property )
		{
			// Reads a named property through late binding and returns it as an untyped value for
			// the caller to cast.
			return aole_object[new PBString(as_property), PBBoolean.True];
		}
		
		private PBAny of_ole_item( PBOleObject aole_collection, PBLong al_index )
		{
			// Reads the collection's "item" property with a single index, which is how each
			// element of the record lists is fetched.
			return aole_collection[new PBString("item"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { al_index }), PBBoolean.True];
		}
		
		/// <summary>
		/// Runs a one-column select and returns its value as a string. The SQL parts are joined
		/// with the input values bound between them, and as_current is the output slot the result
		/// is written into.
		/// </summary>
		private PBString of_select_string( string[] as_sqlparts, IPBValue[] av_inputs, PBString as_current )
		{
			IPBValue[] lv_outputs = new IPBValue[] { as_current };
			DBStatement lds_statement = new DBStatement(new DBStatement(as_sqlparts, av_inputs), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
			// The select runs against the application's sqlca transaction, and its single output
			// column is typed as a string.
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_statement, av_inputs, lv_outputs, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			return (PBString)lv_outputs[0];
		}
	#endregion
}
