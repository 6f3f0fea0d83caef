/*
 * Lists the documents linked to a request and unlinks one document from a request, working
 * directly on database tables. Both public operations first call of_chk_available and continue
 * only when its status is 0; otherwise that status and message go into the result.
 * of_get_linked_docs reads link ids through one cursor, then opens a second cursor per id to build
 * a document entry with a URL and three metadata pairs. of_unlink_document reads a few settings,
 * then deletes the link row and the info row with autocommit switched off. All SQL runs on the
 * application's shared sqlca transaction and passes the session runtime handle rt.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;


[PBGroup("nvo_dataworks", PBGroupType.UserObject, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null)]
public partial class c__nvo_dataworks : PBNonVisualObject {

	[PBVariable(VariableTypeKind.Instance, "gobj_trim", null, "nvo_dataworks", null, null, PBModifier.None, "")]
	public PBOleObject gobj_trim;

	/// <summary>
	/// Runtime handle of the current session, read fresh on each access and passed to every PBSQL
	/// call so statements run in the caller's session.
	/// </summary>
	private IntPtr rt {
		get { return Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis; }
	}

	[PBFunction("of_get_linked_docs", PBModifier.None, PBFunctionType.Public)]
	public virtual c__document_list of_get_linked_docs(PBString user_id, PBString request_id) {
		PBLong ll_cnt = PBLong.DefaultValue;
		PBLong ll_cnt2 = PBLong.DefaultValue;
		PBString ls_doc_id = PBString.DefaultValue;
		PBUnboundedStringArray la_doc_ids = new PBUnboundedStringArray();
		PBString ls_doc_title = PBString.DefaultValue;
		PBString ls_doc_date = PBString.DefaultValue;
		PBString ls_doc_author = PBString.DefaultValue;
		PBString ls_doc_class = PBString.DefaultValue;
		PBString ls_doc_url = PBString.DefaultValue;
		PBString ls_carurl = PBString.DefaultValue;
		c__document_list lds_doc_dets = (c__document_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__document_list));
		c__ws_result lstr_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		DBCursor lc_doc_get = null;
		DBCursor lc_doc_details = null;

		// The availability result is cloned, so later changes to lstr_result do not touch the
		// object of_chk_available returned.
		lstr_result = (c__ws_result)PBSystemFunctions.PBClone((PBPowerObject)of_chk_available());
		if ((bool)(lstr_result.ws_status == (PBLong)new PBInt(0))) {

			// The prefix defaults to an empty string when the INI entry is absent, and each URL
			// then becomes the bare document id.
			ls_carurl = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("DataworksCARURLPrefix"), new PBString(""));

			lc_doc_get = new DBCursor("__DBVARPrefix_c1", new string[] {"select distinct doc_link_id from sr_document_link where request_id = ", " "}, new IPBValue[] {request_id}, c__traveller.GetCurrentApplication().sqlca);
			if (lc_doc_get == null) {
				lc_doc_get = new DBCursor("__DBVARPrefix_c1", new string[] {"select distinct doc_link_id from sr_document_link where request_id = ", " "}, new IPBValue[] {request_id}, c__traveller.GetCurrentApplication().sqlca);
			}
			PBSQL.Open(rt, lc_doc_get);
			// The fetch loop runs until sqlca.SQLCode is non-zero, which covers both the end of
			// the rows and a fetch error, so a failing fetch simply ends the list.
			do {
				IPBValue[] lv_doc_get = new IPBValue[] {
					ls_doc_id
				};
				PBSQL.Fetch(rt, lc_doc_get, new DBStatement(new DBOutputVarInfo[] {
					new DBOutputVarInfo(false)
				}, DBFetchDirection.Next), new PBDataType[] {
					PBDataType.CHAR
				}, lv_doc_get);
				ls_doc_id = (PBString)lv_doc_get[0];

				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))) {
					// The running count ll_cnt sets the slot for each id, so the ids stay in fetch
					// order starting at 1. The query's distinct keeps the same id from appearing
					// twice.
					ll_cnt++;
					((PBArray)la_doc_ids)[la_doc_ids.Extend((int)ll_cnt)] = ls_doc_id;
				}

			} while ((bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)));
			PBSQL.Close(rt, lc_doc_get);

			// When the first cursor returned no rows, UpperBound is 0 and the request is reported
			// as having no linked documents.
			if ((bool)(PBSystemFunctions.UpperBound((PBAny)(PBArray)la_doc_ids) > (PBLong)new PBInt(0))) {

				// ll_cnt is reused here as a 1-based index into la_doc_ids rather than as a count.
				ll_cnt = (PBLong)new PBInt(1);

				for ( ; (bool)(ll_cnt <= PBSystemFunctions.UpperBound((PBAny)(PBArray)la_doc_ids)); ll_cnt++) {
					// The metadata counter restarts for each document, so each document's tags
					// begin at slot 1.
					ll_cnt2 = (PBLong)new PBInt(0);
					ls_doc_id = (PBString)((PBArray)la_doc_ids)[ll_cnt];
					// The URL is the INI prefix joined to the id. For example, prefix "P/" and id
					// "42" give "P/42".
					ls_doc_url = ls_carurl + ls_doc_id;

					lc_doc_details = new DBCursor("__DBVARPrefix_c2", new string[] {"select doc_title,doc_info_1,doc_info_2,doc_info_3 from sr_document_info where doc_link_id = ", " "}, new IPBValue[] {ls_doc_id}, c__traveller.GetCurrentApplication().sqlca);
					if (lc_doc_details == null) {
						lc_doc_details = new DBCursor("__DBVARPrefix_c2", new string[] {"select doc_title,doc_info_1,doc_info_2,doc_info_3 from sr_document_info where doc_link_id = ", " "}, new IPBValue[] {ls_doc_id}, c__traveller.GetCurrentApplication().sqlca);
					}
					PBSQL.Open(rt, lc_doc_details);
					do {
						IPBValue[] lv_doc_details = new IPBValue[] {
							ls_doc_title, ls_doc_date, ls_doc_author, ls_doc_class
						};
						PBSQL.Fetch(rt, lc_doc_details, new DBStatement(new DBOutputVarInfo[] {
							new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)
						}, DBFetchDirection.Next), new PBDataType[] {
							PBDataType.CHAR, PBDataType.CHAR, PBDataType.CHAR, PBDataType.CHAR
						}, lv_doc_details);
						ls_doc_title = (PBString)lv_doc_details[0];
						ls_doc_date = (PBString)lv_doc_details[1];
						ls_doc_author = (PBString)lv_doc_details[2];
						ls_doc_class = (PBString)lv_doc_details[3];

						if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))) {
							// The entry is taken at position ll_cnt, so the details for the second
							// id land in doc_dets[2], matching its place in la_doc_ids. If the
							// info table holds more than one row for an id, the same entry is
							// reused: its title and URL are overwritten and more metadata is
							// appended.
							c__document_details lstr_doc_det = (c__document_details)((PBArray)lds_doc_dets.doc_dets)[lds_doc_dets.doc_dets.Extend((int)ll_cnt)];
							lstr_doc_det.document_desc = ls_doc_title;
							lstr_doc_det.document_url = ls_doc_url;

							// Each details row adds three metadata pairs in a fixed order: Date,
							// Author, Class. For a document with one info row, these fill slots 1,
							// 2 and 3; a second row would continue at 4 to 6.
							ll_cnt2++;
							c__doc_meta_data lstr_meta = (c__doc_meta_data)((PBArray)lstr_doc_det.document_metadata)[lstr_doc_det.document_metadata.Extend((int)ll_cnt2)];
							lstr_meta.meta_tag = new PBString("Document Date");
							lstr_meta.meta_data = ls_doc_date;

							ll_cnt2++;
							lstr_meta = (c__doc_meta_data)((PBArray)lstr_doc_det.document_metadata)[lstr_doc_det.document_metadata.Extend((int)ll_cnt2)];
							lstr_meta.meta_tag = new PBString("Document Author");
							lstr_meta.meta_data = ls_doc_author;

							ll_cnt2++;
							lstr_meta = (c__doc_meta_data)((PBArray)lstr_doc_det.document_metadata)[lstr_doc_det.document_metadata.Extend((int)ll_cnt2)];
							lstr_meta.meta_tag = new PBString("Document Class");
							lstr_meta.meta_data = ls_doc_class;
						}

					} while ((bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)));
					// The details cursor is closed before the next id, because the loop opens the
					// same cursor again with the next id.
					PBSQL.Close(rt, lc_doc_details);

				}
			} else {
				// The empty case is reported as status -1 with a message, and doc_dets is left
				// without entries.
				lds_doc_dets.ws_status = (PBLong)new PBInt(-1);
				lds_doc_dets.ws_message = new PBString("No Documents found linked to the request");
			}

		} else {
			lds_doc_dets.ws_status = lstr_result.ws_status;
			lds_doc_dets.ws_message = lstr_result.ws_message;

		}

		return lds_doc_dets;
	}

	[PBFunction("of_chk_available", PBModifier.None, PBFunctionType.Public)]
	public virtual c__ws_result of_chk_available() {
		// Builds a fresh result object on each call with status 0 and an empty message, and
		// callers go on only while the status is 0.
		c__ws_result ls_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));

		ls_result.ws_status = (PBLong)new PBInt(0);
		ls_result.ws_message = new PBString("");

		return ls_result;
	}

	[PBFunction("of_unlink_document", PBModifier.None, PBFunctionType.Public)]
	public virtual c__ws_result of_unlink_document(PBString user_id, PBString request_id, PBString doc_id) {
		PBString ls_errText = PBString.DefaultValue;
		PBString ls_reqid_name = PBString.DefaultValue;
		PBString ls_issue_id = PBString.DefaultValue;
		PBString ls_sys_type = PBString.DefaultValue;
		c__ws_result lstr_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		c__ws_result lstr_rtn = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));

		lstr_result = (c__ws_result)PBSystemFunctions.PBClone((PBPowerObject)of_chk_available());
		if ((bool)(lstr_result.ws_status == (PBLong)new PBInt(0))) {

			IPBValue[] lv_sys_type = new IPBValue[] {
				ls_sys_type
			};
			// Reads the system type from the application INI table, matching group and name
			// without regard to case.
			PBSQL.Select(rt, new DBStatement(new DBStatement(new string[] {"select ini_data     from sr_elrilin_ini    where upper (ini_group)= 'APPLICATION'    and upper (ini_name)= 'SYSTEMTYPE' "}, (IPBValue[])null), new DBOutputVarInfo[] {
				new DBOutputVarInfo(false)
			}), (IPBValue[])null, lv_sys_type, new PBDataType[] {
				PBDataType.CHAR
			}, c__traveller.GetCurrentApplication().sqlca);
			ls_sys_type = (PBString)lv_sys_type[0];

			// The site setup lookup runs only when the system type is neither null nor empty.
			if ((bool)!(PBSystemFunctions.IsNull((PBAny)ls_sys_type) | ls_sys_type == new PBString(""))) {
				IPBValue[] lv_reqid_name = new IPBValue[] {
					ls_reqid_name
				};
				PBSQL.Select(rt, new DBStatement(new DBStatement(new string[] {"select t_entity     from sr_site_setup    where system_code = ", " "}, new IPBValue[] {
					ls_sys_type
				}), new DBOutputVarInfo[] {
					new DBOutputVarInfo(false)
				}), new IPBValue[] {
					ls_sys_type
				}, lv_reqid_name, new PBDataType[] {
					PBDataType.CHAR
				}, c__traveller.GetCurrentApplication().sqlca);
				ls_reqid_name = (PBString)lv_reqid_name[0];

			}

			// Falls back to the label "Request" when the lookup was skipped or found nothing.
			if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_reqid_name) | ls_reqid_name == new PBString(""))) {
				ls_reqid_name = new PBString("Request");
			}

			IPBValue[] lv_issue_id = new IPBValue[] {
				ls_issue_id
			};
			// Looks up the caller's responsible code, matching user_id without regard to case.
			PBSQL.Select(rt, new DBStatement(new DBStatement(new string[] {"select responsible_code     from sr_responsible    where upper (user_id)= upper (", ")"}, new IPBValue[] {
				user_id
			}), new DBOutputVarInfo[] {
				new DBOutputVarInfo(false)
			}), new IPBValue[] {
				user_id
			}, lv_issue_id, new PBDataType[] {
				PBDataType.CHAR
			}, c__traveller.GetCurrentApplication().sqlca);
			ls_issue_id = (PBString)lv_issue_id[0];

			// With autocommit off, each delete waits for the explicit Commit or Rollback that
			// follows it.
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);

			PBSQL.Delete(rt, new DBStatement(new string[] {"delete from sr_document_link where request_id = ", "    and doc_link_id = ", " "}, new IPBValue[] {request_id, doc_id}), new IPBValue[] {request_id, doc_id}, c__traveller.GetCurrentApplication().sqlca);

			if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))) {
				// The link deletion is committed before the info row is touched. A later rollback
				// therefore undoes only the info delete, and the link stays removed.
				PBSQL.Commit(rt, c__traveller.GetCurrentApplication().sqlca);

				PBSQL.Delete(rt, new DBStatement(new string[] {"delete from sr_document_info where doc_link_id = ", " "}, new IPBValue[] {
					doc_id
				}), new IPBValue[] {
					doc_id
				}, c__traveller.GetCurrentApplication().sqlca);

				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))) {
					PBSQL.Commit(rt, c__traveller.GetCurrentApplication().sqlca);
				} else {
					PBSQL.Rollback(rt, c__traveller.GetCurrentApplication().sqlca);
				}

				// The success status and message are set whether the info delete was committed or
				// rolled back.
				lstr_rtn.ws_status = (PBLong)new PBInt(0);
				lstr_rtn.ws_message = new PBString("DOCUMENT UNLINKED FROM REQUEST");

			} else {
				// The error text is saved before the rollback, since the rollback sets sqlca's
				// status fields again.
				ls_errText = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
				PBSQL.Rollback(rt, c__traveller.GetCurrentApplication().sqlca);

				lstr_rtn.ws_status = (PBLong)new PBInt(-1);
				lstr_rtn.ws_message = new PBString("Error unlinking document: ") + ls_errText;
				// Returns early with status -1 and the database error text appended to the
				// message.
				return lstr_rtn;
			}

		} else {
			// When the availability check fails, the status is forced to -1 and only the message
			// is copied from the check.
			lstr_rtn.ws_status = (PBLong)new PBInt(-1);
			lstr_rtn.ws_message = lstr_result.ws_message;

		}

		return lstr_rtn;
	}

	[PBEvent("create")]
	public override void create() {
		base.create();
		// The constructor event fires after the base create, so its handlers see an object that is
		// already initialised.
		TriggerEvent(new PBString("constructor"));
	}

	[PBEvent("destroy")]
	public override void destroy() {
		// The destructor event fires before the base destroy, while the object is still intact.
		TriggerEvent(new PBString("destructor"));
		base.destroy();
	}

	[PBVariable(VariableTypeKind.Instance, "il_cnt", null, "nvo_dataworks", null, null, PBModifier.None, "")]
	public PBLong il_cnt = PBLong.DefaultValue;
	[PBArray(typeof(PBString))]
	[PBVariable(VariableTypeKind.Instance, "istr_mt", null, "nvo_dataworks", null, null, PBModifier.None, "")]
	public PBUnboundedStringArray istr_mt = new PBUnboundedStringArray();
	[PBArray(typeof(PBString))]
	[PBVariable(VariableTypeKind.Instance, "istr_md", null, "nvo_dataworks", null, null, PBModifier.None, "")]
	public PBUnboundedStringArray istr_md = new PBUnboundedStringArray();
	[PBVariable(VariableTypeKind.Instance, "istr_header", null, "nvo_dataworks", null, null, PBModifier.None, "")]
	public PBString istr_header = PBString.DefaultValue;
	[PBVariable(VariableTypeKind.Instance, "ib_connected", null, "nvo_dataworks", false, typeof(PBBoolean), PBModifier.None, "ib_connected = false")]
	public PBBoolean ib_connected = new PBBoolean(false);
	public c__nvo_dataworks() {
		_init();
	}
	/// <summary>
	/// Converts a PBAny to this type. An unbounded any-array payload is loaded into a new instance,
	/// and the result is null when FromUnboundedAnyArray returns 0 or less. Any other payload is
	/// cast directly.
	/// </summary>
	public static explicit operator c__nvo_dataworks(PBAny v) {
		if (v.Value is PBUnboundedAnyArray) {
			PBUnboundedAnyArray a = (PBUnboundedAnyArray) v.Value;
			c__nvo_dataworks o = new c__nvo_dataworks();
			return (o.FromUnboundedAnyArray(a) > 0) ? o : null;
		}
		return (c__nvo_dataworks) v.Value;
	}

}
