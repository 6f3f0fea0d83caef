using System;
using System.IO;
using System.Collections.Specialized;
using Traveller.Host;
using Xunit;
namespace Traveller.Tests
{
	[Collection("host")]
	public class TrvProbe
	{
		[Fact]
		public void Probe()
		{
			Db.AddUser("trv_probe", "pw", "TRVPR");
			var ops = new[] {
				"ws_address_lookup?name_origin=M&name_id=960001&name_ctr=0",
				"ws_attach_req_file?request_id=960001&filename=a.txt&description=d",
				"ws_edms_unlink_document?request_id=960001&doc_id=5",
				"ws_edms_view_document?request_id=960001&document_id=5",
				"ws_get_addr_alias?address_id=960001",
				"ws_get_addr_assocs?address_id=960001&history_ind=N",
				"ws_get_addr_attributes?address_id=960001&history_ind=N",
				"ws_get_address?address_id=960001&house_no=&street_name=&street_type=&locality_name=&search_property=false",
				"ws_get_address_details?address_id=960001",
				"ws_get_address_remarks?address_id=960001",
				"ws_get_alias_dets?address_id=960001&type_txt=a&type_desc=b&type_cnt=1&type_key=k&type_code=1",
				"ws_get_assoc_dets?type_txt=a&type_desc=b&type_cnt=1&type_key=k&type_code=1&form_name=f&key_name=k&address_id=960001&history_ind=N",
				"ws_get_attrib_dets?address_id=960001&type_txt=a&type_desc=b&type_cnt=1&type_key=k&status_ind=C&type_code=1",
				"ws_get_external_address?external_id=960001",
				"ws_get_external_data?search_type=A&search_id=960001",
				"ws_get_external_name?external_id=960001",
				"ws_get_homescrn_graph?graph_date=2021-03-07T00:00:00",
				"ws_get_homescrn_totals?",
				"ws_get_name_details?name_id=960001",
				"ws_get_name_remarks?name_id=960001",
				"ws_get_officer_actions?officer_code=TRVPR",
				"ws_get_officer_filters_v5?filter_type=R",
				"ws_get_officer_requests?officer_code=TRVPR",
				"ws_get_officer_summary?officer_code=TRVPR",
			};
			foreach (var o in ops)
			{
				var parts = o.Split('?');
				var q = new NameValueCollection { { "user_id", "trv_probe" }, { "password", "pw" } };
				foreach (var kv in parts[1].Split(new[]{'&'}, StringSplitOptions.RemoveEmptyEntries)) { var p = kv.Split('='); q.Add(p[0], p[1]); }
				string answer; int status = 0;
				try { answer = Dispatcher.Handle("GET", "/ws_traveller.asmx/" + parts[0], q, "", out status, out _); }
				catch (Exception e) { answer = "EXC " + e; }
				File.WriteAllText("/tmp/trvt/" + parts[0] + ".xml", status + "\n" + answer);
			}
		}
	}
}
