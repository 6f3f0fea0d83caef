/*
 * Searches the assessment address table for parcels that match the user's address parts, and
 * appends a description of each one to ist_search_list.search_dets, but only when
 * istr_property_sys is "W". A dynamic cursor on proptransobj first collects matching parcel
 * numbers, stopping once il_limit is passed. Each parcel is then read back for its address fields
 * and its assessment number. Parcels with no assessment row are left out, as are parcels whose
 * assessment already appears as a property_no in sr_new_address, which is queried through sqlca.
 * Entries are only ever appended here, so results add to whatever the list already holds.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using PBWeb = Sybase.PowerBuilder.Web;

public partial class c__nvo_search : PBNonVisualObject {

	/// <summary>
	/// Runs as a user event with no arguments, reading the search parts from istr_part1 to
	/// istr_part4 and the row cap from il_limit.
	/// </summary>
	[PBFunctionAttribute("of_get_authority_addrs_ass", 0, PBFunctionType.UserEvent)]
	public virtual void of_get_authority_addrs_ass () {
		 PBLong ll_rows = PBLong.DefaultValue;
		 PBLong ll_SQLCode = PBLong.DefaultValue;
		 PBLong ll_prop = PBLong.DefaultValue;
		 PBLong ll_maxrows = PBLong.DefaultValue;
		 PBUnboundedLongArray ll_proparray = new PBUnboundedLongArray ();
		 PBLong ll_prop_ucount = PBLong.DefaultValue;
		 PBLong i = PBLong.DefaultValue;
		 PBLong ll_start_num = PBLong.DefaultValue;
		 PBLong ll_end_num = PBLong.DefaultValue;
		 PBLong ll_valuation = PBLong.DefaultValue;
		 PBString ls_type_desc = PBString.DefaultValue;
		 PBString ls_house_number = PBString.DefaultValue;
		 PBString ls_street_name = PBString.DefaultValue;
		 PBString ls_street_type = PBString.DefaultValue;
		 PBString ls_SQLError = PBString.DefaultValue;
		 PBString ls_sql = PBString.DefaultValue;
		 PBString ls_suburb = PBString.DefaultValue;
		 PBString ls_postcode = PBString.DefaultValue;
		 PBString ls_prop = PBString.DefaultValue;
		 PBString ls_upr_name = PBString.DefaultValue;
		 PBString ls_address = PBString.DefaultValue;
		 PBString ls_resid = PBString.DefaultValue;
		 PBString ls_note = PBString.DefaultValue;
		 PBString ls_strip = PBString.DefaultValue;
		 c__search_details lstr_search_dets = (c__search_details) ((IPBSession)PBSessionBase.GetCurrentSession ()).CreateInstance (typeof (c__search_details));
		 DBCursor cur_address_auth = null;
		 DBCursor cur_val_get = null;
		 IPBValue [] lpa_params = null;
		 IPBValue [] lpa_values = null;

		// list of addresses
		// -----------------

		if ((bool) (this.istr_property_sys != (PBString)"W")) return;

		// Every entry added by this search carries this fixed label as its result_type.
		ls_type_desc = (PBString) "Property&Rating(Assess) Address";

		ls_house_number = (PBString) PBSystemFunctions.Trim (this.istr_part1);

		ls_street_name = (PBString) PBSystemFunctions.Trim (this.istr_part2);

		ls_street_type = (PBString) PBSystemFunctions.Trim (this.istr_part3);

		ls_suburb = (PBString) PBSystemFunctions.Trim (this.istr_part4);

		ll_valuation = (PBLong) PBSystemFunctions.Long (ls_house_number);

		ls_strip = (PBString) PBSystemFunctions.Trim (PBSystemFunctions.Trim (ls_street_name) + PBSystemFunctions.Trim (ls_street_type));

		ls_sql = (PBString) "Select av_prop_address.parcel_number" + 
					" from av_prop_address" + 
					" where (";

		// A numeric first part is matched against both ends of a house number range, for example
		// "12" gives "house_number = 12 or house_end_number = 12". Any other text, such as "MAIN",
		// is treated as a street name and becomes the pattern "%MAIN%".
		if ((bool) PBSystemFunctions.IsNumber (ls_house_number)) {
			ls_sql = ls_sql + "av_prop_address.parcel_number > 0" + 
							" and (av_prop_address.house_number = " + ls_house_number + " or av_prop_address.house_end_number = " + ls_house_number + ")";

			if ((bool) (ls_street_name != (PBString) "")) {
				ls_sql = ls_sql + " and Upper(av_prop_address.street_name) like ?";
				// The street name is passed as a bound parameter with wildcards, uppercased to
				// match the Upper() applied to the column.
				lpa_params = new IPBValue [] {
					(PBString) "%" + PBSystemFunctions.Upper (ls_street_name) + "%"
				};
			}
		}
		else {
			ls_sql = ls_sql + "av_prop_address.parcel_number > 0" + 
							" and Upper(av_prop_address.street_name) like ?";
			lpa_params = new IPBValue [] {
				(PBString) "%" + PBSystemFunctions.Upper (ls_house_number) + "%"
			};
		}

		ls_sql += ")";

		// The cursor is declared against the dynamic staging area sqlsa, and the statement is
		// prepared there on proptransobj before opening. When the house number is numeric and no
		// street name is given, lpa_params stays null and the cursor opens without parameters.
		cur_address_auth = new DBCursor ("__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication ().sqlsa);
		PBSQL.Prepare (PBWeb.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication ().sqlsa, ls_sql.Value, this.proptransobj);

		PBSQL.OpenDynamically3 (PBWeb.PBSession.CurrentSession.rtthis, cur_address_auth, new DBStatement ("__DBVARPrefix_lc_mycursor"), lpa_params);

		ll_rows = (PBLong) new PBInt (0);

		ll_SQLCode = (PBLong) new PBInt (0);

		// Fetches one parcel number per pass. SQLCode 0 means a row was read, and any other value,
		// end of data or an error, ends the loop.
		while ((bool) (ll_SQLCode == (PBLong) new PBInt (0))) {
			lpa_values = new IPBValue [] {
				ll_prop
			};
			PBSQL.Fetch (PBWeb.PBSession.CurrentSession.rtthis, cur_address_auth, new DBStatement (new DBOutputVarInfo [] {
							new DBOutputVarInfo (false)
						}, DBFetchDirection.Next), new PBDataType [] {
							 PBDataType.Long
						}, lpa_values);
			ll_prop = (PBLong) lpa_values [0];
			ll_SQLCode = (PBLong) this.proptransobj.SQLCode;
			if ((bool) (ll_SQLCode == (PBLong) new PBInt (0))) {
				ll_rows = ll_rows + (PBLong) new PBInt (1);

				// Forcing SQLCode to 1 stops fetching once the count passes il_limit, but the
				// parcel just fetched is still stored on the next line.
				if ((bool) (ll_rows > this.il_limit)) {
					ll_SQLCode = (PBLong) new PBInt (1);
				}

				// Extend grows the array to ll_rows, so parcels keep their fetch order starting at
				// index 1.
				ll_proparray [ll_proparray.Extend ((int) ll_rows)] = (PBLong) ll_prop;
			}
		}

		PBSQL.Close (PBWeb.PBSession.CurrentSession.rtthis, cur_address_auth);

		ll_maxrows = (PBLong) PBSystemFunctions.UpperBound (ll_proparray);

		// ll_rows is reused here as the index into the collected parcels.
		for (ll_rows = (PBLong) new PBInt (1); (bool) (ll_rows <= ll_maxrows); ll_rows = ll_rows + (PBLong) new PBInt (1)) {
			// Get Property / address details from

			ll_prop_ucount = (PBLong) ll_proparray [ll_rows];

			ls_upr_name = (PBString) "";

			ls_resid = (PBString) "";

			lpa_values = new IPBValue [] {
				ll_start_num,
				ls_upr_name,
				ls_street_name,
				ls_street_type,
				ls_suburb,
				ls_postcode
			};
			// Reads the address fields for one parcel on proptransobj. formatted_house_number
			// lands in ls_upr_name, and the search inputs in ls_street_name, ls_street_type and
			// ls_suburb are overwritten by the stored values.
			PBSQL.Select (PBWeb.PBSession.CurrentSession.rtthis, new DBStatement (new DBStatement (
							new string [] {
								"select house_number," + 
								"formatted_house_number," + 
								"street_name," + 
								"street_type_desc," + 
								"suburb," + 
								"postcode " + 
								"    from av_prop_address " + 
								"   where parcel_number = " , 
								" "  
							}, new IPBValue [] {
								ll_prop_ucount
							}), new DBOutputVarInfo [] {
									new DBOutputVarInfo (false),
									new DBOutputVarInfo (false),
									new DBOutputVarInfo (false),
									new DBOutputVarInfo (false),
									new DBOutputVarInfo (false),
									new DBOutputVarInfo (false)
								}), new IPBValue [] {
								ll_prop_ucount
							}
							, lpa_values, new PBDataType [] {
								PBDataType.Long, 
								PBDataType.String,
								PBDataType.String,
								PBDataType.String,
								PBDataType.String,
								PBDataType.String
							},this.proptransobj);
			ll_start_num = (PBLong) lpa_values [0];
			ls_upr_name = (PBString) lpa_values [1];
			ls_street_name = (PBString) lpa_values [2];
			ls_street_type = (PBString) lpa_values [3];
			ls_suburb = (PBString) lpa_values [4];
			ls_postcode = (PBString) lpa_values [5];

			ll_SQLCode = (PBLong) this.proptransobj.SQLCode;

			// A failed address lookup ends the whole method, so later parcels are skipped, while
			// entries already appended remain.
			if ((bool) (ll_SQLCode != (PBLong) new PBInt (0))) return;

			cur_val_get = new DBCursor ("__DBVARPrefix_c2", new string [] {
					"select assessment from av_property where parcel_number = " , 
					" "
				}, new IPBValue [] {
					ll_prop_ucount
				}, this.proptransobj);

			PBSQL.Open (PBWeb.PBSession.CurrentSession.rtthis, cur_val_get);

			lpa_values = new IPBValue [] {
				ll_valuation
			};
			PBSQL.Fetch (PBWeb.PBSession.CurrentSession.rtthis, cur_val_get, new DBStatement (new DBOutputVarInfo [] {
							new DBOutputVarInfo (false)
						}, DBFetchDirection.Next), new PBDataType [] {
							 PBDataType.Long
						}, lpa_values);
			ll_valuation = (PBLong) lpa_values [0];

			// A parcel with no assessment row is skipped after its cursor is closed, so no entry
			// is written for it.
			if ((bool) (this.proptransobj.SQLCode != (PBLong) new PBInt (0))) {
				PBSQL.Close (PBWeb.PBSession.CurrentSession.rtthis, cur_val_get);
				continue;
			}

			PBSQL.Close (PBWeb.PBSession.CurrentSession.rtthis, cur_val_get);

			// A null assessment becomes "", and that empty value is what gets compared to
			// property_no below.
			ls_prop = (PBString) PBSystemFunctions.String (ll_valuation);

			if ((bool) PBSystemFunctions.IsNull (ls_prop)) {
				ls_prop = (PBString) "";
			}

			ls_resid = (PBString) "";

			lpa_values = new IPBValue [] {
				ls_resid
			};
			// This lookup runs on sqlca rather than proptransobj, and it checks whether the
			// assessment number is already present in sr_new_address.
			PBSQL.Select (PBWeb.PBSession.CurrentSession.rtthis, new DBStatement (new DBStatement (
							new string [] {
								"select property_no " + 
								"    from sr_new_address " + 
								"   where property_no = " , 
								"    "  
							}, new IPBValue [] {
								ls_prop
							}), new DBOutputVarInfo [] {
							new DBOutputVarInfo (false)
						}), new IPBValue [] {
								ls_prop
							}
							, lpa_values, new PBDataType [] {
								PBDataType.String, 
							}, c__traveller.GetCurrentApplication ().sqlca);
			ls_resid = (PBString) lpa_values [0];

			ll_SQLCode = (PBLong) c__traveller.GetCurrentApplication ().sqlca.SQLCode;

			// Only a nonzero SQLCode, meaning not found or a failed query, lets the parcel
			// through. Assessments already present in sr_new_address produce no entry.
			if ((bool) (ll_SQLCode != (PBLong) new PBInt (0))) {

				// format address details

				ls_address = (PBString) PBSystemFunctions.String (ll_start_num);

				if ((bool) PBSystemFunctions.IsNull (ls_address)) {
					ls_address = (PBString) "";
				}

				if ((bool) PBSystemFunctions.IsNull (ls_upr_name)) {
					ls_upr_name = (PBString) "";
				}

				// The formatted house number is cut to its first 25 characters before it is
				// compared with the plain number.
				ls_upr_name = (PBString) PBSystemFunctions.Mid (ls_upr_name, (PBLong) new PBInt (1), (PBLong) new PBInt (25));

				if ((bool) PBSystemFunctions.IsNull (ls_street_name)) {
					ls_street_name = (PBString) "";
				}

				if ((bool) PBSystemFunctions.IsNull (ls_suburb)) {
					ls_suburb = (PBString) "";
				}

				if ((bool) PBSystemFunctions.IsNull (ls_street_type)) {
					ls_street_type = (PBString) "";
				}

				if ((bool) PBSystemFunctions.IsNull (ls_postcode)) {
					ls_postcode = (PBString) "";
				}

				lstr_search_dets.key_id = (PBString) PBSystemFunctions.String (ll_prop_ucount);

				lstr_search_dets.result_type = (PBString) ls_type_desc;

				// The formatted number is preferred when it is non-empty. For example, plain 12
				// with formatted "12A" gives "12A", and plain 12 with formatted "" gives "12".
				if ((bool) (ls_address == ls_upr_name)) {
					ls_resid = ls_address;
				}
				else if ((bool) (ls_upr_name != (PBString) "")) {
					ls_resid = ls_upr_name;
				}
				else {
					ls_resid = ls_address;
				}

				// Each part is joined with a space and then trimmed, so an empty part leaves no
				// trailing space. For example, "12A" with MAIN, ST and TOWN gives "12A MAIN ST
				// TOWN".
				ls_resid = (PBString) PBSystemFunctions.Trim (ls_resid + (PBString) " " + ls_street_name);

				ls_resid = (PBString) PBSystemFunctions.Trim (ls_resid + (PBString) " " + ls_street_type);

				ls_resid = (PBString) PBSystemFunctions.Trim (ls_resid + (PBString) " " + ls_suburb);

				ll_start_num = (PBLong) PBSystemFunctions.Len (ls_resid);

				// Descriptions are capped at 100 characters. ll_start_num only holds the length
				// here and is reloaded by the next parcel's lookup.
				if ((bool) (ll_start_num > (PBLong) new PBInt (100))) {
					ls_resid = (PBString) PBSystemFunctions.Mid (ls_resid, (PBLong) new PBInt (1), (PBLong) new PBInt (100));
				}

				lstr_search_dets.description = (PBString) ls_resid;

				i = (PBLong) PBSystemFunctions.UpperBound (this.ist_search_list.search_dets);

				i = i + (PBLong) new PBInt (1);

				// lstr_search_dets is reused for every parcel, so a PBClone of it is stored at
				// UpperBound + 1, after any existing entries.
				this.ist_search_list.search_dets [this.ist_search_list.search_dets.Extend ((int) i)] = (c__search_details) PBSystemFunctions.PBClone (lstr_search_dets);
			}
		}
	}

}
