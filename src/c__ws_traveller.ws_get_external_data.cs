/*
 * Looks up one animal record by its counter and returns it as two parallel lists of field labels
 * and text values. The caller's credentials are checked first, and then a connection is made to
 * the property-system database. If either step fails, that step's status and message are copied
 * into the result and it is returned with no pairs. On success, a single row from a dynamic SQL
 * query is fetched through a cursor into 21 string locals. These are then tidied and appended as
 * 19 label/value pairs in a fixed order.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_traveller : PBNonVisualObject
{

// functions
[PBFunction("ws_get_external_data", PBModifier.Public, PBFunctionType.Subroutine)]
public virtual c__external_data_details ws_get_external_data (PBString user_id, PBString password, PBString search_type, PBString search_id)
{
	// ls through ls21 receive the 21 selected columns by position, in SELECT order, so ls20 is
	// Property No and ls21 is Address, the reverse of the order they are appended later; ls22
	// holds the built owner name, ls33 the SQL text, ls34 the formatted birth date, and rtn counts
	// appended pairs.
	PBLong uli = 0;
	PBLong ll = 0;
	PBLong rtn = 0;
	PBString ls = "";
	PBString ls2 = "";
	PBString ls3 = "";
	PBString ls4 = "";
	PBString ls5 = "";
	PBString ls6 = "";
	PBString ls7 = "";
	PBString ls8 = "";
	PBString ls9 = "";
	PBString ls10 = "";
	PBString ls11 = "";
	PBString ls12 = "";
	PBString ls13 = "";
	PBString ls14 = "";
	PBString ls15 = "";
	PBString ls16 = "";
	PBString ls17 = "";
	PBString ls18 = "";
	PBString ls19 = "";
	PBString ls20 = "";
	PBString ls21 = "";
	PBString ls22 = "";
	PBString ls33 = "";
	PBString ls34 = "";
	PBBoolean lb_validated = false;
	c__login_result lstr_login = new c__login_result();
	c__external_data_details lstr_data = new c__external_data_details();
	c__db_connection_result lstr_db = new c__db_connection_result();
	DBCursor _dbcurs = null;
	// they have to provide a user and password
	lstr_login = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
	// uli and ls are copied into the result only when validation fails, which is why ls can be
	// reused below for the first fetched column.
	lb_validated = lstr_login.validated;
	uli = lstr_login.ws_status;
	ls = lstr_login.ws_message;
	
	// A failed login returns only a status and message, with both arrays empty; no database
	// connection is attempted.
	if (lb_validated == false) {
		lstr_data.ws_status = uli;
		lstr_data.ws_message = ls;
	} else {
		// Only a connection status of 0 runs the query; any other status is passed straight back
		// in the else branch below.
		lstr_db = (c__db_connection_result)PBSystemFunctions.PBClone(ws_connect_prop_sys());
		ll = lstr_db.ws_status;
		if (ll == 0) {
			// Every join is a left outer join, so an animal with no owner, property, breed, colour
			// or class still returns a row with nulls in those columns; the two association joins
			// keep only rows whose date_ended is null. The Address column joins the floor, unit
			// and house parts, skipping any that are empty or zero, then adds the street. For
			// example, unit_no 3, house_no 12 and street_no above 1 give '3/12 ' + street name +
			// ', ' + locality, and a non-empty address locality_name appends ', ' + that name;
			// LTRIM then strips leading spaces.
			ls33 = "select 'Animal No' = animal_ctr, 'Animal Type' = animal_type, 'Licence No' = ISNULL(licence_no, '') "+
				", 'DOB' = ISNULL(ani.date_of_birth, 0), 'Age' = ISNULL(datediff(Year, ani.date_of_birth, getdate()), 0) " +
				", 'Status' = disposal_desc, 'Animal Name' = animal_name, 'DeSexed' = desexed, 'Breed' = brd.description, 'Colour' = clr.description, 'Class' = cla.description " +
				", 'Gender' = (case ani.gender when 'M' then 'Male' when 'F' then 'Female' else Null end) " +
				", 'Chip No' =  ISNULL(chip_no, '') " +
				", 'Owner Surname' = n.name, 'Owner Given' = n.given_names, 'Title' = n.title_desc, 'Home Phone' = n.home_phone, 'Mobile' = n.mobile_phone, 'Work Phone' = n.work_phone " +
				", 'Property No' = ap.key2 " +
				",'Address' = LTRIM((case when isnull(property_name,'') <> '' then rtrim(isnull(property_name,'')) + ' ' else '' end) + " +
				" (case when isnull(floor_desc,'') <> '' then rtrim(floor_desc) + ' ' else '' end) + " +
				" (case when isnull(floor_no,0) <> 0 then convert(varchar(10),floor_no) else '' end) + " +
				" (case when isnull(floor_suffix,'') <> '' then floor_suffix else '' end) + " +
				" (case when isnull(floor_no_to,0) <> 0 then '-' + convert(varchar(10),floor_no_to) else '' end) + " +
				" (case when isnull(floor_suffix_to,'') <> '' then floor_suffix_to + ' ' " +
				"		  when isnull(floor_suffix_to,'') = '' and isnull(floor_no_to,0) <> 0  then ' ' else '' end) + " +
				" (case when isnull(floor_no,0) <> 0 then ' ' else '' end) + " +
				" (case when isnull(unit_desc,'') <> '' then rtrim(unit_desc) + ' ' else '' end) + " +
				" (case when isnull(unit_no,0) <> 0 then convert(varchar(10),unit_no) else '' end) + " +
				" (case when isnull(unit_no_suffix,'') <> '' then unit_no_suffix else '' end) + " +
				" (case when isnull(unit_no_to,0) <> 0 then '-' + convert(varchar(10),unit_no_to) else '' end) + " +
				" (case when isnull(unit_no_to_suffix,'') <> '' then unit_no_to_suffix + ' '  " +
				"		  when isnull(unit_no_to_suffix,'') = '' and isnull(unit_no_to,0) <> 0  then ' ' else '' end) + " +
				" (case when isnull(unit_no,0) <> 0 then '/' else '' end) + " +
				" (case when isnull(house_no,0) <> 0 then convert(varchar(10),house_no) else '' end) + " +
				" (case when isnull(house_no_suffix,'') <> '' then house_no_suffix else '' end) + " +
				" (case when isnull(house_no_to,0) <> 0 then '-' + convert(varchar(10),house_no_to) else '' end) + " +
				" (case when isnull(house_no_to_suffix,'') <> '' then house_no_to_suffix else '' end) + " +
				" (case when a.street_no > 1 then ' ' + rtrim(isnull(s.street_name,'')) + ', ' + rtrim(isnull(l.locality_name,'')) else rtrim(isnull(a.address_detail,'')) end) + " +
				" (case when isnull(a.locality_name,'') <> '' then ', ' + rtrim(a.locality_name) else '' end)) " +
				" from animaster ani with (nolock) " +
				" left outer join nucassociation ap with (nolock) on ap.key1 = animal_ctr and ap.association_type = 'aniprop' and ap.date_ended is null " +
				" left outer join nucaddress a with (nolock) on property_no = ap.key2 " +
				" left outer join nucstreet s with (nolock) on s.street_no = a.street_no " +
				" left outer join nuclocality l with (nolock) on l.locality_ctr = s.locality_ctr " +
				" left outer join nucdescriptor clr with (nolock) ON clr.descriptor_type = '#aniclr' AND clr.descriptor_value = colour_desc " +
				" left outer join nucdescriptor brd with (nolock) ON brd.descriptor_type = '#anibrd' AND brd.descriptor_value = breed_desc " +
				" left outer join nucdescriptor cla with (nolock) ON cla.descriptor_type = '#anicls' AND cla.descriptor_value = animal_class " +
				" left outer join nucassociation ao with (nolock) on ao.key1 = animal_ctr and ao.association_type = 'aniowner' and ao.date_ended is null " +
				" left outer join nucname n with (nolock) on ao.key2 = n.name_ctr ";
				
			// search_id goes through a numeric conversion and back to text, so only a number is
			// placed in the SQL. If several owner or property associations are current, the query
			// returns several rows and only the first is fetched.
			ls33 += " where ani.animal_ctr = " + PBSystemFunctions.String(PBSystemFunctions.Long(search_id));

			// The cursor and Prepare share the application's dynamic staging area, with Prepare
			// binding the text to proptransobj, so the steps must run in the order Prepare, Open,
			// Fetch, Close.
			_dbcurs = new DBCursor("__DBVARPrefix_c1", c__traveller.GetCurrentApplication().sqlsa);
			PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ((PBString)ls33).Value, proptransobj);
			
			if(_dbcurs == null)
			{
			_dbcurs = new DBCursor("__DBVARPrefix_c1", c__traveller.GetCurrentApplication().sqlsa);
			}
			PBSQL.Open(PBSession.CurrentSession.rtthis, _dbcurs );
			// _i, the DBOutputVarInfo list and the PBDataType list must each hold 21 entries in
			// SELECT column order; every column, including dates and numbers, is fetched as a
			// string.
			IPBValue[] _i = new IPBValue[] {ls,ls2,ls3,ls4,ls5,ls6,ls7,ls8,ls9,ls10,ls11,ls12,ls13,ls14,ls15,ls16,ls17,ls18,ls19,ls20,ls21};
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, _dbcurs,	new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType}, _i);
			// Fetch fills the array slots rather than the locals, so each local is reassigned from
			// its slot; ls now holds Animal No instead of the login message.
			ls = (PBString)_i[0];
			ls2 = (PBString)_i[1];
			ls3 = (PBString)_i[2];
			ls4 = (PBString)_i[3];
			ls5 = (PBString)_i[4];
			ls6 = (PBString)_i[5];
			ls7 = (PBString)_i[6];
			ls8 = (PBString)_i[7];
			ls9 = (PBString)_i[8];
			ls10 = (PBString)_i[9];
			ls11 = (PBString)_i[10];
			ls12 = (PBString)_i[11];
			ls13 = (PBString)_i[12];
			ls14 = (PBString)_i[13];
			ls15 = (PBString)_i[14];
			ls16 = (PBString)_i[15];
			ls17 = (PBString)_i[16];
			ls18 = (PBString)_i[17];
			ls19 = (PBString)_i[18];
			ls20 = (PBString)_i[19];
			ls21 = (PBString)_i[20];
			ll = proptransobj.SQLCode;
			PBSQL.Close(PBSession.CurrentSession.rtthis, _dbcurs );
			// SQLCode is kept from the Fetch, before Close, so it reflects the fetch. If no row
			// is found or any step fails, no pairs are added, and the status is left as the login
			// set it.
			if (ll == 0) {
				// The phone columns can be null from the outer join, so they are set to empty and
				// append as empty strings rather than null.
				if (PBSystemFunctions.IsNull(ls17)) {
					ls17 = "";
				}
				if (PBSystemFunctions.IsNull(ls18)) {
					ls18 = "";
				}
				if (PBSystemFunctions.IsNull(ls19)) {
					ls19 = "";
				}
				// rtn is the 1-based index shared by both arrays, so each label and its value land
				// at the same position; after the last pair rtn is 19, and inserting a pair shifts
				// every later index.
				rtn++;
				
				((PBArray)lstr_data.field_name)[((PBUnboundedArray)lstr_data.field_name).Extend((int)rtn)] = new PBString("Animal No");
				((PBArray)lstr_data.data_value)[((PBUnboundedArray)lstr_data.data_value).Extend((int)rtn)] = ls;
				rtn++;
				
				((PBArray)lstr_data.field_name)[((PBUnboundedArray)lstr_data.field_name).Extend((int)rtn)] = new PBString("Animal Type");
				((PBArray)lstr_data.data_value)[((PBUnboundedArray)lstr_data.data_value).Extend((int)rtn)] = PBSystemFunctions.Trim(ls2);
				rtn++;
				
				((PBArray)lstr_data.field_name)[((PBUnboundedArray)lstr_data.field_name).Extend((int)rtn)] = new PBString("Licence");
				((PBArray)lstr_data.data_value)[((PBUnboundedArray)lstr_data.data_value).Extend((int)rtn)] = PBSystemFunctions.Trim(ls3);
				rtn++;
				
				// The birth-date text is parsed with Date and reformatted as day-month-year, where
				// mm means month in a PowerBuilder date format. A missing birth date reaches here
				// as the SQL zero date, because ISNULL in the query replaces the null.
				ls34 = PBSystemFunctions.String(PBSystemFunctions.Date(ls4), "dd-mm-yyyy");
				((PBArray)lstr_data.field_name)[((PBUnboundedArray)lstr_data.field_name).Extend((int)rtn)] = new PBString("Date of Birth");
				((PBArray)lstr_data.data_value)[((PBUnboundedArray)lstr_data.data_value).Extend((int)rtn)] = ls34;
				// Age comes from datediff by Year, which counts year boundaries crossed, so before
				// the birthday it can be one more than the completed years; a null birth date
				// gives 0.
				rtn++;
				
				((PBArray)lstr_data.field_name)[((PBUnboundedArray)lstr_data.field_name).Extend((int)rtn)] = new PBString("Age");
				((PBArray)lstr_data.data_value)[((PBUnboundedArray)lstr_data.data_value).Extend((int)rtn)] = PBSystemFunctions.Trim(ls5);
				rtn++;
				
				((PBArray)lstr_data.field_name)[((PBUnboundedArray)lstr_data.field_name).Extend((int)rtn)] = new PBString("Animal Status");
				((PBArray)lstr_data.data_value)[((PBUnboundedArray)lstr_data.data_value).Extend((int)rtn)] = PBSystemFunctions.Trim(ls6);
				rtn++;
				
				((PBArray)lstr_data.field_name)[((PBUnboundedArray)lstr_data.field_name).Extend((int)rtn)] = new PBString("Animal Name");
				((PBArray)lstr_data.data_value)[((PBUnboundedArray)lstr_data.data_value).Extend((int)rtn)] = PBSystemFunctions.Trim(ls7);
				rtn++;
				
				((PBArray)lstr_data.field_name)[((PBUnboundedArray)lstr_data.field_name).Extend((int)rtn)] = new PBString("Desexed");
				((PBArray)lstr_data.data_value)[((PBUnboundedArray)lstr_data.data_value).Extend((int)rtn)] = PBSystemFunctions.Trim(ls8);
				rtn++;
				
				((PBArray)lstr_data.field_name)[((PBUnboundedArray)lstr_data.field_name).Extend((int)rtn)] = new PBString("Breed");
				((PBArray)lstr_data.data_value)[((PBUnboundedArray)lstr_data.data_value).Extend((int)rtn)] = PBSystemFunctions.Trim(ls9);
				rtn++;
				
				((PBArray)lstr_data.field_name)[((PBUnboundedArray)lstr_data.field_name).Extend((int)rtn)] = new PBString("Colour");
				((PBArray)lstr_data.data_value)[((PBUnboundedArray)lstr_data.data_value).Extend((int)rtn)] = PBSystemFunctions.Trim(ls10);
				rtn++;
				
				((PBArray)lstr_data.field_name)[((PBUnboundedArray)lstr_data.field_name).Extend((int)rtn)] = new PBString("Class");
				((PBArray)lstr_data.data_value)[((PBUnboundedArray)lstr_data.data_value).Extend((int)rtn)] = PBSystemFunctions.Trim(ls11);
				rtn++;
				
				((PBArray)lstr_data.field_name)[((PBUnboundedArray)lstr_data.field_name).Extend((int)rtn)] = new PBString("Gender");
				((PBArray)lstr_data.data_value)[((PBUnboundedArray)lstr_data.data_value).Extend((int)rtn)] = PBSystemFunctions.Trim(ls12);
				rtn++;
				
				((PBArray)lstr_data.field_name)[((PBUnboundedArray)lstr_data.field_name).Extend((int)rtn)] = new PBString("Chip No");
				((PBArray)lstr_data.data_value)[((PBUnboundedArray)lstr_data.data_value).Extend((int)rtn)] = PBSystemFunctions.Trim(ls13);
				// build up the name
				if (PBSystemFunctions.IsNull(ls14)) {
					ls14 = "";
				}
				if (PBSystemFunctions.IsNull(ls15)) {
					ls15 = "";
				}
				if (PBSystemFunctions.IsNull(ls16)) {
					ls16 = "";
				}
				// Nulls were replaced first because concatenating a null yields null. Trim removes
				// only outer spaces, so title 'Mr', no given name and surname 'X' give 'Mr  X'
				// with two inner spaces.
				ls22 = PBSystemFunctions.Trim(ls16 + " " + ls15 + " " + ls14);
				rtn++;
				
				((PBArray)lstr_data.field_name)[((PBUnboundedArray)lstr_data.field_name).Extend((int)rtn)] = new PBString("Owner Name");
				((PBArray)lstr_data.data_value)[((PBUnboundedArray)lstr_data.data_value).Extend((int)rtn)] = PBSystemFunctions.Trim(ls22);
				rtn++;
				
				((PBArray)lstr_data.field_name)[((PBUnboundedArray)lstr_data.field_name).Extend((int)rtn)] = new PBString("Owner Phone");
				((PBArray)lstr_data.data_value)[((PBUnboundedArray)lstr_data.data_value).Extend((int)rtn)] = PBSystemFunctions.Trim(ls17);
				rtn++;
				
				((PBArray)lstr_data.field_name)[((PBUnboundedArray)lstr_data.field_name).Extend((int)rtn)] = new PBString("Owner Mobile");
				((PBArray)lstr_data.data_value)[((PBUnboundedArray)lstr_data.data_value).Extend((int)rtn)] = PBSystemFunctions.Trim(ls18);
				rtn++;
				
				((PBArray)lstr_data.field_name)[((PBUnboundedArray)lstr_data.field_name).Extend((int)rtn)] = new PBString("Owner Work Phone");
				((PBArray)lstr_data.data_value)[((PBUnboundedArray)lstr_data.data_value).Extend((int)rtn)] = PBSystemFunctions.Trim(ls19);
				rtn++;
				
				((PBArray)lstr_data.field_name)[((PBUnboundedArray)lstr_data.field_name).Extend((int)rtn)] = new PBString("Address");
				((PBArray)lstr_data.data_value)[((PBUnboundedArray)lstr_data.data_value).Extend((int)rtn)] = PBSystemFunctions.Trim(ls21);
				rtn++;
				
				((PBArray)lstr_data.field_name)[((PBUnboundedArray)lstr_data.field_name).Extend((int)rtn)] = new PBString("Property No");
				((PBArray)lstr_data.data_value)[((PBUnboundedArray)lstr_data.data_value).Extend((int)rtn)] = ls20;
			}
		} else {
			// A failed connection returns its own status and message, and no pairs.
			lstr_data.ws_status = lstr_db.ws_status;
			lstr_data.ws_message = lstr_db.ws_message;
		}
	}

	// With a found row the arrays hold 19 pairs; when no row matches or the fetch fails, they stay
	// empty.
	return lstr_data;
}

}
