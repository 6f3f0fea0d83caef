[Sybase.PowerBuilder.PBGroupAttribute("nvo_infoxpert", Sybase.PowerBuilder.PBGroupType.UserObject, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", (string)null)]
public partial class c__nvo_infoxpert : Sybase.PowerBuilder.PBNonVisualObject
{
	[Sybase.PowerBuilder.PBFunctionAttribute("of_get_linked_docs", Sybase.PowerBuilder.PBModifier.None, (Sybase.PowerBuilder.PBFunctionType)(4))]
	public virtual c__document_list of_get_linked_docs(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString request_id)
	{
		// li_array is the 1-based slot of the current document in lstr_doc. ll_cnt is the shared
		// index into istr_mt and istr_md while one element is parsed, and it is reused as the
		// counter of the copy loop.
		Sybase.PowerBuilder.PBLong li_array = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_cnt = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_length = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_start = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_end = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_pos = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_end_pos = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_row = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString ls_value = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_stack = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_root = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_pset = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_url = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_ws_result = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_pset_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_prop = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_ifx_crm_crit = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_ifx_inforouter = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_prop_value = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_ifx_token = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_xi_ps = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_xi_psfld = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_ifx_driveloc = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_ifx_ws = Sybase.PowerBuilder.PBString.DefaultValue;
		// ls_empty is never filled. Assigning it to istr_mt and istr_md is how those instance
		// arrays are emptied after each element.
		Sybase.PowerBuilder.PBUnboundedStringArray ls_empty = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBString ls_result = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBBoolean lb_lastpage = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		Sybase.PowerBuilder.PBBoolean lb_ignore = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		Sybase.PowerBuilder.PBBoolean lb_next = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		// This is the object every path returns. ws_status and ws_message are set here only on the
		// failed-login path.
		c__document_list ls_doc_ids = (c__document_list)((Sybase.PowerBuilder.IPBSession)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession())).CreateInstance(typeof(c__document_list));
		// Documents collect here and are copied into the result's doc_dets only after paging ends.
		// A Search that succeeds but matches nothing therefore still yields an empty doc_dets.
		Sybase.PowerBuilder.PBUnboundedArray lstr_doc = new Sybase.PowerBuilder.PBUnboundedArray((System.Type)(typeof(c__document_details)));
		c__ws_result str_result = (c__ws_result)((Sybase.PowerBuilder.IPBSession)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession())).CreateInstance(typeof(c__ws_result));
		// Every call logs in again. From the login result only infoxpert_ticket is read, plus
		// ws_message when the ticket is empty.
		str_result = (c__ws_result)Sybase.PowerBuilder.PBSystemFunctions.PBClone((Sybase.PowerBuilder.PBPowerObject)(c__f_rs_infoxpert_login.f_rs_infoxpert_login(user_id)));
		ls_ifx_token = str_result.infoxpert_ticket;
		// An empty ticket means the login failed. Nothing is searched, and the else branch fills
		// in the error.
		if ((bool)(ls_ifx_token != new Sybase.PowerBuilder.PBString("")))
		{
			// Each setting is read from the DocMgmt section, with the third argument as the
			// default. The five settings are: the property set and field that hold the request
			// link, the web service base URL, the application base URL, and the view path used to
			// build document links.
			ls_xi_ps = (c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("InfoXpertPS"), new Sybase.PowerBuilder.PBString("XI_INTEGRATION")));
			ls_xi_psfld = (c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("InfoXpertPSFld"), new Sybase.PowerBuilder.PBString("CRM_ID")));
			ls_ifx_ws = (c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("InfoXpertWSURL"), new Sybase.PowerBuilder.PBString("")));
			ls_ifx_inforouter = (c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("InfoXpertAppURL"), new Sybase.PowerBuilder.PBString("")));
			ls_ifx_driveloc = (c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("InfoXpertViewPath"), new Sybase.PowerBuilder.PBString("inforouter/docs/")));
			// The criteria ask for documents that carry property set ls_xi_ps and whose field
			// ls_xi_psfld equals request_id. With the defaults and request_id "123" this becomes
			// PROPERTYSETNAME XI_INTEGRATION with attribute CRM_ID OPERATOR EQ VALUE "123".
			ls_ifx_crm_crit = new Sybase.PowerBuilder.PBString("<SEARCH><ITEM NAME=\"PROPERTYSETNAME\" VALUE=\"") + ls_xi_ps + new Sybase.PowerBuilder.PBString("\"><ATTR NAME=\"") + ls_xi_psfld + new Sybase.PowerBuilder.PBString("\" OPERATOR=\"EQ\" VALUE=\"") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)request_id) + new Sybase.PowerBuilder.PBString("\"/></ITEM></SEARCH>");
			ls_url = ls_ifx_ws + new Sybase.PowerBuilder.PBString("/Search");
			// The criteria XML is appended to the query string as it stands, after the ticket, and
			// results are sorted by document name in ascending order.
			ls_stack = new Sybase.PowerBuilder.PBString("?AuthenticationTicket=") + ls_ifx_token + new Sybase.PowerBuilder.PBString("&xmlcriteria=") + ls_ifx_crm_crit + new Sybase.PowerBuilder.PBString("&SortBy=DOCUMENTNAME&AscendingOrder=true");
			ls_ws_result = (c__f_rs_web_service.f_rs_web_service(new Sybase.PowerBuilder.PBString("GET"), ls_url, ls_stack, new Sybase.PowerBuilder.PBString(""), new Sybase.PowerBuilder.PBString("DOCUMENT")));
			// Success means finding success="true" anywhere in the reply. Without it no page is
			// fetched, so the returned list has an empty doc_dets and no status set here.
			if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_ws_result, new Sybase.PowerBuilder.PBString("success=\"true\""))> (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0))))
			{
				lb_lastpage = new Sybase.PowerBuilder.PBBoolean(false);
				ll_end = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1));
				// Each pass asks GetNextSearchPage for one page with property sets included. The
				// request carries only the ticket from the Search call and fixed flags, with no
				// criteria.
				while((bool)(lb_lastpage == new Sybase.PowerBuilder.PBBoolean(false)))
				{
					ls_url = ls_ifx_ws + new Sybase.PowerBuilder.PBString("/GetNextSearchPage");
					ls_stack = new Sybase.PowerBuilder.PBString("?AuthenticationTicket=") + ls_ifx_token + new Sybase.PowerBuilder.PBString("&withrules=false&withPropertySets=true&withSecurity=false&withOwner=false&withVersions=false");
					ls_ws_result = (c__f_rs_web_service.f_rs_web_service(new Sybase.PowerBuilder.PBString("GET"), ls_url, ls_stack, new Sybase.PowerBuilder.PBString(""), new Sybase.PowerBuilder.PBString("DOCUMENT")));
					if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_ws_result, new Sybase.PowerBuilder.PBString("success=\"true\""))> (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0))))
					{
						// LastPage="true" only ends the outer loop after this page has been
						// parsed, so documents on the last page are still collected.
						if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_ws_result, new Sybase.PowerBuilder.PBString("LastPage=\"true\""))> (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0))))
						{
							lb_lastpage = new Sybase.PowerBuilder.PBBoolean(true);
						}
						lb_next = new Sybase.PowerBuilder.PBBoolean(true);
						while((bool)(lb_next == new Sybase.PowerBuilder.PBBoolean(true)))
						{
							ll_start = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_ws_result, new Sybase.PowerBuilder.PBString("<document "), ll_end);
							if ((bool)(ll_start > (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0))))
							{
								// "document>" is 9 characters, so the slice ends on the closing
								// tag's ">". For example, an element starting at 10 with
								// "document>" found at 50 gives length 50+9-10 = 49, covering
								// positions 10 to 58, and 58 holds the ">".
								ll_end = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_ws_result, new Sybase.PowerBuilder.PBString("document>"), ll_start);
								ll_length = ll_end + (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(9)) - ll_start;
								ls_root = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_ws_result, ll_start, ll_length);
								ls_pset = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_root, (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)), Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_root, new Sybase.PowerBuilder.PBString(">")));
								lb_ignore = new Sybase.PowerBuilder.PBBoolean(true);
								ll_end_pos = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1));
								while((bool)(lb_ignore == new Sybase.PowerBuilder.PBBoolean(true)))
								{
									ll_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_pset, new Sybase.PowerBuilder.PBString(" "), ll_end_pos);
									if ((bool)(ll_pos > (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0))))
									{
										// ll_end_pos serves both as the end of this attribute and
										// as the point where the next space search starts.
										ll_end_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_pset, new Sybase.PowerBuilder.PBString("\" "), ll_pos);
										if ((bool)(ll_end_pos == (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0))))
										{
											ll_end_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_pset, new Sybase.PowerBuilder.PBString("\">"), ll_pos);
										}
										ll_length = ll_end_pos - ll_pos;
										ls_value = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_pset, ll_pos, ll_length);
										// Blank slices are skipped without taking an index, so
										// istr_mt and istr_md grow together and stay aligned.
										if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_value)!= new Sybase.PowerBuilder.PBString("")))
										{
											// The name before =" is trimmed and stored as the tag.
											// ls_value is passed by reference, and whatever
											// f_get_token leaves in it is stored as the data.
											// Opening-tag attributes keep their bare names, which
											// the DocumentID and Description checks below rely on.
											ll_cnt = ll_cnt + (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1));
											((Sybase.PowerBuilder.PBArray)istr_mt)[((Sybase.PowerBuilder.PBUnboundedArray)istr_mt).Extend((int)ll_cnt)] = (object)Sybase.PowerBuilder.PBSystemFunctions.Trim((c__f_get_token.f_get_token(ref ls_value, new Sybase.PowerBuilder.PBString("=\""))));
											((Sybase.PowerBuilder.PBArray)istr_md)[((Sybase.PowerBuilder.PBUnboundedArray)istr_md).Extend((int)ll_cnt)] = (object)ls_value;
										}
									}
									else
									{
										lb_ignore = new Sybase.PowerBuilder.PBBoolean(false);
									}
								}
								// Both flags are reset so the property-set pass runs its loop and
								// starts scanning from the first character.
								lb_ignore = new Sybase.PowerBuilder.PBBoolean(true);
								ll_end_pos = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1));
								// An element with no <Propertysets> block contributes only the
								// attributes of its opening tag.
								ll_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_root, new Sybase.PowerBuilder.PBString("<Propertysets>"), ll_end_pos);
								if ((bool)(ll_pos > (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0))))
								{
									ll_end_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_root, new Sybase.PowerBuilder.PBString("</Propertysets>"), ll_pos);
									// The slice runs from <Propertysets> to 14 characters past the
									// position where "</Propertysets>" begins.
									ll_length = ll_end_pos + (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(14)) - ll_pos;
									ls_pset = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_root, ll_pos, ll_length);
									// Tabs, line breaks, double spaces and spaces next to angle
									// brackets are removed. Otherwise indentation and layout
									// whitespace would start false attributes in the space-driven
									// scan below.
									ls_pset = c__f_global_replace.f_global_replace(ls_pset, new Sybase.PowerBuilder.PBString("\t"), new Sybase.PowerBuilder.PBString(""));
									ls_pset = c__f_global_replace.f_global_replace(ls_pset, new Sybase.PowerBuilder.PBString("\r"), new Sybase.PowerBuilder.PBString(""));
									ls_pset = c__f_global_replace.f_global_replace(ls_pset, new Sybase.PowerBuilder.PBString("\n"), new Sybase.PowerBuilder.PBString(""));
									ls_pset = c__f_global_replace.f_global_replace(ls_pset, new Sybase.PowerBuilder.PBString("  "), new Sybase.PowerBuilder.PBString(""));
									ls_pset = c__f_global_replace.f_global_replace(ls_pset, new Sybase.PowerBuilder.PBString(" <"), new Sybase.PowerBuilder.PBString("<"));
									ls_pset = c__f_global_replace.f_global_replace(ls_pset, new Sybase.PowerBuilder.PBString("> "), new Sybase.PowerBuilder.PBString(">"));
									ll_end_pos = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1));
									// Reads the attributes of every element in the block, in
									// document order. A propertyset's Name attribute is remembered
									// rather than stored. Each attribute after it is stored as
									// "setname:attribute" until the next Name replaces the set
									// name.
									while((bool)(lb_ignore == new Sybase.PowerBuilder.PBBoolean(true)))
									{
										ll_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_pset, new Sybase.PowerBuilder.PBString(" "), ll_end_pos);
										if ((bool)(ll_pos > (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0))))
										{
											// ll_end_pos starts at the next quote-space after the
											// space. It is lowered to the next '">' or '/>'
											// whenever that position is smaller. ll_row serves
											// only as a scratch position here.
											ll_end_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_pset, new Sybase.PowerBuilder.PBString("\" "), ll_pos);
											ll_row = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_pset, new Sybase.PowerBuilder.PBString("\">"), ll_pos);
											if ((bool)(ll_row < ll_end_pos))
											{
												ll_end_pos = ll_row;
											}
											ll_row = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_pset, new Sybase.PowerBuilder.PBString("/>"), ll_pos);
											if ((bool)(ll_row < ll_end_pos))
											{
												ll_end_pos = ll_row;
											}
											ll_length = ll_end_pos - ll_pos;
											ls_value = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_pset, ll_pos, ll_length);
											if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_value)!= new Sybase.PowerBuilder.PBString("")))
											{
												ls_prop = Sybase.PowerBuilder.PBSystemFunctions.Trim((c__f_get_token.f_get_token(ref ls_value, new Sybase.PowerBuilder.PBString("=\""))));
												ls_prop_value = ls_value;
												// A Name attribute names the property set whose rows
												// follow, so it goes into ls_pset_name instead of
												// the arrays. For example, <propertyset
												// Name="XI"><propertyrow CRM_ID="7"/> produces the
												// tag "XI:CRM_ID".
												if ((bool)(ls_prop == new Sybase.PowerBuilder.PBString("Name")))
												{
													ls_pset_name = ls_prop_value;
												}
												else
												{
													ll_cnt = ll_cnt + (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1));
													((Sybase.PowerBuilder.PBArray)istr_mt)[((Sybase.PowerBuilder.PBUnboundedArray)istr_mt).Extend((int)ll_cnt)] = (object)(ls_pset_name + new Sybase.PowerBuilder.PBString(":") + ls_prop);
													((Sybase.PowerBuilder.PBArray)istr_md)[((Sybase.PowerBuilder.PBUnboundedArray)istr_md).Extend((int)ll_cnt)] = (object)ls_prop_value;
												}
											}
										}
										else
										{
											lb_ignore = new Sybase.PowerBuilder.PBBoolean(false);
										}
									}
								}
								// The element is complete, so li_array moves to the next slot. The
								// slot itself is created by the Extend calls in the copy loop.
								li_array++;
								ll_cnt = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1));
								// Copies each stored pair, in order, into the document's metadata
								// list at the same index. UpperBound of istr_md is the pair count
								// because both arrays grow together.
								for (; (bool)(ll_cnt <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBArray)istr_md)); ll_cnt += (Sybase.PowerBuilder.PBLong)1)
								{
									((c__doc_meta_data)((Sybase.PowerBuilder.PBArray)((c__document_details)((Sybase.PowerBuilder.PBArray)lstr_doc)[lstr_doc.Extend((int)li_array)]).document_metadata)[((c__document_details)((Sybase.PowerBuilder.PBArray)lstr_doc)[lstr_doc.Extend((int)li_array)]).document_metadata.Extend((int)ll_cnt)]).meta_tag = (Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)istr_mt)[ll_cnt]);
									((c__doc_meta_data)((Sybase.PowerBuilder.PBArray)((c__document_details)((Sybase.PowerBuilder.PBArray)lstr_doc)[lstr_doc.Extend((int)li_array)]).document_metadata)[((c__document_details)((Sybase.PowerBuilder.PBArray)lstr_doc)[lstr_doc.Extend((int)li_array)]).document_metadata.Extend((int)ll_cnt)]).meta_data = (Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)istr_md)[ll_cnt]);
									// Only an exact, bare DocumentID tag fills document_id and the
									// view link. The link is the application URL, then the view
									// path, then "~D" and the id. With the default view path and
									// id 42 it ends in "inforouter/docs/~D42".
									if ((bool)((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)istr_mt)[ll_cnt]) == new Sybase.PowerBuilder.PBString("DocumentID")))
									{
										((c__document_details)((Sybase.PowerBuilder.PBArray)lstr_doc)[lstr_doc.Extend((int)li_array)]).document_id = (Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)istr_md)[ll_cnt]);
										((c__document_details)((Sybase.PowerBuilder.PBArray)lstr_doc)[lstr_doc.Extend((int)li_array)]).document_url = ls_ifx_inforouter + ls_ifx_driveloc + new Sybase.PowerBuilder.PBString("~D") + (Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)istr_md)[ll_cnt]);
									}
									// Likewise, only an exact, bare Description tag becomes
									// document_desc. Prefixed property-set tags never match either
									// check.
									if ((bool)((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)istr_mt)[ll_cnt]) == new Sybase.PowerBuilder.PBString("Description")))
									{
										((c__document_details)((Sybase.PowerBuilder.PBArray)lstr_doc)[lstr_doc.Extend((int)li_array)]).document_desc = (Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)istr_md)[ll_cnt]);
									}
								}
								// These resets must run before the next element. istr_mt and
								// istr_md are instance fields, so without clearing them the next
								// document would also get this one's pairs. The copy loop left
								// ll_cnt one past the last pair, so it restarts at 0 and the next
								// first pair lands at index 1.
								istr_header = new Sybase.PowerBuilder.PBString("");
								ll_cnt = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
								((Sybase.PowerBuilder.PBArray)istr_mt).AssignFrom((Sybase.PowerBuilder.PBArray)ls_empty);
								((Sybase.PowerBuilder.PBArray)istr_md).AssignFrom((Sybase.PowerBuilder.PBArray)ls_empty);
							}
							else
							{
								lb_next = new Sybase.PowerBuilder.PBBoolean(false);
							}
						}
					}
					else
					{
						// A failed page ends paging. Documents gathered from earlier pages are
						// still returned.
						lb_lastpage = new Sybase.PowerBuilder.PBBoolean(true);
					}
				}
				((Sybase.PowerBuilder.PBArray)ls_doc_ids.doc_dets).AssignFrom((Sybase.PowerBuilder.PBArray)lstr_doc);
			}
		}
		else
		{
			// In PowerBuilder, concatenating a null string gives null. A null login message is
			// therefore turned into an empty string before it is joined into the error text.
			ls_result = str_result.ws_message;
			if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_result)))
			{
				ls_result = new Sybase.PowerBuilder.PBString("");
			}
			// -1 marks failure for the caller. The message joins user_id, the login message and
			// ls_ws_result.
			ls_doc_ids.ws_status = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(-1));
			ls_doc_ids.ws_message = new Sybase.PowerBuilder.PBString("Unable to obtain ticket for InfoXpert authentication using userid ") + user_id + new Sybase.PowerBuilder.PBString("\r\nInfoxpert Login response: ") + ls_result + new Sybase.PowerBuilder.PBString("\r\n:Infoxpert webservice response: ") + ls_ws_result;
		}
		// The same c__document_list object is returned on every path. doc_dets is assigned only
		// after a successful Search call.
		return ls_doc_ids;
	}
	/// <summary>
	/// Searches documents by one of five criteria types and returns them in the same form as
	/// of_get_linked_docs, using the same paging and parsing. Two things differ from that method. A
	/// failed Search reply sets ws_status -1 and puts the reply in the message. A failed login
	/// reports only the login message.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("of_search", Sybase.PowerBuilder.PBModifier.None, (Sybase.PowerBuilder.PBFunctionType)(4))]
	public virtual c__document_list of_search(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString search_param, Sybase.PowerBuilder.PBString search_type)
	{
		// Same locals as in of_get_linked_docs: li_array counts document slots, and ll_cnt indexes
		// the shared tag and data arrays.
		Sybase.PowerBuilder.PBLong li_array = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_cnt = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_length = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_start = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_end = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_pos = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_end_pos = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_row = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString ls_value = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_stack = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_root = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_pset = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_url = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_ws_result = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_pset_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_prop = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_lname = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_fname = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_ifx_crm_crit = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_ifx_inforouter = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_prop_value = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_ifx_token = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_xi_ps = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_xi_psfld = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_ifx_driveloc = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_ifx_ws = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBUnboundedStringArray ls_empty = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBString ls_result = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBBoolean lb_lastpage = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		Sybase.PowerBuilder.PBBoolean lb_ignore = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		Sybase.PowerBuilder.PBBoolean lb_next = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		// The returned list. Its status and message are set only on the two failure paths below.
		c__document_list ls_doc_ids = (c__document_list)((Sybase.PowerBuilder.IPBSession)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession())).CreateInstance(typeof(c__document_list));
		Sybase.PowerBuilder.PBUnboundedArray lstr_doc = new Sybase.PowerBuilder.PBUnboundedArray((System.Type)(typeof(c__document_details)));
		c__ws_result str_result = (c__ws_result)((Sybase.PowerBuilder.IPBSession)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession())).CreateInstance(typeof(c__ws_result));
		// As in the other methods, each call logs in again and reads only the ticket and, on
		// failure, the login message.
		str_result = (c__ws_result)Sybase.PowerBuilder.PBSystemFunctions.PBClone((Sybase.PowerBuilder.PBPowerObject)(c__f_rs_infoxpert_login.f_rs_infoxpert_login(user_id)));
		ls_ifx_token = str_result.infoxpert_ticket;
		if ((bool)(ls_ifx_token != new Sybase.PowerBuilder.PBString("")))
		{
			ls_xi_ps = (c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("InfoXpertPS"), new Sybase.PowerBuilder.PBString("XI_INTEGRATION")));
			ls_xi_psfld = (c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("InfoXpertPSFld"), new Sybase.PowerBuilder.PBString("CRM_ID")));
			ls_ifx_ws = (c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("InfoXpertWSURL"), new Sybase.PowerBuilder.PBString("")));
			ls_ifx_inforouter = (c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("InfoXpertAppURL"), new Sybase.PowerBuilder.PBString("")));
			ls_ifx_driveloc = (c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("InfoXpertViewPath"), new Sybase.PowerBuilder.PBString("inforouter/docs/")));
			// The type is compared after upper-casing, so "docname", "DocName" and "DOCNAME" all
			// select the same branch. Only the five names tested below assign the criteria.
			Sybase.PowerBuilder.PBString ls_search_type = Sybase.PowerBuilder.PBSystemFunctions.Upper(search_type);
			if ((bool)(ls_search_type == new Sybase.PowerBuilder.PBString("CORRESPONDENT")))
			{
				// search_param is passed by reference to both calls with a comma separator, so the
				// second call works on what the first leaves behind. The first result is matched
				// exactly as SURNAME, and the second is matched with LIKE as GIVEN_NAME.
				ls_lname = c__f_get_token.f_get_token(ref search_param, new Sybase.PowerBuilder.PBString(","));
				ls_fname = c__f_get_token.f_get_token(ref search_param, new Sybase.PowerBuilder.PBString(","));
				ls_ifx_crm_crit = new Sybase.PowerBuilder.PBString("<SEARCH><ITEM NAME=\"PROPERTYSETNAME\" VALUE=\"IX_CORRESPONDENT\"><ATTR NAME=\"SURNAME\" OPERATOR=\"EQ\" VALUE=\"") + ls_lname + new Sybase.PowerBuilder.PBString("\"/><ATTR NAME=\"GIVEN_NAME\" OPERATOR=\"LIKE\" VALUE=\"") + ls_fname + new Sybase.PowerBuilder.PBString("\"/></ITEM></SEARCH>");
			}
			else
			{
				if ((bool)(ls_search_type == new Sybase.PowerBuilder.PBString("DOCNAME")))
				{
					// The name is wrapped in "*" on both sides, so "report" becomes "*report*" and
					// matches it anywhere in the document name.
					ls_ifx_crm_crit = new Sybase.PowerBuilder.PBString("<SEARCH><ITEM NAME=\"DOCUMENTNAME\" VALUE=\"*") + search_param + new Sybase.PowerBuilder.PBString("*\"></ITEM></SEARCH>");
				}
				else
				{
					if ((bool)(ls_search_type == new Sybase.PowerBuilder.PBString("DOCID")))
					{
						// A document id is matched as given, with no wildcards added.
						ls_ifx_crm_crit = new Sybase.PowerBuilder.PBString("<SEARCH><ITEM NAME=\"DOCUMENTID\" VALUE=\"") + search_param + new Sybase.PowerBuilder.PBString("\"></ITEM></SEARCH>");
					}
					else
					{
						if ((bool)(ls_search_type == new Sybase.PowerBuilder.PBString("COMPANY")))
						{
							// A company search uses the IX_CORRESPONDENT property set's
							// ORGANISATION attribute with the LIKE operator.
							ls_ifx_crm_crit = new Sybase.PowerBuilder.PBString("<SEARCH><ITEM NAME=\"PROPERTYSETNAME\" VALUE=\"IX_CORRESPONDENT\"><ATTR NAME=\"ORGANISATION\" OPERATOR=\"LIKE\" VALUE=\"") + search_param + new Sybase.PowerBuilder.PBString("\"/></ITEM></SEARCH>");
						}
						else
						{
							if ((bool)(ls_search_type == new Sybase.PowerBuilder.PBString("KEYWORD")))
							{
								// Keywords are passed unchanged as the value of the KEYWORDS item.
								ls_ifx_crm_crit = new Sybase.PowerBuilder.PBString("<SEARCH><ITEM NAME=\"KEYWORDS\" VALUE=\"") + search_param + new Sybase.PowerBuilder.PBString("\"></ITEM></SEARCH>");
							}
						}
					}
				}
			}
			// From here, the request, paging and element parsing follow of_get_linked_docs step
			// for step. Only the handling of a failed Search reply differs.
			ls_url = ls_ifx_ws + new Sybase.PowerBuilder.PBString("/Search");
			ls_stack = new Sybase.PowerBuilder.PBString("?AuthenticationTicket=") + ls_ifx_token + new Sybase.PowerBuilder.PBString("&xmlcriteria=") + ls_ifx_crm_crit + new Sybase.PowerBuilder.PBString("&SortBy=DOCUMENTNAME&AscendingOrder=true");
			ls_ws_result = (c__f_rs_web_service.f_rs_web_service(new Sybase.PowerBuilder.PBString("GET"), ls_url, ls_stack, new Sybase.PowerBuilder.PBString(""), new Sybase.PowerBuilder.PBString("DOCUMENT")));
			// The reply must contain success="true" before any page is requested. Otherwise the
			// else branch reports the reply.
			if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_ws_result, new Sybase.PowerBuilder.PBString("success=\"true\""))> (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0))))
			{
				lb_lastpage = new Sybase.PowerBuilder.PBBoolean(false);
				// ll_end only moves forward through the reply text as elements are consumed,
				// starting from its first character.
				ll_end = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1));
				while((bool)(lb_lastpage == new Sybase.PowerBuilder.PBBoolean(false)))
				{
					ls_url = ls_ifx_ws + new Sybase.PowerBuilder.PBString("/GetNextSearchPage");
					ls_stack = new Sybase.PowerBuilder.PBString("?AuthenticationTicket=") + ls_ifx_token + new Sybase.PowerBuilder.PBString("&withrules=false&withPropertySets=true&withSecurity=false&withOwner=false&withVersions=false");
					ls_ws_result = (c__f_rs_web_service.f_rs_web_service(new Sybase.PowerBuilder.PBString("GET"), ls_url, ls_stack, new Sybase.PowerBuilder.PBString(""), new Sybase.PowerBuilder.PBString("DOCUMENT")));
					// A page without success="true" ends paging through the else branch. Documents
					// already built are kept.
					if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_ws_result, new Sybase.PowerBuilder.PBString("success=\"true\""))> (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0))))
					{
						// The last page is still parsed before the loop stops.
						if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_ws_result, new Sybase.PowerBuilder.PBString("LastPage=\"true\""))> (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0))))
						{
							lb_lastpage = new Sybase.PowerBuilder.PBBoolean(true);
						}
						lb_next = new Sybase.PowerBuilder.PBBoolean(true);
						while((bool)(lb_next == new Sybase.PowerBuilder.PBBoolean(true)))
						{
							ll_start = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_ws_result, new Sybase.PowerBuilder.PBString("<document "), ll_end);
							if ((bool)(ll_start > (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0))))
							{
								// The 9 added to the match position covers "document>", so ls_root
								// ends on that closing ">".
								ll_end = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_ws_result, new Sybase.PowerBuilder.PBString("document>"), ll_start);
								ll_length = ll_end + (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(9)) - ll_start;
								ls_root = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_ws_result, ll_start, ll_length);
								// Only the opening tag, up to its first ">", is scanned in the
								// first attribute pass.
								ls_pset = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_root, (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)), Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_root, new Sybase.PowerBuilder.PBString(">")));
								lb_ignore = new Sybase.PowerBuilder.PBBoolean(true);
								ll_end_pos = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1));
								// Attributes are split on spaces and end before '" ', or before
								// '">' for the last one. Each non-blank attribute takes the next
								// index in both arrays.
								while((bool)(lb_ignore == new Sybase.PowerBuilder.PBBoolean(true)))
								{
									ll_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_pset, new Sybase.PowerBuilder.PBString(" "), ll_end_pos);
									if ((bool)(ll_pos > (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0))))
									{
										ll_end_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_pset, new Sybase.PowerBuilder.PBString("\" "), ll_pos);
										if ((bool)(ll_end_pos == (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0))))
										{
											ll_end_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_pset, new Sybase.PowerBuilder.PBString("\">"), ll_pos);
										}
										ll_length = ll_end_pos - ll_pos;
										ls_value = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_pset, ll_pos, ll_length);
										if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_value)!= new Sybase.PowerBuilder.PBString("")))
										{
											ll_cnt = ll_cnt + (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1));
											((Sybase.PowerBuilder.PBArray)istr_mt)[((Sybase.PowerBuilder.PBUnboundedArray)istr_mt).Extend((int)ll_cnt)] = (object)Sybase.PowerBuilder.PBSystemFunctions.Trim((c__f_get_token.f_get_token(ref ls_value, new Sybase.PowerBuilder.PBString("=\""))));
											((Sybase.PowerBuilder.PBArray)istr_md)[((Sybase.PowerBuilder.PBUnboundedArray)istr_md).Extend((int)ll_cnt)] = (object)ls_value;
										}
									}
									else
									{
										lb_ignore = new Sybase.PowerBuilder.PBBoolean(false);
									}
								}
								lb_ignore = new Sybase.PowerBuilder.PBBoolean(true);
								ll_end_pos = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1));
								// Without a <Propertysets> block, only the opening-tag attributes
								// are kept for this document.
								ll_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_root, new Sybase.PowerBuilder.PBString("<Propertysets>"), ll_end_pos);
								if ((bool)(ll_pos > (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0))))
								{
									ll_end_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_root, new Sybase.PowerBuilder.PBString("</Propertysets>"), ll_pos);
									ll_length = ll_end_pos + (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(14)) - ll_pos;
									ls_pset = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_root, ll_pos, ll_length);
									// Layout whitespace is removed so the space-driven scan below
									// sees only attribute separators.
									ls_pset = c__f_global_replace.f_global_replace(ls_pset, new Sybase.PowerBuilder.PBString("\t"), new Sybase.PowerBuilder.PBString(""));
									ls_pset = c__f_global_replace.f_global_replace(ls_pset, new Sybase.PowerBuilder.PBString("\r"), new Sybase.PowerBuilder.PBString(""));
									ls_pset = c__f_global_replace.f_global_replace(ls_pset, new Sybase.PowerBuilder.PBString("\n"), new Sybase.PowerBuilder.PBString(""));
									ls_pset = c__f_global_replace.f_global_replace(ls_pset, new Sybase.PowerBuilder.PBString("  "), new Sybase.PowerBuilder.PBString(""));
									ls_pset = c__f_global_replace.f_global_replace(ls_pset, new Sybase.PowerBuilder.PBString(" <"), new Sybase.PowerBuilder.PBString("<"));
									ls_pset = c__f_global_replace.f_global_replace(ls_pset, new Sybase.PowerBuilder.PBString("> "), new Sybase.PowerBuilder.PBString(">"));
									ll_end_pos = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1));
									// Name attributes set the current property-set prefix, and
									// every other attribute is stored as "prefix:attribute".
									while((bool)(lb_ignore == new Sybase.PowerBuilder.PBBoolean(true)))
									{
										ll_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_pset, new Sybase.PowerBuilder.PBString(" "), ll_end_pos);
										if ((bool)(ll_pos > (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0))))
										{
											ll_end_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_pset, new Sybase.PowerBuilder.PBString("\" "), ll_pos);
											// The attribute end is lowered to the next '">' or
											// '/>' when that position is smaller than the
											// quote-space position.
											ll_row = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_pset, new Sybase.PowerBuilder.PBString("\">"), ll_pos);
											if ((bool)(ll_row < ll_end_pos))
											{
												ll_end_pos = ll_row;
											}
											ll_row = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_pset, new Sybase.PowerBuilder.PBString("/>"), ll_pos);
											if ((bool)(ll_row < ll_end_pos))
											{
												ll_end_pos = ll_row;
											}
											ll_length = ll_end_pos - ll_pos;
											ls_value = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_pset, ll_pos, ll_length);
											if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_value)!= new Sybase.PowerBuilder.PBString("")))
											{
												ls_prop = Sybase.PowerBuilder.PBSystemFunctions.Trim((c__f_get_token.f_get_token(ref ls_value, new Sybase.PowerBuilder.PBString("=\""))));
												ls_prop_value = ls_value;
												if ((bool)(ls_prop == new Sybase.PowerBuilder.PBString("Name")))
												{
													ls_pset_name = ls_prop_value;
												}
												else
												{
													ll_cnt = ll_cnt + (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1));
													((Sybase.PowerBuilder.PBArray)istr_mt)[((Sybase.PowerBuilder.PBUnboundedArray)istr_mt).Extend((int)ll_cnt)] = (object)(ls_pset_name + new Sybase.PowerBuilder.PBString(":") + ls_prop);
													((Sybase.PowerBuilder.PBArray)istr_md)[((Sybase.PowerBuilder.PBUnboundedArray)istr_md).Extend((int)ll_cnt)] = (object)ls_prop_value;
												}
											}
										}
										else
										{
											lb_ignore = new Sybase.PowerBuilder.PBBoolean(false);
										}
									}
								}
								// The finished element moves li_array on; its slot is created by
								// Extend inside the copy loop.
								li_array++;
								ll_cnt = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1));
								// Copies every collected pair into the document's metadata,
								// keeping istr_mt and istr_md indexes aligned.
								for (; (bool)(ll_cnt <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBArray)istr_md)); ll_cnt += (Sybase.PowerBuilder.PBLong)1)
								{
									((c__doc_meta_data)((Sybase.PowerBuilder.PBArray)((c__document_details)((Sybase.PowerBuilder.PBArray)lstr_doc)[lstr_doc.Extend((int)li_array)]).document_metadata)[((c__document_details)((Sybase.PowerBuilder.PBArray)lstr_doc)[lstr_doc.Extend((int)li_array)]).document_metadata.Extend((int)ll_cnt)]).meta_tag = (Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)istr_mt)[ll_cnt]);
									((c__doc_meta_data)((Sybase.PowerBuilder.PBArray)((c__document_details)((Sybase.PowerBuilder.PBArray)lstr_doc)[lstr_doc.Extend((int)li_array)]).document_metadata)[((c__document_details)((Sybase.PowerBuilder.PBArray)lstr_doc)[lstr_doc.Extend((int)li_array)]).document_metadata.Extend((int)ll_cnt)]).meta_data = (Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)istr_md)[ll_cnt]);
									// Bare DocumentID gives document_id and the link made of
									// application URL, view path, "~D" and the id.
									if ((bool)((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)istr_mt)[ll_cnt]) == new Sybase.PowerBuilder.PBString("DocumentID")))
									{
										((c__document_details)((Sybase.PowerBuilder.PBArray)lstr_doc)[lstr_doc.Extend((int)li_array)]).document_id = (Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)istr_md)[ll_cnt]);
										((c__document_details)((Sybase.PowerBuilder.PBArray)lstr_doc)[lstr_doc.Extend((int)li_array)]).document_url = ls_ifx_inforouter + ls_ifx_driveloc + new Sybase.PowerBuilder.PBString("~D") + (Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)istr_md)[ll_cnt]);
									}
									if ((bool)((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)istr_mt)[ll_cnt]) == new Sybase.PowerBuilder.PBString("Description")))
									{
										((c__document_details)((Sybase.PowerBuilder.PBArray)lstr_doc)[lstr_doc.Extend((int)li_array)]).document_desc = (Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)istr_md)[ll_cnt]);
									}
								}
								// Clears the instance arrays and ll_cnt so the next element starts
								// with no pairs at index 0.
								istr_header = new Sybase.PowerBuilder.PBString("");
								ll_cnt = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
								((Sybase.PowerBuilder.PBArray)istr_mt).AssignFrom((Sybase.PowerBuilder.PBArray)ls_empty);
								((Sybase.PowerBuilder.PBArray)istr_md).AssignFrom((Sybase.PowerBuilder.PBArray)ls_empty);
							}
							else
							{
								// No further element on this page, so the next page is requested
								// unless the last one was reached.
								lb_next = new Sybase.PowerBuilder.PBBoolean(false);
							}
						}
					}
					else
					{
						// Stops paging on a failed page reply while keeping documents already
						// found.
						lb_lastpage = new Sybase.PowerBuilder.PBBoolean(true);
					}
				}
				((Sybase.PowerBuilder.PBArray)ls_doc_ids.doc_dets).AssignFrom((Sybase.PowerBuilder.PBArray)lstr_doc);
			}
			else
			{
				// A null reply becomes empty before it is appended, since concatenating null would
				// blank the whole message.
				if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_ws_result)))
				{
					ls_ws_result = new Sybase.PowerBuilder.PBString("");
				}
				// -1 with the raw reply lets a caller tell a failed search apart from one that
				// found nothing. A search with no results returns an empty doc_dets and no status
				// set here.
				ls_doc_ids.ws_status = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(-1));
				ls_doc_ids.ws_message = new Sybase.PowerBuilder.PBString("Failed to retrieve Infoxpert Documents. Webservice Response: ") + ls_ws_result;
			}
		}
		else
		{
			ls_result = str_result.ws_message;
			if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_result)))
			{
				ls_result = new Sybase.PowerBuilder.PBString("");
			}
			ls_doc_ids.ws_status = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(-1));
			// Only the login message is reported; no search was attempted.
			ls_doc_ids.ws_message = new Sybase.PowerBuilder.PBString("Infoxpert Login message: ") + ls_result;
		}
		return ls_doc_ids;
	}
	/// <summary>
	/// Links doc_id to request_id by adding a row, whose field holds request_id, to the document's
	/// configured property set. It returns the cloned login result: ws_status 0 and a fixed message
	/// on success, or -1 with the reply and login message on failure. If login fails, that result
	/// comes back without changes made here.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("of_link_document", Sybase.PowerBuilder.PBModifier.None, (Sybase.PowerBuilder.PBFunctionType)(4))]
	public virtual c__ws_result of_link_document(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString request_id, Sybase.PowerBuilder.PBString doc_id)
	{
		Sybase.PowerBuilder.PBString ls_xmlpset = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_stack = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_url = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_ws_result = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_result = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_xi_ps = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_xi_psfld = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_ifx_ws = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_ifx_inforouter = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_ifx_token = Sybase.PowerBuilder.PBString.DefaultValue;
		c__ws_result str_ws_result = (c__ws_result)((Sybase.PowerBuilder.IPBSession)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession())).CreateInstance(typeof(c__ws_result));
		// The clone of the login result doubles as the return value, so the status and message set
		// below go onto this copy.
		str_ws_result = (c__ws_result)Sybase.PowerBuilder.PBSystemFunctions.PBClone((Sybase.PowerBuilder.PBPowerObject)(c__f_rs_infoxpert_login.f_rs_infoxpert_login(user_id)));
		ls_ifx_token = str_ws_result.infoxpert_ticket;
		if ((bool)(ls_ifx_token != new Sybase.PowerBuilder.PBString("")))
		{
			ls_xi_ps = (c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("InfoXpertPS"), new Sybase.PowerBuilder.PBString("XI_INTEGRATION")));
			ls_xi_psfld = (c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("InfoXpertPSFld"), new Sybase.PowerBuilder.PBString("CRM_ID")));
			ls_ifx_ws = (c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("InfoXpertWSURL"), new Sybase.PowerBuilder.PBString("")));
			ls_ifx_inforouter = (c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("InfoXpertAppURL"), new Sybase.PowerBuilder.PBString("")));
			// With the defaults and request_id 123 this gives <Propertysets><propertyset
			// NAME="XI_INTEGRATION"><propertyrow CRM_ID="123" /></propertyset></Propertysets>.
			ls_xmlpset = new Sybase.PowerBuilder.PBString("<Propertysets><propertyset NAME=\"") + ls_xi_ps + new Sybase.PowerBuilder.PBString("\"><propertyrow ") + ls_xi_psfld + new Sybase.PowerBuilder.PBString("=\"") + request_id + new Sybase.PowerBuilder.PBString("\" /></propertyset></Propertysets>");
			ls_url = ls_ifx_ws + new Sybase.PowerBuilder.PBString("/AddPropertySetRow");
			// The document is addressed as "~D" followed by its id, the same form used in the view
			// links built by the search methods.
			ls_stack = new Sybase.PowerBuilder.PBString("?AuthenticationTicket=") + ls_ifx_token + new Sybase.PowerBuilder.PBString("&Path=~D") + doc_id + new Sybase.PowerBuilder.PBString("&xmlpset=") + ls_xmlpset;
			ls_ws_result = (c__f_rs_web_service.f_rs_web_service(new Sybase.PowerBuilder.PBString("GET"), ls_url, ls_stack, new Sybase.PowerBuilder.PBString(""), new Sybase.PowerBuilder.PBString("DOCUMENT")));
			// The test here is for absence: a reply with no success="true" anywhere counts as a
			// failed link.
			if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_ws_result, new Sybase.PowerBuilder.PBString("success=\"true\""))== (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0))))
			{
				// A null login message is replaced by an empty string so the combined error text
				// is not nulled by concatenation.
				ls_result = str_ws_result.ws_message;
				if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_result)))
				{
					ls_result = new Sybase.PowerBuilder.PBString("");
				}
				str_ws_result.ws_message = new Sybase.PowerBuilder.PBString("Error linking document to request!") + new Sybase.PowerBuilder.PBString("\r\nWeb Service Response: ") + ls_ws_result + new Sybase.PowerBuilder.PBString("\r\nLogin: Message ") + ls_result;
				str_ws_result.ws_status = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(-1));
			}
			else
			{
				// Status 0 with a fixed message marks a successful link.
				str_ws_result.ws_message = new Sybase.PowerBuilder.PBString("Document linked to request");
				str_ws_result.ws_status = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
			}
		}
		return str_ws_result;
	}
	/// <summary>
	/// Checks only whether a ticket can be obtained for user_id; no other service call is made. It
	/// returns status 0 with "Infoxpert available" when a ticket comes back. Otherwise it returns
	/// -1 with the login message appended to a fixed text.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("of_chk_available", Sybase.PowerBuilder.PBModifier.None, (Sybase.PowerBuilder.PBFunctionType)(4))]
	public virtual c__ws_result of_chk_available(Sybase.PowerBuilder.PBString user_id)
	{
		Sybase.PowerBuilder.PBString ls_ifx_token = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_result = Sybase.PowerBuilder.PBString.DefaultValue;
		c__ws_result str_ws_result = (c__ws_result)((Sybase.PowerBuilder.IPBSession)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession())).CreateInstance(typeof(c__ws_result));
		// The cloned login result is the return value, with only its message and status
		// overwritten below.
		str_ws_result = (c__ws_result)Sybase.PowerBuilder.PBSystemFunctions.PBClone((Sybase.PowerBuilder.PBPowerObject)(c__f_rs_infoxpert_login.f_rs_infoxpert_login(user_id)));
		ls_ifx_token = str_ws_result.infoxpert_ticket;
		if ((bool)(ls_ifx_token != new Sybase.PowerBuilder.PBString("")))
		{
			str_ws_result.ws_message = new Sybase.PowerBuilder.PBString("Infoxpert available");
			str_ws_result.ws_status = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
		}
		else
		{
			ls_result = str_ws_result.ws_message;
			str_ws_result.ws_message = new Sybase.PowerBuilder.PBString("InfoXpert not available for user - connection failed!") + new Sybase.PowerBuilder.PBString(" Web Service Response: ") + ls_result;
			str_ws_result.ws_status = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(-1));
		}
		return str_ws_result;
	}
	/// <summary>
	/// Unlinks doc_id from request_id. It finds the row of the configured property set whose field
	/// holds request_id and sets that field to "0" through UpdatePropertySetRow. The row number
	/// comes from the GetPropertySets reply. It returns status 0 on success and -1 with the reply
	/// if the update fails. If GetPropertySets fails or no matching row is found, the login result
	/// is returned as is. A failed login gives status 0 with "Document was not linked to request".
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("of_unlink_document", Sybase.PowerBuilder.PBModifier.None, (Sybase.PowerBuilder.PBFunctionType)(4))]
	public virtual c__ws_result of_unlink_document(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString request_id, Sybase.PowerBuilder.PBString doc_id)
	{
		Sybase.PowerBuilder.PBLong ll_length = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_start = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_end_pos = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_row = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_end = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString ls_xmlpset = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_stack = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_xisetdoc = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_url = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_doc = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_ifx_token = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_xi_ps = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_xi_psfld = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_ifx_ws = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_ifx_inforouter = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_ws_result = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_pset = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBBoolean lb_found = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		c__ws_result str_ws_result = (c__ws_result)((Sybase.PowerBuilder.IPBSession)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession())).CreateInstance(typeof(c__ws_result));
		str_ws_result = (c__ws_result)Sybase.PowerBuilder.PBSystemFunctions.PBClone((Sybase.PowerBuilder.PBPowerObject)(c__f_rs_infoxpert_login.f_rs_infoxpert_login(user_id)));
		ls_ifx_token = str_ws_result.infoxpert_ticket;
		if ((bool)(ls_ifx_token != new Sybase.PowerBuilder.PBString("")))
		{
			ls_xi_ps = (c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("InfoXpertPS"), new Sybase.PowerBuilder.PBString("XI_INTEGRATION")));
			ls_xi_psfld = (c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("InfoXpertPSFld"), new Sybase.PowerBuilder.PBString("CRM_ID")));
			ls_ifx_ws = (c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("InfoXpertWSURL"), new Sybase.PowerBuilder.PBString("")));
			ls_ifx_inforouter = (c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("InfoXpertAppURL"), new Sybase.PowerBuilder.PBString("")));
			ls_url = ls_ifx_ws + new Sybase.PowerBuilder.PBString("/GetPropertySets");
			ls_stack = new Sybase.PowerBuilder.PBString("?AuthenticationTicket=") + ls_ifx_token + new Sybase.PowerBuilder.PBString("&Path=~D") + doc_id;
			// Fetches all property sets of the document; the reply is scanned as plain text.
			ls_doc = (c__f_rs_web_service.f_rs_web_service(new Sybase.PowerBuilder.PBString("GET"), ls_url, ls_stack, new Sybase.PowerBuilder.PBString(""), new Sybase.PowerBuilder.PBString("DOCUMENT")));
			if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_doc, new Sybase.PowerBuilder.PBString("success=\"true\""))> (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0))))
			{
				// lb_found keeps the row scan running until a matching row is found or no rows
				// remain. ls_ws_result is cleared because it will carry the row number.
				lb_found = new Sybase.PowerBuilder.PBBoolean(true);
				ll_end_pos = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1));
				ls_xisetdoc = ls_doc;
				ls_ws_result = new Sybase.PowerBuilder.PBString("");
				// Only the first propertyset element named ls_xi_ps is examined, looked up with
				// its attribute written as Name=. If none is present, ls_ws_result stays empty and
				// no update is sent.
				ll_start = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_xisetdoc, new Sybase.PowerBuilder.PBString("<propertyset Name=\"") + ls_xi_ps + new Sybase.PowerBuilder.PBString("\""), ll_end_pos);
				if ((bool)(ll_start > (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0))))
				{
					ll_end_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_xisetdoc, new Sybase.PowerBuilder.PBString("</propertyset>"), ll_start);
					// "</propertyset>" is 14 characters, so the slice runs from the matched start
					// through that closing tag's ">".
					ll_length = ll_end_pos + (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(14)) - ll_start;
					ls_pset = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_xisetdoc, ll_start, ll_length);
					// The same whitespace removal as in the search methods, so rows can be found
					// by fixed tag text.
					ls_pset = c__f_global_replace.f_global_replace(ls_pset, new Sybase.PowerBuilder.PBString("\t"), new Sybase.PowerBuilder.PBString(""));
					ls_pset = c__f_global_replace.f_global_replace(ls_pset, new Sybase.PowerBuilder.PBString("\r"), new Sybase.PowerBuilder.PBString(""));
					ls_pset = c__f_global_replace.f_global_replace(ls_pset, new Sybase.PowerBuilder.PBString("\n"), new Sybase.PowerBuilder.PBString(""));
					ls_pset = c__f_global_replace.f_global_replace(ls_pset, new Sybase.PowerBuilder.PBString("  "), new Sybase.PowerBuilder.PBString(""));
					ls_pset = c__f_global_replace.f_global_replace(ls_pset, new Sybase.PowerBuilder.PBString(" <"), new Sybase.PowerBuilder.PBString("<"));
					ls_pset = c__f_global_replace.f_global_replace(ls_pset, new Sybase.PowerBuilder.PBString("> "), new Sybase.PowerBuilder.PBString(">"));
					ll_end_pos = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1));
					while((bool)(lb_found == new Sybase.PowerBuilder.PBBoolean(true)))
					{
						// "<propertyrow " is 13 characters including its trailing space, so the
						// attributes start at ll_start + 13 and run up to the "/>" after it. For
						// '<propertyrow RowNbr="3" CRM_ID="55"/>' at position 1, "/>" is at 36,
						// giving 36-14 = 22 characters: 'RowNbr="3" CRM_ID="55"'.
						ll_start = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_pset, new Sybase.PowerBuilder.PBString("<propertyrow "), ll_end_pos);
						if ((bool)(ll_start > (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0))))
						{
							ll_end_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_pset, new Sybase.PowerBuilder.PBString("/>"), ll_start);
							ll_length = ll_end_pos - (ll_start + (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(13)));
							ls_stack = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_pset, ll_start + (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(13)), ll_length);
							if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_stack) != new Sybase.PowerBuilder.PBString("")))
							{
								// A row matches when its attribute text contains the field name,
								// then '="', then request_id.
								if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_stack, ls_xi_psfld + new Sybase.PowerBuilder.PBString("=\"") + request_id)> (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0))))
								{
									// 'RowNbr="' is 8 characters, so the number starts at ll_row +
									// 8 and ends before the next quote. For 'RowNbr="3"
									// CRM_ID="55"', ll_row is 1 and the closing quote is at 10,
									// giving length 10-9 = 1 and the value "3".
									ll_row = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_stack, new Sybase.PowerBuilder.PBString("RowNbr=\""));
									ll_end = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_stack, new Sybase.PowerBuilder.PBString("\""), ll_row + (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(8)));
									ll_length = ll_end - (ll_row + (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(8)));
									// ls_ws_result now holds the row number. Its being non-empty
									// is what triggers the update below.
									ls_ws_result = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_stack, ll_row + (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(8)), ll_length);
									// The first matching row ends the scan, so at most one row is
									// updated.
									lb_found = new Sybase.PowerBuilder.PBBoolean(false);
								}
							}
						}
						else
						{
							// No "<propertyrow " remains after ll_end_pos, so the scan ends with
							// no match recorded.
							lb_found = new Sybase.PowerBuilder.PBBoolean(false);
						}
					}
				}
			}
			else
			{
				// A failed GetPropertySets returns the login result without setting any status or
				// message here.
				return str_ws_result;
			}
			// Only a found row number leads to an update. Otherwise the login result is returned
			// unchanged.
			if ((bool)(ls_ws_result != new Sybase.PowerBuilder.PBString("")))
			{
				// The row is kept and its link field is set to "0", not removed. With the defaults
				// and row 3 this becomes <propertyrow RowNbr="3" CRM_ID="0"/> inside the
				// XI_INTEGRATION set.
				ls_xmlpset = new Sybase.PowerBuilder.PBString("<Propertysets><propertyset NAME=\"") + ls_xi_ps + new Sybase.PowerBuilder.PBString("\"><propertyrow RowNbr=\"") + ls_ws_result + new Sybase.PowerBuilder.PBString("\" ") + ls_xi_psfld + new Sybase.PowerBuilder.PBString("=\"0\"/></propertyset></Propertysets>");
				ls_url = ls_ifx_ws + new Sybase.PowerBuilder.PBString("/UpdatePropertySetRow");
				ls_stack = new Sybase.PowerBuilder.PBString("?AuthenticationTicket=") + ls_ifx_token + new Sybase.PowerBuilder.PBString("&Path=~D") + doc_id + new Sybase.PowerBuilder.PBString("&xmlpset=") + ls_xmlpset;
				ls_doc = (c__f_rs_web_service.f_rs_web_service(new Sybase.PowerBuilder.PBString("GET"), ls_url, ls_stack, new Sybase.PowerBuilder.PBString(""), new Sybase.PowerBuilder.PBString("DOCUMENT")));
				// As elsewhere, success="true" anywhere in the update reply counts as success.
				if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_doc, new Sybase.PowerBuilder.PBString("success=\"true\""))> (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0))))
				{
					str_ws_result.ws_message = new Sybase.PowerBuilder.PBString("Document unlinked from request");
					str_ws_result.ws_status = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
				}
				else
				{
					str_ws_result.ws_message = new Sybase.PowerBuilder.PBString("Error unlinking document from request!") + new Sybase.PowerBuilder.PBString("\r\nWeb Service Response: ") + ls_doc;
					str_ws_result.ws_status = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(-1));
				}
			}
		}
		else
		{
			// Reached when no ticket was obtained. This path reports status 0 and replaces the
			// login message with this fixed text.
			str_ws_result.ws_message = new Sybase.PowerBuilder.PBString("Document was not linked to request");
			str_ws_result.ws_status = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
		}
		return str_ws_result;
	}
	/// <summary>
	/// Base creation runs before the constructor event fires, so constructor script sees a fully
	/// created object.
	/// </summary>
	[Sybase.PowerBuilder.PBEventAttribute("create")]
	public override void create()
	{
		base.create();
		this.TriggerEvent(new Sybase.PowerBuilder.PBString("constructor"));
	}
	/// <summary>
	/// The destructor event fires before base teardown, so its script can still use the object.
	/// </summary>
	[Sybase.PowerBuilder.PBEventAttribute("destroy")]
	public override void destroy()
	{
		this.TriggerEvent(new Sybase.PowerBuilder.PBString("destructor"));
		base.destroy();
	}
	[Sybase.PowerBuilder.PBVariableAttribute((Sybase.PowerBuilder.VariableTypeKind)(2), "il_cnt", (string)(null), "nvo_infoxpert", (object)(null), (System.Type)(null), Sybase.PowerBuilder.PBModifier.None, "")]
	public Sybase.PowerBuilder.PBLong il_cnt = Sybase.PowerBuilder.PBLong.DefaultValue;
	/// <summary>
	/// Tag names for the element being parsed, index-aligned with istr_md. Both search methods fill
	/// it and empty it after each element is copied.
	/// </summary>
	[Sybase.PowerBuilder.PBVariableAttribute((Sybase.PowerBuilder.VariableTypeKind)(2), "istr_mt", (string)(null), "nvo_infoxpert", (object)(null), (System.Type)(null), Sybase.PowerBuilder.PBModifier.None, "")]
	[Sybase.PowerBuilder.PBArrayAttribute(typeof(Sybase.PowerBuilder.PBString))]
	public Sybase.PowerBuilder.PBUnboundedStringArray istr_mt = new Sybase.PowerBuilder.PBUnboundedStringArray();
	/// <summary>
	/// Data values, each belonging to the tag at the same index in istr_mt.
	/// </summary>
	[Sybase.PowerBuilder.PBVariableAttribute((Sybase.PowerBuilder.VariableTypeKind)(2), "istr_md", (string)(null), "nvo_infoxpert", (object)(null), (System.Type)(null), Sybase.PowerBuilder.PBModifier.None, "")]
	[Sybase.PowerBuilder.PBArrayAttribute(typeof(Sybase.PowerBuilder.PBString))]
	public Sybase.PowerBuilder.PBUnboundedStringArray istr_md = new Sybase.PowerBuilder.PBUnboundedStringArray();
	/// <summary>
	/// In the code here it is only ever set to an empty string, after each parsed element.
	/// </summary>
	[Sybase.PowerBuilder.PBVariableAttribute((Sybase.PowerBuilder.VariableTypeKind)(2), "istr_header", (string)(null), "nvo_infoxpert", (object)(null), (System.Type)(null), Sybase.PowerBuilder.PBModifier.None, "")]
	public Sybase.PowerBuilder.PBString istr_header = Sybase.PowerBuilder.PBString.DefaultValue;
	public c__nvo_infoxpert()
	{
		this._init();
	}
	/// <summary>
	/// Converts a PBAny to this type. An unbounded any-array is unpacked into a new instance, and
	/// null is returned when FromUnboundedAnyArray reports no positive result. Any other value is
	/// cast directly: a null value gives null, and a value of another type raises
	/// InvalidCastException.
	/// </summary>
	public static explicit operator c__nvo_infoxpert(Sybase.PowerBuilder.PBAny v)
	{
		if (v.Value is Sybase.PowerBuilder.PBUnboundedAnyArray)
		{
			Sybase.PowerBuilder.PBUnboundedAnyArray arr = (Sybase.PowerBuilder.PBUnboundedAnyArray)v.Value;
			c__nvo_infoxpert value = new c__nvo_infoxpert();
			if (value.FromUnboundedAnyArray(arr) > 0)
				return value;
			else
				return null;
		}
		else
			return (c__nvo_infoxpert)v.Value;
	}
}
