/*
 * Loads every property whose owner matches il_name_ctr from av_property through proptransobj and
 * appends one display row per property to dw_addr_list. A cursor is opened, rows are fetched one
 * at a time until the transaction reports a nonzero SQLCode, and each row's number parts are
 * merged into one display string while the text columns are made non-null, trimmed and
 * word-capitalised. Rows already in dw_addr_list are kept, since each new row goes after the
 * current last row. The cursor is closed once fetching stops.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_name_search : PBNonVisualObject
{

//##########################################################################
//							nvo_name_search
//
//	Description:
//
//		retrieves property details from AV_PROPERTY table ic owner_nar = il_name_ctr
//              and packs them in dw_addr_list
//##########################################################################
[PBFunction("of_get_authority_addr_dets", FunctionType.Public)]
	public virtual void of_get_authority_addr_dets()
	{
		// Numeric columns are fetched into PBLong locals, so a null database value shows up as a
		// null PBLong and is tested with IsNull below.
		PBLong li_parcel = PBLong.DefaultValue;
		PBLong li_sql_error = PBLong.DefaultValue;
		PBLong li_next_row = PBLong.DefaultValue;
		PBLong li_house_no = PBLong.DefaultValue;
		PBLong li_house_no_end = PBLong.DefaultValue;
		PBLong li_unit_no = PBLong.DefaultValue;
		PBString lstr_house_no = PBString.DefaultValue;
		PBString lstr_street_name = PBString.DefaultValue;
		PBString lstr_street_type = PBString.DefaultValue;
		PBString lstr_locality = PBString.DefaultValue;
		PBString lstr_postcode = PBString.DefaultValue;
		PBString lstr_conf_ind = PBString.DefaultValue;
		PBString lstr_prop_number = PBString.DefaultValue;
		PBString lstr_house_no_end_ind = PBString.DefaultValue;
		PBString lstr_house_no_end_suffix = PBString.DefaultValue;
		PBString lstr_house_no_suffix = PBString.DefaultValue;
		PBString lstr_conf_flag = PBString.DefaultValue;
		DBCursor property_cursor;


		// The SQL text is split into two fragments with il_name_ctr placed between them as the
		// owner value. DISTINCT applies to the whole selected row, not only parcel_number, so one
		// parcel can still give several rows if its other columns differ.
		property_cursor = new DBCursor("__DBVARPrefix_c1", new string[] { "   select distinct (parcel_number),house_number,house_alpha,house_end_number,house_end_alpha,unit_number,   street_name,street_type_desc,suburb,postcode    from av_property    where owner_nar = ", " " }, new IPBValue[] { il_name_ctr }, proptransobj);
		if (property_cursor == null)
		{
			property_cursor = new DBCursor("__DBVARPrefix_c1", new string[] { "   select distinct (parcel_number),house_number,house_alpha,house_end_number,house_end_alpha,unit_number,   street_name,street_type_desc,suburb,postcode    from av_property    where owner_nar = ", " " }, new IPBValue[] { il_name_ctr }, proptransobj);
		}
		PBSQL.Open(PBSession.CurrentSession.rtthis, property_cursor);

		// Starting at zero makes the loop run at least once, so the first fetch always happens.
		li_sql_error = (PBLong)new PBInt(0);

		while(li_sql_error == (PBLong)new PBInt(0))
		{
			// The array order must match the select list and the type array passed to Fetch:
			// parcel, house number, house alpha, end number, end alpha, unit, street, type,
			// suburb, postcode. Reordering any one of them silently swaps values between columns.
			IPBValue[] property_values = new IPBValue[10];
			property_values[0] = li_parcel;
			property_values[1] = li_house_no;
			property_values[2] = lstr_house_no_suffix;
			property_values[3] = li_house_no_end;
			property_values[4] = lstr_house_no_end_suffix;
			property_values[5] = li_unit_no;
			property_values[6] = lstr_street_name;
			property_values[7] = lstr_street_type;
			property_values[8] = lstr_locality;
			property_values[9] = lstr_postcode;
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, 
				property_cursor, 
				new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), 
				new PBDataType[] { PBDataType.Get(typeof(int)), PBDataType.Get(typeof(int)), PBDataType.Get(typeof(string)), PBDataType.Get(typeof(int)), PBDataType.Get(typeof(string)), PBDataType.Get(typeof(int)), PBDataType.Get(typeof(string)), PBDataType.Get(typeof(string)), PBDataType.Get(typeof(string)), PBDataType.Get(typeof(string)) },
				property_values);
			// Fetch writes its results into the array, so each value is copied back into its typed
			// local here.
			li_parcel = (PBLong)property_values[0];
			li_house_no = (PBLong)property_values[1];
			lstr_house_no_suffix = (PBString)property_values[2];
			li_house_no_end = (PBLong)property_values[3];
			lstr_house_no_end_suffix = (PBString)property_values[4];
			li_unit_no = (PBLong)property_values[5];
			lstr_street_name = (PBString)property_values[6];
			lstr_street_type = (PBString)property_values[7];
			lstr_locality = (PBString)property_values[8];
			lstr_postcode = (PBString)property_values[9];
			// Any nonzero code, whether for no more rows or for a database error, ends the loop
			// and keeps this fetch from being added as a row.
			li_sql_error = proptransobj.SQLCode;
			if(li_sql_error == (PBLong)new PBInt(0))
			{
				// These are reset for every row so that a unit or range from the previous property
				// cannot carry over.
				lstr_conf_ind = new PBString("");
				lstr_house_no_end_ind = new PBString("");
				if(((bool)PBSystemFunctions.IsNull(li_house_no)))
				{lstr_house_no = new PBString("");}
				else
				{lstr_house_no = PBSystemFunctions.String(li_house_no);}
				// Builds the end of the range from its number and alpha, for example 107 and "A"
				// give "107A".
				if(!((bool)PBSystemFunctions.IsNull(li_house_no_end)))
				{lstr_house_no_end_ind = PBSystemFunctions.String(li_house_no_end);}
				if(!(PBSystemFunctions.IsNull(lstr_house_no_end_suffix) | lstr_house_no_end_suffix == new PBString("")))
				{lstr_house_no_end_ind = lstr_house_no_end_ind + lstr_house_no_end_suffix;}
				// With a unit, the prefix restarts as unit/house, for example unit 12 at number
				// 105 gives "12/105". Without a unit it stays empty, and an end of range then
				// follows the house number, giving "105-107A".
				if(!((bool)PBSystemFunctions.IsNull(li_unit_no)))
				{lstr_conf_ind = PBSystemFunctions.String(li_unit_no) + new PBString("/") + lstr_house_no;}
				// For unit 12 at 105 with end 107A, the result is "12/105-107A".
				if(!(PBSystemFunctions.IsNull(lstr_house_no_end_ind) | lstr_house_no_end_ind == new PBString("")))
				{if(lstr_conf_ind == new PBString("")) {lstr_conf_ind = lstr_house_no;}
				lstr_conf_ind = lstr_conf_ind + new PBString("-") + lstr_house_no_end_ind;}
				// With no unit and no range, the display value falls back to the bare house
				// number, which is "" when that number was null. Any longer value is cut to its
				// first 25 characters.
				if(PBSystemFunctions.IsNull(lstr_conf_ind) | lstr_conf_ind == new PBString(""))
				{lstr_conf_ind = lstr_house_no;}
				else
				{lstr_conf_ind = PBSystemFunctions.Mid(lstr_conf_ind, (PBLong)new PBInt(1), (PBLong)new PBInt(25));}
				// Nulls become empty strings, so Trim, WordCap and the column assignments below
				// always receive a string.
				if((bool)(PBSystemFunctions.IsNull(lstr_street_name)))
				{lstr_street_name = new PBString("");}
				if((bool)(PBSystemFunctions.IsNull(lstr_street_type)))
				{lstr_street_type = new PBString("");}
				if((bool)(PBSystemFunctions.IsNull(lstr_locality)))
				{lstr_locality = new PBString("");}
				if((bool)(PBSystemFunctions.IsNull(lstr_postcode)))
				{lstr_postcode = new PBString("");}
				lstr_street_name = PBSystemFunctions.Trim(lstr_street_name);
				lstr_street_type = PBSystemFunctions.Trim(lstr_street_type);
				lstr_locality = PBSystemFunctions.Trim(lstr_locality);
				lstr_postcode = PBSystemFunctions.Trim(lstr_postcode);
				// The parcel goes out twice, as text in property_no and as a number in
				// address_ctr.
				lstr_prop_number = PBSystemFunctions.String(li_parcel);
				// WordCap turns "SMITH STREET" into "Smith Street". The postcode is only trimmed.
				lstr_street_name = PBSystemFunctions.WordCap(lstr_street_name);
				lstr_street_type = PBSystemFunctions.WordCap(lstr_street_type);
				lstr_locality = PBSystemFunctions.WordCap(lstr_locality);
				// If the list already holds 3 rows, this row is written at row 4. Each column
				// below is set on row li_next_row of the primary buffer (buffer 1).
				li_next_row = dw_addr_list.RowCount() + (PBLong)new PBInt(1);
				(dw_addr_list.Object)[new PBString("house_number"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_next_row })] = (PBAny)(lstr_house_no);
				(dw_addr_list.Object)[new PBString("house_no_suffix"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_next_row })] = (PBAny)(lstr_conf_ind);
				(dw_addr_list.Object)[new PBString("street_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_next_row })] = (PBAny)(lstr_street_name);
				(dw_addr_list.Object)[new PBString("type_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_next_row })] = (PBAny)(lstr_street_type);
				(dw_addr_list.Object)[new PBString("locality_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_next_row })] = (PBAny)(lstr_locality);
				(dw_addr_list.Object)[new PBString("postcode"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_next_row })] = (PBAny)(lstr_postcode);
				(dw_addr_list.Object)[new PBString("property_no"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_next_row })] = (PBAny)(lstr_prop_number);
				(dw_addr_list.Object)[new PBString("address_id"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_next_row })] = (PBAny)(new PBInt(0));
				(dw_addr_list.Object)[new PBString("address_ctr"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_next_row })] = (PBAny)(li_parcel);
				(dw_addr_list.Object)[new PBString("conf_ind"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_next_row })] = (PBAny)(lstr_conf_flag);
				(dw_addr_list.Object)[new PBString("prop_sys"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_next_row })] = (PBAny)(new PBString("V"));
				(dw_addr_list.Object)[new PBString("prop_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_next_row })] = (PBAny)(istr_prop_sys_name);
				(dw_addr_list.Object)[new PBString("order_no"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_next_row })] = (PBAny)(new PBInt(2));
			}
		}
		// The cursor is closed after the loop, whether it ended at the last row or on an error.
		PBSQL.Close(PBSession.CurrentSession.rtthis, property_cursor);
	}
}
