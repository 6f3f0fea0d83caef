/*
 * Implements a service request search behind a login check. After login succeeds, the search opens
 * its own database connection, reads the caller's security and data groups, and builds a dynamic
 * SELECT from the search input. It then opens a cursor over that SELECT and fetches every row,
 * turning each accepted row into an entry of the returned list. Variable row layouts are handled
 * by the helpers: of_fetch reads one cursor row into a caller-built value array, whose first two
 * slots must be a long and a datetime. of_select_string runs one-value lookups, and of_sql_text
 * escapes text before it is put inside quoted SQL literals.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("ws_elrilin_request", PBGroupType.Serialized, @"c:\devt\elrilin\belnenor\elrilin_request_ws.pbl")]
public partial class @c__ws_elrilin_request : PBNonVisualObject {
#pragma warning disable CS0108,CS0114
/// <summary>
/// Column types given to each fetch: slot 0 is read as a long (the request id), slot 1 as a
/// datetime (the request date) and every other slot as a string.
/// </summary>
private static readonly PBDataType pb_datetime_type = PBDataType.DateTime;
private static readonly PBDataType pb_long_type = PBDataType.Long;
private static readonly PBDataType pb_string_type = PBDataType.String;
/// <summary>
/// Fetch direction passed with every fetch in of_fetch, so each call reads the cursor's following
/// row.
/// </summary>
private const DBFetchDirection fetch_next_dir = (DBFetchDirection)1;

/// <summary>
/// Doubles every single quote so the value can be placed between quotes in a SQL literal, e.g.
/// O'Brien becomes O''Brien. A null value is returned as is, not as an empty string.
/// </summary>
private PBString of_sql_text(PBString value) {
if (PBSystemFunctions.IsNull(value)) {
return value;
}
return new PBString(value.Value.Replace("'", "''"));
}

/// <summary>
/// Runs a single-row select whose text is the sql_parts pieces with the one argument placed between
/// them, and returns the string it reads. current_value starts in the target slot, and whatever
/// that slot holds after the select is returned. The select runs on the application's shared
/// transaction, not on a connection opened by the caller.
/// </summary>
private PBString of_select_string(string[] sql_parts, PBString argument, PBString current_value) {
IPBValue[] targets = new IPBValue[1];
targets[0] = current_value;
IPBValue[] statement_args = new IPBValue[1];
statement_args[0] = argument;
DBOutputVarInfo[] out_info = new DBOutputVarInfo[1];
out_info[0] = new DBOutputVarInfo(false);
DBStatement statement = new DBStatement(new DBStatement(sql_parts, statement_args), out_info);
IPBValue[] select_args = new IPBValue[1];
select_args[0] = argument;
PBDataType[] types = new PBDataType[1];
types[0] = pb_string_type;
PBSQL.Select(PBSession.CurrentSession.rtthis, statement, select_args, targets, types, c__traveller.GetCurrentApplication().sqlca);
return (PBString)targets[0];
}

/// <summary>
/// Fetches one row from the cursor into values, matching the order of the SELECT list. values must
/// hold at least two entries, because slots 0 and 1 are typed as long and datetime after the loop
/// types every slot as a string.
/// </summary>
private void of_fetch(DBCursor cursor, IPBValue[] values) {
DBOutputVarInfo[] out_info = new DBOutputVarInfo[values.Length];
PBDataType[] types = new PBDataType[values.Length];
for (int index = 0; index < values.Length; index++) {
out_info[index] = new DBOutputVarInfo(false);
types[index] = pb_string_type;
}
types[0] = pb_long_type;
types[1] = pb_datetime_type;
PBSQL.Fetch(PBSession.CurrentSession.rtthis, cursor, new DBStatement(out_info, fetch_next_dir), types, values);
}

/// <summary>
/// Checks the credentials, then searches requests using every non-empty field of input_search and
/// returns the matching rows. A failed login returns a list holding only the login status and
/// message.
/// </summary>
[PBFunction("ws_request_search",PBModifier.Unknown,PBFunctionType.Function)]
        public virtual @c__request_search_list @ws_request_search( PBString user_id,  PBString password,  c__search_input input_search 
		) {  PBLong ws_status = PBLong.DefaultValue;  PBLong request_id = PBLong.DefaultValue;PBLong count = PBLong.DefaultValue;
PBLong udf_number = PBLong.DefaultValue;PBLong query_cnt = PBLong.DefaultValue;PBString message_string = PBString.DefaultValue;
PBString service_code = PBString.DefaultValue;PBString request_code = PBString.DefaultValue;PBString function_code = PBString.DefaultValue;
PBString input_officer = PBString.DefaultValue;PBString finalised_ind = PBString.DefaultValue;PBString count_only = PBString.DefaultValue;
PBString intime_ind = PBString.DefaultValue;PBString escalated_ind = PBString.DefaultValue;PBString receive_via = PBString.DefaultValue;
PBString part_code = PBString.DefaultValue;PBString surname = PBString.DefaultValue;PBString given_name = PBString.DefaultValue;
PBString company_name = PBString.DefaultValue;PBString house_no = PBString.DefaultValue;PBString house_suffix = PBString.DefaultValue;
PBString street_name = PBString.DefaultValue;PBString street_type = PBString.DefaultValue;PBString locality_name = PBString.DefaultValue;
PBString gis_x_coord = PBString.DefaultValue;PBString gis_y_coord = PBString.DefaultValue;PBString address_details = PBString.DefaultValue;
PBString facility_type = PBString.DefaultValue;PBString facility_name = PBString.DefaultValue;PBString udf_data = PBString.DefaultValue;
PBString data_group = PBString.DefaultValue;PBString security_group = PBString.DefaultValue;PBString from_data = PBString.DefaultValue;
PBString where_data = PBString.DefaultValue;PBString sql_query = PBString.DefaultValue;PBString order_data = PBString.DefaultValue;
PBString arguments = PBString.DefaultValue;PBString service_name = PBString.DefaultValue;PBString req_name = PBString.DefaultValue;
PBString func_name = PBString.DefaultValue;PBString facility_code = PBString.DefaultValue;PBString facility_no = PBString.DefaultValue;
PBString from_date = PBString.DefaultValue;PBString to_date = PBString.DefaultValue;PBString udf_value = PBString.DefaultValue;
PBString udf_type = PBString.DefaultValue;PBString action_officer = PBString.DefaultValue;PBString responsible_code = PBString.DefaultValue;
PBString sql_udf = PBString.DefaultValue;
PBUnboundedStringArray arr_sql = new PBUnboundedStringArray();PBString request_description = PBString.DefaultValue;
PBString row_service_code = PBString.DefaultValue;PBString row_request_code = PBString.DefaultValue;PBString row_function_code = PBString.DefaultValue;
PBString email = PBString.DefaultValue;PBString telephone = PBString.DefaultValue;PBString mobile_no = PBString.DefaultValue;
PBString name_type = PBString.DefaultValue;
PBBoolean validated = PBBoolean.DefaultValue;PBBoolean name_flag = PBBoolean.DefaultValue;PBBoolean addr_flag = PBBoolean.DefaultValue;
PBBoolean facility_flag = PBBoolean.DefaultValue;PBBoolean udf_flag = new PBBoolean(false);PBBoolean valid = PBBoolean.DefaultValue;
PBDateTime request_date = PBDateTime.DefaultValue;PBTransaction my_sqlca = null;
@c__request_search_list ws_request_search = (@c__request_search_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(@c__request_search_list));
@c__login_result login_result = (@c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(@c__login_result));
DBCursor my_cursor = null;
login_result = (@c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login( user_id,password));
validated = login_result.validated;ws_status = login_result.ws_status;
// On a failed login no connection is opened and no query runs; only the status and message are
// copied into the result.
if (validated == new PBBoolean(false)) {
message_string = login_result.ws_message;
ws_request_search.ws_status = ws_status;
ws_request_search.ws_message = message_string;
} else {
// A separate transaction is built from the application connection's settings, and the search
// cursor is prepared and opened on it.
my_sqlca = (PBTransaction)base.CreateInstance(typeof(PBTransaction));
my_sqlca.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
my_sqlca.Database = c__traveller.GetCurrentApplication().sqlca.Database;
my_sqlca.LogID = c__traveller.GetCurrentApplication().sqlca.LogID;
my_sqlca.LogPass = c__traveller.GetCurrentApplication().sqlca.LogPass;
my_sqlca.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
PBSQL.Start(PBSession.CurrentSession.rtthis,my_sqlca,c__traveller.GetCurrentApplication().FreeDBLibraries);

// The user id is compared in upper case, so the lookup ignores case. The security group found here
// then drives the data group lookup on the following line.
security_group = of_select_string(new string[] { "select security_group     from sr_responsible    where upper (user_id)= upper (", ")" }, user_id, security_group);
// A non-empty data group later adds a join that limits results to services and requests linked to
// that group.
data_group = of_select_string(new string[] { "select gen_code     from sr_sys_funct_data    where security_group = ", "    and sys_code = 'SECURITY'    and function_code = 'DATAGRP' " }, security_group, data_group);

request_id = input_search.request_id;
service_code = input_search.service_code;
request_code = input_search.request_code;
function_code = input_search.function_code;
input_officer = input_search.input_officer;
from_date = input_search.request_from_date;
to_date = input_search.request_to_date;
finalised_ind = input_search.finalised_ind;
count_only = input_search.count_only;
intime_ind = input_search.in_time_ind;
escalated_ind = input_search.escalated_ind;
receive_via = input_search.received_via;
part_code = input_search.request_description;
surname = input_search.customer_surname;
given_name = input_search.customer_given_name;
company_name = input_search.company_name;
house_no = input_search.house_number;
gis_x_coord = input_search.gis_x_coord;
gis_y_coord = input_search.gis_y_coord;
street_name = input_search.street_name;
street_type = input_search.street_type;
locality_name = input_search.locality_name;
address_details = input_search.address_details;
facility_type = input_search.facility_type;
facility_name = input_search.facility_name;
udf_data = input_search.udf_data;
action_officer = input_search.action_officer;
responsible_code = input_search.responsible_officer;
name_type = input_search.name_type;
email = input_search.email_address;
telephone = input_search.telephone;
mobile_no = input_search.mobile_no;
// Nullable text inputs are set to empty strings so that the later comparisons against "" decide
// whether each filter and join is used.
if (PBSystemFunctions.IsNull(surname)) {
surname = new PBString("");
}
if (PBSystemFunctions.IsNull(given_name)) {
given_name = new PBString("");
}
if (PBSystemFunctions.IsNull(company_name)) {
company_name = new PBString("");
}
if (PBSystemFunctions.IsNull(house_no)) {
house_no = new PBString("");
}
if (PBSystemFunctions.IsNull(street_name)) {
street_name = new PBString("");
}
if (PBSystemFunctions.IsNull(street_type)) {
street_type = new PBString("");
}
if (PBSystemFunctions.IsNull(locality_name)) {
locality_name = new PBString("");
}
if (PBSystemFunctions.IsNull(gis_x_coord)) {
gis_x_coord = new PBString("");
}
if (PBSystemFunctions.IsNull(gis_y_coord)) {
gis_y_coord = new PBString("");
}
if (PBSystemFunctions.IsNull(facility_name)) {
facility_name = new PBString("");
}
if (PBSystemFunctions.IsNull(facility_type)) {
facility_type = new PBString("");
}
// facility_code is filled only from the facility_type lookup below, never from the input, so it
// starts empty.
facility_code = new PBString("");
if (PBSystemFunctions.IsNull(udf_data)) {
udf_data = new PBString("");
}
if (PBSystemFunctions.IsNull(part_code)) {
part_code = new PBString("");
}
if (PBSystemFunctions.IsNull(action_officer)) {
action_officer = new PBString("");
}
udf_data = new PBString("");
if (PBSystemFunctions.IsNull(email)) {
email = new PBString("");
}
if (PBSystemFunctions.IsNull(name_type)) {
name_type = new PBString("");
}
if (PBSystemFunctions.IsNull(telephone)) {
telephone = new PBString("");
}
if (PBSystemFunctions.IsNull(mobile_no)) {
mobile_no = new PBString("");
}
name_flag = new PBBoolean(false);
addr_flag = new PBBoolean(false);
facility_flag = new PBBoolean(false);
// Any user-defined field entries switch on udf_flag. The request and function code filters then
// move out of the WHERE clause into the per-row check after each fetch.
if (PBSystemFunctions.UpperBound(input_search.udf_dets) > new PBInt(0)) {
udf_flag = new PBBoolean(true);
} else {
udf_flag = new PBBoolean(false);
}
// The caller gives a facility type description, and it is converted to a code by a
// case-insensitive match on sr_common_codes. A missing match leaves the code empty, and no
// facility filter on type is added.
if (facility_type != new PBString("")) {
facility_code = of_select_string(new string[] { "select code_code     from sr_common_codes    where upper (code_desc)= upper (", ")" }, facility_type, facility_code);
if (PBSystemFunctions.IsNull(facility_code)) {
facility_code = new PBString("");
}
}

// The first twelve columns are always selected in this order, and the fetch loop reads them back
// by position 0 to 11. DISTINCT only removes rows whose selected columns are all equal, so a
// request joined to several matching names or addresses can still appear more than once.
sql_query = "SELECT distinct sr_requests.request_id, request_date, service_name, request_name, function_name, sr_requests.finalised_ind, sr_requests.in_time_ind, sr_requests.escalated_ind, sr_requests.count_only, " +
			"sr_requests.service_code, sr_requests.request_code, sr_requests.function_code ";

from_data = "FROM sr_requests " +
			"INNER JOIN sr_service_types ON sr_requests.service_code = sr_service_types.service_code " +
			"LEFT OUTER JOIN sr_request_types ON sr_requests.service_code = sr_request_types.service_code AND sr_requests.request_code = sr_request_types.request_code " +
			"LEFT OUTER JOIN sr_request_fncts ON sr_requests.service_code = sr_request_fncts.service_code AND sr_requests.request_code = sr_request_fncts.request_code " +
			"AND sr_requests.function_code = sr_request_fncts.function_code ";
// The data group restriction is an inner join, so requests with no sr_data_service row for that
// group are dropped.
if (!(PBSystemFunctions.IsNull(data_group) | data_group == new PBString(""))) {
from_data = from_data +
			"INNER JOIN sr_data_service ON sr_requests.service_code = sr_data_service.service_code " +
			"AND sr_requests.request_code = sr_data_service.request_code " +
			"AND sr_data_service.data_group = '"+of_sql_text(data_group)+"' ";
}
// Any name or contact filter adds three name columns and two inner joins, so only requests with a
// linked name are returned. name_flag records that the fetch must read those three extra columns.
if (surname != new PBString("") | given_name != new PBString("") | company_name != new PBString("") | telephone != new PBString("")
| mobile_no != new PBString("") | email != new PBString("") | name_type != new PBString("")) {
sql_query = sql_query + ", surname, given_names, company_name ";
from_data = from_data + "INNER JOIN sr_req_names on sr_requests.request_id = sr_req_names.request_id " + "INNER JOIN sr_new_name on sr_req_names.name_id = sr_new_name.name_id ";
name_flag = new PBBoolean(true);
}
// Any address filter adds seven address columns after the name columns, and addr_flag tells the
// fetch loop to read them.
if (house_no != new PBString("") | street_name != new PBString("") | street_type != new PBString("") | locality_name != new PBString("")
| gis_x_coord != new PBString("") | gis_y_coord != new PBString("") | address_details != new PBString("")) {
sql_query = sql_query + ", house_number, house_no_suffix, street_name, type_name, locality_name, gis_x_coord, gis_y_coord ";
from_data = from_data + "INNER JOIN sr_req_addrs on sr_requests.request_id = sr_req_addrs.request_id " + "INNER JOIN sr_new_address on sr_req_addrs.address_id = sr_new_address.address_id ";
addr_flag = new PBBoolean(true);
}
// Facility columns come last in the select list; facility_flag makes the fetch read two more
// slots. For example, name plus facility filters give a row of 12 + 3 + 2 = 17 values.
if (facility_name != new PBString("") | facility_code != new PBString("")) {
sql_query = sql_query + ", facility_name, facility_no ";
from_data = from_data + "INNER JOIN sr_req_facilities on sr_requests.request_id = sr_req_facilities.request_id " + "INNER JOIN sr_new_facility on sr_req_facilities.facility_id = sr_new_facility.facility_id ";
facility_flag = new PBBoolean(true);
}
if (PBSystemFunctions.UpperBound(input_search.udf_dets) > new PBInt(0)) {
// Each user-defined entry gets its own alias of sr_req_udf, x1, x2 and so on, stored in arr_sql at
// the same index. The WHERE loop below can then tie entry n to alias xn. With two entries the FROM
// gains "INNER JOIN sr_req_udf x1 ..." and "INNER JOIN sr_req_udf x2 ...".
for(query_cnt = new PBLong(1) ; query_cnt <= PBSystemFunctions.UpperBound(input_search.udf_dets);query_cnt = query_cnt  +1) {
sql_udf = "x" + PBSystemFunctions.String(query_cnt);
((PBArray)arr_sql)[arr_sql.Extend((int)query_cnt)] = sql_udf;
from_data = from_data + "INNER JOIN sr_req_udf " + sql_udf + " on sr_requests.request_id =" + sql_udf + ".request_id ";
}
}
// The joins for detail text and assigned officer are only added when their filters are set, since
// the WHERE clauses below refer to those tables.
if (part_code != new PBString("")) {
from_data = from_data + "INNER JOIN sr_req_det_texts on sr_requests.request_id = sr_req_det_texts.request_id ";
}
if (action_officer != new PBString("")) {
from_data = from_data + "INNER JOIN sr_assigned_to on sr_requests.request_id = sr_assigned_to.request_id ";
}
// Every WHERE fragment starts with " and ", and the first one is stripped when WHERE is prepended.
// This lets filters be added in any combination.
if (!(PBSystemFunctions.IsNull(request_id) | request_id == new PBInt(0))) {
where_data = where_data + " and (sr_requests.request_id=" + PBSystemFunctions.String(request_id) + ")";
}
if (!(PBSystemFunctions.IsNull(service_code) | service_code == new PBString(""))) {
where_data = where_data + " and (sr_requests.service_code = '" + of_sql_text(service_code) + "')";
}
// With user-defined entries present these two codes are not filtered in SQL; they are compared
// against each fetched row's codes instead.
if (udf_flag == new PBBoolean(false) && !(PBSystemFunctions.IsNull(request_code) | request_code == new PBString(""))) {
where_data = where_data + " and (sr_requests.request_code = '" + of_sql_text(request_code) + "')";
}
if (udf_flag == new PBBoolean(false) && !(PBSystemFunctions.IsNull(function_code) | function_code == new PBString(""))) {
where_data = where_data + " and (sr_requests.function_code = '" + of_sql_text(function_code) + "')";
}
if (!(PBSystemFunctions.IsNull(input_officer) | input_officer == new PBString(""))) {
where_data = where_data + " and (sr_requests.received_by = '" + of_sql_text(input_officer) + "')";
}
// A date string is only used if IsDate accepts it. It is then rewritten as mm-dd-yyyy, and a value
// that is not a date adds no bound.
if (!(PBSystemFunctions.IsNull(from_date) | from_date == new PBString("")) && PBSystemFunctions.IsDate(from_date)) {
where_data = where_data + " and (sr_requests.request_date >= '" + PBSystemFunctions.String(PBSystemFunctions.Date(from_date),"mm-dd-yyyy") + "')";
}
if (!(PBSystemFunctions.IsNull(to_date) | to_date == new PBString("")) && PBSystemFunctions.IsDate(to_date)) {
where_data = where_data + " and (sr_requests.request_date <= '" + PBSystemFunctions.String(PBSystemFunctions.Date(to_date),"mm-dd-yyyy") + "')";
}
if (!(PBSystemFunctions.IsNull(finalised_ind) | finalised_ind == new PBString(""))) {
where_data = where_data + " and (sr_requests.finalised_ind = '" + of_sql_text(finalised_ind) + "')";
}
if (!(PBSystemFunctions.IsNull(count_only) | count_only == new PBString(""))) {
where_data = where_data + " and (sr_requests.count_only = '" + of_sql_text(count_only) + "')";
}
if (!(PBSystemFunctions.IsNull(intime_ind) | intime_ind == new PBString(""))) {
where_data = where_data + " and (sr_requests.in_time_ind = '" + of_sql_text(intime_ind) + "')";
}
if (!(PBSystemFunctions.IsNull(escalated_ind) | escalated_ind == new PBString(""))) {
where_data = where_data + " and (sr_requests.escalated_ind = '" + of_sql_text(escalated_ind) + "')";
}
if (!(PBSystemFunctions.IsNull(receive_via) | receive_via == new PBString(""))) {
where_data = where_data + " and (sr_requests.received_code = '" + of_sql_text(receive_via) + "')";
}
if (!(PBSystemFunctions.IsNull(responsible_code) | responsible_code == new PBString(""))) {
where_data = where_data + " and (sr_requests.responsible_code = '" + of_sql_text(responsible_code) + "')";
}
// Name and address text filters are substring matches: the escaped value is wrapped in % wildcards
// inside a LIKE.
if (surname != new PBString("")) {
where_data = where_data + " and (sr_new_name.surname like '%" + of_sql_text(surname) + "%')";
}
if (given_name != new PBString("")) {
where_data = where_data + " and (sr_new_name.given_names like '%" + of_sql_text(given_name) + "%')";
}
if (company_name != new PBString("")) {
where_data = where_data + " and (sr_new_name.company_name like '%" + of_sql_text(company_name) + "%')";
}
if (email != new PBString("")) {
where_data = where_data + " and (sr_new_name.email_address like '%" + of_sql_text(email) + "%')";
}
if (telephone != new PBString("")) {
// One telephone value is matched against the telephone, mobile and work phone columns, so a number
// found in any of them qualifies.
where_data = where_data + " and (sr_new_name.telephone like '%" + of_sql_text(telephone) + "%' or sr_new_name.mobile_no like '%" + of_sql_text(telephone) + "%' or work_phone like '%" + of_sql_text(telephone) + "%' )";
}
if (name_type != new PBString("")) {
where_data = where_data + " and (sr_req_names.name_type = '" + of_sql_text(name_type) + "')";
}
if (house_no != new PBString("")) {
where_data = where_data + " and (sr_new_address.house_number like '%" + of_sql_text(house_no) + "%')";
}
if (street_name != new PBString("")) {
where_data = where_data + " and (sr_new_address.street_name like '%" + of_sql_text(street_name) + "%')";
}
if (street_type != new PBString("")) {
where_data = where_data + " and (sr_new_address.type_name like '%" + of_sql_text(street_type) + "%')";
}
if (locality_name != new PBString("")) {
where_data = where_data + " and (sr_new_address.locality_name like '%" + of_sql_text(locality_name) + "%')";
}
if (gis_x_coord != new PBString("")) {
where_data = where_data + " and (sr_new_address.gis_x_coord like '%" + of_sql_text(gis_x_coord) + "%')";
}
if (gis_y_coord != new PBString("")) {
where_data = where_data + " and (sr_new_address.gis_y_coord like '%" + of_sql_text(gis_y_coord) + "%')";
}
if (address_details != new PBString("")) {
where_data = where_data + " and (sr_req_addrs.addr_description like '%" + of_sql_text(address_details) + "%')";
}
if (facility_name != new PBString("")) {
where_data = where_data + " and (sr_new_facility.facility_name like '%" + of_sql_text(facility_name) + "%')";
}
if (facility_code != new PBString("")) {
where_data = where_data + " and (sr_new_facility.facility_type like '%" + of_sql_text(facility_code) + "%')";
}
if (action_officer != new PBString("")) {
where_data = where_data + " and (sr_assigned_to.responsible_code = '" + of_sql_text(action_officer) + "')";
}
// Builds one OR group from the entries with a value. Text-type entries ("T") get % wildcards on
// both sides; other types are compared with LIKE and no wildcards. Both sides are upper-cased, so
// matching ignores case. For example, entries "", "abc" of type T and "5" give " and ((x2 ... like
// '%ABC%') or (x3 ... like '5')) ", and entry 1 adds no condition.
if (PBSystemFunctions.UpperBound(input_search.udf_dets) > new PBInt(0)) {
udf_data = new PBString("");
PBBoolean udf_open = new PBBoolean(false);
for(count = new PBLong(1) ; count <= PBSystemFunctions.UpperBound(input_search.udf_dets);count = count  +1) {
udf_value = ((c__udf_details)((PBArray)input_search.udf_dets)[count]).udf_data;
udf_number = ((c__udf_details)((PBArray)input_search.udf_dets)[count]).udf_number;
udf_type = ((c__udf_details)((PBArray)input_search.udf_dets)[count]).udf_type;
// Picks the alias that was joined for this same entry index.
sql_udf = (PBString)((PBArray)arr_sql)[count];
if (udf_value != new PBString("") && udf_type == new PBString("T")) {
udf_value = "%" + udf_value + "%";
}
if (udf_value != new PBString("")) {
// The user-defined conditions are joined with OR inside one parenthesised group. The opening "(("
// is written with the first entry that has a value and the closing ")" after the last one.
if (udf_open == new PBBoolean(false)) {
udf_open = new PBBoolean(true);
where_data = where_data + " and ((" + sql_udf + ".udf_no = " + PBSystemFunctions.String(udf_number) + " and " + sql_udf + ".udf_type = '" + of_sql_text(udf_type) + "' and upper(" + sql_udf + " .data_value) like '" + PBSystemFunctions.Upper(of_sql_text(udf_value)) + "')";
} else {
where_data = where_data + " or (" + sql_udf + ".udf_no = " + PBSystemFunctions.String(udf_number) + " and " + sql_udf + ".udf_type = '" + of_sql_text(udf_type) + "' and upper(" + sql_udf + " .data_value) like '" + PBSystemFunctions.Upper(of_sql_text(udf_value)) + "')";
}
}
// The group is closed on the last entry only if some earlier entry opened it, which keeps the
// parentheses balanced when the last entries are empty.
if (count == PBSystemFunctions.UpperBound(input_search.udf_dets) && udf_open == new PBBoolean(true)) {
where_data = where_data + ") ";
}
}
}
if (part_code != new PBString("")) {
where_data = where_data + " and (sr_req_det_texts.part_text like '%" + of_sql_text(part_code) + "%')";
}
// Mid from position 5 drops the leading " and" (four characters) of the first fragment, so the
// clause reads "WHERE  (...) and (...)".
where_data = "WHERE " + PBSystemFunctions.Mid(where_data,new PBInt(5));
order_data = " ORDER BY sr_requests.request_date";
// count was the loop counter for the user-defined entries; it is reset here because it now counts
// accepted result rows.
count = new PBInt(0);
arguments = sql_query + from_data + where_data + order_data;
my_cursor = new DBCursor("__DBVARPrefix_my_cursor", c__traveller.GetCurrentApplication().sqlsa);
// The full statement text is prepared on the search transaction and then opened as a cursor, so
// results come from my_sqlca rather than the shared connection.
PBSQL.Prepare(PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlsa,arguments.Value,my_sqlca);
if(my_cursor == null)
  my_cursor = new DBCursor("__DBVARPrefix_my_cursor", c__traveller.GetCurrentApplication().sqlsa);
PBSQL.OpenDynamically3(PBSession.CurrentSession.rtthis,my_cursor,new DBStatement("__DBVARPrefix_my_cursor"),null);
do {
// The value list is rebuilt on every pass so its length and order match the select list chosen
// above. Its length is 12 base values plus 3, 7 and 2 for the name, address and facility groups
// when their flags are set.
List<IPBValue> columns = new List<IPBValue>();
columns.Add(request_id);
columns.Add(request_date);
columns.Add(service_name);
columns.Add(req_name);
columns.Add(func_name);
columns.Add(finalised_ind);
columns.Add(intime_ind);
columns.Add(escalated_ind);
columns.Add(count_only);
columns.Add(row_service_code);
columns.Add(row_request_code);
columns.Add(row_function_code);
if (name_flag == new PBBoolean(true)) {
columns.Add(surname);
columns.Add(given_name);
columns.Add(company_name);
}
if (addr_flag == new PBBoolean(true)) {
columns.Add(house_no);
columns.Add(house_suffix);
columns.Add(street_name);
columns.Add(street_type);
columns.Add(locality_name);
columns.Add(gis_x_coord);
columns.Add(gis_y_coord);
}
if (facility_flag == new PBBoolean(true)) {
columns.Add(facility_name);
columns.Add(facility_no);
}
IPBValue[] row = columns.ToArray();
of_fetch(my_cursor, row);
// Values are read back by the same positions, with column advancing only through groups whose flag
// is set. Because input filters like surname are reused as fetch targets, they hold row values
// from here on. Only row_service_code, row_request_code and row_function_code keep the input codes
// separate.
request_id = (PBLong)row[0];
request_date = (PBDateTime)row[1];
service_name = (PBString)row[2];
req_name = (PBString)row[3];
func_name = (PBString)row[4];
finalised_ind = (PBString)row[5];
intime_ind = (PBString)row[6];
escalated_ind = (PBString)row[7];
count_only = (PBString)row[8];
row_service_code = (PBString)row[9];
row_request_code = (PBString)row[10];
row_function_code = (PBString)row[11];
int column = 12;
if (name_flag == new PBBoolean(true)) {
surname = (PBString)row[column++];
given_name = (PBString)row[column++];
company_name = (PBString)row[column++];
}
if (addr_flag == new PBBoolean(true)) {
house_no = (PBString)row[column++];
house_suffix = (PBString)row[column++];
street_name = (PBString)row[column++];
street_type = (PBString)row[column++];
locality_name = (PBString)row[column++];
gis_x_coord = (PBString)row[column++];
gis_y_coord = (PBString)row[column++];
}
if (facility_flag == new PBBoolean(true)) {
facility_name = (PBString)row[column++];
facility_no = (PBString)row[column++];
}
// A row is handled only when the fetch succeeded and produced a positive request id. The pass
// after the final row therefore adds nothing before the loop ends.
if (my_sqlca.SQLCode == new PBInt(0) & request_id > new PBInt(0)) {
valid = new PBBoolean(true);
// When user-defined entries moved the code filters out of SQL, the row is kept only if its codes
// match the codes given. The check runs at the most specific level that was filled in. For
// example, service "A" and request "B" with an empty function compare only service and request. A
// function code given without a request code, or no service code at all, accepts every row.
if (udf_flag == new PBBoolean(true)) {
if (PBSystemFunctions.IsNull(row_service_code)) {
row_service_code = new PBString("");
}
if (PBSystemFunctions.IsNull(row_request_code)) {
row_request_code = new PBString("");
}
if (PBSystemFunctions.IsNull(row_function_code)) {
row_function_code = new PBString("");
}
if (PBSystemFunctions.IsNull(service_code)) {
service_code = new PBString("");
}
if (PBSystemFunctions.IsNull(request_code)) {
request_code = new PBString("");
}
if (PBSystemFunctions.IsNull(function_code)) {
function_code = new PBString("");
}
if (service_code != new PBString("") & request_code != new PBString("") & function_code != new PBString("")) {
if (service_code == row_service_code & request_code == row_request_code & function_code == row_function_code) {
valid = new PBBoolean(true);
} else {
valid = new PBBoolean(false);
}
} else if (service_code != new PBString("") & request_code != new PBString("") & function_code == new PBString("")) {
if (service_code == row_service_code & request_code == row_request_code) {
valid = new PBBoolean(true);
} else {
valid = new PBBoolean(false);
}
} else if (service_code != new PBString("") & request_code == new PBString("") & function_code == new PBString("")) {
if (service_code == row_service_code) {
valid = new PBBoolean(true);
} else {
valid = new PBBoolean(false);
}
} else {
valid = new PBBoolean(true);
}
} else {
valid = new PBBoolean(true);
}
if (valid == new PBBoolean(true)) {
// Extend grows the result array to count entries, and the new last entry is filled in.
count = count +1;
c__request_search_details search_detail = (c__request_search_details)((PBArray)ws_request_search.request_search_dets)[ws_request_search.request_search_dets.Extend((int)count)];
search_detail.request_id = request_id;
// Service, request and function names, surname, house suffix, facility name and description are
// Base64 encoded; the other text fields are returned as read.
search_detail.service_name = c__f_encode_base64_string.f_encode_base64_string( service_name);
search_detail.request_name = c__f_encode_base64_string.f_encode_base64_string( req_name);
search_detail.function_name = c__f_encode_base64_string.f_encode_base64_string( func_name);
// The request date is returned as text in dd-mmm-yyyy form.
search_detail.input_date = PBSystemFunctions.String(request_date,"dd-mmm-yyyy");
search_detail.surname = c__f_encode_base64_string.f_encode_base64_string( surname);
search_detail.given_name = given_name;
search_detail.company_name = company_name;
search_detail.house_no = house_no;
search_detail.house_suffix = c__f_encode_base64_string.f_encode_base64_string( house_suffix);
search_detail.street_name = street_name;
search_detail.street_type = street_type;
search_detail.locality_name = locality_name;
search_detail.gis_x_coord = gis_x_coord;
search_detail.gis_y_coord = gis_y_coord;
search_detail.finalised_ind = finalised_ind;
search_detail.intime_ind = intime_ind;
search_detail.escalated_ind = escalated_ind;
search_detail.count_only = count_only;
search_detail.facility_name = c__f_encode_base64_string.f_encode_base64_string( facility_name);
search_detail.facility_no = facility_no;
search_detail.intime_ind = intime_ind;
// The description is looked up separately for each accepted row by request id, so every result row
// costs one more lookup.
request_description = c__f_get_req_description.f_get_req_description( request_id);
search_detail.request_description = c__f_encode_base64_string.f_encode_base64_string( request_description);
}
}

} while(!(my_sqlca.SQLCode != new PBInt(0)));
// The cursor is closed and the search connection is disconnected once any non-zero SQLCODE ends
// the loop, whether at end of data or on an error.
PBSQL.Close(PBSession.CurrentSession.rtthis,my_cursor);
PBSQL.Stop(PBSession.CurrentSession.rtthis,my_sqlca);
}
// On the failed-login path this holds only status and message; otherwise it holds one detail entry
// per accepted row, in request date order.
return ws_request_search;
}


#pragma warning restore
}

