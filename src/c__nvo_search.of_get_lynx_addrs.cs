/*
 * Searches the property system's Propertys and Streets tables for addresses that match the user's
 * search text, and appends one search-result entry per match to ist_search_list.search_dets. It
 * runs only when istr_property_sys is "L". A dynamic cursor first gathers the matching property
 * IDs into an array, capped by il_limit. A second pass then reads each property's street numbers,
 * unit and street, skips any property found in sr_new_address, looks up the street name, type and
 * locality, and builds a description of at most 100 characters. The property tables are read
 * through proptransobj, while sr_new_address is read through the application's sqlca.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_search : PBNonVisualObject
{
	/// <summary>
	/// Takes no arguments and returns nothing. Its inputs are istr_part1, istr_part2,
	/// istr_property_sys and il_limit. Results are appended after any entries already in
	/// ist_search_list.search_dets.
	/// </summary>
	[PBFunction("of_get_lynx_addrs", PBModifier.None, PBFunctionType.Function)]
	public virtual void of_get_lynx_addrs()
	{
		PBLong ll_count = PBLong.DefaultValue;
		PBLong ll_rc = PBLong.DefaultValue;
		PBLong ll_fetched = PBLong.DefaultValue;
		PBUnboundedLongArray ll_properties = new PBUnboundedLongArray();
		PBLong ll_upper = PBLong.DefaultValue;
		PBLong ll_property = PBLong.DefaultValue;
		PBLong ll_street_id = PBLong.DefaultValue;
		PBLong ll_locality_id = PBLong.DefaultValue;
		PBLong ll_property_no = PBLong.DefaultValue;
		PBLong ll_street_type_id = PBLong.DefaultValue;
		PBLong ll_new_index = PBLong.DefaultValue;
		PBString ls_result_type = PBString.DefaultValue;
		PBString ls_part1 = PBString.DefaultValue;
		PBString ls_part2 = PBString.DefaultValue;
		PBString ls_sql = PBString.DefaultValue;
		PBString ls_street_no = PBString.DefaultValue;
		PBString ls_street_no_full = PBString.DefaultValue;
		PBString ls_property_no = PBString.DefaultValue;
		PBString ls_unit_no = PBString.DefaultValue;
		PBString ls_new_property_no = PBString.DefaultValue;
		PBString ls_street_name = PBString.DefaultValue;
		PBString ls_street_type = PBString.DefaultValue;
		PBString ls_locality = PBString.DefaultValue;
		PBString ls_postcode = PBString.DefaultValue;
		PBString ls_description = PBString.DefaultValue;
		PBString ls_street_no_from = PBString.DefaultValue;
		PBString ls_street_no_to = PBString.DefaultValue;
		PBString ls_street_no_base = PBString.DefaultValue;
		// One details object is filled in again for every result row, so each stored entry has to
		// be a separate clone of it.
		c__search_details lnv_details = (c__search_details) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__search_details));
		DBCursor Curs1 = (DBCursor) null;
		// Every other property-system code leaves the search list untouched.
		if ((bool) (this.istr_property_sys != new PBString("L")))
			return;
		ls_result_type = new PBString("Property&Rating Address");
		ls_part1 = PBSystemFunctions.Trim(this.istr_part1);
		ls_part2 = PBSystemFunctions.Trim(this.istr_part2);
		ls_sql = new PBString("Select Propertys.Property from Propertys,  Streets where (");
		IPBValue[] sqlParams;
		// A numeric first part is taken as a street number and matched against either end of the
		// property's number range. A non-empty second part then also filters on the street name.
		// For example, part1 "12" and part2 "main" bind '12', '12' and '%MAIN%'.
		if ((bool) PBSystemFunctions.IsNumber(ls_part1))
		{
			ls_sql = ls_sql + new PBString("Propertys.StreetID = Streets.ID and Propertys.Property > 0 and (Propertys.StreetNoFrom = ?") + new PBString(" Or Propertys.StreetNoTo = ?)");
			if ((bool) (ls_part2 != new PBString("")))
			{
				ls_sql = ls_sql + new PBString(" and Upper(Streets.Name) like ?");
				sqlParams = new IPBValue[3]
				{
					ls_part1,
					ls_part1,
					(IPBValue) (new PBString("%") + PBSystemFunctions.Upper(ls_part2) + new PBString("%"))
				};
			}
			else
				sqlParams = new IPBValue[2]
				{
					ls_part1,
					ls_part1
				};
		}
		else
		{
			// A non-numeric first part is used only as a case-insensitive street-name fragment,
			// and part2 is ignored. For example, "main" matches any street whose upper-cased name
			// contains MAIN.
			ls_sql = ls_sql + new PBString("Propertys.StreetID = Streets.ID and Propertys.Property > 0 and Upper(Streets.Name) like ?");
			sqlParams = new IPBValue[1]
			{
				(IPBValue) (new PBString("%") + PBSystemFunctions.Upper(ls_part1) + new PBString("%"))
			};
		}
		// This closes the bracket opened at the end of the base query, so the join condition and
		// the filters form one group.
		ls_sql = ls_sql + new PBString(")");
		Curs1 = new DBCursor("__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication().sqlsa);
		PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, this.proptransobj);
		if (Curs1 == null)
			Curs1 = new DBCursor("__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication().sqlsa);
		// The values in sqlParams bind to the ? placeholders in order, so their count and order
		// must match the branch that built ls_sql.
		PBSQL.OpenDynamically3(PBSession.CurrentSession.rtthis, (DBDeclaration) Curs1, new DBStatement("__DBVARPrefix_lc_mycursor"), sqlParams);
		ll_count = (PBLong) new PBInt(0);
		ll_rc = (PBLong) new PBInt(0);
		// The loop continues only while the last fetch set SQLCode to 0. The end of the result
		// set, an error, or the limit check below stops it.
		while ((bool) (ll_rc == (PBLong) new PBInt(0)))
		{
			IPBValue[] ipbValueArray = new IPBValue[1]
			{
				ll_fetched
			};
			IntPtr rtThis1 = PBSession.CurrentSession.rtthis;
			DBCursor Curs2 = Curs1;
			DBOutputVarInfo[] OutputVarInfos = new DBOutputVarInfo[1]{ new DBOutputVarInfo(false)};
			DBStatement Statement = new DBStatement(OutputVarInfos, DBFetchDirection.Next);
			PBDataType[] PBDataTypes = new PBDataType[1]
			{
				PBDataType.Long
			};
			PBSQL.Fetch(rtThis1, (DBDeclaration) Curs2, Statement, PBDataTypes, ipbValueArray);
			ll_fetched = (PBLong) ipbValueArray[0];
			ll_rc = this.proptransobj.SQLCode;
			if ((bool) (ll_rc == (PBLong) new PBInt(0)))
			{
				ll_count += (PBLong) new PBInt(1);
				// The row that pushes the count past il_limit is still stored before the loop
				// ends. With il_limit 50, for example, the array can hold 51 property IDs.
				if ((bool) (ll_count > this.il_limit))
					ll_rc = (PBLong) new PBInt(1);
				// Extend grows the unbounded array to ll_count, so IDs occupy slots 1 to ll_count
				// in the order they were fetched.
				ll_properties[ll_properties.Extend((int) ll_count)] = ll_fetched;
			}
		}
		PBSQL.Close(PBSession.CurrentSession.rtthis, (DBDeclaration) Curs1);
		ll_upper = PBSystemFunctions.UpperBound((PBAny) (PBArray) ll_properties);
		ll_count = (PBLong) new PBInt(0);
		// Walks the collected IDs from 1 to the array's upper bound. An empty result skips the
		// loop entirely.
		while ((bool) (ll_count < ll_upper))
		{
			ll_count += (PBLong) new PBInt(1);
			ll_property = (PBLong) ll_properties[ll_count];
			IPBValue[] ipbValueArray = new IPBValue[5]
			{
				ls_street_no_from,
				ls_street_no_to,
				ll_property_no,
				ll_street_id,
				ls_unit_no
			};
			IntPtr rtThis2 = PBSession.CurrentSession.rtthis;
			string[] Strings1 = new string[2]
			{
				"select StreetNoFrom,StreetNoTo,Property,StreetID,UnitNo     from Propertys    where Property = ",
				" "
			};
			IPBValue[] ParmArray = new IPBValue[1]{ ll_property};
			DBStatement Statement1 = new DBStatement(Strings1, ParmArray);
			DBOutputVarInfo[] OutputVarInfos = new DBOutputVarInfo[5]{ new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)};
			DBStatement Statement2 = new DBStatement(Statement1, OutputVarInfos);
			IPBValue[] From = new IPBValue[1]{ ll_property};
			IPBValue[] To = ipbValueArray;
			PBDataType[] PBDataTypes = new PBDataType[5]
			{
				PBDataType.String,
				PBDataType.String,
				PBDataType.Long,
				PBDataType.Long,
				PBDataType.String
			};
			// Reads the street number range, the property number, the street ID and the unit for
			// one property ID.
			PBSQL.Select(rtThis2, Statement2, From, To, PBDataTypes, this.proptransobj);
			ls_street_no_from = (PBString) ipbValueArray[0];
			ls_street_no_to = (PBString) ipbValueArray[1];
			ll_property_no = (PBLong) ipbValueArray[2];
			ll_street_id = (PBLong) ipbValueArray[3];
			ls_unit_no = (PBString) ipbValueArray[4];
			ll_rc = this.proptransobj.SQLCode;
			// Any non-zero SQLCode, including a missing row, ends the whole method. Entries added
			// for earlier IDs stay in the list, and later IDs are never processed.
			if ((bool) (ll_rc != (PBLong) new PBInt(0)))
				return;
			// The property number is converted to a string because sr_new_address is matched on
			// its string form.
			ls_property_no = PBSystemFunctions.String((PBAny) ll_property_no);
			IPBValue[] ipbValueArray1 = new IPBValue[1]
			{
				ls_new_property_no
			};
			IntPtr rtThis3 = PBSession.CurrentSession.rtthis;
			string[] Strings2 = new string[2]
			{
				"select property_no     from sr_new_address    where property_no = ",
				"    "
			};
			IPBValue[] ParmArray1 = new IPBValue[1]{ ls_property_no};
			DBStatement Statement3 = new DBStatement(Strings2, ParmArray1);
			DBOutputVarInfo[] OutputVarInfos1 = new DBOutputVarInfo[1]{ new DBOutputVarInfo(false)};
			DBStatement Statement4 = new DBStatement(Statement3, OutputVarInfos1);
			IPBValue[] From1 = new IPBValue[1]{ ls_property_no};
			IPBValue[] To1 = ipbValueArray1;
			PBDataType[] PBDataTypes1 = new PBDataType[1]
			{
				PBDataType.String
			};
			PBSQL.Select(rtThis3, Statement4, From1, To1, PBDataTypes1, c__traveller.GetCurrentApplication().sqlca);
			ls_new_property_no = (PBString) ipbValueArray1[0];
			ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// An entry is built only when this lookup does not return 0. A property that already
			// has a row in sr_new_address is therefore left out.
			if (!(bool) (ll_rc == (PBLong) new PBInt(0)))
			{
				if ((bool) PBSystemFunctions.IsNull((PBAny) ls_street_no_from))
					ls_street_no_from = new PBString("");
				if ((bool) PBSystemFunctions.IsNull((PBAny) ls_street_no_to))
					ls_street_no_to = new PBString("");
				if ((bool) PBSystemFunctions.IsNull((PBAny) ls_unit_no))
					ls_unit_no = new PBString("");
				// This is reset for each property, so a suffixed number from an earlier row cannot
				// carry over.
				ls_street_no_full = new PBString("");
				ls_street_no = ls_street_no_from;
				// A number comes from exactly one of StreetNoFrom/StreetNoTo when the other is
				// empty. When both are set StreetNoFrom is used, and when neither is set the
				// number is empty.
				if ((bool) (ls_street_no_from == new PBString("") & ls_street_no_to != new PBString("")))
					ls_street_no = ls_street_no_to;
				if ((bool) (ls_street_no_from != new PBString("") & ls_street_no_to == new PBString("")))
					ls_street_no = ls_street_no_from;
				if ((bool) !PBSystemFunctions.IsNumber(ls_street_no))
				{
					// Splits off a one-character suffix. For "12A", the base "12" is numeric, so
					// the full number stays "12A" and the street number becomes "12". For "12AB",
					// the base "12A" is not numeric, so nothing changes.
					ls_street_no_base = PBSystemFunctions.Left(ls_street_no, PBSystemFunctions.Len(ls_street_no) - (PBLong) new PBInt(1));
					if ((bool) PBSystemFunctions.IsNumber(ls_street_no_base))
					{
						ls_street_no_full = ls_street_no;
						ls_street_no = ls_street_no_base;
					}
				}
				// A unit is prefixed with a slash. For example, unit "3" and number "12" give
				// "3/12".
				if ((bool) (ls_unit_no != new PBString("")))
					ls_street_no = ls_unit_no + new PBString("/") + ls_street_no;
				if ((bool) PBSystemFunctions.IsNull((PBAny) ls_street_no))
					ls_street_no = new PBString("");
				if ((bool) PBSystemFunctions.IsNull((PBAny) ls_street_no_full))
					ls_street_no_full = new PBString("");
				IPBValue[] ipbValueArray2 = new IPBValue[3]
				{
					ls_street_name,
					ll_street_type_id,
					ll_locality_id
				};
				IntPtr rtThis4 = PBSession.CurrentSession.rtthis;
				string[] Strings3 = new string[2]
				{
					"select Name,Type,Locality     from Streets    where ID = ",
					"    "
				};
				IPBValue[] ParmArray2 = new IPBValue[1]{ ll_street_id};
				DBStatement Statement5 = new DBStatement(Strings3, ParmArray2);
				DBOutputVarInfo[] pDBOutput = new DBOutputVarInfo[3]{ new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)};
				DBStatement Statement6 = new DBStatement(Statement5, pDBOutput);
				IPBValue[] From2 = new IPBValue[1]{ ll_street_id};
				IPBValue[] To2 = ipbValueArray2;
				PBDataType[] PBDataTypes2 = new PBDataType[3]
				{
					PBDataType.String,
					PBDataType.Long,
					PBDataType.Long
				};
				PBSQL.Select(rtThis4, Statement6, From2, To2, PBDataTypes2, this.proptransobj);
				ls_street_name = (PBString) ipbValueArray2[0];
				ll_street_type_id = (PBLong) ipbValueArray2[1];
				ll_locality_id = (PBLong) ipbValueArray2[2];
				// ll_rc from the street, type and locality lookups is overwritten without being
				// tested. The type and locality are cleared before their lookups, so a missing row
				// leaves them empty, and null results are replaced by "".
				ll_rc = this.proptransobj.SQLCode;
				// Null columns are replaced with "" so that the concatenations below do not yield
				// null.
				if ((bool) PBSystemFunctions.IsNull((PBAny) ls_street_name))
					ls_street_name = new PBString("");
				ls_street_type = new PBString("");
				IPBValue[] ipbValueArray3 = new IPBValue[1]
				{
					ls_street_type
				};
				IntPtr rtThis5 = PBSession.CurrentSession.rtthis;
				string[] Strings4 = new string[2]
				{
					"select Type     from StreetType    Where ID = ",
					" "
				};
				IPBValue[] ParmArray3 = new IPBValue[1]{ ll_street_type_id};
				DBStatement Statement7 = new DBStatement(Strings4, ParmArray3);
				DBOutputVarInfo[] OutputVarInfos2 = new DBOutputVarInfo[1]{ new DBOutputVarInfo(false)};
				DBStatement Statement8 = new DBStatement(Statement7, OutputVarInfos2);
				IPBValue[] From3 = new IPBValue[1]{ ll_street_type_id};
				IPBValue[] To3 = ipbValueArray3;
				PBDataType[] PBDataTypes3 = new PBDataType[1]
				{
					PBDataType.String
				};
				PBSQL.Select(rtThis5, Statement8, From3, To3, PBDataTypes3, this.proptransobj);
				ls_street_type = (PBString) ipbValueArray3[0];
				if ((bool) PBSystemFunctions.IsNull((PBAny) ls_street_type))
					ls_street_type = new PBString("");
				ls_locality = new PBString("");
				IPBValue[] ipbValueArray4 = new IPBValue[2]
				{
					ls_locality,
					ls_postcode
				};
				IntPtr rtThis6 = PBSession.CurrentSession.rtthis;
				// Only localities belonging to Council 1 are returned. For any other council the
				// locality comes out empty.
				string[] Strings5 = new string[2]
				{
					"select Locality,Postcode     from Localities    where ID = ",
					" and Council = 1    "
				};
				IPBValue[] ParmArray4 = new IPBValue[1]{ ll_locality_id};
				DBStatement Statement9 = new DBStatement(Strings5, ParmArray4);
				DBOutputVarInfo[] OutputVarInfos3 = new DBOutputVarInfo[2]{ new DBOutputVarInfo(false), new DBOutputVarInfo(false)};
				DBStatement Statement10 = new DBStatement(Statement9, OutputVarInfos3);
				IPBValue[] From4 = new IPBValue[1]{ ll_locality_id};
				IPBValue[] To4 = ipbValueArray4;
				PBDataType[] PBDataTypes4 = new PBDataType[2]
				{
					PBDataType.String,
					PBDataType.String
				};
				PBSQL.Select(rtThis6, Statement10, From4, To4, PBDataTypes4, this.proptransobj);
				ls_locality = (PBString) ipbValueArray4[0];
				ls_postcode = (PBString) ipbValueArray4[1];
				ll_rc = this.proptransobj.SQLCode;
				if ((bool) PBSystemFunctions.IsNull((PBAny) ls_locality))
					ls_locality = new PBString("");
				if ((bool) PBSystemFunctions.IsNull((PBAny) ls_postcode))
					ls_postcode = new PBString("");
				// The key is the property ID from the first query, in string form. It is not the
				// property number read from the row.
				lnv_details.key_id = PBSystemFunctions.String((PBAny) ll_property);
				lnv_details.result_type = ls_result_type;
				// A suffixed number wins over the unit form. For unit "3" and number "12A", the
				// street number is "3/12" and the full number is "12A", so the description starts
				// "12A". For "12" with unit "3", it starts "3/12".
				if ((bool) (ls_street_no == ls_street_no_full))
					ls_description = ls_street_no;
				else if ((bool) (ls_street_no_full != new PBString("")))
					ls_description = ls_street_no_full;
				else
					ls_description = ls_street_no;
				// Trimming after each join keeps an empty part from leaving extra spaces. For
				// example, "12 Main" joined with an empty type and then "Town" gives "12 Main
				// Town".
				ls_description = PBSystemFunctions.Trim(ls_description + new PBString(" ") + ls_street_name);
				ls_description = PBSystemFunctions.Trim(ls_description + new PBString(" ") + ls_street_type);
				ls_description = PBSystemFunctions.Trim(ls_description + new PBString(" ") + ls_locality);
				ll_rc = PBSystemFunctions.Len(ls_description);
				// Descriptions longer than 100 characters are cut to their first 100 characters.
				if ((bool) (ll_rc > (PBLong) new PBInt(100)))
					ls_description = PBSystemFunctions.Mid(ls_description, (PBLong) new PBInt(1), (PBLong) new PBInt(100));
				lnv_details.description = ls_description;
				// Appends at the current upper bound plus one, so results from earlier calls are
				// kept.
				ll_new_index = PBSystemFunctions.UpperBound((PBAny) (PBArray) this.ist_search_list.search_dets);
				ll_new_index += (PBLong) new PBInt(1);
				// A clone is stored rather than lnv_details itself, because lnv_details is
				// overwritten for the next property.
				this.ist_search_list.search_dets[this.ist_search_list.search_dets.Extend((int) ll_new_index)] = (object) (c__search_details) PBSystemFunctions.PBClone((PBPowerObject) lnv_details);
			}
		}
	}
}
