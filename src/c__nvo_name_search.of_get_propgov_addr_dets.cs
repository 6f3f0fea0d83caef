/*
 * Builds an address list for the name in il_name_ctr by running two queries through proptransobj
 * and appending rows to dw_addr_list. The first cursor joins name associations to property
 * addresses and adds one row for each linked property, with its assessment id and a formatted
 * property number. The second cursor reads the address stored on the name record itself. It adds
 * that address only when no row already in dw_addr_list has the same street, type and locality,
 * and it also tries the full street type name from the street_type table before deciding. Both
 * loops end at the first fetch whose SQLCode is not zero, and the property rows must be added
 * first so the second loop can compare against them.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using DB = Sybase.PowerBuilder.DB;




// PBGROUP ws_common C:\devt\elrilin\belnenor\elrilin_ws_common.pbl nvo_name_search

public partial class c__nvo_name_search : PBNonVisualObject
{

	#region Function catalog

	/// <summary>
	/// Takes no arguments and returns nothing; its result is the rows appended to dw_addr_list. It
	/// reads il_name_ctr, istr_site, istr_prop_sys_name and proptransobj from the instance.
	/// </summary>
	[PBFunction("of_get_propgov_addr_dets", PBModifier.Public, PBFunctionType.PBObjectFunction)]
	public virtual void of_get_propgov_addr_dets()
	{
		var ll_assessment_id = PBLong.DefaultValue;
		var ll_postcode = PBLong.DefaultValue;
		var ll_house_no_1 = PBLong.DefaultValue;
		var ll_char_pos = PBLong.DefaultValue;
		var ll_status = PBLong.DefaultValue;
		var ll_row_add = PBLong.DefaultValue;
		var ll_row = PBLong.DefaultValue;
		var ldc_assess_number = new PBDecimal(0m, 6);
		var cstr_type_abbr = PBString.DefaultValue;
		var cstr_house_no = PBString.DefaultValue;
		var cstr_street_name = PBString.DefaultValue;
		var cstr_type_name = PBString.DefaultValue;
		var cstr_locality = PBString.DefaultValue;
		var cstr_house_no_1 = PBString.DefaultValue;
		var cstr_postcode = PBString.DefaultValue;
		var cstr_prop_no = PBString.DefaultValue;
		var cstr_conf_ind = PBString.DefaultValue;
		var cstr_type_full_name = PBString.DefaultValue;
		// Decides, for each row of the second cursor, whether that address is appended or skipped
		// as a duplicate.
		var lb_added = PBBoolean.DefaultValue;
		DB.DBCursor dbc_elrilin_prop_ctr = null;
		DB.DBCursor dbc_elrilin_name_addr = null;
		// Description: nvo_name_search.of_get_propgov_addr_dets (function )

		dbc_elrilin_prop_ctr = new DB.DBCursor("__DBVARPrefix_c1", new string[] {
			"   select distinct (mna.assessment_id),mpa.assess_number,addr_house_number_1,addr_house_number,street_namex,street_type_name,   street_type_abbreviation,locality_name,locality_postcode    from elrilin_name_associations mna,elrilin_property_addresses mpa    where mna.assessment_id = mpa.assessment_id    and mna.entity_name_address_id = ",
			" "
		}, new IPBValue[] {
			this.il_name_ctr
		}, this.proptransobj);
		
		if (dbc_elrilin_prop_ctr == null) {
			dbc_elrilin_prop_ctr = new DB.DBCursor("__DBVARPrefix_c1", new string[] {
			"   select distinct (mna.assessment_id),mpa.assess_number,addr_house_number_1,addr_house_number,street_namex,street_type_name,   street_type_abbreviation,locality_name,locality_postcode    from elrilin_name_associations mna,elrilin_property_addresses mpa    where mna.assessment_id = mpa.assessment_id    and mna.entity_name_address_id = ",
			" "
		}, new IPBValue[] {
				this.il_name_ctr
			}, this.proptransobj);
		}
		// The value of il_name_ctr fills the slot after entity_name_address_id. DISTINCT applies
		// to the whole select list, so a property appears more than once only if its address
		// columns differ.
		DB.PBSQL.Open(PBSession.CurrentSession.rtthis, dbc_elrilin_prop_ctr);
		// Seeding the status with 0 lets the loop body run at least once. After that it follows
		// SQLCode, where 0 means a row was fetched and 100 (end of data) or -1 (error) ends the
		// loop.
		ll_status = (PBLong)new PBInt(0);
		while((bool)(ll_status == (PBLong)new PBInt(0))) 
		{
			// The order of this array must match both the select column order and the PBDataType
			// list passed to Fetch, because values are paired by position.
			IPBValue[] fetch_into1 = new IPBValue[] {
				ll_assessment_id,
				ldc_assess_number,
				ll_house_no_1,
				cstr_house_no,
				cstr_street_name,
				cstr_type_name,
				cstr_type_abbr,
				cstr_locality,
				ll_postcode
			};
			
			DB.PBSQL.Fetch(PBSession.CurrentSession.rtthis, dbc_elrilin_prop_ctr, new DB.DBStatement(new DB.DBOutputVarInfo[] {
			new DB.DBOutputVarInfo(false),
			new DB.DBOutputVarInfo(false),
			new DB.DBOutputVarInfo(false),
			new DB.DBOutputVarInfo(false),
			new DB.DBOutputVarInfo(false),
			new DB.DBOutputVarInfo(false),
			new DB.DBOutputVarInfo(false),
			new DB.DBOutputVarInfo(false),
			new DB.DBOutputVarInfo(false)
		}, DB.DBFetchDirection.Next), new PBDataType[] {
			PBDataType.PBLong,
			PBDataType.PBDecimal,
			PBDataType.PBLong,
			PBDataType.PBString,
			PBDataType.PBString,
			PBDataType.PBString,
			PBDataType.PBString,
			PBDataType.PBString,
			PBDataType.PBLong
		}, fetch_into1);
			// The fetched values are read back by index because the fetch writes into the array
			// slots, not into the local variables.
			ll_assessment_id = (PBLong)fetch_into1[0];
			ldc_assess_number = (PBDecimal)fetch_into1[1];
			ll_house_no_1 = (PBLong)fetch_into1[2];
			cstr_house_no = (PBString)fetch_into1[3];
			cstr_street_name = (PBString)fetch_into1[4];
			cstr_type_name = (PBString)fetch_into1[5];
			cstr_type_abbr = (PBString)fetch_into1[6];
			cstr_locality = (PBString)fetch_into1[7];
			ll_postcode = (PBLong)fetch_into1[8];
			// SQLCode is captured straight after the fetch, before any other statement on
			// proptransobj can overwrite it.
			ll_status = this.proptransobj.SQLCode;
			if((bool)(ll_status == (PBLong)new PBInt(0))) 
			{
				// The numeric house number becomes text, so 12 gives "12", and null gives an empty
				// string.
				if((bool)PBSystemFunctions.IsNull(ll_house_no_1)) 
				{
					cstr_house_no_1 = new PBString("");
				}
				else 
				{
					cstr_house_no_1 = PBSystemFunctions.String(ll_house_no_1);
				}
				// When the text house number is null or empty, it falls back to the numeric form.
				// For example, null and 12 leave both columns holding "12".
				if((bool)(PBSystemFunctions.IsNull(cstr_house_no) | cstr_house_no == new PBString("")))
				{
					cstr_house_no = cstr_house_no_1;
				}
				// Null text columns become empty strings so the concatenation and WordCap calls
				// below work on text rather than null.
				if((bool)PBSystemFunctions.IsNull(cstr_street_name)) 
				{
					cstr_street_name = new PBString("");
				}
				if((bool)PBSystemFunctions.IsNull(cstr_type_name)) 
				{
					cstr_type_name = new PBString("");
				}
				if((bool)PBSystemFunctions.IsNull(cstr_locality)) 
				{
					cstr_locality = new PBString("");
				}
				// The postcode is fetched as a number and turned into text here, for example 3000
				// gives "3000".
				if((bool)PBSystemFunctions.IsNull(ll_postcode)) 
				{
					cstr_postcode = new PBString("");
				}
				else 
				{
					cstr_postcode = PBSystemFunctions.String(ll_postcode);
				}
				if((bool)!(PBSystemFunctions.IsNull(cstr_type_abbr) | cstr_type_abbr == new PBString("")))
				{
					// When the street name also contains the type abbreviation as a whole word, only
					// the text before its first such occurrence is kept. For example, "Main St" with
					// "St" gives position 5, and Mid(1, 4) trimmed gives "Main".
					ll_char_pos = PBSystemFunctions.Pos(cstr_street_name + new PBString(" "), new PBString(" ") + cstr_type_abbr + new PBString(" "));
					if((bool)(ll_char_pos > (PBLong)new PBInt(0)))
					{
						cstr_street_name = PBSystemFunctions.Trim(PBSystemFunctions.Mid(cstr_street_name, (PBLong)new PBInt(1), ll_char_pos - (PBLong)new PBInt(1)));
					}
				}
				// One specific site takes the assessment number unformatted. Every other site uses
				// the "00000000" mask, so 1234 becomes "00001234".
				if((bool)(istr_site == new PBString("Southern Telnerel Shire Council")))
				{
					cstr_prop_no = PBSystemFunctions.String(ldc_assess_number);
				}
				else 
				{
					cstr_prop_no = PBSystemFunctions.String(ldc_assess_number, new PBString("00000000"));
				}
				// Street, type and locality are normalised just before storing. The type is
				// upper-cased, passed through f_rs_get_str_type, then word-capitalised.
				cstr_street_name = PBSystemFunctions.WordCap(cstr_street_name);
				cstr_type_name = c__f_rs_get_str_type.f_rs_get_str_type(PBSystemFunctions.Upper(cstr_type_name));
				cstr_type_name = PBSystemFunctions.WordCap(cstr_type_name);
				cstr_locality = PBSystemFunctions.WordCap(cstr_locality);
				// The target row is one past the current count, so each property lands after every
				// row already in the list, including rows left from earlier calls.
				ll_row_add = this.dw_addr_list.RowCount() + (PBLong)new PBInt(1);
				this.dw_addr_list.Object[new PBString("house_number"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_row_add })] = (PBAny)cstr_house_no_1;
				this.dw_addr_list.Object[new PBString("house_no_suffix"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_row_add })] = (PBAny)cstr_house_no;
				this.dw_addr_list.Object[new PBString("street_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_row_add })] = (PBAny)cstr_street_name;
				this.dw_addr_list.Object[new PBString("type_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_row_add })] = (PBAny)cstr_type_name;
				this.dw_addr_list.Object[new PBString("locality_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_row_add })] = (PBAny)cstr_locality;
				this.dw_addr_list.Object[new PBString("postcode"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_row_add })] = (PBAny)cstr_postcode;
				this.dw_addr_list.Object[new PBString("property_no"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_row_add })] = (PBAny)cstr_prop_no;
				// Property rows take address_id 0 and carry the assessment id in address_ctr. They
				// are marked with prop_sys "G" and the instance's istr_prop_sys_name.
				this.dw_addr_list.Object[new PBString("address_id"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_row_add })] = (PBAny)new PBInt(0);
				this.dw_addr_list.Object[new PBString("address_ctr"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_row_add })] = (PBAny)ll_assessment_id;
				this.dw_addr_list.Object[new PBString("conf_ind"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_row_add })] = (PBAny)cstr_conf_ind;
				this.dw_addr_list.Object[new PBString("prop_sys"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_row_add })] = (PBAny)new PBString("G");
				this.dw_addr_list.Object[new PBString("prop_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_row_add })] = (PBAny)this.istr_prop_sys_name;
			}
		}
		// The first cursor is closed before the second is opened, and both use the same
		// transaction object.
		DB.PBSQL.Close(PBSession.CurrentSession.rtthis, dbc_elrilin_prop_ctr);
		
		dbc_elrilin_name_addr = new DB.DBCursor("__DBVARPrefix_c2", new string[] {
			"   select ena_house_number,ena_street_name,ena_street_type,ena_locality,ena_postcode    from elrilin_names    where entity_name_address_id = ",
			" "
		}, new IPBValue[] {
			this.il_name_ctr
		}, this.proptransobj);
		
		if (dbc_elrilin_name_addr == null) {
			dbc_elrilin_name_addr = new DB.DBCursor("__DBVARPrefix_c2", new string[] {
			"   select ena_house_number,ena_street_name,ena_street_type,ena_locality,ena_postcode    from elrilin_names    where entity_name_address_id = ",
			" "
		}, new IPBValue[] {
				this.il_name_ctr
			}, this.proptransobj);
		}
		// This query reads the name record's own address, and all five columns arrive as strings.
		DB.PBSQL.Open(PBSession.CurrentSession.rtthis, dbc_elrilin_name_addr);
		ll_status = (PBLong)new PBInt(0);
		while((bool)(ll_status == (PBLong)new PBInt(0))) 
		{
			// The array reuses the first loop's variables as targets, and the same positional
			// pairing with the type list applies.
			IPBValue[] fetch_into2 = new IPBValue[] {
				cstr_house_no_1,
				cstr_street_name,
				cstr_type_name,
				cstr_locality,
				cstr_postcode
			};
			
			DB.PBSQL.Fetch(PBSession.CurrentSession.rtthis, dbc_elrilin_name_addr, new DB.DBStatement(new DB.DBOutputVarInfo[] {
			new DB.DBOutputVarInfo(false),
			new DB.DBOutputVarInfo(false),
			new DB.DBOutputVarInfo(false),
			new DB.DBOutputVarInfo(false),
			new DB.DBOutputVarInfo(false)
		}, DB.DBFetchDirection.Next), new PBDataType[] {
			PBDataType.PBString,
			PBDataType.PBString,
			PBDataType.PBString,
			PBDataType.PBString,
			PBDataType.PBString
		}, fetch_into2);
			cstr_house_no_1 = (PBString)fetch_into2[0];
			cstr_street_name = (PBString)fetch_into2[1];
			cstr_type_name = (PBString)fetch_into2[2];
			cstr_locality = (PBString)fetch_into2[3];
			cstr_postcode = (PBString)fetch_into2[4];
			ll_status = this.proptransobj.SQLCode;
			if((bool)(ll_status == (PBLong)new PBInt(0))) 
			{
				// The flag is reset for each fetched row, so an earlier row's decision never
				// carries over.
				lb_added = new PBBoolean(false);
				// Clearing cstr_house_no makes the check below always copy the fetched house
				// number into it, so house_number and house_no_suffix receive the same text.
				cstr_house_no = new PBString("");
				if((bool)(PBSystemFunctions.IsNull(cstr_house_no) | cstr_house_no == new PBString("")))
				{
					cstr_house_no = cstr_house_no_1;
				}
			// The search runs over rows 1 to RowCount and covers both property rows and rows added
			// earlier in this loop. The fetched values are compared as they came from the table,
			// while stored rows hold their word-capitalised forms.
			ll_row = this.dw_addr_list.Find(new PBString("street_name ='") + cstr_street_name + new PBString("'") + new PBString(" and type_name='") + cstr_type_name + new PBString("'") + new PBString(" and locality_name='") + cstr_locality + new PBString("'"), (PBLong)new PBInt(1), this.dw_addr_list.RowCount());
			// A match means this address is already listed, so no row is added.
			if((bool)(ll_row > (PBLong)new PBInt(0))) 
			{
				lb_added = new PBBoolean(false);
			}
			else 
			{
				IPBValue[] fetch_into3 = new IPBValue[] {
					cstr_type_full_name
				};
				
				// The fetched street type is treated as an abbreviation, and its full name is
				// looked up in street_type.
				DB.PBSQL.Select(PBSession.CurrentSession.rtthis, new DB.DBStatement(new DB.DBStatement(new string[] {
			"select street_type_name     from street_type    where street_type_abbreviation = ",
			" "
		}, new IPBValue[] {
					cstr_type_name
				}), new DB.DBOutputVarInfo[] {
			new DB.DBOutputVarInfo(false)
		}), new IPBValue[] {
					cstr_type_name
				}, fetch_into3, new PBDataType[] {
					PBDataType.PBString
				}, this.proptransobj);
				cstr_type_full_name = (PBString)fetch_into3[0];
				// When a full name is found, it replaces the type and the duplicate search runs
				// again with it. The row is added only if that second search also finds nothing.
				if((bool)!(PBSystemFunctions.IsNull(cstr_type_full_name) | cstr_type_full_name == new PBString("")))
				{
					cstr_type_name = cstr_type_full_name;
					ll_row = this.dw_addr_list.Find(new PBString("street_name ='") + cstr_street_name + new PBString("'") + new PBString(" and type_name='") + cstr_type_name + new PBString("'") + new PBString(" and locality_name='") + cstr_locality + new PBString("'"), (PBLong)new PBInt(1), this.dw_addr_list.RowCount());
					if((bool)(ll_row > (PBLong)new PBInt(0))) 
					{
						lb_added = new PBBoolean(false);
					}
					else 
					{
						lb_added = new PBBoolean(true);
					}
				}
				else 
				{
					// If no full name is found, the row is added without a second search.
					lb_added = new PBBoolean(true);
				}
			}
			// Added rows get the same normalisation as property rows. However, address_ctr is 0
			// because no assessment is linked, and prop_name is left unset.
			if((bool)(lb_added == new PBBoolean(true))) 
			{
				cstr_street_name = PBSystemFunctions.WordCap(cstr_street_name);
				cstr_type_name = c__f_rs_get_str_type.f_rs_get_str_type(PBSystemFunctions.Upper(cstr_type_name));
				cstr_type_name = PBSystemFunctions.WordCap(cstr_type_name);
				cstr_locality = PBSystemFunctions.WordCap(cstr_locality);
				ll_row_add = this.dw_addr_list.RowCount() + (PBLong)new PBInt(1);
				this.dw_addr_list.Object[new PBString("house_number"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_row_add })] = (PBAny)cstr_house_no_1;
				this.dw_addr_list.Object[new PBString("house_no_suffix"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_row_add })] = (PBAny)cstr_house_no;
				this.dw_addr_list.Object[new PBString("street_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_row_add })] = (PBAny)cstr_street_name;
				this.dw_addr_list.Object[new PBString("type_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_row_add })] = (PBAny)cstr_type_name;
				this.dw_addr_list.Object[new PBString("locality_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_row_add })] = (PBAny)cstr_locality;
				this.dw_addr_list.Object[new PBString("postcode"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_row_add })] = (PBAny)cstr_postcode;
				this.dw_addr_list.Object[new PBString("address_id"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_row_add })] = (PBAny)new PBInt(0);
				this.dw_addr_list.Object[new PBString("address_ctr"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_row_add })] = (PBAny)new PBInt(0);
				this.dw_addr_list.Object[new PBString("conf_ind"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_row_add })] = (PBAny)cstr_conf_ind;
				this.dw_addr_list.Object[new PBString("prop_sys"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_row_add })] = (PBAny)new PBString("G");
			}
			}
		}
		// The method leaves its results in dw_addr_list and returns no status, so callers read the
		// list afterwards.
		DB.PBSQL.Close(PBSession.CurrentSession.rtthis, dbc_elrilin_name_addr);
	}

	#endregion
}

