public partial class c__nvo_search : Sybase.PowerBuilder.PBNonVisualObject
{
	/// <summary>
	/// Turns the trimmed search parts into property-address results and appends them to
	/// ist_search_list.search_dets. istr_property_sys picks the query; values other than "B" or "D"
	/// leave the list untouched. Each branch works in two passes: a dynamic cursor gathers matching
	/// keys up to il_limit, then each key is looked up on its own, formatted and added. If a later
	/// lookup fails and the method returns early, results already appended stay in the list.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("of_get_pathway_addrs", Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual void of_get_pathway_addrs()
	{
		Sybase.PowerBuilder.PBLong ll_row_cnt = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_row = Sybase.PowerBuilder.PBLong.DefaultValue;
		// ll_prop_no is reused three ways: as the fetched key, then as the SQLCode of each lookup,
		// then as the length of the formatted description. Its value only means something right
		// after each assignment.
		Sybase.PowerBuilder.PBLong ll_prop_no = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_prop_no_cnt = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Holds the keys collected from the cursor, filled from index 1 upward, so UpperBound
		// equals the number of keys kept.
		Sybase.PowerBuilder.PBUnboundedLongArray ell_prop_no = new Sybase.PowerBuilder.PBUnboundedLongArray();
		Sybase.PowerBuilder.PBLong ll_prop_no_cnt2 = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_prop_no2 = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_house = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong li_street_no = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString ls_label = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_house = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_street_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_unit = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_suburb = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_address1 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_sql = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_part1 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_part2 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_part3 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_search = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_address2 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_address3 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_postcode = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_state = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_full = Sybase.PowerBuilder.PBString.DefaultValue;

		// One details object is filled in for each result and reused for the next key; the list
		// receives clones of it.
		c__search_details lnv_searchDetails = (c__search_details)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));

		Sybase.PowerBuilder.DB.DBCursor lc_mycursor_t100 = null;
		Sybase.PowerBuilder.DB.DBCursor lc_mycursor_t300 = null;

		// Only these two system codes do anything. The D block ends with a return, so the B block
		// below is reached only for B.
		if (istr_property_sys == new Sybase.PowerBuilder.PBString(@"B") | istr_property_sys == new Sybase.PowerBuilder.PBString(@"D"))
		{
			// Stored as result_type on every result from either branch.
			ls_label = new Sybase.PowerBuilder.PBString(@"Property&Rating Address");
			// Parts are trimmed before use, so a part made only of spaces counts as empty in the
			// comparisons below.
			ls_part1 = Sybase.PowerBuilder.PBSystemFunctions.Trim(istr_part1);
			ls_part2 = Sybase.PowerBuilder.PBSystemFunctions.Trim(istr_part2);
			ls_part3 = Sybase.PowerBuilder.PBSystemFunctions.Trim(istr_part3);
			Sybase.PowerBuilder.PBString ps_blank = Sybase.PowerBuilder.PBSystemFunctions.Trim(istr_part4);
			Sybase.PowerBuilder.PBLong pl_test = Sybase.PowerBuilder.PBSystemFunctions.Long(ls_part1);
			ls_search = Sybase.PowerBuilder.PBSystemFunctions.Trim(Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_part2) + Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_part3));

			if (istr_property_sys == new Sybase.PowerBuilder.PBString(@"D"))
			{
				// Keys come from lpaaddr. A row is kept only if the street, suburb and
				// address-property joins reach a property with STATUS C or P. The WHERE clause is
				// opened here and closed after the filters are appended.
				ls_sql = new Sybase.PowerBuilder.PBString(@"SELECT a.TPKLPAADDR from lpaaddr a ") + new Sybase.PowerBuilder.PBString(@"inner join lpastrt s on s.TPKLPASTRT = a.TFKLPASTRT ") + new Sybase.PowerBuilder.PBString(@"inner join lpasubr l on l.TPKLPASUBR = a.TFKLPASUBR ") + new Sybase.PowerBuilder.PBString(@"inner join lpaadpr pa on pa.TFKLPAADDR = a.TPKLPAADDR ") + new Sybase.PowerBuilder.PBString(@"inner join lpaprop p on p.TPKLPAPROP = pa.TFKLPAPROP and p.STATUS in ('C','P')	") + new Sybase.PowerBuilder.PBString(@"WHERE ( ");
				// A numeric first part is read as a house number matched exactly, with the second
				// part as an optional street fragment; otherwise the first part itself is the
				// street fragment. E.g. "12","Main" gives (a.strhousnum = 12 ) AND
				// Upper(s.streetname) like '%MAIN%', while "Main" alone gives Upper(s.Streetname)
				// like '%MAIN%'.
				if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNumber(ls_part1))
				{
					ls_sql = ls_sql + new Sybase.PowerBuilder.PBString(@" (a.strhousnum = ") + ls_part1 + new Sybase.PowerBuilder.PBString(@" ) AND ");
					if (ls_part2 != new Sybase.PowerBuilder.PBString(@""))
					{
						// The fragment goes through f_global_replace with ' and '' before it is
						// placed inside the quoted LIKE literal. It is then upper-cased to compare
						// against the upper-cased column, which makes the match case-insensitive.
						ls_part2 = c__f_global_replace.f_global_replace(ls_part2, new Sybase.PowerBuilder.PBString(@"'"), new Sybase.PowerBuilder.PBString(@"''"));
						ls_sql = ls_sql + new Sybase.PowerBuilder.PBString(@"Upper(s.streetname) like '%") + Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_part2) + new Sybase.PowerBuilder.PBString(@"%'");
					}
				}
				else
				{
					// Here the whole first part is the street fragment, escaped and upper-cased
					// the same way as the second part in the numeric case.
					ls_part1 = c__f_global_replace.f_global_replace(ls_part1, new Sybase.PowerBuilder.PBString(@"'"), new Sybase.PowerBuilder.PBString(@"''"));
					ls_sql = ls_sql + new Sybase.PowerBuilder.PBString(@"Upper(s.Streetname) like '%") + Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_part1) + new Sybase.PowerBuilder.PBString(@"%'");
				}
				ls_sql = ls_sql + new Sybase.PowerBuilder.PBString(@")");
				// The statement is prepared into the application's sqlsa against proptransobj, and
				// the cursor is opened from that prepared statement. The cursor name must be the
				// same in the constructor, the open, the fetch and the close.
				lc_mycursor_t100 = new Sybase.PowerBuilder.DB.DBCursor(@"__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication().sqlsa);
				Sybase.PowerBuilder.DB.PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, proptransobj);
				if (lc_mycursor_t100 == null)
				{
					lc_mycursor_t100 = new Sybase.PowerBuilder.DB.DBCursor(@"__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication().sqlsa);
				}
				Sybase.PowerBuilder.DB.PBSQL.OpenDynamically3(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_mycursor_t100, new Sybase.PowerBuilder.DB.DBStatement(@"__DBVARPrefix_lc_mycursor"), null);

				// ll_row is the loop state. It stays 0 while rows keep coming and otherwise takes
				// the fetch's SQLCode, so 100 at end of data or a negative error ends the loop.
				ll_row_cnt = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
				ll_row = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
				while (ll_row == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))
				{
					Sybase.PowerBuilder.IPBValue[] lv_fetch = new Sybase.PowerBuilder.IPBValue[1];
					lv_fetch[0] = ll_prop_no;

					// Fetch writes into lv_fetch by position, so the value has to be read back
					// from lv_fetch[0] rather than from ll_prop_no.
					Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_mycursor_t100, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.Long }, lv_fetch);
					ll_prop_no = (Sybase.PowerBuilder.PBLong)lv_fetch[0];
					// SQLCode is read from proptransobj, the transaction the cursor was prepared
					// on.
					ll_row = proptransobj.SQLCode;
					if (ll_row == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))
					{
						ll_row_cnt = ll_row_cnt + (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
						// The row that pushes the count past il_limit is still appended below, so
						// at most il_limit + 1 keys are kept. E.g. with il_limit 50, the 51st row
						// is stored and then the loop stops.
						if (ll_row_cnt > il_limit)
						{
							ll_row = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
						}
						((Sybase.PowerBuilder.PBArray)ell_prop_no)[((Sybase.PowerBuilder.PBUnboundedArray)ell_prop_no).Extend((int)ll_row_cnt)] = (object)ll_prop_no;
					}
				}
				// The cursor is closed before the per-key lookups, which run on the same
				// proptransobj.
				Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_mycursor_t100);
				// An empty result leaves ll_prop_no_cnt at 0, so the loop below is skipped and
				// nothing is added.
				ll_prop_no_cnt = Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBArray)ell_prop_no);
				ll_row_cnt = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
				while (ll_row_cnt < ll_prop_no_cnt)
				{
					ll_row_cnt = ll_row_cnt + (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
					ll_prop_no2 = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)ell_prop_no)[(Sybase.PowerBuilder.PBLong)ll_row_cnt];
					// Cleared for each key so a house/unit form built for the previous key can't
					// carry over when this key has no unit.
					ls_address2 = new Sybase.PowerBuilder.PBString(@"");
					ls_address1 = new Sybase.PowerBuilder.PBString(@"");
					// Select binds the five columns by position, not by alias: house goes to
					// ll_house, unit to li_street_no, TPKLPAPROP to ls_street_name, street to
					// ls_unit and suburb to ls_suburb. The later steps rely on this mapping.
					Sybase.PowerBuilder.IPBValue[] lv_address = new Sybase.PowerBuilder.IPBValue[5];
					lv_address[0] = ll_house;
					lv_address[1] = li_street_no;
					lv_address[2] = ls_street_name;
					lv_address[3] = ls_unit;
					lv_address[4] = ls_suburb;

					Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { @"select a.strhousnum as house,a.strunitnum as unit,p.TPKLPAPROP,s.streetname as street,l.suburbname as suburb     from lpaaddr a    inner join lpastrt s on s.TPKLPASTRT = a.TFKLPASTRT    inner join lpasubr l on l.TPKLPASUBR = a.TFKLPASUBR    inner join lpaadpr pa on pa.TFKLPAADDR = a.TPKLPAADDR    inner join lpaprop p on p.TPKLPAPROP = pa.TFKLPAPROP and p.STATUS in ('C','P')   WHERE a.TPKLPAADDR = ", @" " }, new Sybase.PowerBuilder.IPBValue[] { ll_prop_no2 }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[] { ll_prop_no2 }, lv_address, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String }, proptransobj);
					ll_house = (Sybase.PowerBuilder.PBLong)lv_address[0];
					li_street_no = (Sybase.PowerBuilder.PBLong)lv_address[1];
					ls_street_name = (Sybase.PowerBuilder.PBString)lv_address[2];
					ls_unit = (Sybase.PowerBuilder.PBString)lv_address[3];
					ls_suburb = (Sybase.PowerBuilder.PBString)lv_address[4];
					// Any non-zero code, including 100 for no row, ends the whole method, so keys
					// after this one are not processed.
					ll_prop_no = proptransobj.SQLCode;

					if (ll_prop_no != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))
					{
						return;
					}
					// ls_street_name holds TPKLPAPROP from the select above; a null becomes empty
					// before it is used as the lookup value.
					if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_street_name))
					{
						ls_street_name = new Sybase.PowerBuilder.PBString(@"");
					}

					Sybase.PowerBuilder.IPBValue[] lv_new_addr = new Sybase.PowerBuilder.IPBValue[1];
					lv_new_addr[0] = ls_state;

					// Looks up sr_new_address through sqlca, not proptransobj, using the property
					// value held in ls_street_name. The fetched property_no lands in ls_state.
					Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { @"select property_no     from sr_new_address    where property_no = ", @"    " }, new Sybase.PowerBuilder.IPBValue[] { ls_street_name }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[] { ls_street_name }, lv_new_addr, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
					ls_state = (Sybase.PowerBuilder.PBString)lv_new_addr[0];

					ll_prop_no = c__traveller.GetCurrentApplication().sqlca.SQLCode;
					// A result is added only when this lookup does not return 0, that is when no
					// sr_new_address row is found or the select fails. A key that has a row there
					// is skipped.
					if (ll_prop_no != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))
					{
						if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_house))
						{
							ls_house = new Sybase.PowerBuilder.PBString(@"");
						}
						// A null house gives a null string here, which the IsNull check below
						// turns into empty.
						ls_address1 = Sybase.PowerBuilder.PBSystemFunctions.String(ll_house);
						// When a unit number is present, the unit/house form is built: house 12
						// and unit 3 give ls_address1 "12" and ls_address2 "3/12". A unit of 0
						// leaves ls_address2 empty.
						if (li_street_no > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))
						{
							ls_address2 = Sybase.PowerBuilder.PBSystemFunctions.String(li_street_no) + new Sybase.PowerBuilder.PBString(@"/") + ls_address1;
						}
						if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_address1))
						{
							ls_address1 = new Sybase.PowerBuilder.PBString(@"");
						}
						if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_address2))
						{
							ls_address2 = new Sybase.PowerBuilder.PBString(@"");
						}
						if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_unit))
						{
							ls_unit = new Sybase.PowerBuilder.PBString(@"");
						}
						if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_suburb))
						{
							ls_suburb = new Sybase.PowerBuilder.PBString(@"");
						}
						if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_postcode))
						{
							ls_postcode = new Sybase.PowerBuilder.PBString(@"");
						}
						// key_id is the key the cursor returned, converted to text.
						lnv_searchDetails.key_id = Sybase.PowerBuilder.PBSystemFunctions.String(ll_prop_no2);
						lnv_searchDetails.result_type = ls_label;
						// Prefers the unit/house form when it exists, otherwise the house alone.
						// So "3/12" wins over "12", and with no unit ls_full is "12".
						if (ls_address1 == ls_address2)
						{
							ls_full = ls_address1;
						}
						else if (ls_address2 != new Sybase.PowerBuilder.PBString(@""))
						{
							ls_full = ls_address2;
						}
						else
						{
							ls_full = ls_address1;
						}
						// Each part is appended after a space and the result trimmed, so an empty
						// part adds no extra space. E.g. "3/12", then street "MAIN ST" held in
						// ls_unit, then suburb "TOWN" gives "3/12 MAIN ST TOWN".
						ls_full = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_full + new Sybase.PowerBuilder.PBString(@" ") + ls_unit);
						ls_full = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_full + new Sybase.PowerBuilder.PBString(@" ") + ls_address3);
						ls_full = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_full + new Sybase.PowerBuilder.PBString(@" ") + ls_suburb);
						ll_prop_no = Sybase.PowerBuilder.PBSystemFunctions.Len(ls_full);
						// Descriptions longer than 100 characters are cut by Mid from position 1;
						// a 130-character address keeps characters 1 to 100.
						if (ll_prop_no > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(100))
						{
							ls_full = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_full, (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1), (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(100));
						}
						lnv_searchDetails.description = ls_full;
						// Appends at UpperBound + 1, so each result goes after everything already
						// in the list, including entries present before this call.
						ll_prop_no_cnt2 = Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBArray)ist_search_list.search_dets);
						// PBClone's result is stored rather than lnv_searchDetails itself, which
						// the next key overwrites.
						ll_prop_no_cnt2 = ll_prop_no_cnt2 + (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
						((Sybase.PowerBuilder.PBArray)ist_search_list.search_dets)[ist_search_list.search_dets.Extend((int)ll_prop_no_cnt2)] = (object)(c__search_details)Sybase.PowerBuilder.PBSystemFunctions.PBClone(lnv_searchDetails);
					}
				}

				// Ends the method so the B block is not run for D.
				return;
			}

			if (istr_property_sys == new Sybase.PowerBuilder.PBString(@"B"))
			{
				// This branch reads Infodbo.Property directly. Both forms of the filter also
				// require TPKLPAPROP > 0 and Status C or P.
				ls_sql = new Sybase.PowerBuilder.PBString(@"Select Infodbo.Property.Property_key from Infodbo.Property where (");
				// Same split as the D branch. "12","Main" gives House = 12 and
				// Upper(Infodbo.Property.Street) like '%MAIN%'. A non-numeric first part is used
				// as the Street fragment.
				if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNumber(ls_part1))
				{
					ls_sql = ls_sql + new Sybase.PowerBuilder.PBString(@"Infodbo.Property.TPKLPAPROP > 0 and Infodbo.Property.Status in ('C','P') and Infodbo.Property.House = ") + ls_part1;
					if (ls_part2 != new Sybase.PowerBuilder.PBString(@""))
					{
						ls_part2 = c__f_global_replace.f_global_replace(ls_part2, new Sybase.PowerBuilder.PBString(@"'"), new Sybase.PowerBuilder.PBString(@"''"));
						ls_sql = ls_sql + new Sybase.PowerBuilder.PBString(@" and Upper(Infodbo.Property.Street) like '%") + Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_part2) + new Sybase.PowerBuilder.PBString(@"%'");
					}
				}
				else
				{
					// The first part is escaped with f_global_replace as in the D branch before it
					// goes into the quoted literal.
					ls_part1 = c__f_global_replace.f_global_replace(ls_part1, new Sybase.PowerBuilder.PBString(@"'"), new Sybase.PowerBuilder.PBString(@"''"));
					ls_sql = ls_sql + new Sybase.PowerBuilder.PBString(@"Infodbo.Property.TPKLPAPROP > 0 and Infodbo.Property.Status in ('C','P') and Upper(Infodbo.Property.Street) like '%") + Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_part1) + new Sybase.PowerBuilder.PBString(@"%'");
				}
				ls_sql = ls_sql + new Sybase.PowerBuilder.PBString(@")");

				// Uses its own cursor name, which must stay distinct from the D branch cursor and
				// match its own open, fetch and close.
				lc_mycursor_t300 = new Sybase.PowerBuilder.DB.DBCursor(@"__DBVARPrefix_lc_mycursor_1", c__traveller.GetCurrentApplication().sqlsa);
				Sybase.PowerBuilder.DB.PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, proptransobj);
				if (lc_mycursor_t300 == null)
				{
					lc_mycursor_t300 = new Sybase.PowerBuilder.DB.DBCursor(@"__DBVARPrefix_lc_mycursor_1", c__traveller.GetCurrentApplication().sqlsa);
				}
				Sybase.PowerBuilder.DB.PBSQL.OpenDynamically3(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_mycursor_t300, new Sybase.PowerBuilder.DB.DBStatement(@"__DBVARPrefix_lc_mycursor_1"), null);

				ll_row_cnt = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
				ll_row = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
				// Same fetch loop as the D branch: it stops at a non-zero SQLCode or after storing
				// the row that exceeds il_limit.
				while (ll_row == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))
				{
					Sybase.PowerBuilder.IPBValue[] lv_fetch = new Sybase.PowerBuilder.IPBValue[1];
					lv_fetch[0] = ll_prop_no;

					Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_mycursor_t300, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.Long }, lv_fetch);
					ll_prop_no = (Sybase.PowerBuilder.PBLong)lv_fetch[0];
					ll_row = proptransobj.SQLCode;
					if (ll_row == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))
					{
						ll_row_cnt = ll_row_cnt + (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
						if (ll_row_cnt > il_limit)
						{
							ll_row = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
						}
						((Sybase.PowerBuilder.PBArray)ell_prop_no)[((Sybase.PowerBuilder.PBUnboundedArray)ell_prop_no).Extend((int)ll_row_cnt)] = (object)ll_prop_no;
					}
				}
				// Closed before the per-key selects reuse proptransobj.
				Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_mycursor_t300);
				// Counts the keys gathered; zero matches means nothing is added.
				ll_prop_no_cnt = Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBArray)ell_prop_no);
				ll_row_cnt = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
				while (ll_row_cnt < ll_prop_no_cnt)
				{
					ll_row_cnt = ll_row_cnt + (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
					ll_prop_no2 = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)ell_prop_no)[(Sybase.PowerBuilder.PBLong)ll_row_cnt];
					ls_address2 = new Sybase.PowerBuilder.PBString(@"");
					ls_address1 = new Sybase.PowerBuilder.PBString(@"");
					// Six columns are bound here, again by position: House, Unit, TPKLPAPROP,
					// Street, Suburb and Postcode go to ll_house, li_street_no, ls_street_name,
					// ls_unit, ls_suburb and ls_postcode.
					Sybase.PowerBuilder.IPBValue[] lv_address = new Sybase.PowerBuilder.IPBValue[6];
					lv_address[0] = ll_house;
					lv_address[1] = li_street_no;
					lv_address[2] = ls_street_name;
					lv_address[3] = ls_unit;
					lv_address[4] = ls_suburb;
					lv_address[5] = ls_postcode;

					// The row is looked up by Property_key, the value the cursor returned for this
					// index.
					Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { @"select House,Unit,TPKLPAPROP,Street,Suburb,Postcode     from Infodbo.Property    where Property_key = ", @" " }, new Sybase.PowerBuilder.IPBValue[] { ll_prop_no2 }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[] { ll_prop_no2 }, lv_address, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String }, proptransobj);
					ll_house = (Sybase.PowerBuilder.PBLong)lv_address[0];
					li_street_no = (Sybase.PowerBuilder.PBLong)lv_address[1];
					ls_street_name = (Sybase.PowerBuilder.PBString)lv_address[2];
					ls_unit = (Sybase.PowerBuilder.PBString)lv_address[3];
					ls_suburb = (Sybase.PowerBuilder.PBString)lv_address[4];
					ls_postcode = (Sybase.PowerBuilder.PBString)lv_address[5];
					// As in the D branch, any non-zero code stops the method and keeps the results
					// already added.
					ll_prop_no = proptransobj.SQLCode;

					if (ll_prop_no != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))
					{
						return;
					}
					// ls_street_name holds TPKLPAPROP here too; a null becomes empty before the
					// lookup.
					if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_street_name))
					{
						ls_street_name = new Sybase.PowerBuilder.PBString(@"");
					}

					Sybase.PowerBuilder.IPBValue[] lv_new_addr = new Sybase.PowerBuilder.IPBValue[1];
					lv_new_addr[0] = ls_state;

					// Same sr_new_address check through sqlca, keyed by the TPKLPAPROP value held
					// in ls_street_name.
					Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { @"select property_no     from sr_new_address    where property_no = ", @"    " }, new Sybase.PowerBuilder.IPBValue[] { ls_street_name }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[] { ls_street_name }, lv_new_addr, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
					ls_state = (Sybase.PowerBuilder.PBString)lv_new_addr[0];

					ll_prop_no = c__traveller.GetCurrentApplication().sqlca.SQLCode;
					// Only keys with no matching sr_new_address row, or whose lookup fails, become
					// results.
					if (ll_prop_no != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))
					{
						if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_house))
						{
							ls_house = new Sybase.PowerBuilder.PBString(@"");
						}
						// Builds the same house and unit/house forms as above, e.g. "12" and
						// "3/12" for house 12 and unit 3.
						ls_address1 = Sybase.PowerBuilder.PBSystemFunctions.String(ll_house);
						if (li_street_no > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))
						{
							ls_address2 = Sybase.PowerBuilder.PBSystemFunctions.String(li_street_no) + new Sybase.PowerBuilder.PBString(@"/") + ls_address1;
						}
						if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_address1))
						{
							ls_address1 = new Sybase.PowerBuilder.PBString(@"");
						}
						if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_address2))
						{
							ls_address2 = new Sybase.PowerBuilder.PBString(@"");
						}
						if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_unit))
						{
							ls_unit = new Sybase.PowerBuilder.PBString(@"");
						}
						if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_suburb))
						{
							ls_suburb = new Sybase.PowerBuilder.PBString(@"");
						}
						if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_postcode))
						{
							ls_postcode = new Sybase.PowerBuilder.PBString(@"");
						}
						// key_id is the Property_key from the cursor, as text.
						lnv_searchDetails.key_id = Sybase.PowerBuilder.PBSystemFunctions.String(ll_prop_no2);
						lnv_searchDetails.result_type = ls_label;
						// Same choice as the D branch: the unit/house form when non-empty,
						// otherwise the house alone.
						if (ls_address1 == ls_address2)
						{
							ls_full = ls_address1;
						}
						else if (ls_address2 != new Sybase.PowerBuilder.PBString(@""))
						{
							ls_full = ls_address2;
						}
						else
						{
							ls_full = ls_address1;
						}
						// Same trim-and-append chain as the D branch, ending with the suburb, so
						// empty parts leave no doubled spaces.
						ls_full = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_full + new Sybase.PowerBuilder.PBString(@" ") + ls_unit);
						ls_full = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_full + new Sybase.PowerBuilder.PBString(@" ") + ls_address3);
						ls_full = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_full + new Sybase.PowerBuilder.PBString(@" ") + ls_suburb);
						// Same 100-character cap, keeping the first 100 characters.
						ll_prop_no = Sybase.PowerBuilder.PBSystemFunctions.Len(ls_full);
						if (ll_prop_no > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(100))
						{
							ls_full = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_full, (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1), (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(100));
						}
						lnv_searchDetails.description = ls_full;
						// Added after the current last entry of ist_search_list.search_dets, as a
						// clone of the reused details object.
						ll_prop_no_cnt2 = Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBArray)ist_search_list.search_dets);
						ll_prop_no_cnt2 = ll_prop_no_cnt2 + (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
						((Sybase.PowerBuilder.PBArray)ist_search_list.search_dets)[ist_search_list.search_dets.Extend((int)ll_prop_no_cnt2)] = (object)(c__search_details)Sybase.PowerBuilder.PBSystemFunctions.PBClone(lnv_searchDetails);
					}
				}
			}
		}
	}

}
