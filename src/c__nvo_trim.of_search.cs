/*
 * Runs a search against the OLE automation object gobj_trim and returns a c__document_list built
 * from the hits. It first calls of_chk_available, and only when that returns status 0 does it
 * search. Otherwise it returns an empty list carrying status -1 and a message. The upper-cased
 * search_type selects the path. CORRESPONDENT and COMPANY first match locations by prefix, then
 * run one record search per matched location; DOCNAME and DOCID run a single record search with a
 * title-word or record-number clause. Every hit's uri, number and title are gathered into three
 * parallel arrays, and each entry is then turned into a document entry by of_get_metadata.
 */
using System;
using Sybase.PowerBuilder;

public partial class c__nvo_trim : Sybase.PowerBuilder.PBNonVisualObject
{
	#region Methods and Functions
	#region of_search
	[Sybase.PowerBuilder.PBFunction("of_search", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual c__document_list of_search(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString search_param, Sybase.PowerBuilder.PBString search_type)
	{
		#region <ArgVars initMethod="Default" />
		PBLong ll_index = PBLong.DefaultValue;
		// ll_tmp, ls_tmp and ls_tmp1 are parallel 1-based arrays holding each hit's uri, number
		// and title at the same index. ll_title_pos is their shared write index: it starts at 0
		// and is incremented before every write, so the first hit lands at index 1.
		PBUnboundedLongArray ll_tmp = new PBUnboundedLongArray();
		// ll_error counts runtime errors across every loop of this call and is never reset, so the
		// limit of 20 applies to the whole search rather than to each location.
		PBLong ll_error = PBLong.DefaultValue;
		PBLong ll_title_pos = PBLong.DefaultValue;
		PBLong ll_key = PBLong.DefaultValue;
		PBInt	li_i_contr = PBInt.DefaultValue;
		PBInt	li_count = PBInt.DefaultValue;
		PBInt	li_j = PBInt.DefaultValue;
		PBString ls_array_col_t = PBString.DefaultValue;
		PBString ls_search_param = PBString.DefaultValue;
		PBString ls_search = PBString.DefaultValue;
		PBString ls_desc_find = PBString.DefaultValue;
		PBString	ls_docno_q = PBString.DefaultValue;
		PBUnboundedStringArray ls_tmp = new PBUnboundedStringArray();
		PBUnboundedStringArray ls_tmp1 = new PBUnboundedStringArray();
		PBString	ls_tmp_sof_t = PBString.DefaultValue;
		PBString ls_temp = PBString.DefaultValue;
		PBBoolean		lb_okay = PBBoolean.DefaultValue;
		PBBoolean lb_error = PBBoolean.DefaultValue;
		PBOleObject	lole_keywords = null;
		PBOleObject	ole_contact_item = null;
		PBOleObject	lole_where = null;
		PBOleObject	lole_result = null;
		PBOleObject	lole_item = null;
		#endregion

		// The list is created before the availability check so that both the success and the
		// failure branch fill and return this same object.
		c__document_list ld_your_list = (c__document_list) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__document_list));
		c__ws_result lu_result = (c__ws_result) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		// Only a ws_status of exactly 0 enters the search; any other value goes to the else
		// branch, which copies ws_message into the returned list.
		lu_result = (c__ws_result) of_chk_available().PBClone();

		if (lu_result.ws_status == 0 )
		{
			c__f_rs_get_ini_value.f_rs_get_ini_value( new PBString("DocMgmt"), new PBString("AttributeLink"), new PBString("None"));
			// ls_temp holds the TrimExcludeMetadata setting, defaulting to empty, and is passed
			// unchanged to every of_get_metadata call at the end; the failure branch reuses the
			// same variable for the message text.
			ls_temp = c__f_rs_get_ini_value.f_rs_get_ini_value( new PBString("DocMgmt"), new PBString("TrimExcludeMetadata"), new PBString(""));
		
			// Comparing against the upper-cased type makes "docid" and "DocId" both match DOCID; a
			// type that matches no branch collects no hits and returns an empty list with
			// ws_status untouched.
			PBString lc_unnamed1 = PBSystemFunctions.Upper(search_type);
			if (lc_unnamed1 == new PBString("CORRESPONDENT") ) {
				// f_get_token is called twice with search_param passed by ref, so the second call
				// reads from what the first call left in search_param.
				ls_desc_find = c__f_get_token.f_get_token(ref search_param, new PBString(","));
				ls_docno_q = c__f_get_token.f_get_token(ref search_param, new PBString(","));
				// The second token chooses the pattern. Tokens "Smith" and "123" give "Smith*,
				// *123*", while an empty second token gives just "Smith*"; Trim on both tokens
				// means spaces around the comma do not reach the pattern.
				if (ls_docno_q != new PBString("") ) {
					ls_search = PBSystemFunctions.Trim((PBString) ls_desc_find)+new PBString("*, *")+ 
PBSystemFunctions.Trim((PBString) ls_docno_q)+new PBString("*");
				}
				else {
					ls_search = PBSystemFunctions.Trim((PBString) ls_desc_find)+new PBString("*");
				}
			
			// Set up keyword-searching object
				lole_keywords = (PBOleObject) (PBPowerObject) gobj_trim.__invoke_method(new PBString("makelocations"), (PBUInt) 0, new PBUnboundedAnyArray(new PBAny[]{}), PBBoolean.True);
				// The locations collection is filtered by the wildcard pattern, and its count is
				// read only after this call, so it reflects the matches.
				lole_keywords.__invoke_method(new PBString("selectbyprefix"), (PBUInt) 1, new PBUnboundedAnyArray(new 
PBAny[]{ls_search}), PBBoolean.True);
				li_count = (PBInt) lole_keywords[new PBString("count"), PBBoolean.True];
				if (li_count > 0) {
					// "start" is called on each collection before its items are read; items are
					// then fetched by 0-based index from 0 to count-1.
					lole_keywords.__invoke_method(new PBString("start"), (PBUInt) 0, new PBUnboundedAnyArray(new PBAny[]{}), PBBoolean.True);
					for( li_i_contr = 0; li_i_contr <= li_count-1; li_i_contr += 1 ) {
						lole_item = (PBOleObject) (PBPowerObject) lole_keywords[new PBString("item"), (PBUInt) 1, new PBUnboundedLongArray(new PBLong[]{(PBLong) li_i_contr}), PBBoolean.True];
						if ( PBSystemFunctions.IsValid(lole_item) || ! PBSystemFunctions.IsNull(lole_item) ) {
							// Each matched location gets a fresh record search object carrying a
							// single contact clause for that location.
							ole_contact_item = (PBOleObject) (PBPowerObject) gobj_trim.__invoke_method(new PBString("newrecordsearch"), (PBUInt) 0, new PBUnboundedAnyArray(new PBAny[]{}), PBBoolean.True);
							ole_contact_item.__invoke_method(new PBString("addcontactclause"), (PBUInt) 1, new PBUnboundedAnyArray(new PBAny[]{lole_item}), PBBoolean.True);
							lole_where = (PBOleObject) (PBPowerObject) ole_contact_item.__invoke_method(new PBString("getrecords"), (PBUInt) 0, new 
PBUnboundedAnyArray(new PBAny[]{}), PBBoolean.True);
							// li_j is this location's record count; the inner loop reuses
							// ll_index, which the final metadata loop later resets to 1.
							li_j = (PBInt) lole_where[new PBString("count"), PBBoolean.True];
							if (li_j > 0) {
								lole_where.__invoke_method(new PBString("start"), (PBUInt) 0, new PBUnboundedAnyArray(new PBAny[]{}), PBBoolean.True);
								for( ll_index = 0; ll_index <= li_j-1; ll_index += 1 ) {
									lole_result = (PBOleObject) (PBPowerObject) lole_where[new PBString("item"), (PBUInt) 1, new PBUnboundedLongArray(new PBLong[]{(PBLong) ll_index}), PBBoolean.True];
									// The nested try blocks work together. The inner catches turn
									// .NET divide, null and bounds exceptions into PowerBuilder
									// runtime errors, and the outer catch absorbs those errors so
									// that only the failing record is skipped.
									try {
										try {
											if ( PBSystemFunctions.IsValid(lole_result) || ! PBSystemFunctions.IsNull(lole_result) ) {
												// All three properties are read before ll_title_pos
												// is incremented. A failure on any of them therefore
												// leaves the three arrays unchanged and still
												// aligned.
												ll_key = (PBLong) lole_result[new PBString("uri"), PBBoolean.True];
												ls_docno_q = (PBString) lole_result[new PBString("number"), PBBoolean.True];
												ls_tmp_sof_t = (PBString) lole_result[new PBString("title"), PBBoolean.True];
												// Each array is extended to ll_title_pos before
												// assignment, so all three always share the same
												// upper bound.
												ll_title_pos ++;
												((PBArray) ll_tmp)[((PBUnboundedArray) ll_tmp).Extend((PBInt) (ll_title_pos))] = (object) ll_key;
												((PBArray) ls_tmp)[((PBUnboundedArray) ls_tmp).Extend((PBInt) (ll_title_pos))] = (object) ls_docno_q;
												((PBArray) ls_tmp1)[((PBUnboundedArray) ls_tmp1).Extend((PBInt) (ll_title_pos))] = (object) ls_tmp_sof_t;
											}
										}
										catch( System.DivideByZeroException pbdivZ ) {
											PBRuntimeError.Throw( Sybase.PowerBuilder.RuntimeErrorCode.DivideByZero );
											throw( new System.Exception() ); // if the throw doesn't stop execution
										}
										catch( System.NullReferenceException pbnullZ ) {
											PBRuntimeError.Throw( Sybase.PowerBuilder.RuntimeErrorCode.NullObject );
											throw( new System.Exception() ); // if the throw doesn't stop execution
										}
										catch( System.IndexOutOfRangeException pbboundsZ ) {
											PBRuntimeError.Throw( Sybase.PowerBuilder.RuntimeErrorCode.SubscriptOutOfRange );
											throw( new System.Exception() ); // if the throw doesn't stop execution
										}
									}
									catch( Sybase.PowerBuilder.PBRuntimeErrorE pbevt ) {
										PBObject  E = pbevt.E; // to get the reference to the PowerBuilder error object
										ll_error ++;
										// Once the count passes 20, break leaves only the inner
										// record loop and the location loop goes on. Because
										// ll_error is never reset, every later error then breaks
										// at once; for example, the 22nd error still exceeds 20.
										if( ll_error > 20 )
											break;
									}
 
								}
							}
						}
					}
				}
			}
			else if (lc_unnamed1 == new PBString("DOCNAME") ) {
				// The whole search_param is used as given, with no token splitting and no wildcard
				// added.
				ls_search = search_param;
				ole_contact_item = (PBOleObject) (PBPowerObject) gobj_trim.__invoke_method(new PBString("newrecordsearch"), (PBUInt) 0, new PBUnboundedAnyArray(new 
PBAny[]{}), PBBoolean.True);
				lb_okay = (PBBoolean) ole_contact_item.__invoke_method(new PBString("addtitlewordclause"), (PBUInt) 1, new PBUnboundedAnyArray(new 
PBAny[]{ls_search}), PBBoolean.True);
				// A single record search is run here, so its results are read directly without a
				// location loop.
				lole_where = (PBOleObject) (PBPowerObject) ole_contact_item.__invoke_method(new PBString("getrecords"), (PBUInt) 0, new PBUnboundedAnyArray(new PBAny[]{}), PBBoolean.True);
				li_count = (PBInt) lole_where[new PBString("count"), PBBoolean.True];
				if (li_count > 0) {
					lole_where.__invoke_method(new PBString("start"), (PBUInt) 0, new PBUnboundedAnyArray(new PBAny[]{}), PBBoolean.True);
					for( ll_index = 0; ll_index <= li_count-1; ll_index += 1 ) {
						lole_result = (PBOleObject) (PBPowerObject) lole_where[new PBString("item"), (PBUInt) 1, new PBUnboundedLongArray(new PBLong[]{(PBLong) ll_index}), PBBoolean.True];
						try {
							try {
								if ( PBSystemFunctions.IsValid(lole_result) || ! PBSystemFunctions.IsNull(lole_result) ) {
									ll_key = (PBLong) lole_result[new PBString("uri"), PBBoolean.True];
									ls_docno_q = (PBString) lole_result[new PBString("number"), PBBoolean.True];
									ls_tmp_sof_t = (PBString) lole_result[new PBString("title"), PBBoolean.True];
									ll_title_pos ++;
									((PBArray) ll_tmp)[((PBUnboundedArray) ll_tmp).Extend((PBInt) (ll_title_pos))] = (object) ll_key;
									((PBArray) ls_tmp)[((PBUnboundedArray) ls_tmp).Extend((PBInt) (ll_title_pos))] = (object) ls_docno_q;
									((PBArray) ls_tmp1)[((PBUnboundedArray) ls_tmp1).Extend((PBInt) (ll_title_pos))] = (object) ls_tmp_sof_t;
								}
							}
							catch( System.DivideByZeroException pbdivZ ) {
								PBRuntimeError.Throw( Sybase.PowerBuilder.RuntimeErrorCode.DivideByZero );
								throw( new System.Exception() ); // if the throw doesn't stop execution
							}
							catch( System.NullReferenceException pbnullZ ) {
								PBRuntimeError.Throw( Sybase.PowerBuilder.RuntimeErrorCode.NullObject );
								throw( new System.Exception() ); // if the throw doesn't stop execution
							}
							catch( System.IndexOutOfRangeException pbboundsZ ) {
								PBRuntimeError.Throw( Sybase.PowerBuilder.RuntimeErrorCode.SubscriptOutOfRange );
								throw( new System.Exception() ); // if the throw doesn't stop execution
							}
						}
						catch( Sybase.PowerBuilder.PBRuntimeErrorE pbevt ) {
							PBObject  E = pbevt.E; // to get the reference to the PowerBuilder error object
							// The error counter is shared with the other branches, but only one
							// branch runs per call, so in practice the limit applies within this
							// loop alone.
							ll_error ++;
							if( ll_error > 20 )
								break;
						}
 
					}
				}
			}
			else if (lc_unnamed1 == new PBString("DOCID") ) {
				ls_search = search_param;
				ole_contact_item = (PBOleObject) (PBPowerObject) gobj_trim.__invoke_method(new PBString("newrecordsearch"), (PBUInt) 0, new PBUnboundedAnyArray(new 
PBAny[]{}), PBBoolean.True);
				// The record-number clause receives the full search_param string, and the results
				// are collected the same way as in DOCNAME.
				lb_okay = (PBBoolean) ole_contact_item.__invoke_method(new PBString("addrecordnumberclause"), (PBUInt) 1, new PBUnboundedAnyArray(new PBAny[]{ls_search}), PBBoolean.True);
				lole_where = (PBOleObject) (PBPowerObject) ole_contact_item.__invoke_method(new PBString("getrecords"), (PBUInt) 0, new 
PBUnboundedAnyArray(new PBAny[]{}), PBBoolean.True);
				li_count = (PBInt) lole_where[new PBString("count"), PBBoolean.True];
				if (li_count > 0) {
					lole_where.__invoke_method(new PBString("start"), (PBUInt) 0, new PBUnboundedAnyArray(new PBAny[]{}), PBBoolean.True);
					for( ll_index = 0; ll_index <= li_count-1; ll_index += 1 ) {
						lole_result = (PBOleObject) (PBPowerObject) lole_where[new PBString("item"), (PBUInt) 1, new PBUnboundedLongArray(new PBLong[]{(PBLong) ll_index}), PBBoolean.True];
						try {
							try {
								if ( PBSystemFunctions.IsValid(lole_result) || ! PBSystemFunctions.IsNull(lole_result) ) {
									ll_key = (PBLong) lole_result[new PBString("uri"), PBBoolean.True];
									ls_docno_q = (PBString) lole_result[new PBString("number"), PBBoolean.True];
									ls_tmp_sof_t = (PBString) lole_result[new PBString("title"), PBBoolean.True];
									ll_title_pos ++;
									((PBArray) ll_tmp)[((PBUnboundedArray) ll_tmp).Extend((PBInt) (ll_title_pos))] = (object) ll_key;
									((PBArray) ls_tmp)[((PBUnboundedArray) ls_tmp).Extend((PBInt) (ll_title_pos))] = (object) ls_docno_q;
									((PBArray) ls_tmp1)[((PBUnboundedArray) ls_tmp1).Extend((PBInt) (ll_title_pos))] = (object) ls_tmp_sof_t;
								}
							}
							catch( System.DivideByZeroException pbdivZ ) {
								PBRuntimeError.Throw( Sybase.PowerBuilder.RuntimeErrorCode.DivideByZero );
								throw( new System.Exception() ); // if the throw doesn't stop execution
							}
							catch( System.NullReferenceException pbnullZ ) {
								PBRuntimeError.Throw( Sybase.PowerBuilder.RuntimeErrorCode.NullObject );
								throw( new System.Exception() ); // if the throw doesn't stop execution
							}
							catch( System.IndexOutOfRangeException pbboundsZ ) {
								PBRuntimeError.Throw( Sybase.PowerBuilder.RuntimeErrorCode.SubscriptOutOfRange );
								throw( new System.Exception() ); // if the throw doesn't stop execution
							}
						}
						catch( Sybase.PowerBuilder.PBRuntimeErrorE pbevt ) {
							PBObject  E = pbevt.E; // to get the reference to the PowerBuilder error object
							// Break leaves the only loop in this branch, so at most 21 errors are
							// absorbed before collection stops and the hits gathered so far are
							// kept.
							ll_error ++;
							if( ll_error > 20 )
								break;
						}
 
					}
				}
			}
			else if (lc_unnamed1 == new PBString("COMPANY") ) {
				// Only the first comma-separated token is used. For example, "Acme, Ltd" gives the
				// pattern "Acme*", and the rest is ignored.
				ls_desc_find = c__f_get_token.f_get_token(ref search_param, new PBString(","));
				ls_search = PBSystemFunctions.Trim((PBString) ls_desc_find)+new PBString("*");
				// From here on the path matches CORRESPONDENT: the locations matched by prefix are
				// searched one by one with a contact clause each.
				lole_keywords = (PBOleObject) (PBPowerObject) gobj_trim.__invoke_method(new PBString("makelocations"), (PBUInt) 0, new PBUnboundedAnyArray(new PBAny[]{}), PBBoolean.True);
				lole_keywords.__invoke_method(new PBString("selectbyprefix"), (PBUInt) 1, new PBUnboundedAnyArray(new 
PBAny[]{ls_search}), PBBoolean.True);
				li_count = (PBInt) lole_keywords[new PBString("count"), PBBoolean.True];
				if (li_count > 0) {
					lole_keywords.__invoke_method(new PBString("start"), (PBUInt) 0, new PBUnboundedAnyArray(new PBAny[]{}), PBBoolean.True);
					for( li_i_contr = 0; li_i_contr <= li_count-1; li_i_contr += 1 ) {
						lole_item = (PBOleObject) (PBPowerObject) lole_keywords[new PBString("item"), (PBUInt) 1, new PBUnboundedLongArray(new PBLong[]{(PBLong) li_i_contr}), PBBoolean.True];
						if ( PBSystemFunctions.IsValid(lole_item) || ! PBSystemFunctions.IsNull(lole_item) ) {
							ole_contact_item = (PBOleObject) (PBPowerObject) gobj_trim.__invoke_method(new PBString("newrecordsearch"), (PBUInt) 0, new PBUnboundedAnyArray(new PBAny[]{}), PBBoolean.True);
							ole_contact_item.__invoke_method(new PBString("addcontactclause"), (PBUInt) 1, new PBUnboundedAnyArray(new PBAny[]{lole_item}), PBBoolean.True);
							lole_where = (PBOleObject) (PBPowerObject) ole_contact_item.__invoke_method(new PBString("getrecords"), (PBUInt) 0, new 
PBUnboundedAnyArray(new PBAny[]{}), PBBoolean.True);
							// Each location's records are appended after those of the previous
							// locations through the shared ll_title_pos, so the arrays hold every
							// location's hits in the order they were visited.
							li_j = (PBInt) lole_where[new PBString("count"), PBBoolean.True];
							if (li_j > 0) {
								lole_where.__invoke_method(new PBString("start"), (PBUInt) 0, new PBUnboundedAnyArray(new PBAny[]{}), PBBoolean.True);
								for( ll_index = 0; ll_index <= li_j-1; ll_index += 1 ) {
									lole_result = (PBOleObject) (PBPowerObject) lole_where[new PBString("item"), (PBUInt) 1, new PBUnboundedLongArray(new PBLong[]{(PBLong) ll_index}), PBBoolean.True];
									try {
										try {
											if ( PBSystemFunctions.IsValid(lole_result) || ! PBSystemFunctions.IsNull(lole_result) ) {
												ll_key = (PBLong) lole_result[new PBString("uri"), PBBoolean.True];
												ls_docno_q = (PBString) lole_result[new PBString("number"), PBBoolean.True];
												ls_tmp_sof_t = (PBString) lole_result[new PBString("title"), PBBoolean.True];
												ll_title_pos ++;
												((PBArray) ll_tmp)[((PBUnboundedArray) ll_tmp).Extend((PBInt) (ll_title_pos))] = (object) ll_key;
												((PBArray) ls_tmp)[((PBUnboundedArray) ls_tmp).Extend((PBInt) (ll_title_pos))] = (object) ls_docno_q;
												((PBArray) ls_tmp1)[((PBUnboundedArray) ls_tmp1).Extend((PBInt) (ll_title_pos))] = (object) ls_tmp_sof_t;
											}
										}
										catch( System.DivideByZeroException pbdivZ ) {
											PBRuntimeError.Throw( Sybase.PowerBuilder.RuntimeErrorCode.DivideByZero );
											throw( new System.Exception() ); // if the throw doesn't stop execution
										}
										catch( System.NullReferenceException pbnullZ ) {
											PBRuntimeError.Throw( Sybase.PowerBuilder.RuntimeErrorCode.NullObject );
											throw( new System.Exception() ); // if the throw doesn't stop execution
										}
										catch( System.IndexOutOfRangeException pbboundsZ ) {
											PBRuntimeError.Throw( Sybase.PowerBuilder.RuntimeErrorCode.SubscriptOutOfRange );
											throw( new System.Exception() ); // if the throw doesn't stop execution
										}
									}
									catch( Sybase.PowerBuilder.PBRuntimeErrorE pbevt ) {
										PBObject  E = pbevt.E; // to get the reference to the PowerBuilder error object
										// As in the other branches, once more than 20 errors have
										// occurred each further error ends the current location's
										// record loop.
										ll_error ++;
										if( ll_error > 20 )
											break;
									}
 
								}
							}
						}
					}
				}
			}
			else if (lc_unnamed1 == new PBString("KEYWORD") ) {
				ls_search = new PBString("<SEARCH><ITEM NAME=\"KEYWORDS\" VALUE=\"")+ search_param + new PBString("\"></ITEM></SEARCH>");
			}

			// UpperBound is 0 when no hit was stored, which skips the metadata step and leaves
			// doc_dets empty.
			if (PBSystemFunctions.UpperBound((PBAny) ll_tmp) > 0) {
				for( ll_index = 1; ll_index <= PBSystemFunctions.UpperBound((PBAny) ll_tmp); ll_index += 1 ) {
					ll_key = 0;
					// The three parallel arrays are read at the same index, giving the uri, number
					// and title of one hit.
					ll_key = (PBLong) ((PBArray) ll_tmp)[ll_index];
					ls_docno_q = (PBString) ((PBArray) ls_tmp)[ll_index];
					// doc_dets is extended to ll_index, so entry n of the returned list
					// corresponds to hit n; each entry is a clone of what of_get_metadata returns
					// for that hit.
					ls_tmp_sof_t = (PBString) ((PBArray) ls_tmp1)[ll_index];

					((PBArray)ld_your_list.doc_dets) [ld_your_list.doc_dets.Extend((PBInt) (ll_index))] = (object)
					             of_get_metadata(ll_key, ls_temp, ls_docno_q, ls_tmp_sof_t).PBClone();

				}
			}
		}
		else
		{
			ls_temp = lu_result.ws_message;
			// Replacing null with an empty string keeps the concatenation below from yielding
			// null; a null message produces just the "Trim Login message: " prefix.
			if (PBSystemFunctions.IsNull(ls_temp) ) {
				ls_temp = new PBString("");
			}
			// A ws_status of -1 with an empty doc_dets lets the caller tell a failed check apart
			// from a search that found nothing, where ws_status keeps its default.
			ld_your_list.ws_status = -1;
			ld_your_list.ws_message = new PBString("Trim Login message: ")+ ls_temp;
			lb_error = new PBBoolean(false);
		}
		// The same list object is returned from both branches, filled either with document entries
		// or with the failure status and message.
		return ld_your_list;
	}
	#endregion
	#endregion
}
