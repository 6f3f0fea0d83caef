// Class ws_traveller of Type pbgroup
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Foundation;

public partial class c__ws_traveller : PBNonVisualObject {
	/// <summary>
	/// Looks up one animal by its counter for a web-service caller and returns an animal list
	/// object. The caller's credentials are checked first, then ws_connect_prop_sys is called; if
	/// either step fails, its ws_status and ws_message are copied into the returned list and no
	/// query runs. Otherwise a dynamic cursor on the application's SQLSA and proptransobj selects
	/// 21 columns, fetches only the first row into string variables, keeps the fetch's SQLCode and
	/// closes the cursor. If the fetch succeeded, the trimmed values fill one details object, and a
	/// clone of it becomes element 1 of animal_dets. If it did not, the list goes back with no
	/// details and with ws_status and ws_message not set by this method.
	/// </summary>
	[PBFunctionAttribute(@"ws_get_animal_details", PBModifier.None, PBFunctionType.USER)]
	public virtual c__animal_list ws_get_animal_details(PBString user_id, PBString password, PBLong animal_id) {
        // Index into animal_dets. It starts at the PBLong default and is incremented once before
        // the store, so the single fetched row lands at index 1 of the one-based PowerBuilder
        // array.
        PBLong i = PBLong.DefaultValue;
        // Every fetch target is a string, even for numeric and date columns. This matches the
        // String data type requested for every column before the fetch.
        PBString animal_no = PBString.DefaultValue;
        PBString animal_type = PBString.DefaultValue;
        PBString licence_no = PBString.DefaultValue;
        // Holds the text of ISNULL(date_of_birth, 0), so it is never null. It is turned into a
        // date with Date() only when copied into the details.
        PBString dob = PBString.DefaultValue;
        // Holds datediff(Year, ...), which counts the calendar-year boundaries crossed and can be
        // one more than the completed years. It is 0 when there is no birth date.
        PBString age = PBString.DefaultValue;
        // Receives disposal_desc under the 'Status' column.
        PBString status = PBString.DefaultValue;
        PBString animal_name = PBString.DefaultValue;
        PBString desexed = PBString.DefaultValue;
        PBString breed = PBString.DefaultValue;
        PBString colour = PBString.DefaultValue;
        // Receives the 'Class' column. It is stored into the details field @class, which needs the
        // @ prefix because class is a C# keyword.
        PBString animal_class = PBString.DefaultValue;
        // The SQL case yields 'Male' for 'M', 'Female' for 'F' and null for any other value.
        PBString gender = PBString.DefaultValue;
        PBString chip_no = PBString.DefaultValue;
        // The owner columns come through a left outer join on the current 'aniowner' association,
        // so they are null when the animal has no open owner link.
        PBString owner_surname = PBString.DefaultValue;
        PBString owner_given = PBString.DefaultValue;
        PBString title = PBString.DefaultValue;
        PBString owner_home_phone = PBString.DefaultValue;
        PBString owner_mobile = PBString.DefaultValue;
        PBString owner_work_phone = PBString.DefaultValue;
        // Holds ap.key2 of the current 'aniprop' association. It is null when there is none and is
        // copied to the details without trimming.
        PBString property_no = PBString.DefaultValue;
        // The full address is put together inside the SQL from the unit, floor, house, street and
        // locality parts, with LTRIM removing the leading spaces.
        PBString address = PBString.DefaultValue;
		// Each of these four objects is created through the current session. lr_login_result and
		// lr_result are then replaced by clones of the call results, and lst_animal_list is the
		// value returned on every path.
		@c__login_result lr_login_result = (c__login_result)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		// Reused as a buffer for one row. It is cloned when stored, so the list holds its own
		// copy.
		@c__animal_details lst_animal_details = (@c__animal_details)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__animal_details));
		@c__animal_list lst_animal_list = (@c__animal_list)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__animal_list));
		@c__db_connection_result lr_result = (@c__db_connection_result)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result));
		// Stays null unless both the login and the connection succeed.
		DBCursor __DBVARPrefix_c1 = null;
		// lr_login_result = f_check_login ( user_id , password ) 
		lr_login_result = (@c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		// IF lr_login_result.validated = FALSE THEN
		if ((bool)(lr_login_result.@validated == new PBBoolean(false)))
		{
			// lst_animal_list.ws_status = lr_login_result.ws_status
			lst_animal_list.@ws_status = lr_login_result.@ws_status;
			// lst_animal_list.ws_message = lr_login_result.ws_message
			lst_animal_list.@ws_message = lr_login_result.@ws_message;
		}
		else
		{
			// lr_result = ws_connect_prop_sys ( ) 
			lr_result = (@c__db_connection_result)PBSystemFunctions.PBClone(ws_connect_prop_sys());
			// IF lr_result.ws_status <> 0 THEN
			if (!(bool)(lr_result.@ws_status == new PBLong(0)))
			{
				// lst_animal_list.ws_status = lr_result.ws_status
				lst_animal_list.@ws_status = lr_result.@ws_status;
				// lst_animal_list.ws_message = lr_result.ws_message
				lst_animal_list.@ws_message = lr_result.@ws_message;
			}
			else
			{
				// Dynamic SQL for partner search implementation
				PBString ls_sqlstr = new PBString("select 'Animal No' = animal_ctr, 'Animal Type' = animal_type, 'Licence No' = ISNULL(licence_no, ''), 'DOB' = ISNULL(ani.date_of_birth, 0), 'Age' = ISNULL(datediff(Year, ani.date_of_birth, getdate()), 0) " +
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
										 "\t\t\t\t\t\t\t\t\t\t  when isnull(floor_suffix_to,'') = '' and isnull(floor_no_to,0) <> 0  then ' ' else '' end) + " +
										 " (case when isnull(floor_no,0) <> 0 then ' ' else '' end) + " +
										 " (case when isnull(unit_desc,'') <> '' then rtrim(unit_desc) + ' ' else '' end) + " +
										 " (case when isnull(unit_no,0) <> 0 then convert(varchar(10),unit_no) else '' end) + " +
										 " (case when isnull(unit_no_suffix,'') <> '' then unit_no_suffix else '' end) + " +
										 " (case when isnull(unit_no_to,0) <> 0 then '-' + convert(varchar(10),unit_no_to) else '' end) + " +
										 " (case when isnull(unit_no_to_suffix,'') <> '' then unit_no_to_suffix + ' '  " +
										 "\t\t\t\t\t\t\t\t\t\t  when isnull(unit_no_to_suffix,'') = '' and isnull(unit_no_to,0) <> 0  then ' ' else '' end) + " +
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
										 " left outer join nucname n with (nolock) on ao.key2 = n.name_ctr ");
				// Appends the key filter using String(animal_id). For example, an animal_id of 42
				// gives "... where ani.animal_ctr = 42". The leading space keeps it apart from the
				// last join.
				ls_sqlstr = ls_sqlstr + new PBString(@" where ani.animal_ctr = ") + PBSystemFunctions.String(animal_id);
				// DECLARE c1 DYNAMIC CURSOR FOR SQLSA;
				__DBVARPrefix_c1 = new DBCursor(@"__DBVARPrefix_c1", c__traveller.GetCurrentApplication().sqlsa);
				// PREPARE SQLSA FROM :ls_sqlstr; 
				PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sqlstr.Value, proptransobj);
				// OPEN c1;
				if (__DBVARPrefix_c1 == null) {
					__DBVARPrefix_c1 = new DBCursor(@"__DBVARPrefix_c1", c__traveller.GetCurrentApplication().sqlsa);
				}
				// Must follow the Prepare of SQLSA, because the cursor was declared on SQLSA and
				// runs whatever statement was last prepared there.
				PBSQL.Open(PBSession.CurrentSession.rtthis, __DBVARPrefix_c1);

				// FETCH c1 INTO :animal_no, :animal_type, :licence_no, :dob, :age, :status, :animal_name, :desexed, :breed, :colour, 
				// 	             :class, :gender, :chip_no, :owner_surname, :owner_given, :title, :owner_home_phone, :owner_mobile, :owner_work_phone, :property_no, :address;
				IPBValue[] fetch_values = new IPBValue[] { animal_no, animal_type, licence_no, dob, age, status, animal_name, desexed, breed, colour,
					animal_class, gender, chip_no, owner_surname, owner_given, title, owner_home_phone, owner_mobile, owner_work_phone, property_no, address };
				// These parallel arrays are sized to the 21 fetch targets. They must stay the same
				// length as fetch_values and the select list.
				DBOutputVarInfo[] fetch_info = new DBOutputVarInfo[fetch_values.Length];
				PBDataType[] fetch_types = new PBDataType[fetch_values.Length];
				// One entry is made per column, in select-list order.
				for (int col = 0; col < fetch_values.Length; col++)
				{
					fetch_info[col] = new DBOutputVarInfo(false);
					// Requesting String for every column is why the locals above are all PBString.
					fetch_types[col] = PBDataType.String;
				}
				// Fetches a single row in the Next direction, so only the first matching row is
				// read even if the joins produce more than one. The values are written into
				// fetch_values.
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, __DBVARPrefix_c1, new DBStatement(fetch_info, DBFetchDirection.Next), fetch_types, fetch_values);
				// The casts copy each array element back into its local in select-list order, from
				// index 0 'Animal No' to index 20 'Address'. Adding a column needs a new variable,
				// an array entry at the same position and a line here.
				animal_no = (PBString)fetch_values[0];
				animal_type = (PBString)fetch_values[1];
				licence_no = (PBString)fetch_values[2];
				// This is the string form of the date, or of 0 when the animal has no birth date.
				dob = (PBString)fetch_values[3];
				age = (PBString)fetch_values[4];
				status = (PBString)fetch_values[5];
				animal_name = (PBString)fetch_values[6];
				desexed = (PBString)fetch_values[7];
				breed = (PBString)fetch_values[8];
				colour = (PBString)fetch_values[9];
				animal_class = (PBString)fetch_values[10];
				gender = (PBString)fetch_values[11];
				// ISNULL in the SQL turns a missing chip number into ''.
				chip_no = (PBString)fetch_values[12];
				// The three name parts are null-checked later, because concatenating a null
				// PowerBuilder string would make the whole owner name null.
				owner_surname = (PBString)fetch_values[13];
				owner_given = (PBString)fetch_values[14];
				// Title comes from n.title_desc.
				title = (PBString)fetch_values[15];
				// The phone columns are not wrapped in ISNULL, so they may be null here. They are
				// trimmed as they are.
				owner_home_phone = (PBString)fetch_values[16];
				owner_mobile = (PBString)fetch_values[17];
				owner_work_phone = (PBString)fetch_values[18];
				// Property number of the current 'aniprop' link.
				property_no = (PBString)fetch_values[19];
				// The last select-list column, Address.
				address = (PBString)fetch_values[20];

				// The fetch's SQLCode is kept before CLOSE, which would reset it to 0.
				PBLong ll_sqlcode = proptransobj.SQLCode;
				// CLOSE c1;
				PBSQL.Close(PBSession.CurrentSession.rtthis, __DBVARPrefix_c1);

				// IF ll_sqlcode = 0 THEN
				if ((bool)(ll_sqlcode == new PBLong(0)))
				{
					// lst_animal_details.animal_no = animal_no
					lst_animal_details.@animal_no = animal_no;
					// lst_animal_details.animal_type = Trim ( animal_type ) 
					lst_animal_details.@animal_type = PBSystemFunctions.Trim(animal_type);
					// lst_animal_details.licence_no = Trim ( licence_no ) 
					lst_animal_details.@licence_no = PBSystemFunctions.Trim(licence_no);
					// lst_animal_details.dob = Date ( dob )
					lst_animal_details.@dob = PBSystemFunctions.Date(dob);
					// lst_animal_details.age = Trim ( age ) 
					lst_animal_details.@age = PBSystemFunctions.Trim(age);
					// lst_animal_details.status = Trim ( status )
					lst_animal_details.@status = PBSystemFunctions.Trim(status);
					// lst_animal_details.animal_name = Trim ( animal_name )
					lst_animal_details.@animal_name = PBSystemFunctions.Trim(animal_name);
					// lst_animal_details.desexed = Trim ( desexed ) 
					lst_animal_details.@desexed = PBSystemFunctions.Trim(desexed);
					// lst_animal_details.breed = Trim ( breed ) 
					lst_animal_details.@breed = PBSystemFunctions.Trim(breed);
					// lst_animal_details.colour = Trim ( colour ) 
					lst_animal_details.@colour = PBSystemFunctions.Trim(colour);
					// lst_animal_details.class = Trim ( class ) 
					lst_animal_details.@class = PBSystemFunctions.Trim(animal_class);
					// lst_animal_details.gender = Trim ( gender ) 
					lst_animal_details.@gender = PBSystemFunctions.Trim(gender);
					// lst_animal_details.chip_no = Trim ( chip_no ) 
					lst_animal_details.@chip_no = PBSystemFunctions.Trim(chip_no);
					// IF IsNull ( owner_surname ) THEN
					if ((bool)PBSystemFunctions.IsNull(owner_surname))
					{
						// owner_surname = ''
						owner_surname = (new PBString(@""));
					}
					// IF IsNull ( owner_given ) THEN
					if ((bool)PBSystemFunctions.IsNull(owner_given))
					{
						// owner_given = ''
						owner_given = (new PBString(@""));
					}
					// IF IsNull ( title ) THEN
					if ((bool)PBSystemFunctions.IsNull(title))
					{
						// title = ''
						title = (new PBString(@""));
					}
					// lst_animal_details.owner_name = Trim ( title + ' ' + owner_given + ' ' + owner_surname ) 
					lst_animal_details.@owner_name = PBSystemFunctions.Trim(title + (new PBString(@" ")) + owner_given + (new PBString(@" ")) + owner_surname);
					// lst_animal_details.owner_home_phone = Trim ( owner_home_phone ) 
					lst_animal_details.@owner_home_phone = PBSystemFunctions.Trim(owner_home_phone);
					// lst_animal_details.owner_mobile = Trim ( owner_mobile ) 
					lst_animal_details.@owner_mobile = PBSystemFunctions.Trim(owner_mobile);
					// lst_animal_details.owner_work_phone = Trim ( owner_work_phone ) 
					lst_animal_details.@owner_work_phone = PBSystemFunctions.Trim(owner_work_phone);
					// lst_animal_details.property_no = property_no
					lst_animal_details.@property_no = property_no;
					// lst_animal_details.address = address
					lst_animal_details.@address = address;
					// i++
					i++;
					// lst_animal_list.animal_dets [ i ] = lst_animal_details 
					((PBArray)lst_animal_list.@animal_dets)[lst_animal_list.@animal_dets.Extend((int)i)] = (c__animal_details)PBSystemFunctions.PBClone(lst_animal_details);
				}
			}
		}
		// RETURN lst_animal_list
		return lst_animal_list;
	}
}
