// The document operations of ws_traveller with DocMgmt/System TrimContext6: the TRIM stand-in (stubs/Trim) holds
// the test's own database c:\trim\TRM (records 985001..), rows in the range 985000-989999, codes TRM.., users trm..;
// each test deletes its own rows and the database first and in finally, and restores the settings it changes.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Text;
using Stubs.Trim;
using Sybase.PowerBuilder;
using Xunit;

namespace Traveller.Tests
{
	/// <summary>
	/// xUnit does not run tests that share a collection name in parallel. These tests must run one
	/// at a time because they share the settings tables, the fixed request ids and the one store
	/// named TRM.
	/// </summary>
	[Collection("host")]
	public class TrimTests
	{
		/// <summary>
		/// The same text goes into DOCMGMT/ATTRIBUTELINK and serves as the key when tests read a
		/// record's UserFields, so the configured field and the asserted field always match.
		/// </summary>
		const string Link = "CRM Request"; // DocMgmt/AttributeLink: the user field holding the request id

		/// <summary>Runs body with DocMgmt pointing at TRIM and the empty database TRM; settings, rows and files removed after.</summary>
		static void WithTrim(Action<TrimStore> body)
		{
			// Cleaning before creating gives each test an empty store. The numbers the tests
			// expect for records the operations make (985004 after 985003, or 985011 and 985012
			// after 985010) depend on that.
			Clean();
			var store = TrimStore.Create("TRM");
			// Each SetIni deletes and inserts the row and returns an action that puts back the
			// earlier row, or leaves none if none existed.
			var saved = new List<Action>
			{
				Settings.SetIni("DOCMGMT", "SYSTEM", "TrimContext6"),
				Settings.SetIni("DOCMGMT", "USERID", "trmuser"),
				Settings.SetIni("DOCMGMT", "PASSWORD", "trmpw"),
				Settings.SetIni("DOCMGMT", "DATABASE", "TRM"),
				Settings.SetIni("DOCMGMT", "ATTRIBUTELINK", Link),
				Settings.SetIni("APPLICATION", "TRAVELLERTRIMVIEWPATH", @"\\trimsrv\elrilin"),
			};
			// The finally block runs even when an assertion fails. It reverses the list so the
			// settings are restored in the opposite order to how they were set, and then it cleans
			// again.
			try { body(store); }
			finally { saved.Reverse(); saved.ForEach(restore => restore()); Clean(); }
		}

		/// <summary>
		/// Clean removes the TRM store, the files the operations wrote, and the database rows in
		/// the test ranges, so a test that stopped partway does not affect the next one.
		/// </summary>
		static void Clean()
		{
			new TrimStore("TRM").Delete();
			// The store root is removed only when nothing is left in it, so other stores under it
			// stay.
			if (Directory.Exists(TrimStore.Root) && !Directory.EnumerateFileSystemEntries(TrimStore.Root).Any()) Directory.Delete(TrimStore.Root);
			// MapPath turns the drive path into the folder where the host writes the files it
			// handles.
			var c = PBSystemFunctions.MapPath(@"c:\");
			// The pattern trm* matches names built from the file_name parameters (trmreport.pdf is
			// written as trmreport<n>.pdf). The pattern elrilin_9850* matches files written for
			// viewing, such as elrilin_985040_<n>.pdf.
			foreach (var f in Directory.GetFiles(c, "trm*").Concat(Directory.GetFiles(c, "elrilin_9850*")).Concat(Directory.GetFiles(c, "request_temp.jpeg"))) File.Delete(f);
			Db.Sql("delete from sr_event_det where key_id between 985000 and 989999");
			Db.Sql("delete from sr_request_doc_save where service_code = 'TRMS'");
			// Requests use the 985000-989999 range, and the document-save rules use service code
			// TRMS, as AddRequest inserts them.
			Db.Sql("delete from sr_requests where request_id between 985000 and 989999");
		}

		/// <summary>
		/// Beyond user_id and password, more holds name/value pairs in turn. For example,
		/// Login("u", "p", "request_id", "985020") gives three keys. An odd count would read past
		/// the end of the array.
		/// </summary>
		static NameValueCollection Login(string user, string password, params string[] more)
		{
			var q = new NameValueCollection { { "user_id", user }, { "password", password } };
			for (int i = 0; i < more.Length; i += 2) q.Add(more[i], more[i + 1]);
			return q;
		}

		/// <summary>Container 985005 for request 985021 holding 985006 (filed in it) and 985007 (an alternative container link).</summary>
		static void AddLinkedDocuments(TrimStore store)
		{
			var folder = store.Add(985005, "TRM/985005", "Elrilin Request: 985021", recordType: "File Folder");
			// This user field tells ws_get_edms_links that the folder belongs to request 985021.
			// Record 985008 is in neither the folder nor its relations, so it must not be listed.
			folder.UserFields[Link] = "985021";
			// The change to UserFields is kept only once Save is called. The photo's new relation
			// is saved the same way below.
			store.Save(folder);
			store.Add(985006, "TRM/985006", "Letter to resident", "doc", container: 985005);
			var photo = store.Add(985007, "TRM/985007", "Photo of the verge", "jpg");
			photo.Relations.Add((985005, 8));
			store.Save(photo);
			store.Add(985008, "TRM/985008", "Unrelated minutes", "doc");
		}

		[Fact]
		public void Edms_available_with_Trim_connects_to_the_database()
		{
			Db.AddUser("trm_av", "pw1", "TRMAV");
			WithTrim(store =>
			{
				var r = Db.Get("ws_traveller", "ws_edms_available", Login("trm_av", "pw1"));
				Assert.Equal("0", Db.Field(r, "ws_status"));
				Assert.Equal("Trim", Db.Field(r, "ws_edms_system"));
			});
		}

		[Fact]
		public void Edms_available_with_Trim_connects_to_the_database_set_by_its_id()
		{
			Db.AddUser("trm_av", "pw1", "TRMAV");
			WithTrim(store =>
			{
				// This restore sits in the inner finally, so it runs before WithTrim puts back its
				// own settings.
				var restore = Settings.SetIni("DOCMGMT", "DATABASEID", "TRM");
				try
				{
					var r = Db.Get("ws_traveller", "ws_edms_available", Login("trm_av", "pw1"));
					Assert.Equal("0", Db.Field(r, "ws_status"));
				}
				finally { restore(); }
			});
		}

		[Fact]
		public void Edms_search_with_Trim_answers_the_records_whose_title_has_the_words()
		{
			Db.AddUser("trm_se", "pw2", "TRMSE");
			WithTrim(store =>
			{
				store.Add(985001, "TRM/985001", "Fence at the north gate", "jpg");
				store.Add(985002, "TRM/985002", "Invoice for fencing", "pdf");
				var r = Db.Get("ws_traveller", "ws_edms_search", Login("trm_se", "pw2", "search_param", "fence", "search_type", "docname"));
				// Single requires exactly one record with a document_id. The invoice, whose title
				// has "fencing" but not "fence", must not match.
				var doc = r.Descendants(Db.Tns + "document_id").Select(e => e.Parent).Single();
				Assert.Equal("985001", Db.Field(doc, "document_id"));
				Assert.Equal("Fence at the north gate", Db.Field(doc, "document_desc"));
				// Each meta_tag is paired with the meta_data of the same parent, and the order of
				// the pairs counts.
				var meta = doc.Descendants(Db.Tns + "meta_tag").Select(e => e.Value + "=" + Db.Field(e.Parent, "meta_data"));
				Assert.Equal(new[] { "Record Number=TRM/985001", "Title=Fence at the north gate" }, meta);
			});
		}

		[Fact]
		public void Edms_link_document_with_Trim_files_the_record_in_a_new_container_for_the_request()
		{
			Db.AddUser("trm_li", "pw3", "TRMLI");
			WithTrim(store =>
			{
				store.Add(985003, "TRM/985003", "Site plan", "pdf");
				var r = Db.Get("ws_traveller", "ws_edms_link_document", Login("trm_li", "pw3", "request_id", "985020", "doc_id", "985003"));
				Assert.Equal("0", Db.Field(r, "ws_status"));
				Assert.Equal("Success - Trim Document Registration. Linked Document TRM/985003 to Request 985020", Db.Field(r, "ws_message"));
				// 985004 is the container the operation created for the request, one past the only
				// existing record.
				var folder = store.Find(985004);
				Assert.Equal("Elrilin Request: 985020", folder.Title);
				Assert.Equal("File Folder", folder.RecordType);
				Assert.Equal("985020", folder.UserFields[Link]);
				// With the default setting, the record gets a relation to the new container
				// instead of being filed in it.
				Assert.Equal(new[] { (985004, 8) }, store.Find(985003).Relations);
				// concat_ws joins the four columns with | so that a single scalar checks all of
				// them.
				Assert.Equal("Linked Document TRM/985003 to Request 985020|Document|R|TRMLI",
					Db.Scalar("select concat_ws('|', event_desc, event_type, key_class, responsible_code) from sr_event_det where key_id = 985020"));
			});
		}

		[Fact]
		public void Edms_link_document_with_Trim_files_a_crm_titled_record_in_its_new_container_when_not_set_as_alternate()
		{
			Db.AddUser("trm_li", "pw3", "TRMLI");
			WithTrim(store =>
			{
				// With N, the record lands in the new container (Container 985014) and has no
				// relations. Compare this with the default case tested above.
				var restore = Settings.SetIni("DOCMGMT", "TRIMSETASALTERNATECONTAINER", "N");
				try
				{
					store.Add(985013, "TRM/985013", "Elrilin CRM scan of the letter", "pdf");
					var r = Db.Get("ws_traveller", "ws_edms_link_document", Login("trm_li", "pw3", "request_id", "985023", "doc_id", "985013"));
					Assert.Equal("0", Db.Field(r, "ws_status"));
					Assert.Equal("Elrilin Request: 985023", store.Find(985014).Title);
					Assert.Equal(985014, store.Find(985013).Container);
					Assert.Empty(store.Find(985013).Relations);
				}
				finally { restore(); }
			});
		}

		[Fact]
		public void Edms_links_with_Trim_answer_the_records_in_the_requests_container()
		{
			Db.AddUser("trm_ln", "pw4", "TRMLN");
			WithTrim(store =>
			{
				AddLinkedDocuments(store);
				var r = Db.Get("ws_traveller", "ws_get_edms_links", Login("trm_ln", "pw4", "request_id", "985021"));
				var docs = r.Descendants(Db.Tns + "document_id").Select(e => Db.Field(e.Parent, "document_id") + " " + Db.Field(e.Parent, "document_desc"));
				Assert.Equal(new[] { "985006 Letter to resident", "985007 Photo of the verge" }, docs);
			});
		}

		/// <summary>Request 985030 (TRMS/TRMR, no function) whose document-save rule files into container 985010 when link is set.</summary>
		static void AddRequest(string edmsLink)
		{
			// function_code is empty, and the document-save rule below must match it. A null
			// edmsLink leaves the request without any rule.
			Db.Sql("insert into sr_requests (request_id, service_code, request_code, function_code, location_id) values (985030, 'TRMS', 'TRMR', '', 0)");
			if (edmsLink != null) Db.Sql("insert into sr_request_doc_save (service_code, request_code, function_code, edms_srf_link) values ('TRMS', 'TRMR', '', ?)", edmsLink);
		}

		[Fact]
		public void Edms_link_new_document_with_Trim_saves_the_file_as_a_record_and_links_it_to_the_request()
		{
			Db.AddUser("trm_nd", "pw5", "TRMND");
			WithTrim(store =>
			{
				// 985010 is the container the rule names. The new document becomes 985011 and the
				// request's container 985012.
				store.Add(985010, "TRM/985010", "Roads correspondence", recordType: "File Folder");
				AddRequest("985010");
				var r = Db.Get("ws_traveller", "ws_edms_link_new_document", Login("trm_nd", "pw5", "request_id", "985030",
					"base64_document", Convert.ToBase64String(Encoding.UTF8.GetBytes("TRM pothole report")), "file_name", @"C:\scans\trmreport.pdf"));
				Assert.Equal("0", Db.Field(r, "ws_status"));
				Assert.Equal("Success - Trim Document Registration. Linked Document REC/985011 to Request 985030", Db.Field(r, "ws_message"));
				// the file handed to TRIM is closed once written: it opens with no sharing
				using (File.Open(Directory.GetFiles(PBSystemFunctions.MapPath(@"c:\"), "trmreport*.pdf").Single(), FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
				var doc = store.Find(985011);
				Assert.Equal(@"C:\scans\trmreport.pdf for Elrilin CRM Request: 985030", doc.Title); // the name as given; the file is trmreport<n>.pdf
				Assert.Equal("pdf", doc.Extension);
				Assert.Equal("Document", doc.RecordType);
				Assert.Equal("trmuser", doc.Author);
				Assert.Equal(985010, doc.Container);
				// The upload is UTF-8, but the stored content is the same text encoded as UTF-16.
				Assert.Equal(Encoding.Unicode.GetBytes("TRM pothole report"), store.Content(985011)); // the decoded text as a blob (UTF-16)
				Assert.Equal(new[] { (985012, 8) }, doc.Relations);
				Assert.Equal("985030", store.Find(985012).UserFields[Link]);
				Assert.Equal("Linked Document REC/985011 to Request 985030",
					Db.Scalar("select event_desc from sr_event_det where key_id = 985030"));
			});
		}

		[Fact]
		public void Edms_link_new_document_with_Trim_titles_the_record_with_the_requesters_name()
		{
			Db.AddUser("trm_nd", "pw5", "TRMND");
			WithTrim(store =>
			{
				// The title is built from the placeholders: pref_title, given_names and surname
				// give "Ms Ann Lee", and request_id gives 985030.
				var restore = Settings.SetIni("DOCMGMT", "EDMSDOCTITLE", "Letter from <customer name> on <request_id>");
				try
				{
					store.Add(985010, "TRM/985010", "Roads correspondence", recordType: "File Folder");
					AddRequest("985010");
					// Clean does not touch sr_new_name, so this row is deleted in the finally
					// below.
					Db.Sql("insert into sr_new_name (name_id, surname, given_names, pref_title) values (985031, 'Lee', 'Ann', 'Ms')");
					Db.Sql("update sr_requests set name_id = 985031 where request_id = 985030");
					var r = Db.Get("ws_traveller", "ws_edms_link_new_document", Login("trm_nd", "pw5", "request_id", "985030",
						"base64_document", Convert.ToBase64String(Encoding.UTF8.GetBytes("TRM letter")), "file_name", "trmletter.txt"));
					Assert.Equal("0", Db.Field(r, "ws_status"));
					Assert.Equal("Letter from Ms Ann Lee on 985030", store.Find(985011).Title);
				}
				finally { restore(); Db.Sql("delete from sr_new_name where name_id = 985031"); }
			});
		}

		[Fact]
		public void Edms_link_new_document_with_Trim_answers_the_link_error_when_no_container_can_be_made_for_the_request()
		{
			Db.AddUser("trm_nd", "pw5", "TRMND");
			WithTrim(store =>
			{
				// An empty TRIMDEFAULTCONTAINER leads the link step to fail after the record is
				// already stored.
				var restore = Settings.SetIni("DOCMGMT", "TRIMDEFAULTCONTAINER", "");
				try
				{
					store.Add(985015, "TRM/985015", "Parks correspondence", recordType: "File Folder");
					AddRequest("985015");
					var r = Db.Get("ws_traveller", "ws_edms_link_new_document", Login("trm_nd", "pw5", "request_id", "985030",
						"base64_document", Convert.ToBase64String(Encoding.UTF8.GetBytes("TRM minutes")), "file_name", "trmminutes.txt"));
					Assert.Equal("-1", Db.Field(r, "ws_status"));
					Assert.StartsWith("Error - Trim Document Link Error. Unable to locate the default container - ''.", Db.Field(r, "ws_message"));
					// The new record, 985016, still lands in the rule's container 985015.
					Assert.Equal(985015, store.Find(985016).Container); // the record is saved, but not linked to the request
					Assert.Empty(store.Find(985016).Relations);
					// No event row is written when the link fails.
					Assert.Null(Db.Scalar("select event_desc from sr_event_det where key_id = 985030"));
				}
				finally { restore(); }
			});
		}

		[Fact]
		public void Edms_view_document_with_Trim_answers_the_records_file_in_base64()
		{
			Db.AddUser("trm_vw", "pw6", "TRMVW");
			WithTrim(store =>
			{
				// The bytes passed here are the record's content, which the operation returns
				// base64-encoded.
				store.Add(985009, "TRM/985009", "Drainage plan", "pdf", Encoding.ASCII.GetBytes("%PDF-trm drainage"));
				var r = Db.Get("ws_traveller", "ws_edms_view_document", Login("trm_vw", "pw6", "document_id", "985009", "request_id", "985040"));
				Assert.Equal("0", Db.Field(r, "ws_status"));
				// The file name carries the request id and a number, followed by the record's
				// extension.
				Assert.Matches(@"^elrilin_985040_\d+\.pdf$", Db.Field(r, "file_name"));
				Assert.Equal("%PDF-trm drainage", Encoding.ASCII.GetString(Convert.FromBase64String(Db.Field(r, "base64_string"))));
			});
		}

		[Fact]
		public void Edms_view_document_with_no_Trim_database_answers_the_connection_error()
		{
			Db.AddUser("trm_vw", "pw6", "TRMVW");
			WithTrim(store =>
			{
				// Deleting the store inside WithTrim leaves the settings pointing at a database
				// that no longer exists.
				store.Delete();
				var r = Db.Get("ws_traveller", "ws_edms_view_document", Login("trm_vw", "pw6", "document_id", "985009", "request_id", "985040"));
				Assert.Equal("-1", Db.Field(r, "ws_status"));
				Assert.StartsWith("Trim Context Connection Error - Connection to TRIM database [TRM] unsuccessful", Db.Field(r, "ws_message"));
			});
		}

		[Fact]
		public void Trim_operations_report_a_request_without_container_or_without_a_document_rule()
		{
			Db.AddUser("trm_er", "pw7", "TRMER");
			WithTrim(store =>
			{
				AddLinkedDocuments(store);
				// Request 985022 has no folder holding its id, so no records are found for it.
				var links = Db.Get("ws_traveller", "ws_get_edms_links", Login("trm_er", "pw7", "request_id", "985022"));
				Assert.Equal("-1", Db.Field(links, "ws_status"));
				Assert.Equal("Trim Context - No records found!", Db.Field(links, "ws_message"));

				// The request exists but has no document-save rule, so the operation stops before
				// storing anything.
				AddRequest(null);
				var r = Db.Get("ws_traveller", "ws_edms_link_new_document", Login("trm_er", "pw7", "request_id", "985030",
					"base64_document", Convert.ToBase64String(Encoding.UTF8.GetBytes("x")), "file_name", "trmnote.txt"));
				Assert.Equal("-1", Db.Field(r, "ws_status"));
				Assert.Equal("There is no integration configured for this SRF, please contact Elrilin Administrator.", Db.Field(r, "ws_message"));
				// Four records remain, 985005 to 985008 from AddLinkedDocuments, which shows the
				// failed call added none.
				Assert.Equal(4, store.All().Count);
			});
		}
	}
}
