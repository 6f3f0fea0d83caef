/*
 * Reports whether a request belongs to a data group. A select joins sr_requests to sr_data_service
 * on service and request code, filtered by the group and request id, and passes only when the
 * query succeeds and returns the same id. An empty group skips the query and passes.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("f_chk_data_secgroup", PBGroupType.FUNCTION, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null)]
public class c__f_chk_data_secgroup : PBFunction_Object {
	[PBFunction("f_chk_data_secgroup", PBModifier.PRIVATE, PBFunctionType.EVENT_FUNCTION)]
	public static PBBoolean f_chk_data_secgroup(PBLong request_id, PBString data_group) {
		PBLong db_request_id = PBLong.DefaultValue;
		PBBoolean lb_ret = PBBoolean.DefaultValue;

		// An empty group means no group restriction, so the database is not queried.
		if (data_group == "") {
			return new PBBoolean(true);
		}

		lb_ret = new PBBoolean(false);

		IPBValue[] sa_select = new IPBValue[1];
		// This one-slot array receives the fetched request_id and starts with the default value.
		sa_select[0] = db_request_id;

		PBSQL.Select(
			PBSession.CurrentSession.rtthis,
			new DBStatement(
				new DBStatement(
					new string[]{
						"select r.request_id " +
						"    from sr_requests r inner join sr_data_service d on r.service_code = d.service_code and" +
						"    r.request_code = d.request_code and" +
						"    (d.data_group = ",
						")" +
						"   where request_id = ",
						" "
					}, 
					new IPBValue[]{
						data_group, request_id
					}
				),
				new DBOutputVarInfo[]{
					new DBOutputVarInfo(false)
				}
			), 
			new IPBValue[]{
				data_group, request_id
			}, 
			sa_select, 
			new PBDataType[]{
				PBDataType.T_LONG
			}, 
			c__traveller.GetCurrentApplication().sqlca
		);

		db_request_id = (PBLong)(sa_select[0]);

		// No matching row leaves a nonzero SQLCode, so the request fails the check.
		if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0 & db_request_id == request_id) {
			lb_ret = new PBBoolean(true);
		}

		return lb_ret;
	}
}
