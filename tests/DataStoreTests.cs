// The request-detail output that reads its data through the d_rs_req_details DataWindow object: bookmarks in a
// notification text are replaced by the request's values.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Xunit;

namespace Traveller.Tests
{
	[Collection("host")]
	public class DataStoreTests
	{
		[Fact]
		public void Notification_bookmarks_take_the_request_details()
		{
			// Leftover rows from an earlier run are deleted first, so the inserts do not clash.
			Db.Sql("delete from sr_requests where request_id = 970001");
			Db.Sql("delete from sr_service_types where service_code = 'DSX'");
			Db.Sql("insert into sr_service_types (service_code, service_name) values ('DSX', 'Roads DS')");
			Db.Sql("insert into sr_requests (request_id, refer_no, service_code, request_code) values (970001, 'REF77', 'DSX', 'DSR')");
			try
			{
				PBSessionBase.CurrentBase = new PBSession();
				// The output reads through the session's transaction, which must be set up first
				// and return 0.
				Assert.Equal(0, (int)c__f_setup_transaction.f_setup_transaction());
				var output = (c__u_rs_nvo_dwsrv_output)PBSessionBase.CurrentBase.CreateInstance(typeof(c__u_rs_nvo_dwsrv_output));
				// Each <column> bookmark takes that column of request 970001. refer_no gives REF77
				// and request_id gives 970001, while service_name gives Roads DS, reached through
				// service code DSX.
				Assert.Equal("Ref REF77 (970001) for Roads DS",
					output.of_get_notify_bookmarks(970001, 0, "Ref <refer_no> (<request_id>) for <service_name>").Value);
			}
			finally
			{
				Db.Sql("delete from sr_requests where request_id = 970001");
				Db.Sql("delete from sr_service_types where service_code = 'DSX'");
			}
		}
	}
}
